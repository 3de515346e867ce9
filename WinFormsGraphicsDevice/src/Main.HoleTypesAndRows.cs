/*
 * Handles ribbon events for borehole categories on the main form: recolouring each hole category,
 * switching edit tools, opening the row-preparation window, clearing prepared-row counts, and
 * reassigning hole types or first-row membership. The reassignment handlers follow one sequence.
 * They take an undo snapshot, then change every selected hole, then, if Terrain.ArrowList holds at
 * least three markers, use the markers' sphere positions as a polygon and change every hole
 * reported inside it. Most of them finish by rebuilding the detonation-time isolines. Edits go
 * straight to Terrain.BoreholesList and call update or updateColor on each changed hole.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// One handler serves all five colour pickers. It tells them apart by the control's Name,
        /// so renaming a picker in the designer silently stops its case from running.
        /// </summary>
        private void colorPickerDropDownProductionHole_SelectedColorChanged(object sender, EventArgs e)
        {
            // A sender whose Name matches no case falls through the switch and changes nothing.
            switch (((DevComponents.DotNetBar.ColorPickerDropDown)sender).Name)
            {
                case "colorPickerDropDownProductionHole":
                    // The picked System.Drawing colour is converted to an XNA colour before it is
                    // stored, because the configuration and the boreholes use XNA colours.
                    getConfiguration().ProductionBlastHoleColor = systemDrawingColor2XnaColor(colorPickerDropDownProductionHole.SelectedColor);
                    // The swatch is set from the default stemming colour for this type, not from
                    // the colour just picked. First throws if no default entry exists for the
                    // type, and this handler has no try/catch to contain it.
                    this.colorPickerDropDownProductionHole.SymbolColor = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor().First(x => x.type == typeOfBorehole.Production).color);
                    // Only holes of the matching type re-read their colour. Holes of other types
                    // are left untouched.
                    foreach (Borehole boreHole in getTerrain().BoreholesList)
                    {
                        if (boreHole.Type == typeOfBorehole.Production)
                            boreHole.updateColor();
                    }
                    break;

                case "colorPickerDropDownBufferHole":
                    getConfiguration().BufferBlastHoleColor = systemDrawingColor2XnaColor(colorPickerDropDownBufferHole.SelectedColor);
                    this.colorPickerDropDownBufferHole.SymbolColor = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor().First(x => x.type == typeOfBorehole.Buffer).color);
                    foreach (Borehole boreHole in getTerrain().BoreholesList)
                    {
                        if (boreHole.Type == typeOfBorehole.Buffer)
                            boreHole.updateColor();
                    }
                    break;

                case "colorPickerDropDownContourHole":
                    getConfiguration().ContourBlastholeColor = systemDrawingColor2XnaColor(colorPickerDropDownContourHole.SelectedColor);
                    this.colorPickerDropDownContourHole.SymbolColor = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor().First(x => x.type == typeOfBorehole.Contour).color);
                    foreach (Borehole boreHole in getTerrain().BoreholesList)
                    {
                        if (boreHole.Type == typeOfBorehole.Contour)
                            boreHole.updateColor();
                    }
                    break;

                case "colorPickerDropDownGhostHole":
                    getConfiguration().GhostBlastholeColor = systemDrawingColor2XnaColor(colorPickerDropDownGhostHole.SelectedColor);
                    this.colorPickerDropDownGhostHole.SymbolColor = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor().First(x => x.type == typeOfBorehole.Ghost).color);
                    foreach (Borehole boreHole in getTerrain().BoreholesList)
                    {
                        if (boreHole.Type == typeOfBorehole.Ghost)
                            boreHole.updateColor();
                    }
                    break;

                // The first row is chosen by LineNumber, not by Type. Recolouring it therefore
                // reaches holes of any type whose LineNumber is 1.
                case "colorPickerDropDownFirstRow":
                    getConfiguration().FirstRowBlastholeColor = systemDrawingColor2XnaColor(colorPickerDropDownFirstRow.SelectedColor);
                    // Unlike the other cases, the swatch colour is read from the database
                    // configuration entry named "firstrowstemmingcolor" and parsed from text.
                    // First throws if that entry is absent.
                    this.colorPickerDropDownFirstRow.SymbolColor = generalFunctions.stringToColor(Class.Database.DatabaseExtraction.getAllConfigurations().First(x => x.configName == "firstrowstemmingcolor").stringValue);
                    foreach (Borehole boreHole in getTerrain().BoreholesList)
                    {
                        if (boreHole.LineNumber == 1)
                            boreHole.updateColor();
                    }
                    break;
            }
        }

        private void buttonItemAddRowOneByOne_Click(object sender, EventArgs e)
        {
            // The cast assumes the event comes from a DotNetBar ButtonItem. Any other sender
            // raises InvalidCastException, which nothing here catches.
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemRowByLine_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemRowByLineTool_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemEditHole_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        /// <summary>
        /// Opens the row-preparation window, but only when at least one borehole exists. Any
        /// exception inside is swallowed by the empty catch.
        /// </summary>
        void buttonItemPrepareRows_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty borehole list, a toast is shown for 3000 ms and the handler
                // returns before it changes the view or the ribbon.
                if (Terrain.BoreholesList.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don`t have boreholes...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // The view is forced to 2D and the ribbon is disabled before the window opens.
                // Show is non-modal and returns at once, so the ribbon stays disabled after this
                // handler ends.
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
                setEnableRibbonControl(false);
                PrepareRows = new prepareRows(this);
                (PrepareRows).Show();
            }
            catch { }
        }
        private void buttonItemResetPreparedRows_Click(object sender, EventArgs e)
        {
            try
            {
                // An undo snapshot is taken only when at least one hole has NumberRowPrepared
                // above zero. A reset that would change nothing adds no undo entry.
                if (Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => x.NumberRowPrepared > 0))
                        UndoRedoClass.save();
                }
                foreach (Borehole boreHole in Terrain.BoreholesList)
                {
                    boreHole.NumberRowPrepared = 0;
                }
                // The "Reseted..." toast appears on every run, including when the list is empty or
                // no counts changed.
                DevComponents.DotNetBar.ToastNotification.Show(this, "Reseted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
            catch { }
        }

        /// <summary>
        /// Makes holes Production holes. The undo snapshot is taken before any check, so a click
        /// that changes nothing still records an entry.
        /// </summary>
        private void buttonItemProductionHoles_Click(object sender, EventArgs e)
        {
            try
            {
                undoRedoClass.save();
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        if (Terrain.BoreholesList[i].Selected)
                        {
                            // Every selected hole is set and updated, even if it is already a
                            // Production hole.
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Production;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                // Fewer than three arrow markers cannot form a polygon. The isolines are still
                // rebuilt before returning, so the selection pass above still takes effect on
                // screen.
                if (Terrain.ArrowList.Count < 3)
                {
                    Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    return;
                }

                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    // The polygon vertex list is rebuilt from ArrowList for every hole. With three
                    // markers the region is a triangle, with four a quadrilateral, and so on.
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        // Inside the polygon, update runs only for holes whose type actually
                        // changes. This differs from the selection pass, which updates every
                        // selected hole.
                        if (Terrain.BoreholesList[i].Type != typeOfBorehole.Production)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Production;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                // The isolines are rebuilt once, after both passes, so they reflect the final
                // types.
                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Follows the same sequence as the Production handler, with Buffer as the target type.
        /// </summary>
        private void buttonItemBufferHoles_Click(object sender, EventArgs e)
        {
            try
            {
                undoRedoClass.save();
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        if (Terrain.BoreholesList[i].Selected)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Buffer;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                if (Terrain.ArrowList.Count < 3)
                {
                    Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    return;
                }

                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        if (Terrain.BoreholesList[i].Type != typeOfBorehole.Buffer)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Buffer;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same sequence as the Production handler, with Contour as the target type.
        /// </summary>
        private void buttonItemContourHoles_Click(object sender,EventArgs e)
        {
            try
            {
                undoRedoClass.save();
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        if (Terrain.BoreholesList[i].Selected)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Contour;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                if (Terrain.ArrowList.Count < 3)
                {
                    Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    return;
                }

                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        if (Terrain.BoreholesList[i].Type != typeOfBorehole.Contour)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Contour;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same sequence with Ghost as the target type. After the polygon pass it
        /// returns without calling prepareIsolinesDetonatingTime, so only the
        /// fewer-than-three-markers branch rebuilds the isolines.
        /// </summary>
        private void buttonItemGhostHoles_Click(object sender, EventArgs e)
        {
            try
            {
                undoRedoClass.save();
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        if (Terrain.BoreholesList[i].Selected)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Ghost;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }

                if (Terrain.ArrowList.Count < 3)
                {
                    Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    return;
                }

                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        if (Terrain.BoreholesList[i].Type != typeOfBorehole.Ghost)
                        {
                            Terrain.BoreholesList[i].Type = typeOfBorehole.Ghost;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void buttonItemFirstHole_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    // This snapshot is taken only when at least one hole is selected.
                    undoRedoClass.save();
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        if (Terrain.BoreholesList[i].Selected)
                        {
                            Terrain.BoreholesList[i].LineNumber = 1;
                            Terrain.BoreholesList[i].update();
                        }
                    }
                    // The row lines are rebuilt once, after all selected holes carry LineNumber 1,
                    // rather than once per hole.
                    LineBorehole.updateAll(this);
                }

                if (Terrain.ArrowList.Count < 3)
                {
                    Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    return;
                }

                // The Save flag keeps the polygon pass to one snapshot, taken just before the
                // first hole inside is changed. If no hole lies inside, no snapshot is taken. A
                // click with both a selection and a polygon can record two undo entries.
                bool Save = true;
                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        if (Save) { undoRedoClass.save(); Save = false; }
                        // Holes inside the polygon are set and updated even when their LineNumber
                        // is already 1.
                        Terrain.BoreholesList[i].LineNumber = 1;
                        Terrain.BoreholesList[i].update();
                    }
                }

                // The row lines are rebuilt before the isolines, so the isolines are computed from
                // the updated row assignment.
                LineBorehole.updateAll(this);
                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
            }
            catch { }
        }
        private void buttonItemSelectCharge_Click(object sender, EventArgs e)
        {

            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }
        /// <summary>
        /// Turns on SelectUseCrest and flips the select-charge button's checked state. It then
        /// routes that button, not the sender, through enableDesableButtons, so the crest option
        /// shares the select-charge tool.
        /// </summary>
        private void buttonItem51_Click(object sender, EventArgs e)
        {
            SelectUseCrest = true;
            // The Checked flag is toggled before enableDesableButtons runs, so that method sees
            // the new state.
            buttonItemSelectCharge.Checked = !buttonItemSelectCharge.Checked;
            enableDesableButtons(buttonItemSelectCharge);
        }
        private void buttonItemCharge_Click(object sender, EventArgs e)
        {
            // Like the other tool buttons, the cast requires a ButtonItem sender and throws
            // InvalidCastException otherwise.
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }


    }
}
