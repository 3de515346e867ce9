/*
 * Draws the "Detonators profile" section of a PDF report. Each entry of decksAndExtraDetsSchem
 * gets one outlined box, and the boxes are placed on a grid two across and three down. Inside each
 * box are a shaded hole column with deck bands, the in-hole and deck detonators, surface lines
 * with markers, connector labels and extra detonators. The method shares state with the rest of
 * the partial class: the gfx surface, the vertical cursor actualLine, the scratch text/size pair,
 * the fonts and the page counters. It hands each detonator glyph to drawDetonator or
 * drawExtraDetonator, finding detonators in Main.AllDetonators by name. When six boxes fill a page
 * and entries remain, it closes the page with a footer and either starts a new page or, in
 * preview, returns.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Encoding = System.Text.Encoding;
using Path = System.IO.Path;
using Translation = WinFormsGraphicsDevice.Class.General_Class.Translation;
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Schedule;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
      public partial class createPDF
    {
        /// <summary>
        /// Expects gfx to be drawing on page and actualLine to hold the current vertical position
        /// on it. The parameter is reassigned when a new page is added, so the final footer goes to
        /// the last page used.
        /// </summary>
        private void drawConnectionProfile(PdfPage page)
        {
            // Any exception ends the whole section silently, and the closing footer is then
            // skipped. Examples are a name not found by First or an index past the end of
            // deckConnectors or countExtraPositions.
            try
            {
                // Leaves a small gap below whatever was drawn before this section.
                actualLine += 3;
                
                #region [TITLE]
                
                // The English title acts as the lookup key for the translation.
                text = "Detonators profile";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold,
                    XBrushes.Black, marEsq, actualLine);
                // Moves the cursor below the title so the first row of boxes starts under it.
                actualLine += fontCalibri10Bold.Height;
                
                #endregion
                
                #region [BOXES COORDS]
                
                // cBoxes is the slot (0 to 5) of the current box on the current page, and x, y are
                // that box's top-left corner.
                int cBoxes = 0;
                int x = 0;
                int y = 0;

                // Box width is 44% of the page width, so two boxes at 5% and 51% fit side by side
                // with a small gap. For a page 595 wide, that gives 262.
                int SPACE_X_BETWEEN_BOXES = (int)Math.Round(page.Width * 0.44, 0);
                // Box height is 30% of the space between the cursor and 96% of the page height, so
                // three rows plus their gaps fit above the footer. It is computed once from the
                // first page's cursor and reused on later pages.
                int SPACE_Y_BETWEEN_BOXES = (int)Math.Round(((page.Height*0.96 - actualLine) * 0.3), 0);
                
                #endregion
                
                #region [DRAW BOXES 1ST ORDER]
                
                // selectedDeckDet and decksAndExtraDetsSchem[i] refer to the same entry and are
                // used interchangeably below.
                for (int i = 0; i < decksAndExtraDetsSchem.Count; i++)
                {
                    decksAndExtraDetsSchem selectedDeckDet = decksAndExtraDetsSchem[i];
                    
                    // Even slots go in the left column and odd slots in the right column.
                    if (cBoxes % 2 == 0)
                    {
                        x = (int)(page.Width*0.05);
                    }
                    else
                    {
                        x = (int)(page.Width * 0.51);
                    }

                    // Slots 0-1 form row one, 2-3 row two and 4-5 row three, with 10 units between
                    // rows. For example, slot 4 sits at actualLine + 2*height + 20.
                    if (cBoxes <= 1)
                    {
                        y = (int)actualLine;
                    }
                    else if (cBoxes <= 3)
                    {
                        y = (int)actualLine + SPACE_Y_BETWEEN_BOXES + 10;
                    }
                    else
                    {
                        y = (int)actualLine + (SPACE_Y_BETWEEN_BOXES*2) + 20;
                    }
                    
                    // These four lines draw the box outline: top, left, bottom and right.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), x, y, x+SPACE_X_BETWEEN_BOXES, y);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), x, y, x, y+SPACE_Y_BETWEEN_BOXES);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), x, y+SPACE_Y_BETWEEN_BOXES, x+SPACE_X_BETWEEN_BOXES, y+SPACE_Y_BETWEEN_BOXES);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), x+SPACE_X_BETWEEN_BOXES, y+SPACE_Y_BETWEEN_BOXES, x+SPACE_X_BETWEEN_BOXES, y);
                    
                    #region [FIRST ORDER TITLE]
                    
                    // The box caption is the 1-based index of the entry. Its left edge sits at the
                    // box's horizontal middle, so it is not centred.
                    text = (i + 1).ToString();
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold,
                        XBrushes.Black, x+(SPACE_X_BETWEEN_BOXES/2), y+size.Height/2+2);
                    // A rule under the caption separates it from the hole drawing, and its height
                    // size.Height is reused in the offsets below.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), x, y + size.Height, x+SPACE_X_BETWEEN_BOXES, y+size.Height);
                    
                    #endregion

                    #region [INICIAL DELAY/HOLE DELAY]
                    
                    // boxHeight is the height of the hole column. It is the box height minus the
                    // caption and 70 units: 60 above the column, where the surface lines run, and
                    // some space below it.
                    double boxHeight = SPACE_Y_BETWEEN_BOXES - 70 - size.Height;
                    // The height of each dark deck band is 2.5% of the box height.
                    double Y_TO_START_DETS = SPACE_Y_BETWEEN_BOXES*0.025;
                    // The hole column starts 60 below the caption rule. Surface lines and
                    // detonator tops sit 40 above it, at Y_TO_START_INITIAL_DET - 40, and a second
                    // line level sits at -20.
                    double Y_TO_START_INITIAL_DET = y + size.Height + 60;
                    // The hole column is 15% of the box width wide and starts 15% of the box width
                    // from the box's left edge.
                    double X_DET = SPACE_X_BETWEEN_BOXES*0.15;
                    double X_TO_START_DET = SPACE_X_BETWEEN_BOXES*0.15;
                    
                    // This draws a light translucent fill for the hole, then a black outline over
                    // it.
                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(50, 00, 00, 00)),
                        x+X_TO_START_DET, Y_TO_START_INITIAL_DET, X_DET, boxHeight);
                    gfx.DrawRectangle(new XPen(XColors.Black,0.5),
                        x+X_TO_START_DET, Y_TO_START_INITIAL_DET, X_DET, boxHeight);
                    
                    // A dark band marks the top of the hole.
                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, 00, 00, 00)),
                        x+X_TO_START_DET, Y_TO_START_INITIAL_DET, X_DET, Y_TO_START_DETS);
                    
                    #endregion

                    #region [DETS INICIAL]
                    
                    // Each deck detonator adds a dark band. The bands split the column into
                    // Count+1 equal parts; with boxHeight 200 and 3 deck dets, posY is 50 and the
                    // bands sit at 50, 100 and 150 below the top.
                    for (int j = 0; j < decksAndExtraDetsSchem[i].deckDets.Count; j++)
                    {
                        double posY = boxHeight / (decksAndExtraDetsSchem[i].deckDets.Count + 1);
                        
                        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, 00, 00, 00)),
                            x+X_TO_START_DET, Y_TO_START_INITIAL_DET+((j+1)*posY), X_DET, Y_TO_START_DETS);
                    }
                    
                    #endregion

                    #region [DRAWING]
                    
                    // With no deck detonators, only the in-hole detonator is drawn, as a vertical
                    // line centred in the column and running nearly to the bottom. An empty inhole
                    // name draws nothing here.
                    if (selectedDeckDet.deckDets.Count == 0)
                    {
                        if (selectedDeckDet.inhole != "")
                        {
                            // First throws if no detonator has this name, which ends the section
                            // through the outer catch.
                            Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                            XColor c = XColors.AliceBlue;
                            // The colour reflects the detonator type and is semi-transparent.
                            // Types not listed keep AliceBlue.
                            switch (det.TypeDetonator)
                            {
                                case Detonator.typeOfDetonator.DualDelay:
                                    c = XColor.FromArgb(100, 255, 0, 0);
                                    break;

                                case Detonator.typeOfDetonator.Electronic:
                                    c = XColor.FromArgb(100, 255, 192, 0);
                                    break;

                                case Detonator.typeOfDetonator.InHoleDelay:
                                    c = XColor.FromArgb(100, 91, 155, 213);
                                    break;

                                case Detonator.typeOfDetonator.SurfaceConnector:
                                    c = XColor.FromArgb(100, 0, 176, 80);
                                    break;
                            }
                            
                            // Both x arguments are equal, so the detonator is drawn vertically. It
                            // runs from 40 above the column down to the column bottom less 5% of
                            // the box width.
                            drawDetonator(x + X_TO_START_DET+(X_DET/2), x + X_TO_START_DET+(X_DET/2), 
                                Y_TO_START_INITIAL_DET-40, Y_TO_START_INITIAL_DET + boxHeight - (SPACE_X_BETWEEN_BOXES*0.05),
                                c, SPACE_X_BETWEEN_BOXES, gfx, det);
                        }
                    }
                    else
                    {
                        // Modes 1 and 3 share one layout and differ only in colour and in the
                        // orange bar drawn for mode 1.
                        if (selectedDeckDet.mode == 1 || selectedDeckDet.mode == 3)
                        {
                            // The column width is split into Count+2 slots: the in-hole detonator
                            // takes slot 1 and deck detonator j takes slot j+2. For X_DET 39 and 2
                            // deck dets, the slots are 9.75 wide, so the detonators stand at 9.75,
                            // 19.5 and 29.25.
                            double DETS_WIDTH = X_DET / (selectedDeckDet.deckDets.Count + 1 + 1);
                            double posY = boxHeight / (decksAndExtraDetsSchem[i].deckDets.Count + 1);

                            // The in-hole detonator reaches the first band, at posY.
                            if (selectedDeckDet.inhole != "")
                            {
                                Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                                drawDetonator(x + X_TO_START_DET+DETS_WIDTH, x + X_TO_START_DET+DETS_WIDTH, 
                                    Y_TO_START_INITIAL_DET-40, Y_TO_START_INITIAL_DET + (posY),
                                    selectedDeckDet.mode == 1 ? XColor.FromArgb(100, 91, 155, 213) : XColor.FromArgb(100, 255, 192, 0),
                                    SPACE_X_BETWEEN_BOXES, gfx, det);
                            }
                            
                            // Deck detonator j reaches band j+1, at posY*(j+2), so the last one
                            // ends at the column bottom.
                            for (int j = 0; j < selectedDeckDet.deckDets.Count; j++)
                            {
                                Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.deckDets[j]);
                                
                                drawDetonator(x + X_TO_START_DET+DETS_WIDTH*(j+2), x + X_TO_START_DET+DETS_WIDTH*(j+2), 
                                    Y_TO_START_INITIAL_DET-40, Y_TO_START_INITIAL_DET + (posY*(j+2)),
                                    selectedDeckDet.mode == 1 ? XColor.FromArgb(100, 91, 155, 213) : XColor.FromArgb(100, 255, 192, 0),
                                    SPACE_X_BETWEEN_BOXES, gfx, det);
                            }

                            // Both modes draw a grey surface line from the box edge across the
                            // column top. Mode 1 also draws an orange bar over the column width,
                            // 3% of the box width tall and centred on the line.
                            if (selectedDeckDet.mode == 1)
                            {
                                gfx.DrawLine(new XPen(XColors.Gray, 1), x + 3, Y_TO_START_INITIAL_DET - 40, 
                                    x + X_TO_START_DET + X_DET, Y_TO_START_INITIAL_DET - 40);

                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                    x + X_TO_START_DET, Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                    X_DET, (SPACE_X_BETWEEN_BOXES * 0.03));
                            }
                            else
                            {
                                gfx.DrawLine(new XPen(XColors.Gray, 1), x + 3, Y_TO_START_INITIAL_DET - 40, 
                                    x + X_TO_START_DET + X_DET, Y_TO_START_INITIAL_DET - 40);
                            }
                        }
                        else if (selectedDeckDet.mode == 0)
                        {
                            // Mode 0 uses the same slot and depth grid as modes 1 and 3. The order
                            // value decides whether the in-hole detonator comes first or last
                            // along the surface line.
                            double DETS_WIDTH = X_DET / (selectedDeckDet.deckDets.Count + 1 + 1);
                            double posY = boxHeight / (decksAndExtraDetsSchem[i].deckDets.Count + 1);
                            
                            // With order 1, the in-hole detonator takes slot 1 and the deck
                            // detonators follow left to right in list order.
                            if (selectedDeckDet.order == 1) 
                            {
                                if (selectedDeckDet.inhole != "") //drawing inhole detonator
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH, x + X_TO_START_DET + DETS_WIDTH,
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + posY,
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    // Each surface line runs from the detonator's slot to one slot
                                    // past the column's right edge, so all lines end at the same
                                    // x.
                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1), x + X_TO_START_DET + DETS_WIDTH,
                                        Y_TO_START_INITIAL_DET - 40, x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                }
                                
                                // Depth still comes from posY*(j+2), so deck detonator j always
                                // reaches its own band whatever slot it takes.
                                for (int j = 0; j < selectedDeckDet.deckDets.Count; j++) //drawing dets in line
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.deckDets[j]);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY * (j + 2)),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        Y_TO_START_INITIAL_DET - 40, x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                    
                                    // A small orange marker, 2% wide and 3% tall in box-width
                                    // units, is centred on the top of each deck detonator's lead.
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                        x + X_TO_START_DET + (DETS_WIDTH * (j + 2)) - (SPACE_X_BETWEEN_BOXES*0.01), 
                                        Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                        (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                                }
                                
                                // A second line, 20 below the surface line, runs from the box edge
                                // to slot 1. It has a wider 4% marker centred on slot 1.
                                gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1), x + 3, Y_TO_START_INITIAL_DET - 20, 
                                    x + X_TO_START_DET + DETS_WIDTH, Y_TO_START_INITIAL_DET - 20);
                                
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                    x + X_TO_START_DET + DETS_WIDTH-(SPACE_X_BETWEEN_BOXES*0.02), Y_TO_START_INITIAL_DET - 20 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                    (SPACE_X_BETWEEN_BOXES * 0.04), (SPACE_X_BETWEEN_BOXES * 0.03));
                            }
                            else //drawing line from in hole to 1st det
                            {
                                // countingWithInHole is the next free slot, starting at 1. Deck
                                // detonators are placed from the last in the list to the first, so
                                // the last one takes slot 1.
                                int countingWithInHole = 1;
                                for (int j = selectedDeckDet.deckDets.Count - 1; j >= 0; j--) //reverse order
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.deckDets[j]);

                                    // The slot comes from the counter, but the depth still comes
                                    // from j. With 3 deck dets, det 2 takes slot 1 and depth
                                    // 4*posY, and det 0 takes slot 3 and depth 2*posY.
                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY * (j + 2)),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole), Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                    
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                        x + X_TO_START_DET + (DETS_WIDTH * countingWithInHole) - (SPACE_X_BETWEEN_BOXES*0.01), 
                                        Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                        (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                                    
                                    countingWithInHole += 1;
                                }
                                
                                // After the loop the counter equals Count+1, so the in-hole
                                // detonator takes the last slot and reaches the first band.
                                if (selectedDeckDet.inhole != "") //drawing in hole det in red and the line in the end
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole), Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                }
                                
                                // As with order 1, the lower line and its wide marker always go to
                                // slot 1, which here holds the last deck detonator.
                                gfx.DrawLine(new XPen(XColor.FromArgb(100, 255, 0, 0), 1), x + 3, Y_TO_START_INITIAL_DET - 20,
                                    x + X_TO_START_DET + DETS_WIDTH, Y_TO_START_INITIAL_DET - 20);
                                
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                    x + X_TO_START_DET + DETS_WIDTH-(SPACE_X_BETWEEN_BOXES*0.02), Y_TO_START_INITIAL_DET - 20 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                    (SPACE_X_BETWEEN_BOXES * 0.04), (SPACE_X_BETWEEN_BOXES * 0.03));
                            }
                        }
                        else if (selectedDeckDet.mode == 2)
                        {
                            // Mode 2 follows the mode 0 layout but draws green surface lines, and
                            // each deck detonator gets a labelled connector. The surface line and
                            // its marker go at the -40 level, not -20.
                            double DETS_WIDTH = X_DET / (selectedDeckDet.deckDets.Count + 1 + 1);
                            double posY = boxHeight / (decksAndExtraDetsSchem[i].deckDets.Count + 1);
                            
                            // With order 1, the slot order is the same as mode 0 order 1.
                            if (selectedDeckDet.order == 1) 
                            {
                                if (selectedDeckDet.inhole != "") //drawing inhole detonator
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH, x + X_TO_START_DET + DETS_WIDTH,
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + posY,
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    // Detonators are drawn in red, while the surface lines here
                                    // are green.
                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1), x + X_TO_START_DET + DETS_WIDTH,
                                        Y_TO_START_INITIAL_DET - 40, x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                }
                                
                                for (int j = 0; j < selectedDeckDet.deckDets.Count; j++) //drawing dets in line
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.deckDets[j]);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY * (j + 2)),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    // This is the green surface line from the detonator's slot to
                                    // the shared end point past the column.
                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (j + 2),
                                        Y_TO_START_INITIAL_DET - 40, x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                    
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                        x + X_TO_START_DET + (DETS_WIDTH * (j + 2)) - (SPACE_X_BETWEEN_BOXES*0.01), 
                                        Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                        (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                                    
                                    #region [DRAW CONNECTOR]

                                    // deckConnectors is read by the same index j as deckDets, so
                                    // it needs at least as many entries.
                                    text = selectedDeckDet.deckConnectors[j];
                                    size = gfx.MeasureString(text, fontCalibri8Regular);

                                    // The leader starts half a slot left of the detonator and
                                    // drops one text line per step. With text height 10, connector
                                    // 0 drops 20 and connector 1 drops 30, so the labels step down
                                    // and do not overlap.
                                    gfx.DrawLine(new XPen(XColors.Black, 1), 
                                        x + X_TO_START_DET + (DETS_WIDTH * (j + 2)) - (DETS_WIDTH * 0.5),
                                        Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + (DETS_WIDTH * (j + 2)) - (DETS_WIDTH * 0.5), 
                                        Y_TO_START_INITIAL_DET - 40 + ((2+j)*size.Height));
                                    
                                    // The horizontal leg runs from the drop point to the box's
                                    // horizontal middle, where the label starts.
                                    gfx.DrawLine(new XPen(XColors.Black, 1), 
                                        x + X_TO_START_DET + (DETS_WIDTH * (j + 2)) - (DETS_WIDTH * 0.5),
                                        Y_TO_START_INITIAL_DET - 40 + ((2+j)*size.Height),
                                        x + SPACE_X_BETWEEN_BOXES/2, 
                                        Y_TO_START_INITIAL_DET - 40 + ((2+j)*size.Height));
                                    
                                    // The label is moved up half its height, plus 3, so it sits on
                                    // the leader's horizontal leg.
                                    gfx.DrawString(text, fontCalibri8Regular,
                                        XBrushes.Black, x + SPACE_X_BETWEEN_BOXES/2,
                                        Y_TO_START_INITIAL_DET - 40 + ((2+j)*size.Height)-(size.Height/2)+3);
                                    
                                    #endregion
                                }
                                
                                gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1), x + 3, Y_TO_START_INITIAL_DET - 40, 
                                    x + X_TO_START_DET + DETS_WIDTH, Y_TO_START_INITIAL_DET - 40);
                                
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                    x + X_TO_START_DET + DETS_WIDTH-(SPACE_X_BETWEEN_BOXES*0.01), Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                    (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                            }
                            else //drawing line from in hole to 1st det
                            {
                                // This is the same reverse slot assignment as mode 0, with the
                                // in-hole detonator going to the last slot.
                                int countingWithInHole = 1;
                                // deckConnectors[j] still follows detonator j, so each label stays
                                // with its detonator while the slots are reversed.
                                for (int j = selectedDeckDet.deckDets.Count - 1; j >= 0 ; j--) //reverse order
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.deckDets[j]);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY * (j + 2)),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole), Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                    
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                        x + X_TO_START_DET + (DETS_WIDTH * (countingWithInHole)) - (SPACE_X_BETWEEN_BOXES*0.01), 
                                        Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                        (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                                    
                                    #region [DRAW CONNECTOR]

                                    text = selectedDeckDet.deckConnectors[j];
                                    size = gfx.MeasureString(text, fontCalibri8Regular);

                                    // Here the leader starts half a slot right of the detonator.
                                    // It drops (counter+1) text lines, so the slot-1 connector
                                    // drops 2 lines, the slot-2 connector 3 lines, and so on.
                                    gfx.DrawLine(new XPen(XColors.Black, 1), 
                                        x + X_TO_START_DET + (DETS_WIDTH * (countingWithInHole)) + (DETS_WIDTH * 0.5),
                                        Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + (DETS_WIDTH * (countingWithInHole)) + (DETS_WIDTH * 0.5), 
                                        Y_TO_START_INITIAL_DET - 40 + ((2+countingWithInHole-1)*size.Height));
                                    
                                    gfx.DrawLine(new XPen(XColors.Black, 1), 
                                        x + X_TO_START_DET + (DETS_WIDTH * (countingWithInHole)) + (DETS_WIDTH * 0.5),
                                        Y_TO_START_INITIAL_DET - 40 + ((2+countingWithInHole-1)*size.Height),
                                        x + SPACE_X_BETWEEN_BOXES/2, 
                                        Y_TO_START_INITIAL_DET - 40 + ((2+countingWithInHole-1)*size.Height));
                                    
                                    gfx.DrawString(text, fontCalibri8Regular,
                                        XBrushes.Black, x + SPACE_X_BETWEEN_BOXES/2,
                                        Y_TO_START_INITIAL_DET - 40 + ((2+countingWithInHole-1)*size.Height)-(size.Height/2)+3);
                                    
                                    #endregion
                                    
                                    countingWithInHole += 1;
                                }
                                
                                // Unlike mode 0, the in-hole detonator here also gets a small
                                // orange marker at the top of its lead.
                                if (selectedDeckDet.inhole != "") //drawing in hole det in red and the line in the end
                                {
                                    Detonator det = Main.AllDetonators.First(dt => dt.Name == selectedDeckDet.inhole);

                                    drawDetonator(x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole),
                                        Y_TO_START_INITIAL_DET - 40, Y_TO_START_INITIAL_DET + (posY),
                                        XColor.FromArgb(100, 255, 0, 0),
                                        SPACE_X_BETWEEN_BOXES, gfx, det);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1),
                                        x + X_TO_START_DET + DETS_WIDTH * (countingWithInHole), Y_TO_START_INITIAL_DET - 40,
                                        x + X_TO_START_DET + DETS_WIDTH + X_DET,
                                        Y_TO_START_INITIAL_DET - 40);
                                    
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                        x + X_TO_START_DET + (DETS_WIDTH * (countingWithInHole)) - (SPACE_X_BETWEEN_BOXES*0.01), 
                                        Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                        (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                                }
                                
                                // The closing surface line ends at slot 1 with a small marker. In
                                // this mode it is drawn at the -40 level.
                                gfx.DrawLine(new XPen(XColor.FromArgb(100, 0, 176, 80), 1), x + 3, Y_TO_START_INITIAL_DET - 40, 
                                    x + X_TO_START_DET + DETS_WIDTH, Y_TO_START_INITIAL_DET - 40);
                                
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(237, 125, 49)),
                                    x + X_TO_START_DET + DETS_WIDTH-(SPACE_X_BETWEEN_BOXES*0.01), Y_TO_START_INITIAL_DET - 40 - (SPACE_X_BETWEEN_BOXES * 0.015),
                                    (SPACE_X_BETWEEN_BOXES * 0.02), (SPACE_X_BETWEEN_BOXES * 0.03));
                            }
                        }
                    }
                    #endregion
                    
                    #region [DRAWING EXTRA]
                    
                    // This builds a fresh list of 1000 zeros for every box. It counts the extras
                    // already drawn at each position, indexed by position+1, so position -1 up to
                    // 998 can be counted.
                    List<int> countExtraPositions = new List<int>();
                    for(int n = 0; n < 1000; n++)
                    {
                        countExtraPositions.Add(0);
                    }

                    // Extras are drawn for every mode, including boxes that have no deck
                    // detonators. extraPosition runs alongside extraDets, index for index.
                    if (selectedDeckDet.extraDets.Count > 0)
                    {
                        // With no deck detonators, posY is the whole column height.
                        double posY = boxHeight / (decksAndExtraDetsSchem[i].deckDets.Count + 1);
                        
                        for (int j = 0; j < selectedDeckDet.extraDets.Count; j++)
                        {
                            // This counts all the extras that share this extra's position,
                            // including itself.
                            int amoutExtraAtEqualPos = selectedDeckDet.extraPosition.Where(pos => pos == selectedDeckDet.extraPosition[j]).Count();
                            // An extra at position p starts below band (p+1)*posY. It is offset by
                            // posY/3, or by posY/6 when more than three extras share that position
                            // so that more fit before the next band. With posY 50 and p 0, that
                            // gives start + 50 + 16.7 for up to three extras, or start + 50 + 8.3
                            // for more.
                            double yToBePlotted = Y_TO_START_INITIAL_DET + (posY*(selectedDeckDet.extraPosition[j]+1)) + (amoutExtraAtEqualPos>3 ? (posY/6) : (posY/3));
                            
                            // Extras start just inside the column's right edge. The box x and the
                            // count of extras already drawn at this position are passed so
                            // drawExtraDetonator can place each one.
                            drawExtraDetonator(x + X_TO_START_DET+X_DET-(SPACE_X_BETWEEN_BOXES*0.01), 
                                yToBePlotted, 
                                SPACE_X_BETWEEN_BOXES, gfx,
                                selectedDeckDet.extraDets[j], 
                                x, countExtraPositions[selectedDeckDet.extraPosition[j]+1]);
                            
                            // The count is raised after drawing, so the next extra at this
                            // position receives the following index.
                            countExtraPositions[selectedDeckDet.extraPosition[j]+1]++;
                        }
                    }
                    
                    #endregion
                    
                    cBoxes++;
                    // Once all six grid slots are used, the page is full.
                    if (cBoxes == 6)
                    {
                        // After the last entry no new page is started. The footer after the loop
                        // closes the current page instead.
                        if (i != decksAndExtraDetsSchem.Count-1)
                        {
                            cBoxes = 0;
                            // Passing false appears to mark a page that is not the last; the final
                            // call below passes true.
                            drawFooter(page, false);

                            actualPage++;
                            // Only a real export adds pages. The new page gets the report page
                            // size and portrait orientation, and gfx is pointed at it so later
                            // drawing lands there.
                            if (!isPreview)
                            {
                                page = document.AddPage();
                                page.Size = myPdfSize;
                                gfx = XGraphics.FromPdfPage(page);
                                page.Orientation = PageOrientation.Portrait;
                            }
                            else
                            {
                                // A preview stops after the first page, without drawing the
                                // closing footer.
                                return;
                            }

                            // The head info is drawn before the title, which is then drawn again
                            // at actualLine.
                            drawHeadInfo(page, false);
                            text = "Detonators profile";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold,
                                XBrushes.Black, marEsq, actualLine);
                            // This step is a fixed 10, not the font height used on the first page.
                            // The box height from the first page is also kept.
                            actualLine += 10;
                        }
                    }
                }
                
                #endregion
                
                // The closing footer is drawn on whichever page the last box landed on. It is also
                // drawn when the list is empty, in which case only the title appears.
                drawFooter(page, true);
            }
            catch (System.Exception)
            {
            }
        }
    }
}
