/*
 * Pairs holes from a planning list and a quality list by equal HoleId and gives, for each pair,
 * the vector between their collar (start) points or toe (end) points. One list is walked and the
 * other searched for the first hole with the same id, so holes without a partner are skipped and
 * only the first duplicate on the searched side is used. Results and failures come back in one
 * tuple that also echoes the chosen direction and end point.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.MWD_api.Utils;

namespace WinFormsGraphicsDevice.MWD_api.Data
{
    public static class HolesManagement
    {
        /// <summary>
        /// Chooses which end of each hole is compared: collar reads StartPoint coordinates and toe
        /// reads EndPoint coordinates.
        /// </summary>
        public enum CompareToEnum { collar, toe }
        /// <summary>
        /// Chooses which list drives the search and the sign of the vector: planningToQuality gives
        /// quality minus planning, qualityToPlanning gives planning minus quality.
        /// </summary>
        public enum VectorDirectionEnum { planningToQuality, qualityToPlanning }

        /// <summary>
        /// On success the message is empty and each pair is (vector, quality hole, planning hole)
        /// in both directions, so Item2 always comes from quality and Item3 from planning. Any
        /// exception, such as a null list or a hole with a null point, becomes a false result
        /// carrying the exception message and a null pair list.
        /// </summary>
        public static Tuple<bool, string, List<Tuple<myVector3D, Hole, Hole>>, VectorDirectionEnum, CompareToEnum> GetComparisonBetweenHolesQualityAndPlanning(List<Hole> planning, List<Hole> quality, VectorDirectionEnum vectorDirection, CompareToEnum compareTo)
        {
            try
            {
                if (planning.Count == 0 || quality.Count == 0)
                    return new Tuple<bool, string, List<Tuple<myVector3D, Hole, Hole>>, VectorDirectionEnum, CompareToEnum>(false, "List of holes cant be void", null, vectorDirection, compareTo);

                var data = new List<Tuple<myVector3D, Hole, Hole>>();
                if (vectorDirection == VectorDirectionEnum.planningToQuality)
                {
                    planning.ForEach(x =>
                    {
                        // A linear search for each hole, so the cost grows with the planning count
                        // times the quality count.
                        var matchOthers = quality.FirstOrDefault(p => x.HoleId == p.HoleId);
                        if (matchOthers != null)
                        {
                            myVector3D a = new myVector3D(compareTo == CompareToEnum.collar ? x.StartPoint.IRPointX.StringToDouble() : x.EndPoint.IRPointX.StringToDouble(),
                                compareTo == CompareToEnum.collar ? x.StartPoint.IRPointY.StringToDouble() : x.EndPoint.IRPointY.StringToDouble(),
                                compareTo == CompareToEnum.collar ? x.StartPoint.IRPointZ.StringToDouble() : x.EndPoint.IRPointZ.StringToDouble());
                            myVector3D b = new myVector3D(compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointX.StringToDouble() : matchOthers.EndPoint.IRPointX.StringToDouble(),
                                compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointY.StringToDouble() : matchOthers.EndPoint.IRPointY.StringToDouble(),
                                compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointZ.StringToDouble() : matchOthers.EndPoint.IRPointZ.StringToDouble());
                            // Quality point minus planning point.
                            myVector3D result = b - a;
                            data.Add(new Tuple<myVector3D, Hole, Hole>(new myVector3D(result.X, result.Y, result.Z), matchOthers, x));
                        }
                    });
                }
                else
                {
                    quality.ForEach(x =>
                    {
                        // Quality drives this loop, so a quality id that appears twice yields two
                        // entries against the same planning hole.
                        var matchOthers = planning.FirstOrDefault(p => x.HoleId == p.HoleId);
                        if (matchOthers != null)
                        {
                            myVector3D a = new myVector3D(compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointX.StringToDouble() : matchOthers.EndPoint.IRPointX.StringToDouble(),
                                compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointY.StringToDouble() : matchOthers.EndPoint.IRPointY.StringToDouble(),
                                compareTo == CompareToEnum.collar ? matchOthers.StartPoint.IRPointZ.StringToDouble() : matchOthers.EndPoint.IRPointZ.StringToDouble());
                            myVector3D b = new myVector3D(compareTo == CompareToEnum.collar ? x.StartPoint.IRPointX.StringToDouble() : x.EndPoint.IRPointX.StringToDouble(),
                                compareTo == CompareToEnum.collar ? x.StartPoint.IRPointY.StringToDouble() : x.EndPoint.IRPointY.StringToDouble(),
                                compareTo == CompareToEnum.collar ? x.StartPoint.IRPointZ.StringToDouble() : x.EndPoint.IRPointZ.StringToDouble());
                            // Planning point minus quality point, the reverse sign of the other
                            // branch.
                            myVector3D result = a - b;
                            data.Add(new Tuple<myVector3D, Hole, Hole>(new myVector3D(result.X, result.Y, result.Z), x, matchOthers));
                        }
                    });
                }
                // Reached when both lists are non-empty but share no HoleId.
                if (data.Count == 0)
                    return new Tuple<bool, string, List<Tuple<myVector3D, Hole, Hole>>, VectorDirectionEnum, CompareToEnum>(false, "No metch were found", null, vectorDirection, compareTo);

                return new Tuple<bool, string, List<Tuple<myVector3D, Hole, Hole>>, VectorDirectionEnum, CompareToEnum>(true, "", data, vectorDirection, compareTo);
            }
            catch (Exception e)
            {
                return new Tuple<bool, string, List<Tuple<myVector3D, Hole, Hole>>, VectorDirectionEnum, CompareToEnum>(false, e.Message, null, vectorDirection, compareTo);
            }
        }
    }
}
