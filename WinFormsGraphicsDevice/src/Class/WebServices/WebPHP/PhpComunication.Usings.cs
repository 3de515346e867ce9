using System.Data.SqlTypes;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
    }
}
