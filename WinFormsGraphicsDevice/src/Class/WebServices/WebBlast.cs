/*
 * Holds one blast record from the server: its server id, name, CreationData, owner and Closed
 * value.
 */
namespace WinFormsGraphicsDevice.Class.WebServices
{
    public class WebBlast
    {
        public int ServerId { get; set; }
        public string Name { get; set; }
        public string CreationData { get; set; }
        public string Owner { get; set; }
        public int Closed { get; set; }
    }
}
