using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Shows a picture (the map image of the design) scaled to the window.
    /// </summary>
    public class seePicture : Form
    {
        private PictureBox pictureBox;

        public seePicture(Bitmap picture)
        {
            this.pictureBox = new PictureBox();
            this.SuspendLayout();
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.Image = picture;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.pictureBox);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Picture";
            this.ResumeLayout(false);
        }
    }
}
