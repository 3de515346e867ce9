namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// Named by PhpComunication (load_1_3_5) through "using static"; no member of it is used
    /// there, so it holds none.
    /// </summary>
    public static class PHPMessageClass
    {
    }
}
