/*
 * Holds one error record: user, message, class, method, local date as text, and a numeric id.
 */
namespace WinFormsGraphicsDevice.Class.Error_Class
{
    public class Error
    {
        public string User { get; set; }


        public string Mensage { get; set; }


        public string Class { get; set; }

        public string Method { get; set; }

        public string localDate { get; set; }

        public int Id { get; set; }
    }
}
