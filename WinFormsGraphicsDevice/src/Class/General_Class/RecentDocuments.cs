using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// A design file opened or saved lately: one row of the recentDocuments table.
    /// </summary>
    public class RecentDocuments
    {
        public string fileName { get; set; }
        public string fileAddress { get; set; }
        public string fileDate { get; set; }
        public string fileHour { get; set; }

        /// <summary>
        /// Fills Main's recent-documents panel, newest first, with one button per file; a click
        /// opens that file as a file given at start is opened. Rows whose file is gone are deleted
        /// first, and autosaved copies are listed only while the autosave switch is on.
        /// </summary>
        public static void mountRecentDocuments(Main Main)
        {
            Main.itemPanelRecentDocuments.Items.Clear();
            DatabaseUpdate.tryDeleteRecentDocumentsInexistents(DatabaseExtraction.getAllRecentDocuments());
            foreach (RecentDocuments document in DatabaseExtraction.getAllRecentDocuments())
            {
                if (!Main.showAutoSaveRecente() && document.fileAddress.Contains(System.IO.Path.DirectorySeparatorChar + "autosave" + System.IO.Path.DirectorySeparatorChar))
                {
                    continue;
                }
                string address = document.fileAddress;
                ButtonItem item = new ButtonItem("recentDocument" + Main.itemPanelRecentDocuments.Items.Count.ToString(), document.fileName + "   " + document.fileDate + " " + document.fileHour)
                {
                    Image = Properties.Resources.opit,
                    Tooltip = address
                };
                item.Click += (sender, e) => Main.openFileInitial(address);
                Main.itemPanelRecentDocuments.Items.Add(item);
            }
        }
    }
}
