/*
 * Handles one pointer move over the XNA view. It returns at once while a borehole is being moved
 * or translation and rotation are blocked. Otherwise it stores the keyboard state, and unless a
 * plane line is being drawn it chooses between Rotate and Translate from the 2D or 3D mode, the
 * pressed buttons, the Ctrl keys and the current tool status, then may start BackgroundWorkerAux.
 * Last, it records the pointer position and passes the move to the handler of the active status.
 * Any exception is caught and dropped, so one failing step ends the work for that event.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Garvobex;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
/// <summary>
/// class of mouse event in XNA´s control.
/// </summary>
public partial class MouseEventsXNA
{
/// <summary>
/// The point comes in control pixel coordinates. Button and key state are read from the XNA Mouse
/// and the stored keyboard state, not from the point, so the same point can lead to different
/// actions.
/// </summary>
public void MouseMove(Point e)
{
// The catch below is empty, so an exception in any tool handler silently skips every later step
// for this event, including the tool switch when the failure comes before it.
try
{
// Leaving here also skips the update of MouseActualPosition, so that value keeps the last position
// seen before the block began.
if (XNAControl.getMain().IsMovingBorehole || XNAControl.BlockTranslateRotate)
		{
			return;
		}

		// The snapshot must be stored before any check below, because every Ctrl and Shift test
		// reads it back through getKeyboardState.
		XNAControl.setKeyboardState(Keyboard.GetState()); // load keyboard using method

		// While a plane line is being drawn, all view navigation and the background start are
		// skipped. The status switch further down still runs, and the MWDDataShow case uses this
		// flag to collect the line points.
		if (!Main.GetInstance().PlanesCalculation.IsDrawingLine)
		{
			if (XNAControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D)
			{
				#region 3d
				// Button states are compared through their enum names, so "Pressed" must match the
				// ButtonState member name exactly.
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// Left drag counts for rotation only with neither Ctrl key held. Ctrl with
					// left drag is used for translation just below.
					if (!XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl))
					{
						if (!XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
						{
							// Validate becomes true only when the current status is one in which a
							// plain left drag may move the view. Several statuses qualify only
							// while their tool has nothing selected yet: FloatingHolesDistance
							// with no selected hole, BoretrackSwaptHole with selection -1,
							// Renumber with an empty list, EditPath unless exactly one hole,
							// MoveHoleOverLine with no point selected, and Panel while not valid.
							bool Validate = false;
#pragma warning disable S1067 // Expressions should not be too complex
							// EditHoleLength is tested only inside the Any lambda, so it enables
							// rotation only when StatusThatCreatePolygon has at least one element.
							// The EditCloud term repeats the Ctrl test, which the enclosing ifs
							// already guarantee.
							if (XNAControl.getMain().getConfiguration().StatusThatCreatePolygon.Any(x => x == XNAControl.getMain().getConfiguration().getStatus() || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DistanceToConsole || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditHoleLength)
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DistanceToConsole || (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.FloatingHolesDistance && (XNAControl.getMain().FloatingDistanceCalculation == null || XNAControl.getMain().FloatingDistanceCalculation.SelectedHole == null))
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddVerticalLine
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CrestEdit
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ToeEdit
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBorehole
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TerrainDistanceToHoles
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.RowsLineTool
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditHole
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBoreholeOffSet
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EliminateTriangles
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.HolesAlongLine
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddGeometricPoint
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddRow
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddLastRow
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClick
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddPolygon
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.BoretrackSwaptHole && XNAControl.getMain().getTerrain().BoretrackSelectionHole == -1)
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Renumber && XNAControl.getMain().RenumberList.Count == 0)
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPath && XNAControl.getMain().EditPath.Holes.Count != 1)
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditCloud && !XNAControl.getMain().CloudEdition.valid && !XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) && !XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DuplicateLines
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DuplicatePolygon
								|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.SetHoleToeToLine
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MoveHoleOverLine && !XNAControl.getMain().BoreholeMoveOverLine.PointSelected)
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MWDDataShow && (XNAControl.getMain().MWDView == null || XNAControl.getMain().MWDView.PlanesCalculation.Status == PlanesCalculation.statusPlanesCalculation.none))
								|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Panel && !XNAControl.getMain().panel.IsValid))
								{
									Validate = true;
								}
#pragma warning restore S1067 // Expressions should not be too complex

							if (Validate)
							{
								// A new Point is built from e's coordinates and passed to Rotate.
								Rotate(new Point(e.X, e.Y));        // rotation method
							}
						}
					}
				}

				// Middle drag, or Ctrl with left drag outside EditCloud, goes to Translate.
				// Pressing left and middle together without Ctrl reaches both this call and the
				// Rotate call above in the same event, with Rotate first.
				if (Mouse.GetState().MiddleButton.ToString() == "Pressed" || (Mouse.GetState().LeftButton.ToString() == "Pressed" && (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl)) && XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditCloud))
				{
					Translate(new Point(e.X, e.Y));     // transaltion method
				}
				#endregion
			}
			else // 2
			{
				#region 2d
				// In 2D the same middle or Ctrl-left gesture is split by tool. The listed statuses
				// translate and every other status rotates, except LineConnection and CenterLift,
				// which get neither here.
				if (Mouse.GetState().MiddleButton.ToString() == "Pressed" || (Mouse.GetState().LeftButton.ToString() == "Pressed" && (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))))
				{
					// LineConnection and CenterLift are left out because their drags are handled
					// elsewhere. LineConnection can still translate through the AllMove step
					// below.
					if (XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.LineConnection
						&& XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.CenterLift)
					{
						// For MoveBorehole this choice needs Ctrl with left drag and a borehole
						// index of 0 or more. A middle drag in MoveBorehole, or one with no
						// borehole chosen, falls to Rotate.
						if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Pattern
							|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect
							|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBurdenSpacing
							|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicToolRowsAndHoles
							|| (Mouse.GetState().LeftButton.ToString() == "Pressed" && (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl)) && (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MoveBorehole && XNAControl.getMain().getTerrain().BoreholeToMove >= 0))
							|| ( XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PolyLinesTool && (XNAControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingAll || XNAControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingPoint))
							|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPolygon || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditLine
							|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddTerrainDistanceToHoles)
						{
							Translate(new Point(e.X, e.Y));
						}
						else
						{
							Rotate(new Point(e.X, e.Y));
						}
					}
				}

				// DrawObject is read only by the AddElectronicByTool term of AllMove. Once the
				// electronic tool has any selected holes, a plain left drag in that tool stops
				// moving the view.
				bool DrawObject = true;

				if (XNAControl.getMain().ElectronicTool != null && XNAControl.getMain().ElectronicTool.holesSelected.Count > 0)
				{
					DrawObject = false;
				}
#pragma warning disable S1067 // Expressions should not be too complex
				// AllMove lists the 2D statuses in which a plain left drag moves the view. As in
				// the 3D list, many tools qualify only until they hold a selection, so the drag
				// that starts a selection stops panning from the next move on.
				bool AllMove = false;
				// DepositLocations qualifies only when the selected tab's text equals one of three
				// exact strings, so renaming a tab changes this behavior. The PrepareRows term
				// depends on MovePrepareRow, which the PrepareRows case below clears.
				if (XNAControl.getMain().getConfiguration().StatusThatCreatePolygon.Any(x => x == XNAControl.getMain().getConfiguration().getStatus())
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DistanceToConsole
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditHoleLength
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DistanceToConsole
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.FloatingHolesDistance && (XNAControl.getMain().FloatingDistanceCalculation == null || XNAControl.getMain().FloatingDistanceCalculation.SelectedHole == null))
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CenterLift && XNAControl.getMain().CenterLift.Status == Controles.centerLift.status.none)
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CrestEdit
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.addHolesFromPicture
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TerrainDistanceToHoles
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddVerticalLine
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.FromBack
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.HolesAlongLine
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ToeEdit
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBorehole
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClick
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.RowsLineTool
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EliminateTriangles
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditHole
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBoreholeOffSet
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddGeometricPoint
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PrepareRows && (MovePrepareRow))
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddRow
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBurdenSpacing
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PolyLinesTool && (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftShift) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightShift)))
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddLastRow
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddPolygon
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.BoretrackSwaptHole && XNAControl.getMain().getTerrain().BoretrackSelectionHole == -1)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBurden && boreholeToEditBurdenSpacing == null)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.BoretrackAzimuth && boreholeToEditBoretrackAzimuth == null)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditLength && boreholeToEditLength == null)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditSpacing && boreholeToEditBurdenSpacing == null)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Pattern && XNAControl.getMain().getTerrain().Pattern.DrawArrow && !XNAControl.getMain().getTerrain().Pattern.Update && !XNAControl.getMain().getTerrain().Pattern.Rotation)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicByTool && DrawObject)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.RowsOneByOne && (XNAControl.getMain().LineControlBox == null || !XNAControl.getMain().LineControlBox.canDraw))
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddConnector && MouseMove1.BoreholeToAddConnector.Count == 0)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPath && XNAControl.getMain().EditPath.Holes.Count != 1)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Renumber && XNAControl.getMain().RenumberList.Count == 0)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditCloud && !XNAControl.getMain().CloudEdition.valid && !XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) && !XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.LineConnection && Mouse.GetState().MiddleButton.ToString() == "Pressed")
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect && XNAControl.getMain().ElectronicDragConnect.holesSelected.Count == 0)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicToolRowsAndHoles && XNAControl.getMain().ElectronicTool2.SelectedGlobalId == "")
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection && XNAControl.getMain().DragConnection.SelectedGlobalId == "")
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DuplicateLines)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DuplicatePolygon)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.SetHoleToeToLine)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MoveHoleOverLine && !XNAControl.getMain().BoreholeMoveOverLine.PointSelected)
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MWDDataShow && (XNAControl.getMain().MWDView == null || XNAControl.getMain().MWDView.PlanesCalculation.Status == PlanesCalculation.statusPlanesCalculation.none))
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PolyLinesTool && (XNAControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingAll || XNAControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingPoint))
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPolygon || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditLine
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Relief || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddExclusionZone
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddTerrainDistanceToHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddReliefDistanceToHoles
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddExclusionZoneDistanceToHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.BlastArea
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.BlastAreaHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CreateBlastLimits
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBlastLimitDistanceToHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPolyLineElectronic
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicTool || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClickElectronic
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnectHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.LineConnectionElectronics
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicPolygon || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicRelief
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicExclusionZone || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBlastByPowder
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddPowdersDistanceToHoles || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBlastLimitElectronic
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditEndOfHoleElectronic || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicCenter
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CalculateLine || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddBlastLimitDistanceToHolesElectronic
					|| (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DepositLocations && (XNAControl.getMain().DepositOperationsForms.Tabs[XNAControl.getMain().DepositOperationsForms.SelectedTabIndex] == "LOADING LOCATIONS" ||
					XNAControl.getMain().DepositOperationsForms.Tabs[XNAControl.getMain().DepositOperationsForms.SelectedTabIndex] == "AVAILABLE LOCATIONS" || XNAControl.getMain().DepositOperationsForms.Tabs[XNAControl.getMain().DepositOperationsForms.SelectedTabIndex] == "TIE-IN")))
				{
					AllMove = true;
				}
#pragma warning restore S1067 // Expressions should not be too complex

				// The && binds tighter than ||, so this reads as (left pressed without Ctrl) or
				// status is LineConnection. For example, in LineConnection with only the middle
				// button down, AllMove is true through its middle-button term and Translate runs
				// even though left is up.
				if (Mouse.GetState().LeftButton.ToString() == "Pressed" && (!XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl)
					&& !XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
					|| XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.LineConnection)
				{
					if (AllMove)
					{
						Translate(new Point(e.X, e.Y));
					}
				}

				#endregion
			}

			// The auxiliary worker starts only when neither triangulation worker is running, so
			// the two kinds of background work do not overlap.
			if (!XNAControl.getMain().getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy &&
				!XNAControl.getMain().getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
			{
				// It also needs a status other than View and no left or middle button down, so
				// hovering starts it and dragging does not.
				if (XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.View &&
					!(Mouse.GetState().LeftButton.ToString() == "Pressed")
					&& !(Mouse.GetState().MiddleButton.ToString() == "Pressed"))
				{
					// BackgroundWorker.RunWorkerAsync throws if the worker is already running, so
					// this IsBusy check lets fast moves pass without restarting it. timeNow is set
					// before the start, so the worker can read it.
					if (!BackgroundWorkerAux.IsBusy)
					{
						timeNow = DateTime.Now;
						BackgroundWorkerAux.RunWorkerAsync();
					}
				}
			}
		}

		// The position is stored after the navigation calls and before the tool switch, so the
		// switch cases that read MouseActualPosition see this event's point.
		MouseActualPosition = new Point(e.X, e.Y);
		switch (XNAControl.getMain().getConfiguration().getStatus())
		{
			// MWDDataShow runs even while a plane line is being drawn, because the navigation
			// block above is skipped in that state.
			case Configuration.StatusTerrain.MWDDataShow:
				// With left pressed and a line being drawn, the pointer's terrain position builds
				// a two-point line. The first two found positions are appended, then each later
				// move replaces only the second, so the start point stays fixed.
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					if (Main.GetInstance().PlanesCalculation.IsDrawingLine)
					{
						// Points are added only when a terrain position is found under the
						// pointer. Moves over empty space leave the line unchanged.
						var position = FindAltitud.GetXyzPosition(MouseActualPosition);
						if (position.founded)
						{
							if (Main.GetInstance().PlanesCalculation.VerticalPlanePoints.Count < 2)
							{
								Main.GetInstance().PlanesCalculation.VerticalPlanePoints.Add(position.position);
							}
							else
							{
								Main.GetInstance().PlanesCalculation.VerticalPlanePoints[1] = position.position;
							}
						}
					}
					else
					{
						// Without line drawing, the drag goes to the MWD view's own plane handler.
						// The null-conditional operator skips the call when there is no MWD view.
						Main.GetInstance().MWDView?.PlanesCalculation.MouseMove(e);
					}
				}
				else if (Mouse.GetState().LeftButton.ToString() != "Pressed" && Mouse.GetState().MiddleButton.ToString() != "Pressed" && Mouse.GetState().RightButton.ToString() != "Pressed")
				{
					calculateValuesInPlanes.GetPoint(e);
				}
				break;
			case Configuration.StatusTerrain.MoveHoleOverLine:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().BoreholeMoveOverLine.mousemove(e);
				}
				break;
			case Configuration.StatusTerrain.ElectronicToolRowsAndHoles:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().ElectronicTool2.moveMouse(e);
				}
				break;
			case Configuration.StatusTerrain.DragConnection:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().DragConnection.moveMouse(e);
				}
				break;
			case Configuration.StatusTerrain.CenterLift:
				// CenterLift gets every move whatever the buttons, so its handler must check
				// button state itself if it needs to.
				XNAControl.getMain().CenterLift.mouseMove(e);
				break;
			case Configuration.StatusTerrain.EditCloud:
				// EditCloud takes a left drag, or a right drag with Ctrl. A Ctrl-left drag also
				// lands here, but in 3D that gesture is kept from translating by the EditCloud
				// exclusion above.
				if (Mouse.GetState().LeftButton.ToString() == "Pressed" ||
					(Mouse.GetState().RightButton.ToString() == "Pressed" && (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))))
				{
					XNAControl.getMain().CloudEdition.updateRadio(e);
				}
				break;
			case Configuration.StatusTerrain.PrepareRows:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// Dragging over a hole clears MovePrepareRow before the insert. This removes
					// PrepareRows from AllMove, so the view stops panning once the drag has
					// touched a hole.
					var holeOver = Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
					if (holeOver != null)
					{
						MovePrepareRow = false;
						XNAControl.getMain().PrepareRows.tryInsertNew(holeOver);
					}
				}
				break;
			case Configuration.StatusTerrain.EditPath:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().EditPath.tryTouch(e);
				}
				break;
			case Configuration.StatusTerrain.Ruler:
				// The ruler text follows MouseActualPositionV3, the 3D position, not the pixel
				// point e, and only while a text is being changed.
				if (Mouse.GetState().LeftButton.ToString() == "Pressed" && rulerTextChange != null)
				{
					rulerTextChange.TextPosition = MouseActualPositionV3;
				}
				break;
			case Configuration.StatusTerrain.Renumber:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// Each hole the drag passes over gets the next number once. For example, with
					// RenumberStart 10 and two holes already in the list, a new hole gets 12. A
					// hole already listed is skipped by the Any test.
					var holeOver = Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
					if (holeOver != null && !XNAControl.getMain().RenumberList.Any(x => x.borehole == holeOver))
					{
						// Once the list is not empty, Renumber no longer qualifies in the Validate
						// and AllMove lists, so later drags stop moving the view.
						XNAControl.getMain().RenumberList.Add(new renumberClass() { borehole = holeOver, Number = XNAControl.getMain().RenumberStart + XNAControl.getMain().RenumberList.Count });
					}
				}
				break;
			case Configuration.StatusTerrain.EditLabel:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					var holeOver = Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
					if (holeOver != null)
					{
						XNAControl.getMain().EditLabels.addLabel2Hole(holeOver);
					}
				}
				break;
			case Configuration.StatusTerrain.AddElectronicByTool:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().ElectronicTool.tryAddTime(e);
				}
				break;
			case Configuration.StatusTerrain.ElectronicDragAndConnect:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// Holding either Shift key suspends adding times during the drag.
					if (!XNAControl.getKeyboardState().IsKeyDown(Keys.LeftShift) && !XNAControl.getKeyboardState().IsKeyDown(Keys.RightShift))
					{
						XNAControl.getMain().ElectronicDragConnect.tryAddTime(e);
					}
				}
				break;
			case Configuration.StatusTerrain.AddElectronicByCenter:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// Only positions found on the terrain move the electronic center. Moves off
					// the terrain leave it where it was.
					if (MouseActualPositionV3OnClickMove.founded)
					{
						XNAControl.getMain().getTerrain().ElectronicCenter.update(MouseActualPositionV3OnClickMove.position);
					}
				}
				break;
			case Configuration.StatusTerrain.AddBoretrakView:
				// The same anchor-and-endpoint scheme fills one of two lists. When the Boretrak
				// bar is not in use it fills the cable's view points and refreshes the azimuth;
				// when the bar is in use it fills ArrowBoretrackBar.
				if (!XNAControl.getMain().IsUsingBoretrakBar)
				{
					if (Mouse.GetState().LeftButton.ToString() == "Pressed")
					{
						// Nothing is added when the cable uses north, so the arrow is drawn only
						// in the manual direction mode.
						if (MouseActualPositionV3OnClickMove.founded && !XNAControl.getMain().BoretrackCable.useNorth)
						{
							if (XNAControl.getMain().BoretrackCable != null)
							{
								// The first found position becomes the fixed anchor. Later points
								// are compared with it in XY only, since Z is set to 0 on both
								// vectors.
								if (XNAControl.getMain().BoretrackCable.pointsView.Count == 0)
								{
									XNAControl.getMain().BoretrackCable.pointsView.Add(MouseActualPositionV3OnClickMove.position);
								}
								else
								{
								
									var time = new Vector3(XNAControl.getMain().BoretrackCable.pointsView.First().X, XNAControl.getMain().BoretrackCable.pointsView.First().Y, 0);
									var current = new Vector3(MouseActualPositionV3OnClickMove.position.X, MouseActualPositionV3OnClickMove.position.Y, 0);

									// A second point is added or moved only when it is more than
									// 0.01 from the anchor in XY. For example, anchor (0,0) and
									// pointer (0.005,0) gives 0.005, so the endpoint is not
									// changed.
									if (Vector3.Distance(time, current) > 0.01f)
									{
										if (XNAControl.getMain().BoretrackCable.pointsView.Count == 1)
										{
											XNAControl.getMain().BoretrackCable.pointsView.Add(MouseActualPositionV3OnClickMove.position);
										}
										else
										{
											XNAControl.getMain().BoretrackCable.pointsView[1] = MouseActualPositionV3OnClickMove.position;
										}
									}
								}
								// The azimuth is refreshed on every qualifying move, including the
								// first anchor and moves within 0.01 that changed no point.
								XNAControl.getMain().BoretrackCable.updateAzimuth();
							}
						}
					}
				}
				else
				{
					// The bar branch keeps the same rules as the cable branch: anchor first, then
					// one endpoint more than 0.01 away in XY. It does not refresh any azimuth.
					if (Mouse.GetState().LeftButton.ToString() == "Pressed")
					{
						if (MouseActualPositionV3OnClickMove.founded && !XNAControl.getMain().BoretrackBarUseNorth && !XNAControl.getMain().BoretrackBarUseNorth)
						{
							if (XNAControl.getMain().ArrowBoretrackBar.Count == 0)
							{
								XNAControl.getMain().ArrowBoretrackBar.Add(MouseActualPositionV3OnClickMove.position);
							}
							else
							{
								var time = new Vector3(XNAControl.getMain().ArrowBoretrackBar.First().X, XNAControl.getMain().ArrowBoretrackBar.First().Y, 0);
								var current = new Vector3(MouseActualPositionV3OnClickMove.position.X, MouseActualPositionV3OnClickMove.position.Y, 0);

								if (Vector3.Distance(time, current) > 0.01f)
								{
									if (XNAControl.getMain().ArrowBoretrackBar.Count == 1)
									{
										XNAControl.getMain().ArrowBoretrackBar.Add(MouseActualPositionV3OnClickMove.position);
									}
									else
									{
										XNAControl.getMain().ArrowBoretrackBar[1] = MouseActualPositionV3OnClickMove.position;
									}
								}
							}

						}
					}
				}
				break;
			case Configuration.StatusTerrain.AddElectronicByVector:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					// The vector follows the pointer only when a terrain position is found and
					// addElectronicVectorCanMove is set. Reading PointsArrow[0] needs at least one
					// point already in the list.
					if (MouseActualPositionV3OnClickMove.founded && addElectronicVectorCanMove)
					{
						var vector = XNAControl.getMain().getTerrain().ElectronicVectors;

						// Without moveVectorElectronic the tail stays fixed and the head follows
						// the pointer. A pointer exactly on the tail, at distance 0, is ignored,
						// so the arrow never gets zero length from this step.
						if (!moveVectorElectronic)
						{
							if (Vector3.Distance(vector.PointsArrow[0], MouseActualPositionV3OnClickMove.position) > 0)
							{
								// The list is padded to two entries so that index 1 can be
								// written. The head is then set and the azimuth refreshed.
								while (vector.PointsArrow.Count < 2)
								{
									vector.PointsArrow.Add(new Vector3());
								}

								vector.PointsArrow[1] = MouseActualPositionV3OnClickMove.position;
								vector.updateAzimuth();
							}
						}
						else
						{
							// In move mode the whole arrow shifts while keeping its offset. For
							// example, tail (0,0,0) and head (3,4,0) with the pointer at (10,10,0)
							// become (10,10,0) and (13,14,0).
							var vectorHelper = vector.PointsArrow[1] - vector.PointsArrow[0];

							vector.PointsArrow[0] = MouseActualPositionV3OnClickMove.position;
							vector.PointsArrow[1] = MouseActualPositionV3OnClickMove.position + vectorHelper;

							// tryMoveToHoles runs only when there are fewer than 500 boreholes, so
							// large terrains skip it on every move.
							if (XNAControl.getMain().getTerrain().BoreholesList.Count < 500)
							{
								vector.tryMoveToHoles();
							}
						}
					}
				}
				break;
			case Configuration.StatusTerrain.Pattern:
				// The cursor is set only while the pattern polygon is empty. It is a cross only
				// when the point is strictly inside the control's bounds, with edge pixels
				// excluded, no arrow is being drawn and attenuation is off. In all other cases it
				// is the default cursor.
				if (XNAControl.getMain().getTerrain().Pattern.Polygon.Count == 0)
				{
					if (e.X > 0 && e.X < XNAControl.Width && e.Y > 0 && e.Y < XNAControl.Height && !XNAControl.getMain().getTerrain().Pattern.DrawArrow)
					{
						if (!XNAControl.getMain().getTerrain().Pattern.UseAttenuation)
						{
							XNAControl.Cursor = Cursors.Cross;
						}
						else
						{
							XNAControl.Cursor = Cursors.Default;
						}
					}
					else
					{
						XNAControl.Cursor = Cursors.Default;
					}
				}
				// The pattern's rotation follows the pointer while both DrawArrow and Rotation are
				// set, with or without a button pressed.
				if (XNAControl.getMain().getTerrain().Pattern.DrawArrow && XNAControl.getMain().getTerrain().Pattern.Rotation)
				{
					XNAControl.getMain().getTerrain().Pattern.updateRotation(XNAControl, e);
				}
				break;
			case Configuration.StatusTerrain.AddConnector:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					MouseMove1.tryAddConnector(e, XNAControl.getMain(), MouseActualPositionV3);
				}
				break;
			case Configuration.StatusTerrain.RowsOneByOne:
				if (Mouse.GetState().LeftButton.ToString() == "Pressed")
				{
					XNAControl.getMain().LineControlBox.tryChangeLine(e);
				}
				break;
			case Configuration.StatusTerrain.AddGeometricCircle:
				if (XNAControl.getMain().getTerrain().GeometricCircleSelected != null)
				{
					// The circle is updated on every move, button or not, with the pointer's pixel
					// coordinates packed into a Vector3 with Z set to 0.
					XNAControl.getMain().getTerrain().GeometricCircleSelected.updateCircle(new Vector3(e.X, e.Y, 0));
				}
				break;
			case Configuration.StatusTerrain.BoretrackAzimuth:
				if (boreholeToEditBoretrackAzimuth != null)
				{
					// The azimuth is measured on screen. The hole position and a point one unit
					// along +Y are projected, and their difference gives the screen direction of
					// +Y. This is compared with the vector from the projected hole to the pointer,
					// with both Z values set to 0.
					var origin = boreholeToEditBoretrackAzimuth.Position;
					var plusY = origin + Vector3.UnitY;

					origin = XNAControl.getProjectedPointFromRealToScreen(origin);
					plusY = XNAControl.getProjectedPointFromRealToScreen(plusY);

					var referential = plusY - origin;
					referential = new Vector3(referential.X, referential.Y, 0);
					var vector = new Vector3(e.X, e.Y, 0) - origin;
					vector = new Vector3(vector.X, vector.Y, 0);

					// The Z sign of the cross product tells on which side of the reference the
					// pointer lies. When it is negative the angle becomes 360 minus it, so the two
					// sides get different values. For example, if angleBetweenVectors returns 90
					// and Z is negative, the stored azimuth is 270.
					var crossProduct = Vector3.Cross(referential, vector);

					var angle = Mathes.angleBetweenVectors(referential, vector);
					if (crossProduct.Z < 0) angle = 360 - angle;
					boreholeToEditBoretrackAzimuth.BoretrackAzimuth = angle;
				}
				break;
			case Configuration.StatusTerrain.NoElectricTool:
				// In line mode, the first two left-drag positions are appended in pixel
				// coordinates with Z set to 0, and later moves replace only the second, so the
				// start stays fixed.
				if (XNAControl.getMain().NoElectricalTool.byLineSelected)
				{
					if (Mouse.GetState().LeftButton.ToString() == "Pressed")
					{
						if (XNAControl.getMain().NoElectricalTool.points.Count < 2)
						{
							XNAControl.getMain().NoElectricalTool.points.Add(new Vector3(e.X, e.Y, 0));
						}
						else
						{
							XNAControl.getMain().NoElectricalTool.points[1] = new Vector3(e.X, e.Y, 0);
						}
					}
				}
				break;
			default:
				break;
		}
}
catch (Exception)
{
}
}
}
}
