// Stands in for IxMilia.Dxf (DxfFile, DxfPoint, DxfEntityType and the entities ReadDXF reads):
// DxfFile.Load reads an ASCII DXF's ENTITIES section (group code / value pairs) into POINT,
// 3DFACE, CIRCLE, LINE, MLINE, XLINE, POLYLINE (with its VERTEX entities) and LWPOLYLINE entities.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IxMilia.Dxf.Entities;

namespace IxMilia.Dxf
{
    public struct DxfPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public DxfPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public enum DxfEntityType
    {
        Point, Face, Circle, Line, MLine, XLine, Polyline, LwPolyline, Vertex
    }

    public class DxfFile
    {
        public List<DxfEntity> Entities { get; } = new List<DxfEntity>();

        /// <summary>
        /// Only ASCII DXF is read, and only the ENTITIES section; entities inside BLOCKS are
        /// skipped, as are the header and tables, and a binary DXF throws InvalidDataException.
        /// IxMilia.Dxf itself loads binary files and every section.
        /// </summary>
        public static DxfFile Load(Stream stream)
        {
            List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>();
            using (StreamReader reader = new StreamReader(stream))
            {
                string codeLine;
                while ((codeLine = reader.ReadLine()) != null)
                {
                    string value = reader.ReadLine();
                    if (value == null)
                    {
                        break;
                    }
                    if (!int.TryParse(codeLine.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int code))
                    {
                        throw new InvalidDataException("Not an ASCII DXF file: group code expected, found '" + codeLine + "'");
                    }
                    pairs.Add(new KeyValuePair<int, string>(code, value.Trim()));
                }
            }

            DxfFile file = new DxfFile();
            int i = 0;
            // find the ENTITIES section
            while (i < pairs.Count - 1 && !(pairs[i].Key == 0 && pairs[i].Value == "SECTION" && pairs[i + 1].Key == 2 && pairs[i + 1].Value == "ENTITIES"))
            {
                i++;
            }
            i += 2;
            DxfPolyline openPolyline = null;
            while (i < pairs.Count)
            {
                if (pairs[i].Key != 0)
                {
                    i++;
                    continue;
                }
                string type = pairs[i].Value;
                if (type == "ENDSEC" || type == "EOF")
                {
                    break;
                }
                List<KeyValuePair<int, string>> codes = new List<KeyValuePair<int, string>>();
                i++;
                while (i < pairs.Count && pairs[i].Key != 0)
                {
                    codes.Add(pairs[i]);
                    i++;
                }
                DxfEntity entity = DxfEntity.FromCodes(type, codes);
                if (entity is DxfVertex vertex && openPolyline != null)
                {
                    openPolyline.Vertices.Add(vertex);
                }
                else if (type == "SEQEND")
                {
                    openPolyline = null;
                }
                else if (entity != null)
                {
                    file.Entities.Add(entity);
                    openPolyline = entity as DxfPolyline;
                }
            }
            return file;
        }
    }
}

namespace IxMilia.Dxf.Entities
{
    public abstract class DxfEntity
    {
        public string Layer { get; set; } = "0";

        public abstract DxfEntityType EntityType { get; }

        protected abstract void Read(int code, double value);

        internal static DxfEntity FromCodes(string type, List<KeyValuePair<int, string>> codes)
        {
            DxfEntity entity;
            switch (type)
            {
                case "POINT": entity = new DxfModelPoint(); break;
                case "3DFACE": entity = new Dxf3DFace(); break;
                case "CIRCLE": entity = new DxfCircle(); break;
                case "LINE": entity = new DxfLine(); break;
                case "MLINE": entity = new DxfMLine(); break;
                case "XLINE": entity = new DxfXLine(); break;
                case "POLYLINE": entity = new DxfPolyline(); break;
                case "VERTEX": entity = new DxfVertex(); break;
                case "LWPOLYLINE": entity = new DxfLwPolyline(); break;
                default: return null;
            }
            // Only the layer (code 8) and numeric codes 10 to 59 reach an entity. Other codes are
            // dropped, such as colors and the code 70 flags, which IxMilia reads into a polyline's
            // IsClosed.
            foreach (KeyValuePair<int, string> pair in codes)
            {
                if (pair.Key == 8)
                {
                    entity.Layer = pair.Value;
                }
                else if (pair.Key >= 10 && pair.Key < 60 &&
                    double.TryParse(pair.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                {
                    entity.Read(pair.Key, value);
                }
            }
            return entity;
        }

        protected static DxfPoint Set(DxfPoint point, int code, int baseCode, double value)
        {
            // x at baseCode, y at baseCode + 10, z at baseCode + 20
            if (code == baseCode) point.X = value;
            else if (code == baseCode + 10) point.Y = value;
            else if (code == baseCode + 20) point.Z = value;
            return point;
        }
    }

    public class DxfModelPoint : DxfEntity
    {
        public DxfPoint Location { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Point;
        protected override void Read(int code, double value) { Location = Set(Location, code, 10, value); }
    }

    public class Dxf3DFace : DxfEntity
    {
        public DxfPoint FirstCorner { get; set; }
        public DxfPoint SecondCorner { get; set; }
        public DxfPoint ThirdCorner { get; set; }
        public DxfPoint FourthCorner { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Face;

        protected override void Read(int code, double value)
        {
            switch (code % 10)
            {
                case 0: FirstCorner = Set(FirstCorner, code, 10, value); break;
                case 1: SecondCorner = Set(SecondCorner, code, 11, value); break;
                case 2: ThirdCorner = Set(ThirdCorner, code, 12, value); break;
                case 3: FourthCorner = Set(FourthCorner, code, 13, value); break;
            }
        }
    }

    public class DxfCircle : DxfEntity
    {
        public DxfPoint Center { get; set; }
        public double Radius { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Circle;

        protected override void Read(int code, double value)
        {
            if (code == 40) Radius = value;
            else Center = Set(Center, code, 10, value);
        }
    }

    public class DxfLine : DxfEntity
    {
        public DxfPoint P1 { get; set; }
        public DxfPoint P2 { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Line;

        protected override void Read(int code, double value)
        {
            if (code % 10 == 0) P1 = Set(P1, code, 10, value);
            else if (code % 10 == 1) P2 = Set(P2, code, 11, value);
        }
    }

    public class DxfMLine : DxfEntity
    {
        public List<DxfPoint> Vertices { get; } = new List<DxfPoint>();
        public override DxfEntityType EntityType => DxfEntityType.MLine;

        protected override void Read(int code, double value)
        {
            // each vertex: 11 x, 21 y, 31 z
            if (code == 11) Vertices.Add(new DxfPoint(value, 0, 0));
            else if ((code == 21 || code == 31) && Vertices.Count > 0) Vertices[Vertices.Count - 1] = Set(Vertices[Vertices.Count - 1], code, 11, value);
        }
    }

    public class DxfXLine : DxfEntity
    {
        public DxfPoint FirstPoint { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.XLine;
        /// <summary>
        /// The direction vector in codes 11, 21 and 31 is dropped, unlike IxMilia's DxfXLine, which
        /// keeps it as UnitDirectionVector.
        /// </summary>
        protected override void Read(int code, double value) { FirstPoint = Set(FirstPoint, code, 10, value); }
    }

    public class DxfVertex : DxfEntity
    {
        public DxfPoint Location { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Vertex;
        protected override void Read(int code, double value) { Location = Set(Location, code, 10, value); }
    }

    public class DxfPolyline : DxfEntity
    {
        public List<DxfVertex> Vertices { get; } = new List<DxfVertex>();
        public double Elevation { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.Polyline;
        protected override void Read(int code, double value) { if (code == 30) Elevation = value; }
    }

    public class DxfLwPolylineVertex
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class DxfLwPolyline : DxfEntity
    {
        public List<DxfLwPolylineVertex> Vertices { get; } = new List<DxfLwPolylineVertex>();
        public double Elevation { get; set; }
        public override DxfEntityType EntityType => DxfEntityType.LwPolyline;

        /// <summary>
        /// Only x and y of each vertex are read; the bulge and widths, which IxMilia keeps on each
        /// vertex, are dropped.
        /// </summary>
        protected override void Read(int code, double value)
        {
            if (code == 38) Elevation = value;
            else if (code == 10) Vertices.Add(new DxfLwPolylineVertex { X = value });
            else if (code == 20 && Vertices.Count > 0) Vertices[Vertices.Count - 1].Y = value;
        }
    }
}
