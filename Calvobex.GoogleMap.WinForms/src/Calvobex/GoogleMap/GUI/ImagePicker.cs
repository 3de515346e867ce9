/*
 * A control for choosing an image file. It shows the file name in a read-only text box, the full
 * path as that box's tooltip, and a preview in the picture box. Clicking the select button opens a
 * file dialog; picking a different file sets ImagePath, which refreshes the display, and then
 * raises ImagePathChanged. Setting ImagePath from code refreshes the display but raises no event.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.GUI
{
    public partial class ImagePicker : UserControl
    {
        private readonly ToolTip _toolTip;
        private string _imagePath;
        private bool _exceptionOccurred;
        private System.ComponentModel.IContainer _components;

        public event EventHandler<ImagePathChangedEventArgs> ImagePathChanged;

        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                // Null becomes "", so the getter never returns null and the Path calls below
                // always get a string.
                _imagePath = string.IsNullOrEmpty(value) ? "" : value;
                LoadImage();
            }
        }
        #region constructor

        public ImagePicker()
        {
            _components = null;
            _toolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 1000,
            };
            InitializeComponent();

            _imagePath = "";
            _exceptionOccurred = false;
            buttonSelect.Click += ButtonSelectClick;
        }

        #endregion

        #region click event

        private void ButtonSelectClick(object sender, EventArgs e)
        {
            // With no image chosen yet, the dialog starts in the process's working directory;
            // otherwise it starts in the folder of the current file.
            var dialog = new OpenFileDialog
            {
                InitialDirectory = string.IsNullOrEmpty(_imagePath) ? Environment.CurrentDirectory : Path.GetDirectoryName(_imagePath),
                Filter = Resources.cii
            };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // Picking the same file again changes nothing and raises no event.
            if (_imagePath == dialog.FileName)
                return;

            ImagePath = dialog.FileName;
            LoadImage();

            // Subscribers get the new path only after the text box, tooltip and preview show it.
            ImagePathChanged?.Invoke(this, new ImagePathChangedEventArgs(_imagePath));
        }

        #endregion

        #region method

        private void LoadImage()
        {
            textbox1.Text = Path.GetFileName(_imagePath);
            _exceptionOccurred = false;
            _toolTip.SetToolTip(textbox1, _imagePath);
            // Assigning ImageLocation makes the PictureBox load the image from that path.
            pictureBox1.ImageLocation = _imagePath;
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
                _components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
