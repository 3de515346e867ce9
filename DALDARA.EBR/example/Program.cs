using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using logger.zennevia;
using paradigm.Logger;

namespace DALDARA.EBR.Example
{
    /// <summary>
    /// Does the host program's part for the E*STAR logger plug-in: hands it a small blast through
    /// the host's interfaces, builds the panel the host shows it in and starts the writer with the
    /// panel's Write button. The writer checks the blast and then opens its WPF transfer dialog,
    /// which Mono cannot load (no PresentationFramework): the run stops there, before the device
    /// transfer and the print previews.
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
            public string Id { get; set; }
            public IEnumerable<IDetonator> Detonators { get; set; }
        }

        class Branch : IDetonatorBranch
        {
            public string Id { get; set; }
            public IEnumerable<IDetonatorHole> Holes { get; set; }
        }

        class Blast : IBlast
        {
            public string Name { get; set; }
            public IDetonatorBranch[] Branches { get; set; }
        }

        static Branch NewBranch(string id, int firstDelay, int holes)
        {
            return new Branch
            {
                Id = id,
                Holes = Enumerable.Range(0, holes).Select(i => new Hole { Id = $"{id}-H{i + 1}", Detonators = new[] { new Detonator { Id = $"{id}-{i + 1}", DetonationTimeInMs = firstDelay + 25 * i } } }).ToArray()
            };
        }

        [STAThread]
        static int Main()
        {
            var provider = new LoggerWriterProvider();
            provider.PropertyChanged += (sender, e) => Console.WriteLine($"The plug-in raised PropertyChanged({e.PropertyName})");

            var blast = new Blast { Name = "Example blast", Branches = new IDetonatorBranch[] { NewBranch("B1", 25, 4), NewBranch("B2", 150, 3) } };
            Console.WriteLine($"Host blast: {string.Join(", ", blast.Branches.Select(b => $"{b.Id} ({b.Holes.SelectMany(h => h.Detonators).Count()} dets)"))}");
            provider.BlastModified(blast);
            Console.WriteLine($"Plug-in \"{provider.DisplayName}\": state {provider.State}, holds the host's blast: {ReferenceEquals(provider.Blast, blast)}");

            provider.StateChanged += (sender, e) => Console.WriteLine($"Writer state: {e.State}");

            using (var form = new Form())
            using (var panel = (LoggerWriterPanel)provider.CreateUI())
            {
                Console.WriteLine($"Panel built for the plug-in: {ReferenceEquals(panel.Provider, provider)}");
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                try
                {
                    panel.Controls.OfType<Button>().Single().PerformClick();
                }
                catch (Exception ex)
                {
                    // Under Mono the writer stops where it opens the WPF transfer dialog.
                    Console.WriteLine($"The writer stopped: {ex.GetType().Name}: {ex.Message}");
                }
            }

            var logs = Path.Combine(Path.GetDirectoryName(typeof(LoggerWriterProvider).Assembly.Location), "logs");
            Console.WriteLine($"Plug-in log: {Directory.GetFiles(logs, "logger.zennevia.*.log").Single()}");
            return 0;
        }
    }
}
