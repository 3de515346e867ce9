/*
 * Shows a fixed set of four resource images in a zoomed picture box, one page at a time, and the
 * page index is its only state. Every page change goes through showPage. showPage sets the image
 * and enables each button only when a page exists in that direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Shows the news pages of the newest version that has them (the 1.5.79 pages of the
    /// resources), one at a time, with Previous and Next.
    /// </summary>
    public class NewsInThisVersion : Form
    {
        private readonly Image[] pages =
        {
            Properties.Resources._1_5_79_1,
            Properties.Resources._1_5_79_2,
            Properties.Resources._1_5_79_3,
            Properties.Resources._1_5_79_4,
        };
        /// <summary>
        /// Index into pages, starting at 0. It stays between 0 and pages.Length - 1 because each
        /// button is disabled at its own end.
        /// </summary>
        private int page;

        private PictureBox pictureBox;
        private Button buttonPrevious;
        private Button buttonNext;
        private Panel panelButtons;

        public NewsInThisVersion()
        {
            this.pictureBox = new PictureBox();
            this.buttonPrevious = new Button();
            this.buttonNext = new Button();
            this.panelButtons = new Panel();
            this.SuspendLayout();
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.Location = new Point(10, 8);
            this.buttonPrevious.Click += new EventHandler(this.buttonPrevious_Click);
            this.buttonNext.Text = "Next";
            this.buttonNext.Location = new Point(100, 8);
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 40;
            this.panelButtons.Controls.Add(this.buttonPrevious);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.ClientSize = new Size(800, 600);
            // The picture box is added before the bottom panel. In WinForms docking the last added
            // control docks first, so the panel takes its 40 pixels and the picture fills the
            // rest.
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panelButtons);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "News in this version";
            this.ResumeLayout(false);
            showPage();
        }

        private void showPage()
        {
            pictureBox.Image = pages[page];
            buttonPrevious.Enabled = page > 0;
            // With four pages, Next is enabled on pages 0 to 2 and disabled on page 3.
            buttonNext.Enabled = page < pages.Length - 1;
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            page--;
            showPage();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            page++;
            showPage();
        }
    }
}
