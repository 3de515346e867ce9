/*
 * Holds saved print-preview control values as parallel lists. Index i of every list describes one
 * control, and type decides which value list holds that control's setting.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class prinOptionsInfo
    {
        public string configName = "";

        public List<string> controlName = new List<string>();
        public List<typeObject> type = new List<typeObject>();
        public List<bool> isChecked = new List<bool>();
        public List<int> intValue = new List<int>();
        public List<List<int>> color = new List<List<int>>();
        public enum typeObject
        {
            checkbox,
            radiobutton,
            integerinput,
            colorbox
        }

    }
}
