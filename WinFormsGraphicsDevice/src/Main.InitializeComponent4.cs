/*
 * Configures existing ribbon items: nesting, styles, shortcuts, tooltips, localized resources and
 * click handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        #region Ribbon Designer

        /// <summary>
        /// The item fields must already be constructed; this method only configures them and never
        /// creates them.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer49.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer49.Name = "itemContainer49";
            this.itemContainer49.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddRow,
            this.buttonItem7,
            this.buttonItem10});
            this.itemContainer49.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemAddRow
            // 
            this.buttonItemAddRow.AutoCheckOnClick = true;
            this.buttonItemAddRow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAddRow.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddRow.Image = global::WinFormsGraphicsDevice.Properties.Resources.add_row;
            this.buttonItemAddRow.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAddRow.Name = "buttonItemAddRow";
            this.buttonItemAddRow.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.R));
            this.buttonItemAddRow.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItemAddRowLastRow });
            this.buttonItemAddRow.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemAddRow, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemAddRow.SuperTooltip"), resources.GetString("buttonItemAddRow.SuperTooltip1"), resources.GetString("buttonItemAddRow.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.add_row, ((System.Drawing.Image)(resources.GetObject("buttonItemAddRow.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemAddRow.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemAddRow, "buttonItemAddRow");
            this.buttonItemAddRow.Click += new System.EventHandler(this.buttonItemAddRow_Click);
            // 
            // buttonItemAddRowLastRow
            // 
            this.buttonItemAddRowLastRow.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddRowLastRow.Name = "buttonItemAddRowLastRow";
            this.buttonItemAddRowLastRow.Symbol = "58422";
            this.buttonItemAddRowLastRow.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemAddRowLastRow.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemAddRowLastRow, "buttonItemAddRowLastRow");
            this.buttonItemAddRowLastRow.Click += new System.EventHandler(this.buttonItemAddRowLastRow_Click);
            // 
            // buttonItem7
            // 
            this.buttonItem7.AutoExpandOnClick = true;
            this.buttonItem7.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem7.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem7.Image = global::WinFormsGraphicsDevice.Properties.Resources.editRows2;
            this.buttonItem7.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.L));
            this.buttonItem7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddRowOneByOne,
            this.buttonItemRowByLine,
            this.buttonItemRowByLineTool,
            this.buttonItemLines,
            this.labelItem62,
            this.buttonItemPrepareRows,
            this.buttonItem34});
            this.buttonItem7.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem7, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem7.SuperTooltip"), resources.GetString("buttonItem7.SuperTooltip1"), resources.GetString("buttonItem7.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.editRows2, ((System.Drawing.Image)(resources.GetObject("buttonItem7.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem7.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem7, "buttonItem7");
            // 
            // buttonItemAddRowOneByOne
            // 
            this.buttonItemAddRowOneByOne.AutoCheckOnClick = true;
            this.buttonItemAddRowOneByOne.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddRowOneByOne.Name = "buttonItemAddRowOneByOne";
            resources.ApplyResources(this.buttonItemAddRowOneByOne, "buttonItemAddRowOneByOne");
            this.buttonItemAddRowOneByOne.Click += new System.EventHandler(this.buttonItemAddRowOneByOne_Click);
            // 
            // buttonItemRowByLine
            // 
            this.buttonItemRowByLine.AutoCheckOnClick = true;
            this.buttonItemRowByLine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemRowByLine.Name = "buttonItemRowByLine";
            resources.ApplyResources(this.buttonItemRowByLine, "buttonItemRowByLine");
            this.buttonItemRowByLine.Click += new System.EventHandler(this.buttonItemRowByLine_Click);
            // 
            // buttonItemRowByLineTool
            // 
            this.buttonItemRowByLineTool.AutoCheckOnClick = true;
            this.buttonItemRowByLineTool.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemRowByLineTool.Name = "buttonItemRowByLineTool";
            resources.ApplyResources(this.buttonItemRowByLineTool, "buttonItemRowByLineTool");
            this.buttonItemRowByLineTool.Visible = false;
            this.buttonItemRowByLineTool.Click += new System.EventHandler(this.buttonItemRowByLineTool_Click);
            // 
            // buttonItemLines
            // 
            this.buttonItemLines.AutoCollapseOnClick = false;
            this.buttonItemLines.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemLines.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemLines.ImagePaddingVertical = 0;
            this.buttonItemLines.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItemLines.Name = "buttonItemLines";
            this.buttonItemLines.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.buttonItemLines.Symbol = "59506";
            this.buttonItemLines.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(87)))), ((int)(((byte)(0)))));
            this.buttonItemLines.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemLines, "buttonItemLines");
            this.buttonItemLines.Click += new System.EventHandler(this.buttonItemLines_Click);
            // 
            // labelItem62
            // 
            this.labelItem62.BackColor = System.Drawing.Color.White;
            this.labelItem62.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem62.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem62.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem62.Name = "labelItem62";
            this.labelItem62.PaddingBottom = 1;
            this.labelItem62.PaddingLeft = 10;
            this.labelItem62.PaddingTop = 1;
            this.labelItem62.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem62, "labelItem62");
            // 
            // buttonItemPrepareRows
            // 
            this.buttonItemPrepareRows.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemPrepareRows.Name = "buttonItemPrepareRows";
            resources.ApplyResources(this.buttonItemPrepareRows, "buttonItemPrepareRows");
            this.buttonItemPrepareRows.Click += new System.EventHandler(this.buttonItemPrepareRows_Click);
            // 
            // buttonItem34
            // 
            this.buttonItem34.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem34.Name = "buttonItem34";
            resources.ApplyResources(this.buttonItem34, "buttonItem34");
            this.buttonItem34.Click += new System.EventHandler(this.buttonItemResetPreparedRows_Click);
            // 
            // buttonItem10
            // 
            this.buttonItem10.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem10.Enabled = false;
            this.buttonItem10.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem10.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_row;
            this.buttonItem10.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem10.Name = "buttonItem10";
            this.buttonItem10.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E));
            this.buttonItem10.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem10, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem10.SuperTooltip"), resources.GetString("buttonItem10.SuperTooltip1"), resources.GetString("buttonItem10.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.edit_row, ((System.Drawing.Image)(resources.GetObject("buttonItem10.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem10.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem10, "buttonItem10");
            this.buttonItem10.Visible = false;
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer14.ItemSpacing = 3;
            this.itemContainer14.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem12,
            this.buttonItem14});
            this.itemContainer14.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer14.Visible = false;
            // 
            // buttonItem12
            // 
            this.buttonItem12.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem12.Enabled = false;
            this.buttonItem12.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem12.Image = global::WinFormsGraphicsDevice.Properties.Resources.deleterow22x24;
            this.buttonItem12.Name = "buttonItem12";
            this.buttonItem12.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D));
            this.buttonItem12.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem12, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem12.SuperTooltip"), resources.GetString("buttonItem12.SuperTooltip1"), resources.GetString("buttonItem12.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_row, ((System.Drawing.Image)(resources.GetObject("buttonItem12.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem12.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem12, "buttonItem12");
            // 
            // buttonItem14
            // 
            this.buttonItem14.AutoCheckOnClick = true;
            this.buttonItem14.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem14.Enabled = false;
            this.buttonItem14.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem14.Image = global::WinFormsGraphicsDevice.Properties.Resources.moveRow22x24;
            this.buttonItem14.Name = "buttonItem14";
            this.buttonItem14.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.M));
            this.buttonItem14.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem14, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem14.SuperTooltip"), resources.GetString("buttonItem14.SuperTooltip1"), resources.GetString("buttonItem14.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.move_row, ((System.Drawing.Image)(resources.GetObject("buttonItem14.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem14.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem14, "buttonItem14");
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.ItemSpacing = 3;
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem15,
            this.buttonItem17});
            this.itemContainer15.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.Visible = false;
            // 
            // buttonItem15
            // 
            this.buttonItem15.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem15.Enabled = false;
            this.buttonItem15.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem15.Image = global::WinFormsGraphicsDevice.Properties.Resources.selectRow22x24;
            this.buttonItem15.Name = "buttonItem15";
            this.buttonItem15.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Q));
            this.buttonItem15.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem15, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem15.SuperTooltip"), resources.GetString("buttonItem15.SuperTooltip1"), resources.GetString("buttonItem15.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.selectRow22x24, ((System.Drawing.Image)(resources.GetObject("buttonItem15.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem15.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem15, "buttonItem15");
            // 
            // buttonItem17
            // 
            this.buttonItem17.AutoCheckOnClick = true;
            this.buttonItem17.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem17.Enabled = false;
            this.buttonItem17.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem17.Image = global::WinFormsGraphicsDevice.Properties.Resources.duplicateRow22x24;
            this.buttonItem17.Name = "buttonItem17";
            this.buttonItem17.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.V));
            this.buttonItem17.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem17, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem17.SuperTooltip"), resources.GetString("buttonItem17.SuperTooltip1"), resources.GetString("buttonItem17.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.dublicate_row, ((System.Drawing.Image)(resources.GetObject("buttonItem17.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem17.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem17, "buttonItem17");
            // 
            // buttonItem18
            // 
            this.buttonItem18.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem18.Enabled = false;
            this.buttonItem18.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem18.Image = global::WinFormsGraphicsDevice.Properties.Resources.first_row;
            this.buttonItem18.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem18.Name = "buttonItem18";
            this.buttonItem18.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem18, "buttonItem18");
            this.buttonItem18.Visible = false;
            // 
            // buttonItem19
            // 
            this.buttonItem19.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem19.Enabled = false;
            this.buttonItem19.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem19.Image = global::WinFormsGraphicsDevice.Properties.Resources.hole_profile;
            this.buttonItem19.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem19.Name = "buttonItem19";
            this.buttonItem19.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.P));
            this.buttonItem19.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem19, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem19.SuperTooltip"), resources.GetString("buttonItem19.SuperTooltip1"), resources.GetString("buttonItem19.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.hole_profile, ((System.Drawing.Image)(resources.GetObject("buttonItem19.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem19.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItem19, "buttonItem19");
            this.buttonItem19.Visible = false;
            // 
            // ribbonBar30
            // 
            this.ribbonBar30.AutoOverflowEnabled = true;
            this.ribbonBar30.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar30.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar30, "ribbonBar30");
            this.ribbonBar30.DragDropSupport = true;
            this.ribbonBar30.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer112,
            this.itemContainer17});
            this.ribbonBar30.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar30.Name = "ribbonBar30";
            this.ribbonBar30.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar30.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar30.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer112
            // 
            this.itemContainer112.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer112.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer112.Name = "itemContainer112";
            this.itemContainer112.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRenumber,
            this.itemContainer113});
            this.itemContainer112.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemRenumber
            // 
            this.buttonItemRenumber.AutoCheckOnClick = true;
            this.buttonItemRenumber.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemRenumber.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemRenumber.Image = global::WinFormsGraphicsDevice.Properties.Resources.renumber;
            this.buttonItemRenumber.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemRenumber.Name = "buttonItemRenumber";
            this.buttonItemRenumber.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItemEditLabel });
            this.buttonItemRenumber.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemRenumber, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemRenumber.SuperTooltip"), resources.GetString("buttonItemRenumber.SuperTooltip1"), resources.GetString("buttonItemRenumber.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.renumber, ((System.Drawing.Image)(resources.GetObject("buttonItemRenumber.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemRenumber.SuperTooltip4")))));
            this.buttonItemRenumber.Click += new System.EventHandler(this.buttonItemRenumber_Click);
            // 
            // buttonItemEditLabel
            // 
            this.buttonItemEditLabel.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditLabel.Name = "buttonItemEditLabel";
            resources.ApplyResources(this.buttonItemEditLabel, "buttonItemEditLabel");
            this.buttonItemEditLabel.Click += new System.EventHandler(this.buttonItemEditLabel_Click);
            // 
            // itemContainer113
            // 
            this.itemContainer113.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer113.Name = "itemContainer113";
            this.itemContainer113.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem61,
            this.textBoxItemRenumber,
            this.itemContainer114});
            this.itemContainer113.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem61
            // 
            this.labelItem61.ForeColor = System.Drawing.Color.Gray;
            this.labelItem61.Name = "labelItem61";
            resources.ApplyResources(this.labelItem61, "labelItem61");
            // 
            // textBoxItemRenumber
            // 
            this.textBoxItemRenumber.Name = "textBoxItemRenumber";
            resources.ApplyResources(this.textBoxItemRenumber, "textBoxItemRenumber");
            this.textBoxItemRenumber.TextBoxWidth = 40;
            this.textBoxItemRenumber.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textBoxItemRenumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxItemRenumber_KeyDown);
            this.textBoxItemRenumber.LostFocus += new System.EventHandler(this.textBoxItemRenumber_LostFocus);
            this.textBoxItemRenumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBoxItemRenumber_MouseDown);
            // 
            // itemContainer114
            // 
            this.itemContainer114.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer114.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer114.Name = "itemContainer114";
            this.itemContainer114.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRenumberUp,
            this.buttonItemRenumberDown});
            this.itemContainer114.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemRenumberUp
            // 
            this.buttonItemRenumberUp.AutoCollapseOnClick = false;
            this.buttonItemRenumberUp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemRenumberUp.ClickAutoRepeat = true;
            this.buttonItemRenumberUp.ClickRepeatInterval = 1000;
            this.buttonItemRenumberUp.Image = global::WinFormsGraphicsDevice.Properties.Resources.up2;
            this.buttonItemRenumberUp.Name = "buttonItemRenumberUp";
            this.buttonItemRenumberUp.Click += new System.EventHandler(this.buttonItemRenumberUp_Click);
            // 
            // buttonItemRenumberDown
            // 
            this.buttonItemRenumberDown.AutoCollapseOnClick = false;
            this.buttonItemRenumberDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemRenumberDown.ClickAutoRepeat = true;
            this.buttonItemRenumberDown.ClickRepeatInterval = 1000;
            this.buttonItemRenumberDown.Image = global::WinFormsGraphicsDevice.Properties.Resources.down2;
            this.buttonItemRenumberDown.Name = "buttonItemRenumberDown";
            this.buttonItemRenumberDown.Click += new System.EventHandler(this.buttonItemRenumberDown_Click);
            // 
            // itemContainer17
            // 
            this.itemContainer17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer17.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer17.Name = "itemContainer17";
            this.itemContainer17.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAutomaticNumber,
            this.buttonItemRenumberAutomatic});
            this.itemContainer17.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemAutomaticNumber
            // 
            this.buttonItemAutomaticNumber.AutoCheckOnClick = true;
            this.buttonItemAutomaticNumber.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAutomaticNumber.Checked = true;
            this.buttonItemAutomaticNumber.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAutomaticNumber.Image = global::WinFormsGraphicsDevice.Properties.Resources.hole_edit;
            this.buttonItemAutomaticNumber.Name = "buttonItemAutomaticNumber";
            this.buttonItemAutomaticNumber.SubItemsExpandWidth = 14;
            this.buttonItemAutomaticNumber.Symbol = "\uF013";
            this.buttonItemAutomaticNumber.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemAutomaticNumber, "buttonItemAutomaticNumber");
            this.buttonItemAutomaticNumber.Click += new System.EventHandler(this.buttonItemAutomaticNumber_Click);
            // 
            // buttonItemRenumberAutomatic
            // 
            this.buttonItemRenumberAutomatic.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemRenumberAutomatic.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemRenumberAutomatic.Image = global::WinFormsGraphicsDevice.Properties.Resources.hole_edit;
            this.buttonItemRenumberAutomatic.Name = "buttonItemRenumberAutomatic";
            this.buttonItemRenumberAutomatic.SubItemsExpandWidth = 14;
            this.buttonItemRenumberAutomatic.Symbol = "58320";
            this.buttonItemRenumberAutomatic.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemRenumberAutomatic.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemRenumberAutomatic, "buttonItemRenumberAutomatic");
            this.buttonItemRenumberAutomatic.Click += new System.EventHandler(this.buttonItemRenumberAutomatic_Click);
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.AutoOverflowEnabled = true;
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar4, "ribbonBar4");
            this.ribbonBar4.DragDropSupport = true;
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditHole,
            this.buttonItemAddBorehole,
            this.itemContainer11,
            this.itemContainer13,
            this.itemContainer119,
            this.itemContainer47,
            this.buttonItemOffset,
            this.itemContainer115,
            this.buttonItemUpdatePosition,
            this.buttonItemFloatingHoles});
            this.ribbonBar4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditHole
            // 
            this.buttonItemEditHole.AutoCheckOnClick = true;
            this.buttonItemEditHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditHole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditHole.Image = global::WinFormsGraphicsDevice.Properties.Resources.hole_edit;
            this.buttonItemEditHole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemEditHole.Name = "buttonItemEditHole";
            this.buttonItemEditHole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.buttonItemEditHole.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditAllHoles,
            this.buttonItemEditProductionHoles,
            this.buttonItemEditBufferHoles,
            this.buttonItemEditContourHoles,
            this.buttonItemEditGhostHoles,
            this.buttonItemEditFirstRow,
            this.buttonItemSelectBoreholeByLabel});
            this.buttonItemEditHole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditHole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditHole.SuperTooltip"), resources.GetString("buttonItemEditHole.SuperTooltip1"), resources.GetString("buttonItemEditHole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.hole_edit, ((System.Drawing.Image)(resources.GetObject("buttonItemEditHole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditHole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditHole, "buttonItemEditHole");
            this.buttonItemEditHole.Click += new System.EventHandler(this.buttonItemEditHole_Click);
            // 
            // buttonItemEditAllHoles
            // 
            this.buttonItemEditAllHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditAllHoles.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditAllHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_row;
            this.buttonItemEditAllHoles.Name = "buttonItemEditAllHoles";
            resources.ApplyResources(this.buttonItemEditAllHoles, "buttonItemEditAllHoles");
            this.buttonItemEditAllHoles.Click += new System.EventHandler(this.buttonItemEditAllHoles_Click);
            // 
            // buttonItemEditProductionHoles
            // 
            this.buttonItemEditProductionHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditProductionHoles.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditProductionHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.edit_row;
            this.buttonItemEditProductionHoles.Name = "buttonItemEditProductionHoles";
            resources.ApplyResources(this.buttonItemEditProductionHoles, "buttonItemEditProductionHoles");
            this.buttonItemEditProductionHoles.Click += new System.EventHandler(this.buttonItemEditProductionHoles_Click);
            // 
            // buttonItemEditBufferHoles
            // 
            this.buttonItemEditBufferHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditBufferHoles.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditBufferHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Buffer_Blastholes;
            this.buttonItemEditBufferHoles.Name = "buttonItemEditBufferHoles";
            resources.ApplyResources(this.buttonItemEditBufferHoles, "buttonItemEditBufferHoles");
            this.buttonItemEditBufferHoles.Click += new System.EventHandler(this.buttonItemEditBufferHoles_Click);
            // 
            // buttonItemEditContourHoles
            // 
            this.buttonItemEditContourHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditContourHoles.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditContourHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Contour_Blastholes;
            this.buttonItemEditContourHoles.Name = "buttonItemEditContourHoles";
            resources.ApplyResources(this.buttonItemEditContourHoles, "buttonItemEditContourHoles");
            this.buttonItemEditContourHoles.Click += new System.EventHandler(this.buttonItemEditContourHoles_Click);
            // 
            // buttonItemEditGhostHoles
            // 
            this.buttonItemEditGhostHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditGhostHoles.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditGhostHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.Ghost_Blasthole;
            this.buttonItemEditGhostHoles.Name = "buttonItemEditGhostHoles";
            resources.ApplyResources(this.buttonItemEditGhostHoles, "buttonItemEditGhostHoles");
            this.buttonItemEditGhostHoles.Click += new System.EventHandler(this.buttonItemEditGhostHoles_Click);
            // 
            // buttonItemEditFirstRow
            // 
            this.buttonItemEditFirstRow.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditFirstRow.FixedSize = new System.Drawing.Size(175, 40);
            this.buttonItemEditFirstRow.Image = global::WinFormsGraphicsDevice.Properties.Resources.first_row;
            this.buttonItemEditFirstRow.Name = "buttonItemEditFirstRow";
            resources.ApplyResources(this.buttonItemEditFirstRow, "buttonItemEditFirstRow");
            this.buttonItemEditFirstRow.Click += new System.EventHandler(this.buttonItemEditFirstRow_Click);
            // 
            // buttonItemSelectBoreholeByLabel
            // 
            this.buttonItemSelectBoreholeByLabel.Name = "buttonItemSelectBoreholeByLabel";
            this.buttonItemSelectBoreholeByLabel.Symbol = "\uF031";
            this.buttonItemSelectBoreholeByLabel.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemSelectBoreholeByLabel, "buttonItemSelectBoreholeByLabel");
            this.buttonItemSelectBoreholeByLabel.Click += new System.EventHandler(this.buttonItemSelectBoreholeByLabel_Click);
            // 
            // buttonItemAddBorehole
            // 
            this.buttonItemAddBorehole.AutoCheckOnClick = true;
            this.buttonItemAddBorehole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemAddBorehole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemAddBorehole.Image = global::WinFormsGraphicsDevice.Properties.Resources.bench_bottom22x241;
            this.buttonItemAddBorehole.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAddBorehole.Name = "buttonItemAddBorehole";
            this.buttonItemAddBorehole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlH);
            this.buttonItemAddBorehole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemAddBorehole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemAddBorehole.SuperTooltip"), resources.GetString("buttonItemAddBorehole.SuperTooltip1"), resources.GetString("buttonItemAddBorehole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.bench_bottom22x241, ((System.Drawing.Image)(resources.GetObject("buttonItemAddBorehole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemAddBorehole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemAddBorehole, "buttonItemAddBorehole");
            this.buttonItemAddBorehole.Click += new System.EventHandler(this.buttonItemAddBorehole_Click);
            // 
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer11.ItemSpacing = 3;
            this.itemContainer11.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer11.Name = "itemContainer11";
            this.itemContainer11.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemDeleteHole,
            this.buttonItemMoveBorehole});
            this.itemContainer11.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemDeleteHole
            // 
            this.buttonItemDeleteHole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemDeleteHole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemDeleteHole.Image = global::WinFormsGraphicsDevice.Properties.Resources.delete_hole_22_24;
            this.buttonItemDeleteHole.Name = "buttonItemDeleteHole";
            this.buttonItemDeleteHole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlDel);
            this.buttonItemDeleteHole.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem71 });
            this.buttonItemDeleteHole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemDeleteHole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemDeleteHole.SuperTooltip"), resources.GetString("buttonItemDeleteHole.SuperTooltip1"), resources.GetString("buttonItemDeleteHole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_hole_22_24, ((System.Drawing.Image)(resources.GetObject("buttonItemDeleteHole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemDeleteHole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemDeleteHole, "buttonItemDeleteHole");
            this.buttonItemDeleteHole.Click += new System.EventHandler(this.buttonItemDeleteHole_Click);
            // 
            // buttonItem71
            // 
            this.buttonItem71.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem71.ForeColor = System.Drawing.Color.Gray;
            this.buttonItem71.Name = "buttonItem71";
            this.buttonItem71.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItem71, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItem71.SuperTooltip"), resources.GetString("buttonItem71.SuperTooltip1"), resources.GetString("buttonItem71.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.delete_hole_22_24, ((System.Drawing.Image)(resources.GetObject("buttonItem71.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItem71.SuperTooltip4")))));
            this.buttonItem71.Symbol = "\uF00D";
            this.buttonItem71.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItem71, "buttonItem71");
            this.buttonItem71.Click += new System.EventHandler(this.buttonItemDeleteUnselected_Click);
            // 
            // buttonItemMoveBorehole
            // 
            this.buttonItemMoveBorehole.AutoCheckOnClick = true;
            this.buttonItemMoveBorehole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMoveBorehole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMoveBorehole.Image = global::WinFormsGraphicsDevice.Properties.Resources.move_hole22x24;
            this.buttonItemMoveBorehole.Name = "buttonItemMoveBorehole";
            this.buttonItemMoveBorehole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlM);
            this.buttonItemMoveBorehole.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMoveHoleOverLine,
            this.buttonItemProximityRing});
            this.buttonItemMoveBorehole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemMoveBorehole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemMoveBorehole.SuperTooltip"), resources.GetString("buttonItemMoveBorehole.SuperTooltip1"), resources.GetString("buttonItemMoveBorehole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.move_hole22x24, ((System.Drawing.Image)(resources.GetObject("buttonItemMoveBorehole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemMoveBorehole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemMoveBorehole, "buttonItemMoveBorehole");
            this.buttonItemMoveBorehole.Click += new System.EventHandler(this.buttonItemMoveBorehole_Click);
            // 
            // buttonItemMoveHoleOverLine
            // 
            this.buttonItemMoveHoleOverLine.AutoCheckOnClick = true;
            this.buttonItemMoveHoleOverLine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMoveHoleOverLine.Name = "buttonItemMoveHoleOverLine";
            resources.ApplyResources(this.buttonItemMoveHoleOverLine, "buttonItemMoveHoleOverLine");
            this.buttonItemMoveHoleOverLine.Click += new System.EventHandler(this.buttonItemMoveHoleOverLine_Click);
            // 
            // buttonItemProximityRing
            // 
            this.buttonItemProximityRing.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemProximityRing.Name = "buttonItemProximityRing";
            resources.ApplyResources(this.buttonItemProximityRing, "buttonItemProximityRing");
            this.buttonItemProximityRing.Click += new System.EventHandler(this.buttonItemProximityRing_Click);
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer13.ItemSpacing = 3;
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditToe,
            this.buttonItemMoveHoleFixedToe});
            this.itemContainer13.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditToe
            // 
            this.buttonItemEditToe.AutoCheckOnClick = true;
            this.buttonItemEditToe.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditToe.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditToe.Image = global::WinFormsGraphicsDevice.Properties.Resources.move_toe22x24;
            this.buttonItemEditToe.Name = "buttonItemEditToe";
            this.buttonItemEditToe.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftT);
            this.buttonItemEditToe.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemHoleToeoLine});
            this.buttonItemEditToe.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemEditToe, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemEditToe.SuperTooltip"), resources.GetString("buttonItemEditToe.SuperTooltip1"), resources.GetString("buttonItemEditToe.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.move_toe22x24, ((System.Drawing.Image)(resources.GetObject("buttonItemEditToe.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemEditToe.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemEditToe, "buttonItemEditToe");
            this.buttonItemEditToe.Click += new System.EventHandler(this.buttonItemEditToe_Click);
            // 
            // buttonItemHoleToeoLine
            // 
            this.buttonItemHoleToeoLine.AutoCheckOnClick = true;
            this.buttonItemHoleToeoLine.AutoCollapseOnClick = false;
            this.buttonItemHoleToeoLine.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemHoleToeoLine.Name = "buttonItemHoleToeoLine";
            this.buttonItemHoleToeoLine.Symbol = "59620";
            this.buttonItemHoleToeoLine.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemHoleToeoLine.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemHoleToeoLine, "buttonItemHoleToeoLine");
            this.buttonItemHoleToeoLine.Click += new System.EventHandler(this.buttonItemHoleToeoLine_Click);
            // 
            // buttonItemMoveHoleFixedToe
            // 
            this.buttonItemMoveHoleFixedToe.AutoCheckOnClick = true;
            this.buttonItemMoveHoleFixedToe.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemMoveHoleFixedToe.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemMoveHoleFixedToe.Image = global::WinFormsGraphicsDevice.Properties.Resources.fixedToe;
            this.buttonItemMoveHoleFixedToe.Name = "buttonItemMoveHoleFixedToe";
            this.buttonItemMoveHoleFixedToe.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemMoveHoleFixedToe, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemMoveHoleFixedToe.SuperTooltip"), resources.GetString("buttonItemMoveHoleFixedToe.SuperTooltip1"), resources.GetString("buttonItemMoveHoleFixedToe.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.fixedToe, ((System.Drawing.Image)(resources.GetObject("buttonItemMoveHoleFixedToe.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemMoveHoleFixedToe.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemMoveHoleFixedToe, "buttonItemMoveHoleFixedToe");
            this.buttonItemMoveHoleFixedToe.Click += new System.EventHandler(this.buttonItemMoveHoleFixedToe_Click);
            // 
            // itemContainer119
            // 
            this.itemContainer119.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer119.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer119.Name = "itemContainer119";
            this.itemContainer119.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSelectBorehole,
            this.buttonItemBoreholeTable});
            this.itemContainer119.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemSelectBorehole
            // 
            this.buttonItemSelectBorehole.AutoCheckOnClick = true;
            this.buttonItemSelectBorehole.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectBorehole.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectBorehole.Image = global::WinFormsGraphicsDevice.Properties.Resources.select_hole22x24;
            this.buttonItemSelectBorehole.Name = "buttonItemSelectBorehole";
            this.buttonItemSelectBorehole.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlQ);
            this.buttonItemSelectBorehole.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSelectHolesUseCrest});
            this.buttonItemSelectBorehole.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemSelectBorehole, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemSelectBorehole.SuperTooltip"), resources.GetString("buttonItemSelectBorehole.SuperTooltip1"), resources.GetString("buttonItemSelectBorehole.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.select_hole22x24, ((System.Drawing.Image)(resources.GetObject("buttonItemSelectBorehole.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemSelectBorehole.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemSelectBorehole, "buttonItemSelectBorehole");
            this.buttonItemSelectBorehole.Click += new System.EventHandler(this.buttonItemSelectBorehole_Click);
            // 
            // buttonItemSelectHolesUseCrest
            // 
            this.buttonItemSelectHolesUseCrest.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemSelectHolesUseCrest.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemSelectHolesUseCrest.Name = "buttonItemSelectHolesUseCrest";
            this.buttonItemSelectHolesUseCrest.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemSelectHolesUseCrest, "buttonItemSelectHolesUseCrest");
            this.buttonItemSelectHolesUseCrest.Click += new System.EventHandler(this.buttonItemSelectHolesUseCrest_Click);
            // 
            // buttonItemBoreholeTable
            // 
            this.buttonItemBoreholeTable.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemBoreholeTable.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemBoreholeTable.Name = "buttonItemBoreholeTable";
            this.buttonItemBoreholeTable.SubItemsExpandWidth = 14;
            this.buttonItemBoreholeTable.Symbol = "\uF00B";
            this.buttonItemBoreholeTable.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemBoreholeTable, "buttonItemBoreholeTable");
            this.buttonItemBoreholeTable.Click += new System.EventHandler(this.buttonItemBoreholeTable_Click);
            // 
            // itemContainer47
            // 
            this.itemContainer47.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer47.ItemSpacing = 3;
            this.itemContainer47.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer47.Name = "itemContainer47";
            this.itemContainer47.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer48});
            this.itemContainer47.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer48
            // 
            this.itemContainer48.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer48.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer48.Name = "itemContainer48";
            this.itemContainer48.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemEditBurden,
            this.buttonItemEditSpacing});
            this.itemContainer48.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemEditBurden
            // 
            this.buttonItemEditBurden.AutoCheckOnClick = true;
            this.buttonItemEditBurden.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditBurden.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditBurden.Image = global::WinFormsGraphicsDevice.Properties.Resources.burden;
            this.buttonItemEditBurden.Name = "buttonItemEditBurden";
            this.buttonItemEditBurden.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlB);
            this.buttonItemEditBurden.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRefreshBurden,
            this.buttonItemCheckMinimumBurden});
            this.buttonItemEditBurden.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemEditBurden, "buttonItemEditBurden");
            this.buttonItemEditBurden.Click += new System.EventHandler(this.buttonItemEditBurden_Click);
            // 
            // buttonItemRefreshBurden
            // 
            this.buttonItemRefreshBurden.Name = "buttonItemRefreshBurden";
            this.buttonItemRefreshBurden.Symbol = "\uF021";
            this.buttonItemRefreshBurden.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemRefreshBurden, "buttonItemRefreshBurden");
            this.buttonItemRefreshBurden.Click += new System.EventHandler(this.buttonItemRefreshBurden_Click);
            // 
            // buttonItemCheckMinimumBurden
            // 
            this.buttonItemCheckMinimumBurden.Name = "buttonItemCheckMinimumBurden";
            this.buttonItemCheckMinimumBurden.Symbol = "\uF066";
            this.buttonItemCheckMinimumBurden.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemCheckMinimumBurden, "buttonItemCheckMinimumBurden");
            this.buttonItemCheckMinimumBurden.Click += new System.EventHandler(this.buttonItemCheckMinimumBurden_Click);
            // 
            // buttonItemEditSpacing
            // 
            this.buttonItemEditSpacing.AutoCheckOnClick = true;
            this.buttonItemEditSpacing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemEditSpacing.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemEditSpacing.Image = global::WinFormsGraphicsDevice.Properties.Resources.spacing;
            this.buttonItemEditSpacing.Name = "buttonItemEditSpacing";
            this.buttonItemEditSpacing.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlI);
            this.buttonItemEditSpacing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRefreshSpacing,
            this.buttonItemCheckMinimumSpacing});
            this.buttonItemEditSpacing.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemEditSpacing, "buttonItemEditSpacing");
            this.buttonItemEditSpacing.Click += new System.EventHandler(this.buttonItemEditSpacing_Click);
            // 
            // buttonItemRefreshSpacing
            // 
            this.buttonItemRefreshSpacing.Name = "buttonItemRefreshSpacing";
            this.buttonItemRefreshSpacing.Symbol = "\uF021";
            this.buttonItemRefreshSpacing.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemRefreshSpacing, "buttonItemRefreshSpacing");
            this.buttonItemRefreshSpacing.Click += new System.EventHandler(this.buttonItemRefreshSpacing_Click);
            // 
            // buttonItemCheckMinimumSpacing
            // 
            this.buttonItemCheckMinimumSpacing.Name = "buttonItemCheckMinimumSpacing";
            this.buttonItemCheckMinimumSpacing.Symbol = "\uF066";
            this.buttonItemCheckMinimumSpacing.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemCheckMinimumSpacing, "buttonItemCheckMinimumSpacing");
            this.buttonItemCheckMinimumSpacing.Click += new System.EventHandler(this.buttonItemCheckMinimumSpacing_Click);
            // 
            // buttonItemOffset
            // 
            this.buttonItemOffset.AutoCheckOnClick = true;
            this.buttonItemOffset.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemOffset.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemOffset.Image = global::WinFormsGraphicsDevice.Properties.Resources.markLine;
            this.buttonItemOffset.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemOffset.Name = "buttonItemOffset";
            this.buttonItemOffset.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.buttonItemOffset, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonItemOffset.SuperTooltip"), resources.GetString("buttonItemOffset.SuperTooltip1"), resources.GetString("buttonItemOffset.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.markLine, ((System.Drawing.Image)(resources.GetObject("buttonItemOffset.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonItemOffset.SuperTooltip4")))));
            resources.ApplyResources(this.buttonItemOffset, "buttonItemOffset");
            this.buttonItemOffset.Click += new System.EventHandler(this.buttonItemOffset_Click);
            // 
            // itemContainer115
            // 
            this.itemContainer115.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer115.ItemSpacing = 3;
            this.itemContainer115.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer115.Name = "itemContainer115";
            this.itemContainer115.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemVisible,
            this.buttonItemInvisible});
            this.itemContainer115.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonItemVisible
            // 
            this.buttonItemVisible.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemVisible.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemVisible.Name = "buttonItemVisible";
            this.buttonItemVisible.SubItemsExpandWidth = 14;
            this.buttonItemVisible.Symbol = "\uF06E";
            this.buttonItemVisible.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemVisible, "buttonItemVisible");
            this.buttonItemVisible.Click += new System.EventHandler(this.buttonItemVisible_Click);
            // 
            // buttonItemInvisible
            // 
            this.buttonItemInvisible.AutoCheckOnClick = true;
            this.buttonItemInvisible.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemInvisible.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemInvisible.Name = "buttonItemInvisible";
            this.buttonItemInvisible.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemInvisibleWithBoretrak});
            this.buttonItemInvisible.SubItemsExpandWidth = 14;
            this.buttonItemInvisible.Symbol = "\uF070";
            this.buttonItemInvisible.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.buttonItemInvisible, "buttonItemInvisible");
            this.buttonItemInvisible.Click += new System.EventHandler(this.buttonItemInvisible_Click);
            // 
            // buttonItemInvisibleWithBoretrak
            // 
            this.buttonItemInvisibleWithBoretrak.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemInvisibleWithBoretrak.Name = "buttonItemInvisibleWithBoretrak";
            this.buttonItemInvisibleWithBoretrak.Symbol = "57526";
            this.buttonItemInvisibleWithBoretrak.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemInvisibleWithBoretrak.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemInvisibleWithBoretrak, "buttonItemInvisibleWithBoretrak");
            this.buttonItemInvisibleWithBoretrak.Click += new System.EventHandler(this.buttonItemInvisibleWithBoretrak_Click);
            // 
            // buttonItemUpdatePosition
            // 
            this.buttonItemUpdatePosition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemUpdatePosition.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemUpdatePosition.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemUpdatePosition.Name = "buttonItemUpdatePosition";
            this.buttonItemUpdatePosition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemChangeGeneralAltitud});
            this.buttonItemUpdatePosition.SubItemsExpandWidth = 14;
            this.buttonItemUpdatePosition.Symbol = "59605";
            this.buttonItemUpdatePosition.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonItemUpdatePosition.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            resources.ApplyResources(this.buttonItemUpdatePosition, "buttonItemUpdatePosition");
            this.buttonItemUpdatePosition.Click += new System.EventHandler(this.buttonItemUpdatePosition_Click);
            // 
            // buttonItemChangeGeneralAltitud
            // 
            this.buttonItemChangeGeneralAltitud.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemChangeGeneralAltitud.Name = "buttonItemChangeGeneralAltitud";
            resources.ApplyResources(this.buttonItemChangeGeneralAltitud, "buttonItemChangeGeneralAltitud");
            this.buttonItemChangeGeneralAltitud.Click += new System.EventHandler(this.buttonItemChangeGeneralAltitud_Click);
            // 
            // buttonItemFloatingHoles
            // 
            this.buttonItemFloatingHoles.AutoExpandOnClick = true;
            this.buttonItemFloatingHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemFloatingHoles.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemFloatingHoles.Image = global::WinFormsGraphicsDevice.Properties.Resources.floating_hole;
            this.buttonItemFloatingHoles.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemFloatingHoles.Name = "buttonItemFloatingHoles";
        }

        #endregion Ribbon Designer
    }
}
