/*
 * Shows a draggable panel over the XNA view for editing how the terrain and its layers are drawn:
 * solid or wire triangulation, wire and point display, transparency, and the up and down colours.
 * Combo entry 0 edits the whole-terrain configuration, and any other entry edits the layer at
 * combo index minus one. Change handlers write straight into the live settings, and the
 * startChanges flag keeps values loaded into the controls from being written back. A colour change
 * only arms a timer, which starts a background buffer rebuild once no earlier rebuild is running.
 * Close either keeps the edits or restores the whole-terrain snapshot, saves the display
 * preferences and disposes the control.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Properties;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// This user control is to change the configuration of the terran draw
    /// </summary>
    public class ControlTerrainColor : UserControl
    {
        /// <summary>
        /// Host object that supplies the configuration, the triangulation with its parallel layer
        /// lists, the XNA view used for dragging, and the undo store.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Whole-terrain values taken in startConditions, restored by Close when the changes are
        /// not confirmed. They are retaken each time the whole-terrain entry is selected again.
        /// </summary>
        private float transparency;
        private bool solidTriangulation;
        private bool showWire;
        private bool showPoints;
        /// <summary>
        /// Held as the configuration's XNA colours, alpha included, so Close restores the stored
        /// values exactly even though the pickers show them opaque.
        /// </summary>
        private Microsoft.Xna.Framework.Color colorUp;
        private Microsoft.Xna.Framework.Color colorDown;
        /// <summary>
        /// While false, the change handlers ignore events, so filling the controls from code does
        /// not write settings back.
        /// </summary>
        private bool startChanges;
        /// <summary>
        /// Set only by the OK button and read by Close to choose between keeping the edits and
        /// restoring the snapshot.
        /// </summary>
        private bool confirmChanges;
        /// <summary>
        /// Drag origin in the XNA view's client coordinates, set by C_MouseDown or setFirstPoint
        /// and passed to the move helper on every mouse move.
        /// </summary>
        private Point firstPoint;
        /// <summary>
        /// Copy of the combo index, updated on selection, for the worker thread and the delete
        /// handler.
        /// </summary>
        private int selectedCombo;
        /// <summary>
        /// Rebuilds the colour buffers off the UI thread; it is not added to components, so the
        /// control's Dispose does not dispose it.
        /// </summary>
        private BackgroundWorker BackgroundWorkerChangeColor;

        private IContainer components;
        private Button buttonClose;
        private Panel panel1;
        private Label label1;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private ColorPickerButton colorPickerButtonDown;
        private ColorPickerButton colorPickerButtonUp;
        private Button buttonOk;
        private Button buttonCancelate;
        private Label label3;
        private DevComponents.DotNetBar.Controls.Slider sliderTransparecy;
        private Panel panel2;
        private RadioButton radioButtonWireTriangulation;
        private RadioButton radioButtonSolidTriangulation;
        private CheckBox checkBoxShowPoints;
        private CheckBox checkBoxShowWire;
        private ComboBox comboBoxVisualization;
        private Label label2;
        private Label label4;
        private Timer timerChangeColor;
        private Button buttonDeleteLayer;
        private ToolTip toolTip1;

        /// <summary>
        /// The worker exists before any handler can fire. The picker events are hooked before
        /// startConditions, but startChanges is still false at that point, so loading the stored
        /// colours writes nothing and starts no rebuild.
        /// </summary>
        public ControlTerrainColor(Main Main)
        {
            BackgroundWorkerChangeColor = new BackgroundWorker();
            BackgroundWorkerChangeColor.WorkerSupportsCancellation = true;
            BackgroundWorkerChangeColor.DoWork += BackgroundWorkerChangeColor_DoWork;
            BackgroundWorkerChangeColor.RunWorkerCompleted += BackgroundWorkerChangeColor_RunWorkerCompleted;

            this.Main = Main;

            InitializeComponent();

            // The list is built so that item 0 is the whole-terrain entry from the resources, and
            // layer i sits at combo index i + 1. Every handler below subtracts 1 to reach the
            // layer lists. If any layer has a name, every layer's name is listed; otherwise the
            // entries are numbered from 1, one per index buffer.
            if (Main.getTriangulation().LayerConfiguration.Where(x => x.name != "").Any())
            {
                for (int i = 0; i < Main.getTriangulation().LayerConfiguration.Count; i++)
                {
                    comboBoxVisualization.Items.Add(Main.getTriangulation().LayerConfiguration[i].name);
                }
            }
            else
            {
                for (int i = 0; i < Main.getTriangulation().IndexBufferLayer.Count; i++)
                {
                    comboBoxVisualization.Items.Add("Layer " + (i + 1));
                }
            }

            colorPickerButtonDown.SelectedColorChanged += ColorPickerButtonDown_SelectedColorChanged;
            colorPickerButtonUp.SelectedColorChanged += ColorPickerButtonUp_SelectedColorChanged;
            // The first startConditions call both fills the controls and takes the snapshot that
            // Close uses on cancel.
            startConditions();

            // Every control down to the second level brings the panel to the front on click. The
            // title label and panel1 also record the drag origin.
            foreach (Control c in Controls)
            {
                c.MouseDown += focused;

                if (c.Name == "label1" || c.Name == "panel1")
                {
                    c.MouseDown += new MouseEventHandler(C_MouseDown);
                }
                foreach (Control c2 in c.Controls)
                {
                    if (c2.Name == "label1" || c2.Name == "panel1")
                    {
                        c2.MouseDown += new MouseEventHandler(C_MouseDown);
                    }
                    c2.MouseDown += focused;
                }
            }
            // The control itself is covered too, so a click on its background or border area also
            // raises it.
            MouseDown += focused;
        }

        /// <summary>
        /// The point is always converted through panel1, whichever of label1 or panel1 raised the
        /// event.
        /// </summary>
        private void C_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the press point in the XNA view's client coordinates, which the move handlers
            // use as the drag origin.
            firstPoint = Main.getXNA().PointToClient(panel1.PointToScreen(new Point(e.X, e.Y)));
        }

        /// <summary>
        /// Shared MouseDown handler that keeps this panel above the other panels on the XNA view
        /// when any part of it is clicked.
        /// </summary>
        private void focused(object sender, EventArgs e)
        {
            BringToFront();
        }

        /// <summary>
        /// Raised back on the UI thread, so it can hide the progress ring and re-enable the pickers
        /// that the colour handlers disabled.
        /// </summary>
        private void BackgroundWorkerChangeColor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            colorPickerButtonDown.Enabled = true;
            colorPickerButtonUp.Enabled = true;
        }

        /// <summary>
        /// Runs off the UI thread, so it reads selectedCombo, which is set on the UI thread, rather
        /// than the combo box.
        /// </summary>
        private void BackgroundWorkerChangeColor_DoWork(object sender, DoWorkEventArgs e)
        {
            // Entry 0 rebuilds the colours for the whole terrain; any other entry rebuilds only
            // that layer's buffers, so combo entry 3 rebuilds layer 2.
            if (selectedCombo == 0)
            {
                Main.getTriangulation().copyToBuffersOnlyToChangeColor();
            }
            else
            {
                Main.getTriangulation()
                    .updateBuffersLayer(selectedCombo - 1);
            }
        }

        /// <summary>
        /// Ignored while the controls are being filled. Otherwise the new colour goes to the
        /// configuration for entry 0 or to the selected layer's up bytes, and the rebuild is queued
        /// through the timer.
        /// </summary>
        private void ColorPickerButtonUp_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (!startChanges)
                    return;

                if (comboBoxVisualization.SelectedIndex == 0)//background visualization
                {
                    // The picker's alpha is not passed, so the stored colour is always opaque.
                    Main.getConfiguration().setUpColor(new Microsoft.Xna.Framework.Color
                         (colorPickerButtonUp.SelectedColor.R, colorPickerButtonUp.SelectedColor.G, colorPickerButtonUp.SelectedColor.B));
                }
                else
                {
                    // Each layer keeps its colour as separate byte fields, and the handler writes
                    // all three of them from the same picked colour.
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].upR = colorPickerButtonUp.SelectedColor.R;
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].upG = colorPickerButtonUp.SelectedColor.G;
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].upB = colorPickerButtonUp.SelectedColor.B;
                }

                // The pickers stay disabled until the buffer rebuild completes, so the next colour
                // change cannot begin mid-rebuild.
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                colorPickerButtonDown.Enabled = false;
                colorPickerButtonUp.Enabled = false;
                timerChangeColor.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Mirrors the up-colour handler: it writes the down colour to the configuration for entry
        /// 0 or to the layer's dw bytes, and then queues the same rebuild.
        /// </summary>
        private void ColorPickerButtonDown_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                //background
                if (!startChanges)
                    return;

                if (comboBoxVisualization.SelectedIndex == 0)//background visualization
                {
                    Main.getConfiguration().setDownColor(new Microsoft.Xna.Framework.Color
                        (colorPickerButtonDown.SelectedColor.R, colorPickerButtonDown.SelectedColor.G, colorPickerButtonDown.SelectedColor.B));
                }
                else
                {
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].dwR = colorPickerButtonDown.SelectedColor.R;
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].dwG = colorPickerButtonDown.SelectedColor.G;
                    Main.getTriangulation().LayerConfiguration[comboBoxVisualization.SelectedIndex - 1].dwB = colorPickerButtonDown.SelectedColor.B;
                }

                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                colorPickerButtonDown.Enabled = false;
                colorPickerButtonUp.Enabled = false;
                // Arms the timer instead of calling the worker directly, so a change made while a
                // rebuild runs waits for it.
                timerChangeColor.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Set initial configuraions
        /// </summary>
        private void startConditions()
        {
            //get the saved configurations
            sliderTransparecy.Value = (int)(Main.getConfiguration().getTransparency() * 100);
            // The combo uses DropDownList style, so setting Text selects the matching item. This
            // puts it on the whole-terrain entry, and later edits then go to the configuration.
            comboBoxVisualization.Text = comboBoxVisualization.Items[0].ToString();

            // Checking either radio button raises the solid button's CheckedChanged, which reaches
            // updateSettings but returns at once while startChanges is false.
            if (Main.getConfiguration().getSolidTriangulation())
                radioButtonSolidTriangulation.Checked = true;
            else
                radioButtonWireTriangulation.Checked = true;

            checkBoxShowWire.Checked = Main.getConfiguration().getShowWire();
            checkBoxShowPoints.Checked = Main.getConfiguration().getShowPoints();
            // The alpha of the stored colour is dropped, so the picker always shows an opaque
            // colour.
            colorPickerButtonUp.SelectedColor = Color.FromArgb(Main.getConfiguration().getUpColor().R, Main.getConfiguration().getUpColor().G, Main.getConfiguration().getUpColor().B);
            colorPickerButtonDown.SelectedColor = System.Drawing.Color.FromArgb(Main.getConfiguration().getDownColor().R, Main.getConfiguration().getDownColor().G, Main.getConfiguration().getDownColor().B);
            // Rounds where the earlier line truncates. For example, a stored 0.29f times 100 can
            // come out as 28.99…, which truncates to 28 but rounds to 29.
            sliderTransparecy.Value = (int)Math.Round(Main.getConfiguration().getTransparency() * 100, 0);

            // Snapshot taken after the controls are filled; it reads the configuration again
            // rather than the controls, so slider rounding never enters it.
            transparency = Main.getConfiguration().getTransparency();
            solidTriangulation = Main.getConfiguration().getSolidTriangulation();
            showWire = Main.getConfiguration().getShowWire();
            showPoints = Main.getConfiguration().getShowPoints();
            colorUp = Main.getConfiguration().getUpColor();
            colorDown = Main.getConfiguration().getDownColor();

            sliderTransparecy.Text = sliderTransparecy.Value.ToString() + "%";
            // From here on, every control change is written straight to the settings.
            startChanges = true;
        }

        /// <summary>
        /// Called by all four setting handlers. It reads the current state of every control on each
        /// call and writes it to the configuration or to the selected layer, whichever control
        /// changed.
        /// </summary>
        private void updateSettings()
        {
            if (!startChanges)
                return;

            // Only the whole-terrain entry has a point setting; for a layer, the points check box
            // is ignored.
            if (comboBoxVisualization.SelectedIndex == 0)//background visualization
            {
                Main.getConfiguration().setSolidTriangulation(radioButtonSolidTriangulation.Checked);
                Main.getConfiguration().setShowWire(checkBoxShowWire.Checked);
                Main.getConfiguration().setShowPoints(checkBoxShowPoints.Checked);
                // The whole terrain stores transparency as a fraction, while a layer stores the
                // slider's integer percentage. A slider at 75 gives 0.75 here and 75 for a layer.
                Main.getConfiguration().setTransparency((float)(sliderTransparecy.Value / 100.0));
                sliderTransparecy.Text = sliderTransparecy.Value.ToString() + "%";
            }
            else
            {
                // Combo entry 2 maps to layer 1. A failed lookup, such as an index past the end of
                // the layer list, is swallowed and nothing is written.
                int selected = comboBoxVisualization.SelectedIndex - 1;
                try
                {
                    LayerConfiguration l = Main.getTriangulation().LayerConfiguration[selected];
                    l.solid = radioButtonSolidTriangulation.Checked;
                    l.showWires = checkBoxShowWire.Checked;
                    l.transparency = sliderTransparecy.Value;
                    sliderTransparecy.Text = sliderTransparecy.Value.ToString() + "%";
                }
                catch { }
            }
        }

        /// <summary>
        /// The title-bar close button takes the same path as Cancel, so its edits are also rolled
        /// back.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Close the dialog. Save changes or discart it
        /// </summary>
        private void Close()
        {
            // Without confirmation, the whole-terrain snapshot is put back and the colour buffers
            // are rebuilt from it.
            if (!confirmChanges)
            {
                // Only the whole-terrain values were snapshotted, so layer edits made in this
                // panel stay in place after a cancel as well.
                Main.getConfiguration().setSolidTriangulation(solidTriangulation);
                Main.getConfiguration().setShowWire(showWire);
                Main.getConfiguration().setShowPoints(showPoints);
                Main.getConfiguration().setTransparency(transparency);
                Main.getConfiguration().setUpColor(colorUp);
                Main.getConfiguration().setDownColor(colorDown);
                // If a rebuild is still running, the restoring rebuild is chained onto its
                // completion rather than run alongside it. It then writes the buffers after the
                // pending rebuild, and runs even though the control is disposed by then.
                if (BackgroundWorkerChangeColor.IsBusy)
                    BackgroundWorkerChangeColor.RunWorkerCompleted += (s, a) => Main.getTriangulation().copyToBuffersOnlyToChangeColor();
                else
                    Main.getTriangulation().copyToBuffersOnlyToChangeColor();
            }
            else//confirm changes
            {
                // On OK the edited settings stay as they are, and only this recalculation is run.
                Main.Ffc.calculateFreeFace();
            }

            // The wire and point preferences are saved whether or not the changes were confirmed.
            // Colours are saved only by OK.
            DatabaseUpdate.updateShowWire(Main.getConfiguration().getShowWire());
            DatabaseUpdate.updateShowPoints(Main.getConfiguration().getShowPoints());
            // Disposing the components also disposes the colour timer, so a queued change that has
            // not started yet does not run afterwards.
            Dispose();
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            // Both label1 and panel1 use label1_MouseLeave, which returns these colours to white
            // when the pointer leaves.
            label1.BackColor = Color.LightBlue;
            panel1.BackColor = Color.LightBlue;
            // Highlights the title bar and moves the control relative to the point recorded on
            // mouse down.
            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        /// <summary>
        /// Same as the label's handler, so the drag works from anywhere on the title bar.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            label1.BackColor = Color.LightBlue;
            panel1.BackColor = Color.LightBlue;
            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        /// <summary>
        /// Only the solid button is wired. Selecting the wire button unchecks this one, which also
        /// raises this event, so both choices reach updateSettings.
        /// </summary>
        private void radioButtonSolidTriangulation_CheckedChanged(object sender, EventArgs e)
        {
            updateSettings();
        }

        private void checkBoxShowWire_CheckedChanged(object sender, EventArgs e)
        {
            updateSettings();
        }

        private void checkBoxShowPoints_CheckedChanged(object sender, EventArgs e)
        {
            updateSettings();
        }

        /// <summary>
        /// A layer stores the slider value as a whole percentage, and the whole terrain stores it
        /// as a fraction.
        /// </summary>
        private void sliderTransparecy_ValueChanged(object sender, EventArgs e)
        {
            updateSettings();
        }

        /// <summary>
        /// OK saves both colours to the database in the order down then up, as the update method
        /// takes them.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The colours are written before confirmChanges is set, because Close disposes the
            // control.
            DatabaseUpdate.updateColorTerrainUpAndDown(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor());
            confirmChanges = true;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// label1 also gets the shared focused handler from the constructor, so a click on it
        /// brings the panel to the front twice.
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            BringToFront();
        }

        /// <summary>
        /// Lets the caller set the drag origin without a mouse-down on the title bar.
        /// </summary>
        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }

        /// <summary>
        /// A colour change only enables this timer. The worker starts on the first tick when it is
        /// idle, so a change made while a rebuild is running waits for it instead of starting a
        /// second run.
        /// </summary>
        private void timerChangeColor_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking at its default interval while the worker is busy, so the
            // queued rebuild starts on the first tick after the previous one ends.
            if (!BackgroundWorkerChangeColor.IsBusy)
            {
                BackgroundWorkerChangeColor.RunWorkerAsync();
                timerChangeColor.Enabled = false;
            }
        }

        /// <summary>
        /// Undoes the highlight that the two mouse-move handlers set.
        /// </summary>
        private void label1_MouseLeave(object sender, EventArgs e)
        {
            label1.BackColor = Color.White;
            panel1.BackColor = Color.White;
        }

        private void comboBoxVisualization_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored first, so the worker and the delete handler follow the new selection even
                // if the rest of this handler throws.
                selectedCombo = comboBoxVisualization.SelectedIndex;
                if (comboBoxVisualization.SelectedIndex == 0)
                {
                    // startConditions sets startChanges back to true when it finishes.
                    startChanges = false;
                    checkBoxShowPoints.Enabled = true;
                    buttonDeleteLayer.Enabled = false;
                    startConditions();
                    startChanges = true;
                }
                else
                {
                    // Control values are loaded from the layer with startChanges off, so the layer
                    // is not overwritten while they are filled in.
                    int selected = comboBoxVisualization.SelectedIndex - 1;
                    // Read before startChanges is cleared, so an index with no layer throws into
                    // the catch without disturbing the flag.
                    LayerConfiguration l = Main.getTriangulation().LayerConfiguration[selected];

                    startChanges = false;
                    // A layer's transparency is already a whole percentage, so it goes into the
                    // slider unchanged with no scaling.
                    sliderTransparecy.Value = l.transparency;
                    // Reselects the entry that is already selected, so SelectedIndexChanged is not
                    // raised again.
                    comboBoxVisualization.Text = comboBoxVisualization.Items[selected + 1].ToString();

                    if (l.solid)
                        radioButtonSolidTriangulation.Checked = true;
                    else
                        radioButtonWireTriangulation.Checked = true;

                    checkBoxShowWire.Checked = l.showWires;
                    // Layers have no point setting, so the points check box is disabled while a
                    // layer is selected.
                    checkBoxShowPoints.Enabled = false;
                    buttonDeleteLayer.Enabled = true;
                    // Built from the layer's byte fields with no alpha, so the pickers show the
                    // layer colour opaque.
                    colorPickerButtonUp.SelectedColor = System.Drawing.Color.FromArgb(l.upR, l.upG, l.upB);
                    colorPickerButtonDown.SelectedColor = System.Drawing.Color.FromArgb(l.dwR, l.dwG, l.dwB);
                    sliderTransparecy.Text = sliderTransparecy.Value.ToString() + "%";
                    startChanges = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes the layer that matches the current combo entry, after a Yes/No prompt, and then
        /// returns the panel to the whole-terrain entry.
        /// </summary>
        private void buttonDeleteLayer_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole-terrain entry cannot be deleted; the button is also disabled while it
                // is selected.
                if (selectedCombo == 0)
                    return;

                // Answering No returns before the undo snapshot, so a declined delete leaves no
                // undo step.
                if (MessageBox.Show("Delete layer?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // The undo snapshot is taken before anything is removed, so one undo restores the
                // layer.
                Main.UndoRedoClass.save();
                // These six lists are parallel by layer index and must all lose the same entry, or
                // later layers would pair with the wrong buffers and settings.
                Main.getTriangulation().IndexBufferLayer.RemoveAt(selectedCombo - 1);
                Main.getTriangulation().VertexBufferLayer.RemoveAt(selectedCombo - 1);
                Main.getTriangulation().VertexBufferLayerTriangles.RemoveAt(selectedCombo - 1);
                Main.getTriangulation().pointsLayer.RemoveAt(selectedCombo - 1);
                Main.getTriangulation().indexLayer.RemoveAt(selectedCombo - 1);
                Main.getTriangulation().LayerConfiguration.RemoveAt(selectedCombo - 1);
                // The combo index is one higher than the layer index because of the whole-terrain
                // entry.
                comboBoxVisualization.Items.RemoveAt(selectedCombo);
                // Selecting entry 0 runs the selection handler, which reloads the whole-terrain
                // settings and disables this button.
                comboBoxVisualization.SelectedIndex = 0;
                // Also set by the selection handler; it is set again here in case that handler
                // threw.
                selectedCombo = 0;
            }
            catch { }
        }

        /// <summary>
        /// The timer and tooltip were created with components, so both are disposed here along with
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, with text and layout taken from the resources. The combo
        /// starts with one resource item, which becomes the whole-terrain entry at index 0. The
        /// slider's initial 90 raises ValueChanged, but updateSettings ignores it because
        /// startChanges is still false, and startConditions replaces it afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlTerrainColor));
            panel1 = new Panel();
            label1 = new Label();
            circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            buttonOk = new Button();
            buttonCancelate = new Button();
            label3 = new Label();
            sliderTransparecy = new DevComponents.DotNetBar.Controls.Slider();
            panel2 = new Panel();
            radioButtonWireTriangulation = new RadioButton();
            radioButtonSolidTriangulation = new RadioButton();
            checkBoxShowPoints = new CheckBox();
            checkBoxShowWire = new CheckBox();
            comboBoxVisualization = new ComboBox();
            label2 = new Label();
            label4 = new Label();
            timerChangeColor = new Timer(components);
            toolTip1 = new ToolTip(components);
            buttonDeleteLayer = new Button();
            colorPickerButtonDown = new ColorPickerButton();
            buttonClose = new Button();
            colorPickerButtonUp = new ColorPickerButton();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.BackColor = Color.White;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(buttonClose);
            panel1.Name = "panel1";
            toolTip1.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));
            panel1.MouseLeave += new EventHandler(label1_MouseLeave);
            panel1.MouseMove += new MouseEventHandler(panel1_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = Color.FromArgb(64, 64, 64);
            label1.Name = "label1";
            toolTip1.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            label1.MouseDown += new MouseEventHandler(label1_MouseDown);
            label1.MouseLeave += new EventHandler(label1_MouseLeave);
            label1.MouseMove += new MouseEventHandler(label1_MouseMove);
            // 
            // circularProgress1
            // 
            resources.ApplyResources(circularProgress1, "circularProgress1");
            circularProgress1.BackColor = Color.Transparent;
            circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            circularProgress1.Name = "circularProgress1";
            circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            toolTip1.SetToolTip(circularProgress1, resources.GetString("circularProgress1.ToolTip"));
            // 
            // buttonOk
            // 
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            buttonOk.Name = "buttonOk";
            toolTip1.SetToolTip(buttonOk, resources.GetString("buttonOk.ToolTip"));
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(buttonCancelate, "buttonCancelate");
            buttonCancelate.ForeColor = Color.FromArgb(64, 64, 64);
            buttonCancelate.Name = "buttonCancelate";
            toolTip1.SetToolTip(buttonCancelate, resources.GetString("buttonCancelate.ToolTip"));
            buttonCancelate.UseVisualStyleBackColor = true;
            buttonCancelate.Click += new EventHandler(buttonCancelate_Click);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = Color.FromArgb(64, 64, 64);
            label3.Name = "label3";
            toolTip1.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            // 
            // sliderTransparecy
            // 
            resources.ApplyResources(sliderTransparecy, "sliderTransparecy");
            sliderTransparecy.BackgroundStyle.CornerType = eCornerType.Square;
            sliderTransparecy.Name = "sliderTransparecy";
            sliderTransparecy.Style = eDotNetBarStyle.StyleManagerControlled;
            toolTip1.SetToolTip(sliderTransparecy, resources.GetString("sliderTransparecy.ToolTip"));
            sliderTransparecy.Value = 90;
            sliderTransparecy.ValueChanged += new EventHandler(sliderTransparecy_ValueChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.BackColor = Color.White;
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(radioButtonWireTriangulation);
            panel2.Controls.Add(radioButtonSolidTriangulation);
            panel2.Controls.Add(checkBoxShowPoints);
            panel2.Controls.Add(checkBoxShowWire);
            panel2.Name = "panel2";
            toolTip1.SetToolTip(panel2, resources.GetString("panel2.ToolTip"));
            // 
            // radioButtonWireTriangulation
            // 
            resources.ApplyResources(radioButtonWireTriangulation, "radioButtonWireTriangulation");
            radioButtonWireTriangulation.ForeColor = Color.Gray;
            radioButtonWireTriangulation.Name = "radioButtonWireTriangulation";
            toolTip1.SetToolTip(radioButtonWireTriangulation, resources.GetString("radioButtonWireTriangulation.ToolTip"));
            radioButtonWireTriangulation.UseVisualStyleBackColor = true;
            // 
            // radioButtonSolidTriangulation
            // 
            resources.ApplyResources(radioButtonSolidTriangulation, "radioButtonSolidTriangulation");
            radioButtonSolidTriangulation.Checked = true;
            radioButtonSolidTriangulation.ForeColor = Color.Gray;
            radioButtonSolidTriangulation.Name = "radioButtonSolidTriangulation";
            radioButtonSolidTriangulation.TabStop = true;
            toolTip1.SetToolTip(radioButtonSolidTriangulation, resources.GetString("radioButtonSolidTriangulation.ToolTip"));
            radioButtonSolidTriangulation.UseVisualStyleBackColor = true;
            radioButtonSolidTriangulation.CheckedChanged += new EventHandler(radioButtonSolidTriangulation_CheckedChanged);
            // 
            // checkBoxShowPoints
            // 
            resources.ApplyResources(checkBoxShowPoints, "checkBoxShowPoints");
            checkBoxShowPoints.ForeColor = Color.DimGray;
            checkBoxShowPoints.Name = "checkBoxShowPoints";
            toolTip1.SetToolTip(checkBoxShowPoints, resources.GetString("checkBoxShowPoints.ToolTip"));
            checkBoxShowPoints.UseVisualStyleBackColor = true;
            checkBoxShowPoints.CheckedChanged += new EventHandler(checkBoxShowPoints_CheckedChanged);
            // 
            // checkBoxShowWire
            // 
            resources.ApplyResources(checkBoxShowWire, "checkBoxShowWire");
            checkBoxShowWire.ForeColor = Color.DimGray;
            checkBoxShowWire.Name = "checkBoxShowWire";
            toolTip1.SetToolTip(checkBoxShowWire, resources.GetString("checkBoxShowWire.ToolTip"));
            checkBoxShowWire.UseVisualStyleBackColor = true;
            checkBoxShowWire.CheckedChanged += new EventHandler(checkBoxShowWire_CheckedChanged);
            // 
            // comboBoxVisualization
            // 
            resources.ApplyResources(comboBoxVisualization, "comboBoxVisualization");
            comboBoxVisualization.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVisualization.FormattingEnabled = true;
            comboBoxVisualization.Items.AddRange(new object[] {
                resources.GetString("comboBoxVisualization.Items")});
            comboBoxVisualization.Name = "comboBoxVisualization";
            toolTip1.SetToolTip(comboBoxVisualization, resources.GetString("comboBoxVisualization.ToolTip"));
            comboBoxVisualization.SelectedIndexChanged += new EventHandler(comboBoxVisualization_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = Color.FromArgb(64, 64, 64);
            label2.Name = "label2";
            toolTip1.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.ForeColor = Color.FromArgb(64, 64, 64);
            label4.Name = "label4";
            toolTip1.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            // 
            // timerChangeColor
            // 
            timerChangeColor.Tick += new EventHandler(timerChangeColor_Tick);
            // 
            // buttonDeleteLayer
            // 
            resources.ApplyResources(buttonDeleteLayer, "buttonDeleteLayer");
            buttonDeleteLayer.BackgroundImage = Resources.RadialDelete;
            buttonDeleteLayer.FlatAppearance.BorderSize = 0;
            buttonDeleteLayer.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            buttonDeleteLayer.FlatAppearance.MouseOverBackColor = Color.Gray;
            buttonDeleteLayer.Name = "buttonDeleteLayer";
            toolTip1.SetToolTip(buttonDeleteLayer, resources.GetString("buttonDeleteLayer.ToolTip"));
            buttonDeleteLayer.UseVisualStyleBackColor = true;
            buttonDeleteLayer.Click += new EventHandler(buttonDeleteLayer_Click);
            // 
            // colorPickerButtonDown
            // 
            resources.ApplyResources(colorPickerButtonDown, "colorPickerButtonDown");
            colorPickerButtonDown.AccessibleRole = AccessibleRole.PushButton;
            colorPickerButtonDown.AutoExpandOnClick = true;
            colorPickerButtonDown.ColorTable = eButtonColor.BlueWithBackground;
            colorPickerButtonDown.Image = (Image)resources.GetObject("colorPickerButtonDown.Image");
            colorPickerButtonDown.Name = "colorPickerButtonDown";
            colorPickerButtonDown.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerButtonDown.Style = eDotNetBarStyle.StyleManagerControlled;
            toolTip1.SetToolTip(colorPickerButtonDown, resources.GetString("colorPickerButtonDown.ToolTip"));
            // 
            // buttonClose
            // 
            resources.ApplyResources(buttonClose, "buttonClose");
            buttonClose.BackColor = Color.Transparent;
            buttonClose.BackgroundImage = Resources.cruz1;
            buttonClose.FlatAppearance.BorderSize = 0;
            buttonClose.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            buttonClose.FlatAppearance.MouseOverBackColor = Color.LightBlue;
            buttonClose.Name = "buttonClose";
            toolTip1.SetToolTip(buttonClose, resources.GetString("buttonClose.ToolTip"));
            buttonClose.UseVisualStyleBackColor = false;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // 
            // colorPickerButtonUp
            // 
            resources.ApplyResources(colorPickerButtonUp, "colorPickerButtonUp");
            colorPickerButtonUp.AccessibleRole = AccessibleRole.PushButton;
            colorPickerButtonUp.AutoExpandOnClick = true;
            colorPickerButtonUp.BackColor = Color.Transparent;
            colorPickerButtonUp.ColorTable = eButtonColor.BlueWithBackground;
            colorPickerButtonUp.Image = (Image)resources.GetObject("colorPickerButtonUp.Image");
            colorPickerButtonUp.Name = "colorPickerButtonUp";
            colorPickerButtonUp.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPickerButtonUp.Style = eDotNetBarStyle.StyleManagerControlled;
            toolTip1.SetToolTip(colorPickerButtonUp, resources.GetString("colorPickerButtonUp.ToolTip"));
            // 
            // ControlTerrainColor
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(224, 224, 224);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(buttonDeleteLayer);
            Controls.Add(circularProgress1);
            Controls.Add(colorPickerButtonDown);
            Controls.Add(colorPickerButtonUp);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancelate);
            Controls.Add(label3);
            Controls.Add(sliderTransparecy);
            Controls.Add(panel2);
            Controls.Add(comboBoxVisualization);
            Controls.Add(label2);
            Controls.Add(label4);
            Controls.Add(panel1);
            Name = "ControlTerrainColor";
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
