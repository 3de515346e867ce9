

/*
 * Holds the per-hole state a Borehole carries for critical burden work, charging, timing and
 * display. This includes point and offset lists for the burden geometry, backup copies of angle,
 * azimuth, length and stemming, charge and deck lists, labels and user data. Nearly every member
 * is a field with an initializer, so a new instance starts with empty lists, empty strings and
 * fixed defaults rather than nulls. The properties are plain pass-throughs with no checks, so any
 * caller can read, change or replace the stored values and objects directly.
 */
using Microsoft.SolverFoundation.Common;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Collections.Generic;

using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        // CONSTRUCTORS //

        public Borehole()
        {

        }



        /* BURDEN VARIABLES: */

        public Vector3 RegresionToCriticalStrait
        {
            get { return regresionToCriticalStrait; }
            set { regresionToCriticalStrait = value; }
        }

        public Vector3 CorrectionPointStreitgh
        {
            get { return correctionPointStreitgh; }
            set { correctionPointStreitgh = value; }
        }

        public bool CalculateBurden
        {
            get { return calculateBurden; }
            set { calculateBurden = value; }
        }

        public double VelocityReliefIsoline
        {
            get { return velocityReliefIsoline; }
            set { velocityReliefIsoline = value; }
        }

        /// <summary>
        /// Both the getter and the setter pass the list reference itself. Items a caller adds go
        /// straight into this borehole's list, and assigning a new list detaches the old one from
        /// the borehole while outside holders still see it.
        /// </summary>
        private List<Vector3> listPointsCB = new List<Vector3>();
        public List<Vector3> ListPointsCB
        {
            get { return listPointsCB; }
            set { listPointsCB = value; }
        }

        /// <summary>
        /// These two lists are exposed through the ListPointsStraitCB and ListPointsStraitLimitsCB
        /// properties further down, which share the same pass-through behaviour.
        /// </summary>
        private List<Vector3> listPointsStraitCB = new List<Vector3>();
        private List<Vector3> listPointsStraitLimitsCB = new List<Vector3>();

        private List<Vector3> listPoints2CB = new List<Vector3>();
        public List<Vector3> ListPoints2CB
        {
            get { return listPoints2CB; }
            set { listPoints2CB = value; }
        }

        /// <summary>
        /// All four backup values start at 999f rather than zero.
        /// </summary>
        private float angleBackupCB = 999f;

        private float azimuthBackupCB = 999f;
        private float lengthBackupCB = 999f;
        private float stemmingBackupCB = 999f;

        /// <summary>
        /// The two offset lists are separate instances from construction, so changing one does not
        /// affect the other unless a setter assigns them the same list.
        /// </summary>
        private List<offSet> myOffSetCB = new List<offSet>();
        public List<offSet> MyOffSetCB
        {
            get { return myOffSetCB; }
            set { myOffSetCB = value; }
        }

        private List<offSet> myOffSetStreitCB = new List<offSet>();
        public List<offSet> MyOffSetStreitCB
        {
            get { return myOffSetStreitCB; }
            set { myOffSetStreitCB = value; }
        }

        public List<Vector3> ListPointsStraitCB
        {
            get { return listPointsStraitCB; }
            set { listPointsStraitCB = value; }
        }


        public List<Vector3> ListPointsStraitLimitsCB
        {
            get { return listPointsStraitLimitsCB; }
            set { listPointsStraitLimitsCB = value; }
        }


        public bool HasCriticalCB
        {
            get { return hasCriticalCB; }
            set { hasCriticalCB = value; }
        }

        public double TempTimeELectronicDragConnect
        {
            get { return tempTimeELectronicDragConnect; }
            set { tempTimeELectronicDragConnect = value; }
        }

        private stemmingType stemType = stemmingType.gravel;
        /// <summary>
        /// The three times start at -1d rather than 0, so a time set to zero stays distinguishable
        /// from the initial value.
        /// </summary>
        private double detonatingTime = -1d;
        private double nominalDetonatingTime = -1d;
        private double signalTime = -1d;
        private string label = "";
        private string label2 = "";
        private string comment = "";
        private string visibleLabel = "";
        private string visibleLabel2 = "";
        private string pathOrderString = "";
        private bool showDetonatingTime = true;
        private bool showInfo = true;
        /// <summary>
        /// Unlike its neighbours, this flag is a public field, so outside code changes it without
        /// going through a property; it starts true.
        /// </summary>
        public bool canIUpdateCritical = true;
        /// <summary>
        /// The burden values are decimal rather than double. Ideal burden, view offset, critical
        /// burden and critical spacing each start at 3m, and the tolerance starts at 20m.
        /// </summary>
        private decimal idealBurden = 3m;
        private decimal burdenViewOffset = 3m;
        private decimal burdenTolerance = 20m;
        private decimal burdenCritical = 3m;
        private decimal spacingCritical = 3m;
        private string austinDetonators = "";
        private List<CylindricalCharge> cylindricalChargeList = new List<CylindricalCharge>();
        private List<CylindricalVoid> cylindricalVoidList = new List<CylindricalVoid>();
        private int chargeRuleCode = -1;
        private List<ChargeRule.completeChargeDescription> completeChargeDescription = new List<ChargeRule.completeChargeDescription>();
        /// <summary>
        /// ExplosivesAndQuantities stays private, while the Temporary list beside it is a public
        /// field; they begin as two distinct empty lists.
        /// </summary>
        private List<ChargeRule.explosiveAndQuantity> ExplosivesAndQuantities = new List<ChargeRule.explosiveAndQuantity>();
        public List<ChargeRule.explosiveAndQuantity> ExplosivesAndQuantitiesTemporary = new List<ChargeRule.explosiveAndQuantity>();
        private List<ChargeRule.explosiveAndQuantity> explosivesAndQuantitiesPerDeck = new List<ChargeRule.explosiveAndQuantity>();
        private List<ChargeRule.explosiveAndQuantity> boosterPerDeck = new List<ChargeRule.explosiveAndQuantity>();
        private List<Vector3> boretrackMeasure = new List<Vector3>();
        private List<Sphere> boretrackSpheres = new List<Sphere>();
        private bool visible = true;
        private List<Vector3> pointsCandidatesCBurden = new List<Vector3>();
        private List<deckAux> decksAux = new List<deckAux>();
        private List<deck> deck = new List<deck>();
        private List<ExtraDetonator> extraDetonators = new List<ExtraDetonator>();
        private int ruleConnection = -1;
        /// <summary>
        /// The drilling is created up front with an empty name, zero diameter and zero price, so
        /// the field is not null after construction.
        /// </summary>
        private WinFormsGraphicsDevice.Class.TerrainClass.Drilling drilling = new WinFormsGraphicsDevice.Class.TerrainClass.Drilling { Name = "", Diameter = 0, Price = 0d };
        private string globalId = "";
        private Explosives inputedChargeExplosive = new Explosives();
        /// <summary>
        /// InputedChargeList is a public field, so callers can both modify it and replace it
        /// directly.
        /// </summary>
        public List<InputedChargeAuxiliar> InputedChargeList = new List<InputedChargeAuxiliar>();
        private CrushAndCrack crushAndCrack = new CrushAndCrack();
        private bool showEDZ = true;
        private List<bool> isValidDetonatorAndCharge = new List<bool>();
        private List<Vector3> burdenToePosition = new List<Vector3>();
        private List<Vector3> spacingToePosition = new List<Vector3>();
        private string login = "";
        private string userName = "";
        /// <summary>
        /// The plan-or-qual type starts at PlanOrQual.None, and its parameter list starts empty.
        /// </summary>
        private WinFormsGraphicsDevice.MWD_api.Model.PlanOrQual iRedesType = WinFormsGraphicsDevice.MWD_api.Model.PlanOrQual.None;
        private List<WinFormsGraphicsDevice.MWD_api.Model.ParameterAndValues> listGarvobexParameters = new List<WinFormsGraphicsDevice.MWD_api.Model.ParameterAndValues>();
        /// <summary>
        /// Field initializers run for every new instance, so each Borehole builds its own
        /// HoleTextureControl when it is constructed.
        /// </summary>
        public WinFormsGraphicsDevice.Controles.Garvobex.HoleTextureControl HoleTextureControl = new WinFormsGraphicsDevice.Controles.Garvobex.HoleTextureControl();
    }
}
