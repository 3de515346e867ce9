/*
 * Holds one borehole's state as a flat serializable record: its bottom position, geometry such as
 * angle, azimuth, length, diameter, burden and spacing, its charge and deck lists, detonator data,
 * drilling info and bookkeeping numbers. Nearly every public property is a plain get/set over a
 * private field with no checks. Any value, including nulls and negatives, is stored as given, and
 * the class keeps no rule between members. The lists and the drilling and explosive objects start
 * as fresh instances, so on a new object they are never null until a caller sets null. The one
 * method, getDynamicFromHole, is static and turns a Borehole's dynamic pressure fields into a JSON
 * string.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.MWD_api.Model;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    [Serializable]
    public class boreholesFile
    {
        /// <summary>
        /// Auto-property with no initializer, so unlike the list members it is null on a new
        /// instance until set.
        /// </summary>
        public MWD_api.Model.Hole GarvobexHoleData { get; set; }
        [Serializable]
        public struct myVector3
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Z { get; set; }
        }
        /// <summary>
        /// Private and starts at PlanOrQual.None; no member of this class reads it or exposes it.
        /// </summary>
        PlanOrQual iredesPlanOrQuality { get; set; } = PlanOrQual.None;
        Vector3 position;//guarda a posição no fundo do buraco
        myVector3 positionBurden;
        myVector3 positionSpacing;
        /// <summary>
        /// Vector3 is a struct, so the getter returns a copy: changing one coordinate means reading
        /// the vector, editing it and assigning the whole vector back.
        /// </summary>
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public float Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        public float Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }
        public float Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }
        public float Subdrilling
        {
            get { return subdrilling; }
            set { subdrilling = value; }
        }
        public float Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }
        public float Burden
        {
            get { return burden; }
            set { burden = value; }
        }
        public float Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }
        public float Lenght
        {
            get { return length; }
            set { length = value; }
        }
        public int ChargeRule
        {
            get { return chargeRule; }
            set { chargeRule = value; }
        }
        //help in the algorithm
        public bool First
        {
            get { return first; }
            set { first = value; }
        }
        public string DetonatorName
        {
            get { return detonatorName; }
            set { detonatorName = value; }
        }
        /// <summary>
        /// The field carries the bare name CylindricalCharge, hence the 1 suffix here, and likewise
        /// for CylindricalVoid1; setting null replaces the initial empty list.
        /// </summary>
        public List<CylindricalCharge> CylindricalCharge1
        {
            get { return CylindricalCharge; }
            set { CylindricalCharge = value; }
        }
        public List<CylindricalVoid> CylindricalVoid1
        {
            get { return CylindricalVoid; }
            set { CylindricalVoid = value; }
        }
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        public int LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }
        public Borehole.typeOfBorehole Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        /// <summary>
        /// Points of the track stored as myVector3; BoretrackNumber is stored separately, and
        /// nothing here keeps it equal to this list's Count.
        /// </summary>
        public List<myVector3> Boretrack
        {
            get { return boretrack; }
            set { boretrack = value; }
        }
        public int BoretrackNumber
        {
            get { return boretrackNumber; }
            set { boretrackNumber = value; }
        }
        public float WaterColumn
        {
            get { return waterColumn; }
            set { waterColumn = value; }
        }
        /// <summary>
        /// Stored independently of PositionBurden, as UseSpacingPosition is of PositionSpacing;
        /// this class never checks a flag against its position.
        /// </summary>
        public bool UseBurdenPosition
        {
            get { return useBurdenPosition; }
            set { useBurdenPosition = value; }
        }
        /// <summary>
        /// myVector3 is a struct, so edits to the returned copy are lost unless the value is
        /// assigned back.
        /// </summary>
        public myVector3 PositionBurden
        {
            get { return positionBurden; }
            set { positionBurden = value; }
        }
        public bool UseSpacingPosition
        {
            get { return useSpacingPosition; }
            set { useSpacingPosition = value; }
        }
        public myVector3 PositionSpacing
        {
            get { return positionSpacing; }
            set { positionSpacing = value; }
        }
        public double DetonatingTime
        {
            get { return detonatingTime; }
            set { detonatingTime = value; }
        }
        public double BoretrackAzimuth
        {
            get { return boretrackAzimuth; }
            set { boretrackAzimuth = value; }
        }
        public double Crushing
        {
            get { return crushing; }
            set { crushing = value; }
        }
        public List<deckAux> DeckAux
        {
            get { return deckAux; }
            set { deckAux = value; }
        }
        public List<deck> Deck
        {
            get { return deck; }
            set { deck = value; }
        }
        public List<ExtraDetonator> ExtraDetonators
        {
            get { return extraDetonators; }
            set { extraDetonators = value; }
        }
        public TerrainClass.Drilling Drilling
        {
            get { return drilling; }
            set { drilling = value; }
        }
        public string GlobalId
        {
            get { return globalId; }
            set { globalId = value; }
        }
        public Elements_Class.Explosives InputedChargeExplosive
        {
            get { return inputedChargeExplosive; }
            set { inputedChargeExplosive = value; }
        }
        public double InputedCharge
        {
            get { return inputedCharge; }
            set { inputedCharge = value; }
        }
        public bool CalculateBurden
        {
            get { return calculateBurden; }
            set { calculateBurden = value; }
        }
        /// <summary>
        /// A new instance starts with stemmingType.gravel.
        /// </summary>
        stemmingType stemType = stemmingType.gravel;
        public stemmingType StemType
        {
            get { return stemType; }
            set { stemType = value; }
        }
        /// <summary>
        /// The only public field among the members, exposed directly rather than through a
        /// property; it starts as an empty list.
        /// </summary>
        public List<InputedChargeAuxiliar> InputedChargeList = new List<InputedChargeAuxiliar>();
        /// <summary>
        /// Backing lists start empty, so a new record can be appended to without null checks.
        /// </summary>
        private List<myVector3> boretrack = new List<myVector3>();
        private List<CylindricalCharge> CylindricalCharge = new List<CylindricalCharge>();
        private List<CylindricalVoid> CylindricalVoid = new List<CylindricalVoid>();
        private List<deckAux> deckAux = new List<deckAux>();
        private List<deck> deck = new List<deck>();
        private List<ExtraDetonator> extraDetonators = new List<ExtraDetonator>();
        /// <summary>
        /// drilling and inputedChargeExplosive are created eagerly as well, so their members can be
        /// set on a new record straight away.
        /// </summary>
        private TerrainClass.Drilling drilling = new TerrainClass.Drilling();
        string globalId;
        Elements_Class.Explosives inputedChargeExplosive = new Elements_Class.Explosives();

        #region variables
        #region positionVariables                                                               //Variables that represent direct positioning
        private float angle;                                                                        //Angle between the borehole is and the vertical
        private float azimuth;                                                                      //Angle between the borehole is the north/x axis
        private float stemming;                                                                     //Lenght of the stemming area was
        private float subdrilling;                                                                  //Lenght of the subdrilling area was
        #endregion
        #region physicalProperties                                                                 //Variables that represent physical properties
        private float diameter;                                                                     //Borehole diameter was
        private float burden;                                                                       //Burden of that borehole       
        private float spacing;                                                                      //Spacing to neighbours
        private float length;                                                                       //Total length of the borehole
        private float waterColumn;                                                                  //Water column
        private bool first;                                                                         //Help variable (only for the surface initiating)    
        private bool useBurdenPosition;
        private bool useSpacingPosition;
        private int number;                                                                         //Help variable (Number of the borehole in line)
        private int lineNumber;                                                                     //Help variable (Number of line)
        private int boretrackNumber;
        private int chargeRule;                                                                     //Wich type of charge (filling with explosives or empty)
        private Borehole.typeOfBorehole type;
        private string label;
        private string label2;
        private string comment;
        private string detonatorName;                                                               //Detonator name
        private double detonatingTime;
        private double boretrackAzimuth;
        private double crushing = 0;
        private double inputedCharge;
        private bool calculateBurden;
        /// <summary>
        /// Starts non-null, unlike label, label2 and comment, which start null.
        /// </summary>
        private string dynamicPressureInfo = "";
        #endregion
        #endregion

        public string Label2
        {
            get
            {
                return label2;
            }

            set
            {
                label2 = value;
            }
        }

        /// <summary>
        /// Plain get/set; getDynamicFromHole does not write to it.
        /// </summary>
        public string DynamicPressureInfo
        {
            get
            {
                return dynamicPressureInfo;
            }

            set
            {
                dynamicPressureInfo = value;
            }
        }

        /// <summary>
        /// Builds an ExpandoObject with five members copied from b (login, userName,
        /// dynamicPressure, dynamicPressureValid, dynamicPressureChecked) and serializes it with
        /// Json.NET, so the names assigned below become the JSON keys, giving output shaped like
        /// {"login":...,"userName":...}. The method is static and touches no instance state, so it
        /// does not fill DynamicPressureInfo itself. A null b throws as soon as b.Login is read.
        /// </summary>
        public static string getDynamicFromHole(Borehole b)
        {
            // ExpandoObject gains members on assignment; renaming any assignment below renames its
            // key in the output.
            dynamic expando = new System.Dynamic.ExpandoObject();
            expando.login = b.Login;
            expando.userName = b.UserName;
            expando.dynamicPressure = b.DynamicPressure;
            expando.dynamicPressureValid = b.DynamicPressureValid;
            expando.dynamicPressureChecked = b.DynamicPressureChecked;
            return JsonConvert.SerializeObject(expando);
        }
    }

}
