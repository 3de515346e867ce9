namespace WinFormsGraphicsDevice.Controles.WebControls
{
    public enum language
    {
        /// <summary>
        /// None comes first so a default or unset value of this enum is None.
        /// </summary>
        None,

        /// <summary>
        /// English language.
        /// </summary>
        English,

        /// <summary>
        /// Finnish language.
        /// </summary>
        Finlandes,
    }
}
