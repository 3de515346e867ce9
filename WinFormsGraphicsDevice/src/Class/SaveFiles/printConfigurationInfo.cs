/*
 * Holds one named print configuration as parallel lists indexed per control. The type list marks
 * checkbox, button or combobox, and selectedIndex is read back only for comboboxes.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class printConfigurationInfo
    {
        public string configName = "";

        public List<string> controlName = new List<string>();
        public List<typeObject> type = new List<typeObject>();
        public List<bool> isChecked = new List<bool>();
        public List<int> selectedIndex = new List<int>();
        public enum typeObject
        {
            checkbox,
            button,
            combobox
        }

    }
}
