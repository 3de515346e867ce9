/*
 * Maps a ribbon tool button's checked state onto the terrain's interaction mode. It also sets up
 * whatever that mode needs: selection arrows, helper panels and forms, detonator types, or an
 * immediate batch edit. enableDesableButtons is the single entry point. It first enforces that at
 * most one button in listButtonsToDesable stays checked. It then uses the button's Name to call
 * getConfiguration().setStatusTerrain with the matching StatusTerrain value. Several cases share
 * one pattern: holes are picked either by a polygon of at least three ArrowList markers or by
 * their Selected flag. One picked hole leaves the tool mode active, while several are handled at
 * once and the button is unchecked again.
 */
#region

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Schedule.Model;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Pattern;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using Application = System.Windows.Forms.Application;
using Color = Microsoft.Xna.Framework.Color;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Microsoft.Xna.Framework.Input;
using EventHandler = System.EventHandler;
using Pattern = WinFormsGraphicsDevice.Controles.Pattern.Pattern;

#endregion

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        /// <summary>
        /// Called with the button whose state just changed, or with null to uncheck every tool
        /// button. An unchecked button returns the terrain to free camera. A checked button
        /// unchecks the others and then goes through the switch, which chooses the new mode by the
        /// button's Name. Because the cases compare against nameof(field), renaming a ribbon field
        /// without renaming its control's Name makes that button fall through the switch silently.
        /// </summary>
        public void enableDesableButtons(ButtonItem button)
        {
            // The null path is a reset: every button in the list is unchecked and the method
            // returns without touching the terrain status.
            if (button == null)
            {
                foreach (var btn in listButtonsToDesable)
                {
                    if (btn == button) continue;
                    btn.Checked = false;
                }

                return;
            }

            // An unchecked button means its tool is being turned off, so free camera becomes the
            // mode. A checked button must be the only active tool, so every other listed button is
            // unchecked first.
            if (!button.Checked)
                getConfiguration()
                    .setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            else
                foreach (var btn in listButtonsToDesable)
                {
                    if (btn == button) continue;
                    btn.Checked = false;
                }

            // After an uncheck there is nothing more to set up. The switch below runs only for a
            // newly checked button.
            if (!button.Checked) return;
            // In each case, setStatusTerrain is the call that decides how later mouse input on the
            // terrain is handled. Cases that also call set2DOr3D force the flat view those tools
            // work in.
            switch (button.Name)
            {
                case nameof(buttonItemSelectDynamicPressure):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.SelectForDynamicPressure);
                    break;
                case nameof(buttonItemAddDynamicPressure):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.ApplyDynamicPressure);
                    break;
                case nameof(buttonItemAzimuthReference):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.EditAzimuthReference);
                    // Azimuth reference editing is done in the 2D view, so the view is switched
                    // after the status is set.
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    break;
                case nameof(buttonItemElevate):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.ElevateTerrain);
                    break;
                case nameof(buttonItemCutTerrain):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.CutTerrain);
                    break;
                case nameof(buttonItemExpandTerrain):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.ExpandTerrain);
                    // A fresh ExpandTerrain object is created each time the tool is entered, and
                    // the slider is zeroed, so expansion starts from zero.
                    ExpandTerrain1 = new Class.TerrainClass.ExpandTerrain(this);
                    sliderItemExpandTerrain.Value = 0;
                    break;
                case nameof(buttonItemAddBorehole):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddBorehole);
                    break;
                case nameof(buttonItemDeleteHole):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.DeleteBorehole);
                    break;
                case nameof(buttonItemMoveBorehole):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.MoveBorehole);
                    break;
                case nameof(buttonItemMoveHoleFixedToe):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.MoveBoreholeFixedToe);
                    break;
                // Both the general select button and the one named buttonItemGarvobexSelectHole
                // lead to the same borehole selection mode.
                case nameof(buttonItemGarvobexSelectHole) or nameof(buttonItemSelectBorehole):
                    // The selectUseCrest field is read before setStatusTerrain and written back
                    // after it. The crest option therefore has the same value after the status
                    // change as before. swapDecks is declared here and reused by the SelectCharge
                    // case, since both share the switch block's scope.
                    var swapDecks = selectUseCrest;
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.SelectBorehole);
                    selectUseCrest = swapDecks;
                    // When the crest option is on and the crest has points, one blue arrow per
                    // crest vertex is appended to ArrowList. These arrows are the same markers the
                    // polygon selection in the edit cases reads, so the crest outline becomes a
                    // selection polygon. For example, a crest of 5 points adds 5 arrows.
                    if (SelectUseCrest && getTerrain().CrestAndToe.Crest.Count > 0)
                    {
                        getTerrain().ArrowList.AddRange(getTerrain().CrestAndToe.Crest.Select(x =>
                            new arrow
                            (new FindAltitud.boolPlusPosition {founded = true,position = new Vector3(x.X, x.Y, x.Z)}, this,
                                Color.Blue)).ToList());
                    }

                    // The crest option is cleared after use, so the crest is seeded into the
                    // arrows only once per activation.
                    SelectUseCrest = false;
                    break;
                case nameof(buttonItemPattern):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.Pattern);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    // Pattern panels found among xnaControl1's child controls are disposed before
                    // a new one is added below.
                    for (int i = 0; i < xnaControl1.Controls.Count; i++)
                        if (xnaControl1.Controls[i].GetType() == typeof(Pattern))
                            xnaControl1.Controls[i].Dispose();
                    // The pattern polygon is always replaced with an empty list, so a pattern
                    // never keeps vertices from a previous activation.
                    getTerrain().Pattern.Polygon = new List<Vector3>();
                    // A polygon needs at least three vertices, so existing arrows are taken over
                    // only when there are more than two. With 4 arrows, the polygon gets their 4
                    // sphere positions, and the pattern's start arrow is placed at the centre
                    // Mathes.getCenterOfPoints computes for them.
                    if (getTerrain().ArrowList.Count > 2)
                    {
                        getTerrain().Pattern.Polygon
                            .AddRange(getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                        getTerrain().Pattern.startArrow(getXNA(),
                            new FindAltitud.boolPlusPosition
                                {founded = true, position = Mathes.getCenterOfPoints(getTerrain().Pattern.Polygon)});
                        // PaintDash is turned off only when the pattern was seeded from existing
                        // arrows.
                        Terrain.PaintDash = false;
                    }

                    // The Pattern panel gets this form as its owner. It is pinned to the top-left
                    // corner of the XNA surface and brought to the front so the 3D view does not
                    // cover it.
                    var pattern = new Pattern(this);
                    xnaControl1.Controls.Add(pattern);
                    pattern.Location = new Point(10, 10);
                    pattern.BringToFront();
                    break;
                case nameof(buttonItemEditToe):
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.EditBoreholeToe);
                    break;
                case nameof(buttonItemAddConnector):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddConnector);
                    // Entering connector mode removes electronic detonation. Each borehole with an
                    // electronic in-hole detonator loses that detonator and all its decks, and its
                    // DetonatingTime is set to -1. deletedAny records whether this happened to any
                    // hole.
                    var deletedAny = false;
                    foreach (var bor in getTerrain().BoreholesList)
                    {
                        if (bor.InholeDetonator != null && bor.InholeDetonator.TypeDetonator ==
                            Detonator.typeOfDetonator.Electronic)
                        {
                            bor.InholeDetonator = null;
                            bor.DetonatingTime = -1;
                            deletedAny = true;
                            bor.Deck = new List<deck>();
                        }

                        // Extra detonators are cleared as a whole list when at least one of them
                        // is electronic. This does not set deletedAny, so removing only extra
                        // detonators skips the refresh below.
                        if (bor.ExtraDetonators.Any(x =>
                                x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                    }

                    // The electronic centre marker is hidden and the detonating-time isolines are
                    // rebuilt with the current IsolineInterval. This happens only when some
                    // in-hole electronic detonator was removed, so the isolines match the new
                    // times.
                    if (deletedAny)
                    {
                        Terrain.ElectronicCenter.showCenter = false;
                        Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    }

                    break;
                case nameof(buttonItemLineConnection):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.LineConnection);
                    // Same electronic-detonator removal as the connector case, for line connection
                    // mode.
                    var deletedAny1 = false;
                    foreach (var bor in getTerrain().BoreholesList)
                    {
                        if (bor.InholeDetonator != null && bor.InholeDetonator.TypeDetonator ==
                            Detonator.typeOfDetonator.Electronic)
                        {
                            bor.InholeDetonator = null;
                            bor.DetonatingTime = -1;
                            deletedAny1 = true;
                            bor.Deck = new List<deck>();
                        }

                        if (bor.ExtraDetonators.Any(x =>
                                x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                    }

                    if (deletedAny1)
                    {
                        Terrain.ElectronicCenter.showCenter = false;
                        Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
                    }

                    break;
                case nameof(buttonItemInitiationHole):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.InitiationHole);
                    break;
                case nameof(buttonItemSelectElectronic)
                or nameof(buttonItemSelectConnections):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.SelectConnections);
                    break;
                case nameof(buttonItemEditCrest):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.CrestEdit);
                    // Crest editing needs the perspective view. If the view is orthographic, the
                    // perspective button's click is raised so its own handler does the switch.
                    // Then the crest spheres are rebuilt for editing.
                    if (getConfiguration().getPespectiveOrOrthographic() ==
                        Configuration.VisionPespectiveOrthographic.Orthographic)
                        buttonItemSetPerspective.RaiseClick();
                    Terrain.CrestAndToe.updateSphereCrest();
                    break;
                case nameof(buttonItemEditToeTerrain):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.ToeEdit);
                    // Same perspective check as crest editing, followed by a rebuild of the toe
                    // spheres.
                    if (getConfiguration().getPespectiveOrOrthographic() ==
                        Configuration.VisionPespectiveOrthographic.Orthographic)
                        buttonItemSetPerspective.RaiseClick();
                    Terrain.CrestAndToe.updateSphereToe();
                    break;
                case nameof(buttonItemAddRowOneByOne):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.RowsOneByOne);
                    // LineControlBox panels found on the XNA control are disposed so a new one can
                    // take their place.
                    for (int i = 0; i < getXNA().Controls.Count; i++)
                        if (xnaControl1.Controls[i].GetType() == typeof(LineControlBox))
                            xnaControl1.Controls[i].Dispose();
                    // Each borehole's SelectedLineSphere is cleared, so row building one by one
                    // starts with no line sphere picked.
                    for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                        getTerrain().BoreholesList[i].SelectedLineSphere = null;

                    // The new panel is kept in the lineControlBox field so other code in Main can
                    // reach the active panel. It sits at the top-left of the XNA surface above the
                    // 3D view.
                    lineControlBox = new LineControlBox(this);
                    xnaControl1.Controls.Add(lineControlBox);
                    lineControlBox.Location = new Point(10, 10);
                    lineControlBox.BringToFront();
                    break;
                case nameof(buttonItemRowByLine):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.RowsByLine);
                    for (int i = 0; i < getXNA().Controls.Count; i++)
                        if (xnaControl1.Controls[i].GetType() == typeof(LineControlBox))
                            xnaControl1.Controls[i].Dispose();

                    // Row-by-line mode replaces the line panel the same way but does not clear the
                    // boreholes' line spheres.
                    lineControlBox = new LineControlBox(this);
                    xnaControl1.Controls.Add(lineControlBox);
                    lineControlBox.Location = new Point(10, 10);
                    lineControlBox.BringToFront();
                    break;
                case nameof(buttonItemRowByLineTool):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.RowsLineTool);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    for (int i = 0; i < getXNA().Controls.Count; i++)
                        if (xnaControl1.Controls[i].GetType() == typeof(LineControlBox))
                            xnaControl1.Controls[i].Dispose();

                    lineControlBox = new LineControlBox(this);
                    // prepareLineTool is called before the panel is added, so it is already in
                    // line-tool form when it first shows.
                    lineControlBox.prepareLineTool();
                    xnaControl1.Controls.Add(lineControlBox);
                    lineControlBox.Location = new Point(10, 10);
                    lineControlBox.BringToFront();
                    break;
                case nameof(buttonItemEditHole):
                    // Picking rule shared by the edit cases. With more than two arrows and at
                    // least one borehole, the arrows' sphere positions form a polygon, and holes
                    // whose Position lies inside it are picked. Otherwise the holes with Selected
                    // set are used. In this nesting, the first else belongs to the inner
                    // inside-polygon test and the else-if belongs to the arrow-count test.
                    if (getTerrain().ArrowList.Count > 2
                        && getTerrain().BoreholesList.Count > 0)
                        if (getTerrain().BoreholesList.Any(x =>
                                Mathes.VerifyIfPointIsInsidePolygon(
                                    getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        {
                            // An already open BoreholeInfo form, found by the Name given to it
                            // below, is closed. Editing always reopens the form with the current
                            // holes instead of reusing an old one.
                            for (int i = 0; i < Application.OpenForms.Count; i++)
                                if (Application.OpenForms[i].Name == "BoreholeInfo")
                                {
                                    ((BoreholeInfo) Application.OpenForms[i]).Close();
                                    break;
                                }

                            // infoHolew is set to false just before it is tested, so a new
                            // BoreholeInfo form always opens here. It lists the holes inside the
                            // polygon and stays on top of the main window.
                            var infoHolew = false;
                            if (!infoHolew)
                                new BoreholeInfo(this,
                                        getTerrain().BoreholesList.Where(x =>
                                            Mathes.VerifyIfPointIsInsidePolygon(
                                                getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                                x.Position)).ToList())
                                    {TopMost = true, Name = "BoreholeInfo"}
                                    .Show();
                            // With more than one hole inside the polygon, the form is the whole
                            // edit. The button is unchecked again and no EditHole status is set.
                            // With exactly one, the status below keeps edit-hole mode active.
                            if (getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).Count() > 1)
                            {
                                button.Checked = false;
                                break;
                            }
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditHole);
                            break;
                        }
                        else
                        {
                            // Arrows exist but enclose no hole, so edit-hole mode is entered
                            // without opening the form.
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditHole);
                            break;
                        }
                    else if (getTerrain().BoreholesList.Any(x =>
                                 x.Selected))
                    {
                        // Same flow as the polygon branch, but the form gets the boreholes marked
                        // Selected. As there, infoHolew is still false when it is tested, so the
                        // form always opens.
                        var infoHolew = false;
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                            if (Application.OpenForms[i].Name == "BoreholeInfo")
                            {
                                ((BoreholeInfo) Application.OpenForms[i]).Close();
                                break;
                            }

                        if (!infoHolew)
                            new BoreholeInfo(this,
                                    getTerrain().BoreholesList.Where(x =>
                                        x.Selected).ToList())
                                {TopMost = true, Name = "BoreholeInfo"}
                                .Show();
                        // More than one selected hole unchecks the button and leaves the status
                        // unchanged. A single selected hole enters EditHole mode.
                        if (getTerrain().BoreholesList.Where(x =>
                            x.Selected).Count() > 1)
                        {
                            button.Checked = false;
                            break;
                        }
                        getConfiguration()
                            .setStatusTerrain(Configuration.StatusTerrain.EditHole);
                        break;
                        
                    }
                        
                    else
                    {
                        // Neither a polygon nor a selection exists, so edit-hole mode waits for
                        // holes to be picked on the terrain.
                        getConfiguration()
                            .setStatusTerrain(Configuration.StatusTerrain.EditHole);
                        break;
                    }

                case nameof(buttonItemSelectCharge):
                    // Same crest handling as the borehole selection case, but the crest option is
                    // read through the SelectUseCrest property and written back to the field after
                    // setting SelectCharge.
                    swapDecks = SelectUseCrest;
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.SelectCharge);
                    selectUseCrest = swapDecks;
                    if (SelectUseCrest && getTerrain().CrestAndToe.Crest.Count > 0)
                    {
                        getTerrain().ArrowList.AddRange(getTerrain().CrestAndToe.Crest.Select(x =>
                            new arrow
                            (new FindAltitud.boolPlusPosition {founded = true,position = new Vector3(x.X, x.Y, x.Z)}, this,
                                Color.Blue)).ToList());
                    }

                    SelectUseCrest = false;
                    break;
                case nameof(buttonItemEditTiming):
                    // Timing editing uses the same polygon picking as hole editing. An already
                    // open BoreholeInfo form is reused and switched with setTabpage(2) instead of
                    // being closed.
                    if (getTerrain().ArrowList.Count > 2
                        && getTerrain().BoreholesList.Count > 0)
                        if (getTerrain().BoreholesList.Any(x =>
                                Mathes.VerifyIfPointIsInsidePolygon(
                                    getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        {
                            var infoHole = false;
                            for (int i = 0; i < Application.OpenForms.Count; i++)
                                if (Application.OpenForms[i].Name == "BoreholeInfo")
                                {
                                    var form = (BoreholeInfo) Application.OpenForms[i];
                                    infoHole = true;
                                    form.setTabpage(2);
                                    break;
                                }

                            // The form is created and opened only when none was found. Its list is
                            // the holes inside the polygon, and it is switched with setTabpage(2)
                            // before it is shown.
                            if (!infoHole)
                            {
                                var form = new BoreholeInfo(this,
                                    getTerrain().BoreholesList.Where(x =>
                                        Mathes.VerifyIfPointIsInsidePolygon(
                                            getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                            x.Position)).ToList()){TopMost = true, Name = "BoreholeInfo"};
                                form.setTabpage(2);
                                form.Show();
                            }

                            // Several picked holes leave the edit to the form and uncheck the
                            // button. One hole falls through to EditTiming, and the break at the
                            // end of the case is reached.
                            if (getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).Count() > 1)
                            {
                                button.Checked = false;
                                break;
                            }
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditTiming);
                        }
                        else
                        {getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditTiming);
                            break;
                        }
                    else
                        getConfiguration()
                            .setStatusTerrain(Configuration.StatusTerrain.EditTiming);
                    // This else covers fewer than three arrows or no boreholes. Unlike hole
                    // editing, timing editing has no selected-holes branch and just enters
                    // EditTiming.
                    break;
                case nameof(buttonItemCharge):
                    // With the charge-rule checkbox on, the rule is applied and the button is
                    // unchecked at once. No charge-editing mode is entered.
                    if(checkBoxItemUseChargeRule.Checked)
                    {useChargeRule();
                        buttonItemCharge.Checked=false;

                        break;
                    }
                    // Charge editing follows the timing flow with setTabpage(1). Forms opened here
                    // are not set TopMost.
                    if (getTerrain().ArrowList.Count > 2
                        && getTerrain().BoreholesList.Count > 0)
                        if (getTerrain().BoreholesList.Any(x =>
                                Mathes.VerifyIfPointIsInsidePolygon(
                                    getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        {
                            var infoHole = false;
                            for (int i = 0; i < Application.OpenForms.Count; i++)
                                if (Application.OpenForms[i].Name == "BoreholeInfo")
                                {
                                    var form = (BoreholeInfo) Application.OpenForms[i];
                                    infoHole = true;
                                    form.setTabpage(1);
                                    break;
                                }

                            if (!infoHole)
                            {
                                var form = new BoreholeInfo(this,
                                    getTerrain().BoreholesList.Where(x =>
                                        Mathes.VerifyIfPointIsInsidePolygon(
                                            getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                            x.Position)).ToList()){Name = "BoreholeInfo"};
                                form.setTabpage(1);
                                form.Show();
                            }

                            // More than one picked hole unchecks the button. A single hole enters
                            // EditCharge mode.
                            if (getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).Count() > 1)
                            {
                                button.Checked = false;
                                break;
                            }
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditCharge);
                        }
                        else
                        {
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.EditCharge);
                            break;
                        }
                    else if (getTerrain()
                        .BoreholesList.Any(x =>
                            x.Selected))
                    {
                        // Holes marked Selected get the open form switched with setTabpage(1), or
                        // a new form for them. This branch neither sets a status nor unchecks the
                        // button.
                        var infoHole = false;
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                            if (Application.OpenForms[i].Name == "BoreholeInfo")
                            {
                                var form = (BoreholeInfo) Application.OpenForms[i];
                                infoHole = true;
                                form.setTabpage(1);
                                break;
                            }

                        if (!infoHole)
                        {
                            var form = new BoreholeInfo(this,
                                getTerrain().BoreholesList.Where(x =>
                                    x.Selected).ToList()){Name = "BoreholeInfo"};
                            form.setTabpage(1);
                            form.Show();
                        }
                    }
                    else
                    {
                        // Neither a polygon nor a selection exists, so charge-editing mode waits
                        // for holes to be picked on the terrain.
                        getConfiguration()
                            .setStatusTerrain(Configuration.StatusTerrain.EditCharge);                     
                                break;
                       
                    }

                    break;
                case nameof(buttonItemAddPoint):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddGeometricPoint);
                    // Geometric shapes are switched visible so that points added in this mode can
                    // be seen.
                    getConfiguration().ShowGeometricShapes = true;
                    break;
                case nameof(buttonItemMovePoint):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.MoveGeometricPoint);
                    break;
                case nameof(buttonItemAddGeometricLine):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddGeometricLine);
                    break;
                case nameof(buttonItemAddZone):
                    // The zone's point list is replaced before the mode starts, so a new zone
                    // never contains points from an earlier one.
                    getXNA().MouseEvents.PointsZone = new List<DrawPoint>();
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddPolygon);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);

                    // When the crest option is on, the new zone starts with one DrawPoint per
                    // crest vertex. Unlike the selection cases, the option is not cleared here.
                    if (SelectUseCrest && getTerrain().CrestAndToe.Crest.Count > 0)
                    {
                        getXNA().MouseEvents.PointsZone.AddRange(getTerrain().CrestAndToe.Crest.Select(x =>
                            new DrawPoint(new Vector3(x.X, x.Y, x.Z), 0.3f, getXNA(),
                                new Color(178, 58, 0))).ToList());
                    }
                    break;
                case nameof(buttonItemAddGeometricalArrow):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddGeometricArrow);
                    break;
                case nameof(buttonItemAddGeometricCircle):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddGeometricCircle);
                    break;
                case nameof(buttonItemEditBoretrackHoles):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.BoretrackSwaptHole);
                    break;
                case nameof(buttonItemSelectBoretrack):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.SelectBoretrack);
                    break;
                case nameof(buttonItemEditSpacing):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.EditSpacing);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    break;
                case nameof(buttonItemShowAzimuthBoretrack):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.BoretrackAzimuth);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    break;
                case nameof(buttonItemEditBurden):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.EditBurden);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    break;
                case nameof(buttonItemAddRow):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddRow);
                    // A new AddRow form is shown owned by this form and topmost. The ribbon is
                    // disabled while it is open, so other tools cannot be started during row
                    // entry.
                    AddRow = new AddRow(this);
                    setEnableRibbonControl(false);
                    AddRow.Show(this);
                    AddRow.TopMost = true;
                    break;
                case nameof(buttonItemOffset):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddBoreholeOffSet);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    // The offset form is created fresh, stored in BoreholesOffSet and shown owned
                    // by this form after the view is switched to 2D.
                    BoreholesOffSet = new boreholesOffSet(this);
                    BoreholesOffSet.Show(this);
                    break;
                case nameof(buttonItemElectronicVector):
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddElectronicByVector);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    // Entering electronic-by-vector mode removes existing connections and converts
                    // holes to electronic initiation. The electronic price is read from the
                    // database once and shared by every new detonator.
                    getTerrain().ListConnections.Clear();
                    var electronicPrice = DatabaseExtraction.getElectronicPrice();
                    foreach (var bor in getTerrain().BoreholesList)
                    {
                        // A hole whose in-hole detonator is not electronic gets a new electronic
                        // one named after the currently selected electronic type, with zero
                        // in-hole and surface times. Its DetonatingTime is reset to 0,
                        // FirstBorehole is cleared and its extra detonators are dropped. Holes
                        // with no in-hole detonator are not given one.
                        if (bor.InholeDetonator != null && bor.InholeDetonator.TypeDetonator !=
                            Detonator.typeOfDetonator.Electronic)
                        {
                            bor.FirstBorehole = false;
                            bor.DetonatingTime = 0;
                            bor.InholeDetonator = new Detonator
                            {
                                Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                Price = electronicPrice
                            };
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                        }

                        // Extra detonators are dropped as a whole list when any of them is not
                        // electronic.
                        if (bor.ExtraDetonators.Any(x =>
                                x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                        // When any deck still has a non-electronic detonator, every deck of the
                        // hole gets new electronic detonator and connector objects, not only the
                        // non-electronic ones.
                        if (bor.Deck.Any(x =>
                                x.Detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            for (int i = 0; i < bor.Deck.Count; i++)
                            {
                                bor.Deck[i].Detonator = new Detonator
                                {
                                    Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    Price = electronicPrice
                                };
                                bor.Deck[i].Connector = new Detonator
                                {
                                    Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    Price = electronicPrice
                                };
                            }
                    }

                    break;
                case nameof(buttonItemElectronicCenter):
                    // Same conversion to electronic initiation as the vector case, for
                    // electronic-by-centre mode.
                    getConfiguration()
                        .setStatusTerrain(Configuration.StatusTerrain.AddElectronicByCenter);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    getTerrain().ListConnections.Clear();
                    var price = DatabaseExtraction.getElectronicPrice();
                    foreach (var bor in getTerrain().BoreholesList)
                    {
                        if (bor.InholeDetonator != null && bor.InholeDetonator.TypeDetonator !=
                            Detonator.typeOfDetonator.Electronic)
                        {
                            bor.FirstBorehole = false;
                            bor.DetonatingTime = 0;
                            bor.InholeDetonator = new Detonator
                            {
                                Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                Price = price
                            };
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                        }

                        if (bor.ExtraDetonators.Any(x =>
                                x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            bor.ExtraDetonators = new List<ExtraDetonator>();
                        if (bor.Deck.Any(x =>
                                x.Detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            for (int i = 0; i < bor.Deck.Count; i++)
                            {
                                bor.Deck[i].Detonator = new Detonator
                                {
                                    Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    Price = price
                                };
                                bor.Deck[i].Connector = new Detonator
                                {
                                    Name = getSelectedElectronicDetonator(), TimeInhole = 0, TimeSurface = 0,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    Price = price
                                };
                            }
                    }

                    break;
                case nameof(buttonItemConnectDecks):
                    // Deck connection works on the picked holes at once when there are several.
                    // The button is unchecked and an undo point is saved before any change.
                    // associateDecks runs on each hole, detonating times are recomputed, and a
                    // toast is shown for 3000 ms.
                    if (getTerrain().ArrowList.Count > 2
                        && getTerrain().BoreholesList.Count > 0)
                        if (getTerrain().BoreholesList.Any(x =>
                                Mathes.VerifyIfPointIsInsidePolygon(
                                    getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        {
                            // With exactly one hole inside the polygon, the else branch enters
                            // ConnectDecks mode instead of connecting immediately.
                            if (getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).Count() > 1)
                            {
                                button.Checked = false;
                                var list = getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).ToList();
                                // undoRedoClass.save() comes before the deck changes so an undo
                                // returns to the state before the connection.
                                undoRedoClass.save();
                                for (int i = 0; i < list.Count; i++)
                                {
                                    deck.associateDecks(list[i], this);
                                }

                                // TryFindTimes runs after every hole is associated, so the times
                                // reflect all new deck links.
                                findDetonatingTimes.TryFindTimes();
                                ToastNotification.Show(this, "Decks connected...",
                                    null, 3000,
                                    eToastGlowColor.Blue);
                            }
                            else
                            {
                                getConfiguration()
                                    .setStatusTerrain(Configuration.StatusTerrain.ConnectDecks);
                                break;
                            }
                        }

                        else
                        {
                            // Arrows exist but enclose no hole, so ConnectDecks mode is entered
                            // for picking on the terrain.
                            getConfiguration()
                                .setStatusTerrain(Configuration.StatusTerrain.ConnectDecks);
                            break;
                        }
                    else if (getTerrain().BoreholesList.Any(x =>
                                 x.Selected))
                    {
                        // Selected holes are connected immediately even when only one is selected.
                        // This differs from the polygon path, which needs more than one hole.
                        var list = getTerrain().BoreholesList.Where(x =>
                            x.Selected).ToList();
                        undoRedoClass.save();
                        for (int i = 0; i < list.Count; i++)
                        {
                            deck.associateDecks(list[i], this);
                        }

                        button.Checked = false;
                        findDetonatingTimes.TryFindTimes();
                        ToastNotification.Show(this, "Decks connected...",
                            null, 3000,
                            eToastGlowColor.Blue);
                    }
                    else
                    {
                        // With no polygon and no selection, ConnectDecks mode is entered.
                        getConfiguration()
                            .setStatusTerrain(Configuration.StatusTerrain.ConnectDecks);
                    }

                    break;
                
                case nameof(buttonItemRenumber):
                    getConfiguration()
                      .setStatusTerrain(Configuration.StatusTerrain.Renumber);
                    break;
                    
                case nameof(buttonItemInvisible):
                    if (getTerrain().ArrowList.Count > 2
                        && getTerrain().BoreholesList.Count > 0)
                        if (getTerrain().BoreholesList.Any(x =>
                                Mathes.VerifyIfPointIsInsidePolygon(
                                    getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        {
                            // More than one hole inside the polygon: an undo point is saved, each
                            // is hidden, and a toast is shown. One hole or none enters Invisible
                            // mode for picking instead.
                            if (getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).Count() > 1)
                            {
                                button.Checked = false;
                                var list = getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(
                                        getTerrain().ArrowList.Select(p => p.sphere.Position).ToList(),
                                        x.Position)).ToList();
                                undoRedoClass.save();
                                for (int i = 0; i < list.Count; i++)
                                {
                                    list[i].Visible = false;
                                }

                                ToastNotification.Show(this, "Selected holes are now invisibles...",
                                    null, 3000,
                                    eToastGlowColor.Blue);
                            }
                            else
                            {
                                getConfiguration()
                                      .setStatusTerrain(Configuration.StatusTerrain.Invisible);
                            }
                        }

                        else
                        {
                            getConfiguration()
                                     .setStatusTerrain(Configuration.StatusTerrain.Invisible);
                        }
                    else if (getTerrain().BoreholesList.Any(x =>
                                 x.Selected))
                    {
                        // Any selected hole, even a single one, is hidden at once after saving an
                        // undo point.
                        var list = getTerrain().BoreholesList.Where(x =>
                            x.Selected).ToList();
                        undoRedoClass.save();
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].Visible = false;
                        }
                        button.Checked = false;
                        ToastNotification.Show(this, "Selected holes are now invisibles...",
                            null, 3000,
                            eToastGlowColor.Blue);
                    }
                    else
                    {
                        getConfiguration()
                                 .setStatusTerrain(Configuration.StatusTerrain.Invisible);
                    }
                    // Every path through this case, including the ones that only set Invisible
                    // mode, ends here. updateInfoInvisible is therefore called each time the
                    // button is checked.
                    updateInfoInvisible();
                    
                    break;
                case nameof(buttonItemMoveHoleOverLine):
                    // A new BoreholeMoveOverLine helper is created before the mode is set, so each
                    // activation starts from a new helper.
                    BoreholeMoveOverLine = new BoreholeMoveOverLine(this);
                    getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MoveHoleOverLine);
                        break;
            }
           
        }
    }
}
