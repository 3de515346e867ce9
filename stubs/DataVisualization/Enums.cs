// Stands in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting), whose Mono copy
// is an unimplemented skeleton: the enumerations the program sets (members named as in the framework).
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn. Column is the default of a new series.</summary>
    public enum SeriesChartType
    {
        Point = 0,
        Line = 3,
        Spline = 4,
        Column = 10,
    }

    /// <summary>The marker drawn at each data point; a point series draws circles while it is None.</summary>
    public enum MarkerStyle
    {
        None = 0,
        Circle = 2,
    }

    /// <summary>The side of the chart a legend or title is docked to.</summary>
    public enum Docking
    {
        Top = 0,
        Right = 1,
        Bottom = 2,
        Left = 3,
    }

    /// <summary>How legend items are laid out: one column, one row, or a table that wraps.</summary>
    public enum LegendStyle
    {
        Column = 0,
        Row = 1,
        Table = 2,
    }

    /// <summary>The dash pattern of a line.</summary>
    public enum ChartDashStyle
    {
        NotSet = 0,
        Dash = 1,
        DashDot = 2,
        DashDotDot = 3,
        Dot = 4,
        Solid = 5,
    }

    /// <summary>The mark drawn beside a custom label; None draws only the text.</summary>
    public enum LabelMarkStyle
    {
        None = 0,
    }

    /// <summary>The unit of an axis interval; numbers are the only unit drawn here.</summary>
    public enum DateTimeIntervalType
    {
        Auto = 0,
        Number = 1,
    }
}
