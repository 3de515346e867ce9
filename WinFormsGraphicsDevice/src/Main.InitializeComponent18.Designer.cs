#pragma warning disable CA1416
#pragma warning disable CS0612
#pragma warning disable CS0618 // Type or member is obsolete


using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        private void InitializeComponentPart18()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinFormsGraphicsDevice.Main));
            this.buttonItemTutorials.Click += new System.EventHandler(this.buttonItemTutorials_Click);
            //
            // buttonItemGetManual
            //
            this.buttonItemGetManual.Name = "buttonItemGetManual";
            this.buttonItemGetManual.Symbol = "\uF016";
            this.buttonItemGetManual.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemGetManual, "buttonItemGetManual");
            this.buttonItemGetManual.Click += new System.EventHandler(this.buttonItemGetManual_Click);
            // 
            // buttonItem64
            // 
            this.buttonItem64.Name = "buttonItem64";
            this.buttonItem64.Symbol = "\uF14D";
            this.buttonItem64.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItem64, "buttonItem64");
            this.buttonItem64.Click += new System.EventHandler(this.buttonItem64_Click);
            // 
            // buttonItem76
            // 
            this.buttonItem76.Name = "buttonItem76";
            this.buttonItem76.Symbol = "\uF05A";
            this.buttonItem76.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItem76, "buttonItem76");
            this.buttonItem76.Click += new System.EventHandler(this.buttonItem76_Click);
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            this.qatCustomizeItem1.Visible = false;
            // 
            // buttonItemCompareDataGalrevel2
            // 
            this.buttonItemCompareDataGalrevel2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCompareDataGalrevel2.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCompareDataGalrevel2.Image = WinFormsGraphicsDevice.Properties.Resources.teldaria;
            this.buttonItemCompareDataGalrevel2.ImageFixedSize = new System.Drawing.Size(200, 40);
            this.buttonItemCompareDataGalrevel2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemCompareDataGalrevel2.Name = "buttonItemCompareDataGalrevel2";
            this.buttonItemCompareDataGalrevel2.SubItemsExpandWidth = 14;
            // 
            // openSeveralHolesButton
            // 
            this.openSeveralHolesButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.openSeveralHolesButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.openSeveralHolesButton.ImagePaddingHorizontal = 18;
            this.openSeveralHolesButton.ImagePaddingVertical = 10;
            this.openSeveralHolesButton.Name = "openSeveralHolesButton";
            this.openSeveralHolesButton.Stretch = true;
            this.openSeveralHolesButton.Symbol = "\uF07C";
            resources.ApplyResources(this.openSeveralHolesButton, "openSeveralHolesButton");
            this.openSeveralHolesButton.Click += new System.EventHandler(this.openSeveralHolesButton_Click);
            // 
            // buttonItemEdz
            // 
            this.buttonItemEdz.Name = "buttonItemEdz";
            // 
            // buttonItemEdzAllHoles
            // 
            this.buttonItemEdzAllHoles.Name = "buttonItemEdzAllHoles";
            this.buttonItemEdzAllHoles.Click += new System.EventHandler(this.buttonItemEdzAllHoles_Click);
            // 
            // buttonItemEdzProductionHoles
            // 
            this.buttonItemEdzProductionHoles.Name = "buttonItemEdzProductionHoles";
            this.buttonItemEdzProductionHoles.Click += new System.EventHandler(this.buttonItemEdzProductionHoles_Click);
            // 
            // buttonItemEdzBuffer
            // 
            this.buttonItemEdzBuffer.Name = "buttonItemEdzBuffer";
            this.buttonItemEdzBuffer.Click += new System.EventHandler(this.buttonItemEdzBuffer_Click);
            // 
            // buttonItemEdzContour
            // 
            this.buttonItemEdzContour.Name = "buttonItemEdzContour";
            this.buttonItemEdzContour.Click += new System.EventHandler(this.buttonItemEdzContour_Click);
            // 
            // buttonItemEdzSelected
            // 
            this.buttonItemEdzSelected.Name = "buttonItemEdzSelected";
            this.buttonItemEdzSelected.Click += new System.EventHandler(this.buttonItemEdzSelected_Click);
            // 
            // buttonItemEdzFirst
            // 
            this.buttonItemEdzFirst.Name = "buttonItemEdzFirst";
            this.buttonItemEdzFirst.Click += new System.EventHandler(this.buttonItemEdzFirst_Click);
            // 
            // buttonItemEdzLabel
            // 
            this.buttonItemEdzLabel.Name = "buttonItemEdzLabel";
            this.buttonItemEdzLabel.Click += new System.EventHandler(this.buttonItemEdzLabel_Click);
            // 
            // buttonItemEdzDisclaimer
            // 
            this.buttonItemEdzDisclaimer.Name = "buttonItemEdzDisclaimer";
            this.buttonItemEdzDisclaimer.Click += new System.EventHandler(this.buttonItemEdzDisclaimer_Click);
            resources.ApplyResources(this.comboItem76, "comboItem76");
            resources.ApplyResources(this.comboItem77, "comboItem77");
            resources.ApplyResources(this.comboItem78, "comboItem78");
            resources.ApplyResources(this.comboItem79, "comboItem79");
            resources.ApplyResources(this.comboItem80, "comboItem80");
            resources.ApplyResources(this.comboItem81, "comboItem81");
            resources.ApplyResources(this.comboItem64, "comboItem64");
            resources.ApplyResources(this.comboItem65, "comboItem65");
            resources.ApplyResources(this.comboItem66, "comboItem66");
            resources.ApplyResources(this.comboItem67, "comboItem67");
            resources.ApplyResources(this.comboItem68, "comboItem68");
            resources.ApplyResources(this.comboItem69, "comboItem69");
            resources.ApplyResources(this.comboItem70, "comboItem70");
            resources.ApplyResources(this.comboItem71, "comboItem71");
            resources.ApplyResources(this.comboItem72, "comboItem72");
            resources.ApplyResources(this.comboItem73, "comboItem73");
            resources.ApplyResources(this.comboItem74, "comboItem74");
            resources.ApplyResources(this.comboItem75, "comboItem75");
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255,255,255), System.Drawing.Color.FromArgb(178, 58, 0));
            // 
            // slider1
            // 
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.slider1, "slider1");
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.slider1.Value = 0;
            // 
            // labelPosition
            // 
            this.labelPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPosition.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.PaddingLeft = 2;
            this.labelPosition.PaddingRight = 2;
            this.labelPosition.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.Width = 260;
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelPosition,
            this.labelItemVolume,
            this.labelItemSurfaceArea,
            this.labelItemInfo,
            this.InfoHolesInvisible,
            this.infoHolesSelected,
            this.labelItemMemoryUsage,
            this.labelAutoSave,
            this.progressBarItem,
            this.circularProgressItem1,
            this.buttonItemSet2D,
            this.buttonItemSet3D,
            this.buttonItemSetOrtographic,
            this.buttonItemSetPerspective,
            this.sliderItemZoom,
            this.labelItem6,
            this.labelItemStatus});
            this.bar1.Name = "bar1";
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabStop = false;
            // 
            // labelItemVolume
            // 
            this.labelItemVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItemVolume.Name = "labelItemVolume";
            this.labelItemVolume.PaddingLeft = 2;
            this.labelItemVolume.PaddingRight = 2;
            this.labelItemVolume.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelItemVolume.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3});
            resources.ApplyResources(this.labelItemVolume, "labelItemVolume");
            this.labelItemVolume.Width = 120;
            // 
            // labelItem3
            // 
            this.labelItem3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingLeft = 2;
            this.labelItem3.PaddingRight = 2;
            this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem3, "labelItem3");
            this.labelItem3.Width = 150;
            // 
            // labelItemSurfaceArea
            // 
            this.labelItemSurfaceArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemSurfaceArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItemSurfaceArea.Name = "labelItemSurfaceArea";
            this.labelItemSurfaceArea.PaddingLeft = 2;
            this.labelItemSurfaceArea.PaddingRight = 2;
            this.labelItemSurfaceArea.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelItemSurfaceArea.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem5});
            resources.ApplyResources(this.labelItemSurfaceArea, "labelItemSurfaceArea");
            this.labelItemSurfaceArea.Width = 120;
            // 
            // labelItem5
            // 
            this.labelItem5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem5.Name = "labelItem5";
            this.labelItem5.PaddingLeft = 2;
            this.labelItem5.PaddingRight = 2;
            this.labelItem5.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem5, "labelItem5");
            this.labelItem5.Width = 150;
            // 
            // labelItemInfo
            // 
            this.labelItemInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItemInfo.Name = "labelItemInfo";
            this.labelItemInfo.PaddingLeft = 2;
            this.labelItemInfo.PaddingRight = 2;
            this.labelItemInfo.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelItemInfo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem18});
            resources.ApplyResources(this.labelItemInfo, "labelItemInfo");
            this.labelItemInfo.Width = 120;
            // 
            // labelItem18
            // 
            this.labelItem18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem18.Name = "labelItem18";
            this.labelItem18.PaddingLeft = 2;
            this.labelItem18.PaddingRight = 2;
            this.labelItem18.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem18, "labelItem18");
            this.labelItem18.Width = 150;
            // 
            // InfoHolesInvisible
            // 
            this.InfoHolesInvisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InfoHolesInvisible.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.InfoHolesInvisible.Name = "InfoHolesInvisible";
            this.InfoHolesInvisible.PaddingLeft = 2;
            this.InfoHolesInvisible.PaddingRight = 2;
            this.InfoHolesInvisible.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.InfoHolesInvisible.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem63});
            resources.ApplyResources(this.InfoHolesInvisible, "InfoHolesInvisible");
            this.InfoHolesInvisible.Width = 120;
            // 
            // labelItem63
            // 
            this.labelItem63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem63.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem63.Name = "labelItem63";
            this.labelItem63.PaddingLeft = 2;
            this.labelItem63.PaddingRight = 2;
            this.labelItem63.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem63, "labelItem63");
            this.labelItem63.Width = 150;
            // 
            // infoHolesSelected
            // 
            this.infoHolesSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoHolesSelected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.infoHolesSelected.Name = "infoHolesSelected";
            this.infoHolesSelected.PaddingLeft = 2;
            this.infoHolesSelected.PaddingRight = 2;
            this.infoHolesSelected.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.infoHolesSelected.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem70});
            resources.ApplyResources(this.infoHolesSelected, "infoHolesSelected");
            this.infoHolesSelected.Width = 120;
            // 
            // labelItem70
            // 
            this.labelItem70.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem70.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem70.Name = "labelItem70";
            this.labelItem70.PaddingLeft = 2;
            this.labelItem70.PaddingRight = 2;
            this.labelItem70.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem70, "labelItem70");
            this.labelItem70.Width = 150;
            // 
            // labelItemMemoryUsage
            // 
            this.labelItemMemoryUsage.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemMemoryUsage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItemMemoryUsage.Name = "labelItemMemoryUsage";
            this.labelItemMemoryUsage.PaddingLeft = 2;
            this.labelItemMemoryUsage.PaddingRight = 2;
            this.labelItemMemoryUsage.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelItemMemoryUsage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem72});
            resources.ApplyResources(this.labelItemMemoryUsage, "labelItemMemoryUsage");
            this.labelItemMemoryUsage.Visible = false;
            this.labelItemMemoryUsage.Width = 120;
            // 
            // labelItem72
            // 
            this.labelItem72.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem72.Name = "labelItem72";
            this.labelItem72.PaddingLeft = 2;
            this.labelItem72.PaddingRight = 2;
            this.labelItem72.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem72, "labelItem72");
            this.labelItem72.Width = 150;
            // 
            // labelAutoSave
            // 
            this.labelAutoSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAutoSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelAutoSave.Name = "labelAutoSave";
            this.labelAutoSave.PaddingLeft = 2;
            this.labelAutoSave.PaddingRight = 2;
            this.labelAutoSave.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelAutoSave.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem69});
            resources.ApplyResources(this.labelAutoSave, "labelAutoSave");
            this.labelAutoSave.Visible = false;
            this.labelAutoSave.Width = 120;
            // 
            // labelItem69
            // 
            this.labelItem69.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem69.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem69.Name = "labelItem69";
            this.labelItem69.PaddingLeft = 2;
            this.labelItem69.PaddingRight = 2;
            this.labelItem69.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem69, "labelItem69");
            this.labelItem69.Width = 150;
            // 
            // progressBarItem
            // 
            this.progressBarItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarItem.ChunkGradientAngle = 0F;
            this.progressBarItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.progressBarItem.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.progressBarItem.Name = "progressBarItem";
            this.progressBarItem.RecentlyUsed = false;
            this.progressBarItem.Width = 200;
            // 
            // circularProgressItem1
            // 
            this.circularProgressItem1.Name = "circularProgressItem1";
            this.circularProgressItem1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.circularProgressItem1.Visible = false;
            // 
            // buttonItemSet2D
            // 
            this.buttonItemSet2D.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItemSet2D.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItemSet2D.Name = "buttonItemSet2D";
            this.buttonItemSet2D.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItemSet2D, "buttonItemSet2D");
            this.buttonItemSet2D.Click += new System.EventHandler(this.buttonItemSet2D_Click);
            // 
            // buttonItemSet3D
            // 
            this.buttonItemSet3D.Checked = true;
            this.buttonItemSet3D.ForeColor = System.Drawing.Color.White;
            this.buttonItemSet3D.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItemSet3D.Name = "buttonItemSet3D";
            this.buttonItemSet3D.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItemSet3D, "buttonItemSet3D");
            this.buttonItemSet3D.Click += new System.EventHandler(this.buttonItemSet3D_Click);
            // 
            // buttonItemSetOrtographic
            // 
            this.buttonItemSetOrtographic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItemSetOrtographic.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItemSetOrtographic.Name = "buttonItemSetOrtographic";
            this.buttonItemSetOrtographic.Symbol = "\uF1CB";
            this.buttonItemSetOrtographic.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItemSetOrtographic.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItemSetOrtographic, "buttonItemSetOrtographic");
            this.buttonItemSetOrtographic.Click += new System.EventHandler(this.buttonItemSetOrtographic_Click);
            // 
            // buttonItemSetPerspective
            // 
            this.buttonItemSetPerspective.Checked = true;
            this.buttonItemSetPerspective.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItemSetPerspective.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItemSetPerspective.Name = "buttonItemSetPerspective";
            this.buttonItemSetPerspective.Symbol = "\uF1B2";
            this.buttonItemSetPerspective.SymbolColor = System.Drawing.Color.White;
            this.buttonItemSetPerspective.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItemSetPerspective, "buttonItemSetPerspective");
            this.buttonItemSetPerspective.Click += new System.EventHandler(this.buttonItemSetPerspective_Click);
            // 
            // sliderItemZoom
            // 
            this.sliderItemZoom.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.sliderItemZoom.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderItemZoom.LabelWidth = 1;
            this.sliderItemZoom.Name = "sliderItemZoom";
            this.sliderItemZoom.Step = 5;
            this.sliderItemZoom.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderItemZoom.Value = 10;
            this.sliderItemZoom.Width = 140;
            this.sliderItemZoom.ValueChanged += new System.EventHandler(this.sliderItemZoom_ValueChanged);
            // 
            // labelItem6
            // 
            this.labelItem6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem6.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.labelItem6.Name = "labelItem6";
            this.labelItem6.PaddingLeft = 2;
            this.labelItem6.PaddingRight = 2;
            this.labelItem6.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.labelItem6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem7});
            resources.ApplyResources(this.labelItem6, "labelItem6");
            this.labelItem6.Width = 15;
            // 
            // labelItem7
            // 
            this.labelItem7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItem7.Name = "labelItem7";
            this.labelItem7.PaddingLeft = 2;
            this.labelItem7.PaddingRight = 2;
            this.labelItem7.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            resources.ApplyResources(this.labelItem7, "labelItem7");
            this.labelItem7.Width = 150;
            // 
            // labelItemStatus
            // 
            this.labelItemStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelItemStatus.Name = "labelItemStatus";
            resources.ApplyResources(this.labelItemStatus, "labelItemStatus");
            // 
            // buttonItem5
            // 
            this.buttonItem5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItem5.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Symbol = "\uF1B2";
            this.buttonItem5.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItem5, "buttonItem5");
            // 
            // buttonItem6
            // 
            this.buttonItem6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItem6.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Symbol = "\uF1B2";
            this.buttonItem6.SymbolSize = 11F;
            resources.ApplyResources(this.buttonItem6, "buttonItem6");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // nodeNominal
            // 
            this.nodeNominal.CheckBoxVisible = true;
            this.nodeNominal.Checked = true;
            this.nodeNominal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeNominal.Name = "nodeNominal";
            resources.ApplyResources(this.nodeNominal, "nodeNominal");
            // 
            // nodeCumulative
            // 
            this.nodeCumulative.CheckBoxVisible = true;
            this.nodeCumulative.Checked = true;
            this.nodeCumulative.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeCumulative.Name = "nodeCumulative";
            resources.ApplyResources(this.nodeCumulative, "nodeCumulative");
            // 
            // nodeTieup
            // 
            this.nodeTieup.CheckBoxVisible = true;
            this.nodeTieup.Checked = true;
            this.nodeTieup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeTieup.Name = "nodeTieup";
            resources.ApplyResources(this.nodeTieup, "nodeTieup");
            // 
            // nodeCilynder
            // 
            this.nodeCilynder.CheckBoxVisible = true;
            this.nodeCilynder.Checked = true;
            this.nodeCilynder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeCilynder.Name = "nodeCilynder";
            resources.ApplyResources(this.nodeCilynder, "nodeCilynder");
            // 
            // nodeFirstBorehole
            // 
            this.nodeFirstBorehole.CheckBoxVisible = true;
            this.nodeFirstBorehole.Checked = true;
            this.nodeFirstBorehole.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeFirstBorehole.Name = "nodeFirstBorehole";
            resources.ApplyResources(this.nodeFirstBorehole, "nodeFirstBorehole");
            // 
            // nodeIsolineText
            // 
            this.nodeIsolineText.CheckBoxVisible = true;
            this.nodeIsolineText.Checked = true;
            this.nodeIsolineText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeIsolineText.Name = "nodeIsolineText";
            resources.ApplyResources(this.nodeIsolineText, "nodeIsolineText");
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
            this.expandableSplitter1.ExpandableControl = this.advTree1;
            this.expandableSplitter1.Expanded = false;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabStop = false;
            this.expandableSplitter1.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter1_ExpandedChanged);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.AllowExternalDrop = false;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.GridRowLines = true;
            this.advTree1.HotTracking = true;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeBorehole,
            this.nodeRow,
            this.nodeTiming,
            this.nodeGeometric,
            this.nodeRuler});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeClick);
            // 
            // nodeBorehole
            // 
            this.nodeBorehole.CheckBoxThreeState = true;
            this.nodeBorehole.CheckBoxVisible = true;
            this.nodeBorehole.Checked = true;
            this.nodeBorehole.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeBorehole.Expanded = true;
            this.nodeBorehole.Image = global::WinFormsGraphicsDevice.Properties.Resources.hole_edit;
            this.nodeBorehole.Name = "nodeBorehole";
            this.nodeBorehole.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeNumber,
            this.nodeText,
            this.nodeDiameter,
            this.nodeInclination,
            this.nodeAzimuth,
            this.nodeCharge,
            this.boretrak,
            this.Visible,
            this.nodeWaterColumn,
            this.nodeLength,
            this.nodeBurden,
            this.nodeSpacing,
            this.node19,
            this.node20,
            this.node21,
            this.node22,
            this.node23,
            this.node24,
            this.node25,
            this.node26});
            resources.ApplyResources(this.nodeBorehole, "nodeBorehole");
            // 
            // nodeNumber
            // 
            this.nodeNumber.CheckBoxVisible = true;
            this.nodeNumber.Checked = true;
            this.nodeNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeNumber.Expanded = true;
            this.nodeNumber.Name = "nodeNumber";
            resources.ApplyResources(this.nodeNumber, "nodeNumber");
            // 
            // nodeText
            // 
            this.nodeText.CheckBoxVisible = true;
            this.nodeText.Checked = true;
            this.nodeText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeText.Name = "nodeText";
            resources.ApplyResources(this.nodeText, "nodeText");
            // 
            // nodeDiameter
            // 
            this.nodeDiameter.CheckBoxVisible = true;
            this.nodeDiameter.Checked = true;
            this.nodeDiameter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeDiameter.Name = "nodeDiameter";
            resources.ApplyResources(this.nodeDiameter, "nodeDiameter");
            // 
            // nodeInclination
            // 
            this.nodeInclination.CheckBoxVisible = true;
            this.nodeInclination.Checked = true;
            this.nodeInclination.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeInclination.Name = "nodeInclination";
            resources.ApplyResources(this.nodeInclination, "nodeInclination");
            // 
            // nodeAzimuth
            // 
            this.nodeAzimuth.CheckBoxVisible = true;
            this.nodeAzimuth.Checked = true;
            this.nodeAzimuth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeAzimuth.Name = "nodeAzimuth";
            resources.ApplyResources(this.nodeAzimuth, "nodeAzimuth");
            // 
            // nodeCharge
            // 
            this.nodeCharge.CheckBoxVisible = true;
            this.nodeCharge.Checked = true;
            this.nodeCharge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeCharge.Name = "nodeCharge";
            resources.ApplyResources(this.nodeCharge, "nodeCharge");
            // 
            // boretrak
            // 
            this.boretrak.CheckBoxVisible = true;
            this.boretrak.Name = "boretrak";
            resources.ApplyResources(this.boretrak, "boretrak");
            // 
            // Visible
            // 
            this.Visible.CheckBoxVisible = true;
            this.Visible.Checked = true;
            this.Visible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Visible.Name = "Visible";
            resources.ApplyResources(this.Visible, "Visible");
            // 
            // nodeWaterColumn
            // 
            this.nodeWaterColumn.CheckBoxVisible = true;
            this.nodeWaterColumn.Checked = true;
            this.nodeWaterColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeWaterColumn.Name = "nodeWaterColumn";
            resources.ApplyResources(this.nodeWaterColumn, "nodeWaterColumn");
            // 
            // nodeLength
            // 
            this.nodeLength.CheckBoxVisible = true;
            this.nodeLength.Checked = true;
            this.nodeLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeLength.Name = "nodeLength";
            resources.ApplyResources(this.nodeLength, "nodeLength");
            // 
            // nodeBurden
            // 
            this.nodeBurden.CheckBoxVisible = true;
            this.nodeBurden.Name = "nodeBurden";
            resources.ApplyResources(this.nodeBurden, "nodeBurden");
            // 
            // nodeSpacing
            // 
            this.nodeSpacing.CheckBoxVisible = true;
            this.nodeSpacing.Name = "nodeSpacing";
            resources.ApplyResources(this.nodeSpacing, "nodeSpacing");
            // 
            // node19
            // 
            this.node19.CheckBoxVisible = true;
            this.node19.Name = "node19";
            resources.ApplyResources(this.node19, "node19");
            // 
            // node20
            // 
            this.node20.CheckBoxVisible = true;
            this.node20.Name = "node20";
            resources.ApplyResources(this.node20, "node20");
            // 
            // node21
            // 
            this.node21.CheckBoxVisible = true;
            this.node21.Name = "node21";
            resources.ApplyResources(this.node21, "node21");
            // 
            // node22
            // 
            this.node22.CheckBoxVisible = true;
            this.node22.Name = "node22";
            resources.ApplyResources(this.node22, "node22");
            // 
            // node23
            // 
            this.node23.CheckBoxVisible = true;
            this.node23.Name = "node23";
            resources.ApplyResources(this.node23, "node23");
            // 
            // node24
            // 
            this.node24.CheckBoxVisible = true;
            this.node24.Name = "node24";
            resources.ApplyResources(this.node24, "node24");
            // 
            // node25
            // 
            this.node25.CheckBoxVisible = true;
            this.node25.Name = "node25";
            resources.ApplyResources(this.node25, "node25");
            // 
            // node26
            // 
            this.node26.CheckBoxVisible = true;
            this.node26.Name = "node26";
            resources.ApplyResources(this.node26, "node26");
            // 
            // nodeRow
            // 
            this.nodeRow.CheckBoxThreeState = true;
            this.nodeRow.CheckBoxVisible = true;
            this.nodeRow.Checked = true;
            this.nodeRow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRow.Expanded = true;
            this.nodeRow.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_row;
            this.nodeRow.Name = "nodeRow";
            this.nodeRow.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeShowRow,
            this.nodeRowNumber,
            this.nodeRowShowWarning});
            resources.ApplyResources(this.nodeRow, "nodeRow");
            // 
            // nodeShowRow
            // 
            this.nodeShowRow.CheckBoxVisible = true;
            this.nodeShowRow.Checked = true;
            this.nodeShowRow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeShowRow.Name = "nodeShowRow";
            resources.ApplyResources(this.nodeShowRow, "nodeShowRow");
            // 
            // nodeRowNumber
            // 
            this.nodeRowNumber.CheckBoxVisible = true;
            this.nodeRowNumber.Checked = true;
            this.nodeRowNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRowNumber.Name = "nodeRowNumber";
            resources.ApplyResources(this.nodeRowNumber, "nodeRowNumber");
            // 
            // nodeRowShowWarning
            // 
            this.nodeRowShowWarning.CheckBoxVisible = true;
            this.nodeRowShowWarning.Checked = true;
            this.nodeRowShowWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRowShowWarning.Name = "nodeRowShowWarning";
            resources.ApplyResources(this.nodeRowShowWarning, "nodeRowShowWarning");
            // 
            // nodeTiming
            // 
            this.nodeTiming.CheckBoxThreeState = true;
            this.nodeTiming.CheckBoxVisible = true;
            this.nodeTiming.Checked = true;
            this.nodeTiming.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeTiming.Expanded = true;
            this.nodeTiming.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_delay;
            this.nodeTiming.Name = "nodeTiming";
            this.nodeTiming.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node4,
            this.node5,
            this.node6,
            this.node7,
            this.node8,
            this.node9,
            this.node10,
            this.nodeIsolineArrow,
            this.nodeDeckTime,
            this.nodeShowExtraDet,
            this.node16,
            this.node17,
            this.node27});
            resources.ApplyResources(this.nodeTiming, "nodeTiming");
            // 
            // node4
            // 
            this.node4.CheckBoxVisible = true;
            this.node4.Checked = true;
            this.node4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node4.Name = "node4";
            resources.ApplyResources(this.node4, "node4");
            // 
            // node5
            // 
            this.node5.CheckBoxVisible = true;
            this.node5.Checked = true;
            this.node5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node5.Name = "node5";
            resources.ApplyResources(this.node5, "node5");
            // 
            // node6
            // 
            this.node6.CheckBoxVisible = true;
            this.node6.Checked = true;
            this.node6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node6.Name = "node6";
            resources.ApplyResources(this.node6, "node6");
            // 
            // node7
            // 
            this.node7.CheckBoxVisible = true;
            this.node7.Checked = true;
            this.node7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node7.Name = "node7";
            resources.ApplyResources(this.node7, "node7");
            // 
            // node8
            // 
            this.node8.CheckBoxVisible = true;
            this.node8.Checked = true;
            this.node8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node8.Name = "node8";
            resources.ApplyResources(this.node8, "node8");
            // 
            // node9
            // 
            this.node9.CheckBoxVisible = true;
            this.node9.Checked = true;
            this.node9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node9.Name = "node9";
            resources.ApplyResources(this.node9, "node9");
            // 
            // node10
            // 
            this.node10.CheckBoxVisible = true;
            this.node10.Checked = true;
            this.node10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node10.Name = "node10";
            resources.ApplyResources(this.node10, "node10");
            // 
            // nodeIsolineArrow
            // 
            this.nodeIsolineArrow.CheckBoxVisible = true;
            this.nodeIsolineArrow.Checked = true;
            this.nodeIsolineArrow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeIsolineArrow.Name = "nodeIsolineArrow";
            resources.ApplyResources(this.nodeIsolineArrow, "nodeIsolineArrow");
            // 
            // nodeDeckTime
            // 
            this.nodeDeckTime.CheckBoxVisible = true;
            this.nodeDeckTime.Checked = true;
            this.nodeDeckTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeDeckTime.Name = "nodeDeckTime";
            resources.ApplyResources(this.nodeDeckTime, "nodeDeckTime");
            // 
            // nodeShowExtraDet
            // 
            this.nodeShowExtraDet.CheckBoxVisible = true;
            this.nodeShowExtraDet.Checked = true;
            this.nodeShowExtraDet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeShowExtraDet.Name = "nodeShowExtraDet";
            resources.ApplyResources(this.nodeShowExtraDet, "nodeShowExtraDet");
            // 
            // node16
            // 
            this.node16.CheckBoxVisible = true;
            this.node16.Name = "node16";
            resources.ApplyResources(this.node16, "node16");
            // 
            // node17
            // 
            this.node17.CheckBoxVisible = true;
            this.node17.Name = "node17";
            resources.ApplyResources(this.node17, "node17");
            // 
            // node27
            // 
            this.node27.CheckBoxVisible = true;
            this.node27.Name = "node27";
            resources.ApplyResources(this.node27, "node27");
            // 
            // nodeGeometric
            // 
            this.nodeGeometric.CheckBoxThreeState = true;
            this.nodeGeometric.CheckBoxVisible = true;
            this.nodeGeometric.Checked = true;
            this.nodeGeometric.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeGeometric.Expanded = true;
            this.nodeGeometric.Image = global::WinFormsGraphicsDevice.Properties.Resources.polygon29x32;
            this.nodeGeometric.Name = "nodeGeometric";
            this.nodeGeometric.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node11,
            this.node12,
            this.node13,
            this.node14,
            this.node15});
            resources.ApplyResources(this.nodeGeometric, "nodeGeometric");
            // 
            // node11
            // 
            this.node11.CheckBoxVisible = true;
            this.node11.Checked = true;
            this.node11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node11.Name = "node11";
            resources.ApplyResources(this.node11, "node11");
            // 
            // node12
            // 
            this.node12.CheckBoxVisible = true;
            this.node12.Checked = true;
            this.node12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node12.Name = "node12";
            resources.ApplyResources(this.node12, "node12");
            // 
            // node13
            // 
            this.node13.CheckBoxVisible = true;
            this.node13.Checked = true;
            this.node13.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node13.Name = "node13";
            resources.ApplyResources(this.node13, "node13");
            // 
            // node14
            // 
            this.node14.CheckBoxVisible = true;
            this.node14.Checked = true;
            this.node14.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node14.Name = "node14";
            resources.ApplyResources(this.node14, "node14");
            // 
            // node15
            // 
            this.node15.CheckBoxVisible = true;
            this.node15.Checked = true;
            this.node15.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node15.Name = "node15";
            resources.ApplyResources(this.node15, "node15");
            // 
            // nodeRuler
            // 
            this.nodeRuler.CheckBoxThreeState = true;
            this.nodeRuler.CheckBoxVisible = true;
            this.nodeRuler.Checked = true;
            this.nodeRuler.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRuler.Expanded = true;
            this.nodeRuler.Image = global::WinFormsGraphicsDevice.Properties.Resources.Regua2;
            this.nodeRuler.Name = "nodeRuler";
            this.nodeRuler.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRulerLabel,
            this.nodeRulerVisible,
            this.node18});
            resources.ApplyResources(this.nodeRuler, "nodeRuler");
            // 
            // nodeRulerLabel
            // 
            this.nodeRulerLabel.CheckBoxVisible = true;
            this.nodeRulerLabel.Checked = true;
            this.nodeRulerLabel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRulerLabel.Name = "nodeRulerLabel";
            resources.ApplyResources(this.nodeRulerLabel, "nodeRulerLabel");
            // 
            // nodeRulerVisible
            // 
            this.nodeRulerVisible.CheckBoxVisible = true;
            this.nodeRulerVisible.Checked = true;
            this.nodeRulerVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeRulerVisible.Name = "nodeRulerVisible";
            resources.ApplyResources(this.nodeRulerVisible, "nodeRulerVisible");
            // 
            // node18
            // 
            this.node18.CheckBoxVisible = true;
            this.node18.Checked = true;
            this.node18.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node18.Name = "node18";
            resources.ApplyResources(this.node18, "node18");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // node1
            // 
            this.node1.CheckBoxVisible = true;
            this.node1.Checked = true;
            this.node1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // node2
            // 
            this.node2.CheckBoxVisible = true;
            this.node2.Checked = true;
            this.node2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            resources.ApplyResources(this.node2, "node2");
            // 
            // node3
            // 
            this.node3.CheckBoxVisible = true;
            this.node3.Checked = true;
            this.node3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node3.Expanded = true;
            this.node3.Name = "node3";
            resources.ApplyResources(this.node3, "node3");
            // 
            // expandableSplitter2
            // 
            this.expandableSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.expandableSplitter2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter2, "expandableSplitter2");
            this.expandableSplitter2.ExpandableControl = this.panelBlastProperties;
            this.expandableSplitter2.Expanded = false;
            this.expandableSplitter2.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.ExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter2.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.expandableSplitter2.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.Name = "expandableSplitter2";
            this.expandableSplitter2.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter2.TabStop = false;
            this.expandableSplitter2.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter2_ExpandedChanged);
            // 
            // panelBlastProperties
            // 
            resources.ApplyResources(this.panelBlastProperties, "panelBlastProperties");
            this.panelBlastProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelBlastProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelBlastProperties.Controls.Add(this.checkBoxBlastingMat);
            this.panelBlastProperties.Controls.Add(this.doubleInputBenchHighTheoretical);
            this.panelBlastProperties.Controls.Add(this.labelX7);
            this.panelBlastProperties.Controls.Add(this.expandableSplitter4);
            this.panelBlastProperties.Controls.Add(this.doubleInputSpacingTheoretical);
            this.panelBlastProperties.Controls.Add(this.doubleInputBurdenTheoretical);
            this.panelBlastProperties.Controls.Add(this.buttonCommentsPreLoaded);
            this.panelBlastProperties.Controls.Add(this.comboBoxRockPropertie);
            this.panelBlastProperties.Controls.Add(this.richTextBoxComments);
            this.panelBlastProperties.Controls.Add(this.labelX18);
            this.panelBlastProperties.Controls.Add(this.buttonX1);
            this.panelBlastProperties.Controls.Add(this.buttonX2);
            this.panelBlastProperties.Controls.Add(this.labelX17);
            this.panelBlastProperties.Controls.Add(this.dateTimePickerDateToday);
            this.panelBlastProperties.Controls.Add(this.textBoxDBResponsible);
            this.panelBlastProperties.Controls.Add(this.textBoxShotfirer);
            this.panelBlastProperties.Controls.Add(this.textBoxLocation);
            this.panelBlastProperties.Controls.Add(this.textBoxCountry);
            this.panelBlastProperties.Controls.Add(this.labelX16);
            this.panelBlastProperties.Controls.Add(this.labelX27);
            this.panelBlastProperties.Controls.Add(this.labelX26);
            this.panelBlastProperties.Controls.Add(this.labelX15);
            this.panelBlastProperties.Controls.Add(this.labelX14);
            this.panelBlastProperties.Controls.Add(this.labelX13);
            this.panelBlastProperties.Controls.Add(this.labelX12);
            this.panelBlastProperties.Controls.Add(this.textBoxSiteName);
            this.panelBlastProperties.Controls.Add(this.labelX11);
            this.panelBlastProperties.Controls.Add(this.labelX25);
            this.panelBlastProperties.Controls.Add(this.labelX10);
            this.panelBlastProperties.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelBlastProperties.Name = "panelBlastProperties";
            this.panelBlastProperties.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelBlastProperties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelBlastProperties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelBlastProperties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelBlastProperties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelBlastProperties.Style.GradientAngle = 90;
            // 
            // checkBoxBlastingMat
            // 
            resources.ApplyResources(this.checkBoxBlastingMat, "checkBoxBlastingMat");
            this.checkBoxBlastingMat.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxBlastingMat.Name = "checkBoxBlastingMat";
            this.checkBoxBlastingMat.UseVisualStyleBackColor = true;
            // 
            // doubleInputBenchHighTheoretical
            // 
            this.doubleInputBenchHighTheoretical.AllowEmptyState = false;
            this.doubleInputBenchHighTheoretical.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBenchHighTheoretical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBenchHighTheoretical.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBenchHighTheoretical.ForeColor = System.Drawing.Color.Black;
            this.doubleInputBenchHighTheoretical.Increment = 1;
            resources.ApplyResources(this.doubleInputBenchHighTheoretical, "doubleInputBenchHighTheoretical");
            this.doubleInputBenchHighTheoretical.MaxValue = 1000;
            this.doubleInputBenchHighTheoretical.MinValue = 0.1;
            this.doubleInputBenchHighTheoretical.Name = "doubleInputBenchHighTheoretical";
            this.doubleInputBenchHighTheoretical.ShowUpDown = true;
            this.doubleInputBenchHighTheoretical.Value = 3;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.ForeColor = System.Drawing.Color.DimGray;
            this.labelX7.Name = "labelX7";
            // 
            // expandableSplitter4
            // 
            this.expandableSplitter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.expandableSplitter4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter4.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter4.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter4, "expandableSplitter4");
            this.expandableSplitter4.ExpandableControl = this.panelBlastProperties;
            this.expandableSplitter4.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter4.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter4.ExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter4.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter4.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter4.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter4.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter4.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter4.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter4.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.expandableSplitter4.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter4.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter4.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter4.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter4.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter4.HotExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter4.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter4.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter4.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter4.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter4.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter4.Name = "expandableSplitter4";
            this.expandableSplitter4.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter4.TabStop = false;
            // 
            // doubleInputSpacingTheoretical
            // 
            this.doubleInputSpacingTheoretical.AllowEmptyState = false;
            this.doubleInputSpacingTheoretical.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputSpacingTheoretical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputSpacingTheoretical.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputSpacingTheoretical.ForeColor = System.Drawing.Color.Black;
            this.doubleInputSpacingTheoretical.Increment = 1;
            resources.ApplyResources(this.doubleInputSpacingTheoretical, "doubleInputSpacingTheoretical");
            this.doubleInputSpacingTheoretical.MaxValue = 100;
            this.doubleInputSpacingTheoretical.MinValue = 0.1;
            this.doubleInputSpacingTheoretical.Name = "doubleInputSpacingTheoretical";
            this.doubleInputSpacingTheoretical.ShowUpDown = true;
            this.doubleInputSpacingTheoretical.Value = 3;
            // 
            // doubleInputBurdenTheoretical
            // 
            this.doubleInputBurdenTheoretical.AllowEmptyState = false;
            this.doubleInputBurdenTheoretical.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBurdenTheoretical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBurdenTheoretical.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBurdenTheoretical.ForeColor = System.Drawing.Color.Black;
            this.doubleInputBurdenTheoretical.Increment = 1;
            resources.ApplyResources(this.doubleInputBurdenTheoretical, "doubleInputBurdenTheoretical");
            this.doubleInputBurdenTheoretical.MaxValue = 100;
            this.doubleInputBurdenTheoretical.MinValue = 0.1;
            this.doubleInputBurdenTheoretical.Name = "doubleInputBurdenTheoretical";
            this.doubleInputBurdenTheoretical.ShowUpDown = true;
            this.doubleInputBurdenTheoretical.Value = 3;
            // 
            // buttonCommentsPreLoaded
            // 
            this.buttonCommentsPreLoaded.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCommentsPreLoaded.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonCommentsPreLoaded, "buttonCommentsPreLoaded");
            this.buttonCommentsPreLoaded.Name = "buttonCommentsPreLoaded";
            this.buttonCommentsPreLoaded.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonCommentsPreLoaded.Symbol = "57899";
            this.buttonCommentsPreLoaded.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonCommentsPreLoaded.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonCommentsPreLoaded.SymbolSize = 13F;
        }
    }
}
