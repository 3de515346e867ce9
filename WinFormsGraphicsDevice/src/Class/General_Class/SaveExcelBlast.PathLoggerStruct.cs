/*
 * Declares a record of a path string and four integers, nested privately in SaveExcelBlast so only
 * that class's own code can use it.
 */
using DevComponents.DotNetBar;
using netDxf;
using NGenerics.DataStructures.Mathematical;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using static netDxf.Blocks.AttributeDefinition;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        /// <summary>
        /// As a struct with settable properties, it is copied on assignment, so editing a copy read
        /// from a collection leaves the stored entry unchanged.
        /// </summary>
        private struct pathLoggerStruc
        {
            public string path { get; set; }
            public int order { get; set; }
            public int holeNumber { get; set; }
            public int numberDets { get; set; }
            public int delay { get; set; }
        }
    }
}
