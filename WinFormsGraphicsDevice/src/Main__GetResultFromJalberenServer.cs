/*
 * Reports the outcome of a server result to the user: it stops two progress indicators, then reads
 * the result dynamically. On success it gathers each hole's planned number and charged emulsion
 * kilograms. It opens an update dialog when any of those numbers matches a borehole of the current
 * terrain, and warns otherwise. On failure it shows the server's message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// The argument is read dynamically, so it must expose a boolean `result`, plus
        /// `data.holes` on success or `message` on failure.
        /// </summary>
        public void GetResultFromJalberenServer(object result)
        {
            try
            {
                circularProgressUserBlast(false);
                circularProgressUserProject(false);

                // A missing or non-boolean `result` throws here, and the empty catch ends the
                // method with no message.
                if ((bool)((dynamic)result).result)
                {
                    var holes = ((dynamic)result).data.holes;
                    var holesJalberen = new List<dynamic>();
                    var isOk = false;
                    if (holes != null)
                    {
                        for (int i = 0; i < holes.Count; i++)
                        {
                            dynamic jalberen = new System.Dynamic.ExpandoObject();
                            // Holes lacking either part, or lacking a number or kilograms, are
                            // skipped silently. `isOk` becomes true only once a hole has been
                            // added.
                            if (holes[i].charged != null && holes[i].planned != null)
                            {
                                var charged = holes[i].charged;
                                var planned = holes[i].planned;
                                if (planned.holeNumber != null && charged.emulsionKg != null)
                                {
                                    jalberen.holeNumber = (int)planned.holeNumber;
                                    jalberen.emulsionKg = (double)charged.emulsionKg;
                                    holesJalberen.Add(jalberen);
                                    isOk = true;
                                }
                            }
                        }
                    }//end if
                    if (!isOk)
                    {
                        MessageBox.Show(new Form() { TopMost = true }, "No real emulsion Kg information was found.", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // One matching number is enough to open the dialog, and it receives the whole
                    // list, unmatched holes included.
                    if (holesJalberen.Any(x => getTerrain().BoreholesList.Any(p => p.Number == x.holeNumber)))
                    {
                        new Controles.WebControls.UpdateHolesFromJalberen(holesJalberen, this) { TopMost = true }.ShowDialog(this);
                    }
                    else
                    {
                        var count = 0;
                        var keepGoing = true;
                        var numbers = "";
                        // Lists at most five numbers. For example, seven holes numbered 1 to 7
                        // give "1, 2, 3, 4, 5", with ",..." appended below.
                        while (keepGoing && count < holesJalberen.Count)
                        {
                            if (count > 0)
                            {
                                numbers += ", ";
                            }
                            numbers += ((int)holesJalberen[count].holeNumber).ToString();
                            count++;
                            if (count == 5)
                            {
                                keepGoing = false;
                            }
                        }
                        MessageBox.Show(new Form() { TopMost = true }, "Your borehole's number doesn't match with the Jalberen borehole's numbers.\nJalberen holes: " +
                        numbers + (holesJalberen.Count > 5 ? ",..." : ""), "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    var form = new Form() { TopMost = true };
                    MessageBox.Show(form, (string)((dynamic)result).message, "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch { }

        }
    }
}
