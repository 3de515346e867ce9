/*
 * Plain data holder for one range: a from value, a to value and a type label. It has no logic and
 * does not check that from is less than to.
 */
using netDxf.Entities;
using Newtonsoft.Json;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar;
using netDxf;
using netDxf.Tables;
using ChargingHole.Core;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public class drillLogAux
    {
        public double from { get; set; }
        public double to { get; set; }

        public string type { get; set; }
    }
}
