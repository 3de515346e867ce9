/*
 * Holds one public text field, left null by the constructor.
 */
namespace RALRELIA.Models
{
    public class MailModel
    {
        public string text;

        public MailModel()
        {

        }
    }
}
