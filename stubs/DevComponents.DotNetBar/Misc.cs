// Stands in for the commercial DevComponents DotNetBar control library: the grid column with a
// number editor, the SuperGrid column and alignment, and a schedule appointment and calendar view (these hold the namespaces the program's using lines name).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A grid column whose cells hold doubles (typed text is read as a number).</summary>
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewDoubleInputColumn() { ValueType = typeof(double); }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public double Increment { get; set; } = 1;
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public string DisplayFormat { get => DefaultCellStyle.Format; set => DefaultCellStyle.Format = value; }
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>A column of a super grid: its name, header and width.</summary>
    public class GridColumn
    {
        public GridColumn() { }
        public GridColumn(string name) { Name = name; HeaderText = name; }
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public int Width { get; set; } = 100;
    }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevComponents.Schedule.Model
{
    /// <summary>An appointment of a calendar.</summary>
    public class Appointment
    {
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
    }
}

namespace DevComponents.DotNetBar.Schedule
{
    /// <summary>A calendar view: a month calendar.</summary>
    public class CalendarView : MonthCalendar
    {
    }
}
