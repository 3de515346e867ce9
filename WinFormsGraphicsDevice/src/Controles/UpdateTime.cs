/*
 * A dialog that shifts the firing times of a list of boreholes by one integer offset from a
 * spinner, rebuilding the time contours after each change. The constructor copies every time into
 * one flat list. The spinner handler and the closing handler both walk that list in the same
 * borehole, deck, extra-detonator order, using a running index. The OK button sets a flag that the
 * closing handler reads; any other close writes the copied times back. The dialog edits the
 * caller's own list and Borehole objects, so the caller sees every change at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Dialog that shifts the firing times of the given boreholes by one offset, applied live.
    /// Closing without OK restores the times saved when it opened.
    /// </summary>
    public class UpdateTime : Form
    {
        /// <summary>
        /// Passed, together with its IsolineInterval, to the contour rebuild after every shift and
        /// after a restore.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Stays false unless OK is clicked, and is never reset.
        /// </summary>
        private bool confirm;
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancelate;
        /// <summary>
        /// Its value is the offset in the units of the stored times. The range -10000 to 50000 is
        /// set in InitializeComponent.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInput1;
        private Label label1;
        /// <summary>
        /// The initial empty list is replaced by the constructor argument.
        /// </summary>
        private List<Borehole> boreholes = new List<Borehole>();
        /// <summary>
        /// Per borehole, in order: its DetonatingTime, one entry per deck, then one per extra
        /// detonator. A hole with 2 decks and 1 extra uses 4 entries. Restore and shift read it in
        /// this same order.
        /// </summary>
        private List<double> timeBackup = new List<double>();

        /// <summary>
        /// The copy is taken before the dialog is shown. Deck and extra-detonator counts must not
        /// change while it is open, because both walks assume the per-hole entry counts match the
        /// copy.
        /// </summary>
        public UpdateTime(List<Borehole> boreholes, Main Main)
        {
            this.Main = Main;
            this.boreholes = boreholes;
            this.InitializeComponent();
            for (int i = 0; i < this.boreholes.Count; i++)
            {
                this.timeBackup.Add(this.boreholes[i].DetonatingTime);

                for (int j = 0; j < this.boreholes[i].Deck.Count; j++)
                {
                    this.timeBackup.Add(this.boreholes[i].Deck[j].detonatingTime);
                }

                for (int j = 0; j < this.boreholes[i].ExtraDetonators.Count; j++)
                {
                    this.timeBackup.Add(this.boreholes[i].ExtraDetonators[j].detonator.TimeInhole);
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Set before Close so FormClosing keeps the shifted times.
            this.confirm = true;
            this.Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UpdateTime_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without OK restores, whether by Cancel, Esc or the title-bar button.
            if (!this.confirm)
            {
                // Starts at zero and advances exactly as the constructor appended entries, one for
                // the hole and one for each deck and extra.
                int indice = 0;
                for (int i = 0; i < this.boreholes.Count; i++)
                {
                    // An exception ends work on this hole only; the loop goes on to the next one.
                    try
                    {
                        this.boreholes[i].DetonatingTime = this.timeBackup[indice];
                        // The in-hole detonator gets the hole's saved time, because its own time
                        // is not backed up.
                        if (this.boreholes[i].InholeDetonator != null) this.boreholes[i].InholeDetonator.TimeInhole = this.timeBackup[indice];
                        indice++;
                        for (int j = 0; j < this.boreholes[i].Deck.Count; j++)
                        {
                            this.boreholes[i].Deck[j].detonatingTime = this.timeBackup[indice];
                            // The deck's detonator gets the same saved value as the deck, keeping
                            // the two equal after a restore.
                            this.boreholes[i].Deck[j].Detonator.TimeInhole = this.timeBackup[indice];
                            indice++;
                        }

                        for (int j = 0; j < this.boreholes[i].ExtraDetonators.Count; j++)
                        {
                            this.boreholes[i].ExtraDetonators[j].detonator.TimeInhole = this.timeBackup[indice];
                            indice++;
                        }
                    }
                    catch { }
                }

                // Runs only on restore. After OK, the contours already match the last value the
                // spinner applied.
                Isolines.prepareIsolinesDetonatingTime(this.Main, this.Main.IsolineInterval);
            }
        }

        /// <summary>
        /// Each shift is added to the saved time, not the current one, so offsets never stack: 10
        /// then 15 yields saved+15.
        /// </summary>
        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            // Restarts from zero on every change, because each shift is recomputed from the copy.
            int indice = 0;
            for (int i = 0; i < this.boreholes.Count; i++)
            {
                try
                {
                    // Holes saved with time -1 stay unshifted. Their entries are still skipped at 288 to
                    // keep indice aligned.
                    if (this.timeBackup[indice] != -1)
                    {
                        // A result below zero becomes -1. A saved 20 ms with an offset of -30
                        // gives -1, not -10.
                        this.boreholes[i].DetonatingTime = this.timeBackup[indice] + this.integerInput1.Value >= 0 ? this.timeBackup[indice] + this.integerInput1.Value : -1;
                        // Copies the hole time after the clamp, so the in-hole detonator also gets
                        // -1 when the sum is negative.
                        if (this.boreholes[i].InholeDetonator != null) this.boreholes[i].InholeDetonator.TimeInhole = this.boreholes[i].DetonatingTime;
                        indice++;
                        for (int j = 0; j < this.boreholes[i].Deck.Count; j++)
                        {
                            // Indice advances even when an entry is skipped, so later entries keep
                            // their positions.
                            if (this.boreholes[i].Deck[j] != null && this.timeBackup.Count > indice)
                            {
                                // With an offset of 5, a deck saved at 40 gets 45. Its detonator
                                // gets the same value on the next line.
                                this.boreholes[i].Deck[j].detonatingTime = this.timeBackup[indice] + this.integerInput1.Value >= 0 ? this.timeBackup[indice] + this.integerInput1.Value : -1;
                                this.boreholes[i].Deck[j].Detonator.TimeInhole = this.timeBackup[indice] + this.integerInput1.Value >= 0 ? this.timeBackup[indice] + this.integerInput1.Value : -1;
                            }
                            indice++;
                        }

                        for (int j = 0; j < this.boreholes[i].ExtraDetonators.Count; j++)
                        {
                            if (this.boreholes[i].ExtraDetonators[j] != null && this.boreholes[i].ExtraDetonators[j].detonator != null && this.timeBackup.Count > indice)
                            {
                                this.boreholes[i].ExtraDetonators[j].detonator.TimeInhole = this.timeBackup[indice] + this.integerInput1.Value >= 0 ? this.timeBackup[indice] + this.integerInput1.Value : -1;
                            }
                            indice++;
                        }
                    }
                    else
                    {
                        // Skips the whole block for this hole. A hole saved at -1 with 2 decks and
                        // 1 extra advances indice by 4.
                        indice += 1 + this.boreholes[i].Deck.Count + this.boreholes[i].ExtraDetonators.Count;
                    }
                }
                catch (Exception) { }
            }

            // Contours are rebuilt on every value change, which makes the preview live.
            Isolines.prepareIsolinesDetonatingTime(this.Main, this.Main.IsolineInterval);
        }

        /// <summary>
        /// Disposes the designer container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. AcceptButton makes Enter click OK. CancelButton makes Esc click Cancel,
        /// which closes the dialog without setting confirm. The spinner's ValueChanged and the
        /// form's FormClosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateTime));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.SuspendLayout();
            // buttonOk
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // buttonCancelate
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // integerInput1
            resources.ApplyResources(this.integerInput1, "integerInput1");
            this.integerInput1.AllowEmptyState = false;
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCalculator.DisplayPosition")));
            this.integerInput1.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCalculator.Image")));
            this.integerInput1.ButtonCalculator.Text = resources.GetString("integerInput1.ButtonCalculator.Text");
            this.integerInput1.ButtonCalculator.Tooltip = resources.GetString("integerInput1.ButtonCalculator.Tooltip");
            this.integerInput1.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonClear.DisplayPosition")));
            this.integerInput1.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonClear.Image")));
            this.integerInput1.ButtonClear.Text = resources.GetString("integerInput1.ButtonClear.Text");
            this.integerInput1.ButtonClear.Tooltip = resources.GetString("integerInput1.ButtonClear.Tooltip");
            this.integerInput1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCustom.DisplayPosition")));
            this.integerInput1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCustom.Image")));
            this.integerInput1.ButtonCustom.Text = resources.GetString("integerInput1.ButtonCustom.Text");
            this.integerInput1.ButtonCustom.Tooltip = resources.GetString("integerInput1.ButtonCustom.Tooltip");
            this.integerInput1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCustom2.DisplayPosition")));
            this.integerInput1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCustom2.Image")));
            this.integerInput1.ButtonCustom2.Text = resources.GetString("integerInput1.ButtonCustom2.Text");
            this.integerInput1.ButtonCustom2.Tooltip = resources.GetString("integerInput1.ButtonCustom2.Tooltip");
            this.integerInput1.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonDropDown.DisplayPosition")));
            this.integerInput1.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonDropDown.Image")));
            this.integerInput1.ButtonDropDown.Text = resources.GetString("integerInput1.ButtonDropDown.Text");
            this.integerInput1.ButtonDropDown.Tooltip = resources.GetString("integerInput1.ButtonDropDown.Tooltip");
            this.integerInput1.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonFreeText.DisplayPosition")));
            this.integerInput1.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonFreeText.Image")));
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.ButtonFreeText.Text = resources.GetString("integerInput1.ButtonFreeText.Text");
            this.integerInput1.ButtonFreeText.Tooltip = resources.GetString("integerInput1.ButtonFreeText.Tooltip");
            this.integerInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.integerInput1.MaxValue = 50000;
            this.integerInput1.MinValue = -10000;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // UpdateTime
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpdateTime";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateTime_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
