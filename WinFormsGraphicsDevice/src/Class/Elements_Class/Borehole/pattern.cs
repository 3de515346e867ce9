/*
 * Computes borehole positions in screen space for a drilling pattern. A start point and an azimuth
 * define a two-point arrow held in Points. startArrow, both updateArow overloads, updateRotation
 * and updateArowUsingAttenuation each rebuild that arrow and then call mountBoreholes.
 * mountBoreholes swaps in a new BackgroundWorker that lays the holes out from burden, spacing, row
 * counts, optional per-row lists and the terrain's crest and toe lines, using world units
 * converted to pixels. Holes go either in rows stepped back from the arrow, optionally pulled
 * toward a crest or toe line, or on a grid clipped to Polygon when Polygon has points. Results
 * land in BoreholeMarkers and listPatternStructureVector, and on completion the progress bar is
 * reset and any waiting pattern control is confirmed.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Pattern;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Pattern;
using static WinFormsGraphicsDevice.Controles.Pattern.Pattern;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class Pattern
    {
        #region Fields
        /// <summary>
        /// Distance between rows in world units; the layout turns it into pixels with
        /// blockPerPixelY.
        /// </summary>
        float burden;
        /// <summary>
        /// Distance between holes in a row in world units; the layout turns it into pixels with
        /// blockPerPixel.
        /// </summary>
        float spacing;
        /// <summary>
        /// Percentage by which the first-row crest offset shrinks per later row: row i is scaled by
        /// 1-(i-1)*attenuation/100, clamped at 0.
        /// </summary>
        float attenuation;
        /// <summary>
        /// Same shrink percentage as attenuation, applied to the toe pass of the crest-and-toe
        /// layout.
        /// </summary>
        float attenuation2;
        int holesPerRow;
        int numberOfRows;
        /// <summary>
        /// Multiplier on the half-spacing shift given to odd rows: 0 leaves rows aligned, 1 offsets
        /// odd rows by half a spacing.
        /// </summary>
        int typeOfPattern;
        /// <summary>
        /// Arrow heading in degrees. The camera's horizontal angle is added to it wherever the
        /// arrow is drawn from a stored position.
        /// </summary>
        double azimuth;
        bool update;
        bool drawArrow;
        bool rotation;
        bool useAttenuation;
        /// <summary>
        /// Together with useAttenuation, selects the two-pass layout that fills both position and
        /// toePosition for each hole.
        /// </summary>
        bool useCrestAndToe;
        /// <summary>
        /// World-space arrow start, kept so the arrow can be reprojected after the camera moves.
        /// </summary>
        Vector3 positionInitial;
        /// <summary>
        /// In the single-pass attenuation layout and in updateArowUsingAttenuation, picks the crest
        /// line (true) or the toe line (false) to measure against.
        /// </summary>
        private  bool useCrest = true;
        /// <summary>
        /// Per-row burdens; when non-empty they replace burden for each row, and rows past the end
        /// reuse the last entry.
        /// </summary>
        private List<double> allBurdens = new List<double>();
        /// <summary>
        /// Per-row spacings; when non-empty, AllHolesPerRow is read alongside it and must also hold
        /// at least one entry, because Last() throws on an empty list.
        /// </summary>
        private List<double> allSpacings = new List<double>();
        private List<int> allHolesPerRow = new List<int>();
        private Controles.Pattern.Pattern controlPattern;
        private Main Main;
        /// <summary>
        /// Set by the layout to the arrow start (points[0]), not to a hole position.
        /// </summary>
        private Vector3 refFirstBorehole;
        /// <summary>
        /// Perpendicular to the arrow, captured before normalising, so its length is the 100-pixel
        /// arrow length.
        /// </summary>
        private Vector3 director90Ref;
        /// <summary>
        /// Published result of the last finished layout, refilled in place at its end.
        /// </summary>
        private List<boreholePositionAndLineNumber> boreholeMarkers = new List<boreholePositionAndLineNumber>();
        /// <summary>
        /// Screen-space arrow: [0] is the start and [1] the tip, 100 pixels along the heading. The
        /// layout reads both entries.
        /// </summary>
        private List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// World-space clipping outline; any points here switch the layout to the polygon grid.
        /// </summary>
        private List<Vector3> polygon = new List<Vector3>();
        /// <summary>
        /// Copy of the two arrow points taken when a layout starts.
        /// </summary>
        private List<Vector3> directorRef = new List<Vector3>();
        /// <summary>
        /// Marker1 and Marker2 span a line whose projected midpoint becomes the arrow start in
        /// updateArowUsingAttenuation.
        /// </summary>
        private DrawPoint marker1;
        private DrawPoint marker2;
        private Line line;
        /// <summary>
        /// Replaced by a fresh instance on each mountBoreholes call.
        /// </summary>
        private BackgroundWorker BackgroundWorkerMountBoreholes = new BackgroundWorker();
        /// <summary>
        /// Serialises layout runs, so a superseded worker and its replacement never write results
        /// at the same time.
        /// </summary>
        private readonly object mountBoreholesLock = new object();
        /// <summary>
        /// One entry per row of the last layout. It is replaced at the start of each run, so a
        /// cancelled run leaves it partly filled.
        /// </summary>
        public List<Controles.Pattern.patternStructureVector> listPatternStructureVector = new List<Controles.Pattern.patternStructureVector>();
        #endregion
        #region GettersAndSetters

        public float Burden { get =>burden; set => burden = value; }
        public float Spacing { get =>spacing; set =>spacing = value; }
        public int HolesPerRow { get => holesPerRow; set => holesPerRow = value; }
        public int NumberOfRows { get => numberOfRows; set => numberOfRows = value; }
        public double Azimuth { get => azimuth; set => azimuth = value; }
        public int TypeOfPattern { get => typeOfPattern; set => typeOfPattern = value; }
        public bool DrawArrow { get => drawArrow; set=>drawArrow = value; }
        public List<Vector3> Points { get => points; set {
                points = value;
            } }
        public bool Update { get => update; set => update = value; }
        public bool Rotation { get => rotation; set => rotation = value; }
        public List<boreholePositionAndLineNumber> BoreholeMarkers { get => boreholeMarkers; set => boreholeMarkers = value; }
        public Vector3 PositionInitial { get => positionInitial; set => positionInitial = value; }
        public Controles.Pattern.Pattern ControlPattern { get => controlPattern; set => controlPattern = value; }
        public List<Vector3> Polygon { get => polygon; set => polygon = value; }
        /// <summary>
        /// mountBoreholes assigns through this setter, so it always exposes the most recently
        /// started worker.
        /// </summary>
        public BackgroundWorker BackgroundWorkerMountBoreholes1 { get => BackgroundWorkerMountBoreholes; set => BackgroundWorkerMountBoreholes = value; }
        public Vector3 RefFirstBorehole { get => refFirstBorehole; set => refFirstBorehole = value; }
        public List<Vector3> DirectorRef { get => directorRef; set => directorRef = value; }
        public Vector3 Director90Ref { get => director90Ref; set => director90Ref = value; }
        public float Attenuation { get => attenuation; set => attenuation = value; }
        public bool UseAttenuation { get => useAttenuation; set => useAttenuation = value; }
        public DrawPoint Marker1 { get => marker1; set => marker1 = value; }
        public DrawPoint Marker2 { get => marker2; set => marker2 = value; }
        public Line Line { get => line; set => line = value; }
        public List<double> AllBurdens { get => allBurdens; set => allBurdens = value; }
        public bool UseCrest { get => useCrest; set => useCrest = value; }
        public List<double> AllSpacings { get => allSpacings; set => allSpacings = value; }
        public List<int> AllHolesPerRow { get => allHolesPerRow; set => allHolesPerRow = value; }
        public bool UseCrestAndToe { get => useCrestAndToe; set => useCrestAndToe = value; }
        public float Attenuation2 { get => attenuation2; set => attenuation2 = value; }

        #endregion

        /// <summary>
        /// One laid-out hole: its screen position and row number, plus a toe position that only the
        /// crest-and-toe layout fills, as flagged by useToe.
        /// </summary>
        public struct boreholePositionAndLineNumber
        {
            public Vector3 position { get; set; }
            public int lineNumber { get; set; }
            public Vector3 toePosition { get; set; }
            public bool useToe { get; set; }
        }
        /// <summary>
        /// Defaults to 3-unit burden and spacing, 10 holes in 3 rows, azimuth 180 and aligned rows,
        /// with attenuation off at 15 percent. attenuation2 and the crest/toe flags keep their
        /// field defaults, apart from useCrest, which starts true.
        /// </summary>
        public Pattern(Main Main)
        {
            this.Main = Main;
            burden = 3;
            spacing = 3;
            holesPerRow = 10;
            numberOfRows = 3;
            azimuth = 180;
            TypeOfPattern = 0;
            this.useAttenuation = false;
            this.attenuation = 15;
            AllBurdens = new List<double>();
            AllSpacings = new List<double>();
            AllHolesPerRow = new List<int>();
        }

        /// <summary>
        /// Places a new arrow at a picked terrain position and starts a layout for it.
        /// </summary>
        public void startArrow(XNAControl XNAControl, FindAltitud.boolPlusPosition pos)
        {
            // The -90 and +90 cancel out, so the angle is azimuth plus the camera's horizontal
            // angle, converted to radians. For example, azimuth 180 and camera angle 0 give π, so
            // the director is (-1, 0) and the tip lies 100 pixels to the left of the start.
            float angle = (float)(((-90 + azimuth + XNAControl.getCamera().getHAngle()) + 90) / 180 * Math.PI);
            Vector3 director = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
            director.Normalize();

            // The world position is stored so later refreshes can reproject it. Only the projected
            // point is kept in Points.
            PositionInitial = pos.position;
            Points.Clear();
            // Points is rebuilt with exactly two entries; updateArow(XNAControl) and
            // updateRotation index [0] and [1] and depend on this having run first.
            Points.Add(XNAControl.getProjectedPointFromRealToScreen(pos.position));

            points.Add(points[0] + director * 100);

            // The layout starts asynchronously, so BoreholeMarkers still holds the previous result
            // when DrawArrow is set.
            mountBoreholes();

            DrawArrow = true;
        }
        /// <summary>
        /// Same as startArrow, but takes a raw world position and first stops the keyboard pattern
        /// worker, with a toast telling the user.
        /// </summary>
        public void updateArow(XNAControl XNAControl, Vector3 pos)
        {
            if (XNAControl.KeyPressClass1.BackgroundWorkerPattern.IsBusy)
            {
                XNAControl.KeyPressClass1.BackgroundWorkerPattern.CancelAsync();
                ToastNotification.Show(XNAControl.getMain(),"Operation cancelled...");
            }
            float angle = (float)(((-90 + azimuth + XNAControl.getCamera().getHAngle()) + 90) / 180 * Math.PI);
            Vector3 director = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
            director.Normalize();

            PositionInitial = pos;
            Points.Clear();
            Points.Add(XNAControl.getProjectedPointFromRealToScreen(pos));
            points.Add(points[0]+ director * 100);
            mountBoreholes();
            DrawArrow = true;
        }
        /// <summary>
        /// Sets the arrow from the two markers: it starts at their projected midpoint, and with
        /// attenuation on it points along the marker line's normal, turned according to the crest
        /// or toe line.
        /// </summary>
        public void updateArowUsingAttenuation(XNAControl XNAControl)
        {
            try
            {
                if (XNAControl.KeyPressClass1.BackgroundWorkerPattern.IsBusy)
                {
                    XNAControl.KeyPressClass1.BackgroundWorkerPattern.CancelAsync();
                    ToastNotification.Show(XNAControl.getMain(), "Operation cancelled...");
                }

                // Both markers are projected to screen on every call, so the arrow follows the
                // camera.
                Vector3 lineMarked1 = Main.getXNA().getProjectedPointFromRealToScreen(marker1.sphere.Position);
                Vector3 lineMarked2 = Main.getXNA().getProjectedPointFromRealToScreen(marker2.sphere.Position);


                if (UseAttenuation)
                {
                    // The marker direction has Y negated, and its cross product with UnitZ turns
                    // it in the XY plane: (x, y, 0) becomes (y, -x, 0).
                    Vector3 director = lineMarked2 - lineMarked1;
                    director = new Vector3(director.X, -director.Y, 0);
                    director = Vector3.Cross(director, Vector3.UnitZ);
                    director.Normalize();
                    // A local list holding the projected crest or toe; the Polygon property is not
                    // touched.
                    List<Vector3> Polygon = new List<Vector3>();
                    // Either crest-related flag selects the crest; only when both are off is the
                    // toe used.
                    if (useCrest || useCrestAndToe)
                    {
                        Polygon = Main.getTerrain().CrestAndToe.Crest.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).ToList();
                    }
                    else
                    {
                        Polygon = Main.getTerrain().CrestAndToe.Toe.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).ToList();
                    }
                    Vector3 centerPoint = lineMarked2 / 2 + lineMarked1 / 2;
                    // The normal is reversed when fewer than half of the projected line points lie
                    // more than 90 degrees from it, seen from the segment midpoint. With 10 points
                    // and only 3 behind the normal, it flips.
                    if (Polygon.Where(x => Mathes.angleBetweenVectors((x - centerPoint), director) > 90).Count() < Polygon.Count() / 2)
                    {
                        director *=  -1;
                    }
                    // The angle from UnitY covers 0 to 180 only, so normals with negative X are
                    // mapped to 360 minus it. For example, (1, 0) gives 90 and (-1, 0) gives 270.
                    if (director.X < 0)
                    {
                        azimuth = 360 - Mathes.angleBetweenVectors(director, Vector3.UnitY);

                    }
                    else
                    {
                        azimuth = Mathes.angleBetweenVectors(director, Vector3.UnitY);

                    }
                }

                // Unlike the other arrow builders, no camera angle is added here. Azimuth 90 gives
                // angle 0 and a tip 100 pixels along +X.
                float angle = (float)(((-90 + azimuth)) / 180 * Math.PI);
                Vector3 director2 = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
                director2.Normalize();

                Points.Clear();
                // The arrow start is the marker midpoint in screen space. PositionInitial is left
                // unchanged, and DrawArrow is not set here.
                Points.Add(lineMarked1 / 2 + lineMarked2 / 2);

                points.Add(points[0] + director2 * 100);
                mountBoreholes();

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Refreshes the existing arrow, for instance after the camera moves, without creating a
        /// new one.
        /// </summary>
        public void updateArow(XNAControl XNAControl)
        {
            if (XNAControl.KeyPressClass1.BackgroundWorkerPattern.IsBusy)
            {
                XNAControl.KeyPressClass1.BackgroundWorkerPattern.CancelAsync();
                ToastNotification.Show(XNAControl.getMain(), "Operation cancelled...");
            }
            // With attenuation on, the heading comes from the markers, so the attenuation variant
            // takes over entirely.
            if (useAttenuation)
            {
                updateArowUsingAttenuation(XNAControl);
                return;
            }
            float angle = (float)(((-90 + azimuth + XNAControl.getCamera().getHAngle()) + 90) / 180 * Math.PI);
            Vector3 director = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
            director.Normalize();

            // Writes into the two existing entries, so Points must already hold both from
            // startArrow or another arrow builder.
            Points[0] = XNAControl.getProjectedPointFromRealToScreen(PositionInitial);
            points[1] = (points[0] + director * 100);
            mountBoreholes();
            DrawArrow = true;
        }
        /// <summary>
        /// Turns the arrow toward the mouse position e, which is in screen pixels, and sends the
        /// new azimuth to the pattern control.
        /// </summary>
        public void updateRotation(XNAControl XNAControl, System.Drawing.Point e)
        {
            if (XNAControl.KeyPressClass1.BackgroundWorkerPattern.IsBusy)
            {
                XNAControl.KeyPressClass1.BackgroundWorkerPattern.CancelAsync();
                ToastNotification.Show(XNAControl.getMain(), "Operation cancelled...");
            }
            // The vector runs from the arrow start to the cursor. If the cursor sits exactly on
            // the start, the vector has zero length and the method returns with nothing changed.
            Vector2 director = new Vector2(e.X, e.Y) - new Vector2(Points[0].X, Points[0].Y);
            if (director.Length() == 0)
            {
                return;
            }
            // The angle is measured from screen up (0, -1), and cursors to the left are mapped to
            // 360 minus it, which gives a full 0 to 360 range.
            float angle = Mathes.angleBetweenVectors(new Vector3(director.X, director.Y, 0), new Vector3(0, -1, 0));
            if (director.X < 0)
            {
                angle = 360 - angle;
            }
            // Subtracting 90 lines the azimuth up with the +90 in the arrow formula. A cursor
            // directly right of the start gives 90 and azimuth 0, and with camera angle 0 the tip
            // then points right. A cursor straight above gives azimuth -90 and a tip pointing up.
            Azimuth = angle - 90;
            float angle2 = (float)(((-90 + azimuth + XNAControl.getCamera().getHAngle()) + 90) / 180 * Math.PI);
            Vector3 director2 = new Vector3((float)Math.Cos(angle2), (float)Math.Sin(angle2), 0);
            director2.Normalize();


            Points[0] = XNAControl.getProjectedPointFromRealToScreen(PositionInitial);
            points[1] = points[0] + director2 * 100;
            mountBoreholes();
            // The UI control is told of the new azimuth so its field matches the drag.
            controlPattern.updateAzimuth((decimal)azimuth);
            DrawArrow = true;
        }

        private void mountBoreholes()
        {
                // A new worker is created on each call, and the old one is cancelled here. Layouts
                // run one at a time, and each worker checks its own cancellation flag.
                if (BackgroundWorkerMountBoreholes1.IsBusy)
                {
                    // Only a cancellation request is sent. The old worker stops at its next
                    // CancellationPending check, or as soon as it gets the lock.
                    BackgroundWorkerMountBoreholes1.CancelAsync();
                }
                BackgroundWorkerMountBoreholes1 = new BackgroundWorker();
                // Progress reporting must be on, because DoWork calls ReportProgress and that
                // throws when reporting is off.
                BackgroundWorkerMountBoreholes1.WorkerReportsProgress = true;
                BackgroundWorkerMountBoreholes1.WorkerSupportsCancellation = true;
                // The handlers are attached to the new instance only; the old instance keeps its
                // own handlers until it finishes.
                BackgroundWorkerMountBoreholes1.DoWork += BackgroundWorkerMountBoreholes_DoWork;
                BackgroundWorkerMountBoreholes1.ProgressChanged += BackgroundWorkerMountBoreholes_ProgressChanged;
                BackgroundWorkerMountBoreholes1.RunWorkerCompleted += BackgroundWorkerMountBoreholes_RunWorkerCompleted;
                BackgroundWorkerMountBoreholes1.WorkerSupportsCancellation = true;
                BackgroundWorkerMountBoreholes1.RunWorkerAsync();
            
        }
        /// <summary>
        /// Runs one layout on the worker thread. It reads the arrow in Points and builds the
        /// markers into a local list, publishing them only at the end, so a cancelled or failing
        /// run leaves the previous BoreholeMarkers in place.
        /// </summary>
        private void BackgroundWorkerMountBoreholes_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Waits for any earlier layout still running, so only one run writes shared results at
            // a time.
            lock (mountBoreholesLock)
            {
            // A worker cancelled while it waited for the lock quits before touching any result.
            if (worker.CancellationPending)
            {
                return;
            }
            try
            {
                // blockPerPixel is the on-screen length of one world unit along X, found by
                // projecting (0,0,0) and (1,0,0). If those land 10 pixels apart, a 3-unit spacing
                // becomes 30 pixels.
                Vector3 zeroV = new Vector3(0, 0, 0);
                Vector3 blockV = new Vector3(1, 0, 0);

                zeroV = Main.getXNA().getProjectedPointFromRealToScreen(zeroV);
                blockV = Main.getXNA().getProjectedPointFromRealToScreen(blockV);

                listPatternStructureVector = new List<patternStructureVector>();

                float blockPerPixel = Vector2.Distance(new Vector2(zeroV.X, zeroV.Y), new Vector2(blockV.X, blockV.Y));

                zeroV = new Vector3(0, 0, 0);
                blockV = new Vector3(0, 1, 0);

                zeroV = Main.getXNA().getProjectedPointFromRealToScreen(zeroV);
                blockV = Main.getXNA().getProjectedPointFromRealToScreen(blockV);

                // The same measure along world Y, used for burden steps.
                float blockPerPixelY = Vector2.Distance(new Vector2(zeroV.X, zeroV.Y), new Vector2(blockV.X, blockV.Y));
                // Row width used to centre rows on the arrow start, from the global holesPerRow
                // and spacing. For example, 10 holes at spacing 3 give 27 units, so the first hole
                // sits 13.5 units to one side.
                float distances = (holesPerRow - 1) * spacing;

                // The vector runs from tip to start, so rows step away from the arrow start in the
                // direction opposite the tip.
                Vector3 director = points[0] - points[1];

                DirectorRef.Clear();
                DirectorRef.AddRange(new List<Vector3>() { points[0], points[1] });
                // Holes within a row are laid along this perpendicular.
                Vector3 director90 = Mathes.RotationXYbyAnyDegrees(director, Vector3.Zero, 90);

                Director90Ref = director90;

                director.Normalize();
                director90.Normalize();
                // A local list, so readers of BoreholeMarkers keep seeing the previous result
                // until the swap at the end.
                List<boreholePositionAndLineNumber> boreholeMarkers = new List<boreholePositionAndLineNumber>();
                worker.ReportProgress(50);
               
                // An empty clipping polygon means rows are built from the arrow; otherwise a grid
                // is clipped to the polygon further below.
                if (polygon.Count == 0)
                {
                    // Two passes over the same rows: the first measures against the crest to set
                    // each position, the second against the toe to set toePosition.
                    if (useCrestAndToe && useAttenuation)
                    {
                        // The perpendicular is turned so its angle to the horizontal direction
                        // from the toe centre to the crest centre is at most 90 degrees. The check
                        // is skipped when the centres coincide or differ only in height.
                        Vector3 crestCenter = Mathes.getCenterOfPoints(Main.getTerrain().CrestAndToe.Crest);

                        Vector3 toeCenter = Mathes.getCenterOfPoints(Main.getTerrain().CrestAndToe.Toe);

                        Vector3 directorCountour = crestCenter - toeCenter;

                        if (directorCountour.Length() > 0)
                        {
                            directorCountour = new Vector3(directorCountour.X, directorCountour.Y, 0);
                            if (directorCountour.Length() > 0)
                            {
                                directorCountour.Normalize();
                                if (Mathes.angleBetweenVectors(directorCountour, director90) > 90)
                                {
                                    director90 *= -1;
                                }
                            }
                        }

                        // Rows start at 1, so burden is added before the first row is placed.
                        // Burden 3 over 3 rows gives offsets of 3, 6 and 9 units.
                        int m = 1;
                        List<float> refVector = new List<float>();
                        float burdenFloat = 0;
                        float spacingFloat = 0;
                        for (int i = m; i < numberOfRows + m; i++)
                        {
                            // Row i adds AllBurdens[i-1], or the last entry once the list runs
                            // out. With {2, 4} and 3 rows the cumulative offsets are 2, 6 and 10.
                            if (AllBurdens.Count > 0)
                            {
                                if (i - m - 1 < AllBurdens.Count)
                                {
                                    burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                }
                                else
                                {
                                    burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                }
                            }
                            else
                            {
                                burdenFloat += (i == 0 ? 0 : burden);
                            }
                            // Starts from the global hole count; the per-row lists may override it
                            // below.
                            int localHolesPerRow = holesPerRow;
                            // Row i takes AllSpacings[i-1], or the last entry. Its hole count
                            // comes from AllHolesPerRow at i-1 or at i, depending on the branch,
                            // again falling back to the last entry.
                            if (AllSpacings.Count > 0)
                            {
                                if (i - m - 1 < AllSpacings.Count)
                                {
                                    spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                    localHolesPerRow = i - 1 < AllHolesPerRow.Count ? AllHolesPerRow[i - 1] : AllHolesPerRow.Last();
                                }
                                else
                                {
                                    spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                    localHolesPerRow = i < AllHolesPerRow.Count ? AllHolesPerRow[i] : AllHolesPerRow.Last();
                                }
                            }
                            else
                            {
                                spacingFloat = spacing;
                            }

                            // In this mode the row entry is added but no points are stored in it.
                            listPatternStructureVector.Add(new Controles.Pattern.patternStructureVector());
                            for (int j = 0; j < localHolesPerRow; j++)
                            {
                                // Cancellation is checked once per hole, so a superseded layout
                                // stops quickly even for large patterns.
                                if (worker.CancellationPending)
                                {
                                    return;
                                }
                                // Half-spacing shift for staggered rows. Because rows start at 1
                                // here, the first row is an odd row and is shifted.
                                Vector3 dirr = director90 * spacingFloat / 2 * blockPerPixel * TypeOfPattern;

                                // Start minus half the row width, plus j spacings along the row,
                                // plus the cumulative burden back from the arrow. With
                                // blockPerPixel 10, spacing 3 and 10 holes, the first hole is 135
                                // pixels to one side and the others follow every 30 pixels.
                                Vector3 pos = points[0] - director90 * distances / 2 * blockPerPixel;
                                pos += director90 * (j * spacingFloat * blockPerPixel);
                                pos += director * (burdenFloat * blockPerPixelY);

                                if (i % 2 == 1)
                                {
                                    pos += dirr;
                                }
                                // Only the first row measures against the crest. It records one
                                // offset per hole, and later rows reuse it by column index j.
                                if (useAttenuation && i == 1)
                                {
                                    refVector.Add(0);
                                    // Every crest edge is tested against a segment that starts at
                                    // the hole and reaches one cumulative burden along director.
                                    // When several edges cross it, the last hit overwrites the
                                    // offset.
                                    for (int k = 0; k < Main.getTerrain().CrestAndToe.Crest.Count - 1; k++)
                                    {

                                        Mathes.intersectionTwoLines intersection = Mathes.IntersectTwoLinesOnlySegment(pos, pos + burdenFloat * blockPerPixelY * director, Main.getXNA().getProjectedPointFromRealToScreen(Main.getTerrain().CrestAndToe.Crest[k]), Main.getXNA().getProjectedPointFromRealToScreen(Main.getTerrain().CrestAndToe.Crest[k + 1]));

                                        if (!intersection.isSingular)
                                        {
                                            Vector3 interP = intersection.intersection;
                                            // The target sits one burden beyond the crossing. Its
                                            // distance from the hole is positive when it lies
                                            // ahead along director and negative when behind. If
                                            // the crossing is 10 pixels ahead and the burden is 30
                                            // pixels, the offset is +40.
                                            Vector3 point = interP + burdenFloat * blockPerPixelY * director;
                                            float distance = 0;

                                            if (Mathes.angleBetweenVectors(point - pos, director) < 90)
                                            {
                                                distance = (point - pos).Length();

                                            }
                                            else
                                            {
                                                distance = -(point - pos).Length();
                                            }

                                            refVector[refVector.Count - 1] = distance;
                                        }
                                    }
                                }
                                // Both branches apply the same offset. Column j uses the first-row
                                // offset at j, or the last one if this row has more holes. With
                                // attenuation 15, rows 1, 2 and 3 get 100, 85 and 70 percent, and
                                // row 8 gets 0 because 1-7×0.15 is negative.
                                if (AllBurdens.Count == 0)
                                {
                                    pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation / 100 > 0 ? 1 - (i - 1) * attenuation / 100 : 0)));
                                }
                                else
                                {
                                    pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation / 100 > 0 ? 1 - (i - 1) * attenuation / 100 : 0)));

                                }
                                // useAttenuation always holds in this branch, so the line number
                                // is i, counting from 1. useToe tells readers that the second pass
                                // fills toePosition.
                                boreholeMarkers.Add(new boreholePositionAndLineNumber { position = pos, lineNumber = useAttenuation ? i : i + 1, useToe = true });

                                if (i == 0 && j == 0)
                                {
                                    RefFirstBorehole = points[0];
                                }
                            }
                        }


                        // The second pass repeats the same row and hole enumeration against the
                        // toe, using attenuation2. n walks the markers in the order the first pass
                        // created them, so both passes must give the same holes in the same order.
                        int n = 0;
                        m = 1;
                        refVector = new List<float>();
                        burdenFloat = 0;
                        spacingFloat = 0;
                        for (int i = m; i < numberOfRows + m; i++)
                        {
                            if (AllBurdens.Count > 0)
                            {
                                if (i - m - 1 < AllBurdens.Count)
                                {
                                    burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                }
                                else
                                {
                                    burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                }
                            }
                            else
                            {
                                burdenFloat += (i == 0 ? 0 : burden);
                            }
                            int localHolesPerRow = holesPerRow;
                            if (AllSpacings.Count > 0)
                            {
                                if (i - m - 1 < AllSpacings.Count)
                                {
                                    spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                    localHolesPerRow = i - 1 < AllHolesPerRow.Count ? AllHolesPerRow[i - 1] : AllHolesPerRow.Last();
                                }
                                else
                                {
                                    spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                    localHolesPerRow = i < AllHolesPerRow.Count ? AllHolesPerRow[i] : AllHolesPerRow.Last();
                                }
                            }
                            else
                            {
                                spacingFloat = spacing;
                            }

                            listPatternStructureVector.Add(new Controles.Pattern.patternStructureVector());
                            for (int j = 0; j < localHolesPerRow; j++)
                            {
                                if (worker.CancellationPending)
                                {
                                    return;
                                }
                                Vector3 dirr = director90 * spacingFloat / 2 * blockPerPixel * TypeOfPattern;

                                Vector3 pos = points[0] - director90 * distances / 2 * blockPerPixel;
                                pos += director90 * (j * spacingFloat * blockPerPixel);
                                pos += director * (burdenFloat * blockPerPixelY);

                                if (i % 2 == 1)
                                {
                                    pos += dirr;
                                }
                                // The toe offsets are rebuilt from scratch on the first row,
                                // because refVector was reset above.
                                if (useAttenuation && i == 1)
                                {
                                    refVector.Add(0);
                                    for (int k = 0; k < Main.getTerrain().CrestAndToe.Toe.Count - 1; k++)
                                    {

                                        Mathes.intersectionTwoLines intersection = Mathes.IntersectTwoLinesOnlySegment(pos, pos + burdenFloat * blockPerPixelY * director, Main.getXNA().getProjectedPointFromRealToScreen(Main.getTerrain().CrestAndToe.Toe[k]), Main.getXNA().getProjectedPointFromRealToScreen(Main.getTerrain().CrestAndToe.Toe[k + 1]));

                                        if (!intersection.isSingular)
                                        {
                                            Vector3 interP = intersection.intersection;
                                            Vector3 point = interP + burdenFloat * blockPerPixelY * director;
                                            float distance = 0;

                                            if (Mathes.angleBetweenVectors(point - pos, director) < 90)
                                            {
                                                distance = (point - pos).Length();

                                            }
                                            else
                                            {
                                                distance = -(point - pos).Length();
                                            }

                                            refVector[refVector.Count - 1] = distance;
                                        }
                                    }
                                }
                                if (AllBurdens.Count == 0)
                                {
                                    pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation2 / 100 > 0 ? 1 - (i - 1) * attenuation2 / 100 : 0)));
                                }
                                else
                                {
                                    pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation2 / 100 > 0 ? 1 - (i - 1) * attenuation2 / 100 : 0)));

                                }
                                // A list of structs returns copies, so the whole element is
                                // rebuilt to set toePosition while keeping the other fields.
                                boreholeMarkers[n] = new boreholePositionAndLineNumber { position = boreholeMarkers[n].position, lineNumber = boreholeMarkers[n].lineNumber, useToe = boreholeMarkers[n].useToe, toePosition = pos };
                                n++;

                            }
                        }
                    }
                    else
                    {
                        // Single-pass layout. Without attenuation, rows start at 0, so the first
                        // row lies on the arrow start's line with no burden offset.
                        int initial = 0;
                        List<float> refVector = new List<float>();
                        if (useAttenuation)
                        {
                            initial = 1;
                        }

                        float burdenFloat = 0;
                        float spacingFloat = 0;
                        for (int i = initial; i < numberOfRows + initial; i++)
                        {
                            // Without attenuation, row 0 adds nothing and row i adds
                            // AllBurdens[i-1], or the last entry. With {2, 4} and 4 rows the
                            // offsets are 0, 2, 6 and 10.
                            if (AllBurdens.Count > 0)
                            {
                                if (i - initial - 1 < AllBurdens.Count)
                                {
                                    if (useAttenuation)
                                    {
                                        burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                    }
                                    else
                                    {
                                        burdenFloat += i == 0 ? 0 : (float)AllBurdens[i - 1];
                                    }
                                }
                                else
                                {
                                    if (useAttenuation)
                                    {
                                        burdenFloat += i - 1 < AllBurdens.Count ? (float)AllBurdens[i - 1] : (float)AllBurdens.Last();
                                    }
                                    else
                                    {
                                        burdenFloat += i == 0 ? 0 : (float)AllBurdens.Last();
                                    }
                                }
                            }
                            else
                            {
                                burdenFloat += (i == 0 ? 0 : burden);
                            }

                            int localHolesPerRow = holesPerRow;
                            // Without attenuation, row i takes AllSpacings[i] and
                            // AllHolesPerRow[i], or the last entries once i passes the end. With
                            // attenuation, the indexing matches the crest-and-toe pass.
                            if (AllSpacings.Count > 0)
                            {
                                if (i - initial - 1 < AllSpacings.Count)
                                {
                                    if (useAttenuation)
                                    {
                                        spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                        localHolesPerRow = i - 1 < AllHolesPerRow.Count ? AllHolesPerRow[i - 1] : AllHolesPerRow.Last();
                                    }
                                    else
                                    {
                                        spacingFloat = i < AllSpacings.Count ? (float)AllSpacings[i] : (float)AllSpacings.Last();
                                        localHolesPerRow = i < AllHolesPerRow.Count ? AllHolesPerRow[i] : AllHolesPerRow.Last();
                                    }

                                }
                                else
                                {
                                    if (useAttenuation)
                                    {
                                        spacingFloat = i - 1 < AllSpacings.Count ? (float)AllSpacings[i - 1] : (float)AllSpacings.Last();
                                        localHolesPerRow = i < AllHolesPerRow.Count ? AllHolesPerRow[i] : AllHolesPerRow.Last();
                                    }
                                    else
                                    {
                                        spacingFloat = (float)AllSpacings.Last();
                                        localHolesPerRow = AllHolesPerRow.Last();
                                    }
                                }
                            }
                            else
                            {
                                spacingFloat = spacing;
                            }

                            listPatternStructureVector.Add(new Controles.Pattern.patternStructureVector());
                            for (int j = 0; j < localHolesPerRow; j++)
                            {
                                if (worker.CancellationPending)
                                {
                                    return;
                                }
                                Vector3 dirr = director90 * spacingFloat / 2 * blockPerPixel * TypeOfPattern;

                                Vector3 pos = points[0] - director90 * distances / 2 * blockPerPixel;
                                pos += director90 * (j * spacingFloat * blockPerPixel);
                                pos += director * (burdenFloat * blockPerPixelY);

                                if (i % 2 == 1)
                                {
                                    pos += dirr;
                                }
                                if (useAttenuation && i == 1)
                                {
                                    refVector.Add(0);
                                    // UseCrest picks which line's edges are tested. An empty or
                                    // one-point line gives no edges and leaves the offsets at 0.
                                    for (int k = 0; k < (UseCrest ? Main.getTerrain().CrestAndToe.Crest.Count - 1 : Main.getTerrain().CrestAndToe.Toe.Count - 1); k++)
                                    {

                                        Mathes.intersectionTwoLines intersection = Mathes.IntersectTwoLinesOnlySegment(pos, pos + burdenFloat * blockPerPixelY * director, Main.getXNA().getProjectedPointFromRealToScreen(UseCrest ? Main.getTerrain().CrestAndToe.Crest[k] : Main.getTerrain().CrestAndToe.Toe[k]), Main.getXNA().getProjectedPointFromRealToScreen(UseCrest ? Main.getTerrain().CrestAndToe.Crest[k + 1] : Main.getTerrain().CrestAndToe.Toe[k + 1]));

                                        if (!intersection.isSingular)
                                        {
                                            Vector3 interP = intersection.intersection;
                                            Vector3 point = interP + burdenFloat * blockPerPixelY * director;
                                            float distance = 0;

                                            if (Mathes.angleBetweenVectors(point - pos, director) < 90)
                                            {
                                                distance = (point - pos).Length();

                                            }
                                            else
                                            {
                                                distance = -(point - pos).Length();
                                            }

                                            refVector[refVector.Count - 1] = distance;
                                        }
                                    }
                                }
                                // Without attenuation the rows stay straight; refVector is empty
                                // then, and this guard keeps Last() from being called on it.
                                if (useAttenuation)
                                {
                                    if (AllBurdens.Count == 0)
                                    {
                                        pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation / 100 > 0 ? 1 - (i - 1) * attenuation / 100 : 0)));
                                    }
                                    else
                                    {
                                        pos += director * (((j < refVector.Count ? refVector[j] : refVector.Last()) * (1 - (i - 1) * attenuation / 100 > 0 ? 1 - (i - 1) * attenuation / 100 : 0)));

                                    }
                                }
                                // The row entry gets each hole position, but spacing, holesPerLine
                                // and burden are always the global values, even when per-row lists
                                // set this row.
                                listPatternStructureVector.Last().points.Add(pos);
                                listPatternStructureVector.Last().spacing = spacing;
                                listPatternStructureVector.Last().lineNumber = i + 1;
                                listPatternStructureVector.Last().holesPerLine = holesPerRow;
                                listPatternStructureVector.Last().burden = burden;
                                // These store the same list instances, not copies, so later edits
                                // to AllBurdens or AllSpacings show through the stored entries.
                                listPatternStructureVector.Last().listBurden = AllBurdens;
                                listPatternStructureVector.Last().listSpacing = AllSpacings;

                                // Line numbers start at 1 in both cases: i when rows start at 1,
                                // and i+1 when they start at 0.
                                boreholeMarkers.Add(new boreholePositionAndLineNumber { position = pos, lineNumber = useAttenuation ? i : i + 1, useToe = false });

                                // Only reached when rows start at 0, that is, without attenuation.
                                if (i == 0 && j == 0)
                                {
                                    RefFirstBorehole = points[0];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Grid mode: the polygon is projected to screen and holes are placed on a
                    // lattice, then kept only if they fall inside.
                    List<Vector3> polygons = new List<Vector3>();
                    polygons.AddRange(polygon.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).ToList());
                    float minX = polygons.Min(x => x.X);
                    float maxX = polygons.Max(x => x.X);
                    float minY = polygons.Min(x => x.Y);
                    float maxY = polygons.Max(x => x.Y);
                    Vector3 centerD = points[0] - Mathes.getCenterOfPoints(polygons);
                    // The diagonal of the projected bounding box, in pixels, sets how far the
                    // lattice reaches in both directions from the arrow start.
                    float distance = Vector2.Distance(new Vector2(minX, minY), new Vector2(maxX, maxY));
                    // Lattice half-extents in holes and rows. A 300-pixel diagonal with 30-pixel
                    // spacing and burden gives 11 each, so both loops run from -12 to 10, which is
                    // 23 steps.
                    int limitY = (int)(distance / (spacing * blockPerPixel) + 1);
                    int limitX = (int)(distance / ((burden) * blockPerPixelY) + 1);
                    for (int j = -limitX - 1; j < limitX; j++)
                    {
                        listPatternStructureVector.Add(new Controles.Pattern.patternStructureVector());
                        for (int i = -limitY - 1; i < limitY; i++)
                        {
                            // Each lattice point is the arrow start, moved half the diagonal
                            // sideways in pixels, plus i spacings along the row and j burdens
                            // along director.
                            Vector3 dirr = director90 * spacing / 2 * blockPerPixel * TypeOfPattern;
                            Vector3 pos = points[0];
                            pos += director90 * distance / 2;
                            pos += i * spacing * blockPerPixel * director90;
                            pos += j * burden * blockPerPixelY * director;
                            // Math.Abs is needed because C# % keeps the sign of the dividend: -3 %
                            // 2 is -1.
                            if (Math.Abs(j % 2) == 1)
                            {
                                pos += dirr;
                            }

                            // Points outside the polygon are dropped, so rows that miss it keep an
                            // empty entry. Line numbers j+1 can be zero or negative here.
                            if (Mathes.VerifyIfPointIsInsidePolygon(polygons, pos))
                            {
                                boreholeMarkers.Add(new boreholePositionAndLineNumber { position = pos, lineNumber = j + 1, useToe = false });
                                listPatternStructureVector.Last().points.Add(pos);
                                listPatternStructureVector.Last().spacing = spacing;
                                listPatternStructureVector.Last().lineNumber = j + 1;
                                listPatternStructureVector.Last().holesPerLine = holesPerRow;
                                listPatternStructureVector.Last().burden = burden;
                                listPatternStructureVector.Last().listBurden = allBurdens;
                                listPatternStructureVector.Last().listSpacing = AllSpacings;
                            }

                            // Set at the lattice corner whether or not that point is inside the
                            // polygon.
                            if (j == -limitX && i == -limitY)
                            {
                                RefFirstBorehole = points[0];
                            }
                        }
                    }
                }
                // The existing list is cleared and refilled in place, so code already holding the
                // BoreholeMarkers reference sees the new holes.
                BoreholeMarkers.Clear();
                BoreholeMarkers.AddRange(boreholeMarkers);
            }
            catch (Exception)
            {

            }
            }



        }
        /// <summary>
        /// BackgroundWorker raises this on the context that called RunWorkerAsync. The bar shows
        /// the single 50 percent report and is reset to 0 when the worker completes.
        /// </summary>
        private void BackgroundWorkerMountBoreholes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Main.getProgressBarItem().Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Runs for every worker that finishes, including one that returned early after being
        /// superseded, because DoWork never sets e.Cancel.
        /// </summary>
        private void BackgroundWorkerMountBoreholes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Main.getProgressBarItem().Value = 0;
                // Only controls whose exact type is the pattern control are checked. A control
                // flagged with startAfterBackGround is confirmed as though its OK button had been
                // clicked, once the layout has settled.
                for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                {
                    if (Main.getXNA().Controls[i].GetType() == typeof(Controles.Pattern.Pattern))
                    {
                        Controles.Pattern.Pattern patternControl = (Controles.Pattern.Pattern)Main.getXNA().Controls[i];
                        if (patternControl.startAfterBackGround)
                        {
                            patternControl.buttonOk_Click(null, null);
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }
}
