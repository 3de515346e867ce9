using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using valnofen;

namespace valnofen.Example
{
    /// <summary>
    /// Lists the connected handhelds and saves a three-hole blast with two decks a hole to the
    /// first of them as HiPlanner data, then prints the files written.
    /// Usage: valnofen.Example.exe [blast name] [path]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "Bench 3";
            string path = args.Length > 1 ? args[1] : "A";
            string blast = JsonConvert.SerializeObject(new
            {
                blast_name = name,
                blast_path = path,
                Holes = Enumerable.Range(1, 3).Select(i => new { nu = i, px = i * 3.5, py = -2.0, decks = new[] { new { dt = i * 25 }, new { dt = i * 25 + 17 } } })
            });

            elmebex_functions functions = new elmebex_functions();
            var devices = functions.ListConnectedDevices();
            Console.WriteLine("ListConnectedDevices: " + devices.Count + " device(s) " + string.Join(", ", devices));
            string device = devices.FirstOrDefault() ?? "";
            Console.WriteLine($"SavetoHiPlanner(\"{device}\", {blast}) = {functions.SavetoHiPlanner(device, blast)}");

            // The MediaDevices stand-in keeps each device's storage in a folder of its own.
            string root = Environment.GetEnvironmentVariable("MEDIADEVICES_ROOT");
            string folder = Path.Combine(string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "MediaDevices") : root, device);
            if (device != "")
                foreach (string file in Directory.GetFiles(folder, "*.hsd", SearchOption.AllDirectories))
                    Console.WriteLine(file + ":\n" + File.ReadAllText(file));
        }
    }
}
