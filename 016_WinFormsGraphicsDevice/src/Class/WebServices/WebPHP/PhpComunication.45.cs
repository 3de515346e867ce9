using System.Data.SqlTypes;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        
        /// <summary>
        /// Value type: copies are independent, so editing a copy leaves the stored pair unchanged.
        /// </summary>
        private struct replacedName
        {
            public string originalName { get; set; }
            public string replaced { get; set; }
        }
    }
}
