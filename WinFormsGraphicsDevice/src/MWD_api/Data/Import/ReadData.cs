using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.MWD_api.Utils;

namespace WinFormsGraphicsDevice.MWD_api.Data.Import
{
    /// <summary>
    /// Chain of readers: each one handles its own file type or passes the path to Next.
    /// </summary>
    public abstract class AReadData : IReadData
    {
        public abstract TypeOfFile MyType { get; }
        public IReadData Next { get; set; }
        public enum TypeOfFile { xml, obj, unsuported }

        /// <summary>
        /// Every constructed reader adds itself here, so the order of construction decides the
        /// order of the chain.
        /// </summary>
        public static List<AReadData> ListOfTemplates = new List<AReadData>();

        public AReadData()
        {
            ListOfTemplates.Add(this);
        }

        /// <summary>
        /// Given a path, read this file.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <returns>Depends on the file extension. {True if success reading, message if error, Holes is an xml file, Mesh if is an OBJ file}</returns>
        public Tuple<bool, string, object> ReadFile(string path)
        {
            if (path.TypeOfImportingFile() == MyType)
            {
                FileInfo fi = new FileInfo(path);
                // Integer division drops the remainder: a 30.9 MB file gives 30 and passes, and
                // only 31 MB or more is refused.
                var mb = fi.Length / (1024L * 1024L);
                if (mb > 30)
                {
                    return new Tuple<bool, string, object>(false, "File has more than 30 megas", null);
                }
                return ReadData(path);
            }
            else
            {
                if (Next != null)
                    return Next.ReadFile(path);
                else
                    return new Tuple<bool, string, object>(false, "Format not allowed", null);
            }
        }

        public abstract Tuple<bool, string, object> ReadData(string path);

        /// <summary>
        /// This function read a file depending on its extension
        /// </summary>
        /// <param name="path">Path of the file to read</param>
        /// <returns>Depends on the file extension. {True if success reading, message if error, Holes is an xml file, Mesh if is an OBJ file}</returns>
        public static Tuple<bool, string, object> ReadDataFromFile(string path)
        {
            // Rebuilt on each call so that readers made by earlier calls do not pile up in the
            // shared list.
            ListOfTemplates = new List<AReadData>();
            new ReadOBJ();
            new ReadXML();

            // Links each reader to the next one; the last gets null, which makes the chain answer
            // "Format not allowed".
            for (int i = 0; i < ListOfTemplates.Count - 1; i++)
            {
                ListOfTemplates[i].Next = ListOfTemplates[i + 1];
            }
            ListOfTemplates.Last().Next = null;

            return ListOfTemplates.First().ReadFile(path);
        }
    }

    public class ReadOBJ : AReadData
    {
        public override TypeOfFile MyType { get; } = TypeOfFile.obj;

        /// <summary>
        /// Returns (vertices as x,y,z rounded to 3 decimals, faces as flat zero-based triangle
        /// indices). Any parse error becomes a failure tuple.
        /// </summary>
        public override Tuple<bool, string, object> ReadData(string path)
        {
            try
            {
                List<List<double>> vertices = new List<List<double>>();
                List<int> faces = new List<int>();


                var lines = File.ReadAllText(path).Split('\n').ToList();
                lines = lines.ToList().Where(x => x.Count() > 0).ToList();
                // Keeps only lines that look like vertex or face data, then drops "Vertices:" and
                // "Faces:" header lines.
                lines = lines.Where(x => x.Contains("Vertice") || x.Contains("Face") || x.Contains("v ") || x.Contains("f ")).ToList();
                lines = lines.Where(x => !x.Contains("Vertices:") && !x.Contains("Faces:")).ToList();
                lines = lines.Select(x => x.Replace("\n", "")).Select(x => x.Replace("\r", "")).ToList();
                // Lines of 2 characters or fewer are dropped, as they cannot hold vertex or face
                // data.
                lines = lines.Where(x => x.Length > 2).ToList();

                for (int index = 0; index < lines.Count; index++)
                {
                    // Trims at most 10 leading spaces; this is safe because every kept line holds
                    // a non-space character.
                    for (int i = 0; i < 10; i++)
                        if (lines[index].Substring(0, 1) == " ")
                            lines[index] = lines[index].Substring(1);

                    if ((lines[index].Length > 8 && lines[index].Substring(0, 8).ToLower() == "vertices") || (lines[index].Length > 2 && lines[index].Substring(0, 2).ToLower() == "v "))
                    {
                        // Splitting on 'v' allows several vertices on one line; only the first
                        // three numbers of each piece are used.
                        var vertice = lines[index].Split('v').ToList();
                        vertice = vertice.Where(x => x != "" && x != " ").ToList();
                        for (int j = 0; j < vertice.Count; j++)
                        {
                            List<string> point = vertice[j].Split(' ').ToList();
                            point = point.Where(x => x != "" && x != " ").ToList();
                            if (point.Count >= 3)
                            {
                                vertices.Add(new List<double>()
                                {
                                    Math.Round(point[0].StringToDouble(),3),
                                    Math.Round(point[1].StringToDouble(),3),
                                    Math.Round(point[2].StringToDouble(),3)
                                });
                            }
                        }
                    }
                    if (lines[index].Length > 5 && (lines[index].Substring(0, 5).ToLower() == "faces" || lines[index].Substring(0, 2).ToLower() == "f "))
                    {
                        var Face = lines[index].Split('f').ToList();
                        Face = Face.Where(x => x != "" && x != " ").ToList();
                        for (int j = 0; j < Face.Count; j++)
                        {
                            List<string> triangle = Face[j].Split(' ').ToList();
                            triangle = triangle.Where(x => x != "" && x != " ").ToList();
                            if (triangle.Count >= 3)
                            {
                                // Keeps the vertex index before any '/' and turns it from
                                // one-based to zero-based, e.g. "5/2/1" gives 4. Polygons are
                                // split into a fan of triangles around the first vertex.
                                var p1 = Convert.ToInt32(triangle[0].Split('/')[0]);
                                for (int k = 2; k < triangle.Count; k++)
                                {
                                    var p2 = Convert.ToInt32(triangle[k - 1].Split('/')[0]);
                                    var p3 = Convert.ToInt32(triangle[k].Split('/')[0]);

                                    faces.AddRange(new List<int>()
                                    {
                                        p1 - 1,
                                        p2 - 1,
                                        p3 - 1
                                    });
                                }
                            }
                        }
                    }
                }
                return new Tuple<bool, string, object>(true, "", new Tuple<List<List<double>>, List<int>>(vertices, faces));
            }
            catch (Exception e)
            {
                return new Tuple<bool, string, object>(false, e.Message, null);
            }
        }
    }
}
