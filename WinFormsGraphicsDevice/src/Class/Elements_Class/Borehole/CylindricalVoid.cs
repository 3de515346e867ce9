/*
 * Builds and rebuilds the GPU geometry for one borehole's cylindrical void: a main cylinder, an
 * optional red detonator symbol when the offset is zero, and one slightly wider cylinder per deck.
 * Every build follows the same path. It takes local points and indices from Cylinder and
 * StemmingFace and shifts each extra part's indices past the vertices already placed. It then maps
 * all points through an axis frame built from the direction, adds the borehole position, colours
 * the vertices and uploads new vertex and index buffers to the device obtained from Main. The
 * constructor and the full update set every geometry field, while the other update methods rebuild
 * from the stored fields, so those fields must have been set first.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    /// <summary>
    /// Holds the parameters of one void plus the buffers drawn from them. The parameters serialize,
    /// but the two buffers do not and are null after deserialization until one of the build methods
    /// runs again.
    /// </summary>
    [Serializable]
    public class CylindricalVoid
    {
        /// <summary>
        /// Vertices in the order main cylinder, face symbol, then each deck in turn; the values in
        /// IndexBuffer point into this order. Each rebuild replaces the buffer rather than editing
        /// it.
        /// </summary>
        [NonSerialized]
        public VertexBuffer VertexBuffer;
        /// <summary>
        /// 32-bit indices for the vertices above, built in the same order by each method; the two
        /// buffers belong together and match only when built in the same call.
        /// </summary>
        [NonSerialized]
        public IndexBuffer IndexBuffer;

        /// <summary>
        /// Length passed to Cylinder.getPoints for the main cylinder; the rebuilds that keep the
        /// geometry read it back through Length.
        /// </summary>
        float length;
        /// <summary>
        /// Offset passed to Cylinder.getPoints for the main cylinder; the face symbol is added only
        /// when this is exactly zero.
        /// </summary>
        float profundidad;
        /// <summary>
        /// Unscaled diameter; each build multiplies it by one plus the configured
        /// ZoomBoreholeDiameter before generating points.
        /// </summary>
        float diameter;
        /// <summary>
        /// Axis of the void; only its direction is used, since each build normalizes it into the
        /// local Z axis.
        /// </summary>
        Vector3 direction;
        /// <summary>
        /// World position added to every mapped point, so the local origin of the generated points
        /// lands here.
        /// </summary>
        Vector3 boreholePosition;

        /// <summary>
        /// Selects the colour entry for the builds; updateColor stores a new value here only when
        /// the colour actually changes.
        /// </summary>
        Borehole.typeOfBorehole type;
        /// <summary>
        /// RGB last used for the cylinder and deck vertices; updateColor compares against it to
        /// skip a rebuild when nothing visible changes.
        /// </summary>
        Color color;
        /// <summary>
        /// Deck lengths and positions; each entry adds one cylinder of vertices after the main
        /// cylinder and the symbol. Rebuilds replace this reference with the caller's list.
        /// </summary>
        List<deckAux> decks = new List<deckAux>();

        public float Length { get => length; set => length = value; }

        /// <summary>
        /// Starts as a placeholder with an empty Name; updateColor draws no face symbol while Name
        /// is empty, whereas the other builds check only for null.
        /// </summary>
        Detonator detonator = new Detonator() { Name = ""}; 



        public Detonator Detonator { get => detonator; set => detonator = value; }

        /// <summary>
        /// Leaves the buffers null and the geometry at defaults; getCopy uses it and then fills the
        /// fields.
        /// </summary>
        public CylindricalVoid()
        {

        }

        /// <summary>
        /// Stores the parameters but builds only the main cylinder; neither the face symbol nor the
        /// deck cylinders are added, and the detonator keeps its placeholder. A later update call
        /// adds those parts.
        /// </summary>
        public CylindricalVoid(float diameter, float profundidad, float length, Vector3 direction, Vector3 boreholePosition, Borehole.typeOfBorehole type, int lineNumber, List<deckAux> decks)
        {
           

            // Any exception, for example from the device or a missing colour entry, is swallowed,
            // leaving the fields set so far and the buffers possibly null.
            try
            {
                
                this.decks = decks;
                this.profundidad = profundidad;
                this.Length = length;
                this.diameter = diameter;
                this.direction = direction;
                this.boreholePosition = boreholePosition;
                this.type = type;

                // Scaling example: a diameter of 0.1 with ZoomBoreholeDiameter 0.5 gives 0.1 × 1.5
                // = 0.15. The same HighPerformance flag goes to getPoints and getIndex so the
                // index list matches the point list it refers to.
                List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), length, profundidad, Main.GetInstance().HighPerformance);
                List<int> index = Cylinder.getIndex(Main.GetInstance().HighPerformance);

                List<List<Vector3>> pointsDecks = new List<List<Vector3>>();


                // Builds the local frame: baseZ along the hole, baseY perpendicular to baseZ and
                // world Z, and baseX perpendicular to both. Example: direction (1,0,0) gives baseY
                // = (0,-1,0) and baseX = (0,0,1).
                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();

                // For a hole pointing straight down, baseZ is parallel to world Z, so the cross
                // product above is the zero vector and cannot give an axis; fixed world X and Y
                // are used instead.
                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }

                // Maps each local point through the three axes with Mathes.getPointInCanonicBase,
                // then moves it to the borehole position.
                points = points.Select(x => Mathes.getPointInCanonicBase(x,
                        new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                var Points = new List<VertexPositionColorNormal>();

                // First throws when the configured list has no entry for this type; the empty
                // catch then leaves the buffers unbuilt.
                var Color = Main.GetInstance().getConfiguration().getDefaultBoreholesStemmingColor().
                    First(x => x.type == type).color;
                this.color = Color;
                // When lineNumber is 1 and the type is not Ghost, the first-row colour is used
                // instead; this.color is set to match so later colour checks compare against what
                // was drawn.
                if (lineNumber == 1 && type != Borehole.typeOfBorehole.Ghost)
                {
                    this.color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                    Color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                }


                // Normals point from each vertex toward the centre returned by
                // Mathes.getCenterOfPoints for the cylinder's points; they are not normalized
                // here.
                var center = Mathes.getCenterOfPoints(points);
                foreach (var i in points)
                {
                    // Rebuilding the colour from R, G and B drops the configured alpha, because
                    // the three-component Color constructor makes the vertex opaque.
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = new Color(Color.R, Color.G, Color.B),
                        Normal = center - i
                    });
                }

                // Sized to exactly the vertex count and filled in one call; WriteOnly means the
                // data is not read back from this buffer.
                VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(VertexPositionColorNormal), Points.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(Points.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                // The int element type gives 32-bit indices.
                IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToArray());

            }
            catch { }


        }


        /// <summary>
        /// Full rebuild: stores every parameter, then builds the main cylinder, the face symbol for
        /// the detonator type when the offset is zero, and one wider cylinder per deck, all in a
        /// single vertex buffer and a single index buffer.
        /// </summary>
        public void update(float diameter, float profundidad, float length, Vector3 direction, Vector3 boreholePosition, Borehole.typeOfBorehole type,Detonator detonator,int lineNumber, List<deckAux> decks)
        {


            try
            {
                // Clearing first means a failure before the new buffers are assigned leaves both
                // null instead of keeping the previous geometry.
                VertexBuffer = null;
                IndexBuffer = null;

                this.decks = decks;
                this.profundidad = profundidad;
                this.Length = length;
                this.diameter = diameter;
                this.direction = direction;
                this.boreholePosition = boreholePosition;
                this.type = type;
                this.Detonator = detonator;

                List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), length, profundidad, Main.GetInstance().HighPerformance);
                List<int> index = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                List<Vector3> points2 = new List<Vector3>();
                List<int> index2 = new List<int>();
                // The symbol is added only when the offset is zero and a detonator is given. Its
                // indices are shifted by the main cylinder's vertex count because its vertices are
                // appended after those; with 100 cylinder points, symbol index 0 becomes 100. Any
                // type without a case adds nothing.
                if(profundidad==0&&detonator!=null)
                {
                    switch (detonator.TypeDetonator)
                    {
                        case typeOfDetonator.DualDelay:
                            points2= StemmingFace.getSymbolDual(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexDual();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.InHoleDelay:
                            points2 = StemmingFace.getSymbolInhole(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexInhole();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.Electronic:
                            points2 = StemmingFace.getSymbolElectronic(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexElectronic();
                            index2 = index2.Select(x => x +  points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        default:
                            break;
                    }

                   
                }
                // Running vertex offset for the next deck, starting after the cylinder and symbol
                // vertices.
                int countIndex = 0;
                countIndex += points.Count();
                countIndex += points2.Count();
                

                
               
                List<List<Vector3>> pointsDecks = new List<List<Vector3>>();
                for (int i =  0; i < decks.Count; i++)
                {
                    // Decks use the scaled diameter plus 0.05, so their shell sits just outside
                    // the main cylinder, and take the deck's own length and position cast to
                    // float.
                    pointsDecks.Add(Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter)+0.05f, (float)decks[i].length, (float)decks[i].position, Main.GetInstance().HighPerformance));
                    List<int> indexDeck = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                    indexDeck= indexDeck.Select(x => x + countIndex).ToList();
                    // The offset grows by the main cylinder's point count, so it lines up only
                    // when getPoints gives a deck the same number of points as the main cylinder
                    // under the same HighPerformance flag. With 100 cylinder and 20 symbol points,
                    // deck 0 indices start at 120 and deck 1 at 220.
                    countIndex += points.Count();
                    index.AddRange(indexDeck);
                }
                 





                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();

                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }

                // Decks go through the same frame and position as the main cylinder, so they stay
                // aligned with it.
                for (int i = 0; i < pointsDecks.Count; i++)
                {
                    pointsDecks[i] = pointsDecks[i].Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                }

                points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                // Symbol points use the same frame and position, so they move and turn with the
                // cylinder.
                points2 = points2.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();

                var Points = new List<VertexPositionColorNormal>();

                // Same colour choice as the constructor: the entry for the type, or the first-row
                // colour when lineNumber is 1 and the type is not Ghost.
                var Color = Main.GetInstance().getConfiguration().getDefaultBoreholesStemmingColor().
                    First(x => x.type == type).color;
                this.color = Color;
                if (lineNumber == 1 && type != Borehole.typeOfBorehole.Ghost)
                {
                    this.color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                    Color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                }


                // The centre for normals comes from the main cylinder only; the symbol vertices
                // below use it as well.
                var center = Mathes.getCenterOfPoints(points);
                foreach (var i in points)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = new Color(Color.R, Color.G, Color.B),
                        Normal = center - i
                    });
                }

                // Symbol vertices are always red whatever the hole colour.
                foreach (var i in points2)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = Color.Red,
                        Normal = center - i
                    });
                }

                // Deck vertices are appended in deck order, matching the offsets given to their
                // indices above; each deck's normals point to its own centre.
                for (int i =0;i< pointsDecks.Count;i++)
                {
                    var centerDeck = Mathes.getCenterOfPoints(pointsDecks[i]);
                    foreach (var d in pointsDecks[i])
                    {
                        Points.Add(new VertexPositionColorNormal()
                        {
                            Position = d,
                            Color = new Color(Color.R, Color.G, Color.B),
                            Normal = centerDeck - d
                        });
                    }
                }

                

                // Both buffers are created new, and the ones cleared at the top are not reused.
                VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(VertexPositionColorNormal), Points.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(Points.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToArray());

            }
            catch { }


        }

        /// <summary>
        /// Rebuilds with the stored geometry and type while taking a new detonator and deck list,
        /// so the symbol and decks change without the hole moving. The current buffers are not
        /// cleared first, so a failure before the new ones are assigned leaves the old buffers in
        /// place.
        /// </summary>
        public void updateOnlyStemmingFace(Detonator detonator, int lineNumber, List<deckAux> decks)
        {
            try
            {
                this.decks = decks;
                
                this.Detonator = detonator;

                // Diameter, length, offset, direction and position all come from fields set by the
                // constructor or an earlier update.
                List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), length, profundidad, Main.GetInstance().HighPerformance);
                List<int> index = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                List<Vector3> points2 = new List<Vector3>();
                List<int> index2 = new List<int>();
                if (profundidad == 0 && detonator != null)
                {
                    switch (detonator.TypeDetonator)
                    {
                        case typeOfDetonator.DualDelay:
                            points2 = StemmingFace.getSymbolDual(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexDual();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.InHoleDelay:
                            points2 = StemmingFace.getSymbolInhole(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexInhole();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.Electronic:
                            points2 = StemmingFace.getSymbolElectronic(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexElectronic();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        default:
                            break;
                    }


                }

                    





                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();

                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }

                // Same offset scheme as the full update: decks start after the cylinder and symbol
                // vertices, and each deck advances the offset by the main cylinder's point count.
                int countIndex = 0;
                countIndex += points.Count();
                countIndex += points2.Count();




                List<List<Vector3>> pointsDecks = new List<List<Vector3>>();
                for (int i = 0; i < decks.Count; i++)
                {
                    pointsDecks.Add(Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter) + 0.05f, (float)decks[i].length, (float)decks[i].position, Main.GetInstance().HighPerformance));
                    List<int> indexDeck = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                    indexDeck = indexDeck.Select(x => x + countIndex).ToList();
                    countIndex += points.Count();
                    index.AddRange(indexDeck);
                    
                    // Each deck is mapped into world space right after its points are made, which
                    // is why the frame is built before this loop.
                    pointsDecks[i] = pointsDecks[i].Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                }

                points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                points2 = points2.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();

                var Points = new List<VertexPositionColorNormal>();

                // The colour still follows the stored type and the given lineNumber.
                var Color = Main.GetInstance().getConfiguration().getDefaultBoreholesStemmingColor().
                    First(x => x.type == type).color;
                this.color = Color;
                if (lineNumber == 1 && type != Borehole.typeOfBorehole.Ghost)
                {
                    this.color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                    Color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                }


                var center = Mathes.getCenterOfPoints(points);
                foreach (var i in points)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = new Color(Color.R, Color.G, Color.B),
                        Normal = center - i
                    });
                }

                foreach (var i in points2)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = Color.Red,
                        Normal = center - i
                    });
                }

                for (int i = 0; i < pointsDecks.Count; i++)
                {
                    var centerDeck = Mathes.getCenterOfPoints(pointsDecks[i]);
                    foreach (var d in pointsDecks[i])
                    {
                        Points.Add(new VertexPositionColorNormal()
                        {
                            Position = d,
                            Color = new Color(Color.R, Color.G, Color.B),
                            Normal = centerDeck - d
                        });
                    }
                }

                VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(VertexPositionColorNormal), Points.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(Points.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToArray());


            }
            catch { }
        }

        /// <summary>
        /// Changes only the diameter, detonator and decks, then rebuilds; length, offset,
        /// direction, position and type keep their stored values. Only DualDelay and InHoleDelay
        /// add a face symbol here, so an Electronic detonator gets none from this method.
        /// </summary>
        public void update(float diameter,Detonator detonator, int lineNumber, List<deckAux> decks)
        {
            try
            {
                this.decks = decks;
                
                this.diameter = diameter;
                this.Detonator = detonator;
                List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), Length, profundidad, Main.GetInstance().HighPerformance);
                List<int> index = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                List<Vector3> points2 = new List<Vector3>();
                List<int> index2 = new List<int>();
                if (profundidad == 0 && detonator != null)
                {
                    switch (detonator.TypeDetonator)
                    {
                        case typeOfDetonator.DualDelay:
                            points2 = StemmingFace.getSymbolDual(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexDual();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.InHoleDelay:
                            points2 = StemmingFace.getSymbolInhole(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexInhole();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        default:
                            break;
                    }


                }

                   

                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();

                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }
                points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                points2 = points2.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();

                // The offset starts after the cylinder and any symbol; mapping the points first
                // does not change their counts.
                int countIndex = 0;
                countIndex += points.Count();
                countIndex += points2.Count();

                List<List<Vector3>> pointsDecks = new List<List<Vector3>>();
                for (int i = 0; i < decks.Count; i++)
                {
                    pointsDecks.Add(Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter) + 0.05f, (float)decks[i].length, (float)decks[i].position, Main.GetInstance().HighPerformance));
                    List<int> indexDeck = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                    indexDeck = indexDeck.Select(x => x + countIndex).ToList();
                    countIndex += points.Count();
                    index.AddRange(indexDeck);
                    pointsDecks[i] = pointsDecks[i].Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                }
                var Points = new List<VertexPositionColorNormal>();

                // The colour comes from the stored type, since this method takes no type.
                var Color = Main.GetInstance().getConfiguration().getDefaultBoreholesStemmingColor().
                    First(x => x.type == type).color;
                this.color = Color;
                if (lineNumber == 1 && type != Borehole.typeOfBorehole.Ghost)
                {
                    this.color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                    Color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                }


                var center = Mathes.getCenterOfPoints(points);
                foreach (var i in points)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = new Color(Color.R, Color.G, Color.B),
                        Normal = center - i
                    });
                }

                foreach (var i in points2)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = Color.Red,
                        Normal = center - i
                    });
                }

                for (int i = 0; i < pointsDecks.Count; i++)
                {
                    var centerDeck = Mathes.getCenterOfPoints(pointsDecks[i]);
                    foreach (var d in pointsDecks[i])
                    {
                        Points.Add(new VertexPositionColorNormal()
                        {
                            Position = d,
                            Color = new Color(Color.R, Color.G, Color.B),
                            Normal = centerDeck - d
                        });
                    }
                }

                VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(VertexPositionColorNormal), Points.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(Points.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToArray());


            }
            catch { }
        }

        /// <summary>
        /// Recolours the void for a given type and lineNumber, then rebuilds all buffers from the
        /// stored geometry and detonator, but returns early when the resulting RGB equals the
        /// colour last drawn. Colours here come from per-type configuration properties, not from
        /// the default stemming colour list that the other builds use.
        /// </summary>
        public void updateColor(Borehole.typeOfBorehole typeOfBorehole, int lineNumber, List<deckAux> decks)
        {
            try
            {
                // The deck list is replaced before the early return, so it changes even when
                // nothing is rebuilt.
                this.decks = decks;

                // A type the switch does not cover keeps this default colour, whose components are
                // all zero.
                Color Color = new Color();
                try
                {
                    switch (typeOfBorehole)
                    {
                        case Borehole.typeOfBorehole.Buffer:
                            Color = Main.GetInstance().getConfiguration().BufferBlastHoleColor;
                            break;
                        case Borehole.typeOfBorehole.Contour:
                            Color = Main.GetInstance().getConfiguration().ContourBlastholeColor;
                            break;
                        case Borehole.typeOfBorehole.Ghost:
                            Color = Main.GetInstance().getConfiguration().GhostBlastholeColor;
                            break;
                        case Borehole.typeOfBorehole.Production:
                            Color = Main.GetInstance().getConfiguration().ProductionBlastHoleColor;
                            break;
                    }
                }
                catch
                {
                    // If reading the configuration throws, black is used so the rebuild can still
                    // go ahead.
                    Color = Microsoft.Xna.Framework.Color.Black;
                }
                // The first-row colour overrides the type colour for every type except Ghost, with
                // the same black fallback.
                if (lineNumber == 1 && typeOfBorehole != Borehole.typeOfBorehole.Ghost)
                {
                    try
                    {
                        Color = Main.GetInstance().getConfiguration().FirstRowBlastholeColor;
                    }
                    catch
                    {
                        Color = Microsoft.Xna.Framework.Color.Black;
                    }
                }
                // Only R, G and B are compared, matching the alpha-free vertex colours. Returning
                // here also skips storing the new type, so this.type keeps its old value when both
                // types map to the same colour.
                if (Color.R == this.color.R && Color.G == this.color.G && Color.B == this.color.B) return;
                
                List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), Length, profundidad, Main.GetInstance().HighPerformance);
                List<int> index = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                List<Vector3> points2 = new List<Vector3>();
                List<int> index2 = new List<int>();
                // Uses the stored Detonator. A null detonator and the placeholder with an empty
                // Name both give no symbol, and only DualDelay and InHoleDelay have cases.
                if (profundidad == 0 && Detonator!=null && Detonator.Name!="")
                {
                    switch (Detonator.TypeDetonator)
                    {
                        case typeOfDetonator.DualDelay:
                            points2 = StemmingFace.getSymbolDual(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexDual();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        case typeOfDetonator.InHoleDelay:
                            points2 = StemmingFace.getSymbolInhole(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
                            index2 = StemmingFace.getIndexInhole();
                            index2 = index2.Select(x => x + points.Count).ToList();
                            index.AddRange(index2);
                            break;
                        default:
                            break;
                    }


                }
                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();

                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }
                points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                points2 = points2.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();


                int countIndex = 0;
                countIndex += points.Count();
                countIndex += points2.Count();

                List<List<Vector3>> pointsDecks = new List<List<Vector3>>();
                for (int i = 0; i < decks.Count; i++)
                {
                    pointsDecks.Add(Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter) + 0.05f, (float)decks[i].length, (float)decks[i].position, Main.GetInstance().HighPerformance));
                    List<int> indexDeck = Cylinder.getIndex(Main.GetInstance().HighPerformance);
                    indexDeck = indexDeck.Select(x => x + countIndex).ToList();
                    // Same offset growth as the other builds: the main cylinder's point count per
                    // deck.
                    countIndex += points.Count(); 
                    index.AddRange(indexDeck);
                    pointsDecks[i] = pointsDecks[i].Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholePosition).ToList();
                }
                var Points = new List<VertexPositionColorNormal>();

                // The vertices are coloured with the colour chosen above, and the stored type and
                // this.color are updated to match.
                this.type = typeOfBorehole;
                var stemmingColor = Color;
                this.color = stemmingColor;


                var center = Mathes.getCenterOfPoints(points);
                foreach (var i in points)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = new Color(stemmingColor.R, stemmingColor.G, stemmingColor.B),
                        Normal = center - i
                    });
                }



                // Symbol vertices stay red whatever the new colour is.
                foreach (var i in points2)
                {
                    Points.Add(new VertexPositionColorNormal()
                    {
                        Position = i,
                        Color = Microsoft.Xna.Framework.Color.Red,
                        Normal = center - i
                    });
                }

                for (int i = 0; i < pointsDecks.Count; i++)
                {
                    var centerDeck = Mathes.getCenterOfPoints(pointsDecks[i]);
                    foreach (var d in pointsDecks[i])
                    {
                        Points.Add(new VertexPositionColorNormal()
                        {
                            Position = d,
                            Color = new Color(stemmingColor.R, stemmingColor.G, stemmingColor.B),
                            Normal = centerDeck - d
                        });
                    }
                }

                // Buffers are replaced only after the colour check passes; on the early return the
                // previous buffers and colour remain.
                VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(VertexPositionColorNormal), Points.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(Points.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToArray());

            }
            catch { }
        }


        /// <summary>
        /// Makes a new instance with the same field values. Both buffers are the same objects as in
        /// this instance, so disposing one affects both, though a later rebuild on either instance
        /// assigns new buffers only to that instance. The detonator is assigned as is. The deck
        /// list is a new list of new deckAux values copying length and position.
        /// </summary>
        public CylindricalVoid getCopy()
        {
            return new CylindricalVoid()
            {
                boreholePosition = boreholePosition,
                color = color,
                diameter = diameter,
                direction = direction,
                length = length,
                profundidad = profundidad,
                type = type,
                Length = Length,
                VertexBuffer = VertexBuffer,
                IndexBuffer = IndexBuffer,
                detonator = detonator,
                decks = this.decks.Select(x => new deckAux() { length = x.length, position = x.position }).ToList()
};
        }
    }
}
