using Microsoft.Xna.Framework.Graphics;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Runtime.Remoting.Messaging;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
    }
}
