using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    /// <summary>
    /// State of the deposit-operations window of a larger edition of the product, as
    /// MouseEventsXNA reads it in the DepositLocations status: its tab titles and the selected
    /// tab. This edition has no such window.
    /// </summary>
    public class DepositOperationsForms
    {
        public List<string> Tabs = new List<string>();
        public int SelectedTabIndex;
    }

    /// <summary>
    /// State of the panel tool of a larger edition of the product, as MouseEventsXNA reads it in
    /// the Panel status. This edition has no such tool.
    /// </summary>
    public class PanelTool
    {
        public bool IsValid;
    }
}

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        // Tools of a larger edition that the mouse handlers test; their statuses
        // (DepositLocations, Panel) are never set here, so these stay null.
        public Class.Mouse_Class.DepositOperationsForms DepositOperationsForms;
        public Class.Mouse_Class.PanelTool panel;
    }
}
