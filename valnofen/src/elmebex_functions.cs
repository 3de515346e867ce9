/*
 * Lists connected media devices by manufacturer and model, and writes blast data to a chosen
 * device as an indented JSON file with an .hsd extension. SavetoHiPlanner finds the device using
 * the same "Manufacturer Model" string that ListConnectedDevices builds. It deserializes the
 * incoming JSON into Blast, Hole and Deck, then copies each hole and its decks into hole and deck
 * objects. These are wrapped in a CallalioJson, br and wm tree and uploaded under HiPlanner\save
 * in the device's first root directory.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using MediaDevices; 
using Newtonsoft; 



namespace valnofen
{
    using Newtonsoft.Json;

    public class elmebex_functions
    {
        int deck_number;
        // Get device names
        public List<string> ListConnectedDevices(){
            List<string> return_list = new List<string>();
            var devices = MediaDevice.GetDevices();
            foreach (var device in devices){
                // Each device is connected before Manufacturer and Model are read, and the two are
                // joined with one space, the exact form SavetoHiPlanner compares against.
                device.Connect();
                return_list.Add(device.Manufacturer + " " + device.Model);
            }
            return return_list;
        }

        // Save Blast Data
        public bool SavetoHiPlanner(string device_name, string blast_data){

            string base_path;
            
            string save_path;

            var devices = MediaDevice.GetDevices();

            foreach (var device in devices){
                
                device.Connect();

                // Only the first matching device is handled, because every path inside this block
                // returns; if no device matches, the method falls through to false.
                if (device.Manufacturer + " " + device.Model == device_name){
                    
                    // blast_data must carry blast_name, blast_path and Holes, and each hole must
                    // carry nu, px, py and decks; a null Holes or decks list throws in the loops
                    // below.
                    Blast blast_file = JsonConvert.DeserializeObject<Blast>(blast_data);

                    List<hole> holes = new List<hole>();

                    foreach (Hole temp_hole in blast_file.Holes){
                        
                        hole h = new hole();

                        h.hd = temp_hole.nu;

                        h.lx = temp_hole.px;

                        h.ly = temp_hole.py;

                        List<deck> decks = new List<deck>();
                        // Deck numbers restart at 1 for each hole and follow the input order, so a
                        // hole with three decks gets dn 1, 2 and 3, and the incoming dn is not
                        // used.
                        int dn_count = 1;
                        
                        foreach (Deck dk in temp_hole.decks){
                            deck temp_dk = new deck();
                            temp_dk.dn = dn_count;
                            temp_dk.dt = dk.dt;
                            decks.Add(temp_dk);
                            dn_count = dn_count + 1;
                        }

                        h.dl = decks;

                        holes.Add(h);

                        
                    }

                    var info = new CallalioJson();
                    var br = new br();
                    var gm = new gm();
                    var sm = new sm();
                    var wm = new wm();

                    wm.hl = holes;

                    br.sm = sm;
                    br.gm = gm;
                    br.wm = wm;

                    info.br = br;


                    // An empty root listing throws here instead of returning false.
                    base_path = device.GetDirectories("\\")[0].ToString();

                    save_path = base_path + "\\HiPlanner\\save\\";
                    device.CreateDirectory(base_path + "\\HiPlanner\\save");

                    var filename = blast_file.blast_name.ToLower().Replace(" ", "_");

                    // get date
                    DateTime today = DateTime.Now;
                    string dateOut = today.ToShortDateString();

                    // For example, blast_name "North Pit" and blast_path "A1" give "North
                    // Pit_A1.hsd"; a value holding a character that is invalid in a file name
                    // makes the method return false without writing.
                    string file_name = blast_file.blast_name + "_" + blast_file.blast_path + ".hsd";
                    if (file_name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0){
                        return false;
                    }

                    // format code
                    string json = JsonConvert.SerializeObject(info, Formatting.Indented);
                    // Encoding.ASCII turns any non-ASCII character in the JSON into '?'.
                    using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(json)))
                    {
                        try
                        {
                            // An existing file is deleted first so the upload replaces it, and an
                            // exception from either the delete or the upload yields false.
                            if (device.FileExists(save_path + file_name)){
                                device.DeleteFile(save_path + file_name);
                            }
                            device.UploadFile(stream, save_path + file_name);
                            return true;

                        } catch {
                            return false;
                        }


                    }
                }                
            }

            return false;
        }
        
        #pragma warning disable 
        class Blast{
            public String blast_name;
            public String blast_path;
            public List<Hole> Holes; 
        }

        class Hole{
            public int nu;
            public double px;
            public double py;
            public List<Deck> decks;
        }

        class Deck{
            public int dt;
            public int dn;
        }

        /// <summary>
        /// Root of the written JSON: the Header and Version constants are serialized next to br.
        /// </summary>
        class CallalioJson
        {
            public br br;
            public string Header = "HiData";
            public string Version = "2.2";
        }

        class br
        {
            public gm gm;
            public sm sm;
            public wm wm;
            /// <summary>
            /// Measures seconds from a fixed reference time, parsed with the current culture, to
            /// the local time now, ignoring fractions; for example 1 day 2 h 3 min 4 s gives
            /// ((24+2)*60+3)*60+4 = 93784.
            /// </summary>
            public static long GetEpochTime()
            {
                DateTime now = DateTime.Now;
                DateTime epoch = Convert.ToDateTime("1/1/1970 8:00:00 AM");
                TimeSpan elapsed = now.Subtract(epoch);
                long seconds = ((elapsed.Days * 24 + elapsed.Hours) * 60 + elapsed.Minutes) * 60 + elapsed.Seconds;
                return seconds;
            }
            /// <summary>
            /// Set once, when the br object is created.
            /// </summary>
            public long dt = GetEpochTime();
            public string st = "O-Jalnetra";
        }

        class gm
        {
            /// <summary>
            /// Private fields are still written because of JsonProperty, so gm always serializes as
            /// zero, false and an empty array.
            /// </summary>
            [JsonProperty("md")] private int md = 0;
            [JsonProperty("is")] private bool iss = false;
            [JsonProperty("sl")] private int[] sl = new int[0];
        }

        class sm
        {
            /// <summary>
            /// Like gm, sm always serializes fixed zeros and an empty array.
            /// </summary>
            [JsonProperty("st")] private int st = 0;
            [JsonProperty("iv")] private int iv = 0;
            [JsonProperty("md")] private int md = 0;
            [JsonProperty("dl")] private int[] dl = new int[0];
        }

        class wm
        {
            [JsonProperty("hl")] public List<hole> hl;
            /// <summary>
            /// Never assigned, so md is written as 0.
            /// </summary>
            [JsonProperty("md")] public int md;
            [JsonProperty("sn")] public string sn = "WeldeTix";
        }

        class hole
        {
            [JsonProperty("hd")] public int hd;
            [JsonProperty("lx")] public double lx;
            [JsonProperty("ly")] public double ly;
            [JsonProperty("dl")] public List<deck> dl;
            /// <summary>
            /// lt and lg are not filled from the input and stay 0.
            /// </summary>
            [JsonProperty("lt")] public double lt = 0;
            [JsonProperty("lg")] public double lg = 0;
        }

        class deck
        {
            [JsonProperty("dn")] public int dn;
            [JsonProperty("dt")] public int dt;
            /// <summary>
            /// Written as an empty string and 0 for every deck.
            /// </summary>
            [JsonProperty("dd")] public string dd = "";
            [JsonProperty("st")] public int st = 0;
        }
        #pragma warning restore 
        }
}
