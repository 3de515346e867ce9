/*
 * Plain data classes for saving and loading a borehole, its connections, its drag connections and
 * its positions, with no behaviour. Members marked required must be set in the object initializer,
 * or the code does not compile. Position holds bare X/Y/Z doubles rather than a WPF Point3D. The
 * same borehole can carry a single DragConnection and also a list of DragConnections. Most
 * connection fields are nullable, so readers must allow for any of them being missing.
 */
using System.Collections.Generic;

namespace WpfApp.Model.Blast.Borehole
{
    public class BoreholeModel
    {
        public required string ID { get; set; }
        public string? Label { get; set; }
        public required int Number { get; set; }
        public double Diameter { get; set; }
        public required Position Position { get; set; }
        public double? DetonatingTiming { get; set; }
        public ConnectionModel? Connection { get; set; }
        public DragConnectionModel? DragConnection { get; set; }
        public List<DragConnectionModel>? DragConnections { get; set; }
    }

    public class ConnectionModel
    {
        public string? ID { get; set; }
        public string? IDBoreholeFrom { get; set; }
        public Position? PositionBoreholeFrom { get; set; }
        public string? IDBoreholeTo { get; set; }
        public Position? PositionBoreholeTo { get; set; }
        public ConnectionColor? Color { get; set; }
        public int? OrderNumber { get; set; }
        public int? PathNumber { get; set; }
        public string? GroupLetter { get; set; }
    }

    public class DragConnectionModel
    {
        public string? ID { get; set; }
        public string? IDBoreholeFrom { get; set; }
        public Position? PositionBoreholeFrom { get; set; }
        public string? IDBoreholeTo { get; set; }
        public Position? PositionBoreholeTo { get; set; }
        /// <summary>
        /// Timing is a non-nullable int here, while the borehole's DetonatingTiming is a nullable
        /// double.
        /// </summary>
        public int Timing { get; set; }
    }

    public class Position
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
