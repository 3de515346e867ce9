/*
 * A dialog that pages through a fixed series of bitmaps from the project resources, with the
 * series chosen by the kind code passed to the constructor. The constructor fills allImages and
 * shows its first entry. The two arrow buttons move the shared selected index back or forward,
 * wrapping at either end, and show the image at that index. On load, the window is enlarged until
 * the OK button fits with a margin, and then the controls are anchored so they follow later
 * resizing. Only for kind 9, a checkbox is revealed and its state is written to the configuration
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class InstructionsUseLaser : Form
    {
        /// <summary>
        /// Index into allImages of the bitmap currently in pictureBox1. It starts at 0 to match the
        /// constructor, which shows allImages.First(), and it stays between 0 and Count - 1 because
        /// both arrow handlers wrap around.
        /// </summary>
        private int selected = 0;
        /// <summary>
        /// Starts empty and is replaced as a whole by the constructor's switch. A kind the switch
        /// does not list leaves it empty.
        /// </summary>
        List<Bitmap> allImages = new List<Bitmap>();
        /// <summary>
        /// Set true only in the kind 9 branch. FormClosed checks it to decide whether to write the
        /// checkbox state, so other kinds never touch the configuration.
        /// </summary>
        private bool dontShowBoxShown = false;

        /// <summary>
        /// The kind values 2 through 11 each select one image series: 7, 6, 5, 2, 5, 5, 5, 25, 7
        /// and 6 images for kinds 2 to 11 in turn. Any other value leaves allImages empty, so the
        /// First() call at the end throws InvalidOperationException and the form is never built.
        /// </summary>
        public InstructionsUseLaser(int kind)
        {
            // This has to run before the switch, because the kind 9 branch and the final line use
            // checkBox1 and pictureBox1, which are created here.
            InitializeComponent();

            // There is no default branch. Cases 7 and 8 appear out of numeric order, but each case
            // only sets its own list, so the order of the cases has no effect.
            switch (kind)
            {
                case 2:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.Insutctions1_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_3,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_4,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_5,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_6,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.Instructions1_7};
                    break;
                case 3:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_3,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_4,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_5,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_2_6};
                    break;
                case 4:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.Instructions_3_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_3_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.Instructions_3_3,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.Instructions_3_4,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.firstRowBurdenCalculation};
                    break;
                case 5:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.clearence1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.clearence2};
                    break;
                case 6:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack1_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack1_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack1_3,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack1_4,
                                                              global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack1_5};
                    break;
                case 8:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack2_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack2_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack2_3,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack2_4,
                                                              global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack2_5};
                    break;
                case 7:
                    allImages = new List<Bitmap>() {global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack3_1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack3_2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack3_3,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack3_4,
                                                              global::WinFormsGraphicsDevice.Properties.Resources.PatterFromBack3_5};
                    break;
                case 9:
                    allImages = new List<Bitmap>() {
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo1,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo2,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo3,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo4,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo5,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo6,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo7,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo8,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo9,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo10,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo11,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo12,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo13,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo14,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo15,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo16,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo17,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo18,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo19,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo20,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo21,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo22,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo23,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo24,
                        global::WinFormsGraphicsDevice.Properties.Resources.Diapositivo25};
                    // This is the only branch that makes the "Don't show" checkbox visible. The
                    // designer creates it hidden.
                    checkBox1.Visible = true;
                    dontShowBoxShown = true;
                    break;
                case 10:
                    allImages = new List<Bitmap>() {    global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction3,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction4,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction5,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction6,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.DragInstruction7};
                    break;
                case 11:
                    allImages = new List<Bitmap>() {    global::WinFormsGraphicsDevice.Properties.Resources.ElecTool1,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.ElecTool2,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.ElecTool3,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.ElecTool4,
                                                            global::WinFormsGraphicsDevice.Properties.Resources.ElecTool5,
                                                             global::WinFormsGraphicsDevice.Properties.Resources.ElecTool6};
                    break;          
            }

            // Shows image 0 so that the display matches the initial value of selected.
            pictureBox1.Image = allImages.First();
        }

        /// <summary>
        /// Steps back one image and wraps from the first image to the last. For example, with 5
        /// images, selected goes from 0 to 4 and from 3 to 2.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.selected == 0)
                {
                    this.selected = allImages.Count - 1;
                }
                else
                {
                    this.selected--;
                }

                pictureBox1.Image = allImages[this.selected];
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and the handler returns without reporting it. With a
                // non-empty list, the index is always in range, so this path is not reached by
                // normal clicks.
                return;
            }

        }

        /// <summary>
        /// Steps forward one image and wraps from the last image to the first. For example, with 5
        /// images, selected goes from 4 to 0 and from 1 to 2.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.selected == allImages.Count - 1)
                {
                    this.selected = 0;
                }
                else
                {
                    this.selected++;
                }

                pictureBox1.Image = allImages[this.selected];
            }
            catch (Exception ex)
            {
                // As in the back handler, failures return silently and leave the picture as it
                // was.
                return;
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which is where the kind 9 checkbox state is saved. Closing
        /// the window by any other means reaches the same handler.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Makes sure the outer window is large enough for the OK button. It compares the button's
        /// bottom and right edges, plus a margin, with the form's Size, which includes the borders
        /// and title bar.
        /// </summary>
        private void InstructionsUseLaser_Load(object sender, EventArgs e)
        {
            try
            {
                int a = 0;
                // Adds one pixel of height at a time until the button's bottom edge plus 50 fits
                // inside the window. With the designer values, the bottom edge is 656 + 48 = 704,
                // so the loop stops once Height reaches 754. The counter a caps the loop at 1000
                // steps.
                while (this.buttonOk.Location.Y + this.buttonOk.Size.Height + 50 > this.Size.Height && a < 1000)
                {
                    this.Size = new Size(this.Size.Width, this.Size.Height + 1);
                    a++;
                }

                a = 0;
                // Does the same for width with a margin of 30. With the designer values, that is
                // 1006 + 156 + 30 = 1192. The counter is reset first, so width gets its own cap of
                // 1000 steps.
                while (this.buttonOk.Location.X + this.buttonOk.Size.Width + 30 > this.Size.Width && a < 1000)
                {
                    this.Size = new Size(this.Size.Width + 1, this.Size.Height);
                    a++;
                }

                // The anchors are applied only after both growth loops. If buttonOk were already
                // anchored to the bottom or right, it would move along with every pixel of growth,
                // its edge would never fit, and each loop would run all 1000 steps. From here on,
                // the picture stretches with the window, the arrows and checkbox stay at the
                // bottom left, and OK stays at the bottom right.
                this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.buttonX2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes the checkbox state to the showStepByStep setting on close, only for kind 9:
        /// checked stores 1, unchecked 0. For other kinds the box is hidden and nothing is written.
        /// </summary>
        private void InstructionsUseLaser_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (dontShowBoxShown)
                    DatabaseUpdate.updateConfiguration("showStepByStep", this.checkBox1.Checked == true ? 1 : 0, "",0);
            }
            catch
            {
                // An exception from the configuration update is swallowed, so closing is not
                // interrupted and the failure is not reported.
                return;
            }
        }
    }
}
