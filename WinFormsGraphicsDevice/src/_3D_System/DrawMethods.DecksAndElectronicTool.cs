/*
 * Draws screen-space overlays for blast-hole data on an XNA control. One overlay is a per-borehole
 * column of deck squares with timing labels and connector or detonator marks. The others are
 * arrows for electronic timing differences, a line for the no-electric tool, and the labels,
 * arrows and rubber-band line of the electronic tool. Each method reads the configuration, terrain
 * and tool state through xnaControl.getMain() and returns early unless its flag or status is
 * active. World points are projected to screen pixels, and sizes scale by getFactorBasedOnCam and
 * ZoomBoreholeDiameter. Each method wraps its work in an empty catch, so any exception silently
 * ends that overlay for the current frame.
 */
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using Color = Microsoft.Xna.Framework.Color;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// For each on-screen borehole with DecksAux entries, draws a stack of translucent black
        /// squares below the hole's projected centre, one per DecksAux entry. Marks and labels come
        /// from the Deck entry at the same index, so entries past Deck.Count get only a square.
        /// IsValidDetonatorAndCharge is read at index 0 for the hole's in-hole detonator and at i +
        /// 1 for deck i.
        /// </summary>
        public void DrawDecks(XNAControl xnaControl)
        {
            // An exception anywhere below stops drawing the remaining boreholes for this frame,
            // with nothing reported.
            try
            {
                // Nothing is drawn when decks are hidden or the terrain has no boreholes.
                if (!xnaControl.getMain().getConfiguration().ShowDecks || xnaControl.getMain().getTerrain().BoreholesList.Count == 0)
                    return;

                for (int h = 0; h < xnaControl.getMain().getTerrain().BoreholesList.Count; h++)
                {
                    Borehole borehole = xnaControl.getMain().getTerrain().BoreholesList[h];

                    // Only the projected centre is tested against the control's pixel bounds, so a
                    // hole whose centre is just off screen is skipped entirely, even if part of
                    // its column would be visible.
                    Vector3 pos = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);
                    if (pos.X < 0 || pos.X > xnaControl.Width || pos.Y < 0 || pos.Y > xnaControl.Height)
                        continue;
                    if (borehole.DecksAux.Count <= 0)
                        continue;

                    // The column width in pixels is the real diameter times the zoom setting times
                    // the camera factor; for example, diameter 0.2, zoom 50 and factor 1 give 10
                    // px.
                    float factorMax = xnaControl.getFactorBasedOnCam(borehole.Position);
                    float diameterBorehole = borehole.Diameter * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter*factorMax;

                    if (borehole.InholeDetonator != null && borehole.IsValidDetonatorAndCharge[0])
                    {
                        // The in-hole time is formatted with no decimals and placed up and to the
                        // right of the hole, half a diameter plus 3 px from its centre on each
                        // axis.
                        string stringTimes = string.Format("{0:0}", borehole.InholeDetonator.TimeInhole);
                        Vector2 sizeString = (xnaControl.font.MeasureString(stringTimes) * 0.5f);
                        DrawString(xnaControl, new Vector2(pos.X + diameterBorehole / 2f + 3, pos.Y - diameterBorehole / 2f - 3), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                    }

                    // A translucent red triangle beside the column marks a first deck timed at the
                    // surface, in either connector-and-detonator or surface-detonator mode; its
                    // orientation depends on the first deck's Ordem.
                    if (borehole.DecksAux.Count > 0 && borehole.Deck.Count > 0)
                    {
                        if (borehole.Deck.First().Mode == deck.DeckMode.withConnectorAndDetonator || borehole.Deck.First().Mode == deck.DeckMode.withSurfaceDetonator)
                        {
                            if (borehole.Deck.First().Ordem == 1)
                            {
                                // When Ordem is 1, the base runs along the top from pos+(d,d) to
                                // pos+(2d,d) and the apex points down at x+1.5d. With d=10 and two
                                // decks, pos3 is (15,10) + 20 + 5 = pos+(15,35), which is the
                                // bottom of the last square.
                                Vector2 pos1 = new Vector2(pos.X, pos.Y) + diameterBorehole * new Vector2(1, 1);//bottomRight
                                Vector2 pos2 = pos1 + diameterBorehole * new Vector2(1, 0);//topRight
                                Vector2 pos3 = pos1 / 2 + pos2 / 2 + diameterBorehole * borehole.DecksAux.Count * new Vector2(0, 1) + diameterBorehole / 2 * (borehole.DecksAux.Count - 1) * new Vector2(0, 1);
                                FillTriangle(pos1, pos2, pos3, Color.FromNonPremultiplied(255, 0, 0, 50), xnaControl);
                            }
                            else
                            {
                                // Otherwise the apex is at the top, at pos+(1.5d, 0.75d), and the
                                // base is at the bottom. With d=10 and two decks, pos2 = pos1 +
                                // (5, 25) = pos+(20,32.5) and pos3 = pos+(10,32.5).
                                Vector2 pos1 = new Vector2(pos.X, pos.Y) + diameterBorehole * 3 / 2 * new Vector2(1, 1f / 2f);
                                Vector2 pos2 = pos1 + diameterBorehole * borehole.DecksAux.Count * new Vector2(0, 1) + diameterBorehole / 2 * (borehole.DecksAux.Count - 1) * new Vector2(0, 1) + diameterBorehole / 2 * new Vector2(1, 0);
                                Vector2 pos3 = pos2 + diameterBorehole * new Vector2(-1, 0);
                                FillTriangle(pos1, pos2, pos3, Color.FromNonPremultiplied(255, 0, 0, 50), xnaControl);
                            }
                        }
                    }

                    // The cast truncates the size, so a diameter below one pixel would give a
                    // zero-sized texture, which throws; such a column is not drawn.
                    if ((int)diameterBorehole == 0)
                        continue;

                    // Each iteration draws one deck square, then its times, then its mark; the
                    // last iteration also adds the column's side lines.
                    for (int i = 0; i < borehole.DecksAux.Count; i++)
                    {
                        // A d-by-d texture filled with black is built for each square; the tint
                        // passed to Draw carries alpha 50, so the square shows as faint black.
                        Texture2D t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole), (int)(diameterBorehole));
                        Color[] data = new Color[(int)(diameterBorehole) * (int)(diameterBorehole)];
                        for (int e = 0; e < data.Length; e++)
                        {
                            data[e] = Color.Black;
                        }

                        t.SetData(data);
                        // Square i's top-left is at x = centre − d/2 and y = centre + d + 1.5d·i,
                        // so squares are d tall with 0.5d gaps between them; with d=10, square 0
                        // starts 10 px below the centre and square 1 starts 25 px below.
                        Vector3 pos1 = (pos - diameterBorehole / 2 * new Vector3(1, 0, 0) + (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i) * new Vector3(0, 1, 0));
                        Vector2 tap = new Vector2(pos1.X, pos1.Y);
                        // Each square gets its own Begin/End pair, and the texture is disposed
                        // only after End, because SpriteBatch in its default deferred mode submits
                        // the sprite at End.
                        xnaControl.getSpriteBatch().Begin();
                        xnaControl.getSpriteBatch().Draw(t, tap, Color.FromNonPremultiplied(0, 0, 0, 50));
                        xnaControl.getSpriteBatch().End();
                        t.Dispose();

                        //Draw Times
                        tap += diameterBorehole * new Vector2(1, 0) + 0.5f * diameterBorehole * new Vector2(0, 1);
                        string stringTimes = "";
                        Vector2 sizeString = new Vector2();
                        // Times are shown only when ShowDeckTimes is on and deck i exists. Within
                        // each mode, nothing is drawn unless IsValidDetonatorAndCharge[i + 1] is
                        // true.
                        if ((i < borehole.Deck.Count && xnaControl.getMain().getConfiguration().ShowDeckTimes))
                        {
                            deck d = borehole.Deck[i];
                            switch (borehole.Deck[i].Mode)
                            {
                                case deck.DeckMode.withConnectorAndDetonator:
                                    // In connector-and-detonator mode, the connector's surface
                                    // time goes on the left and the connector's in-hole time goes
                                    // on the right.
                                    stringTimes = d.Connector.TimeSurface.ToString();
                                    if (borehole.IsValidDetonatorAndCharge[i + 1])
                                    {
                                        // The measured size is halved, matching the 0.5 factor
                                        // passed to DrawString. For left labels, the full width is
                                        // subtracted so that the text ends 1 px before the left
                                        // edge.
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X - sizeString.X - 1 - diameterBorehole, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);


                                        stringTimes = d.Connector.TimeInhole.ToString();
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X + 1, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                                    }

                                    break;
                                case deck.DeckMode.withConnector:
                                    if (borehole.IsValidDetonatorAndCharge[i + 1])
                                    {
                                        stringTimes = d.Connector.TimeInhole.ToString();
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X + 1, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                                    }
                                    break;
                                case deck.DeckMode.withSurfaceDetonator:
                                    if (borehole.IsValidDetonatorAndCharge[i + 1])
                                    {
                                        // In surface-detonator mode, the left label is the
                                        // connector's surface time and the right label is the
                                        // detonator's in-hole time.
                                        stringTimes = d.Connector.TimeSurface.ToString();
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X - sizeString.X - 1 - diameterBorehole, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);


                                        stringTimes = d.Detonator.TimeInhole.ToString();
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X + 1, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                                    }
                                    break;
                                case deck.DeckMode.withDetonator:
                                    if (borehole.IsValidDetonatorAndCharge[i + 1])
                                    {
                                        stringTimes = d.Detonator.TimeInhole.ToString();
                                        sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                        DrawString(xnaControl, new Vector2(tap.X + 1, tap.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                                    }
                                    break;
                            }
                        }

                        //Draw Detonator or Connector
                        if (i < borehole.Deck.Count)
                        {
                            // The mark inside square i depends on the deck mode; any other mode
                            // leaves the square empty.
                            switch (borehole.Deck[i].Mode)
                            {
                                case deck.DeckMode.withConnectorAndDetonator:
                                    // Connector-and-detonator mode draws a solid red 0.8d square,
                                    // inset 0.1d from the deck square's top and left, so it is
                                    // centred in it.
                                    t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole * 0.8f), (int)(diameterBorehole * 0.8f));
                                    data = new Color[(int)(diameterBorehole * 0.8f) * (int)(diameterBorehole * 0.8f)];
                                    for (int e = 0; e < data.Length; e++)
                                    {
                                        data[e] = Color.Red;
                                    }

                                    t.SetData(data);
                                    pos1 = pos - diameterBorehole / 2 * new Vector3(1, 0, 0) + (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i + 0.1f * diameterBorehole) * new Vector3(0, 1, 0) + 0.1f * diameterBorehole * new Vector3(1, 0, 0);
                                    tap = new Vector2(pos1.X, pos1.Y);
                                    xnaControl.getSpriteBatch().Begin();
                                    xnaControl.getSpriteBatch().Draw(t, tap, Color.Red);
                                    xnaControl.getSpriteBatch().End();
                                    t.Dispose();
                                    break;
                                case deck.DeckMode.withConnector:
                                    t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole * 0.8f), (int)(diameterBorehole * 0.8f));
                                    data = new Color[(int)(diameterBorehole * 0.8f) * (int)(diameterBorehole * 0.8f)];
                                    for (int e = 0; e < data.Length; e++)
                                    {
                                        data[e] = Color.Red;
                                    }

                                    t.SetData(data);
                                    t.Dispose();
                                    pos1 = pos - diameterBorehole / 2 * new Vector3(1, 0, 0) + (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i + 0.1f * diameterBorehole) * new Vector3(0, 1, 0) + 0.1f * diameterBorehole * new Vector3(1, 0, 0);
                                    // Connector mode draws a red downward triangle inside the
                                    // square. The base is 0.8d wide along the inset top, and the
                                    // apex is 0.8d below the base midpoint; with d=10, that is an
                                    // 8 px base and an 8 px height.
                                    Vector3 pos2 = pos1 + (diameterBorehole-diameterBorehole/5) * new Vector3(1, 0, 0);
                                    Vector3 pos3 = pos1/2 + pos2/2+ (diameterBorehole - diameterBorehole / 5) * new Vector3(0, 1, 0);
                                    FillTriangle(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), new Vector2(pos3.X, pos3.Y), Color.Red, xnaControl);
                                    break;
                                case deck.DeckMode.withSurfaceDetonator:
                                    t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole * 0.8f), (int)(diameterBorehole * 0.8f));
                                    data = new Color[(int)(diameterBorehole * 0.8f) * (int)(diameterBorehole * 0.8f)];
                                    for (int e = 0; e < data.Length; e++)
                                    {
                                        data[e] = Color.Red;
                                    }

                                    t.SetData(data);
                                    t.Dispose();
                                    pos1 = pos - diameterBorehole / 2 * new Vector3(1, 0, 0) + (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i + 0.1f * diameterBorehole) * new Vector3(0, 1, 0) + 0.1f * diameterBorehole * new Vector3(1, 0, 0);
                                    pos2 = pos1 + (diameterBorehole-diameterBorehole/5) * new Vector3(1, 0, 0);
                                    pos3 = pos1/2 + pos2/2+ (diameterBorehole - diameterBorehole / 5) * new Vector3(0, 1, 0);
                                    FillTriangle(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), new Vector2(pos3.X, pos3.Y), Color.Red, xnaControl);

                                    // The triangle's centroid is the average of its three
                                    // vertices; the wire drawn next ends there.
                                    Vector3 multipleDetonator = 1 / 3f * pos1 + 1 / 3f * pos2 + 1 / 3f * pos3;
                                    // In the connector's colour, three segments go from the hole
                                    // centre d to the left, then down to the centroid's height,
                                    // then right to the centroid, tying the surface connection to
                                    // this deck.
                                    DrawLines(new Vector2(pos.X,pos.Y), new Vector2(pos.X, pos.Y) + diameterBorehole * new Vector2(-1, 0), borehole.Deck[i].Connector.Color, 1, xnaControl);
                                    DrawLines(new Vector2(pos.X, pos.Y) + diameterBorehole * new Vector2(-1, 0) + new Vector2(0, multipleDetonator.Y- pos.Y), new Vector2(pos.X, pos.Y)  + diameterBorehole * new Vector2(-1, 0), borehole.Deck[i].Connector.Color, 1, xnaControl);
                                    DrawLines(new Vector2(pos.X, pos.Y)  + diameterBorehole * new Vector2(-1, 0) + new Vector2(0, multipleDetonator.Y - pos.Y), new Vector2(multipleDetonator.X, multipleDetonator.Y), borehole.Deck[i].Connector.Color, 1, xnaControl);
                                    break;
                                case deck.DeckMode.withDetonator:
                                    // Both rectangles below need non-zero integer sizes, and 0.2d
                                    // truncates to zero for any d under 5 px, so smaller columns
                                    // get no detonator mark.
                                    if ((int)(diameterBorehole * 0.35f) == 0 || (int)(diameterBorehole * 0.2f) == 0)
                                        break;
                                    // Detonator mode draws two red rectangles. The first is a
                                    // 0.35d-wide by 0.8d-tall bar at the inset left; with d=10, it
                                    // is 3×8 px starting 4 px left of the centre.
                                    t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole * 0.35f), (int)(diameterBorehole * 0.8f));
                                    data = new Color[(int)(diameterBorehole * 0.35f) * (int)(diameterBorehole * 0.8f)];
                                    for (int e = 0; e < data.Length; e++)
                                    {
                                        data[e] = Color.Red;
                                    }

                                    t.SetData(data);
                                    pos1 = pos - diameterBorehole / 2 * new Vector3(1, 0, 0) + (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i + 0.1f * diameterBorehole) * new Vector3(0, 1, 0) + 0.1f * diameterBorehole * new Vector3(1, 0, 0);
                                    tap = new Vector2(pos1.X, pos1.Y);
                                    xnaControl.getSpriteBatch().Begin();
                                    xnaControl.getSpriteBatch().Draw(t, tap, Color.Red);
                                    xnaControl.getSpriteBatch().End();
                                    t.Dispose();

                                    // The second is a 0.35d by 0.2d block at the same top,
                                    // starting 0.15d right of the hole centre; with d=10, it is
                                    // 3×2 px starting 1.5 px right of the centre.
                                    t = new Texture2D(xnaControl.getDevice(), (int)(diameterBorehole * 0.35f), (int)(diameterBorehole * 0.2f));
                                    data = new Color[(int)(diameterBorehole * 0.35f) * (int)(diameterBorehole * 0.2f)];
                                    for (int e = 0; e < data.Length; e++)
                                    {
                                        data[e] = Color.Red;
                                    }

                                    t.SetData(data);
                                    pos1 = pos + diameterBorehole *0.05f* new Vector3(1, 0, 0)+ (0.5f * diameterBorehole + 0.5f * diameterBorehole * (i + 1) + diameterBorehole * i + 0.1f * diameterBorehole) * new Vector3(0, 1, 0) + 0.1f * diameterBorehole * new Vector3(1, 0, 0);
                                    tap = new Vector2(pos1.X, pos1.Y);
                                    xnaControl.getSpriteBatch().Begin();
                                    xnaControl.getSpriteBatch().Draw(t, tap, Color.Red);
                                    xnaControl.getSpriteBatch().End();
                                    t.Dispose();
                                    break;
                            }
                        }

                        //Last
                        if(i== borehole.DecksAux.Count - 1)
                        {
                            // After the last deck, black lines run down both column edges from the
                            // hole centre's height to 0.5d + 1.5d·n below it. This is exactly the
                            // bottom of the last square, since that square's top is d + 1.5d(n−1)
                            // and its height is d.
                            Vector3 leftTop = pos - diameterBorehole / 2 * new Vector3(1, 0, 0);
                            Vector3 rightTop = pos + diameterBorehole / 2 * new Vector3(1, 0, 0);
                            Vector3 leftBottom = leftTop + (0.5f * diameterBorehole + 1.5f * diameterBorehole* (borehole.DecksAux.Count))*new Vector3(0,1,0);
                            Vector3 rightBottom = rightTop + (0.5f * diameterBorehole + 1.5f * diameterBorehole * (borehole.DecksAux.Count)) * new Vector3(0, 1, 0);

                            DrawLines(new Vector2(leftTop.X, leftTop.Y), new Vector2(leftBottom.X, leftBottom.Y), Color.Black, 1, xnaControl);
                            DrawLines(new Vector2(rightTop.X, rightTop.Y), new Vector2(rightBottom.X, rightBottom.Y), Color.Black, 1, xnaControl);
                        }
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Draws each arrow in the terrain's ElectronicDifference list in its own colour, from b1
        /// to b2, and labels it with its value at the midpoint. It returns while the flag is off or
        /// while the status is any of the three electronic drag, connection or rows-and-holes
        /// statuses.
        /// </summary>
        public void DrawElectronicDifference(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowElectronicDifference || xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect || xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection || xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicToolRowsAndHoles)
                    return;
                // With no ElectronicDifference object, nothing is drawn; an empty arrow list also
                // draws nothing.
                if (xnaControl.getMain().getTerrain().ElectronicDifference != null)
                {
                    for (int i = 0; i < xnaControl.getMain().getTerrain().ElectronicDifference.listArrow.Count; i++)
                    {
                        DrawArrowShape(xnaControl, xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].color, xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].b1.Position, xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].b2.Position, 1);
                        // The midpoint is averaged in world space and then projected, so the label
                        // sits at the projected middle of the arrow. It is drawn only when the
                        // projected Z is below 1.
                        Vector3 pos = xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].b1.Position/2 + xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].b2.Position/2;
                        pos = xnaControl.getProjectedPointFromRealToScreen(pos);
                        if (pos.Z < 1)
                        {
                            DrawString(xnaControl, new Vector2(pos.X, pos.Y), string.Format("{0:0}", xnaControl.getMain().getTerrain().ElectronicDifference.listArrow[i].value), Color.Black, xnaControl.fontArial8, new Vector2(1, 1), false, 0);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the no-electric tool's segment, 2 px wide, in the selected surface detonator's
        /// colour, but only in that tool's status and only once exactly two points exist.
        /// </summary>
        public void DrawNoElectricToolLine(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.NoElectricTool)
                    return;

                if (xnaControl.getMain().NoElectricalTool.points.Count == 2)
                {
                    // The two stored points are used directly as screen coordinates, with no
                    // projection, unlike the borehole positions elsewhere in this class.
                    Vector3 pos1 = xnaControl.getMain().NoElectricalTool.points[0];
                    Vector3 pos2 = xnaControl.getMain().NoElectricalTool.points[1];
                    DrawLines(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), xnaControl.getMain().SelectedSurfaceDetonator.Color, 2, xnaControl);
                }
            }
            catch { }
        }

        /// <summary>
        /// In the add-electronic status, labels every visible hole with its detonating time and
        /// then draws the electronic tool's connections. Row connections are drawn as red arrows
        /// and hole connections as blue arrows. While a single hole is selected, a line follows the
        /// mouse from that hole.
        /// </summary>
        public void DrawElectronicTool(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddElectronicByTool)
                    return;

                for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                {
                    Borehole b = xnaControl.getMain().VisibleHoles[i];
                    Vector3 pos = b.Position;
                    float factorMax = xnaControl.getFactorBasedOnCam(pos);
                    Vector3 posScreen = xnaControl.getProjectedPointFromRealToScreen(pos);
                    // Labels are drawn only when the projected Z is below 1. The hole's world
                    // position is used for the camera factor, and its screen position is used for
                    // placement.
                    if (posScreen.Z < 1)
                    {
                        // The label sits below the centre by half the on-screen diameter plus 10
                        // px; with diameter 0.2, zoom 50 and factor 1, that is 5 + 10 = 15 px. It
                        // is then centred on that point using half the halved text size.
                        posScreen += new Vector3(0, factorMax * b.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 10, 0);
                        string stringTimes = string.Format("{0:0}", b.DetonatingTime);
                        Vector2 sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                        DrawString(xnaControl, new Vector2(posScreen.X - sizeString.X / 2, posScreen.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                    }
                }

                if (xnaControl.getMain().ElectronicTool != null)
                {
                    // Every row connection labels its b1 hole with Time1 below that hole.
                    for (int i = 0; i < xnaControl.getMain().ElectronicTool.connectionInterRows.Count; i++)
                    {
                        Vector3 pos1 = xnaControl.getMain().ElectronicTool.connectionInterRows[i].b1.Position;
                        Vector3 pos2 = xnaControl.getMain().ElectronicTool.connectionInterRows[i].b2.Position;

                        DrawArrowShape(xnaControl, Color.Red, pos1, pos2);
                        float factorMax = xnaControl.getFactorBasedOnCam(xnaControl.getMain().ElectronicTool.connectionInterRows[i].b1.Position);
                        Vector3 pos = xnaControl.getMain().ElectronicTool.connectionInterRows[i].b1.Position;
                        pos = xnaControl.getProjectedPointFromRealToScreen(pos);

                        if (pos.Z < 1)
                        {
                            pos += new Vector3(0, factorMax * xnaControl.getMain().ElectronicTool.connectionInterRows[i].b1.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 10, 0);
                            string stringTimes = string.Format("{0:0}", xnaControl.getMain().ElectronicTool.connectionInterRows[i].Time1);
                            Vector2 sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                            DrawString(xnaControl, new Vector2(pos.X - sizeString.X / 2, pos.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                        }

                        // Only the last row connection also labels its b2 hole with Time2, so
                        // earlier b2 ends get no Time2 label from this loop.
                        if (i == xnaControl.getMain().ElectronicTool.connectionInterRows.Count - 1)
                        {
                            factorMax = xnaControl.getFactorBasedOnCam(xnaControl.getMain().ElectronicTool.connectionInterRows[i].b2.Position);
                            pos = xnaControl.getMain().ElectronicTool.connectionInterRows[i].b2.Position;
                            pos = xnaControl.getProjectedPointFromRealToScreen(pos);

                            if (pos.Z < 1)
                            {
                                pos += new Vector3(0, factorMax * xnaControl.getMain().ElectronicTool.connectionInterRows[i].b2.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 10, 0);
                                string stringTimes = string.Format("{0:0}", xnaControl.getMain().ElectronicTool.connectionInterRows[i].Time2);
                                Vector2 sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                                DrawString(xnaControl, new Vector2(pos.X - sizeString.X / 2, pos.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                            }
                        }
                    }

                    // Hole connections label only their b2 end, with Time2; their b1 end gets no
                    // label here.
                    for (int i = 0; i < xnaControl.getMain().ElectronicTool.connectionInterHoles.Count; i++)
                    {
                        Vector3 pos1 = xnaControl.getMain().ElectronicTool.connectionInterHoles[i].b1.Position;
                        Vector3 pos2 = xnaControl.getMain().ElectronicTool.connectionInterHoles[i].b2.Position;

                        DrawArrowShape(xnaControl, Color.Blue, pos1, pos2);
                    
                        float factorMax = xnaControl.getFactorBasedOnCam(xnaControl.getMain().ElectronicTool.connectionInterHoles[i].b2.Position);
                        Vector3 pos = xnaControl.getMain().ElectronicTool.connectionInterHoles[i].b2.Position;
                        pos = xnaControl.getProjectedPointFromRealToScreen(pos);
                        if (pos.Z < 1)
                        {
                            pos += new Vector3(0, factorMax * xnaControl.getMain().ElectronicTool.connectionInterHoles[i].b2.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 10, 0);
                            string stringTimes = string.Format("{0:0}", xnaControl.getMain().ElectronicTool.connectionInterHoles[i].Time2);
                            Vector2 sizeString = (xnaControl.font.MeasureString(stringTimes) * (0.5f));
                            DrawString(xnaControl, new Vector2(pos.X - sizeString.X / 2, pos.Y - sizeString.Y / 2), stringTimes, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                        }
                    }
                    // With exactly one hole selected, a line runs from that hole's projected
                    // position to the current mouse position, which is already in screen
                    // coordinates.
                    if(xnaControl.getMain().ElectronicTool.holesSelected.Count == 1)
                    {
                        Vector3 pos1 = xnaControl.getMain().ElectronicTool.holesSelected[0].Position;
                        Vector3 pos2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                        pos1 = xnaControl.getProjectedPointFromRealToScreen(pos1);
                        Color color = new Color();
                        // The line is blue in inner-holes status and red otherwise, matching the
                        // colours of the hole and row arrows above.
                        if(xnaControl.getMain().ElectronicTool.status == ElectronicToolStatus.innerHoles)
                        {
                            color = Color.Blue;
                        }
                        else
                            color = Color.Red;
                        // The line is skipped when the selected hole's projected Z is 1 or more,
                        // the same depth test used for the labels.
                        if (pos1.Z < 1)
                        {
                            DrawLines(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), color, 1, xnaControl);

                        }
                    }
                }
            }
            catch { }
        }
    }
}
