/*
 * Three tool states: none, or working on inner rows or holes.
 */
namespace WinFormsGraphicsDevice.Controles
{
    public enum ElectronicToolStatus
    {
        none,
        innerRows,
        innerHoles,
    }
}
