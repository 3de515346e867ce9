/*
 * Wraps the free-text comments into lines that fit the page width and draws them under a
 * translated "Comments" header inside a bordered box on the shared PDF graphics. It relies on
 * shared state: the graphics context, fonts, margins and the running vertical position actualLine,
 * which it moves past the box. If the box would run past the bottom margin, it calls
 * drawToeInfoPlusPage first.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        private void drawComments(PdfPage page)
        {
            try
            {

                // s holds the candidate line, n is the start index of the current line, and
                // spaceIndex is the last space seen, used to break between words.
                string s = "";
                int n = 0;
                int spaceIndex = 0;
                string remaining = Main.BlastInformation.Comments;
                List<string> lines = new List<string>();

                // Split by lines
                for (int i = 0; i < remaining.Length; i++)
                {
                    // The candidate grows one character per step, from n up to and including i.
                    s = remaining.Substring(n, i + 1 - n);
                    if (remaining.Substring(i, 1) == " ") spaceIndex = i;
                    s = s.Replace("\n", "");

                    // Measure for Arial 8
                    size = gfx.MeasureString(s, fontArial8Regular);

                    // The wrap width is 90% of the page minus a 12-point allowance, so text stays
                    // inside the box drawn from 5% to 95% of the page width.
                    if (size.Width >= page.Width * 0.9 - 12)
                    {
                        if (spaceIndex > n)
                        {
                            // Moving i back to just after the last space makes the break fall
                            // between words. The loop's increment then resumes scanning from the
                            // next character.
                            i = spaceIndex + 1;
                            spaceIndex = 0; // reset space
                        }
                        s = remaining.Substring(n, i - n);
                        lines.Add(s);
                        s = "";
                        n = i;
                    }
                    else if (remaining.Substring(i, 1) == "\n")
                    {
                        s = s.Replace("\n", "");
                        lines.Add(s);
                        s = "";
                        // n points at the newline, so the next candidate starts with it; the
                        // Replace call on each step strips it.
                        n = i;
                    }
                }

                // This keeps the unfinished tail after the last break.
                if (s != "")
                {
                    lines.Add(s);
                }

                // Dynamically calculate the height for the comment box based on amount of lines
                int heightCommentBox = (int)(fontArial8Regular.GetHeight() * (lines.Count + 1));
                // The box gets a minimum height of 8% of the page. For example, 3 lines at 10
                // points give 40, and a page 842 points high raises that to 67.
                if (heightCommentBox < page.Height * 0.08)
                {
                    heightCommentBox = (int)(page.Height * 0.08);
                }

                // Check if the next line is within the bounds of the page, if not create new page
                if (actualLine + heightCommentBox + fontCalibri10Bold.GetHeight() + 3 > marInf)
                {
                    drawToeInfoPlusPage(page);
                }
                text = "Comments";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Header
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                actualLine += 3;
                // comments box drawing
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine); // Up line
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine + heightCommentBox); // Left line
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine + heightCommentBox, page.Width * 0.95, actualLine + heightCommentBox); // Down line
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine + heightCommentBox); // Right line


                // List drawing
                for (int i = 0; i < lines.Count; i++)
                {
                    // Each line is offset by one font height, so the baseline sits inside the box
                    // below its top edge.
                    gfx.DrawString(lines[i], fontArial8Regular, XBrushes.Black, marEsq + 3, actualLine + fontArial8Regular.GetHeight());
                    actualLine += fontArial8Regular.GetHeight();
                }
                // The position moves past the drawn lines, then a further box height, an 8% gap
                // and two header heights before the next section.
                actualLine += heightCommentBox + page.Height * 0.08 + fontCalibri10Bold.GetHeight() * 2;
            }
            catch { }
        }
    }
}
