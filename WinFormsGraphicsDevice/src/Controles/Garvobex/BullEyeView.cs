/*
 * Hosts a BullEyeMWD control: the Load handler adds it to the form, docks it to fill the form,
 * then calls its LoadStatus with a fixed configuration key.
 */
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class BullEyeView : Form
    {
        public BullEyeMWD bullEye = new BullEyeMWD();

        public BullEyeView()
        {
            InitializeComponent();
        }

        private void BullEyeView_Load(object sender, EventArgs e)
        {
            this.Controls.Add(bullEye);
            bullEye.Dock = DockStyle.Fill;
            bullEye.LoadStatus("byllEyeViewConfiguration");
        }
    }
}
