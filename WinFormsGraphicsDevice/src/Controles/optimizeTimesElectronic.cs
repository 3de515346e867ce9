/*
 * Spaces out the firing times of blast holes and their decks so that consecutive events, taken in
 * time order, sit at least a chosen window apart, either across all holes or only those inside one
 * terrain zone. The constructor records an undo snapshot and keeps a time-ordered view of the
 * caller's holes, and Load fills the zone list. The Normal and Cumulative add buttons each build a
 * sorted list of auxOptimizeTimes events, write new times onto holes, decks and detonators, then
 * call callIsoline to redraw the histogram and recompute the isoline interval. On close, confirm
 * decides between undoing to the snapshot and refreshing extra detonator times.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Plain container of public fields with no constructor or checks, so each numeric field starts
    /// at zero until set.
    /// </summary>
    public class backupInformationOptimization
    {
        public double burden;
        public double spacing;
        public double stemming;
        public double subdrilling;
        public int numberOfHoles;
        public double rws;
        public double density;
        public double rockfactor;
        public double costSi;
        public double costExplosive;
        public double costDrilling;
        public double porcentagemPasante;
        public double pasanteMaximo;
    }

    /// <summary>
    /// Dialog that spaces hole and deck firing times by at least the chosen window. Normal moves
    /// one event at a time; Cumulative also shifts everything after it. Edits go straight to the
    /// holes, and undo on close restores them.
    /// </summary>
    public class optimizeTimesElectronic : System.Windows.Forms.Form
    {
        private List<double> timeBackup = new List<double>();
        /// <summary>
        /// One record per hole and per qualifying deck, built in the constructor with timeBackup
        /// equal to the time the event had when the dialog opened.
        /// </summary>
        private List<auxOptimizeTimes> auxTimesBackup = new List<auxOptimizeTimes>();
        /// <summary>
        /// Holds the same entries as the caller's list, re-sorted by DetonatingTime; both spacing
        /// handlers filter it and callIsoline takes its time span from it.
        /// </summary>
        private List<Class.Elements_Class.Borehole.Borehole> boreholes = new List<Class.Elements_Class.Borehole.Borehole>();
        /// <summary>
        /// Filled in the constructor from getCopy on each hole, in the caller's order.
        /// </summary>
        private List<Class.Elements_Class.Borehole.Borehole> boreholesBackup = new List<Class.Elements_Class.Borehole.Borehole>();
        Histogram histogram;
        private Main Main;
        /// <summary>
        /// Window passed in when the dialog opened; the reset buttons put the inputs back to it,
        /// and callIsoline uses it when its backup flag is set and on a close without OK.
        /// </summary>
        private int lastTimeWindow;
        bool confirm;

        private IContainer components = null;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Window for the Normal pass, read by buttonAdd_Click; the designer places it beside the
        /// "Normal:" label and limits it to 1 to 1000.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInput1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Window for the Cumulative pass, read by buttonX3_Click, beside the "Cumulative:" label
        /// with the same 1 to 1000 range.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInput2;
        private ButtonX buttonX1;
        private ButtonX buttonAdd;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboboxSelectedZone;

        /// <summary>
        /// Main must be non-null, since save is called on it before any field is set; both window
        /// inputs then start at timeWindow and the hole list is reordered by time.
        /// </summary>
        public optimizeTimesElectronic(Histogram histogram, List<Class.Elements_Class.Borehole.Borehole> boreholes, int timeWindow, Main Main)
        {            
            InitializeComponent();
            // The snapshot is taken before any edit because closing without OK undoes back to it.
            // It must stay ahead of every change.
            Main.UndoRedoClass.save();
            boreholesBackup = boreholes.Select(x => x.getCopy()).ToList();
            integerInput1.Value = timeWindow;
            integerInput2.Value = timeWindow;
            lastTimeWindow = timeWindow;
            this.histogram = histogram;
            this.boreholes = boreholes;
            this.Main = Main;
            // this.boreholes becomes a new list ordered by firing time, so the caller's list order
            // is untouched.
            this.boreholes = this.boreholes.OrderBy(x => x.DetonatingTime).ToList();
            auxTimesBackup = new List<auxOptimizeTimes>();
            for (int i = 0; i < boreholes.Count - 1; i++)
            {
                // Each hole event is added before its decks, and timeBackup starts equal to
                // detonatingTime, so it keeps the opening time while the cached time may change.
                auxTimesBackup.Add(new auxOptimizeTimes { borehole = boreholes[i], isDeck = false, detonatingTime = boreholes[i].DetonatingTime, timeBackup = boreholes[i].DetonatingTime });
                for (int j = 0; j < boreholes[i].Deck.Count; j++)
                {
                    // Only decks whose index is below DecksAux.Count take part. The rest keep
                    // their time.
                    if(j < boreholes[i].DecksAux.Count)
                        auxTimesBackup.Add(new auxOptimizeTimes { borehole = boreholes[i], isDeck = true, deckNumber = j, detonatingTime = boreholes[i].Deck[j].detonatingTime, timeBackup = boreholes[i].Deck[j].detonatingTime });
                }
            }
        }

        /// <summary>
        /// Normal pass: picks the holes in the chosen zone, turns each hole and each qualifying
        /// deck into an event, sorts them by time and walks them once, pushing any event that
        /// starts less than the window after its predecessor to exactly predecessor plus window.
        /// Events already far enough apart keep their times, so gaps larger than the window never
        /// shrink.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Any exception ends the pass. Edits made before it stay until undone on close.
            try
            {
                List<auxOptimizeTimes> auxTimes = new List<auxOptimizeTimes>();
                List<Class.Elements_Class.Borehole.Borehole> boreholesAux = new List<Class.Elements_Class.Borehole.Borehole>();
                // Item 0 of the combo box is "ALL", so terrain zone k sits at item k + 1.
                if (comboboxSelectedZone.SelectedIndex != 0)
                {
                    // Holes are picked by whether their position lies inside the zone polygon. An
                    // empty zone returns with nothing changed.
                    boreholesAux.AddRange(boreholes.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[comboboxSelectedZone.SelectedIndex - 1].points, x.Position)).ToList());
                }
                else
                {
                    boreholesAux.AddRange(boreholes);
                }
                if (boreholesAux.Count == 0) return;
                // A hole gives one event for itself plus one per deck index below DecksAux.Count,
                // matching the filter the constructor uses.
                for (int i = 0; i < boreholesAux.Count; i++)
                {
                    auxTimes.Add(new auxOptimizeTimes { borehole = boreholesAux[i], isDeck = false, detonatingTime = boreholesAux[i].DetonatingTime });
                    for (int j = 0; j < boreholesAux[i].Deck.Count; j++)
                    {
                        if (j < boreholesAux[i].DecksAux.Count)
                            auxTimes.Add(new auxOptimizeTimes { borehole = boreholesAux[i], isDeck = true, deckNumber = j, detonatingTime = boreholesAux[i].Deck[j].detonatingTime });
                    }
                }
                // Holes and decks are sorted together, so a deck can be pushed by a neighbouring
                // hole and the reverse.
                auxTimes = auxTimes.OrderBy(x => x.detonatingTime).ToList();
                // OrderBy is stable, so on equal times a hole comes before its own decks; with
                // window 8 and two events at 5, the second becomes 13. The Count - 1 bound keeps i
                // + 1 in range, and a single event changes nothing.
                for (int i = 0; i < auxTimes.Count - 1; i++)
                {
                    // Only the offending event moves, and its cached time is updated, so one push
                    // can cascade. With window 8 and times 0, 3, 10: 3 becomes 8, then 10 is under
                    // 16 and becomes 16.
                    if (auxTimes[i + 1].detonatingTime < auxTimes[i].detonatingTime + integerInput1.Value)
                    {
                        if (auxTimes[i + 1].isDeck)
                        {
                            // A deck's stored time and both of its detonator times get the same
                            // new value.
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].detonatingTime = auxTimes[i].detonatingTime + integerInput1.Value;
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].Detonator.TimeInhole = auxTimes[i].detonatingTime + integerInput1.Value;
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].Detonator.TimeSurface = auxTimes[i].detonatingTime + integerInput1.Value;
                        }
                        else
                        {
                            // For a hole, DetonatingTime and, when an in-hole detonator exists,
                            // its TimeInhole are set; its TimeSurface is not touched in this pass.
                            auxTimes[i + 1].borehole.DetonatingTime = auxTimes[i].detonatingTime + integerInput1.Value;
                            if (auxTimes[i + 1].borehole.InholeDetonator != null)
                                auxTimes[i + 1].borehole.InholeDetonator.TimeInhole = auxTimes[i].detonatingTime + integerInput1.Value;
                        }

                        // Without updating the cached time, the next comparison would use the old
                        // value and the following event would be spaced from the wrong time.
                        auxTimes[i + 1].detonatingTime = auxTimes[i].detonatingTime + integerInput1.Value;

                    }
                }
                // Passing false makes callIsoline redraw the histogram with the window just used
                // rather than the opening one.
                callIsoline(false, integerInput1.Value);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Reset for the Normal window, which the designer creates hidden. Because the backup flag
        /// is set, callIsoline redraws with lastTimeWindow whatever the input holds.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Undo restores the snapshot and save records it again, so the undo on close still has
            // a state to return to.
            Main.UndoRedoClass.undo();
            Main.UndoRedoClass.save();
            integerInput1.Value = lastTimeWindow;
            callIsoline(true, integerInput1.Value);
        }

        /// <summary>
        /// Cumulative pass: same zone filter and event list as the Normal pass, but each push also
        /// moves every later event by the same amount. Shifts add up, so each short gap found
        /// pushes the whole remaining sequence later.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                List<auxOptimizeTimes> auxTimes = new List<auxOptimizeTimes>();
                List<Class.Elements_Class.Borehole.Borehole> boreholesAux = new List<Class.Elements_Class.Borehole.Borehole>();
                if (comboboxSelectedZone.SelectedIndex != 0)
                {
                    boreholesAux.AddRange(boreholes.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[comboboxSelectedZone.SelectedIndex - 1].points, x.Position)).ToList());
                }
                else
                {
                    boreholesAux.AddRange(boreholes);
                }
                if (boreholesAux.Count == 0) return;
                for (int i = 0; i < boreholesAux.Count; i++)
                {
                    auxTimes.Add(new auxOptimizeTimes { borehole = boreholesAux[i], isDeck = false, detonatingTime = boreholesAux[i].DetonatingTime });
                    for (int j = 0; j < boreholesAux[i].Deck.Count; j++)
                    {
                        if (j < boreholesAux[i].DecksAux.Count)
                            auxTimes.Add(new auxOptimizeTimes { borehole = boreholesAux[i], isDeck = true, deckNumber = j, detonatingTime = boreholesAux[i].Deck[j].detonatingTime });
                    }
                }
                auxTimes = auxTimes.OrderBy(x => x.detonatingTime).ToList();
                for (int i = 0; i < auxTimes.Count - 1; i++)
                {
                    // The check uses cached times, which already include shifts from earlier
                    // pushes in this pass.
                    if (auxTimes[i + 1].detonatingTime < (auxTimes[i].detonatingTime + integerInput2.Value))
                    {
                        // diff is how far this event falls short of the window. Every later event
                        // is shifted by the same amount, so their spacing is kept. With window 8
                        // and times 0, 3, 10, 20: 3 moves to 8, diff is 5, and 10 and 20 become 15
                        // and 25.
                        double diff = ((auxTimes[i].detonatingTime + integerInput2.Value) - auxTimes[i + 1].detonatingTime);
                        if (auxTimes[i + 1].isDeck)
                        {
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].detonatingTime = auxTimes[i].detonatingTime + integerInput2.Value;
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].Detonator.TimeInhole = auxTimes[i].detonatingTime + integerInput2.Value;
                            auxTimes[i + 1].borehole.Deck[auxTimes[i + 1].deckNumber].Detonator.TimeSurface = auxTimes[i].detonatingTime + integerInput2.Value;
                        }
                        else
                        {
                            auxTimes[i + 1].borehole.DetonatingTime = auxTimes[i].detonatingTime + integerInput2.Value;
                            if (auxTimes[i + 1].borehole.InholeDetonator != null)
                                auxTimes[i + 1].borehole.InholeDetonator.TimeInhole = auxTimes[i].detonatingTime + integerInput2.Value;
                        }
                        auxTimes[i + 1].detonatingTime = auxTimes[i].detonatingTime + integerInput2.Value;
                        // The list is not re-sorted, but a uniform shift keeps later events in
                        // order. The next pass then compares 8 with 15 using the updated times.
                        for (int j = i + 2; j < auxTimes.Count; j++)
                        {
                            // Starting at i + 2 skips the event just pushed, which already has its
                            // new time; each push walks the rest of the list, so a pass over n
                            // events can take on the order of n² steps.
                            if (auxTimes[j].isDeck)
                            {
                                // Deck shifts use +=, then both detonator times and the cached
                                // time are read back from the deck so all of them agree.
                                auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].detonatingTime += diff;
                                auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].Detonator.TimeInhole = auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].detonatingTime;
                                auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].Detonator.TimeSurface = auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].detonatingTime;
                                auxTimes[j].detonatingTime = auxTimes[j].borehole.Deck[auxTimes[j].deckNumber].detonatingTime;
                            }
                            else
                            {
                                // Here both TimeSurface and TimeInhole of the in-hole detonator
                                // follow the shifted hole time.
                                auxTimes[j].borehole.DetonatingTime += diff;
                                if (auxTimes[j].borehole.InholeDetonator != null)
                                {
                                    auxTimes[j].borehole.InholeDetonator.TimeSurface = auxTimes[j].borehole.DetonatingTime;
                                    auxTimes[j].borehole.InholeDetonator.TimeInhole = auxTimes[j].borehole.DetonatingTime;
                                }
                                auxTimes[j].detonatingTime = auxTimes[j].borehole.DetonatingTime;
                            }
                        }
                    }
                }
                // Redraws the histogram with the Cumulative window.
                callIsoline(false, integerInput2.Value);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reset for the Cumulative window, also created hidden; works like the Normal reset but
        /// restores integerInput2.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            Main.UndoRedoClass.undo();
            Main.UndoRedoClass.save();
            integerInput2.Value = lastTimeWindow;
            callIsoline(true, integerInput2.Value);
        }
        /// <summary>
        /// Also bound as the form's CancelButton; closing here leaves confirm false.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Bound as AcceptButton, so Enter also confirms; confirm must be set before Close because
        /// FormClosing reads it.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            confirm = true;
            Close();
        }

        private void optimizeTimesElectronic_FormClosing(object sender, FormClosingEventArgs e)
        {
            // confirm is set only by OK, so closing with Cancel, Esc or the title bar reverts the
            // changes.
            if (!confirm)
            {
                // Undo returns to the last saved state: the opening snapshot, or the state saved
                // by a reset button if one ran.
                Main.UndoRedoClass.undo();
                // Redraws using the opening window after the times are restored.
                callIsoline(false, lastTimeWindow);
            }
            else
            {
                // Extra detonator times are refreshed only once the new hole times are kept.
                Main.updateExtraDetonatorsTime();
            }
        }

        /// <summary>
        /// Refreshes the histogram, then sets the isoline interval to the span of hole times
        /// divided by the number of gaps between isolines and rebuilds the isolines. With backup
        /// true the time argument is ignored in favour of lastTimeWindow.
        /// </summary>
        private void callIsoline(bool backup, int time)
        {
            if (backup)
            {
                histogram.updateFromOptimization(lastTimeWindow);
            }
            else
            {
                // A non-positive window leaves the histogram unchanged.
                if(time>0)
                histogram.updateFromOptimization(time);
            }
            double maxDetTime = boreholes.Max(x => x.DetonatingTime);
            double minDetTime = boreholes.Min(x => x.DetonatingTime);
            // Max and Min read hole times only, so deck times do not widen the span. When all
            // holes fire together the isolines are left as they were. Max on an empty hole list
            // throws.
            if (maxDetTime <= minDetTime) return;


            int nIsolines = Main.getTerrain().Isolines.Count() - 1;
            double intervalIsoline = 0;

            // With fewer than two existing isolines the current interval is kept. Otherwise the
            // span is split evenly: times 0 to 500 with 6 isolines give 500 / 5 = 100. Math.Round
            // rounds halves to even.
            if (nIsolines < 1) intervalIsoline = Main.IsolineInterval;
            else intervalIsoline = Math.Round(((maxDetTime - minDetTime) / nIsolines), 0);
            Main.setIsolinesInterval(intervalIsoline);

            // Isolines are rebuilt from Main.IsolineInterval read after the setter call, so they
            // use whatever interval Main now holds.
            Class.General_Class.Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);
        }

        /// <summary>
        /// Item order must follow GeometricalZone order, because the handlers map item k + 1 back
        /// to zone k. Any exception leaves the list as far as it got.
        /// </summary>
        private void optimizeTimesElectronic_Load(object sender, EventArgs e)
        {
            try
            {
                comboboxSelectedZone.Items.Clear();
                comboboxSelectedZone.Items.Add("ALL");
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    comboboxSelectedZone.Items.Add(Main.getTerrain().GeometricalZone[i].label);
                }
                // Selecting "ALL" by default makes the handlers use every hole.
                comboboxSelectedZone.SelectedIndex = 0;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the Normal input and add button on the top row, the Cumulative ones on the
        /// second, the zone list below and OK and Cancel at the bottom; both reset buttons start
        /// hidden and both inputs accept 1 to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.label1 = new System.Windows.Forms.Label();
            this.integerInput2 = new DevComponents.Editors.IntegerInput();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.comboboxSelectedZone = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(231, 209);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(126, 48);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(94, 209);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(126, 48);
            this.buttonCancelate.TabIndex = 4;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(22, 78);
            this.label31.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(116, 25);
            this.label31.TabIndex = 69;
            this.label31.Text = "Cumulative:";
            // 
            // integerInput1
            // 
            this.integerInput1.AllowEmptyState = false;
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInput1.Location = new System.Drawing.Point(150, 18);
            this.integerInput1.Margin = new System.Windows.Forms.Padding(6);
            this.integerInput1.MaxValue = 1000;
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new System.Drawing.Size(147, 29);
            this.integerInput1.TabIndex = 70;
            this.integerInput1.Value = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 25);
            this.label1.TabIndex = 71;
            this.label1.Text = "Normal:";
            // 
            // integerInput2
            // 
            this.integerInput2.AllowEmptyState = false;
            this.integerInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInput2.Location = new System.Drawing.Point(150, 72);
            this.integerInput2.Margin = new System.Windows.Forms.Padding(6);
            this.integerInput2.MaxValue = 1000;
            this.integerInput2.MinValue = 1;
            this.integerInput2.Name = "integerInput2";
            this.integerInput2.ShowUpDown = true;
            this.integerInput2.Size = new System.Drawing.Size(147, 29);
            this.integerInput2.TabIndex = 70;
            this.integerInput2.Value = 1;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(369, 18);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(42, 36);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF079";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSize = 13F;
            this.buttonX1.TabIndex = 73;
            this.buttonX1.Tooltip = "Clear list";
            this.buttonX1.Visible = false;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonAdd.Location = new System.Drawing.Point(315, 18);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(42, 36);
            this.buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAdd.Symbol = "\uF055";
            this.buttonAdd.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonAdd.SymbolSize = 13F;
            this.buttonAdd.TabIndex = 72;
            this.buttonAdd.Tooltip = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(369, 72);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(42, 36);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uF079";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSize = 13F;
            this.buttonX2.TabIndex = 75;
            this.buttonX2.Tooltip = "Clear list";
            this.buttonX2.Visible = false;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(315, 72);
            this.buttonX3.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(42, 36);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.Symbol = "\uF055";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX3.SymbolSize = 13F;
            this.buttonX3.TabIndex = 74;
            this.buttonX3.Tooltip = "Add";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 124);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 25);
            this.label2.TabIndex = 167;
            this.label2.Text = "Selected zone:";
            // 
            // comboboxSelectedZone
            // 
            this.comboboxSelectedZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxSelectedZone.FormattingEnabled = true;
            this.comboboxSelectedZone.Location = new System.Drawing.Point(27, 152);
            this.comboboxSelectedZone.Name = "comboboxSelectedZone";
            this.comboboxSelectedZone.Size = new System.Drawing.Size(330, 32);
            this.comboboxSelectedZone.TabIndex = 168;
            // 
            // optimizeTimesElectronic
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(369, 284);
            this.Controls.Add(this.comboboxSelectedZone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.integerInput2);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "optimizeTimesElectronic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fix Delay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.optimizeTimesElectronic_FormClosing);
            this.Load += new System.EventHandler(this.optimizeTimesElectronic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One firing event, either a hole or one of its decks. deckNumber is read only when isDeck is
    /// true. detonatingTime caches the time so the sorted comparisons see pushed values.
    /// </summary>
    public class auxOptimizeTimes
    {
        public Class.Elements_Class.Borehole.Borehole borehole;
        /// <summary>
        /// Chooses where writes go: true targets Deck[deckNumber] and its Detonator, false targets
        /// the hole and its in-hole detonator.
        /// </summary>
        public bool isDeck;
        public int deckNumber;
        public double detonatingTime;

        /// <summary>
        /// Set only for the records the constructor builds, where it equals the opening time; the
        /// handlers leave it at zero.
        /// </summary>
        public double timeBackup;
    }
}
