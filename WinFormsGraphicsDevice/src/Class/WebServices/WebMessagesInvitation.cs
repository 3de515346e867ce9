/*
 * Holds one invitation parsed from listallbyinvited by WebMessages and then stored locally.
 */
namespace WinFormsGraphicsDevice.Class.WebServices
{
    public class WebMessagesInvitation
    {
        public int idServer { get; set; }
        public string ProjectName { get; set; }
        public string Owner { get; set; }
        public string InviteDate { get; set; }
    }
}
