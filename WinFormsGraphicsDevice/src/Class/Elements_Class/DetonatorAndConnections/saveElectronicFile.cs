/*
 * Declares saveElectronicFile as a public class with no members of its own.
 */
using DevComponents.DotNetBar.SuperGrid;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class saveElectronicFile
    {

    }
}
