#pragma warning disable 0114 // hides inherited member
namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonItemDeckDelay.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckDelay.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckDelay.Image = global::WinFormsGraphicsDevice.Properties.Resources.deckMode32;
            this.buttonItemDeckDelay.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckDelay.Name = "buttonItemDeckDelay";
            this.buttonItemDeckDelay.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckDelay, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckDelay.SuperTooltip"), resources.GetString("buttonItemDeckDelay.SuperTooltip1"), resources.GetString("buttonItemDeckDelay.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.deckMode31, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckDelay.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckDelay.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckDelay, "buttonItemDeckDelay");
            this.buttonItemDeckDelay.Click += new System.EventHandler(this.buttonItemDeckDelay_Click);
            // 
            // buttonItemDeckInhole
            // 
            this.buttonItemDeckInhole.AutoCheckOnClick = true;
            this.buttonItemDeckInhole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckInhole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckInhole.Image = global::WinFormsGraphicsDevice.Properties.Resources.deckMode21;
            this.buttonItemDeckInhole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckInhole.Name = "buttonItemDeckInhole";
            this.buttonItemDeckInhole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckInhole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckInhole.SuperTooltip"), resources.GetString("buttonItemDeckInhole.SuperTooltip1"), resources.GetString("buttonItemDeckInhole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.deckMode21, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckInhole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckInhole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckInhole, "buttonItemDeckInhole");
            this.buttonItemDeckInhole.Click += new System.EventHandler(this.buttonItemDeckInhole_Click);
            // 
            // buttonItemConnectDecks
            // 
            this.buttonItemConnectDecks.AutoCheckOnClick = true;
            this.buttonItemConnectDecks.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemConnectDecks.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemConnectDecks.Image = global::WinFormsGraphicsDevice.Properties.Resources.addDeck;
            this.buttonItemConnectDecks.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemConnectDecks.Name = "buttonItemConnectDecks";
            this.buttonItemConnectDecks.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemConnectDecks, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemConnectDecks.SuperTooltip"), resources.GetString("buttonItemConnectDecks.SuperTooltip1"), resources.GetString("buttonItemConnectDecks.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.addDeck, ((System.Drawing.Image)(resources.GetObject("buttonItemConnectDecks.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemConnectDecks.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemConnectDecks, "buttonItemConnectDecks");
            this.buttonItemConnectDecks.Click += new System.EventHandler(this.buttonItemConnectDecks_Click);
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar8.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar8, "ribbonBar8");
            this.ribbonBar8.DragDropSupport = true;
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditTiming,
            this.buttonItemAddConnector,
            this.buttonItemLineConnection,
            this.buttonItemInitiationHole,
            this.buttonItemNoElectricTool,
            this.itemContainer24,
            this.itemContainer25,
            this.buttonItemExtraInitiationSystemNElectric});
            this.ribbonBar8.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar8.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditTiming
            // 
            this.buttonItemEditTiming.AutoCheckOnClick = true;
            this.buttonItemEditTiming.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditTiming.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditTiming.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemEditTiming.Image")));
            this.buttonItemEditTiming.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemEditTiming.Name = "buttonItemEditTiming";
            this.buttonItemEditTiming.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftE);
            this.buttonItemEditTiming.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditTiming, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditTiming.SuperTooltip"), resources.GetString("buttonItemEditTiming.SuperTooltip1"), resources.GetString("buttonItemEditTiming.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.edit_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemEditTiming.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditTiming.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditTiming, "buttonItemEditTiming");
            this.buttonItemEditTiming.Click += new System.EventHandler(this.buttonItemEditTiming_Click);
            // 
            // buttonItemAddConnector
            // 
            this.buttonItemAddConnector.AutoCheckOnClick = true;
            this.buttonItemAddConnector.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAddConnector.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddConnector.Image = global::WinFormsGraphicsDevice.Properties.Resources.add_delay;
            this.buttonItemAddConnector.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAddConnector.Name = "buttonItemAddConnector";
            this.buttonItemAddConnector.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftA);
            this.buttonItemAddConnector.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemAddConnector, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemAddConnector.SuperTooltip"), resources.GetString("buttonItemAddConnector.SuperTooltip1"), resources.GetString("buttonItemAddConnector.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.add_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemAddConnector.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemAddConnector.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemAddConnector, "buttonItemAddConnector");
            this.buttonItemAddConnector.Click += new System.EventHandler(this.buttonItemAddConnector_Click);
            // 
            // buttonItemLineConnection
            // 
            this.buttonItemLineConnection.AutoCheckOnClick = true;
            this.buttonItemLineConnection.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemLineConnection.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemLineConnection.Image = global::WinFormsGraphicsDevice.Properties.Resources.LineConnection;
            this.buttonItemLineConnection.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemLineConnection.Name = "buttonItemLineConnection";
            this.buttonItemLineConnection.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftL);
            this.buttonItemLineConnection.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemLineConnection, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemLineConnection.SuperTooltip"), resources.GetString("buttonItemLineConnection.SuperTooltip1"), resources.GetString("buttonItemLineConnection.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.line_conexion, ((System.Drawing.Image)(resources.GetObject("buttonItemLineConnection.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemLineConnection.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemLineConnection, "buttonItemLineConnection");
            this.buttonItemLineConnection.Click += new System.EventHandler(this.buttonItemLineConnection_Click);
            // 
            // buttonItemInitiationHole
            // 
            this.buttonItemInitiationHole.AutoCheckOnClick = true;
            this.buttonItemInitiationHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInitiationHole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemInitiationHole.Image = global::WinFormsGraphicsDevice.Properties.Resources.first_hole_initiation;
            this.buttonItemInitiationHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemInitiationHole.Name = "buttonItemInitiationHole";
            this.buttonItemInitiationHole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftI);
            this.buttonItemInitiationHole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemInitiationHole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemInitiationHole.SuperTooltip"), resources.GetString("buttonItemInitiationHole.SuperTooltip1"), resources.GetString("buttonItemInitiationHole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.first_hole_initiation, ((System.Drawing.Image)(resources.GetObject("buttonItemInitiationHole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemInitiationHole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemInitiationHole, "buttonItemInitiationHole");
            this.buttonItemInitiationHole.Click += new System.EventHandler(this.buttonItemInitiationHole_Click);
            // 
            // buttonItemNoElectricTool
            // 
            this.buttonItemNoElectricTool.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemNoElectricTool.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemNoElectricTool.Image = global::WinFormsGraphicsDevice.Properties.Resources.timetool3;
            this.buttonItemNoElectricTool.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemNoElectricTool.Name = "buttonItemNoElectricTool";
            this.buttonItemNoElectricTool.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemNoElectricTool, "buttonItemNoElectricTool");
            this.buttonItemNoElectricTool.Click += new System.EventHandler(this.buttonItemNoElectricTool_Click);
            // 
            // itemContainer24
            // 
            // 
            // 
            // 
            this.itemContainer24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer24.ItemSpacing = 3;
            this.itemContainer24.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer24.Name = "itemContainer24";
            this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeleteAllConnections,
            this.buttonItemSelectConnections});
            // 
            // 
            // 
            this.itemContainer24.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDeleteAllConnections
            // 
            this.buttonItemDeleteAllConnections.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeleteAllConnections.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeleteAllConnections.Image = global::WinFormsGraphicsDevice.Properties.Resources.delete_delay;
            this.buttonItemDeleteAllConnections.Name = "buttonItemDeleteAllConnections";
            this.buttonItemDeleteAllConnections.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftD);
            this.buttonItemDeleteAllConnections.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeleteAllConnections, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeleteAllConnections.SuperTooltip"), resources.GetString("buttonItemDeleteAllConnections.SuperTooltip1"), resources.GetString("buttonItemDeleteAllConnections.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemDeleteAllConnections.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeleteAllConnections.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeleteAllConnections, "buttonItemDeleteAllConnections");
            this.buttonItemDeleteAllConnections.Click += new System.EventHandler(this.buttonItemDeleteAllConnections_Click);
            // 
            // buttonItemSelectConnections
            // 
            this.buttonItemSelectConnections.AutoCheckOnClick = true;
            this.buttonItemSelectConnections.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectConnections.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectConnections.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_delay;
            this.buttonItemSelectConnections.Name = "buttonItemSelectConnections";
            this.buttonItemSelectConnections.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftQ);
            this.buttonItemSelectConnections.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSelectConnections, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectConnections.SuperTooltip"), resources.GetString("buttonItemSelectConnections.SuperTooltip1"), resources.GetString("buttonItemSelectConnections.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.select_delay, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectConnections.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectConnections.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSelectConnections, "buttonItemSelectConnections");
            this.buttonItemSelectConnections.Click += new System.EventHandler(this.buttonItemSelectConnections_Click);
            // 
            // itemContainer25
            // 
            // 
            // 
            // 
            this.itemContainer25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer25.ItemSpacing = 3;
            this.itemContainer25.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer25.Name = "itemContainer25";
            this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer26,
            this.itemContainer27});
            // 
            // 
            // 
            this.itemContainer25.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer26
            // 
            // 
            // 
            // 
            this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer26.Name = "itemContainer26";
            this.itemContainer26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDualOrSurface,
            this.comboBoxItemDetonator1});
            // 
            // 
            // 
            this.itemContainer26.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDualOrSurface
            // 
            this.buttonItemDualOrSurface.AutoExpandOnClick = true;
            this.buttonItemDualOrSurface.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDualOrSurface.FixedSize = new System.Drawing.Size(110, 32);
            this.buttonItemDualOrSurface.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDualOrSurface.Image = global::WinFormsGraphicsDevice.Properties.Resources.surface_det22x24;
            this.buttonItemDualOrSurface.Name = "buttonItemDualOrSurface";
            this.buttonItemDualOrSurface.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSurfaceDet,
            this.buttonItemDualDet,
            this.buttonItemCordDet});
            this.buttonItemDualOrSurface.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemDualOrSurface, "buttonItemDualOrSurface");
            // 
            // buttonItemSurfaceDet
            // 
            this.buttonItemSurfaceDet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSurfaceDet.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemSurfaceDet.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSurfaceDet.Image = global::WinFormsGraphicsDevice.Properties.Resources.surface_det22x24;
            this.buttonItemSurfaceDet.Name = "buttonItemSurfaceDet";
            this.buttonItemSurfaceDet.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemSurfaceDet, "buttonItemSurfaceDet");
            this.buttonItemSurfaceDet.Click += new System.EventHandler(this.buttonItemSurfaceDet_Click);
            // 
            // buttonItemDualDet
            // 
            this.buttonItemDualDet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDualDet.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemDualDet.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDualDet.Image = global::WinFormsGraphicsDevice.Properties.Resources.dual_det_22x24;
            this.buttonItemDualDet.Name = "buttonItemDualDet";
            this.buttonItemDualDet.SubItemsExpandWidth = 14;
            this.buttonItemDualDet.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemDualDet, "buttonItemDualDet");
            this.buttonItemDualDet.Click += new System.EventHandler(this.buttonItemSurfaceDet_Click);
            // 
            // buttonItemCordDet
            // 
            this.buttonItemCordDet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCordDet.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemCordDet.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCordDet.Image = global::WinFormsGraphicsDevice.Properties.Resources.det_cord_horizontal_22x24;
            this.buttonItemCordDet.Name = "buttonItemCordDet";
            this.buttonItemCordDet.SubItemsExpandWidth = 14;
            this.buttonItemCordDet.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemCordDet, "buttonItemCordDet");
            this.buttonItemCordDet.Click += new System.EventHandler(this.buttonItemSurfaceDet_Click);
            // 
            // comboBoxItemDetonator1
            // 
            this.comboBoxItemDetonator1.ComboWidth = 150;
            this.comboBoxItemDetonator1.DropDownHeight = 106;
            this.comboBoxItemDetonator1.DropDownWidth = 200;
            this.comboBoxItemDetonator1.ItemHeight = 14;
            this.comboBoxItemDetonator1.Name = "comboBoxItemDetonator1";
            resources.ApplyResources(this.comboBoxItemDetonator1, "comboBoxItemDetonator1");
            this.comboBoxItemDetonator1.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemDetonator1_SelectedIndexChanged);
            // 
            // itemContainer27
            // 
            // 
            // 
            // 
            this.itemContainer27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer27.Name = "itemContainer27";
            this.itemContainer27.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemInholeOrNone,
            this.comboBoxItemDetonator2});
            // 
            // 
            // 
            this.itemContainer27.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemInholeOrNone
            // 
            this.buttonItemInholeOrNone.AutoExpandOnClick = true;
            this.buttonItemInholeOrNone.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInholeOrNone.FixedSize = new System.Drawing.Size(110, 32);
            this.buttonItemInholeOrNone.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemInholeOrNone.Image = global::WinFormsGraphicsDevice.Properties.Resources.downhole_det22x24;
            this.buttonItemInholeOrNone.Name = "buttonItemInholeOrNone";
            this.buttonItemInholeOrNone.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemNoneDet,
            this.buttonItemInholeDet,
            this.buttonItemCordInhole});
            this.buttonItemInholeOrNone.SubItemsExpandWidth = 14;
            this.buttonItemInholeOrNone.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemInholeOrNone, "buttonItemInholeOrNone");
            // 
            // buttonItemNoneDet
            // 
            this.buttonItemNoneDet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemNoneDet.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemNoneDet.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemNoneDet.Name = "buttonItemNoneDet";
            this.buttonItemNoneDet.SubItemsExpandWidth = 14;
            this.buttonItemNoneDet.Symbol = "\uF05E";
            this.buttonItemNoneDet.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemNoneDet, "buttonItemNoneDet");
            this.buttonItemNoneDet.Click += new System.EventHandler(this.buttonItemNoneDet_Click);
            // 
            // buttonItemInholeDet
            // 
            this.buttonItemInholeDet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInholeDet.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemInholeDet.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemInholeDet.Image = global::WinFormsGraphicsDevice.Properties.Resources.downhole_det22x24;
            this.buttonItemInholeDet.Name = "buttonItemInholeDet";
            this.buttonItemInholeDet.SubItemsExpandWidth = 14;
            this.buttonItemInholeDet.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemInholeDet, "buttonItemInholeDet");
            this.buttonItemInholeDet.Click += new System.EventHandler(this.buttonItemNoneDet_Click);
            // 
            // buttonItemCordInhole
            // 
            this.buttonItemCordInhole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCordInhole.FixedSize = new System.Drawing.Size(115, 32);
            this.buttonItemCordInhole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCordInhole.Image = global::WinFormsGraphicsDevice.Properties.Resources.det_cord_22x24;
            this.buttonItemCordInhole.Name = "buttonItemCordInhole";
            this.buttonItemCordInhole.SubItemsExpandWidth = 14;
            this.buttonItemCordInhole.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemCordInhole, "buttonItemCordInhole");
            this.buttonItemCordInhole.Click += new System.EventHandler(this.buttonItemNoneDet_Click);
            // 
            // comboBoxItemDetonator2
            // 
            this.comboBoxItemDetonator2.ComboWidth = 150;
            this.comboBoxItemDetonator2.DropDownHeight = 106;
            this.comboBoxItemDetonator2.DropDownWidth = 200;
            this.comboBoxItemDetonator2.ItemHeight = 14;
            this.comboBoxItemDetonator2.Name = "comboBoxItemDetonator2";
            resources.ApplyResources(this.comboBoxItemDetonator2, "comboBoxItemDetonator2");
            this.comboBoxItemDetonator2.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemDetonator2_SelectedIndexChanged);
            // 
            // buttonItemExtraInitiationSystemNElectric
            // 
            this.buttonItemExtraInitiationSystemNElectric.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExtraInitiationSystemNElectric.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExtraInitiationSystemNElectric.Image = global::WinFormsGraphicsDevice.Properties.Resources.extraCharge;
            this.buttonItemExtraInitiationSystemNElectric.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExtraInitiationSystemNElectric.Name = "buttonItemExtraInitiationSystemNElectric";
            this.buttonItemExtraInitiationSystemNElectric.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemExtraInitiationSystemNElectric, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemExtraInitiationSystemNElectric.SuperTooltip"), resources.GetString("buttonItemExtraInitiationSystemNElectric.SuperTooltip1"), resources.GetString("buttonItemExtraInitiationSystemNElectric.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.extraCharge, ((System.Drawing.Image)(resources.GetObject("buttonItemExtraInitiationSystemNElectric.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemExtraInitiationSystemNElectric.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemExtraInitiationSystemNElectric, "buttonItemExtraInitiationSystemNElectric");
            this.buttonItemExtraInitiationSystemNElectric.Click += new System.EventHandler(this.buttonItemExtraInitiationSystemNElectric_Click);
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel2.Controls.Add(this.ribbonBarReferenceAzimuth);
            this.ribbonPanel2.Controls.Add(this.ribbonBar33);
            this.ribbonPanel2.Controls.Add(this.ribbonBar16);
            this.ribbonPanel2.Controls.Add(this.ribbonBar15);
            this.ribbonPanel2.Controls.Add(this.ribbonBar2);
            resources.ApplyResources(this.ribbonPanel2, "ribbonPanel2");
            this.ribbonPanel2.Name = "ribbonPanel2";
            // 
            // 
            // 
            this.ribbonPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBarReferenceAzimuth
            // 
            this.ribbonBarReferenceAzimuth.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarReferenceAzimuth.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarReferenceAzimuth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarReferenceAzimuth.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarReferenceAzimuth, "ribbonBarReferenceAzimuth");
            this.ribbonBarReferenceAzimuth.DragDropSupport = true;
            this.ribbonBarReferenceAzimuth.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAzimuthReference});
            this.ribbonBarReferenceAzimuth.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarReferenceAzimuth.Name = "ribbonBarReferenceAzimuth";
            this.ribbonBarReferenceAzimuth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBarReferenceAzimuth.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarReferenceAzimuth.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemAzimuthReference
            // 
            this.buttonItemAzimuthReference.AutoCheckOnClick = true;
            this.buttonItemAzimuthReference.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAzimuthReference.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAzimuthReference.Name = "buttonItemAzimuthReference";
            this.buttonItemAzimuthReference.SubItemsExpandWidth = 14;
            this.buttonItemAzimuthReference.Symbol = "57427";
            this.buttonItemAzimuthReference.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(200)))), ((int)(((byte)(126)))));
            this.buttonItemAzimuthReference.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemAzimuthReference, "buttonItemAzimuthReference");
            this.buttonItemAzimuthReference.Click += new System.EventHandler(this.buttonItemAzimuthReference_Click);
            // 
            // ribbonBar33
            // 
            this.ribbonBar33.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar33.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar33.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar33, "ribbonBar33");
            this.ribbonBar33.DragDropSupport = true;
            this.ribbonBar33.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer118});
            this.ribbonBar33.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar33.Name = "ribbonBar33";
            this.ribbonBar33.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar33.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar33.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer118
            // 
            // 
            // 
            // 
            this.itemContainer118.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer118.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer118.Name = "itemContainer118";
            this.itemContainer118.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem67,
            this.comboBoxItemTopographyRock});
            // 
            // 
            // 
            this.itemContainer118.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem67
            // 
            this.labelItem67.Name = "labelItem67";
            resources.ApplyResources(this.labelItem67, "labelItem67");
            // 
            // comboBoxItemTopographyRock
            // 
            this.comboBoxItemTopographyRock.ComboWidth = 125;
            this.comboBoxItemTopographyRock.DropDownHeight = 106;
            this.comboBoxItemTopographyRock.DropDownWidth = 200;
            this.comboBoxItemTopographyRock.ItemHeight = 24;
            this.comboBoxItemTopographyRock.Name = "comboBoxItemTopographyRock";
            resources.ApplyResources(this.comboBoxItemTopographyRock, "comboBoxItemTopographyRock");
            this.comboBoxItemTopographyRock.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemTopographyRock_SelectedIndexChanged);
            // 
            // ribbonBar16
            // 
            this.ribbonBar16.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar16.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar16.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar16, "ribbonBar16");
            this.ribbonBar16.DragDropSupport = true;
            this.ribbonBar16.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportTopography});
            this.ribbonBar16.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar16.Name = "ribbonBar16";
            this.ribbonBar16.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar16.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar16.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemExportTopography
            // 
            this.buttonItemExportTopography.AutoExpandOnClick = true;
            this.buttonItemExportTopography.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportTopography.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportTopography.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportTopography.Name = "buttonItemExportTopography";
            this.buttonItemExportTopography.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem44,
            this.buttonItem11});
            this.buttonItemExportTopography.SubItemsExpandWidth = 14;
            this.buttonItemExportTopography.Symbol = "58054";
            this.buttonItemExportTopography.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(200)))), ((int)(((byte)(126)))));
            this.buttonItemExportTopography.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonItemExportTopography.SymbolSize = 25F;
            resources.ApplyResources(this.buttonItemExportTopography, "buttonItemExportTopography");
            // 
            // buttonItem44
            // 
            this.buttonItem44.AutoExpandOnClick = true;
            this.buttonItem44.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem44.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem44.Image = global::WinFormsGraphicsDevice.Properties.Resources.isoline_view_terreno;
            this.buttonItem44.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem44.Name = "buttonItem44";
            this.buttonItem44.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportTopographyIsolineCSV});
            this.buttonItem44.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem44, "buttonItem44");
            // 
            // buttonItemExportTopographyIsolineCSV
            // 
            this.buttonItemExportTopographyIsolineCSV.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportTopographyIsolineCSV.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportTopographyIsolineCSV.Image = global::WinFormsGraphicsDevice.Properties.Resources.csv;
            this.buttonItemExportTopographyIsolineCSV.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportTopographyIsolineCSV.Name = "buttonItemExportTopographyIsolineCSV";
            this.buttonItemExportTopographyIsolineCSV.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportTopographyIsolineCSV, "buttonItemExportTopographyIsolineCSV");
            this.buttonItemExportTopographyIsolineCSV.Click += new System.EventHandler(this.buttonItemExportTopographyIsolineCSV_Click);
            // 
            // buttonItem11
            // 
            this.buttonItem11.AutoExpandOnClick = true;
            this.buttonItem11.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem11.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem11.Image = global::WinFormsGraphicsDevice.Properties.Resources.AllViews;
            this.buttonItem11.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem11.Name = "buttonItem11";
            this.buttonItem11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemExportTerrainCSV});
            this.buttonItem11.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem11, "buttonItem11");
            // 
            // buttonItemExportTerrainCSV
            // 
            this.buttonItemExportTerrainCSV.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportTerrainCSV.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExportTerrainCSV.Image = global::WinFormsGraphicsDevice.Properties.Resources.csv;
            this.buttonItemExportTerrainCSV.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportTerrainCSV.Name = "buttonItemExportTerrainCSV";
            this.buttonItemExportTerrainCSV.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemExportTerrainCSV, "buttonItemExportTerrainCSV");
            this.buttonItemExportTerrainCSV.Click += new System.EventHandler(this.buttonItemExportTerrainCSV_Click);
            // 
            // ribbonBar15
            // 
            this.ribbonBar15.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar15.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar15.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar15, "ribbonBar15");
            this.ribbonBar15.DragDropSupport = true;
            this.ribbonBar15.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemViews});
            this.ribbonBar15.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar15.Name = "ribbonBar15";
            this.ribbonBar15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar15.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemViews
            // 
            this.buttonItemViews.AutoExpandOnClick = true;
            this.buttonItemViews.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViews.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViews.Image = global::WinFormsGraphicsDevice.Properties.Resources.AllViews;
            this.buttonItemViews.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViews.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemViews.Name = "buttonItemViews";
            this.buttonItemViews.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemViewAll,
            this.buttonItemViewFreeFace,
            this.buttonItemViewCrestToe,
            this.buttonItemViewCriticalBurden,
            this.buttonItemViewsDot,
            this.buttonItemViewIsolines});
            this.buttonItemViews.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemViews, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemViews.SuperTooltip"), resources.GetString("buttonItemViews.SuperTooltip1"), resources.GetString("buttonItemViews.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.AllViews, ((System.Drawing.Image)(resources.GetObject("buttonItemViews.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemViews.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemViews, "buttonItemViews");
            // 
            // buttonItemViewAll
            // 
            this.buttonItemViewAll.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewAll.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewAll.Image = global::WinFormsGraphicsDevice.Properties.Resources.AllViews;
            this.buttonItemViewAll.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewAll.Name = "buttonItemViewAll";
            resources.ApplyResources(this.buttonItemViewAll, "buttonItemViewAll");
            this.buttonItemViewAll.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // buttonItemViewFreeFace
            // 
            this.buttonItemViewFreeFace.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewFreeFace.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewFreeFace.Image = global::WinFormsGraphicsDevice.Properties.Resources.free_face;
            this.buttonItemViewFreeFace.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewFreeFace.Name = "buttonItemViewFreeFace";
            resources.ApplyResources(this.buttonItemViewFreeFace, "buttonItemViewFreeFace");
            this.buttonItemViewFreeFace.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // buttonItemViewCrestToe
            // 
            this.buttonItemViewCrestToe.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewCrestToe.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewCrestToe.Image = global::WinFormsGraphicsDevice.Properties.Resources.view_crest_toe;
            this.buttonItemViewCrestToe.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewCrestToe.Name = "buttonItemViewCrestToe";
            resources.ApplyResources(this.buttonItemViewCrestToe, "buttonItemViewCrestToe");
            this.buttonItemViewCrestToe.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // buttonItemViewCriticalBurden
            // 
            this.buttonItemViewCriticalBurden.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewCriticalBurden.Enabled = false;
            this.buttonItemViewCriticalBurden.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewCriticalBurden.Image = global::WinFormsGraphicsDevice.Properties.Resources.color_view_face;
            this.buttonItemViewCriticalBurden.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewCriticalBurden.Name = "buttonItemViewCriticalBurden";
            this.buttonItemViewCriticalBurden.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textBoxItem1});
            resources.ApplyResources(this.buttonItemViewCriticalBurden, "buttonItemViewCriticalBurden");
            this.buttonItemViewCriticalBurden.Visible = false;
            this.buttonItemViewCriticalBurden.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // textBoxItem1
            // 
            this.textBoxItem1.AutoCollapseOnClick = false;
            this.textBoxItem1.Name = "textBoxItem1";
            resources.ApplyResources(this.textBoxItem1, "textBoxItem1");
            this.textBoxItem1.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // buttonItemViewsDot
            // 
            this.buttonItemViewsDot.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewsDot.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewsDot.Image = global::WinFormsGraphicsDevice.Properties.Resources.dot_viem_terreno;
            this.buttonItemViewsDot.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewsDot.Name = "buttonItemViewsDot";
            resources.ApplyResources(this.buttonItemViewsDot, "buttonItemViewsDot");
            this.buttonItemViewsDot.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // buttonItemViewIsolines
            // 
            this.buttonItemViewIsolines.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemViewIsolines.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemViewIsolines.Image = global::WinFormsGraphicsDevice.Properties.Resources.isoline_view_terreno1;
            this.buttonItemViewIsolines.ImageFixedSize = new System.Drawing.Size(30, 32);
            this.buttonItemViewIsolines.Name = "buttonItemViewIsolines";
            resources.ApplyResources(this.buttonItemViewIsolines, "buttonItemViewIsolines");
            this.buttonItemViewIsolines.Click += new System.EventHandler(this.buttonItem40_Click);
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar2, "ribbonBar2");
            this.ribbonBar2.DragDropSupport = true;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemImportTerrain,
            this.buttonItemImportLayer,
            this.galleryContainer1,
            this.buttonItemGeoReference,
            this.buttonItem33,
            this.buttonItemOutlayers,
            this.itemContainer1,
            this.itemContainer2,
            this.buttonItemEditCloud,
            this.buttonItemEliminateTriangles});
            this.ribbonBar2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemImportTerrain
            // 
            this.buttonItemImportTerrain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemImportTerrain.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportTerrain.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_terrain;
            this.buttonItemImportTerrain.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemImportTerrain.Name = "buttonItemImportTerrain";
            this.buttonItemImportTerrain.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlT);
            this.buttonItemImportTerrain.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportTerrain, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportTerrain.SuperTooltip"), resources.GetString("buttonItemImportTerrain.SuperTooltip1"), resources.GetString("buttonItemImportTerrain.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_terrain, ((System.Drawing.Image)(resources.GetObject("buttonItemImportTerrain.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportTerrain.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemImportTerrain, "buttonItemImportTerrain");
            this.buttonItemImportTerrain.Click += new System.EventHandler(this.buttonItemImportTerrain_Click);
            // 
            // buttonItemImportLayer
            // 
            this.buttonItemImportLayer.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemImportLayer.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemImportLayer.Image = global::WinFormsGraphicsDevice.Properties.Resources.import_layer;
            this.buttonItemImportLayer.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemImportLayer.Name = "buttonItemImportLayer";
            this.buttonItemImportLayer.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
            this.buttonItemImportLayer.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemImportLayer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemImportLayer.SuperTooltip"), resources.GetString("buttonItemImportLayer.SuperTooltip1"), resources.GetString("buttonItemImportLayer.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.import_layer, ((System.Drawing.Image)(resources.GetObject("buttonItemImportLayer.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemImportLayer.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemImportLayer, "buttonItemImportLayer");
            this.buttonItemImportLayer.Click += new System.EventHandler(this.buttonItemImportLayer_Click);
            // 
            // galleryContainer1
            // 
            // 
            // 
            // 
            this.galleryContainer1.BackgroundStyle.Class = "RibbonGalleryContainer";
            this.galleryContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.galleryContainer1.FixedSize = new System.Drawing.Size(250, 0);
            this.galleryContainer1.MinimumSize = new System.Drawing.Size(58, 58);
            this.galleryContainer1.Name = "galleryContainer1";
            this.galleryContainer1.StretchGallery = true;
            this.galleryContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemModel1,
            this.buttonItemModel2,
            this.buttonItemModel3,
            this.buttonItemModel4,
            this.buttonItemModel5,
            this.buttonItem13,
            this.buttonItem16,
            this.buttonItem22});
            this.galleryContainer1.TitlePosition = DevComponents.DotNetBar.eTitlePosition.Left;
            // 
            // 
            // 
            this.galleryContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemModel1
            // 
            this.buttonItemModel1.FixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel1.Image = global::WinFormsGraphicsDevice.Properties.Resources.terrain1GiantButtom;
            this.buttonItemModel1.ImageFixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel1.Name = "buttonItemModel1";
            resources.ApplyResources(this.buttonItemModel1, "buttonItemModel1");
            this.buttonItemModel1.Click += new System.EventHandler(this.buttonItemModel1_Click);
            // 
            // buttonItemModel2
            // 
            this.buttonItemModel2.FixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel2.Image = global::WinFormsGraphicsDevice.Properties.Resources.Imagen3;
            this.buttonItemModel2.ImageFixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel2.Name = "buttonItemModel2";
            resources.ApplyResources(this.buttonItemModel2, "buttonItemModel2");
            this.buttonItemModel2.Click += new System.EventHandler(this.buttonItemModel2_Click);
            // 
            // buttonItemModel3
            // 
            this.buttonItemModel3.FixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel3.Image = global::WinFormsGraphicsDevice.Properties.Resources.terrain3GiantButtom;
            this.buttonItemModel3.ImageFixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel3.Name = "buttonItemModel3";
            resources.ApplyResources(this.buttonItemModel3, "buttonItemModel3");
            this.buttonItemModel3.Click += new System.EventHandler(this.buttonItemModel3_Click);
            // 
            // buttonItemModel4
            // 
            this.buttonItemModel4.FixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel4.Image = global::WinFormsGraphicsDevice.Properties.Resources.terrain4GiantButtom;
            this.buttonItemModel4.ImageFixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel4.Name = "buttonItemModel4";
            resources.ApplyResources(this.buttonItemModel4, "buttonItemModel4");
            this.buttonItemModel4.Click += new System.EventHandler(this.buttonItemModel4_Click);
            // 
            // buttonItemModel5
            // 
            this.buttonItemModel5.FixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel5.Image = global::WinFormsGraphicsDevice.Properties.Resources.terrain5GiantButtom;
            this.buttonItemModel5.ImageFixedSize = new System.Drawing.Size(60, 55);
            this.buttonItemModel5.Name = "buttonItemModel5";
            resources.ApplyResources(this.buttonItemModel5, "buttonItemModel5");
            this.buttonItemModel5.Click += new System.EventHandler(this.buttonItemModel5_Click);
            // 
            // buttonItem13
            // 
            this.buttonItem13.Enabled = false;
            this.buttonItem13.FixedSize = new System.Drawing.Size(255, 5);
            this.buttonItem13.Name = "buttonItem13";
            // 
            // buttonItem16
            // 
            this.buttonItem16.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem16.FixedSize = new System.Drawing.Size(262, 25);
            this.buttonItem16.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit;
            this.buttonItem16.Name = "buttonItem16";
            resources.ApplyResources(this.buttonItem16, "buttonItem16");
            this.buttonItem16.Click += new System.EventHandler(this.buttonItem16_Click);
            // 
            // buttonItem22
            // 
            this.buttonItem22.Enabled = false;
            this.buttonItem22.FixedSize = new System.Drawing.Size(255, 5);
            this.buttonItem22.Name = "buttonItem22";
            // 
            // buttonItemGeoReference
            // 
            this.buttonItemGeoReference.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemGeoReference.Enabled = false;
            this.buttonItemGeoReference.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemGeoReference.Image = global::WinFormsGraphicsDevice.Properties.Resources.georeference;
            this.buttonItemGeoReference.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemGeoReference.Name = "buttonItemGeoReference";
            this.buttonItemGeoReference.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlG);
            this.buttonItemGeoReference.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemGeoReference, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemGeoReference.SuperTooltip"), resources.GetString("buttonItemGeoReference.SuperTooltip1"), resources.GetString("buttonItemGeoReference.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.georeference, ((System.Drawing.Image)(resources.GetObject("buttonItemGeoReference.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemGeoReference.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemGeoReference, "buttonItemGeoReference");
            this.buttonItemGeoReference.Visible = false;
            // 
            // buttonItem33
            // 
            this.buttonItem33.AutoExpandOnClick = true;
            this.buttonItem33.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem33.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem33.Image = global::WinFormsGraphicsDevice.Properties.Resources.isoline_view_terreno;
            this.buttonItem33.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem33.Name = "buttonItem33";
            this.buttonItem33.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlG);
            this.buttonItem33.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer40,
            this.buttonItemShowIsolinesTerrain});
            this.buttonItem33.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem33, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem33.SuperTooltip"), resources.GetString("buttonItem33.SuperTooltip1"), resources.GetString("buttonItem33.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.isoline_view_terreno, ((System.Drawing.Image)(resources.GetObject("buttonItem33.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem33.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem33, "buttonItem33");
            this.buttonItem33.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.buttonItem33_PopupOpen);
            // 
            // itemContainer40
            // 
            // 
            // 
            // 
            this.itemContainer40.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer40.Name = "itemContainer40";
            this.itemContainer40.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem10,
            this.textBoxItemIsolineTerrainInterval,
            this.itemContainer41});
            // 
            // 
            // 
            this.itemContainer40.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem10
            // 
            this.labelItem10.AutoCollapseOnClick = false;
            this.labelItem10.ForeColor = System.Drawing.Color.Gray;
            this.labelItem10.Name = "labelItem10";
            resources.ApplyResources(this.labelItem10, "labelItem10");
            this.labelItem10.Width = 60;
            // 
            // textBoxItemIsolineTerrainInterval
            // 
            this.textBoxItemIsolineTerrainInterval.AutoCollapseOnClick = false;
            this.textBoxItemIsolineTerrainInterval.Name = "textBoxItemIsolineTerrainInterval";
            this.textBoxItemIsolineTerrainInterval.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemIsolineTerrainInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemIsolineTerrainInterval_KeyDown);
            this.textBoxItemIsolineTerrainInterval.LostFocus += new System.EventHandler(this.textBoxItemIsolineTerrainInterval_LostFocus);
            this.textBoxItemIsolineTerrainInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemIsolineTerrainInterval_MouseDown);
            // 
            // itemContainer41
            // 
            // 
            // 
            // 
            this.itemContainer41.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer41.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer41.Name = "itemContainer41";
            this.itemContainer41.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem37,
            this.buttonItem38});
            // 
            // 
            // 
            this.itemContainer41.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem37
            // 
            this.buttonItem37.AutoCollapseOnClick = false;
            this.buttonItem37.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem37.ClickAutoRepeat = true;
            this.buttonItem37.ClickRepeatInterval = 1000;
            this.buttonItem37.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem37.Name = "buttonItem37";
            this.buttonItem37.Click += new System.EventHandler(this.buttonItem37_Click);
            // 
            // buttonItem38
            // 
            this.buttonItem38.AutoCollapseOnClick = false;
            this.buttonItem38.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem38.ClickAutoRepeat = true;
            this.buttonItem38.ClickRepeatInterval = 1000;
            this.buttonItem38.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
        }
    }
}
