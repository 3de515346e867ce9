/*
 * Lets the user slide a borehole along its own row. ClickHole picks the hole under the cursor,
 * orders the holes that share its LineNumber along a least-squares line, and records the positions
 * of its neighbours. mouseDown grabs the handle at Point when the cursor is within 10 pixels of it
 * on screen. mousemove keeps Point on the world segment between the hole and a neighbour by
 * projecting the cursor onto the matching screen segment, and enter drops Point onto the terrain
 * and commits it. The flags Selected and PointSelected gate every later call, so the calls only
 * act when they come in that order.
 */
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Borehole4 = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class BoreholeMoveOverLine
    {
        Main Main;

        /// <summary>
        /// ClickHole sets Selected when the clicked hole has at least one neighbour on its line,
        /// and SelectedInnerHoles when it has neighbours on both sides. mouseDown sets
        /// PointSelected when the cursor lands within 10 pixels of Point. mousemove and enter act
        /// only while both Selected and PointSelected are true.
        /// </summary>
        public bool Selected, SelectedInnerHoles, PointSelected;

        /// <summary>
        /// World positions of the neighbouring holes. p1 is the previous hole, or the only
        /// neighbour of an end hole. p2 is the next hole and is set only for inner holes, so
        /// otherwise it keeps an older value that mousemove does not read.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 p1; 
        public Microsoft.Xna.Framework.Vector3 p2;
        public Borehole Hole;
        /// <summary>
        /// Candidate new position for Hole, starting at the hole's own position; mousemove moves it
        /// and enter commits it.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 Point;

        public BoreholeMoveOverLine(Main Main)
        {
            this.Main = Main;
        }

        public void ClickHole(System.Drawing.Point e)
        {
            try
            {
                WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole h = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.verifyPointGetBorehole(e, Main);

                // A click while the handle is grabbed releases it. Whether or not a drag was
                // active, a click on empty ground returns with the selection and Point as they
                // were.
                if (PointSelected)
                {
                    PointSelected = false;
                    if (h == null)
                        return;
                }

                //pega os pontos
                if (h == null)
                    return;

                var Borehs = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == h.LineNumber).ToList();

                // A hole alone on its line has no segment to move along, so the selection is
                // cleared; Hole keeps its previous value.
                if (Borehs.Count == 1)
                {
                    Selected = false;
                    return;
                }

                Selected = true;

                //calcula os eixos
                //cria uma reta baseada na regressao e distancia dos pontos da malha para ela
                //ordena as distancias e acha as retas resultantes
                //faz a conversão dos pontos pela base da reta
                bool verticalRow = Borehs.All(x => x.Position.X == Borehs[0].Position.X);
                // As used below, coefs.X is the intercept and coefs.Y the slope of y = coefs.X +
                // coefs.Y * x. When every hole shares one X the slope would be undefined, so zero
                // coefficients are kept and the direction is taken as UnitY instead.
                Microsoft.Xna.Framework.Vector3 coefs = verticalRow ? Microsoft.Xna.Framework.Vector3.Zero : Mathes.RegresionMMQ2D(Borehs.Select(x => x.Position).ToList());//escolhe apenas os coeficientes

                //acha a posicao de x = 1 com as coordenadas x do boreholes e dai constroi a reta pegando o valor inteiro da posicao para formar a reta
                float x_1 = h.Position.X;
                float y_1 = coefs.X + coefs.Y * x_1;
                Microsoft.Xna.Framework.Vector3 p_1 = new Microsoft.Xna.Framework.Vector3(x_1, y_1, 0);

                // Two points one unit apart in X on the fitted line give the direction (1, slope,
                // 0). For slope 2 that normalises to (1, 2, 0)/√5 ≈ (0.447, 0.894, 0).
                float x_2 = x_1 + 1;
                float y_2 = coefs.X + coefs.Y * x_2;
                Microsoft.Xna.Framework.Vector3 p_2 = new Microsoft.Xna.Framework.Vector3(x_2, y_2, 0);

                Microsoft.Xna.Framework.Vector3 baseX = verticalRow ? Microsoft.Xna.Framework.Vector3.UnitY : (p_2 - p_1);
                baseX.Normalize();
                Microsoft.Xna.Framework.Vector3 baseZ = new Microsoft.Xna.Framework.Vector3(0, 0, 1);
                // baseY is perpendicular to baseX in the horizontal plane, completing the basis in
                // which the holes are sorted.
                Microsoft.Xna.Framework.Vector3 baseY = Microsoft.Xna.Framework.Vector3.Cross(baseX, baseZ);
                baseY.Normalize();

                //ordenados
                Borehs = Borehs.Select(x => new { x, pos = Mathes.getPointInNewBase(new Microsoft.Xna.Framework.Vector3(x.Position.X, x.Position.Y, 0), new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>() { baseX, baseY, baseZ }) }).OrderBy(x => x.pos.X).Select(x => x.x).ToList();

                // The holes are now sorted by their coordinate along baseX, so list neighbours are
                // neighbours along the row. ind is the clicked hole's place in that order, matched
                // by Number; it stays 0 if no Number matches.
                int ind = 0;
                for (int i = 0; i < Borehs.Count; i++)
                {
                    if (Borehs[i].Number == h.Number)
                    {
                        ind = i;
                        break;
                    }
                }

                Hole = h;

                // An end hole has one neighbour, stored in p1. An inner hole gets the previous
                // hole in p1 and the next hole in p2.
                if (ind == 0)
                {
                    SelectedInnerHoles = false;
                    p1 = Borehs[ind + 1].Position;
                }
                else if (ind == Borehs.Count - 1)
                {
                    SelectedInnerHoles = false;
                    p1 = Borehs[ind - 1].Position;
                }
                else
                {
                    SelectedInnerHoles = true;
                    p1 = Borehs[ind - 1].Position;
                    p2 = Borehs[ind + 1].Position;
                }

                Point = h.Position;
            }
            catch(Exception) { }
        }
                
        public void mouseDown(System.Drawing.Point e)
        {
            try
            {
                if (!Selected)
                    return;

                //verifica cliques sobre o circulo
                Microsoft.Xna.Framework.Vector3 point = new Microsoft.Xna.Framework.Vector3(Point.X, Point.Y, Point.Z);
                Main.getXNA().getFactorBasedOnCam(point);
                point = Main.getXNA().getProjectedPointFromRealToScreen(point);

                // Point was projected to screen pixels above, so the 10-pixel grab radius is
                // measured on screen and does not depend on zoom.
                float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(point.X, point.Y), new Microsoft.Xna.Framework.Vector2(e.X, e.Y));
                if (distance < 10)
                    PointSelected = true;
            }
            catch (Exception) { }
        }

        public void mousemove(System.Drawing.Point e)
        {
            try
            {
                if (!Selected)
                    return;

                if (!PointSelected)
                    return;

                //faz projecao
                Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(p1.X, p1.Y, p1.Z);
                Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(p2.X, p2.Y, p2.Z);
                // The neighbours and the hole are projected to screen and flattened to z = 0, so
                // the cursor can be projected onto 2D segments between them.
                Microsoft.Xna.Framework.Vector3 p = new Microsoft.Xna.Framework.Vector3(Hole.Position.X, Hole.Position.Y, Hole.Position.Z);

                //transfoma os pontos pra tela
                v1 = Main.getXNA().getProjectedPointFromRealToScreen(v1);
                v2 = Main.getXNA().getProjectedPointFromRealToScreen(v2);
                p = Main.getXNA().getProjectedPointFromRealToScreen(p);

                //faz a projecao nas 3 coordenadas e retorna o ponto de menor distancia
                v1 = new Microsoft.Xna.Framework.Vector3(v1.X, v1.Y, 0);
                v2 = new Microsoft.Xna.Framework.Vector3(v2.X, v2.Y, 0);
                p = new Microsoft.Xna.Framework.Vector3(p.X, p.Y, 0);

                if (SelectedInnerHoles)
                {
                    // The cursor is projected onto the screen segment from neighbour v1 to the
                    // hole p. When the projection falls outside that segment by more than the
                    // tolerance of 5, it snaps to the nearer end.
                    Microsoft.Xna.Framework.Vector3 pr1 = Mathes.projectionPointInLine(new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0), v1, p);
                    if (!Mathes.verifyIfPointIsInsideLineSegment(v1, p, pr1, 5))
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(pr1, v1) > Microsoft.Xna.Framework.Vector3.Distance(pr1, p))
                            pr1 = p;
                        else pr1 = v1;
                    }

                    Microsoft.Xna.Framework.Vector3 pr2 = Mathes.projectionPointInLine(new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0), v2, p);
                    if (!Mathes.verifyIfPointIsInsideLineSegment(v2, p, pr2, 5))
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(pr2, v2) > Microsoft.Xna.Framework.Vector3.Distance(pr2, p))
                            pr2 = p;
                        else pr2 = v2;
                    }

                    // The neighbour whose clamped projection lies nearer the cursor decides which
                    // segment the handle follows.
                    if (Microsoft.Xna.Framework.Vector3.Distance(pr1, new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0)) < Microsoft.Xna.Framework.Vector3.Distance(pr2, new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0)))
                    {
                        // t = |pr1 - v1| / |p - v1| is the fraction of the screen segment covered.
                        // The unit vector times the world distance times t gives Point = p1 +
                        // (Hole.Position - p1) * t. For p1 = (0, 0, 0), Hole at (10, 0, 2) and t =
                        // 0.4, Point is (4, 0, 0.8), so Point always lies between the neighbour
                        // and the hole's current position.
                        Point = p1 + (((Hole.Position - p1) / ((Hole.Position - p1).Length())) * Microsoft.Xna.Framework.Vector3.Distance(p1, Hole.Position) * ((pr1 - v1).Length() / (p - v1).Length()));
                    }
                    else
                    {
                        Point = p2 + (((Hole.Position - p2) / ((Hole.Position - p2).Length())) * Microsoft.Xna.Framework.Vector3.Distance(p2, Hole.Position) * ((pr2 - v2).Length() / (p - v2).Length()));
                    }
                }
                else
                {
                    // An end hole has only the segment toward p1, which is handled the same way.
                    Microsoft.Xna.Framework.Vector3 pr1 = Mathes.projectionPointInLine(new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0), v1, p);
                    if (!Mathes.verifyIfPointIsInsideLineSegment(v1, p, pr1, 5))
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(pr1, v1) > Microsoft.Xna.Framework.Vector3.Distance(pr1, p))
                            pr1 = p;
                        else pr1 = v1;
                    }

                    Point = p1 + (((Hole.Position - p1) / ((Hole.Position - p1).Length())) * Microsoft.Xna.Framework.Vector3.Distance(p1, Hole.Position) * ((pr1 - v1).Length() / (p - v1).Length()));
                }      
            }
            catch (Exception) { }
        }

        public void enter()
        {
            try
            {
                if (!Selected)
                    return;

                if (!PointSelected)
                    return;

                //faz a projecao dentro do terreno de 3 dimensoes pra ter o z do borehole
                Borehole4.boolPlusPosition fxz = Borehole4.GetXyzPosition(Main, Point);
                // When the terrain lookup finds no position, the hole is left unchanged.
                if (fxz.founded)
                {
                    // The undo snapshot is taken before the hole moves, so that undo restores the
                    // old position.
                    Main.UndoRedoClass.save();

                    Hole.Position = fxz.position;
                    Hole.updatePositionKeepingLength(Hole.Position, false, "");

                    // After the move, the row lines and the detonating-time isolines are rebuilt
                    // from the new position. PointSelected stays set until the next click.
                    LineBorehole.updateAll(Main);

                    WinFormsGraphicsDevice.Class.General_Class.Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);
                }
            }
            catch (Exception) { }
        }
    }
    
}
