using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using logger.zennevia;
using paradigm.Logger;

namespace DALDARA.EBR.Example
{
    /// <summary>
    /// Does the host program's part for the E*STAR logger plug-in: hands it a small blast through
    /// the host's interfaces and builds the panel the host would show it in. The plug-in's WPF
    /// transfer dialog and print previews cannot be shown here.
    /// Usage: DALDARA.EBR.Example.exe
    /// </summary>
    static class Program
    {
        class Detonator : IDetonator
        {
            public string Id { get; set; }
            public int DetonationTimeInMs { get; set; }
        }

        class Hole : IDetonatorHole
        {
            public IEnumerable<IDetonator> Detonators { get; set; }
        }

        class Branch : IDetonatorBranch
        {
            public string Id { get; set; }
            public IEnumerable<IDetonatorHole> Holes { get; set; }
        }

        class Blast : IBlast
        {
            public IDetonatorBranch[] Branches { get; set; }
        }

        static Branch NewBranch(string id, int firstDelay, int holes)
        {
            return new Branch
            {
                Id = id,
                Holes = Enumerable.Range(0, holes).Select(i => new Hole { Detonators = new[] { new Detonator { Id = $"{id}-{i + 1}", DetonationTimeInMs = firstDelay + 25 * i } } }).ToArray()
            };
        }

        [STAThread]
        static int Main()
        {
            var provider = new LoggerWriterProvider();
            provider.PropertyChanged += (sender, e) => Console.WriteLine($"The plug-in raised PropertyChanged({e.PropertyName})");

            var blast = new Blast { Branches = new IDetonatorBranch[] { NewBranch("B1", 25, 4), NewBranch("B2", 150, 3) } };
            Console.WriteLine($"Host blast: {string.Join(", ", blast.Branches.Select(b => $"{b.Id} ({b.Holes.SelectMany(h => h.Detonators).Count()} dets)"))}");
            provider.BlastModified(blast);
            Console.WriteLine($"Plug-in \"{provider.DisplayName}\": state {provider.State}, holds the host's blast: {ReferenceEquals(provider.Blast, blast)}");

            using (var panel = (LoggerWriterPanel)provider.CreateUI())
                Console.WriteLine($"Panel built for the plug-in: {ReferenceEquals(panel.Provider, provider)}");

            var logs = Path.Combine(Path.GetDirectoryName(typeof(LoggerWriterProvider).Assembly.Location), "logs");
            Console.WriteLine($"Plug-in log: {Directory.GetFiles(logs, "logger.zennevia.*.log").Single()}");
            return 0;
        }
    }
}
