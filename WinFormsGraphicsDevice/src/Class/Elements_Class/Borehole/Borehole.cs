/*
 * Holds one blast hole's design state and derives its charge totals, volumes and powder factor on
 * demand instead of storing them. The angle, azimuth, stemming and subdrilling setters replace NaN
 * with zero and copy the value into Config. Angle, Azimuth and Position also push the new collar
 * or toe into garvobexHoleData. Charge getters branch on type and chargeRuleCode: a positive code
 * adds the cylindricalChargeList segments to the inputed entries, otherwise only inputed entries
 * count. The Label, Label2 and FirstBorehole setters call Main.GetInstance() directly, so Main
 * must exist before they are set; Selected and Visible check for it first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.MWD_api.Model;
using Path = System.IO.Path;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Backing field for Angle. After the setter it never holds NaN. Values above 50 make
        /// LineNumber report row 0 and make getVolumeTheoretical return zero for this hole.
        /// </summary>
        private float angle;

        /// <summary>
        /// Backing field for Azimuth. As with angle, a NaN assignment is stored as 0, and each
        /// change is copied into Config and moved into the linked hole's end point.
        /// </summary>
        private float azimuth;

        /// <summary>
        /// Backing field for Stemming. getStemmingVolume, getVolumeCharge and getChargeColumnLength
        /// read this field directly rather than the property.
        /// </summary>
        private float stemming;

        /// <summary>
        /// Backing field for Subdrilling. getVolumeTheoretical reads it directly when the
        /// configuration leaves subdrilling out of the volume.
        /// </summary>
        private float subdrilling;

        /// <summary>
        /// Hole diameter, squared in the cross-section area used by getStemmingVolume and
        /// getVolumeCharge. It must use the same length unit as stemming and Length, or those
        /// volumes mix units.
        /// </summary>
        private float diameter;

        /// <summary>
        /// Stored burden. The Burden getter returns it only while useBurdenVectorPosition is false.
        /// </summary>
        private float burden;

        /// <summary>
        /// Stored spacing. The Spacing getter returns it only while useSpacingVectorPostion is
        /// false.
        /// </summary>
        private float spacing;

        /// <summary>
        /// Toe spacing. SpacingToe returns it only while spacing vectors are off.
        /// </summary>
        private float spacingToe;

        /// <summary>
        /// Toe burden. BurdenToe returns it only while spacing vectors are off, and getVolume
        /// averages it with Burden for row 1.
        /// </summary>
        private float burdenToe;

        private float waterColumn;

        private double alpha;

        private double gama;

        private double crushing;

        private int number;

        /// <summary>
        /// Row index. Row 1 selects the first-row volume rules, but the LineNumber getter reports 0
        /// instead whenever Angle exceeds 50.
        /// </summary>
        private int lineNumber;

        public object AustinObject;

        private bool calculateBurden;

        /// <summary>
        /// Backs both FirstBorehole, whose setter may start a detonating-time search, and
        /// FirstBoreholeLoad, which sets it with no side effect.
        /// </summary>
        private bool firstBorehole;

        /// <summary>
        /// When true, Burden is measured as the XY distance from Position to positionBurden, and
        /// the stored burden is ignored.
        /// </summary>
        private bool useBurdenVectorPosition;

        /// <summary>
        /// When true, Spacing is the XY distance to positionSpacing. Both SpacingToe and BurdenToe
        /// then fall back to the collar Spacing and Burden.
        /// </summary>
        private bool useSpacingVectorPostion;

        public bool calculateProfile;

        private WinFormsGraphicsDevice.Class.Elements_Class.Borehole.criticalBurden criticalBurden;

        private GraphicsDevice deviceToCriticalBurden;

        private Explosion explosion;

        private Vector3 directionBorehole;

        /// <summary>
        /// Collar point. Writing it through Position also moves the start point of
        /// garvobexHoleData.
        /// </summary>
        private Vector3 holePosition;

        /// <summary>
        /// Point used to measure spacing. Only its X and Y are read.
        /// </summary>
        private Vector3 positionSpacing;

        /// <summary>
        /// Point used to measure burden. Only its X and Y are read.
        /// </summary>
        private Vector3 positionBurden;

        private Vector3 rotateProjection;

        private Vector3 directorPositionToCrest;

        private Vector3 isolineDirection;

        private Vector3 regresionToCriticalStrait;

        private Vector3 correctionPointStreitgh;

        private Vector3? primePosition;

        private float primePositionAltitud;

        private Microsoft.Xna.Framework.Color isolineColor;

        /// <summary>
        /// Shared by two properties. InholeDetonator rebuilds the stemming face when the value
        /// changes, and InholeDetonatorWithOutFace does not.
        /// </summary>
        private WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator inholeDetonator;

        /// <summary>
        /// Defaults record kept in step with the geometry setters. The Diameter setter creates one
        /// with preset values when it is null.
        /// </summary>
        private DefaultBoreholeConfig config;

        /// <summary>
        /// Hole kind. The Ghost value makes the charge getters and getStemmingVolume return 0.
        /// </summary>
        private WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole type;

        public VertexBuffer VertexBufferCharged;

        private DevComponents.DotNetBar.RadialMenu myRadialMenu;

        private BackgroundWorker BackgroundWorkerChangeColor;

        private BackgroundWorker BackgroundWorkerCalculateBurdenSpacing;

        private BackgroundWorker BackgroundWorkerCriticalBurdenOffSet;

        public BackgroundWorker BackgroundWorkerCriticalBurden;

        public BackgroundWorker BackgroundWorkerCalculateBurdenSpacingGeral;

        private int warningNumber;

        private int boretrackNumber;

        private double boretrackAzimuth;

        public VertexBuffer VertexBufferBoretrack;

        public IndexBuffer IndexIndexBufferBoretrack;

        private bool controlRepeatCalculateCriticalBurden;

        private bool controlRepeatCalculateCriticalBurdenOffSet;

        private bool selected;

        private Sphere selectedSphere;

        private Sphere selectedLineSphere;

        /// <summary>
        /// When true and the hole is not Ghost, getChargeConsideringDeck returns deckCharge instead
        /// of computing the column charge.
        /// </summary>
        private bool isTempUsedForDeck;

        /// <summary>
        /// Charge reported for a hole used as a temporary deck. It is read only while
        /// isTempUsedForDeck is set.
        /// </summary>
        private double deckCharge;

        private int deckPosition;

        private int totalDecksHoleMother;

        private int connectionProfile;

        private Vector3 holeFatherPosition;

        private int holeFatherNumber;

        public int NumberRowPrepared;

        public int OrderNumberRowPrepared;

        /// <summary>
        /// Last value written through InputedCharge. The getter does not read it; it sums
        /// InputedChargeList instead.
        /// </summary>
        private double inputedCharge;

        private int orderPath;

        private double velocityRelief;

        private double velocityReliefIsoline;

        private double tempTimeELectronicDragConnect;

        private double chargeColumn;

        private BackgroundWorker bgCriticalBurden;

        private WinFormsGraphicsDevice.Class.DynamicPressure.DynamicPressure dynamicPressure;

        private bool dynamicPressureValid;

        private bool dynamicPressureChecked;

        /// <summary>
        /// This field and the static workers, row counter and flag below belong to the class, so
        /// every Borehole instance shares the same objects.
        /// </summary>
        private static BackgroundWorker backGroundStaticCalculateBurdenSpacing1;

        private static BackgroundWorker backGroundStaticCalculateBurdenSpacing2;

        private static int staticRowNumber;

        private static BackgroundWorker backGroundStaticCalculateRectangle;

        private static BackgroundWorker backGroundStaticCalculateRectangleAux;

        private static bool pendingAggressiveCalculateShowInformation;

        /// <summary>
        /// Optional linked hole record. The Angle, Azimuth and Position setters reach it through
        /// ?., so with no link a geometry change updates nothing outside this object.
        /// </summary>
        private WinFormsGraphicsDevice.MWD_api.Model.Hole garvobexHoleData;

        public bool MwdSelected;

        private Vector3 centerToeCB;

        private Vector3 centerCrestCB;

        private Vector3 positionBackupCB;

        private Vector3 positionBurdenBackupCB;

        private bool calculateBurdenBackupCB;

        public int boretrakTotalCB;

        private bool hasCriticalCB;

        public WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.offSet criticalOffSetCB;

        public WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.offSet criticalOffSetStreitCB;

        public VertexBuffer VertexBufferCB;

        public IndexBuffer IndexBufferCB;

        private BackgroundWorker BackgroundWorkerChangeColorSemaforo;

        public WinFormsGraphicsDevice.MWD_api.Model.PlanOrQual IRedesType
        {
            get
            {
                return this.iRedesType;
            }
            set
            {
                this.iRedesType = value;
            }
        }

        /// <summary>
        /// Attaching a record does not copy the current collar or toe into it. It is updated only
        /// on later writes to Position, Angle or Azimuth.
        /// </summary>
        public WinFormsGraphicsDevice.MWD_api.Model.Hole GarvobexHoleData
        {
            get
            { return this.garvobexHoleData; }
            set
            { this.garvobexHoleData = value; }
        }

        /// <summary>
        /// Checks run in the order Ghost, temp deck, then column formula. A Ghost hole flagged as a
        /// temp deck therefore still reports 0 rather than deckCharge.
        /// </summary>
        public double getChargeConsideringDeck
        {
            get
            {
                // Ghost holes carry no explosive, so every charge total returns zero for them
                // before any list is read.
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                else if (isTempUsedForDeck)
                {
                    return deckCharge;
                }
                // Charge left for the main column: total charge minus the charge already placed in
                // auxiliary decks, minus a share of the inputed charge proportional to deck length
                // over column length. Example: 10 m column, 2 m of decks, inputed 50 kg gives 50 *
                // 2 / 10 = 10 kg removed. A zero column length makes the division infinite or NaN.
                return getCharge - decksAux.Sum(x => x.charge) - decksAux.Sum(x => x.lengthCharge) / getLengthWithoutStemmingWithoutDecks() * this.InputedCharge;
            }
        }

        /// <summary>
        /// A positive chargeRuleCode adds rule-built segment charges to the inputed total; zero or
        /// a negative code counts only inputed charge. Example: segments of 40 and 25 kg with 10 kg
        /// inputed give 75 kg under code 2. The same hole gives 10 kg under code 0.
        /// </summary>
        public double getCharge
        {
            get
            {
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                else if (chargeRuleCode > 0)
                {
                    return this.cylindricalChargeList.Sum(x => x.Charge) + this.InputedCharge;
                }

                return this.InputedCharge;
            }
        }

        /// <summary>
        /// Rule-built part of getCharge alone. For any non-Ghost hole, getCharge minus this value
        /// equals InputedCharge. With code 2, 75 minus 65 leaves 10; with code 0, 10 minus 0 leaves
        /// 10.
        /// </summary>
        public double getChargeWithoutInputedCharge
        {
            get
            {
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                else if (chargeRuleCode > 0)
                {
                    return this.cylindricalChargeList.Sum(x => x.Charge);
                }

                return 0;
            }
        }

        /// <summary>
        /// Bulk share of the charge. Example: code 1, segments holding 120 kg of bulk, and inputed
        /// entries of 30 kg bulk and 5 kg cartridge give 150 kg. With code 0 the same entries give
        /// 30 kg.
        /// </summary>
        public double getChargeBulk
        {
            get
            {
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                // Entries with no explosive are skipped so the type checks below never read a null
                // explosive.
                var validChargeBulk = InputedChargeList.Where(x => x.Explosive != null).ToList();

                if (chargeRuleCode > 0)
                {
                    // Rule-built bulk charge plus any manually inputed bulk quantities. With no
                    // bulk entries the manual part adds zero.
                    return cylindricalChargeList.Sum(x => x.ChargeBulk) + (validChargeBulk.Any(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.bulk) ? validChargeBulk.Where(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Sum(x => x.Quantity) : 0);
                }
                else if (validChargeBulk.Any(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                {
                    return validChargeBulk.Where(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Sum(x => x.Quantity);
                }

                return 0;
            }
        }

        /// <summary>
        /// Cartridge share, built like getChargeBulk. Inputed entries whose explosive is neither
        /// bulk nor cartridge count in getCharge but in neither split total, so bulk plus cartridge
        /// can be less than getCharge.
        /// </summary>
        public double getChargeCartridge
        {
            get
            {
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                // Same split as the bulk total, but for cartridge explosives. Null explosives are
                // dropped first.
                var validChargeCartridge = InputedChargeList.Where(x => x.Explosive != null).ToList();

                if (chargeRuleCode > 0)
                {
                    return cylindricalChargeList.Sum(x => x.ChargeCartridge) + (validChargeCartridge.Any(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge) ? validChargeCartridge.Where(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Sum(x => x.Quantity) : 0);
                }
                else if (validChargeCartridge.Any(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
                {
                    return validChargeCartridge.Where(x => x.Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Sum(x => x.Quantity);
                }

                return 0;
            }
        }

        /// <summary>
        /// The field is stored before Config is written and before getToePosition runs, so both see
        /// the cleaned value.
        /// </summary>
        public float Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                // NaN is stored as zero so later geometry and volume math never spreads NaN.
                if (float.IsNaN(value))
                {
                    this.angle = 0;
                }
                else
                    this.angle = value;

                // The config copy and the linked drill-rig hole are kept in step on every change.
                // The rig end point is recomputed from the new angle.
                this.Config.Angle = this.angle;
                this.garvobexHoleData?.UpdateEndPoint(getToePosition());
            }
        }

        /// <summary>
        /// Same order as Angle: clean the value, store it, copy it to Config, then move the linked
        /// end point.
        /// </summary>
        public float Azimuth
        {
            get
            {
                return this.azimuth;
            }
            set
            {
                if (float.IsNaN(value))
                {
                    this.azimuth = 0;
                }
                else
                    this.azimuth = value;

                // The azimuth changes the toe position, so the rig hole end point is refreshed
                // too.
                this.Config.Azimuth = this.azimuth;
                this.garvobexHoleData?.UpdateEndPoint(getToePosition());
            }
        }

        public Vector3 DirectionBorehole
        {
            get
            {
                return this.directionBorehole;
            }
            set
            {
                this.directionBorehole = value;
            }
        }

        public WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Unlike Angle and Azimuth, this setter does not touch garvobexHoleData.
        /// </summary>
        public float Stemming
        {
            get
            {
                return this.stemming;
            }
            set
            {
                if (float.IsNaN(value))
                {
                    this.stemming = 0;
                }
                else
                    this.stemming = value;

                // The config mirrors the stored value after NaN has been replaced by zero.
                this.Config.Stemming = this.stemming;
            }
        }

        /// <summary>
        /// Feeds getVolume3 when the hole has no measured track, and getVolumeTheoretical unless
        /// the configuration counts subdrilling. The setter does not touch garvobexHoleData.
        /// </summary>
        public float Subdrilling
        {
            get
            {
                return this.subdrilling;
            }
            set
            {
                if (float.IsNaN(value))
                {
                    this.subdrilling = 0;
                }
                else
                    this.subdrilling = value;
                this.Config.Subdrilling = this.subdrilling;
            }
        }

        /// <summary>
        /// Stores the collar and updates only the linked start point. The linked end point moves
        /// through the Angle and Azimuth setters.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                return this.holePosition;
            }
            set
            {
                this.holePosition = value;
                // Moving the collar moves the linked rig hole start point. The end point is not
                // touched here.
                this.garvobexHoleData?.UpdateStartPoint(this.holePosition);
            }
        }

        public List<CylindricalCharge> CylindricalChargeList
        {
            get
            {
                return this.cylindricalChargeList;
            }
            set
            {
                this.cylindricalChargeList = value;
            }
        }

        public List<CylindricalVoid> CylindricalVoidList
        {
            get
            {
                return this.cylindricalVoidList;
            }
            set
            {
                this.cylindricalVoidList = value;
            }
        }

        public DefaultBoreholeConfig Config
        {
            get
            {
                return this.config;
            }
            set
            {
                this.config = value;
            }
        }

        /// <summary>
        /// Example: charge segments of 8 and 1 m with a 3 m void give 12 m. There is no setter, so
        /// changing either list changes the length.
        /// </summary>
        public float Length
        {
            get
            {
                // Length is derived from charge segments plus void segments, not stored. Both
                // lists must be non-null.
                return this.CylindricalChargeList.Sum(x => x.Length) + this.CylindricalVoidList.Sum(x => x.Length);
            }
        }

        public int Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }

        /// <summary>
        /// Label keeps the full text while VisibleLabel receives the filtered copy. When every
        /// character is in the font, the two are equal.
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = value;

                // Only characters present in the 8 pt Arial sprite font are kept for display, so
                // drawing never meets a glyph the font lacks. Needs Main and its XNA view to exist
                // when the label is set.
                var newLabel = "";
                // Characters are tested one at a time and appended in order, so the kept
                // characters keep their original sequence.
                for (int i = 0; i < this.label.Length; i++)
                {
                    if (Main.GetInstance().getXNA().fontArial8.Characters.Contains(Convert.ToChar(this.label.Substring(i, 1))))
                    {
                        newLabel += this.label.Substring(i, 1);
                    }
                }
                this.VisibleLabel = newLabel;
            }
        }

        public string Label2
        {
            get
            {
                return this.label2;
            }

            set
            {
                // Label2 keeps the full text, and VisibleLabel2 gets the filtered copy built
                // below.
                this.label2 = value;

                var newLabel = "";
                // Same font filtering as Label, applied to the second label.
                for (int i = 0; i < this.label2.Length; i++)
                {
                    if (Main.GetInstance().getXNA().fontArial8.Characters.Contains(Convert.ToChar(this.label2.Substring(i, 1))))
                    {
                        newLabel += this.label2.Substring(i, 1);
                    }
                }
                this.VisibleLabel2 = newLabel;
            }
        }

        public double DetonatingTime
        {
            get
            {
                return this.detonatingTime;
            }
            set
            {
                this.detonatingTime = value;
            }
        }

        public double SignalTime
        {
            get
            {
                return this.signalTime;
            }
            set
            {
                this.signalTime = value;
            }
        }

        public bool FirstBorehole
        {
            get
            {
                return this.firstBorehole;
            }
            set
            {
                // The flag is stored first, so any detonating-time search started below runs with
                // the new first hole already in place.
                this.firstBorehole = value;
                // Setting the first hole can start a new detonating-time search. Loading code uses
                // FirstBoreholeLoad to skip that.
                if (Main.GetInstance().CalculateIsolinesOnChangeFirstBorehole)
                {
                    Main.GetInstance().FindDetonatingTimes.TryFindTimes();
                }
            }
        }

        /// <summary>
        /// Writes the same field as FirstBorehole but asks Main for nothing. It needs no Main
        /// instance and starts no time search.
        /// </summary>
        public bool FirstBoreholeLoad
        {
            get
            {
                return this.firstBorehole;
            }
            set
            {
                this.firstBorehole = value;
            }
        }

        public WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator InholeDetonator
        {
            get
            {
                return this.inholeDetonator;
            }
            set
            {
                // The stemming face is rebuilt only when the detonator actually changes.
                // InholeDetonatorWithOutFace sets it with no rebuild.
                if (this.inholeDetonator != value)
                {
                    this.inholeDetonator = value;
                    updateOnlyStemmingFace();
                }
            }
        }

        /// <summary>
        /// Same field as InholeDetonator, but assigned with no equality check and no stemming-face
        /// rebuild, so the face keeps its previous state.
        /// </summary>
        public WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator InholeDetonatorWithOutFace
        {
            get
            {
                return this.inholeDetonator;
            }
            set
            {
                this.inholeDetonator = value;
            }
        }

        public bool ShowDetonatingTime
        {
            get
            {
                return this.showDetonatingTime;
            }
            set
            {
                this.showDetonatingTime = value;
            }
        }

        public Explosion Explosion
        {
            get
            {
                return this.explosion;
            }
            set
            {
                this.explosion = value;
            }
        }

        public double NominalDetonatingTime
        {
            get
            {
                return this.nominalDetonatingTime;
            }
            set
            {
                this.nominalDetonatingTime = value;
            }
        }

        public bool ShowInfo
        {
            get
            {
                return this.showInfo;
            }
            set
            {
                this.showInfo = value;
            }
        }

        public Vector3 RotateProjection
        {
            get
            {
                return this.rotateProjection;
            }
            set
            {
                this.rotateProjection = value;
            }
        }

        public int LineNumber
        {
            get
            {
                // Holes steeper than 50 degrees by this angle value report row 0, so first-row
                // rules never apply to them.
                if (Angle > 50)
                {
                    return 0;
                }
                return this.lineNumber;
            }

            set
            {
                // Entering row 1 triggers a colour update before the row is stored.
                if (value == 1)
                {
                    this.updateColor();
                }

                // Stored after updateColor, so that call runs while lineNumber still holds the
                // previous row.
                this.lineNumber = value;
            }
        }

        public DevComponents.DotNetBar.RadialMenu MyRadialMenu
        {
            get
            {
                return this.myRadialMenu;
            }
            set
            {
                this.myRadialMenu = value;
            }
        }

        public float Burden
        {
            get
            {
                // When set, burden is the horizontal XY distance to the burden point, and the
                // stored value is ignored.
                if (useBurdenVectorPosition)
                {
                    // Example: collar (0, 0, 10) and burden point (3, 4, 5) give 5. The Z values
                    // are ignored.
                    return Vector2.Distance(new Vector2(this.Position.X, this.Position.Y), new Vector2(this.PositionBurden.X, this.PositionBurden.Y));
                }
                return this.burden;
            }
            set
            {
                this.burden = value;
            }
        }

        public float Spacing
        {
            get
            {
                // When set, spacing is the horizontal XY distance to the spacing point.
                if (this.UseSpacingVectorPostion)
                {
                    // Example: collar (10, 0) and spacing point (10, 6) give 6.
                    return Vector2.Distance(new Vector2(this.Position.X, this.Position.Y), new Vector2(this.PositionSpacing.X, this.positionSpacing.Y));
                }
                else
                    return this.spacing;
            }
            set
            {
                this.spacing = value;
            }
        }

        public Vector3 DirectorPositionToCrest
        {
            get
            {
                return this.directorPositionToCrest;
            }
            set
            {
                this.directorPositionToCrest = value;
            }
        }

        /// <summary>
        /// With spacing vectors on, this returns Spacing, which is itself the vector distance.
        /// Otherwise it returns the stored toe spacing.
        /// </summary>
        public float SpacingToe
        {
            get
            {
                if (this.UseSpacingVectorPostion)
                {
                    return this.Spacing;
                }
                else
                    return this.spacingToe;
            }
            set
            {
                this.spacingToe = value;
            }
        }

        public float BurdenToe
        {
            get
            {
                // The toe values fall back to the collar burden and spacing when spacing vectors
                // are used. Both toe getters check the spacing flag.
                if (UseSpacingVectorPostion)
                {
                    // Burden checks its own flag. With spacing vectors on and burden vectors off,
                    // this returns the stored collar burden.
                    return this.Burden;
                }
                else
                    return this.burdenToe;
            }
            set
            {
                this.burdenToe = value;
            }
        }

        public decimal IdealBurden
        {
            get
            {
                return this.idealBurden;
            }
            set
            {
                this.idealBurden = value;
            }
        }

        public decimal BurdenViewOffset
        {
            get
            {
                return this.burdenViewOffset;
            }
            set
            {
                this.burdenViewOffset = value;
            }
        }

        public decimal BurdenTolerance
        {
            get
            {
                return this.burdenTolerance;
            }
            set
            {
                this.burdenTolerance = value;
            }
        }

        public GraphicsDevice DeviceToCriticalBurden
        {
            get
            {
                return this.deviceToCriticalBurden;
            }
            set
            {
                this.deviceToCriticalBurden = value;
            }
        }

        public decimal BurdenCritical
        {
            get
            {
                return this.burdenCritical;
            }
            set
            {
                this.burdenCritical = value;
            }
        }

        public decimal SpacingCritical
        {
            get
            {
                return this.spacingCritical;
            }
            set
            {
                this.spacingCritical = value;
            }
        }

        /// <summary>
        /// A positive code makes the charge getters add cylindricalChargeList. Zero and negative
        /// codes leave only inputed charge.
        /// </summary>
        public int ChargeRuleCode
        {
            get
            {
                return this.chargeRuleCode;
            }
            set
            {
                this.chargeRuleCode = value;

                // Code -1 clears the complete charge description.
                if (this.ChargeRuleCode == -1)
                {
                    this.completeChargeDescription = new List<ChargeRule.completeChargeDescription>();
                }
            }
        }

        /// <summary>
        /// Other rows use collar burden times spacing, and so do steep holes that LineNumber
        /// reports as row 0. Example: burden 4, spacing 5, 10 m bench gives 200. Both branches use
        /// measured length less measured subdrilling.
        /// </summary>
        public double getVolume
        {
            get
            {
                // First-row holes average collar and toe burden unless the configuration says
                // otherwise. With no Main the average is used. Example: burden 4, toe 3, spacing
                // 5, 10 m bench gives 3.5 * 5 * 10 = 175 m³.
                if ((this.LineNumber == 1 && (Main.GetInstance()?.getConfiguration().FirstRowUseAverageBurden ?? true)))
                {
                    return ((this.BurdenToe / 2 + this.Burden / 2) * this.Spacing) * (this.realLength() - this.realSubdrilling());
                }
                else
                    return (this.Burden * this.Spacing) * (this.realLength() - this.realSubdrilling());
            }
        }

        /// <summary>
        /// Example with no track, burden 4, spacing 5, Length 12 and Subdrilling 1.5: excluded
        /// gives 20 * 10.5 = 210, and included gives 240. The check reads the field directly, so a
        /// one-point track takes the design branch without being cleared.
        /// </summary>
        public double getVolume3(bool includeSubdrilling = false)
        {
            // Same burden rule as getVolume: row 1 averages collar and toe burden unless the
            // configuration turns that off.
            var burden = ((this.LineNumber == 1 && (Main.GetInstance()?.getConfiguration().FirstRowUseAverageBurden ?? true))) ? this.BurdenToe / 2 + this.Burden / 2 : this.Burden;

            // With fewer than two boretrack points the design length is used, and subdrilling is
            // taken off by hand when excluded. Otherwise the measured length is used.
            if (!(boretrackMeasure.Count > 1))
            {
                if (includeSubdrilling)
                {
                    return (burden * this.Spacing) * (this.Length);
                }
                else
                    return (burden * this.Spacing) * (this.Length - this.Subdrilling);
            }
            else
            {
                if (includeSubdrilling)
                {
                    return (burden * this.Spacing) * (this.realLength());
                }
                else
                    return (burden * this.Spacing) * (this.realLength() - this.realSubdrilling());
            }
        }
        /// <summary>
        /// Burden times spacing times measured length less subdrilling, with no first-row
        /// averaging. A row 1 hole with burden 4 and toe 3 uses 4 here and 3.5 in getVolume.
        /// </summary>
        public double getVolume2
        {
            get
            {
                return (this.Burden * this.Spacing) * (this.realLength() - this.realSubdrilling());
            }
        }
        public double getStemmingVolume
        {
            get
            {
                if (type == typeOfBorehole.Ghost)
                {
                    return 0.0D;
                }
                // Cylinder cross-section times stemming length. Example: 0.102 m diameter and 3 m
                // stemming gives about 0.0245 m³.
                return (Math.PI * this.diameter * this.diameter / 4.0F) * this.stemming;
            }
        }

        /// <summary>
        /// Every input comes from Main, which must exist. Example: theoretical burden 4 and spacing
        /// 5 with a 10 m theoretical bench give 200 for a hole at angle 10, and 0 at angle 60.
        /// </summary>
        public double getVolumeTheoretical
        {
            get
            {
                // Uses the blast-wide theoretical burden and spacing. The final factor zeroes
                // holes steeper than 50 degrees by this angle value.
                return (Main.GetInstance().TheoreticalBurden * Main.GetInstance().TheoreticalSpacing) * (Main.GetInstance().useTheoreticalBenchForVolume() ? Main.GetInstance().TheoreticalBenchHigh : (this.Length - (Main.GetInstance().getConfiguration().CalculateVolumeUseSubdrilling ? 0 : this.subdrilling))) * (this.Angle > 50 ? 0 : 1);
            }
        }
        /// <summary>
        /// Charge cavity volume below the stemming. It has no Ghost check and ignores decks.
        /// Example: 0.1 m diameter, Length 12 and stemming 3 give about 0.0707.
        /// </summary>
        public double getVolumeCharge
        {
            get
            {
                return (Math.PI * Math.Pow(diameter, 2) / 4) * (Length - stemming);
            }
        }
        /// <summary>
        /// Example: Length 12, stemming 3 and auxiliary decks of 1 and 0.5 give 7.5.
        /// </summary>
        public double getChargeColumnLength
        {
            get
            {
                // Column length excludes stemming and auxiliary deck lengths.
                return (Length - stemming - DecksAux.Sum(x => x.length));
            }
        }

        /// <summary>
        /// Example: 175 kg on 175 m³ gives 1.0. A Ghost hole has zero charge, so it gives 0 over
        /// any positive volume.
        /// </summary>
        public double getPowderFactor
        {
            get
            {
                // Charge per rock volume. Zero volume gives infinity or NaN, and infinity is
                // mapped to 0.
                var powderFactor = getCharge / getVolume;

                if (double.IsInfinity(powderFactor))
                {
                    return 0;
                }

                // Negative values or values above one million are treated as invalid and reported
                // as 0.
                if (powderFactor < 0 || powderFactor > 1000000)
                {
                    return 0;
                }
                else
                    return getCharge / getVolume;
            }
        }
        public List<ChargeRule.explosiveAndQuantity> ExplosivesAndQuantities1
        {
            get
            {
                return this.ExplosivesAndQuantities;
            }
            set
            {
                this.ExplosivesAndQuantities = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public string VisibleLabel
        {
            get
            {
                return this.visibleLabel;
            }
            set
            {
                this.visibleLabel = value;
            }
        }

        public string VisibleLabel2
        {
            get
            {
                return this.visibleLabel2;
            }
            set
            {
                this.visibleLabel2 = value;
            }
        }

        public int WarningNumber
        {
            get
            {
                return this.warningNumber;
            }
            set
            {
                this.warningNumber = value;
            }
        }
        public List<Vector3> BoretrackMeasure
        {
            get
            {
                // A single measured point is not a track, so it is replaced by an empty list.
                // Later code sees either zero points or at least two.
                if (this.boretrackMeasure.Count == 1)
                {
                    this.boretrackMeasure = new List<Vector3>();
                }
                return this.boretrackMeasure;
            }
            set
            {
                // One-point lists are stored as given. They are replaced by an empty list only on
                // the next read of the getter.
                this.boretrackMeasure = value;
            }
        }

        public int BoretrackNumber
        {
            get
            {
                return boretrackNumber;
            }
            set
            {
                this.boretrackNumber = value;
            }
        }

        public List<Sphere> BoretrackSpheres
        {
            get
            {
                return this.boretrackSpheres;
            }
            set
            {
                this.boretrackSpheres = value;
            }
        }

        public float WaterColumn
        {
            get
            {
                return this.waterColumn;
            }
            set
            {
                this.waterColumn = value;
            }
        }

        /// <summary>
        /// Setting this changes Spacing only while UseSpacingVectorPostion is true.
        /// </summary>
        public Vector3 PositionSpacing
        {
            get
            {
                return this.positionSpacing;
            }
            set
            {
                this.positionSpacing = value;
            }
        }

        /// <summary>
        /// Setting this changes Burden only while UseBurdenVectorPosition is true.
        /// </summary>
        public Vector3 PositionBurden
        {
            get
            {
                return this.positionBurden;
            }
            set
            {
                this.positionBurden = value;
            }
        }

        /// <summary>
        /// Switching this on makes Burden ignore the stored burden without clearing it, so
        /// switching it off restores the old value.
        /// </summary>
        public bool UseBurdenVectorPosition
        {
            get
            {
                return this.useBurdenVectorPosition;
            }
            set
            {
                this.useBurdenVectorPosition = value;
            }
        }

        /// <summary>
        /// Also redirects BurdenToe and SpacingToe to the collar values. The stored toe values are
        /// kept for when it is switched off.
        /// </summary>
        public bool UseSpacingVectorPostion
        {
            get
            {
                return this.useSpacingVectorPostion;
            }
            set
            {
                this.useSpacingVectorPostion = value;
            }
        }

        public double BoretrackAzimuth
        {
            get
            {
                return this.boretrackAzimuth;
            }
            set
            {
                this.boretrackAzimuth = value;
            }
        }

        public double Crushing
        {
            get
            {
                return this.crushing;
            }
            set
            {
                this.crushing = value;
            }
        }

        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                this.selected = value;
                // UI refresh errors are swallowed so setting the flag never throws. Selecting a
                // hole also clears the terrain arrows.
                try
                {
                    if (this.selected)
                    {
                        if (Main.GetInstance() != null)
                        {
                            Main.GetInstance().getTerrain().ArrowList = new List<arrow>();
                            // updateSelectedHoles runs on both selection and deselection, while
                            // the arrow list is reset only on selection.
                            Main.GetInstance().updateSelectedHoles();
                        }
                    }
                    else
                    {
                        if (Main.GetInstance() != null)
                        {
                            Main.GetInstance().updateSelectedHoles();
                        }
                    }
                }
                catch
                {

                }
            }
        }

        public Sphere SelectedSphere
        {
            get
            {
                return this.selectedSphere;
            }
            set
            {
                this.selectedSphere = value;
            }
        }

        public Vector3 IsolineDirection
        {
            get
            {
                return this.isolineDirection;
            }
            set
            {
                this.isolineDirection = value;
            }
        }

        public Microsoft.Xna.Framework.Color IsolineColor
        {
            get
            {
                return this.isolineColor;
            }
            set
            {
                this.isolineColor = value;
            }
        }

        public List<Vector3> PointsCandidatesCBurden
        {
            get
            {
                return this.pointsCandidatesCBurden;
            }
            set
            {
                this.pointsCandidatesCBurden = value;
            }
        }
        /// <summary>
        /// Entries feed getChargeConsideringDeck through charge and lengthCharge, and
        /// getChargeColumnLength through length.
        /// </summary>
        public List<deckAux> DecksAux
        {
            get
            {
                return this.decksAux;
            }
            set
            {
                this.decksAux = value;
            }
        }

        public List<deck> Deck
        {
            get
            {
                return this.deck;
            }
            set
            {
                this.deck = value;
            }
        }

        public List<ExtraDetonator> ExtraDetonators
        {
            get
            {
                return this.extraDetonators;
            }
            set
            {
                this.extraDetonators = value;
            }
        }

        public bool IsTempUsedForDeck
        {
            get
            {
                return this.isTempUsedForDeck;
            }
            set
            {
                this.isTempUsedForDeck = value;
            }
        }

        /// <summary>
        /// Returned by getChargeConsideringDeck in place of the column formula while
        /// IsTempUsedForDeck is true.
        /// </summary>
        public double DeckCharge
        {
            get
            {
                return this.deckCharge;
            }
            set
            {
                this.deckCharge = value;
            }
        }

        public int DeckPosition
        {
            get
            {
                return this.deckPosition;
            }
            set
            {
                this.deckPosition = value;
            }
        }

        public int TotalDecksHoleMother
        {
            get
            {
                return this.totalDecksHoleMother;
            }
            set
            {
                this.totalDecksHoleMother = value;
            }
        }

        public int ConnectionProfile
        {
            get
            {
                return this.connectionProfile;
            }
            set
            {
                this.connectionProfile = value;
            }
        }

        public int RuleConnection
        {
            get
            {
                return this.ruleConnection;
            }
            set
            {
                this.ruleConnection = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
                // The null check lets visibility change while Main.GetInstance returns null. Every
                // write notifies Main, even when the value is unchanged.
                if (Main.GetInstance() != null)
                {
                    Main.GetInstance().updateInfoInvisible();
                }
            }
        }

        public WinFormsGraphicsDevice.Class.TerrainClass.Drilling Drilling
        {
            get
            {
                return this.drilling;
            }
            set
            {
                this.drilling = value;
            }
        }

        public float Diameter
        {
            get
            {
                return this.diameter;
            }
            set
            {
                this.diameter = value;
                // A missing config gets a default one before the diameter is copied into it, so
                // the setter never hits a null config.
                if (this.config == null)
                {

                    // The default diameter is overwritten by the next statement, so only the other
                    // preset values stay in effect.
                    this.config = new DefaultBoreholeConfig()
                    {
                        Angle = 0,
                        Azimuth = 0,
                        Burden = 3,
                        Diameter = 0.102f,
                        Spacing = 3,
                        Stemming = 3,
                        Subdrilling = 1.5f
                    };

                }

                this.Config.Diameter = this.diameter;
            }
        }

        public string GlobalId
        {
            get
            {
                // The global id is created lazily on first read while it is empty.
                if (this.globalId == "")
                {
                    this.globalId = this.getGlobalId();
                }
                return this.globalId;
            }

            set
            {
                this.globalId = value;
            }
        }

        public Explosives InputedChargeExplosive
        {
            get
            {
                try
                {
                    // An unnamed explosive is replaced by the first one that is not the deck or a
                    // booster type. If none exists the exception is ignored and the unnamed one
                    // stays.
                    if (this.inputedChargeExplosive.ExplosiveName == "")
                    {
                        this.inputedChargeExplosive = Main.GetInstance().AllExplosives.Where(x => x.ExplosiveName != "DECK" && !(x.TypeExplosive == Explosives.typeOfExplosive.booster)).First();
                    }
                }
                catch
                {

                }
                return this.inputedChargeExplosive;
            }
            set
            {
                this.inputedChargeExplosive = value;
                // Only the last inputed entry takes the new explosive. Earlier entries keep
                // theirs.
                if (InputedChargeList.Count != 0)
                    InputedChargeList.Last().Explosive = this.inputedChargeExplosive;
            }
        }

        /// <summary>
        /// Example: entries of 20 and 15 give 35, even if the field inputedCharge still holds 50.
        /// </summary>
        public double InputedCharge
        {
            get
            {
                if (this.InputedChargeList.Count == 0)
                {
                    return 0;
                }
                // The total is the sum of the entries, not the cached inputedCharge field.
                return InputedChargeList.Sum(x => x.getQuantity());
            }
            set
            {
                // Setting a value replaces every entry with one entry of that quantity. Zero
                // leaves the list empty.
                if (value == 0)
                {
                    this.InputedChargeList = new List<InputedChargeAuxiliar>();
                }
                else
                    this.InputedChargeList = new List<InputedChargeAuxiliar>
                    {
                        new InputedChargeAuxiliar
                        {
                            // The new entry takes InputedChargeExplosive. Reading it can first
                            // swap an unnamed explosive for the first one that is not the deck or
                            // a booster.
                            Quantity = value,
                            Explosive = this.InputedChargeExplosive
                        }
                    };

                // Kept in step with the list on writes only; the getter never reads it.
                this.inputedCharge = value;
            }
        }

        public List<ChargeRule.explosiveAndQuantity> ExplosivesAndQuantitiesPerDeck
        {
            get
            {
                return explosivesAndQuantitiesPerDeck;
            }
            set
            {
                explosivesAndQuantitiesPerDeck = value;
            }
        }

        public Sphere SelectedLineSphere
        {
            get
            {
                return this.selectedLineSphere;
            }
            set
            {
                this.selectedLineSphere = value;
            }
        }

        public CrushAndCrack CrushAndCrack
        {
            get
            {
                return this.crushAndCrack;
            }
            set
            {
                this.crushAndCrack = value;
            }
        }

        public bool ShowEDZ
        {
            get
            {
                return this.showEDZ;
            }
            set
            {
                this.showEDZ = value;
            }
        }

        public int OrderPath
        {
            get
            {
                return this.orderPath;
            }
            set
            {
                this.orderPath = value;
            }
        }

        public double VelocityRelief
        {
            get
            {
                return this.velocityRelief;
            }
            set
            {
                this.velocityRelief = value;
            }
        }
    }
}
