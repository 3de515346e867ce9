#pragma warning disable 1591

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
         private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            itemContainer86.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer87});
            this.itemContainer86.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer87
            // 
            this.itemContainer87.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer87.Name = "itemContainer87";
            this.itemContainer87.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem47,
            this.textBoxItemInterval,
            this.itemContainer88});
            this.itemContainer87.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem47
            // 
            this.labelItem47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem47.ForeColor = System.Drawing.Color.Gray;
            this.labelItem47.Name = "labelItem47";
            resources.ApplyResources(this.labelItem47, "labelItem47");
            this.labelItem47.Width = 85;
            // 
            // textBoxItemInterval
            // 
            this.textBoxItemInterval.Name = "textBoxItemInterval";
            resources.ApplyResources(this.textBoxItemInterval, "textBoxItemInterval");
            this.textBoxItemInterval.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemInterval_KeyDown);
            this.textBoxItemInterval.LostFocus += new System.EventHandler(this.textBoxItemInterval_LostFocus);
            this.textBoxItemInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemInterval_MouseDown);
            // 
            // itemContainer88
            // 
            this.itemContainer88.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer88.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer88.Name = "itemContainer88";
            this.itemContainer88.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem60,
            this.buttonItem61});
            this.itemContainer88.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem60
            // 
            this.buttonItem60.AutoCollapseOnClick = false;
            this.buttonItem60.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem60.ClickAutoRepeat = true;
            this.buttonItem60.ClickRepeatInterval = 1000;
            this.buttonItem60.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem60.Name = "buttonItem60";
            this.buttonItem60.Click += new System.EventHandler(this.buttonItem60_Click);
            // 
            // buttonItem61
            // 
            this.buttonItem61.AutoCollapseOnClick = false;
            this.buttonItem61.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem61.ClickAutoRepeat = true;
            this.buttonItem61.ClickRepeatInterval = 1000;
            this.buttonItem61.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem61.Name = "buttonItem61";
            this.buttonItem61.Click += new System.EventHandler(this.buttonItem61_Click);
            // 
            // itemContainer84
            // 
            this.itemContainer84.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer84.Name = "itemContainer84";
            this.itemContainer84.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem46,
            this.TextBoxTimeWindow,
            this.itemContainer85});
            this.itemContainer84.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem46
            // 
            this.labelItem46.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem46.ForeColor = System.Drawing.Color.Gray;
            this.labelItem46.Name = "labelItem46";
            resources.ApplyResources(this.labelItem46, "labelItem46");
            this.labelItem46.Width = 85;
            // 
            // TextBoxTimeWindow
            // 
            this.TextBoxTimeWindow.Name = "TextBoxTimeWindow";
            resources.ApplyResources(this.TextBoxTimeWindow, "TextBoxTimeWindow");
            this.TextBoxTimeWindow.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.TextBoxTimeWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemInterval_KeyDown);
            this.TextBoxTimeWindow.LostFocus += new System.EventHandler(this.TextBoxTimeWindow_LostFocus);
            this.TextBoxTimeWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBoxTimeWindow_MouseDown);
            // 
            // itemContainer85
            // 
            this.itemContainer85.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer85.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer85.Name = "itemContainer85";
            this.itemContainer85.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem69,
            this.buttonItem70});
            this.itemContainer85.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem69
            // 
            this.buttonItem69.AutoCollapseOnClick = false;
            this.buttonItem69.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem69.ClickAutoRepeat = true;
            this.buttonItem69.ClickRepeatInterval = 1000;
            this.buttonItem69.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem69.Name = "buttonItem69";
            this.buttonItem69.Click += new System.EventHandler(this.buttonItem69_Click);
            // 
            // buttonItem70
            // 
            this.buttonItem70.AutoCollapseOnClick = false;
            this.buttonItem70.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem70.ClickAutoRepeat = true;
            this.buttonItem70.ClickRepeatInterval = 1000;
            this.buttonItem70.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem70.Name = "buttonItem70";
            this.buttonItem70.Click += new System.EventHandler(this.buttonItem70_Click);
            // 
            // labelItemPPV
            // 
            this.labelItemPPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemPPV.Name = "labelItemPPV";
            resources.ApplyResources(this.labelItemPPV, "labelItemPPV");
            // 
            // itemContainer90
            // 
            this.itemContainer90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer90.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer90.Name = "itemContainer90";
            this.itemContainer90.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem48,
            this.comboBoxItemAttenuationLaw,
            this.itemContainer91});
            this.itemContainer90.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem48
            // 
            this.labelItem48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem48.ForeColor = System.Drawing.Color.Gray;
            this.labelItem48.Name = "labelItem48";
            resources.ApplyResources(this.labelItem48, "labelItem48");
            // 
            // comboBoxItemAttenuationLaw
            // 
            this.comboBoxItemAttenuationLaw.ComboWidth = 240;
            this.comboBoxItemAttenuationLaw.DropDownHeight = 106;
            this.comboBoxItemAttenuationLaw.ItemHeight = 14;
            this.comboBoxItemAttenuationLaw.Name = "comboBoxItemAttenuationLaw";
            resources.ApplyResources(this.comboBoxItemAttenuationLaw, "comboBoxItemAttenuationLaw");
            this.comboBoxItemAttenuationLaw.SelectedIndexChanged += new System.EventHandler(this.comboBoxItemAttenuationLaw_SelectedIndexChanged);
            // 
            // itemContainer91
            // 
            this.itemContainer91.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer91.ItemSpacing = 5;
            this.itemContainer91.Name = "itemContainer91";
            this.itemContainer91.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem49,
            this.labelItemAttenuationK,
            this.labelItem51,
            this.labelItemAttenuationAlfa,
            this.labelItem53,
            this.labelItemAttenuationBeta});
            this.itemContainer91.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem49
            // 
            this.labelItem49.Name = "labelItem49";
            resources.ApplyResources(this.labelItem49, "labelItem49");
            // 
            // labelItemAttenuationK
            // 
            this.labelItemAttenuationK.Name = "labelItemAttenuationK";
            resources.ApplyResources(this.labelItemAttenuationK, "labelItemAttenuationK");
            this.labelItemAttenuationK.Width = 45;
            // 
            // labelItem51
            // 
            this.labelItem51.Name = "labelItem51";
            resources.ApplyResources(this.labelItem51, "labelItem51");
            // 
            // labelItemAttenuationAlfa
            // 
            this.labelItemAttenuationAlfa.Name = "labelItemAttenuationAlfa";
            resources.ApplyResources(this.labelItemAttenuationAlfa, "labelItemAttenuationAlfa");
            this.labelItemAttenuationAlfa.Width = 45;
            // 
            // labelItem53
            // 
            this.labelItem53.Name = "labelItem53";
            resources.ApplyResources(this.labelItem53, "labelItem53");
            // 
            // labelItemAttenuationBeta
            // 
            this.labelItemAttenuationBeta.Name = "labelItemAttenuationBeta";
            resources.ApplyResources(this.labelItemAttenuationBeta, "labelItemAttenuationBeta");
            this.labelItemAttenuationBeta.Width = 45;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel1.Controls.Add(this.ribbonBar31);
            this.ribbonPanel1.Controls.Add(this.ribbonBar10);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar31
            // 
            this.ribbonBar31.AutoOverflowEnabled = true;
            this.ribbonBar31.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar31.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar31, "ribbonBar31");
            this.ribbonBar31.DragDropSupport = true;
            this.ribbonBar31.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemManuallyCharge,
            this.buttonItemManuallyChargePlus,
            this.buttonItemExtraCharge});
            this.ribbonBar31.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar31.Name = "ribbonBar31";
            this.ribbonBar31.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar31.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar31.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemManuallyCharge
            // 
            this.buttonItemManuallyCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemManuallyCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemManuallyCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.Manually;
            this.buttonItemManuallyCharge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemManuallyCharge.Name = "buttonItemManuallyCharge";
            this.buttonItemManuallyCharge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemManuallyCharge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemManuallyCharge.SuperTooltip"), resources.GetString("buttonItemManuallyCharge.SuperTooltip1"), resources.GetString("buttonItemManuallyCharge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Manually, ((System.Drawing.Image)(resources.GetObject("buttonItemManuallyCharge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemManuallyCharge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemManuallyCharge, "buttonItemManuallyCharge");
            this.buttonItemManuallyCharge.Click += new System.EventHandler(this.buttonItemManuallyCharge_Click);
            // 
            // buttonItemManuallyChargePlus
            // 
            this.buttonItemManuallyChargePlus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemManuallyChargePlus.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemManuallyChargePlus.Image = global::WinFormsGraphicsDevice.Properties.Resources.ManuallyPlus;
            this.buttonItemManuallyChargePlus.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemManuallyChargePlus.Name = "buttonItemManuallyChargePlus";
            this.buttonItemManuallyChargePlus.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemManuallyChargePlus, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemManuallyChargePlus.SuperTooltip"), resources.GetString("buttonItemManuallyChargePlus.SuperTooltip1"), resources.GetString("buttonItemManuallyChargePlus.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.ManuallyPlus, ((System.Drawing.Image)(resources.GetObject("buttonItemManuallyChargePlus.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemManuallyChargePlus.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemManuallyChargePlus, "buttonItemManuallyChargePlus");
            this.buttonItemManuallyChargePlus.Click += new System.EventHandler(this.buttonItemManuallyChargePlus_Click);
            // 
            // buttonItemExtraCharge
            // 
            this.buttonItemExtraCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExtraCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemExtraCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.extraCharge;
            this.buttonItemExtraCharge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExtraCharge.Name = "buttonItemExtraCharge";
            this.buttonItemExtraCharge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemExtraCharge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemExtraCharge.SuperTooltip"), resources.GetString("buttonItemExtraCharge.SuperTooltip1"), resources.GetString("buttonItemExtraCharge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.extraCharge, ((System.Drawing.Image)(resources.GetObject("buttonItemExtraCharge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemExtraCharge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemExtraCharge, "buttonItemExtraCharge");
            this.buttonItemExtraCharge.Click += new System.EventHandler(this.buttonItemExtraCharge_Click);
            // 
            // ribbonBar10
            // 
            this.ribbonBar10.AutoOverflowEnabled = true;
            this.ribbonBar10.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar10, "ribbonBar10");
            this.ribbonBar10.DragDropSupport = true;
            this.ribbonBar10.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditCharge,
            this.buttonItemSelectiveChargeByLength,
            this.buttonItemCharge,
            this.itemContainer22,
            this.itemContainer10,
            this.buttonItem45,
            this.buttonItem3});
            this.ribbonBar10.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar10.Name = "ribbonBar10";
            this.ribbonBar10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar10.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar10.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditCharge
            // 
            this.buttonItemEditCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.charge_edit;
            this.buttonItemEditCharge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemEditCharge.Name = "buttonItemEditCharge";
            this.buttonItemEditCharge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditCharge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditCharge.SuperTooltip"), resources.GetString("buttonItemEditCharge.SuperTooltip1"), resources.GetString("buttonItemEditCharge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.charge_edit, ((System.Drawing.Image)(resources.GetObject("buttonItemEditCharge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditCharge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditCharge, "buttonItemEditCharge");
            this.buttonItemEditCharge.Click += new System.EventHandler(this.buttonItemEditCharge_Click);
            // 
            // buttonItemSelectiveChargeByLength
            // 
            this.buttonItemSelectiveChargeByLength.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectiveChargeByLength.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectiveChargeByLength.Image = global::WinFormsGraphicsDevice.Properties.Resources.chargeByLength;
            this.buttonItemSelectiveChargeByLength.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSelectiveChargeByLength.Name = "buttonItemSelectiveChargeByLength";
            this.buttonItemSelectiveChargeByLength.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSelectiveChargeByLength, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectiveChargeByLength.SuperTooltip"), resources.GetString("buttonItemSelectiveChargeByLength.SuperTooltip1"), resources.GetString("buttonItemSelectiveChargeByLength.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.charge_edit, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectiveChargeByLength.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectiveChargeByLength.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSelectiveChargeByLength, "buttonItemSelectiveChargeByLength");
            this.buttonItemSelectiveChargeByLength.Click += new System.EventHandler(this.buttonItemSelectiveChargeByLength_Click);
            // 
            // buttonItemCharge
            // 
            this.buttonItemCharge.AutoCheckOnClick = true;
            this.buttonItemCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.add_charge;
            this.buttonItemCharge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemCharge.Name = "buttonItemCharge";
            this.buttonItemCharge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemCharge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemCharge.SuperTooltip"), resources.GetString("buttonItemCharge.SuperTooltip1"), resources.GetString("buttonItemCharge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.add_charge, ((System.Drawing.Image)(resources.GetObject("buttonItemCharge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemCharge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemCharge, "buttonItemCharge");
            this.buttonItemCharge.Click += new System.EventHandler(this.buttonItemCharge_Click);
            // 
            // itemContainer22
            // 
            this.itemContainer22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer22.ItemSpacing = 3;
            this.itemContainer22.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer22.Name = "itemContainer22";
            this.itemContainer22.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer23,
            this.itemContainer37});
            this.itemContainer22.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer23
            // 
            this.itemContainer23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxItemUseChargeRule,
            this.comboBoxItemChargeRules});
            this.itemContainer23.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxItemUseChargeRule
            // 
            this.checkBoxItemUseChargeRule.Name = "checkBoxItemUseChargeRule";
            this.checkBoxItemUseChargeRule.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxItemUseChargeRule_CheckedChanged);
            // 
            // comboBoxItemChargeRules
            // 
            this.comboBoxItemChargeRules.ComboWidth = 240;
            this.comboBoxItemChargeRules.DropDownHeight = 106;
            this.comboBoxItemChargeRules.Enabled = false;
            this.comboBoxItemChargeRules.ItemHeight = 14;
            this.comboBoxItemChargeRules.Name = "comboBoxItemChargeRules";
            resources.ApplyResources(this.comboBoxItemChargeRules, "comboBoxItemChargeRules");
            // 
            // itemContainer37
            // 
            this.itemContainer37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer37.Name = "itemContainer37";
            this.itemContainer37.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem11,
            this.comboBoxItemSelectHoles});
            this.itemContainer37.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem11
            // 
            this.labelItem11.Name = "labelItem11";
            resources.ApplyResources(this.labelItem11, "labelItem11");
            // 
            // comboBoxItemSelectHoles
            // 
            this.comboBoxItemSelectHoles.ComboWidth = 240;
            this.comboBoxItemSelectHoles.DropDownHeight = 106;
            this.comboBoxItemSelectHoles.Enabled = false;
            this.comboBoxItemSelectHoles.ItemHeight = 14;
            this.comboBoxItemSelectHoles.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem40});
            this.comboBoxItemSelectHoles.Name = "comboBoxItemSelectHoles";
            resources.ApplyResources(this.comboBoxItemSelectHoles, "comboBoxItemSelectHoles");
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // comboItem40
            // 
            resources.ApplyResources(this.comboItem40, "comboItem40");
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer10.ItemSpacing = 3;
            this.itemContainer10.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDischarge,
            this.buttonItemSelectCharge});
            this.itemContainer10.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDischarge
            // 
            this.buttonItemDischarge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDischarge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDischarge.Image = global::WinFormsGraphicsDevice.Properties.Resources.uncharge;
            this.buttonItemDischarge.Name = "buttonItemDischarge";
            this.buttonItemDischarge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDischarge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDischarge.SuperTooltip"), resources.GetString("buttonItemDischarge.SuperTooltip1"), resources.GetString("buttonItemDischarge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.uncharge, ((System.Drawing.Image)(resources.GetObject("buttonItemDischarge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDischarge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDischarge, "buttonItemDischarge");
            this.buttonItemDischarge.Click += new System.EventHandler(this.buttonItemDischarge_Click);
            // 
            // buttonItemSelectCharge
            // 
            this.buttonItemSelectCharge.AutoCheckOnClick = true;
            this.buttonItemSelectCharge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectCharge.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectCharge.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_charge;
            this.buttonItemSelectCharge.Name = "buttonItemSelectCharge";
            this.buttonItemSelectCharge.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem51});
            this.buttonItemSelectCharge.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSelectCharge, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectCharge.SuperTooltip"), resources.GetString("buttonItemSelectCharge.SuperTooltip1"), resources.GetString("buttonItemSelectCharge.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.select_charge, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectCharge.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectCharge.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSelectCharge, "buttonItemSelectCharge");
            this.buttonItemSelectCharge.Click += new System.EventHandler(this.buttonItemSelectCharge_Click);
            // 
            // buttonItem51
            // 
            this.buttonItem51.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem51.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem51.Name = "buttonItem51";
            this.buttonItem51.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem51, "buttonItem51");
            this.buttonItem51.Click += new System.EventHandler(this.buttonItem51_Click);
            // 
            // buttonItem45
            // 
            this.buttonItem45.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem45.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem45.Image = global::WinFormsGraphicsDevice.Properties.Resources.ImportCharge;
            this.buttonItem45.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem45.Name = "buttonItem45";
            this.buttonItem45.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem45, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem45.SuperTooltip"), resources.GetString("buttonItem45.SuperTooltip1"), resources.GetString("buttonItem45.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.ImportCharge, ((System.Drawing.Image)(resources.GetObject("buttonItem45.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem45.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem45, "buttonItem45");
            this.buttonItem45.Click += new System.EventHandler(this.buttonItem45_Click);
            // 
            // buttonItem3
            // 
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem3.Image = global::WinFormsGraphicsDevice.Properties.Resources.charge_PF;
            this.buttonItem3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem3, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem3.SuperTooltip"), resources.GetString("buttonItem3.SuperTooltip1"), resources.GetString("buttonItem3.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.charge_PF, ((System.Drawing.Image)(resources.GetObject("buttonItem3.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem3.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem3_Click);
            // 
            // ribbonPanel5
            // 
            this.ribbonPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel5.Controls.Add(this.ribbonBar9);
            this.ribbonPanel5.Controls.Add(this.ribbonBar27);
            this.ribbonPanel5.Controls.Add(this.ribbonBar8);
            resources.ApplyResources(this.ribbonPanel5, "ribbonPanel5");
            this.ribbonPanel5.Name = "ribbonPanel5";
            this.ribbonPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar9
            // 
            this.ribbonBar9.AutoOverflowEnabled = true;
            this.ribbonBar9.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar9, "ribbonBar9");
            this.ribbonBar9.DragDropSupport = true;
            this.ribbonBar9.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemIsolines,
            this.buttonItemHistogram,
            this.buttonItem62,
            this.buttonItemPlay,
            this.itemContainer28});
            this.ribbonBar9.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar9.Name = "ribbonBar9";
            this.ribbonBar9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar9.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar9.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemIsolines
            // 
            this.buttonItemIsolines.AutoCheckOnClick = true;
            this.buttonItemIsolines.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemIsolines.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemIsolines.Image = global::WinFormsGraphicsDevice.Properties.Resources.isolines;
            this.buttonItemIsolines.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemIsolines.Name = "buttonItemIsolines";
            this.buttonItemIsolines.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemIsolines, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemIsolines.SuperTooltip"), resources.GetString("buttonItemIsolines.SuperTooltip1"), resources.GetString("buttonItemIsolines.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.isolines, ((System.Drawing.Image)(resources.GetObject("buttonItemIsolines.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemIsolines.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemIsolines, "buttonItemIsolines");
            this.buttonItemIsolines.Click += new System.EventHandler(this.buttonItemIsolines_Click);
            // 
            // buttonItemHistogram
            // 
            this.buttonItemHistogram.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemHistogram.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHistogram.Image = global::WinFormsGraphicsDevice.Properties.Resources.histogram;
            this.buttonItemHistogram.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemHistogram.Name = "buttonItemHistogram";
            this.buttonItemHistogram.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemHistogram, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemHistogram.SuperTooltip"), resources.GetString("buttonItemHistogram.SuperTooltip1"), resources.GetString("buttonItemHistogram.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.histogram, ((System.Drawing.Image)(resources.GetObject("buttonItemHistogram.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemHistogram.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemHistogram, "buttonItemHistogram");
            this.buttonItemHistogram.Click += new System.EventHandler(this.buttonItemHistogram_Click);
            // 
            // buttonItem62
            // 
            this.buttonItem62.AutoCheckOnClick = true;
            this.buttonItem62.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem62.Enabled = false;
            this.buttonItem62.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem62.Image = global::WinFormsGraphicsDevice.Properties.Resources.scatter;
            this.buttonItem62.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem62.Name = "buttonItem62";
            this.buttonItem62.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem62, "buttonItem62");
            this.buttonItem62.Visible = false;
            // 
            // buttonItemPlay
            // 
            this.buttonItemPlay.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemPlay.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemPlay.Image = global::WinFormsGraphicsDevice.Properties.Resources.play;
            this.buttonItemPlay.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemPlay.Name = "buttonItemPlay";
            this.buttonItemPlay.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemPlay, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemPlay.SuperTooltip"), resources.GetString("buttonItemPlay.SuperTooltip1"), resources.GetString("buttonItemPlay.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.play, ((System.Drawing.Image)(resources.GetObject("buttonItemPlay.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemPlay.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemPlay, "buttonItemPlay");
            this.buttonItemPlay.Click += new System.EventHandler(this.buttonItemPlay_Click);
            // 
            // itemContainer28
            // 
            this.itemContainer28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer28.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer28.Name = "itemContainer28";
            this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem15,
            this.itemContainer42,
            this.itemContainer38});
            this.itemContainer28.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem15
            // 
            this.labelItem15.ForeColor = System.Drawing.Color.Gray;
            this.labelItem15.Name = "labelItem15";
            resources.ApplyResources(this.labelItem15, "labelItem15");
            // 
            // itemContainer42
            // 
            this.itemContainer42.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer42.Name = "itemContainer42";
            this.itemContainer42.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxVelocity1,
            this.checkBoxVelocity2,
            this.checkBoxVelocity3,
            this.checkBoxVelocity4,
            this.checkBoxVelocity5,
            this.checkBoxVelocity6,
            this.checkBoxVelocity7});
            this.itemContainer42.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxVelocity1
            // 
            this.checkBoxVelocity1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity1.Name = "checkBoxVelocity1";
            resources.ApplyResources(this.checkBoxVelocity1, "checkBoxVelocity1");
            this.checkBoxVelocity1.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity2
            // 
            this.checkBoxVelocity2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity2.Name = "checkBoxVelocity2";
            resources.ApplyResources(this.checkBoxVelocity2, "checkBoxVelocity2");
            this.checkBoxVelocity2.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity3
            // 
            this.checkBoxVelocity3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity3.Checked = true;
            this.checkBoxVelocity3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVelocity3.Name = "checkBoxVelocity3";
            resources.ApplyResources(this.checkBoxVelocity3, "checkBoxVelocity3");
            this.checkBoxVelocity3.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity4
            // 
            this.checkBoxVelocity4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity4.Name = "checkBoxVelocity4";
            resources.ApplyResources(this.checkBoxVelocity4, "checkBoxVelocity4");
            this.checkBoxVelocity4.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity5
            // 
            this.checkBoxVelocity5.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity5.Name = "checkBoxVelocity5";
            resources.ApplyResources(this.checkBoxVelocity5, "checkBoxVelocity5");
            this.checkBoxVelocity5.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity6
            // 
            this.checkBoxVelocity6.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity6.Name = "checkBoxVelocity6";
            resources.ApplyResources(this.checkBoxVelocity6, "checkBoxVelocity6");
            this.checkBoxVelocity6.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // checkBoxVelocity7
            // 
            this.checkBoxVelocity7.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxVelocity7.Name = "checkBoxVelocity7";
            resources.ApplyResources(this.checkBoxVelocity7, "checkBoxVelocity7");
            this.checkBoxVelocity7.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkBoxVelocity1_CheckedChanged);
            // 
            // itemContainer38
            // 
            this.itemContainer38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer38.Name = "itemContainer38";
            this.itemContainer38.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem20,
            this.textBoxItemIsolineInterval,
            this.itemContainer39});
            this.itemContainer38.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem20
            // 
            this.labelItem20.ForeColor = System.Drawing.Color.Gray;
            this.labelItem20.Name = "labelItem20";
            resources.ApplyResources(this.labelItem20, "labelItem20");
            // 
            // textBoxItemIsolineInterval
            // 
            this.textBoxItemIsolineInterval.Name = "textBoxItemIsolineInterval";
            resources.ApplyResources(this.textBoxItemIsolineInterval, "textBoxItemIsolineInterval");
            this.textBoxItemIsolineInterval.TextBoxWidth = 80;
            this.textBoxItemIsolineInterval.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemIsolineInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemIsolineInterval_KeyDown);
            this.textBoxItemIsolineInterval.LostFocus += new System.EventHandler(this.textBoxItemIsolineInterval_LostFocus);
            this.textBoxItemIsolineInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemIsolineInterval_MouseDown);
            // 
            // itemContainer39
            // 
            this.itemContainer39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer39.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer39.Name = "itemContainer39";
            this.itemContainer39.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem4,
            this.buttonItem8});
            this.itemContainer39.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItem4
            // 
            this.buttonItem4.AutoCollapseOnClick = false;
            this.buttonItem4.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem4.ClickAutoRepeat = true;
            this.buttonItem4.ClickRepeatInterval = 1000;
            this.buttonItem4.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.Click += new System.EventHandler(this.buttonItem4_Click);
            // 
            // buttonItem8
            // 
            this.buttonItem8.AutoCollapseOnClick = false;
            this.buttonItem8.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem8.ClickAutoRepeat = true;
            this.buttonItem8.ClickRepeatInterval = 1000;
            this.buttonItem8.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Click += new System.EventHandler(this.buttonItem8_Click);
            // 
            // ribbonBar27
            // 
            this.ribbonBar27.AutoOverflowEnabled = true;
            this.ribbonBar27.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar27.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar27, "ribbonBar27");
            this.ribbonBar27.DragDropSupport = true;
            this.ribbonBar27.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemShowDecks,
            this.itemContainer103,
            this.buttonItemSortDeck,
            this.buttonItemMode,
            this.buttonItemConnectDecks});
            this.ribbonBar27.ItemSpacing = 3;
            this.ribbonBar27.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar27.Name = "ribbonBar27";
            this.ribbonBar27.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBar27.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar27.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemShowDecks
            // 
            this.buttonItemShowDecks.AutoCheckOnClick = true;
            this.buttonItemShowDecks.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemShowDecks.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemShowDecks.Image = global::WinFormsGraphicsDevice.Properties.Resources.showDeck;
            this.buttonItemShowDecks.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemShowDecks.Name = "buttonItemShowDecks";
            this.buttonItemShowDecks.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemShowDecks, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemShowDecks.SuperTooltip"), resources.GetString("buttonItemShowDecks.SuperTooltip1"), resources.GetString("buttonItemShowDecks.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.showDeck, ((System.Drawing.Image)(resources.GetObject("buttonItemShowDecks.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemShowDecks.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemShowDecks, "buttonItemShowDecks");
            this.buttonItemShowDecks.CheckedChanged += new System.EventHandler(this.buttonItemShowDecks_CheckedChanged);
            // 
            // itemContainer103
            // 
            this.itemContainer103.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer103.ItemSpacing = 0;
            this.itemContainer103.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer103.Name = "itemContainer103";
            this.itemContainer103.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer104,
            this.itemContainer105,
            this.itemContainer109});
            this.itemContainer103.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer104
            // 
            this.itemContainer104.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer104.Name = "itemContainer104";
            this.itemContainer104.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem57,
            this.comboBoxItemDeckDetonator,
            this.buttonItemDeckAddDetonator});
            this.itemContainer104.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem57
            // 
            this.labelItem57.Name = "labelItem57";
            resources.ApplyResources(this.labelItem57, "labelItem57");
            this.labelItem57.Width = 35;
            // 
            // comboBoxItemDeckDetonator
            // 
            this.comboBoxItemDeckDetonator.ComboWidth = 150;
            this.comboBoxItemDeckDetonator.DropDownHeight = 106;
            this.comboBoxItemDeckDetonator.ItemHeight = 12;
            this.comboBoxItemDeckDetonator.Name = "comboBoxItemDeckDetonator";
            this.comboBoxItemDeckDetonator.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboBoxItem1});
            resources.ApplyResources(this.comboBoxItemDeckDetonator, "comboBoxItemDeckDetonator");
            // 
            // comboBoxItem1
            // 
            this.comboBoxItem1.ComboWidth = 150;
            this.comboBoxItem1.DropDownHeight = 106;
            this.comboBoxItem1.ItemHeight = 14;
            this.comboBoxItem1.Name = "comboBoxItem1";
            resources.ApplyResources(this.comboBoxItem1, "comboBoxItem1");
            // 
            // buttonItemDeckAddDetonator
            // 
            this.buttonItemDeckAddDetonator.Name = "buttonItemDeckAddDetonator";
            this.buttonItemDeckAddDetonator.Symbol = "\uf040";
            this.buttonItemDeckAddDetonator.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonItemDeckAddDetonator.Click += new System.EventHandler(this.buttonItemDeckAddDetonator_Click);
            // 
            // itemContainer105
            // 
            this.itemContainer105.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer105.Name = "itemContainer105";
            this.itemContainer105.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem58,
            this.comboBoxItemDeckConnector,
            this.buttonItemDeckAddConnector});
            this.itemContainer105.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem58
            // 
            this.labelItem58.Name = "labelItem58";
            resources.ApplyResources(this.labelItem58, "labelItem58");
            this.labelItem58.Width = 35;
            // 
            // comboBoxItemDeckConnector
            // 
            this.comboBoxItemDeckConnector.ComboWidth = 150;
            this.comboBoxItemDeckConnector.DropDownHeight = 106;
            this.comboBoxItemDeckConnector.ItemHeight = 12;
            this.comboBoxItemDeckConnector.Name = "comboBoxItemDeckConnector";
            this.comboBoxItemDeckConnector.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboBoxItem2});
            resources.ApplyResources(this.comboBoxItemDeckConnector, "comboBoxItemDeckConnector");
            // 
            // comboBoxItem2
            // 
            this.comboBoxItem2.ComboWidth = 150;
            this.comboBoxItem2.DropDownHeight = 106;
            this.comboBoxItem2.ItemHeight = 14;
            this.comboBoxItem2.Name = "comboBoxItem2";
            resources.ApplyResources(this.comboBoxItem2, "comboBoxItem2");
            // 
            // buttonItemDeckAddConnector
            // 
            this.buttonItemDeckAddConnector.Name = "buttonItemDeckAddConnector";
            this.buttonItemDeckAddConnector.Symbol = "\uf040";
            this.buttonItemDeckAddConnector.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonItemDeckAddConnector.Click += new System.EventHandler(this.buttonItemDeckAddConnector_Click);
            // 
            // itemContainer109
            // 
            this.itemContainer109.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer109.Name = "itemContainer109";
            this.itemContainer109.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem60,
            this.buttonItemSaveDeckConfig,
            this.buttonItemLoadDeckConfig});
            this.itemContainer109.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem60
            // 
            this.labelItem60.Name = "labelItem60";
            this.labelItem60.Width = 65;
            // 
            // buttonItemSaveDeckConfig
            // 
            this.buttonItemSaveDeckConfig.FixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemSaveDeckConfig.Name = "buttonItemSaveDeckConfig";
            this.buttonItemSaveDeckConfig.Symbol = "57697";
            this.buttonItemSaveDeckConfig.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonItemSaveDeckConfig.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonItemSaveDeckConfig.SymbolSize = 15F;
            resources.ApplyResources(this.buttonItemSaveDeckConfig, "buttonItemSaveDeckConfig");
            this.buttonItemSaveDeckConfig.Click += new System.EventHandler(this.buttonItemSaveDeckConfig_Click);
            // 
            // buttonItemLoadDeckConfig
            // 
            this.buttonItemLoadDeckConfig.FixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemLoadDeckConfig.Name = "buttonItemLoadDeckConfig";
            this.buttonItemLoadDeckConfig.Symbol = "\uf021";
            this.buttonItemLoadDeckConfig.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonItemLoadDeckConfig.SymbolSize = 12F;
            resources.ApplyResources(this.buttonItemLoadDeckConfig, "buttonItemLoadDeckConfig");
            this.buttonItemLoadDeckConfig.Click += new System.EventHandler(this.buttonItemLoadDeckConfig_Click);
            // 
            // buttonItemSortDeck
            // 
            this.buttonItemSortDeck.AutoExpandOnClick = true;
            this.buttonItemSortDeck.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSortDeck.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSortDeck.Image = global::WinFormsGraphicsDevice.Properties.Resources.downToUp;
            this.buttonItemSortDeck.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemSortDeck.Name = "buttonItemSortDeck";
            this.buttonItemSortDeck.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeckBottom,
            this.buttonItemDeckCollar});
            this.buttonItemSortDeck.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSortDeck, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSortDeck.SuperTooltip"), resources.GetString("buttonItemSortDeck.SuperTooltip1"), resources.GetString("buttonItemSortDeck.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.upToDown, ((System.Drawing.Image)(resources.GetObject("buttonItemSortDeck.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSortDeck.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSortDeck, "buttonItemSortDeck");
            // 
            // buttonItemDeckBottom
            // 
            this.buttonItemDeckBottom.AutoCheckOnClick = true;
            this.buttonItemDeckBottom.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckBottom.Checked = true;
            this.buttonItemDeckBottom.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckBottom.Image = global::WinFormsGraphicsDevice.Properties.Resources.downToUp;
            this.buttonItemDeckBottom.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckBottom.Name = "buttonItemDeckBottom";
            this.buttonItemDeckBottom.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckBottom, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckBottom.SuperTooltip"), resources.GetString("buttonItemDeckBottom.SuperTooltip1"), resources.GetString("buttonItemDeckBottom.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.downToUp, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckBottom.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckBottom.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckBottom, "buttonItemDeckBottom");
            this.buttonItemDeckBottom.Click += new System.EventHandler(this.buttonItemDeckBottom_Click);
            // 
            // buttonItemDeckCollar
            // 
            this.buttonItemDeckCollar.AutoCheckOnClick = true;
            this.buttonItemDeckCollar.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckCollar.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckCollar.Image = global::WinFormsGraphicsDevice.Properties.Resources.upToDown;
            this.buttonItemDeckCollar.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckCollar.Name = "buttonItemDeckCollar";
            this.buttonItemDeckCollar.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckCollar, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckCollar.SuperTooltip"), resources.GetString("buttonItemDeckCollar.SuperTooltip1"), resources.GetString("buttonItemDeckCollar.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.upToDown, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckCollar.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckCollar.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckCollar, "buttonItemDeckCollar");
            this.buttonItemDeckCollar.Click += new System.EventHandler(this.buttonItemDeckCollar_Click);
            // 
            // buttonItemMode
            // 
            this.buttonItemMode.AutoCollapseOnClick = false;
            this.buttonItemMode.AutoExpandOnClick = true;
            this.buttonItemMode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMode.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMode.Image = global::WinFormsGraphicsDevice.Properties.Resources.deckMode1;
            this.buttonItemMode.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemMode.Name = "buttonItemMode";
            this.buttonItemMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeckSurface,
            this.buttonItemDeckDelay,
            this.buttonItemDeckInhole});
            this.buttonItemMode.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemMode, "buttonItemMode");
            // 
            // buttonItemDeckSurface
            // 
            this.buttonItemDeckSurface.AutoCheckOnClick = true;
            this.buttonItemDeckSurface.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeckSurface.Checked = true;
            this.buttonItemDeckSurface.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeckSurface.Image = global::WinFormsGraphicsDevice.Properties.Resources.deckMode1;
            this.buttonItemDeckSurface.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemDeckSurface.Name = "buttonItemDeckSurface";
            this.buttonItemDeckSurface.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeckSurface, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeckSurface.SuperTooltip"), resources.GetString("buttonItemDeckSurface.SuperTooltip1"), resources.GetString("buttonItemDeckSurface.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.deckMode11, ((System.Drawing.Image)(resources.GetObject("buttonItemDeckSurface.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeckSurface.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeckSurface, "buttonItemDeckSurface");
            this.buttonItemDeckSurface.Click += new System.EventHandler(this.buttonItemDeckSurface_Click);
            // 
            // buttonItemDeckDelay
            // 
            this.buttonItemDeckDelay.AutoCheckOnClick = true;
        }
    }
}
#pragma warning restore 1591
