/*
 * Configures ribbon items, nests them in containers, applies resource text and wires their event
 * handlers.
 */
using DevComponents.DotNetBar;
using System.Drawing;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            resources.ApplyResources(buttonItemTimeToolByClick, "buttonItemTimeToolByClick");
            this.buttonItemTimeToolByClick.Click += new System.EventHandler(this.buttonItemTimeToolByClick_Click);

            // 
            // buttonItemDragAndConnect
            // 
            this.buttonItemDragAndConnect.Name = "buttonItemDragAndConnect";
            this.buttonItemDragAndConnect.Symbol = "59582";
            this.buttonItemDragAndConnect.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemDragAndConnect.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemDragAndConnect, "buttonItemDragAndConnect");
            this.buttonItemDragAndConnect.Visible = false;
            this.buttonItemDragAndConnect.Click += new System.EventHandler(this.buttonItemDragAndConnect_Click);

    
            // 
            // buttonItemDragFlow
            // 
            this.buttonItemDragFlow.Name = "buttonItemDragFlow";
            this.buttonItemDragFlow.Symbol = "59582";
            this.buttonItemDragFlow.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemDragFlow.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemDragFlow, "buttonItemDragFlow");
            this.buttonItemDragFlow.Click += new System.EventHandler(this.buttonItemDragFlow_Click);
            // 
            // buttonItemOldTimeTool
            // 
            this.buttonItemOldTimeTool.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemOldTimeTool.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemOldTimeTool.Image = global::WinFormsGraphicsDevice.Properties.Resources.timetool3;
            this.buttonItemOldTimeTool.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemOldTimeTool.Name = "buttonItemOldTimeTool";
            this.buttonItemOldTimeTool.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemOldTimeTool, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemOldTimeTool.SuperTooltip"), resources.GetString("buttonItemOldTimeTool.SuperTooltip1"), resources.GetString("buttonItemOldTimeTool.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.timetool3, ((System.Drawing.Image)(resources.GetObject("buttonItemOldTimeTool.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemOldTimeTool.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemOldTimeTool, "buttonItemOldTimeTool");
            this.buttonItemOldTimeTool.Click += new System.EventHandler(this.buttonItemOldTimeTool_Click);
            // 
            // itemContainer29
            // 
            this.itemContainer29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer29.ItemSpacing = 0;
            this.itemContainer29.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer29.Name = "itemContainer29";
            this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {this.itemContainer31,
            this.itemContainer96,
            this.itemContainer50});
            this.itemContainer29.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer31
            // 
            this.itemContainer31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer31.Name = "itemContainer31";
            this.itemContainer31.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem17,
            this.textBoxBrBurden,
            this.itemContainer98,
            this.labelItem19,
            this.textBoxBrSpacing,
            this.itemContainer99});
            this.itemContainer31.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem17
            // 
            this.labelItem17.ForeColor = System.Drawing.Color.Gray;
            this.labelItem17.Name = "labelItem17";
            this.labelItem17.PaddingLeft = 3;
            resources.ApplyResources(this.labelItem17, "labelItem17");
            this.labelItem17.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem17.Width = 35;
            // 
            // textBoxBrBurden
            // 
            this.textBoxBrBurden.Name = "textBoxBrBurden";
            this.textBoxBrBurden.TextBoxWidth = 60;
            this.textBoxBrBurden.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxBrBurden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBrBurden_KeyDown);
            this.textBoxBrBurden.LostFocus += new System.EventHandler(this.textBoxBrBurden_LostFocus);
            this.textBoxBrBurden.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBrBurden_MouseDown);
            // 
            // itemContainer98
            // 
            this.itemContainer98.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer98.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer98.Name = "itemContainer98";
            this.itemContainer98.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItembrburdenplus,
            this.buttonItembrburdenminus});
            this.itemContainer98.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItembrburdenplus
            // 
            this.buttonItembrburdenplus.AutoCollapseOnClick = false;
            this.buttonItembrburdenplus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrburdenplus.ClickAutoRepeat = true;
            this.buttonItembrburdenplus.ClickRepeatInterval = 1000;
            this.buttonItembrburdenplus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItembrburdenplus.Name = "buttonItembrburdenplus";
            this.buttonItembrburdenplus.Click += new System.EventHandler(this.buttonItembrburdenplus_Click);
            // 
            // buttonItembrburdenminus
            // 
            this.buttonItembrburdenminus.AutoCollapseOnClick = false;
            this.buttonItembrburdenminus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrburdenminus.ClickAutoRepeat = true;
            this.buttonItembrburdenminus.ClickRepeatInterval = 1000;
            this.buttonItembrburdenminus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItembrburdenminus.Name = "buttonItembrburdenminus";
            this.buttonItembrburdenminus.Click += new System.EventHandler(this.buttonItembrburdenminus_Click);
            // 
            // labelItem19
            // 
            this.labelItem19.ForeColor = System.Drawing.Color.Gray;
            this.labelItem19.Name = "labelItem19";
            resources.ApplyResources(this.labelItem19, "labelItem19");
            this.labelItem19.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem19.Width = 35;
            // 
            // textBoxBrSpacing
            // 
            this.textBoxBrSpacing.Name = "textBoxBrSpacing";
            this.textBoxBrSpacing.TextBoxWidth = 60;
            this.textBoxBrSpacing.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxBrSpacing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBrSpacing_KeyDown);
            this.textBoxBrSpacing.LostFocus += new System.EventHandler(this.textBoxBrSpacing_LostFocus);
            this.textBoxBrSpacing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBrSpacing_MouseDown);
            // 
            // itemContainer99
            // 
            this.itemContainer99.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer99.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer99.Name = "itemContainer99";
            this.itemContainer99.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItembrpacingplus,
            this.buttonItembbrpacingminus});
            this.itemContainer99.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItembrpacingplus
            // 
            this.buttonItembrpacingplus.AutoCollapseOnClick = false;
            this.buttonItembrpacingplus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrpacingplus.ClickAutoRepeat = true;
            this.buttonItembrpacingplus.ClickRepeatInterval = 1000;
            this.buttonItembrpacingplus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItembrpacingplus.Name = "buttonItembrpacingplus";
            this.buttonItembrpacingplus.Click += new System.EventHandler(this.buttonItembrpacingplus_Click);
            // 
            // buttonItembbrpacingminus
            // 
            this.buttonItembbrpacingminus.AutoCollapseOnClick = false;
            this.buttonItembbrpacingminus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembbrpacingminus.ClickAutoRepeat = true;
            this.buttonItembbrpacingminus.ClickRepeatInterval = 1000;
            this.buttonItembbrpacingminus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItembbrpacingminus.Name = "buttonItembbrpacingminus";
            this.buttonItembbrpacingminus.Click += new System.EventHandler(this.buttonItembbrpacingminus_Click);

    
            // 
            // itemContainer96
            // 
            this.itemContainer96.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer96.Name = "itemContainer96";
            this.itemContainer96.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem50,
            this.textBoxBrAngle,
            this.itemContainer97,
            this.labelItem52,
            this.textBoxBrAzimuth,
            this.itemContainer30});
            this.itemContainer96.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem50
            // 
            this.labelItem50.ForeColor = System.Drawing.Color.Gray;
            this.labelItem50.Name = "labelItem50";
            this.labelItem50.PaddingLeft = 3;
            resources.ApplyResources(this.labelItem50, "labelItem50");
            this.labelItem50.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem50.Width = 35;
            // 
            // textBoxBrAngle
            // 
            this.textBoxBrAngle.Name = "textBoxBrAngle";
            this.textBoxBrAngle.TextBoxWidth = 60;
            this.textBoxBrAngle.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxBrAngle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBrAngle_KeyDown);
            this.textBoxBrAngle.LostFocus += new System.EventHandler(this.textBoxBrAngle_LostFocus);
            this.textBoxBrAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBrAngle_MouseDown);
            // 
            // itemContainer97
            // 
            this.itemContainer97.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer97.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer97.Name = "itemContainer97";
            this.itemContainer97.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItembrangleplus,
            this.buttonItembrangleminus});
            this.itemContainer97.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItembrangleplus
            // 
            this.buttonItembrangleplus.AutoCollapseOnClick = false;
            this.buttonItembrangleplus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrangleplus.ClickAutoRepeat = true;
            this.buttonItembrangleplus.ClickRepeatInterval = 1000;
            this.buttonItembrangleplus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItembrangleplus.Name = "buttonItembrangleplus";
            this.buttonItembrangleplus.Click += new System.EventHandler(this.buttonItembrangleplus_Click);
            // 
            // buttonItembrangleminus
            // 
            this.buttonItembrangleminus.AutoCollapseOnClick = false;
            this.buttonItembrangleminus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrangleminus.ClickAutoRepeat = true;
            this.buttonItembrangleminus.ClickRepeatInterval = 1000;
            this.buttonItembrangleminus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItembrangleminus.Name = "buttonItembrangleminus";
            this.buttonItembrangleminus.Click += new System.EventHandler(this.buttonItembrangleminus_Click);
            // 
            // labelItem52
            // 
            this.labelItem52.ForeColor = System.Drawing.Color.Gray;
            this.labelItem52.Name = "labelItem52";
            this.labelItem52.PaddingLeft = 3;
            resources.ApplyResources(this.labelItem52, "labelItem52");
            this.labelItem52.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem52.Width = 35;
            // 
            // textBoxBrAzimuth
            // 
            this.textBoxBrAzimuth.Name = "textBoxBrAzimuth";
            this.textBoxBrAzimuth.TextBoxWidth = 60;
            this.textBoxBrAzimuth.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxBrAzimuth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBrAzimuth_KeyDown);
            this.textBoxBrAzimuth.LostFocus += new System.EventHandler(this.textBoxBrAzimuth_LostFocus);
            this.textBoxBrAzimuth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxBrAzimuth_MouseDown);
            // 
            // itemContainer30
            // 
            this.itemContainer30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer30.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer30.Name = "itemContainer30";
            this.itemContainer30.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItembrazimuthplus,
            this.buttonItembrazimuthminus});
            this.itemContainer30.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItembrazimuthplus
            // 
            this.buttonItembrazimuthplus.AutoCollapseOnClick = false;
            this.buttonItembrazimuthplus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrazimuthplus.ClickAutoRepeat = true;
            this.buttonItembrazimuthplus.ClickRepeatInterval = 1000;
            this.buttonItembrazimuthplus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItembrazimuthplus.Name = "buttonItembrazimuthplus";
            this.buttonItembrazimuthplus.Click += new System.EventHandler(this.buttonItembrazimuthplus_Click);
            // 
            // buttonItembrazimuthminus
            // 
            this.buttonItembrazimuthminus.AutoCollapseOnClick = false;
            this.buttonItembrazimuthminus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItembrazimuthminus.ClickAutoRepeat = true;
            this.buttonItembrazimuthminus.ClickRepeatInterval = 1000;
            this.buttonItembrazimuthminus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItembrazimuthminus.Name = "buttonItembrazimuthminus";
            this.buttonItembrazimuthminus.Click += new System.EventHandler(this.buttonItembrazimuthminus_Click);
            // 
            // itemContainer50
            // 
            this.itemContainer50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer50.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer50.Name = "itemContainer50";
            this.itemContainer50.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboBoxItemElectronics,
            this.labelItem43});
            this.itemContainer50.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // comboBoxItemElectronics
            // 
            this.comboBoxItemElectronics.ComboWidth = 184;
            this.comboBoxItemElectronics.DropDownHeight = 106;
            this.comboBoxItemElectronics.DropDownWidth = 184;
            this.comboBoxItemElectronics.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.comboBoxItemElectronics.ItemHeight = 14;

            this.comboBoxItemElectronics.Name = "comboBoxItemElectronics";
            resources.ApplyResources(this.comboBoxItemElectronics, "comboBoxItemElectronics");
            // 
            // labelItem43
            // 
            this.labelItem43.Name = "labelItem43";
            resources.ApplyResources(this.labelItem43, "labelItem43");
            // 
            // itemContainer120
            // 
            this.itemContainer120.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer120.ItemSpacing = 3;
            this.itemContainer120.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer120.Name = "itemContainer120";
            this.itemContainer120.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditElectronicTimes,
            this.buttonItemSelectElectronic});
            this.itemContainer120.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditElectronicTimes
            // 
            this.buttonItemEditElectronicTimes.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditElectronicTimes.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditElectronicTimes.Image = global::WinFormsGraphicsDevice.Properties.Resources.delayEdit;
            this.buttonItemEditElectronicTimes.Name = "buttonItemEditElectronicTimes";
            this.buttonItemEditElectronicTimes.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTranslateTime});
            this.buttonItemEditElectronicTimes.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditElectronicTimes, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditElectronicTimes.SuperTooltip"), resources.GetString("buttonItemEditElectronicTimes.SuperTooltip1"), resources.GetString("buttonItemEditElectronicTimes.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delayEdit, ((System.Drawing.Image)(resources.GetObject("buttonItemEditElectronicTimes.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditElectronicTimes.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditElectronicTimes, "buttonItemEditElectronicTimes");
            this.buttonItemEditElectronicTimes.Click += new System.EventHandler(this.buttonItemEditElectronicTimes_Click);
            // 
            // buttonItemTranslateTime
            // 
            this.buttonItemTranslateTime.Image = global::WinFormsGraphicsDevice.Properties.Resources.radialDelay;
            this.buttonItemTranslateTime.Name = "buttonItemTranslateTime";
            resources.ApplyResources(this.buttonItemTranslateTime, "buttonItemTranslateTime");
            this.buttonItemTranslateTime.Click += new System.EventHandler(this.buttonItemTranslateTime_Click);
            // 
            // buttonItemSelectElectronic
            // 
            this.buttonItemSelectElectronic.AutoCheckOnClick = true;
            this.buttonItemSelectElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_delay;
            this.buttonItemSelectElectronic.Name = "buttonItemSelectElectronic";
            this.buttonItemSelectElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSelectElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectElectronic.SuperTooltip"), resources.GetString("buttonItemSelectElectronic.SuperTooltip1"), resources.GetString("buttonItemSelectElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.select_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSelectElectronic, "buttonItemSelectElectronic");
            this.buttonItemSelectElectronic.Click += new System.EventHandler(this.buttonItemSelectElectronic_Click);
            // 
            // buttonItemDeleteTimeElectronic
            // 
            this.buttonItemDeleteTimeElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeleteTimeElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeleteTimeElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.delete_delay;
            this.buttonItemDeleteTimeElectronic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeleteTimeElectronic.Name = "buttonItemDeleteTimeElectronic";
            this.buttonItemDeleteTimeElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeleteTimeElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeleteTimeElectronic.SuperTooltip"), resources.GetString("buttonItemDeleteTimeElectronic.SuperTooltip1"), resources.GetString("buttonItemDeleteTimeElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemDeleteTimeElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeleteTimeElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeleteTimeElectronic, "buttonItemDeleteTimeElectronic");
            this.buttonItemDeleteTimeElectronic.Click += new System.EventHandler(this.buttonItemDeleteTimeElectronic_Click);
            // 
            // buttonItemEditPath
            // 
            this.buttonItemEditPath.AutoCheckOnClick = true;
            this.buttonItemEditPath.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditPath.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditPath.Image = global::WinFormsGraphicsDevice.Properties.Resources.elec_det_path;
            this.buttonItemEditPath.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemEditPath.Name = "buttonItemEditPath";
            this.buttonItemEditPath.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddBranchs});
            this.buttonItemEditPath.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditPath, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditPath.SuperTooltip"), resources.GetString("buttonItemEditPath.SuperTooltip1"), resources.GetString("buttonItemEditPath.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.elec_det_path, ((System.Drawing.Image)(resources.GetObject("buttonItemEditPath.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditPath.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditPath, "buttonItemEditPath");
            this.buttonItemEditPath.CheckedChanged += new System.EventHandler(this.buttonItemEditPath_CheckedChanged);
            // 
            // buttonItemAddBranchs
            // 
            this.buttonItemAddBranchs.Name = "buttonItemAddBranchs";
            resources.ApplyResources(this.buttonItemAddBranchs, "buttonItemAddBranchs");
            this.buttonItemAddBranchs.Click += new System.EventHandler(this.buttonItemAssociateBranchs_Click);
            // 
            // buttonItemExportToBlastMachine
            // 
            this.buttonItemExportToBlastMachine.AutoExpandOnClick = true;
            this.buttonItemExportToBlastMachine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportToBlastMachine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportToBlastMachine.Image = global::WinFormsGraphicsDevice.Properties.Resources.elec_det_blast_machine;
            this.buttonItemExportToBlastMachine.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportToBlastMachine.Name = "buttonItemExportToBlastMachine";
            this.buttonItemExportToBlastMachine.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportGALREVEL,
            this.buttonItemHanwha,
            this.buttonItemExportAustin});
            this.buttonItemExportToBlastMachine.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemExportToBlastMachine, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemExportToBlastMachine.SuperTooltip"), resources.GetString("buttonItemExportToBlastMachine.SuperTooltip1"), Translation.getTranslation("Export your tie-up and path to the blast machine."), global::WinFormsGraphicsDevice.Properties.Resources.elec_det_blast_machine, ((System.Drawing.Image)(resources.GetObject("buttonItemExportToBlastMachine.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemExportToBlastMachine.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemExportToBlastMachine, "buttonItemExportToBlastMachine");

    
            // 
            // buttonItemExportGALREVEL
            // 
            this.buttonItemExportGALREVEL.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportGALREVEL.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportGALREVEL.Image = global::WinFormsGraphicsDevice.Properties.Resources.teldaria;
            this.buttonItemExportGALREVEL.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemExportGALREVEL.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportGALREVEL.Name = "buttonItemExportGALREVEL";
            this.buttonItemExportGALREVEL.SubItemsExpandWidth = 14;
            this.buttonItemExportGALREVEL.Click += new System.EventHandler(this.buttonItemExportToBlastMachine_Click);
            // 
            // buttonItemHanwha
            // 
            this.buttonItemHanwha.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemHanwha.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHanwha.Image = global::WinFormsGraphicsDevice.Properties.Resources.Hanwha;
            this.buttonItemHanwha.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemHanwha.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemHanwha.Name = "buttonItemHanwha";
            this.buttonItemHanwha.SubItemsExpandWidth = 14;
            this.buttonItemHanwha.Click += new System.EventHandler(this.buttonItemHanwha_Click);
            // 
            // buttonItemExportAustin
            // 
            this.buttonItemExportAustin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportAustin.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportAustin.Image = global::WinFormsGraphicsDevice.Properties.Resources.logo_horizontal_CMYK_011;
            this.buttonItemExportAustin.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemExportAustin.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportAustin.Name = "buttonItemExportAustin";
            this.buttonItemExportAustin.SubItemsExpandWidth = 14;
            this.buttonItemExportAustin.Click += new System.EventHandler(this.buttonItemExportAustin_Click);
            // 
            // buttonItem48
            // 
            this.buttonItem48.AutoExpandOnClick = true;
            this.buttonItem48.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem48.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem48.Image = global::WinFormsGraphicsDevice.Properties.Resources.rfid1;
            this.buttonItem48.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem48.Name = "buttonItem48";
            this.buttonItem48.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCompareDataGalrevel,
            this.buttonItemReadFromAustin});
            this.buttonItem48.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem48, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem48.SuperTooltip"), resources.GetString("buttonItem48.SuperTooltip1"), Translation.getTranslation("Compare designed tie-up against the actual one"), global::WinFormsGraphicsDevice.Properties.Resources.rfid1, ((System.Drawing.Image)(resources.GetObject("buttonItem48.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem48.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem48, "buttonItem48");
            // 
            // buttonItemCompareDataGalrevel
            // 
            this.buttonItemCompareDataGalrevel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCompareDataGalrevel.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCompareDataGalrevel.Image = global::WinFormsGraphicsDevice.Properties.Resources.teldaria;
            this.buttonItemCompareDataGalrevel.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemCompareDataGalrevel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemCompareDataGalrevel.Name = "buttonItemCompareDataGalrevel";
            this.buttonItemCompareDataGalrevel.SubItemsExpandWidth = 14;
            this.buttonItemCompareDataGalrevel.Click += new System.EventHandler(this.buttonItemCompareDataGalrevel_Click);
            // 
            // buttonItemReadFromAustin
            // 
            this.buttonItemReadFromAustin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemReadFromAustin.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemReadFromAustin.Image = global::WinFormsGraphicsDevice.Properties.Resources.logo_horizontal_CMYK_011;
            this.buttonItemReadFromAustin.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemReadFromAustin.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemReadFromAustin.Name = "buttonItemReadFromAustin";
            this.buttonItemReadFromAustin.SubItemsExpandWidth = 14;
            this.buttonItemReadFromAustin.Click += new System.EventHandler(this.buttonItemReadFromAustin_Click);
            // 
            // buttonItemVerifyConnection2
            // 
            this.buttonItemVerifyConnection2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVerifyConnection2.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVerifyConnection2.Image = global::WinFormsGraphicsDevice.Properties.Resources.verify;
            this.buttonItemVerifyConnection2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVerifyConnection2.Name = "buttonItemVerifyConnection2";
            this.buttonItemVerifyConnection2.SubItemsExpandWidth = 14;
            this.buttonItemVerifyConnection2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemVerifyConnection2, "buttonItemVerifyConnection2");
            this.buttonItemVerifyConnection2.Click += new System.EventHandler(this.buttonItemVerifyConnection2_Click);
            // 
            // buttonItemExtraISElectronic
            // 
            this.buttonItemExtraISElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExtraISElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExtraISElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.extraCharge;
            this.buttonItemExtraISElectronic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExtraISElectronic.Name = "buttonItemExtraISElectronic";
            this.buttonItemExtraISElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemExtraISElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemExtraISElectronic.SuperTooltip"), resources.GetString("buttonItemExtraISElectronic.SuperTooltip1"), resources.GetString("buttonItemExtraISElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.extraCharge, ((System.Drawing.Image)(resources.GetObject("buttonItemExtraISElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemExtraISElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemExtraISElectronic, "buttonItemExtraISElectronic");
            this.buttonItemExtraISElectronic.Click += new System.EventHandler(this.buttonItemExtraISElectronic_Click);
            // 
            // ribbonPanel8
            // 
            this.ribbonPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel8.Controls.Add(this.ribbonBar19);
            this.ribbonPanel8.Controls.Add(this.ribbonBar20);
            this.ribbonPanel8.Controls.Add(this.ribbonBar21);
            this.ribbonPanel8.Controls.Add(this.ribbonBar22);
            this.ribbonPanel8.Controls.Add(this.ribbonBar23);
            resources.ApplyResources(this.ribbonPanel8, "ribbonPanel8");
            this.ribbonPanel8.Name = "ribbonPanel8";
            this.ribbonPanel8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel8.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel8.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar19
            // 
            this.ribbonBar19.AutoOverflowEnabled = true;
            this.ribbonBar19.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar19.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar19, "ribbonBar19");
            this.ribbonBar19.DragDropSupport = true;
            this.ribbonBar19.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar19.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerPPVLAW,
            this.itemContainer127});
            this.ribbonBar19.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar19.Name = "ribbonBar19";
            this.ribbonBar19.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar19.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar19.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar19.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainerPPVLAW
            // 
            this.itemContainerPPVLAW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerPPVLAW.FixedSize = new System.Drawing.Size(230, 0);
            this.itemContainerPPVLAW.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerPPVLAW.ItemSpacing = 0;
            this.itemContainerPPVLAW.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerPPVLAW.Name = "itemContainerPPVLAW";
            this.itemContainerPPVLAW.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer51,
            this.itemContainer58});
            this.itemContainerPPVLAW.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.itemContainer51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer51.ItemSpacing = 0;
            this.itemContainer51.Name = "itemContainer51";
            this.itemContainer51.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer52,
            this.itemContainer53,
            this.itemContainer54,
            this.itemContainer55,
            this.itemContainer56,
            this.itemContainer57});
            this.itemContainer51.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer52
            // 
            this.itemContainer52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer52.FixedSize = new System.Drawing.Size(90, 0);
            this.itemContainer52.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer52.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer52.Name = "itemContainer52";
            this.itemContainer52.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.ppv2});
            this.itemContainer52.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            // 
            // ppv2
            // 
            this.ppv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ppv2.Name = "ppv2";
            resources.ApplyResources(this.ppv2, "ppv2");
            // 
            // itemContainer53
            // 
            this.itemContainer53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer53.FixedSize = new System.Drawing.Size(40, 0);
            this.itemContainer53.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer53.Name = "itemContainer53";
            this.itemContainer53.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.k2});
            this.itemContainer53.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem4
            // 
            this.labelItem4.Name = "labelItem4";
            // 
            // k2
            // 
            this.k2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.k2.Name = "k2";
            resources.ApplyResources(this.k2, "k2");
            // 
            // itemContainer54
            // 
            this.itemContainer54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer54.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer54.Name = "itemContainer54";
            this.itemContainer54.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem22,
            this.labelItem23});
            this.itemContainer54.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem22
            // 
            this.labelItem22.Name = "labelItem22";
            // 
            // labelItem23
            // 
            this.labelItem23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem23.Name = "labelItem23";
            resources.ApplyResources(this.labelItem23, "labelItem23");
            // 
            // itemContainer55
            // 
            this.itemContainer55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer55.FixedSize = new System.Drawing.Size(30, 0);
            this.itemContainer55.ItemSpacing = 0;
            this.itemContainer55.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer55.Name = "itemContainer55";
            this.itemContainer55.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem24,
            this.alfa2,
            this.labelItem25});
            this.itemContainer55.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem24
            // 
            this.labelItem24.Name = "labelItem24";
            // 
            // alfa2
            // 
            this.alfa2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alfa2.Name = "alfa2";
            resources.ApplyResources(this.alfa2, "alfa2");
            // 
            // labelItem25
            // 
            this.labelItem25.Name = "labelItem25";
            // 
            // itemContainer56
            // 
            this.itemContainer56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer56.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer56.Name = "itemContainer56";
            this.itemContainer56.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem26,
            this.labelItem27});
            this.itemContainer56.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem26
            // 
            this.labelItem26.Name = "labelItem26";
            // 
            // labelItem27
            // 
            this.labelItem27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem27.Name = "labelItem27";
            resources.ApplyResources(this.labelItem27, "labelItem27");
            // 
            // itemContainer57
            // 
            this.itemContainer57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer57.FixedSize = new System.Drawing.Size(40, 0);
            this.itemContainer57.ItemSpacing = 0;
            this.itemContainer57.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer57.Name = "itemContainer57";
            this.itemContainer57.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem29,
            this.beta2,
            this.labelItem31});
            this.itemContainer57.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem29
            // 
            this.labelItem29.Name = "labelItem29";
            // 
            // beta2
            // 
            this.beta2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beta2.Name = "beta2";
            resources.ApplyResources(this.beta2, "beta2");
            // 
            // labelItem31
            // 
            this.labelItem31.Name = "labelItem31";
            // 
            // itemContainer58
            // 
            this.itemContainer58.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer58.Name = "itemContainer58";
            this.itemContainer58.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer59});
            this.itemContainer58.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer59
            // 
            this.itemContainer59.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer59.Name = "itemContainer59";
            this.itemContainer59.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer60});
            this.itemContainer59.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer60
            // 
            this.itemContainer60.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer60.ItemSpacing = 0;
            this.itemContainer60.Name = "itemContainer60";
            this.itemContainer60.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer61,
            this.itemContainer62,
            this.itemContainer63,
            this.itemContainer64,
            this.itemContainer65,
            this.itemContainer66});
            this.itemContainer60.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer61
            // 
            this.itemContainer61.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer61.FixedSize = new System.Drawing.Size(90, 0);
            this.itemContainer61.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer61.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer61.Name = "itemContainer61";
            this.itemContainer61.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem28,
            this.ppv1});
            this.itemContainer61.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem28
            // 
            this.labelItem28.Name = "labelItem28";
            // 
            // ppv1
            // 
            this.ppv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ppv1.Name = "ppv1";
            resources.ApplyResources(this.ppv1, "ppv1");
            // 
            // itemContainer62
            // 
            this.itemContainer62.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer62.FixedSize = new System.Drawing.Size(40, 0);
            this.itemContainer62.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer62.Name = "itemContainer62";
            this.itemContainer62.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem30,
            this.k1});
            this.itemContainer62.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem30
            // 
            this.labelItem30.Name = "labelItem30";
            // 
            // k1
            // 
            this.k1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.k1.Name = "k1";
            resources.ApplyResources(this.k1, "k1");
            // 
            // itemContainer63
            // 
            this.itemContainer63.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer63.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer63.Name = "itemContainer63";
            this.itemContainer63.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem32,
            this.labelItem33});
            this.itemContainer63.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem32
            // 
            this.labelItem32.Name = "labelItem32";
            // 
            // labelItem33
            // 
            this.labelItem33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem33.Name = "labelItem33";
            resources.ApplyResources(this.labelItem33, "labelItem33");
            // 
            // itemContainer64
            // 
            this.itemContainer64.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer64.FixedSize = new System.Drawing.Size(30, 0);
            this.itemContainer64.ItemSpacing = 0;
            this.itemContainer64.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer64.Name = "itemContainer64";
            this.itemContainer64.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem34,
            this.alfa1,
            this.labelItem35});
            this.itemContainer64.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem34
            // 
            this.labelItem34.Name = "labelItem34";
            // 
            // alfa1
            // 
            this.alfa1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alfa1.Name = "alfa1";
            resources.ApplyResources(this.alfa1, "alfa1");
            // 
            // labelItem35
            // 
            this.labelItem35.Name = "labelItem35";
            // 
            // itemContainer65
            // 
            this.itemContainer65.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer65.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer65.Name = "itemContainer65";
            this.itemContainer65.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem36,
            this.labelItem37});
            this.itemContainer65.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem36
            // 
            this.labelItem36.Name = "labelItem36";
            // 
            // labelItem37
            // 
            this.labelItem37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem37.Name = "labelItem37";
            resources.ApplyResources(this.labelItem37, "labelItem37");
            // 
            // itemContainer66
            // 
            this.itemContainer66.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer66.FixedSize = new System.Drawing.Size(40, 0);
            this.itemContainer66.ItemSpacing = 0;
            this.itemContainer66.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer66.Name = "itemContainer66";
            this.itemContainer66.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem38,
            this.beta1,
            this.labelItem39});
            this.itemContainer66.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem38
            // 
            this.labelItem38.Name = "labelItem38";
            // 
            // beta1
            // 
            this.beta1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beta1.Name = "beta1";

            resources.ApplyResources(this.beta1, "beta1");
            // 
            // labelItem39
            // 
            this.labelItem39.Name = "labelItem39";
            // 
            // itemContainer127
            // 
            this.itemContainer127.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer127.Name = "itemContainer127";
            this.itemContainer127.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSaveAttenuationLaw,
            this.buttonItemUpdateAttenuationLaw});
            this.itemContainer127.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemSaveAttenuationLaw
            // 
            this.buttonItemSaveAttenuationLaw.Name = "buttonItemSaveAttenuationLaw";
            this.buttonItemSaveAttenuationLaw.Symbol = "57697";
            this.buttonItemSaveAttenuationLaw.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemSaveAttenuationLaw.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemSaveAttenuationLaw, "buttonItemSaveAttenuationLaw");
            this.buttonItemSaveAttenuationLaw.Click += new System.EventHandler(this.buttonItemSaveAttenuationLaw_Click);
            // 
            // buttonItemUpdateAttenuationLaw
            // 
            this.buttonItemUpdateAttenuationLaw.Name = "buttonItemUpdateAttenuationLaw";
            this.buttonItemUpdateAttenuationLaw.Symbol = "57940";
            this.buttonItemUpdateAttenuationLaw.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemUpdateAttenuationLaw.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemUpdateAttenuationLaw, "buttonItemUpdateAttenuationLaw");
            this.buttonItemUpdateAttenuationLaw.Click += new System.EventHandler(this.buttonItemUpdateAttenuationLaw_Click);
            // 
            // ribbonBar20
            // 
            this.ribbonBar20.AutoOverflowEnabled = true;
            this.ribbonBar20.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar20, "ribbonBar20");
            this.ribbonBar20.DragDropSupport = true;
            this.ribbonBar20.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar20.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer68});
            this.ribbonBar20.ItemSpacing = 10;
            this.ribbonBar20.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar20.Name = "ribbonBar20";
            this.ribbonBar20.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar20.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar20.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer68
            // 
            this.itemContainer68.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer68.FixedSize = new System.Drawing.Size(220, 0);
            this.itemContainer68.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer68.ItemSpacing = 5;
            this.itemContainer68.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer68.Name = "itemContainer68";
            this.itemContainer68.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer71});
            this.itemContainer68.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer68.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer71
            // 
            this.itemContainer71.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer71.ItemSpacing = 10;
            this.itemContainer71.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer71.Name = "itemContainer71";
            this.itemContainer71.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer72,
            this.itemContainer69});
            this.itemContainer71.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer72
            // 
            this.itemContainer72.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer72.Name = "itemContainer72";
            this.itemContainer72.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.switchButtonLogScale,
            this.labelItem42});
            this.itemContainer72.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // switchButtonLogScale
            // 
            this.switchButtonLogScale.Name = "switchButtonLogScale";
            resources.ApplyResources(this.switchButtonLogScale, "switchButtonLogScale");
            this.switchButtonLogScale.ValueChanged += new System.EventHandler(this.switchButtonLogScale_ValueChanged);
            // 
            // labelItem42
            // 
            this.labelItem42.Name = "labelItem42";
            resources.ApplyResources(this.labelItem42, "labelItem42");
            // 
            // itemContainer69
            // 
            this.itemContainer69.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer69.Name = "itemContainer69";
            this.itemContainer69.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem41,
            this.textBoxConfidenceLevel,
            this.itemContainer70});
            this.itemContainer69.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem41
            // 
            this.labelItem41.Name = "labelItem41";
            resources.ApplyResources(this.labelItem41, "labelItem41");
            // 
            // textBoxConfidenceLevel
            // 
            this.textBoxConfidenceLevel.Name = "textBoxConfidenceLevel";
            resources.ApplyResources(this.textBoxConfidenceLevel, "textBoxConfidenceLevel");
            this.textBoxConfidenceLevel.TextBoxWidth = 65;
            this.textBoxConfidenceLevel.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxConfidenceLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxConfidenceLevel_KeyDown);
            this.textBoxConfidenceLevel.LostFocus += new System.EventHandler(this.textBoxConfidenceLevel_LostFocus);
            this.textBoxConfidenceLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxConfidenceLevel_MouseDown);
            // 
            // itemContainer70
            // 
            this.itemContainer70.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer70.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer70.Name = "itemContainer70";
            this.itemContainer70.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem47,
            this.buttonItem55});
            this.itemContainer70.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem47
            // 
            this.buttonItem47.AutoCollapseOnClick = false;
            this.buttonItem47.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem47.ClickAutoRepeat = true;
            this.buttonItem47.ClickRepeatInterval = 1000;
            this.buttonItem47.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem47.Name = "buttonItem47";
            this.buttonItem47.Click += new System.EventHandler(this.buttonItem47_Click);
            // 
            // buttonItem55
            // 
            this.buttonItem55.AutoCollapseOnClick = false;
            this.buttonItem55.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem55.ClickAutoRepeat = true;
            this.buttonItem55.ClickRepeatInterval = 1000;
            this.buttonItem55.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem55.Name = "buttonItem55";
            this.buttonItem55.Click += new System.EventHandler(this.buttonItem55_Click);
            // 
            // ribbonBar21
            // 
            this.ribbonBar21.AutoOverflowEnabled = true;
            this.ribbonBar21.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar21.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar21, "ribbonBar21");
            this.ribbonBar21.DragDropSupport = true;
            this.ribbonBar21.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeleteOutliersVibration,
            this.buttonItemResetValuesVibration});
            this.ribbonBar21.ItemSpacing = 10;
            this.ribbonBar21.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar21.Name = "ribbonBar21";
        }
    }
}
