/*
 * Compares the delays of a blast plan for electronic detonators with the delays in the current
 * design, row by row in a grid, and lets the user push values either way. Rows come from one of
 * two sources: a device read through the rfid object, or an XML plan file loaded when the
 * constructor's last flag is true. Both sources are walked hole by hole in one fixed detonator
 * order. That walk fills compareDetonatorsAux with raw numbers and compareDetonatorsAuxShow with
 * the strings bound to the grid, with added detonators appended last. The buttons copy source
 * delays into the design, copy design delays into the rows, write the rows back to the device or
 * export them, and two timers re-enable buttons and watch for the device.
 */
using TellaRio;
using Microsoft.Xna.Framework;
using NGenerics.DataStructures.Mathematical;
using RFID_dll;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Topograph;
using Color = System.Drawing.Color;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class CompareElectronicData : Form
    {
        /// <summary>
        /// Owner window that supplies configuration, terrain boreholes, path connections, the undo
        /// stack and translations. InitializeComponent translates button captions through it, so it
        /// must be set before that call.
        /// </summary>
        public Main Main;       

        /// <summary>
        /// Reader used for every device access in the device branch: serial, path, detonator lists,
        /// skip conversion and the final write. canBeUsed makes its own separate instance.
        /// </summary>
        private RFID_dll.DB rfid = new RFID_dll.DB();

        /// <summary>
        /// Parses the chosen XML plan in the file branch and serializes the rows again when
        /// exporting.
        /// </summary>
        private TellaRio.BlastPlanUpdate BPU = new BlastPlanUpdate();
        /// <summary>
        /// Plan loaded from the chosen XML file. It stays null unless the file branch ran and the
        /// read returned a plan, and the file-mode methods dereference it without checking again.
        /// </summary>
        private TellaRio.PU readPU;
        /// <summary>
        /// Set only by the file branch; button2, button3, button4 and timerCheckTag switch
        /// behaviour on it.
        /// </summary>
        private bool useDaveBickford2024 = false;

        /// <summary>
        /// Working rows, one per detonator in walk order, with added detonators appended at the end
        /// with Order -1 and isAdded true. PU holds the delay that goes to the design, the device
        /// or the file, and grid edits change it here.
        /// </summary>
        private List<compareDetonatorsAux> compareDetonatorsAux = new List<compareDetonatorsAux>();
        /// <summary>
        /// Strings bound to the grid, kept at the same index as the matching compareDetonatorsAux
        /// row. Added rows show an order of "+1", "+2" and so on.
        /// </summary>
        private List<compareDetonatorsAuxShow> compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
        /// <summary>
        /// Serial read when the form opened; UpdatePU refuses to write when a different serial
        /// answers.
        /// </summary>
        private int originalTagPU;
        /// <summary>
        /// Main plus added detonators at open time; UpdatePU recomputes the same sum and refuses to
        /// write if it changed.
        /// </summary>
        private int originalNumberDets;
        /// <summary>
        /// Path label resolved at open; UpdatePU resolves the label again and stops if the two
        /// differ.
        /// </summary>
        private string usedPath = "";

        /// <summary>
        /// Results of the single-row edit dialog. They are reset before that dialog opens and read
        /// after it closes, so only values set during that dialog are applied.
        /// </summary>
        public bool editSkiped = false;
        public int editDelay = 0;

        public bool edited = false;
        /// <summary>
        /// Row indexes whose detonator was already skipped in the source; double-click editing is
        /// refused for them. Added detonators are stored at their index plus the length of the
        /// detonator list.
        /// </summary>
        public List<int> originalSkip = new List<int>();
        /// <summary>
        /// UTM zone and hemisphere used in UpdatePU to turn the path centre into a latitude; the
        /// defaults are zone 29 and north.
        /// </summary>
        public int zone = 29;
        public bool north = true;
        /// <summary>
        /// Label chosen through the path-selection dialog and read as soon as that dialog returns.
        /// Once it is non-empty, later path resolution reuses it instead of asking again.
        /// </summary>
        public string availablePath = "";
        /// <summary>
        /// The four corners of the path's bounding box in shifted coordinates, rebuilt on every
        /// device write.
        /// </summary>
        private List<utm> pointsUtm;
        /// <summary>
        /// Cleared when the file branch cannot produce a comparison, so the caller can decide not
        /// to show the form.
        /// </summary>
        public bool showDialog = true;
        /// <summary>
        /// Cleared when the design and the file disagree on the detonator count; timerCheckTag then
        /// stops re-enabling button2.
        /// </summary>
        public bool detonatorsMatch = true;

        /// <summary>
        /// This constructor does not call InitializeComponent, so no controls exist on such an
        /// instance. canBeUsed touches no controls, so it can run on one.
        /// </summary>
        public CompareElectronicData()
        {
        }

        /// <summary>
        /// Main is stored before InitializeComponent because the designer translates captions
        /// through it. The labels then report which electronic detonator families the configuration
        /// enables: both, DT5 only or XD only. With neither enabled, the designer text stays. The
        /// last flag selects the XML-file branch; otherwise the device branch runs, and onlyPU
        /// decides whether design delays are read at all.
        /// </summary>
        public CompareElectronicData(Main Main, bool onlyPU, bool teldaRia2024 = false)
        {
            this.Main = Main;
            InitializeComponent();
            // No button is locked at start; the file branch moves this to PUtoComputer once its
            // table is bound.
            DisableButton = ButtonDisable.No;

            if (Main.getConfiguration().UseDT5Detonators && Main.getConfiguration().UseXDDetonators)
            {
                label2.Text = "XD/DT5 " + WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Detonators", Main) + ":";
                label3.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("YES", Main);
            }
            else if (Main.getConfiguration().UseDT5Detonators)
            {
                label2.Text = "DT5 " + WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Detonators", Main) + ":";
                label3.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("YES", Main);
            }
            else if (Main.getConfiguration().UseXDDetonators)
            {
                label2.Text = "XD " + WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Detonators", Main) + ":";
                label3.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("YES", Main);
            }
            if (teldaRia2024)
            {
                // The file branch can leave showDialog false, and the return keeps the device
                // branch from also running.
                TeldaRia2024(Main);
                return;             
            }
            else
            {
                OriginalLogic(Main, onlyPU);
            }
        }

        /// <summary>
        /// Builds the comparison from a user-chosen XML plan instead of the device. Steps in order:
        /// pick the file, resolve the path label, confirm the design has that path, compare
        /// detonator counts, then fill both row lists with the same per-hole walk used elsewhere. A
        /// count mismatch switches to a view-only table. Any exception clears showDialog.
        /// </summary>
        private void TeldaRia2024(Main Main)
        {
            useDaveBickford2024=true;

            // In this mode button2 exports a file rather than writing to a device, so its caption
            // and state are set here.
            button2.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Export file", Main);
            button2.Enabled = true;                      

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XML Files (*.xml)|*.xml";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;

            // Cancelling the dialog leaves readPU null, and the check below then clears
            // showDialog.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Get the full file name
                string fileName = openFileDialog1.FileName;

                readPU = BPU.readBlastPlan(fileName);
            }

            if (readPU == null)
            {
                // With no plan there is nothing to compare, so the form should not be shown.
                showDialog = false;
                return;
            }

            // Check if the path is defined and not the "default" value
            if (readPU.path == null)
            {
                // Check if the configuration only needs user selection         
                if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count > 1)
                {
                    // The selection dialog is modal and receives this form; the chosen label is
                    // read from availablePath after it returns. With zero or one distinct label,
                    // the else branch uses "A" without asking.
                    CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                    cesp.ShowDialog(this);
                    usedPath = availablePath;
                }
                else
                {
                    usedPath = "A"; // Automatically use PATH "A"
                }
            }
            else
            {
                usedPath = readPU.path; // Use the path defined in the file
            }

            // Stops when no connection carries the resolved label, for example a file naming path
            // "B" in a design that has only "A".
            if (!Main.EditPath.Connections.Where(x => x.PathLabel == usedPath).Any())
            {
                MessageBox.Show("There is no path in O-PitSurface that matches path: \"" + usedPath + "\". Cannot open compare window.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Clearing showDialog here, before any table is built, tells the caller not to
                // show an empty form.
                showDialog = false;
                return;
            }


            // These mirror the values the device branch records; here they come from the file's
            // serial and the size of its main and added lists.
            originalTagPU = readPU.serial;
            originalNumberDets = readPU.path == "\0" ? readPU.detonators.Count() : readPU.detonators.Count();
            originalNumberDets += readPU.added.Count;

            try
            {
                string pathDevice = "";
                this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                List<int> holeNumber = new List<int>();


                // The label is resolved a second time. availablePath already holds the user's pick
                // from above, so the dialog does not appear twice.
                if (readPU.path == null)
                {
                    if (availablePath != "")     // We don't need to show again it the user already selected the path
                    {
                        pathDevice = availablePath;
                    }
                    else
                    {
                        // This branch runs only when nothing was picked above, which means zero or
                        // one distinct label. With exactly one label it uses "A"; with none it
                        // opens the dialog.
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                        // Check if there is only on path so we don't need to ask the user
                        {
                            pathDevice = "A"; // Set default value or handle as needed
                        }
                        else
                        {
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathDevice = availablePath;
                        }
                    }
                }
                else
                {
                    pathDevice = readPU.path; // Use the path defined in the file
                }

                // Collects the hole numbers at both ends of every connection on the path. Distinct
                // then drops repeats and keeps first-seen order, so connections 3-4 and 4-5 give
                // 3, 4, 5.
                List<connectionPath> connections = Main.EditPath.Connections.Where(x => x.PathLabel == pathDevice).ToList();
                for (int i = 0; i < connections.Count; i++)
                {
                    holeNumber.Add(connections[i].b1.Number);
                    holeNumber.Add(connections[i].b2.Number);
                }

                holeNumber = holeNumber.Distinct().ToList();
                // File detonators with the added ones appended; the row walk below consumes this
                // list through the running counter.
                List<TellaRio.Detonator> detonators = (readPU.path == "\0" ? readPU.detonators.ToList() : readPU.detonators.ToList());
                detonators.AddRange(readPU.added.ToList());

                // Design-side count: for the path holes, each deck with a detonator, plus the
                // in-hole detonator, plus every extra. A hole with two charged decks, an in-hole
                // detonator and one extra counts 4.
                int countCheckup = GetDetonatorsCount4(Main, holeNumber);

                // File-side count is main plus added detonators. A design count of -1 means the
                // counter threw; the build then continues after an error message rather than
                // stopping.
                int countCheckup2 = readPU.detonators.Count + readPU.added.Count;
                if (countCheckup == -1)
                {
                    MessageBox.Show("Cannot get detonators counts. Comparison might cause errors.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (countCheckup != countCheckup2)
                {
                    // On a mismatch the form opens view-only. The table lists the file detonators
                    // without intended delays, and the row walk below is not reached.
                    detonatorsMatch = false;
                    MessageBox.Show(Class.General_Class.Translation.getTranslation("Detonators quantity do not match to file. Detonators in O-PitSurface:", Main) + " " + countCheckup + " " + Class.General_Class.Translation.getTranslation("and detonators in file:", Main) + " " + countCheckup2 + ". " + Class.General_Class.Translation.getTranslation("Opening view only mode.", Main), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    CreateOnlyPUTableTeldaRia2024();

           
                    return;
                }

                // Running index into the file detonators, advanced once per row so that each row
                // takes the next file detonator.
                int count = 0;
                // The last added.Count entries of holeNumber stay out of this loop; they are used
                // below to find the hole shown for each added detonator. With 10 holes and 2
                // added, holes 0 to 7 are walked. The i < detonators.Count guard keeps the skip
                // check from indexing past the file list.
                for (int i = 0; i < holeNumber.Count - readPU.added.Count; i++)
                {
                    if (i < detonators.Count && detonators[i].skiped)
                    {
                        originalSkip.Add(i);
                    }

                    // First() throws when a path hole is missing from BoreholesList; the catch
                    // below then reports it and the form is not shown.
                    Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First();

                    // Decks are walked from the last index down. After each deck come extra
                    // detonators whose position equals Deck.Count - (j + 1); with two decks, j = 1
                    // pairs with position 0 and j = 0 with position 1. Per hole the order is: last
                    // deck, its extras, first deck, its extras, in-hole detonator, extras at
                    // position -1.
                    for (int j = hole.Deck.Count - 1; j >= 0; j--)
                    {                      
                        // Order is 1-based and follows the list length. Local is the design delay
                        // rounded to a whole number, and PU, DetID and skip come from the file
                        // detonator at the current counter.
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = this.compareDetonatorsAux.Count + 1,
                            Local = (int)Math.Round(hole.Deck[j].detonatingTime, 0),
                            PU = detonators[count].delay,
                            DetID = detonators[count].detId,
                            isAdded = false,
                            skip = detonators[count].skiped,
                        });
                        count++;

                        // Extras are matched to this deck by position, counted from the deck
                        // walked first, so position 0 always follows the deck with the highest
                        // index.
                        if (hole.ExtraDetonators.Any(x => x.position == hole.Deck.Count - (j + 1)))
                        {
                            List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == hole.Deck.Count - (j + 1)).ToList();
                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                {
                                    Order = this.compareDetonatorsAux.Count + 1,
                                    Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                    PU = detonators[count].delay,
                                    DetID = detonators[count].detId,
                                    isAdded = false,
                                    skip = detonators[count].skiped
                                });
                                count++;
                            }
                        }
                    }

                    // Each walked hole adds one row for its in-hole detonator, using the hole's
                    // own detonating time rather than a deck time.
                    this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                    {
                        Order = this.compareDetonatorsAux.Count + 1,
                        Local = (int)Math.Round(hole.DetonatingTime, 0),
                        PU = detonators[count].delay,
                        DetID = detonators[count].detId,
                        isAdded = false,
                        skip = detonators[count].skiped
                    });
                    count++;

                    // Extras at position -1 belong with the in-hole detonator and follow it
                    // directly.
                    if (hole.ExtraDetonators.Any(x => x.position == -1))
                    {
                        List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == -1).ToList();
                        for (int k = 0; k < extraDetonators.Count; k++)
                        {
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = this.compareDetonatorsAux.Count + 1,
                                Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                PU = detonators[count].delay,
                                DetID = detonators[count].detId,
                                isAdded = false,
                                skip = detonators[count].skiped
                            });
                            count++;
                        }
                    }
                }

                // Display rows are built from the working rows by index. A Local of -1 is shown as
                // "0". The programmed column shows "SKIP" for skipped detonators, the source delay
                // if programmed, and "-" otherwise; the ID is shown only when the detonator is
                // programmed and not skipped.
                this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                {
                    this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                    {
                        Order = this.compareDetonatorsAux[i].Order.ToString(),
                        Intended_Delay = this.compareDetonatorsAux[i].Local != -1 ? this.compareDetonatorsAux[i].Local.ToString() : "0",
                        Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                        DetID = detonators[i].skiped ? "-" : detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                    }); ;
                }

                // Added detonators get rows after all path rows, with Order -1 and Local 0. Their
                // intended delay comes from one of the last path holes, at index holeNumber.Count
                // - added.Count + i, and a hole time of -1 is shown as "0".
                List<TellaRio.Detonator> extraDetonators2 = readPU.added;
                if (extraDetonators2 != null)
                {
                    for (int i = 0; i < extraDetonators2.Count(); i++)
                    {
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = -1,
                            Local = 0,
                            PU = extraDetonators2[i].delay,
                            DetID = extraDetonators2[i].detId,
                            isAdded = true,
                            skip = extraDetonators2[i].skiped
                        });


                        Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[holeNumber.Count - extraDetonators2.Count() + i]).First();

                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = "+" + (i + 1).ToString(),
                            Intended_Delay = hole.DetonatingTime == -1 ? "0" : String.Format("{0:0}", hole.DetonatingTime),
                            Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                            DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                        });
                        if (extraDetonators2[i].skiped)
                        {
                            // Added rows are offset by the detonator list length, so each skipped
                            // added detonator stays distinct from the path-row indexes stored
                            // above.
                            originalSkip.Add(i + detonators.Count());
                        }
                    }
                }


                // Second check: the rows actually built, added ones included, against the file's
                // main plus added detonators. A walk that consumed fewer or more rows than the
                // file lists ends in view-only mode.
                countCheckup = this.compareDetonatorsAux.Count;
                countCheckup2 = readPU.detonators.Count + readPU.added.Count;
                if (countCheckup != countCheckup2)
                {
                    detonatorsMatch = false;
                    MessageBox.Show(Class.General_Class.Translation.getTranslation("Detonators quantity do not match to file. Detonators in O-PitSurface:", Main) + " " + countCheckup + " " + Class.General_Class.Translation.getTranslation("and detonators in file:", Main) + " " + countCheckup2 + ". " + Class.General_Class.Translation.getTranslation("Opening view only mode.", Main), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    CreateOnlyPUTableTeldaRia2024();
                }
                else
                {
                    // Binding a list creates one column per public property of the row type.
                    // Columns 0 to 3 are then order, intended delay, programmed delay and ID,
                    // matching the headers set below.
                    dataGridView.DataSource = this.compareDetonatorsAuxShow;

                    // All columns are read-only; edits go through the double-click dialog so that
                    // both lists stay in step.
                    dataGridView.Columns[0].ReadOnly = true;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);

                    // Sets the lock state to PUtoComputer once the file table is bound, as the
                    // file variant of that action does again after it runs.
                    DisableButton = ButtonDisable.PUtoComputer;
                }
            }


            catch
            {
                // Any exception while building lands here, including a path hole missing from the
                // boreholes list or the walk running past the file detonators, and the form is
                // then not shown.
                MessageBox.Show("Cannot open compare window.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                showDialog = false;
            }
        }

        /// <summary>
        /// Counts, for boreholes whose number is in holeNumber, one for an in-hole detonator plus
        /// all extra detonators; decks are not counted. Returns -1 if the enumeration throws.
        /// </summary>
        private int GetDetonatorsCount(Main main, List<int> holeNumber)
        {
            int count = 0;

            try
            {
                foreach (var hole in this.Main.getTerrain().BoreholesList.Where(x => holeNumber.Contains(x.Number)).ToList())
                {
                    if (hole.InholeDetonator != null)
                    {
                        count ++;
                    }
                    if (hole.ExtraDetonators != null)
                    {
                        count += hole.ExtraDetonators.Count;
                    }
                }
            }
            catch
            {
                return -1;
            }

            return count;
        }

        /// <summary>
        /// Like GetDetonatorsCount, but it also adds every deck whether or not the deck carries a
        /// detonator. Two decks, an in-hole detonator and no extras give 3.
        /// </summary>
        private int GetDetonatorsCount2(Main main, List<int> holeNumber)
        {
            int count = 0;

            try
            {
                foreach (var hole in this.Main.getTerrain().BoreholesList.Where(x => holeNumber.Contains(x.Number)).ToList())
                {
                    if (hole.Deck != null)
                    {
                        count += hole.Deck.Count;
                    }

                    if (hole.InholeDetonator != null)
                    {
                        count++;
                    }
                    if (hole.ExtraDetonators != null)
                    {
                        count += hole.ExtraDetonators.Count;
                    }
                }
            }
            catch
            {
                return -1; // i have found some cases of Deck being null
            }

            return count;
        }

        /// <summary>
        /// Deck detonators are counted only when the hole has an in-hole detonator, so a hole
        /// without one contributes just its extras. A null deck list is skipped instead of
        /// throwing.
        /// </summary>
        private int GetDetonatorsCount3(Main main, List<int> holeNumber)
        {
            int count = 0;

            try
            {
                foreach (var hole in this.Main.getTerrain().BoreholesList.Where(x => holeNumber.Contains(x.Number)).ToList())
                {                    
                    if (hole.InholeDetonator != null)
                    {
                        count++;

                        if(hole.Deck != null)
                        {
                            foreach(var dec in hole.Deck)   // i have found some cases of Deck being null
                            {
                                if(dec.Detonator != null)
                                {
                                    count++;
                                }
                            }
                        }                        
                    }

                    if (hole.ExtraDetonators != null)
                    {
                        count += hole.ExtraDetonators.Count;
                    }
                }
            }
            catch
            {
                return -1; // i have found some cases of Deck being null
            }

            return count;
        }

        /// <summary>
        /// Counter used by the file branch: each deck with a non-null Detonator, plus the in-hole
        /// detonator, plus all extras, with null lists skipped. Hole numbers without a borehole add
        /// nothing, so a missing hole lowers the count instead of failing.
        /// </summary>
        private int GetDetonatorsCount4(Main main, List<int> holeNumber)
        {
            int count = 0;

            try
            {
                foreach (var hole in this.Main.getTerrain().BoreholesList.Where(x => holeNumber.Contains(x.Number)).ToList())
                {
                    if(hole.Deck != null)
                    {
                        foreach (var dec in hole.Deck) 
                        {
                            if (dec.Detonator != null)
                            {
                                count++;
                            }
                        }
                    }                       

                    if (hole.InholeDetonator != null)
                    {
                        count++;
                    }

                    if (hole.ExtraDetonators != null)
                    {
                        count += hole.ExtraDetonators.Count;
                    }
                }
            }
            catch
            {
                return -1; // i have found some cases of Deck being null
            }

            return count;
        }

        /// <summary>
        /// Same counting rules as GetDetonatorsCount4, with a per-hole breakdown written to the
        /// logger; its log lines carry that method's name. On an exception it logs the exception
        /// and returns -1.
        /// </summary>
        private int GetDetonatorsCountLogging(Main main, List<int> holeNumber)
        {
            int count = 0;

            try
            {
                // Get all boreholes for the specified hole numbers
                var boreholes = this.Main.getTerrain().BoreholesList
                    .Where(x => holeNumber.Contains(x.Number)).ToList();

                // Log initial information
                WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"GetDetonatorsCount4: Starting calculation for {boreholes.Count} holes (from {holeNumber.Count} hole numbers)");

                int holeProcessedCount = 0;

                foreach (var hole in boreholes)
                {
                    holeProcessedCount++;
                    int holeCount = 0;
                    int deckCount = 0;
                    int inholeCount = 0;
                    int extraCount = 0;

                    // Count detonators in deck
                    if (hole.Deck != null)
                    {
                        foreach (var dec in hole.Deck)
                        {
                            if (dec.Detonator != null)
                            {
                                deckCount++;
                                holeCount++;
                            }
                        }

                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: Deck count = {hole.Deck.Count}, Deck detonators (non-null) = {deckCount}");
                    }
                    else
                    {
                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: Deck is null");
                    }

                    // Count inhole detonator
                    if (hole.InholeDetonator != null)
                    {
                        inholeCount = 1;
                        holeCount++;
                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: In-hole detonator exists");
                    }
                    else
                    {
                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: In-hole detonator is null");
                    }

                    // Count extra detonators
                    if (hole.ExtraDetonators != null)
                    {
                        extraCount = hole.ExtraDetonators.Count;
                        holeCount += extraCount;
                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: Extra detonators count = {extraCount}");
                    }
                    else
                    {
                        WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: Extra detonators is null");
                    }

                    // The hole subtotal is added once, after all three parts are logged, so the
                    // running total shown in the log matches count.
                    count += holeCount;
                    WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"  Hole #{hole.Number}: Subtotal = {holeCount} (Decks: {deckCount}, In-hole: {inholeCount}, Extra: {extraCount}), Running total = {count}");
                }

                WinFormsGraphicsDevice.Class.Logging.Logger.LogInfo($"GetDetonatorsCount4: Final detonator count = {count} (from {boreholes.Count} holes)");
            }
            catch (Exception ex)
            {
                WinFormsGraphicsDevice.Class.Logging.Logger.LogException(ex, "GetDetonatorsCount4");
                return -1;
            }

            return count;
        }

        /// <summary>
        /// Device branch. It reads the path, serial and counts from the device, then either builds
        /// the full comparison, matching decks, in-hole detonators and extras to device detonators
        /// in order, or, with onlyPU, lists only the device detonators with the intended column
        /// hidden. No count check runs before the walk, and an exception inside either try leaves
        /// the grid unbound.
        /// </summary>
        private void OriginalLogic(Main Main, bool onlyPU)
        {
            // When the device reports "\0" as its path, the label is chosen here: through the
            // dialog if the design has more than one distinct label, otherwise "A".
            if (rfid.getPath() == "\0")
            {
                // Check if the configuration only needs user selection         
                if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count > 1)
                {
                    CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                    cesp.ShowDialog(this);
                    usedPath = availablePath;
                }
                else
                {
                    usedPath = "A"; // Automatically use PATH "A"
                }

            }
            else
            {
                usedPath = rfid.getPath(); // Use the path defined in the file
            }

            originalTagPU = rfid.ReadPU_Serial();
            
            // The expected count uses the programmed list for a "\0" path and the automatic count
            // otherwise, plus added detonators; UpdatePU recomputes it the same way before
            // writing.
            originalNumberDets = rfid.getPath() == "\0" ? rfid.GetProgDetonators().Count() : rfid.getAutoDets();
            originalNumberDets += rfid.getAddedDets();

            if (!onlyPU)
                try
                {

                    string pathDevice = "";
                    this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                    List<int> holeNumber = new List<int>();


                    // Resolves the label again, reusing availablePath so that a user who just
                    // picked a path is not asked a second time.
                    if (rfid.getPath() == "\0")
                    {
                        if (availablePath != "")     // We don't need to show again it the user already selected the path
                        {
                            pathDevice = availablePath;
                        }
                        else
                        {
                            if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                            // Check if there is only on path so we don't need to ask the user
                            {
                                pathDevice = "A"; // Set default value or handle as needed
                            }
                            else
                            {
                                CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                                cesp.ShowDialog(this);
                                pathDevice = availablePath;
                            }
                        }
                    }
                    else
                    {
                        pathDevice = rfid.getPath(); // Use the path defined in the file
                    }

                    // Same hole collection as the file branch: both ends of every path connection,
                    // with duplicates removed in first-seen order.
                    List<connectionPath> connections = Main.EditPath.Connections.Where(x => x.PathLabel == pathDevice).ToList();
                    for (int i = 0; i < connections.Count; i++)
                    {
                        holeNumber.Add(connections[i].b1.Number);
                        holeNumber.Add(connections[i].b2.Number);
                    }

                    holeNumber = holeNumber.Distinct().ToList();
                    // Programmed list for a "\0" path and automatic list otherwise, with added
                    // detonators appended; the walk consumes it through the running counter.
                    List<RFID_dll.Detonator> detonators = (rfid.getPath() == "\0" ? rfid.GetProgDetonators().ToList() : rfid.GetAutoDetonators().ToList());
                    detonators.AddRange(rfid.GetAddedDetonators().ToList());

                    int count = 0;
                    // The last getAddedDets() hole entries are held back as in the file branch.
                    // There is no bound check on detonators here, so a shorter device list throws
                    // into the catch.
                    for (int i = 0; i < holeNumber.Count - rfid.getAddedDets(); i++)
                    {
                        if (detonators[i].skiped)
                        {
                            originalSkip.Add(i);
                        }

                        // First() requires every path hole to exist in BoreholesList; a missing
                        // one throws into the catch.
                        Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First();                        

                        // Same bottom-to-top deck walk with extras after each deck, keeping the
                        // row order identical to the one PUtoComputer uses when writing back.
                        for (int j = hole.Deck.Count - 1; j >= 0; j--)
                        {
                            {                                             

                                this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                {
                                    Order = this.compareDetonatorsAux.Count + 1,
                                    Local = (int)Math.Round(hole.Deck[j].detonatingTime, 0),
                                    PU = detonators[count].delay,
                                    DetID = detonators[count].detId,
                                    isAdded = false,
                                    skip = detonators[count].skiped,
                                });
                                count++;
                            }


                            if (hole.ExtraDetonators.Any(x => x.position == hole.Deck.Count - (j + 1)))
                            {
                                List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == hole.Deck.Count - (j + 1)).ToList();
                                for (int k = 0; k < extraDetonators.Count; k++)
                                {
                                    this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                    {
                                        Order = this.compareDetonatorsAux.Count + 1,
                                        Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                        PU = detonators[count].delay,
                                        DetID = detonators[count].detId,
                                        isAdded = false,
                                        skip = detonators[count].skiped
                                    });
                                    count++;
                                }
                            }
                        }

                        // Each hole adds one in-hole row using the hole's detonating time.
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = this.compareDetonatorsAux.Count + 1,
                            Local = (int)Math.Round(hole.DetonatingTime, 0),
                            PU = detonators[count].delay,
                            DetID = detonators[count].detId,
                            isAdded = false,
                            skip = detonators[count].skiped
                        });
                        count++;

                        if (hole.ExtraDetonators.Any(x => x.position == -1))
                        {
                            List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == -1).ToList();
                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                {
                                    Order = this.compareDetonatorsAux.Count + 1,
                                    Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                    PU = detonators[count].delay,
                                    DetID = detonators[count].detId,
                                    isAdded = false,
                                    skip = detonators[count].skiped
                                });
                                count++;
                            }
                        }
                    }

                    // Local is shown unchanged here, so a design time of -1 appears as "-1" and
                    // not "0" as in the file branch.
                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                    {
                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = this.compareDetonatorsAux[i].Order.ToString(),
                            Intended_Delay = this.compareDetonatorsAux[i].Local.ToString(),
                            Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                            DetID = detonators[i].skiped ? "-" :  detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                        }); ;
                    }

                    // Added detonators are read from the device again and appended with Order -1
                    // and Local 0, after all path rows.
                    RFID_dll.Detonator[] extraDetonators2 = rfid.GetAddedDetonators();
                    if (extraDetonators2 != null)
                    {
                        for (int i = 0; i < extraDetonators2.Count(); i++)
                        {
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = -1,
                                Local = 0,
                                PU = extraDetonators2[i].delay,
                                DetID = extraDetonators2[i].detId,
                                isAdded = true,
                                skip = extraDetonators2[i].skiped
                            });


                            // The hole shown for added detonator i is taken from the tail of
                            // holeNumber, at index holeNumber.Count - added + i; with 6 holes and
                            // 2 added, rows "+1" and "+2" use holes 4 and 5.
                            Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[holeNumber.Count - extraDetonators2.Count() + i]).First();

                            this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                            {
                                Order = "+" + (i + 1).ToString(),
                                Intended_Delay = String.Format("{0:0}", hole.DetonatingTime),
                                Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                                DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                            });
                            if (extraDetonators2[i].skiped)
                            {
                                originalSkip.Add(i + detonators.Count());
                            }
                        }
                    }

                    // Binding creates columns in property order, so indexes 0 to 3 are order,
                    // intended, programmed and ID.
                    dataGridView.DataSource = this.compareDetonatorsAuxShow;

                    dataGridView.Columns[0].ReadOnly = true;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);
                }
                catch
                {

                }
            else
            {
                // Only PU is selected
                try
                {

                    // Only-PU view: rows come straight from the device list in order, with Local 0
                    // and no design lookup.
                    string pathDevice = "";
                    this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                    if (rfid.getPath() == "\0")
                    {
                        if (availablePath != "")     // We don't need to show again it the user already selected the path
                        {
                            pathDevice = availablePath;
                        }
                        else
                        {
                            // With exactly one label nothing is asked, and pathDevice keeps its
                            // empty value.
                            if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1) // Check if there is only on path so we don't need to ask the user
                            {
                            }
                            else
                            {
                                CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                                cesp.ShowDialog(this);
                                pathDevice = availablePath;
                            }
                        }
                    }
                    else
                    {
                        pathDevice = rfid.getPath(); // Use the path defined in the file
                    }

                    List<RFID_dll.Detonator> detonators = (rfid.getPath() == "\0" ? rfid.GetProgDetonators().ToList() : rfid.GetAutoDetonators().ToList());

                    // Order is simply the list position plus one, since no holes are walked.
                    for (int i = 0; i < detonators.Count(); i++)
                    {
                        if (detonators[i].skiped)
                        {
                            originalSkip.Add(i);
                        }

                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = i + 1,
                            Local = 0,
                            PU = detonators[i].delay,
                            DetID = detonators[i].detId,
                            isAdded = false,
                            skip = detonators[i].skiped
                        });
                    }

                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                    {
                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = this.compareDetonatorsAux[i].Order.ToString(),
                            Intended_Delay = this.compareDetonatorsAux[i].Local.ToString(),
                            Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                            DetID = detonators[i].skiped ? "-" : detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                        }); ;
                    }

                    // Added detonators show "-" as the intended delay because no design hole is
                    // looked up in this view.
                    RFID_dll.Detonator[] extraDetonators2 = rfid.GetAddedDetonators();
                    if (extraDetonators2 != null)
                    {
                        for (int i = 0; i < extraDetonators2.Count(); i++)
                        {
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = -1,
                                Local = 0,
                                PU = extraDetonators2[i].delay,
                                DetID = extraDetonators2[i].detId,
                                isAdded = true,
                                skip = extraDetonators2[i].skiped
                            });

                            this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                            {
                                Order = "+" + (i + 1).ToString(),
                                Intended_Delay = "-",
                                Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                                DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                            });

                            if (extraDetonators2[i].skiped)
                            {
                                originalSkip.Add(i + detonators.Count());
                            }
                        }
                    }

                    dataGridView.DataSource = this.compareDetonatorsAuxShow;



                    dataGridView.Columns[0].ReadOnly = true;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);

                    // The intended column is hidden because no design delays were read, and
                    // button3 and button4 are disabled since both actions depend on them.
                    dataGridView.Columns[1].Visible = false;

                    button3.Enabled = false;
                    button4.Enabled = false;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// View-only table for a file whose count disagrees with the design: file detonators, then
        /// added ones, with the intended column hidden and every action button but Close disabled.
        /// Both row lists are rebuilt from scratch, but originalSkip is appended to without
        /// clearing.
        /// </summary>
        private void CreateOnlyPUTableTeldaRia2024()
        {
            {
                // Only PU is selected
                try
                {

                    string pathDevice = "";
                    this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                    if (readPU.path == null)
                    {
                        if (availablePath != "")     // We don't need to show again it the user already selected the path
                        {
                            pathDevice = availablePath;
                        }
                        else
                        {
                            if (Main.EditPath.Connections.OrderBy(x=>x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1) // Check if there is only on path so we don't need to ask the user
                            {
                            }
                            else
                            {
                                CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                                cesp.ShowDialog(this);
                                pathDevice = availablePath;
                            }
                        }
                    }
                    else
                    {
                        pathDevice = readPU.path; // Use the path defined in the file
                    }

                    // Only the file's main detonators are listed here; the added ones follow in
                    // their own loop below.
                    List<TellaRio.Detonator> detonators = (readPU.path == "\0" ? readPU.detonators.ToList() : readPU.detonators.ToList());

                    for (int i = 0; i < detonators.Count(); i++)
                    {
                        if(detonators[i].skiped)
                        {
                            originalSkip.Add(i);
                        }

                        // Local is 0 for every row since the design is not consulted in view-only
                        // mode.
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = i + 1,
                            Local = 0,
                            PU = detonators[i].delay,
                            DetID = detonators[i].detId,
                            isAdded = false,
                            skip = detonators[i].skiped
                        });
                    }

                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                    {
                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = this.compareDetonatorsAux[i].Order.ToString(),
                            Intended_Delay = this.compareDetonatorsAux[i].Local.ToString(),
                            Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                            DetID = detonators[i].skiped ? "-" : detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                        }); ;
                    }

                    List<TellaRio.Detonator> extraDetonators2 = readPU.added;
                    if (extraDetonators2 != null)
                    {
                        for (int i = 0; i < extraDetonators2.Count(); i++)
                        {
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = -1,
                                Local = 0,
                                PU = extraDetonators2[i].delay,
                                DetID = extraDetonators2[i].detId,
                                isAdded = true,
                                skip = extraDetonators2[i].skiped
                            });

                            // The added rows' intended delay is "-", so the paint handler flags
                            // them as differing when a delay is present.
                            this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                            {
                                Order = "+" + (i + 1).ToString(),
                                Intended_Delay = "-",
                                Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                                DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                            });

                            if (extraDetonators2[i].skiped)
                            {
                                originalSkip.Add(i + detonators.Count());
                            }
                        }
                    }

                    dataGridView.DataSource = this.compareDetonatorsAuxShow;

                    
                   
                    dataGridView.Columns[0].ReadOnly = true;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);

                    // The intended column is hidden; its values are all "0" or "-" and carry no
                    // design data.
                    dataGridView.Columns[1].Visible = false;

                    // detonatorsMatch is already false on both paths into this method, so
                    // timerCheckTag does not re-enable button2.
                    button2.Enabled = false;
                    button3.Enabled = false;
                    button4.Enabled = false;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Pre-check before opening the device comparison; it returns "ok" or a message saying why
        /// comparing is not possible. In order it checks that holes exist, that some hole has an
        /// in-hole detonator, that all such detonators are electronic, that a device answers, that
        /// the device path exists, that every connection end is a borehole, and that the counts
        /// agree. A first electronic delay of 10000 or more only warns.
        /// </summary>
        public string canBeUsed(Main Main)
        {
            string toReturn = "ok";

            try
            {
                if (Main.getTerrain().BoreholesList.Count == 0)
                {
                    return "No holes detected.";
                }

                // Only holes with an in-hole detonator take part in the detonator checks below.
                List<Borehole> holes = Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).ToList();
                if (holes.Count == 0)
                {
                    return "No detonators inside holes detected.";
                }

                // A single non-electronic in-hole detonator fails the check, even if the others
                // are electronic.
                if (holes.Any(x => x.InholeDetonator.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic))
                {
                    return "No electronic detonator detected.";
                }

                // The Min runs over holes already shown to be electronic, so the sequence is not
                // empty here.
                if (holes.Where(x => x.InholeDetonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).Min(x => x.DetonatingTime) >= 10000)
                {
                    MessageBox.Show("First delay must be below 10s.\nCheck your blast plan.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                RFID_dll.DB rfid = new RFID_dll.DB();
                // A serial of -1 is how the reader reports that no device answered.
                if (rfid.ReadPU_Serial() == -1)
                {
                    toReturn = "No PU detected.";
                    return toReturn;
                }

                string pathDevice = "";
                // Records that the label was resolved here because the device reported "\0".
                bool hasToSeect = false;

                if (rfid.getPath() == "\0")
                {
                    if (availablePath != "")    // Check if the user already selected a path
                    {
                        pathDevice = availablePath;
                    }
                    else
                    {
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)    
                        // Check if there is only on path so we don't need to ask the user
                        {
                            pathDevice = "A"; // Set default value or handle as needed
                        }
                        else
                        {
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathDevice = availablePath;
                        }
                    }

                    hasToSeect = true;
                }
                else
                {
                    pathDevice = rfid.getPath(); // Use the path defined in the file
                }


                // The resolved label must be used by at least one design connection.
                if (!Main.EditPath.Connections.Any(x => x.PathLabel == pathDevice))
                {
                    return "The PU path '" + pathDevice + "' is not available.";
                }

                // Checks every connection in the design, not only those of the chosen path.
                if (Main.EditPath.Connections.Any(x => !Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1.Number)) ||
                    Main.EditPath.Connections.Any(x => !Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2.Number)))
                {
                    return "The number of holes of the path is different from the blast design path.";
                }

                List<connectionPath> paths = Main.EditPath.Connections.Where(x => x.PathLabel == pathDevice).ToList();
                List<int> holeNumber = new List<int>();

                for (int i = 0; i < paths.Count; i++)
                {
                    holeNumber.Add(paths[i].b1.Number);
                    holeNumber.Add(paths[i].b2.Number);
                }

                holeNumber = holeNumber.Distinct().ToList();

                // Sums decks plus extras for each path hole; the in-hole detonators are added
                // later as one per hole through holeNumber.Count. Three holes with one deck each
                // and one extra in total give 3 + 1 = 4 here and 7 expected.
                int countCheckup = 0;
                for (int i = 0; i < holeNumber.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.Number == holeNumber[i]))
                    {
                        countCheckup += Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First().Deck.Count + 
                            Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First().ExtraDetonators.Count;
                    }
                }

                // Device side: programmed list for a "\0" path, automatic count otherwise, plus
                // added detonators.
                int countCheckup2 = rfid.getPath() == "\0" ? rfid.GetProgDetonators().Count() : rfid.getAutoDets();
                countCheckup2 += rfid.getAddedDets();

                if(hasToSeect)
                {
                    // When the label was resolved locally, the device count is replaced by the
                    // programmed list length alone, so added detonators drop out of this
                    // comparison.
                    countCheckup2 = rfid.GetProgDetonators().Count();   // means user has selected a path, overwrite count to ProgDet count
                }


                // Expected detonators are one in-hole per path hole plus the decks and extras
                // summed above.
                if (countCheckup2 != holeNumber.Count + countCheckup)
                {
                    return "The quantity of detonators is different. You can not compare.";
                }
            }
            catch
            {
                // Any exception, for example a hole with a null deck or extra list, is reported as
                // this message instead of "ok".
                toReturn = "The blast design could not be checked. You can not compare.";
            }

            return toReturn;
        }

        /// <summary>
        /// Opens a web address through the shell; any failure is ignored.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/");
            }
            catch
            {
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lock state for the action buttons; it is set at construction, after the file variant of
        /// PUtoComputer, and after Intended to Programmed in file mode.
        /// </summary>
        enum ButtonDisable
        {
            No,
            PUtoComputer,
            ItentedToProgrammed
        }

        private ButtonDisable DisableButton
        {          
            get; set;
        }

        /// <summary>
        /// Copies the row PU values into the design, then rebuilds the table from the device so
        /// that the intended column reflects the copy. An undo snapshot is taken first. Holes
        /// touching a connection of the path are sorted by OrderPath, and each is walked in the
        /// same deck, extra, in-hole, extra order used to build the rows, taking one row per
        /// detonator. Buttons stay disabled until timer1 fires after this method ends.
        /// </summary>
        private void PUtoComputer()
        {
            try
            {
                // Disable buttons to prevent multiple clicks
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;

                // Taken before any delay changes, so one undo restores every delay written below.
                this.Main.UndoRedoClass.save();

                string pathPU = "";                

                #region Path Selection
                // Determine the path to use
                if (rfid.getPath() == "\0")
                {
                    // Check if we already have an available path
                    if (availablePath != "")
                    {
                        pathPU = availablePath;
                    }
                    else
                    {
                        // Check if there is only one path, so we don't need to ask the user
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                        {
                            pathPU = "A"; // Set default value
                        }
                        else
                        {
                            // Let user select the path
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathPU = availablePath;
                        }
                    }
                }
                else
                {
                    // Use path from the device
                    pathPU = rfid.getPath();
                }
                #endregion

                #region Detonator Timing Update
                // Row index into compareDetonatorsAux. The loops stop once it reaches the list
                // length, so design detonators beyond the last row keep their delays.
                int sequence = 0;

                // Get ordered holes for the selected path
                List<Borehole> holes = this.Main.getTerrain().BoreholesList
                    .Where(x => Main.EditPath.Connections.Any(p => (p.b1.Number == x.Number || p.b2.Number == x.Number) && p.PathLabel == pathPU))
                    .OrderBy(x => x.OrderPath)
                    .ToList();

                // Update detonator timings for each hole, deck, and extra detonator
                for (int i = 0; i < holes.Count; i++)
                {
                    // Stop if we've processed all detonators
                    if (sequence >= this.compareDetonatorsAux.Count)
                    {
                        break;
                    }

                    // Set when rows run out in the middle of the decks of a hole.
                    bool breakSecondLoop = false;

                    // Process deck detonators (from bottom to top)
                    for (int j = holes[i].Deck.Count - 1; j >= 0; j--)
                    {
                        if (sequence < this.compareDetonatorsAux.Count)
                        {
                            // Update deck detonator timing
                            if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip "FFFFFF" values as they are placeholders
                            {

                                // Both the deck time and its detonator's time take the row PU. A
                                // PU above 32000 is stored as -1 in both, and the rebuilt table
                                // later shows such negative times as "-".
                                holes[i].Deck[j].detonatingTime = this.compareDetonatorsAux[sequence].PU;
                                holes[i].Deck[j].Detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;

                                if (this.compareDetonatorsAux[sequence].PU > 32000)
                                {
                                    holes[i].Deck[j].detonatingTime = -1f;
                                    holes[i].Deck[j].Detonator.TimeInhole = -1f;
                                }
                            }

                            // The row is used up even for an "FFFFFF" ID, so later rows stay
                            // aligned with their detonators.
                            sequence++;

                            // Skip to next deck detonator if no extra detonators for this deck
                            if (!holes[i].ExtraDetonators.Any(x => x.position == holes[i].Deck.Count - (j + 1)))
                            {
                                continue;
                            }

                            // Process extra detonators positioned at this deck
                            List<ExtraDetonator> extraDetonators = holes[i].ExtraDetonators.Where(x => x.position == holes[i].Deck.Count - (j + 1)).ToList();

                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                // No bound check is made before this read; the break after each
                                // increment keeps the index inside the list.
                                if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip placeholder values
                                {
                                    extraDetonators[k].detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                                    if (this.compareDetonatorsAux[sequence].PU > 32000)
                                    {
                                        extraDetonators[k].detonator.TimeInhole = -1f;
                                    }
                                }
                                sequence++;

                                // Break out of loops if we've processed all available detonators
                                if (sequence >= this.compareDetonatorsAux.Count)
                                {
                                    break;
                                }
                            }

                            // Check if we need to break out of both loops
                            if (sequence <= this.compareDetonatorsAux.Count)
                            {
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            breakSecondLoop = true;
                            break;
                        }
                    }

                    // Update the in-hole detonator
                   
                        if (sequence >= this.compareDetonatorsAux.Count)
                        {
                            break;
                        }

                        // The in-hole detonator and the hole's own detonating time both take the
                        // row PU, with the same 32000 cutoff.
                        if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF")
                        {
                            holes[i].InholeDetonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                            holes[i].DetonatingTime = this.compareDetonatorsAux[sequence].PU;

                            if (this.compareDetonatorsAux[sequence].PU > 32000)
                            {
                                holes[i].InholeDetonator.TimeInhole = -1f;
                                holes[i].DetonatingTime = -1f;
                            }
                        }

                        // One row per in-hole detonator, consumed even when the ID was "FFFFFF".
                        sequence++;

                        // Exit if we've processed all detonators
                        if (sequence >= this.compareDetonatorsAux.Count)
                        {
                            break;
                        }

                        // Process extra detonators positioned at the in-hole level
                        if (holes[i].ExtraDetonators.Any(x => x.position == -1))
                        {
                            // Extras at position -1 follow the in-hole row, as in the build order.
                            List<ExtraDetonator> extraDetonatorsZero = holes[i].ExtraDetonators.Where(x => x.position == -1).ToList();

                            for (int j = 0; j < extraDetonatorsZero.Count; j++)
                            {
                                if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip placeholder values
                                {
                                    extraDetonatorsZero[j].detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                                    if (this.compareDetonatorsAux[sequence].PU > 32000)
                                    {
                                        extraDetonatorsZero[j].detonator.TimeInhole = -1f;
                                    }
                                }
                                sequence++;

                                // Exit if we've processed all detonators
                                if (sequence >= this.compareDetonatorsAux.Count)
                                {
                                    break;
                                }
                            }

                            // Exit if we've processed all detonators
                            if (sequence > this.compareDetonatorsAux.Count)
                            {
                                break;
                            }
                        }

                        // Exit if we've processed all detonators
                        if (breakSecondLoop)
                        {
                            break;
                        }                    
                }

                // Update isolines after delay timing changes
                Class.General_Class.Isolines.prepareIsolinesDetonatingTime(this.Main, Main.IsolineInterval);                
                #endregion

                #region Create Comparison Data Tables
                // Rebuild phase: rows are recomputed from the device and the updated design, so
                // Local now shows the copied delays and PU still shows the device values. Both
                // lists are replaced, but originalSkip keeps its earlier entries.
                try
                {
                    // Clear and initialize data structures
                    this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    List<int> holeNumber = new List<int>();
                   
                    #region Path Selection Again (used for new data)                  

                    // The path is resolved the same way as above, reusing availablePath when it is
                    // set.
                    string pathDevice = "";

                    // Determine the path to use (same logic as above)
                    if (rfid.getPath() == "\0")
                    {
                        if (availablePath != "")
                        {
                            pathDevice = availablePath;
                        }
                        else
                        {
                            if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                            {
                                pathDevice = "A";
                            }
                            else
                            {
                                CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                                cesp.ShowDialog(this);
                                pathDevice = availablePath;
                            }
                        }
                    }
                    else
                    {
                        pathDevice = rfid.getPath();
                    }
                    #endregion

                    #region Data Collection for Comparison Table
                    // Get all hole numbers in the path
                    List<RFID_dll.Detonator> detonators  = (rfid.getPath() == "\0" ? rfid.GetProgDetonators().ToList() : rfid.GetAutoDetonators().ToList());
                    // Same source list as at open: programmed or automatic detonators, then added
                    // ones.
                    detonators.AddRange(rfid.GetAddedDetonators().ToList());


                    List<connectionPath> connections = Main.EditPath.Connections.Where(x => x.PathLabel == pathDevice).ToList();
                    for (int i = 0; i < connections.Count; i++)
                    {
                        holeNumber.Add(connections[i].b1.Number);
                        holeNumber.Add(connections[i].b2.Number);
                    }

                    holeNumber = holeNumber.Distinct().ToList();

                    // Build detonator lists for both normal and added detonators
                    sequence = 0;
                   
                    // Same hole walk as at open, holding back the last getAddedDets() hole entries
                    // for the added rows.
                    for (int i = 0; i < holeNumber.Count - rfid.getAddedDets(); i++)
                    {
                        // originalSkip is appended to again, so indexes can repeat across
                        // rebuilds; lookups use Any, so repeats change nothing.
                        if (detonators[i].skiped)
                        {
                            originalSkip.Add(i);                            
                        }

                        Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First();

                        // Process deck detonators (from bottom to top)
                        for (int j = hole.Deck.Count - 1; j >= 0; j--)
                        {
                            // Local now rounds the just-written deck time, so it matches PU except
                            // where the cutoff stored -1.
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = this.compareDetonatorsAux.Count + 1,
                                Local = (int)Math.Round(hole.Deck[j].detonatingTime, 0),
                                PU = detonators[sequence].delay,
                                DetID = detonators[sequence].detId,
                                isAdded = false,
                                skip = detonators[sequence].skiped,
                            });
                            sequence++;

                            // Process extra detonators in this deck position
                            if (hole.ExtraDetonators.Any(x => x.position == hole.Deck.Count - (j + 1)))
                            {
                                List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == hole.Deck.Count - (j + 1)).ToList();

                                for (int k = 0; k < extraDetonators.Count; k++)
                                {
                                    this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                    {
                                        Order = this.compareDetonatorsAux.Count + 1,
                                        Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                        PU = detonators[sequence].delay,
                                        DetID = detonators[sequence].detId,
                                        isAdded = false,
                                        skip = detonators[sequence].skiped
                                    });
                                    sequence++;
                                }
                            }
                        }

                        // Process in-hole detonator
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = this.compareDetonatorsAux.Count + 1,
                            Local = (int)Math.Round(hole.DetonatingTime, 0),
                            PU = detonators[sequence].delay,
                            DetID = detonators[sequence].detId,
                            isAdded = false,
                            skip = detonators[sequence].skiped
                        });
                        sequence++;

                        // Process extra detonators at in-hole position
                        if (hole.ExtraDetonators.Any(x => x.position == -1))
                        {
                            List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == -1).ToList();

                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                {
                                    Order = this.compareDetonatorsAux.Count + 1,
                                    Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                    PU = detonators[sequence].delay,
                                    DetID = detonators[sequence].detId,
                                    isAdded = false,
                                    skip = detonators[sequence].skiped
                                });
                                sequence++;
                            }
                        }
                    }

                    // Create formatted display data
                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    // Display rows are rebuilt from the new working rows with the same SKIP, delay
                    // and "-" rules as at open.
                    for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                    {
                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = this.compareDetonatorsAux[i].Order.ToString(),
                            Intended_Delay = this.compareDetonatorsAux[i].Local.ToString(),
                            Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                            DetID = detonators[i].skiped ? "-" : detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                        });
                    }

                    // Process additional added detonators
                    RFID_dll.Detonator[] extraDetonators2 = rfid.GetAddedDetonators();
                    if (extraDetonators2 != null)
                    {
                        for (int i = 0; i < extraDetonators2.Count(); i++)
                        {
                            // Add to main comparison data
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = -1,
                                Local = 0,
                                PU = extraDetonators2[i].delay,
                                DetID = extraDetonators2[i].detId,
                                isAdded = true,
                                skip = extraDetonators2[i].skiped
                            });

                            // Get borehole for display information
                            Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[holeNumber.Count - extraDetonators2.Count() + i]).First();

                            // Add to display data
                            this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                            {
                                Order = "+" + (i + 1).ToString(),
                                Intended_Delay = String.Format("{0:0}", hole.DetonatingTime),
                                Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                                DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                            });

                            // Added rows keep the same offset rule for their skip index as at
                            // open.
                            if (extraDetonators2[i].skiped)
                            {
                                originalSkip.Add(i + detonators.Count());
                            }
                        }
                    }
                    #endregion

                    #region Data Validation and Cleanup

                    // Clean up invalid intended delay values
                    for (int i = 0; i < this.compareDetonatorsAuxShow.Count; i++)
                    {
                        // Negative intended delays, such as -1 from the 32000 cutoff, are shown as
                        // "-". This also makes the paint handler mark the row, since "-" differs
                        // from any programmed number.
                        if (int.TryParse(this.compareDetonatorsAuxShow[i].Intended_Delay, out int result))
                        {
                            if (result < 0)
                            {
                                this.compareDetonatorsAuxShow[i].Intended_Delay = "-";
                            }
                        }
                    }
                    #endregion

                    #region UI Update
                  
                    // Display the comparison data in the data grid
                    dataGridView.DataSource = this.compareDetonatorsAuxShow;

                    // Configure data grid columns
                    dataGridView.Columns[0].ReadOnly = true;
                    // The columns are reset after every rebind, since binding recreates them.
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    // Set column headers with translations
                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);
                    #endregion
                }
                catch
                {
                    // Handle any errors during table creation
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Handle exceptions
            }
            // Runs even after an exception. timer1 fires once, 500 ms later, and re-enables all
            // four buttons.
            timer1.Enabled = true;
        }


        /// <summary>
        /// File-mode counterpart of PUtoComputer. After a confirmation it applies the row delays
        /// from the loaded plan to the design and rebuilds the rows from readPU. The path comes
        /// from readPU.path instead of the device, and the lock state is set afterwards.
        /// </summary>
        private void PUtoComputerDaveBigford2024()
        {
            try
            {
                // Answering No returns before any button is disabled or an undo snapshot is taken.
                if(MessageBox.Show(Translation.getTranslation("You are about to override delay timings for O-PitSurface. Are you sure you want\u00A0to\u00A0proceed?", Main), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                // Disable buttons to prevent multiple clicks
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;

                this.Main.UndoRedoClass.save();

                // A null path in the file means the label is resolved locally, as a "\0" path does
                // in the device variant.
                string pathPU = "";

                #region Path Selection
                // Determine the path to use
                if (readPU.path == null)
                {
                    // Check if we already have an available path
                    if (availablePath != "")
                    {
                        pathPU = availablePath;
                    }
                    else
                    {
                        // Check if there is only one path, so we don't need to ask the user
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                        {
                            pathPU = "A"; // Set default value
                        }
                        else
                        {
                            // Let user select the path
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathPU = availablePath;
                        }
                    }
                }
                else
                {
                    // Use path from the device
                    pathPU = readPU.path;
                }
                #endregion


                #region Detonator Timing Update
                // Same row index and stop rule as the device variant.
                int sequence = 0;

                // Get ordered holes for the selected path
                List<Borehole> holes = this.Main.getTerrain().BoreholesList
                    .Where(x => Main.EditPath.Connections.Any(p => (p.b1.Number == x.Number || p.b2.Number == x.Number) && p.PathLabel == pathPU))
                    .OrderBy(x => x.OrderPath)
                    .ToList();

                // Update detonator timings for each hole, deck, and extra detonator
                for (int i = 0; i < holes.Count; i++)
                {
                    // Stop if we've processed all detonators
                    if (sequence >= this.compareDetonatorsAux.Count)
                    {
                        break;
                    }

                    bool breakSecondLoop = false;

                    // Process deck detonators (from bottom to top)
                    for (int j = holes[i].Deck.Count - 1; j >= 0; j--)
                    {
                        if (sequence < this.compareDetonatorsAux.Count)
                        {
                            // Update deck detonator timing
                            if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip "FFFFFF" values as they are placeholders
                            {

                                holes[i].Deck[j].detonatingTime = this.compareDetonatorsAux[sequence].PU;
                                holes[i].Deck[j].Detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;

                                if (this.compareDetonatorsAux[sequence].PU > 32000)
                                {
                                    holes[i].Deck[j].detonatingTime = -1f;
                                    holes[i].Deck[j].Detonator.TimeInhole = -1f;
                                }
                            }

                            sequence++;

                            // Skip to next deck detonator if no extra detonators for this deck
                            if (!holes[i].ExtraDetonators.Any(x => x.position == holes[i].Deck.Count - (j + 1)))
                            {
                                continue;
                            }

                            // Process extra detonators positioned at this deck
                            List<ExtraDetonator> extraDetonators = holes[i].ExtraDetonators.Where(x => x.position == holes[i].Deck.Count - (j + 1)).ToList();

                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip placeholder values
                                {
                                    extraDetonators[k].detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                                    if (this.compareDetonatorsAux[sequence].PU > 32000)
                                    {
                                        extraDetonators[k].detonator.TimeInhole = -1f;
                                    }
                                }
                                sequence++;

                                // Break out of loops if we've processed all available detonators
                                if (sequence >= this.compareDetonatorsAux.Count)
                                {
                                    break;
                                }
                            }

                            // Check if we need to break out of both loops
                            if (sequence <= this.compareDetonatorsAux.Count)
                            {
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            breakSecondLoop = true;
                            break;
                        }
                    }

                    // Update the in-hole detonator

                    if (sequence >= this.compareDetonatorsAux.Count)
                    {
                        break;
                    }

                    // The in-hole detonator and the hole time both take the row PU, with the 32000
                    // cutoff storing -1.
                    if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF")
                    {
                        holes[i].InholeDetonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                        holes[i].DetonatingTime = this.compareDetonatorsAux[sequence].PU;

                        if (this.compareDetonatorsAux[sequence].PU > 32000)
                        {
                            holes[i].InholeDetonator.TimeInhole = -1f;
                            holes[i].DetonatingTime = -1f;
                        }
                    }

                    sequence++;

                    // Exit if we've processed all detonators
                    if (sequence >= this.compareDetonatorsAux.Count)
                    {
                        break;
                    }

                    // Process extra detonators positioned at the in-hole level
                    if (holes[i].ExtraDetonators.Any(x => x.position == -1))
                    {
                        List<ExtraDetonator> extraDetonatorsZero = holes[i].ExtraDetonators.Where(x => x.position == -1).ToList();

                        for (int j = 0; j < extraDetonatorsZero.Count; j++)
                        {
                            if (this.compareDetonatorsAux[sequence].DetID != "FFFFFF") // Skip placeholder values
                            {
                                extraDetonatorsZero[j].detonator.TimeInhole = this.compareDetonatorsAux[sequence].PU;
                                if (this.compareDetonatorsAux[sequence].PU > 32000)
                                {
                                    extraDetonatorsZero[j].detonator.TimeInhole = -1f;
                                }
                            }
                            sequence++;

                            // Exit if we've processed all detonators
                            if (sequence >= this.compareDetonatorsAux.Count)
                            {
                                break;
                            }
                        }

                        // Exit if we've processed all detonators
                        if (sequence > this.compareDetonatorsAux.Count)
                        {
                            break;
                        }
                    }

                    // Exit if we've processed all detonators
                    if (breakSecondLoop)
                    {
                        break;
                    }
                }

                // Update isolines after delay timing changes
                Class.General_Class.Isolines.prepareIsolinesDetonatingTime(this.Main, Main.IsolineInterval);
                #endregion

                #region Create Comparison Data Tables
                // Rebuilds both lists from the file and the updated design, so the intended column
                // shows the delays just applied.
                try
                {
                    // Clear and initialize data structures
                    this.compareDetonatorsAux = new List<compareDetonatorsAux>();
                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    List<int> holeNumber = new List<int>();

                    #region Path Selection Again (used for new data)                  

                    string pathDevice = "";

                    // Determine the path to use (same logic as above)
                    if (readPU.path == null)
                    {
                        if (availablePath != "")
                        {
                            pathDevice = availablePath;
                        }
                        else
                        {
                            if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                            {
                                pathDevice = "A";
                            }
                            else
                            {
                                CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                                cesp.ShowDialog(this);
                                pathDevice = availablePath;
                            }
                        }
                    }
                    else
                    {
                        pathDevice = readPU.path;
                    }
                    #endregion

                    #region Data Collection for Comparison Table
                    // Get all hole numbers in the path
                    List<TellaRio.Detonator> detonators = (readPU.path == "\0" ? readPU.detonators.ToList() : readPU.detonators.ToList());
                    // File detonators with the added ones appended, consumed by the walk below.
                    detonators.AddRange(readPU.added.ToList());


                    List<connectionPath> connections = Main.EditPath.Connections.Where(x => x.PathLabel == pathDevice).ToList();
                    for (int i = 0; i < connections.Count; i++)
                    {
                        holeNumber.Add(connections[i].b1.Number);
                        holeNumber.Add(connections[i].b2.Number);
                    }

                    holeNumber = holeNumber.Distinct().ToList();

                    // Build detonator lists for both normal and added detonators
                    sequence = 0;

                    // The last readPU.added.Count hole entries are held back for the added rows.
                    // Unlike the first build, the skip check has no bound guard here.
                    for (int i = 0; i < holeNumber.Count - readPU.added.Count; i++)
                    {
                        if (detonators[i].skiped)
                        {
                            originalSkip.Add(i);
                        }

                        Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[i]).First();

                        // Process deck detonators (from bottom to top)
                        for (int j = hole.Deck.Count - 1; j >= 0; j--)
                        {
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = this.compareDetonatorsAux.Count + 1,
                                Local = (int)Math.Round(hole.Deck[j].detonatingTime, 0),
                                PU = detonators[sequence].delay,
                                DetID = detonators[sequence].detId,
                                isAdded = false,
                                skip = detonators[sequence].skiped,
                            });
                            sequence++;

                            // Process extra detonators in this deck position
                            if (hole.ExtraDetonators.Any(x => x.position == hole.Deck.Count - (j + 1)))
                            {
                                List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == hole.Deck.Count - (j + 1)).ToList();

                                for (int k = 0; k < extraDetonators.Count; k++)
                                {
                                    this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                    {
                                        Order = this.compareDetonatorsAux.Count + 1,
                                        Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                        PU = detonators[sequence].delay,
                                        DetID = detonators[sequence].detId,
                                        isAdded = false,
                                        skip = detonators[sequence].skiped
                                    });
                                    sequence++;
                                }
                            }
                        }

                        // Process in-hole detonator
                        this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                        {
                            Order = this.compareDetonatorsAux.Count + 1,
                            Local = (int)Math.Round(hole.DetonatingTime, 0),
                            PU = detonators[sequence].delay,
                            DetID = detonators[sequence].detId,
                            isAdded = false,
                            skip = detonators[sequence].skiped
                        });
                        sequence++;

                        // Process extra detonators at in-hole position
                        if (hole.ExtraDetonators.Any(x => x.position == -1))
                        {
                            List<ExtraDetonator> extraDetonators = hole.ExtraDetonators.Where(x => x.position == -1).ToList();

                            for (int k = 0; k < extraDetonators.Count; k++)
                            {
                                this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                                {
                                    Order = this.compareDetonatorsAux.Count + 1,
                                    Local = (int)Math.Round(extraDetonators[k].detonator.TimeInhole, 0),
                                    PU = detonators[sequence].delay,
                                    DetID = detonators[sequence].detId,
                                    isAdded = false,
                                    skip = detonators[sequence].skiped
                                });
                                sequence++;
                            }
                        }
                    }

                    // Create formatted display data
                    this.compareDetonatorsAuxShow = new List<compareDetonatorsAuxShow>();
                    // Display rows follow the same SKIP, delay and "-" rules as at open.
                    for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                    {
                        this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                        {
                            Order = this.compareDetonatorsAux[i].Order.ToString(),
                            Intended_Delay = this.compareDetonatorsAux[i].Local.ToString(),
                            Programmed_Delay = detonators[i].skiped ? "SKIP" : detonators[i].programmed ? this.compareDetonatorsAux[i].PU.ToString() : "-",
                            DetID = detonators[i].skiped ? "-" : detonators[i].programmed ? this.compareDetonatorsAux[i].DetID : "-",
                        });
                    }

                    // Process additional added detonators
                    List<TellaRio.Detonator> extraDetonators2 = readPU.added;
                    if (extraDetonators2 != null)
                    {
                        for (int i = 0; i < extraDetonators2.Count(); i++)
                        {
                            // Add to main comparison data
                            this.compareDetonatorsAux.Add(new compareDetonatorsAux()
                            {
                                Order = -1,
                                Local = 0,
                                PU = extraDetonators2[i].delay,
                                DetID = extraDetonators2[i].detId,
                                isAdded = true,
                                skip = extraDetonators2[i].skiped
                            });

                            // Get borehole for display information
                            Borehole hole = Main.getTerrain().BoreholesList.Where(x => x.Number == holeNumber[holeNumber.Count - extraDetonators2.Count() + i]).First();

                            // Add to display data
                            this.compareDetonatorsAuxShow.Add(new compareDetonatorsAuxShow()
                            {
                                Order = "+" + (i + 1).ToString(),
                                Intended_Delay = String.Format("{0:0}", hole.DetonatingTime),
                                Programmed_Delay = extraDetonators2[i].skiped ? "SKIP" : extraDetonators2[i].programmed ? extraDetonators2[i].delay.ToString() : "-",
                                DetID = extraDetonators2[i].skiped ? "-" : extraDetonators2[i].programmed ? extraDetonators2[i].detId : "-"
                            });

                            if (extraDetonators2[i].skiped)
                            {
                                originalSkip.Add(i + detonators.Count());
                            }
                        }
                    }
                    #endregion

                    #region Data Validation and Cleanup

                    // Clean up invalid intended delay values
                    for (int i = 0; i < this.compareDetonatorsAuxShow.Count; i++)
                    {
                        // Negative intended delays are shown as "-", as in the device variant.
                        if (int.TryParse(this.compareDetonatorsAuxShow[i].Intended_Delay, out int result))
                        {
                            if (result < 0)
                            {
                                this.compareDetonatorsAuxShow[i].Intended_Delay = "-";
                            }
                        }
                    }
                    #endregion

                    #region UI Update

                    // Display the comparison data in the data grid
                    dataGridView.DataSource = this.compareDetonatorsAuxShow;

                    // Configure data grid columns
                    dataGridView.Columns[0].ReadOnly = true;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;

                    // Set column headers with translations
                    dataGridView.Columns[0].HeaderText = "#";
                    dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                    dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                    dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);
                    #endregion
                }
                catch
                {
                    // Handle any errors during table creation
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Handle exceptions
            }
            // Set after the action completes, including after an exception.
            DisableButton = ButtonDisable.PUtoComputer; // Done this to lock the button
            // Restores the buttons 500 ms later through timer1_Tick.
            timer1.Enabled = true;
        }


        /// <summary>
        /// Routes to the file or the device variant of the design update, depending on the mode
        /// chosen at construction.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            if(useDaveBickford2024)
            {
                PUtoComputerDaveBigford2024();
            }
            else
            {
                PUtoComputer();
            }
        }


        /// <summary>
        /// Writes the rows back to the device. It stops with a message if no device answers, if the
        /// serial differs from the one read at open, if the resolved path differs from usedPath, or
        /// if the detonator count changed. Skipped rows have their PU converted by the reader's
        /// skipDetonator, a confirmation dialog is shown, the path's hull centre gives a latitude
        /// for the band letter, and the bounding box goes with the delays to WriteBlastPlanToTag.
        /// </summary>
        private void UpdatePU() //PC Version
        {
            try
            {
                // Disable buttons to prevent multiple clicks
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;

                #region PU Validation
                // Read current PU serial number
                int tagID = rfid.ReadPU_Serial();

                // Validate PU is detected
                if (tagID == -1)
                {
                    // Early returns leave the form open; the finally block still starts timer1 to
                    // restore the buttons.
                    MessageBox.Show("No PU detected.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validate PU is the same as the one we compared
                if (tagID != originalTagPU)
                {
                    // Guards against a different device being presented after the comparison was
                    // built.
                    MessageBox.Show("The PU is different from the previously.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region Path Validation
                // The path is resolved the same way as at open so that the comparison below with
                // usedPath holds up.
                string pathDevice = "";

                // Determine current path on device
                if (rfid.getPath() == "\0")
                {
                    // Use stored path if available
                    if (availablePath != "")
                    {
                        pathDevice = availablePath;
                    }
                    else
                    {
                        // Check if there is only one path config
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                        {
                            pathDevice = "A"; // Set default value
                        }
                        else
                        {
                            // Let user select the path
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathDevice = availablePath;
                        }
                    }
                }
                else
                {
                    // Use path from device
                    pathDevice = rfid.getPath();
                }

                // Validate that the path on the PU matches the path we compared
                if (usedPath != pathDevice)
                {
                    // A device now reporting another path, or a different pick in the dialog,
                    // stops the write.
                    MessageBox.Show("The path is different.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                // Validate number of detonators hasn't changed
                if (originalNumberDets != (rfid.getPath() == "\0" ? rfid.GetProgDetonators().Count() : rfid.getAutoDets()) + rfid.getAddedDets())
                {
                    // The count uses the same formula as originalNumberDets, so any device change
                    // in list sizes blocks the write.
                    MessageBox.Show("The number of detonators is different.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region Progress Bar Setup
                // Show progress bar
                progressBar1.Value = 10;
                // The bar is hidden by the designer and only appears once all checks have passed.
                progressBar1.Visible = true;
                #endregion

                #region Path Selection
                // The label is resolved a third time; availablePath or a single design label keeps
                // the dialog from reappearing.
                string pathPU = "";

                if (rfid.getPath() == "\0")
                {
                    // Use stored path if available
                    if (availablePath != "")
                    {
                        pathPU = availablePath;
                    }
                    else
                    {
                        // Check if there is only one path
                        if (Main.EditPath.Connections.OrderBy(x => x.PathLabel).Select(x => x.PathLabel).Distinct().ToList().Count == 1)
                        {
                            pathPU = "A"; // Set default value
                        }
                        else
                        {
                            // Let user select the path
                            CompareElectronicSelectPath cesp = new CompareElectronicSelectPath(this, Main);
                            cesp.ShowDialog(this);
                            pathPU = availablePath;
                        }
                    }
                }
                else
                {
                    // Use path from device
                    pathPU = rfid.getPath();
                }
                #endregion

                // Update progress bar
                progressBar1.Value = 20;

                #region Process Skip Detonators
                // Process detonators marked for skipping                
                for (int i = 0; i < this.compareDetonatorsAux.Count; i++)
                {                    
                    // Update progress bar
                    progressBar1.Value = 20 + 50 * i / this.compareDetonatorsAux.Count;

                    // The bar above moves from 20 toward 70 with integer arithmetic: 10 rows at i
                    // = 5 give 20 + 250 / 10 = 45.
                    if (this.compareDetonatorsAux[i].skip)
                    {           
                        // A skipped row's PU is replaced by the value skipDetonator returns for
                        // it; the skip flag itself is unchanged.
                        this.compareDetonatorsAux[i].PU = rfid.skipDetonator(this.compareDetonatorsAux[i].PU);
                    }
                }
                #endregion             

                // Update progress bar
                progressBar1.Value = 70;
                // The confirmation dialog receives this form and is shown modally on top before
                // the write goes ahead.
                CompareElectronicDataConfirm cedc = new CompareElectronicDataConfirm(this) { TopMost = true };
                cedc.ShowDialog(this);

                #region Path Connection and Coordinates Setup
                // Collect all points from the selected path for UTM conversion
                List<Vector3> points = new List<Vector3>();
                // Unique connection end positions, reduced to their convex hull, give the centre
                // used for the latitude; Distinct drops only exactly equal positions.
                List<connectionPath> connectionPaths = Main.EditPath.Connections.Where(x => x.PathLabel == pathPU).ToList();
                for (int i = 0; i < connectionPaths.Count(); i++)
                {
                    points.Add(connectionPaths[i].b1.Position);
                    points.Add(connectionPaths[i].b2.Position);
                }

                points = points.Distinct().ToList();
                points = ConvexHull.getPoly(points);
                Vector3 center = Mathes.getCenterOfPoints(points);

                // Convert from local coordinates to UTM
                ConvertBetweenUTMandLatLong newUTM = new ConvertBetweenUTMandLatLong
                {
                    X = (center.X) + Main.getConfiguration().getInitialCoordinates()[0],
                    Y = (center.Y) + Main.getConfiguration().getInitialCoordinates()[1],
                    Zone = zone,
                    Hemi = (ConvertBetweenUTMandLatLong.Hemisphere)(this.north ? 0 : 1)
                };
                // X and Y are local coordinates shifted by the configured initial coordinates; the
                // hemisphere is 0 for north and 1 for south.
                newUTM.ToLatLon();

                // Add latitude
                double lat = newUTM.Latitude;

                // Convert boundary points to UTM
                double minX = points.Min(x => x.X) + Main.getConfiguration().getInitialCoordinates()[0];
                // The bounding box uses the same shift and is truncated by the int casts below, so
                // 512.9 is stored as 512.
                double maxX = points.Max(x => x.X) + Main.getConfiguration().getInitialCoordinates()[0];
                double minY = points.Min(x => x.Y) + Main.getConfiguration().getInitialCoordinates()[1];
                double maxY = points.Max(x => x.Y) + Main.getConfiguration().getInitialCoordinates()[1];

                // Corner order is upper left, upper right, lower right, lower left.
                pointsUtm = new List<utm>();
                pointsUtm.Add(new utm((int)(minX), (int)(maxY))); // Upper left
                pointsUtm.Add(new utm((int)(maxX), (int)(maxY))); // Upper right
                pointsUtm.Add(new utm((int)(maxX), (int)(minY))); // Lower right
                pointsUtm.Add(new utm((int)(minX), (int)(minY))); // Lower left
                #endregion

                #region Write Data to PU
                // Write blast plan to the PU tag
                bool toReturn = rfid.WriteBlastPlanToTag(true, pathPU, "", this.compareDetonatorsAux.Where(x => !x.isAdded).Select(x => x.PU).ToArray(),
                    ((this.compareDetonatorsAux.Where(x => x.isAdded).Select(x => x.PU).ToArray()).ToArray()),
                                       getLetter(lat), zone, pointsUtm.ToArray());

                // Show result message
                if (toReturn)
                {
                    // Non-added rows form the main delay array and added rows the second one. D4
                    // pads the serial, so 37 prints as 0037.
                    MessageBox.Show(Translation.getTranslation("The PATH", Main) + " " + pathPU + " " + Translation.getTranslation("was updated successfully to the PU", Main) + " " + tagID.ToString("D4") + ".", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Translation.getTranslation("The PATH", Main) + " " + pathPU + " " + Translation.getTranslation("was not successfully updated to PU", Main) + " " + tagID.ToString("D4") + "!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion

                // Complete progress and close form
                progressBar1.Value = 100;
                // Close is reached only when the whole sequence completes; any exception leaves
                // the form open with buttons restored by timer1.
                Close();
            }
            catch
            {
                // Handle any unexpected errors
            }
            finally
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Exports a file in file mode; otherwise writes to the device.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if(useDaveBickford2024)
            {
                ExportTeldaRia2024();
            }
            else
            {
                UpdatePU();
            }
        }

        /// <summary>
        /// Writes the rows to UPDATED_BP.XML in the chosen folder, replacing any file of that name.
        /// Header fields are copied from readPU, and rows are split by isAdded. programmed is true
        /// whenever DetID is non-null, and rank carries Order, so added rows get -1. Failures are
        /// shown with the exception message.
        /// </summary>
        private void ExportTeldaRia2024()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string PathToSaveFile = Path.Combine(dialog.SelectedPath, "UPDATED_BP.XML");


                    List<TellaRio.PU> plans = new List<TellaRio.PU>();
                    TellaRio.PU toWrite = new TellaRio.PU()
                    {
                        serial = readPU.serial,
                        path = readPU.path,
                        displayName = readPU.displayName,
                        fullName = readPU.fullName,
                        groupId = readPU.groupId,
                        detonators = compareDetonatorsAux.Where(x => x.isAdded == false).Select(dt => new TellaRio.Detonator()
                        {
                            delay = dt.PU,
                            detId = dt.DetID,
                            programmed = dt.DetID != null,
                            rank = dt.Order,
                            skiped = dt.skip,
                        }).ToList(),

                        added = compareDetonatorsAux.Where(x => x.isAdded == true).Select(dt => new TellaRio.Detonator()
                        {
                            delay = dt.PU,
                            detId = dt.DetID,
                            programmed = dt.DetID != null,
                            rank = dt.Order,
                            skiped = dt.skip,
                        }).ToList()

                    };
                    plans.Add(toWrite);


                    string output = BPU.writeBlastPlan(plans);

                    File.WriteAllText(PathToSaveFile, output);

                    MessageBox.Show(Translation.getTranslation("File saved successfully!", Main), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error saving file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        /// <summary>
        /// Maps a latitude to the UTM latitude band letter in 8-degree steps: 40.3 gives
        /// floor(5.04) = 5 and "T"; -33.9 gives floor(4.24) = 4 and "H". Latitudes of 80 or more in
        /// either direction reach index 10 and return the empty string.
        /// </summary>
        private string getLetter(double lat)
        {

            if (lat >= 0)
            {
                int resto = (int)Math.Floor(lat / 8);

                switch (resto)
                {
                    case 0: return "N";
                    case 1: return "P";
                    case 2: return "Q";
                    case 3: return "R";
                    case 4: return "S";
                    case 5: return "T";
                    case 6: return "U";
                    case 7: return "V";
                    case 8: return "W";
                    case 9: return "X";
                }
            }
            else
            {
                int resto = (int)Math.Floor(-lat / 8);
                switch (resto)
                {
                    case 0: return "M";
                    case 1: return "L";
                    case 2: return "K";
                    case 3: return "J";
                    case 4: return "H";
                    case 5: return "G";
                    case 6: return "F";
                    case 7: return "E";
                    case 8: return "D";
                    case 9: return "C";
                }
            }
            return "";
        }

        /// <summary>
        /// Ticks every second. In device mode it disables button2 while no device answers;
        /// otherwise it enables button2 only when detonatorsMatch is true. Because it repeats, it
        /// overrides button2 states set elsewhere, except when the counts mismatched.
        /// </summary>
        private void timerCheckTag_Tick_1(object sender, EventArgs e)
        {
            try
            {
                if (rfid.ReadPU_Serial() == -1 && !useDaveBickford2024)
                {
                    button2.Enabled = false;
                }
                else if(detonatorsMatch)
                {
                    button2.Enabled = true;
                }                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Grows the form one pixel at a time until ChildReallyVisible reports button1 visible,
        /// then adds one button height as margin, and only when growth was needed.
        /// </summary>
        private void CompareElectronicData_Load(object sender, EventArgs e)
        {
            bool toReducing = false;
            while (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.ChildReallyVisible(button1, this))
            {
                toReducing = true;
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
            }

            if(toReducing)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + this.button1.Size.Height);
            }

            timerCheckTag.Enabled = true;            
        }

        /// <summary>
        /// Runs on every repaint and colours the programmed text red where it differs, as a string,
        /// from the intended delay. For example "SKIP" or "-" against "250" is marked, and so is
        /// "240" against "250".
        /// </summary>
        private void dataGridView_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView[2, i].Value.ToString() != dataGridView[1, i].Value.ToString())
                {
                    dataGridView[2, i].Style.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Stops device polling once the form closes.
        /// </summary>
        private void CompareElectronicData_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerCheckTag.Enabled = false;
        }

        private void dataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
                       
        }

        /// <summary>
        /// Opens the single-row editor for a data row. The dialog receives whether the row shows
        /// SKIP, the current delay (the stored PU for SKIP rows, the parsed number for numeric
        /// text, 0 for "-"), the order label and the detonator ID. After an edit, a skip choice
        /// sets the flag and shows SKIP but keeps PU; a delay choice clears skip and writes the
        /// delay to both lists and to the cell.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowSelected = e.RowIndex;                

                // Header double-clicks arrive with RowIndex -1 and are ignored.
                if (rowSelected >= 0)
                {
                    // Rows skipped in the source cannot be changed; rows the user marked as skip
                    // can still be edited.
                    if(originalSkip.Any(x => x == rowSelected))
                    {
                        MessageBox.Show("Detonator is skipped.\nDelay cannot be set or changed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    edited = false;
                    editDelay = 0;
                    editSkiped = false;
                    CompareElectronicDataAux cedcda = new CompareElectronicDataAux(this, dataGridView[2, rowSelected].Value.ToString() == "SKIP" ? 
                        true : false,  dataGridView[2, rowSelected].Value.ToString() == "SKIP" ? this.compareDetonatorsAux[rowSelected].PU : 
                        dataGridView[2, rowSelected].Value.ToString() != "-" && dataGridView[2, rowSelected].Value.ToString() != "SKIP" ? 
                        Convert.ToInt32(dataGridView[2, rowSelected].Value.ToString()) : 0, this.compareDetonatorsAuxShow[rowSelected].Order, 
                        this.compareDetonatorsAux[rowSelected].DetID);
                    cedcda.ShowDialog(this);
                    if (edited)
                    {
                        if(editSkiped)
                        {
                            this.compareDetonatorsAux[rowSelected].skip = true;
                            dataGridView[2, rowSelected].Value = "SKIP";
                            this.compareDetonatorsAuxShow[rowSelected].Programmed_Delay = "SKIP";
                        }
                        else
                        {
                            this.compareDetonatorsAux[rowSelected].skip = false;
                            dataGridView[2, rowSelected].Value = editDelay.ToString();
                            this.compareDetonatorsAuxShow[rowSelected].Programmed_Delay = editDelay.ToString();
                            this.compareDetonatorsAux[rowSelected].PU = editDelay;
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Intended to Programmed: copies the intended text over the programmed text for every
        /// non-skipped row and sets PU when the text parses. A row showing "-" then shows "-" but
        /// keeps its old PU. Rebinding through null makes the grid reread the list, which raises no
        /// change events of its own.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                // Disable buttons to prevent multiple clicks
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;

                for (int i = 0; i < this.compareDetonatorsAuxShow.Count; i++)
                {
                    if (!this.compareDetonatorsAux[i].skip)
                    {
                        this.compareDetonatorsAuxShow[i].Programmed_Delay = this.compareDetonatorsAuxShow[i].Intended_Delay;
                        if (int.TryParse(this.compareDetonatorsAuxShow[i].Intended_Delay, out var result))
                        {
                            this.compareDetonatorsAux[i].PU = result;
                        }
                    }
                }

                // Reset the data bindings
                dataGridView.DataSource = null;  // Clear the current data source
                dataGridView.DataSource = this.compareDetonatorsAuxShow;  // Re-assign the data source

                dataGridView.Columns[0].ReadOnly = true;
                dataGridView.Columns[1].ReadOnly = true;
                dataGridView.Columns[2].ReadOnly = true;
                dataGridView.Columns[3].ReadOnly = true;

                dataGridView.Columns[0].HeaderText = "#";
                dataGridView.Columns[1].HeaderText = Class.General_Class.Translation.getTranslation("Intended Delay", Main);
                dataGridView.Columns[2].HeaderText = Class.General_Class.Translation.getTranslation("Programmed Delay", Main);
                dataGridView.Columns[3].HeaderText = Class.General_Class.Translation.getTranslation("Detonator ID", Main);
            }
            catch
            {
            }
            timer1.Enabled = true;

            if(useDaveBickford2024)
            {
                 // In file mode the lock state moves to ItentedToProgrammed after this action.
                 DisableButton = ButtonDisable.ItentedToProgrammed; // Done this to lock the button                
            }
        }

        /// <summary>
        /// One-shot timer: 500 ms after an action it re-enables all four buttons and then turns
        /// itself off.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Restore button enabled states            
            button1.Enabled = true;           
            button2.Enabled = true;
            button3.Enabled = true;
            button4.Enabled = true;
            timer1.Enabled = false;
        }
    }
}
