/*
 * Handles the end of the background blast fetch and routes the server response in one of three
 * ways, depending on the validateBeforeUpdate and checkConsistency flags. In validation mode it
 * parses the JSON holes and matches each non-deleted server hole to a terrain borehole by number.
 * It then checks position, length and connection state and reports the outcome through
 * ReceiveResultFromUpdateForaware. Local holes that the server lacks are uploaded when no other
 * discrepancy exists. Otherwise the raw response goes to the consistency checker or to
 * updateBlast.
 */
using ClosedXML.Excel;
using TellaRio;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Jalberen;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
		private void BackGroundWorkerGetBlast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Validation mode is checked first, so it wins when both flags are set.
			if (validateBeforeUpdate)
			{
				// The literal "error" is treated as a failed request and reported before any JSON
				// parsing.
				if (resultRequest == "error")
				{
					Main.GetInstance().ReceiveResultFromUpdateForaware(false, true, "No results from server");
					return;
				}
				dynamic obj = JsonConvert.DeserializeObject(resultRequest);
				// Any message property in the response is treated as a server-side error.
				if (obj.message != null)
				{
					Main.GetInstance().ReceiveResultFromUpdateForaware(false, true, "Error");
					return;
				}
				if (obj.holes == null)
				{
					Main.GetInstance().ReceiveResultFromUpdateForaware(false, true, "Was not possible to check this blast");
					return;
				}
				List<object> serverHoles = (List<object>)((JArray)obj.holes).ToObject(typeof(List<dynamic>));
				List<dynamic> activeHoles = new List<dynamic>();
				List<dynamic> deletedHoles = new List<dynamic>();
				for (int i = 0; i < serverHoles.Count; i++)
				{
					dynamic serverHole = serverHoles[i];
					if ((string)serverHole.status != "deleted")
					{
						activeHoles.Add(serverHole);
					}
					else
					{
						deletedHoles.Add(serverHole);
					}
				}
				// With no non-deleted holes there is nothing to compare, so the blast is accepted.
				if (activeHoles.Count == 0)
				{
					Main.GetInstance().ReceiveResultFromUpdateForaware(true, false, "");
					return;
				}
				List<dynamic> errors = new List<dynamic>();
				List<Borehole> missingOnServer = new List<Borehole>();
				List<int> allServerNumber = new List<int>();
				for (int j = 0; j < activeHoles.Count; j++)
				{
					dynamic newObj = new ExpandoObject();
					dynamic activeHole = activeHoles[j];
					bool connectable = (bool)activeHole.connectable;
					bool movable = (bool)activeHole.movable;
					bool hasPlanned = activeHole.planned != null;
					// Planned coordinates take precedence over current ones when present.
					dynamic holeData = (hasPlanned ? activeHole.planned : activeHole.current);
					// Server coordinates are shifted by the configured origin to match terrain
					// positions; for example, x 1000.5 with origin 1000 gives 0.5.
					double x = (double)holeData.x - Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
					double y = (double)holeData.y - Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
					double length = (double)holeData.length;
					int holeNumber = (int)holeData.holeNumber;
					// Every active number is recorded, even for holes absent locally, so the later
					// search for local-only holes sees it.
					allServerNumber.Add(holeNumber);
					List<Borehole> boreholesList = Main.GetInstance().getTerrain().BoreholesList;
					if (!boreholesList.Any((Borehole p) => p.Number == holeNumber))
					{
						newObj.number = holeNumber;
						newObj.error = "The hole is present on O-PitOperations but is absent on O-PitSurface";
						newObj.errorType = "onlyInServer";
						errors.Add(newObj);
					}
					else
					{
						// Only holes the server marks as not movable are checked for drift. A
						// 0.002 shift or length change exceeds the 0.001 tolerance and is flagged.
						if (!movable)
						{
							Borehole borehole = boreholesList.First((Borehole p) => p.Number == holeNumber);
							if ((double)Vector2.Distance(new Vector2((float)x, (float)y), new Vector2(borehole.Position.X, borehole.Position.Y)) > 0.001 || Math.Abs(borehole.Length - length) > 0.001)
							{
								newObj.number = holeNumber;
								newObj.error = "The hole has changed position or length after drilling";
								newObj.errorType = "position";
								newObj.x = x;
								newObj.y = y;
								errors.Add(newObj);
							}
						}
						// A non-connectable hole with a DetonatingTime of 0 or more counts as
						// connected. If a position error was already built for this hole, its
						// message is extended instead of adding a second entry.
						if (!connectable && boreholesList.First((Borehole p) => p.Number == holeNumber).DetonatingTime >= 0.0)
						{
							if (JalberenCheckBlastConsistency.IsPropertyExist(newObj, "number"))
							{
								newObj.error = "The hole should not be connected\nThe hole has changed position after drilling";
							}
							else
							{
								newObj.number = holeNumber;
								newObj.error = "The hole should not be connected";
								newObj.errorType = "connection";
								errors.Add(newObj);
							}
						}
					}
				}
				missingOnServer = Main.GetInstance().getTerrain().BoreholesList.Where((Borehole x) => !allServerNumber.Any((int p) => p == x.Number)).ToList();
				// Holes found only on the server are dropped here, so they never cause a failed
				// validation.
				errors = errors.Where((dynamic x) => (string)x.errorType != "onlyInServer").ToList();
				if (missingOnServer.Count == 0 && errors.Count == 0)
				{
					Main.GetInstance().ReceiveResultFromUpdateForaware(true, false, "");
				}
				else if (missingOnServer.Count > 0 && errors.Count == 0)
				{
					// When the only difference is holes missing from the server, they are
					// converted, uploaded and the blast is reported valid.
					string message = JsonConvert.SerializeObject(missingOnServer.Select((Borehole x) => GetHoleJalberenFormatToInsert(x)).ToList());
					AddHoleToServer(message);
					Main.GetInstance().ReceiveResultFromUpdateForaware(true, false, "");
				}
				else
				{
					// Local-only holes join the other errors, and the combined list is then sorted
					// by hole number.
					for (int k = 0; k < missingOnServer.Count; k++)
					{
						dynamic newObj2 = new ExpandoObject();
						newObj2.number = missingOnServer[k].Number;
						newObj2.error = "The hole is present on O-PitSurface but is absent on O-PitOperations";
						newObj2.errorType = "onlyInSoftware";
						errors.Add(newObj2);
					}
					errors = (from x in errors
							 orderby (int)x.number
							 select x).ToList();
					List<auxClassJalberenCheckBlast> result = errors.Select((dynamic x) => new auxClassJalberenCheckBlast
					{
						error = (string)x.error,
						number = (int)x.number
					}).ToList();
					// Mismatches are reported with the second flag false, unlike the early returns
					// above.
					Main.GetInstance().ReceiveResultFromUpdateForaware(false, false, "");
				}
			}
			else if (checkConsistency)
			{
				// Outside validation, the raw response goes to the consistency checker.
				JalberenCheckBlastConsistency.GetInstance().ReceiveData(resultRequest, false);
			}
			else
			{
				// Otherwise the response is applied as a blast update.
				updateBlast(resultRequest);
			}
		}
	}
}
