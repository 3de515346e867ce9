/// <summary>
/// Helpers of the cloud sign-in side that PhpComunication reaches through "using static OpitLogin":
/// only the version cleaning readInfo uses.
/// </summary>
public static class OpitLogin
{
    public static class GeneralCleanString
    {
        /// <summary>
        /// A version as the compatibility table lists it, without surrounding blanks or quotes,
        /// so that it compares with the version a blast was saved with.
        /// </summary>
        public static string getVersion(string version)
        {
            return version == null ? "" : version.Trim().Trim('"').Trim();
        }
    }
}
