/*
 * Builds JSON strings for a PHP web service from the terrain that Main exposes. getDetonatingCord
 * collects the detonators used by boreholes and connections and keeps one entry per cord name. It
 * then totals the cord length each entry needs from borehole lengths and connection spans, and
 * prices it. GetListOfPolygons reports which geometric zones contain a borehole's position. Both
 * methods read the terrain through Main.getTerrain() and return "[]" if an exception is thrown.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        private Main Main;
        private WebServices WebServices;
        public List<Vector3> PointsTerrain = new List<Vector3>();
        public List<double> initialPosition = new List<double>();
        public List<List<int>> index = new List<List<int>>();

        private PHPMainClass MainPHP = new PHPMainClass();

        private List<General_Class.LayerConfiguration> LayerConfiguration = new List<General_Class.LayerConfiguration>();

        private List<List<Vector3>> layerPoints = new List<List<Vector3>>();
        private List<List<int>> layerIndex = new List<List<int>>();

        /// <summary>
        /// Only stores the two references; the terrain is not read until a method is called.
        /// </summary>
        public PhpComunication(Main Main, WebServices WebServices)
        {
            this.WebServices = WebServices;
            this.Main = Main;
        }

        public string getDetonatingCord()
        {
            String returnString = "[]";
            try
            {
                List<PHPDetonatingCord> bhQueue = new List<PHPDetonatingCord>();

                List<Detonator> det = new List<Detonator>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    det.AddRange(Main.getTerrain().BoreholesList[i].ExtraDetonators.Select(x => x.detonator).ToList());
                    // An in-hole detonator is skipped when it is null or its name is empty.
                    if (Main.getTerrain().BoreholesList[i].InholeDetonator != null && Main.getTerrain().BoreholesList[i].InholeDetonator.Name != "")
                    {
                        det.Add(Main.getTerrain().BoreholesList[i].InholeDetonator);
                    }
                }

                for (int j = 0; j < Main.getTerrain().ListConnections.Count; j++)
                {
                    // Surface connectors on connections are left out of the candidate list.
                    if (Main.getTerrain().ListConnections[j].Detonator != null && Main.getTerrain().ListConnections[j].Detonator.TypeDetonator != Detonator.typeOfDetonator.SurfaceConnector)
                    {
                        det.Add(Main.getTerrain().ListConnections[j].Detonator);
                    }
                }

                // The second OrderBy re-sorts by TypeDetonator, and because LINQ OrderBy is
                // stable, detonators of one type stay in name order. Distinct relies on Detonator
                // equality, so distinct objects that share a name can survive it, which is why the
                // name pass below follows.
                det = det.Distinct().OrderBy(x => x.Name).OrderBy(x => x.TypeDetonator).ToList();
                det = det.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();
                List<int> indexToDelete = new List<int>();
                for (int i = 0; i < det.Count - 1; i++)
                {
                    for (int j = i + 1; j < det.Count; j++)
                    {
                        if (det[j].Name == det[i].Name)
                        {
                            // Index j is recorded only while i is not itself marked, so the first
                            // detonator with a given name is kept as the reference; for names A,
                            // A, A at indices 0 to 2, indices 1 and 2 are marked.
                            if (!indexToDelete.Any(x => x == i))
                            {
                                indexToDelete.Add(j);
                            }
                        }
                    }
                }

                // Removing from the highest recorded index down keeps the earlier indices pointing
                // at the right items.
                for (int i = indexToDelete.Count - 1; i >= 0; i--)
                {
                    det.RemoveAt(indexToDelete[i]);
                }
                // Ghost boreholes add nothing to any cord quantity.
                List<Borehole> bhOrdinaryQueue = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                for (int k = 0; k < det.Count; k++)
                {
                    bhQueue.Add(new PHPDetonatingCord
                    {
                        name = det[k].Name,
                        gramature = det[k].Gramature,
                        price = det[k].Price
                    });
                    double quantity = 0;
                    for (int j = 0; j < bhOrdinaryQueue.Count; j++)
                    {
                        if (bhOrdinaryQueue[j].InholeDetonator != null && bhOrdinaryQueue[j].InholeDetonator.Name == det[k].Name)
                        {
                            // Each matching use adds the whole borehole length, so a cord that is
                            // both in-hole and an extra detonator in one borehole counts that
                            // length twice.
                            quantity += bhOrdinaryQueue[j].Length;
                        }
                        if (bhOrdinaryQueue[j].ExtraDetonators.Count > 0)
                        {
                            for (int i = 0; i < bhOrdinaryQueue[j].ExtraDetonators.Count; i++)
                            {
                                ExtraDetonator ed = bhOrdinaryQueue[j].ExtraDetonators[i];
                                if (ed.detonator != null && ed.detonator.Name == det[k].Name)
                                {
                                    quantity += bhOrdinaryQueue[j].Length;
                                }
                            }
                        }
                    }

                    List<Connection> connetions = Main.getTerrain().ListConnections;
                    for (int j = 0; j < connetions.Count; j++)
                    {
                        Connection conj = connetions[j];
                        if (conj.Detonator != null && conj.Detonator.Name == det[k].Name)
                        {
                            // A connection contributes the straight-line distance between its two
                            // boreholes.
                            quantity += Vector3.Distance(conj.Borehole1.Position, conj.Borehole2.Position);
                        }
                    }
                    bhQueue.Last().qty = quantity;
                    // Example: a cord used in-hole in boreholes of lengths 10 and 12, plus one
                    // connection spanning 5, gives qty 27, and at price 2 a total of 54.
                    bhQueue.Last().total = bhQueue.Last().qty * bhQueue.Last().price;
                }

                returnString = JsonConvert.SerializeObject(bhQueue);
            }
            catch
            {
                // Any exception during collection or pricing yields an empty JSON array instead of
                // partial data.
                return "[]";
            }

            return returnString;
        }

        private string GetListOfPolygons(Borehole b)
        {
            try
            {
                Vector3 vector = b.Position;
                List<String> returnList = new List<String>();

                if (Main.getTerrain().GeometricalZone.Count == 0)
                {
                    return "[]";
                }

                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    // Every zone that contains the position adds its label, so overlapping zones
                    // produce several labels.
                    if (Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, vector))
                    {
                        returnList.Add(Main.getTerrain().GeometricalZone[i].label);
                    }
                }
                return JsonConvert.SerializeObject(returnList);
            }
            catch { }

            // Reached only when an exception was caught above.
            return "[]";
        }
    }
}
