using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using WinFormsGraphicsDevice.Properties;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Net.NetworkInformation;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonItemFloatingHoles.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlH);
            this.buttonItemFloatingHoles.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemImportFloating,
            this.buttonItemDeleteFloating,
            this.buttonItemCalculateFloatingDistance});
            this.buttonItemFloatingHoles.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemFloatingHoles, "buttonItemFloatingHoles");
            // 
            // buttonItemImportFloating
            // 
            this.buttonItemImportFloating.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportFloating.Name = "buttonItemImportFloating";
            resources.ApplyResources(this.buttonItemImportFloating, "buttonItemImportFloating");
            this.buttonItemImportFloating.Click += new System.EventHandler(this.buttonItemImportFloating_Click);
            // 
            // buttonItemDeleteFloating
            // 
            this.buttonItemDeleteFloating.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeleteFloating.Name = "buttonItemDeleteFloating";
            resources.ApplyResources(this.buttonItemDeleteFloating, "buttonItemDeleteFloating");
            this.buttonItemDeleteFloating.Click += new System.EventHandler(this.buttonItemDeleteFloating_Click);
            // 
            // buttonItemCalculateFloatingDistance
            // 
            this.buttonItemCalculateFloatingDistance.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCalculateFloatingDistance.Name = "buttonItemCalculateFloatingDistance";
            resources.ApplyResources(this.buttonItemCalculateFloatingDistance, "buttonItemCalculateFloatingDistance");
            this.buttonItemCalculateFloatingDistance.Click += new System.EventHandler(this.buttonItemCalculateFloatingDistance_Click);
            // 
            // ribbonPanel13
            // 
            this.ribbonPanel13.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonPanel13.Controls.Add(this.ribbonBar38);
            resources.ApplyResources(this.ribbonPanel13, "ribbonPanel13");
            this.ribbonPanel13.Name = "ribbonPanel13";
            this.ribbonPanel13.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel13.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel13.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar38
            // 
            this.ribbonBar38.AutoOverflowEnabled = true;
            this.ribbonBar38.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar38.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar38, "ribbonBar38");
            this.ribbonBar38.DragDropSupport = true;
            this.ribbonBar38.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMWDData,
            this.buttonItemGarvobexSelectHole,
            this.buttonItemGarvobexSelectiveCharge});
            this.ribbonBar38.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar38.Name = "ribbonBar38";
            this.ribbonBar38.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar38.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar38.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemMWDData
            // 
            this.buttonItemMWDData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMWDData.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMWDData.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemMWDData.Name = "buttonItemMWDData";
            this.buttonItemMWDData.SubItemsExpandWidth = 14;
            this.buttonItemMWDData.Symbol = "\uF080";
            this.buttonItemMWDData.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemMWDData, "buttonItemMWDData");
            this.buttonItemMWDData.Click += new System.EventHandler(this.buttonItemMWDData_Click);
            // 
            // buttonItemGarvobexSelectHole
            // 
            this.buttonItemGarvobexSelectHole.AutoCheckOnClick = true;
            this.buttonItemGarvobexSelectHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemGarvobexSelectHole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemGarvobexSelectHole.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_hole22x24;
            this.buttonItemGarvobexSelectHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemGarvobexSelectHole.Name = "buttonItemGarvobexSelectHole";
            this.buttonItemGarvobexSelectHole.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemGarvobexSelectHole, "buttonItemGarvobexSelectHole");
            this.buttonItemGarvobexSelectHole.Click += new System.EventHandler(this.buttonItemGarvobexSelectHole_Click);
            // 
            // buttonItemGarvobexSelectiveCharge
            // 
            this.buttonItemGarvobexSelectiveCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemGarvobexSelectiveCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemGarvobexSelectiveCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.charge_edit_2;
            this.buttonItemGarvobexSelectiveCharge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemGarvobexSelectiveCharge.Name = "buttonItemGarvobexSelectiveCharge";
            this.buttonItemGarvobexSelectiveCharge.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemGarvobexSelectiveCharge, "buttonItemGarvobexSelectiveCharge");
            this.buttonItemGarvobexSelectiveCharge.Click += new System.EventHandler(this.buttonItemGarvobexSelectiveCharge_Click);
            // 
            // ribbonPanel7
            // 
            this.ribbonPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonPanel7.Controls.Add(this.ribbonBar35);
            this.ribbonPanel7.Controls.Add(this.ribbonBar34);
            this.ribbonPanel7.Controls.Add(this.ribbonBar32);
            this.ribbonPanel7.Controls.Add(this.ribbonBar25);
            this.ribbonPanel7.Controls.Add(this.ribbonBar17);
            resources.ApplyResources(this.ribbonPanel7, "ribbonPanel7");
            this.ribbonPanel7.Name = "ribbonPanel7";
            this.ribbonPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar35
            // 
            this.ribbonBar35.AutoOverflowEnabled = false;
            this.ribbonBar35.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar35.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar35.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar35, "ribbonBar35");
            this.ribbonBar35.DragDropSupport = true;
            this.ribbonBar35.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemVibrationWave,
            this.buttonItemReliefIsoline,
            this.buttonItemReliefContourIsoline,
            this.buttonItemDownloadQAQC,
            this.buttonItem74,
            this.buttonItem75});
            this.ribbonBar35.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar35.Name = "ribbonBar35";
            this.ribbonBar35.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar35.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar35.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemVibrationWave
            // 
            this.buttonItemVibrationWave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVibrationWave.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVibrationWave.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVibrationWave.Name = "buttonItemVibrationWave";
            this.buttonItemVibrationWave.SubItemsExpandWidth = 14;
            this.buttonItemVibrationWave.Symbol = "58364";
            this.buttonItemVibrationWave.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            this.buttonItemVibrationWave.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemVibrationWave, "buttonItemVibrationWave");
            this.buttonItemVibrationWave.Click += new System.EventHandler(this.buttonItemVibrationWave_Click);
            // 
            // buttonItemReliefIsoline
            // 
            this.buttonItemReliefIsoline.AutoCheckOnClick = true;
            this.buttonItemReliefIsoline.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemReliefIsoline.Image = global::WinFormsGraphicsDevice.Properties.Resources.reliefe;
            this.buttonItemReliefIsoline.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemReliefIsoline.Name = "buttonItemReliefIsoline";
            this.buttonItemReliefIsoline.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditColorRelief});
            this.superTooltip1.SetSuperTooltip(this.buttonItemReliefIsoline, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemReliefIsoline.SuperTooltip"), resources.GetString("buttonItemReliefIsoline.SuperTooltip1"), resources.GetString("buttonItemReliefIsoline.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.reliefe, ((System.Drawing.Image)(resources.GetObject("buttonItemReliefIsoline.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemReliefIsoline.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemReliefIsoline, "buttonItemReliefIsoline");
            this.buttonItemReliefIsoline.CheckedChanged += new System.EventHandler(this.buttonItemReliefIsoline_CheckedChanged);
            // 
            // buttonItemEditColorRelief
            // 
            this.buttonItemEditColorRelief.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditColorRelief.Name = "buttonItemEditColorRelief";
            resources.ApplyResources(this.buttonItemEditColorRelief, "buttonItemEditColorRelief");
            this.buttonItemEditColorRelief.Click += new System.EventHandler(this.buttonItemEditColorRelief_Click);
            // 
            // buttonItemReliefContourIsoline
            // 
            this.buttonItemReliefContourIsoline.AutoCheckOnClick = true;
            this.buttonItemReliefContourIsoline.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemReliefContourIsoline.Image = global::WinFormsGraphicsDevice.Properties.Resources.isolines;
            this.buttonItemReliefContourIsoline.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemReliefContourIsoline.Name = "buttonItemReliefContourIsoline";
            this.superTooltip1.SetSuperTooltip(this.buttonItemReliefContourIsoline, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemReliefContourIsoline.SuperTooltip"), resources.GetString("buttonItemReliefContourIsoline.SuperTooltip1"), resources.GetString("buttonItemReliefContourIsoline.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.isolines, ((System.Drawing.Image)(resources.GetObject("buttonItemReliefContourIsoline.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemReliefContourIsoline.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemReliefContourIsoline, "buttonItemReliefContourIsoline");
            this.buttonItemReliefContourIsoline.Visible = false;
            this.buttonItemReliefContourIsoline.Click += new System.EventHandler(this.buttonItemReliefContourIsoline_Click);
            // 
            // buttonItemDownloadQAQC
            // 
            this.buttonItemDownloadQAQC.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDownloadQAQC.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDownloadQAQC.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDownloadQAQC.Name = "buttonItemDownloadQAQC";
            this.buttonItemDownloadQAQC.SubItemsExpandWidth = 14;
            this.buttonItemDownloadQAQC.Symbol = "58923";
            this.buttonItemDownloadQAQC.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            this.buttonItemDownloadQAQC.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemDownloadQAQC, "buttonItemDownloadQAQC");
            this.buttonItemDownloadQAQC.Click += new System.EventHandler(this.buttonItemDownloadQAQC_Click);
            // 
            // buttonItem74
            // 
            this.buttonItem74.AutoExpandOnClick = true;
            this.buttonItem74.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem74.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem74.Name = "buttonItem74";
            this.buttonItem74.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemHeatMapAltitud,
            this.buttonItemHeatMapDepth,
            this.buttonItemHeatMapSubdrilling,
            this.buttonItemHeatMapWaterLevel,
            this.buttonItemHeatMapCharge,
            this.buttonItemHeatMapStemming,
            this.buttonItemHeatMapPowderFactor,
            this.buttonItemHeatMapEdit});
            this.superTooltip1.SetSuperTooltip(this.buttonItem74, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem74.SuperTooltip"), resources.GetString("buttonItem74.SuperTooltip1"), resources.GetString("buttonItem74.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.reliefe, ((System.Drawing.Image)(resources.GetObject("buttonItem74.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem74.SuperTooltip4")))));
            this.buttonItem74.Symbol = "58345";
            this.buttonItem74.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            this.buttonItem74.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItem74, "buttonItem74");
            // 
            // buttonItemHeatMapAltitud
            // 
            this.buttonItemHeatMapAltitud.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapAltitud.Name = "buttonItemHeatMapAltitud";
            resources.ApplyResources(this.buttonItemHeatMapAltitud, "buttonItemHeatMapAltitud");
            this.buttonItemHeatMapAltitud.Click += new System.EventHandler(this.buttonItemHeatMapAltitud_Click);
            // 
            // buttonItemHeatMapDepth
            // 
            this.buttonItemHeatMapDepth.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapDepth.Name = "buttonItemHeatMapDepth";
            resources.ApplyResources(this.buttonItemHeatMapDepth, "buttonItemHeatMapDepth");
            this.buttonItemHeatMapDepth.Click += new System.EventHandler(this.buttonItemHeatMapDepth_Click);
            // 
            // buttonItemHeatMapSubdrilling
            // 
            this.buttonItemHeatMapSubdrilling.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapSubdrilling.Name = "buttonItemHeatMapSubdrilling";
            resources.ApplyResources(this.buttonItemHeatMapSubdrilling, "buttonItemHeatMapSubdrilling");
            this.buttonItemHeatMapSubdrilling.Click += new System.EventHandler(this.buttonItemHeatMapSubdrilling_Click);
            // 
            // buttonItemHeatMapWaterLevel
            // 
            this.buttonItemHeatMapWaterLevel.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapWaterLevel.Name = "buttonItemHeatMapWaterLevel";
            resources.ApplyResources(this.buttonItemHeatMapWaterLevel, "buttonItemHeatMapWaterLevel");
            this.buttonItemHeatMapWaterLevel.Click += new System.EventHandler(this.buttonItemHeatMapWaterLevel_Click);
            // 
            // buttonItemHeatMapCharge
            // 
            this.buttonItemHeatMapCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapCharge.Name = "buttonItemHeatMapCharge";
            resources.ApplyResources(this.buttonItemHeatMapCharge, "buttonItemHeatMapCharge");
            this.buttonItemHeatMapCharge.Click += new System.EventHandler(this.buttonItemHeatMapCharge_Click);
            // 
            // buttonItemHeatMapStemming
            // 
            this.buttonItemHeatMapStemming.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapStemming.Name = "buttonItemHeatMapStemming";
            resources.ApplyResources(this.buttonItemHeatMapStemming, "buttonItemHeatMapStemming");
            this.buttonItemHeatMapStemming.Click += new System.EventHandler(this.buttonItemHeatMapStemming_Click);
            // 
            // buttonItemHeatMapPowderFactor
            // 
            this.buttonItemHeatMapPowderFactor.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapPowderFactor.Name = "buttonItemHeatMapPowderFactor";
            resources.ApplyResources(this.buttonItemHeatMapPowderFactor, "buttonItemHeatMapPowderFactor");
            this.buttonItemHeatMapPowderFactor.Click += new System.EventHandler(this.buttonItemHeatMapPowderFactor_Click);
            // 
            // buttonItemHeatMapEdit
            // 
            this.buttonItemHeatMapEdit.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHeatMapEdit.Name = "buttonItemHeatMapEdit";
            resources.ApplyResources(this.buttonItemHeatMapEdit, "buttonItemHeatMapEdit");
            this.buttonItemHeatMapEdit.Click += new System.EventHandler(this.buttonItemHeatMapEdit_Click);
            // 
            // buttonItem75
            // 
            this.buttonItem75.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem75.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem75.Image = global::WinFormsGraphicsDevice.Properties.Resources.charge_edit_2;
            this.buttonItem75.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem75.Name = "buttonItem75";
            this.buttonItem75.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem75, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem75.SuperTooltip"), resources.GetString("buttonItem75.SuperTooltip1"), resources.GetString("buttonItem75.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.charge_edit_2, ((System.Drawing.Image)(resources.GetObject("buttonItem75.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem75.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem75, "buttonItem75");
            this.buttonItem75.Visible = false;
            this.buttonItem75.Click += new System.EventHandler(this.buttonItem75_Click_1);
            // 
            // ribbonBar34
            // 
            this.ribbonBar34.AutoOverflowEnabled = true;
            this.ribbonBar34.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar34.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar34, "ribbonBar34");
            this.ribbonBar34.DragDropSupport = true;
            this.ribbonBar34.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTerrainColor});
            this.ribbonBar34.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar34.Name = "ribbonBar34";
            this.ribbonBar34.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar34.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar34.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemTerrainColor
            // 
            this.buttonItemTerrainColor.AutoCheckOnClick = true;
            this.buttonItemTerrainColor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemTerrainColor.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemTerrainColor.Image = global::WinFormsGraphicsDevice.Properties.Resources.Frag_Optimization_icon;
            this.buttonItemTerrainColor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemTerrainColor.Name = "buttonItemTerrainColor";
            this.buttonItemTerrainColor.SubItemsExpandWidth = 14;
            this.buttonItemTerrainColor.Symbol = "58346";
            this.buttonItemTerrainColor.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            this.buttonItemTerrainColor.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemTerrainColor, "buttonItemTerrainColor");
            this.buttonItemTerrainColor.CheckedChanged += new System.EventHandler(this.buttonItemTerrainColor_CheckedChanged);
            // 
            // ribbonBar32
            // 
            this.ribbonBar32.AutoOverflowEnabled = true;
            this.ribbonBar32.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar32.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar32, "ribbonBar32");
            this.ribbonBar32.DragDropSupport = true;
            this.ribbonBar32.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddExtraCost});
            this.ribbonBar32.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar32.Name = "ribbonBar32";
            this.ribbonBar32.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar32.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar32.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemAddExtraCost
            // 
            this.buttonItemAddExtraCost.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAddExtraCost.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddExtraCost.Image = global::WinFormsGraphicsDevice.Properties.Resources.extracost;
            this.buttonItemAddExtraCost.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAddExtraCost.Name = "buttonItemAddExtraCost";
            this.buttonItemAddExtraCost.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemAddExtraCost, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemAddExtraCost.SuperTooltip"), resources.GetString("buttonItemAddExtraCost.SuperTooltip1"), resources.GetString("buttonItemAddExtraCost.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.extracost, ((System.Drawing.Image)(resources.GetObject("buttonItemAddExtraCost.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemAddExtraCost.SuperTooltip4")))));
            this.buttonItemAddExtraCost.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemAddExtraCost, "buttonItemAddExtraCost");
            this.buttonItemAddExtraCost.Click += new System.EventHandler(this.buttonItemAddExtraCost_Click);
            // 
            // ribbonBar25
            // 
            this.ribbonBar25.AutoOverflowEnabled = true;
            this.ribbonBar25.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar25.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar25, "ribbonBar25");
            this.ribbonBar25.DragDropSupport = true;
            this.ribbonBar25.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar25.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemVerify,
            this.buttonItemVerifyStructure,
            this.buttonItemVerifyConnection,
            this.buttonItemVerifyAll});
            this.ribbonBar25.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar25.Name = "ribbonBar25";
            this.ribbonBar25.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar25.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar25.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemVerify
            // 
            this.buttonItemVerify.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVerify.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVerify.Image = global::WinFormsGraphicsDevice.Properties.Resources.verifGeometry;
            this.buttonItemVerify.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVerify.Name = "buttonItemVerify";
            this.buttonItemVerify.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFilterHolesByGeometry});
            this.buttonItemVerify.SubItemsExpandWidth = 14;
            this.buttonItemVerify.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemVerify, "buttonItemVerify");
            this.buttonItemVerify.Click += new System.EventHandler(this.buttonItemVerify_Click);
            // 
            // buttonItemFilterHolesByGeometry
            // 
            this.buttonItemFilterHolesByGeometry.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemFilterHolesByGeometry.Name = "buttonItemFilterHolesByGeometry";
            resources.ApplyResources(this.buttonItemFilterHolesByGeometry, "buttonItemFilterHolesByGeometry");
            this.buttonItemFilterHolesByGeometry.Click += new System.EventHandler(this.buttonItemFilterHolesByGeometry_Click);
            // 
            // buttonItemVerifyStructure
            // 
            this.buttonItemVerifyStructure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVerifyStructure.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVerifyStructure.Image = global::WinFormsGraphicsDevice.Properties.Resources.verifyStructure;
            this.buttonItemVerifyStructure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVerifyStructure.Name = "buttonItemVerifyStructure";
            this.buttonItemVerifyStructure.SubItemsExpandWidth = 14;
            this.buttonItemVerifyStructure.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemVerifyStructure, "buttonItemVerifyStructure");
            this.buttonItemVerifyStructure.Click += new System.EventHandler(this.buttonItemVerifyStructure_Click);
            // 
            // buttonItemVerifyConnection
            // 
            this.buttonItemVerifyConnection.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVerifyConnection.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVerifyConnection.Image = global::WinFormsGraphicsDevice.Properties.Resources.verify;
            this.buttonItemVerifyConnection.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVerifyConnection.Name = "buttonItemVerifyConnection";
            this.buttonItemVerifyConnection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCheckDifferentInnerDelays});
            this.buttonItemVerifyConnection.SubItemsExpandWidth = 14;
            this.buttonItemVerifyConnection.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemVerifyConnection, "buttonItemVerifyConnection");
            this.buttonItemVerifyConnection.Click += new System.EventHandler(this.buttonItemVerifyConnection_Click);
            // 
            // buttonItemCheckDifferentInnerDelays
            // 
            this.buttonItemCheckDifferentInnerDelays.Name = "buttonItemCheckDifferentInnerDelays";
            resources.ApplyResources(this.buttonItemCheckDifferentInnerDelays, "buttonItemCheckDifferentInnerDelays");
            this.buttonItemCheckDifferentInnerDelays.Click += new System.EventHandler(this.buttonItemCheckDifferentInnerDelays_Click);
            // 
            // buttonItemVerifyAll
            // 
            this.buttonItemVerifyAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVerifyAll.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVerifyAll.Image = global::WinFormsGraphicsDevice.Properties.Resources.verify;
            this.buttonItemVerifyAll.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemVerifyAll.Name = "buttonItemVerifyAll";
            this.buttonItemVerifyAll.SubItemsExpandWidth = 14;
            this.buttonItemVerifyAll.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(151)))), ((int)(((byte)(107)))));
            resources.ApplyResources(this.buttonItemVerifyAll, "buttonItemVerifyAll");
            this.buttonItemVerifyAll.Click += new System.EventHandler(this.buttonItemVerifyAll_Click);
            // 
            // ribbonBar17
            // 
            this.ribbonBar17.AutoOverflowEnabled = true;
            this.ribbonBar17.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar17.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar17, "ribbonBar17");
            this.ribbonBar17.DragDropSupport = true;
            this.ribbonBar17.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFragmentationPrediction,
            this.buttonItemOptimization,
            this.buttonItemWipWare});
            this.ribbonBar17.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar17.Name = "ribbonBar17";
            this.ribbonBar17.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar17.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar17.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemFragmentationPrediction
            // 
            this.buttonItemFragmentationPrediction.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemFragmentationPrediction.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemFragmentationPrediction.Image = global::WinFormsGraphicsDevice.Properties.Resources.Kuz_Ram_icon;
            this.buttonItemFragmentationPrediction.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemFragmentationPrediction.Name = "buttonItemFragmentationPrediction";
            this.buttonItemFragmentationPrediction.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemFragmentationPrediction, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemFragmentationPrediction.SuperTooltip"), resources.GetString("buttonItemFragmentationPrediction.SuperTooltip1"), resources.GetString("buttonItemFragmentationPrediction.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Kuz_Ram_icon, ((System.Drawing.Image)(resources.GetObject("buttonItemFragmentationPrediction.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemFragmentationPrediction.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemFragmentationPrediction, "buttonItemFragmentationPrediction");
            this.buttonItemFragmentationPrediction.Click += new System.EventHandler(this.buttonItemFragmentationPrediction_Click);
            // 
            // buttonItemOptimization
            // 
            this.buttonItemOptimization.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemOptimization.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemOptimization.Image = global::WinFormsGraphicsDevice.Properties.Resources.Frag_Optimization_icon;
            this.buttonItemOptimization.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemOptimization.Name = "buttonItemOptimization";
            this.buttonItemOptimization.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemOptimization, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemOptimization.SuperTooltip"), resources.GetString("buttonItemOptimization.SuperTooltip1"), resources.GetString("buttonItemOptimization.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Frag_Optimization_icon, ((System.Drawing.Image)(resources.GetObject("buttonItemOptimization.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemOptimization.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemOptimization, "buttonItemOptimization");
            this.buttonItemOptimization.Click += new System.EventHandler(this.buttonItemOptimization_Click);
            // 
            // buttonItemWipWare
            // 
            this.buttonItemWipWare.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemWipWare.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemWipWare.Image = global::WinFormsGraphicsDevice.Properties.Resources.logo_WipwareW;
            this.buttonItemWipWare.ImageFixedSize = new System.Drawing.Size(44, 32);
            this.buttonItemWipWare.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemWipWare.Name = "buttonItemWipWare";
            this.buttonItemWipWare.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemWipWare, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemWipWare.SuperTooltip"), resources.GetString("buttonItemWipWare.SuperTooltip1"), resources.GetString("buttonItemWipWare.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Kuz_Ram_icon, ((System.Drawing.Image)(resources.GetObject("buttonItemWipWare.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemWipWare.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemWipWare, "buttonItemWipWare");
            this.buttonItemWipWare.Visible = false;
            this.buttonItemWipWare.Click += new System.EventHandler(this.buttonItemWipWare_Click);
            // 
            // ribbonPanel10
            // 
            this.ribbonPanel10.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonPanel10.Controls.Add(this.ribbonBar39);
            this.ribbonPanel10.Controls.Add(this.ribbonBar29);
            this.ribbonPanel10.Controls.Add(this.ribbonBar28);
            this.ribbonPanel10.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonPanel10, "ribbonPanel10");
            this.ribbonPanel10.Name = "ribbonPanel10";
            this.ribbonPanel10.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel10.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel10.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar39
            // 
            this.ribbonBar39.AutoOverflowEnabled = true;
            this.ribbonBar39.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar39.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar39, "ribbonBar39");
            this.ribbonBar39.DragDropSupport = true;
            this.ribbonBar39.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.circularProgressItemElectronic});
            this.ribbonBar39.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar39.Name = "ribbonBar39";
            this.ribbonBar39.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar39.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar39.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // circularProgressItemElectronic
            // 
            this.circularProgressItemElectronic.Name = "circularProgressItemElectronic";
            // 
            // ribbonBar29
            // 
            this.ribbonBar29.AutoOverflowEnabled = true;
            this.ribbonBar29.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar29.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar29, "ribbonBar29");
            this.ribbonBar29.DragDropSupport = true;
            this.ribbonBar29.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar29.Name = "ribbonBar29";
            this.ribbonBar29.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar29.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar29.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar28
            // 
            this.ribbonBar28.AutoOverflowEnabled = true;
            this.ribbonBar28.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar28.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar28, "ribbonBar28");
            this.ribbonBar28.DragDropSupport = true;
            this.ribbonBar28.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSortDeckElectronic,
            this.itemContainer108});
            this.ribbonBar28.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar28.Name = "ribbonBar28";
            this.ribbonBar28.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar28.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar28.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemSortDeckElectronic
            // 
            this.buttonItemSortDeckElectronic.AutoExpandOnClick = true;
            this.buttonItemSortDeckElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSortDeckElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSortDeckElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.downToUp;
            this.buttonItemSortDeckElectronic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSortDeckElectronic.Name = "buttonItemSortDeckElectronic";
            this.buttonItemSortDeckElectronic.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeckFromBottomElectronic,
            this.buttonItemDeckFromCollarElectronic});
            this.buttonItemSortDeckElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSortDeckElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSortDeckElectronic.SuperTooltip"), resources.GetString("buttonItemSortDeckElectronic.SuperTooltip1"), resources.GetString("buttonItemSortDeckElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.upToDown, ((System.Drawing.Image)(resources.GetObject("buttonItemSortDeckElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSortDeckElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSortDeckElectronic, "buttonItemSortDeckElectronic");
            // 
            // buttonItemDeckFromBottomElectronic
            // 
            this.buttonItemDeckFromBottomElectronic.AutoCheckOnClick = true;
            this.buttonItemDeckFromBottomElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckFromBottomElectronic.Checked = true;
            this.buttonItemDeckFromBottomElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckFromBottomElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.downToUp;
            this.buttonItemDeckFromBottomElectronic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckFromBottomElectronic.Name = "buttonItemDeckFromBottomElectronic";
            this.buttonItemDeckFromBottomElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckFromBottomElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckFromBottomElectronic.SuperTooltip"), resources.GetString("buttonItemDeckFromBottomElectronic.SuperTooltip1"), resources.GetString("buttonItemDeckFromBottomElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.downToUp, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckFromBottomElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckFromBottomElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckFromBottomElectronic, "buttonItemDeckFromBottomElectronic");
            this.buttonItemDeckFromBottomElectronic.Click += new System.EventHandler(this.buttonItemDeckFromBottomElectronic_Click);
            // 
            // buttonItemDeckFromCollarElectronic
            // 
            this.buttonItemDeckFromCollarElectronic.AutoCheckOnClick = true;
            this.buttonItemDeckFromCollarElectronic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckFromCollarElectronic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckFromCollarElectronic.Image = global::WinFormsGraphicsDevice.Properties.Resources.upToDown;
            this.buttonItemDeckFromCollarElectronic.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckFromCollarElectronic.Name = "buttonItemDeckFromCollarElectronic";
            this.buttonItemDeckFromCollarElectronic.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckFromCollarElectronic, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckFromCollarElectronic.SuperTooltip"), resources.GetString("buttonItemDeckFromCollarElectronic.SuperTooltip1"), resources.GetString("buttonItemDeckFromCollarElectronic.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.upToDown, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckFromCollarElectronic.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckFromCollarElectronic.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckFromCollarElectronic, "buttonItemDeckFromCollarElectronic");
            this.buttonItemDeckFromCollarElectronic.Click += new System.EventHandler(this.buttonItemDeckFromCollarElectronic_Click);
            // 
            // itemContainer108
            // 
            this.itemContainer108.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer108.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer108.Name = "itemContainer108";
            this.itemContainer108.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem59,
            this.itemContainer106,
            this.labelItem56,
            this.itemContainer110});
            this.itemContainer108.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem59
            // 
            this.labelItem59.Name = "labelItem59";
            resources.ApplyResources(this.labelItem59, "labelItem59");
            // 
            // itemContainer106
            // 
            this.itemContainer106.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer106.Name = "itemContainer106";
            this.itemContainer106.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemDeckElectronic,
            this.itemContainer107});
            this.itemContainer106.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxItemDeckElectronic
            // 
            this.textBoxItemDeckElectronic.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.textBoxItemDeckElectronic.Name = "textBoxItemDeckElectronic";
            resources.ApplyResources(this.textBoxItemDeckElectronic, "textBoxItemDeckElectronic");
            this.textBoxItemDeckElectronic.TextBoxWidth = 80;
            this.textBoxItemDeckElectronic.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemDeckElectronic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemDeckElectronic_KeyDown);
            this.textBoxItemDeckElectronic.LostFocus += new System.EventHandler(this.textBoxItemDeckElectronic_LostFocus);
            this.textBoxItemDeckElectronic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemDeckElectronic_MouseDown);
            // 
            // itemContainer107
            // 
            this.itemContainer107.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer107.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer107.Name = "itemContainer107";
            this.itemContainer107.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeckElectronicUp,
            this.buttonItemDeckElectronicDown});
            this.itemContainer107.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDeckElectronicUp
            // 
            this.buttonItemDeckElectronicUp.AutoCollapseOnClick = false;
            this.buttonItemDeckElectronicUp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckElectronicUp.ClickAutoRepeat = true;
            this.buttonItemDeckElectronicUp.ClickRepeatInterval = 1000;
            this.buttonItemDeckElectronicUp.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItemDeckElectronicUp.Name = "buttonItemDeckElectronicUp";
            this.buttonItemDeckElectronicUp.Click += new System.EventHandler(this.buttonItemDeckElectronicUp_Click);
            // 
            // buttonItemDeckElectronicDown
            // 
            this.buttonItemDeckElectronicDown.AutoCollapseOnClick = false;
            this.buttonItemDeckElectronicDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckElectronicDown.ClickAutoRepeat = true;
            this.buttonItemDeckElectronicDown.ClickRepeatInterval = 1000;
            this.buttonItemDeckElectronicDown.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItemDeckElectronicDown.Name = "buttonItemDeckElectronicDown";
            this.buttonItemDeckElectronicDown.Click += new System.EventHandler(this.buttonItemDeckElectronicDown_Click);
            // 
            // labelItem56
            // 
            this.labelItem56.Name = "labelItem56";
            resources.ApplyResources(this.labelItem56, "labelItem56");
            // 
            // itemContainer110
            // 
            this.itemContainer110.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer110.Name = "itemContainer110";
            this.itemContainer110.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemInnerDeckElectronic,
            this.itemContainer111});
            this.itemContainer110.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxItemInnerDeckElectronic
            // 
            this.textBoxItemInnerDeckElectronic.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.textBoxItemInnerDeckElectronic.Name = "textBoxItemInnerDeckElectronic";
            resources.ApplyResources(this.textBoxItemInnerDeckElectronic, "textBoxItemInnerDeckElectronic");
            this.textBoxItemInnerDeckElectronic.TextBoxWidth = 80;
            this.textBoxItemInnerDeckElectronic.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemInnerDeckElectronic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemInnerDeckElectronic_KeyDown);
            this.textBoxItemInnerDeckElectronic.LostFocus += new System.EventHandler(this.textBoxItemInnerDeckElectronic_LostFocus);
            this.textBoxItemInnerDeckElectronic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemInnerDeckElectronic_MouseDown);
            // 
            // itemContainer111
            // 
            this.itemContainer111.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer111.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer111.Name = "itemContainer111";
            this.itemContainer111.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemInnerDeckElectronicUp,
            this.buttonItemInnerDeckElectronicDown});
            this.itemContainer111.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemInnerDeckElectronicUp
            // 
            this.buttonItemInnerDeckElectronicUp.AutoCollapseOnClick = false;
            this.buttonItemInnerDeckElectronicUp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInnerDeckElectronicUp.ClickAutoRepeat = true;
            this.buttonItemInnerDeckElectronicUp.ClickRepeatInterval = 1000;
            this.buttonItemInnerDeckElectronicUp.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItemInnerDeckElectronicUp.Name = "buttonItemInnerDeckElectronicUp";
            this.buttonItemInnerDeckElectronicUp.Click += new System.EventHandler(this.buttonItemInnerDeckElectronicUp_Click);
            // 
            // buttonItemInnerDeckElectronicDown
            // 
            this.buttonItemInnerDeckElectronicDown.AutoCollapseOnClick = false;
            this.buttonItemInnerDeckElectronicDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInnerDeckElectronicDown.ClickAutoRepeat = true;
            this.buttonItemInnerDeckElectronicDown.ClickRepeatInterval = 1000;
            this.buttonItemInnerDeckElectronicDown.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItemInnerDeckElectronicDown.Name = "buttonItemInnerDeckElectronicDown";
            this.buttonItemInnerDeckElectronicDown.Click += new System.EventHandler(this.buttonItemInnerDeckElectronicDown_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.DragDropSupport = true;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer121,
            this.itemContainer29,
            this.itemContainer120,
            this.buttonItemDeleteTimeElectronic,
            this.buttonItemEditPath,
            this.buttonItemExportToBlastMachine,
            this.buttonItem48,
            this.buttonItemVerifyConnection2,
            this.buttonItemExtraISElectronic});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2016;
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer121
            // 
            this.itemContainer121.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer121.Name = "itemContainer121";
            this.itemContainer121.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemElectronicVector,
            this.buttonItemElectronicCenter,
            this.buttonItemTimeTool});
            this.itemContainer121.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemElectronicVector
            // 
            this.buttonItemElectronicVector.AutoCheckOnClick = true;
            this.buttonItemElectronicVector.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemElectronicVector.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemElectronicVector.Image = global::WinFormsGraphicsDevice.Properties.Resources.elec_det_pattern;
            this.buttonItemElectronicVector.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemElectronicVector.Name = "buttonItemElectronicVector";
            this.buttonItemElectronicVector.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemELectronicPolyLine});
            this.buttonItemElectronicVector.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemElectronicVector, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemElectronicVector.SuperTooltip"), resources.GetString("buttonItemElectronicVector.SuperTooltip1"), resources.GetString("buttonItemElectronicVector.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.elec_det_pattern, ((System.Drawing.Image)(resources.GetObject("buttonItemElectronicVector.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemElectronicVector.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemElectronicVector, "buttonItemElectronicVector");
            this.buttonItemElectronicVector.Click += new System.EventHandler(this.buttonItemElectronicVector_Click);
            // 
            // buttonItemELectronicPolyLine
            // 
            this.buttonItemELectronicPolyLine.AutoCheckOnClick = true;
            this.buttonItemELectronicPolyLine.Name = "buttonItemELectronicPolyLine";
            resources.ApplyResources(this.buttonItemELectronicPolyLine, "buttonItemELectronicPolyLine");
            this.buttonItemELectronicPolyLine.CheckedChanged += new System.EventHandler(this.buttonItemELectronicPolyLine_CheckedChanged);
            // 
            // buttonItemElectronicCenter
            // 
            this.buttonItemElectronicCenter.AutoCheckOnClick = true;
            this.buttonItemElectronicCenter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemElectronicCenter.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemElectronicCenter.Image = global::WinFormsGraphicsDevice.Properties.Resources.elec_det_circle;
            this.buttonItemElectronicCenter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemElectronicCenter.Name = "buttonItemElectronicCenter";
            this.buttonItemElectronicCenter.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCenterLiftMultiple});
            this.buttonItemElectronicCenter.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemElectronicCenter, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemElectronicCenter.SuperTooltip"), resources.GetString("buttonItemElectronicCenter.SuperTooltip1"), resources.GetString("buttonItemElectronicCenter.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.elec_det_circle, ((System.Drawing.Image)(resources.GetObject("buttonItemElectronicCenter.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemElectronicCenter.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemElectronicCenter, "buttonItemElectronicCenter");
            this.buttonItemElectronicCenter.Click += new System.EventHandler(this.buttonItemElectronicCenter_Click);
            // 
            // buttonItemCenterLiftMultiple
            // 
            this.buttonItemCenterLiftMultiple.Name = "buttonItemCenterLiftMultiple";
            this.buttonItemCenterLiftMultiple.Symbol = "\uF065";
            this.buttonItemCenterLiftMultiple.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemCenterLiftMultiple, "buttonItemCenterLiftMultiple");
            this.buttonItemCenterLiftMultiple.Click += new System.EventHandler(this.buttonItemCenterLiftMultiple_Click);
            // 
            // buttonItemTimeTool
            // 
            this.buttonItemTimeTool.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemTimeTool.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemTimeTool.Image = global::WinFormsGraphicsDevice.Properties.Resources.timetool3;
            this.buttonItemTimeTool.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemTimeTool.Name = "buttonItemTimeTool";
            this.buttonItemTimeTool.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemTimeToolByClick,
            this.buttonItemDragAndConnect,
            this.buttonItemDragFlow,
            this.buttonItemOldTimeTool});
            this.buttonItemTimeTool.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemTimeTool, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemTimeTool.SuperTooltip"), resources.GetString("buttonItemTimeTool.SuperTooltip1"), resources.GetString("buttonItemTimeTool.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.timetool3, ((System.Drawing.Image)(resources.GetObject("buttonItemTimeTool.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemTimeTool.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemTimeTool, "buttonItemTimeTool");
            this.buttonItemTimeTool.Click += new System.EventHandler(this.buttonItemTimeTool_Click);
            // 
            // buttonItemTimeToolByClick
            // 
            this.buttonItemTimeToolByClick.Name = "buttonItemTimeToolByClick";
            this.buttonItemTimeToolByClick.Symbol = "\uF0A6";
            this.buttonItemTimeToolByClick.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
        }
    }
}
