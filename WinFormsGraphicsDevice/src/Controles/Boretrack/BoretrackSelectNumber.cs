/*
 * Lets the user match numbered boretracks to boreholes drawn on a scaled plan, then hands the
 * pairs back to the caller. The constructor stores the caller's number list and result list and
 * takes the terrain's boreholes. It then calls mount, which draws one small round button per hole
 * at its scaled position and a tray of larger boretrack buttons along the top, pairing at once any
 * boretrack whose number equals a hole number. Dragging a boretrack (mouse down, move, up) drops
 * it on the nearest hole within reach and records the pair in holeAndBoretrackList; mouse wheel
 * zoom, panel dragging and resizing each call mount again, which rebuilds positions from that
 * list. Ok appends every pair to the caller's result list as [hole, boretrack] and closes, while
 * Cancel closes without adding anything.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public partial class BoretrackSelectNumber : Form
    {
        /// <summary>
        /// One pairing of a hole number with a boretrack number; mount and the mouse handlers find
        /// the matching buttons by comparing these numbers with each button's Text or Name.
        /// </summary>
        public struct holeAndBoretrack
        {
            public int holeNumber { get; set; }
            public int boretrackNumber { get; set; }
        }

        private Main Main;
        private List<Borehole> holes = new List<Borehole>();
        /// <summary>
        /// Numbers to show as draggable buttons, one button per entry; an entry equal to some hole
        /// number starts already paired.
        /// </summary>
        private List<int> boretrackNumber = new List<int>();

        /// <summary>
        /// The current pairings, the only source mount uses to snap buttons onto holes;
        /// Button_MouseUp keeps at most one entry per boretrack and per hole, while checkButtons
        /// appends without that check.
        /// </summary>
        private List<holeAndBoretrack> holeAndBoretrackList = new List<holeAndBoretrack>();

        /// <summary>
        /// Filled by the first build in mount and searched on every later call, so existing buttons
        /// are moved instead of recreated.
        /// </summary>
        private List<ButtonX> allholesbuttons = new List<ButtonX>();
        private List<ButtonX> allboretrackbuttons = new List<ButtonX>();

        /// <summary>
        /// Selection for the click-based pairing path: checkButtons pairs only when both
        /// holeSelected and boretrackSelected are set, then clears both.
        /// </summary>
        private ButtonX holeSelected;
        private ButtonX boretrackSelected;
        /// <summary>
        /// Set on mouse down on a boretrack button and cleared after the drop in Button_MouseUp;
        /// while set, mouse moves drag that button and panel dragging is off.
        /// </summary>
        private ButtonX selectedBoretrackToMove;

        private List<string> tooltips = new List<string>();

        /// <summary>
        /// Caller-owned list; buttonOk_Click appends to it, so the caller reads the pairs from the
        /// same list object after the form closes.
        /// </summary>
        private List<List<int>> listResult;
        /// <summary>
        /// Pan offset in pixels, accumulated in panel1_MouseMove and subtracted from hole positions
        /// on each remount.
        /// </summary>
        private int difX = 0;
        private int difY = 0;
        /// <summary>
        /// Last mouse position used as the reference for panning; it is updated only after a move
        /// larger than 5 pixels.
        /// </summary>
        private Point pointLocation;
        /// <summary>
        /// Added to the fitted scale rather than multiplied with it, and only on remounts; mount
        /// raises it until the sum is positive.
        /// </summary>
        public int factorZoom = 0;
        /// <summary>
        /// True between a panel mouse down with no boretrack being dragged and the next panel mouse
        /// up.
        /// </summary>
        private bool leftPressed = false;
        private bool isFromFile;

        public BoretrackSelectNumber(Main Main, List<int> boretrackNumber, List<List<int>> listResult)
        {
            this.listResult = listResult;
            this.Main = Main;
            this.boretrackNumber = boretrackNumber;
            // InitializeComponent must run before mount, which reads panel1's size and control
            // count, and holes must be set before mount because the layout is scaled from them.
            InitializeComponent();
            holes = Main.getTerrain().BoreholesList;
            this.panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseWheel);
            mount();
            // Starts the pan reference at the panel's position; the tooltips overload leaves it at
            // (0,0) until the first panel mouse down.
            pointLocation = panel1.Location;
        }

        /// <summary>
        /// Same setup as the other constructor, also keeping the tooltips list.
        /// </summary>
        public BoretrackSelectNumber(Main Main, List<int> boretrackNumber, List<List<int>> listResult, List<string> tooltips)
        {
            this.tooltips = tooltips;
            this.listResult = listResult;
            this.Main = Main;
            this.boretrackNumber = boretrackNumber;
            InitializeComponent();
            holes = Main.getTerrain().BoreholesList;
            this.panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseWheel);
            mount();
        }

        private void Panel1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Each wheel event moves the additive zoom by one whole unit in the wheel's
                // direction and re-lays everything; with a fitted scale near 2, one step changes
                // it by about half.
                if (e.Delta > 0)
                {
                    factorZoom++;
                }
                else
                {
                    factorZoom--;
                }
                mount();
            }
            catch
            { }
        }

        /// <summary>
        /// Lays out all buttons in panel1: the first branch creates them, the second only moves
        /// them and applies pan and zoom. Any exception, such as Max on an empty holes list, is
        /// swallowed and leaves the panel as it was.
        /// </summary>
        private void mount()
        {
            try
            {
                // Before the first build, only the grid from InitializeComponent is in the panel,
                // so a count of one means the buttons still have to be created; if holes is empty,
                // Max throws and later calls come back to this branch.
                if (panel1.Controls.Count - 1 == 0)
                {
                    allholesbuttons = new List<ButtonX>();
                    allboretrackbuttons = new List<ButtonX>();

                    //*******************MOUNT************************
                    double difX = (holes.Max(x => x.Position.X) - holes.Min(x => x.Position.X));
                    // These local difX and difY are the data spans and shadow the pan fields,
                    // which are read through this.difX and this.difY.
                    double difY = (holes.Max(x => x.Position.Y) - holes.Min(x => x.Position.Y));
                    double difX2 = panel1.Width;
                    double difY2 = panel1.Height * 0.9;
                    // Center of the hole extent. With X from 100 to 300, medX is 200, and a
                    // 1005-wide panel gives mediX 502 after integer division, so a hole at X 300
                    // with scale 2.09 lands at 502 + 100 * 2.09 = 711, minus 10 to center the
                    // 20-pixel button.
                    double medX = holes.Max(x => x.Position.X) / 2 + holes.Min(x => x.Position.X) / 2;
                    double medY = holes.Max(x => x.Position.Y) / 2 + holes.Min(x => x.Position.Y) / 2;
                    double mediX = panel1.Width / 2;
                    double mediY = panel1.Height / 2;
                    // Scale is half the panel width per unit of X span, then shrunk by 1% steps
                    // until the Y span fits 90% of the panel height. Both axes use this one factor
                    // so the layout keeps its proportions. Example: a 1005x698 panel and spans of
                    // 200 by 300 give 502/200 = 2.51, and 2.51*300 = 753 exceeds 628.2, so it
                    // shrinks to about 2.09 after 19 steps. With no X span the Y span sets the
                    // scale, and with neither (one hole) the scale is 1.
                    double factorX = difX > 0 ? mediX / difX : difY > 0 ? difY2 / difY : 1;

                    while (factorX * difY > difY2) factorX *= 0.99;
                    for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--) panel1.Controls[i].Dispose();
                    for (int i = 0; i < holes.Count; i++)
                    {
                        Borehole hole = holes[i];
                        double positionX = mediX + (hole.Position.X - medX) * factorX;
                        // Y is subtracted so larger Y values are drawn higher, since screen Y
                        // grows downward.
                        double positionY = mediY - (hole.Position.Y - medY) * factorX;

                        // Name holds "button" plus the hole number and Text holds the number
                        // alone; later lookups depend on both formats.
                        ButtonX holeButton = new ButtonX()
                        {
                            Anchor = System.Windows.Forms.AnchorStyles.None,
                            AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton,
                            ColorTable = eButtonColor.Flat,
                            Location = new System.Drawing.Point((int)positionX - 10 + this.difX, (int)positionY - 10 + this.difY),
                            Name = "button" + hole.Number,
                            Shape = new DevComponents.DotNetBar.EllipticalShapeDescriptor(),
                            Size = new System.Drawing.Size(20, 20),
                            Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013,
                            Text = hole.Number.ToString(),
                            Tooltip = hole.Label
                        };
                        panel1.Controls.Add(holeButton);
                        allholesbuttons.Add(holeButton);
                    }
                    // Boretrack buttons start at (30,30) and step 35 pixels right; when the next X
                    // plus 25 would pass the panel width, the row restarts at 30 and drops 25
                    // pixels. With a width of 1005 that gives 28 buttons per row, the last at X
                    // 975, and the -15 centers each 30-pixel button.
                    double locBoretrackX = 30;
                    double locBoretrackY = 30;
                    for (int h = 0; h < boretrackNumber.Count; h++)
                    {
                        ButtonX boretrackButton = new ButtonX()
                        {
                            Anchor = System.Windows.Forms.AnchorStyles.None,
                            AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton,
                            ColorTable = eButtonColor.Flat,
                            Location = new System.Drawing.Point((int)locBoretrackX - 15 + this.difX, (int)locBoretrackY - 15 + this.difY),
                            Name = "boretrack" + boretrackNumber[h],
                            Shape = new DevComponents.DotNetBar.EllipticalShapeDescriptor(),
                            Size = new System.Drawing.Size(30, 30),
                            Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013,
                            Text = boretrackNumber[h].ToString(),
                            Tooltip = boretrackNumber[h].ToString()
                        };
                        panel1.Controls.Add(boretrackButton);
                        // Only boretrack buttons get the drag handlers; no handlers are attached
                        // to the hole buttons here.
                        boretrackButton.MouseDown += new System.Windows.Forms.MouseEventHandler(Button_MouseDown);
                        boretrackButton.MouseUp += new System.Windows.Forms.MouseEventHandler(Button_MouseUp);
                        boretrackButton.MouseMove += new System.Windows.Forms.MouseEventHandler(Button_MouseMove);
                        locBoretrackX += 35;
                        if (locBoretrackX + 25 > panel1.Width)
                        {
                            locBoretrackX = 30;
                            locBoretrackY += 25;
                        }
                        allboretrackbuttons.Add(boretrackButton);
                    }

                    //*******************END MOUNT************************

                    for (int i = 0; i < boretrackNumber.Count; i++)
                    {
                        // Auto-pairs each boretrack whose number matches a hole number:
                        // checkButtons centers it on that hole's button and records the pair. With
                        // holes 1 to 5 and boretracks 3 and 9, only 3 starts on its hole and 9
                        // stays in the tray.
                        if (holes.Any(x => x.Number == boretrackNumber[i]))
                        {
                            holeSelected = allholesbuttons.First(x => x.Text == boretrackNumber[i].ToString());
                            boretrackSelected = allboretrackbuttons.First(x => x.Text == boretrackNumber[i].ToString());
                            checkButtons();
                        }

                    }

                    // Leaves no half-made selection behind for the click path.
                    holeSelected = null;
                    boretrackSelected = null;
                }
                else
                {
                    double difX = (holes.Max(x => x.Position.X) - holes.Min(x => x.Position.X));
                    double difY = (holes.Max(x => x.Position.Y) - holes.Min(x => x.Position.Y));
                    double difX2 = panel1.Width;
                    double difY2 = panel1.Height * 0.9;
                    double medX = holes.Max(x => x.Position.X) / 2 + holes.Min(x => x.Position.X) / 2;
                    double medY = holes.Max(x => x.Position.Y) / 2 +
                        holes.Min(x => x.Position.Y) / 2;
                    double mediX = panel1.Width / 2;
                    double mediY = panel1.Height / 2;
                    double factorX = difX > 0 ? mediX / difX : difY > 0 ? difY2 / difY : 1;
                    while (factorX * difY > difY2)
                        factorX = factorX * 0.99;
                    while (factorX + this.factorZoom <= 0) this.factorZoom++;
                    factorX = factorX + this.factorZoom;
                    for (int i = 0; i < holes.Count; i++)
                    {
                        Borehole hole = holes[i];
                        double positionX = mediX + (hole.Position.X - medX) * factorX;
                        double positionY = mediY - (hole.Position.Y - medY) * factorX;
                        // The pan offset is subtracted here: dragging the mouse 10 pixels right
                        // lowers difX by 10 and moves every hole 10 pixels right.
                        allholesbuttons.First(x => x.Text == hole.Number.ToString()).Location = new System.Drawing.Point((int)positionX - 10 - this.difX, (int)positionY - 10 - this.difY);
                    }
                    double locBoretrackX = 30;
                    double locBoretrackY = 30;
                    for (int i = 0; i < boretrackNumber.Count; i++)
                    {
                        // Only unpaired boretracks go back into the tray, packed with the same row
                        // rule as the first build and without the pan offset, so the tray stays in
                        // place while the plan moves.
                        if (!holeAndBoretrackList.Any(x => x.boretrackNumber == boretrackNumber[i]))
                        {
                            allboretrackbuttons.First(x => x.Text == boretrackNumber[i].ToString()).Location = new System.Drawing.Point((int)locBoretrackX - 15, (int)locBoretrackY - 15);
                            locBoretrackX += 35;
                            if (locBoretrackX + 25 > panel1.Width)
                            {
                                locBoretrackX = 30;
                                locBoretrackY += 25;
                            }
                        }
                    }
                    // Snaps each paired boretrack onto its hole's new position without adding the
                    // pair again; here the buttons are found by Name.
                    for (int i = 0; i < holeAndBoretrackList.Count; i++)
                    {
                        holeSelected = allholesbuttons.First(x => x.Name == ("button" + holeAndBoretrackList[i].holeNumber.ToString()));
                        boretrackSelected = allboretrackbuttons.First(x => x.Name == ("boretrack" + holeAndBoretrackList[i].boretrackNumber.ToString()));
                        checkButtonsWithoutAdd();
                    }

                    holeSelected = null;
                    boretrackSelected = null;
                }
            }
            catch (Exception) { }
        }

        private void Button_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (selectedBoretrackToMove != null)
                {
                    // Mouse coordinates arrive relative to the dragged button, so they are
                    // converted through screen coordinates to panel coordinates before the button
                    // is centered on the cursor.
                    System.Drawing.Point pointButton = selectedBoretrackToMove.PointToScreen(new System.Drawing.Point(e.X, e.Y));
                    System.Drawing.Point pointPanel = panel1.PointToClient(pointButton);
                    selectedBoretrackToMove.Location = new System.Drawing.Point(pointPanel.X - selectedBoretrackToMove.Width / 2, pointPanel.Y - selectedBoretrackToMove.Height / 2);
                }
            }
            catch { }
        }

        private void Button_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The dropped boretrack first loses any existing pairing, so a drop away from
                // every hole sends it back to the tray on the following mount.
                if (holeAndBoretrackList.Any(x => x.boretrackNumber.ToString() == selectedBoretrackToMove.Text))
                {
                    holeAndBoretrackList = holeAndBoretrackList.Where(x => x.boretrackNumber.ToString() != selectedBoretrackToMove.Text).ToList();
                }
                // Distances are measured between the buttons' top-left corners and sorted, so
                // holesNear[0] is the closest hole; with no holes the index throws and the catch
                // ends the handler.
                var holesNear = allholesbuttons.Select(x => new { x, distance = Math.Sqrt(Math.Pow(x.Location.X - selectedBoretrackToMove.Location.X, 2) + Math.Pow(x.Location.Y - selectedBoretrackToMove.Location.Y, 2)) }).OrderBy(x => x.distance).ToList();
                // A drop counts when that distance is under half the hole width plus half the
                // boretrack width, 10 + 15 = 25 pixels. A corner 20 pixels right of and 10 below
                // the hole's corner gives about 22.4 and pairs.
                if (holesNear[0].distance < (holesNear[0].x.Width / 2) + (selectedBoretrackToMove.Width / 2))
                {
                    // A hole holds one boretrack: an earlier boretrack on the same hole is
                    // unpaired and returns to the tray.
                    if (holeAndBoretrackList.Any(x => x.holeNumber.ToString() == holesNear[0].x.Text))
                    {
                        holeAndBoretrackList = holeAndBoretrackList.Where(x => x.holeNumber.ToString() != holesNear[0].x.Text).ToList();
                    }
                    holeAndBoretrackList.Add(new holeAndBoretrack() { boretrackNumber = Convert.ToInt32(selectedBoretrackToMove.Text), holeNumber = Convert.ToInt32(holesNear[0].x.Text) });
                }
                // mount snaps the dropped button onto its hole or back into the tray before the
                // drag state is cleared.
                mount();
                selectedBoretrackToMove = null;
            }
            catch { }
        }

        private void Button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ButtonX button = (ButtonX)sender;
                selectedBoretrackToMove = button;
                // Any mouse button starts a drag; BringToFront keeps the button drawn above the
                // hole buttons.
                selectedBoretrackToMove.BringToFront();
            }
            catch { }
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (selectedBoretrackToMove != null)
                {
                    // Events raised on the panel itself already carry panel coordinates, so the
                    // button is centered on the cursor directly.
                    selectedBoretrackToMove.Location = new Point(e.X - (selectedBoretrackToMove.Width / 2), e.Y - (selectedBoretrackToMove.Height / 2));
                }
                //Drag panel si no​ está seleccionado ningun
                else if (leftPressed)
                {
                    var args = e;
                    // Panning waits for a move of more than 5 pixels on either axis; each accepted
                    // step adds the distance from the previous reference point to the offset and
                    // remounts.
                    if (Math.Abs(pointLocation.X - args.X) > 5 || Math.Abs(pointLocation.Y - args.Y) > 5)
                    {
                        difX += pointLocation.X - args.X;
                        difY += pointLocation.Y - args.Y;
                        pointLocation = new Point(e.X, e.Y);
                        mount();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Click-based alternative to dragging: clicking a paired boretrack unpairs it; otherwise
        /// the boretrack becomes the selection and pairs with an already selected hole through
        /// checkButtons.
        /// </summary>
        private void boretrack_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button prooveButon = (System.Windows.Forms.Button)sender;

            if (holeAndBoretrackList.Any(x => x.boretrackNumber == Convert.ToInt16(prooveButon.Text)))
            {
                uncheckButtons(prooveButon);
                return;
            }
            if (boretrackSelected != null)
            {
                var button = (ButtonX)sender;
                // Clicking the selected boretrack again clears the selection and restores the
                // default black text on dark orange.
                if (boretrackSelected == button)
                {
                    boretrackSelected = null;
                    for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                    {
                        if ((panel1.Controls[i].GetType() == typeof(System.Windows.Forms.Button)) && panel1.Controls[i].Name.Substring(0, 6) == "boretr")
                        {
                            System.Windows.Forms.Button b = (System.Windows.Forms.Button)panel1.Controls[i];
                            b.ForeColor = Color.Black;
                            b.BackColor = Color.FromArgb(178, 58, 0);
                        }
                    }
                    return;
                }
                for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                {
                    if ((panel1.Controls[i].GetType() == typeof(System.Windows.Forms.Button)) && panel1.Controls[i].Name.Substring(0, 6) == "boretr")
                    {
                        System.Windows.Forms.Button b = (System.Windows.Forms.Button)panel1.Controls[i];
                        b.ForeColor = Color.Black;
                        b.BackColor = Color.FromArgb(178, 58, 0);
                    }
                }
                // The new selection is shown as white text on light salmon after all other
                // boretracks are reset.
                ButtonX button2 = (ButtonX)sender;
                boretrackSelected = button2;
                button2.ForeColor = Color.White;
                button2.BackColor = Color.LightSalmon;
                checkButtons();
            }
            else
            {
                for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                {
                    if (panel1.Controls[i].Name.Substring(0, 6) == "boretr" && (panel1.Controls[i].GetType() == typeof(System.Windows.Forms.Button)))
                    {
                        System.Windows.Forms.Button button = (System.Windows.Forms.Button)panel1.Controls[i];
                        button.ForeColor = Color.Black;
                        button.BackColor = Color.FromArgb(178, 58, 0);
                    }

                }
                ButtonX button1 = (ButtonX)sender;
                boretrackSelected = button1;
                button1.ForeColor = Color.White;
                button1.BackColor = Color.LightSalmon;
                checkButtons();
            }

        }

        /// <summary>
        /// Same selection toggling for hole buttons: the selected hole is marked with Checked and
        /// red text before checkButtons is called.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            if (holeSelected != null)
            {
                var button = (ButtonX)sender;
                if (holeSelected == button)
                {
                    holeSelected = null;
                    for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                    {
                        if ((panel1.Controls[i].GetType() == typeof(ButtonX)) && panel1.Controls[i].Name.Substring(0, 6) == "button")
                        {
                            ButtonX b = (ButtonX)panel1.Controls[i];
                            b.Checked = false;
                            b.TextColor = Color.Black;
                        }
                    }
                    return;
                }
                for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                {
                    if ((panel1.Controls[i].GetType() == typeof(ButtonX)) && panel1.Controls[i].Name.Substring(0, 6) == "button")
                    {
                        ButtonX b = (ButtonX)panel1.Controls[i];
                        b.Checked = false;
                        b.TextColor = Color.Black;
                    }
                }
                ButtonX button2 = (ButtonX)sender;
                holeSelected = button2;
                button2.Checked = true;
                button2.TextColor = Color.Red;
                checkButtons();
            }
            else
            {
                for (int i = panel1.Controls.Count - 1 - 1; i >= 0; i--)
                {
                    if ((panel1.Controls[i].GetType() == typeof(ButtonX)) && panel1.Controls[i].Name.Substring(0, 6) == "button")
                    {
                        ButtonX b = (ButtonX)panel1.Controls[i];
                        b.Checked = false;
                        b.TextColor = Color.Black;
                    }
                }
                ButtonX button1 = (ButtonX)sender;
                holeSelected = button1;
                button1.Checked = true;
                button1.TextColor = Color.Red;
                checkButtons();
            }

        }

        /// <summary>
        /// Pairs the selected hole and boretrack: the boretrack is centered over the hole, the pair
        /// is appended, colors are reset and both selections are cleared. It does nothing unless
        /// both are selected.
        /// </summary>
        private void checkButtons()
        {
            try
            {
                if (holeSelected == null || boretrackSelected == null)
                {
                    return;
                }
                // Centering places a 30-pixel boretrack at the hole's X + 10 - 15, which is 5
                // pixels up and left of the 20-pixel hole's corner.
                boretrackSelected.Location = new System.Drawing.Point(holeSelected.Location.X + (holeSelected.Width / 2) - (boretrackSelected.Width / 2), holeSelected.Location.Y + (holeSelected.Height / 2) - (boretrackSelected.Height / 2));
                boretrackSelected.BringToFront();

                holeAndBoretrackList.Add(new holeAndBoretrack() { boretrackNumber = Convert.ToInt32(boretrackSelected.Text), holeNumber = Convert.ToInt32(holeSelected.Text) });

                boretrackSelected.ForeColor = System.Drawing.Color.Black;
                boretrackSelected.BackColor = System.Drawing.Color.FromArgb(178, 58, 0);
                holeSelected.Checked = false;
                holeSelected.TextColor = System.Drawing.Color.Black;
                boretrackSelected = null;
                holeSelected = null;
            }
            catch
            { }
        }

        /// <summary>
        /// Same snapping as checkButtons but without appending a pair; mount uses it to redraw
        /// pairs already in holeAndBoretrackList.
        /// </summary>
        private void checkButtonsWithoutAdd()
        {
            try
            {
                if (holeSelected == null || boretrackSelected == null)
                {
                    return;
                }
                boretrackSelected.Location = new System.Drawing.Point(holeSelected.Location.X + (holeSelected.Width / 2) - (boretrackSelected.Width / 2), holeSelected.Location.Y + (holeSelected.Height / 2) - (boretrackSelected.Height / 2));
                boretrackSelected.BringToFront();

                boretrackSelected.ForeColor = System.Drawing.Color.Black;
                boretrackSelected.BackColor = System.Drawing.Color.FromArgb(178, 58, 0);
                holeSelected.Checked = false;
                holeSelected.TextColor = System.Drawing.Color.Black;
                boretrackSelected = null;
                holeSelected = null;
            }
            catch
            { }
        }

        /// <summary>
        /// Removes every pair for the button's number and remounts, which puts that boretrack back
        /// in the tray; a non-numeric Text makes Convert throw, and the catch leaves everything
        /// unchanged.
        /// </summary>
        private void uncheckButtons(System.Windows.Forms.Button b)
        {
            try
            {
                int number = Convert.ToInt32(b.Text);
                if (holeAndBoretrackList.Any(x => x.boretrackNumber == number))
                {
                    holeAndBoretrackList = holeAndBoretrackList.Where(x => x.boretrackNumber != number).ToList();
                }
                boretrackSelected = null;
                holeSelected = null;
                mount();
            }
            catch { }
        }

        private void BoretrackSelectNumber_Resize(object sender, EventArgs e)
        {
            // Resizing changes the panel size, so positions are refitted to it.
            mount();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // Closes without touching the result list.
            this.Close();
        }

        /// <summary>
        /// Clears every pair, including the ones made automatically from matching numbers, and
        /// remounts; the moving branch never auto-pairs, so all boretracks return to the tray.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                holeAndBoretrackList = new List<holeAndBoretrack>();
                mount();
            }
            catch
            { }
        }

        /// <summary>
        /// Filled by ShowFileNamesButoon; the grid shows its names and numbers.
        /// </summary>
        List<DVLResult> listDVL = new List<DVLResult>();
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Each pair is appended as a two-item list, hole number first and boretrack number
                // second, and existing entries are kept. If listResult is null, the exception is
                // swallowed and the form stays open.
                for (int i = 0; i < holeAndBoretrackList.Count; i++)
                {
                    listResult.Add(new List<int>() { holeAndBoretrackList[i].holeNumber, holeAndBoretrackList[i].boretrackNumber });
                }
                this.Close();
            }
            catch
            { }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Panning only starts when no boretrack is being dragged.
            if (selectedBoretrackToMove == null)
            {
                pointLocation = new Point(e.X, e.Y);
                leftPressed = true;
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends panning; dragging a boretrack ends in Button_MouseUp instead.
            leftPressed = false;
        }

        /// <summary>
        /// Reveals the toggle button and fills the hidden grid with one row per result: the file
        /// name in the first column and the file number as text in the second.
        /// </summary>
        public void ShowFileNamesButoon(List<DVLResult> listDVL)
        {
            try
            {
                buttonShowFileNames.Visible = true;
                this.listDVL = listDVL;
                for (int i = 0; i < listDVL.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = listDVL[i].FileName;
                    dataGridView1[1, i].Value = listDVL[i].FileNumber.ToString();
                }
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[1].ReadOnly = true;
            }
            catch (Exception)
            { }
        }

        private void buttonShowFileNames_Click(object sender, EventArgs e)
        {
            // The grid starts hidden and docked to the right of the panel; each click flips its
            // visibility.
            dataGridView1.Visible = !dataGridView1.Visible;
        }
    }
}
