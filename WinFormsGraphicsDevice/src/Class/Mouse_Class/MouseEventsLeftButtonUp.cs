/*
 * Carries out the actions that follow a left-button release over the 3D terrain view. These
 * actions place arrows, geometric points, zone points and boreholes; delete, select or flag
 * boreholes; move boreholes or their toes; and connect boreholes along a drawn line. The static
 * placement methods check a candidate position against the collections of the terrain reached
 * through XNAControl.getMain(). If a check fails they return early, sometimes after a toast.
 * Moving boreholes and moving toes store the control, terrain hit, click point and Ctrl state in
 * fields, start a BackgroundWorker whose DoWork reads those fields, and let the completion handler
 * restore flags and recompute derived values. Long operations drive the main window's progress bar
 * and reset it to 0 when they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using TerrainClass = WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
	/// <summary>
	/// Hosts the static placement helpers and, per instance, the state shared between a move
	/// request and its BackgroundWorker handlers.
	/// </summary>
	public class MouseEventsLeftButtonUp
	{
		/// <summary>
		/// Adds an arrow only while PaintDash is on. A click is refused when an existing arrow
		/// projects to within 0.3 × factor screen units of it, where factor comes from
		/// getFactorBasedOnCam at the arrow; for example, a factor of 20 gives a 6-unit radius. A
		/// successful add also deselects every borehole.
		/// </summary>
		public static void addArrows(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, Point e)
		{
			if (XNAControl.getMain().getTerrain().PaintDash)
			{
				var ifSomeElementOver = true;
				for (var i = 0; i < XNAControl.getMain().getTerrain().ArrowList.Count; i++)
				{
					var a = XNAControl.getMain().getTerrain().ArrowList[i].sphere.Position;
					// The factor is taken from the real-world position, so it has to be read
					// before a is replaced by its screen projection.
					var factor = XNAControl.getFactorBasedOnCam(a);
					a = XNAControl.getProjectedPointFromRealToScreen(a);
					if (Vector2.Distance(new Vector2(a.X, a.Y), new Vector2(e.X, e.Y)) < 0.3f * factor)
					{
						ifSomeElementOver = false;

						break;
					}
				}

				if (ifSomeElementOver)
				{
					XNAControl.getMain().getTerrain().ArrowList.Add(new arrow(pos, XNAControl.getMain(), Color.Blue));
					for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
					{
						XNAControl.getMain().getTerrain().BoreholesList[i].Selected = false;
					}
				}
			}
		}

		/// <summary>
		/// Overload for a world-space click: both the click and each arrow are projected to screen,
		/// and a fixed 5-unit radius decides overlap (a distance of exactly 5 still blocks). Unlike
		/// the Point overload, this one leaves borehole selection unchanged.
		/// </summary>
		public static void addArrows(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, Vector3 e)
		{
			if (XNAControl.getMain().getTerrain().PaintDash)
			{
				var ifSomeElementOver = true;
				for (var i = 0; i < XNAControl.getMain().getTerrain().ArrowList.Count; i++)
				{
					var a = XNAControl.getProjectedPointFromRealToScreen(e);
					var negocio = new Vector2(a.X, a.Y);
					var b = XNAControl.getProjectedPointFromRealToScreen(XNAControl.getMain().getTerrain().ArrowList[i]
						.sphere.Position);
					var negocio2 = new Vector2(b.X, b.Y);
					if (Vector2.Distance(negocio, negocio2) <= 5.0f)
					{
						ifSomeElementOver = false;

						break;
					}
				}

				if (ifSomeElementOver)
				{
					XNAControl.getMain().getTerrain().ArrowList.Add(new arrow(pos, XNAControl.getMain(), Color.Blue));
				}
			}
		}

		/// <summary>
		/// Refuses a point whose 3D distance to any existing geometric point is below 0.6 and shows
		/// a toast. For example, an existing point at (0,0,0) blocks a new one at (0.5,0,0) but not
		/// one at (0.7,0,0). The undo snapshot is taken only after the check passes and only when
		/// updateRedoUndo is true.
		/// </summary>
		public static void AddPoint(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, bool updateRedoUndo = true)
		{
			for (var i = 0; i < XNAControl.getMain().getTerrain().GeometricalPoints.Count; i++)
			{
				if (Vector3.Distance(XNAControl.getMain().getTerrain().GeometricalPoints[i].sphere.Position,
					    pos.position) < 0.6)
				{
					ToastNotification.Show(XNAControl.getMain(), "You have a point too close to this one...", null,
						3000, eToastGlowColor.Red);

					return;
				}
			}

			if (updateRedoUndo)
			{
				XNAControl.getMain().UndoRedoClass.save();
			}

			// New points get radius 0.3 and the RGB colour (178, 58, 0), the same as in the other
			// two point helpers.
			XNAControl.getMain().getTerrain().GeometricalPoints.Add(new DrawPoint(pos.position,

				0.3f, XNAControl, new Color(178,
					58, 0)));
		}

		/// <summary>
		/// Same 0.6 proximity rule as AddPoint, but a rejection is silent and no undo snapshot is
		/// ever taken.
		/// </summary>
		public static void AddPointWithoutMessage(XNAControl XNAControl, FindAltitud.boolPlusPosition pos)
		{
			for (var i = 0; i < XNAControl.getMain().getTerrain().GeometricalPoints.Count; i++)
			{
				if (Vector3.Distance(XNAControl.getMain().getTerrain().GeometricalPoints[i].sphere.Position,
					    pos.position) < 0.6)
				{
					return;
				}
			}

			XNAControl.getMain().getTerrain().GeometricalPoints.Add(new DrawPoint(pos.position,

				0.3f, XNAControl, new Color(178,
					58, 0)));
		}

		/// <summary>
		/// Adds nothing itself: it returns a new DrawPoint for the caller to store, or null when
		/// the click is within 0.6 of an existing zone point. The exception is a click near
		/// PointsZone[0] once three or more points exist, which returns that existing first point.
		/// </summary>
		public static DrawPoint AddPointToZone(XNAControl XNAControl, FindAltitud.boolPlusPosition pos)
		{
			for (var i = 0; i < XNAControl.MouseEvents.PointsZone.Count; i++)
			{
				if (Vector3.Distance(XNAControl.MouseEvents.PointsZone[i].sphere.Position,
					    pos.position) < 0.6)
				{
					// Example: with points P0, P1, P2, a click near P0 returns P0; with only P0
					// and P1 the same click returns null. A click near P1 always returns null.
					if (i == 0 && XNAControl.MouseEvents.PointsZone.Count >= 3)
					{
						return XNAControl.MouseEvents.PointsZone[i];
					}

					return null;
				}
			}

			return new DrawPoint(pos.position,
				0.3f, XNAControl, new Color(178,
					58, 0));
		}

		/// <summary>
		/// Runs four checks in this order: the terrain hit was found, the bench bottom is not above
		/// the spot, the count is below the limit, and no existing borehole reports an
		/// intersection. Each failure returns, with a toast only when NotificateUser is set. Only
		/// this overload saves an undo snapshot before adding.
		/// </summary>
		public static void AddBorehole(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, bool NotificateUser)
		{
			if (pos.founded == false)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't put a borehole here...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			// The bench-bottom plane is built from PointsBench[0], [1] and [21], and a vertical
			// line through the position is intersected with it. If the plane lies more than 0.01
			// above the position it is rejected; for example, with pos Z = 100, a plane at 100.005
			// passes and one at 100.02 fails.
			if (Mathes.projectionLineInPlane(new List<Vector3>
			{
				XNAControl.getMain().getBenchBottom().PointsBench[0],
				XNAControl.getMain().getBenchBottom().PointsBench[1],
				XNAControl.getMain().getBenchBottom().PointsBench[21]
			}, new List<Vector3>
			{
				pos.position, pos.position + new Vector3(0, 0, 1)
			}).Z > pos.position.Z + 0.01f)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "Change the bench bottom level...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			// The count is checked before adding, so the list can reach but never exceed 10000
			// entries through this path.
			if (XNAControl.getMain().getTerrain().BoreholesList.Count >= 10000)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't use more than 10000 boreholes...", null,
						3000, eToastGlowColor.Red);
				}

				return;
			}

			for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
			{
				// The first borehole whose verifyIntersection returns true for the world position
				// blocks placement.
				if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(pos.position))
				{
					if (NotificateUser)
					{
						ToastNotification.Show(XNAControl.getMain(), "You have a hole too close to this one...", null,
							3000, eToastGlowColor.Red);
					}

					return;
				}
			}

			// The default configuration is read from the database on every call, so each new
			// borehole gets its own settings object from that call.
			var defaultBoreholeConfig = DatabaseExtraction.getDefaultBoreholesConfig(XNAControl.getMain());
			// Saving only after all checks pass means a rejected click leaves no undo entry.
			XNAControl.getMain().UndoRedoClass.save();
			XNAControl.getMain().getTerrain().BoreholesList.Add(new Borehole(pos.position,
				Borehole.typeOfBorehole.Production, defaultBoreholeConfig));
		}

		/// <summary>
		/// Same checks as the three-argument overload, but the borehole is created with LineNumber
		/// and no undo snapshot is saved here.
		/// </summary>
		public static void AddBorehole(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, bool NotificateUser,
			int LineNumber)
		{
			if (pos.founded == false)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't put a borehole here...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (Mathes.projectionLineInPlane(new List<Vector3>
			{
				XNAControl.getMain().getBenchBottom().PointsBench[0],
				XNAControl.getMain().getBenchBottom().PointsBench[1],
				XNAControl.getMain().getBenchBottom().PointsBench[21]
			}, new List<Vector3>
			{
				pos.position, pos.position + new Vector3(0, 0, 1)
			}).Z > pos.position.Z + 0.01f)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "Change the bench bottom level...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (XNAControl.getMain().getTerrain().BoreholesList.Count >= 10000)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't use more than 10000 boreholes...", null,
						3000, eToastGlowColor.Red);
				}

				return;
			}

			for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
			{
				if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(pos.position))
				{
					if (NotificateUser)
					{
						ToastNotification.Show(XNAControl.getMain(), "You have a hole too close to this one...", null,
							3000, eToastGlowColor.Red);
					}

					return;
				}
			}

			var defaultBoreholeConfig = DatabaseExtraction.getDefaultBoreholesConfig(XNAControl.getMain());
			XNAControl.getMain().getTerrain().BoreholesList.Add(new Borehole(pos.position,
				Borehole.typeOfBorehole.Production, defaultBoreholeConfig, LineNumber));
		}

		/// <summary>
		/// Same checks and no undo snapshot; the freshly read default configuration has its Azimuth
		/// replaced by the given value, narrowed to float, before the borehole is built.
		/// </summary>
		public static void AddBorehole(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, bool NotificateUser,
			int LineNumber, double azimuth)
		{
			if (pos.founded == false)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't put a borehole here...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (Mathes.projectionLineInPlane(new List<Vector3>
			{
				XNAControl.getMain().getBenchBottom().PointsBench[0],
				XNAControl.getMain().getBenchBottom().PointsBench[1],
				XNAControl.getMain().getBenchBottom().PointsBench[21]
			}, new List<Vector3>
			{
				pos.position, pos.position + new Vector3(0, 0, 1)
			}).Z > pos.position.Z + 0.01f)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "Change the bench bottom level...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (XNAControl.getMain().getTerrain().BoreholesList.Count >= 10000)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't use more than 10000 boreholes...", null,
						3000, eToastGlowColor.Red);
				}

				return;
			}

			for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
			{
				if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(pos.position))
				{
					if (NotificateUser)
					{
						ToastNotification.Show(XNAControl.getMain(), "You have a hole too close to this one...", null,
							3000, eToastGlowColor.Red);
					}

					return;
				}
			}

			var defaultBoreholeConfig = DatabaseExtraction.getDefaultBoreholesConfig(XNAControl.getMain());
			defaultBoreholeConfig.Azimuth = (float) azimuth;
			XNAControl.getMain().getTerrain().BoreholesList.Add(new Borehole(pos.position,
				Borehole.typeOfBorehole.Production, defaultBoreholeConfig, LineNumber));
		}

		/// <summary>
		/// Same checks and no undo snapshot; the caller's config is passed to the Borehole
		/// constructor unchanged instead of the database default.
		/// </summary>
		public static void AddBorehole(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, bool NotificateUser,
			int LineNumber, DefaultBoreholeConfig config)
		{
			if (pos.founded == false)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't put a borehole here...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (Mathes.projectionLineInPlane(new List<Vector3>
			{
				XNAControl.getMain().getBenchBottom().PointsBench[0],
				XNAControl.getMain().getBenchBottom().PointsBench[1],
				XNAControl.getMain().getBenchBottom().PointsBench[21]
			}, new List<Vector3>
			{
				pos.position, pos.position + new Vector3(0, 0, 1)
			}).Z > pos.position.Z + 0.01f)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "Change the bench bottom level...", null, 3000,
						eToastGlowColor.Red);
				}

				return;
			}

			if (XNAControl.getMain().getTerrain().BoreholesList.Count >= 10000)
			{
				if (NotificateUser)
				{
					ToastNotification.Show(XNAControl.getMain(), "You can't use more than 10000 boreholes...", null,
						3000, eToastGlowColor.Red);
				}

				return;
			}

			for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
			{
				if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(pos.position))
				{
					if (NotificateUser)
					{
						ToastNotification.Show(XNAControl.getMain(), "You have a hole too close to this one...", null,
							3000, eToastGlowColor.Red);
					}

					return;
				}
			}

			XNAControl.getMain().getTerrain().BoreholesList.Add(new Borehole(pos.position,
				Borehole.typeOfBorehole.Production, config, LineNumber));
		}

		/// <summary>
		/// Deletes only the first borehole hit by the screen point, after an undo snapshot, and
		/// clears Selected on BoreholeMoveOverLine if one is set. Returns true on a deletion, and
		/// false when nothing was hit or an exception was swallowed.
		/// </summary>
		public static bool Deleteborehole(XNAControl XNAControl, Point e)
		{
			try
			{
				for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
				{
					if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(e))
					{
						XNAControl.getMain().UndoRedoClass.save();
						XNAControl.getMain().getTerrain().BoreholesList[i].deleteBorehole(true);
						if (XNAControl.getMain().BoreholeMoveOverLine != null)
						{
							XNAControl.getMain().BoreholeMoveOverLine.Selected = false;
						}

						return true;
					}
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Unlike deletion, this does not stop at the first hit: every borehole under the click has
		/// its Selected flag flipped. Exceptions are swallowed.
		/// </summary>
		public static void SelectBoeholes(XNAControl XNAControl, Point e)
		{
			try
			{
				for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
				{
					if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(e))
					{
						XNAControl.getMain().getTerrain().BoreholesList[i].Selected =
							!XNAControl.getMain().getTerrain().BoreholesList[i].Selected;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts a move on a fresh BackgroundWorker. The Ctrl state, control, terrain hit and
		/// click point are stored in fields because DoWork reads them from there. IsMovingBorehole
		/// stays true and move textures stay hidden until the completion handler runs.
		/// </summary>
		public void MoveBoreholes(XNAControl XNAControl, FindAltitud.boolPlusPosition pos, Point e)
		{
			try
			{
				// Either Control key counts. Ctrl held at release makes DoWork add copies at the
				// target instead of moving the originals, except in fixed-toe mode.
				if (XNAControl.getKeyboardState()
					    .IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) ||
				    XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
				{
					ctrlClicked = true;
				}
				else
				{
					ctrlClicked = false;
				}

				// Cleared before the run so a message left from an earlier move is not shown
				// again.
				toastNotification = "";
				BackgroundWorkerMoveBoreholes = new BackgroundWorker();
				BackgroundWorkerMoveBoreholes.WorkerReportsProgress = true;
				BackgroundWorkerMoveBoreholes.WorkerSupportsCancellation = true;
				BackgroundWorkerMoveBoreholes.DoWork +=
					BackgroundWorkerMoveBoreholes_DoWork;
				BackgroundWorkerMoveBoreholes.RunWorkerCompleted +=
					BackgroundWorkerMoveBoreholes_RunWorkerCompleted;
				BackgroundWorkerMoveBoreholes.ProgressChanged +=
					BackgroundWorkerMoveBoreholes_ProgressChanged;
				this.XNAControl = XNAControl;
				this.pos = pos;
				point = e;
				XNAControl.getMain().getTerrain().DrawTextureBoreholesToMove = false;
				XNAControl.getMain().IsMovingBorehole = true;
				BackgroundWorkerMoveBoreholes.RunWorkerAsync();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts the toe update on its own BackgroundWorker; the only stored input is the control,
		/// because DoWork reads the target boreholes from the terrain.
		/// </summary>
		public void MoveToeBoreholes(XNAControl XNAControl)
		{
			try
			{
				toastNotification = "";
				BackgroundWorkerMoveToeBoreholes = new BackgroundWorker();
				BackgroundWorkerMoveToeBoreholes.WorkerReportsProgress = true;
				BackgroundWorkerMoveToeBoreholes.WorkerSupportsCancellation = true;
				BackgroundWorkerMoveToeBoreholes.DoWork +=
					BackgroundWorkerMoveToeBoreholes_DoWork;
				BackgroundWorkerMoveToeBoreholes.RunWorkerCompleted +=
					BackgroundWorkerMoveToeBoreholes_RunWorkerCompleted;
				BackgroundWorkerMoveToeBoreholes.ProgressChanged +=
					BackgroundWorkerMoveToeBoreholes_ProgressChanged;
				this.XNAControl = XNAControl;
				XNAControl.getMain().getTerrain().DrawTextureBoreholesToMove = false;
				BackgroundWorkerMoveToeBoreholes.RunWorkerAsync();
			}
			catch
			{
			}
		}

		/// <summary>
		/// For each borehole in BoreholeListToMoveToe, a screen point is derived and passed to
		/// updateAngleAndAzimuth. The point is the projected toe when Angle is above 80, otherwise
		/// the projected bench position, and in both cases DrawMethods1.Difference is added.
		/// Progress runs from 0 up to just under 100; for four boreholes it reports 0, 25, 50 and
		/// 75.
		/// </summary>
		private void BackgroundWorkerMoveToeBoreholes_DoWork(object sender, DoWorkEventArgs e)
		{
			if (XNAControl.getMain().getTerrain().BoreholeListToMoveToe.Count > 0)
			{
				for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholeListToMoveToe.Count; i++)
				{
					BackgroundWorkerMoveToeBoreholes.ReportProgress((int) (100 * i /
					                                                       (double) XNAControl.getMain().getTerrain()
						                                                       .BoreholeListToMoveToe.Count));

					var borehole = XNAControl.getMain().getTerrain().BoreholeListToMoveToe[i];
					Vector3 positionProj;
					positionProj = new Vector3();
					if (borehole.Angle > 80)
					{
						positionProj = XNAControl.getProjectedPointFromRealToScreen(borehole.getToePosition());
					}
					else
					{
						positionProj = XNAControl.getProjectedPointFromRealToScreen(borehole.getBenchPosition());
					}

					// The sum is truncated to int by the casts, so fractional screen offsets are
					// dropped.
					var magnito = new Point((int) (positionProj.X + XNAControl.DrawMethods1.Difference.X),
						(int) (positionProj.Y + XNAControl.DrawMethods1.Difference.Y));

					borehole.updateAngleAndAzimuth(magnito);
				}
			}

			// Runs even when the list is empty, so the selected toe index is always cleared to -1.
			XNAControl.getMain().getTerrain().BoreholeToMoveToe = -1;
		}

		/// <summary>
		/// Runs after the toe work: it makes the move textures drawable again, zeroes the progress
		/// bar, and shows toastNotification if it is not empty.
		/// </summary>
		private void BackgroundWorkerMoveToeBoreholes_RunWorkerCompleted(object sender,
			RunWorkerCompletedEventArgs e)
		{
			XNAControl.getMain().getTerrain().DrawTextureBoreholesToMove = true;
			XNAControl.getMain().getProgressBarItem().Value = 0;
			if (toastNotification != "")
			{
				ToastNotification.Show(XNAControl.getMain(), toastNotification, null, 3000, eToastGlowColor.Red);
			}
		}

		/// <summary>
		/// Copies the percentage reported by the toe worker to the progress bar.
		/// </summary>
		private void BackgroundWorkerMoveToeBoreholes_ProgressChanged(object sender,
			ProgressChangedEventArgs e)
		{
			XNAControl.getMain().getProgressBarItem().Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Copies the percentage reported by the move worker to the progress bar.
		/// </summary>
		private void BackgroundWorkerMoveBoreholes_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			XNAControl.getMain().getProgressBarItem().Value = e.ProgressPercentage;
		}

		/// <summary>
		/// The order matters: flags and cursor are restored, line boreholes are updated, and the
		/// burden and spacing vector overrides of the moved boreholes are switched off. Only then
		/// is every borehole's track shape, critical burden and burden and spacing recalculated,
		/// followed by CrushAndCrack over the whole model.
		/// </summary>
		private void BackgroundWorkerMoveBoreholes_RunWorkerCompleted(object sender,
			RunWorkerCompletedEventArgs e)
		{
			XNAControl.getMain().getTerrain().DrawTextureBoreholesToMove = true;
			XNAControl.getMain().getProgressBarItem().Value = 0;
			XNAControl.Cursor = Cursors.Default;
			if (toastNotification != "")
			{
				ToastNotification.Show(XNAControl.getMain(), toastNotification, null, 3000, eToastGlowColor.Red);
			}

			XNAControl.getMain().IsMovingBorehole = false;

			LineBorehole.updateAll(XNAControl.getMain());

			for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholeListToMove.Count; i++)
			{
				XNAControl.getMain().getTerrain().BoreholeListToMove[i].UseBurdenVectorPosition = false;
				XNAControl.getMain().getTerrain().BoreholeListToMove[i].UseSpacingVectorPostion = false;
			}

			foreach (var borehole in XNAControl.getMain().getTerrain().BoreholesList)
			{
				borehole.calculateBoretrackShape();
				borehole.calculateCriticalBurden();
				borehole.calculateBurdenAndSpacing();
			}

			var cc = new CrushAndCrack();
			cc.calculateAll(XNAControl.getMain());
		}

		/// <summary>
		/// Message for the completion handlers to show; an empty string means none. The move and
		/// toe methods reset it before starting a worker.
		/// </summary>
		private string toastNotification = "";

		/// <summary>
		/// Works in two modes. When BoreholeListToMove is empty, the single borehole at index
		/// BoreholeToMove goes to the stored terrain hit. Otherwise every borehole in the list is
		/// shifted by the same screen offset. Connections are refreshed afterwards in both cases.
		/// </summary>
		private void BackgroundWorkerMoveBoreholes_DoWork(object sender, DoWorkEventArgs e)
		{
			if (XNAControl.getMain().getTerrain().BoreholeListToMove.Count == 0)
			{
				// The single move needs both a terrain hit and a valid index; -1 means no borehole
				// is being dragged.
				if (pos.founded && XNAControl.getMain().getTerrain().BoreholeToMove >= 0)
				{
					var verifyinter = true;
					for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
					{
						// The dragged borehole is skipped so that dropping it over its own outline
						// is not treated as a clash.
						if (XNAControl.getMain().getTerrain().BoreholesList[i].verifyIntersection(point) &&
						    i != XNAControl.getMain().getTerrain().BoreholeToMove)
						{
							verifyinter = false;

							break;
						}
					}

					if (verifyinter)
					{
						// Fixed-toe status keeps the toe and takes precedence over Ctrl. Without
						// Ctrl the length is kept. With Ctrl a copy is appended at the target and
						// its charged circle updated, leaving the original where it was.
						if (XNAControl.getMain().getConfiguration().getStatus() ==
						    Configuration.StatusTerrain.MoveBoreholeFixedToe)
						{
							XNAControl.getMain().getTerrain().BoreholesList[XNAControl.getMain().getTerrain()
								.BoreholeToMove].updatePositionKeepingToePosition(pos.position, true,
								toastNotification);
						}
						else if (ctrlClicked == false)
						{
							XNAControl.getMain().getTerrain().BoreholesList[XNAControl.getMain().getTerrain()
								.BoreholeToMove].updatePositionKeepingLength(pos.position, true,
								toastNotification);
						}
						else if (ctrlClicked)
						{
							XNAControl.getMain().getTerrain().BoreholesList.Add(
								XNAControl.getMain().getTerrain().BoreholesList[
									XNAControl.getMain().getTerrain().BoreholeToMove].Copy(pos.position));
							XNAControl.getMain().getTerrain().BoreholesList.Last().updateChargedCircle();
						}
					}
					else
					{
						toastNotification = "You have a hole too close to this one...";
					}
				}
				else
				{
					// A miss on the terrain produces a message only when a borehole was actually
					// being dragged.
					if (XNAControl.getMain().getTerrain().BoreholeToMove >= 0)
					{
						toastNotification = "Impossble to move to this position...";
					}
				}
			}
			else
			{
				// The screen offset runs from the dragged borehole's projected collar to the click
				// and is added to each listed borehole's projection. The result is then picked
				// back onto the terrain. For example, an anchor at (300,200) and a click at
				// (340,190) give an offset of (40,-10), so a borehole projected at (100,100) is
				// looked up at (140,90).
				if (XNAControl.getMain().getTerrain().BoreholeToMove >= 0)
				{
					var center = XNAControl.getMain().getTerrain().BoreholesList[XNAControl.getMain().getTerrain()
						            .BoreholeToMove]
						.Position;
					center = XNAControl.getProjectedPointFromRealToScreen(center);
					var diff = new Vector2(point.X, point.Y) - new Vector2(center.X, center.Y);
					// All targets are found before any borehole changes, so each one is shifted
					// from its original projection by the same offset. This pass reports progress
					// from 0 to 50.
					var listPositions = new List<FindAltitud.boolPlusPosition>();
					for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholeListToMove.Count; i++)
					{
						BackgroundWorkerMoveBoreholes.ReportProgress((int) (50 * i /
						                                                    (double) XNAControl.getMain().getTerrain()
							                                                    .BoreholeListToMove.Count));
						var position = XNAControl.getMain().getTerrain().BoreholeListToMove[i].Position;
						position = XNAControl.getProjectedPointFromRealToScreen(position);
						position = position + new Vector3(diff.X, diff.Y, 0);
						var XY = new Vector2(position.X, position.Y);
						listPositions.Add(
							TerrainClass.FindAltitud.GetXyzPosition(XNAControl.getMain(), XY));
					}

					// The second pass applies the targets and reports progress from 50 up to just
					// under 100.
					for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholeListToMove.Count; i++)
					{
						BackgroundWorkerMoveBoreholes.ReportProgress((int) (50 +
						                                                    50 * i /
						                                                    (double) XNAControl.getMain().getTerrain()
							                                                    .BoreholeListToMove.Count));
						// A borehole whose target misses the terrain is left where it is; the
						// others still move.
						if (listPositions[i].founded)
						{
							if (XNAControl.getMain().getConfiguration().getStatus() ==
							    Configuration.StatusTerrain.MoveBoreholeFixedToe)
							{
								XNAControl.getMain().getTerrain().BoreholeListToMove[i]
									.updatePositionKeepingToePosition(listPositions[i].position,
										false, toastNotification);
							}
							else if (ctrlClicked == false)
							{
								XNAControl.getMain().getTerrain().BoreholeListToMove[i]
									.updatePositionKeepingLength(listPositions[i].position, false,
										toastNotification);
							}
							else if (ctrlClicked)
							{
								XNAControl.getMain().getTerrain().BoreholesList.Add(XNAControl.getMain()
									.getTerrain().BoreholeListToMove[i].Copy(listPositions[i].position));
								XNAControl.getMain().getTerrain().BoreholesList.Last().updateChargedCircle();
							}
						}
					}
				}
			}

			// Connections are updated only after all positions are final, so each one sees the new
			// geometry.
			for (var i = 0; i < XNAControl.getMain().getTerrain().ListConnections.Count; i++)
			{
				XNAControl.getMain().getTerrain().ListConnections[i].update();
			}

			// Clears the drag index so later clicks do not act on the same borehole.
			XNAControl.getMain().getTerrain().BoreholeToMove = -1;
			// When ListAuxDragFlow holds entries, a temporary ElectronicDragConnectionFlow is
			// built from them, its position is updated, and it is disposed straight away.
			if (XNAControl.getMain().ListAuxDragFlow.Count > 0)
			{
				XNAControl.getMain().DragConnection =
					new ElectronicDragConnectionFlow(XNAControl.getMain().ListAuxDragFlow, XNAControl.getMain());
				XNAControl.getMain().DragConnection.updatePosition();
				XNAControl.getMain().DragConnection.Dispose();
			}
		}

		/// <summary>
		/// Stores the control first, because the parameterless overload reads it from the field,
		/// then runs the connection on the calling thread.
		/// </summary>
		public void lineConnection(XNAControl XNAControl)
		{
			this.XNAControl = XNAControl;
			lineConnection();
		}

		/// <summary>
		/// Worker-thread version of the line connection. It uses the same scan and ordering as
		/// lineConnection but takes no undo snapshot and reports progress through the worker.
		/// Exceptions are passed to ErrorManagement.
		/// </summary>
		private void BackgroundWorkerLineConnections_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				var listBoreholeTemp = new List<Borehole>();
				var listPoints = new List<Vector3>();
				// The line points are copied and then cleared from the terrain, so they are used
				// up even when there are too few to form a line.
				listPoints.AddRange(XNAControl.getMain().getTerrain().ListPointLineConnection);
				XNAControl.getMain().getTerrain().ListPointLineConnection.Clear();
				if (listPoints.Count < 2)
				{
					return;
				}

				for (var j = 0; j < XNAControl.getMain().getTerrain().BoreholesList.Count; j++)
				{
					BackgroundWorkerLineConnections.ReportProgress((int) (30 * j /
					                                                      (double) XNAControl.getMain().getTerrain()
						                                                      .BoreholesList.Count));
					var boreholeTemp = XNAControl.getMain().getTerrain().BoreholesList[j];
					var positionTemp = boreholeTemp.Position;
					var factorTemp = XNAControl.getFactorBasedOnCam(positionTemp);
					positionTemp = XNAControl.getProjectedPointFromRealToScreen(positionTemp);
					// A borehole counts as touched when its projected collar is closer to the
					// infinite line through the first two points than its on-screen radius
					// (Diameter/2 × ZoomBoreholeDiameter × factor).
					if (Mathes.distancePointAndLine(listPoints[0], listPoints[1],
						    new Vector3(positionTemp.X, positionTemp.Y, 0)) <
					    boreholeTemp.Diameter / 2 * XNAControl.getMain().getConfiguration().ZoomBoreholeDiameter *
					    factorTemp)
					{
						var a = Mathes.projectionPointInLine(new Vector3(positionTemp.X, positionTemp.Y, 0),
							listPoints[0],
							listPoints[1]);
						// This limits matches to the segment: the foot of the perpendicular must
						// lie between the endpoints, within 0.01. For endpoints (0,0) and (10,0),
						// a foot at (4,0) gives 4+6=10 and passes; a foot at (12,0) gives 12+2=14
						// and fails.
						if (Vector3.Distance(a, listPoints[0]) + Vector3.Distance(a, listPoints[1]) <=
						    Vector3.Distance(listPoints[1], listPoints[0]) + 0.01f)
						{
							listBoreholeTemp.Add(boreholeTemp);
						}
					}
				}

				var lineP0 = listPoints[0];
				// Sorting by screen distance from the first line point puts the boreholes in the
				// order they are met along the line.
				listBoreholeTemp = listBoreholeTemp.Select(x => new
					{
						x,
						distance = Vector3.Distance(lineP0,
							new Vector3(XNAControl.getProjectedPointFromRealToScreen(x.Position).X,
								XNAControl.getProjectedPointFromRealToScreen(x.Position).Y, 0))
					})
					.OrderBy(x => x.distance)
					.Select(x => x.x).ToList();

				if (listBoreholeTemp.Count < 2)
				{
					return;
				}

				// Each neighbouring pair is connected, so n boreholes produce n-1 connection
				// attempts.
				for (var i = 0; i < listBoreholeTemp.Count - 1; i++)
				{
					BackgroundWorkerLineConnections.ReportProgress(30 + (int) (70 *
					                                                           i /
					                                                           (double) listBoreholeTemp.Count));
					Connection.tryConnectWithoutCalculation(new List<Borehole>
					{
						listBoreholeTemp[i], listBoreholeTemp[i + 1]
					}, XNAControl.getMain());
				}
			}
			catch (Exception ex)
			{
				Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
			}
		}

		/// <summary>
		/// Zeroes the progress bar, clears any line points added while the worker ran, and
		/// recalculates detonation times.
		/// </summary>
		private void BackgroundWorkerLineConnections_RunWorkerCompleted(object sender,
			RunWorkerCompletedEventArgs e)
		{
			XNAControl.getMain().getProgressBarItem().Value = 0;
			XNAControl.getMain().getTerrain().ListPointLineConnection.Clear();

			XNAControl.getMain().FindDetonatingTimes.TryFindTimes();
		}

		/// <summary>
		/// Synchronous line connection. Scanning the boreholes fills the progress bar up to 30 and
		/// connecting fills it from 30 to just under 100. Detonation times are recalculated at the
		/// end. On an exception the bar is zeroed and the error is passed to ErrorManagement.
		/// </summary>
		public void lineConnection()
		{
			try
			{
				var listBoreholeTemp = new List<Borehole>();
				var listPoints = new List<Vector3>();
				listPoints.AddRange(XNAControl.getMain().getTerrain().ListPointLineConnection);
				XNAControl.getMain().getTerrain().ListPointLineConnection.Clear();
				if (listPoints.Count < 2)
				{
					return;
				}

				for (var j = 0; j < XNAControl.getMain().getTerrain().BoreholesList.Count; j++)
				{
					XNAControl.getMain().getProgressBarItem().Value = (int) (30 * j /
					                                                         (double) XNAControl.getMain()
						                                                         .getTerrain().BoreholesList.Count);
					var boreholeTemp = XNAControl.getMain().getTerrain().BoreholesList[j];
					var positionTemp = boreholeTemp.Position;
					var factorTemp = XNAControl.getFactorBasedOnCam(positionTemp);
					positionTemp = XNAControl.getProjectedPointFromRealToScreen(positionTemp);
					if (Mathes.distancePointAndLine(listPoints[0], listPoints[1],
						    new Vector3(positionTemp.X, positionTemp.Y, 0)) <
					    boreholeTemp.Diameter / 2 * XNAControl.getMain().getConfiguration().ZoomBoreholeDiameter *
					    factorTemp)
					{
						var a = Mathes.projectionPointInLine(new Vector3(positionTemp.X, positionTemp.Y, 0),
							listPoints[0],
							listPoints[1]);
						if (Vector3.Distance(a, listPoints[0]) + Vector3.Distance(a, listPoints[1]) <=
						    Vector3.Distance(listPoints[1], listPoints[0]) + 0.01f)
						{
							listBoreholeTemp.Add(boreholeTemp);
						}
					}
				}

				var lineP0 = listPoints[0];
				listBoreholeTemp = listBoreholeTemp.Select(x => new
					{
						x,
						distance = Vector3.Distance(lineP0,
							new Vector3(XNAControl.getProjectedPointFromRealToScreen(x.Position).X,
								XNAControl.getProjectedPointFromRealToScreen(x.Position).Y, 0))
					})
					.OrderBy(x => x.distance)
					.Select(x => x.x).ToList();

				// With fewer than two boreholes on the segment nothing is connected and no undo
				// snapshot is taken.
				if (listBoreholeTemp.Count < 2)
				{
					XNAControl.getMain().getProgressBarItem().Value = 0;
					return;
				}

				// The undo snapshot is taken once, before the first connection, so undoing removes
				// the whole line of connections in one step.
				var verify = true;
				for (var i = 0; i < listBoreholeTemp.Count - 1; i++)
				{
					XNAControl.getMain().getProgressBarItem().Value = 30 + (int) (70 *
					                                                              i / (double) listBoreholeTemp.Count);
					if (verify)
					{
						verify = false;
						XNAControl.getMain().UndoRedoClass.save();
					}

					Connection.tryConnectWithoutCalculation(new List<Borehole>
					{
						listBoreholeTemp[i], listBoreholeTemp[i + 1]
					}, XNAControl.getMain());
				}

				XNAControl.getMain().getProgressBarItem().Value = 0;
				XNAControl.getMain().getTerrain().ListPointLineConnection.Clear();
				XNAControl.getMain().FindDetonatingTimes.TryFindTimes();
			}
			catch (Exception ex)
			{
				XNAControl.getMain().getProgressBarItem().Value = 0;
				Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
			}
		}

		private void BackgroundWorkerLineConnections_ProgressChanged(object sender,
			ProgressChangedEventArgs e)
		{
			XNAControl.getMain().getProgressBarItem().Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Flips FirstBorehole on the first borehole under the click, after an undo snapshot; a
		/// click that hits nothing changes nothing.
		/// </summary>
		public static void setFirstBorehole(Main Main, Point e)
		{
			for (var I = 0; I < Main.getTerrain().BoreholesList.Count; I++)
			{
				var bor = Main.getTerrain().BoreholesList[I];
				if (bor.verifyIntersection(e))
				{
					Main.UndoRedoClass.save();
					bor.FirstBorehole = !bor.FirstBorehole;

					return;
				}
			}
		}

		/// <summary>
		/// Runs deck.associateDecks on the first borehole under the click, after an undo snapshot.
		/// Returns true when, afterwards, its Deck count is at least its DecksAux count, and false
		/// otherwise or when nothing was hit.
		/// </summary>
		public static bool connectDeck(Main Main, Point e)
		{
			for (var I = 0; I < Main.getTerrain().BoreholesList.Count; I++)
			{
				var bor = Main.getTerrain().BoreholesList[I];
				if (bor.verifyIntersection(e))
				{
					Main.UndoRedoClass.save();
					deck.associateDecks(bor, Main);
					if (bor.Deck.Count >= bor.DecksAux.Count)
					{
						return true;
					}

					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Workers are created anew on each call and kept in fields so their DoWork handlers can
		/// report progress through them.
		/// </summary>
		private BackgroundWorker BackgroundWorkerMoveBoreholes;
		private BackgroundWorker BackgroundWorkerMoveToeBoreholes;
		private BackgroundWorker BackgroundWorkerLineConnections;
		/// <summary>
		/// Control shared by the worker handlers; it is set by the method that starts each run.
		/// </summary>
		private XNAControl XNAControl;
		/// <summary>
		/// Terrain hit for a single-borehole move; DoWork reads its founded flag and position.
		/// </summary>
		private FindAltitud.boolPlusPosition pos;
		/// <summary>
		/// Screen click point, used for the clash test in single mode and for the screen offset in
		/// multi mode.
		/// </summary>
		private Point point;
		/// <summary>
		/// Ctrl state captured when the move starts; true makes the move add copies instead of
		/// moving the originals.
		/// </summary>
		private bool ctrlClicked;
	}
}
