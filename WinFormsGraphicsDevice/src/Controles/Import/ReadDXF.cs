/*
 * Loads a DXF file into a checkable grid and an X–Y scatter preview, then hands the checked rows,
 * as lists of strings, to the import object the form was built with. Each constructor stores its
 * importer, sets which controls and columns show, and calls fillData and then updateGraph.
 * fillData reads the file with netDxf and, if that throws, again with IxMilia.Dxf, gathering rows
 * into dxfList. mountImportTerrain filters dxfList by entity kind into the grid and samples very
 * large sets; the combo box runs it again. Chart series 0 mirrors the checked rows and series 1
 * the selected checked rows, and buttonOk writes DtSet to the importer and closes.
 */
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar.Charts.Style;
using DevComponents.DotNetBar.Charts;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System;
using System.IO;
using netDxf;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using Microsoft.Xna.Framework;
using IxMilia.Dxf;
using IxMilia.Dxf.Entities;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ReadDXF : Form
    {
        /// <summary>
        /// Host window; supplies the progress bar, configuration, graphics device and database
        /// access used throughout the form.
        /// </summary>
        Main Main;
        /// <summary>
        /// Every row read from the file, one entry per point, vertex or corner. fillData rebuilds
        /// it, and mountImportTerrain and checkBox1 read from it.
        /// </summary>
        List<dxfElements> dxfList = new List<dxfElements>();
        /// <summary>
        /// Path of the DXF file, opened by both readers in fillData.
        /// </summary>
        private string address;
        /// <summary>
        /// The importer fields set by the constructor decide what fillData shows and which object
        /// buttonOk gives DtSet to. buttonOk checks them in the order crest-toe, boreholes, line,
        /// terrain, then zone.
        /// </summary>
        ImportBoreholes ImportBoreholes;
        ImportTerrainInformation ImportTerrainInformation;
        ImportZone ImportZone;
        ImportAndExport.ImportLine ImportLine;
        /// <summary>
        /// True when the current filter produced more than 20000 rows. The grid then holds only a
        /// 1000-row sample, and buttonOk exports dxfListGiantPoints instead of the grid.
        /// </summary>
        bool giantPoints = false;
       public bool usingFace3D = false;
        /// <summary>
        /// The kept row set while giantPoints is true, capped when needed; emptied otherwise and
        /// after export.
        /// </summary>
        List<dxfElements> dxfListGiantPoints = new List<dxfElements>();
        ImportAndExport.ImportCrestToe ImportCrestToe;
        /// <summary>
        /// Preview segments built by the netDxf reader, at most 1000 in all. Each is tagged with
        /// its entity kind so buttonOk can pass on only those matching typeOfEntytie.
        /// </summary>
        List<lineAndType> linesToCreate = new List<lineAndType>();
        /// <summary>
        /// Entity kind shown by the last non-zone mountImportTerrain call; stays empty for indexes
        /// outside 0 to 4.
        /// </summary>
        string typeOfEntytie = "";

        /// <summary>
        /// Crest-toe mode keeps all seven grid columns, hides both check boxes and adds a sixth
        /// combo entry, whose index 5 makes mountImportTerrain list every row.
        /// </summary>
        public ReadDXF(string address, Main Main, ImportAndExport.ImportCrestToe ImportCrestToe)
        {
            this.Main = Main;
            this.address = address;
            this.ImportCrestToe = ImportCrestToe;
            // InitializeComponent creates the controls, so it must run before any of them is
            // touched below.
            InitializeComponent();
            checkBox1.Visible = false;

            label1.Visible = true;
            comboBoxEx1.Visible = true;
            // Appended after the five designer items, so this entry has index 5.
            comboBoxEx1.Items.Add("All Data");

            checkBox2.Checked = false;
            checkBox2.Visible = false;

            // fillData fills the grid first, because updateGraph plots from the grid cells.
            fillData();
            updateGraph();
        }
        /// <summary>
        /// Borehole or terrain mode, depending on which of the two importers is non-null.
        /// </summary>
        public ReadDXF(string address, Main Main, ImportBoreholes ImportBoreholes, ImportTerrainInformation ImportTerrainInformation)
        {
            this.Main = Main;
            this.address = address;
            this.ImportBoreholes = ImportBoreholes;
            this.ImportTerrainInformation = ImportTerrainInformation;

            InitializeComponent();

            // ImportZone is never assigned in this constructor, so this test comes down to
            // ImportBoreholes being null, that is terrain mode.
            if (ImportBoreholes == null && this.ImportZone == null)
            {
                checkBox1.Visible = false;
                // Removing index 6 before index 5 keeps the second index valid. In the reverse
                // order only six columns would remain and RemoveAt(6) would throw. Terrain rows
                // keep only select, Type, X, Y and Z.
                dataGridView.Columns.RemoveAt(6);
                dataGridView.Columns.RemoveAt(5);

                label1.Visible = true;
                comboBoxEx1.Visible = true;
                comboBoxEx1.Items.Add("All Data");
                // Starts off; buttonOk sets it to true only when combo index 4, the faces view, is
                // chosen.
                ImportTerrainInformation.useTriangulation = false;
            }
            else
            {
                // In borehole mode this check box picks points over circles when the file has both
                // kinds.
                checkBoxBoreholeUsePoints.Visible = true;
                checkBox2.Checked = false;
                checkBox2.Visible = false;
            }

            fillData();
            updateGraph();

        }
        /// <summary>
        /// Zone mode. ImportBoreholes is never assigned here, so the first branch runs only when
        /// ImportZone is null.
        /// </summary>
        public ReadDXF(string address, Main Main, ImportZone ImportZone)
        {
            this.Main = Main;
            this.address = address;
            this.ImportZone = ImportZone;
            InitializeComponent();

            if (this.ImportBoreholes == null && ImportZone == null)
            {
                checkBox1.Visible = false;
                dataGridView.Columns.RemoveAt(6);
                dataGridView.Columns.RemoveAt(5);
                label1.Visible = true;
                comboBoxEx1.Visible = true;
            }
            else
            {
                checkBox2.Checked = false;
                checkBox2.Visible = false;
                label1.Visible = true;
                comboBoxEx1.Visible = true;
                // Becomes index 5, which the zone branch of mountImportTerrain maps to CIRCLE
                // rows.
                comboBoxEx1.Items.Add("Circle");
            }
            fillData();
            updateGraph();
        }

        /// <summary>
        /// Line mode. The grid keeps D and Aux, which mountImportTerrain fills with layer and
        /// label_2 only for this importer.
        /// </summary>
        public ReadDXF(string address, Main Main, ImportAndExport.ImportLine ImportLine)
        {
            this.Main = Main;
            this.address = address;
            this.ImportLine = ImportLine;
            InitializeComponent();
            
            checkBox2.Checked = false;
            checkBox2.Visible = false;
            label1.Visible = true;
            comboBoxEx1.Visible = true;
            comboBoxEx1.Items.Add("Circle");

            fillData();
            updateGraph();
        }

        /// <summary>
        /// Builds dxfList from the file and fills the grid. netDxf is tried first. Any exception
        /// that escapes its block goes to the IxMilia reader in the catch; this includes the
        /// borehole region, which has no inner try. In the netDxf terrain path each entity kind has
        /// its own empty catch, so a kind that fails is skipped and the others are still read.
        /// </summary>
        public void fillData()
        {
            try
            {
                // Throws for files netDxf cannot parse, which sends control to the second reader
                // in the catch.
                DxfDocument doc = DxfDocument.Load(address);

                // Fresh lists on each call, so running fillData again does not stack rows.
                dxfList = new List<dxfElements>();
                linesToCreate = new List<lineAndType>();

                #region import from boreholes
                // The borehole branch returns before the terrain regions, so borehole mode never
                // reads polylines, faces or lines.
                if (ImportBoreholes != null)
                {
                    for (int i = 0; i < doc.Circles.Count; i++)
                    {
                        dxfList.Add(new dxfElements
                        {
                            type = "CIRCLE",
                            x = doc.Circles[i].Center.X,
                            y = doc.Circles[i].Center.Y,
                            z = doc.Circles[i].Center.Z,
                            radio = doc.Circles[i].Radius,
                            label = "",
                            label_2 = "CIRCLE " + i
                        });
                    }
                    // Points carry no size, so they take half the default borehole diameter as
                    // radius. With a diameter of 0.1, radio is 0.05 and the D column later shows
                    // 0.100.
                    float Diameter = DatabaseExtraction.getDefaultBoreholesConfig(Main).Diameter;
                    for (int i = 0; i < doc.Points.Count; i++)
                    {
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = Diameter / 2,
                            type = "POINT",
                            x = doc.Points[i].Position.X,
                            y = doc.Points[i].Position.Y,
                            z = doc.Points[i].Position.Z,
                            label_2 = "POINT " + i
                        });
                    }
                    // TEXT rows keep their string in label; checkBox1 later matches them to the
                    // nearest grid row.
                    for (int i = 0; i < doc.Texts.Count; i++)
                    {
                        dxfList.Add(new dxfElements
                        {
                            type = "TEXT",
                            x = doc.Texts[i].Position.X,
                            y = doc.Texts[i].Position.Y,
                            z = doc.Texts[i].Position.Z,
                            radio = 0,
                            label = doc.Texts[i].Value,
                            label_2 = "TEXT " + i
                        });
                    }

                    // Circles and points both count unless the file has both kinds; then
                    // checkBoxBoreholeUsePoints picks one. TEXT rows are never listed in the grid.
                    List<dxfElements> dxfListB = dxfList.Where(x => x.type == "CIRCLE" || x.type == "POINT").ToList();
                    if (dxfList.Any(x => x.type == "CIRCLE"))
                    {
                        if (dxfList.Any(x => x.type == "POINT"))
                        {
                            if (checkBoxBoreholeUsePoints.Checked)
                            {
                                dxfListB = dxfList.Where(x => x.type == "POINT").ToList();
                            }
                            else
                            {
                                dxfListB = dxfList.Where(x => x.type == "CIRCLE").ToList();
                            }
                        }
                    }
                        // AllowUserToAddRows is false, so the grid has no new-row placeholder and
                        // Rows.Count - 1 is always the row just added.
                        dataGridView.Rows.Clear();

                    double total = dxfListB.Count;
                    double p = 0;
                    foreach (var itx in dxfListB)
                    {
                        // Progress is the share of rows done: at p = 250 of 1000 it reads 25.
                        Main.getProgressBarItem().Value = (int)(100 * (p / total));
                        p++;
                        dataGridView.Rows.Add();
                        // Type reads CIRCLE for point rows too, and D holds the diameter, twice
                        // radio.
                        dataGridView[1, dataGridView.Rows.Count - 1].Value = "CIRCLE";
                        dataGridView[2, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.x);
                        dataGridView[3, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.y);
                        dataGridView[4, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.z);
                        dataGridView[5, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.radio * 2);
                        dataGridView[6, dataGridView.Rows.Count - 1].Value = "";
                        // Every row starts checked, so updateGraph plots all of them.
                        dataGridView[0, dataGridView.Rows.Count - 1].Value = true;
                    }
                    Main.getProgressBarItem().Value = 0;
                    // Only the check column stays editable.
                    dataGridView.Columns[0].ReadOnly = false;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;
                    dataGridView.Columns[4].ReadOnly = true;
                    dataGridView.Columns[5].ReadOnly = true;
                    dataGridView.Columns[6].ReadOnly = true;
                    return;
                }
                #endregion

                #region import to terrain data
                #region Polylines
                // Each polyline adds one row per vertex. Consecutive vertices more than 0.1 apart
                // also yield a preview Line, until 1000 segments exist across all kinds. Vertices
                // (0,0,0), (0,0.05,0) and (3,4,0) give three rows but one segment, because the
                // first pair is only 0.05 apart.
                try
                {
                    for (int i = 0; i < doc.Polylines.Count; i++)
                    {
                        for (int j = 0; j < doc.Polylines[i].Vertexes.Count; j++)
                        {
                            dxfList.Add(new dxfElements
                            {
                                label = "",
                                radio = 0,
                                type = "POLYLINE",
                                x = doc.Polylines[i].Vertexes[j].Position.X,
                                y = doc.Polylines[i].Vertexes[j].Position.Y,
                                z = doc.Polylines[i].Vertexes[j].Position.Z,
                                label_2 = "POLYLINE " + i
                            });
                            if (j < doc.Polylines[i].Vertexes.Count - 1)
                            {
                                // Coordinates are narrowed to float for the XNA Vector3 distance
                                // test.
                                if (Vector3.Distance(new Vector3((float)doc.Polylines[i].Vertexes[j].Position.X, (float)doc.Polylines[i].Vertexes[j].Position.Y, (float)doc.Polylines[i].Vertexes[j].Position.Z),
                                    new Vector3((float)doc.Polylines[i].Vertexes[j + 1].Position.X, (float)doc.Polylines[i].Vertexes[j + 1].Position.Y, (float)doc.Polylines[i].Vertexes[j + 1].Position.Z)) > 0.1f && linesToCreate.Count < 1000)
                                {
                                    // Segments end at DrawPoints of size 0.3 in the same brown.
                                    // buttonOk passes them on only when checkBox2 is checked.
                                    linesToCreate.Add(new lineAndType
                                    {
                                        type = "POLYLINE",
                                        line = new Line(new DrawPoint(new Vector3((float)doc.Polylines[i].Vertexes[j].Position.X,
                                            (float)doc.Polylines[i].Vertexes[j].Position.Y, (float)doc.Polylines[i].Vertexes[j].Position.Z), 0.3f, Main.getXNA(), new Color(178, 59, 0)),
                                            new DrawPoint(new Vector3((float)doc.Polylines[i].Vertexes[j + 1].Position.X,
                                            (float)doc.Polylines[i].Vertexes[j + 1].Position.Y, (float)doc.Polylines[i].Vertexes[j + 1].Position.Z), 0.3f, Main.getXNA(), new Color(178, 59, 0)), Main, false, false)
                                    });
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                #endregion

                #region LwPolylines
                // Lightweight polylines store 2D vertices, so each vertex takes the polyline's
                // Elevation as Z, both for the row and for the segment test.
                try
                {
                    for (int i = 0; i < doc.LwPolylines.Count; i++)
                    {
                        for (int j = 0; j < doc.LwPolylines[i].Vertexes.Count; j++)
                        {
                            dxfList.Add(new dxfElements
                            {
                                label = "",
                                radio = 0,
                                type = "LWPOLYLINE",
                                x = doc.LwPolylines[i].Vertexes[j].Position.X,
                                y = doc.LwPolylines[i].Vertexes[j].Position.Y,
                                z = doc.LwPolylines[i].Elevation,
                                label_2 = "LWPOLYLINE " + i
                            });
                            if (j < doc.LwPolylines[i].Vertexes.Count - 1)
                            {
                                if (Vector3.Distance(new Vector3((float)doc.LwPolylines[i].Vertexes[j].Position.X, (float)doc.LwPolylines[i].Vertexes[j].Position.Y, (float)doc.LwPolylines[i].Elevation),
                                    new Vector3((float)doc.LwPolylines[i].Vertexes[j + 1].Position.X, (float)doc.LwPolylines[i].Vertexes[j + 1].Position.Y, (float)doc.LwPolylines[i].Elevation)) > 0.1f && linesToCreate.Count < 1000)
                                {
                                    linesToCreate.Add(new lineAndType
                                    {
                                        type = "LWPOLYLINE",
                                        line = new Line(new DrawPoint(new Vector3((float)doc.LwPolylines[i].Vertexes[j].Position.X,
                                            (float)doc.LwPolylines[i].Vertexes[j].Position.Y, (float)doc.LwPolylines[i].Elevation), 0.3f, Main.getXNA(), new Color(178, 59, 0)),
                                            new DrawPoint(new Vector3((float)doc.LwPolylines[i].Vertexes[j + 1].Position.X,
                                            (float)doc.LwPolylines[i].Vertexes[j + 1].Position.Y, (float)doc.LwPolylines[i].Elevation), 0.3f, Main.getXNA(), new Color(178, 59, 0)), Main, false, false)
                                    });
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                #endregion

                #region Faces3d


                // Each 3D face adds three rows, one per corner, in corner order; usingFacesAux
                // records whether any face was read.
                try
                {
                    bool usingFacesAux = false;
                    for (int i = 0; i < doc.Faces3d.Count; i++)
                    {
                        usingFacesAux = true;

                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "FACE",
                            x = doc.Faces3d[i].FirstVertex.X,
                            y = doc.Faces3d[i].FirstVertex.Y,
                            z = doc.Faces3d[i].FirstVertex.Z,
                            label_2 = ""
                        });
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "FACE",
                            x = doc.Faces3d[i].SecondVertex.X,
                            y = doc.Faces3d[i].SecondVertex.Y,
                            z = doc.Faces3d[i].SecondVertex.Z,
                            label_2 = ""
                        });
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "FACE",
                            x = doc.Faces3d[i].ThirdVertex.X,
                            y = doc.Faces3d[i].ThirdVertex.Y,
                            z = doc.Faces3d[i].ThirdVertex.Z,
                            label_2 = ""
                        });
                    }

                    if (usingFacesAux)
                    {
                        // Distinct runs over the whole list, including the polyline rows added
                        // above. dxfElements keeps the plain equality of a class, so it drops no
                        // row read here and each face keeps its three corners, which the
                        // triangulation takes three by three. Face rows are then numbered 1, 2,
                        // 3... in list order.
                        dxfList = dxfList.Distinct().ToList();
                        int indice = 1;
                        for (int i = 0; i < dxfList.Count; i++)
                        {
                            if (dxfList[i].type == "FACE")
                            {
                                dxfList[i].label_2 = "FACE 3D " + indice;
                                indice += 1;
                            }
                        }
                    }
                }
                catch
                {
                }
                #endregion

                #region Points
                // Terrain point rows keep radio 0, unlike point rows in the borehole branch.
                try
                {
                    for (int i = 0; i < doc.Points.Count; i++)
                    {
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "POINT",
                            x = doc.Points[i].Position.X,
                            y = doc.Points[i].Position.Y,
                            z = doc.Points[i].Position.Z,
                            label_2 = "POINT " + i
                        });
                    }
                }
                catch
                {
                }
                #endregion

                #region Lines
                // Each line adds two rows, start and end, that share one label_2. It also adds a
                // preview segment when longer than 0.1 and under the 1000 cap.
                try
                {
                    for (int i = 0; i < doc.Lines.Count; i++)
                    {
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "LINE",
                            x = doc.Lines[i].StartPoint.X,
                            y = doc.Lines[i].StartPoint.Y,
                            z = doc.Lines[i].StartPoint.Z,
                            label_2 = "LINE " + i
                        });
                        dxfList.Add(new dxfElements
                        {
                            label = "",
                            radio = 0,
                            type = "LINE",
                            x = doc.Lines[i].EndPoint.X,
                            y = doc.Lines[i].EndPoint.Y,
                            z = doc.Lines[i].EndPoint.Z,
                            label_2 = "LINE " + i
                        });
                        if (Vector3.Distance(new Vector3((float)doc.Lines[i].StartPoint.X, (float)doc.Lines[i].StartPoint.Y, (float)doc.Lines[i].StartPoint.Z),
                                    new Vector3((float)doc.Lines[i].EndPoint.X, (float)doc.Lines[i].EndPoint.Y, (float)doc.Lines[i].EndPoint.Z)) > 0.1f && linesToCreate.Count < 1000)
                        {
                            linesToCreate.Add(new lineAndType
                            {
                                type = "LINE",
                                line = new Line(new DrawPoint(new Vector3((float)doc.Lines[i].StartPoint.X,
                                    (float)doc.Lines[i].StartPoint.Y, (float)doc.Lines[i].StartPoint.Z), 0.3f, Main.getXNA(), new Color(178, 59, 0)),
                                    new DrawPoint(new Vector3((float)doc.Lines[i].EndPoint.X,
                                    (float)doc.Lines[i].EndPoint.Y, (float)doc.Lines[i].EndPoint.Z), 0.3f, Main.getXNA(), new Color(178, 59, 0)), Main, false, false)
                            });
                        }
                    }
                }
                catch
                {
                }
                #endregion

                // Opens on the polyline view, matching combo index 0.
                mountImportTerrain(0);
                #endregion

            }
            #region importFrom Terrain data
            catch (Exception)
            {
                // Second reader: IxMilia.Dxf walks the entities in file order and turns each kind
                // handled by the switch into rows. Kinds without a case add nothing.
                try
                {
                    DxfFile ReadDxf;
                    // FileShare.ReadWrite lets the file be read while another program holds it
                    // open for writing.
                    using (FileStream stream = new FileStream(address, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        ReadDxf = DxfFile.Load(stream);
                    }
                    // contador starts at -1, so the first entity is numbered 0. label_2 takes its
                    // running value, so rows from different entities carry different numbers.
                    int contador = -1;
                    foreach (var item in ReadDxf.Entities)
                    {
                        contador++;
                        switch (item.EntityType)
                        {
                            case DxfEntityType.Point:
                                DxfModelPoint entit = (DxfModelPoint)item;
                                
                                // Unlike the netDxf path, rows here keep the entity's layer in
                                // label.
                                dxfList.Add(new dxfElements
                                {
                                    label = entit.Layer,
                                    radio = 0,
                                    type = "POINT",
                                    x = entit.Location.X,
                                    y = entit.Location.Y,
                                    z = entit.Location.Z,
                                    label_2 = "POINT " + contador
                                });
                                contador++;
                                break;
                            case DxfEntityType.Face:
                                Dxf3DFace face = (Dxf3DFace)item;
                                dxfList.Add(new dxfElements
                                {
                                    label = face.Layer,
                                    radio = 0,
                                    type = "FACE",
                                    x = face.FirstCorner.X,
                                    y = face.FirstCorner.Y,
                                    z = face.FirstCorner.Z,
                                    label_2 = "FACE " + contador
                                });
                                contador++;
                                dxfList.Add(new dxfElements
                                {
                                    label = face.Layer,
                                    radio = 0,
                                    type = "FACE",
                                    x = face.SecondCorner.X,
                                    y = face.SecondCorner.Y,
                                    z = face.SecondCorner.Z,
                                    label_2 = "FACE " + contador
                                });
                                contador++;
                                dxfList.Add(new dxfElements
                                {
                                    label = face.Layer,
                                    radio = 0,
                                    type = "FACE",
                                    x = face.ThirdCorner.X,
                                    y = face.ThirdCorner.Y,
                                    z = face.ThirdCorner.Z,
                                    label_2 = "FACE " + contador
                                });
                                contador++;
                                break;
                            case DxfEntityType.Circle:
                                DxfCircle circle = (DxfCircle)item;
                                dxfList.Add(new dxfElements
                                {
                                    label = circle.Layer,
                                    radio = circle.Radius,
                                    type = "CIRCLE",
                                    x = circle.Center.X,
                                    y = circle.Center.Y,
                                    z = circle.Center.Z,
                                    label_2 = "CIRCLE " + contador
                                });
                                contador++;
                                break;
                            case DxfEntityType.Line:
                                DxfLine Line = (DxfLine)item;
                                dxfList.Add(new dxfElements
                                {
                                    label = Line.Layer,
                                    radio = 0,
                                    type = "LINE",
                                    x = Line.P1.X,
                                    y = Line.P1.Y,
                                    z = Line.P1.Z,
                                    label_2 = "LINE " + contador
                                });
                                dxfList.Add(new dxfElements
                                {
                                    label = Line.Layer,
                                    radio = 0,
                                    type = "LINE",
                                    x = Line.P2.X,
                                    y = Line.P2.Y,
                                    z = Line.P2.Z,
                                    label_2 = "LINE " + contador
                                });
                                contador++;
                                break;
                            case DxfEntityType.MLine:
                                DxfMLine MLine = (DxfMLine)item;
                                if (MLine.Vertices.Count > 0)
                                {
                                    // Every MLine vertex becomes a LINE row, all sharing one
                                    // label_2.
                                    dxfList.AddRange(MLine.Vertices.Select(x => new dxfElements
                                    {
                                        label = MLine.Layer,
                                        radio = 0,
                                        type = "LINE",
                                        x = x.X,
                                        y = x.Y,
                                        z = x.Z,
                                        label_2 = "LINE " + contador
                                    }).ToList());
                                }
                                contador++;
                                break;
                            case DxfEntityType.XLine:
                                DxfXLine XLine = (DxfXLine)item;
                                // An XLine adds only its first point.
                                dxfList.Add(new dxfElements
                                {
                                    label = XLine.Layer,
                                    radio = 0,
                                    type = "LINE",
                                    x = XLine.FirstPoint.X,
                                    y = XLine.FirstPoint.Y,
                                    z = XLine.FirstPoint.Z,
                                    label_2 = "LINE " + contador
                                });
                                contador++;
                                break;
                            case DxfEntityType.Polyline:
                                DxfPolyline Polyline = (DxfPolyline)item;
                                if (Polyline.Vertices.Count > 0)
                                {
                                    // Polyline rows take each vertex's own layer.
                                    dxfList.AddRange(Polyline.Vertices.Select(x => new dxfElements
                                    {
                                        label = x.Layer,
                                        radio = 0,
                                        type = "POLYLINE",
                                        x = x.Location.X,
                                        y = x.Location.Y,
                                        z = x.Location.Z,
                                        label_2 = "POLYLINE " + contador
                                    }).ToList());
                                }
                                contador++;
                                break;
                            case DxfEntityType.LwPolyline:
                                DxfLwPolyline LwPolyline = (DxfLwPolyline)item;
                                if (LwPolyline.Vertices.Count > 0)
                                {
                                    // LwPolyline vertices are typed POLYLINE in this path, so they
                                    // are listed with polylines under combo index 0 and take the
                                    // Elevation as Z.
                                    dxfList.AddRange(LwPolyline.Vertices.Select(x => new dxfElements
                                    {
                                        label = LwPolyline.Layer,
                                        radio = 0,
                                        type = "POLYLINE",
                                        x = x.X,
                                        y = x.Y,
                                        z = LwPolyline.Elevation,
                                        label_2 = "POLYLINE " + contador
                                    }).ToList());
                                }
                                contador++;
                                break;
                        }
                    }

                    // As in the first reader, this Distinct drops no row read here (plain class
                    // equality), so shared face corners stay with each face.
                    dxfList = dxfList.Distinct().ToList();
                    #region import to terrain data
                    // Terrain mode picks the first view. A file of faces only goes to index 4.
                    // Faces mixed with other kinds go to index 5, which lists all rows. Files
                    // without faces start on polylines.
                    if (ImportTerrainInformation != null)
                    {
                        if (dxfList.Any(x => x.type == "FACE"))
                        {
                            if (!dxfList.Any(x => x.type != "FACE"))
                            {
                                mountImportTerrain(4);
                            }
                            else
                            {
                                mountImportTerrain(5);
                            }
                        }
                        else
                        {
                            mountImportTerrain(0);
                        }
                    }
                    #endregion

                    #region import from boreholes
                    else if (ImportBoreholes != null)
                    {
                        // Only circles are listed here, and Aux shows each row's label_2.
                        List<dxfElements> dxfListB = dxfList.Where(x => x.type == "CIRCLE").ToList();
                        dataGridView.Rows.Clear();

                        double total = dxfListB.Count;
                        double p = 0;
                        foreach (var itx in dxfListB)
                        {
                            Main.getProgressBarItem().Value = (int)(100 * (p / total));
                            p++;
                            dataGridView.Rows.Add();
                            dataGridView[1, dataGridView.Rows.Count - 1].Value = "CIRCLE";
                            dataGridView[2, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.x);
                            dataGridView[3, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.y);
                            dataGridView[4, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.z);
                            dataGridView[5, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.radio * 2);
                            dataGridView[6, dataGridView.Rows.Count - 1].Value = itx.label_2;
                            dataGridView[0, dataGridView.Rows.Count - 1].Value = true;
                        }
                        Main.getProgressBarItem().Value = 0;
                        dataGridView.Columns[0].ReadOnly = false;
                        dataGridView.Columns[1].ReadOnly = true;
                        dataGridView.Columns[2].ReadOnly = true;
                        dataGridView.Columns[3].ReadOnly = true;
                        dataGridView.Columns[4].ReadOnly = true;
                        dataGridView.Columns[5].ReadOnly = true;
                        dataGridView.Columns[6].ReadOnly = true;
                    }
                    #endregion

                    #region independent dxf
                    else
                    {
                        // Crest-toe, line and zone modes list every row, with the layer in D and
                        // label_2 in Aux; the last column is renamed Label.
                        List<dxfElements> dxfListB = dxfList;
                        dataGridView.Rows.Clear();

                        double total = dxfListB.Count;
                        double p = 0;
                        foreach (var itx in dxfListB)
                        {
                            Main.getProgressBarItem().Value = (int)(100 * (p / total));
                            p++;
                            dataGridView.Rows.Add();
                            dataGridView[1, dataGridView.Rows.Count - 1].Value = itx.type;
                            dataGridView[2, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.x);
                            dataGridView[3, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.y);
                            dataGridView[4, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.z);
                            dataGridView[5, dataGridView.Rows.Count - 1].Value = itx.label;
                            dataGridView[6, dataGridView.Rows.Count - 1].Value = itx.label_2;
                            dataGridView[0, dataGridView.Rows.Count - 1].Value = true;
                        }
                        dataGridView.Columns[6].HeaderText = "Label";
                        Main.getProgressBarItem().Value = 0;
                        dataGridView.Columns[0].ReadOnly = false;
                        dataGridView.Columns[1].ReadOnly = true;
                        dataGridView.Columns[2].ReadOnly = true;
                        dataGridView.Columns[3].ReadOnly = true;
                        dataGridView.Columns[4].ReadOnly = true;
                        dataGridView.Columns[5].ReadOnly = true;
                        dataGridView.Columns[6].ReadOnly = true;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Reached when the second reader also fails; the message carries the exception
                    // text.
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            #endregion
            }
        }
        /// <summary>
        /// Fills the grid with the rows of one entity kind, chosen by index (0 polyline, 1
        /// lwpolyline, 2 line, 3 point, 4 face, 5 as handled below), and redraws the chart. Zone
        /// mode filters case-insensitively and shows every match. Other modes match type exactly
        /// and, above 20000 rows, show only a sample.
        /// </summary>
        void mountImportTerrain (int index)
        {
            try
            {
                double total = 0;
                double p = 0;
                List<dxfElements> toGetList;
                // The zone branch filters copies made by getCopy and returns early, so the
                // sampling below never applies to zones.
                if (ImportZone != null)
                {
                    toGetList = dxfList.Select(x => x.getCopy()).ToList();
                    switch (index)
                    {
                        case 0:
                            // Singular and plural names are both accepted, and ToLower makes
                            // POLYLINE match. LWPOLYLINE rows do not match, because the comparison
                            // is on the whole string.
                            toGetList = toGetList.Where(x => x.type.ToLower() == "polyline" || x.type.ToLower() == "polylines").ToList();
                            break;
                        case 1:
                            toGetList = toGetList.Where(x => x.type.ToLower() == "lwpolyline" || x.type.ToLower() == "lwpolylines").ToList();
                            break;
                        case 2:
                            toGetList = toGetList.Where(x => x.type.ToLower() == "line" || x.type.ToLower() == "line2").ToList();
                            break;
                        case 3:
                            toGetList = toGetList.Where(x => x.type.ToLower() == "points" || x.type.ToLower() == "point").ToList();
                            break;
                        case 4:
                            toGetList = toGetList.Where(x => x.type.ToLower() == "face" || x.type.ToLower() == "faces").ToList();
                            break;
                        case 5:
                            // In zone mode index 5 is the added Circle entry.
                            toGetList = toGetList.Where(x => x.type.ToLower() == "circle" || x.type.ToLower() == "circles").ToList();
                            break;
                    }
                    dataGridView.Rows.Clear();
                    total = toGetList.Count;
                    p = 0;
                    foreach (var itx in toGetList)
                    {
                        Main.getProgressBarItem().Value = (int)(100 * (p / total));
                        p++;
                        dataGridView.Rows.Add();
                        dataGridView[1, dataGridView.Rows.Count - 1].Value = itx.type;
                        dataGridView[2, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.x);
                        dataGridView[3, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.y);
                        dataGridView[4, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.z);
                        dataGridView[5, dataGridView.Rows.Count - 1].Value = itx.label;
                        dataGridView[6, dataGridView.Rows.Count - 1].Value = itx.label_2;
                        dataGridView[0, dataGridView.Rows.Count - 1].Value = true;
                    }
                    // Aux is renamed to show the label_2 values.
                    dataGridView.Columns[6].HeaderText = "Label";
                    Main.getProgressBarItem().Value = 0;
                    dataGridView.Columns[0].ReadOnly = false;
                    dataGridView.Columns[1].ReadOnly = true;
                    dataGridView.Columns[2].ReadOnly = true;
                    dataGridView.Columns[3].ReadOnly = true;
                    dataGridView.Columns[4].ReadOnly = true;
                    dataGridView.Columns[5].ReadOnly = true;
                    dataGridView.Columns[6].ReadOnly = true;
                    updateGraph();
                    return;
                }
                // Non-zone modes: typeOfEntytie records the kind shown, which buttonOk later uses
                // to pick preview lines.
                typeOfEntytie = "";
                checkBox2.Enabled = true;
                switch (index)
                {
                    case 0:
                        typeOfEntytie = "POLYLINE";
                        break;
                    case 1:
                        typeOfEntytie = "LWPOLYLINE";
                        break;
                    case 2:
                        typeOfEntytie = "LINE";
                        break;
                    case 3:
                        typeOfEntytie = "POINT";
                        // linesToCreate holds no POINT segments, so the lines check box is
                        // disabled and cleared for this view.
                        checkBox2.Enabled = false;
                        checkBox2.Checked = false;
                        break;
                    case 4:
                        typeOfEntytie = "FACE";
                        break;
                }
                toGetList = new List<dxfElements>();
                toGetList = dxfList.Where(x => x.type == typeOfEntytie).ToList();
                // && binds tighter than ||, so this reads as index 5 with a terrain importer, or
                // index 5 with a crest-toe importer. Either way every row is listed, whatever its
                // kind.
                if (index == 5 && ImportTerrainInformation != null || index == 5 && ImportCrestToe != null)
                {
                    toGetList = dxfList.Select(X => X.getCopy()).ToList();
                }
                    dataGridView.Rows.Clear();

                total = toGetList.Count;
                p = 0;
                // Above 20000 rows, the set is first capped at the configured TotalNumberOfPoints
                // by random sample. The cap is skipped in terrain mode when the combo's selected
                // index is 4. The kept set goes to dxfListGiantPoints, and the grid shows 1000
                // rows drawn from it. With 50000 rows and a limit of 30000, 30000 are exported and
                // 1000 are shown.
                if (toGetList.Count > 20000)
                {
                    if (toGetList.Count > this.Main.getConfiguration().TotalNumberOfPoints)
                    {
                        if (ImportTerrainInformation == null || comboBoxEx1.SelectedIndex != 4)
                        {
                            toGetList = RandomSample.getSample(toGetList, this.Main.getConfiguration().TotalNumberOfPoints);
                        }
                    }

                    // New dxfElements are built, so dxfListGiantPoints holds its own entries
                    // rather than those in toGetList.
                    dxfListGiantPoints = toGetList.Select(x => new dxfElements
                    {
                        label = x.label,
                        x = x.x,
                        label_2 = x.label_2,
                        radio = x.radio,
                        type = x.type,
                        y = x.y,
                        z = x.z
                    }).ToList();

                    // giantPoints stays true until buttonOk exports or a later call finds 20000
                    // rows or fewer.
                    toGetList = RandomSample.getSample(toGetList, 1000);
                    giantPoints = true;
                }
                else
                {
                    giantPoints = false;
                    dxfListGiantPoints = new List<dxfElements>();
                }

                foreach (var itx in toGetList)
                {
                    Main.getProgressBarItem().Value = (int)(100 * (p / total));
                    p++;
                    dataGridView.Rows.Add();
                    dataGridView[1, dataGridView.Rows.Count - 1].Value = itx.type;
                    dataGridView[2, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.x);
                    dataGridView[3, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.y);
                    dataGridView[4, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.000}", itx.z);
                    dataGridView[0, dataGridView.Rows.Count - 1].Value = true;

                    // Only line mode fills D and Aux here; in terrain mode those columns were
                    // removed, and writing to them would throw.
                    if (ImportLine != null)
                    {
                        dataGridView[5, dataGridView.Rows.Count - 1].Value = itx.label;

                        dataGridView[6, dataGridView.Rows.Count - 1].Value = itx.label_2;
                    }
                }
                // The sampled rows are only for viewing, so their check boxes are hidden; buttonOk
                // ignores the grid in this state.
                if (giantPoints)
                {
                    dataGridView.Columns[0].Visible = false;
                }
                Main.getProgressBarItem().Value = 0;
                // Columns 5 and 6 may be absent here, so only the first five are touched.
                dataGridView.Columns[0].ReadOnly = false;
                dataGridView.Columns[1].ReadOnly = true;
                dataGridView.Columns[2].ReadOnly = true;
                dataGridView.Columns[3].ReadOnly = true;
                dataGridView.Columns[4].ReadOnly = true;

                // updateGraph runs after the grid is filled, because it plots from the grid cells.
                updateGraph();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Space toggles the check of every selected row to the opposite of the first selected
        /// row's state: if that row is checked, all become unchecked. The grid is disabled while
        /// the values change and is focused again afterwards.
        /// </summary>
        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar.ToString() == " ")
                {
                    dataGridView.Enabled = false;
                    bool newValue = true;
                    for (int i = 0; i < dataGridView.SelectedRows.Count; i++)
                    {
                        if ((i == 0))
                        {
                            if ((bool)dataGridView[0, dataGridView.SelectedRows[i].Index].Value)
                            {
                                newValue = false;
                            }
                            else
                            {
                                newValue = true;
                            }
                        }
                        dataGridView[0, dataGridView.SelectedRows[i].Index].Value = newValue;
                    }
                    // Both series are rebuilt so the chart matches the new checks.
                    updateGraph();
                    updateSelected();
                    dataGridView.Enabled = true;
                    dataGridView.Focus();
                }
            }
            catch
            {
            }
        }

        private void updateGraph()
        {
            try
            {
                ChartXy chart = ((ChartXy)chartControl1.ChartPanel.ChartContainers[0]);
                chart.ChartSeries[0].SeriesPoints.Clear();
                chart.ChartSeries[0].Name = "Boreholes";
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    if ((bool)dataGridView[0, i].Value)
                    {
                        try
                        {
                            chart.ChartSeries[0].SeriesPoints.Add(new SeriesPoint { ValueX = (Convert.ToDouble(dataGridView[2, i].Value)), ValueY = new object[] { Convert.ToDouble(dataGridView[3, i].Value) } });
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds series 1, drawn as 10-pixel red ellipses by the designer, from rows that are
        /// both selected and checked; rows with no check value are passed over.
        /// </summary>
        void updateSelected()
        {
            try
            {
                ChartXy chart = ((ChartXy)chartControl1.ChartPanel.ChartContainers[0]);
                chart.ChartSeries[1].SeriesPoints.Clear();
                chart.ChartSeries[1].Name = "Selected";
                if (dataGridView.SelectedRows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < dataGridView.SelectedRows.Count; i++)
                {
                    try
                    {
                        if (dataGridView.SelectedRows[i] != null)
                        {
                            if (dataGridView[0, dataGridView.SelectedRows[i].Index].Value != null)
                            {
                                if ((bool)dataGridView[0, dataGridView.SelectedRows[i].Index].Value)
                                {
                                    chart.ChartSeries[1].SeriesPoints.Add(new SeriesPoint { ValueX = (Convert.ToDouble(dataGridView[2, dataGridView.SelectedRows[i].Index].Value)), ValueY = new object[] { Convert.ToDouble(dataGridView[3, dataGridView.SelectedRows[i].Index].Value) } });
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {
            }
        }
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            updateSelected();
        }

        /// <summary>
        /// Fills Aux, for each row, with the label of the TEXT entity nearest in the X–Y plane;
        /// unchecking, or a file with no TEXT, clears the column. A row at (0, 0) with texts at (3,
        /// 4) and (1, 1) gets the second text's label, at distance 1.414 against 5. The box is
        /// disabled during the pass.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                checkBox1.Enabled = false;
                if (!checkBox1.Checked || dxfList.Where(x => x.type == "TEXT").Count() == 0)
                {
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        dataGridView[6, i].Value = "";
                    }
                }
                else
                {
                    List<dxfElements> dxfListText = dxfList.Where(x => x.type == "TEXT").ToList();
                    int indice = 0;
                    while (indice < dataGridView.Rows.Count)
                    {
                        // Row X and Y come back from the three-decimal grid strings. OrderBy keeps
                        // list order on ties, so of two equally near texts the one read first
                        // wins.
                        dataGridView[6, indice].Value =
                       dxfListText.Select(x => new bc<dxfElements, double>(x, distance(x.x, x.y,
                        Convert.ToDouble(dataGridView[2, indice].Value), Convert.ToDouble(dataGridView[3, indice].Value))))
                       .OrderBy(x => x.distancia).First().x.label;
                        indice++;
                    }
                }
                checkBox1.Enabled = true;
                checkBox1.Focus();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Planar Euclidean distance; Z is ignored. (0, 0) to (3, 4) gives 5.
        /// </summary>
        double distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt(((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2)));
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // Closes without assigning any importer's DtSet.
            Close();
        }

        /// <summary>
        /// Packs the rows to export into DtSet, one list of strings per row, and assigns it to the
        /// first non-null importer in the order crest-toe, boreholes, line, terrain, zone. Normal
        /// mode takes every checked row's cells from column 2 onward and skips nulls, so terrain
        /// rows carry X, Y and Z and borehole rows also D and Aux. Giant mode takes x, y and z from
        /// dxfListGiantPoints, formatted with three decimals.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid closes with nothing assigned.
                if (dataGridView.Rows.Count == 0)
                {
                    Close();
                    return;
                }
                int count = 0;
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    if ((bool)dataGridView[0, i].Value)
                    {
                        count += 1;
                    }
                }
                // Sized by the checked count, so each checked row fills one slot in grid order.
                List<string>[] DtSet = new List<string>[count];
                // In giant mode the array is sized to the whole kept set instead.
                if (giantPoints)
                {
                    DtSet = new List<string>[dxfListGiantPoints.Count];
                }
                count = 0;
                if (!giantPoints)
                {
                    for (int i = 0; i < dataGridView.Rows.Count; i++)
                    {
                        if ((bool)dataGridView[0, i].Value)
                        {
                            List<string> toAdd = new List<string>();
                            for (int j = 2; j < dataGridView.Columns.Count; j++)
                            {
                                if (dataGridView[j, i].Value != null)
                                {
                                    toAdd.Add(dataGridView[j, i].Value.ToString());
                                }
                            }
                            DtSet[count] = toAdd;
                            count += 1;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dxfListGiantPoints.Count; i++)
                    {
                        DtSet[i] = new List<string>() {
                        string.Format("{0:0.000}", dxfListGiantPoints[i].x),
                        string.Format("{0:0.000}", dxfListGiantPoints[i].y),
                        string.Format("{0:0.000}",  dxfListGiantPoints[i].z)};
                    }
                }
                // Giant state is reset before the hand-off, so a later pass starts in normal mode.
                giantPoints = false;
                dxfListGiantPoints = new List<dxfElements>();
                if (ImportCrestToe != null)
                {
                    ImportCrestToe.DtSet = DtSet;
                }
                else if (ImportBoreholes != null)
                {
                    ImportBoreholes.DtSet = DtSet;
                }
                else if (ImportLine != null)
                {
                    ImportLine.DtSet = DtSet;
                }
                else if (ImportTerrainInformation != null)
                {
                    ImportTerrainInformation.DtSet = DtSet;
                    // Combo index 4 is the faces view; the importer is told to triangulate.
                    if (comboBoxEx1.SelectedIndex == 4)
                    {
                        ImportTerrainInformation.useTriangulation = true;
                    }
                    // Preview lines are passed on only when the lines check box is checked and the
                    // view is not points (index 3). Only segments of the kind currently shown are
                    // sent.
                    if (comboBoxEx1.SelectedIndex != 3)
                    {
                        if (checkBox2.Checked)
                        {
                            try
                            {
                                ImportTerrainInformation.linesToCreateDXF = linesToCreate.Where(x => x.type == typeOfEntytie).Select(x => x.line).ToList();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    // When none of the other importers is set, the zone importer is the target.
                    ImportZone.DtSet = DtSet;
                }
                // Close comes after the assignment; an exception before it leaves the form open,
                // because the catch is empty.
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hands the chart refresh to the timer's first tick, which comes after the grid has
        /// handled the click.
        /// </summary>
        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            this.timerUpdateGraphs.Enabled = true;
        }

        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ImportZone == null)
            {
                // The selected index is the filter index that mountImportTerrain's switch reads.
                mountImportTerrain(comboBoxEx1.SelectedIndex);
            }
            else
            {
                mountImportTerrain(comboBoxEx1.SelectedIndex);
            }
        }

        /// <summary>
        /// One-shot: redraws both series and then turns itself off, so each mouse-up gives one
        /// refresh.
        /// </summary>
        private void timerUpdateGraphs_Tick(object sender, EventArgs e)
        {
            try
            {
                updateGraph();
                updateSelected();
            }
            catch
            {

            }
            this.timerUpdateGraphs.Enabled = false;
        }

        /// <summary>
        /// Resets progress whether the form closes by OK, by Cancel or by the window frame.
        /// </summary>
        private void ReadDXF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ImportTerrainInformation != null)
            {
                this.ImportTerrainInformation.zeroToProgress();
            }
            Main.getProgressBarItem().Value = 0;
        }

        /// <summary>
        /// Redraws both series from the current grid and stops any pending timer refresh.
        /// </summary>
        private void checkBoxBoreholeUsePoints_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                updateGraph();
                updateSelected();
            }
            catch
            {

            }
            this.timerUpdateGraphs.Enabled = false;
        }

        /// <summary>
        /// Grows the form one pixel at a time until buttonOk has 50 pixels below it and 30 to its
        /// right, at most 1000 pixels each way. A button at Y 400 with height 30 in a 450-high form
        /// needs a height of 480, so it takes 30 steps.
        /// </summary>
        private void ReadDXF_Load(object sender, EventArgs e)
        {
            try
            {
                int MAX = 0;
                while (buttonOk.Location.Y + buttonOk.Size.Height + 50 > this.Size.Height && MAX < 1000)
                {
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + 1);
                    MAX += 1;
                }
                MAX = 0;
                while (buttonOk.Location.X + buttonOk.Size.Width + 30 > this.Size.Width && MAX < 1000)
                {
                    this.Size = new System.Drawing.Size(this.Size.Width + 1, this.Size.Height);
                    MAX += 1;
                }
            }
            catch
            {

            }
        }
    }
}
