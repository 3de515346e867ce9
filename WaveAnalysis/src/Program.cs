using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace WaveAnalysis
{
    static class Program
    {
        /// <summary>
        /// O-jalnetra starts this program with "&lt;name|holesJson&gt; &lt;key&gt; A|B|C [name]" after writing
        /// tempFolder\&lt;name&gt;.txt beside it. A: the file holds the holes (hole number, time, charge) and the
        /// window opens on their charges, a wave file then being imported. B: a transient recording
        /// ("transient;holes", the form's "TRA"). C: a three-channel waveform (Wave_2), the name being the
        /// fourth argument in B and C. The form reads B and C from Files\&lt;name&gt;.json, where they are
        /// copied. Without arguments the window opens empty, ready to import a file.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form form;
            if (args.Length >= 3 && args[2] == "A")
                form = new Main(JsonConvert.DeserializeObject<List<holeAndTime>>(File.ReadAllText(TempFile(args[0]))));
            else if (args.Length >= 4 && (args[2] == "B" || args[2] == "C"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\Files");
                File.Copy(TempFile(args[3]), Application.StartupPath + @"\Files\" + args[3] + ".json", true);
                form = new Main(args[2] == "C", args[3], args[2] == "B" ? "TRA" : "Wave2");
            }
            else
                form = new Main(new List<holeAndTime>());
            Application.Run(form);
        }

        static string TempFile(string name) => Application.StartupPath + @"\tempFolder\" + name + ".txt";
    }
}
