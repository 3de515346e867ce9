/*
 * Links two boreholes, each held as an id and a 3D position, and draws a Line between them raised
 * 2 units above both points. The constructor builds the Line and registers it in the scene
 * straight away. UpdateLinePosition rewrites both endpoints and then deletes and re-registers the
 * Line so a fresh visual is built. The static hit test narrows the candidates with a cheap
 * per-axis range check in world space, then projects the remaining connections to screen space for
 * a segment-distance test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Newtonsoft.Json;
using WpfApp.Util;
using WpfApp.Util.Mathes;

namespace WpfApp.Model.Blast.Path;

public class Connection : ICopy
{
    /// <summary>
    /// BoreholeFrom and BoreholeTo keep the positions as given; only the Line's endpoints get the
    /// +2 Z lift.
    /// </summary>
    public Connection((string, Point3D) boreholeFrom, (string, Point3D) boreholeTo, Func<Blast> GetBlast)
    {
        BoreholeFrom = boreholeFrom;
        BoreholeTo = boreholeTo;

        var line = new Line(GetBlast)
        {
            StartPosition = new Point3D(BoreholeFrom.Item2.X, BoreholeFrom.Item2.Y, BoreholeFrom.Item2.Z + 2),
            EndPosition = new Point3D(BoreholeTo.Item2.X, BoreholeTo.Item2.Y, BoreholeTo.Item2.Z + 2)
        };
        Line = line;
        // RegisterMe adds the visual to the blast's scene, so creating a Connection already shows
        // it whenever the blast's model visual is available.
        Line.RegisterMe();
    }

    public (string, Point3D) BoreholeFrom { get; set; }
    public (string, Point3D) BoreholeTo { get; set; }
    [JsonIgnore] public Line Line { get; set; } = null;

    public virtual void DeleteMe()
    {
        Line?.DeleteMe();
    }

    /// <summary>
    /// Only the start borehole's id is replaced; the end keeps its id and takes only
    /// newEndPosition. If Line is null nothing is stored, so the endpoints keep their old values.
    /// </summary>
    public virtual void UpdateLinePosition(string idBorehole, Point3D newStartPosition, Point3D newEndPosition)
    {
        if (Line != null)
        {
            BoreholeFrom = (idBorehole, newStartPosition);
            Line.StartPosition = new Point3D(BoreholeFrom.Item2.X, BoreholeFrom.Item2.Y, BoreholeFrom.Item2.Z + 2);
            BoreholeTo = (BoreholeTo.Item1, newEndPosition);
            Line.EndPosition = new Point3D(BoreholeTo.Item2.X, BoreholeTo.Item2.Y, BoreholeTo.Item2.Z + 2);
            // RegisterMe rebuilds the visual from the new endpoints through UpdateMyShape;
            // DeleteMe first takes the old visual out of the scene, otherwise both would be shown.
            Line.DeleteMe();
            Line.RegisterMe();
        }
    }

    /// <summary>
    /// The copy is a tuple of the two (id, position) pairs, not a Connection, and it leaves out the
    /// Line.
    /// </summary>
    public object GetCopy()
    {
        return (BoreholeFrom, BoreholeTo);
    }

    internal virtual void HideConnection()
    {
        if (Line != null) Line.IsVisible = false;
    }

    public static Connection VerifyIfMouseClickTouchsAnyConnection(List<Connection> connections,
        Point3D mouse3DPosition)
    {
        // An empty list returns null before any filtering.
        if (connections.Count == 0) return null;

            // |a-m| + |b-m| equals |b-a| only when m lies between a and b. With X from 0 to 10, a
            // mouse X of 4 gives 4+6-10 = 0, which is under 0.1 and passes, while 12 gives 12+2-10
            // = 4 and fails. Y is tested only after X passes.
            var selectedListByX = connections.Where(x =>
        {
            var sumOfDistance = Math.Abs(x.BoreholeFrom.Item2.X - mouse3DPosition.X) +
                                Math.Abs(x.BoreholeTo.Item2.X - mouse3DPosition.X);
            if (sumOfDistance - Math.Abs(x.BoreholeTo.Item2.X - x.BoreholeFrom.Item2.X) < 0.1f)
            {
                var sumOfDistanceY = Math.Abs(x.BoreholeFrom.Item2.Y - mouse3DPosition.Y) +
                                     Math.Abs(x.BoreholeTo.Item2.Y - mouse3DPosition.Y);
                return sumOfDistanceY - Math.Abs(x.BoreholeTo.Item2.Y - x.BoreholeFrom.Item2.Y) < 0.1f;
            }

            return false;
        }
        ).ToList();


        if (selectedListByX.Count == 0) return null;

        foreach (var item in selectedListByX)
        {

            // Survivors are projected to screen points, and the first one in list order whose
            // segment test succeeds with tolerance 5.0 and both Item1 and Item3 true is returned.
            var mouse2DpointScreenPoint = mouse3DPosition.ToScreenPointPosition();
            var connectionStartPointScreenPoint = item.BoreholeFrom.Item2.ToScreenPointPosition();
            var connectionEndPointScreenPoint = item.BoreholeTo.Item2.ToScreenPointPosition();
            var internalResult = LinearAlgebra.VerifyIfPointIsInsideLineSegment(mouse2DpointScreenPoint.ToVector3(), connectionStartPointScreenPoint.ToVector3(), connectionEndPointScreenPoint.ToVector3(), 5.0f);
            if (internalResult.Item1 && internalResult.Item3)
            {
                return item;
            }
          
        }

        return null;

    }
}
