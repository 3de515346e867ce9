/*
 * Copies a borehole, intersects its collar-to-toe line with triangulated terrain layers, keeps
 * stored dynamic pressure results in step with the hole, estimates a fly-rock clearance zone, and
 * flattens holes and their decks into one list for timing. The intersection methods read each
 * layer's triangle indices and vertices from Main's triangulation and test every triangle against
 * the line from Position to getToePosition(). getSafetyZone combines getLinearCharge, a burden
 * taken from boretrack or crest data, and clearance constants read from Main. getCopy and
 * getAllHolesWithDeckSepareted both build Borehole objects through property setters, and getCopy
 * turns Main's isoline recalculation off while it sets them.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Return a copy of object borehole
        /// </summary>
        /// <returns>a new borehole</returns>
        public Borehole getCopy()
        {
            try
            {
                // Isoline recalculation is off while properties are set, so setting FirstBorehole
                // on the copy does not trigger it. An exception re-enables it and is passed on
                // to the caller.
                Main.GetInstance().CalculateIsolinesOnChangeFirstBorehole = false;

                // Setters run in the order listed. The config field gets a new
                // DefaultBoreholeConfig filled from this hole's backing fields. Objects such as
                // the background workers, the radial menu and the charged vertex buffer are
                // assigned as they are, not through getCopy.
                Borehole copy = new Borehole
                {
                    config = new DefaultBoreholeConfig
                    {
                        Angle = this.angle,                 
                        Azimuth = this.azimuth,   
                        Burden  = this.burden,
                        Diameter = this.diameter,
                        Spacing = this.spacing,
                        Stemming = this.stemming,
                        Subdrilling = this.subdrilling 
                    },
                    alpha = this.alpha,
                    Angle = this.angle,
                    Azimuth = this.azimuth,
                    BackgroundWorkerCalculateBurdenSpacing = this.BackgroundWorkerCalculateBurdenSpacing,
                    BackgroundWorkerChangeColor = this.BackgroundWorkerChangeColor,
                    BackgroundWorkerCriticalBurden = this.BackgroundWorkerCriticalBurden,
                    BackgroundWorkerCriticalBurdenOffSet = this.BackgroundWorkerCriticalBurdenOffSet,
                    Burden = this.burden,
                    BurdenCritical = this.BurdenCritical,
                    BurdenToe = this.BurdenToe,
                    BurdenTolerance = this.BurdenTolerance,
                    BurdenViewOffset = this.BurdenViewOffset,
                    ChargeRuleCode = this.ChargeRuleCode,
                    Config = this.Config,
                    DetonatingTime = this.DetonatingTime,                
                    DeviceToCriticalBurden = this.DeviceToCriticalBurden,
                    Diameter = this.Diameter,
                    DirectionBorehole = this.DirectionBorehole,
                    DirectorPositionToCrest = this.DirectorPositionToCrest,
                    Explosion = this.Explosion,
                    FirstBorehole = this.FirstBorehole,
                    Label = this.Label,
                    Label2 = this.Label2,
                    IdealBurden = this.IdealBurden,
                    RotateProjection = this.RotateProjection,
                    LineNumber = this.LineNumber,
                    MyRadialMenu = this.MyRadialMenu,
                    ShowDetonatingTime = this.ShowDetonatingTime,
                    InholeDetonator = this.InholeDetonator,
                    NominalDetonatingTime = this.NominalDetonatingTime,
                    SignalTime = this.SignalTime,
                    Number = this.number,
                    Position = this.Position,
                    ShowInfo = this.ShowInfo,
                    Spacing = this.Spacing,
                    SpacingCritical = this.SpacingCritical,
                    SpacingToe = this.SpacingToe,
                    Stemming = this.Stemming,
                    Subdrilling = this.Subdrilling,
                    Type = this.type,
                    VertexBufferCharged = this.VertexBufferCharged
                };
                // New lists are built, so adding or removing charges or voids on the copy leaves
                // this hole's lists untouched. Each element comes from its own getCopy.
                copy.CylindricalChargeList = this.cylindricalChargeList.Select(x => x.getCopy()).ToList();
                copy.CylindricalVoidList= this.cylindricalVoidList.Select(x => x.getCopy()).ToList();
                copy.VisibleLabel = this.VisibleLabel;
                copy.VisibleLabel2 = this.VisibleLabel2;
                copy.Comment = this.Comment;
                copy.ExplosivesAndQuantities = this.ExplosivesAndQuantities1;
                copy.gama = this.gama;
                copy.WarningNumber = this.warningNumber;
                // Vector3 is a struct, so the new list holds independent values. Editing the
                // copy's boretrack points does not move this hole's points.
                copy.BoretrackMeasure = this.boretrackMeasure.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                copy.BoretrackNumber = this.boretrackNumber;
                // The boretrack spheres, azimuth, and boretrack vertex and index buffers are
                // assigned as they are. They are not rebuilt from the copied measures.
                copy.BoretrackSpheres = this.boretrackSpheres;
                copy.BoretrackAzimuth = this.boretrackAzimuth;
                copy.VertexBufferBoretrack = this.VertexBufferBoretrack;
                copy.IndexIndexBufferBoretrack = this.IndexIndexBufferBoretrack;
                copy.WaterColumn = this.waterColumn;
                copy.PositionBurden = this.positionBurden;
                copy.PositionSpacing = this.positionSpacing;
                copy.UseBurdenVectorPosition = this.useBurdenVectorPosition;
                copy.UseSpacingVectorPostion = this.useSpacingVectorPostion;
                copy.SelectedSphere = this.selectedSphere;
                // A copy always starts unselected, whatever the state of this hole.
                copy.Selected = false;
                // Decks, auxiliary decks and extra detonators are copied element by element, like
                // the charge lists above.
                copy.decksAux = this.decksAux.Select(x => x.getCopy()).ToList();
                copy.deck = this.deck.Select(x => x.getCopy()).ToList();
                copy.extraDetonators = this.extraDetonators.Select(x => x.getCopy()).ToList();
                copy.IsTempUsedForDeck = this.IsTempUsedForDeck;
                copy.DeckCharge = this.DeckCharge;
                copy.deckPosition = this.deckPosition;
                copy.TotalDecksHoleMother = this.totalDecksHoleMother;
                copy.ConnectionProfile = this.connectionProfile;
                copy.ruleConnection = this.ruleConnection;
                copy.Visible = this.visible;
                copy.NumberRowPrepared = this.NumberRowPrepared;
                copy.GlobalId = this.GlobalId;
                // This is a new list over the same elements. The copy can add or remove entries
                // without touching this hole's list, but the entries themselves are not copied.
                copy.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                // If CrushAndCrack is null this throws, and the catch below turns isoline
                // recalculation back on before rethrowing.
                copy.CrushAndCrack = this.CrushAndCrack.getCopy();
                copy.OrderPath = this.OrderPath;
                copy.velocityRelief = this.velocityRelief;
                copy.calculateBurden = this.calculateBurden;
                copy.PathOrderString = this.pathOrderString;
                copy.DynamicPressure = this.dynamicPressure;
                copy.DynamicPressureValid = this.dynamicPressureValid;
                copy.DynamicPressureChecked = this.dynamicPressureChecked;
                copy.Login = this.login;
                copy.UserName = this.userName;
                copy.IRedesType = this.IRedesType;
                // The property copy is replaced by the field assignment two lines below, so the
                // copy holds the same Garvobex object.
                copy.GarvobexHoleData = this.GarvobexHoleData?.GetCopy();
                copy.iRedesType = this.iRedesType;
                copy.garvobexHoleData = this.garvobexHoleData;
                copy.listGarvobexParameters = this.listGarvobexParameters;
                copy.HoleTextureControl = this.HoleTextureControl;

                // Recalculation is restored only after every property is set, so none of the
                // assignments above starts an isoline recalculation.
                Main.GetInstance().CalculateIsolinesOnChangeFirstBorehole = true;

                return copy;
            }
            catch (Exception)
            {
                Main.GetInstance().CalculateIsolinesOnChangeFirstBorehole = true;
                throw;
            }
        }
        /// <summary>
        /// this method find position interioder with actual layer reference
        /// </summary>
        /// <param name="indexLayer"></param>
        /// <returns></returns>
        public boolPlusPosition findIntersectionWithLayer(int indexLayer, float zHole)
        {
            // Every triangle crossing is collected here, and one of them is chosen after the loop.
            List<boolPlusPosition> boolPlusPositionList = new List<boolPlusPosition>();
            try
            {
                // indexLayer holds three vertex indices per triangle, pointing into pointsLayer
                // for the same layer. An out-of-range indexLayer throws here, and the empty catch
                // makes the method report no intersection.
                List<int> layer = Main.GetInstance().getTriangulation().indexLayer[indexLayer];
                List<Vector3> points = Main.GetInstance().getTriangulation().pointsLayer[indexLayer];

                // Triangles are read as consecutive index triples. A count not divisible by three
                // throws at the last partial triple, and only the hits found before it are kept.
                for (int i = 0; i < layer.Count; i += 3)
                {
                    Vector3 a = points[layer[i]];
                    Vector3 b = points[layer[i + 1]];
                    Vector3 c = points[layer[i + 2]];

                    // Each vertex is pushed 0.1 units away from the triangle's centre. This
                    // enlarges the triangle slightly, so a line passing exactly through an edge or
                    // vertex shared by neighbouring triangles still falls inside at least one of
                    // them. Example: a vertex 2 units from the centre ends up 2.1 units from it.
                    // Because neighbours then overlap, the same crossing can be recorded twice.
                    Vector3 centerTriangulate = Mathes.getCenterOfPoints(new List<Vector3> { a, b, c });

                    Vector3 direction = a - centerTriangulate;
                    direction.Normalize();
                    a += direction * 0.1f;

                    direction = b - centerTriangulate;
                    direction.Normalize();
                    b += direction * 0.1f;

                    direction = c - centerTriangulate;
                    direction.Normalize();
                    c += direction * 0.1f;

                    Vector3 first = b - a;
                    Vector3 second = c - a;

                    // The hole axis runs from the collar Position to the toe. These two points
                    // also define the line passed to the projection below.
                    Vector3 toePosition = getToePosition();

                    Vector3 third = toePosition - Position;

                    // first and second span the triangle's plane and third is the hole axis. When
                    // the three are singular, the axis is parallel to the plane and has no single
                    // crossing point, so the triangle is skipped.
                    if (!Mathes.isSingular(new List<Vector3> { first, second, third }))
                    {
                        Vector3 interceptPoint = Mathes.projectionLineInPlane(new List<Vector3> { a, b, c }, new List<Vector3> { toePosition, Position });

                        // The projected point lies on the triangle's plane. It counts as a hit
                        // only if it falls within the enlarged triangle.
                        if (Mathes.VerifyIfPointIsInsidePolygon(new List<Vector3> { a, b, c }, interceptPoint))
                        {
                            boolPlusPositionList.Add(new boolPlusPosition
                            {
                                founded = true,
                                position = interceptPoint
                            });
                        }
                    }
                }
            }
            catch
            {

            }

            // This branch is taken when no triangle crossed, or when an exception occurred before
            // any crossing was recorded.
            if (boolPlusPositionList.Count == 0)
            {
                return new boolPlusPosition { founded = false };
            }

            // Only crossings strictly below zHole are kept.
            boolPlusPositionList = boolPlusPositionList.Where(x => x.position.Z < zHole).ToList();

            if (boolPlusPositionList.Count == 0)
            {
                return new boolPlusPosition { founded = false };
            }

            if (boolPlusPositionList.Count==1)
            {
                return boolPlusPositionList.First();
            }

            // Of the crossings below zHole, the highest one is returned, which is the first one
            // met going down from zHole. Example: hits at Z 95, 80 and 60 with zHole 90 keep 80
            // and 60, and 80 is returned.
            return boolPlusPositionList.OrderBy(x => x.position.Z).Last();
        }
        /// <summary>
        /// this method find position interioder with actual layer reference
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public List<boolPlusPosition> findAllIntersectionsWithLayer(LayerConfiguration layer)
        {
            // This uses the same triangle test as findIntersectionWithLayer, but the layer is
            // given as a LayerConfiguration. Every crossing is returned, with no Z filter and no
            // ordering.
            List<boolPlusPosition> boolPlusPositionList = new List<boolPlusPosition>();
            try
            {
                // This is the position of layer in the triangulation's LayerConfiguration list,
                // compared with ==. If no entry matches it stays -1, the indexing below throws,
                // and the catch leaves the result empty.
                int indexLayer = -1;
                for (int i = 0; i < Main.GetInstance().getTriangulation().LayerConfiguration.Count; i++)
                {
                    if (Main.GetInstance().getTriangulation().LayerConfiguration[i] == layer)
                    {
                        indexLayer = i; break;
                    }
                }

                List<int> layerAux = Main.GetInstance().getTriangulation().indexLayer[indexLayer];
                List<Vector3> points = Main.GetInstance().getTriangulation().pointsLayer[indexLayer];

                for (int i = 0; i < layerAux.Count; i += 3)
                {
                    Vector3 a = points[layerAux[i]];
                    Vector3 b = points[layerAux[i + 1]];
                    Vector3 c = points[layerAux[i + 2]];

                    // Vertices are pushed 0.1 units out from the centre, as in
                    // findIntersectionWithLayer. A crossing on a shared edge can therefore appear
                    // twice in the returned list.
                    Vector3 centerTriangulate = Mathes.getCenterOfPoints(new List<Vector3> { a, b, c });

                    Vector3 direction = a - centerTriangulate;
                    direction.Normalize();
                    a += direction * 0.1f;

                    direction = b - centerTriangulate;
                    direction.Normalize();
                    b += direction * 0.1f;

                    direction = c - centerTriangulate;
                    direction.Normalize();
                    c += direction * 0.1f;

                    Vector3 first = b - a;
                    Vector3 second = c - a;

                    Vector3 toePosition = getToePosition();

                    Vector3 third = toePosition - Position;

                    // Triangles parallel to the hole axis are skipped, as in
                    // findIntersectionWithLayer.
                    if (!Mathes.isSingular(new List<Vector3> { first, second, third }))
                    {
                        Vector3 interceptPoint = Mathes.projectionLineInPlane(new List<Vector3> { a, b, c }, new List<Vector3> { toePosition, Position });

                        if (Mathes.VerifyIfPointIsInsidePolygon(new List<Vector3> { a, b, c }, interceptPoint))
                        {
                            boolPlusPositionList.Add(new boolPlusPosition
                            {
                                founded = true,
                                position = interceptPoint
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            // Callers get an empty list, never null, both when nothing crosses and when the layer
            // lookup failed.
            if (boolPlusPositionList.Count == 0)
            {
                return new List<boolPlusPosition>();
            }

            return boolPlusPositionList;
        }
        /// <summary>
        /// get linear charge
        /// </summary>
        public double getLinearCharge => getCharge / realLength();
        public Vector3 HoleFatherPosition { get => holeFatherPosition; set => holeFatherPosition = value; }
        public int HoleFatherNumber { get => holeFatherNumber; set => holeFatherNumber = value; }
        public List<bool> IsValidDetonatorAndCharge { get => isValidDetonatorAndCharge; set => isValidDetonatorAndCharge = value; }
        public string PathOrderString { get => pathOrderString; set => pathOrderString = value; }
        public List<Vector3> BurdenToePosition { get => burdenToePosition; set => burdenToePosition = value; }
        /// <summary>
        /// The getter returns the collar Position while primePosition is null. Setting null brings
        /// back that fallback.
        /// </summary>
        public Vector3? PrimePosition {
            get
            {
                if (primePosition == null)
                {
                    return Position;
                }
                else
                {
                    return primePosition;
                }
            }
            set => primePosition = value;
        }
        public float PrimePositionAltitud { get => primePositionAltitud; set => primePositionAltitud = value; }
        public List<Vector3> SpacingToePosition { get => spacingToePosition; set => spacingToePosition = value; }
        public stemmingType StemType { get => stemType; set => stemType = value; }
        public double ChargeColumn { get => chargeColumn; set => chargeColumn = value; }
        public string AustinDetonators { get => austinDetonators; set => austinDetonators = value; }

        public WinFormsGraphicsDevice.Class.DynamicPressure.DynamicPressure DynamicPressure { get => dynamicPressure; set => dynamicPressure = value; }
        public bool DynamicPressureValid { get => dynamicPressureValid; set => dynamicPressureValid = value; }
        public bool DynamicPressureChecked { get => dynamicPressureChecked; set => dynamicPressureChecked = value; }

        public string Login { get => login; set => login = value; }
        public string UserName { get => userName; set => userName = value; }

        public List<ChargeRule.explosiveAndQuantity> BoosterPerDeck { get => boosterPerDeck; set => boosterPerDeck = value; }
        public List<ChargeRule.completeChargeDescription> CompleteChargeDescription { get => completeChargeDescription; set => completeChargeDescription = value; }
        public List<ParameterAndValues> ListGarvobexParameters { get => listGarvobexParameters; set => listGarvobexParameters = value; }
        /// <summary>
        /// this method marks the dynamic pressure as not valid when the hole no longer matches it
        /// </summary>
        public void validateDynamicPressure()
        {
            try
            {
                // This method only clears the flags. It never sets dynamicPressureValid back to
                // true, and it does nothing when the result is already marked invalid.
                if (dynamicPressureValid)
                {
                    if (dynamicPressure != null)
                    {
                        // The stored result stays valid only while the hole length and the
                        // explosive column length each differ by at most 0.1, the drill diameter
                        // differs by at most 0.01, and a charge rule with this ChargeRuleCode
                        // exists whose explosive equals the stored one. Example: a 12.0 hole
                        // against a stored 12.15 differs by 0.15 and is invalidated. A negative
                        // ChargeRuleCode always invalidates.
                        if (Math.Abs(Length - dynamicPressure.HoleLenght) > 0.1 ||
                           Math.Abs(getChargeColumnLength - dynamicPressure.ExplosiveLenght) > 0.1 ||
                           Math.Abs(Drilling.Diameter - dynamicPressure.Driller.Diameter) > 0.01 ||
                           ChargeRuleCode < 0 || !Main.GetInstance().AllChargeRules.Where(p => p.Code == ChargeRuleCode).Any(p => Explosives.areEquals(p.Explosive, dynamicPressure.Explosive)))
                        {
                            dynamicPressureValid = false;
                            dynamicPressureChecked = false;
                        }
                    }
                    else
                    {
                        // The hole is marked valid but has no stored result, so both flags are
                        // cleared and no longer claim a result that is absent.
                        dynamicPressureValid = false;
                        dynamicPressureChecked = false;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// get safety zone of actual hole
        /// </summary>
        /// <returns></returns>
        public List<double> getSafetyZone()
        {
            try
            {
                // Ghost holes get { 0, 0 }. The same pair is returned when any step below throws.
                if (type == Borehole.typeOfBorehole.Ghost)
                {
                    return new List<double>() { 0, 0 };
                }

                double b = Burden;
                // With a measured boretrack, the burden is the shortest distance from the measured
                // hole path to the crest points lying below the end of the stemming.
                if (BoretrackMeasure.Count > 0)
                {
                    // This is the point on the straight collar-to-toe axis at distance Stemming
                    // along the hole, found by scaling the axis by Stemming / Length.
                    Vector3 positionStemming = Position + (getToePosition() - Position) / Length * Stemming;

                    List<Vector3> tempList = ListPointsCB.Where(x => x.Z < positionStemming.Z).ToList();

                    if (tempList.Count > 0)
                    {
                        // Boretrack measures are relative to the collar, so Position is added
                        // before measuring. For each crest point the nearest boretrack point is
                        // found, and the smallest of those distances is kept.
                        float tempBurden = tempList.Select(x => new { distance = BoretrackMeasure.Select(p => Vector3.Distance(p + Position, x)).Min() }).Min(x => x.distance);

                        // Offset crest entries below the stemming point can lower the burden
                        // further through their precomputed distances.
                        if (MyOffSetCB.Count > 0 && MyOffSetCB.Any(x => x.p1.Z < positionStemming.Z))
                        {
                            tempBurden = Math.Min(tempBurden, MyOffSetCB.Where(x => x.p1.Z < positionStemming.Z).Min(x => x.distance));
                        }
                        b = tempBurden;
                    }
                    else
                    {
                        // If no crest point lies below the stemming, the smaller of the toe burden
                        // and the design burden is used.
                        b = Math.Min(burdenToe, Burden);
                    }
                }
                else
                {
                    // Without boretrack data, the same smaller-of-two rule sets the burden.
                    b = Math.Min(burdenToe, Burden);
                }

                double k = Main.GetInstance().getClearenceZoneK;
                double sf = Main.GetInstance().getClearenceZoneSF;
                double sfe = Main.GetInstance().getClearenceZoneSFE;
                double q = getLinearCharge;
                double compressivePowerDecreaseByElasticWaves = 9.81;
                double stemmingLength = stemming;

                // Each term is k² / 9.81 · (√q / d)^2.6, where d is the burden for this term and
                // the stemming length for the next two. Example: k = 20, q = 10 and b = 3 give
                // 40.77 · (3.162 / 3)^2.6 ≈ 40.77 · 1.147 ≈ 46.8.
                double flyRockFastSection = k * k / compressivePowerDecreaseByElasticWaves * Math.Pow(Math.Sqrt(q) / b, 2.6);
                double flyRockSlowSection = k * k / compressivePowerDecreaseByElasticWaves * Math.Pow(Math.Sqrt(q) / stemmingLength, 2.6);
                // This is the slow-section term multiplied by sin(2·angle), with angle converted
                // from degrees to radians. An angle of 45 gives a factor of 1 and an angle of 0
                // gives 0.
                double ejectionFlyRock = k * k / compressivePowerDecreaseByElasticWaves * Math.Pow(Math.Sqrt(q) / stemmingLength, 2.6) * Math.Sin(2f * angle / 180f * Math.PI);
                double flyRock = 0;
                List<double> list = new List<double>();
                if (lineNumber == 1)
                {
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[0])
                    {
                        list.Add(flyRockFastSection);
                    }
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[1])
                    {
                        list.Add(flyRockSlowSection);
                    }
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[2])
                    {
                        list.Add(ejectionFlyRock);
                    }
                }
                else
                {
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[3])
                    {
                        list.Add(flyRockFastSection);
                    }
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[4])
                    {
                        list.Add(flyRockSlowSection);
                    }
                    if (Main.GetInstance().getConfiguration().FlyRockParameters[5])
                    {
                        list.Add(ejectionFlyRock);
                    }
                }
                // The largest enabled term wins. If no flag is set the list is empty, Max throws,
                // and the catch returns { 0, 0 }.
                flyRock = list.Max();

                // The first value is scaled by the SF factor and the second by the SFE factor,
                // both read from Main.
                return new List<double>() { flyRock * sf, flyRock * sfe };
            }
            catch
            {
                return new List<double>() { 0, 0 };
            }
        }
        /// <summary>
        /// Return all holes
        /// </summary>
        /// <param name="Main"></param>
        /// <returns></returns>
        public static List<Borehole> getAllHolesWithDeckSepareted(Main Main)
        {
            try
            {
                // Holes and their decks end up in one list. Each deck becomes a temporary Borehole
                // carrying its own timing, charge and position.
                List<Borehole> returnList = new List<Borehole>();
                List<Borehole> tempDecktList = new List<Borehole>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole borehole = Main.getTerrain().BoreholesList[i];
                    // A hole is listed itself only if its first validity flag is set and its
                    // detonating time is non-negative. Its decks are checked separately, whether
                    // or not the hole itself is listed.
                    if (borehole.IsValidDetonatorAndCharge[0] && borehole.DetonatingTime >= 0)
                    {
                        returnList.Add(borehole);
                    }

                    // This unit vector along the straight axis is used to place each deck.
                    Vector3 direction = borehole.getToePosition() - borehole.Position;
                    direction.Normalize();
                    for (int j = 0; j < borehole.Deck.Count; j++)
                    {
                        // IsValidDetonatorAndCharge holds the hole's flag at index 0 and deck j's
                        // flag at index j + 1. If the list is too short, the throw makes the whole
                        // result empty.
                        if ( j < borehole.DecksAux.Count && borehole.IsValidDetonatorAndCharge[j + 1])
                        {
                            // Deck j is paired with DecksAux in reverse order; with three
                            // auxiliary decks, j = 0 uses DecksAux[2]. The temporary hole sits at
                            // the collar plus that deck's position plus its length along the axis.
                            // It takes the deck's time, and its nominal time is that time minus
                            // the detonator's surface time. Its charge adds a share of
                            // InputedCharge equal to the deck's charge length over the hole's
                            // length without stemming and decks.
                            tempDecktList.Add(
                                new Borehole
                                {
                                    DetonatingTime = borehole.Deck[j].detonatingTime,
                                    NominalDetonatingTime = borehole.Deck[j].detonatingTime - borehole.Deck[j].Detonator.TimeSurface,
                                    IsTempUsedForDeck = true,
                                    DeckCharge = borehole.DecksAux[borehole.DecksAux.Count - 1 - j].charge + borehole.DecksAux[borehole.DecksAux.Count - 1 - j].lengthCharge / borehole.getLengthWithoutStemmingWithoutDecks() * borehole.InputedCharge,
                                    Position = borehole.Position + direction * (float)(borehole.DecksAux[borehole.DecksAux.Count - 1 - j].position + borehole.DecksAux[borehole.DecksAux.Count - 1 - j].length),
                                    DeckPosition = j,
                                    TotalDecksHoleMother = borehole.DecksAux.Count,
                                    Number =  borehole.Number,
                                    diameter = borehole.diameter,
                                    HoleFatherPosition = borehole.Position,
                                    HoleFatherNumber = borehole.Number
                                }
                                );
                        }
                    }
                }
                // Ghost holes are dropped here. The deck entries are added afterwards and are not
                // passed through this filter.
                returnList = returnList.Where(x => !(x.Type == typeOfBorehole.Ghost)).ToList();
                if (tempDecktList.Count > 0)
                {
                    returnList.AddRange(tempDecktList);
                }
                // Deck entries share their parent's Number. LINQ's OrderBy is stable, so each
                // listed parent stays ahead of its decks, and the decks keep their j order.
                returnList = returnList.OrderBy(x => x.Number).ToList();
                return returnList;
            }
            catch
            {

            }
            // This line is reached only when something above throws, and the caller then gets an
            // empty list.
            return new List<Borehole>();
        }

    }
}
