// Stands in for netDxf.DxfDocument of the netDxf library, which no registry serves. Save writes
// an ASCII DXF (AutoCAD R12 layout: HEADER, TABLES with layers and text styles, ENTITIES); Load
// reads the entities of an ASCII DXF back into the typed lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using netDxf.Collections;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    public class DxfDocument
    {
        private readonly List<EntityObject> entities = new List<EntityObject>();

        public HeaderVariables DrawingVariables { get; } = new HeaderVariables();
        public Layers Layers { get; } = new Layers();
        public List<Point> Points { get; } = new List<Point>();
        public List<Line> Lines { get; } = new List<Line>();
        public List<Circle> Circles { get; } = new List<Circle>();
        public List<Text> Texts { get; } = new List<Text>();
        public List<Polyline> Polylines { get; } = new List<Polyline>();
        public List<LwPolyline> LwPolylines { get; } = new List<LwPolyline>();
        public List<Face3d> Faces3d { get; } = new List<Face3d>();

        public DxfDocument()
        {
            Layers.Add(Layer.Default);
        }

        public void AddEntity(EntityObject entity)
        {
            entity.Layer = Layers.Add(entity.Layer ?? Layer.Default);
            entities.Add(entity);
            switch (entity)
            {
                case Point p: Points.Add(p); break;
                case Line l: Lines.Add(l); break;
                case Circle c: Circles.Add(c); break;
                case Text t: Texts.Add(t); break;
                case Polyline pl: Polylines.Add(pl); break;
                case LwPolyline lw: LwPolylines.Add(lw); break;
                case Face3d f: Faces3d.Add(f); break;
            }
        }

        #region Save

        /// <summary>
        /// Only ASCII is written, always in the AutoCAD R12 (AC1009) layout. netDxf also writes
        /// binary DXF, and its files target AutoCAD 2000 or later.
        /// </summary>
        public bool Save(string file, bool isBinary = false)
        {
            if (isBinary) throw new NotSupportedException("Only ASCII DXF is written.");
            using (StreamWriter w = new StreamWriter(file, false, new System.Text.UTF8Encoding(false)))
            {
                Write(w, 0, "SECTION"); Write(w, 2, "HEADER");
                Write(w, 9, "$ACADVER"); Write(w, 1, "AC1009");
                Write(w, 9, "$INSUNITS"); Write(w, 70, ((int)DrawingVariables.InsUnits).ToString(CultureInfo.InvariantCulture));
                Write(w, 0, "ENDSEC");

                Write(w, 0, "SECTION"); Write(w, 2, "TABLES");
                Write(w, 0, "TABLE"); Write(w, 2, "LAYER"); Write(w, 70, Layers.Count.ToString(CultureInfo.InvariantCulture));
                foreach (Layer layer in Layers)
                {
                    Write(w, 0, "LAYER"); Write(w, 2, layer.Name); Write(w, 70, "0");
                    Write(w, 62, layer.Color.Index.ToString(CultureInfo.InvariantCulture)); Write(w, 6, "CONTINUOUS");
                }
                Write(w, 0, "ENDTAB");
                List<TextStyle> styles = Texts.Select(x => x.Style ?? TextStyle.Default).GroupBy(x => x.Name).Select(x => x.First()).ToList();
                if (styles.Count == 0) styles.Add(TextStyle.Default);
                Write(w, 0, "TABLE"); Write(w, 2, "STYLE"); Write(w, 70, styles.Count.ToString(CultureInfo.InvariantCulture));
                foreach (TextStyle style in styles)
                {
                    Write(w, 0, "STYLE"); Write(w, 2, style.Name); Write(w, 70, "0"); Write(w, 40, 0.0);
                    Write(w, 41, 1.0); Write(w, 50, 0.0); Write(w, 71, "0"); Write(w, 42, 1.0); Write(w, 3, style.FontFile);
                }
                Write(w, 0, "ENDTAB");
                Write(w, 0, "ENDSEC");

                Write(w, 0, "SECTION"); Write(w, 2, "ENTITIES");
                foreach (EntityObject e in entities) WriteEntity(w, e);
                Write(w, 0, "ENDSEC");
                Write(w, 0, "EOF");
            }
            return true;
        }

        private static void WriteEntity(StreamWriter w, EntityObject e)
        {
            switch (e)
            {
                case Point p:
                    Common(w, "POINT", e); WriteVector(w, 10, p.Position); break;
                case Line l:
                    Common(w, "LINE", e); WriteVector(w, 10, l.StartPoint); WriteVector(w, 11, l.EndPoint); break;
                case Circle c:
                    Common(w, "CIRCLE", e); WriteVector(w, 10, c.Center); Write(w, 40, c.Radius); break;
                case Text t:
                    Common(w, "TEXT", e); WriteVector(w, 10, t.Position); Write(w, 40, t.Height); Write(w, 1, t.Value ?? string.Empty);
                    Write(w, 7, (t.Style ?? TextStyle.Default).Name); break;
                case Polyline pl:
                    // A 3D polyline: flag 8, plus 1 when closed; vertices flagged 32 (3D vertex).
                    Common(w, "POLYLINE", e); Write(w, 66, "1"); WriteVector(w, 10, new Vector3());
                    Write(w, 70, ((pl.IsClosed ? 1 : 0) | 8).ToString(CultureInfo.InvariantCulture));
                    foreach (PolylineVertex v in pl.Vertexes)
                    {
                        Write(w, 0, "VERTEX"); Write(w, 8, e.Layer.Name); WriteVector(w, 10, v.Position); Write(w, 70, "32");
                    }
                    Write(w, 0, "SEQEND"); Write(w, 8, e.Layer.Name); break;
                case LwPolyline lw:
                    Common(w, "LWPOLYLINE", e); Write(w, 90, lw.Vertexes.Count.ToString(CultureInfo.InvariantCulture));
                    Write(w, 70, lw.IsClosed ? "1" : "0"); Write(w, 38, lw.Elevation);
                    // Vertex bulges (group 42) are neither written nor read, so arc segments come
                    // back as straight lines. netDxf keeps them in LwPolylineVertex.Bulge.
                    foreach (LwPolylineVertex v in lw.Vertexes) { Write(w, 10, v.Position.X); Write(w, 20, v.Position.Y); }
                    break;
                case Face3d f:
                    Common(w, "3DFACE", e); WriteVector(w, 10, f.FirstVertex); WriteVector(w, 11, f.SecondVertex);
                    WriteVector(w, 12, f.ThirdVertex); WriteVector(w, 13, f.FourthVertex); break;
            }
        }

        private static void Common(StreamWriter w, string type, EntityObject e)
        {
            Write(w, 0, type);
            Write(w, 8, e.Layer.Name);
            if (e.Color != null && e.Color.Index != 256) Write(w, 62, e.Color.Index.ToString(CultureInfo.InvariantCulture));
            if (!e.IsVisible) Write(w, 60, "1");
        }

        private static void WriteVector(StreamWriter w, int code, Vector3 v)
        {
            Write(w, code, v.X); Write(w, code + 10, v.Y); Write(w, code + 20, v.Z);
        }

        private static void Write(StreamWriter w, int code, double value) => Write(w, code, value.ToString("0.0##############", CultureInfo.InvariantCulture));

        private static void Write(StreamWriter w, int code, string value)
        {
            w.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            w.WriteLine(value);
        }

        #endregion

        #region Load

        /// <summary>Reads an ASCII DXF. A binary or malformed file throws.</summary>
        public static DxfDocument Load(string file)
        {
            List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>();
            using (StreamReader r = new StreamReader(file))
            {
                string code;
                while ((code = r.ReadLine()) != null)
                {
                    string value = r.ReadLine();
                    if (value == null) throw new InvalidDataException("The DXF ends inside a group.");
                    pairs.Add(new KeyValuePair<int, string>(int.Parse(code.Trim(), CultureInfo.InvariantCulture), value.Trim()));
                }
            }

            DxfDocument doc = new DxfDocument();
            int i = 0;
            // Entities stand in the ENTITIES section; entities of blocks are not drawn on their own.
            while (i < pairs.Count && !(pairs[i].Key == 2 && pairs[i].Value == "ENTITIES")) i++;
            i++;
            Polyline openPolyline = null;
            while (i < pairs.Count)
            {
                if (pairs[i].Key != 0) { i++; continue; }
                string type = pairs[i].Value;
                if (type == "ENDSEC" || type == "EOF") break;
                int start = ++i;
                while (i < pairs.Count && pairs[i].Key != 0) i++;
                List<KeyValuePair<int, string>> g = pairs.GetRange(start, i - start);
                // Only the layer name is read. The colour that the TABLES section gives a layer is
                // not restored, and entity colour (62) and visibility (60) are dropped as well,
                // whereas netDxf restores all of these.
                Layer layer = new Layer(Text(g, 8, "0"));
                // Entity types not listed, such as ARC, ELLIPSE or INSERT, are skipped without
                // error, whereas netDxf reads them into their own types.
                switch (type)
                {
                    case "POINT":
                        doc.AddEntity(new Point(Vec(g, 10)) { Layer = layer }); break;
                    case "LINE":
                        doc.AddEntity(new Line(Vec(g, 10), Vec(g, 11)) { Layer = layer }); break;
                    case "CIRCLE":
                        doc.AddEntity(new Circle(Vec(g, 10), Num(g, 40)) { Layer = layer }); break;
                    // MTEXT becomes a plain Text, and every text gets the default style. netDxf
                    // keeps MText as its own type and resolves the style named by group 7.
                    case "TEXT":
                    case "MTEXT":
                        doc.AddEntity(new Text(Text(g, 1, string.Empty), Vec(g, 10), Num(g, 40), TextStyle.Default) { Layer = layer }); break;
                    case "3DFACE":
                        doc.AddEntity(new Face3d { FirstVertex = Vec(g, 10), SecondVertex = Vec(g, 11), ThirdVertex = Vec(g, 12), FourthVertex = Vec(g, 13), Layer = layer }); break;
                    case "POLYLINE":
                        openPolyline = new Polyline { IsClosed = ((int)Num(g, 70) & 1) == 1, Layer = layer };
                        doc.AddEntity(openPolyline); break;
                    case "VERTEX":
                        openPolyline?.Vertexes.Add(new PolylineVertex(Vec(g, 10))); break;
                    case "SEQEND":
                        openPolyline = null; break;
                    case "LWPOLYLINE":
                        LwPolyline lw = new LwPolyline { Elevation = Num(g, 38), IsClosed = ((int)Num(g, 70) & 1) == 1, Layer = layer };
                        double? x = null;
                        foreach (var kv in g)
                        {
                            if (kv.Key == 10) x = Parse(kv.Value);
                            else if (kv.Key == 20 && x.HasValue) { lw.Vertexes.Add(new LwPolylineVertex(new Vector2(x.Value, Parse(kv.Value)))); x = null; }
                        }
                        doc.AddEntity(lw); break;
                }
            }
            return doc;
        }

        private static double Parse(string s) => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        private static double Num(List<KeyValuePair<int, string>> g, int code)
        {
            foreach (var kv in g) if (kv.Key == code) return Parse(kv.Value);
            return 0;
        }

        private static string Text(List<KeyValuePair<int, string>> g, int code, string missing)
        {
            foreach (var kv in g) if (kv.Key == code) return kv.Value;
            return missing;
        }

        private static Vector3 Vec(List<KeyValuePair<int, string>> g, int code) => new Vector3(Num(g, code), Num(g, code + 10), Num(g, code + 20));

        #endregion
    }
}
