/*
 * Builds part of the form's ribbon layout and wires item events to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {

        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.ribbonBar21.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar21.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar21.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDeleteOutliersVibration
            // 
            this.buttonItemDeleteOutliersVibration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeleteOutliersVibration.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeleteOutliersVibration.Image = global::WinFormsGraphicsDevice.Properties.Resources.DeleteOutlier;
            this.buttonItemDeleteOutliersVibration.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemDeleteOutliersVibration.Name = "buttonItemDeleteOutliersVibration";
            this.buttonItemDeleteOutliersVibration.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemDeleteOutliersVibration, "buttonItemDeleteOutliersVibration");
            this.buttonItemDeleteOutliersVibration.Click += new System.EventHandler(this.buttonItemDeleteOutliersVibration_Click);
            // 
            // buttonItemResetValuesVibration
            // 
            this.buttonItemResetValuesVibration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemResetValuesVibration.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemResetValuesVibration.Image = global::WinFormsGraphicsDevice.Properties.Resources.RenewOutLier;
            this.buttonItemResetValuesVibration.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemResetValuesVibration.Name = "buttonItemResetValuesVibration";
            this.buttonItemResetValuesVibration.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemResetValuesVibration, "buttonItemResetValuesVibration");
            this.buttonItemResetValuesVibration.Click += new System.EventHandler(this.buttonItemResetValuesVibration_Click);
            // 
            // ribbonBar22
            // 
            this.ribbonBar22.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar22.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar22.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar22, "ribbonBar22");
            this.ribbonBar22.DragDropSupport = true;
            this.ribbonBar22.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer100});
            this.ribbonBar22.ItemSpacing = 10;
            this.ribbonBar22.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar22.Name = "ribbonBar22";
            this.ribbonBar22.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar22.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar22.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer100
            // 
            // 
            // 
            // 
            this.itemContainer100.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer100.FixedSize = new System.Drawing.Size(200, 0);
            this.itemContainer100.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer100.ItemSpacing = 10;
            this.itemContainer100.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer100.Name = "itemContainer100";
            this.itemContainer100.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.switchButtonRegression,
            this.switchButtonScaledDistance});
            // 
            // 
            // 
            this.itemContainer100.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer100.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // switchButtonRegression
            // 
            this.switchButtonRegression.ButtonWidth = 100;
            this.switchButtonRegression.Name = "switchButtonRegression";
            resources.ApplyResources(this.switchButtonRegression, "switchButtonRegression");
            this.switchButtonRegression.SwitchWidth = 15;
            this.switchButtonRegression.Value = true;
            this.switchButtonRegression.ValueChanged += new System.EventHandler(this.switchButtonRegression_ValueChanged);
            // 
            // switchButtonScaledDistance
            // 
            this.switchButtonScaledDistance.ButtonWidth = 100;
            this.switchButtonScaledDistance.Name = "switchButtonScaledDistance";
            resources.ApplyResources(this.switchButtonScaledDistance, "switchButtonScaledDistance");
            this.switchButtonScaledDistance.SwitchWidth = 15;
            this.switchButtonScaledDistance.Value = true;
            this.switchButtonScaledDistance.ValueChanged += new System.EventHandler(this.switchButtonScaledDistance_ValueChanged);
            // 
            // ribbonBar23
            // 
            this.ribbonBar23.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar23.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar23.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar23, "ribbonBar23");
            this.ribbonBar23.DragDropSupport = true;
            this.ribbonBar23.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer77});
            this.ribbonBar23.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar23.Name = "ribbonBar23";
            this.ribbonBar23.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar23.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar23.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer77
            // 
            // 
            // 
            // 
            this.itemContainer77.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer77.Name = "itemContainer77";
            this.itemContainer77.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemImportVibration});
            // 
            // 
            // 
            this.itemContainer77.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemImportVibration
            // 
            this.buttonItemImportVibration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemImportVibration.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportVibration.Image = global::WinFormsGraphicsDevice.Properties.Resources.vibrationImport;
            this.buttonItemImportVibration.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemImportVibration.Name = "buttonItemImportVibration";
            this.buttonItemImportVibration.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemImportVibration, "buttonItemImportVibration");
            this.buttonItemImportVibration.Click += new System.EventHandler(this.buttonItemImportVibration_Click);
            // 
            // ribbonPanel11
            // 
            this.ribbonPanel11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.ribbonPanel11.Controls.Add(this.ribbonBar36);
            resources.ApplyResources(this.ribbonPanel11, "ribbonPanel11");
            this.ribbonPanel11.Name = "ribbonPanel11";
            // 
            // 
            // 
            this.ribbonPanel11.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel11.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel11.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar36
            // 
            this.ribbonBar36.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar36.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar36.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar36, "ribbonBar36");
            this.ribbonBar36.DragDropSupport = true;
            this.ribbonBar36.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer122});
            this.ribbonBar36.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar36.Name = "ribbonBar36";
            this.ribbonBar36.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar36.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar36.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer122
            // 
            // 
            // 
            // 
            this.itemContainer122.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer122.Name = "itemContainer122";
            this.itemContainer122.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMelbemexMergeProjects,
            this.buttonItemSyncProjects,
            this.buttonItemMelbemexMeasurementList,
            this.buttonItemMelbemexProjectUsers});
            // 
            // 
            // 
            this.itemContainer122.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemMelbemexMergeProjects
            // 
            this.buttonItemMelbemexMergeProjects.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMelbemexMergeProjects.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMelbemexMergeProjects.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemMelbemexMergeProjects.Name = "buttonItemMelbemexMergeProjects";
            this.buttonItemMelbemexMergeProjects.SubItemsExpandWidth = 14;
            this.buttonItemMelbemexMergeProjects.Symbol = "57523";
            this.buttonItemMelbemexMergeProjects.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemMelbemexMergeProjects.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemMelbemexMergeProjects, "buttonItemMelbemexMergeProjects");
            this.buttonItemMelbemexMergeProjects.Click += new System.EventHandler(this.buttonItemMelbemexMergeProjects_Click);
            // 
            // buttonItemSyncProjects
            // 
            this.buttonItemSyncProjects.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSyncProjects.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSyncProjects.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemSyncProjects.Name = "buttonItemSyncProjects";
            this.buttonItemSyncProjects.SubItemsExpandWidth = 14;
            this.buttonItemSyncProjects.Symbol = "\uF0C1";
            this.buttonItemSyncProjects.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemSyncProjects, "buttonItemSyncProjects");
            this.buttonItemSyncProjects.Click += new System.EventHandler(this.buttonItemSyncProjects_Click);
            // 
            // buttonItemMelbemexMeasurementList
            // 
            this.buttonItemMelbemexMeasurementList.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMelbemexMeasurementList.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMelbemexMeasurementList.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemMelbemexMeasurementList.Name = "buttonItemMelbemexMeasurementList";
            this.buttonItemMelbemexMeasurementList.SubItemsExpandWidth = 14;
            this.buttonItemMelbemexMeasurementList.Symbol = "\uF0CA";
            this.buttonItemMelbemexMeasurementList.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemMelbemexMeasurementList, "buttonItemMelbemexMeasurementList");
            this.buttonItemMelbemexMeasurementList.Click += new System.EventHandler(this.buttonItemMelbemexMeasurementList_Click);
            // 
            // buttonItemMelbemexProjectUsers
            // 
            this.buttonItemMelbemexProjectUsers.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMelbemexProjectUsers.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMelbemexProjectUsers.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemMelbemexProjectUsers.Name = "buttonItemMelbemexProjectUsers";
            this.buttonItemMelbemexProjectUsers.SubItemsExpandWidth = 14;
            this.buttonItemMelbemexProjectUsers.Symbol = "\uF003";
            this.buttonItemMelbemexProjectUsers.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemMelbemexProjectUsers, "buttonItemMelbemexProjectUsers");
            this.buttonItemMelbemexProjectUsers.Click += new System.EventHandler(this.buttonItemMelbemexProjectUsers_Click);
            // 
            // ribbonPanel12
            // 
            this.ribbonPanel12.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.ribbonPanel12.Controls.Add(this.ribbonBar37);
            resources.ApplyResources(this.ribbonPanel12, "ribbonPanel12");
            this.ribbonPanel12.Name = "ribbonPanel12";
            // 
            // 
            // 
            this.ribbonPanel12.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel12.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel12.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar37
            // 
            this.ribbonBar37.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar37.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar37.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar37, "ribbonBar37");
            this.ribbonBar37.DragDropSupport = true;
            this.ribbonBar37.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemJalberenEnable,
            this.labelItem40,
            this.buttonItemJalberenCheckBlast,
            this.labelItem68,
            this.buttonItemJalberenInsertUpdate,
            this.buttonItemForawareGetInfoFromCloud,
            this.labelItem71,
            this.labelItemJalberenId,
            this.labelItem73});
            this.ribbonBar37.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar37.Name = "ribbonBar37";
            this.ribbonBar37.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar37.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar37.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemJalberenEnable
            // 
            this.buttonItemJalberenEnable.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemJalberenEnable.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemJalberenEnable.Image = global::WinFormsGraphicsDevice.Properties.Resources.enabeJalberen;
            this.buttonItemJalberenEnable.ImageFixedSize = new System.Drawing.Size(60, 48);
            this.buttonItemJalberenEnable.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemJalberenEnable.Name = "buttonItemJalberenEnable";
            this.buttonItemJalberenEnable.SubItemsExpandWidth = 14;
            this.buttonItemJalberenEnable.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemJalberenEnable.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemJalberenEnable, "buttonItemJalberenEnable");
            this.buttonItemJalberenEnable.CheckedChanged += new System.EventHandler(this.buttonItemJalberenEnable_CheckedChanged);
            this.buttonItemJalberenEnable.Click += new System.EventHandler(this.buttonItemJalberenEnable_Click);
            // 
            // labelItem40
            // 
            this.labelItem40.Name = "labelItem40";
            resources.ApplyResources(this.labelItem40, "labelItem40");
            // 
            // buttonItemJalberenCheckBlast
            // 
            this.buttonItemJalberenCheckBlast.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemJalberenCheckBlast.Enabled = false;
            this.buttonItemJalberenCheckBlast.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemJalberenCheckBlast.Image = global::WinFormsGraphicsDevice.Properties.Resources.checkBlastJalberen;
            this.buttonItemJalberenCheckBlast.ImageFixedSize = new System.Drawing.Size(60, 48);
            this.buttonItemJalberenCheckBlast.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemJalberenCheckBlast.Name = "buttonItemJalberenCheckBlast";
            this.buttonItemJalberenCheckBlast.SubItemsExpandWidth = 14;
            this.buttonItemJalberenCheckBlast.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemJalberenCheckBlast.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemJalberenCheckBlast, "buttonItemJalberenCheckBlast");
            this.buttonItemJalberenCheckBlast.Click += new System.EventHandler(this.buttonItemJalberenCheckBlast_Click);
            // 
            // labelItem68
            // 
            this.labelItem68.Name = "labelItem68";
            resources.ApplyResources(this.labelItem68, "labelItem68");
            // 
            // buttonItemJalberenInsertUpdate
            // 
            this.buttonItemJalberenInsertUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemJalberenInsertUpdate.Enabled = false;
            this.buttonItemJalberenInsertUpdate.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemJalberenInsertUpdate.Image = global::WinFormsGraphicsDevice.Properties.Resources.insertBlastJalberen;
            this.buttonItemJalberenInsertUpdate.ImageFixedSize = new System.Drawing.Size(60, 48);
            this.buttonItemJalberenInsertUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemJalberenInsertUpdate.Name = "buttonItemJalberenInsertUpdate";
            this.buttonItemJalberenInsertUpdate.SubItemsExpandWidth = 14;
            this.buttonItemJalberenInsertUpdate.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemJalberenInsertUpdate.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemJalberenInsertUpdate, "buttonItemJalberenInsertUpdate");
            this.buttonItemJalberenInsertUpdate.Click += new System.EventHandler(this.buttonItemJalberenInsertUpdate_Click);
            this.buttonItemJalberenInsertUpdate.EnabledChanged += new System.EventHandler(this.buttonItemJalberenInsertUpdate_EnabledChanged);
            // 
            // buttonItemForawareGetInfoFromCloud
            // 
            this.buttonItemForawareGetInfoFromCloud.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemForawareGetInfoFromCloud.Enabled = false;
            this.buttonItemForawareGetInfoFromCloud.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemForawareGetInfoFromCloud.Image = global::WinFormsGraphicsDevice.Properties.Resources.CloudDetails;
            this.buttonItemForawareGetInfoFromCloud.ImageFixedSize = new System.Drawing.Size(60, 48);
            this.buttonItemForawareGetInfoFromCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemForawareGetInfoFromCloud.Name = "buttonItemForawareGetInfoFromCloud";
            this.buttonItemForawareGetInfoFromCloud.SubItemsExpandWidth = 14;
            this.buttonItemForawareGetInfoFromCloud.SymbolColor = System.Drawing.Color.Silver;
            this.buttonItemForawareGetInfoFromCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonItemForawareGetInfoFromCloud.SymbolSize = 20F;
            resources.ApplyResources(this.buttonItemForawareGetInfoFromCloud, "buttonItemForawareGetInfoFromCloud");
            this.buttonItemForawareGetInfoFromCloud.Click += new System.EventHandler(this.buttonItemForawareGetInfoFromCloud_Click);
            // 
            // labelItem71
            // 
            this.labelItem71.Name = "labelItem71";
            resources.ApplyResources(this.labelItem71, "labelItem71");
            // 
            // labelItemJalberenId
            // 
            this.labelItemJalberenId.Name = "labelItemJalberenId";
            resources.ApplyResources(this.labelItemJalberenId, "labelItemJalberenId");
            // 
            // labelItem73
            // 
            this.labelItem73.Name = "labelItem73";
            resources.ApplyResources(this.labelItem73, "labelItem73");
            // 
            // ribbonPanel9
            // 
            this.ribbonPanel9.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.ribbonPanel9.Controls.Add(this.ribbonBar26);
            this.ribbonPanel9.Controls.Add(this.ribbonBar18);
            this.ribbonPanel9.Controls.Add(this.ribbonBar24);
            resources.ApplyResources(this.ribbonPanel9, "ribbonPanel9");
            this.ribbonPanel9.Name = "ribbonPanel9";
            // 
            // 
            // 
            this.ribbonPanel9.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel9.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel9.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar26
            // 
            this.ribbonBar26.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar26.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar26.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar26, "ribbonBar26");
            this.ribbonBar26.DragDropSupport = true;
            this.ribbonBar26.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer74,
            this.buttonItemCorrectionStructure});
            this.ribbonBar26.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar26.Name = "ribbonBar26";
            this.ribbonBar26.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar26.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar26.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer74
            // 
            // 
            // 
            // 
            this.itemContainer74.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer74.ItemSpacing = 3;
            this.itemContainer74.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer74.Name = "itemContainer74";
            this.itemContainer74.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.switchButtonUseCorrection,
            this.itemContainer75,
            this.itemContainer101});
            // 
            // 
            // 
            this.itemContainer74.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // switchButtonUseCorrection
            // 
            this.switchButtonUseCorrection.Name = "switchButtonUseCorrection";
            resources.ApplyResources(this.switchButtonUseCorrection, "switchButtonUseCorrection");
            this.switchButtonUseCorrection.ValueChanged += new System.EventHandler(this.switchButtonUseCorrection_ValueChanged);
            // 
            // itemContainer75
            // 
            // 
            // 
            // 
            this.itemContainer75.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer75.Name = "itemContainer75";
            this.itemContainer75.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem54,
            this.textBoxCorrectionX,
            this.itemContainer76});
            // 
            // 
            // 
            this.itemContainer75.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem54
            // 
            this.labelItem54.ForeColor = System.Drawing.Color.Gray;
            this.labelItem54.Name = "labelItem54";
            resources.ApplyResources(this.labelItem54, "labelItem54");
            this.labelItem54.Width = 20;
            // 
            // textBoxCorrectionX
            // 
            this.textBoxCorrectionX.Name = "textBoxCorrectionX";
            resources.ApplyResources(this.textBoxCorrectionX, "textBoxCorrectionX");
            this.textBoxCorrectionX.TextBoxWidth = 110;

            this.textBoxCorrectionX.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxCorrectionX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCorrectionX_KeyDown);
            this.textBoxCorrectionX.LostFocus += new System.EventHandler(this.textBoxCorrectionX_LostFocus);
            this.textBoxCorrectionX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxCorrectionX_MouseDown);
            // 
            // itemContainer76
            // 
            // 
            // 
            // 
            this.itemContainer76.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer76.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer76.Name = "itemContainer76";
            this.itemContainer76.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCorrectionXPlus,
            this.buttonItemCorrectionXMinus});
            // 
            // 
            // 
            this.itemContainer76.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemCorrectionXPlus
            // 
            this.buttonItemCorrectionXPlus.AutoCollapseOnClick = false;
            this.buttonItemCorrectionXPlus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCorrectionXPlus.ClickAutoRepeat = true;
            this.buttonItemCorrectionXPlus.ClickRepeatInterval = 1000;
            this.buttonItemCorrectionXPlus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItemCorrectionXPlus.Name = "buttonItemCorrectionXPlus";
            this.buttonItemCorrectionXPlus.Click += new System.EventHandler(this.buttonItemCorrectionXPlus_Click);
            // 
            // buttonItemCorrectionXMinus
            // 
            this.buttonItemCorrectionXMinus.AutoCollapseOnClick = false;
            this.buttonItemCorrectionXMinus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCorrectionXMinus.ClickAutoRepeat = true;
            this.buttonItemCorrectionXMinus.ClickRepeatInterval = 1000;
            this.buttonItemCorrectionXMinus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItemCorrectionXMinus.Name = "buttonItemCorrectionXMinus";
            this.buttonItemCorrectionXMinus.Click += new System.EventHandler(this.buttonItemCorrectionXMinus_Click);
            // 
            // itemContainer101
            // 
            // 
            // 
            // 
            this.itemContainer101.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer101.Name = "itemContainer101";
            this.itemContainer101.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem55,
            this.textBoxItemCorrectionY,
            this.itemContainer102});
            // 
            // 
            // 
            this.itemContainer101.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem55
            // 
            this.labelItem55.ForeColor = System.Drawing.Color.Gray;
            this.labelItem55.Name = "labelItem55";
            resources.ApplyResources(this.labelItem55, "labelItem55");
            this.labelItem55.Width = 20;
            // 
            // textBoxItemCorrectionY
            // 
            this.textBoxItemCorrectionY.Name = "textBoxItemCorrectionY";
            resources.ApplyResources(this.textBoxItemCorrectionY, "textBoxItemCorrectionY");
            this.textBoxItemCorrectionY.TextBoxWidth = 110;

            this.textBoxItemCorrectionY.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemCorrectionY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemCorrectionY_KeyDown);
            this.textBoxItemCorrectionY.LostFocus += new System.EventHandler(this.textBoxItemCorrectionY_LostFocus);
            this.textBoxItemCorrectionY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemCorrectionY_MouseDown);
            // 
            // itemContainer102
            // 
            // 
            // 
            // 
            this.itemContainer102.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer102.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer102.Name = "itemContainer102";
            this.itemContainer102.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCorrectionYMinus,
            this.buttonItemCorrectionYPlus});
            // 
            // 
            // 
            this.itemContainer102.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemCorrectionYMinus
            // 
            this.buttonItemCorrectionYMinus.AutoCollapseOnClick = false;
            this.buttonItemCorrectionYMinus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCorrectionYMinus.ClickAutoRepeat = true;
            this.buttonItemCorrectionYMinus.ClickRepeatInterval = 1000;
            this.buttonItemCorrectionYMinus.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItemCorrectionYMinus.Name = "buttonItemCorrectionYMinus";
            this.buttonItemCorrectionYMinus.Click += new System.EventHandler(this.buttonItemCorrectionYMinus_Click);
            // 
            // buttonItemCorrectionYPlus
            // 
            this.buttonItemCorrectionYPlus.AutoCollapseOnClick = false;
            this.buttonItemCorrectionYPlus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCorrectionYPlus.ClickAutoRepeat = true;
            this.buttonItemCorrectionYPlus.ClickRepeatInterval = 1000;
            this.buttonItemCorrectionYPlus.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItemCorrectionYPlus.Name = "buttonItemCorrectionYPlus";
            this.buttonItemCorrectionYPlus.Click += new System.EventHandler(this.buttonItemCorrectionYPlus_Click);
            // 
            // buttonItemCorrectionStructure
            // 
            this.buttonItemCorrectionStructure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCorrectionStructure.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCorrectionStructure.Image = global::WinFormsGraphicsDevice.Properties.Resources.structure;
            this.buttonItemCorrectionStructure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemCorrectionStructure.Name = "buttonItemCorrectionStructure";
            this.buttonItemCorrectionStructure.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportStructure});
            this.buttonItemCorrectionStructure.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemCorrectionStructure, "buttonItemCorrectionStructure");
            this.buttonItemCorrectionStructure.Click += new System.EventHandler(this.buttonItemCorrectionStructure_Click);
            // 
            // buttonItemExportStructure
            // 
            this.buttonItemExportStructure.Name = "buttonItemExportStructure";
            resources.ApplyResources(this.buttonItemExportStructure, "buttonItemExportStructure");
            this.buttonItemExportStructure.Click += new System.EventHandler(this.buttonItemExportStructure_Click);
            // 
            // ribbonBar18
            // 
            this.ribbonBar18.AutoOverflowEnabled = false;
            // 
            // 
            // 
            this.ribbonBar18.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar18.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar18, "ribbonBar18");
            this.ribbonBar18.DragDropSupport = true;
            this.ribbonBar18.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddStructure,
            this.itemContainer92,
            this.buttonItemShowSafetyZone,
            this.buttonItemImportMapCALVOBEX,
            this.buttonItemApiGoogle,
            this.buttonItemPPVScandinavia,
            this.labelItem66,
            this.itemContainerQvalue,
            this.buttonItemReportPicture});
            this.ribbonBar18.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar18.Name = "ribbonBar18";
            this.ribbonBar18.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar18.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar18.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemAddStructure
            // 
            this.buttonItemAddStructure.AutoCheckOnClick = true;
            this.buttonItemAddStructure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAddStructure.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddStructure.Image = global::WinFormsGraphicsDevice.Properties.Resources.structure;
            this.buttonItemAddStructure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemAddStructure.Name = "buttonItemAddStructure";
            this.buttonItemAddStructure.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemAddStructure, "buttonItemAddStructure");
            this.buttonItemAddStructure.CheckedChanged += new System.EventHandler(this.buttonItemAddStructure_CheckedChanged);
            // 
            // itemContainer92
            // 
            // 
            // 
            // 
            this.itemContainer92.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer92.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer92.Name = "itemContainer92";
            this.itemContainer92.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer93,
            this.buttonItemEditChargeLimits});
            // 
            // 
            // 
            this.itemContainer92.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer93
            // 
            // 
            // 
            // 
            this.itemContainer93.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer93.Name = "itemContainer93";
            this.itemContainer93.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer94,
            this.itemContainer95,
            this.itemContainer123});
            // 
            // 
            // 
            this.itemContainer93.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer94
            // 
            // 
            // 
            // 
            this.itemContainer94.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer94.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer94.Name = "itemContainer94";
            this.itemContainer94.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemChargeLimits,
            this.checkBoxItemPPVPrediction});
            // 
            // 
            // 
            this.itemContainer94.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxItemChargeLimits
            // 
            this.checkBoxItemChargeLimits.Name = "checkBoxItemChargeLimits";
            resources.ApplyResources(this.checkBoxItemChargeLimits, "checkBoxItemChargeLimits");
            this.checkBoxItemChargeLimits.TextColor = System.Drawing.Color.Gray;
            this.checkBoxItemChargeLimits.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemChargeLimits_CheckedChanged);
            // 
            // checkBoxItemPPVPrediction
            // 
            this.checkBoxItemPPVPrediction.Checked = true;
            this.checkBoxItemPPVPrediction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItemPPVPrediction.Name = "checkBoxItemPPVPrediction";
            resources.ApplyResources(this.checkBoxItemPPVPrediction, "checkBoxItemPPVPrediction");
            this.checkBoxItemPPVPrediction.TextColor = System.Drawing.Color.Gray;
            this.checkBoxItemPPVPrediction.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemPPVPrediction_CheckedChanged);
            // 
            // itemContainer95
            // 
            // 
            // 
            // 
            this.itemContainer95.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer95.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer95.Name = "itemContainer95";
            this.itemContainer95.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemSafetyBlastZone,
            this.checkBoxItemStructures});
            // 
            // 
            // 
            this.itemContainer95.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxItemSafetyBlastZone
            // 
            this.checkBoxItemSafetyBlastZone.Name = "checkBoxItemSafetyBlastZone";
            resources.ApplyResources(this.checkBoxItemSafetyBlastZone, "checkBoxItemSafetyBlastZone");
            this.checkBoxItemSafetyBlastZone.TextColor = System.Drawing.Color.Gray;
            this.checkBoxItemSafetyBlastZone.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemSafetyBlastZone_CheckedChanged);
            // 
            // checkBoxItemStructures
            // 
            this.checkBoxItemStructures.Checked = true;
            this.checkBoxItemStructures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItemStructures.Name = "checkBoxItemStructures";
            resources.ApplyResources(this.checkBoxItemStructures, "checkBoxItemStructures");
            this.checkBoxItemStructures.TextColor = System.Drawing.Color.Gray;
            this.checkBoxItemStructures.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemStructures_CheckedChanged);
            // 
            // itemContainer123
            // 
            // 
            // 
            // 
            this.itemContainer123.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer123.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer123.Name = "itemContainer123";
            this.itemContainer123.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxShowDistanceBlastStructure});
            // 
            // 
            // 
            this.itemContainer123.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxShowDistanceBlastStructure
            // 
            this.checkBoxShowDistanceBlastStructure.Checked = true;
            this.checkBoxShowDistanceBlastStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDistanceBlastStructure.Name = "checkBoxShowDistanceBlastStructure";
            resources.ApplyResources(this.checkBoxShowDistanceBlastStructure, "checkBoxShowDistanceBlastStructure");
            this.checkBoxShowDistanceBlastStructure.TextColor = System.Drawing.Color.Gray;
            this.checkBoxShowDistanceBlastStructure.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxShowDistanceBlastStructure_CheckedChanged);
            // 
            // buttonItemEditChargeLimits
            // 
            this.buttonItemEditChargeLimits.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditChargeLimits.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditChargeLimits.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit;
            this.buttonItemEditChargeLimits.Name = "buttonItemEditChargeLimits";
            resources.ApplyResources(this.buttonItemEditChargeLimits, "buttonItemEditChargeLimits");
            this.buttonItemEditChargeLimits.Click += new System.EventHandler(this.buttonItemEditChargeLimits_Click);
            // 
            // buttonItemShowSafetyZone
            // 
            this.buttonItemShowSafetyZone.AutoCheckOnClick = true;
            this.buttonItemShowSafetyZone.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemShowSafetyZone.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemShowSafetyZone.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemShowSafetyZone.Name = "buttonItemShowSafetyZone";
            this.buttonItemShowSafetyZone.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportSafetyZoneDavey});
            this.buttonItemShowSafetyZone.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(this.buttonItemShowSafetyZone, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemShowSafetyZone.SuperTooltip"), resources.GetString("buttonItemShowSafetyZone.SuperTooltip1"), resources.GetString("buttonItemShowSafetyZone.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("buttonItemShowSafetyZone.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("buttonItemShowSafetyZone.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemShowSafetyZone.SuperTooltip5")))));
            this.buttonItemShowSafetyZone.Symbol = "59624";
            this.buttonItemShowSafetyZone.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemShowSafetyZone.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemShowSafetyZone, "buttonItemShowSafetyZone");
            this.buttonItemShowSafetyZone.CheckedChanged += new System.EventHandler(this.buttonItemShowSafetyZone_CheckedChanged);
            // 
            // buttonItemExportSafetyZoneDavey
            // 
            this.buttonItemExportSafetyZoneDavey.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportSafetyZoneDavey.Name = "buttonItemExportSafetyZoneDavey";
            resources.ApplyResources(this.buttonItemExportSafetyZoneDavey, "buttonItemExportSafetyZoneDavey");
            this.buttonItemExportSafetyZoneDavey.Click += new System.EventHandler(this.buttonItemExportSafetyZoneDavey_Click);
            // 
            // buttonItemImportMapCALVOBEX
            // 
            this.buttonItemImportMapCALVOBEX.Name = "buttonItemImportMapCALVOBEX";
            // 
            // buttonItemApiGoogle
            // 
            this.buttonItemApiGoogle.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemApiGoogle.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemApiGoogle.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemApiGoogle.Name = "buttonItemApiGoogle";
            this.buttonItemApiGoogle.SubItemsExpandWidth = 14;
            this.buttonItemApiGoogle.Symbol = "\uF0D4";
            this.buttonItemApiGoogle.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(144)))), ((int)(((byte)(98)))));
            this.buttonItemApiGoogle.SymbolSize = 27F;
            resources.ApplyResources(this.buttonItemApiGoogle, "buttonItemApiGoogle");
            this.buttonItemApiGoogle.Visible = false;
            this.buttonItemApiGoogle.Click += new System.EventHandler(this.buttonItemApiGoogle_Click);
            // 
            // buttonItemPPVScandinavia
            // 
            this.buttonItemPPVScandinavia.AutoCheckOnClick = true;
            this.buttonItemPPVScandinavia.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPPVScandinavia.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemPPVScandinavia.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemPPVScandinavia.Name = "buttonItemPPVScandinavia";
            this.buttonItemPPVScandinavia.SubItemsExpandWidth = 14;
            this.buttonItemPPVScandinavia.Symbol = "58277";
            this.buttonItemPPVScandinavia.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(144)))), ((int)(((byte)(98)))));
            this.buttonItemPPVScandinavia.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonItemPPVScandinavia.SymbolSize = 27F;
            resources.ApplyResources(this.buttonItemPPVScandinavia, "buttonItemPPVScandinavia");
            this.buttonItemPPVScandinavia.CheckedChanged += new System.EventHandler(this.buttonItemPPVScandinavia_CheckedChanged);
            // 
            // labelItem66
            // 
            this.labelItem66.Name = "labelItem66";
            resources.ApplyResources(this.labelItem66, "labelItem66");
            // 
            // itemContainerQvalue
            // 
            // 
            // 
            // 
            this.itemContainerQvalue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerQvalue.ItemSpacing = -2;
            this.itemContainerQvalue.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerQvalue.Name = "itemContainerQvalue";
            this.itemContainerQvalue.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem64,
            this.itemContainer116,
            this.labelItemKValue});
            // 
            // 
            // 
            this.itemContainerQvalue.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem64
            // 
            this.labelItem64.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem64.ForeColor = System.Drawing.Color.Gray;
            this.labelItem64.Name = "labelItem64";
            resources.ApplyResources(this.labelItem64, "labelItem64");
            // 
            // itemContainer116
            // 
            // 
            // 
            // 
            this.itemContainer116.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer116.Name = "itemContainer116";
            this.itemContainer116.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemKValue,
            this.itemContainer117});
            // 
            // 
            // 
            this.itemContainer116.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxItemKValue
            // 
            this.textBoxItemKValue.Name = "textBoxItemKValue";
            this.textBoxItemKValue.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemKValueScandinavia});
            resources.ApplyResources(this.textBoxItemKValue, "textBoxItemKValue");

            this.textBoxItemKValue.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemKValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemKValue_KeyDown);
            this.textBoxItemKValue.LostFocus += new System.EventHandler(this.textBoxItemKValue_LostFocus);
            this.textBoxItemKValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemKValue_MouseDown);
            // 
            // textBoxItemKValueScandinavia
            // 
            this.textBoxItemKValueScandinavia.Name = "textBoxItemKValueScandinavia";
            this.textBoxItemKValueScandinavia.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItem2});
            resources.ApplyResources(this.textBoxItemKValueScandinavia, "textBoxItemKValueScandinavia");
            this.textBoxItemKValueScandinavia.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // textBoxItem2
            // 
            this.textBoxItem2.Name = "textBoxItem2";
            resources.ApplyResources(this.textBoxItem2, "textBoxItem2");
            this.textBoxItem2.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer117
            // 
            // 
            // 
            // 
            this.itemContainer117.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer117.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer117.Name = "itemContainer117";
            this.itemContainer117.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem41,
            this.buttonItem42});
            // 
            // 
            // 
            this.itemContainer117.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem41
            // 
            this.buttonItem41.AutoCollapseOnClick = false;
            this.buttonItem41.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem41.ClickAutoRepeat = true;
            this.buttonItem41.ClickRepeatInterval = 1000;
            this.buttonItem41.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem41.Name = "buttonItem41";
            this.buttonItem41.Click += new System.EventHandler(this.buttonItem41_Click);
            // 
            // buttonItem42
            // 
            this.buttonItem42.AutoCollapseOnClick = false;
            this.buttonItem42.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem42.ClickAutoRepeat = true;
            this.buttonItem42.ClickRepeatInterval = 1000;
            this.buttonItem42.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem42.Name = "buttonItem42";
            this.buttonItem42.Click += new System.EventHandler(this.buttonItem42_Click);
            // 
            // labelItemKValue
            // 
            this.labelItemKValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemKValue.Name = "labelItemKValue";
            this.labelItemKValue.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem65});
            resources.ApplyResources(this.labelItemKValue, "labelItemKValue");
            // 
            // labelItem65
            // 
            this.labelItem65.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem65.Name = "labelItem65";
            resources.ApplyResources(this.labelItem65, "labelItem65");
            // 
            // buttonItemReportPicture
            // 
            this.buttonItemReportPicture.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemReportPicture.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemReportPicture.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemReportPicture.Name = "buttonItemReportPicture";
            this.buttonItemReportPicture.SubItemsExpandWidth = 14;
            superTooltip1.SetSuperTooltip(this.buttonItemReportPicture, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemReportPicture.SuperTooltip"), resources.GetString("buttonItemReportPicture.SuperTooltip1"), resources.GetString("buttonItemReportPicture.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("buttonItemReportPicture.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("buttonItemReportPicture.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemReportPicture.SuperTooltip5")))));
            this.buttonItemReportPicture.Symbol = "\uF030";
            this.buttonItemReportPicture.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemReportPicture, "buttonItemReportPicture");
            this.buttonItemReportPicture.Click += new System.EventHandler(this.buttonItemReportPicture_Click);
            // 
            // ribbonBar24
            // 
            this.ribbonBar24.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar24.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar24.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar24, "ribbonBar24");
            this.ribbonBar24.DragDropSupport = true;
            this.ribbonBar24.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer78,
            this.itemContainer80,
            this.itemContainer89,
            this.itemContainer90});
            this.ribbonBar24.ItemSpacing = 10;
            this.ribbonBar24.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar24.Name = "ribbonBar24";
            this.ribbonBar24.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // 
            // 
            this.ribbonBar24.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar24.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer78
            // 
            // 
            // 
            // 
            this.itemContainer78.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer78.Name = "itemContainer78";
            this.itemContainer78.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer79});
            // 
            // 
            // 
            this.itemContainer78.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer79
            // 
            // 
            // 
            // 
            this.itemContainer79.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer79.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer79.Name = "itemContainer79";
            this.itemContainer79.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem44,
            this.checkBoxItemNorth,
            this.checkBoxItemSouth});
            // 
            // 
            // 
            this.itemContainer79.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem44
            // 
            this.labelItem44.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem44.ForeColor = System.Drawing.Color.Gray;
            this.labelItem44.Name = "labelItem44";
            resources.ApplyResources(this.labelItem44, "labelItem44");
            // 
            // checkBoxItemNorth
            // 
            this.checkBoxItemNorth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemNorth.Checked = true;
            this.checkBoxItemNorth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItemNorth.Name = "checkBoxItemNorth";
            resources.ApplyResources(this.checkBoxItemNorth, "checkBoxItemNorth");
            this.checkBoxItemNorth.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemNorth_CheckedChanged);
            // 
            // checkBoxItemSouth
            // 
            this.checkBoxItemSouth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItemSouth.Name = "checkBoxItemSouth";
            resources.ApplyResources(this.checkBoxItemSouth, "checkBoxItemSouth");
            // 
            // itemContainer80
            // 
            // 
            // 
            // 
            this.itemContainer80.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer80.ItemSpacing = -2;
            this.itemContainer80.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer80.Name = "itemContainer80";
            this.itemContainer80.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem45,
            this.itemContainer81});
            // 
            // 
            // 
            this.itemContainer80.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem45
            // 
            this.labelItem45.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem45.ForeColor = System.Drawing.Color.Gray;
            this.labelItem45.Name = "labelItem45";
            resources.ApplyResources(this.labelItem45, "labelItem45");
            // 
            // itemContainer81
            // 
            // 
            // 
            // 
            this.itemContainer81.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer81.Name = "itemContainer81";
            this.itemContainer81.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxZone,
            this.itemContainer82});
            // 
            // 
            // 
            this.itemContainer81.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxZone
            // 
            this.textBoxZone.Name = "textBoxZone";
            resources.ApplyResources(this.textBoxZone, "textBoxZone");

            this.textBoxZone.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxZone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxZone_KeyDown);
            this.textBoxZone.LostFocus += new System.EventHandler(this.textBoxZone_LostFocus);
            this.textBoxZone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxZone_MouseDown);
            // 
            // itemContainer82
            // 
            // 
            // 
            // 
            this.itemContainer82.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer82.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer82.Name = "itemContainer82";
            this.itemContainer82.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem67,
            this.buttonItem68});
            // 
            // 
            // 
            this.itemContainer82.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem67
            // 
            this.buttonItem67.AutoCollapseOnClick = false;
            this.buttonItem67.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem67.ClickAutoRepeat = true;
            this.buttonItem67.ClickRepeatInterval = 1000;
            this.buttonItem67.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem67.Name = "buttonItem67";
            this.buttonItem67.Click += new System.EventHandler(this.buttonItem67_Click);
            // 
            // buttonItem68
            // 
            this.buttonItem68.AutoCollapseOnClick = false;
            this.buttonItem68.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem68.ClickAutoRepeat = true;
            this.buttonItem68.ClickRepeatInterval = 1000;
            this.buttonItem68.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem68.Name = "buttonItem68";
            this.buttonItem68.Click += new System.EventHandler(this.buttonItem68_Click);
            // 
            // itemContainer89
            // 
            // 
            // 
            // 
            this.itemContainer89.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer89.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer89.Name = "itemContainer89";
            this.itemContainer89.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer83,
            this.labelItemPPV});
            // 
            // 
            // 
            this.itemContainer89.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer83
            // 
            // 
            // 
            // 
            this.itemContainer83.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer83.ItemSpacing = -2;
            this.itemContainer83.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer83.Name = "itemContainer83";
            this.itemContainer83.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer86,
            this.itemContainer84});
            // 
            // 
            // 
            this.itemContainer83.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer86
            // 
            // 
            // 
            // 
            this.itemContainer86.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer86.ItemSpacing = -2;
            this.itemContainer86.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer86.Name = "itemContainer86";
        }
    }
}
