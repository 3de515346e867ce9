/*
 * Links two Borehole objects, each with its own time. Setting Time1 or Time2 copies the value to
 * that borehole's DetonatingTime and to its InholeDetonator's TimeInhole, unless loadingFile is
 * true. Time2's setter clears that flag while loading, so setting Time1 before Time2 keeps both
 * writes from reaching the boreholes.
 */
using DevComponents.DotNetBar.Schedule;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    public class holesAndElectronic
    {

        public Borehole b1 { get; set; }
        public Borehole b2 { get; set; }

        private double time1 { get; set; }
        private double time2 { get; set; }
        public bool loadingFile = false;

        public holesAndElectronic()
        {
        }

        public holesAndElectronic(bool LoadtingFile )
        {
            this.loadingFile = LoadtingFile;
        }

        public double Time1
        {
            get
            {
                return time1;
            }
            set
            {
                time1 = value;
                // Any exception, such as one from a null b1 or InholeDetonator, is swallowed, and
                // time1 keeps the new value.
                try
                {
                    if (!loadingFile)
                    {
                         b1.DetonatingTime = time1;
                         b1.InholeDetonator.TimeInhole = time1;
                    }
                }
                catch { }
            }
        }

        public double Time2
        {
            get
            {
                return time2;
            }
            set
            {
                time2 = value;
                try
                {
                    if (!loadingFile)
                    {
                        b2.DetonatingTime = time2;
                        b2.InholeDetonator.TimeInhole = time2;
                    }                  
                    else
                        this.loadingFile = false;
                }
                catch { }
            }
        }

    }
}
