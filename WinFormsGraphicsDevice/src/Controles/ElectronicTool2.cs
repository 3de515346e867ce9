/*
 * Lets the user link boreholes into chains of timed connections, then writes electronic-detonator
 * firing times into those holes. Links are collected in listAuxDragFlow in three ways: by dragging
 * across holes (moveMouse), by selecting two holes one after the other (mouseClick), or removed
 * per hole (tryDeleteTime). Each link stores the delay from the inter-hole or inter-row input as
 * it was when the link was made. The add path keeps at most one incoming link per hole and refuses
 * links that would close a loop, so links hang from root holes that carry the start time. Apply
 * walks down from each root, adding delays along the chain, and closing the form hands the list
 * back to Main.
 */
namespace WinFormsGraphicsDevice.Controles
{
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice.Class.Database;
    using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
    using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
    using WinFormsGraphicsDevice.Class.General_Class;
    using WinFormsGraphicsDevice.Controles.ImportAndExport;
    using Keys = Microsoft.Xna.Framework.Input.Keys;
    using Point = System.Drawing.Point;

    public class ElectronicTool2 : Form
    {
        private Main Main;
        private IContainer components = null;
        /// <summary>
        /// Directed links between holes, keyed by GlobalId in from and to. Each add first removes
        /// any link with the same target, so a hole has at most one incoming link from this form.
        /// </summary>
        private List<auxDragFlow> listAuxDragFlow = new List<auxDragFlow>();
        /// <summary>
        /// Hole where the current drag chain continues. An empty string means nothing is selected,
        /// and the next hovered hole starts a new chain.
        /// </summary>
        private string selectedGlobalId = "";
        private Vector3 selectedPosition;

        private Button buttonCancelate;
        private IntegerInput interHoles;
        private IntegerInput interRows;
        private IntegerInput firstTime;
        private Label label1;
        private Label label3;
        private Label label4;
        private ButtonX buttonX1;
        private ButtonX buttonApply;
        private Label label2;
        private Label label5;
        private ButtonX buttonX2;
        /// <summary>
        /// First and second hole of a two-click link, filled by mouseClick from the terrain's
        /// Selected flags.
        /// </summary>
        private Borehole b1Click;
        private Borehole b2Click;
        /// <summary>
        /// Set by updatePosition once stored link positions match the current terrain. It stays
        /// false if that refresh throws.
        /// </summary>
        public bool canDraw = false;

        public List<auxDragFlow> ListAuxDragFlow { get => listAuxDragFlow; set => listAuxDragFlow = value; }
        public string SelectedGlobalId { get => selectedGlobalId; set => selectedGlobalId = value; }
        public Vector3 SelectedPosition { get => selectedPosition; set => selectedPosition = value; }
        public Borehole B1Click { get => b1Click; set => b1Click = value; }
        public Borehole B2Click { get => b2Click; set => b2Click = value; }

        public ElectronicTool2(Main Main)
        {
            this.Main = Main;
            // Clears every selection before the form opens, so mouseClick's "exactly one selected"
            // test counts only holes picked while this tool is active.
            for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
            {
                Main.getTerrain().BoreholesList[i].Selected = false;
            }
            InitializeComponent();
        }

        private void ElectronicTool2_Load(object sender, EventArgs e)
        {
            try
            {
                // The list may have been assigned through ListAuxDragFlow before the form is
                // shown. updatePosition either refreshes it or drops it entirely if it names holes
                // that no longer exist.
                updatePosition();
                updateNonConnected();
            }
            catch { }
        }

        public void mouseClick(Point e)
        {
            try
            {
                // One selected hole becomes the link source. Any later call with two or more
                // selected links b1Click to the first selected hole that differs from it. If
                // b1Click was never set, the lookup throws and the catch silently skips the click.
                if (Main.getTerrain().BoreholesList.Where(x => x.Selected == true).Count() == 1)
                {
                    b1Click = Main.getTerrain().BoreholesList.Where(x => x.Selected == true).First();
                }
                else if (Main.getTerrain().BoreholesList.Where(x => x.Selected == true).Count() > 1)
                {
                    b2Click = Main.getTerrain().BoreholesList.Where(x => x.Selected == true && x.GlobalId != b1Click.GlobalId).First();
                    updateByClick();
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds a link from b1Click to b2Click using the same rules as moveMouse, but always ends
        /// with no selection. Each link therefore needs two fresh clicks.
        /// </summary>
        private void updateByClick()
        {
            try
            {
                SelectedGlobalId = b1Click.GlobalId;
                SelectedPosition = b1Click.Position;
                var hole1 = b1Click;
                var hole2 = b2Click;
                
                auxDragFlow a = new auxDragFlow()
                {
                    detTime = -1,
                    from = selectedGlobalId,
                    fromPosition = hole1.Position,
                    interval = hole1.LineNumber == hole2.LineNumber ? interHoles.Value : interRows.Value,
                    starterTime = firstTime.Value,
                    to = hole2.GlobalId,
                    toPosition = hole2.Position,
                    holeRadio = hole1.Diameter / 2,
                    isInterRow = hole1.LineNumber != hole2.LineNumber,
                };

                //ver se é raiz
                if (isRoots(SelectedGlobalId))
                {
                    a.isInitial = true;
                    if (listAuxDragFlow.Any(x => x.from == a.from && x.isInitial))
                    {
                        var alterar = listAuxDragFlow.Where(x => x.from == a.from && x.isInitial).ToList();
                        for (int i = 0; i < alterar.Count; i++)
                        {
                            alterar[i].isInitial = false;
                        }
                    }
                }
                else
                {
                    a.isInitial = false;
                }

                // Once a.to gains a parent, its outgoing links no longer start a chain. Any
                // earlier link into a.to is replaced, keeping one parent per hole.
                if (!isCircular(a, ""))
                {
                    if (listAuxDragFlow.Any(x => x.from == a.to))
                    {
                        var alterar = listAuxDragFlow.Where(x => x.from == a.to).ToList();
                        for (int i = 0; i < alterar.Count; i++)
                        {
                            alterar[i].isInitial = false;
                        }
                    }
                    listAuxDragFlow = listAuxDragFlow.Where(x => x.to != a.to).ToList();
                    listAuxDragFlow.Add(a);
                    SelectedGlobalId = hole2.GlobalId;
                    SelectedPosition = hole2.Position;
                }
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].Selected = false;
                }
                updateNonConnected();

                // Both the selection id and the terrain flags are reset, so the next click is
                // treated as a new first hole.
                SelectedGlobalId = "";
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].Selected = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Extends the drag chain to the first hole under the cursor. While Shift is held nothing
        /// is linked, which lets the pointer move without creating links.
        /// </summary>
        public void moveMouse(Point e)
        {
            try
            {
                if (Main.getXNA().getKeyboardState().IsKeyDown(Keys.LeftShift) || Main.getXNA().getKeyboardState().IsKeyDown(Keys.RightShift))
                {
                    return;
                }

                // Only holes from the mouse's spatial cell are tested, not the whole terrain.
                var holes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(Main.getXNA().MouseEvents.MouseActualPositionV3);

                for (int i = 0; i < holes.Count; i++)
                {
                    if (holes[i].verifyIntersection(e))
                    {
                        Borehole hole1 = holes[i];
                        if (SelectedGlobalId == "")
                        {
                            SelectedGlobalId = hole1.GlobalId;
                            SelectedPosition = hole1.Position;
                            break;
                        }

                        if (SelectedGlobalId == hole1.GlobalId)
                        {
                            break;
                        }

                        // The source hole is looked up in Main.VisibleHoles. If the selected hole
                        // is not in that list, First throws and the move is ignored.
                        var hole2 = Main.VisibleHoles.First(x => x.GlobalId == selectedGlobalId);

                        auxDragFlow a = new auxDragFlow()
                        {
                            detTime = -1,
                            from = selectedGlobalId,
                            fromPosition = hole2.Position,
                            interval = hole2.LineNumber == hole1.LineNumber ? interHoles.Value : interRows.Value,
                            starterTime = firstTime.Value,
                            to = hole1.GlobalId,
                            toPosition = hole1.Position,
                            holeRadio = hole2.Diameter / 2,
                            isInterRow = hole2.LineNumber != hole1.LineNumber,
                        };

                        //ver se é raiz
                        if (isRoots(SelectedGlobalId))
                        {
                            a.isInitial = true;
                            if (listAuxDragFlow.Any(x => x.from == a.from && x.isInitial))
                            {
                                var alterar = listAuxDragFlow.Where(x => x.from == a.from && x.isInitial).ToList();
                                for (int j = 0; j < alterar.Count; j++)
                                {
                                    alterar[j].isInitial = false;
                                }
                            }
                        }
                        else
                        {
                            a.isInitial = false;
                        }

                        // After a successful link the hovered hole becomes the new source, so
                        // dragging A→B→C creates A→B and B→C. A rejected (circular) link leaves
                        // the selection where it was.
                        if (!isCircular(a, ""))
                        {
                            if (listAuxDragFlow.Any(x => x.from == a.to))
                            {
                                var alterar = listAuxDragFlow.Where(x => x.from == a.to).ToList();
                                for (int j = 0; j < alterar.Count; j++)
                                {
                                    alterar[j].isInitial = false;
                                }
                            }
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.to != a.to).ToList();
                            listAuxDragFlow.Add(a);
                            SelectedGlobalId = hole1.GlobalId;
                            SelectedPosition = hole1.Position;
                        }

                        for (int j = 0; j < Main.getTerrain().BoreholesList.Count; j++)
                        {
                            Main.getTerrain().BoreholesList[j].Selected = false;
                        }
                        break;
                    }
                }
                updateNonConnected();
            }
            catch { }
        }

        /// <summary>
        /// For each hole under the point, removes all its outgoing links if it has any. Otherwise
        /// it removes its incoming link. Chain-start flags are then recomputed.
        /// </summary>
        public void tryDeleteTime(Point e)
        {
            try
            {
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].verifyIntersection(e))
                    {
                        Borehole hole1 = Main.getTerrain().BoreholesList[i];
                        if (listAuxDragFlow.Any(x => x.from == hole1.GlobalId))
                        {
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.from != hole1.GlobalId).ToList();
                        }
                        else
                        {
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.to != hole1.GlobalId).ToList();
                        }
                        setInitial();
                    }
                }
                updateNonConnected();
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds isInitial from the current links: a link is initial when nothing leads into its
        /// source. A link that has just become a start takes the current firstTime value, while
        /// existing starts keep their stored starterTime.
        /// </summary>
        private void setInitial()
        {
            try
            {
                for (int i = 0; i < ListAuxDragFlow.Count; i++)
                {
                    var a = ListAuxDragFlow[i];
                    if (!ListAuxDragFlow.Any(x => x.to == a.from))
                    {
                        if (!a.isInitial)
                        {
                            a.starterTime = firstTime.Value;
                        }
                        a.isInitial = true;
                    }
                    else
                    {
                        a.isInitial = false;
                    }
                }
            }
            catch { }
        }

        public void updatePosition()
        {
            try
            {
                // If any link names a hole missing from the terrain, the whole list is discarded
                // rather than only the stale links. Otherwise positions and radius are refreshed
                // from the live holes.
                if (listAuxDragFlow.Any(x => !Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.from) || !Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.to)))
                {
                    listAuxDragFlow = new List<auxDragFlow>();
                }
                else
                {
                    for (int i = 0; i < listAuxDragFlow.Count; i++)
                    {
                        var a = listAuxDragFlow[i];
                        a.fromPosition = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.from).Position;
                        a.toPosition = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.to).Position;
                        a.holeRadio = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.from).Diameter / 2;
                    }
                }
                canDraw = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A hole is a root when no link ends at it; an empty list makes every hole a root. An
        /// exception counts as not a root.
        /// </summary>
        private bool isRoots(string gId)
        {
            try
            {
                if (listAuxDragFlow.Count == 0)
                {
                    return true;
                }

                if (listAuxDragFlow.Any(x => x.to == gId))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Walks backwards from a.from through parent links, looking for gId (defaulting to a.to).
        /// Example: with links A→B and B→C, a new C→A sets gId=A. The parent of C is B→C (B≠A), and
        /// the parent of B is A→B, whose from equals A, so the call returns true. Only the first
        /// parent is followed, which matches the one-parent rule kept on add. Any exception returns
        /// true, which blocks the link.
        /// </summary>
        private bool isCircular(auxDragFlow a, string gId)
        {
            try
            {
                if (gId == "")
                {
                    gId = a.to;
                }

                if (listAuxDragFlow.Count == 0)
                {
                    return false;
                }

                if (listAuxDragFlow.Any(x => x.to == a.from))
                {
                    var fordward = listAuxDragFlow.Where(x => x.to == a.from).ToList();
                    for (int i = 0; i < fordward.Count; i++)
                    {
                        var find = fordward[i];
                        if (find.from == gId)
                        {
                            return true;
                        }
                        else
                        {
                            return isCircular(find, gId);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return true;
            }
            return true;
        }

        private void updateNonConnected()
        {
            // Shows how many terrain holes appear in no link, as either source or target.
            label2.Text = $"{Main.getTerrain().BoreholesList.Where(x => !listAuxDragFlow.Any(p => x.GlobalId == p.from || x.GlobalId == p.to)).ToList().Count:0}";
        }

        private void ElectronicTool2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hands the edited links to Main and returns the terrain to free camera mode. Closing
            // through the Close button also comes here.
            Main.ListAuxDragFlow2 = listAuxDragFlow;
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            listAuxDragFlow = new List<auxDragFlow>();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves an undo state before any hole is changed. If the lookup of the selected
                // electronic detonator by name finds none, First throws and no times are written,
                // although the undo state has already been saved.
                Main.UndoRedoClass.save();
                // Roots are links whose source has no incoming link. Each root hole is set to its
                // link's starterTime, and times then spread down the chain.
                var roots = listAuxDragFlow.Where(x => !listAuxDragFlow.Any(p => p.to == x.from)).ToList();
                var det = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).First(x => x.Name == Main.getSelectedElectronicDetonator());

                for (int i = 0; i < roots.Count; i++)
                {
                    var a = roots[i];
                    var hole = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.from);
                    hole.DetonatingTime = a.starterTime;
                    SetDetonatorIfNeeded(hole, det, hole.DetonatingTime);
                    hole.InholeDetonator.TimeInhole = hole.DetonatingTime;
                    a.timeFrom = (int)Math.Round(hole.DetonatingTime, 0);
                    addTime(a, 0, det);
                }

                Main.updateDecksAndExtraDetonators(true);
            }
            catch { }
        }

        /// <summary>
        /// Gives the hole a copy of det only if it has no detonator or a non-electronic one. An
        /// existing electronic detonator is kept, and only its timing is set by the callers.
        /// </summary>
        private void SetDetonatorIfNeeded(Borehole hole, Detonator det, double timing)
        {
            if (hole.InholeDetonator == null)
            {
                hole.InholeDetonator = det.getCopy();
                hole.InholeDetonator.TimeInhole = timing;
                hole.DetonatingTime = timing;
            }
            else if (hole.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
            {
                hole.InholeDetonator = det.getCopy();
                hole.InholeDetonator.TimeInhole = timing;
                hole.DetonatingTime = timing;
            }
        }

        /// <summary>
        /// Sets the target hole's time to the parent's time plus the link interval, then recurses
        /// into every link leaving that target. For example, a start of 0 followed by two
        /// inter-hole links of 15 and an inter-row link of 25 gives 0, 15, 30, 55. The times
        /// counter stops the descent beyond 10000 levels. An exception ends only the current
        /// branch.
        /// </summary>
        private void addTime(auxDragFlow a, int times, Detonator det)
        {
            try
            {
                if (times > 10000)
                {
                    return;
                }

                var hole = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.to);
                var parentHole = Main.getTerrain().BoreholesList.First(x => x.GlobalId == a.from);

                hole.DetonatingTime = parentHole.DetonatingTime + a.interval;
                SetDetonatorIfNeeded(hole, det, hole.DetonatingTime);
                hole.InholeDetonator.TimeInhole = hole.DetonatingTime;
                // The rounded times kept on the link (timeFrom, timeTo) are what the link holds
                // for later use, while the hole itself keeps the unrounded value.
                a.timeTo = (int)Math.Round(hole.DetonatingTime, 0);

                var require = listAuxDragFlow.Where(x => x.from == a.to).ToList();
                for (int i = 0; i < require.Count; i++)
                {
                    addTime(require[i], times + 1, det);
                }
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // The Close button is also the form's CancelButton, so Escape takes this path too.
            // Either way, FormClosed passes the list back.
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser msg = new InstructionsUseLaser(11);
            msg.ShowDialog(this);
        }

        /// <summary>
        /// Releases designer-created components when disposing, then lets the base Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. interRows defaults to 25 and interHoles to 15, both limited to
        /// -10000..10000. firstTime is limited to 0..10000, and empty input is disabled on all
        /// three.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicTool2));
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.interHoles = new DevComponents.Editors.IntegerInput();
            this.interRows = new DevComponents.Editors.IntegerInput();
            this.firstTime = new DevComponents.Editors.IntegerInput();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonApply = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.interHoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstTime)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(163, 268);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 4;
            this.buttonCancelate.Text = "Close";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // interHoles
            // 
            this.interHoles.AllowEmptyState = false;
            this.interHoles.BackgroundStyle.Class = "DateTimeInputBackground";
            this.interHoles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.interHoles.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.interHoles.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.interHoles.Location = new System.Drawing.Point(198, 83);
            this.interHoles.Margin = new System.Windows.Forms.Padding(6);
            this.interHoles.MaxValue = 10000;
            this.interHoles.MinValue = -10000;
            this.interHoles.Name = "interHoles";
            this.interHoles.ShowUpDown = true;
            this.interHoles.Size = new System.Drawing.Size(121, 29);
            this.interHoles.TabIndex = 70;
            this.interHoles.Value = 15;
            // 
            // interRows
            // 
            this.interRows.AllowEmptyState = false;
            this.interRows.BackgroundStyle.Class = "DateTimeInputBackground";
            this.interRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.interRows.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.interRows.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.interRows.Location = new System.Drawing.Point(198, 35);
            this.interRows.Margin = new System.Windows.Forms.Padding(6);
            this.interRows.MaxValue = 10000;
            this.interRows.MinValue = -10000;
            this.interRows.Name = "interRows";
            this.interRows.ShowUpDown = true;
            this.interRows.Size = new System.Drawing.Size(121, 29);
            this.interRows.TabIndex = 72;
            this.interRows.Value = 25;
            // 
            // firstTime
            // 
            this.firstTime.AllowEmptyState = false;
            this.firstTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.firstTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.firstTime.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.firstTime.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.firstTime.Location = new System.Drawing.Point(198, 131);
            this.firstTime.Margin = new System.Windows.Forms.Padding(6);
            this.firstTime.MaxValue = 10000;
            this.firstTime.MinValue = 0;
            this.firstTime.Name = "firstTime";
            this.firstTime.ShowUpDown = true;
            this.firstTime.Size = new System.Drawing.Size(121, 29);
            this.firstTime.TabIndex = 74;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 131);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 25);
            this.label1.TabIndex = 77;
            this.label1.Text = "First Time (ms):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 33);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 25);
            this.label3.TabIndex = 77;
            this.label3.Text = "Inter Rows (ms):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 82);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(156, 25);
            this.label4.TabIndex = 77;
            this.label4.Text = "Inter Holes (ms):";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX1.Location = new System.Drawing.Point(271, 184);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(48, 52);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX1.Symbol = "\uF00D";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX1.TabIndex = 94;
            this.buttonX1.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX1.Tooltip = "Clear all";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonApply.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonApply.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonApply.Location = new System.Drawing.Point(211, 184);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(6);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(48, 52);
            this.buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonApply.Symbol = "\uF058";
            this.buttonApply.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonApply.TabIndex = 95;
            this.buttonApply.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonApply.Tooltip = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.14286F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(35, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 39);
            this.label2.TabIndex = 96;
            this.label2.Text = "123";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 25);
            this.label5.TabIndex = 97;
            this.label5.Text = "Non connected:";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX2.Location = new System.Drawing.Point(15, 274);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(39, 42);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX2.Symbol = "\uF059";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSize = 10F;
            this.buttonX2.TabIndex = 98;
            this.buttonX2.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX2.Tooltip = "Help";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // ElectronicTool2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(354, 331);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.firstTime);
            this.Controls.Add(this.interRows);
            this.Controls.Add(this.interHoles);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ElectronicTool2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ElectronicTool2_FormClosed);
            this.Load += new System.EventHandler(this.ElectronicTool2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.interHoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
