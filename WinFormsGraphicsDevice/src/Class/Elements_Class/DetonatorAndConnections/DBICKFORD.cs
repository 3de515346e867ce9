/*
 * Builds an export model of the current blast from the main form's connections and opens it in an
 * ExportToBlastMachine dialog. Each distinct path label becomes a PATH. The holes along that path
 * become HOLE entries, and each hole lists its DETONATOR entries with a LEVEL order and an integer
 * DELAY. A path's MINTIME and MAXTIME come from those delays. Every borehole visited is stamped
 * with the caller's login and user name before the dialog is shown.
 */
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    /// <summary>
    /// Root of the export tree PATH → HOLE → DETONATOR, with blast header text filled by save.
    /// </summary>
    public class DBICKFORD
    {
        public string BLASTNAME = "";
        public string COMMENTS = "";
        public string BLASTSITE = "";
        public string LOCATION = "";
        public string VERSION = "";
        public string FULLNAME = "";
        public List<PATH> LISTPATH = new List<PATH>();

        public static void save(Main Main, string login,string userName)
        {
            DBICKFORD context = new DBICKFORD();
            context.BLASTNAME = Main.Text;
            context.FULLNAME = Main.Text;
            context.BLASTSITE = Main.BlastInformation.SiteName;
            context.LOCATION = Main.BlastInformation.Location;
            context.COMMENTS = Main.BlastInformation.Comments;
            // VERSION is the product version of the running application.
            context.VERSION = Application.ProductVersion.ToString();
            // Distinct keeps first-seen order, so paths come out in the order their first
            // connection appears in Connections.
            var paths = Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
            var boreholes = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
            for (int i = 0; i < paths.Count; i++)
            {
                var path = paths[i];
                context.LISTPATH.Add(new PATH { ID = path, SN = "" });
                // Each connection of this path adds its b1 hole, and only the last connection also
                // adds its b2. The holes therefore follow the order of the connections in
                // Connections.
                var vs = Main.EditPath.Connections.Where(x => x.PathLabel == path).ToList();
                for (int j = 0; j < vs.Count; j++)
                {
                    // LEVEL restarts at 1 for each hole and rises by one per detonator added, so
                    // levels within a hole run 1..n in insertion order.
                    int order = 1;
                    var v = vs[j];
                    context.LISTPATH.Last().HOLES.Add(new HOLE { HOLEID = v.b1.Number.ToString() });
                    boreholes.Add(v.b1);
                   
                    // Decks are walked from the last index down to 0, and an extra detonator's
                    // position is counted from that end as Deck.Count-(k+1). With 3 decks, k=2
                    // gives position 0, k=1 gives 1 and k=0 gives 2. Matching extras are placed
                    // right after their deck's detonator.
                    var z = v.b1.Deck.Count - 1;
                    for (int k = z; k >= 0; k--)
                    {
                      
                        // The cast truncates toward zero, so a time of 12.7 becomes DELAY 12.
                        context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)v.b1.Deck[k].detonatingTime, LEVEL = order });
                        order++;
                        if (v.b1.ExtraDetonators.Any(x => x.position == v.b1.Deck.Count - (k + 1)))
                        {
                            var det = v.b1.ExtraDetonators.Where(x => x.position == (v.b1.Deck.Count - (k + 1))).ToList();
                            for (int l = 0; l < det.Count; l++)
                            {
                                context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)det[l].detonator.TimeInhole, LEVEL = order });
                                order++;
                            }

                        }
                    }

                    // After all decks come the hole's own DetonatingTime and then the extras at
                    // position -1, so every hole gets at least one detonator.
                    context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)v.b1.DetonatingTime, LEVEL = order });
                    order++;
                    if (v.b1.ExtraDetonators.Any(x => x.position == -1))
                    {

                        var det = v.b1.ExtraDetonators.Where(x => x.position == -1).ToList();
                        for (int n = 0; n < det.Count; n++)
                        {
                            context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)det[n].detonator.TimeInhole, LEVEL = order });
                            order++;
                        }

                    }
                    // On the final connection, b2 is added with the same deck, own-time and extra
                    // sequence, and its LEVEL restarts at 1.
                    if (j == vs.Count - 1)
                    {
                        order = 1;
                        context.LISTPATH.Last().HOLES.Add(new HOLE { HOLEID = v.b2.Number.ToString() });
                        boreholes.Add(v.b2);
                        var w = v.b2.Deck.Count - 1;

                        for (int k = w; k >= 0; k--)
                        {

                            context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)v.b2.Deck[k].detonatingTime, LEVEL = order });
                            order++;
                            if (v.b2.ExtraDetonators.Any(x => x.position == v.b2.Deck.Count - (k + 1)))
                            {
                                var det = v.b2.ExtraDetonators.Where(x => x.position == (v.b2.Deck.Count - (k + 1))).ToList();
                                for (int l = 0; l < det.Count; l++)
                                {
                                    context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)det[l].detonator.TimeInhole, LEVEL = order });
                                    order++;
                                }

                            }
                        }

                        context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)v.b2.DetonatingTime, LEVEL = order });
                        order++;
                        if (v.b2.ExtraDetonators.Any(x => x.position == -1))
                        {

                            var det = v.b2.ExtraDetonators.Where(x => x.position == -1).ToList();
                            for (int n = 0; n < det.Count; n++)
                            {
                                context.LISTPATH.Last().HOLES.Last().DETONATORS.Add(new DETONATOR { DELAY = (int)det[n].detonator.TimeInhole, LEVEL = order });
                                order++;
                            }

                        }

                    }
                }
                // These are the smallest and largest DELAY over every detonator of every hole in
                // this path. Each hole has at least one detonator, so the inner Min and Max never
                // see an empty list.
                context.LISTPATH.Last().MINTIME = context.LISTPATH.Last().HOLES.Min(x => x.DETONATORS.Min(p => p.DELAY));
                context.LISTPATH.Last().MAXTIME = context.LISTPATH.Last().HOLES.Max(x => x.DETONATORS.Max(p => p.DELAY));

            }
            // The Borehole objects themselves are changed. A hole listed several times simply
            // receives the same values again.
            boreholes.ForEach(x =>
            {
                x.Login = login;
                x.UserName = userName;
            });

            // The dialog is modal, owned by Main and kept on top, so save returns only after it
            // closes.
            var m = new ExportToBlastMachine(context, Main);
            m.TopMost = true;
            m.ShowDialog(Main);
        }
    }

    /// <summary>
    /// One detonator of a hole: LEVEL is its 1-based order within the hole, and DELAY is its
    /// truncated time.
    /// </summary>
    public class DETONATOR
    {
        public int LEVEL { get; set; }
        public int DELAY { get; set; }
    }
    public class HOLE
    {
        public string HOLEID { get; set; }
        public List<DETONATOR> DETONATORS = new List<DETONATOR>();
    }
    /// <summary>
    /// Zone described by a UTM zone letter and number plus four corners as integer easting and
    /// northing. save does not set it.
    /// </summary>
    public class DET_ZONE
    {
        public string UTM_ZONE_LETTER { get; set; }
        public int UTM_ZONE_NUMBER { get; set; }
        public int UPPER_LEFT_CORNER_EASTING { get; set; }
        public int UPPER_LEFT_CORNER_NORTHING { get; set; }
        public int UPPER_RIGHT_CORNER_EASTING { get; set; }
        public int UPPER_RIGHT_CORNER_NORTHING { get; set; }
        public int LOWER_RIGHT_CORNER_EASTING { get; set; }
        public int LOWER_RIGHT_CORNER_NORTHING { get; set; }
        public int LOWER_LEFT_CORNER_EASTING { get; set; }
        public int LOWER_LEFT_CORNER_NORTHING { get; set; }
    }
    /// <summary>
    /// One labelled path. save sets ID to the connection label, leaves SN empty and sets MINTIME
    /// and MAXTIME from its holes' delays.
    /// </summary>
    public class PATH
    {
        public string ID;
        public string SN;
        public int MINTIME;
        public int MAXTIME;
        public List<HOLE> HOLES = new List<HOLE>();
        public DET_ZONE DET_ZONE = new DET_ZONE();
    }
}
