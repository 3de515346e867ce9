/*
 * Button handlers on the main ribbon form that export the terrain's boreholes: IREDES XML, JSON,
 * DXF, the blast center as plain text (raw or in another coordinate system), and CSV through a
 * field selection dialog; one more reopens the borehole editor for all holes. Most handlers check
 * getTerrain().BoreholesList first and show a SaveFileDialog only once the checks pass. Positions
 * are stored relative to Configuration.getInitialCoordinates(), and every export adds that offset
 * back per axis. Most handlers sit inside a catch-all, so an exception ends the handler with no
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.SaveFiles.Export;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.ImportAndExport;

namespace WinFormsGraphicsDevice
{
	public partial class Main : RibbonForm
	{

		/// <summary>
		/// Refuses when there are no holes or only Ghost holes, then passes the chosen path to
		/// FileOperations.exportIredes and shows the text it returns as a toast.
		/// </summary>
		private void buttonItemExportBoreholeToIredes_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "xml file|*.xml";

				if (getTerrain().BoreholesList.Count == 0)
				{
					ToastNotification.Show(this, "You don't have holes...");
					return;
				}

				// One hole that is not Ghost is enough to continue; a list made only of Ghost
				// holes counts as nothing to export.
				if (getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Count() == 0)
				{
					ToastNotification.Show(this, "You only have ghost holes...");
					return;
				}

				// The dialog is created before the checks but is shown only after both pass.
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string message = FileOperations.exportIredes(this, saveFileDialog1.FileName);
					ToastNotification.Show(this, message);
				}
			}
			catch { }

		}

		/// <summary>
		/// Runs the same checks as the IREDES export but has no catch block, so an exception from
		/// ExportJson reaches the caller.
		/// </summary>
		private void buttonItemExportBoreholeJsonFormat_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.Filter = "json file|*.json";

			if (getTerrain().BoreholesList.Count == 0)
			{
				ToastNotification.Show(this, "You don't have holes...");
				return;
			}

			if (getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Count() == 0)
			{
				ToastNotification.Show(this, "You only have ghost holes...");
				return;
			}

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string message = "";
				// ExportJson fills the toast text through the out parameter.
				FileOperations.ExportJson(this, saveFileDialog1.FileName, out message);

				ToastNotification.Show(this, message);
			}
		}

		private void buttonItemExportToDXF_Click(object sender, EventArgs e)
		{
			try
			{
				// Choosing the elements and writing the DXF both happen inside this dialog, shown
				// modally with this form as owner.
				ChooseElementsExportDXF chooseObjectsExportDXF = new ChooseElementsExportDXF(this);
				chooseObjectsExportDXF.ShowDialog(this);
			}
            catch { }
		}

		private void buttonItemExportJalberen_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Takes the center of all collar positions, Ghost holes included, moves it back to
		/// absolute coordinates and passes it as a single point to the TransformCoordinates dialog,
		/// then writes the converted point as three tab-separated lines.
		/// </summary>
		private void buttonItemExportCenterChangeSystemCoordinates_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "txt file|*.txt";

				if (getTerrain().BoreholesList.Count == 0)
				{
					ToastNotification.Show(this, "You don't have holes...");
					return;
				}

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Vector3 terrainCenter = Mathes.getCenterOfPoints(getTerrain().BoreholesList.Select(x => x.Position).ToList());
					List<List<double>> pointst = new List<List<double>>();
					// Example: a center of (10, 20, 5) with initial coordinates (500000, 7000000,
					// 100) gives the point (500010, 7000020, 105).
					pointst.Add(new List<double>() { terrainCenter.X + Configuration.getInitialCoordinates()[0], terrainCenter.Y + Configuration.getInitialCoordinates()[1], terrainCenter.Z + Configuration.getInitialCoordinates()[2] });

					TransformCoordinates = new TransformCoordinates(this, pointst);
					TransformCoordinates.TopMost = true;
					TransformCoordinates.ShowDialog(this);

					// The converted points are read from this member only after the modal dialog
					// has closed.
					pointst = PointsChangeCoordinatesSystem;
					if (pointst.Count == 0)
					{
						MessageBox.Show("Was not possible change the system.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// Only the first coordinate of the first point is tested for NaN or infinity
					// before writing.
					if (double.IsNaN(pointst.First().First()) || double.IsInfinity(pointst.First().First()) == true)
					{
						MessageBox.Show("Was not possible change the system.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					// The writer opens in append mode, so exporting twice to the same file adds a
					// second X/Y/Z block instead of replacing the first; values use the current
					// culture's decimal separator.
					using (StreamWriter w = new StreamWriter(saveFileDialog1.FileName, true))
					{
						w.WriteLine("X:" + '\t' + string.Format("{0:0.000}", pointst.First()[0]));
						w.WriteLine("Y:" + '\t' + string.Format("{0:0.000}", pointst.First()[1]));
						w.WriteLine("Z:" + '\t' + string.Format("{0:0.000}", pointst.First()[2]));
						w.Close();
					}

					ToastNotification.Show(this, "Exported...");
				}
			}
			catch { }
		}

		/// <summary>
		/// Writes the same collar center as the handler above, moved back to absolute coordinates,
		/// with no change of coordinate system.
		/// </summary>
		private void buttonItemExportCenterOfBlast_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();
				saveFileDialog1.Filter = "txt file|*.txt";

				if (getTerrain().BoreholesList.Count == 0)
				{
					ToastNotification.Show(this, "You don't have holes...");
					return;
				}

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Vector3 center = Mathes.getCenterOfPoints(getTerrain().BoreholesList.Select(x => x.Position).ToList());

					using (StreamWriter w = new StreamWriter(saveFileDialog1.FileName, true))
					{
						w.WriteLine("X:" + '\t' + string.Format("{0:0.000}", center.X + Configuration.getInitialCoordinates()[0]));
						w.WriteLine("Y:" + '\t' + string.Format("{0:0.000}", center.Y + Configuration.getInitialCoordinates()[1]));
						w.WriteLine("Z:" + '\t' + string.Format("{0:0.000}", center.Z + Configuration.getInitialCoordinates()[2]));
						w.Close();
					}

					ToastNotification.Show(this, "Exported...");
				}
			}
			catch { }
		}

		/// <summary>
		/// Picks the holes (selected ones, those inside the arrow polygon, or all), builds one
		/// csvFileBoreholes row of preformatted strings per hole, and hands the rows, the column
		/// count and the toe positions to selectFieldsExportBorehole, which shows them.
		/// </summary>
		private void buttonItemExportBoreholeToCsv_Click(object sender, EventArgs e)
		{
			try
			{
				if (getTerrain().BoreholesList.Count == 0)
				{
					ToastNotification.Show(this, "You don't have holes...");
					return;
				}

				List<csvFileBoreholes> data = new List<csvFileBoreholes>();
				// Sorting by Number makes the rows come out in hole number order.
				List<Borehole> systemHoles = getTerrain().BoreholesList.OrderBy(x => x.Number).ToList();
				// A selection takes priority, and the polygon question is asked only when no hole
				// is selected; answering No keeps every hole.
				if (systemHoles.Any(x => x.Selected) == true)
				{
					DialogResult messageResult = MessageBox.Show("Do you want to use the selected holes?" + '\n' + "If not all holes will be used.", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (messageResult == DialogResult.Cancel)
					{
						return;
					}
					else if (messageResult == DialogResult.Yes)
					{
						systemHoles = systemHoles.Where(x => x.Selected).ToList();
					}
				}
				else if (getTerrain().ArrowList.Count > 2 && systemHoles.Any(x => Mathes.VerifyIfPointIsInsidePolygon(getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
				{
					// Asked only when there are more than two arrows, so they can form a polygon,
					// and at least one collar lies inside it.
					DialogResult messageResult = MessageBox.Show("Do you want to use the selected holes?" + '\n' + "If not all holes will be used.", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (messageResult == DialogResult.Cancel)
					{
						return;
					}
					else if (messageResult == DialogResult.Yes)
					{
						systemHoles = systemHoles.Where(x => Mathes.VerifyIfPointIsInsidePolygon(getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
					}
				}
				if (systemHoles.Count == 0)
				{
					ToastNotification.Show(this, "You don't have holes...");
					return;
				}

				// columns is one more than the largest deck count among the chosen holes; for
				// example, a largest count of 2 gives 3 columns.
				int deckMax = systemHoles.Select(x => x.Deck.Count()).Max();
				int columns = 1;
				columns = columns + deckMax;
				bool showInFeet = false;
				if (getConfiguration().ShowCoordinatesInFeet == true)
				{
					DialogResult dialog = MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dialog == DialogResult.Cancel)
					{
						return;
					}
					if (dialog == DialogResult.Yes)
					{
						showInFeet = true;
					}
				}
				// 3.28084 feet per meter applies only to collar and toe coordinates; the other
				// lengths are converted by meter2feet when IsMetric is false, whatever is answered
				// here.
				float feetFactor = showInFeet == true ? 3.28084f : 1;
				for (int i = 0; i < systemHoles.Count; i++)
				{
					int count = 0;
					Borehole b = systemHoles[i];
					List<ChargeRule.explosiveAndQuantity> charge = systemHoles[i].ExplosivesAndQuantitiesPerDeck;

					// With charges present, the string is a comma list of the summed explosive per
					// distinct deck position, in ascending order; for example, decks 0 and 1 with
					// 25.0 and 12.5 give "25.0,12.5". It is converted with kiloToLibra when not
					// metric.
					string ChargeString = "-";
					bool hasCharge = true;
					if (charge.Count > 0)
					{
						hasCharge = false;
						ChargeString = "";
						List<int> decks = charge.Select(x => x.deckPosition).Distinct().OrderBy(x => x).ToList();
						for (int h = 0; h < decks.Count; h++)
						{
							if (h > 0)
							{
								ChargeString = ChargeString + ",";
							}
							ChargeString = ChargeString + string.Format("{0:0.0}", charge.Where(x => x.deckPosition == decks[h]).Sum(x => x.totalExplosive) * (getConfiguration().IsMetric == true ? 1 : kiloToLibra)).Replace(",", ".");
							count++;
						}
					}

					// Appends deckMax − count + 1 commas; for example, deckMax 2 and one deck
					// written gives "25.0,,".
					if (count < deckMax)
					{
						int diff = deckMax - count;
						hasCharge = false;
						for (int g = 0; g < diff + 1; g++)
						{
							ChargeString = ChargeString + ",";
						}
					}
					// hasCharge is still true only when the hole has no per-deck charges and
					// deckMax is 0, so the hole's single charge value is written instead.
					if (hasCharge == true)
					{
						ChargeString = string.Format("{0:0.0}", b.getChargeWithoutInputedCharge);
					}

					// The collar time comes first, then one field per deck in Deck order; a time
					// is left blank when its IsValidDetonatorAndCharge flag is false or the deck
					// index reaches DecksAux.Count. With two decks this gives "t0,d0,d1".
					string DetString = "-";
					count = 0;
					if (b.InholeDetonator != null)
					{
						DetString = b.IsValidDetonatorAndCharge[0] == true ? string.Format("{0:0}", b.DetonatingTime) : "";
						count++;
						for (int g = 0; g < b.Deck.Count; g++)
						{
							if (g == 0)
							{
								DetString = DetString + ",";
							}

							int index = b.Deck.Count - 1 - g;
							if (g < b.DecksAux.Count && index >= 0)
							{
								DetString = DetString + (b.IsValidDetonatorAndCharge[g + 1] == true ? string.Format("{0:0}", b.Deck[g].detonatingTime) : "");
							}
							if (g != b.Deck.Count - 1)
							{
								DetString = DetString + ",";
							}

							count++;
						}
					}

					// Pads the detonator fields to the shared width in the same way as the charge
					// string.
					if (count < deckMax)
					{
						int diff = deckMax - count;
						for (int g = 0; g < diff + 1; g++)
						{
							DetString = DetString + ",";
						}
					}

					// Appends empty fields until there are at least columns values; a longer
					// string is left as it is. For example, "25.0" with 3 columns becomes
					// "25.0,,".
					List<string> aux = ChargeString.Split(',').ToList();
					while (aux.Count < columns)
					{
						aux.Add("");
						ChargeString = ChargeString + ",";
					}

					aux = DetString.Split(',').ToList();
					while (aux.Count < columns)
					{
						aux.Add("");
						DetString = DetString + ",";
					}

					// Takes the first connection in EditPath that has this hole at either end; its
					// PathLabel goes into the row, or an empty string if none matches.
					connectionPath path = EditPath.Connections.Find(connections => connections.b1.GlobalId == systemHoles[i].GlobalId || connections.b2.GlobalId == systemHoles[i].GlobalId);

					// Decimal commas become points and commas in comments become underscores, so
					// no value adds a CSV column. Diameter is multiplied by 39.37 when not metric,
					// and a row number of zero or below is written as "0".
					data.Add(new csvFileBoreholes()
					{
						Number = string.Format("{0:0}", systemHoles[i].Number),
						PathLetter = path != null ? path.PathLabel : "",
						Label = systemHoles[i].Label.Replace(",", "."),
						X = string.Format("{0:0.000}", ((systemHoles[i].Position.X + Configuration.getInitialCoordinates()[0]) * feetFactor)).Replace(",", "."),
						Y = string.Format("{0:0.000}", ((systemHoles[i].Position.Y + Configuration.getInitialCoordinates()[1]) * feetFactor)).Replace(",", "."),
						Z = string.Format("{0:0.000}", ((systemHoles[i].Position.Z + Configuration.getInitialCoordinates()[2]) * feetFactor)).Replace(",", "."),
						X_Toe = string.Format("{0:0.000}", ((systemHoles[i].getToePosition().X + Configuration.getInitialCoordinates()[0]) * feetFactor)).Replace(",", "."),
						Y_Toe = string.Format("{0:0.000}", ((systemHoles[i].getToePosition().Y + Configuration.getInitialCoordinates()[1]) * feetFactor)).Replace(",", "."),
						Z_Toe = string.Format("{0:0.000}", ((systemHoles[i].getToePosition().Z + Configuration.getInitialCoordinates()[2]) * feetFactor)).Replace(",", "."),
						Angle = string.Format("{0:0.0}", systemHoles[i].Angle).Replace(",", "."),
						Azimuth = string.Format("{0:0.0}", systemHoles[i].Azimuth).Replace(",", "."),
						Burden = string.Format("{0:0.000}", systemHoles[i].Burden * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						Diameter = string.Format("{0:0.000}", systemHoles[i].Diameter * (getConfiguration().IsMetric == true ? 1 : 39.37)).Replace(",", "."),
						Length = string.Format("{0:0.000}", systemHoles[i].Length * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						Spacing = string.Format("{0:0.000}", systemHoles[i].Spacing * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						Stemming = string.Format("{0:0.000}", systemHoles[i].Stemming * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						Subdrilling = string.Format("{0:0.000}", systemHoles[i].Subdrilling * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						WaterLevel = string.Format("{0:0.000}", systemHoles[i].WaterColumn * (getConfiguration().IsMetric == true ? 1 : meter2feet)).Replace(",", "."),
						DetonatingTime = DetString,
						GlobalId = systemHoles[i].GlobalId,
						Comment = systemHoles[i].Comment.Replace(",", "_"),
						DesignCharge = ChargeString,
						InputedCharge = string.Format("{0:0.000}", systemHoles[i].InputedCharge * (getConfiguration().IsMetric == true ? 1 : kiloToLibra)).Replace(",", "."),
						Row_Number = systemHoles[i].LineNumber <= 0 ? "0" : systemHoles[i].LineNumber.ToString(),
						Detonators = systemHoles[i].getDetonatorsText(),
						Boosters = systemHoles[i].getBoosterText()
					});
				}

				// The toe list uses getToeRealPosition, not the getToePosition used in the rows,
				// with the same offset and feet factor, and lines up with the rows by index.
				selectFieldsExportBorehole gfx = new selectFieldsExportBorehole(this, data, columns, systemHoles.Select(x => new List<double>() { ((x.getToeRealPosition().X + Configuration.getInitialCoordinates()[0]) * feetFactor), ((x.getToeRealPosition().Y + Configuration.getInitialCoordinates()[1]) * feetFactor), ((x.getToeRealPosition().Z + Configuration.getInitialCoordinates()[2]) * feetFactor) }).ToList());
				gfx.ShowDialog();
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Closes the first open form named "BoreholeInfo", then, if there are holes, opens a new
		/// non-modal topmost editor over the full list, read through Terrain rather than
		/// getTerrain().
		/// </summary>
		private void buttonItemEditAllHoles_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				if (Application.OpenForms[i].Name == "BoreholeInfo")
				{
					((BoreholeInfo)Application.OpenForms[i]).Close();
					break;
				}
			}

			if (Terrain.BoreholesList.Count > 0)
			{
				BoreholeInfo boreholeInfo = new BoreholeInfo(this, Terrain.BoreholesList);
				boreholeInfo.TopMost = true;
				// Setting Name is what lets the loop above find and close this window the next
				// time the button is pressed.
				boreholeInfo.Name = "BoreholeInfo";
				boreholeInfo.Show();
			}
		}
	}
}
