/*
 * Configures the main form's ribbon, including its export, pattern, import, rotation and hole-type
 * menus, and wires their event handlers.
 */
namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Begins initialization and suspends layout on many controls, and none of these are ended
        /// or resumed before the method returns.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAttenuation)).BeginInit();
            this.superTabControlPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkVod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkRws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDensityBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBulk)).BeginInit();
            this.superTabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputExplosiveLenghtDynamicPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDistanceDynamicPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputHoleLenghtDynamicPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDynamicPressure)).BeginInit();
            this.superTabControlPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputExtraCostUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExtraCosts)).BeginInit();
            this.superTabControlPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyCartridge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeVod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCrushingFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountCartridge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeRws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgePrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCartridge)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.superTabControlPanel4.SuspendLayout();
            this.superTabControlPanelConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.panelBlastProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBenchHighTheoretical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputSpacingTheoretical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBurdenTheoretical)).BeginInit();
            this.panelLoginAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllBlasts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAllProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAccessoriesDatagridview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.CaptionVisible = true;
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel13);
            this.ribbonControl1.Controls.Add(this.ribbonPanel7);
            this.ribbonControl1.Controls.Add(this.ribbonPanel10);
            this.ribbonControl1.Controls.Add(this.ribbonPanel8);
            this.ribbonControl1.Controls.Add(this.ribbonPanel11);
            this.ribbonControl1.Controls.Add(this.ribbonPanel12);
            this.ribbonControl1.Controls.Add(this.ribbonPanel9);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel5);
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Controls.Add(this.ribbonPanel4);
            this.ribbonControl1.Controls.Add(this.ribbonPanel6);
            this.ribbonControl1.Controls.Add(this.pictureBoxCompanyLogo);
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ForeColor = System.Drawing.Color.Black;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFile,
            this.ribbonTabItem1,
            this.buttonTopography,
            this.ribbonTabItem2,
            this.buttonBoreholes,
            this.buttonCharge,
            this.buttonTiming,
            this.buttonElectronic,
            this.ribbonTabItem3,
            this.ribbonTabItemAttenuationLaw,
            this.ribbonTabItemAttenuationMap,
            this.ribbonTabItemMelbemex,
            this.ribbonTabItemJalberen,
            this.ribbonTabItemGarvobex,
            this.buttonItemUltraDesign,
            this.buttonItemLinkEco,
            this.buttonItem52,
            this.buttonItem40,
            this.buttonItemShare,
            this.buttonItemNewMessages});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSave,
            this.buttonItemOpenFilequeick,
            this.buttonItemPrint,
            this.buttonItemUndo,
            this.buttonItemRedo,
            this.buttonItemViewTools,
            this.qatCustomizeItem1});
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.SystemText.MaximizeRibbonText");
            this.ribbonControl1.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.SystemText.MinimizeRibbonText");
            this.ribbonControl1.SystemText.QatAddItemText = resources.GetString("ribbonControl1.SystemText.QatAddItemText");
            this.ribbonControl1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.SystemText.QatCustomizeMenuLabel");
            this.ribbonControl1.SystemText.QatCustomizeText = resources.GetString("ribbonControl1.SystemText.QatCustomizeText");
            this.ribbonControl1.SystemText.QatDialogAddButton = resources.GetString("ribbonControl1.SystemText.QatDialogAddButton");
            this.ribbonControl1.SystemText.QatDialogCancelButton = resources.GetString("ribbonControl1.SystemText.QatDialogCancelButton");
            this.ribbonControl1.SystemText.QatDialogCaption = resources.GetString("ribbonControl1.SystemText.QatDialogCaption");
            this.ribbonControl1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonControl1.SystemText.QatDialogCategoriesLabel");
            this.ribbonControl1.SystemText.QatDialogOkButton = resources.GetString("ribbonControl1.SystemText.QatDialogOkButton");
            this.ribbonControl1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonControl1.SystemText.QatDialogPlacementCheckbox");
            this.ribbonControl1.SystemText.QatDialogRemoveButton = resources.GetString("ribbonControl1.SystemText.QatDialogRemoveButton");
            this.ribbonControl1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceAboveRibbonText");
            this.ribbonControl1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceBelowRibbonText");
            this.ribbonControl1.SystemText.QatRemoveItemText = resources.GetString("ribbonControl1.SystemText.QatRemoveItemText");
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.UseCustomizeDialog = false;
            this.ribbonControl1.SelectedRibbonTabChanged += new System.EventHandler(this.ribbonControl1_SelectedRibbonTabChanged);
            // 
            // ribbonPanel3
            // 
            // 
            // 
            // 
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel3.Controls.Add(this.ribbonBar40);
            this.ribbonPanel3.Controls.Add(this.ribbonBar13);
            this.ribbonPanel3.Controls.Add(this.ribbonBar6);
            this.ribbonPanel3.Controls.Add(this.ribbonBar5);
            this.ribbonPanel3.Controls.Add(this.ribbonBar30);
            this.ribbonPanel3.Controls.Add(this.ribbonBar4);
            resources.ApplyResources(this.ribbonPanel3, "ribbonPanel3");
            this.ribbonPanel3.Name = "ribbonPanel3";
            // 
            // 
            // 
            this.ribbonPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar40
            // 
            this.ribbonBar40.AutoOverflowEnabled = true;
            this.ribbonBar40.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar40.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar40.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar40, "ribbonBar40");
            this.ribbonBar40.DragDropSupport = true;
            this.ribbonBar40.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem77,
            this.buttonItem90});
            this.ribbonBar40.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar40.Name = "ribbonBar40";
            this.ribbonBar40.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar40.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar40.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem77
            // 
            this.buttonItem77.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem77.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem77.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem77.Name = "buttonItem77";
            this.buttonItem77.SubItemsExpandWidth = 14;
            this.buttonItem77.Symbol = "\uF074";
            this.buttonItem77.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItem77, "buttonItem77");
            this.buttonItem77.Click += new System.EventHandler(this.buttonItem77_Click);
            // 
            // buttonItem90
            // 
            this.buttonItem90.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem90.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem90.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem90.Name = "buttonItem90";
            this.buttonItem90.SubItemsExpandWidth = 14;
            this.buttonItem90.Symbol = "\uF080";
            this.buttonItem90.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItem90, "buttonItem90");
            this.buttonItem90.Click += new System.EventHandler(this.buttonItem90_Click);
            // 
            // ribbonBar13
            // 
            this.ribbonBar13.AutoOverflowEnabled = true;
            this.ribbonBar13.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar13.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar13, "ribbonBar13");
            this.ribbonBar13.DragDropSupport = true;
            this.ribbonBar13.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem2});
            this.ribbonBar13.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar13.Name = "ribbonBar13";
            this.ribbonBar13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar13.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar13.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem2
            // 
            this.buttonItem2.AutoExpandOnClick = true;
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportBoreholeToCsv,
            this.buttonItemExportBoreholeToIredes,
            this.buttonItemExportCenterOfBlast,
            this.buttonItemExportToDXF,
            this.buttonItemExportJalberen,
            this.buttonItemExportBoreholeJsonFormat});
            this.buttonItem2.SubItemsExpandWidth = 14;
            this.buttonItem2.Symbol = "58054";
            this.buttonItem2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(200)))), ((int)(((byte)(126)))));
            this.buttonItem2.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonItem2.SymbolSize = 25F;
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            // 
            // buttonItemExportBoreholeToCsv
            // 
            this.buttonItemExportBoreholeToCsv.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportBoreholeToCsv.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportBoreholeToCsv.Image = global::WinFormsGraphicsDevice.Properties.Resources.csv;
            this.buttonItemExportBoreholeToCsv.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportBoreholeToCsv.Name = "buttonItemExportBoreholeToCsv";
            this.buttonItemExportBoreholeToCsv.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportBoreholeToCsv, "buttonItemExportBoreholeToCsv");
            this.buttonItemExportBoreholeToCsv.Click += new System.EventHandler(this.buttonItemExportBoreholeToCsv_Click);
            // 
            // buttonItemExportBoreholeToIredes
            // 
            this.buttonItemExportBoreholeToIredes.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportBoreholeToIredes.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportBoreholeToIredes.Image = global::WinFormsGraphicsDevice.Properties.Resources.iredes;
            this.buttonItemExportBoreholeToIredes.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportBoreholeToIredes.Name = "buttonItemExportBoreholeToIredes";
            this.buttonItemExportBoreholeToIredes.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportBoreholeToIredes, "buttonItemExportBoreholeToIredes");
            this.buttonItemExportBoreholeToIredes.Click += new System.EventHandler(this.buttonItemExportBoreholeToIredes_Click);
            // 
            // buttonItemExportCenterOfBlast
            // 
            this.buttonItemExportCenterOfBlast.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportCenterOfBlast.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportCenterOfBlast.Image = global::WinFormsGraphicsDevice.Properties.Resources.txtFile;
            this.buttonItemExportCenterOfBlast.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportCenterOfBlast.Name = "buttonItemExportCenterOfBlast";
            this.buttonItemExportCenterOfBlast.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportCenterChangeSystemCoordinates});
            this.buttonItemExportCenterOfBlast.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportCenterOfBlast, "buttonItemExportCenterOfBlast");
            this.buttonItemExportCenterOfBlast.Click += new System.EventHandler(this.buttonItemExportCenterOfBlast_Click);
            // 
            // buttonItemExportCenterChangeSystemCoordinates
            // 
            this.buttonItemExportCenterChangeSystemCoordinates.Name = "buttonItemExportCenterChangeSystemCoordinates";
            resources.ApplyResources(this.buttonItemExportCenterChangeSystemCoordinates, "buttonItemExportCenterChangeSystemCoordinates");
            this.buttonItemExportCenterChangeSystemCoordinates.Click += new System.EventHandler(this.buttonItemExportCenterChangeSystemCoordinates_Click);
            // 
            // buttonItemExportToDXF
            // 
            this.buttonItemExportToDXF.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportToDXF.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportToDXF.Image = global::WinFormsGraphicsDevice.Properties.Resources.dxfIcon29x32;
            this.buttonItemExportToDXF.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportToDXF.Name = "buttonItemExportToDXF";
            this.buttonItemExportToDXF.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportToDXF, "buttonItemExportToDXF");
            this.buttonItemExportToDXF.Click += new System.EventHandler(this.buttonItemExportToDXF_Click);
            // 
            // buttonItemExportJalberen
            // 
            this.buttonItemExportJalberen.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportJalberen.Name = "buttonItemExportJalberen";
            resources.ApplyResources(this.buttonItemExportJalberen, "buttonItemExportJalberen");
            this.buttonItemExportJalberen.Visible = false;
            this.buttonItemExportJalberen.Click += new System.EventHandler(this.buttonItemExportJalberen_Click);
            // 
            // buttonItemExportBoreholeJsonFormat
            // 
            this.buttonItemExportBoreholeJsonFormat.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportBoreholeJsonFormat.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportBoreholeJsonFormat.Image = global::WinFormsGraphicsDevice.Properties.Resources.jsonIcon2;
            this.buttonItemExportBoreholeJsonFormat.ImageFixedSize = new System.Drawing.Size(29, 32);
            this.buttonItemExportBoreholeJsonFormat.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportBoreholeJsonFormat.Name = "buttonItemExportBoreholeJsonFormat";
            this.buttonItemExportBoreholeJsonFormat.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportBoreholeJsonFormat, "buttonItemExportBoreholeJsonFormat");
            this.buttonItemExportBoreholeJsonFormat.Click += new System.EventHandler(this.buttonItemExportBoreholeJsonFormat_Click);
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.AutoOverflowEnabled = true;
            this.ribbonBar6.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar6, "ribbonBar6");
            this.ribbonBar6.DragDropSupport = true;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPattern,
            this.buttonItemImportPattern,
            this.itemContainer16,
            this.buttonItem50});
            this.ribbonBar6.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar6.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemPattern
            // 
            this.buttonItemPattern.AutoCheckOnClick = true;
            this.buttonItemPattern.AutoCollapseOnClick = false;
            this.buttonItemPattern.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPattern.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemPattern.Image = global::WinFormsGraphicsDevice.Properties.Resources.create_pattern;
            this.buttonItemPattern.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPattern.Name = "buttonItemPattern";
            this.buttonItemPattern.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftP);
            this.buttonItemPattern.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemPatternFromBack,
            this.buttonItemEditBurdenSpacing,
            this.buttonItemHoleAlongLine,
            this.buttonItemBetweenCrestLine,
            this.buttonItemHolesBackCrestPolygon});
            this.buttonItemPattern.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemPattern, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemPattern.SuperTooltip"), resources.GetString("buttonItemPattern.SuperTooltip1"), resources.GetString("buttonItemPattern.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.create_pattern, ((System.Drawing.Image)(resources.GetObject("buttonItemPattern.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemPattern.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemPattern, "buttonItemPattern");
            this.buttonItemPattern.Click += new System.EventHandler(this.buttonItemPattern_Click);
            // 
            // buttonItemPatternFromBack
            // 
            this.buttonItemPatternFromBack.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPatternFromBack.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemPatternFromBack.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemPatternFromBack.Name = "buttonItemPatternFromBack";
            this.superTooltip1.SetSuperTooltip(this.buttonItemPatternFromBack, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemPatternFromBack.SuperTooltip"), resources.GetString("buttonItemPatternFromBack.SuperTooltip1"), resources.GetString("buttonItemPatternFromBack.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("buttonItemPatternFromBack.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("buttonItemPatternFromBack.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemPatternFromBack.SuperTooltip5")))));
            this.buttonItemPatternFromBack.Symbol = "\uF103";
            this.buttonItemPatternFromBack.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemPatternFromBack, "buttonItemPatternFromBack");
            this.buttonItemPatternFromBack.Click += new System.EventHandler(this.buttonItemPatternFromBack_Click);
            // 
            // buttonItemEditBurdenSpacing
            // 
            this.buttonItemEditBurdenSpacing.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditBurdenSpacing.Name = "buttonItemEditBurdenSpacing";
            this.buttonItemEditBurdenSpacing.Symbol = "\uF047";
            this.buttonItemEditBurdenSpacing.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemEditBurdenSpacing, "buttonItemEditBurdenSpacing");
            this.buttonItemEditBurdenSpacing.Click += new System.EventHandler(this.buttonItemEditBurdenSpacing_Click);
            // 
            // buttonItemHoleAlongLine
            // 
            this.buttonItemHoleAlongLine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHoleAlongLine.Name = "buttonItemHoleAlongLine";
            this.buttonItemHoleAlongLine.Symbol = "59620";
            this.buttonItemHoleAlongLine.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemHoleAlongLine.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemHoleAlongLine, "buttonItemHoleAlongLine");
            this.buttonItemHoleAlongLine.Click += new System.EventHandler(this.buttonItemHoleAlongLine_Click);
            // 
            // buttonItemBetweenCrestLine
            // 
            this.buttonItemBetweenCrestLine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemBetweenCrestLine.Name = "buttonItemBetweenCrestLine";
            this.buttonItemBetweenCrestLine.Symbol = "59605";
            this.buttonItemBetweenCrestLine.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemBetweenCrestLine.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemBetweenCrestLine, "buttonItemBetweenCrestLine");
            this.buttonItemBetweenCrestLine.Click += new System.EventHandler(this.buttonItemBetweenCrestLine_Click);
            // 
            // buttonItemHolesBackCrestPolygon
            // 
            this.buttonItemHolesBackCrestPolygon.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHolesBackCrestPolygon.Name = "buttonItemHolesBackCrestPolygon";
            this.buttonItemHolesBackCrestPolygon.Symbol = "58303";
            this.buttonItemHolesBackCrestPolygon.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemHolesBackCrestPolygon.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemHolesBackCrestPolygon, "buttonItemHolesBackCrestPolygon");
            this.buttonItemHolesBackCrestPolygon.Click += new System.EventHandler(this.buttonItemHolesBackCrestPolygon_Click);
            // 
            // buttonItemImportPattern
            // 
            this.buttonItemImportPattern.AutoExpandOnClick = true;
            this.buttonItemImportPattern.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemImportPattern.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportPattern.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_pattern;
            this.buttonItemImportPattern.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemImportPattern.Name = "buttonItemImportPattern";
            this.buttonItemImportPattern.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemImportTerrain2,
            this.buttonItemImportDefault,
            this.buttonItemImportIRedes,
            this.buttonItemImportHoleFromPicture});
            this.buttonItemImportPattern.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportPattern, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportPattern.SuperTooltip"), resources.GetString("buttonItemImportPattern.SuperTooltip1"), resources.GetString("buttonItemImportPattern.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_pattern, ((System.Drawing.Image)(resources.GetObject("buttonItemImportPattern.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportPattern.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemImportPattern, "buttonItemImportPattern");
            // 
            // buttonItemImportTerrain2
            // 
            this.buttonItemImportTerrain2.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportTerrain2.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_terrain;
            this.buttonItemImportTerrain2.Name = "buttonItemImportTerrain2";
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportTerrain2, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportTerrain2.SuperTooltip"), resources.GetString("buttonItemImportTerrain2.SuperTooltip1"), resources.GetString("buttonItemImportTerrain2.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_terrain, ((System.Drawing.Image)(resources.GetObject("buttonItemImportTerrain2.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportTerrain2.SuperTooltip4")))));
            this.buttonItemImportTerrain2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemImportTerrain2, "buttonItemImportTerrain2");
            this.buttonItemImportTerrain2.Click += new System.EventHandler(this.buttonItemImportPatternAsTerrain);
            // 
            // buttonItemImportDefault
            // 
            this.buttonItemImportDefault.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportDefault.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_pattern;
            this.buttonItemImportDefault.Name = "buttonItemImportDefault";
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportDefault, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportDefault.SuperTooltip"), resources.GetString("buttonItemImportDefault.SuperTooltip1"), resources.GetString("buttonItemImportDefault.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_pattern, ((System.Drawing.Image)(resources.GetObject("buttonItemImportDefault.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportDefault.SuperTooltip4")))));
            this.buttonItemImportDefault.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemImportDefault, "buttonItemImportDefault");
            this.buttonItemImportDefault.Click += new System.EventHandler(this.buttonItemImportPattern_Click);
            // 
            // buttonItemImportIRedes
            // 
            this.buttonItemImportIRedes.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportIRedes.Image = global::WinFormsGraphicsDevice.Properties.Resources.iredes;
            this.buttonItemImportIRedes.Name = "buttonItemImportIRedes";
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportIRedes, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportIRedes.SuperTooltip"), resources.GetString("buttonItemImportIRedes.SuperTooltip1"), resources.GetString("buttonItemImportIRedes.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.iredes, ((System.Drawing.Image)(resources.GetObject("buttonItemImportIRedes.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportIRedes.SuperTooltip4")))));
            this.buttonItemImportIRedes.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemImportIRedes, "buttonItemImportIRedes");
            this.buttonItemImportIRedes.Click += new System.EventHandler(this.buttonItemImportIRedes_Click);
            // 
            // buttonItemImportHoleFromPicture
            // 
            this.buttonItemImportHoleFromPicture.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportHoleFromPicture.Name = "buttonItemImportHoleFromPicture";
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportHoleFromPicture, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportHoleFromPicture.SuperTooltip"), resources.GetString("buttonItemImportHoleFromPicture.SuperTooltip1"), resources.GetString("buttonItemImportHoleFromPicture.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_pattern, ((System.Drawing.Image)(resources.GetObject("buttonItemImportHoleFromPicture.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportHoleFromPicture.SuperTooltip4")))));
            this.buttonItemImportHoleFromPicture.Symbol = "\uF03E";
            this.buttonItemImportHoleFromPicture.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemImportHoleFromPicture, "buttonItemImportHoleFromPicture");
            this.buttonItemImportHoleFromPicture.Click += new System.EventHandler(this.buttonItemImportHoleFromPicture_Click);
            // 
            // itemContainer16
            // 
            // 
            // 
            // 
            this.itemContainer16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer16.ItemSpacing = 3;
            this.itemContainer16.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem46,
            this.buttonItemImportPolygon});
            // 
            // 
            // 
            this.itemContainer16.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem46
            // 
            this.buttonItem46.AutoExpandOnClick = true;
            this.buttonItem46.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem46.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem46.Image = global::WinFormsGraphicsDevice.Properties.Resources.rotatePattern44x24;
            this.buttonItem46.Name = "buttonItem46";
            this.buttonItem46.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRotate90Right,
            this.buttonItem32,
            this.buttonItem43,
            this.buttonItem78,
            this.buttonItem79,
            this.itemContainer32});
            this.buttonItem46.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem46, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem46.SuperTooltip"), resources.GetString("buttonItem46.SuperTooltip1"), resources.GetString("buttonItem46.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.rotatePattern44x24, ((System.Drawing.Image)(resources.GetObject("buttonItem46.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem46.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem46, "buttonItem46");
            this.buttonItem46.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.buttonItem46_PopupOpen);
            this.buttonItem46.PopupClose += new System.EventHandler(this.buttonItem46_PopupClose);
            // 
            // buttonItemRotate90Right
            // 
            this.buttonItemRotate90Right.AutoCollapseOnClick = false;
            this.buttonItemRotate90Right.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemRotate90Right.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemRotate90Right.Image = global::WinFormsGraphicsDevice.Properties.Resources.Turn_right;
            this.buttonItemRotate90Right.Name = "buttonItemRotate90Right";
            this.buttonItemRotate90Right.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.buttonItemRotate90Right.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemRotate90Right, "buttonItemRotate90Right");
            this.buttonItemRotate90Right.Click += new System.EventHandler(this.buttonItemRotate90Right_Click);
            // 
            // buttonItem32
            // 
            this.buttonItem32.AutoCollapseOnClick = false;
            this.buttonItem32.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem32.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem32.Image = global::WinFormsGraphicsDevice.Properties.Resources.Turn_left;
            this.buttonItem32.Name = "buttonItem32";
            this.buttonItem32.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.buttonItem32.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem32, "buttonItem32");
            this.buttonItem32.Click += new System.EventHandler(this.buttonItem32_Click);
            // 
            // buttonItem43
            // 
            this.buttonItem43.AutoCollapseOnClick = false;
            this.buttonItem43.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem43.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem43.Image = global::WinFormsGraphicsDevice.Properties.Resources.Turn_vertically;
            this.buttonItem43.Name = "buttonItem43";
            this.buttonItem43.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up));
            this.buttonItem43.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem43, "buttonItem43");
            this.buttonItem43.Click += new System.EventHandler(this.buttonItem43_Click);
            // 
            // buttonItem78
            // 
            this.buttonItem78.AutoCollapseOnClick = false;
            this.buttonItem78.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem78.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem78.Image = global::WinFormsGraphicsDevice.Properties.Resources.Turn_horizontaly;
            this.buttonItem78.Name = "buttonItem78";
            this.buttonItem78.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down));
            this.buttonItem78.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem78, "buttonItem78");
            this.buttonItem78.Click += new System.EventHandler(this.buttonItem78_Click);
            // 
            // buttonItem79
            // 
            this.buttonItem79.Enabled = false;
            this.buttonItem79.FixedSize = new System.Drawing.Size(165, 5);
            this.buttonItem79.ForeColor = System.Drawing.Color.Black;
            this.buttonItem79.Name = "buttonItem79";
            // 
            // itemContainer32
            // 
            // 
            // 
            // 
            this.itemContainer32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer32.ItemSpacing = 0;
            this.itemContainer32.Name = "itemContainer32";
            this.itemContainer32.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItemRotateBoreholesDegrees,
            this.itemContainer33,
            this.buttonItem3ApplyRotation});
            // 
            // 
            // 
            this.itemContainer32.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxItemRotateBoreholesDegrees
            // 
            this.textBoxItemRotateBoreholesDegrees.AutoCollapseOnClick = false;
            this.textBoxItemRotateBoreholesDegrees.Name = "textBoxItemRotateBoreholesDegrees";
            resources.ApplyResources(this.textBoxItemRotateBoreholesDegrees, "textBoxItemRotateBoreholesDegrees");
            this.textBoxItemRotateBoreholesDegrees.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemRotateBoreholesDegrees.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemRotateBoreholesDegrees_KeyDown);
            this.textBoxItemRotateBoreholesDegrees.LostFocus += new System.EventHandler(this.textBoxItemRotateBoreholesDegrees_LostFocus);
            this.textBoxItemRotateBoreholesDegrees.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemRotateBoreholesDegrees_MouseDown);
            // 
            // itemContainer33
            // 
            // 
            // 
            // 
            this.itemContainer33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer33.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer33.Name = "itemContainer33";
            this.itemContainer33.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem80,
            this.buttonItem81});
            // 
            // 
            // 
            this.itemContainer33.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem80
            // 
            this.buttonItem80.AutoCollapseOnClick = false;
            this.buttonItem80.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem80.ClickAutoRepeat = true;
            this.buttonItem80.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem80.Name = "buttonItem80";
            this.buttonItem80.Click += new System.EventHandler(this.buttonItem80_Click);
            // 
            // buttonItem81
            // 
            this.buttonItem81.AutoCollapseOnClick = false;
            this.buttonItem81.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem81.ClickAutoRepeat = true;
            this.buttonItem81.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem81.Name = "buttonItem81";
            this.buttonItem81.Click += new System.EventHandler(this.buttonItem81_Click);
            // 
            // buttonItem3ApplyRotation
            // 
            this.buttonItem3ApplyRotation.AutoCollapseOnClick = false;
            this.buttonItem3ApplyRotation.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem3ApplyRotation.Name = "buttonItem3ApplyRotation";
            resources.ApplyResources(this.buttonItem3ApplyRotation, "buttonItem3ApplyRotation");
            this.buttonItem3ApplyRotation.Click += new System.EventHandler(this.buttonItem3ApplyRotation_Click);
            // 
            // buttonItemImportPolygon
            // 
            this.buttonItemImportPolygon.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemImportPolygon.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportPolygon.Image = global::WinFormsGraphicsDevice.Properties.Resources.importPolygon44x24;
            this.buttonItemImportPolygon.Name = "buttonItemImportPolygon";
            this.buttonItemImportPolygon.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
            this.buttonItemImportPolygon.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportPolygon, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportPolygon.SuperTooltip"), resources.GetString("buttonItemImportPolygon.SuperTooltip1"), resources.GetString("buttonItemImportPolygon.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.importPolygon44x24, ((System.Drawing.Image)(resources.GetObject("buttonItemImportPolygon.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportPolygon.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemImportPolygon, "buttonItemImportPolygon");
            this.buttonItemImportPolygon.Click += new System.EventHandler(this.buttonItemImportPolygon_Click);
            // 
            // buttonItem50
            // 
            this.buttonItem50.AutoExpandOnClick = true;
            this.buttonItem50.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem50.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem50.Image = global::WinFormsGraphicsDevice.Properties.Resources.holes_type;
            this.buttonItem50.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem50.Name = "buttonItem50";
            this.buttonItem50.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem9,
            this.buttonItem30,
            this.itemContainer18,
            this.buttonItem31,
            this.itemContainer19,
            this.buttonItem88,
            this.itemContainer20,
            this.buttonItem89,
            this.itemContainer21,
            this.itemContainer73});
            this.buttonItem50.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem50, "buttonItem50");
            this.buttonItem50.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.buttonItem50_PopupOpen);
            // 
            // labelItem9
            // 
            this.labelItem9.AutoCollapseOnClick = false;
            this.labelItem9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem9.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem9.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem9.Name = "labelItem9";
            this.labelItem9.PaddingBottom = 1;
            this.labelItem9.PaddingLeft = 10;
            this.labelItem9.PaddingTop = 1;
            this.labelItem9.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem9, "labelItem9");
            // 
            // buttonItem30
            // 
            this.buttonItem30.Enabled = false;
            this.buttonItem30.FixedSize = new System.Drawing.Size(165, 5);
            this.buttonItem30.ForeColor = System.Drawing.Color.Black;
            this.buttonItem30.Name = "buttonItem30";
            // 
            // itemContainer18
            // 
            // 
            // 
            // 
            this.itemContainer18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemProductionHoles,
            this.colorPickerDropDownProductionHole});
            // 
            // 
            // 
            this.itemContainer18.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemProductionHoles
            // 
            this.buttonItemProductionHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemProductionHoles.FixedSize = new System.Drawing.Size(150, 40);
            this.buttonItemProductionHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_row;
            this.buttonItemProductionHoles.Name = "buttonItemProductionHoles";
            resources.ApplyResources(this.buttonItemProductionHoles, "buttonItemProductionHoles");
            this.buttonItemProductionHoles.Click += new System.EventHandler(this.buttonItemProductionHoles_Click);
            // 
            // colorPickerDropDownProductionHole
            // 
            this.colorPickerDropDownProductionHole.AutoCollapseOnClick = false;
            this.colorPickerDropDownProductionHole.AutoExpandOnClick = true;
            this.colorPickerDropDownProductionHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerDropDownProductionHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.colorPickerDropDownProductionHole.Name = "colorPickerDropDownProductionHole";
            this.colorPickerDropDownProductionHole.Symbol = "\uF04D";
            this.colorPickerDropDownProductionHole.SymbolSize = 12F;
            this.colorPickerDropDownProductionHole.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDownProductionHole_SelectedColorChanged);
            // 
            // buttonItem31
            // 
            this.buttonItem31.Enabled = false;
            this.buttonItem31.FixedSize = new System.Drawing.Size(165, 5);
            this.buttonItem31.ForeColor = System.Drawing.Color.Black;
            this.buttonItem31.Name = "buttonItem31";
            // 
            // itemContainer19
            // 
            // 
            // 
            // 
            this.itemContainer19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemBufferHoles,
            this.colorPickerDropDownBufferHole});
            // 
            // 
            // 
            this.itemContainer19.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemBufferHoles
            // 
            this.buttonItemBufferHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemBufferHoles.FixedSize = new System.Drawing.Size(150, 40);
            this.buttonItemBufferHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Buffer_Blastholes;
            this.buttonItemBufferHoles.Name = "buttonItemBufferHoles";
            resources.ApplyResources(this.buttonItemBufferHoles, "buttonItemBufferHoles");
            this.buttonItemBufferHoles.Click += new System.EventHandler(this.buttonItemBufferHoles_Click);
            // 
            // colorPickerDropDownBufferHole
            // 
            this.colorPickerDropDownBufferHole.AutoCollapseOnClick = false;
            this.colorPickerDropDownBufferHole.AutoExpandOnClick = true;
            this.colorPickerDropDownBufferHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerDropDownBufferHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.colorPickerDropDownBufferHole.Name = "colorPickerDropDownBufferHole";
            this.colorPickerDropDownBufferHole.Symbol = "\uF04D";
            this.colorPickerDropDownBufferHole.SymbolSize = 12F;
            this.colorPickerDropDownBufferHole.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDownProductionHole_SelectedColorChanged);
            // 
            // buttonItem88
            // 
            this.buttonItem88.Enabled = false;
            this.buttonItem88.FixedSize = new System.Drawing.Size(165, 5);
            this.buttonItem88.ForeColor = System.Drawing.Color.Black;
            this.buttonItem88.Name = "buttonItem88";
            // 
            // itemContainer20
            // 
            // 
            // 
            // 
            this.itemContainer20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer20.Name = "itemContainer20";
            this.itemContainer20.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemContourHoles,
            this.colorPickerDropDownContourHole});
            // 
            // 
            // 
            this.itemContainer20.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemContourHoles
            // 
            this.buttonItemContourHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemContourHoles.FixedSize = new System.Drawing.Size(150, 40);
            this.buttonItemContourHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Contour_Blastholes;
            this.buttonItemContourHoles.Name = "buttonItemContourHoles";
            resources.ApplyResources(this.buttonItemContourHoles, "buttonItemContourHoles");
            this.buttonItemContourHoles.Click += new System.EventHandler(this.buttonItemContourHoles_Click);
            // 
            // colorPickerDropDownContourHole
            // 
            this.colorPickerDropDownContourHole.AutoCollapseOnClick = false;
            this.colorPickerDropDownContourHole.AutoExpandOnClick = true;
            this.colorPickerDropDownContourHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerDropDownContourHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.colorPickerDropDownContourHole.Name = "colorPickerDropDownContourHole";
            this.colorPickerDropDownContourHole.Symbol = "\uF04D";
            this.colorPickerDropDownContourHole.SymbolSize = 12F;
            this.colorPickerDropDownContourHole.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDownProductionHole_SelectedColorChanged);
            // 
            // buttonItem89
            // 
            this.buttonItem89.Enabled = false;
            this.buttonItem89.FixedSize = new System.Drawing.Size(165, 5);
            this.buttonItem89.ForeColor = System.Drawing.Color.Black;
            this.buttonItem89.Name = "buttonItem89";
            // 
            // itemContainer21
            // 
            // 
            // 
            // 
            this.itemContainer21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer21.Name = "itemContainer21";
            this.itemContainer21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGhostHoles,
            this.colorPickerDropDownGhostHole});
            // 
            // 
            // 
            this.itemContainer21.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemGhostHoles
            // 
            this.buttonItemGhostHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemGhostHoles.FixedSize = new System.Drawing.Size(150, 40);
            this.buttonItemGhostHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Ghost_Blasthole;
            this.buttonItemGhostHoles.Name = "buttonItemGhostHoles";
            resources.ApplyResources(this.buttonItemGhostHoles, "buttonItemGhostHoles");
            this.buttonItemGhostHoles.Click += new System.EventHandler(this.buttonItemGhostHoles_Click);
            // 
            // colorPickerDropDownGhostHole
            // 
            this.colorPickerDropDownGhostHole.AutoCollapseOnClick = false;
            this.colorPickerDropDownGhostHole.AutoExpandOnClick = true;
            this.colorPickerDropDownGhostHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerDropDownGhostHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.colorPickerDropDownGhostHole.Name = "colorPickerDropDownGhostHole";
            this.colorPickerDropDownGhostHole.Symbol = "\uF04D";
            this.colorPickerDropDownGhostHole.SymbolSize = 12F;
            this.colorPickerDropDownGhostHole.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDownProductionHole_SelectedColorChanged);
            // 
            // itemContainer73
            // 
            // 
            // 
            // 
            this.itemContainer73.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer73.Name = "itemContainer73";
            this.itemContainer73.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemFirstHole,
            this.colorPickerDropDownFirstRow});
            // 
            // 
            // 
            this.itemContainer73.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemFirstHole
            // 
            this.buttonItemFirstHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemFirstHole.FixedSize = new System.Drawing.Size(150, 40);
            this.buttonItemFirstHole.Image = global::WinFormsGraphicsDevice.Properties.Resources.first_row;
            this.buttonItemFirstHole.Name = "buttonItemFirstHole";
            resources.ApplyResources(this.buttonItemFirstHole, "buttonItemFirstHole");
            this.buttonItemFirstHole.Click += new System.EventHandler(this.buttonItemFirstHole_Click);
            // 
            // colorPickerDropDownFirstRow
            // 
            this.colorPickerDropDownFirstRow.AutoCollapseOnClick = false;
            this.colorPickerDropDownFirstRow.AutoExpandOnClick = true;
            this.colorPickerDropDownFirstRow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerDropDownFirstRow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.colorPickerDropDownFirstRow.Name = "colorPickerDropDownFirstRow";
            this.colorPickerDropDownFirstRow.Symbol = "\uF04D";
            this.colorPickerDropDownFirstRow.SymbolSize = 12F;
            this.colorPickerDropDownFirstRow.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDownProductionHole_SelectedColorChanged);
            // 
            // ribbonBar5
            // 
            this.ribbonBar5.AutoOverflowEnabled = true;
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar5, "ribbonBar5");
            this.ribbonBar5.DragDropSupport = true;
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer49,
            this.itemContainer14,
            this.itemContainer15,
            this.buttonItem18,
            this.buttonItem19});
            this.ribbonBar5.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        }
    }
}
