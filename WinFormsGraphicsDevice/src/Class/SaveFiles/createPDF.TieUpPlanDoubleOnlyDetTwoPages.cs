/*
 * Draws one part of a tie-up plan into a PDF page: boreholes, surface connections with delay
 * labels, electronic firing paths, contour and time isolines, crest and toe lines, zones, points,
 * a rotated coordinate grid, a north arrow, a scale bar and legends. The plan is split into parts
 * addressed by a two-character position code, either four quarters or, with isTwoPages, two
 * halves. Every part uses the same world-to-page transform with its own centre and clip box, so
 * each part shows its own share of the plan. All drawing goes through the shared gfx, text, size
 * and actualLine fields of the partial class. Header, title and frame must therefore be placed
 * before actualLine is read to size the plan area.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
	public partial class createPDF
	{
		/// <summary>
		/// Renders the part of the plan chosen by position. With isTwoPages false, "00", "10", "01"
		/// and "11" are the top-left, bottom-left, top-right and bottom-right quarters; this
		/// follows from the frame edges, grid labels and centres chosen below. With isTwoPages true
		/// only "00" (left half) and "01" (right half) get a frame and a centre. Some decorations
		/// belong to one part only: header, title and north arrow to "00", scale bar to "10",
		/// legends and toe info to "11", and the comment to "01".
		/// </summary>
		private void drawTieUpPlanDoubleOnlyDet(PdfPage page, string position, bool isTwoPages)
		{
			// No exception leaves this method. The outer catch ends drawing of the part at the
			// failing step and keeps whatever was already drawn on the page.
			try
			{
				try
				{
					// EditPath is prepared before its Connections are read further down for hole
					// fills, path lines and the path legend. A failure in prepareAll is ignored,
					// so the plan is still drawn with whatever state EditPath holds.
					bool hasEditPath = this.Main.EditPath != null;
					if (hasEditPath)
					{
						this.Main.EditPath.prepareAll();
					}
				}
				catch
				{
				}
				// With no boreholes the method creates no page and draws nothing. This also keeps
				// the Max and Min calls over the plan points below from running without any
				// borehole positions.
				bool noBoreholes = this.Main.getTerrain().BoreholesList.Count < 1;
				if (!noBoreholes)
				{
					// In preview the caller's page and gfx are drawn on. Otherwise each call
					// appends a new page sized by myPdfSizePlan, replaces the page argument with
					// it and binds gfx to it, so every part of a split plan gets its own page.
					bool createPage = !this.isPreview;
					if (createPage)
					{
						page = this.document.AddPage();
						page.Size = this.myPdfSizePlan;
						this.gfx = XGraphics.FromPdfPage(page);
						page.Orientation = PdfSharp.PageOrientation.Landscape;
					}
					// Only part "00" carries the header block. Every later vertical position is
					// measured from actualLine, so the header and title must be handled before the
					// frame and plan area are computed.
					bool drawHeader = position == "00";
					if (drawHeader)
					{
						this.drawHeadInfo(page, false);
					}
					// actualPage is a counter shared with the other sections. It is increased by
					// one whenever any of the listed sections is enabled, regardless of position,
					// so each part call advances it.
					bool hasPreviousPages = this.PrintOptions.explosiveOrdering || this.PrintOptions.accessoriesOrdering || this.PrintOptions.blastResume || this.PrintOptions.comments || this.PrintOptions.chargeRuleDesign || this.PrintOptions.boreholeInformation;
					if (hasPreviousPages)
					{
						this.actualPage++;
					}
					// The title is translated before it is measured and is drawn only on part
					// "00", at 5% of the page width. actualLine still advances by 3 on every part,
					// so all parts share the same top offset for frame and plan.
					this.text = "Tie-up Plan";
					this.text = Translation.getTranslation(this.text, this.Main);
					this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
					bool drawTitle = position == "00";
					if (drawTitle)
					{
						this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, this.actualLine);
					}
					this.actualLine += 3.0;
					// The frame is drawn piecewise: each part draws only its outer edges, so the
					// parts form one rectangle when laid side by side. Upper parts get the top
					// edge, lower parts the bottom, left parts the left side and right parts the
					// right side. The frame spans x from 5% to 95% of the page width and y from
					// actualLine down to 96% of the page height minus two heights of
					// fontCalibri8Regular. That bottom edge recurs throughout as the lower limit
					// of the plan area.
					bool isSinglePage = !isTwoPages;
					if (isSinglePage)
					{
						if (position != null)
						{
							if (!(position == "00"))
							{
								if (!(position == "10"))
								{
									if (!(position == "01"))
									{
										if (position == "11")
										{
											this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
											this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, this.actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
										}
									}
									else
									{
										this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.95, this.actualLine);
										this.gfx.DrawLine(new XPen(XColors.Black, 0.95), (double)page.Width * 0.95, this.actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
									}
								}
								else
								{
									this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
									this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
								}
							}
							else
							{
								this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.95, this.actualLine);
								this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
							}
						}
					}
					else
					{
						// In two-part mode both halves get the top and bottom edges plus their
						// outer side. Codes other than "00" and "01" get no frame here.
						if (position != null)
						{
							if (!(position == "00"))
							{
								if (position == "01")
								{
									this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.95, this.actualLine);
									this.gfx.DrawLine(new XPen(XColors.Black, 0.95), (double)page.Width * 0.95, this.actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
									this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
								}
							}
							else
							{
								this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.95, this.actualLine);
								this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, this.actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
								this.gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, (double)page.Width * 0.95, (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
							}
						}
					}
					// baseX, baseY and baseZ form the plan coordinate system. Every world point is
					// converted into it with getPointInNewBase before scaling, and the grid
					// converts page points back with getPointInCanonicBase, so both directions
					// must use the same three vectors. They start as the unit axes, which means no
					// rotation.
					Microsoft.Xna.Framework.Vector3 baseX = Microsoft.Xna.Framework.Vector3.UnitX;
					Microsoft.Xna.Framework.Vector3 baseY = Microsoft.Xna.Framework.Vector3.UnitY;
					Microsoft.Xna.Framework.Vector3 baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;
					// Best-north alignment needs more than three boreholes. It turns the plan so
					// that the direction of its largest span runs along the page's horizontal
					// axis.
					bool useBestNorth = this.Main.getTerrain().BoreholesList.Count > 3 && this.PrintOptions.useBestNorth;
					if (useBestNorth)
					{
						// The candidates are what ConvexHull.getPoly returns for the borehole
						// positions. Every crest, toe, zone and point position is added when that
						// layer is printed, so the alignment accounts for everything that will be
						// drawn.
						List<Microsoft.Xna.Framework.Vector3> outlinePoints = (from x in this.Main.getTerrain().BoreholesList
																	   select x.Position).ToList<Microsoft.Xna.Framework.Vector3>();
						outlinePoints = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.ConvexHull.getPoly(outlinePoints);
						bool crestAndToe = this.PrintOptions.crestAndToe;
						if (crestAndToe)
						{
							outlinePoints.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
							outlinePoints.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
						}
						bool printZones = this.PrintOptions.printZones;
						if (printZones)
						{
							for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
							{
								GeometricalZone geometricalZone = this.Main.getTerrain().GeometricalZone[i];
								outlinePoints.AddRange((from x in geometricalZone.Drawpoints
												select x.sphere.Position).ToList<Microsoft.Xna.Framework.Vector3>());
							}
						}
						bool printPoints = this.PrintOptions.printPoints;
						if (printPoints)
						{
							for (int j = 0; j < this.Main.getTerrain().GeometricalPoints.Count; j++)
							{
								DrawPoint drawPoint = this.Main.getTerrain().GeometricalPoints[j];
								outlinePoints.Add(drawPoint.sphere.Position);
							}
						}
						// Searches ordered pairs for the largest axis-aligned span, max(|dx|,
						// |dy|), rounded to three decimals. A pair whose span is within 0.01 of
						// the best replaces it when its cross span, min(|dx|, |dy|), is smaller,
						// which prefers a pair lying closer to an axis. The starting values
						// -100000 and 1000000 let the first pair win.
						int startIndex = 0;
						int endIndex = 0;
						double maxSpan = -100000.0;
						double minSpan = 1000000.0;
						for (int k = 0; k < outlinePoints.Count - 1; k++)
						{
							for (int l = 0; l < outlinePoints.Count; l++)
							{
								Microsoft.Xna.Framework.Vector3 pointA = outlinePoints[k];
								Microsoft.Xna.Framework.Vector3 pointB = outlinePoints[l];
								// Example: points (0,0) and (100,10) give span 100 and cross span
								// 10. A later pair (0,0) and (100,2) has the same span and cross
								// span 2, so it replaces the first through the tie-break branch.
								double span = Math.Round((double)Math.Max(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
								double crossSpan = Math.Round((double)Math.Min(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
								bool isLonger = span > maxSpan;
								if (isLonger)
								{
									maxSpan = span;
									startIndex = k;
									endIndex = l;
									minSpan = crossSpan;
								}
								else
								{
									bool isSameButStraighter = Math.Abs(span - maxSpan) < 0.01 && crossSpan < minSpan;
									if (isSameButStraighter)
									{
										maxSpan = span;
										startIndex = k;
										endIndex = l;
										minSpan = crossSpan;
									}
								}
							}
						}
						// baseX is the horizontal direction between the chosen pair, with height
						// removed and normalised. baseY is UnitZ crossed with baseX, the in-plane
						// direction 90 degrees counter-clockwise from it.
						baseX = outlinePoints[endIndex] - outlinePoints[startIndex];
						baseX.Z = 0;
						baseX.Normalize();
						baseY = Microsoft.Xna.Framework.Vector3.Cross(Microsoft.Xna.Framework.Vector3.UnitZ, baseX);
						baseY.Normalize();
						baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;
						// The flips make baseX point toward positive world X and baseY toward
						// positive world Y. Example: a pair direction of (-1,0,0) gives baseY =
						// (0,-1,0) from the cross product; both are then flipped, to (1,0,0) and
						// (0,1,0).
						bool flipX = baseX.X < 0f;
						if (flipX)
						{
							baseX *= -1f;
						}
						bool flipY = baseY.Y < 0f;
						if (flipY)
						{
							baseY *= -1f;
						}
					}
					else
					{
						// Without best north, the axes are rotated by the user's printAzimuthValue
						// through RotationXYbyAnyDegrees, but again only with more than three
						// boreholes. With three or fewer, the unit axes are used unchanged.
						bool rotateByAzimuth = this.Main.getTerrain().BoreholesList.Count > 3;
						if (rotateByAzimuth)
						{
							baseX = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseX, Microsoft.Xna.Framework.Vector3.Zero, PrintOptions.printAzimuthValue);
							baseY = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseY, Microsoft.Xna.Framework.Vector3.Zero, PrintOptions.printAzimuthValue);
						}
					}
					WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(Microsoft.Xna.Framework.Vector3.UnitY, baseY);
					// Page y grows downward, so the arrow direction on the page is baseY with both
					// components negated. With the unit base this gives (0,-1), straight up the
					// page.
					Microsoft.Xna.Framework.Vector3 northDirection = new Microsoft.Xna.Framework.Vector3(-baseY.X, -baseY.Y, 0f);
					northDirection.Normalize();
					// The arrow's base sits 5% of the page height right of the left frame edge and
					// below actualLine. The arrow is 3% of the page height long. Its base corners
					// lie 0.2% of the page height to each side along the perpendicular. The three
					// corners are cut to whole points by the System.Drawing.Point conversion.
					Microsoft.Xna.Framework.Vector3 arrowBase = new Microsoft.Xna.Framework.Vector3((float)((double)page.Width * 0.05 + (double)page.Height * 0.05), (float)(this.actualLine + (double)page.Height * 0.05), 0f);
					Microsoft.Xna.Framework.Vector3 arrowTip = arrowBase + (float)((double)page.Height * 0.03) * northDirection;
					Microsoft.Xna.Framework.Vector3 arrowDirection = arrowTip - arrowBase;
					arrowDirection.Normalize();
					Microsoft.Xna.Framework.Vector3 arrowNormal = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(arrowDirection, Microsoft.Xna.Framework.Vector3.Zero, 90f);
					Microsoft.Xna.Framework.Vector3 arrowLeft = arrowBase + (float)((double)page.Height * 0.002) * arrowNormal;
					Microsoft.Xna.Framework.Vector3 arrowRight = arrowBase - (float)((double)page.Height * 0.002) * arrowNormal;
					List<System.Drawing.Point> arrowPoints = new List<System.Drawing.Point>
					{
						new System.Drawing.Point((int)arrowTip.X, (int)arrowTip.Y),
						new System.Drawing.Point((int)arrowLeft.X, (int)arrowLeft.Y),
						new System.Drawing.Point((int)arrowRight.X, (int)arrowRight.Y)
					};
					bool drawNorthArrow = position == "00";
					if (drawNorthArrow)
					{
						this.gfx.DrawPolygon(XBrushes.Black, arrowPoints.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
					}
					// The "N" label is centred horizontally on the arrow tip and raised by one
					// point. Like the arrow, it is drawn only on part "00".
					this.text = "N";
					this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
					Microsoft.Xna.Framework.Vector3 northLabelPosition = arrowTip + new Microsoft.Xna.Framework.Vector3((float)(-(float)this.size.Width / 2.0), -1f, 0f);
					bool drawNorthLabel = position == "00";
					if (drawNorthLabel)
					{
						this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, northLabelPosition.X, northLabelPosition.Y);
					}
					// planPoints holds every printed world position in plan coordinates and is
					// used only to find the extents and the part centre. Layers that are switched
					// off do not widen the plan.
					List<Microsoft.Xna.Framework.Vector3> planPoints = (from x in this.Main.getTerrain().BoreholesList
																   select WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.Position, new List<Microsoft.Xna.Framework.Vector3>
																   {
																	   baseX,
																	   baseY,
																	   baseZ
																   })).ToList<Microsoft.Xna.Framework.Vector3>();
					bool addCrestAndToe = this.PrintOptions.crestAndToe;
					if (addCrestAndToe)
					{
						planPoints.AddRange(from x in this.Main.getTerrain().CrestAndToe.Crest
									   select WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3>
									   {
										   baseX,
										   baseY,
										   baseZ
									   }));
						planPoints.AddRange(from x in this.Main.getTerrain().CrestAndToe.Toe
									   select WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3>
									   {
										   baseX,
										   baseY,
										   baseZ
									   }));
					}
					bool addZones = this.PrintOptions.printZones;
					if (addZones)
					{
						for (int m = 0; m < this.Main.getTerrain().GeometricalZone.Count; m++)
						{
							GeometricalZone zone = this.Main.getTerrain().GeometricalZone[m];
							planPoints.AddRange(from x in zone.Drawpoints
										   select WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.sphere.Position, new List<Microsoft.Xna.Framework.Vector3>
										   {
											   baseX,
											   baseY,
											   baseZ
										   }));
						}
					}
					bool addPoints = this.PrintOptions.printPoints;
					if (addPoints)
					{
						planPoints.AddRange(((from x in this.Main.getTerrain().GeometricalPoints
										 select x.sphere.Position).ToList<Microsoft.Xna.Framework.Vector3>()).Select((Microsoft.Xna.Framework.Vector3 x) => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3>
						{
							baseX,
							baseY,
							baseZ
						})).ToList<Microsoft.Xna.Framework.Vector3>());
					}
					// In four-part mode each part covers half the plan width and half its height;
					// in two-part mode, half the width and the full height. Example: x from 0 to
					// 200 and y from 0 to 80 give extentX 100 and extentY 40, or 80 in two-part
					// mode.
					double extentX = 1.0;
					double extentY = 1.0;
					bool isSinglePageExtent = !isTwoPages;
					if (isSinglePageExtent)
					{
						extentX = (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) - planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X)) / 2.0;
						extentY = (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) - planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y)) / 2.0;
					}
					else
					{
						extentX = (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) - planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X)) / 2.0;
						extentY = (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) - planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y));
					}
					// When all points coincide both extents are 0, and the scale below would be
					// infinite in both directions. Setting extentX to 1 gives a finite scale.
					if (extentX == 0 && extentY == 0)
					{
						extentX = 1;
					}
					// center is the plan point that lands at the middle of the part's area. For
					// "00" it lies a quarter of the way from min X to max X and three quarters of
					// the way from min Y to max Y; plan Y points up the page, so that is the
					// upper-left quarter. With x from 0 to 200 and y from 0 to 80, the centres are
					// "00" (50,60), "10" (50,20), "01" (150,60) and "11" (150,20).
					Microsoft.Xna.Framework.Vector3 center = default(Microsoft.Xna.Framework.Vector3);
					bool isSinglePageCenter = !isTwoPages;
					if (isSinglePageCenter)
					{
						if (position != null)
						{
							if (position == "00")
							{
								center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 1.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 3.0 / 4.0)), 0f);
							}
							else
							{
								if (!(position == "10"))
								{
									if (!(position == "01"))
									{
										if (position == "11")
										{
											center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 3.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 1.0 / 4.0)), 0f);
										}
									}
									else
									{
										center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 1.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 3.0 / 4.0)), 0f);
									}
								}
								else
								{
									center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 3.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) * 1.0 / 4.0)), 0f);
								}
							}
						}
					}
					else
					{
						// Two-part mode centres vertically on the middle of the Y range. Only "00"
						// and "01" get a centre; any other code leaves center at the zero vector.
						if (position != null)
						{
							if (!(position == "00"))
							{
								if (position == "01")
								{
									center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) / 2.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) / 2.0)), 0f);
								}
							}
							else
							{
								center = new Microsoft.Xna.Framework.Vector3((float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.X) * 3.0 / 4.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.X) * 1.0 / 4.0)), (float)(planPoints.Min((Microsoft.Xna.Framework.Vector3 x) => x.Y) / 2.0 + (double)(planPoints.Max((Microsoft.Xna.Framework.Vector3 x) => x.Y) / 2.0)), 0f);
							}
						}
					}
					// centerX and centerY are the page point that center maps to. They are the
					// horizontal middle of the page and the vertical middle between actualLine and
					// the bottom frame edge.
					double centerX = (double)page.Width * 0.5;
					double centerY = ((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0) / 2.0 + this.actualLine / 2.0;
					// The width budget is 95% of the framed 90% of the page width, and the first
					// scale, in points per plan unit, fits extentX into it. Example: a page width
					// of 800 gives 684 points, and extentX 100 gives 6.84 points per unit.
					double availableWidth = (double)page.Width * 0.9 * 0.95;
					double scale = availableWidth / extentX;
					// The scale shrinks by 1% per step until extentY fits between actualLine and
					// the bottom frame edge, less another 5% of the page height. Example: 6.84
					// with extentY 40 needs 273.6 points, so a taller area takes no step. The
					// IsInfinity test ends the loop when extentX is 0 but extentY is not.
					while (extentY * scale > (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine && !double.IsInfinity(scale))
					{
						scale *= 0.99;
					}
					// In that case the scale comes from the height budget alone. The final 1%
					// reduction leaves a small margin in every layout.
					if (double.IsInfinity(scale))
					{
						scale = ((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine) / extentY;
					}
					scale *= 0.99;
					// The clip box is the part's area: scale times extent, centred on centerX and
					// centerY, plus 3 points on each side. Each part's extent covers only its
					// share of the plan, so elements outside the box belong to another part and
					// are skipped. Most layers test each end of a segment, so a segment crossing
					// the border is drawn whole on both parts.
					double minX = centerX - scale * extentX / 2.0 - 3.0;
					double minY = centerY - scale * extentY / 2.0 - 3.0;
					double maxX = centerX + scale * extentX / 2.0 + 3.0;
					double maxY = centerY + scale * extentY / 2.0 + 3.0;
					// Contours are drawn in translucent light grey. The loop steps through
					// VertexPositionColorNormal four vertices at a time and takes vertices i and
					// i+1 as the ends of one segment. The time isolines below use the same loop.
					bool contourLines = this.PrintOptions.contourLines;
					if (contourLines)
					{
						XPen contourPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
						contourPen.DashStyle = XDashStyle.Solid;
						for (int isolineIndex = 0; isolineIndex < this.Main.getTerrain().IsolinesTerrain.Count; isolineIndex++)
						{
							for (int vertexIndex = 0; vertexIndex < this.Main.getTerrain().IsolinesTerrain[isolineIndex].VertexPositionColorNormal.Count; vertexIndex += 4)
							{
								Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[isolineIndex].VertexPositionColorNormal[vertexIndex].Position, new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[isolineIndex].VertexPositionColorNormal[vertexIndex + 1].Position, new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								// Every layer maps a plan point the same way: subtract center,
								// multiply by scale, add x to centerX and subtract y from centerY
								// because page y grows downward. Example: at scale 6.84, a point
								// 10 units right of and 5 units above center lands at (centerX +
								// 68.4, centerY - 34.2).
								Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
								Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
								double x1 = centerX + scaledStart.X;
								double y1 = centerY - scaledStart.Y;
								double x2 = centerX + scaledEnd.X;
								double y2 = centerY - scaledEnd.Y;
								// A segment is kept when either end lies strictly inside the clip
								// box.
								bool isVisible = (x1 > minX && x1 < maxX && y1 > minY && y1 < maxY) || (x2 > minX && x2 < maxX && y2 > minY && y2 < maxY);
								if (isVisible)
								{
									this.gfx.DrawLine(contourPen, x1, y1, x2, y2);
								}
							}
						}
					}
					// Crest and toe are open polylines joining consecutive points, the crest in
					// red and the toe in blue, both at alpha 120. A list with fewer than two
					// points draws nothing.
					bool drawCrestAndToe = this.PrintOptions.crestAndToe;
					if (drawCrestAndToe)
					{
						for (int crestIndex = 0; crestIndex < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; crestIndex++)
						{
							Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[crestIndex], new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[crestIndex + 1], new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
							Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
							double x1 = centerX + scaledStart.X;
							double y1 = centerY - scaledStart.Y;
							double x2 = centerX + scaledEnd.X;
							double y2 = centerY - scaledEnd.Y;
							bool isVisible = (x1 > minX && x1 < maxX && y1 > minY && y1 < maxY) || (x2 > minX && x2 < maxX && y2 > minY && y2 < maxY);
							if (isVisible)
							{
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1.0), x1, y1, x2, y2);
							}
						}
						for (int toeIndex = 0; toeIndex < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; toeIndex++)
						{
							Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[toeIndex], new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[toeIndex + 1], new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
							Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
							double x1 = centerX + scaledStart.X;
							double y1 = centerY - scaledStart.Y;
							double x2 = centerX + scaledEnd.X;
							double y2 = centerY - scaledEnd.Y;
							bool isVisible = (x1 > minX && x1 < maxX && y1 > minY && y1 < maxY) || (x2 > minX && x2 < maxX && y2 > minY && y2 < maxY);
							if (isVisible)
							{
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1.0), x1, y1, x2, y2);
							}
						}
					}
					// Time isolines use each isoline's own Color at alpha 100 and a width of 0.5.
					bool timeIsolines = this.PrintOptions.timeIsolines;
					if (timeIsolines)
					{
						for (int isolineIndex = 0; isolineIndex < this.Main.getTerrain().Isolines.Count; isolineIndex++)
						{
							for (int vertexIndex = 0; vertexIndex < this.Main.getTerrain().Isolines[isolineIndex].VertexPositionColorNormal.Count; vertexIndex += 4)
							{
								Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().Isolines[isolineIndex].VertexPositionColorNormal[vertexIndex].Position, new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().Isolines[isolineIndex].VertexPositionColorNormal[vertexIndex + 1].Position, new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
								Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
								double x1 = centerX + scaledStart.X;
								double y1 = centerY - scaledStart.Y;
								double x2 = centerX + scaledEnd.X;
								double y2 = centerY - scaledEnd.Y;
								bool isVisible = (x1 > minX && x1 < maxX && y1 > minY && y1 < maxY) || (x2 > minX && x2 < maxX && y2 > minY && y2 < maxY);
								if (isVisible)
								{
									XPen isolinePen = new XPen(XColor.FromArgb(100, this.Main.getTerrain().Isolines[isolineIndex].Color.R, this.Main.getTerrain().Isolines[isolineIndex].Color.G, this.Main.getTerrain().Isolines[isolineIndex].Color.B), 0.5);
									isolinePen.DashStyle = XDashStyle.Solid;
									this.gfx.DrawLine(isolinePen, x1, y1, x2, y2);
								}
							}
						}
					}
					// labelRectangles collects the page rectangle of every connector label so that
					// later labels can shrink to avoid overlaps. stemmingColors supplies the fill
					// colour for each borehole type.
					List<System.Drawing.RectangleF> labelRectangles = new List<System.Drawing.RectangleF>();
					List<typeOfBoreholeAndColorOfStemming> stemmingColors = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();
					foreach (Borehole borehole in this.Main.getTerrain().BoreholesList)
					{
						Microsoft.Xna.Framework.Vector3 relative = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(borehole.Position, new List<Microsoft.Xna.Framework.Vector3>
						{
							baseX,
							baseY,
							baseZ
						}) - center;
						Microsoft.Xna.Framework.Vector3 scaled = new Microsoft.Xna.Framework.Vector3((float)(relative.X * scale), (float)(relative.Y * scale), 0f);
						double holeX = centerX + scaled.X;
						double holeY = centerY - scaled.Y;
						// The radius is half the diameter times ZoomBoreholeDiameter, the plan
						// scale and the preview window's ZoomHole, so holes grow with the plan
						// scale. Example: diameter 0.1, both zooms 1 and scale 6.84 give a radius
						// of 0.342 points.
						double holeRadius = (double)(borehole.Diameter / 2f * this.Main.getConfiguration().ZoomBoreholeDiameter * (float)scale * (float)this.Main.PrintPreviewWindow.ZoomHole);
						// First needs an entry for the borehole's type in stemmingColors. Without
						// one it throws, and the outer catch ends the part at this hole.
						Microsoft.Xna.Framework.Color holeColor = (from x in stemmingColors
															   where x.type == borehole.Type
															   select x).First<typeOfBoreholeAndColorOfStemming>().color;
						// Holes get a 1-point tolerance beyond the clip box, so a hole sitting on
						// the border is still drawn.
						bool isInside = (holeX > minX - 1.0 && holeX < maxX + 1.0 && holeY > minY - 1.0 && holeY < maxY + 1.0) || (holeX > minX - 1.0 && holeX < maxX + 1.0 && holeY > minY - 1.0 && holeY < maxY + 1.0);
						if (isInside)
						{
							// When the electronic path is printed and the hole belongs to any
							// EditPath connection, its fill takes the colour of the first such
							// connection. Otherwise non-ghost holes are filled with their stemming
							// colour, and ghost holes are drawn by drawGhostX instead of a fill.
							bool isOnPath = this.PrintOptions.printElectronicPath && this.Main.EditPath.Connections.Any((connectionPath x) => x.b1.Number == borehole.Number || x.b2.Number == borehole.Number);
							if (isOnPath)
							{
								Microsoft.Xna.Framework.Color pathColor = (from x in this.Main.EditPath.Connections
																		where x.b1.Number == borehole.Number || x.b2.Number == borehole.Number
																		select x).First<connectionPath>().color;
								this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, pathColor.R, pathColor.G, pathColor.B)), holeX - holeRadius, holeY - holeRadius, 2.0 * holeRadius, 2.0 * holeRadius);
							}
							else
							{
								bool isNotGhost = borehole.Type != Borehole.typeOfBorehole.Ghost;
								if (isNotGhost)
								{
									this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, holeColor.R, holeColor.G, holeColor.B)), holeX - holeRadius, holeY - holeRadius, 2.0 * holeRadius, 2.0 * holeRadius);
								}
								else
								{
									this.drawGhostX(holeX, holeY, holeRadius, this.gfx);
								}
							}
						}
						// Every hole inside the tolerance box, ghost or not, also gets a dotted
						// black outline at the same radius.
						bool drawOutline = (holeX > minX - 1.0 && holeX < maxX + 1.0 && holeY > minY - 1.0 && holeY < maxY + 1.0) || (holeX > minX - 1.0 && holeX < maxX + 1.0 && holeY > minY - 1.0 && holeY < maxY + 1.0);
						if (drawOutline)
						{
							this.gfx.DrawEllipse(new XPen(XColors.Black, 0.5)
							{
								DashStyle = XDashStyle.Dot
							}, holeX - holeRadius, holeY - holeRadius, 2.0 * holeRadius, 2.0 * holeRadius);
						}
					}
					// Surface connections run from Borehole1 to Borehole2. Each is drawn as a
					// 1-point translucent black line under a 0.5-point line in the detonator's
					// colour, with an arrow head at Borehole2.
					for (int connectionIndex = 0; connectionIndex < this.Main.getTerrain().ListConnections.Count; connectionIndex++)
					{
						Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().ListConnections[connectionIndex].Borehole1.Position, new List<Microsoft.Xna.Framework.Vector3>
						{
							baseX,
							baseY,
							baseZ
						}) - center;
						Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().ListConnections[connectionIndex].Borehole2.Position, new List<Microsoft.Xna.Framework.Vector3>
						{
							baseX,
							baseY,
							baseZ
						}) - center;
						Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
						Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
						Microsoft.Xna.Framework.Vector3 direction = scaledEnd - scaledStart;
						direction.Normalize();
						// direction is the unit vector from start to end with y negated to match
						// page coordinates, and normal is that vector turned by 90 degrees. Both
						// are used to place the two barbs of the arrow head.
						direction = new Microsoft.Xna.Framework.Vector3(direction.X, -direction.Y, 0f);
						Microsoft.Xna.Framework.Vector3 normal = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(direction, Microsoft.Xna.Framework.Vector3.Zero, 90f);
						normal.Normalize();
						Microsoft.Xna.Framework.Vector3 origin = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
						Microsoft.Xna.Framework.Vector3 lineStart = origin + new Microsoft.Xna.Framework.Vector3(scaledStart.X, -scaledStart.Y, 0f);
						Microsoft.Xna.Framework.Vector3 lineEnd = origin + new Microsoft.Xna.Framework.Vector3(scaledEnd.X, -scaledEnd.Y, 0f);
						XColor detonatorColor = XColor.FromArgb(Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.R, Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.G, Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.B);
						bool isLineVisible = (lineStart.X > minX && lineStart.X < maxX && lineStart.Y > minY && lineStart.Y < maxY) || (lineEnd.X > minX && lineEnd.X < maxX && lineEnd.Y > minY && lineEnd.Y < maxY);
						if (isLineVisible)
						{
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), lineStart.X, lineStart.Y, lineEnd.X, lineEnd.Y);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, detonatorColor.R, detonatorColor.G, detonatorColor.B), 0.5), lineStart.X, lineStart.Y, lineEnd.X, lineEnd.Y);
						}
						// The arrow size follows the plan scale (0.5 by 0.2 plan units) but is
						// clamped to at least 0.5% and 0.2% of the page height and at most 15 by 6
						// points. Example: scale 6.84 gives 3.42 by 1.37 points, while scale 40
						// would give 20 and is capped to 15 by 6.
						double arrowLength = 0.5 * scale;
						double arrowWidth = 0.2 * scale;
						bool tooSmall = arrowLength < (double)page.Height * 0.005;
						if (tooSmall)
						{
							arrowLength = (double)page.Height * 0.005;
							arrowWidth = (double)page.Height * 0.002;
						}
						bool tooLarge = arrowLength > 15.0;
						if (tooLarge)
						{
							arrowLength = 15.0;
							arrowWidth = 6.0;
						}
						// The barbs start arrowLength back from the end along the line and sit
						// arrowWidth to either side of it. The head is drawn when the left barb or
						// the end point lies inside the clip box.
						Microsoft.Xna.Framework.Vector3 headLeft = lineEnd - (float)arrowLength * direction + (float)arrowWidth * normal;
						Microsoft.Xna.Framework.Vector3 headRight = lineEnd - (float)arrowLength * direction - (float)arrowWidth * normal;
						bool isHeadVisible = (headLeft.X > minX && headLeft.X < maxX && headLeft.Y > minY && headLeft.Y < maxY) || (lineEnd.X > minX && lineEnd.X < maxX && lineEnd.Y > minY && lineEnd.Y < maxY);
						if (isHeadVisible)
						{
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), headLeft.X, headLeft.Y, lineEnd.X, lineEnd.Y);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), headRight.X, headRight.Y, lineEnd.X, lineEnd.Y);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, detonatorColor.R, detonatorColor.G, detonatorColor.B), 0.5), headLeft.X, headLeft.Y, lineEnd.X, lineEnd.Y);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, detonatorColor.R, detonatorColor.G, detonatorColor.B), 0.5), headRight.X, headRight.Y, lineEnd.X, lineEnd.Y);
						}
					}
					// legendNextX is the running x position shared by the detonator and path
					// legends, so path entries continue where detonator entries stop. legendFull
					// blocks further entries once the row would pass 80% of the page width.
					double legendNextX = (double)page.Width * 0.2;
					bool legendFull = false;
					// The detonator legend appears only on part "11", when legends are printed and
					// surface connections exist. Detonators are copied and reduced to one per
					// distinct Name, keeping the first in connection order, so detonators sharing
					// a name appear once.
					bool drawDetonatorLegend = this.Main.getTerrain().ListConnections.Count > 0 && position == "11" && this.PrintOptions.printLegend;
					if (drawDetonatorLegend)
					{
						List<Detonator> detonators = (from x in this.Main.getTerrain().ListConnections
												 select x.Detonator.getCopy()).ToList<Detonator>();
						List<string> conName = (from x in detonators
												select x.Name).Distinct<string>().ToList<string>();
						List<Detonator> legendDetonators = new List<Detonator>();
						for (int nameIndex = 0; nameIndex < conName.Count; nameIndex++)
						{
							legendDetonators.Add((from x in detonators
									   where x.Name == conName[nameIndex]
									   select x).First<Detonator>());
						}
						double legendX = legendNextX;
						// The legend row sits 10 points plus one line of fontCalibri10Regular
						// above the bottom frame edge.
						double legendY = (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - 10.0 - this.fontCalibri10Regular.GetHeight();
						// Each entry is a 30-point line followed by a circle holding the rounded
						// TimeSurface; the radius is 60% of the larger text dimension. The next
						// entry starts 10 points after the circle. The row counts as full when
						// another 30-point line plus two such circles would pass 80% of the page
						// width. Example: an entry starting at 160 with radius 5 puts the next one
						// at 210.
						for (int legendIndex = 0; legendIndex < legendDetonators.Count; legendIndex++)
						{
							Detonator detonator = legendDetonators[legendIndex];
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), legendX, legendY, legendX + 30.0, legendY);
							this.gfx.DrawLine(new XPen(XColor.FromArgb(50, detonator.Color.R, detonator.Color.G, detonator.Color.B), 0.5), legendX, legendY, legendX + 30.0, legendY);
							this.text = string.Format("{0:0}", detonator.TimeSurface);
							XFont legendFont = new XFont("Arial", 7.0, XFontStyleEx.Regular, this.options);
							this.size = this.gfx.MeasureString(this.text, legendFont);
							double legendRadius = Math.Max(this.size.Width, this.size.Height) / 2.0 * 1.2;
							this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, detonator.Color.R, detonator.Color.G, detonator.Color.B)), legendX + 30.0, legendY - legendRadius, 2.0 * legendRadius, 2.0 * legendRadius);
							this.gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), legendX + 30.0, legendY - legendRadius, 2.0 * legendRadius, 2.0 * legendRadius);
							this.gfx.DrawString(this.text, legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendX + 30.0 + legendRadius - this.size.Width / 2.0, legendY + this.size.Height / 3.5);
							legendX = legendX + 30.0 + 2.0 * legendRadius + 10.0;
							legendNextX = legendX;
							bool isLegendFull = legendX + 30.0 + 4.0 * legendRadius > (double)page.Width * 0.8;
							if (isLegendFull)
							{
								legendFull = true;
								break;
							}
						}
					}
					// Electronic paths are drawn only when printElectronicPath is set, some
					// borehole has an inhole detonator, at least one of those is electronic, and
					// EditPath has connections. Connections are grouped by distinct PathLabel in
					// order of first appearance. Each group is drawn like the surface connections,
					// but in the connection's own colour.
					bool hasInholeDetonators = this.Main.getTerrain().BoreholesList.Any((Borehole x) => x.InholeDetonator != null) && this.PrintOptions.printElectronicPath;
					if (hasInholeDetonators)
					{
						bool hasElectronicPaths = this.Main.getTerrain().BoreholesList.Where((Borehole x) => x.InholeDetonator != null).Any((Borehole x) => x.InholeDetonator.TypeDetonator == global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) && this.Main.EditPath.Connections.Count > 0;
						if (hasElectronicPaths)
						{
							List<string> paths = (from x in this.Main.EditPath.Connections
												  select x.PathLabel).Distinct<string>().ToList<string>();
							for (int pathIndex = 0; pathIndex < paths.Count; pathIndex++)
							{
								List<connectionPath> pathConnections = (from x in this.Main.EditPath.Connections
															where x.PathLabel == paths[pathIndex]
															select x).ToList<connectionPath>();
								for (int connectionIndex = 0; connectionIndex < pathConnections.Count; connectionIndex++)
								{
									Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(pathConnections[connectionIndex].b1.Position, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									}) - center;
									Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(pathConnections[connectionIndex].b2.Position, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									}) - center;
									Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
									Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
									Microsoft.Xna.Framework.Vector3 direction = scaledEnd - scaledStart;
									direction.Normalize();
									direction = new Microsoft.Xna.Framework.Vector3(direction.X, -direction.Y, 0f);
									Microsoft.Xna.Framework.Vector3 normal = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(direction, Microsoft.Xna.Framework.Vector3.Zero, 90f);
									normal.Normalize();
									Microsoft.Xna.Framework.Vector3 origin = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
									Microsoft.Xna.Framework.Vector3 lineStart = origin + new Microsoft.Xna.Framework.Vector3(scaledStart.X, -scaledStart.Y, 0f);
									Microsoft.Xna.Framework.Vector3 lineEnd = origin + new Microsoft.Xna.Framework.Vector3(scaledEnd.X, -scaledEnd.Y, 0f);
									XColor pathColor = XColor.FromArgb(pathConnections[connectionIndex].color.R, pathConnections[connectionIndex].color.G, pathConnections[connectionIndex].color.B);
									bool isLineVisible = (lineStart.X > minX && lineStart.X < maxX && lineStart.Y > minY && lineStart.Y < maxY) || (lineEnd.X > minX && lineEnd.X < maxX && lineEnd.Y > minY && lineEnd.Y < maxY);
									if (isLineVisible)
									{
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), lineStart.X, lineStart.Y, lineEnd.X, lineEnd.Y);
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), lineStart.X, lineStart.Y, lineEnd.X, lineEnd.Y);
									}
									double arrowLength = 0.5 * scale;
									double arrowWidth = 0.2 * scale;
									bool tooSmall = arrowLength < (double)page.Height * 0.005;
									if (tooSmall)
									{
										arrowLength = (double)page.Height * 0.005;
										arrowWidth = (double)page.Height * 0.002;
									}
									bool tooLarge = arrowLength > 15.0;
									if (tooLarge)
									{
										arrowLength = 15.0;
										arrowWidth = 6.0;
									}
									Microsoft.Xna.Framework.Vector3 headLeft = lineEnd - (float)arrowLength * direction + (float)arrowWidth * normal;
									Microsoft.Xna.Framework.Vector3 headRight = lineEnd - (float)arrowLength * direction - (float)arrowWidth * normal;
									bool isHeadVisible = (headLeft.X > minX && headLeft.X < maxX && headLeft.Y > minY && headLeft.Y < maxY) || (lineEnd.X > minX && lineEnd.X < maxX && lineEnd.Y > minY && lineEnd.Y < maxY);
									if (isHeadVisible)
									{
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), headLeft.X, headLeft.Y, lineEnd.X, lineEnd.Y);
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), headRight.X, headRight.Y, lineEnd.X, lineEnd.Y);
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), headLeft.X, headLeft.Y, lineEnd.X, lineEnd.Y);
										this.gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), headRight.X, headRight.Y, lineEnd.X, lineEnd.Y);
									}
								}
								// Each path group adds one legend entry on part "11" after the
								// detonator entries, using the first connection's colour and
								// label; the entry also needs ListConnections to be non-empty.
								// Above the line it writes that connection's PU padded to four
								// digits, so 12 becomes "PU: 0012", or "NO PU: " when PU is 0.
								// Reaching the width limit does not end the loop; later groups
								// still draw their lines but skip their entries.
								bool drawPathLegend = this.Main.getTerrain().ListConnections.Count > 0 && position == "11" && this.PrintOptions.printLegend && !legendFull;
								if (drawPathLegend)
								{
									double legendX = legendNextX;
									double legendY = (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - 10.0 - this.fontCalibri10Regular.GetHeight();
									this.gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), legendX, legendY, legendX + 30.0, legendY);
									this.gfx.DrawLine(new XPen(XColor.FromArgb(50, pathConnections.First().color.R, pathConnections.First().color.G, pathConnections.First().color.B), 0.5), legendX, legendY, legendX + 30.0, legendY);
									this.text = pathConnections.First<connectionPath>().PathLabel;
									XFont legendFont = new XFont("Arial", 7.0, XFontStyleEx.Regular, this.options);
									this.size = this.gfx.MeasureString(this.text, legendFont);
									double legendRadius = Math.Max(this.size.Width, this.size.Height) / 2.0 * 1.2;
									this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, pathConnections.First().color.R, pathConnections.First().color.G, pathConnections.First().color.B)), legendX + 30.0, legendY - legendRadius, 2.0 * legendRadius, 2.0 * legendRadius);
									this.gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), legendX + 30.0, legendY - legendRadius, 2.0 * legendRadius, 2.0 * legendRadius);
									this.gfx.DrawString(this.text, legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendX + 30.0 + legendRadius - this.size.Width / 2.0, legendY + this.size.Height / 3.5);
									bool hasPU = pathConnections.First<connectionPath>().PU != 0;
									if (hasPU)
									{
										this.gfx.DrawString("PU: " + pathConnections.First<connectionPath>().PU.ToString("D4"), legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendX, legendY - 3.0);
									}
									else
									{
										this.gfx.DrawString("NO PU: ", legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendX, legendY - 3.0);
									}
									legendX = legendX + 30.0 + 2.0 * legendRadius + 10.0;
									legendNextX = legendX;
									bool isLegendFull = legendX + 30.0 + 4.0 * legendRadius > (double)page.Width * 0.8;
									if (isLegendFull)
									{
										legendFull = true;
									}
								}
							}
						}
					}
					// Connector labels show each surface connection's TimeSurface rounded with
					// group separators, so 1234.6 gives "1,235" under an English culture. Each
					// label sits in a translucent circle at the midpoint of its line.
					bool connectorLabel = this.PrintOptions.connectorLabel;
					if (connectorLabel)
					{
						for (int connectionIndex = 0; connectionIndex < this.Main.getTerrain().ListConnections.Count; connectionIndex++)
						{
							Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().ListConnections[connectionIndex].Borehole1.Position, new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().ListConnections[connectionIndex].Borehole2.Position, new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
							Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
							Microsoft.Xna.Framework.Vector3 direction = scaledEnd - scaledStart;
							direction.Normalize();
							direction = new Microsoft.Xna.Framework.Vector3(direction.X, -direction.Y, 0f);
							Microsoft.Xna.Framework.Vector3 normal = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(direction, Microsoft.Xna.Framework.Vector3.Zero, 90f);
							normal.Normalize();
							Microsoft.Xna.Framework.Vector3 origin = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
							Microsoft.Xna.Framework.Vector3 lineStart = origin + new Microsoft.Xna.Framework.Vector3(scaledStart.X, -scaledStart.Y, 0f);
							Microsoft.Xna.Framework.Vector3 lineEnd = origin + new Microsoft.Xna.Framework.Vector3(scaledEnd.X, -scaledEnd.Y, 0f);
							XColor detonatorColor = XColor.FromArgb(Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.R, Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.G, Main.getTerrain().ListConnections[connectionIndex].Detonator.Color.B);
							this.text = string.Format("{0:#,0}", this.Main.getTerrain().ListConnections[connectionIndex].Detonator.TimeSurface);
							this.size = this.gfx.MeasureString(string.Format("{0:#,0}", this.Main.getTerrain().ListConnections[connectionIndex].Detonator.TimeSurface), this.fontArial6Regular);
							// labelConnectorSize 1 selects 6-point Arial, 2 selects 8-point, and
							// any other value 10-point.
							XFont labelFont = new XFont("Arial", (this.Main.PrintPreviewWindow.labelConnectorSize == 1) ? 6 : ((this.Main.PrintPreviewWindow.labelConnectorSize == 2) ? 8 : 10), XFontStyleEx.Regular, this.options);
							// The collision rectangle starts at the midpoint, sized by the
							// fontArial6Regular measurement. While it intersects an earlier label,
							// the font shrinks one point at a time, down to 4, and the rectangle
							// is rebuilt from the new measurement. Example: a 10-point label that
							// overlaps a neighbour drops to 9, 8 and so on until it clears or
							// reaches 4. The final rectangle is recorded even when the label is
							// then not drawn.
							System.Drawing.RectangleF tempRec = new System.Drawing.RectangleF(lineStart.X / 2f + lineEnd.X / 2f, lineStart.Y / 2f + lineEnd.Y / 2f - 1f, (float)this.size.Width, (float)this.size.Height);
							int fontSize = (this.Main.PrintPreviewWindow.labelConnectorSize == 1) ? 6 : ((this.Main.PrintPreviewWindow.labelConnectorSize == 2) ? 8 : 10);
							this.size = this.gfx.MeasureString(this.text, labelFont);
							while (labelRectangles.Any((System.Drawing.RectangleF x) => x.IntersectsWith(tempRec)) && fontSize > 4)
							{
								fontSize--;
								labelFont = new XFont("Arial", fontSize, XFontStyleEx.Regular, this.options);
								this.size = this.gfx.MeasureString(this.text, labelFont);
								tempRec = new System.Drawing.RectangleF(lineStart.X / 2f + lineEnd.X / 2f, lineStart.Y / 2f + lineEnd.Y / 2f - 1f, (float)this.size.Width, (float)this.size.Height);
							}
							labelRectangles.Add(tempRec);
							// The circle radius is 60% of the larger text dimension. The label is
							// drawn only when the midpoint lies strictly inside the clip box, with
							// its text centred horizontally on the midpoint.
							double labelRadius = Math.Max(this.size.Height, this.size.Width) * 0.6;
							bool isLabelVisible = lineStart.X / 2f + lineEnd.X / 2f > minX && lineStart.X / 2f + lineEnd.X / 2f < maxX && lineStart.Y / 2f + lineEnd.Y / 2f > minY && lineStart.Y / 2f + lineEnd.Y / 2f < maxY;
							if (isLabelVisible)
							{
								this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, detonatorColor.R, detonatorColor.G, detonatorColor.B)), lineStart.X / 2f + lineEnd.X / 2f - labelRadius, lineStart.Y / 2f + lineEnd.Y / 2f - labelRadius, 2.0 * labelRadius, 2.0 * labelRadius);
								this.gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), lineStart.X / 2f + lineEnd.X / 2f - labelRadius, lineStart.Y / 2f + lineEnd.Y / 2f - labelRadius, 2.0 * labelRadius, 2.0 * labelRadius);
								this.gfx.DrawString(string.Format("{0:#,0}", this.Main.getTerrain().ListConnections[connectionIndex].Detonator.TimeSurface), labelFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), lineStart.X / 2f + lineEnd.X / 2f - (double)this.size.Width / 2.0, lineStart.Y / 2f + lineEnd.Y / 2f + this.size.Height / 3.5);
							}
						}
					}
					// Holes with a DetonatingTime below 0 get no time text. The main line shows
					// the rounded time, or "-" when the first flag of IsValidDetonatorAndCharge is
					// false. With extraDetsShowTime set, it is extended by extra detonators whose
					// position is -1.
					foreach (Borehole borehole in this.Main.getTerrain().BoreholesList)
					{
						bool noTime = borehole.DetonatingTime < 0.0;
						if (!noTime)
						{
							Microsoft.Xna.Framework.Vector3 relative = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(borehole.Position, new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaled = new Microsoft.Xna.Framework.Vector3((float)(relative.X * scale), (float)(relative.Y * scale), 0f);
							double holeX = centerX + scaled.X;
							double holeY = centerY - scaled.Y;
							double holeRadius = (double)(borehole.Diameter / 2f * this.Main.getConfiguration().ZoomBoreholeDiameter * (float)scale * (float)this.Main.PrintPreviewWindow.ZoomHole);
							this.text = (borehole.IsValidDetonatorAndCharge.First<bool>() ? string.Format("{0:0}", borehole.DetonatingTime) : "-");
							// Each electronic extra appends its own TimeInhole after a slash.
							// Example: time 100 with one electronic extra at 250 gives "100/250".
							bool hasElectronicExtras = borehole.ExtraDetonators.Any((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator == global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime;
							if (hasElectronicExtras)
							{
								List<ExtraDetonator> electronicExtras = (from x in borehole.ExtraDetonators
															  where x.position == -1 && x.detonator.TypeDetonator == global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic
															  select x).ToList<ExtraDetonator>();
								for (int extraIndex = 0; extraIndex < electronicExtras.Count; extraIndex++)
								{
									this.text = this.text + "/" + string.Format("{0:0}", electronicExtras[extraIndex].detonator.TimeInhole);
								}
							}
							// Each non-electronic extra appends the hole time shifted by the
							// difference between its TimeInhole and the inhole detonator's;
							// without an inhole detonator only their count is added. Example: time
							// 100, inhole 400 and extra 500 give "100/200". Two extras and no
							// inhole detonator give "(+2)".
							bool hasOtherExtras = borehole.ExtraDetonators.Any((ExtraDetonator x) => x.position == -1 && x.detonator.TypeDetonator != global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime;
							if (hasOtherExtras)
							{
								List<ExtraDetonator> otherExtras = (from x in borehole.ExtraDetonators
															   where x.position == -1 && x.detonator.TypeDetonator != global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic
															   select x).ToList<ExtraDetonator>();
								bool hasInhole = borehole.InholeDetonator != null;
								if (hasInhole)
								{
									bool hasTime = borehole.DetonatingTime > -1.0;
									if (hasTime)
									{
										for (int extraIndex = 0; extraIndex < otherExtras.Count; extraIndex++)
										{
											this.text = this.text + "/" + string.Format("{0:0}", borehole.DetonatingTime + (otherExtras[extraIndex].detonator.TimeInhole - borehole.InholeDetonator.TimeInhole));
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
							// The text is centred under the hole, two radii plus half a text
							// height below its centre, in the preview window's selected main
							// colour at alpha 150. It is drawn only when printDetonatingTime is
							// set and the hole lies strictly inside the clip box.
							bool drawTime = this.PrintOptions.printDetonatingTime && holeX > minX && holeX < maxX && holeY > minY && holeY < maxY;
							if (drawTime)
							{
								this.size = this.gfx.MeasureString(this.text, this.fontMain);
								this.gfx.DrawString(this.text, this.fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(holeX - (double)this.size.Width / 2.0), (float)(holeY + 2.0 * holeRadius + (double)this.size.Height / 2.0));
							}
							// Each deck adds its own line below the main one, shifted down by 80%
							// of a text height per deck. controlGetDeck reverses the index to
							// match the position stored on ExtraDetonators: with three decks, deck
							// 0 pairs with position 2 and deck 2 with position 0.
							// IsValidDetonatorAndCharge is read at deckIndex + 1 because entry 0
							// serves the main line. Decks at or beyond DecksAux.Count are skipped.
							for (int deckIndex = 0; deckIndex < borehole.Deck.Count; deckIndex++)
							{
								int controlGetDeck = borehole.Deck.Count - 1 - deckIndex;
								bool isValidDeck = deckIndex < borehole.DecksAux.Count && controlGetDeck >= 0;
								if (isValidDeck)
								{
									this.text = (borehole.IsValidDetonatorAndCharge[deckIndex + 1] ? string.Format("{0:0}", borehole.Deck[deckIndex].detonatingTime) : "-");
									bool deckHasElectronicExtras = borehole.ExtraDetonators.Any((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator == global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime;
									if (deckHasElectronicExtras)
									{
										List<ExtraDetonator> deckElectronicExtras = (from x in borehole.ExtraDetonators
																	   where x.position == controlGetDeck && x.detonator.TypeDetonator == global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic
																	   select x).ToList<ExtraDetonator>();
										for (int extraIndex = 0; extraIndex < deckElectronicExtras.Count; extraIndex++)
										{
											this.text = this.text + "/" + string.Format("{0:0}", deckElectronicExtras[extraIndex].detonator.TimeInhole);
										}
									}
									bool deckHasOtherExtras = borehole.ExtraDetonators.Any((ExtraDetonator x) => x.position == controlGetDeck && x.detonator.TypeDetonator != global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) && this.PrintOptions.extraDetsShowTime;
									if (deckHasOtherExtras)
									{
										List<ExtraDetonator> deckOtherExtras = (from x in borehole.ExtraDetonators
																	   where x.position == controlGetDeck && x.detonator.TypeDetonator != global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic
																	   select x).ToList<ExtraDetonator>();
										// Deck extras follow the same rules as the hole's extras,
										// using the deck's own detonatingTime and Detonator. A
										// failure computing one shifted time skips only that
										// entry.
										bool deckHasTime = borehole.Deck[deckIndex].detonatingTime > -1.0;
										if (deckHasTime)
										{
											for (int extraIndex = 0; extraIndex < deckOtherExtras.Count; extraIndex++)
											{
												try
												{
													this.text = this.text + "/" + string.Format("{0:0}", borehole.Deck[deckIndex].detonatingTime + (deckOtherExtras[extraIndex].detonator.TimeInhole - borehole.Deck[deckIndex].Detonator.TimeInhole));
												}
												catch
												{
												}
											}
										}
										else
										{
											this.text = this.text + "(+" + string.Format("{0:0}", deckOtherExtras.Count) + ")";
										}
									}
									bool drawDeckTime = this.PrintOptions.printDetonatingTime && holeX > minX && holeX < maxX && holeY > minY && holeY < maxY;
									if (drawDeckTime)
									{
										this.size = this.gfx.MeasureString(this.text, this.fontMain);
										this.gfx.DrawString(this.text, this.fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(holeX - (double)this.size.Width / 2.0), (float)(holeY + 2.0 * holeRadius + (double)this.size.Height / 2.0 + (double)this.size.Height * 0.8 * (deckIndex + 1)));
									}
								}
							}
							// The first borehole gets a green circle of twice the hole radius and
							// four short ticks running from 1.5 to 2.5 radii out, like crosshairs.
							bool markFirst = borehole.FirstBorehole && holeX > minX && holeX < maxX && holeY > minY && holeY < maxY;
							if (markFirst)
							{
								this.gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX - holeRadius * 2.0, holeY - holeRadius * 2.0, 4.0 * holeRadius, 4.0 * holeRadius);
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX, holeY - 2.5 * holeRadius, holeX, holeY - 1.5 * holeRadius);
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX, holeY + 2.5 * holeRadius, holeX, holeY + 1.5 * holeRadius);
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX - 2.5 * holeRadius, holeY, holeX - 1.5 * holeRadius, holeY);
								this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), holeX + 2.5 * holeRadius, holeY, holeX + 1.5 * holeRadius, holeY);
							}
						}
					}
					// Zones are closed outlines in their own colour at alpha 50; the modulo on the
					// end index joins the last point back to the first. The label is centred
					// horizontally on getCenterOfPoints of the zone. Neither outline nor label is
					// tested against the clip box.
					bool drawZones = this.PrintOptions.printZones;
					if (drawZones)
					{
						XPen zonePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
						zonePen.DashStyle = XDashStyle.Solid;
						for (int zoneIndex = 0; zoneIndex < this.Main.getTerrain().GeometricalZone.Count; zoneIndex++)
						{
							List<Microsoft.Xna.Framework.Vector3> zonePoints = (from x in this.Main.getTerrain().GeometricalZone[zoneIndex].Drawpoints
																			select x.sphere.Position).ToList<Microsoft.Xna.Framework.Vector3>();
							Microsoft.Xna.Framework.Color zoneColor = this.Main.getTerrain().GeometricalZone[zoneIndex].mycolor;
							zonePen = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1.0);
							zonePen.DashStyle = XDashStyle.Solid;
							Microsoft.Xna.Framework.Vector3 zoneCenter = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(zonePoints);
							zoneCenter = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(zoneCenter, new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaledCenter = new Microsoft.Xna.Framework.Vector3((float)(zoneCenter.X * scale), (float)(zoneCenter.Y * scale), 0f);
							double labelX = centerX + scaledCenter.X;
							double labelY = centerY - scaledCenter.Y;
							this.size = this.gfx.MeasureString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular);
							this.gfx.DrawString(this.Main.getTerrain().GeometricalZone[zoneIndex].label, this.fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), labelX - this.size.Width / 2.0, labelY);
							for (int pointIndex = 0; pointIndex < zonePoints.Count; pointIndex++)
							{
								Microsoft.Xna.Framework.Vector3 startPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(zonePoints[pointIndex % zonePoints.Count], new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								Microsoft.Xna.Framework.Vector3 endPoint = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(zonePoints[(pointIndex + 1) % zonePoints.Count], new List<Microsoft.Xna.Framework.Vector3>
								{
									baseX,
									baseY,
									baseZ
								}) - center;
								Microsoft.Xna.Framework.Vector3 scaledStart = new Microsoft.Xna.Framework.Vector3((float)(startPoint.X * scale), (float)(startPoint.Y * scale), 0f);
								Microsoft.Xna.Framework.Vector3 scaledEnd = new Microsoft.Xna.Framework.Vector3((float)(endPoint.X * scale), (float)(endPoint.Y * scale), 0f);
								double x1 = centerX + scaledStart.X;
								double y1 = centerY - scaledStart.Y;
								double x2 = centerX + scaledEnd.X;
								double y2 = centerY - scaledEnd.Y;
								this.gfx.DrawLine(zonePen, x1, y1, x2, y2);
							}
						}
					}
					// Points are filled discs in a fixed colour. Their radius,
					// RadioGeometricalZonePrint, is in page points and does not follow the plan
					// scale, and they are not clipped.
					bool drawPoints = this.PrintOptions.printPoints;
					if (drawPoints)
					{
						for (int pointIndex = 0; pointIndex < this.Main.getTerrain().GeometricalPoints.Count; pointIndex++)
						{
							Microsoft.Xna.Framework.Vector3 relative = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().GeometricalPoints[pointIndex].sphere.Position, new List<Microsoft.Xna.Framework.Vector3>
							{
								baseX,
								baseY,
								baseZ
							}) - center;
							Microsoft.Xna.Framework.Vector3 scaled = new Microsoft.Xna.Framework.Vector3((float)(relative.X * scale), (float)(relative.Y * scale), 0f);
							double pointX = centerX + scaled.X;
							double pointY = centerY - scaled.Y;
							double radioGeometricalZonePrint = (double)this.Main.getConfiguration().RadioGeometricalZonePrint;
							this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), pointX - radioGeometricalZonePrint, pointY - radioGeometricalZonePrint, 2.0 * radioGeometricalZonePrint, 2.0 * radioGeometricalZonePrint);
						}
					}
					// gridIndex selects the grid spacing in plan units from 1, 5, 10, 15, 20, 25,
					// 50 and 100; any other index keeps 10.
					bool grid = this.PrintOptions.grid;
					if (grid)
					{
						double gridStep = 10.0;
						switch (this.PrintOptions.gridIndex)
						{
						case 0:
							gridStep = 1.0;
							break;
						case 1:
							gridStep = 5.0;
							break;
						case 2:
							gridStep = 10.0;
							break;
						case 3:
							gridStep = 15.0;
							break;
						case 4:
							gridStep = 20.0;
							break;
						case 5:
							gridStep = 25.0;
							break;
						case 6:
							gridStep = 50.0;
							break;
						case 7:
							gridStep = 100.0;
							break;
						}
						// Grid lines are built on the page, through the page centre offset by
						// multiples of gridStep*scale along eastDirection (northDirection turned
						// 90 degrees). They run parallel to the north arrow and are spaced from
						// the part centre rather than from round coordinates, so labels show
						// whatever coordinate each line hits. Example: width 800, scale 6.84 and
						// step 10 give ceil(720 / 6.84 / 10 / 2) = ceil(5.26) = 6, so lines -6 to
						// 6 are tried.
						Microsoft.Xna.Framework.Vector3 gridOrigin = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
						Microsoft.Xna.Framework.Vector3 eastDirection = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(northDirection, Microsoft.Xna.Framework.Vector3.Zero, 90f);
						int lineCount = (int)Math.Ceiling((double)page.Width * 0.9 / scale / gridStep / 2.0);
						XPen gridPen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1.0);
						gridPen.DashStyle = XDashStyle.Dash;
						// These are the four frame corners. Each grid line is intersected with the
						// four edges and drawn only when exactly two hits lie on the edges within
						// a tolerance of 1. A line through a corner can hit more edges and is then
						// skipped.
						Microsoft.Xna.Framework.Vector3 topLeft = new Microsoft.Xna.Framework.Vector3((float)((double)page.Width * 0.05), (float)this.actualLine, 0f);
						Microsoft.Xna.Framework.Vector3 bottomLeft = new Microsoft.Xna.Framework.Vector3((float)((double)page.Width * 0.05), (float)((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
						Microsoft.Xna.Framework.Vector3 topRight = new Microsoft.Xna.Framework.Vector3((float)((double)page.Width * 0.95), (float)this.actualLine, 0f);
						Microsoft.Xna.Framework.Vector3 bottomRight = new Microsoft.Xna.Framework.Vector3((float)((double)page.Width * 0.95), (float)((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
						// gridLabels holds the rectangles of placed grid labels. It is seeded with
						// the rectangle of the translated "Drilling Plan" text at the title
						// position, so no coordinate label lands over the title area.
						List<System.Drawing.RectangleF> gridLabels = new List<System.Drawing.RectangleF>();
						this.text = "Drilling Plan";
						this.text = Translation.getTranslation(this.text, this.Main);
						this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
						gridLabels.Add(new System.Drawing.RectangleF((float)((double)page.Width * 0.05), (float)(this.actualLine - (double)this.size.Height), (float)this.size.Width, (float)this.size.Height));
						// This first pass draws lines running along northDirection, labelled with
						// their world X plus the first initial coordinate.
						for (int lineIndex = -lineCount; lineIndex <= lineCount; lineIndex++)
						{
							List<Microsoft.Xna.Framework.Vector3> crossings = new List<Microsoft.Xna.Framework.Vector3>();
							Microsoft.Xna.Framework.Vector3 linePoint = gridOrigin + eastDirection * (float)(lineIndex * gridStep * scale);
							Microsoft.Xna.Framework.Vector3 lineDirectionPoint = gridOrigin + eastDirection * (float)(lineIndex * gridStep * scale) + northDirection;
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines leftCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, topLeft, bottomLeft);
							bool hitsLeft = !leftCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftCrossing.intersection, 1f);
							if (hitsLeft)
							{
								crossings.Add(leftCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines topCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, topLeft, topRight);
							bool hitsTop = !topCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topCrossing.intersection, 1f);
							if (hitsTop)
							{
								crossings.Add(topCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines rightCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, bottomRight, topRight);
							bool hitsRight = !rightCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightCrossing.intersection, 1f);
							if (hitsRight)
							{
								crossings.Add(rightCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines bottomCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, bottomRight, bottomLeft);
							bool hitsBottom = !bottomCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, bottomCrossing.intersection, 1f);
							if (hitsBottom)
							{
								crossings.Add(bottomCrossing.intersection);
							}
							bool hasTwoCrossings = crossings.Count == 2;
							if (hasTwoCrossings)
							{
								this.gfx.DrawLine(gridPen, crossings[0].X, crossings[0].Y, crossings[1].X, crossings[1].Y);
								// The label goes at the upper crossing. The page point is turned
								// back into plan coordinates by reversing the mapping, then into
								// world coordinates with getPointInCanonicBase. It is placed only
								// on the top edge, within 2 points of actualLine, and only when
								// clear of earlier labels. Parts "00" and "01" draw it, but every
								// part records the rectangle.
								bool firstIsUpper = crossings[0].Y < crossings[1].Y;
								if (firstIsUpper)
								{
									Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(center.X - (double)(gridOrigin.X - crossings[0].X) / scale), (float)(center.Y - (double)(crossings[0].Y - gridOrigin.Y) / scale), 0f);
									coordinate = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									});
									this.text = string.Format("{0:#,0}", coordinate.X + (float)this.Main.getConfiguration().getInitialCoordinates()[0]);
									this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
									System.Drawing.RectangleF newRec = new System.Drawing.RectangleF(crossings[0].X - (float)this.size.Width / 2f, crossings[0].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
									bool canPlace = !gridLabels.Any((System.Drawing.RectangleF x) => x.IntersectsWith(newRec)) && crossings[0].Y - 2f < (float)this.actualLine;
									if (canPlace)
									{
										bool showLabel = position == "00" || position == "01";
										if (showLabel)
										{
											this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[0].X - (double)this.size.Width / 2.0, (double)(crossings[0].Y - 2f));
										}
										gridLabels.Add(newRec);
									}
								}
								else
								{
									Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(center.X - (double)(gridOrigin.X - crossings[1].X) / scale), (float)(center.Y - (double)(crossings[1].Y - gridOrigin.Y) / scale), 0f);
									coordinate = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									});
									this.text = string.Format("{0:#,0}", coordinate.X + (float)this.Main.getConfiguration().getInitialCoordinates()[0]);
									this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
									System.Drawing.RectangleF newRec = new System.Drawing.RectangleF(crossings[1].X - (float)this.size.Width / 2f, crossings[1].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
									bool canPlace = !gridLabels.Any((System.Drawing.RectangleF x) => x.IntersectsWith(newRec)) && crossings[1].Y - 2f < (float)this.actualLine;
									if (canPlace)
									{
										bool showLabel = position == "00" || position == "01";
										if (showLabel)
										{
											this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, crossings[1].X - (double)this.size.Width / 2.0, (double)(crossings[1].Y - 2f));
										}
										gridLabels.Add(newRec);
									}
								}
							}
						}
						// This second pass draws lines running along eastDirection, labelled at
						// their left crossing with world Y plus the second initial coordinate. A
						// label needs its crossing on the left edge, within 1 point of 5% of the
						// page width, and is drawn by parts "00" and "10".
						for (int lineIndex = -lineCount; lineIndex <= lineCount; lineIndex++)
						{
							List<Microsoft.Xna.Framework.Vector3> crossings = new List<Microsoft.Xna.Framework.Vector3>();
							Microsoft.Xna.Framework.Vector3 linePoint = gridOrigin + northDirection * (float)(lineIndex * gridStep * scale);
							Microsoft.Xna.Framework.Vector3 lineDirectionPoint = gridOrigin + northDirection * (float)(lineIndex * gridStep * scale) + eastDirection;
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines leftCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, topLeft, bottomLeft);
							bool hitsLeft = !leftCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftCrossing.intersection, 1f);
							if (hitsLeft)
							{
								crossings.Add(leftCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines topCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, topLeft, topRight);
							bool hitsTop = !topCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topCrossing.intersection, 1f);
							if (hitsTop)
							{
								crossings.Add(topCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines rightCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, bottomRight, topRight);
							bool hitsRight = !rightCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightCrossing.intersection, 1f);
							if (hitsRight)
							{
								crossings.Add(rightCrossing.intersection);
							}
							WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines bottomCrossing = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(linePoint, lineDirectionPoint, bottomRight, bottomLeft);
							bool hitsBottom = !bottomCrossing.isSingular && WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, bottomCrossing.intersection, 1f);
							if (hitsBottom)
							{
								crossings.Add(bottomCrossing.intersection);
							}
							bool hasTwoCrossings = crossings.Count == 2;
							if (hasTwoCrossings)
							{
								this.gfx.DrawLine(gridPen, crossings[0].X, crossings[0].Y, crossings[1].X, crossings[1].Y);
								bool firstIsLeft = crossings[0].X < crossings[1].X;
								if (firstIsLeft)
								{
									Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(center.X - (double)(gridOrigin.X - crossings[0].X) / scale), (float)(center.Y - (double)(crossings[0].Y - gridOrigin.Y) / scale), 0f);
									coordinate = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									});
									this.text = string.Format("{0:#,0}", coordinate.Y + (float)this.Main.getConfiguration().getInitialCoordinates()[1]);
									this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
									System.Drawing.RectangleF newRec = new System.Drawing.RectangleF(crossings[0].X + 1f, crossings[0].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
									bool canPlace = !gridLabels.Any((System.Drawing.RectangleF x) => x.IntersectsWith(newRec)) && crossings[0].X - 1.0 < (double)page.Width * 0.05;
									if (canPlace)
									{
										bool showLabel = position == "00" || position == "10";
										if (showLabel)
										{
											this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, (double)(crossings[0].X + 1f), (double)(crossings[0].Y - 2f));
										}
										gridLabels.Add(newRec);
									}
								}
								else
								{
									Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(center.X - (double)(gridOrigin.X - crossings[1].X) / scale), (float)(center.Y - (double)(crossings[1].Y - gridOrigin.Y) / scale), 0f);
									coordinate = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3>
									{
										baseX,
										baseY,
										baseZ
									});
									this.text = string.Format("{0:#,0}", coordinate.Y + (float)this.Main.getConfiguration().getInitialCoordinates()[1]);
									this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
									System.Drawing.RectangleF newRec = new System.Drawing.RectangleF(crossings[1].X + 1f, crossings[1].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
									bool canPlace = !gridLabels.Any((System.Drawing.RectangleF x) => x.IntersectsWith(newRec)) && crossings[1].X - 1.0 < (double)page.Width * 0.05;
									if (canPlace)
									{
										bool showLabel = position == "00" || position == "10";
										if (showLabel)
										{
											this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, (double)(crossings[1].X + 1f), (double)(crossings[1].Y - 2f));
										}
										gridLabels.Add(newRec);
									}
								}
							}
						}
					}
					// The scale bar appears only on part "10", starting 10 points inside the left
					// frame edge on the legend row. stepFactor grows until one segment of
					// 5*stepFactor plan units is at least 2% of the page width. Example: a width
					// of 800 needs 16 points; at scale 6.84 a 5-unit segment is 34.2 points, so
					// stepFactor stays 1, while at scale 1 it rises to 4, giving 20-point segments
					// of 20 units.
					bool drawScale = this.PrintOptions.scale && position == "10";
					if (drawScale)
					{
						double scaleX = (double)page.Width * 0.05 + 10.0;
						double scaleY = (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - 10.0 - this.fontCalibri10Regular.GetHeight();
						double stepFactor = 1.0;
						double segmentWidth = 5.0 * stepFactor * (double)scale;
						while (segmentWidth < (double)page.Width * 0.02)
						{
							stepFactor += 1.0;
							segmentWidth = 5.0 * stepFactor * (double)scale;
						}
						// Segments alternate outlined and filled, starting outlined. Each is
						// labelled at its right end with the running distance, and the first also
						// gets "0" at its left end. The bar stops before a segment would cross 20%
						// of the page width, but the first segment is always drawn. Example: at
						// 34.2 points from x 50, segments end at 84.2, 118.4 and 152.6; the next
						// would reach 186.8, past 160, so the bar shows 0, 5, 10 and 15.
						int segmentIndex = 1;
						bool continueScale = true;
						while (continueScale)
						{
							bool isFull = scaleX + segmentWidth > (double)page.Width * 0.2 && segmentIndex > 1;
							if (isFull)
							{
								continueScale = false;
							}
							else
							{
								bool isFilled = segmentIndex % 2 == 0;
								if (isFilled)
								{
									this.gfx.DrawRectangle(XBrushes.Black, scaleX, scaleY, segmentWidth, this.fontCalibri10Regular.GetHeight());
								}
								else
								{
									this.gfx.DrawRectangle(XPens.Black, scaleX, scaleY, segmentWidth, this.fontCalibri10Regular.GetHeight());
								}
								this.text = string.Format("{0:#,0}", 5.0 * stepFactor * segmentIndex);
								this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
								this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, segmentWidth + scaleX - (double)this.size.Width / 2.0, scaleY - 3.0);
								bool isFirst = segmentIndex == 1;
								if (isFirst)
								{
									this.text = "0";
									this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
									this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, scaleX - (double)this.size.Width / 2.0, scaleY - 3.0);
								}
								scaleX += segmentWidth;
								segmentIndex++;
							}
						}
					}
					// Part "11" ends with the toe information and drawLegend(page, 2), and part
					// "01" adds the comment block. Both run after the plan, so they are drawn over
					// it.
					bool isLastPart = position == "11";
					if (isLastPart)
					{
						this.drawToeInfo(page);
						this.drawLegend(page, 2);
					}
					bool isCommentPart = position == "01";
					if (isCommentPart)
					{
						this.drawComment(page);
					}
				}
			}
			catch
			{
			}
		}
	}
}
