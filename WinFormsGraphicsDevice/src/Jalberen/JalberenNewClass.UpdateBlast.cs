/*
 * Reconciles the boreholes in the local terrain with a blast's hole list received as JSON, then
 * pushes inserts, updates and deletions to the server and reports one result message through Main.
 * Remote holes are matched to local boreholes by holeId against GlobalId to decide what to insert,
 * update or delete. Update candidates are then paired by hole number with the remote planned or
 * current values and dropped when nothing differs. When anything was sent, the blast data is
 * requested again, and every failure path reports a message instead of throwing.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        #region Methods
        /// <summary>
        /// Method that check the need to add or update data
        /// </summary>
        /// <param name="data"></param>
        public void updateBlast(string data)
        {
            // Any exception, including a failed cast on a missing JSON field, is turned into a
            // result message by the catch block below.
            try
            {
                // The literal "error" marks a failed request, so it gets the generic failure
                // message instead of being parsed.
                if (data != "error")
                {
                    dynamic jalberenData = JsonConvert.DeserializeObject(data);


                    // A non-null message field is treated as a server-side error and passed to the
                    // user verbatim.
                    if (jalberenData.message == null)
                    {
                        if (jalberenData.holes == null)
                        {
                            Main.GetInstance().ReceiveJalberenUpdateResult("Was not possible to check this blast.");
                        }
                        else
                        {
                            // Holes whose status is "deleted" are excluded from every later list,
                            // so they are never re-deleted, matched or counted.
                            List<dynamic> jalberenListPattern = ((JArray)jalberenData.holes).ToObject<List<dynamic>>().Where(x => (string)x.status != "deleted").ToList();
                            List<Borehole> holesToInsert = new List<Borehole>();
                            List<Borehole> holesToUpdate = new List<Borehole>();
                            List<string> allHoleGlobalsIds = new List<string>();
                            List<dynamic> auditObject = new List<dynamic>();
                            List<dynamic> holesToBeDeletedOnBlastGeo = new List<dynamic>();
                            // Remote holes whose holeId matches no local GlobalId are deletion
                            // candidates; a null holeId is compared as "", so it only matches a
                            // local borehole whose GlobalId is also "".
                            holesToBeDeletedOnBlastGeo = jalberenListPattern.Where(x => !Main.GetInstance().getTerrain().BoreholesList.Any(p => p.GlobalId == (string)(x.holeId ?? ""))).ToList();////GLOBALID - holeId
                            holesToBeDeletedOnBlastGeo = holesToBeDeletedOnBlastGeo.Distinct().ToList();
                            // Only holes flagged movable are deleted; a remote-only hole with
                            // movable false stays on the server untouched.
                            holesToBeDeletedOnBlastGeo = holesToBeDeletedOnBlastGeo.Where(x => (bool)x.movable).ToList();
                            jalberenListPattern.ForEach(x =>
                            {
                                // Planned values take precedence over current ones; the current
                                // values are used only when planned is absent.
                                var pattern = x.planned != null ? x.planned : x.current;
                                var holeNumber = pattern.holeNumber;
                                var holeId = x.holeId;
                                // Holes without a holeId are left out of auditObject and
                                // allHoleGlobalsIds, so they can neither block an insert nor
                                // justify an update.
                                if (holeId != null)
                                {
                                    allHoleGlobalsIds.Add((string)x.holeId);
                                    dynamic dados = new ExpandoObject();
                                    dados.number = holeNumber;
                                    dados.x = pattern.x;
                                    dados.y = pattern.y;
                                    dados.detonatingTimingTop = pattern.detonatingTimingTop;
                                    dados.detonatingTimingBottom = pattern.detonatingTimingBottom;
                                    dados.length = pattern.length;
                                    dados.chargedMeters = pattern.chargedMeters;
                                    dados.emulsionKg = pattern.emulsionKg;
                                    dados.cartridgeKg = pattern.cartridgeKg;
                                    auditObject.Add(dados);
                                }
                            });
                            // A local borehole whose GlobalId is not among the remote ids is new
                            // to the server and must be inserted.
                            holesToInsert = Main.GetInstance().getTerrain().BoreholesList.Where(x => !allHoleGlobalsIds.Any(p => p == x.GlobalId)).ToList();
                            // Boreholes known remotely start as update candidates; the loop below
                            // removes those whose values already match.
                            holesToUpdate = Main.GetInstance().getTerrain().BoreholesList.Where(x => allHoleGlobalsIds.Any(p => p == x.GlobalId)).ToList();
                            List<int> holesToRemove = new List<int>();
                            for (int i = 0; i < holesToUpdate.Count; i++)
                            {
                                // The pairing is by hole number, not by id; a candidate with no
                                // remote entry of the same number stays in the update list.
                                dynamic auxHole = auditObject.FirstOrDefault(x => (int)x.number == holesToUpdate[i].Number);
                                if (auxHole != null)
                                {
                                    double? mTop = null;
                                    double? mBottom = null;
                                    // Local timing is mapped to the remote top and bottom fields.
                                    // Without decks, DetonatingTime is the bottom time; with
                                    // decks, it is the top time and the last deck's time is the
                                    // bottom. Negative times stay null, so a local time of -1
                                    // matches a remote null.
                                    if (holesToUpdate[i].Deck == null)
                                    {
                                        if (holesToUpdate[i].DetonatingTime >= 0)
                                            mBottom = holesToUpdate[i].DetonatingTime;
                                    }
                                    else if (holesToUpdate[i].Deck.Count == 0)
                                    {
                                        if (holesToUpdate[i].DetonatingTime >= 0)
                                            mBottom = holesToUpdate[i].DetonatingTime;
                                    }
                                    else
                                    {
                                        if (holesToUpdate[i].DetonatingTime >= 0)
                                            mTop = holesToUpdate[i].DetonatingTime;
                                        if (holesToUpdate[i].Deck.Last().detonatingTime >= 0)
                                            mBottom = holesToUpdate[i].Deck.Last().detonatingTime;
                                    }

                                    // Coordinates, length and charges are compared with a 0.001
                                    // tolerance, while the timings below must match exactly, null
                                    // included.
                                    if (Math.Abs((double)auxHole.x - holesToUpdate[i].Position.X) < 0.001)
                                    {
                                        if (Math.Abs((double)auxHole.y - holesToUpdate[i].Position.Y) < 0.001)
                                        {
                                            if ((double?)auxHole.detonatingTimingTop == mTop)
                                            {
                                                if ((double?)auxHole.detonatingTimingBottom == mBottom)
                                                {
                                                    // A missing remote value counts as 0, so a remote
                                                    // null length matches a local length of 0.
                                                    if (Math.Abs(((double?)auxHole.length ?? 0) - holesToUpdate[i].Length) < 0.001)
                                                    {
                                                        // Local charge values are rounded before comparing.
                                                        // ChargeColumn uses 3 decimals, so 4.12345 becomes
                                                        // 4.123 and equals a remote 4.123. Bulk and
                                                        // cartridge masses use 2 decimals.
                                                        if (Math.Abs(((double?)auxHole.chargedMeters ?? 0) - Math.Round(holesToUpdate[i].ChargeColumn, 3)) < 0.001)
                                                        {
                                                            if (Math.Abs(((double?)auxHole.emulsionKg ?? 0) - Math.Round(holesToUpdate[i].getChargeBulk, 2)) < 0.001)
                                                            {
                                                                if (Math.Abs(((double?)auxHole.cartridgeKg ?? 0) - Math.Round(holesToUpdate[i].getChargeCartridge, 2)) < 0.001)
                                                                {
                                                                    // Indices are collected here rather than removed
                                                                    // inside the loop, because removing would shift the
                                                                    // positions the loop still reads.
                                                                    holesToRemove.Add(i);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Removing from the highest index down keeps the earlier stored
                            // indices valid; with [1, 3], removing 3 first leaves index 1
                            // unchanged.
                            for (int i = holesToRemove.Count - 1; i >= 0; i--)
                                holesToUpdate.RemoveAt(holesToRemove[i]);
                            // Each set is sent only when it is non-empty, and inserts, updates and
                            // deletions go out in that order.
                            if (holesToInsert.Count > 0)
                            {
                                string jsonHoleToBeInsertedOnForaware = JsonConvert.SerializeObject(holesToInsert.Select(x => GetHoleJalberenFormatToInsert(x)).ToList());
                                AddHoleToServer(jsonHoleToBeInsertedOnForaware);
                            }
                            if (holesToUpdate.Count > 0)
                            {
                                string jsonHoleToBeUpdatedOnForaware = JsonConvert.SerializeObject(holesToUpdate.Select(x => GetHoleJalberenFormatToUpdate(x)).ToList());
                                UpdateHoleToServer(jsonHoleToBeUpdatedOnForaware);
                            }
                            if (holesToBeDeletedOnBlastGeo.Count > 0)
                            {
                                List<dynamic> jsonHoleToBeDeletedOnForaware = new List<dynamic>();
                                holesToBeDeletedOnBlastGeo.ForEach(x =>
                                {
                                    dynamic dados = new ExpandoObject();
                                    // The delete payload carries only each hole's holeId.
                                    dados.holeId = (string)x.holeId;
                                    jsonHoleToBeDeletedOnForaware.Add(dados);
                                });
                                string jsonHoleToBeDeletedOnForawareString = JsonConvert.SerializeObject(jsonHoleToBeDeletedOnForaware);
                                DeleteHoleOnServer(jsonHoleToBeDeletedOnForawareString);
                            }
                            // The blast is fetched again only after a change was sent, so local
                            // data reflects the server's new state.
                            if (holesToInsert.Count > 0 || holesToUpdate.Count > 0 || holesToBeDeletedOnBlastGeo.Count > 0)
                            {
                                Main.GetInstance().ReceiveJalberenUpdateResult("Data updated successfully");
                                Main.GetInstance().WebServices.GetProjectAndBlastDatafromJalberenId(Main.GetInstance().getConfiguration().JalberenBlastId);
                            }
                            else
                            {
                                // Every hole matched within tolerance and nothing was new or
                                // removable, so no request was made.
                                Main.GetInstance().ReceiveJalberenUpdateResult("Wasn't necessary to update data");
                            }
                        }
                    }
                    else
                    {
                        Main.GetInstance().ReceiveJalberenUpdateResult((string)jalberenData.message);
                    }
                }
                else
                {
                    Main.GetInstance().ReceiveJalberenUpdateResult("Was not possible to check this blast.");
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the result message, so the caller always receives a
                // message and never an exception.
                Main.GetInstance().ReceiveJalberenUpdateResult(ex.Message);
            }
        }
        #endregion
    }
}
