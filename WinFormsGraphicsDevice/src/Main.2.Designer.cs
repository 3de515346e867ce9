using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
    }
        
}
