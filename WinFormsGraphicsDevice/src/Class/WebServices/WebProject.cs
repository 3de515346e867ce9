/*
 * Holds one project record from the server: its server id, name, CreationData, owner and
 * SharedWith value.
 */
namespace WinFormsGraphicsDevice.Class.WebServices
{
    public class WebProject
    {
        public int ServerId { get; set; }
        public string Name { get; set; }
        public string CreationData { get; set; }
        public string Owner { get; set; }
        public int SharedWith { get; set; }
    }
}
