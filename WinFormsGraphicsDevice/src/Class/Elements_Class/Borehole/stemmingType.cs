/*
 * Six stemming kinds a borehole can take, from air to paraplug.
 */
namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public enum stemmingType
    {
        air,
        water,
        gravel,
        cuttings,
        airbag,
        paraplug,
    }
}
