using DevComponents.DotNetBar;
using PdfSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        private void InitializeComponentPart11()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinFormsGraphicsDevice.Main));
			this.itemContainer125.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
			this.itemContainer125.Name = "itemContainer125";
			this.itemContainer125.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer46.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer46.Name = "itemContainer46";
			this.itemContainer46.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemEditBoretrackHoles,
			this.buttonItemBoretrackDelete,
			this.buttonItemSelectBoretrack,
			this.buttonItemShowAzimuthBoretrack,
			this.itemContainer126,
			this.buttonItemExportRHD,
			this.itemContainer67});
			this.itemContainer46.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buttonItemEditBoretrackHoles
			// 
			this.buttonItemEditBoretrackHoles.AutoCheckOnClick = true;
			this.buttonItemEditBoretrackHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemEditBoretrackHoles.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemEditBoretrackHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.switch_boretrak1;
			this.buttonItemEditBoretrackHoles.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemEditBoretrackHoles.Name = "buttonItemEditBoretrackHoles";
			this.buttonItemEditBoretrackHoles.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemEditBoretrackHoles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditBoretrackHoles.SuperTooltip"), resources.GetString("buttonItemEditBoretrackHoles.SuperTooltip1"), resources.GetString("buttonItemEditBoretrackHoles.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.switch_boretrak1, ((System.Drawing.Image)(resources.GetObject("buttonItemEditBoretrackHoles.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditBoretrackHoles.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemEditBoretrackHoles, "buttonItemEditBoretrackHoles");
			this.buttonItemEditBoretrackHoles.Click += new System.EventHandler(this.buttonItemEditBoretrackHoles_Click);
			// 
			// buttonItemBoretrackDelete
			// 
			this.buttonItemBoretrackDelete.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemBoretrackDelete.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemBoretrackDelete.Image = global::WinFormsGraphicsDevice.Properties.Resources.delete_boretrak_info1;
			this.buttonItemBoretrackDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemBoretrackDelete.Name = "buttonItemBoretrackDelete";
			this.buttonItemBoretrackDelete.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemBoretrackDelete, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemBoretrackDelete.SuperTooltip"), resources.GetString("buttonItemBoretrackDelete.SuperTooltip1"), resources.GetString("buttonItemBoretrackDelete.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_boretrak_info1, ((System.Drawing.Image)(resources.GetObject("buttonItemBoretrackDelete.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemBoretrackDelete.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemBoretrackDelete, "buttonItemBoretrackDelete");
			this.buttonItemBoretrackDelete.Click += new System.EventHandler(this.buttonItemBoretrackDelete_Click);
			// 
			// buttonItemSelectBoretrack
			// 
			this.buttonItemSelectBoretrack.AutoCheckOnClick = true;
			this.buttonItemSelectBoretrack.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemSelectBoretrack.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemSelectBoretrack.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_boretrak1;
			this.buttonItemSelectBoretrack.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemSelectBoretrack.Name = "buttonItemSelectBoretrack";
			this.buttonItemSelectBoretrack.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemSelectBoretrack, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectBoretrack.SuperTooltip"), resources.GetString("buttonItemSelectBoretrack.SuperTooltip1"), resources.GetString("buttonItemSelectBoretrack.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.select_boretrak1, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectBoretrack.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectBoretrack.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemSelectBoretrack, "buttonItemSelectBoretrack");
			this.buttonItemSelectBoretrack.Click += new System.EventHandler(this.buttonItemSelectBoretrack_Click);
			// 
			// buttonItemShowAzimuthBoretrack
			// 
			this.buttonItemShowAzimuthBoretrack.AutoCheckOnClick = true;
			this.buttonItemShowAzimuthBoretrack.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemShowAzimuthBoretrack.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemShowAzimuthBoretrack.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_boretrak1;
			this.buttonItemShowAzimuthBoretrack.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemShowAzimuthBoretrack.Name = "buttonItemShowAzimuthBoretrack";
			this.buttonItemShowAzimuthBoretrack.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemShowAzimuthBoretrack, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemShowAzimuthBoretrack.SuperTooltip"), resources.GetString("buttonItemShowAzimuthBoretrack.SuperTooltip1"), resources.GetString("buttonItemShowAzimuthBoretrack.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.edit_boretrak1, ((System.Drawing.Image)(resources.GetObject("buttonItemShowAzimuthBoretrack.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemShowAzimuthBoretrack.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemShowAzimuthBoretrack, "buttonItemShowAzimuthBoretrack");
			this.buttonItemShowAzimuthBoretrack.Click += new System.EventHandler(this.buttonItemShowAzimuthBoretrack_Click);
			// 
			// itemContainer126
			// 
			this.itemContainer126.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer126.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
			this.itemContainer126.Name = "itemContainer126";
			this.itemContainer126.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buttonItemExportRHD
			// 
			this.buttonItemExportRHD.AutoCheckOnClick = true;
			this.buttonItemExportRHD.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemExportRHD.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemExportRHD.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemExportRHD.Name = "buttonItemExportRHD";
			this.buttonItemExportRHD.SubItemsExpandWidth = 14;
			this.buttonItemExportRHD.Symbol = "\uF062";
			this.buttonItemExportRHD.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(200)))), ((int)(((byte)(125)))));

			resources.ApplyResources(this.buttonItemExportRHD, "buttonItemExportRHD");
			this.buttonItemExportRHD.Click += new System.EventHandler(this.buttonItemExportRHD_Click);
			// 
			// itemContainer67
			// 
			this.itemContainer67.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer67.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
			this.itemContainer67.Name = "itemContainer67";
			this.itemContainer67.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// itemContainer128
			// 
			this.itemContainer128.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer128.Name = "itemContainer128";
			this.itemContainer128.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// ribbonBar3
			// 
			this.ribbonBar3.AutoOverflowEnabled = true;
			this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar3.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.ribbonBar3, "ribbonBar3");
			this.ribbonBar3.DragDropSupport = true;
			this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemImportLaser,
			this.buttonItemCrestOrToeEdition});
			this.ribbonBar3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.ribbonBar3.Name = "ribbonBar3";
			this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buttonItemImportLaser
			// 
			this.buttonItemImportLaser.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemImportLaser.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemImportLaser.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_lase;
			this.buttonItemImportLaser.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemImportLaser.Name = "buttonItemImportLaser";
			this.buttonItemImportLaser.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
			this.buttonItemImportLaser.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemImportLayerFromLaser});
			this.buttonItemImportLaser.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemImportLaser, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportLaser.SuperTooltip"), resources.GetString("buttonItemImportLaser.SuperTooltip1"), resources.GetString("buttonItemImportLaser.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_lase, ((System.Drawing.Image)(resources.GetObject("buttonItemImportLaser.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportLaser.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemImportLaser, "buttonItemImportLaser");
			this.buttonItemImportLaser.Click += new System.EventHandler(this.buttonItemImportLaser_Click);
			// 
			// buttonItemImportLayerFromLaser
			// 
			this.buttonItemImportLayerFromLaser.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_layer;
			this.buttonItemImportLayerFromLaser.Name = "buttonItemImportLayerFromLaser";
			resources.ApplyResources(this.buttonItemImportLayerFromLaser, "buttonItemImportLayerFromLaser");
			this.buttonItemImportLayerFromLaser.Click += new System.EventHandler(this.buttonItemImportLayerFromLaser_Click);
			// 
			// buttonItemCrestOrToeEdition
			// 
			this.buttonItemCrestOrToeEdition.AutoExpandOnClick = true;
			this.buttonItemCrestOrToeEdition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemCrestOrToeEdition.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemCrestOrToeEdition.Image = global::WinFormsGraphicsDevice.Properties.Resources.editar_face;
			this.buttonItemCrestOrToeEdition.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemCrestOrToeEdition.Name = "buttonItemCrestOrToeEdition";
			this.buttonItemCrestOrToeEdition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.itemContainer3,
			this.sliderItemCrestToeSize,
			this.buttonItemImportCrestToe,
			this.buttonItem35,
			this.buttonItemEditCrestAltitud});
			this.buttonItemCrestOrToeEdition.SubItemsExpandWidth = 14;
			this.superTooltip1.SetSuperTooltip(this.buttonItemCrestOrToeEdition, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemCrestOrToeEdition.SuperTooltip"), resources.GetString("buttonItemCrestOrToeEdition.SuperTooltip1"), resources.GetString("buttonItemCrestOrToeEdition.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.editar_face, ((System.Drawing.Image)(resources.GetObject("buttonItemCrestOrToeEdition.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemCrestOrToeEdition.SuperTooltip4")))));
			resources.ApplyResources(this.buttonItemCrestOrToeEdition, "buttonItemCrestOrToeEdition");
			this.buttonItemCrestOrToeEdition.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.buttonItemCrestOrToeEdition_PopupOpen);
			// 
			// itemContainer3
			// 
			this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
			this.itemContainer3.Name = "itemContainer3";
			this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.itemContainer4,
			this.itemContainer5});
			this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// itemContainer4
			// 
			this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer4.Name = "itemContainer4";
			this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemEditCrest,
			this.buttonItemClearCrest});
			this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buttonItemEditCrest
			// 
			this.buttonItemEditCrest.AutoCheckOnClick = true;
			this.buttonItemEditCrest.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_crest;
			this.buttonItemEditCrest.ImageFixedSize = new System.Drawing.Size(30, 32);
			this.buttonItemEditCrest.Name = "buttonItemEditCrest";
			this.buttonItemEditCrest.Click += new System.EventHandler(this.buttonItemEditCrest_Click);
			// 
			// buttonItemClearCrest
			// 
			this.buttonItemClearCrest.AutoCollapseOnClick = false;
			this.buttonItemClearCrest.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemClearCrest.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemClearCrest.ImagePaddingVertical = 0;
			this.buttonItemClearCrest.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
			this.buttonItemClearCrest.Name = "buttonItemClearCrest";
			this.buttonItemClearCrest.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
			this.buttonItemClearCrest.Symbol = "59506";
			this.buttonItemClearCrest.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(87)))), ((int)(((byte)(0)))));
			this.buttonItemClearCrest.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
			resources.ApplyResources(this.buttonItemClearCrest, "buttonItemClearCrest");
			this.buttonItemClearCrest.Click += new System.EventHandler(this.buttonItemClearCrest_Click);
			// 
			// itemContainer5
			// 
			this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer5.Name = "itemContainer5";
			this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemEditToeTerrain,
			this.buttonItemClearToe});
			this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buttonItemEditToeTerrain
			// 
			this.buttonItemEditToeTerrain.AutoCheckOnClick = true;
			this.buttonItemEditToeTerrain.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_toe;
			this.buttonItemEditToeTerrain.ImageFixedSize = new System.Drawing.Size(30, 32);
			this.buttonItemEditToeTerrain.Name = "buttonItemEditToeTerrain";
			this.buttonItemEditToeTerrain.Click += new System.EventHandler(this.buttonItemEditToeTerrain_Click);
			// 
			// buttonItemClearToe
			// 
			this.buttonItemClearToe.AutoCollapseOnClick = false;
			this.buttonItemClearToe.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemClearToe.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemClearToe.ImagePaddingVertical = 0;
			this.buttonItemClearToe.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
			this.buttonItemClearToe.Name = "buttonItemClearToe";
			this.buttonItemClearToe.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
			this.buttonItemClearToe.Symbol = "59506";
			this.buttonItemClearToe.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(87)))), ((int)(((byte)(0)))));
			this.buttonItemClearToe.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
			resources.ApplyResources(this.buttonItemClearToe, "buttonItemClearToe");
			this.buttonItemClearToe.Click += new System.EventHandler(this.buttonItemClearToe_Click);
			// 
			// sliderItemCrestToeSize
			// 
			this.sliderItemCrestToeSize.AutoCollapseOnClick = false;
			this.sliderItemCrestToeSize.LabelWidth = 30;
			this.sliderItemCrestToeSize.Minimum = 10;
			this.sliderItemCrestToeSize.Name = "sliderItemCrestToeSize";
			resources.ApplyResources(this.sliderItemCrestToeSize, "sliderItemCrestToeSize");
			this.sliderItemCrestToeSize.Value = 10;
			this.sliderItemCrestToeSize.Width = 100;
			this.sliderItemCrestToeSize.ValueChanged += new System.EventHandler(this.sliderItemCrestToeSize_ValueChanged);
			// 
			// buttonItemImportCrestToe
			// 
			this.buttonItemImportCrestToe.Name = "buttonItemImportCrestToe";
			this.buttonItemImportCrestToe.Symbol = "\uF019";
			this.buttonItemImportCrestToe.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
			resources.ApplyResources(this.buttonItemImportCrestToe, "buttonItemImportCrestToe");
			this.buttonItemImportCrestToe.Click += new System.EventHandler(this.buttonItemImportCrestToe_Click);
			// 
			// buttonItem35
			// 
			this.buttonItem35.Name = "buttonItem35";
			this.buttonItem35.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemExportCrestToeDXF});
			this.buttonItem35.Symbol = "\uF14C";
			this.buttonItem35.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
			resources.ApplyResources(this.buttonItem35, "buttonItem35");
			// 
			// buttonItemExportCrestToeDXF
			// 
			this.buttonItemExportCrestToeDXF.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemExportCrestToeDXF.ForeColor = System.Drawing.Color.Gray;
			this.buttonItemExportCrestToeDXF.Image = global::WinFormsGraphicsDevice.Properties.Resources.dxfIcon29x32;
			this.buttonItemExportCrestToeDXF.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonItemExportCrestToeDXF.Name = "buttonItemExportCrestToeDXF";
			this.buttonItemExportCrestToeDXF.SubItemsExpandWidth = 14;
			resources.ApplyResources(this.buttonItemExportCrestToeDXF, "buttonItemExportCrestToeDXF");
			this.buttonItemExportCrestToeDXF.Click += new System.EventHandler(this.buttonItemExportCrestToeDXF_Click);
			// 
			// buttonItemEditCrestAltitud
			// 
			this.buttonItemEditCrestAltitud.Name = "buttonItemEditCrestAltitud";
			this.buttonItemEditCrestAltitud.Symbol = "\uF07D";
			this.buttonItemEditCrestAltitud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
			resources.ApplyResources(this.buttonItemEditCrestAltitud, "buttonItemEditCrestAltitud");
			this.buttonItemEditCrestAltitud.Click += new System.EventHandler(this.buttonItemEditCrestAltitud_Click);
			// 
			// pictureBoxCompanyLogo
			// 
			resources.ApplyResources(this.pictureBoxCompanyLogo, "pictureBoxCompanyLogo");
			this.pictureBoxCompanyLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
			this.pictureBoxCompanyLogo.Name = "pictureBoxCompanyLogo";
			this.pictureBoxCompanyLogo.TabStop = false;
			this.pictureBoxCompanyLogo.Click += new System.EventHandler(this.pictureBoxCompanyLogo_Click);
			// 
			// buttonFile
			// 
			this.buttonFile.AutoExpandOnClick = true;
			this.buttonFile.BackstageTab = this.superTabControl1;
			this.buttonFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonFile.CanCustomize = false;
			this.buttonFile.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonFile.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.buttonFile.ImagePaddingHorizontal = 0;
			this.buttonFile.ImagePaddingVertical = 1;
			this.buttonFile.Name = "buttonFile";
			this.buttonFile.ShowSubItems = false;
			this.buttonFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.menuFileContainer});
			resources.ApplyResources(this.buttonFile, "buttonFile");
			this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
			this.buttonFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonFile_MouseDown);
			// 
			// superTabControl1
			// 
			resources.ApplyResources(this.superTabControl1, "superTabControl1");
			this.superTabControl1.BackColor = System.Drawing.Color.White;
			//
			// 
			// 
			this.superTabControl1.ControlBox.CloseBox.Name = "";
			// 
			// 
			// 
			this.superTabControl1.ControlBox.MenuBox.Name = "";
			this.superTabControl1.ControlBox.Name = "";
			this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.superTabControl1.ControlBox.MenuBox,
			this.superTabControl1.ControlBox.CloseBox});
			this.superTabControl1.ControlBox.Visible = false;
			this.superTabControl1.Controls.Add(this.superTabControlPanel13);
			this.superTabControl1.Controls.Add(this.superTabControlPanelPrintOptions);
			this.superTabControl1.Controls.Add(this.superTabControlPanel2);
			this.superTabControl1.Controls.Add(this.superTabControlPanel1);
			this.superTabControl1.Controls.Add(this.superTabControlPanel4);
			this.superTabControl1.Controls.Add(this.superTabControlPanelConfiguration);
			this.superTabControl1.ForeColor = System.Drawing.Color.Black;
			this.superTabControl1.ItemPadding.Left = 6;
			this.superTabControl1.ItemPadding.Right = 4;
			this.superTabControl1.ItemPadding.Top = 4;
			this.superTabControl1.Name = "superTabControl1";
			this.superTabControl1.ReorderTabsEnabled = false;
			this.superTabControl1.SelectedTabIndex = 0;
			this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.superTabControl1.TabHorizontalSpacing = 16;
			this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.buttonItemNew,
			this.buttonSave,
			this.buttonSaveAs,
			this.buttonItem63,
			this.superTabItem1,
			this.superTabItem2,
			this.superTabItemPrint,
			this.superTabItemOptions,
			this.superTabItem8,
			this.superTabItem4,
			this.buttonItemOptions,
			this.buttonItem66});
			this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
			this.superTabControl1.TabVerticalSpacing = 8;
			this.superTabControl1.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl1_SelectedTabChanged);
			// 
			// superTabControlPanel13
			// 
			this.superTabControlPanel13.Controls.Add(this.checkBox10);
			this.superTabControlPanel13.Controls.Add(this.checkBox9);
			this.superTabControlPanel13.Controls.Add(this.label83);
			this.superTabControlPanel13.Controls.Add(this.switchButton1);
			this.superTabControlPanel13.Controls.Add(this.checkBox8);
			this.superTabControlPanel13.Controls.Add(this.checkBoxTurnOffLabels);
			this.superTabControlPanel13.Controls.Add(this.checkBoxMemoryUsage);
			this.superTabControlPanel13.Controls.Add(this.groupBox9);
			this.superTabControlPanel13.Controls.Add(this.label82);
			this.superTabControlPanel13.Controls.Add(this.switchButtonUseXDDetonators);
			this.superTabControlPanel13.Controls.Add(this.groupBox8);
			this.superTabControlPanel13.Controls.Add(this.switchButtonAggressivePerformance);
			this.superTabControlPanel13.Controls.Add(this.labelAggressivePerformance);
			this.superTabControlPanel13.Controls.Add(this.switchButtonHighPerformance);
			this.superTabControlPanel13.Controls.Add(this.label79);
			this.superTabControlPanel13.Controls.Add(this.groupBoxJalberenIntegration);
			this.superTabControlPanel13.Controls.Add(this.switchButtonForceReliefTool);
			this.superTabControlPanel13.Controls.Add(this.label76);
			this.superTabControlPanel13.Controls.Add(this.groupBox7);
			this.superTabControlPanel13.Controls.Add(this.groupBox6);
			this.superTabControlPanel13.Controls.Add(this.groupBoxMelbemex);
			this.superTabControlPanel13.Controls.Add(this.checkBoxShowCoordinatesInFeet);
			this.superTabControlPanel13.Controls.Add(this.comboBoxSelectLanguage);
			this.superTabControlPanel13.Controls.Add(this.label71);
			this.superTabControlPanel13.Controls.Add(this.groupBox5);
			this.superTabControlPanel13.Controls.Add(this.checkBoxShowStepByStep);
			this.superTabControlPanel13.Controls.Add(this.groupBox4);
			this.superTabControlPanel13.Controls.Add(this.switchButtonLineAspect);
			this.superTabControlPanel13.Controls.Add(this.label65);
			this.superTabControlPanel13.Controls.Add(this.buttonVolumeCalculationHelp);
			this.superTabControlPanel13.Controls.Add(this.groupBox3);
			this.superTabControlPanel13.Controls.Add(this.label62);
			this.superTabControlPanel13.Controls.Add(this.integerInputAutoSave);
			this.superTabControlPanel13.Controls.Add(this.switchButtonAutoSave);
			this.superTabControlPanel13.Controls.Add(this.label61);
			this.superTabControlPanel13.Controls.Add(this.groupBox2);
			this.superTabControlPanel13.Controls.Add(this.switchButtonMetricOrImperial);
			this.superTabControlPanel13.Controls.Add(this.label50);
			this.superTabControlPanel13.Controls.Add(this.label49);
			this.superTabControlPanel13.Controls.Add(this.comboBoxCurrency);
			this.superTabControlPanel13.Controls.Add(this.labelX23);
			resources.ApplyResources(this.superTabControlPanel13, "superTabControlPanel13");
			this.superTabControlPanel13.Name = "superTabControlPanel13";
			this.superTabControlPanel13.TabItem = this.superTabItemOptions;
			// 
			// checkBox10
			// 
			resources.ApplyResources(this.checkBox10, "checkBox10");
			this.checkBox10.Checked = true;
			this.checkBox10.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox10.Name = "checkBox10";
			this.checkBox10.UseVisualStyleBackColor = true;
			this.checkBox10.CheckedChanged += new System.EventHandler(this.checkBox10_CheckedChanged);
			// 
			// checkBox9
			// 
			resources.ApplyResources(this.checkBox9, "checkBox9");
			this.checkBox9.Checked = true;
			this.checkBox9.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox9.Name = "checkBox9";
			this.checkBox9.UseVisualStyleBackColor = true;
			this.checkBox9.CheckedChanged += new System.EventHandler(this.checkBox9_CheckedChanged);
			// 
			// label83
			// 
			resources.ApplyResources(this.label83, "label83");
			this.label83.Name = "label83";
			// 
			// switchButton1
			// 
			this.switchButton1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButton1, "switchButton1");
			this.switchButton1.Name = "switchButton1";
			this.switchButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButton1.ValueChanged += new System.EventHandler(this.switchButton1_ValueChanged);
			// 
			// checkBox8
			// 
			resources.ApplyResources(this.checkBox8, "checkBox8");
			this.checkBox8.Checked = true;
			this.checkBox8.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.UseVisualStyleBackColor = true;
			this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
			// 
			// checkBoxTurnOffLabels
			// 
			resources.ApplyResources(this.checkBoxTurnOffLabels, "checkBoxTurnOffLabels");
			this.checkBoxTurnOffLabels.Name = "checkBoxTurnOffLabels";
			this.checkBoxTurnOffLabels.UseVisualStyleBackColor = true;
			this.checkBoxTurnOffLabels.CheckedChanged += new System.EventHandler(this.checkBoxTurnOffLabels_CheckedChanged);
			// 
			// checkBoxMemoryUsage
			// 
			resources.ApplyResources(this.checkBoxMemoryUsage, "checkBoxMemoryUsage");
			this.checkBoxMemoryUsage.Name = "checkBoxMemoryUsage";
			this.checkBoxMemoryUsage.UseVisualStyleBackColor = true;
			this.checkBoxMemoryUsage.CheckedChanged += new System.EventHandler(this.checkBoxMemoryUsage_CheckedChanged);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.switchButtonMemoryUsage);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// switchButtonMemoryUsage
			// 
			this.switchButtonMemoryUsage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButtonMemoryUsage, "switchButtonMemoryUsage");
			this.switchButtonMemoryUsage.Name = "switchButtonMemoryUsage";
			this.switchButtonMemoryUsage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonMemoryUsage.ValueChanged += new System.EventHandler(this.switchButtonMemoryUsage_ValueChanged);
			// 
			// label82
			// 
			resources.ApplyResources(this.label82, "label82");
			this.label82.Name = "label82";
			// 
			// switchButtonUseXDDetonators
			// 
			this.switchButtonUseXDDetonators.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButtonUseXDDetonators, "switchButtonUseXDDetonators");
			this.switchButtonUseXDDetonators.Name = "switchButtonUseXDDetonators";
			this.switchButtonUseXDDetonators.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonUseXDDetonators.ValueChanged += new System.EventHandler(this.switchButtonUseXDDetonators_ValueChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.labelMultiplePaths);
			this.groupBox8.Controls.Add(this.labelSinglePath);
			this.groupBox8.Controls.Add(this.switchButtonElectronicPath);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// labelMultiplePaths
			// 
			resources.ApplyResources(this.labelMultiplePaths, "labelMultiplePaths");
			this.labelMultiplePaths.Name = "labelMultiplePaths";
			// 
			// labelSinglePath
			// 
			resources.ApplyResources(this.labelSinglePath, "labelSinglePath");
			this.labelSinglePath.Name = "labelSinglePath";
			// 
			// switchButtonElectronicPath
			// 
			this.switchButtonElectronicPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButtonElectronicPath, "switchButtonElectronicPath");
			this.switchButtonElectronicPath.Name = "switchButtonElectronicPath";
			this.switchButtonElectronicPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonElectronicPath.ValueChanged += new System.EventHandler(this.switchButtonElectronicPath_ValueChanged);

			// 
			// switchButtonHighPerformance
			// 
			this.switchButtonHighPerformance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			resources.ApplyResources(this.switchButtonHighPerformance, "switchButtonHighPerformance");
			this.switchButtonHighPerformance.Name = "switchButtonHighPerformance";
			this.switchButtonHighPerformance.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonHighPerformance.ValueChanged += new System.EventHandler(this.switchButtonHighPerformance_ValueChanged);

			// 
			// label79
			// 
			resources.ApplyResources(this.label79, "label79");
			this.label79.Name = "label79";
			// 
			// switchButtonAggressivePerformance
			// 
			this.switchButtonAggressivePerformance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

			this.switchButtonAggressivePerformance.Location = new Point(532, 341);
			this.switchButtonAggressivePerformance.Name = "switchButtonAggressivePerformance";
			this.switchButtonAggressivePerformance.Size = new Size(79, 30);
			this.switchButtonAggressivePerformance.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonAggressivePerformance.TabIndex = 42;
			this.switchButtonAggressivePerformance.ValueChanged += new System.EventHandler(this.switchButtonAggressivePerformance_ValueChanged);
			// 
			// labelAggressivePerformance
			// 
			this.labelAggressivePerformance.AutoSize = true;
			this.labelAggressivePerformance.Location = new Point(405, 352);
			this.labelAggressivePerformance.Name = "labelAggressivePerformance";
			this.labelAggressivePerformance.Size = new Size(126, 13);
			this.labelAggressivePerformance.TabIndex = 41;
			this.labelAggressivePerformance.Text = "Aggressive performance";
			// 
			// groupBoxJalberenIntegration
			// 
			this.groupBoxJalberenIntegration.Controls.Add(this.switchButtonIntegrateJalberen);
			this.groupBoxJalberenIntegration.Controls.Add(this.label78);
			resources.ApplyResources(this.groupBoxJalberenIntegration, "groupBoxJalberenIntegration");
			this.groupBoxJalberenIntegration.Name = "groupBoxJalberenIntegration";
			this.groupBoxJalberenIntegration.TabStop = false;
			// 
			// switchButtonIntegrateJalberen
			// 
			this.switchButtonIntegrateJalberen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButtonIntegrateJalberen, "switchButtonIntegrateJalberen");
			this.switchButtonIntegrateJalberen.Name = "switchButtonIntegrateJalberen";
			this.switchButtonIntegrateJalberen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonIntegrateJalberen.ValueChanged += new System.EventHandler(this.switchButtonIntegrateJalberen_ValueChanged);
			// 
			// label78
			// 
			resources.ApplyResources(this.label78, "label78");
			this.label78.Name = "label78";
			// 
			// switchButtonForceReliefTool
			// 
			this.switchButtonForceReliefTool.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.switchButtonForceReliefTool, "switchButtonForceReliefTool");
			this.switchButtonForceReliefTool.Name = "switchButtonForceReliefTool";
			this.switchButtonForceReliefTool.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.switchButtonForceReliefTool.ValueChanged += new System.EventHandler(this.switchButtonForceReliefTool_ValueChanged);
			// 
			// label76
			// 
			resources.ApplyResources(this.label76, "label76");
			this.label76.Name = "label76";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.doubleInputPPVIsolineMinimum);
			this.groupBox7.Controls.Add(this.label77);
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// doubleInputPPVIsolineMinimum
			// 
			// 
			// 
			// 
			this.doubleInputPPVIsolineMinimum.AllowEmptyState = false;
			this.doubleInputPPVIsolineMinimum.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleInputPPVIsolineMinimum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleInputPPVIsolineMinimum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleInputPPVIsolineMinimum.DisplayFormat = "0.00";
			this.doubleInputPPVIsolineMinimum.Increment = 0.1D;
			this.doubleInputPPVIsolineMinimum.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.doubleInputPPVIsolineMinimum, "doubleInputPPVIsolineMinimum");
			this.doubleInputPPVIsolineMinimum.MaxValue = 10D;
			this.doubleInputPPVIsolineMinimum.MinValue = 0.01D;
			this.doubleInputPPVIsolineMinimum.Name = "doubleInputPPVIsolineMinimum";
			this.doubleInputPPVIsolineMinimum.ShowUpDown = true;
			this.doubleInputPPVIsolineMinimum.Value = 1D;
			this.doubleInputPPVIsolineMinimum.ValueChanged += new System.EventHandler(this.doubleInputPPVIsolineMinimum_ValueChanged);
			// 
			// label77
			// 
			resources.ApplyResources(this.label77, "label77");
			this.label77.Name = "label77";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label75);
			this.groupBox6.Controls.Add(this.integerInputHoleMaxAngle);
			this.groupBox6.Controls.Add(this.label74);
			this.groupBox6.Controls.Add(this.integerInputHoleMinAngle);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// label75
			// 
			resources.ApplyResources(this.label75, "label75");
			this.label75.Name = "label75";
			// 
			// integerInputHoleMaxAngle
			// 
			// 
			// 
			// 
			this.integerInputHoleMaxAngle.AllowEmptyState = false;
			this.integerInputHoleMaxAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputHoleMaxAngle.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputHoleMaxAngle.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.integerInputHoleMaxAngle, "integerInputHoleMaxAngle");
			this.integerInputHoleMaxAngle.MaxValue = 89;
			this.integerInputHoleMaxAngle.MinValue = 0;
			this.integerInputHoleMaxAngle.Name = "integerInputHoleMaxAngle";
			this.integerInputHoleMaxAngle.ShowUpDown = true;
			this.integerInputHoleMaxAngle.ValueChanged += new System.EventHandler(this.integerInput2_ValueChanged);
			// 
			// label74
			// 
			resources.ApplyResources(this.label74, "label74");
			this.label74.Name = "label74";
			// 
			// integerInputHoleMinAngle
			// 
			// 
			// 
			// 
			this.integerInputHoleMinAngle.AllowEmptyState = false;
			this.integerInputHoleMinAngle.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputHoleMinAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputHoleMinAngle.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputHoleMinAngle.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.integerInputHoleMinAngle, "integerInputHoleMinAngle");
			this.integerInputHoleMinAngle.MaxValue = 89;
			this.integerInputHoleMinAngle.MinValue = 0;
			this.integerInputHoleMinAngle.Name = "integerInputHoleMinAngle";
			this.integerInputHoleMinAngle.ShowUpDown = true;
			this.integerInputHoleMinAngle.ValueChanged += new System.EventHandler(this.integerInputHoleMinAngle_ValueChanged);
			// 
			// groupBoxMelbemex
			// 
			this.groupBoxMelbemex.Controls.Add(this.pictureBoxMelbemex);
			this.groupBoxMelbemex.Controls.Add(this.buttonXAssociateMelbemexCredentials);
			resources.ApplyResources(this.groupBoxMelbemex, "groupBoxMelbemex");
			this.groupBoxMelbemex.Name = "groupBoxMelbemex";
			this.groupBoxMelbemex.TabStop = false;
			// 
			// pictureBoxMelbemex
			// 
			this.pictureBoxMelbemex.Image = global::WinFormsGraphicsDevice.Properties.Resources.cancel;
			resources.ApplyResources(this.pictureBoxMelbemex, "pictureBoxMelbemex");
			this.pictureBoxMelbemex.Name = "pictureBoxMelbemex";
			this.pictureBoxMelbemex.TabStop = false;
			// 
			// buttonXAssociateMelbemexCredentials
			// 
			this.buttonXAssociateMelbemexCredentials.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXAssociateMelbemexCredentials.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
			resources.ApplyResources(this.buttonXAssociateMelbemexCredentials, "buttonXAssociateMelbemexCredentials");
			this.buttonXAssociateMelbemexCredentials.Name = "buttonXAssociateMelbemexCredentials";
			this.buttonXAssociateMelbemexCredentials.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.buttonXAssociateMelbemexCredentials.Symbol = "\uF007";
			this.buttonXAssociateMelbemexCredentials.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
			this.buttonXAssociateMelbemexCredentials.SymbolSize = 10F;
			this.buttonXAssociateMelbemexCredentials.Click += new System.EventHandler(this.buttonXAssociateMelbemexCredentials_Click);
			// 
			// checkBoxShowCoordinatesInFeet
			// 
			resources.ApplyResources(this.checkBoxShowCoordinatesInFeet, "checkBoxShowCoordinatesInFeet");
			this.checkBoxShowCoordinatesInFeet.Name = "checkBoxShowCoordinatesInFeet";
			this.checkBoxShowCoordinatesInFeet.UseVisualStyleBackColor = true;
			this.checkBoxShowCoordinatesInFeet.CheckedChanged += new System.EventHandler(this.checkBoxShowCoordinatesInFeet_CheckedChanged);
			// 
			// comboBoxSelectLanguage
			// 
			this.comboBoxSelectLanguage.DisplayMember = "Text";
			this.comboBoxSelectLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxSelectLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSelectLanguage.ForeColor = System.Drawing.Color.Black;
			this.comboBoxSelectLanguage.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSelectLanguage, "comboBoxSelectLanguage");
			this.comboBoxSelectLanguage.Items.AddRange(new object[] {
			this.comboItem52,
			this.comboItemcomboItemSpanishLang,
			this.comboItem63});
			this.comboBoxSelectLanguage.Name = "comboBoxSelectLanguage";
			this.comboBoxSelectLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
			this.comboBoxSelectLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectLanguage_SelectedIndexChanged);
			// 
			// comboItem52
			// 
			resources.ApplyResources(this.comboItem52, "comboItem52");
			// 
			// comboItem53
			// 
			resources.ApplyResources(this.comboItem53, "comboItem53");
			// 
			// comboItem63
			// 
			resources.ApplyResources(this.comboItem63, "comboItem63");
			// 
			// label71
			// 
			resources.ApplyResources(this.label71, "label71");
			this.label71.Name = "label71";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.checkBoxCumulativeShowNominal);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// checkBoxCumulativeShowNominal
			// 
			resources.ApplyResources(this.checkBoxCumulativeShowNominal, "checkBoxCumulativeShowNominal");
			this.checkBoxCumulativeShowNominal.Name = "checkBoxCumulativeShowNominal";
			this.checkBoxCumulativeShowNominal.UseVisualStyleBackColor = true;

			this.checkBoxCumulativeShowNominal.CheckedChanged += new System.EventHandler(this.checkBoxCumulativeShowNominal_CheckedChanged);

			// 
			// checkBoxShowStepByStep
			// 
			resources.ApplyResources(this.checkBoxShowStepByStep, "checkBoxShowStepByStep");
			this.checkBoxShowStepByStep.Name = "checkBoxShowStepByStep";
			this.checkBoxShowStepByStep.UseVisualStyleBackColor = true;
			this.checkBoxShowStepByStep.CheckedChanged += new System.EventHandler(this.checkBoxShowStepByStep_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.checkBox7);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock6);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock3);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock5);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock2);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock4);
			this.groupBox4.Controls.Add(this.checkBoxFlyRock1);
			this.groupBox4.Controls.Add(this.panel8);
			this.groupBox4.Controls.Add(this.label66);
			this.groupBox4.Controls.Add(this.label69);
			this.groupBox4.Controls.Add(this.doubleInputClearenceZoneK);
			this.groupBox4.Controls.Add(this.integerInputClearenceZoneSFEManual);
			this.groupBox4.Controls.Add(this.integerInputClearenceZoneSF);
			this.groupBox4.Controls.Add(this.label70);
			this.groupBox4.Controls.Add(this.label67);
			this.groupBox4.Controls.Add(this.integerInputClearenceZoneSFManual);
			this.groupBox4.Controls.Add(this.integerInputClearenceZoneSFE);
			this.groupBox4.Controls.Add(this.label73);
			this.groupBox4.Controls.Add(this.checkBoxClearenceManualUse);
			this.groupBox4.Controls.Add(this.label72);
			this.groupBox4.Controls.Add(this.label68);
			this.groupBox4.Controls.Add(this.buttonX7);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// checkBox7
			// 
			resources.ApplyResources(this.checkBox7, "checkBox7");
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.UseVisualStyleBackColor = true;
			this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
			// 
			// checkBoxFlyRock6
			// 
			resources.ApplyResources(this.checkBoxFlyRock6, "checkBoxFlyRock6");
			this.checkBoxFlyRock6.Name = "checkBoxFlyRock6";
			this.checkBoxFlyRock6.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock6.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// checkBoxFlyRock3
			// 
			resources.ApplyResources(this.checkBoxFlyRock3, "checkBoxFlyRock3");
			this.checkBoxFlyRock3.Name = "checkBoxFlyRock3";
			this.checkBoxFlyRock3.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock3.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// checkBoxFlyRock5
			// 
			resources.ApplyResources(this.checkBoxFlyRock5, "checkBoxFlyRock5");
			this.checkBoxFlyRock5.Name = "checkBoxFlyRock5";
			this.checkBoxFlyRock5.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock5.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// checkBoxFlyRock2
			// 
			resources.ApplyResources(this.checkBoxFlyRock2, "checkBoxFlyRock2");
			this.checkBoxFlyRock2.Name = "checkBoxFlyRock2";
			this.checkBoxFlyRock2.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock2.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// checkBoxFlyRock4
			// 
			resources.ApplyResources(this.checkBoxFlyRock4, "checkBoxFlyRock4");
			this.checkBoxFlyRock4.Name = "checkBoxFlyRock4";
			this.checkBoxFlyRock4.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock4.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// checkBoxFlyRock1
			// 
			resources.ApplyResources(this.checkBoxFlyRock1, "checkBoxFlyRock1");
			this.checkBoxFlyRock1.Name = "checkBoxFlyRock1";
			this.checkBoxFlyRock1.UseVisualStyleBackColor = true;
			this.checkBoxFlyRock1.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.panel8, "panel8");
			this.panel8.Name = "panel8";
			// 
			// label66
			// 
			resources.ApplyResources(this.label66, "label66");
			this.label66.Name = "label66";
			// 
			// label69
			// 
			resources.ApplyResources(this.label69, "label69");
			this.label69.Name = "label69";
			// 
			// doubleInputClearenceZoneK
			// 
			// 
			// 
			// 
			this.doubleInputClearenceZoneK.AllowEmptyState = false;
			this.doubleInputClearenceZoneK.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleInputClearenceZoneK.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleInputClearenceZoneK.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleInputClearenceZoneK.DisplayFormat = "0.0";
			this.doubleInputClearenceZoneK.Increment = 1D;
			this.doubleInputClearenceZoneK.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.doubleInputClearenceZoneK, "doubleInputClearenceZoneK");
			this.doubleInputClearenceZoneK.MaxValue = 27D;
			this.doubleInputClearenceZoneK.MinValue = 13.5D;
			this.doubleInputClearenceZoneK.Name = "doubleInputClearenceZoneK";
			this.doubleInputClearenceZoneK.ShowUpDown = true;
			this.doubleInputClearenceZoneK.Value = 20.3D;
			this.doubleInputClearenceZoneK.ValueChanged += new System.EventHandler(this.doubleInputClearenceZoneK_ValueChanged);
			// 
			// integerInputClearenceZoneSFEManual
			// 
			// 
			// 
			// 
			this.integerInputClearenceZoneSFEManual.AllowEmptyState = false;
			this.integerInputClearenceZoneSFEManual.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputClearenceZoneSFEManual.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputClearenceZoneSFEManual.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputClearenceZoneSFEManual.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.integerInputClearenceZoneSFEManual, "integerInputClearenceZoneSFEManual");
			this.integerInputClearenceZoneSFEManual.MaxValue = 10000;
			this.integerInputClearenceZoneSFEManual.MinValue = 1;
			this.integerInputClearenceZoneSFEManual.Name = "integerInputClearenceZoneSFEManual";
			this.integerInputClearenceZoneSFEManual.ShowUpDown = true;
			this.integerInputClearenceZoneSFEManual.Value = 300;
			this.integerInputClearenceZoneSFEManual.ValueChanged += new System.EventHandler(this.integerInputClearenceZoneSFEManual_ValueChanged);
			// 
			// integerInputClearenceZoneSF
			// 
			// 
			// 
			// 
			this.integerInputClearenceZoneSF.AllowEmptyState = false;
			this.integerInputClearenceZoneSF.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputClearenceZoneSF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputClearenceZoneSF.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputClearenceZoneSF.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.integerInputClearenceZoneSF, "integerInputClearenceZoneSF");
			this.integerInputClearenceZoneSF.MaxValue = 10;
			this.integerInputClearenceZoneSF.MinValue = 1;
			this.integerInputClearenceZoneSF.Name = "integerInputClearenceZoneSF";
			this.integerInputClearenceZoneSF.ShowUpDown = true;
			this.integerInputClearenceZoneSF.Value = 5;
			this.integerInputClearenceZoneSF.ValueChanged += new System.EventHandler(this.integerInputClearenceZoneSF_ValueChanged);
			// 
			// label70
			// 
			resources.ApplyResources(this.label70, "label70");
			this.label70.Name = "label70";
			// 
			// label67
			// 
			resources.ApplyResources(this.label67, "label67");
			this.label67.Name = "label67";
			// 
			// integerInputClearenceZoneSFManual
			// 
			// 
			// 
			// 
			this.integerInputClearenceZoneSFManual.AllowEmptyState = false;
			this.integerInputClearenceZoneSFManual.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputClearenceZoneSFManual.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputClearenceZoneSFManual.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInputClearenceZoneSFManual.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			resources.ApplyResources(this.integerInputClearenceZoneSFManual, "integerInputClearenceZoneSFManual");
			this.integerInputClearenceZoneSFManual.MaxValue = 10000;
			this.integerInputClearenceZoneSFManual.MinValue = 1;
			this.integerInputClearenceZoneSFManual.Name = "integerInputClearenceZoneSFManual";
			this.integerInputClearenceZoneSFManual.ShowUpDown = true;
			this.integerInputClearenceZoneSFManual.Value = 500;
			this.integerInputClearenceZoneSFManual.ValueChanged += new System.EventHandler(this.integerInputClearenceZoneSFManual_ValueChanged);
			// 
			// integerInputClearenceZoneSFE
			// 
			// 
			// 
			// 
			this.integerInputClearenceZoneSFE.AllowEmptyState = false;
			this.integerInputClearenceZoneSFE.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInputClearenceZoneSFE.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInputClearenceZoneSFE.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;

			
		}
    }
}
