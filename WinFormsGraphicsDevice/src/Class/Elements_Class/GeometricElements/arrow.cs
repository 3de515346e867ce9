/*
 * Represents one picked terrain point as a colored sphere of radius 0.3 at the position held in a
 * boolPlusPosition, and gives it a radial context menu. Each update overload replaces the sphere
 * instead of editing it, because the sphere carries its own position and color. radialMenu builds
 * and opens the menu on the XNA control. Its click handler reads the current terrain status to
 * pick which point list to edit: LineControlBox.pointList for the row line tool, AddRow1.Spheres
 * for adding rows, and the terrain's ArrowList otherwise. Moving or inserting a point hands it to
 * the terrain as ArrowMovePoint, saves the current status as PreviousStatusTerrain and switches
 * the status to MovePoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Numerics;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements
{
	public class arrow
	{
		/// <summary>
		/// Holds the point's position and the triangles that getPoints uses to orient its marker
		/// shape.
		/// </summary>
		private boolPlusPosition boolPlusPosition;
		/// <summary>
		/// Screen-space radius in pixels, written by getPoints and never below 15.
		/// </summary>
		private float radioScreen;
		private RadialMenu myRadialMenu;
		/// <summary>
		/// Last coordinate editor opened from the menu; any earlier editor is disposed from the
		/// control before a new one is created.
		/// </summary>
		private arrowChangeCoordinate MyArrowChangeCoordinate;
		private Main Main;
		private Microsoft.Xna.Framework.Color color;
		/// <summary>
		/// Drawn marker; every update overload builds a new one from the current position and
		/// color.
		/// </summary>
		public Sphere sphere;
		public RadialMenu MyRadialMenu { get => myRadialMenu; set => myRadialMenu = value; }
		public float RadioScreen { get => radioScreen; set => radioScreen = value; }
		public boolPlusPosition BoolPlusPosition { get => boolPlusPosition; set => boolPlusPosition = value; }

		/// <summary>
		/// Builds the sphere at once from the given position and color.
		/// </summary>
		public arrow(boolPlusPosition boolPlusPosition, Main Main, Microsoft.Xna.Framework.Color color)
		{
			this.Main = Main;
			this.BoolPlusPosition = boolPlusPosition;
			this.color = color;
			this.sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
		}

		/// <summary>
		/// Wraps an existing sphere; color and BoolPlusPosition are not set by this constructor.
		/// </summary>
		public arrow(Sphere sphere, Main Main)
		{
			this.sphere = sphere;
			this.Main = Main;
		}

		/// <summary>
		/// Builds the vertices of a double cone that meets at its tip, scaled so it stays visible
		/// on screen, turned to follow the picked surface and moved to the point's position.
		/// </summary>
		List<Microsoft.Xna.Framework.Vector3> getPoints(boolPlusPosition boolPlusPosition)
		{
			float h = 1f;
			List<Microsoft.Xna.Framework.Vector3> MyPoints = new List<Microsoft.Xna.Framework.Vector3>();
			Microsoft.Xna.Framework.Vector3 p1 = boolPlusPosition.position;
			// The camera-to-target direction crossed with UnitZ gives a horizontal unit vector
			// across the view, so p1 and p2 are one world unit apart sideways on screen.
			Microsoft.Xna.Framework.Vector3 p2 = this.Main.getXNA().getCamera().getTarget() - this.Main.getXNA().getCamera().getCameraPosition();
			p2 = Microsoft.Xna.Framework.Vector3.Cross(p2, Microsoft.Xna.Framework.Vector3.UnitZ);
			p2.Normalize();
			p2 = p1 + p2;

			// After projection, dist is how many pixels one world unit covers at this point.
			p1 = this.Main.getXNA().getProjectedPointFromRealToScreen(p1);
			p2 = this.Main.getXNA().getProjectedPointFromRealToScreen(p2);
			float dist = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(p1.X, p1.Y), new Microsoft.Xna.Framework.Vector2(p2.X, p2.Y));
			this.radioScreen = dist;
			// Keeps the shape at least 15 pixels across: dist = 5 gives h = 15 / 5 = 3 world
			// units, which projects to about 15 pixels, and radioScreen records 15.
			if (dist < 15)
			{
				h = 15f / dist;
				this.radioScreen = 15f;
			}
			// Vertex order that getIndex relies on: 0 is the centre of the upper cap, 1 to 10 its
			// ring of radius h/3 at 36 degree steps, and 11 the tip at the origin; 12, 13 to 22
			// and 23 repeat this at z = -h.
			MyPoints.Add(new Microsoft.Xna.Framework.Vector3(0, 0, h));
			for (int i = 0; i < 10; i++)
			{
				MyPoints.Add(new Microsoft.Xna.Framework.Vector3((float)(h / 3 * (float)Math.Cos((36 * i) / 180.0 * Math.PI)), (float)(h / 3 * (float)Math.Sin((36 * i) / 180.0 * Math.PI)), 0) + new Microsoft.Xna.Framework.Vector3(0, 0, h));
			}
			MyPoints.Add(new Microsoft.Xna.Framework.Vector3(0, 0, 0));
			MyPoints.Add(new Microsoft.Xna.Framework.Vector3(0, 0, -h));
			for (int i = 0; i < 10; i++)
			{
				MyPoints.Add(new Microsoft.Xna.Framework.Vector3((float)(h / 3 * (float)Math.Cos((36 * i) / 180.0 * Math.PI)), (float)(h / 3 * (float)Math.Sin((36 * i) / 180.0 * Math.PI)), 0) + new Microsoft.Xna.Framework.Vector3(0, 0, -h));
			}
			MyPoints.Add(new Microsoft.Xna.Framework.Vector3(0, 0, 0));
			// Turns the shape to the surface normal of the picked triangles. When the normal is
			// parallel to Z, its cross product with Z has zero length and the local axes are kept.
			Microsoft.Xna.Framework.Vector3 v = Class.Triangulation.TriangulationOperations.CalculateNormalsFor1Triangle(boolPlusPosition.triangles, this.Main);
			if(Microsoft.Xna.Framework.Vector3.Cross(v, Microsoft.Xna.Framework.Vector3.UnitZ).Length() != 0)
			{
				// Local Z points against the normal, Y is horizontal (normal crossed with Z), and
				// X completes the frame; all three are normalized before the points are mapped
				// into that base.
				Microsoft.Xna.Framework.Vector3 baseZ = -v;
				Microsoft.Xna.Framework.Vector3 baseY = Microsoft.Xna.Framework.Vector3.Cross(v, Microsoft.Xna.Framework.Vector3.UnitZ);
				Microsoft.Xna.Framework.Vector3 baseX = Microsoft.Xna.Framework.Vector3.Cross(baseZ, baseY);
				baseX.Normalize();
				baseY.Normalize();
				baseZ.Normalize();
				MyPoints = MyPoints.Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
			}
			// Translation comes last, so the turn happens about the shared tip at the origin.
			MyPoints = MyPoints.Select(x => x + boolPlusPosition.position).ToList();

			return MyPoints;
		}

		/// <summary>
		/// Triangle list, three indices per triangle, into the vertex order of getPoints: fans from
		/// 0 close the upper cap, fans from 11 form the upper cone, and the next two groups do the
		/// same around 12 and 23 for the lower half; the fans wrap from the last ring vertex back
		/// to the first.
		/// </summary>
		List<int> getIndex()
		{
			return new List<int> { 0, 1, 2,
							   0, 2, 3,
							  0, 3, 4,
							  0, 4, 5,
							 0,5, 6,
							 0,6,7,
							 0,7,8,
							 0,8,9,
							 0,9,10,
							 0,10,1,
							 11,1,2,
							 11,2, 3,
							 11,3,4,
							 11,4,5,
							 11,5,6,
							 11,6,7,
							 11,7,8,
							 11,8,9,
							 11,9,10,
							 11,10,1,
							 12, 13, 14, 12, 14, 15, 12, 15, 16, 12, 16, 17,
						 12, 17, 18,12, 18, 19,12, 19, 20,12, 20, 21,12, 21, 22,12, 22, 13,
						 23, 13, 14,23, 14, 15,23, 15, 16,13, 16, 17,23, 17, 18,23, 18, 19,
						 23, 19, 20, 23, 20, 21,23, 21, 22,23, 22, 13
						  };
		}

		/// <summary>
		/// Rebuilds the sphere of the point at its current position.
		/// </summary>
		public void update()
		{
			sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
		}

		/// <summary>
		/// Updates the color of the point and rebuilds its sphere.
		/// </summary>
		public void update(Microsoft.Xna.Framework.Color color)
		{
			this.color = color;
			sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
		}
		/// <summary>
		/// Updates the position of the point.
		/// </summary>
		public void update(Microsoft.Xna.Framework.Vector3 position)
		{
			// The new position is written into the held boolPlusPosition before the rebuild, so
			// the sphere is built from it.
			boolPlusPosition.position = position;
			sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
		}

		/// <summary>
		/// If building the sphere throws, the exception is dropped; the new color and position stay
		/// assigned while the previous sphere remains.
		/// </summary>
		public void update(Microsoft.Xna.Framework.Color color, boolPlusPosition boolPlusPosition)
		{
			try
			{
				this.color = color;
				this.BoolPlusPosition = boolPlusPosition;
				sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
			}
			catch { }
		}

		/// <summary>
		/// Same as the overload above but keeps the current color.
		/// </summary>
		public void update(boolPlusPosition boolPlusPosition)
		{
			try
			{
				this.BoolPlusPosition = boolPlusPosition;
				sphere = new Sphere(BoolPlusPosition.position, 0.3f, Main.getXNA(), color);
			}
			catch { }
		}

		/// <summary>
		/// Creates a new menu centred on location. The item Name values are the keys
		/// RadialMenuItemClick switches on. Add Point is left out while the status is AddRow, whose
		/// branch in the handler has no addpoint case. Any exception is swallowed and no menu is
		/// shown.
		/// </summary>
		public void radialMenu(Point location)
		{
			try
			{
				RadialMenu MyRadialMenu = new RadialMenu();
				MyRadialMenu.Location = new Point(location.X - MyRadialMenu.Width / 2, location.Y - MyRadialMenu.Height / 2);
				MyRadialMenu.Colors.RadialMenuBackground = Color.Transparent;
				MyRadialMenu.Colors.RadialMenuInactiveBorder = Color.FromArgb(237, 125, 49);
				MyRadialMenu.SubMenuEdgeWidth = 10;
				MyRadialMenu.Visible = false;
				MyRadialMenu.Diameter = 150;
				MyRadialMenu.ItemClick += RadialMenuItemClick;
				MyRadialMenu.MenuOpened += RadialMenuOpened;
				MyRadialMenu.MenuClosed += RadialMenuClosed;
				RadialMenuItem rm1 = new RadialMenuItem();
				rm1.Text = "";
				rm1.Name = "move";
				rm1.Image = Properties.Resources.RadialMove;
				rm1.Tooltip = "Move Point";
				MyRadialMenu.Items.Add(rm1);
				rm1 = new RadialMenuItem();
				rm1.Text = "";
				rm1.Name = "delete";
				rm1.Tooltip = "Delete Point";
				rm1.Image = Properties.Resources.RadialDelete;
				MyRadialMenu.Items.Add(rm1);
				rm1 = new RadialMenuItem();
				rm1.Text = "";
				rm1.Name = "reload";
				rm1.Tooltip = "Clear All Points";
				rm1.Image = Properties.Resources.RadialClearAll;
				MyRadialMenu.Items.Add(rm1);
				rm1 = new RadialMenuItem();
				rm1.Text = "";
				rm1.Name = "coordinates";
				rm1.Tooltip = "Coordinates";
				rm1.Image = Properties.Resources.RadialLocation;
				// Coordinates and Add Point keep the menu expanded after a click; the Add Point
				// branch disposes the menu itself once a point is inserted.
				rm1.AutoCollapseOnClick = false;
				MyRadialMenu.Items.Add(rm1);
				if (Main.getConfiguration().getStatus() != Configuration.StatusTerrain.AddRow)
				{
					rm1 = new RadialMenuItem();
					rm1.Text = "";
					rm1.Name = "addpoint";
					rm1.Tooltip = "Add Point";
					rm1.Image = Properties.Resources.RadialAdd;
					rm1.AutoCollapseOnClick = false;
					MyRadialMenu.Items.Add(rm1);
				}
				// The menu is hosted on the XNA control and stored so the click handler's catch
				// block can dispose it.
				this.Main.getXNA().Controls.Add(MyRadialMenu);
				MyRadialMenu.IsOpen = true;
				this.MyRadialMenu = MyRadialMenu;
			}
			catch { }

		}

		/// <summary>
		/// Disposing on close means each call to radialMenu works with a new menu rather than
		/// reusing an old one.
		/// </summary>
		private void RadialMenuClosed(object sender, EventArgs e)
		{
			try
			{
				(sender as RadialMenu).Dispose();
			}
			catch { }
		}

		private void RadialMenuOpened(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Dispatches first on the terrain status, then on the clicked item's Name.
		/// </summary>
		private void RadialMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				RadialMenuItem sel = (sender as RadialMenuItem);
				switch (this.Main.getConfiguration().getStatus())
				{
					case Configuration.StatusTerrain.RowsLineTool:
						switch (sel.Name)
						{
							case "delete":
								{
									// Removes this point by reference; the area is then recomputed
									// from the terrain's ArrowList, not from pointList.
									this.Main.LineControlBox.pointList = (this.Main.LineControlBox.pointList.Where(x => x != (this)).ToList());
									this.Main.calculateSurfaceAreaVolume.calculateAreaGeneral((this.Main.getTerrain().ArrowList.Select(x => x.sphere.Position)).ToList());
								}

								break;
							case "move":
								{
									// Stores this point and the current status on the terrain
									// before switching to MovePoint.
									this.Main.getTerrain().ArrowMovePoint = this;
									this.Main.getTerrain().PreviousStatusTerrain = this.Main.getConfiguration().getStatus();
									this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MovePoint);
								}
								break;
							case "reload":
								{
									this.Main.LineControlBox.pointList.Clear();
									this.Main.LineControlBox.lineToolPoints.Clear();
									this.Main.LineControlBox.pointsLines.Clear();
									this.Main.calculateSurfaceAreaVolume.calculateAreaGeneral((this.Main.getTerrain().ArrowList.Select(x => x.sphere.Position)).ToList());
								}
								break;
							case "coordinates":
								// Counts down because disposing a control removes it from
								// Controls, which would shift the later indices under a forward
								// loop.
								for (int i = this.Main.getXNA().Controls.Count - 1; i >= 0; i--)
								{
									if (this.Main.getXNA().Controls[i].GetType() == typeof(arrowChangeCoordinate))
									{
										this.Main.getXNA().Controls[i].Dispose();
									}
								}
								arrowChangeCoordinate arrowChangeCoordinate = new arrowChangeCoordinate(this.Main, this);
								this.Main.getXNA().Controls.Add(arrowChangeCoordinate);
								arrowChangeCoordinate.BringToFront();
								arrowChangeCoordinate.Location = new Point(150, 150);
								this.MyArrowChangeCoordinate = arrowChangeCoordinate;
								break;
							case "addpoint":
								{
									// Needs at least two points; with fewer, return leaves without
									// calling LineControlBox.update.
									if (this.Main.LineControlBox.pointList.Count >= 2)
									{
										for (int i = 0; i < this.Main.LineControlBox.pointList.Count; i++)
										{
											if (this.Main.LineControlBox.pointList[i] == this)
											{
												Microsoft.Xna.Framework.Vector3 p1 = new Microsoft.Xna.Framework.Vector3();
												Microsoft.Xna.Framework.Vector3 p2 = new Microsoft.Xna.Framework.Vector3();
												// The neighbour is the previous point, or the last
												// one when this is the first, treating the list as a
												// closed ring.
												if (i == 0)
												{
													p1 = this.Main.LineControlBox.pointList[0].sphere.Position;
													p2 = this.Main.LineControlBox.pointList.Last().sphere.Position;
												}
												else
												{
													p1 = this.Main.LineControlBox.pointList[i].sphere.Position;
													p2 = this.Main.LineControlBox.pointList[i - 1].sphere.Position;
												}
												// The midpoint is taken in screen space and picked
												// again on the terrain, so the new point lies on the
												// surface and not on the straight 3D segment.
												p1 = this.Main.getXNA().getProjectedPointFromRealToScreen(p1);
												p2 = this.Main.getXNA().getProjectedPointFromRealToScreen(p2);
												Microsoft.Xna.Framework.Vector3 pointNew = p1 / 2 + p2 / 2;
												boolPlusPosition boolPlusPosition = TerrainClass.FindAltitud.GetXyzPosition(this.Main, new Point((int)pointNew.X, (int)pointNew.Y));
												// No terrain under the midpoint: break leaves the
												// search loop and the list is unchanged.
												if (boolPlusPosition.founded == false)
												{
													break;
												}
												List<arrow> newPointsList = new List<arrow>();
												// Example: list [A, B, C] with B clicked (i = 1)
												// gives new point N from A and B, list [A, N, B, C],
												// and N as the point to move. For i = 0, N goes to
												// the front, which in the ring sits between C and A.
												if (i == 0)
												{
													newPointsList.Add(new arrow(boolPlusPosition, this.Main, Microsoft.Xna.Framework.Color.Blue));
													newPointsList.AddRange(this.Main.LineControlBox.pointList);
													this.Main.getTerrain().ArrowMovePoint = newPointsList[0];

												}
												else
												{
													newPointsList.AddRange(this.Main.LineControlBox.pointList.Take(i));
													newPointsList.Add(new arrow(boolPlusPosition, this.Main, Microsoft.Xna.Framework.Color.Blue));
													newPointsList.AddRange(this.Main.LineControlBox.pointList.Skip(i));
													this.Main.getTerrain().ArrowMovePoint = newPointsList[i];
												}
												this.Main.getTerrain().PreviousStatusTerrain = this.Main.getConfiguration().getStatus();
												this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MovePoint);
												this.Main.LineControlBox.pointList = newPointsList;
												// The menu stays expanded for this item, so it is
												// disposed here.
												this.MyRadialMenu.Dispose();
												this.Main.getTerrain().PaintDash = false;
												break;
											}
										}
									}
									else
									{
										return;
									}
									break;
								}

						}
						// Refreshes the line control after every branch except the early return.
						this.Main.LineControlBox.update();
						break;
					case Configuration.StatusTerrain.AddRow:
						// In AddRow status edits go to AddRow1.Spheres, and move sets a
						// mouse-event flag instead of changing the status.
						switch ((sender as RadialMenuItem).Name)
						{
							case "delete":
								this.Main.AddRow1.Spheres = this.Main.AddRow1.Spheres.Where(x => x != (this)).ToList();
								break;
							case "move":
								{
									this.Main.getTerrain().ArrowMovePoint = this;
									this.Main.getXNA().MouseEvents.IsMovingPointFromAddRow = true;
								}

								break;
							case "reload":
								this.Main.AddRow1.Spheres = new List<arrow>();
								break;
							case "coordinates":
								for (int i = this.Main.getXNA().Controls.Count - 1; i >= 0; i--)
								{
									if (this.Main.getXNA().Controls[i].GetType() == typeof(arrowChangeCoordinate))
									{
										this.Main.getXNA().Controls[i].Dispose();
									}
								}
								arrowChangeCoordinate arrowChangeCoordinate = new arrowChangeCoordinate(this.Main, this);
								this.Main.getXNA().Controls.Add(arrowChangeCoordinate);
								arrowChangeCoordinate.BringToFront();
								arrowChangeCoordinate.Location = new Point(150, 150);
								this.MyArrowChangeCoordinate = arrowChangeCoordinate;
								break;
						}
						// The line control is refreshed in this status as well.
						this.Main.LineControlBox.update();
						break;
					default:
						switch (sel.Name)
						{
							case "delete":
								this.Main.getTerrain().ArrowList = this.Main.getTerrain().ArrowList.Where(x => x != (this)).ToList();
								// With fewer than three points left, PaintDash is switched on.
								if (this.Main.getTerrain().ArrowList.Count < 3)
								{
									this.Main.getTerrain().PaintDash = true;
								}
								// The area is recomputed from the shortened list.
								this.Main.calculateSurfaceAreaVolume.calculateAreaGeneral((this.Main.getTerrain().ArrowList.Select(x => x.sphere.Position)).ToList());
								break;
							case "move":
								{
									this.Main.getTerrain().PaintDash = false;
									this.Main.getTerrain().ArrowMovePoint = this;
									this.Main.getTerrain().PreviousStatusTerrain = this.Main.getConfiguration().getStatus();
									this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MovePoint);
									this.Main.getTerrain().PaintDash = false;
								}

								break;
							case "reload":
								this.Main.getTerrain().ArrowList.Clear();
								// Clearing the list also switches PaintDash on and recomputes the
								// area from the empty list.
								this.Main.getTerrain().PaintDash = true;
								this.Main.calculateSurfaceAreaVolume.calculateAreaGeneral((this.Main.getTerrain().ArrowList.Select(x => x.sphere.Position)).ToList());
								break;
							case "coordinates":
								for (int i = this.Main.getXNA().Controls.Count - 1; i >= 0; i--)
								{
									if (this.Main.getXNA().Controls[i].GetType() == typeof(arrowChangeCoordinate))
									{
										this.Main.getXNA().Controls[i].Dispose();
									}
								}
								arrowChangeCoordinate arrowChangeCoordinate = new arrowChangeCoordinate(this.Main, this);
								this.Main.getXNA().Controls.Add(arrowChangeCoordinate);
								arrowChangeCoordinate.BringToFront();
								arrowChangeCoordinate.Location = new Point(150, 150);
								this.MyArrowChangeCoordinate = arrowChangeCoordinate;
								break;
							case "addpoint":
								{
									// Same insertion as in the row line tool, applied to the
									// terrain's ArrowList; with fewer than two points nothing
									// happens.
									if (this.Main.getTerrain().ArrowList.Count >= 2)
									{
										for (int i = 0; i < this.Main.getTerrain().ArrowList.Count; i++)
										{
											if (this.Main.getTerrain().ArrowList[i] == this)
											{
												Microsoft.Xna.Framework.Vector3 p1 = new Microsoft.Xna.Framework.Vector3();
												Microsoft.Xna.Framework.Vector3 p2 = new Microsoft.Xna.Framework.Vector3();
												if (i == 0)
												{
													p1 = this.Main.getTerrain().ArrowList[0].sphere.Position;
													p2 = this.Main.getTerrain().ArrowList.Last().sphere.Position;
												}
												else
												{
													p1 = this.Main.getTerrain().ArrowList[i].sphere.Position;
													p2 = this.Main.getTerrain().ArrowList[i - 1].sphere.Position;
												}
												p1 = this.Main.getXNA().getProjectedPointFromRealToScreen(p1);
												p2 = this.Main.getXNA().getProjectedPointFromRealToScreen(p2);
												Microsoft.Xna.Framework.Vector3 pointNew = p1 / 2 + p2 / 2;
												boolPlusPosition boolPlusPosition = TerrainClass.FindAltitud.GetXyzPosition(this.Main, new Point((int)pointNew.X, (int)pointNew.Y));
												if (boolPlusPosition.founded == false)
												{
													break;
												}
												List<arrow> newPointsList = new List<arrow>();
												if (i == 0)
												{
													newPointsList.Add(new arrow(boolPlusPosition, this.Main, Microsoft.Xna.Framework.Color.Blue));
													newPointsList.AddRange(this.Main.getTerrain().ArrowList);
													this.Main.getTerrain().ArrowMovePoint = newPointsList[0];

												}
												else
												{
													newPointsList.AddRange(this.Main.getTerrain().ArrowList.Take(i));
													newPointsList.Add(new arrow(boolPlusPosition, this.Main, Microsoft.Xna.Framework.Color.Blue));
													newPointsList.AddRange(this.Main.getTerrain().ArrowList.Skip(i));
													this.Main.getTerrain().ArrowMovePoint = newPointsList[i];
												}
												this.Main.getTerrain().PreviousStatusTerrain = this.Main.getConfiguration().getStatus();
												this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MovePoint);
												this.Main.getTerrain().ArrowList = newPointsList;
												this.MyRadialMenu.Dispose();
												this.Main.getTerrain().PaintDash = false;
												break;
											}
										}
									}
									break;
								}

						}
						break;
				}

			}
			catch
			{
				// Any failure in the handler disposes the current menu.
				MyRadialMenu.Dispose();
			}

		}
	}
}
