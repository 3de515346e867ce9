/*
 * Builds the text printed beside a borehole in the PDF from its charges, labels, comment and water
 * column, then wraps it to a column 22% of the page width. It returns the number of lines and the
 * wrapped text. Widths are measured with the shared gfx and size fields and fontCalibri8Regular,
 * so gfx must be ready before this is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using PdfSharp.Pdf;
using PdfSharp.Drawing;

using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        // Returns number of lines for comment and the one used as comment in holes
        System.Tuple<double, string> getNumberOfLinesForComment(Borehole b, printOptions PrintOptions, PdfPage page)
        {
            try
            {
                // First choice
                bool chooseLabel = false;
                string comment = "";
                // Charges, or a label that is enabled and non-empty, select this first form. When
                // it is taken, chooseLabel blocks the second form below.
                if ((PrintOptions.printUseLabel && b.Label != "") || (b.InputedCharge > 0 || (PrintOptions.printUseLabel && b.Label2 != "")))
                {
                    string label = "";

                    if (b.InputedCharge > 0)
                    {
                        for (int i = 0; i < b.InputedChargeList.Count; i++)
                        {
                            if (b.InputedChargeList[i].Explosive != null)
                            {
                                // Explosives are multiplied by kilo2libra when not metric, but
                                // boosters never are. The result is shown with one decimal, so a
                                // metric quantity of 2.5 prints "(2.5) ".
                                label = label + b.InputedChargeList[i].Explosive.ExplosiveName + "(" + string.Format("{0:0.0}",
                                    b.InputedChargeList[i].Quantity * (isMetric ||
                                    b.InputedChargeList[i].Explosive.TypeExplosive == typeOfExplosive.booster ? 1 : kilo2libra)) + ") ";
                            }
                            else
                            {
                                // Accessory quantities are printed as stored, with no unit
                                // conversion.
                                label = label + b.InputedChargeList[i].GalrevelAccessory.Name + "(" +
                                    string.Format("{0:0.0}", b.InputedChargeList[i].Quantity) + ") ";
                            }
                        }
                    }

                    if (PrintOptions.printUseLabel && b.Label != "")
                    {
                        label = label + " / " + b.Label;
                    }

                    if (PrintOptions.printUseLabel && b.Label2 != "")
                    {
                        label = label + " / " + b.Label2;
                    }

                    if (b.Comment != "")
                    {
                        // The two-character text "/n", not a real newline, becomes a space.
                        // Otherwise it would be printed literally.
                        label = label + " -> " + b.Comment.Replace("/n", " ");
                    }

                    comment = label;
                    chooseLabel = true;
                }

                // Second choice
                if (!chooseLabel && b.Comment != "" || (b.InputedCharge > 0 && !chooseLabel))
                {
                    string usedComment = "";

                    if (b.InputedCharge > 0)
                    {
                        for (int i = 0; i < b.InputedChargeList.Count; i++)
                        {
                            if (b.InputedChargeList[i].Explosive != null)
                            {
                                usedComment = usedComment + b.InputedChargeList[i].Explosive.ExplosiveName + "(" + string.Format("{0:0.0}",
                                    b.InputedChargeList[i].Quantity * (isMetric ||
                                    b.InputedChargeList[i].Explosive.TypeExplosive == typeOfExplosive.booster ? 1 : kilo2libra)) + ") ";
                            }
                            else
                            {
                                usedComment = usedComment + b.InputedChargeList[i].GalrevelAccessory.Name + "(" +
                                    string.Format("{0:0.0}", b.InputedChargeList[i].Quantity) + ") ";
                            }
                        }
                    }

                    // " / " is inserted only when charge text already precedes the comment.
                    usedComment = usedComment + (usedComment == "" ? "" : " / ") + b.Comment.Replace("/n", " ");

                    comment = usedComment;
                }

                // Water column
                if (b.WaterColumn > 0.001f)
                {
                    // Water column is added whichever form was chosen. With no other text, the
                    // result begins with " / ".
                    comment = comment + " / Water Column: " + string.Format("{0:0.00}", b.WaterColumn);
                }

                // Nothing to print still counts as one line.
                if (comment == "")
                {
                    return System.Tuple.Create(1d, "");
                }

                // Splitting on single spaces gives empty words where spaces repeat, as after ") "
                // joined to " / ". Empty words measure zero width and add only a space.
                List<string> words = comment.Split(' ').ToList();
                for (int i = 0; i < words.Count; i++)
                {
                    size = gfx.MeasureString(words[i], fontCalibri8Regular);
                    // A single word wider than the column can never fit on a line. In that case a
                    // fixed placeholder replaces the whole text.
                    if (size.Width > page.Width * 0.22)
                    {
                        return System.Tuple.Create(1d, "LARGE TEXT");
                    }
                }

                if (words.Count == 1)
                {
                    return System.Tuple.Create(1d, words[0]);
                }
                else
                {
                    // j starts at 1 and grows by one for each line break inserted.
                    string newCommnet = string.Empty;
                    string toChange = string.Empty;
                    double j = 1;
                    bool isFirsWord = true;
                    for (int i = 0; i < words.Count; i++)
                    {
                        toChange = newCommnet;
                        newCommnet = newCommnet + (isFirsWord ? "" : " ") + words[i];
                        isFirsWord = false;
                        // Only the text after the last '\n' is measured, which is the line
                        // currently being filled.
                        size = gfx.MeasureString(newCommnet.Substring(newCommnet.LastIndexOf('\n') + 1), fontCalibri8Regular);
                        if (size.Width > page.Width * 0.22)
                        {
                            // On overflow the current word is dropped, the line is closed, and i--
                            // retries that word on a new line. This ends because every word alone
                            // was checked to fit. For example, if "a b" fits but "a b c" does not,
                            // the result is "a b\nc" with j = 2.
                            newCommnet = toChange + "\n";
                            isFirsWord = true;
                            j++;
                            i--;
                        }
                    }
                    return System.Tuple.Create(j, newCommnet);
                }
            }
            catch (Exception exc)
            {
                // Any exception while building or measuring, such as a null label or charge entry,
                // gives one empty line.
                return System.Tuple.Create(1d, "");
            }
        }
    }
}
