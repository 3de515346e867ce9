using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One blast as the PHP server stores it: the JSON that uploadBlastForServer and
    /// updateBlastForServer post as "json", merged by the server with the other posted fields
    /// (electronicPath, extraCharge, ...), and read back by the load_x_y_z readers.
    /// </summary>
    public class PHPMainClass
    {
        public List<PHPBorehole> boreholes = new List<PHPBorehole>();
        public List<PHPDetonator> detonators = new List<PHPDetonator>();
        public List<PHPExplosive> explosives = new List<PHPExplosive>();
        public List<PHPChargeRule> chargeRules = new List<PHPChargeRule>();
        public List<PHPConnection> connections = new List<PHPConnection>();
        public List<PHPDecks> decks = new List<PHPDecks>();
        public string design = "";
        public string zoneInfo = "[]";
        public PHPRockProperties rockProperties;
        public PHPGeometricalDrawPoints geometricalDrawPoints;
        public PHPGeometricalDrawLines geometricalDrawLines;
        public PHPOffSetBoreholes offSetBoreholes;
        public PHPFragmentationAnalise fragmentationAnalise;
        public PHPBlastInformation blastInformation;
        public PHPBlastGeneralInformation blastGeneralInformation;
        public string electronicPath;
        public string extraCharge;
        public string extraInitiationSystem;
        public string mapAndStructures;
        public string electronicPolyTool;
        public string dragConnectionScheme;
        public string jalberenId;
    }
}
