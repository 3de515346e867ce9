/*
 * Places and draws text labels on a PdfSharp XGraphics page. Each instance is one label: its text,
 * font, anchor point, width and height correction factors that shift the text by multiples of its
 * own measured size, and a rectangle used for overlap tests. The caller fills rectangleControl
 * first. It may then run organizate to shrink overlapping labels, or organizateNotRepeat to hide
 * overlaps and move labels off a polygon. paintIt then draws whatever is still marked paintable.
 * All three work on the list's instances in place.
 */
using System.Collections.Generic;
using PdfSharp.Drawing;
using System.Drawing;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class controlDrawString
    {
        public int fontSize = 10;
        public string fontName = "Arial";
        /// <summary>
        /// Box compared for overlaps; organizate rebuilds it when shrinking, organizateNotRepeat
        /// reads it as given.
        /// </summary>
        public RectangleF rectangleControl;
        public XBrush color;
        public double posX, posY;
        public string text = "";
        /// <summary>
        /// Multiplier of the measured text width that is added to posX, so -0.5 centres the text on
        /// the anchor.
        /// </summary>
        public float widCorrection;
        public float heiCorrection;
        /// <summary>
        /// Smallest size organizate shrinks to; when both labels of a pair reach it, their overlap
        /// is left.
        /// </summary>
        public int limiteFont = 4;
        /// <summary>
        /// Cleared by organizateNotRepeat for hidden labels; paintIt skips any label where it is
        /// false.
        /// </summary>
        public bool canPaint = true;
        public Vector3 limit1;
        public Vector3 limit2;
        public XColor lineColor;

        /// <summary>
        /// For each pair i&lt;m, while their rectangles intersect, shrinks each label by one point
        /// down to its limiteFont. It then re-measures the text and rebuilds that label's
        /// rectangle. With font 10 and limit 4, a label can shrink at most six times. A label
        /// shrunk for one pair stays small for later pairs.
        /// </summary>
        public static List<controlDrawString> organizate(List<controlDrawString> controlDrawString, XGraphics gfx)
        {
            XPdfFontOptions fontOptions = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default);
            for (int i = 0; i < controlDrawString.Count - 1; i++)
            {
                for (int m = i + 1; m < controlDrawString.Count; m++)
                {
                    // Exits only when the rectangles separate or both labels are at their limit;
                    // if only one is at its limit, the other keeps shrinking alone.
                    while (controlDrawString[i].rectangleControl.IntersectsWith(controlDrawString[m].rectangleControl))
                    {
                        if (controlDrawString[i].fontSize > controlDrawString[i].limiteFont)
                        {
                            controlDrawString[i].fontSize--;
                            XFont fontP1 = new XFont(controlDrawString[i].fontName, controlDrawString[i].fontSize, XFontStyleEx.Regular, fontOptions);
                            XSize textSize1 = gfx.MeasureString(controlDrawString[i].text, fontP1);

                            controlDrawString[i].rectangleControl = new RectangleF(
                                (float)controlDrawString[i].posX + controlDrawString[i].widCorrection * (float)textSize1.Width,
                                (float)controlDrawString[i].posY - controlDrawString[i].heiCorrection * (float)textSize1.Height,
                                (float)textSize1.Width, (float)textSize1.Height);
                        }
                        if (controlDrawString[m].fontSize > controlDrawString[m].limiteFont)
                        {
                            controlDrawString[m].fontSize--;
                            XFont fontP2 = new XFont(controlDrawString[m].fontName, controlDrawString[m].fontSize, XFontStyleEx.Regular, fontOptions);
                            XSize textSize2 = gfx.MeasureString(controlDrawString[m].text, fontP2);

                            controlDrawString[m].rectangleControl = new RectangleF(
                                (float)controlDrawString[m].posX + controlDrawString[m].widCorrection * (float)textSize2.Width,
                                (float)controlDrawString[m].posY - controlDrawString[m].heiCorrection * (float)textSize2.Height,
                                (float)textSize2.Width, (float)textSize2.Height);
                        }
                        if (controlDrawString[i].fontSize <= controlDrawString[i].limiteFont && controlDrawString[m].fontSize <= controlDrawString[m].limiteFont)
                            break;
                    }
                }
            }
            return controlDrawString;
        }

        /// <summary>
        /// Earlier labels win: a later label that overlaps a still-paintable earlier one is hidden,
        /// and a hidden label hides nothing. If A overlaps B and B overlaps C, B is hidden and C
        /// stays. A label whose drawn anchor lies inside the polygon is moved half a text width
        /// along x and 0.2 text heights toward smaller y. An exception ends the work silently.
        /// </summary>
        public static List<controlDrawString> organizateNotRepeat(List<controlDrawString> controlDrawString, XGraphics gfx, List<Vector3> polygon)
        {
            try
            {
                XPdfFontOptions fontOptions = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default);
                for (int i = 0; i < controlDrawString.Count - 1; i++)
                {
                    for (int m = i + 1; m < controlDrawString.Count; m++)
                    {
                        if (controlDrawString[i].rectangleControl.IntersectsWith(controlDrawString[m].rectangleControl))
                        {
                            if (controlDrawString[i].canPaint)
                                controlDrawString[m].canPaint = false;
                        }
                    }
                }
                for (int i = 0; i < controlDrawString.Count - 1; i++)
                {
                    XFont fontP1 = new XFont(controlDrawString[i].fontName, controlDrawString[i].fontSize, XFontStyleEx.Regular, fontOptions);
                    XSize textSize1 = gfx.MeasureString(controlDrawString[i].text, fontP1);
                    if (Mathes.VerifyIfPointIsInsidePolygon(polygon, new Vector3(
                        (float)(controlDrawString[i].posX + controlDrawString[i].widCorrection * textSize1.Width),
                        (float)(controlDrawString[i].posY + controlDrawString[i].heiCorrection * textSize1.Height), 0)))
                    {
                        controlDrawString[i].widCorrection += 0.5f;
                        controlDrawString[i].heiCorrection -= 0.2f;
                    }
                }

            }
            catch
            {

            }
            return controlDrawString;
        }

        /// <summary>
        /// Draws each paintable label at its anchor plus its corrections times its measured size,
        /// with the same font options as the layout steps.
        /// </summary>
        public static void paintIt(List<controlDrawString> controlDrawString, XGraphics gfx)
        {
            XPdfFontOptions fontOptions = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default);
            for (int i = 0; i < controlDrawString.Count; i++)
            {
                if (controlDrawString[i].canPaint)
                {
                    XFont fontP1 = new XFont(controlDrawString[i].fontName, controlDrawString[i].fontSize, XFontStyleEx.Regular, fontOptions);
                    XSize textSize1 = gfx.MeasureString(controlDrawString[i].text, fontP1);
                    gfx.DrawString(controlDrawString[i].text, fontP1, controlDrawString[i].color,
                        controlDrawString[i].posX + controlDrawString[i].widCorrection * textSize1.Width,
                        controlDrawString[i].posY + controlDrawString[i].heiCorrection * textSize1.Height);
                }
            }
        }
    }
}
