/*
 * Draws a landscape "Drag Connection" plan page of the PDF inside a framed area. It shows an
 * optional north arrow, contour lines, crest and toe lines, boreholes, drag-flow arrows with their
 * intervals, firing-time labels, zones, points, a coordinate grid and a scale bar. It first picks
 * two horizontal plan axes, then gathers every feature that will be drawn to find a bounding box,
 * a centre and a scale. Each layer then maps a world point to the page the same way:
 * getPointInNewBase with unitX, unitY and unitZ, minus center, times drawScale, added to centerX
 * and subtracted from centerY. The method reads and overwrites the shared fields gfx, text, size,
 * actualLine and actualPage. It may also create and keep Main.DragConnection.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
	public partial class createPDF
	{
		/// <summary>
		/// Runs in one of two modes. When isPreview is false it adds and sizes a new PDF page and
		/// rebinds this.gfx to it. In preview it draws on the page it is given with the gfx already
		/// set. Any exception thrown along the way ends the method, and whatever was drawn up to
		/// that point stays on the page.
		/// </summary>
		private void drawDragConnectionPlan(PdfPage page)
		{
			try
			{
				if (!isPreview)
				{
					// gfx is rebound to the new page before anything is drawn, so every later call
					// writes to this page and not to the previous one.
					page = this.document.AddPage();
					page.Size = this.myPdfSizePlan;
					this.gfx = XGraphics.FromPdfPage(page);
					page.Orientation = PdfSharp.PageOrientation.Landscape;
				}
				this.drawHeadInfo(page, false);
				// The page counter goes up by one when at least one of these other sections is
				// enabled.
				if (this.PrintOptions.explosiveOrdering || this.PrintOptions.accessoriesOrdering || this.PrintOptions.blastResume || this.PrintOptions.comments || this.PrintOptions.chargeRuleDesign || this.PrintOptions.boreholeInformation)
				{
					this.actualPage += 1;
				}
				// The title is translated through the Main form's current language before it is
				// measured and drawn at the left margin, 5% of the page width.
				this.text = "Drag Connection";
				this.text = Class.General_Class.Translation.getTranslation(this.text, this.Main);
				this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
				this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, this.actualLine);
				this.actualLine += 3.0;
				// The underline and the three frame lines mark out the plot area. Its left and
				// right edges are at 5% and 95% of the page width, its top is actualLine and its
				// bottom is 0.96 of the page height minus two Calibri 8 line heights. The later
				// clipping tests, grid crossings and scale bar all reuse these same edges.
				this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.95, this.actualLine);
				this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
				this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, this.actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
				this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
				// With no boreholes, only the heading and the empty frame are drawn. The toe info,
				// legend and comment at the end are skipped as well.
				if (Main.getTerrain().BoreholesList.Count < 1)
				{
					return;
				}
				Vector3 unitX = Vector3.UnitX;
				Vector3 unitY = Vector3.UnitY;
				Vector3 unitZ = Vector3.UnitZ;
				// Axis choice: with more than three boreholes and useBestNorth set, the axes are
				// aligned to the widest extent of the features. With more than three boreholes
				// otherwise, they are turned by printAzimuthValue. With three or fewer, the world
				// X and Y axes are kept.
				if (this.Main.getTerrain().BoreholesList.Count > 3 && this.PrintOptions.useBestNorth)
				{
					// Only the borehole positions are reduced to their convex hull. Crest, toe,
					// zone and point vertices are then appended in full, so the pair search below
					// runs over hull vertices plus all of those extras.
					List<Vector3> hullPoints = this.Main.getTerrain().BoreholesList.Select((Borehole x) => x.Position).ToList<Vector3>();
					hullPoints = ConvexHull.getPoly(hullPoints);
					if (this.PrintOptions.crestAndToe)
					{
						hullPoints.AddRange(Main.getTerrain().CrestAndToe.Crest);
						hullPoints.AddRange(Main.getTerrain().CrestAndToe.Toe);
					}
					if (this.PrintOptions.printZones)
					{
						for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
						{
							GeometricalZone geometricalZone = this.Main.getTerrain().GeometricalZone[i];
							hullPoints.AddRange(geometricalZone.Drawpoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>());
						}
					}
					if (this.PrintOptions.printPoints)
					{
						for (int j = 0; j < this.Main.getTerrain().GeometricalPoints.Count; j++)
						{
							DrawPoint drawPoint = this.Main.getTerrain().GeometricalPoints[j];
							hullPoints.Add(drawPoint.sphere.Position);
						}
					}
					// Every ordered pair (k, l) is tried, including k == l, which gives a zero
					// delta and never wins. A pair wins by having the largest of its X and Y gaps.
					// When that gap ties within 0.01, the smaller of its two gaps decides.
					// Example: A(0,0), B(10,4), C(10,1). A–B scores max 10, min 4. A–C ties at 10
					// with min 1, so A→C becomes the axis.
					int bestStart = 0;
					int bestEnd = 0;
					double bestMaxDelta = -100000.0;
					double bestMinDelta = 1000000.0;
					// The outer loop stops one short of the last point, so the last point is only
					// ever an end and never a start. Because both orders of a pair are tried, it
					// can still be picked.
					for (int k = 0; k < hullPoints.Count - 1; k++)
					{
						for (int l = 0; l < hullPoints.Count; l++)
						{
							Vector3 pointA = hullPoints[k];
							Vector3 pointB = hullPoints[l];
							double maxDelta = Math.Round((double)Math.Max(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
							double minDelta = Math.Round((double)Math.Min(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
							if (maxDelta > bestMaxDelta)
							{
								bestMaxDelta = maxDelta;
								bestStart = k;
								bestEnd = l;
								bestMinDelta = minDelta;
							}
							else if (Math.Abs(maxDelta - bestMaxDelta) < 0.01 && minDelta < bestMinDelta)
							{
								bestMaxDelta = maxDelta;
								bestStart = k;
								bestEnd = l;
								bestMinDelta = minDelta;
							}
						}
					}
					// The winning pair's direction, flattened to the horizontal plane, becomes
					// unitX. Cross(UnitZ, (x, y, 0)) gives (-y, x, 0), so unitY is unitX turned
					// 90° counter-clockwise.
					unitX = hullPoints[bestEnd] - hullPoints[bestStart];
					unitX.Z = 0;
					unitX.Normalize();
					unitY = Vector3.Cross(Vector3.UnitZ, unitX);
					unitY.Normalize();
					unitZ = Vector3.UnitZ;
					// The two sign flips make unitX point toward +X and unitY toward +Y. Example:
					// unitX (-0.6, 0.8) gives unitY (-0.8, -0.6). After the flips these become
					// (0.6, -0.8) and (0.8, 0.6), which is again Cross(UnitZ, unitX).
					if (unitX.X < 0f)
					{
						unitX *= -1f;
					}
					if (unitY.Y < 0f)
					{
						unitY *= -1f;
					}
				}
				else if (this.Main.getTerrain().BoreholesList.Count > 3)
				{
					// Both axes are turned about the origin by the same azimuth, so they stay
					// perpendicular.
					unitX = Mathes.RotationXYbyAnyDegrees(unitX, Vector3.Zero, PrintOptions.printAzimuthValue);
					unitY = Mathes.RotationXYbyAnyDegrees(unitY, Vector3.Zero, PrintOptions.printAzimuthValue);
				}
				// The arrow uses unitY's horizontal components with their signs reversed, because
				// page Y grows downward. With unitY = (0,1) the arrow points (0,-1), straight up
				// the page.
				Vector3 northDirection = new Vector3(-unitY.X, -unitY.Y, 0f);
				northDirection.Normalize();
				// The arrow base sits inside the frame's top-left corner, offset by 5% of the page
				// height from the left margin and from actualLine. The arrow is 3% of the page
				// height long, and its base is 0.2% of the height to each side of the centre line.
				Vector3 arrowBase = new Vector3((float)((double)page.Width * 0.05 + (double)page.Height * 0.05), (float)(this.actualLine + (double)page.Height * 0.05), 0f);
				Vector3 arrowTip = arrowBase + northDirection * (float)((double)page.Height * 0.03);
				Vector3 arrowDirection = arrowTip - arrowBase;
				arrowDirection.Normalize();
				Vector3 arrowNormal = Mathes.RotationXYbyAnyDegrees(arrowDirection, Vector3.Zero, 90f);
				Vector3 arrowLeft = arrowBase + arrowNormal * (float)((double)page.Height * 0.002);
				Vector3 arrowRight = arrowBase - arrowNormal * (float)((double)page.Height * 0.002);
				// The triangle corners are cut to whole numbers through System.Drawing.Point
				// before they are turned back into XPoints. This can move them by up to one unit.
				List<System.Drawing.Point> arrowPoints = new List<System.Drawing.Point>
				{
					new System.Drawing.Point((int)arrowTip.X, (int)arrowTip.Y),
					new System.Drawing.Point((int)arrowLeft.X, (int)arrowLeft.Y),
					new System.Drawing.Point((int)arrowRight.X, (int)arrowRight.Y)
				};
				this.gfx.DrawPolygon(XBrushes.Black, arrowPoints.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
				this.text = "N";
				this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
				// The "N" label is centred horizontally on the arrow tip and lifted 1 unit above
				// it.
				Vector3 labelPosition = arrowTip + new Vector3((float)(-(float)this.size.Width / 2.0), -1f, 0f);
				this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, labelPosition.X, labelPosition.Y);
				// projectedPoints gathers the plan coordinates of every enabled feature, namely
				// boreholes, crest, toe, zone vertices and points. Only their extents are used, to
				// size and centre the drawing. Contour lines are not included, so they can run
				// past the frame and are clipped there.
				List<Vector3> projectedPoints = this.Main.getTerrain().BoreholesList.Select((Borehole x) => Mathes.getPointInNewBase(x.Position, new List<Vector3>
				{
					unitX,
					unitY,
					unitZ
				})).ToList<Vector3>();
				if (this.PrintOptions.crestAndToe)
				{
					projectedPoints.AddRange(this.Main.getTerrain().CrestAndToe.Crest.Select((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					})).ToList<Vector3>());
					projectedPoints.AddRange(this.Main.getTerrain().CrestAndToe.Toe.Select((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					})).ToList<Vector3>());
				}
				if (this.PrintOptions.printZones)
				{
					for (int m = 0; m < this.Main.getTerrain().GeometricalZone.Count; m++)
					{
						GeometricalZone geometricalZone2 = this.Main.getTerrain().GeometricalZone[m];
						projectedPoints.AddRange(geometricalZone2.Drawpoints.Select((DrawPoint x) => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						})).ToList<Vector3>());
					}
				}
				if (this.PrintOptions.printPoints)
				{
					projectedPoints.AddRange(from x in this.Main.getTerrain().GeometricalPoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>()
					select Mathes.getPointInNewBase(x, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					}));
				}
				// A value of 0 means no single zone is selected. Any other value n picks
				// GeometricalZone[n - 1]. That zone then bounds the extents, the boreholes, the
				// flows and the points drawn.
				int comboBoxExZonesToBePrinted = this.Main.getComboBoxExZonesToBePrinted();
				Vector3 minZoneX = default(Vector3);
				Vector3 minZoneY = default(Vector3);
				Vector3 maxZoneX = default(Vector3);
				Vector3 maxZoneY = default(Vector3);
				if (comboBoxExZonesToBePrinted != 0)
				{
					// These are the extreme zone vertices in the new base's X and Y, chosen by
					// their projected coordinates. After rotation they remain the extremes in the new
					// base.
					minZoneX = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).OrderBy((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3> { unitX, unitY, unitZ }).X).First<Vector3>();
					minZoneY = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).OrderBy((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3> { unitX, unitY, unitZ }).Y).First<Vector3>();
					maxZoneX = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).OrderByDescending((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3> { unitX, unitY, unitZ }).X).First<Vector3>();
					maxZoneY = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).OrderByDescending((Vector3 x) => Mathes.getPointInNewBase(x, new List<Vector3> { unitX, unitY, unitZ }).Y).First<Vector3>();
					minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					});
					minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					});
					maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					});
					maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					});
					// Only points inside the selected zone's plan-axis bounding rectangle keep
					// their place in the extents. If fewer than three remain, the zone's four
					// extreme vertices are added, so the box still covers the zone.
					projectedPoints = projectedPoints.Where((Vector3 x) => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
					if (projectedPoints.Count < 3)
					{
						projectedPoints.AddRange(new List<Vector3>
						{
							minZoneX,
							minZoneY,
							maxZoneX,
							maxZoneY
						});
					}
				}
				// Example: X values from 10 to 50 give rangeX 40 and a centre X of 30. When every
				// point coincides, both ranges are 0, and rangeX is set to 1 so that the
				// width-based scale below does not divide by zero.
				double rangeX = (double)projectedPoints.Max((Vector3 x) => x.X) - (double)projectedPoints.Min((Vector3 x) => x.X);
				double rangeY = (double)projectedPoints.Max((Vector3 x) => x.Y) - (double)projectedPoints.Min((Vector3 x) => x.Y);
				if (rangeX == 0 && rangeY == 0)
				{
					rangeX = 1;
				}
				Vector3 center = new Vector3((float)(projectedPoints.Min((Vector3 x) => x.X) / 2f + projectedPoints.Max((Vector3 x) => x.X) / 2f), (float)(projectedPoints.Min((Vector3 x) => x.Y) / 2f + projectedPoints.Max((Vector3 x) => x.Y) / 2f), 0f);
				double centerX = (double)page.Width * 0.5;
				// centerY is halfway between actualLine and the frame bottom. centerX is the
				// page's horizontal middle.
				double centerY = (((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0) / 2.0 + this.actualLine / 2.0);
				// drawScale gives page units per world unit. It starts so that rangeX fills 0.9 ×
				// 0.95 = 0.855 of the page width. Example: a width of 800 and rangeX 200 give 800
				// × 0.855 / 200 = 3.42.
				double drawScale = ((double)page.Width * 0.9 * 0.95) / rangeX;
				double widthFactor = 0.94;
				// If the height does not fit, the width fraction shrinks in steps of 0.01 until
				// the scaled height fits. The first pass uses 0.94*0.9, which can be larger than
				// the initial 0.855. If widthFactor reaches zero, the height alone sets the scale.
				while (rangeY * drawScale > (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine && widthFactor > 0)
				{
					double availableWidth = ((double)page.Width * widthFactor) * 0.9;
					widthFactor -= 0.01;
					drawScale = availableWidth / rangeX;
				}
				// Once the width factor has run down to zero, the scale comes from the available
				// height alone, so rangeY fills that height exactly.
				if (widthFactor <= 0)
				{
					drawScale = ((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine) / rangeY;
				}
				if (this.PrintOptions.contourLines)
				{
					XPen contourPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
					contourPen.DashStyle = XDashStyle.Solid;
					// The isoline vertex lists are read four at a time, and for each group only
					// the segment from its first to its second vertex is drawn. A segment is drawn
					// only when both of its ends lie strictly inside the frame. Segments that
					// cross the border are left out entirely instead of being cut.
					for (int n = 0; n < this.Main.getTerrain().IsolinesTerrain.Count; n++)
					{
						for (int vertexIndex = 0; vertexIndex < this.Main.getTerrain().IsolinesTerrain[n].VertexPositionColorNormal.Count; vertexIndex += 4)
						{
							Vector3 start = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[n].VertexPositionColorNormal[vertexIndex].Position, new List<Vector3>
							{
								unitX,
								unitY,
								unitZ
							}) - center;
							Vector3 end = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[n].VertexPositionColorNormal[vertexIndex + 1].Position, new List<Vector3>
							{
								unitX,
								unitY,
								unitZ
							}) - center;
							Vector3 scaledStart = new Vector3((float)(start.X * drawScale), (float)(start.Y * drawScale), 0f);
							Vector3 scaledEnd = new Vector3((float)(end.X * drawScale), (float)(end.Y * drawScale), 0f);
							double x1 = centerX + scaledStart.X;
							double y1 = centerY - scaledStart.Y;
							double x2 = centerX + scaledEnd.X;
							double y2 = centerY - scaledEnd.Y;
							if (x1 > (double)page.Width * 0.05 && x1 < (double)page.Width * 0.95 && x2 > (double)page.Width * 0.05 && x2 < (double)page.Width * 0.95 && y1 > this.actualLine && y1 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 && y2 > this.actualLine && y2 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0)
							{
								this.gfx.DrawLine(contourPen, x1, y1, x2, y2);
							}
						}
					}
				}
				if (this.PrintOptions.crestAndToe)
				{
					// Crest and toe are each drawn as an open polyline, joining each point to the
					// next. Crest is in translucent red and toe in translucent blue, and the same
					// all-or-nothing frame test as the contours applies. A list with fewer than
					// two points draws nothing.
					for (int crestIndex = 0; crestIndex < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; crestIndex++)
					{
						Vector3 start = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[crestIndex], new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 end = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[crestIndex + 1], new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 scaledStart = new Vector3((float)(start.X * drawScale), (float)(start.Y * drawScale), 0f);
						Vector3 scaledEnd = new Vector3((float)(end.X * drawScale), (float)(end.Y * drawScale), 0f);

						double x1 = centerX + scaledStart.X;
						double y1 = centerY - scaledStart.Y;
						double x2 = centerX + scaledEnd.X;
						double y2 = centerY - scaledEnd.Y;
						if (x1 > (double)page.Width * 0.05 && x1 < (double)page.Width * 0.95 && x2 > (double)page.Width * 0.05 && x2 < (double)page.Width * 0.95 && y1 > this.actualLine && y1 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 && y2 > this.actualLine && y2 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0)
						{
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1.0), x1, y1, x2, y2);
						}
					}
					for (int toeIndex = 0; toeIndex < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; toeIndex++)
					{
						Vector3 start = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[toeIndex], new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 end = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[toeIndex + 1], new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 scaledStart = new Vector3((float)(start.X * drawScale), (float)(start.Y * drawScale), 0f);
						Vector3 scaledEnd = new Vector3((float)(end.X * drawScale), (float)(end.Y * drawScale), 0f);
						double x1 = centerX + scaledStart.X;
						double y1 = centerY - scaledStart.Y;
						double x2 = centerX + scaledEnd.X;
						double y2 = centerY - scaledEnd.Y;
						if (x1 > (double)page.Width * 0.05 && x1 < (double)page.Width * 0.95 && x2 > (double)page.Width * 0.05 && x2 < (double)page.Width * 0.95 && y1 > this.actualLine && y1 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 && y2 > this.actualLine && y2 < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0)
						{
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1.0), x1, y1, x2, y2);
						}
					}
				}
				// Fill colours are looked up by borehole type. First throws when a type in use has
				// no entry, and the outer catch then ends the page at that point.
				List<typeOfBoreholeAndColorOfStemming> defaultBoreholesStemmingColor = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();
				List<Borehole> boreholes = this.Main.getTerrain().BoreholesList;
				if (comboBoxExZonesToBePrinted != 0)
				{
					List<Vector3> pointsToSelectedZone = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>();
					// The selected zone filters boreholes by a polygon test on their positions.
					// This is narrower than the bounding rectangle used for the extents.
					boreholes = boreholes.Where((Borehole x) => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList<Borehole>();
				}
				foreach (Borehole borehole in boreholes)
				{
					Vector3 relative = Mathes.getPointInNewBase(borehole.Position, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					}) - center;
					Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
					double holeX = centerX + scaled.X;
					double holeY = centerY - scaled.Y;
					// The circle radius is half the diameter times the configured borehole zoom,
					// drawScale and the preview's hole zoom. Example: a diameter of 0.1, config
					// zoom 1, scale 3.42 and preview zoom 10 give a radius of 1.71.
					double radius = (double)(borehole.Diameter / 2f) * this.Main.getConfiguration().ZoomBoreholeDiameter * drawScale * (double)this.Main.PrintPreviewWindow.ZoomHole;
					Microsoft.Xna.Framework.Color stemmingColor = defaultBoreholesStemmingColor.First((typeOfBoreholeAndColorOfStemming x) => x.type == borehole.Type).color;
					// The fill is chosen in priority order. A hole in any edit-path connection
					// takes the colour of the first matching connection, but only when electronic
					// paths are printed. Other non-ghost holes take their stemming colour, and
					// ghost holes get an X mark instead. All three fills are drawn at alpha 100.
					if (this.Main.EditPath.Connections.Any((connectionPath x) => x.b1.Number == borehole.Number || x.b2.Number == borehole.Number) && this.PrintOptions.printElectronicPath)
					{
						Microsoft.Xna.Framework.Color pathColor = this.Main.EditPath.Connections.First((connectionPath x) => x.b1.Number == borehole.Number || x.b2.Number == borehole.Number).color;
						this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, pathColor.R, pathColor.G, pathColor.B)), holeX - radius, holeY - radius, 2.0 * radius, 2.0 * radius);
					}
					else if (borehole.Type != Borehole.typeOfBorehole.Ghost)
					{
						this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, stemmingColor.R, stemmingColor.G, stemmingColor.B)), holeX - radius, holeY - radius, 2.0 * radius, 2.0 * radius);
					}
					else
					{
						this.drawGhostX(holeX, holeY, radius, this.gfx);
					}
					// The dotted outline is drawn for every hole, whichever fill branch ran, so
					// ghost holes still show their circle.
					this.gfx.DrawEllipse(new XPen(XColors.Black, 0.5)
					{
						DashStyle = XDashStyle.Dot
					}, holeX - radius, holeY - radius, 2.0 * radius, 2.0 * radius);
				}
				// When no drag connection exists yet, one is built from Main.ListAuxDragFlow and
				// kept on Main, so later pages reuse it. If that list is empty the method returns
				// here. Hole labels, times, zones, points, grid, scale bar, toe info, legend and
				// comment are then all left off.
				if (this.Main.DragConnection == null)
				{
					if (this.Main.ListAuxDragFlow.Count <= 0)
					{
						return;
					}
					this.Main.DragConnection = new ElectronicDragConnectionFlow(this.Main.ListAuxDragFlow, this.Main);
				}
				ElectronicDragConnectionFlow dragConnection = this.Main.DragConnection;
				// Positions are refreshed before ListAuxDragFlow is read, so the flow ends used
				// below reflect the current hole layout.
				dragConnection.updatePosition();
				List<auxDragFlow> dragFlows = dragConnection.ListAuxDragFlow;
				if (comboBoxExZonesToBePrinted != 0)
				{
					List<Vector3> pointsToSelectedZone2 = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>();
					// With a zone selected, a flow is kept only when both its start and its end
					// lie inside the zone polygon.
					dragFlows = dragFlows.Where((auxDragFlow x) => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone2, x.fromPosition) && Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone2, x.toPosition)).ToList<auxDragFlow>();
				}
				XPen flowPen = new XPen(XColor.FromArgb(200, 0, 0, 250), 0.7);
				flowPen.DashStyle = XDashStyle.Solid;
				XPen initialPen = new XPen(XColor.FromArgb(200, 0, 250, 0), 0.7);
				initialPen.DashStyle = XDashStyle.Dash;
				for (int flowIndex = 0; flowIndex < dragFlows.Count; flowIndex++)
				{
					auxDragFlow flow = dragFlows[flowIndex];
					// Each flow gets its own pen in its own r, g, b at alpha 200. The blue pen
					// created above is replaced before it is ever used.
					flowPen = new XPen(XColor.FromArgb(200, flow.r, flow.g, flow.b), 0.7);
					Vector3 fromPosition = flow.fromPosition;
					Vector3 toPosition = flow.toPosition;
					Vector3 relative = Mathes.getPointInNewBase(fromPosition, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					}) - center;
					Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
					double fromX = centerX + scaled.X;
					double fromY = centerY - scaled.Y;
					relative = Mathes.getPointInNewBase(toPosition, new List<Vector3>
					{
						unitX,
						unitY,
						unitZ
					}) - center;
					scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
					double toX = centerX + scaled.X;
					double toY = centerY - scaled.Y;
					this.gfx.DrawLine(flowPen, fromX, fromY, toX, toY);
					// The direction is taken in page coordinates after the Y flip, so the
					// arrowhead at toX, toY points along the drawn line. Each barb runs back 5
					// units along the line and is shifted sideways by the rotated normal.
					Vector3 direction = new Vector3((float)(toX - fromX), (float)(toY - fromY), 0f);
					direction.Normalize();
					Vector3 normal = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90f);
					this.gfx.DrawLine(flowPen, fromX, fromY, toX, toY);
					this.gfx.DrawLine(flowPen, toX, toY, toX - direction.X * 5.0 + normal.X * 5.0, toY - direction.Y * 5.0 + normal.Y * 2.5);
					this.gfx.DrawLine(flowPen, toX, toY, toX - direction.X * 5.0 + normal.X * 5.0, toY - direction.Y * 5.0 - normal.Y * 2.5);
					// The interval is printed at the segment's midpoint, formatted with "{0:0}",
					// so it is rounded to a whole number.
					double midX = fromX / 2.0 + toX / 2.0;
					double midY = fromY / 2.0 + toY / 2.0;
					this.gfx.DrawString(string.Format("{0:0}", flow.interval), this.fontNumber, new XSolidBrush(XColor.FromArgb(200, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), midX - this.size.Width / 2.0, midY);
					// For the first flow of a sequence, a dashed green circle 30 units across is
					// centred on the flow's start. Its starterTime is printed at the circle's
					// upper-right corner.
					if (flow.isInitial)
					{
						double circleSize = 30.0;
						relative = Mathes.getPointInNewBase(flow.fromPosition, new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
						this.gfx.DrawEllipse(initialPen, centerX + scaled.X - circleSize / 2.0, centerY - scaled.Y - circleSize / 2.0, circleSize, circleSize);
						this.gfx.DrawString(string.Format("{0:0}", flow.starterTime), this.fontNumber, new XSolidBrush(XColor.FromArgb(200, 0, 250, 0)), centerX + scaled.X + circleSize / 2.0, centerY - scaled.Y - circleSize / 2.0);
					}
				}
				// Labels are drawn in a second pass over the same filtered boreholes. This puts
				// them over the hole fills and the flow lines drawn before.
				foreach (Borehole hole in boreholes)
				{
					if (this.PrintOptions.printShowHoleId)
					{
						// The label is the hole number, or its Label when labels are enabled and
						// the Label is not empty. Path order is appended with its slashes turned
						// into dashes. Example: number 12 with PathOrderString "3/1" becomes
						// "12/3-1". The label is centred just above the top of the circle.
						this.text = hole.Number.ToString();
						if (this.PrintOptions.printUseLabel && hole.Label != "")
						{
							this.text = hole.Label;
						}
						if (hole.OrderPath > 0)
						{
							this.text = this.text + "/" + hole.PathOrderString.Replace("/", "-");
						}
						this.size = this.gfx.MeasureString(this.text, this.fontNumber);
						Vector3 relative = Mathes.getPointInNewBase(hole.Position, new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
						double holeX = centerX + scaled.X;
						double holeY = centerY - scaled.Y;
						double radius = (double)(hole.Diameter / 2f) * this.Main.getConfiguration().ZoomBoreholeDiameter * drawScale * (double)this.Main.PrintPreviewWindow.ZoomHole;
						this.gfx.DrawString(this.text, this.fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), holeX - this.size.Width / 2.0, holeY - radius - 1.0);
					}
					// Firing times are shown when the hole has a non-negative time, or when its
					// first validity flag is false while another flag is true. Index 0 of
					// IsValidDetonatorAndCharge belongs to the hole itself, and index d + 1
					// belongs to deck d. First() throws on an empty list.
					if (hole.DetonatingTime >= 0.0 || (!hole.IsValidDetonatorAndCharge.First<bool>() && hole.IsValidDetonatorAndCharge.Any((bool x) => x)))
					{
						Vector3 relative = Mathes.getPointInNewBase(hole.Position, new List<Vector3>
						{
							unitX,
							unitY,
							unitZ
						}) - center;
						Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
						double holeX = centerX + scaled.X;
						double holeY = centerY - scaled.Y;
						double radius = (double)(hole.Diameter / 2f) * this.Main.getConfiguration().ZoomBoreholeDiameter * drawScale * (double)this.Main.PrintPreviewWindow.ZoomHole;
						// A "-" stands in for the time when the hole's own detonator and charge
						// are marked not valid.
						this.text = (hole.IsValidDetonatorAndCharge.First<bool>() ? string.Format("{0:0}", hole.DetonatingTime) : "-");
						// Extra detonators at position -1 belong to the hole itself. Electronic
						// ones append their own TimeInhole.
						if (hole.ExtraDetonators.Any((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime)
						{
							List<ExtraDetonator> electronicExtras = hole.ExtraDetonators.Where((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList<ExtraDetonator>();
							for (int extraIndex = 0; extraIndex < electronicExtras.Count; extraIndex++)
							{
								this.text = this.text + "/" + string.Format("{0:0}", electronicExtras[extraIndex].detonator.TimeInhole);
							}
						}
						// A non-electronic extra is shown relative to the in-hole detonator.
						// Example: hole time 100, in-hole delay 500 and extra delay 525 give
						// "100/125". Without an in-hole detonator, or when the time is not above
						// -1, only a count such as "(+2)" is appended.
						if (hole.ExtraDetonators.Any((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime)
						{
							List<ExtraDetonator> otherExtras = hole.ExtraDetonators.Where((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList<ExtraDetonator>();
							if (hole.InholeDetonator != null)
							{
								if (hole.DetonatingTime > -1.0)
								{
									for (int extraIndex = 0; extraIndex < otherExtras.Count; extraIndex++)
									{
										this.text = this.text + "/" + string.Format("{0:0}", hole.DetonatingTime + (otherExtras[extraIndex].detonator.TimeInhole - hole.InholeDetonator.TimeInhole));
									}
								}
								else
								{
									this.text = this.text + "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
								}
							}
							else
							{
								this.text = this.text + "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
							}
						}
						if (this.PrintOptions.printDetonatingTime)
						{
							// The hole's time text is centred below the circle, two radii under
							// its centre plus half a text height.
							this.size = this.gfx.MeasureString(this.text, this.fontMain);
							this.gfx.DrawString(this.text, this.fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(holeX - this.size.Width / 2.0), (float)(holeY + 2.0 * radius + this.size.Height / 2.0));
						}
						// Deck d reads its time from Deck[d] and its validity from index d + 1.
						// Extra detonators, though, are matched against the reversed index Count -
						// 1 - d. Example: with 3 decks, deck 0 matches extras at position 2. A
						// deck is handled only while d is below DecksAux.Count.
						for (int deckIndex = 0; deckIndex < hole.Deck.Count; deckIndex++)
						{
							int controlGetDeck = hole.Deck.Count - 1 - deckIndex;
							if (deckIndex < hole.DecksAux.Count && controlGetDeck >= 0)
							{
								this.text = (hole.IsValidDetonatorAndCharge[deckIndex + 1] ? string.Format("{0:0}", hole.Deck[deckIndex].detonatingTime) : "-");
								if (hole.ExtraDetonators.Any((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime)
								{
									List<ExtraDetonator> electronicExtras = hole.ExtraDetonators.Where((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList<ExtraDetonator>();
									for (int extraIndex = 0; extraIndex < electronicExtras.Count; extraIndex++)
									{
										this.text = this.text + "/" + string.Format("{0:0}", electronicExtras[extraIndex].detonator.TimeInhole);
									}
								}
								if (hole.ExtraDetonators.Any((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime)
								{
									List<ExtraDetonator> otherExtras = hole.ExtraDetonators.Where((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList<ExtraDetonator>();
									// Non-electronic extras on a deck are offset from that deck's
									// own detonator delay, in the same way as for the hole. When
									// the deck time is not above -1, they are shown only as a
									// count.
									if (hole.Deck[deckIndex].detonatingTime > -1.0)
									{
										for (int extraIndex = 0; extraIndex < otherExtras.Count; extraIndex++)
										{
											// A failure for one extra, such as reading a deck
											// detonator's delay, is swallowed. The remaining
											// extras still append their times.
											try
											{
												this.text = this.text + "/" + string.Format("{0:0}", hole.Deck[deckIndex].detonatingTime + (otherExtras[extraIndex].detonator.TimeInhole - hole.Deck[deckIndex].Detonator.TimeInhole));
											}
											catch
											{
											}
										}
									}
									else
									{
										this.text = this.text + "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
									}
								}
								if (this.PrintOptions.printDetonatingTime)
								{
									this.size = this.gfx.MeasureString(this.text, this.fontMain);
									// Each deck's line sits 0.8 text heights × (d + 1) below the
									// hole's own time line, so deck 0 is the first line under it.
									this.gfx.DrawString(this.text, this.fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(holeX - this.size.Width / 2.0), (float)(holeY + 2.0 * radius + this.size.Height / 2.0 + (double)this.size.Height * 0.8 * (deckIndex + 1)));
								}
							}
						}
						// The first borehole gets a green ring of radius 2r with four ticks
						// running from 1.5r to 2.5r, forming a crosshair. This is drawn only when
						// the hole passed the time-display test above.
						if (hole.FirstBorehole)
						{
							this.gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX - radius * 2.0, holeY - radius * 2.0, 4.0 * radius, 4.0 * radius);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX, holeY - 2.5 * radius, holeX, holeY - 1.5 * radius);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX, holeY + 2.5 * radius, holeX, holeY + 1.5 * radius);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX - 2.5 * radius, holeY, holeX - 1.5 * radius, holeY);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX + 2.5 * radius, holeY, holeX + 1.5 * radius, holeY);
						}
					}
				}
				if (this.PrintOptions.printZones)
				{
					// With a zone selected, only that zone's outline and label are drawn, since
					// the loop runs once at index n - 1. Otherwise every zone is drawn. Each zone
					// uses its own colour at alpha 50, and the pen set before the loop is replaced
					// for each zone.
					if (comboBoxExZonesToBePrinted != 0)
					{
						XPen zonePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
						zonePen.DashStyle = XDashStyle.Solid;
						for (int zoneIndex = comboBoxExZonesToBePrinted - 1; zoneIndex <= comboBoxExZonesToBePrinted - 1; zoneIndex++)
						{
							List<Vector3> zonePolygon = this.Main.getTerrain().GeometricalZone[zoneIndex].Drawpoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>();
							Microsoft.Xna.Framework.Color zoneColor = this.Main.getTerrain().GeometricalZone[zoneIndex].mycolor;
							zonePen = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1.0);
							zonePen.DashStyle = XDashStyle.Solid;
							// The zone label is centred horizontally on the mapped centre of the
							// zone's vertices, as returned by getCenterOfPoints.
							Vector3 centerOfPoints = Mathes.getCenterOfPoints(zonePolygon);
							centerOfPoints = Mathes.getPointInNewBase(centerOfPoints, new List<Vector3>
							{
								unitX,
								unitY,
								unitZ
							}) - center;
							Vector3 scaledCenter = new Vector3((float)(centerOfPoints.X * drawScale), (float)(centerOfPoints.Y * drawScale), 0f);
							double textX = centerX + scaledCenter.X;
							double textY = centerY - scaledCenter.Y;
							this.size = this.gfx.MeasureString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular);
							this.gfx.DrawString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), textX - this.size.Width / 2.0, textY);
							// The outline is closed: (pointIndex + 1) % Count joins the last
							// vertex back to the first. Zone edges are not clipped to the frame.
							for (int pointIndex = 0; pointIndex < zonePolygon.Count; pointIndex++)
							{
								Vector3 start = Mathes.getPointInNewBase(zonePolygon[pointIndex % zonePolygon.Count], new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								}) - center;
								Vector3 end = Mathes.getPointInNewBase(zonePolygon[(pointIndex + 1) % zonePolygon.Count], new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								}) - center;
								Vector3 scaledStart = new Vector3((float)(start.X * drawScale), (float)(start.Y * drawScale), 0f);
								Vector3 scaledEnd = new Vector3((float)(end.X * drawScale), (float)(end.Y * drawScale), 0f);
								double x1 = centerX + scaledStart.X;
								double y1 = centerY - scaledStart.Y;
								double x2 = centerX + scaledEnd.X;
								double y2 = centerY - scaledEnd.Y;
								this.gfx.DrawLine(zonePen, x1, y1, x2, y2);
							}
						}
					}
					else
					{
						XPen zonePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
						zonePen.DashStyle = XDashStyle.Solid;
						for (int zoneIndex = 0; zoneIndex < this.Main.getTerrain().GeometricalZone.Count; zoneIndex++)
						{
							List<Vector3> zonePolygon = this.Main.getTerrain().GeometricalZone[zoneIndex].Drawpoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>();
							Microsoft.Xna.Framework.Color zoneColor = this.Main.getTerrain().GeometricalZone[zoneIndex].mycolor;
							zonePen = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1.0);
							zonePen.DashStyle = XDashStyle.Solid;
							Vector3 centerOfPoints = Mathes.getCenterOfPoints(zonePolygon);
							centerOfPoints = Mathes.getPointInNewBase(centerOfPoints, new List<Vector3>
							{
								unitX,
								unitY,
								unitZ
							}) - center;
							Vector3 scaledCenter = new Vector3((float)(centerOfPoints.X * drawScale), (float)(centerOfPoints.Y * drawScale), 0f);
							double textX = centerX + scaledCenter.X;
							double textY = centerY - scaledCenter.Y;
							this.size = this.gfx.MeasureString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular);
							this.gfx.DrawString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), textX - this.size.Width / 2.0, textY);
							for (int pointIndex = 0; pointIndex < zonePolygon.Count; pointIndex++)
							{
								Vector3 start = Mathes.getPointInNewBase(zonePolygon[pointIndex % zonePolygon.Count], new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								}) - center;
								Vector3 end = Mathes.getPointInNewBase(zonePolygon[(pointIndex + 1) % zonePolygon.Count], new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								}) - center;
								Vector3 scaledStart = new Vector3((float)(start.X * drawScale), (float)(start.Y * drawScale), 0f);
								Vector3 scaledEnd = new Vector3((float)(end.X * drawScale), (float)(end.Y * drawScale), 0f);
								double x1 = centerX + scaledStart.X;
								double y1 = centerY - scaledStart.Y;
								double x2 = centerX + scaledEnd.X;
								double y2 = centerY - scaledEnd.Y;
								this.gfx.DrawLine(zonePen, x1, y1, x2, y2);
							}
						}
					}
				}
				if (this.PrintOptions.printPoints)
				{
					if (comboBoxExZonesToBePrinted != 0)
					{
						// In zone mode the zone's points list must have more than two entries to
						// be treated as a polygon. A point is drawn if it lies inside that polygon
						// or is assigned to the zone itself.
						List<Vector3> zonePoints = this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].points;
						if (zonePoints.Count > 2)
						{
							for (int pointIndex = 0; pointIndex < this.Main.getTerrain().GeometricalPoints.Count; pointIndex++)
							{
								DrawPoint drawPoint = this.Main.getTerrain().GeometricalPoints[pointIndex];
								if (Mathes.VerifyIfPointIsInsidePolygon(zonePoints, this.Main.getTerrain().GeometricalPoints[pointIndex].sphere.Position) || drawPoint.geometricalZone == this.Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1])
								{
									Vector3 relative = Mathes.getPointInNewBase(drawPoint.sphere.Position, new List<Vector3>
									{
										unitX,
										unitY,
										unitZ
									}) - center;
									Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
									double pointX = centerX + scaled.X;
									double pointY = centerY - scaled.Y;
									// The point marker radius is a fixed page size from the
									// configuration and is not multiplied by drawScale, so markers
									// keep the same size at any zoom.
									double radius = (double)this.Main.getConfiguration().RadioGeometricalZonePrint;
									this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), pointX - radius, pointY - radius, 2.0 * radius, 2.0 * radius);
								}
							}
						}
					}
					else
					{
						for (int pointIndex = 0; pointIndex < this.Main.getTerrain().GeometricalPoints.Count; pointIndex++)
						{
							Vector3 relative = Mathes.getPointInNewBase(this.Main.getTerrain().GeometricalPoints[pointIndex].sphere.Position, new List<Vector3>
							{
								unitX,
								unitY,
								unitZ
							}) - center;
							Vector3 scaled = new Vector3((float)(relative.X * drawScale), (float)(relative.Y * drawScale), 0f);
							double pointX = centerX + scaled.X;
							double pointY = centerY - scaled.Y;
							double radius = (double)this.Main.getConfiguration().RadioGeometricalZonePrint;
							this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), pointX - radius, pointY - radius, 2.0 * radius, 2.0 * radius);
						}
					}
				}
				if (this.PrintOptions.grid)
				{
					double gridSpacing = 10.0;
					// gridIndex 0 to 7 selects spacings 1, 5, 10, 15, 20, 25, 50 and 100 world
					// units. Any other index keeps the default of 10.
					switch (this.PrintOptions.gridIndex)
					{
					case 0:
						gridSpacing = 1.0;
						break;
					case 1:
						gridSpacing = 5.0;
						break;
					case 2:
						gridSpacing = 10.0;
						break;
					case 3:
						gridSpacing = 15.0;
						break;
					case 4:
						gridSpacing = 20.0;
						break;
					case 5:
						gridSpacing = 25.0;
						break;
					case 6:
						gridSpacing = 50.0;
						break;
					case 7:
						gridSpacing = 100.0;
						break;
					}
					Vector3 gridOrigin = new Vector3((float)centerX, (float)centerY, 0f);
					// The grid is turned with the plan. One family of lines runs parallel to the
					// north arrow, and the other runs at 90° to it, along gridDirection.
					Vector3 gridDirection = Mathes.RotationXYbyAnyDegrees(northDirection, Vector3.Zero, 90f);
					// lineCount is the number of spacings from the centre to either side across
					// 90% of the page width. Example: width 800, scale 3.42 and spacing 10 give
					// 720 / 3.42 / 10 / 2 ≈ 10.5, which rounds up to 11. Lines are then drawn for
					// indexes -11 to 11.
					int lineCount = (int)Math.Ceiling((double)page.Width * 0.9 / drawScale / gridSpacing / 2.0);
					XPen gridPen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1.0);
					gridPen.DashStyle = XDashStyle.Dash;
					Vector3 topLeft = new Vector3((float)((double)page.Width * 0.05), (float)this.actualLine, 0f);
					Vector3 bottomLeft = new Vector3((float)((double)page.Width * 0.05), (float)((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
					Vector3 topRight = new Vector3((float)((double)page.Width * 0.95), (float)this.actualLine, 0f);
					Vector3 bottomRight = new Vector3((float)((double)page.Width * 0.95), (float)((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
					// Label boxes are recorded as they are placed so that no two overlap. The list
					// starts with a box the size of the translated "Drilling Plan" text, sitting
					// just above actualLine at the left margin.
					List<RectangleF> occupiedAreas = new List<RectangleF>();
					this.text = "Drilling Plan";
					this.text = Class.General_Class.Translation.getTranslation(this.text, this.Main);
					this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
					occupiedAreas.Add(new RectangleF((float)((double)page.Width * 0.05), (float)(actualLine - this.size.Height), (float)this.size.Width, (float)this.size.Height));
					for (int lineIndex = -lineCount; lineIndex <= lineCount; lineIndex++)
					{
						List<Vector3> crossings = new List<Vector3>();
						// Each line passes through the page centre shifted by lineIndex × spacing
						// × drawScale. It is intersected with all four frame edges, with a
						// tolerance of 1 on each edge. It is drawn only when exactly two crossings
						// are found. Lines that miss the frame, or that hit a corner and are
						// counted on two edges, are skipped.
						Vector3 lineStart = gridOrigin + gridDirection * (float)((double)((float)lineIndex) * gridSpacing * drawScale);
						Vector3 endpoint = gridOrigin + gridDirection * (float)((double)((float)lineIndex) * gridSpacing * drawScale) + northDirection;
						Mathes.intersectionTwoLines leftCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, topLeft, bottomLeft);
						if (!leftCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftCrossing.intersection, 1f))
						{
							crossings.Add(leftCrossing.intersection);
						}
						Mathes.intersectionTwoLines topCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, topLeft, topRight);
						if (!topCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topCrossing.intersection, 1f))
						{
							crossings.Add(topCrossing.intersection);
						}
						Mathes.intersectionTwoLines rightCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, bottomRight, topRight);
						if (!rightCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightCrossing.intersection, 1f))
						{
							crossings.Add(rightCrossing.intersection);
						}
						Mathes.intersectionTwoLines bottomCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, bottomLeft, bottomRight);
						if (!bottomCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomLeft, bottomRight, bottomCrossing.intersection, 1f))
						{
							crossings.Add(bottomCrossing.intersection);
						}
						if (crossings.Count == 2)
						{
							this.gfx.DrawLine(gridPen, crossings[0].X, crossings[0].Y, crossings[1].X, crossings[1].Y);
							// The X-coordinate label goes at the upper crossing. The crossing is
							// turned back into plan coordinates by undoing the centre, the Y flip
							// and the scale, then returned to world axes and shifted by the first
							// initial coordinate. It is drawn only if it does not overlap an
							// earlier label and the crossing lies at the frame's top edge.
							if (crossings[0].Y < crossings[1].Y)
							{
								Vector3 worldPoint = new Vector3((float)(center.X - (double)(gridOrigin.X - crossings[0].X) / (double)drawScale), (float)(center.Y - (double)(crossings[0].Y - gridOrigin.Y) / (double)drawScale), 0f);
								worldPoint = Mathes.getPointInCanonicBase(worldPoint, new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								});
								// "{0:#,0}" rounds the coordinate to a whole number and adds
								// digit-group separators.
								this.text = string.Format("{0:#,0}", worldPoint.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
								this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
								RectangleF labelArea = new RectangleF((float)(crossings[0].X - this.size.Width / 2.0), (float)(crossings[0].Y - this.size.Height - 2.0), (float)this.size.Width, (float)this.size.Height);
								if (!occupiedAreas.Any((RectangleF x) => x.IntersectsWith(labelArea)) && crossings[0].Y - 2.0 < this.actualLine)
								{
									this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[0].X - this.size.Width / 2.0, crossings[0].Y - 2.0);
									occupiedAreas.Add(labelArea);
								}
							}
							else
							{
								Vector3 worldPoint = new Vector3((float)(center.X - (double)(gridOrigin.X - crossings[1].X) / (double)drawScale), (float)(center.Y - (double)(crossings[1].Y - gridOrigin.Y) / (double)drawScale), 0f);
								worldPoint = Mathes.getPointInCanonicBase(worldPoint, new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								});
								this.text = string.Format("{0:#,0}", worldPoint.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
								this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
								RectangleF labelArea = new RectangleF((float)(crossings[1].X - this.size.Width / 2.0), (float)(crossings[1].Y - this.size.Height - 2.0), (float)this.size.Width, (float)this.size.Height);
								if (!occupiedAreas.Any((RectangleF x) => x.IntersectsWith(labelArea)) && crossings[1].Y - 2.0 < this.actualLine)
								{
									this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[1].X - this.size.Width / 2.0, crossings[1].Y - 2.0);
									occupiedAreas.Add(labelArea);
								}
							}
						}
					}
					// The second family is offset along north and runs along gridDirection. It is
					// labelled with the Y coordinate plus the second initial coordinate, at the
					// crossing further to the left. The label appears only when that crossing is
					// on the frame's left edge and does not overlap another label.
					for (int lineIndex = -lineCount; lineIndex <= lineCount; lineIndex++)
					{
						List<Vector3> crossings = new List<Vector3>();
						Vector3 lineStart = gridOrigin + northDirection * (float)((double)((float)lineIndex) * gridSpacing * drawScale);
						Vector3 endpoint = gridOrigin + northDirection * (float)((double)((float)lineIndex) * gridSpacing * drawScale) + gridDirection;
						Mathes.intersectionTwoLines leftCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, topLeft, bottomLeft);
						if (!leftCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftCrossing.intersection, 1f))
						{
							crossings.Add(leftCrossing.intersection);
						}
						Mathes.intersectionTwoLines topCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, topLeft, topRight);
						if (!topCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topCrossing.intersection, 1f))
						{
							crossings.Add(topCrossing.intersection);
						}
						Mathes.intersectionTwoLines rightCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, bottomRight, topRight);
						if (!rightCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightCrossing.intersection, 1f))
						{
							crossings.Add(rightCrossing.intersection);
						}
						Mathes.intersectionTwoLines bottomCrossing = Mathes.getIntersectionTwoLines2D(lineStart, endpoint, bottomLeft, bottomRight);
						if (!bottomCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomLeft, bottomRight, bottomCrossing.intersection, 1f))
						{
							crossings.Add(bottomCrossing.intersection);
						}
						if (crossings.Count == 2)
						{
							this.gfx.DrawLine(gridPen, crossings[0].X, crossings[0].Y, crossings[1].X, crossings[1].Y);
							if (crossings[0].X < crossings[1].X)
							{
								Vector3 worldPoint = new Vector3((float)(center.X - (double)(gridOrigin.X - crossings[0].X) / (double)drawScale), (float)(center.Y - (double)(crossings[0].Y - gridOrigin.Y) / (double)drawScale), 0f);
								worldPoint = Mathes.getPointInCanonicBase(worldPoint, new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								});
								this.text = string.Format("{0:#,0}", worldPoint.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
								this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
								RectangleF labelArea = new RectangleF((float)(crossings[0].X + 1.0), (float)(crossings[0].Y - this.size.Height - 2.0), (float)this.size.Width, (float)this.size.Height);
								if (!occupiedAreas.Any((RectangleF x) => x.IntersectsWith(labelArea)) && crossings[0].X - 1.0 < (double)page.Width * 0.05)
								{
									this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[0].X + 1.0, crossings[0].Y - 2.0);
									occupiedAreas.Add(labelArea);
								}
							}
							else
							{
								Vector3 worldPoint = new Vector3((float)(center.X - (double)(gridOrigin.X - crossings[1].X) / (double)drawScale), (float)(center.Y - (double)(crossings[1].Y - gridOrigin.Y) / (double)drawScale), 0f);
								worldPoint = Mathes.getPointInCanonicBase(worldPoint, new List<Vector3>
								{
									unitX,
									unitY,
									unitZ
								});
								this.text = string.Format("{0:#,0}", worldPoint.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
								this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
								RectangleF labelArea = new RectangleF((float)(crossings[1].X + 1.0), (float)(crossings[1].Y - this.size.Height - 2.0), (float)this.size.Width, (float)this.size.Height);
								if (!occupiedAreas.Any((RectangleF x) => x.IntersectsWith(labelArea)) && crossings[1].X - 1.0 < (double)page.Width * 0.05)
								{
									this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[1].X + 1.0, crossings[1].Y - 2.0);
									occupiedAreas.Add(labelArea);
								}
							}
						}
					}
				}
				if (this.PrintOptions.scale)
				{
					// The scale bar starts 10 units in from the frame's bottom-left corner and is
					// one Calibri 10 line tall.
					double barX = (double)page.Width * 0.05 + 10.0;
					double barY = (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - 10.0 - this.fontCalibri10Regular.GetHeight();
					// Each segment covers 5 × step world units, and step grows by 1 until a
					// segment is at least 2% of the page width. Example: width 800 and scale 3.42
					// give 17.1 ≥ 16, so step stays 1.
					double step = 1.0;
					double barWidth = 5.0 * step * drawScale;
					while (barWidth < (double)page.Width * 0.02)
					{
						step += 1.0;
						barWidth = 5.0 * step * drawScale;
					}
					int segment = 1;
					bool drawing = true;
					// Segments alternate between outlined (odd) and filled (even). Drawing stops
					// when the next segment would end past 20% of the page width, though the first
					// segment is always drawn. Example: starting at 50 with 17.1 per segment, six
					// segments fit before 169.7 > 160. Each segment's right end is labelled with 5
					// × step × its number, and "0" marks the start.
					while (drawing)
					{
						if (barX + barWidth > (double)page.Width * 0.2 && segment > 1)
						{
							drawing = false;
						}
						else
						{
							if (segment % 2 == 0)
							{
								this.gfx.DrawRectangle(XBrushes.Black, barX, barY, barWidth, this.fontCalibri10Regular.GetHeight());
							}
							else
							{
								this.gfx.DrawRectangle(XPens.Black, barX, barY, barWidth, this.fontCalibri10Regular.GetHeight());
							}
							this.text = string.Format("{0:#,0}", 5.0 * step * segment);
							this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
							this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, barWidth + barX - this.size.Width / 2.0, barY - 3.0);
							if (segment == 1)
							{
								this.text = "0";
								this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
								this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, barX - this.size.Width / 2.0, barY - 3.0);
							}
							barX += barWidth;
							segment++;
						}
					}
				}
				// The toe info, legend and comment are drawn last, on top of the plan. Every early
				// return above leaves all three out.
				this.drawToeInfo(page);
				this.drawLegend(page, 2);
				this.drawComment(page);
			}
			catch (Exception)
			{
			}
		}
	}
}
