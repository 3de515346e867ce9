/*
 * Integer codes for kinds of mail; only verification mail is defined.
 */
namespace ELRIFEN_Utils
{
    public static class MAIL_TYPES
    {
        public static int VERIFY_MAIL = 0;
    }
}
