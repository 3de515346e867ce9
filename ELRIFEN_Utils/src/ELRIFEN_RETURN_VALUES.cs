/*
 * Shared integer status codes that methods return for outcomes such as success, bad input,
 * database command failure and user or project registration results.
 */
namespace ELRIFEN_Utils
{
    public static class ELRIFEN_RETURN_VALUES
    {
        public static int OK = 0;
        public static int ERROR = -5;
        public static int ERROR_DB_COMMAND = 5;
        public static int INVALID_INPUT_ARGUMENTS = 2;

        public static int INVALID_EMAIL = 3;
        public static int EMAIL_ALREADY_EXISTS = 4;
        public static int USER_REGISTERED = 6;
        public static int USER_NOT_REGISTERED = 7;
        public static int USER_NOT_UPDATED = 8;
        public static int USER_IS_NOT_REGISTERED = -6;
        public static int VALID = 9;

        public static int NOT_VALID = 10;

        public static int CREDENTIALS_NOT_VALID = -3;

        public static int PROJECT_NOT_REGISTERED = -7;

        public static int PROJECT_NAME_ALREADY_EXISTS = -8;

        /// <summary>
        /// Sign does not separate outcomes: PROJECT_INSERTED is -4 and ERROR is -5, so a result
        /// must be matched to its named field, since testing for negatives mixes them.
        /// </summary>
        public static int PROJECT_INSERTED = -4;

        public static int USER_ALREADY_INVITED = -9;
    }
}
