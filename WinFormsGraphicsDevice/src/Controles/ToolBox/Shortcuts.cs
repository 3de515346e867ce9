/*
 * Shows a fixed, read-only table of key combinations and what each one opens, in a small tool
 * window centred on its parent.
 */
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Lists the keyboard shortcuts of the 3D view (those KeyPressClass handles).
    /// </summary>
    public class Shortcuts : Form
    {
        /// <summary>
        /// Each row holds a key text in column 0 and a description in column 1, so a new shortcut
        /// needs only a new row here.
        /// </summary>
        private static readonly string[,] shortcuts =
        {
            { "L", "Lighting" },
            { "C", "Terrain color" },
            { "S", "Background color" },
            { "B", "Bench bottom" },
            { "H", "Holes" },
            { "T", "Timing" },
            { "Ctrl + R", "Ruler" },
            { "Ctrl + 1", "Centre the view" },
            { "Ctrl + 2", "2D view" },
            { "Ctrl + 3", "3D view" },
        };

        public Shortcuts()
        {
            ListView listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            listView.Columns.Add("Key", 90);
            listView.Columns.Add("Opens", 170);
            // GetLength(0) is the row count of the two-dimensional array (10 here), so each pair
            // becomes one two-cell item, in table order.
            for (int i = 0; i < shortcuts.GetLength(0); i++)
                listView.Items.Add(new ListViewItem(new[] { shortcuts[i, 0], shortcuts[i, 1] }));
            Controls.Add(listView);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(280, 240);
            Text = "Shortcuts";
        }
    }
}
