/*
 * Sets up the form's ribbon panels, nested item containers, tooltips, localized resources and
 * event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        private void InitializeComponentPart10()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));

            // buttonItem38
            buttonItem38.Name = "buttonItem38";
            buttonItem38.Click += new EventHandler(buttonItem38_Click);

            // buttonItemShowIsolinesTerrain
            buttonItemShowIsolinesTerrain.AutoCheckOnClick = true;
            buttonItemShowIsolinesTerrain.AutoCollapseOnClick = false;
            buttonItemShowIsolinesTerrain.ForeColor = Color.Gray;
            buttonItemShowIsolinesTerrain.Name = "buttonItemShowIsolinesTerrain";
            buttonItemShowIsolinesTerrain.SymbolColor = Color.FromArgb(178, 59, 0);
            resources.ApplyResources(buttonItemShowIsolinesTerrain, "buttonItemShowIsolinesTerrain");
            buttonItemShowIsolinesTerrain.Click += new EventHandler(buttonItemShowIsolinesTerrain_Click);

            // buttonItemOutlayers
            buttonItemOutlayers.AutoExpandOnClick = true;
            buttonItemOutlayers.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemOutlayers.ForeColor = Color.Gray;
            buttonItemOutlayers.Image = global::WinFormsGraphicsDevice.Properties.Resources.outleir2;
            buttonItemOutlayers.ImagePosition = eImagePosition.Top;
            buttonItemOutlayers.Name = "buttonItemOutlayers";
            buttonItemOutlayers.SubItems.AddRange(new BaseItem[] { buttonItem36, buttonItemOutliersTerrainBySector, buttonItemOutliersCrestToe });
            buttonItemOutlayers.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemOutlayers, new SuperTooltipInfo(resources.GetString("buttonItemOutlayers.SuperTooltip"), resources.GetString("buttonItemOutlayers.SuperTooltip1"), resources.GetString("buttonItemOutlayers.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.outleir2, (Image)resources.GetObject("buttonItemOutlayers.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemOutlayers.SuperTooltip4")));
            resources.ApplyResources(buttonItemOutlayers, "buttonItemOutlayers");
            buttonItemOutlayers.Click += new EventHandler(buttonItemOutlayers_Click);

            // buttonItem36
            buttonItem36.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem36.ForeColor = Color.Gray;
            buttonItem36.Image = global::WinFormsGraphicsDevice.Properties.Resources.AllViews;
            buttonItem36.ImagePosition = eImagePosition.Top;
            buttonItem36.Name = "buttonItem36";
            buttonItem36.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItem36, "buttonItem36");
            buttonItem36.Click += new EventHandler(buttonItem36_Click);

            // buttonItemOutliersTerrainBySector
            buttonItemOutliersTerrainBySector.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemOutliersTerrainBySector.ForeColor = Color.Gray;
            buttonItemOutliersTerrainBySector.Image = global::WinFormsGraphicsDevice.Properties.Resources.outliersByRRegion;
            buttonItemOutliersTerrainBySector.ImagePosition = eImagePosition.Top;
            buttonItemOutliersTerrainBySector.Name = "buttonItemOutliersTerrainBySector";
            buttonItemOutliersTerrainBySector.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItemOutliersTerrainBySector, "buttonItemOutliersTerrainBySector");
            buttonItemOutliersTerrainBySector.Visible = false;
            buttonItemOutliersTerrainBySector.Click += new EventHandler(buttonItemOutliersTerrainBySector_Click);

            // buttonItemOutliersCrestToe
            buttonItemOutliersCrestToe.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemOutliersCrestToe.ForeColor = Color.Gray;
            buttonItemOutliersCrestToe.Image = global::WinFormsGraphicsDevice.Properties.Resources.view_crest_toe;
            buttonItemOutliersCrestToe.ImagePosition = eImagePosition.Top;
            buttonItemOutliersCrestToe.Name = "buttonItemOutliersCrestToe";
            buttonItemOutliersCrestToe.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItemOutliersCrestToe, "buttonItemOutliersCrestToe");
            buttonItemOutliersCrestToe.Click += new EventHandler(buttonItemOutliersCrestToe_Click);

            // itemContainer1
            itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer1.ItemSpacing = 3;
            itemContainer1.LayoutOrientation = eOrientation.Vertical;
            itemContainer1.Name = "itemContainer1";
            itemContainer1.SubItems.AddRange(new BaseItem[] { buttonItemElevate, buttonItemCutTerrain });
            itemContainer1.TitleStyle.CornerType = eCornerType.Square;

            // buttonItemElevate
            buttonItemElevate.AutoCheckOnClick = true;
            buttonItemElevate.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemElevate.Enabled = false;
            buttonItemElevate.ForeColor = Color.Gray;
            buttonItemElevate.Image = global::WinFormsGraphicsDevice.Properties.Resources.bench22x24;
            buttonItemElevate.Name = "buttonItemElevate";
            buttonItemElevate.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItemElevate, "buttonItemElevate");
            buttonItemElevate.Click += new EventHandler(buttonItemElevate_Click);

            // buttonItemCutTerrain
            buttonItemCutTerrain.AutoCheckOnClick = true;
            buttonItemCutTerrain.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemCutTerrain.ForeColor = Color.Gray;
            buttonItemCutTerrain.Image = global::WinFormsGraphicsDevice.Properties.Resources.cutTerrain22x24;
            buttonItemCutTerrain.Name = "buttonItemCutTerrain";
            buttonItemCutTerrain.Shortcuts.Add(eShortcut.CtrlX);
            buttonItemCutTerrain.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemCutTerrain, new SuperTooltipInfo(resources.GetString("buttonItemCutTerrain.SuperTooltip"), resources.GetString("buttonItemCutTerrain.SuperTooltip1"), resources.GetString("buttonItemCutTerrain.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.cutTerrain22x24, (Image)resources.GetObject("buttonItemCutTerrain.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemCutTerrain.SuperTooltip4")));
            resources.ApplyResources(buttonItemCutTerrain, "buttonItemCutTerrain");
            buttonItemCutTerrain.Click += new EventHandler(buttonItemCutTerrain_Click);

            // itemContainer2
            itemContainer2.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer2.ItemSpacing = 3;
            itemContainer2.LayoutOrientation = eOrientation.Vertical;
            itemContainer2.Name = "itemContainer2";
            itemContainer2.SubItems.AddRange(new BaseItem[] { buttonItemExpandTerrain, buttonItemBenchBottom });
            itemContainer2.TitleStyle.CornerType = eCornerType.Square;

            // buttonItemExpandTerrain
            buttonItemExpandTerrain.AutoExpandOnClick = true;
            buttonItemExpandTerrain.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemExpandTerrain.ForeColor = Color.Gray;
            buttonItemExpandTerrain.Image = global::WinFormsGraphicsDevice.Properties.Resources.expandTerrain22x24;
            buttonItemExpandTerrain.Name = "buttonItemExpandTerrain";
            buttonItemExpandTerrain.SubItems.AddRange(new BaseItem[] { sliderItemExpandTerrain, buttonItemApplyExpansionTerrain });
            buttonItemExpandTerrain.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemExpandTerrain, new SuperTooltipInfo(resources.GetString("buttonItemExpandTerrain.SuperTooltip"), resources.GetString("buttonItemExpandTerrain.SuperTooltip1"), resources.GetString("buttonItemExpandTerrain.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.expandTerrain22x24, (Image)resources.GetObject("buttonItemExpandTerrain.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemExpandTerrain.SuperTooltip4")));
            resources.ApplyResources(buttonItemExpandTerrain, "buttonItemExpandTerrain");
            buttonItemExpandTerrain.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(buttonItemExpandTerrain_PopupOpen);
            buttonItemExpandTerrain.PopupClose += new EventHandler(buttonItemExpandTerrain_PopupClose);

            // sliderItemExpandTerrain
            sliderItemExpandTerrain.AutoCollapseOnClick = false;
            sliderItemExpandTerrain.Enabled = false;
            sliderItemExpandTerrain.Name = "sliderItemExpandTerrain";
            resources.ApplyResources(sliderItemExpandTerrain, "sliderItemExpandTerrain");
            sliderItemExpandTerrain.Value = 0;
            sliderItemExpandTerrain.ValueChanged += new EventHandler(sliderItemExpandTerrain_ValueChanged);

            // buttonItemApplyExpansionTerrain
            buttonItemApplyExpansionTerrain.ForeColor = Color.Gray;
            buttonItemApplyExpansionTerrain.Name = "buttonItemApplyExpansionTerrain";
            buttonItemApplyExpansionTerrain.Symbol = "\uF00C";
            buttonItemApplyExpansionTerrain.SymbolColor = Color.FromArgb(178, 59, 0);
            resources.ApplyResources(buttonItemApplyExpansionTerrain, "buttonItemApplyExpansionTerrain");
            buttonItemApplyExpansionTerrain.Click += new EventHandler(buttonItemApplyExpansionTerrain_Click);

            // buttonItemBenchBottom
            buttonItemBenchBottom.AutoExpandOnClick = true;
            buttonItemBenchBottom.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemBenchBottom.ForeColor = Color.Gray;
            buttonItemBenchBottom.Image = global::WinFormsGraphicsDevice.Properties.Resources.bench_bottom22x24;
            buttonItemBenchBottom.Name = "buttonItemBenchBottom";
            buttonItemBenchBottom.SubItems.AddRange(new BaseItem[] { itemContainer6 });
            buttonItemBenchBottom.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemBenchBottom, new SuperTooltipInfo(resources.GetString("buttonItemBenchBottom.SuperTooltip"), resources.GetString("buttonItemBenchBottom.SuperTooltip1"), resources.GetString("buttonItemBenchBottom.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.bench_bottom, (Image)resources.GetObject("buttonItemBenchBottom.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemBenchBottom.SuperTooltip4")));
            resources.ApplyResources(buttonItemBenchBottom, "buttonItemBenchBottom");
            buttonItemBenchBottom.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(buttonItemBenchBottom_PopupOpen);

            // itemContainer6
            itemContainer6.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer6.ItemSpacing = 3;
            itemContainer6.LayoutOrientation = eOrientation.Vertical;
            itemContainer6.Name = "itemContainer6";
            itemContainer6.SubItems.AddRange(new BaseItem[] { itemContainer7, itemContainer8, itemContainer9 });
            itemContainer6.TitleStyle.CornerType = eCornerType.Square;

            // itemContainer7
            itemContainer7.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer7.Name = "itemContainer7";
            itemContainer7.SubItems.AddRange(new BaseItem[] { labelItem12, textBoxItemBenchLevel, itemContainer34 });
            itemContainer7.TitleStyle.CornerType = eCornerType.Square;

            // labelItem12
            labelItem12.ForeColor = Color.Gray;
            labelItem12.Name = "labelItem12";
            resources.ApplyResources(labelItem12, "labelItem12");
            labelItem12.Width = 60;

            // textBoxItemBenchLevel
            textBoxItemBenchLevel.ItemAlignment = eItemAlignment.Center;
            textBoxItemBenchLevel.Name = "textBoxItemBenchLevel";
            textBoxItemBenchLevel.WatermarkColor = SystemColors.GrayText;
            textBoxItemBenchLevel.KeyDown += new KeyEventHandler(textBoxItemBenchLevel_KeyDown);
            textBoxItemBenchLevel.LostFocus += new EventHandler(textBoxItemBenchLevel_LostFocus);
            textBoxItemBenchLevel.MouseDown += new MouseEventHandler(textBoxItemBenchLevel_MouseDown);

            // itemContainer34
            itemContainer34.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer34.LayoutOrientation = eOrientation.Vertical;
            itemContainer34.Name = "itemContainer34";
            itemContainer34.SubItems.AddRange(new BaseItem[] { buttonItem82, buttonItem83 });
            itemContainer34.TitleStyle.CornerType = eCornerType.Square;

            // buttonItem82
            buttonItem82.AutoCollapseOnClick = false;
            buttonItem82.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem82.ClickAutoRepeat = true;
            buttonItem82.ClickRepeatInterval = 1000;
            buttonItem82.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            buttonItem82.Name = "buttonItem82";
            buttonItem82.Click += new EventHandler(buttonItem82_Click);

            // buttonItem83
            buttonItem83.AutoCollapseOnClick = false;
            buttonItem83.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem83.ClickAutoRepeat = true;
            buttonItem83.ClickRepeatInterval = 1000;
            buttonItem83.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            buttonItem83.Name = "buttonItem83";
            buttonItem83.Click += new EventHandler(buttonItem83_Click);

            // itemContainer8
            itemContainer8.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer8.Name = "itemContainer8";
            itemContainer8.SubItems.AddRange(new BaseItem[] { labelItem13, textBoxItemBenchInclination, itemContainer35 });
            itemContainer8.TitleStyle.CornerType = eCornerType.Square;

            // labelItem13
            labelItem13.ForeColor = Color.Gray;
            labelItem13.Name = "labelItem13";
            resources.ApplyResources(labelItem13, "labelItem13");
            labelItem13.Width = 60;

            // textBoxItemBenchInclination
            textBoxItemBenchInclination.Name = "textBoxItemBenchInclination";
            textBoxItemBenchInclination.WatermarkColor = SystemColors.GrayText;
            textBoxItemBenchInclination.KeyDown += new KeyEventHandler(textBoxItemBenchInclination_KeyDown);
            textBoxItemBenchInclination.LostFocus += new EventHandler(textBoxItemBenchInclination_LostFocus);
            textBoxItemBenchInclination.MouseDown += new MouseEventHandler(textBoxItemBenchInclination_MouseDown);

            // itemContainer35
            itemContainer35.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer35.LayoutOrientation = eOrientation.Vertical;
            itemContainer35.Name = "itemContainer35";
            itemContainer35.SubItems.AddRange(new BaseItem[] { buttonItem84, buttonItem85 });
            itemContainer35.TitleStyle.CornerType = eCornerType.Square;

            // buttonItem84
            buttonItem84.AutoCollapseOnClick = false;
            buttonItem84.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem84.ClickAutoRepeat = true;
            buttonItem84.ClickRepeatInterval = 1000;
            buttonItem84.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            buttonItem84.Name = "buttonItem84";
            buttonItem84.Click += new EventHandler(buttonItem84_Click);

            // buttonItem85
            buttonItem85.AutoCollapseOnClick = false;
            buttonItem85.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem85.ClickAutoRepeat = true;
            buttonItem85.ClickRepeatInterval = 1000;
            buttonItem85.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            buttonItem85.Name = "buttonItem85";
            buttonItem85.Click += new EventHandler(buttonItem85_Click);

            // itemContainer9
            itemContainer9.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer9.Name = "itemContainer9";
            itemContainer9.SubItems.AddRange(new BaseItem[] { labelItem14, textBoxItemBenchAzimuth, itemContainer36 });
            itemContainer9.TitleStyle.CornerType = eCornerType.Square;

            // labelItem14
            labelItem14.ForeColor = Color.Gray;
            labelItem14.Name = "labelItem14";
            resources.ApplyResources(labelItem14, "labelItem14");
            labelItem14.Width = 60;

            // textBoxItemBenchAzimuth
            textBoxItemBenchAzimuth.Name = "textBoxItemBenchAzimuth";
            textBoxItemBenchAzimuth.WatermarkColor = SystemColors.GrayText;
            textBoxItemBenchAzimuth.KeyDown += new KeyEventHandler(textBoxItemBenchAzimuth_KeyDown);
            textBoxItemBenchAzimuth.LostFocus += new EventHandler(textBoxItemBenchAzimuth_LostFocus);
            textBoxItemBenchAzimuth.MouseDown += new MouseEventHandler(textBoxItemBenchAzimuth_MouseDown);

            // itemContainer36
            itemContainer36.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer36.LayoutOrientation = eOrientation.Vertical;
            itemContainer36.Name = "itemContainer36";
            itemContainer36.SubItems.AddRange(new BaseItem[] { buttonItem86, buttonItem87 });
            itemContainer36.TitleStyle.CornerType = eCornerType.Square;

            // buttonItem86
            buttonItem86.AutoCollapseOnClick = false;
            buttonItem86.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem86.ClickAutoRepeat = true;
            buttonItem86.ClickRepeatInterval = 1000;
            buttonItem86.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            buttonItem86.Name = "buttonItem86";
            buttonItem86.Click += new EventHandler(buttonItem86_Click);

            // buttonItem87
            buttonItem87.AutoCollapseOnClick = false;
            buttonItem87.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem87.ClickAutoRepeat = true;
            buttonItem87.ClickRepeatInterval = 1000;
            buttonItem87.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            buttonItem87.Name = "buttonItem87";
            buttonItem87.Click += new EventHandler(buttonItem87_Click);

            // buttonItemEditCloud
            buttonItemEditCloud.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemEditCloud.ForeColor = Color.Gray;
            buttonItemEditCloud.Image = global::WinFormsGraphicsDevice.Properties.Resources.editCloud;
            buttonItemEditCloud.ImagePosition = eImagePosition.Top;
            buttonItemEditCloud.Name = "buttonItemEditCloud";
            buttonItemEditCloud.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemEditCloud, new SuperTooltipInfo(resources.GetString("buttonItemEditCloud.SuperTooltip"), resources.GetString("buttonItemEditCloud.SuperTooltip1"), resources.GetString("buttonItemEditCloud.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.editCloud, (Image)resources.GetObject("buttonItemEditCloud.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemEditCloud.SuperTooltip4")));
            resources.ApplyResources(buttonItemEditCloud, "buttonItemEditCloud");
            buttonItemEditCloud.Click += new EventHandler(buttonItemEditCloud_Click);

            // buttonItemEliminateTriangles
            buttonItemEliminateTriangles.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemEliminateTriangles.ForeColor = Color.Gray;
            buttonItemEliminateTriangles.Image = global::WinFormsGraphicsDevice.Properties.Resources.eliminateTriangles;
            buttonItemEliminateTriangles.ImagePosition = eImagePosition.Top;
            buttonItemEliminateTriangles.Name = "buttonItemEliminateTriangles";
            buttonItemEliminateTriangles.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemEliminateTriangles, new SuperTooltipInfo(resources.GetString("buttonItemEliminateTriangles.SuperTooltip"), resources.GetString("buttonItemEliminateTriangles.SuperTooltip1"), resources.GetString("buttonItemEliminateTriangles.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.eliminateTriangles, (Image)resources.GetObject("buttonItemEliminateTriangles.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemEliminateTriangles.SuperTooltip4")));
            resources.ApplyResources(buttonItemEliminateTriangles, "buttonItemEliminateTriangles");
            buttonItemEliminateTriangles.Click += new EventHandler(buttonItemEliminateTriangles_Click);

            // ribbonPanel4
            ribbonPanel4.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ribbonPanel4.Controls.Add(ribbonBar12);
            ribbonPanel4.Controls.Add(ribbonBar11);
            resources.ApplyResources(ribbonPanel4, "ribbonPanel4");
            ribbonPanel4.Name = "ribbonPanel4";
            ribbonPanel4.Style.CornerType = eCornerType.Square;
            ribbonPanel4.StyleMouseDown.CornerType = eCornerType.Square;
            ribbonPanel4.StyleMouseOver.CornerType = eCornerType.Square;

            // ribbonBar12
            ribbonBar12.AutoOverflowEnabled = true;
            ribbonBar12.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            ribbonBar12.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonBar12.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBar12, "ribbonBar12");
            ribbonBar12.DragDropSupport = true;
            ribbonBar12.Items.AddRange(new BaseItem[] { buttonItemAddGeometricLine, buttonItemDuplicateLines, buttonItemAddGeometricalArrow, buttonItemAddZone, buttonItemOffsetPolygon, buttonItemAddGeometricCircle, buttonItemImportZone, buttonItemMerge });
            ribbonBar12.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBar12.Name = "ribbonBar12";
            ribbonBar12.Style = eDotNetBarStyle.StyleManagerControlled;
            ribbonBar12.TitleStyle.CornerType = eCornerType.Square;
            ribbonBar12.TitleStyleMouseOver.CornerType = eCornerType.Square;

            // buttonItemAddGeometricLine
            buttonItemAddGeometricLine.AutoCheckOnClick = true;
            buttonItemAddGeometricLine.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemAddGeometricLine.ForeColor = Color.Gray;
            buttonItemAddGeometricLine.Image = global::WinFormsGraphicsDevice.Properties.Resources.line29x32;
            buttonItemAddGeometricLine.ImagePosition = eImagePosition.Top;
            buttonItemAddGeometricLine.Name = "buttonItemAddGeometricLine";
            buttonItemAddGeometricLine.SubItems.AddRange(new BaseItem[] { buttonItemImportLine, buttonItem54, buttonItemVerticalLine });
            buttonItemAddGeometricLine.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemAddGeometricLine, new SuperTooltipInfo(resources.GetString("buttonItemAddGeometricLine.SuperTooltip"), resources.GetString("buttonItemAddGeometricLine.SuperTooltip1"), resources.GetString("buttonItemAddGeometricLine.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.line29x32, (Image)resources.GetObject("buttonItemAddGeometricLine.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemAddGeometricLine.SuperTooltip4")));
            resources.ApplyResources(buttonItemAddGeometricLine, "buttonItemAddGeometricLine");
            buttonItemAddGeometricLine.Click += new EventHandler(buttonItemAddGeometricLine_Click);

            // buttonItemImportLine
            buttonItemImportLine.Name = "buttonItemImportLine";
            buttonItemImportLine.Symbol = "\uF0AB";
            buttonItemImportLine.SymbolColor = Color.FromArgb(178, 58, 0);
            resources.ApplyResources(buttonItemImportLine, "buttonItemImportLine");
            buttonItemImportLine.Click += new EventHandler(buttonItemImportLine_Click);

            // buttonItem54
            buttonItem54.Name = "buttonItem54";
            buttonItem54.SubItems.AddRange(new BaseItem[] { buttonItemExportLinesDXF });
            buttonItem54.Symbol = "\uF14C";
            buttonItem54.SymbolColor = Color.FromArgb(178, 58, 0);
            resources.ApplyResources(buttonItem54, "buttonItem54");

            // buttonItemExportLinesDXF
            buttonItemExportLinesDXF.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemExportLinesDXF.ForeColor = Color.Gray;
            buttonItemExportLinesDXF.Image = global::WinFormsGraphicsDevice.Properties.Resources.dxfIcon29x32;
            buttonItemExportLinesDXF.ImagePosition = eImagePosition.Top;
            buttonItemExportLinesDXF.Name = "buttonItemExportLinesDXF";
            buttonItemExportLinesDXF.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItemExportLinesDXF, "buttonItemExportLinesDXF");
            buttonItemExportLinesDXF.Click += new EventHandler(buttonItemExportLinesDXF_Click);

            // buttonItemVerticalLine
            buttonItemVerticalLine.AutoCheckOnClick = true;
            buttonItemVerticalLine.AutoCollapseOnClick = false;
            buttonItemVerticalLine.Name = "buttonItemVerticalLine";
            buttonItemVerticalLine.Symbol = "57920";
            buttonItemVerticalLine.SymbolColor = Color.FromArgb(178, 58, 0);
            buttonItemVerticalLine.SymbolSet = eSymbolSet.Material;
            resources.ApplyResources(buttonItemVerticalLine, "buttonItemVerticalLine");
            buttonItemVerticalLine.CheckedChanged += new EventHandler(buttonItemVerticalLine_CheckedChanged);

            // buttonItemDuplicateLines
            buttonItemDuplicateLines.AutoCollapseOnClick = false;
            buttonItemDuplicateLines.ForeColor = SystemColors.GrayText;
            buttonItemDuplicateLines.ImagePosition = eImagePosition.Top;
            buttonItemDuplicateLines.Name = "buttonItemDuplicateLines";
            buttonItemDuplicateLines.Symbol = "\uF0C5";
            buttonItemDuplicateLines.SymbolColor = Color.FromArgb(178, 58, 0);
            resources.ApplyResources(buttonItemDuplicateLines, "buttonItemDuplicateLines");
            buttonItemDuplicateLines.Click += new EventHandler(buttonItemDuplicateLines_Click);

            // buttonItemAddGeometricalArrow
            buttonItemAddGeometricalArrow.AutoCheckOnClick = true;
            buttonItemAddGeometricalArrow.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemAddGeometricalArrow.ForeColor = Color.Gray;
            buttonItemAddGeometricalArrow.Image = global::WinFormsGraphicsDevice.Properties.Resources.arrow29x32;
            buttonItemAddGeometricalArrow.ImagePosition = eImagePosition.Top;
            buttonItemAddGeometricalArrow.Name = "buttonItemAddGeometricalArrow";
            buttonItemAddGeometricalArrow.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemAddGeometricalArrow, new SuperTooltipInfo(resources.GetString("buttonItemAddGeometricalArrow.SuperTooltip"), resources.GetString("buttonItemAddGeometricalArrow.SuperTooltip1"), resources.GetString("buttonItemAddGeometricalArrow.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.arrow29x32, (Image)resources.GetObject("buttonItemAddGeometricalArrow.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemAddGeometricalArrow.SuperTooltip4")));
            resources.ApplyResources(buttonItemAddGeometricalArrow, "buttonItemAddGeometricalArrow");
            buttonItemAddGeometricalArrow.Click += new EventHandler(buttonItemAddGeometricalArrow_Click);

            // buttonItemAddZone
            buttonItemAddZone.AutoCheckOnClick = true;
            buttonItemAddZone.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemAddZone.ForeColor = Color.Gray;
            buttonItemAddZone.Image = global::WinFormsGraphicsDevice.Properties.Resources.polygon29x32;
            buttonItemAddZone.ImagePosition = eImagePosition.Top;
            buttonItemAddZone.Name = "buttonItemAddZone";
            buttonItemAddZone.SubItems.AddRange(new BaseItem[] { buttonItem53, buttonItem72 });
            buttonItemAddZone.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemAddZone, new SuperTooltipInfo(resources.GetString("buttonItemAddZone.SuperTooltip"), resources.GetString("buttonItemAddZone.SuperTooltip1"), resources.GetString("buttonItemAddZone.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.polygon29x32, (Image)resources.GetObject("buttonItemAddZone.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemAddZone.SuperTooltip4")));
            resources.ApplyResources(buttonItemAddZone, "buttonItemAddZone");
            buttonItemAddZone.Click += new EventHandler(buttonItemAddZone_Click);

            // buttonItem53
            buttonItem53.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem53.ForeColor = Color.Gray;
            buttonItem53.Name = "buttonItem53";
            buttonItem53.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItem53, "buttonItem53");
            buttonItem53.Click += new EventHandler(buttonItem53_Click);

            // buttonItem72
            buttonItem72.Name = "buttonItem72";
            buttonItem72.SubItems.AddRange(new BaseItem[] { buttonItem73 });
            buttonItem72.Symbol = "\uF14C";
            buttonItem72.SymbolColor = Color.FromArgb(178, 58, 0);
            resources.ApplyResources(buttonItem72, "buttonItem72");

            // buttonItem73
            buttonItem73.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem73.ForeColor = Color.Gray;
            buttonItem73.Image = global::WinFormsGraphicsDevice.Properties.Resources.dxfIcon29x32;
            buttonItem73.ImagePosition = eImagePosition.Top;
            buttonItem73.Name = "buttonItem73";
            buttonItem73.SubItemsExpandWidth = 14;
            resources.ApplyResources(buttonItem73, "buttonItem73");
            buttonItem73.Click += new EventHandler(buttonItem73_Click);

            // buttonItemOffsetPolygon
            buttonItemOffsetPolygon.AutoCollapseOnClick = false;
            buttonItemOffsetPolygon.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemOffsetPolygon.ForeColor = Color.Gray;
            buttonItemOffsetPolygon.ImagePosition = eImagePosition.Top;
            buttonItemOffsetPolygon.Name = "buttonItemOffsetPolygon";
            buttonItemOffsetPolygon.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemOffsetPolygon, new SuperTooltipInfo(resources.GetString("buttonItemOffsetPolygon.SuperTooltip"), resources.GetString("buttonItemOffsetPolygon.SuperTooltip1"), resources.GetString("buttonItemOffsetPolygon.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.polygon29x32, (Image)resources.GetObject("buttonItemOffsetPolygon.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemOffsetPolygon.SuperTooltip4")));
            buttonItemOffsetPolygon.Symbol = "\uF0C5";
            buttonItemOffsetPolygon.SymbolColor = Color.FromArgb(178, 58, 0);
            resources.ApplyResources(buttonItemOffsetPolygon, "buttonItemOffsetPolygon");
            buttonItemOffsetPolygon.Click += new EventHandler(buttonItemOffsetPolygon_Click);

            // buttonItemAddGeometricCircle
            buttonItemAddGeometricCircle.AutoCheckOnClick = true;
            buttonItemAddGeometricCircle.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemAddGeometricCircle.ForeColor = Color.Gray;
            buttonItemAddGeometricCircle.Image = global::WinFormsGraphicsDevice.Properties.Resources.circle29x32;
            buttonItemAddGeometricCircle.ImagePosition = eImagePosition.Top;
            buttonItemAddGeometricCircle.Name = "buttonItemAddGeometricCircle";
            buttonItemAddGeometricCircle.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemAddGeometricCircle, new SuperTooltipInfo(resources.GetString("buttonItemAddGeometricCircle.SuperTooltip"), resources.GetString("buttonItemAddGeometricCircle.SuperTooltip1"), resources.GetString("buttonItemAddGeometricCircle.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.circle29x32, (Image)resources.GetObject("buttonItemAddGeometricCircle.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemAddGeometricCircle.SuperTooltip4")));
            resources.ApplyResources(buttonItemAddGeometricCircle, "buttonItemAddGeometricCircle");
            buttonItemAddGeometricCircle.Click += new EventHandler(buttonItemAddGeometricCircle_Click);

            // buttonItemImportZone
            buttonItemImportZone.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemImportZone.ForeColor = Color.Gray;
            buttonItemImportZone.Image = global::WinFormsGraphicsDevice.Properties.Resources.importZone3;
            buttonItemImportZone.ImagePosition = eImagePosition.Top;
            buttonItemImportZone.Name = "buttonItemImportZone";
            buttonItemImportZone.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemImportZone, new SuperTooltipInfo(resources.GetString("buttonItemImportZone.SuperTooltip"), resources.GetString("buttonItemImportZone.SuperTooltip1"), resources.GetString("buttonItemImportZone.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.importZone3, (Image)resources.GetObject("buttonItemImportZone.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemImportZone.SuperTooltip4")));
            resources.ApplyResources(buttonItemImportZone, "buttonItemImportZone");
            buttonItemImportZone.Click += new EventHandler(buttonItemImportZone_Click);

            // buttonItemMerge
            buttonItemMerge.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemMerge.ForeColor = Color.Gray;
            buttonItemMerge.Image = global::WinFormsGraphicsDevice.Properties.Resources.mergeZone;
            buttonItemMerge.ImagePosition = eImagePosition.Top;
            buttonItemMerge.Name = "buttonItemMerge";
            buttonItemMerge.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemMerge, new SuperTooltipInfo(resources.GetString("buttonItemMerge.SuperTooltip"), resources.GetString("buttonItemMerge.SuperTooltip1"), resources.GetString("buttonItemMerge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.mergeZone, (Image)resources.GetObject("buttonItemMerge.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemMerge.SuperTooltip4")));
            resources.ApplyResources(buttonItemMerge, "buttonItemMerge");
            buttonItemMerge.Click += new EventHandler(buttonItemMerge_Click);

            // ribbonBar11
            ribbonBar11.AutoOverflowEnabled = true;
            ribbonBar11.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            ribbonBar11.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonBar11.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBar11, "ribbonBar11");
            ribbonBar11.DragDropSupport = true;
            ribbonBar11.Items.AddRange(new BaseItem[] { buttonItemAddPoint, buttonItemMovePoint, buttonItemDeletePoint, buttonItemImportGeometricPoint });
            ribbonBar11.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBar11.Name = "ribbonBar11";
            ribbonBar11.Style = eDotNetBarStyle.StyleManagerControlled;
            ribbonBar11.TitleStyle.CornerType = eCornerType.Square;
            ribbonBar11.TitleStyleMouseOver.CornerType = eCornerType.Square;

            // buttonItemAddPoint
            buttonItemAddPoint.AutoCheckOnClick = true;
            buttonItemAddPoint.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemAddPoint.ForeColor = Color.Gray;
            buttonItemAddPoint.Image = global::WinFormsGraphicsDevice.Properties.Resources.point2;
            buttonItemAddPoint.ImagePosition = eImagePosition.Top;
            buttonItemAddPoint.Name = "buttonItemAddPoint";
            buttonItemAddPoint.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemAddPoint, new SuperTooltipInfo(resources.GetString("buttonItemAddPoint.SuperTooltip"), resources.GetString("buttonItemAddPoint.SuperTooltip1"), resources.GetString("buttonItemAddPoint.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.point2, (Image)resources.GetObject("buttonItemAddPoint.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemAddPoint.SuperTooltip4")));
            buttonItemAddPoint.Symbol = "\uF055";
            buttonItemAddPoint.SymbolColor = Color.FromArgb(210, 134, 85);
            resources.ApplyResources(buttonItemAddPoint, "buttonItemAddPoint");
            buttonItemAddPoint.Click += new EventHandler(buttonItemAddPoint_Click);

            // buttonItemMovePoint
            buttonItemMovePoint.AutoCheckOnClick = true;
            buttonItemMovePoint.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemMovePoint.ForeColor = Color.Gray;
            buttonItemMovePoint.Image = global::WinFormsGraphicsDevice.Properties.Resources.pointMove;
            buttonItemMovePoint.ImagePosition = eImagePosition.Top;
            buttonItemMovePoint.Name = "buttonItemMovePoint";
            buttonItemMovePoint.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemMovePoint, new SuperTooltipInfo(resources.GetString("buttonItemMovePoint.SuperTooltip"), resources.GetString("buttonItemMovePoint.SuperTooltip1"), resources.GetString("buttonItemMovePoint.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.pointMove, (Image)resources.GetObject("buttonItemMovePoint.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemMovePoint.SuperTooltip4")));
            buttonItemMovePoint.Symbol = "\uF047";
            buttonItemMovePoint.SymbolColor = Color.FromArgb(210, 134, 85);
            resources.ApplyResources(buttonItemMovePoint, "buttonItemMovePoint");
            buttonItemMovePoint.Click += new EventHandler(buttonItemMovePoint_Click);

            // buttonItemDeletePoint
            buttonItemDeletePoint.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemDeletePoint.ForeColor = Color.Gray;
            buttonItemDeletePoint.Image = global::WinFormsGraphicsDevice.Properties.Resources.pointDelete1;
            buttonItemDeletePoint.ImagePosition = eImagePosition.Top;
            buttonItemDeletePoint.Name = "buttonItemDeletePoint";
            buttonItemDeletePoint.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemDeletePoint, new SuperTooltipInfo(resources.GetString("buttonItemDeletePoint.SuperTooltip"), resources.GetString("buttonItemDeletePoint.SuperTooltip1"), resources.GetString("buttonItemDeletePoint.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.pointDelete1, (Image)resources.GetObject("buttonItemDeletePoint.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemDeletePoint.SuperTooltip4")));
            buttonItemDeletePoint.Symbol = "\uF056";
            buttonItemDeletePoint.SymbolColor = Color.FromArgb(210, 134, 85);
            resources.ApplyResources(buttonItemDeletePoint, "buttonItemDeletePoint");
            buttonItemDeletePoint.Click += new EventHandler(buttonItemDeletePoint_Click);

            // buttonItemImportGeometricPoint
            buttonItemImportGeometricPoint.ForeColor = Color.Gray;
            buttonItemImportGeometricPoint.ImagePosition = eImagePosition.Top;
            buttonItemImportGeometricPoint.Name = "buttonItemImportGeometricPoint";
            buttonItemImportGeometricPoint.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemImportGeometricPoint, new SuperTooltipInfo(resources.GetString("buttonItemImportGeometricPoint.SuperTooltip"), resources.GetString("buttonItemImportGeometricPoint.SuperTooltip1"), resources.GetString("buttonItemImportGeometricPoint.SuperTooltip2"), (Image)resources.GetObject("buttonItemImportGeometricPoint.SuperTooltip3"), (Image)resources.GetObject("buttonItemImportGeometricPoint.SuperTooltip4"), (eTooltipColor)resources.GetObject("buttonItemImportGeometricPoint.SuperTooltip5")));
            buttonItemImportGeometricPoint.Symbol = "\uF063";
            buttonItemImportGeometricPoint.SymbolColor = Color.FromArgb(210, 134, 85);
            resources.ApplyResources(buttonItemImportGeometricPoint, "buttonItemImportGeometricPoint");
            buttonItemImportGeometricPoint.Click += new EventHandler(buttonItemImportGeometricPoint_Click);

            // ribbonPanel6
            ribbonPanel6.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ribbonPanel6.Controls.Add(ribbonBarExtraOprtionsFreeFace);
            ribbonPanel6.Controls.Add(ribbonBar14);
            ribbonPanel6.Controls.Add(ribbonBar3);
            resources.ApplyResources(ribbonPanel6, "ribbonPanel6");
            ribbonPanel6.Name = "ribbonPanel6";
            ribbonPanel6.Style.CornerType = eCornerType.Square;
            ribbonPanel6.StyleMouseDown.CornerType = eCornerType.Square;
            ribbonPanel6.StyleMouseOver.CornerType = eCornerType.Square;

            // ribbonBarExtraOprtionsFreeFace
            ribbonBarExtraOprtionsFreeFace.AutoOverflowEnabled = true;
            ribbonBarExtraOprtionsFreeFace.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            ribbonBarExtraOprtionsFreeFace.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonBarExtraOprtionsFreeFace.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBarExtraOprtionsFreeFace, "ribbonBarExtraOprtionsFreeFace");
            ribbonBarExtraOprtionsFreeFace.DragDropSupport = true;
            ribbonBarExtraOprtionsFreeFace.Items.AddRange(new BaseItem[] { buttonItemAllHolesSamePosition, buttonItemExportAngleAzimuth });
            ribbonBarExtraOprtionsFreeFace.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBarExtraOprtionsFreeFace.Name = "ribbonBarExtraOprtionsFreeFace";
            ribbonBarExtraOprtionsFreeFace.Style = eDotNetBarStyle.StyleManagerControlled;
            ribbonBarExtraOprtionsFreeFace.TitleStyle.CornerType = eCornerType.Square;
            ribbonBarExtraOprtionsFreeFace.TitleStyleMouseOver.CornerType = eCornerType.Square;

            // buttonItemAllHolesSamePosition
            buttonItemAllHolesSamePosition.ForeColor = Color.Gray;
            buttonItemAllHolesSamePosition.ImagePosition = eImagePosition.Top;
            buttonItemAllHolesSamePosition.Name = "buttonItemAllHolesSamePosition";
            buttonItemAllHolesSamePosition.SubItemsExpandWidth = 14;
            buttonItemAllHolesSamePosition.Symbol = "59447";
            buttonItemAllHolesSamePosition.SymbolColor = Color.FromArgb(237, 200, 126);
            buttonItemAllHolesSamePosition.SymbolSet = eSymbolSet.Material;
            resources.ApplyResources(buttonItemAllHolesSamePosition, "buttonItemAllHolesSamePosition");
            buttonItemAllHolesSamePosition.Visible = false;
            buttonItemAllHolesSamePosition.Click += new EventHandler(buttonItemAllHolesSamePosition_Click);

            // buttonItemExportAngleAzimuth
            buttonItemExportAngleAzimuth.ForeColor = Color.Gray;
            buttonItemExportAngleAzimuth.ImagePosition = eImagePosition.Top;
            buttonItemExportAngleAzimuth.Name = "buttonItemExportAngleAzimuth";
            buttonItemExportAngleAzimuth.SubItemsExpandWidth = 14;
            buttonItemExportAngleAzimuth.Symbol = "57522";
            buttonItemExportAngleAzimuth.SymbolColor = Color.FromArgb(237, 200, 126);
            buttonItemExportAngleAzimuth.SymbolSet = eSymbolSet.Material;
            resources.ApplyResources(buttonItemExportAngleAzimuth, "buttonItemExportAngleAzimuth");
            buttonItemExportAngleAzimuth.Visible = false;
            buttonItemExportAngleAzimuth.Click += new EventHandler(buttonItemExportAngleAzimuth_Click);

            // ribbonBar14
            ribbonBar14.AutoOverflowEnabled = true;
            ribbonBar14.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            ribbonBar14.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonBar14.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBar14, "ribbonBar14");
            ribbonBar14.DragDropSupport = true;
            ribbonBar14.Items.AddRange(new BaseItem[] { buttonItemReadDeviationFromDevice, buttonItemBoretrackFromFile, itemContainer124, itemContainer45, itemContainer125, itemContainer46, itemContainer128 });
            ribbonBar14.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBar14.Name = "ribbonBar14";
            ribbonBar14.Style = eDotNetBarStyle.StyleManagerControlled;
            ribbonBar14.TitleStyle.CornerType = eCornerType.Square;
            ribbonBar14.TitleStyleMouseOver.CornerType = eCornerType.Square;

            // buttonItemReadDeviationFromDevice
            buttonItemReadDeviationFromDevice.ForeColor = Color.Gray;
            buttonItemReadDeviationFromDevice.ImagePosition = eImagePosition.Top;
            buttonItemReadDeviationFromDevice.Name = "buttonItemReadDeviationFromDevice";
            buttonItemReadDeviationFromDevice.SubItemsExpandWidth = 14;
            buttonItemReadDeviationFromDevice.Symbol = "57556";
            buttonItemReadDeviationFromDevice.SymbolColor = Color.FromArgb(237, 200, 126);
            buttonItemReadDeviationFromDevice.SymbolSet = eSymbolSet.Material;
            resources.ApplyResources(buttonItemReadDeviationFromDevice, "buttonItemReadDeviationFromDevice");
            buttonItemReadDeviationFromDevice.Click += new EventHandler(buttonItemReadDeviationFromDevice_Click);

            // buttonItemBoretrackFromFile
            buttonItemBoretrackFromFile.ForeColor = Color.Gray;
            buttonItemBoretrackFromFile.ImagePosition = eImagePosition.Top;
            buttonItemBoretrackFromFile.Name = "buttonItemBoretrackFromFile";
            buttonItemBoretrackFromFile.SubItemsExpandWidth = 14;
            buttonItemBoretrackFromFile.Symbol = "57933";
            buttonItemBoretrackFromFile.SymbolColor = Color.FromArgb(237, 200, 126);
            buttonItemBoretrackFromFile.SymbolSet = eSymbolSet.Material;
            resources.ApplyResources(buttonItemBoretrackFromFile, "buttonItemBoretrackFromFile");
            buttonItemBoretrackFromFile.Click += new EventHandler(buttonItemBoretrackFromFile_Click);

            // itemContainer124
            itemContainer124.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer124.LayoutOrientation = eOrientation.Vertical;
            itemContainer124.Name = "itemContainer124";
            itemContainer124.TitleStyle.CornerType = eCornerType.Square;

            // itemContainer45
            itemContainer45.BackgroundStyle.CornerType = eCornerType.Square;
            itemContainer45.LayoutOrientation = eOrientation.Vertical;
            itemContainer45.Name = "itemContainer45";
            itemContainer45.SubItems.AddRange(new BaseItem[] { buttonItemBoretrackRodded, buttonItemBoretrackCable });
            itemContainer45.TitleStyle.CornerType = eCornerType.Square;

            // buttonItemBoretrackRodded
            buttonItemBoretrackRodded.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemBoretrackRodded.ForeColor = Color.Gray;
            buttonItemBoretrackRodded.Image = global::WinFormsGraphicsDevice.Properties.Resources.Rodded_Boretrak;
            buttonItemBoretrackRodded.Name = "buttonItemBoretrackRodded";
            buttonItemBoretrackRodded.Shortcuts.Add(eShortcut.CtrlF);
            buttonItemBoretrackRodded.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemBoretrackRodded, new SuperTooltipInfo(resources.GetString("buttonItemBoretrackRodded.SuperTooltip"), resources.GetString("buttonItemBoretrackRodded.SuperTooltip1"), resources.GetString("buttonItemBoretrackRodded.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Rodded_Boretrak, (Image)resources.GetObject("buttonItemBoretrackRodded.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemBoretrackRodded.SuperTooltip4")));
            resources.ApplyResources(buttonItemBoretrackRodded, "buttonItemBoretrackRodded");
            buttonItemBoretrackRodded.Click += new EventHandler(buttonItemBoretrackRodded_Click);

            // buttonItemBoretrackCable
            buttonItemBoretrackCable.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItemBoretrackCable.ForeColor = Color.Gray;
            buttonItemBoretrackCable.Image = global::WinFormsGraphicsDevice.Properties.Resources.Cabled_Boretrak;
            buttonItemBoretrackCable.Name = "buttonItemBoretrackCable";
            buttonItemBoretrackCable.Shortcuts.Add(eShortcut.CtrlF);
            buttonItemBoretrackCable.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(buttonItemBoretrackCable, new SuperTooltipInfo(resources.GetString("buttonItemBoretrackCable.SuperTooltip"), resources.GetString("buttonItemBoretrackCable.SuperTooltip1"), resources.GetString("buttonItemBoretrackCable.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Cabled_Boretrak, (Image)resources.GetObject("buttonItemBoretrackCable.SuperTooltip3"), (eTooltipColor)resources.GetObject("buttonItemBoretrackCable.SuperTooltip4")));
            resources.ApplyResources(buttonItemBoretrackCable, "buttonItemBoretrackCable");
            buttonItemBoretrackCable.Click += new EventHandler(buttonItemBoretrackCable_Click);

            // itemContainer125
            itemContainer125.BackgroundStyle.CornerType = eCornerType.Square;
        }
    }
}
