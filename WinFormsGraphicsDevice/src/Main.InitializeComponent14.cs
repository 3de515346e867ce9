/*
 * Builds the detonator, booster and accessory tab panels, setting input ranges and wiring button
 * and grid handlers.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Every control field used here must already exist, or the assignments throw
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart14()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));

            this.superTabControl2.Controls.Add(this.superTabControlPanel9);
            this.superTabControl2.Controls.Add(this.superTabControlPanel11);
            this.superTabControl2.Controls.Add(this.superTabControlPanel7);
            this.superTabControl2.Controls.Add(this.superTabControlPanel3);
            this.superTabControl2.Controls.Add(this.superTabControlPanel12);
            this.superTabControl2.Controls.Add(this.superTabControlPanel8);
            resources.ApplyResources(this.superTabControl2, "superTabControl2");
            this.superTabControl2.ForeColor = System.Drawing.Color.Black;
            this.superTabControl2.Name = "superTabControl2";
            this.superTabControl2.ReorderTabsEnabled = true;
            this.superTabControl2.SelectedTabIndex = 0;
            this.superTabControl2.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItemDetonators,
            this.superTabItemBoosters,
            this.superTabItemBulk,
            this.superTabItemCartridge,
            this.superTabItem5,
            this.superTabItem6,
            this.superTabItem7,
            this.superTabItem9,
            this.superTabItemDynamicPressure,
            this.superTabItemAccessories});
            this.superTabControl2.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl2_SelectedTabChanged);
            // 
            // superTabControlPanel5
            // 
            this.superTabControlPanel5.Controls.Add(this.buttonImportDetonatorsFromCloud);
            this.superTabControlPanel5.Controls.Add(this.label48);
            this.superTabControlPanel5.Controls.Add(this.buttonExportDetonatorsToCloud);
            this.superTabControlPanel5.Controls.Add(this.doubleInputDetonatorPrice);
            this.superTabControlPanel5.Controls.Add(this.label47);
            this.superTabControlPanel5.Controls.Add(this.doubleInputGramature);
            this.superTabControlPanel5.Controls.Add(this.labelGramature);
            this.superTabControlPanel5.Controls.Add(this.groupBox1);
            this.superTabControlPanel5.Controls.Add(this.doubleInputDetonatorDescount);
            this.superTabControlPanel5.Controls.Add(this.label36);
            this.superTabControlPanel5.Controls.Add(this.buttonImportDatabaseDetonators);
            this.superTabControlPanel5.Controls.Add(this.panel1);
            this.superTabControlPanel5.Controls.Add(this.label18);
            this.superTabControlPanel5.Controls.Add(this.buttonAddDetonator);
            this.superTabControlPanel5.Controls.Add(this.buttonDetonatorDelete);
            this.superTabControlPanel5.Controls.Add(this.buttonUpdateDetonator);
            this.superTabControlPanel5.Controls.Add(this.doubleInputDetonatorLength);
            this.superTabControlPanel5.Controls.Add(this.label6);
            this.superTabControlPanel5.Controls.Add(this.integerInputDetonatorScatter);
            this.superTabControlPanel5.Controls.Add(this.label5);
            this.superTabControlPanel5.Controls.Add(this.label7);
            this.superTabControlPanel5.Controls.Add(this.integerInputInholeDelay);
            this.superTabControlPanel5.Controls.Add(this.label4);
            this.superTabControlPanel5.Controls.Add(this.integerInputSurfaceDelay);
            this.superTabControlPanel5.Controls.Add(this.label3);
            this.superTabControlPanel5.Controls.Add(this.comboBoxDetonatorType);
            this.superTabControlPanel5.Controls.Add(this.label2);
            this.superTabControlPanel5.Controls.Add(this.textBoxDetonatorName);
            this.superTabControlPanel5.Controls.Add(this.label1);
            this.superTabControlPanel5.Controls.Add(this.dataGridViewDetonators);
            this.superTabControlPanel5.Controls.Add(this.colorPickerButtonDetonator);
            resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.TabItem = this.superTabItemDetonators;
            // 
            // buttonImportDetonatorsFromCloud
            // 
            this.buttonImportDetonatorsFromCloud.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDetonatorsFromCloud, "buttonImportDetonatorsFromCloud");
            this.buttonImportDetonatorsFromCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonImportDetonatorsFromCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDetonatorsFromCloud.Name = "buttonImportDetonatorsFromCloud";
            this.buttonImportDetonatorsFromCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonImportDetonatorsFromCloud.Symbol = "58048";
            this.buttonImportDetonatorsFromCloud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDetonatorsFromCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonImportDetonatorsFromCloud.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDetonatorsFromCloud.Click += new System.EventHandler(this.buttonImportDetonatorsFromCloud_Click);
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // buttonExportDetonatorsToCloud
            // 
            this.buttonExportDetonatorsToCloud.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonExportDetonatorsToCloud, "buttonExportDetonatorsToCloud");
            this.buttonExportDetonatorsToCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonExportDetonatorsToCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonExportDetonatorsToCloud.Name = "buttonExportDetonatorsToCloud";
            this.buttonExportDetonatorsToCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonExportDetonatorsToCloud.Symbol = "58051";
            this.buttonExportDetonatorsToCloud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonExportDetonatorsToCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonExportDetonatorsToCloud.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonExportDetonatorsToCloud.Click += new System.EventHandler(this.buttonExportDetonatorsToCloud_Click);
            // 
            // doubleInputDetonatorPrice
            // 
            this.doubleInputDetonatorPrice.AllowEmptyState = false;
            this.doubleInputDetonatorPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDetonatorPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorPrice.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputDetonatorPrice, "doubleInputDetonatorPrice");
            this.doubleInputDetonatorPrice.Name = "doubleInputDetonatorPrice";
            this.doubleInputDetonatorPrice.ShowUpDown = true;
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // doubleInputGramature
            // 
            this.doubleInputGramature.AllowEmptyState = false;
            this.doubleInputGramature.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputGramature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputGramature.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputGramature.DisplayFormat = "0";
            resources.ApplyResources(this.doubleInputGramature, "doubleInputGramature");
            this.doubleInputGramature.Increment = 1D;
            this.doubleInputGramature.MaxValue = 10000D;
            this.doubleInputGramature.MinValue = 0D;
            this.doubleInputGramature.Name = "doubleInputGramature";
            this.doubleInputGramature.ShowUpDown = true;
            // 
            // labelGramature
            // 
            resources.ApplyResources(this.labelGramature, "labelGramature");
            this.labelGramature.Name = "labelGramature";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.doubleInputElectronicPrice);
            this.groupBox1.Controls.Add(this.buttonUpdateElectronicPrice);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.Color.White;
            this.label34.ForeColor = System.Drawing.Color.Gray;
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // doubleInputElectronicPrice
            // 
            this.doubleInputElectronicPrice.AllowEmptyState = false;
            this.doubleInputElectronicPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputElectronicPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputElectronicPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputElectronicPrice.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputElectronicPrice, "doubleInputElectronicPrice");
            this.doubleInputElectronicPrice.Name = "doubleInputElectronicPrice";
            this.doubleInputElectronicPrice.ShowUpDown = true;
            // 
            // buttonUpdateElectronicPrice
            // 
            this.buttonUpdateElectronicPrice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUpdateElectronicPrice.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonUpdateElectronicPrice, "buttonUpdateElectronicPrice");
            this.buttonUpdateElectronicPrice.Name = "buttonUpdateElectronicPrice";
            this.buttonUpdateElectronicPrice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonUpdateElectronicPrice.Symbol = "\uF0C7";
            this.buttonUpdateElectronicPrice.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateElectronicPrice.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUpdateElectronicPrice.Click += new System.EventHandler(this.buttonUpdateElectronicPrice_Click);
            // 
            // doubleInputDetonatorDescount
            // 
            this.doubleInputDetonatorDescount.AllowEmptyState = false;
            this.doubleInputDetonatorDescount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorDescount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDetonatorDescount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorDescount.DisplayFormat = "0.0";
            this.doubleInputDetonatorDescount.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputDetonatorDescount, "doubleInputDetonatorDescount");
            this.doubleInputDetonatorDescount.MaxValue = 100D;
            this.doubleInputDetonatorDescount.MinValue = 0D;
            this.doubleInputDetonatorDescount.Name = "doubleInputDetonatorDescount";
            this.doubleInputDetonatorDescount.ShowUpDown = true;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // buttonImportDatabaseDetonators
            // 
            this.buttonImportDatabaseDetonators.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDatabaseDetonators, "buttonImportDatabaseDetonators");
            this.buttonImportDatabaseDetonators.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonImportDatabaseDetonators.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDatabaseDetonators.Name = "buttonImportDatabaseDetonators";
            this.buttonImportDatabaseDetonators.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonImportDatabaseDetonators.Symbol = "\uF019";
            this.buttonImportDatabaseDetonators.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDatabaseDetonators.SymbolSize = 15F;
            this.buttonImportDatabaseDetonators.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDatabaseDetonators.Click += new System.EventHandler(this.buttonImportDatabaseDetonators_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // buttonAddDetonator
            // 
            this.buttonAddDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAddDetonator, "buttonAddDetonator");
            this.buttonAddDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonAddDetonator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddDetonator.Name = "buttonAddDetonator";
            this.buttonAddDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAddDetonator.Symbol = "\uF067";
            this.buttonAddDetonator.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddDetonator.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddDetonator.Click += new System.EventHandler(this.buttonAddDetonator_Click);
            // 
            // buttonDetonatorDelete
            // 
            this.buttonDetonatorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonDetonatorDelete, "buttonDetonatorDelete");
            this.buttonDetonatorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonDetonatorDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonDetonatorDelete.Name = "buttonDetonatorDelete";
            this.buttonDetonatorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDetonatorDelete.Symbol = "\uF00D";
            this.buttonDetonatorDelete.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDetonatorDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDetonatorDelete.Click += new System.EventHandler(this.buttonDetonatorDelete_Click);
            // 
            // buttonUpdateDetonator
            // 
            this.buttonUpdateDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUpdateDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonUpdateDetonator, "buttonUpdateDetonator");
            this.buttonUpdateDetonator.Name = "buttonUpdateDetonator";
            this.buttonUpdateDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonUpdateDetonator.Symbol = "\uF0C7";
            this.buttonUpdateDetonator.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateDetonator.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUpdateDetonator.Click += new System.EventHandler(this.buttonUpdateDetonator_Click);
            // 
            // doubleInputDetonatorLength
            // 
            this.doubleInputDetonatorLength.AllowEmptyState = false;
            this.doubleInputDetonatorLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDetonatorLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDetonatorLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDetonatorLength.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputDetonatorLength, "doubleInputDetonatorLength");
            this.doubleInputDetonatorLength.MaxValue = 10000D;
            this.doubleInputDetonatorLength.MinValue = 0.1D;
            this.doubleInputDetonatorLength.Name = "doubleInputDetonatorLength";
            this.doubleInputDetonatorLength.ShowUpDown = true;
            this.doubleInputDetonatorLength.Value = 6D;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // integerInputDetonatorScatter
            // 
            this.integerInputDetonatorScatter.AllowEmptyState = false;
            this.integerInputDetonatorScatter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputDetonatorScatter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputDetonatorScatter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInputDetonatorScatter, "integerInputDetonatorScatter");
            this.integerInputDetonatorScatter.MaxValue = 100;
            this.integerInputDetonatorScatter.MinValue = 0;
            this.integerInputDetonatorScatter.Name = "integerInputDetonatorScatter";
            this.integerInputDetonatorScatter.ShowUpDown = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // integerInputInholeDelay
            // 
            this.integerInputInholeDelay.AllowEmptyState = false;
            this.integerInputInholeDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputInholeDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputInholeDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInputInholeDelay, "integerInputInholeDelay");
            this.integerInputInholeDelay.MaxValue = 10000;
            this.integerInputInholeDelay.MinValue = 0;
            this.integerInputInholeDelay.Name = "integerInputInholeDelay";
            this.integerInputInholeDelay.ShowUpDown = true;
            this.integerInputInholeDelay.Value = 500;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // integerInputSurfaceDelay
            // 
            this.integerInputSurfaceDelay.AllowEmptyState = false;
            this.integerInputSurfaceDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputSurfaceDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputSurfaceDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInputSurfaceDelay, "integerInputSurfaceDelay");
            this.integerInputSurfaceDelay.MaxValue = 10000;
            this.integerInputSurfaceDelay.MinValue = 0;
            this.integerInputSurfaceDelay.Name = "integerInputSurfaceDelay";
            this.integerInputSurfaceDelay.ShowUpDown = true;
            this.integerInputSurfaceDelay.Value = 25;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxDetonatorType
            // 
            this.comboBoxDetonatorType.DisplayMember = "Text";
            this.comboBoxDetonatorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxDetonatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDetonatorType.ForeColor = System.Drawing.Color.Black;
            this.comboBoxDetonatorType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDetonatorType, "comboBoxDetonatorType");
            this.comboBoxDetonatorType.Items.AddRange(new object[] {
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem31,
            this.comboItem33});
            this.comboBoxDetonatorType.Name = "comboBoxDetonatorType";
            this.comboBoxDetonatorType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxDetonatorType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDetonatorType_SelectedIndexChanged);
            // 
            // comboItem6
            // 
            resources.ApplyResources(this.comboItem6, "comboItem6");
            // 
            // comboItem7
            // 
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // comboItem8
            // 
            resources.ApplyResources(this.comboItem8, "comboItem8");
            // 
            // comboItem31
            // 
            resources.ApplyResources(this.comboItem31, "comboItem31");
            // 
            // comboItem33
            // 
            resources.ApplyResources(this.comboItem33, "comboItem33");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxDetonatorName
            // 
            this.textBoxDetonatorName.BackColor = System.Drawing.Color.White;
            this.textBoxDetonatorName.Border.Class = "TextBoxBorder";
            this.textBoxDetonatorName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxDetonatorName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxDetonatorName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxDetonatorName, "textBoxDetonatorName");
            this.textBoxDetonatorName.Name = "textBoxDetonatorName";
            this.textBoxDetonatorName.PreventEnterBeep = true;
            this.textBoxDetonatorName.TextChanged += new System.EventHandler(this.textBoxDetonatorName_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridViewDetonators
            // 
            this.dataGridViewDetonators.AllowUserToAddRows = false;
            this.dataGridViewDetonators.AllowUserToDeleteRows = false;
            this.dataGridViewDetonators.AllowUserToResizeColumns = false;
            this.dataGridViewDetonators.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewDetonators, "dataGridViewDetonators");
            this.dataGridViewDetonators.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDetonators.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewDetonators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDetonators.Name = "dataGridViewDetonators";
            this.dataGridViewDetonators.ReadOnly = true;
            this.dataGridViewDetonators.RowHeadersVisible = false;
            this.dataGridViewDetonators.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDetonators.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridViewDetonators.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDetonators_CellEnter);
            // 
            // colorPickerButtonDetonator
            // 
            this.colorPickerButtonDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButtonDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.colorPickerButtonDetonator.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonDetonator.Image")));
            resources.ApplyResources(this.colorPickerButtonDetonator, "colorPickerButtonDetonator");
            this.colorPickerButtonDetonator.Name = "colorPickerButtonDetonator";
            this.colorPickerButtonDetonator.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButtonDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // superTabItemDetonators
            // 
            this.superTabItemDetonators.AttachedControl = this.superTabControlPanel5;
            this.superTabItemDetonators.GlobalItem = false;
            this.superTabItemDetonators.Name = "superTabItemDetonators";
            resources.ApplyResources(this.superTabItemDetonators, "superTabItemDetonators");
            // 
            // superTabControlPanel6
            // 
            this.superTabControlPanel6.Controls.Add(this.buttonImportBoosterShared);
            this.superTabControlPanel6.Controls.Add(this.buttonSendBoosterList);
            this.superTabControlPanel6.Controls.Add(this.integerInputBoosterWeight);
            this.superTabControlPanel6.Controls.Add(this.integerInputBoosterWidth);
            this.superTabControlPanel6.Controls.Add(this.integerInputBoosterLength);
            this.superTabControlPanel6.Controls.Add(this.doubleInputDescountBooster);
            this.superTabControlPanel6.Controls.Add(this.label37);
            this.superTabControlPanel6.Controls.Add(this.buttonImportDatabaseBooster);
            this.superTabControlPanel6.Controls.Add(this.doubleInputBoosterPrice);
            this.superTabControlPanel6.Controls.Add(this.label19);
            this.superTabControlPanel6.Controls.Add(this.buttonAddBooster);
            this.superTabControlPanel6.Controls.Add(this.buttonDeleteBooster);
            this.superTabControlPanel6.Controls.Add(this.buttonUpdateBooster);
            this.superTabControlPanel6.Controls.Add(this.label9);
            this.superTabControlPanel6.Controls.Add(this.label11);
            this.superTabControlPanel6.Controls.Add(this.label12);
            this.superTabControlPanel6.Controls.Add(this.textBoxBoosterName);
            this.superTabControlPanel6.Controls.Add(this.label14);
            this.superTabControlPanel6.Controls.Add(this.dataGridViewBoosters);
            resources.ApplyResources(this.superTabControlPanel6, "superTabControlPanel6");
            this.superTabControlPanel6.Name = "superTabControlPanel6";
            this.superTabControlPanel6.TabItem = this.superTabItemBoosters;
            // 
            // buttonImportBoosterShared
            // 
            this.buttonImportBoosterShared.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportBoosterShared, "buttonImportBoosterShared");
            this.buttonImportBoosterShared.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonImportBoosterShared.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportBoosterShared.Name = "buttonImportBoosterShared";
            this.buttonImportBoosterShared.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonImportBoosterShared.Symbol = "58048";
            this.buttonImportBoosterShared.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportBoosterShared.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonImportBoosterShared.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportBoosterShared.Click += new System.EventHandler(this.buttonImportBoosterShared_Click);
            // 
            // buttonSendBoosterList
            // 
            this.buttonSendBoosterList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSendBoosterList, "buttonSendBoosterList");
            this.buttonSendBoosterList.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonSendBoosterList.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonSendBoosterList.Name = "buttonSendBoosterList";
            this.buttonSendBoosterList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSendBoosterList.Symbol = "58051";
            this.buttonSendBoosterList.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonSendBoosterList.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonSendBoosterList.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonSendBoosterList.Click += new System.EventHandler(this.buttonSendBoosterList_Click);
            // 
            // integerInputBoosterWeight
            // 
            this.integerInputBoosterWeight.AllowEmptyState = false;
            this.integerInputBoosterWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputBoosterWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputBoosterWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputBoosterWeight.DisplayFormat = "0";
            this.integerInputBoosterWeight.Increment = 0.1D;
            resources.ApplyResources(this.integerInputBoosterWeight, "integerInputBoosterWeight");
            this.integerInputBoosterWeight.MaxValue = 9999999D;
            this.integerInputBoosterWeight.MinValue = 0.1D;
            this.integerInputBoosterWeight.Name = "integerInputBoosterWeight";
            this.integerInputBoosterWeight.ShowUpDown = true;
            this.integerInputBoosterWeight.Value = 0.1D;
            // 
            // integerInputBoosterWidth
            // 
            this.integerInputBoosterWidth.AllowEmptyState = false;
            this.integerInputBoosterWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputBoosterWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputBoosterWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputBoosterWidth.DisplayFormat = "0";
            this.integerInputBoosterWidth.Increment = 0.1D;
            resources.ApplyResources(this.integerInputBoosterWidth, "integerInputBoosterWidth");
            this.integerInputBoosterWidth.MaxValue = 9999999D;
            this.integerInputBoosterWidth.MinValue = 0.1D;
            this.integerInputBoosterWidth.Name = "integerInputBoosterWidth";
            this.integerInputBoosterWidth.ShowUpDown = true;
            this.integerInputBoosterWidth.Value = 0.1D;
            // 
            // integerInputBoosterLength
            // 
            this.integerInputBoosterLength.AllowEmptyState = false;
            this.integerInputBoosterLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputBoosterLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputBoosterLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputBoosterLength.DisplayFormat = "0";
            this.integerInputBoosterLength.Increment = 0.1D;
            resources.ApplyResources(this.integerInputBoosterLength, "integerInputBoosterLength");
            this.integerInputBoosterLength.MaxValue = 9999999D;
            this.integerInputBoosterLength.MinValue = 0.1D;
            this.integerInputBoosterLength.Name = "integerInputBoosterLength";
            this.integerInputBoosterLength.ShowUpDown = true;
            this.integerInputBoosterLength.Value = 0.1D;
            // 
            // doubleInputDescountBooster
            // 
            this.doubleInputDescountBooster.AllowEmptyState = false;
            this.doubleInputDescountBooster.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDescountBooster.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDescountBooster.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDescountBooster.DisplayFormat = "0.0";
            this.doubleInputDescountBooster.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputDescountBooster, "doubleInputDescountBooster");
            this.doubleInputDescountBooster.MaxValue = 100D;
            this.doubleInputDescountBooster.MinValue = 0D;
            this.doubleInputDescountBooster.Name = "doubleInputDescountBooster";
            this.doubleInputDescountBooster.ShowUpDown = true;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // buttonImportDatabaseBooster
            // 
            this.buttonImportDatabaseBooster.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDatabaseBooster, "buttonImportDatabaseBooster");
            this.buttonImportDatabaseBooster.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonImportDatabaseBooster.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDatabaseBooster.Name = "buttonImportDatabaseBooster";
            this.buttonImportDatabaseBooster.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonImportDatabaseBooster.Symbol = "\uF019";
            this.buttonImportDatabaseBooster.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDatabaseBooster.SymbolSize = 15F;
            this.buttonImportDatabaseBooster.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDatabaseBooster.Click += new System.EventHandler(this.buttonImportDatabaseBooster_Click);
            // 
            // doubleInputBoosterPrice
            // 
            this.doubleInputBoosterPrice.AllowEmptyState = false;
            this.doubleInputBoosterPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBoosterPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBoosterPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBoosterPrice.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputBoosterPrice, "doubleInputBoosterPrice");
            this.doubleInputBoosterPrice.Name = "doubleInputBoosterPrice";
            this.doubleInputBoosterPrice.ShowUpDown = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // buttonAddBooster
            // 
            this.buttonAddBooster.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAddBooster, "buttonAddBooster");
            this.buttonAddBooster.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonAddBooster.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddBooster.Name = "buttonAddBooster";
            this.buttonAddBooster.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAddBooster.Symbol = "\uF067";
            this.buttonAddBooster.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddBooster.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddBooster.Click += new System.EventHandler(this.buttonAddBooster_Click);
            // 
            // buttonDeleteBooster
            // 
            this.buttonDeleteBooster.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonDeleteBooster, "buttonDeleteBooster");
            this.buttonDeleteBooster.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonDeleteBooster.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonDeleteBooster.Name = "buttonDeleteBooster";
            this.buttonDeleteBooster.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDeleteBooster.Symbol = "\uF00D";
            this.buttonDeleteBooster.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDeleteBooster.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDeleteBooster.Click += new System.EventHandler(this.buttonDeleteBooster_Click);
            // 
            // buttonUpdateBooster
            // 
            this.buttonUpdateBooster.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUpdateBooster.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonUpdateBooster, "buttonUpdateBooster");
            this.buttonUpdateBooster.Name = "buttonUpdateBooster";
            this.buttonUpdateBooster.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonUpdateBooster.Symbol = "\uF0C7";
            this.buttonUpdateBooster.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateBooster.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUpdateBooster.Click += new System.EventHandler(this.buttonUpdateBooster_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // textBoxBoosterName
            // 
            this.textBoxBoosterName.BackColor = System.Drawing.Color.White;
            this.textBoxBoosterName.Border.Class = "TextBoxBorder";
            this.textBoxBoosterName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxBoosterName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxBoosterName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxBoosterName, "textBoxBoosterName");
            this.textBoxBoosterName.Name = "textBoxBoosterName";
            this.textBoxBoosterName.PreventEnterBeep = true;
            this.textBoxBoosterName.TextChanged += new System.EventHandler(this.textBoxBoosterName_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // dataGridViewBoosters
            // 
            this.dataGridViewBoosters.AllowUserToAddRows = false;
            this.dataGridViewBoosters.AllowUserToDeleteRows = false;
            this.dataGridViewBoosters.AllowUserToResizeColumns = false;
            this.dataGridViewBoosters.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewBoosters, "dataGridViewBoosters");
            this.dataGridViewBoosters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBoosters.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewBoosters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBoosters.Name = "dataGridViewBoosters";
            this.dataGridViewBoosters.ReadOnly = true;
            this.dataGridViewBoosters.RowHeadersVisible = false;
            this.dataGridViewBoosters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBoosters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBoosters_CellClick);
            this.dataGridViewBoosters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBoosters_CellEnter);
            // 
            // superTabItemBoosters
            // 
            this.superTabItemBoosters.AttachedControl = this.superTabControlPanel6;
            this.superTabItemBoosters.GlobalItem = false;
            this.superTabItemBoosters.Name = "superTabItemBoosters";
            resources.ApplyResources(this.superTabItemBoosters, "superTabItemBoosters");
            // 
            // superTabControlPanel14
            // 
            this.superTabControlPanel14.Controls.Add(this.textBoxAccessoriesName);
            this.superTabControlPanel14.Controls.Add(this.checkBoxAccessoryNullVolume);
            this.superTabControlPanel14.Controls.Add(this.doubleInputAccessoriesDiscount);
            this.superTabControlPanel14.Controls.Add(this.label97);
            this.superTabControlPanel14.Controls.Add(this.doubleInputAccessoriesPrice);
            this.superTabControlPanel14.Controls.Add(this.label98);
            this.superTabControlPanel14.Controls.Add(this.buttonXAccessoriesDownloadFromCloud);
            this.superTabControlPanel14.Controls.Add(this.buttonXAccessoriesUploadToCloud);
            this.superTabControlPanel14.Controls.Add(this.doubleInputAccessoriesLength);
            this.superTabControlPanel14.Controls.Add(this.label84);
            this.superTabControlPanel14.Controls.Add(this.doubleInputAccessoriesWeight);
            this.superTabControlPanel14.Controls.Add(this.buttonXAccessoriesAdd);
            this.superTabControlPanel14.Controls.Add(this.buttonXAccessoriesDelete);
            this.superTabControlPanel14.Controls.Add(this.buttonXAccessoriesUpdate);
            this.superTabControlPanel14.Controls.Add(this.label95);
            this.superTabControlPanel14.Controls.Add(this.label96);
            this.superTabControlPanel14.Controls.Add(this.dataGridViewAccessories);
            resources.ApplyResources(this.superTabControlPanel14, "superTabControlPanel14");
            this.superTabControlPanel14.Name = "superTabControlPanel14";
            this.superTabControlPanel14.TabItem = this.superTabItemAccessories;
            // 
            // textBoxAccessoriesName
            // 
            this.textBoxAccessoriesName.BackColor = System.Drawing.Color.White;
            this.textBoxAccessoriesName.Border.Class = "TextBoxBorder";
            this.textBoxAccessoriesName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxAccessoriesName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxAccessoriesName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxAccessoriesName, "textBoxAccessoriesName");
            this.textBoxAccessoriesName.Name = "textBoxAccessoriesName";
            this.textBoxAccessoriesName.PreventEnterBeep = true;
            // 
            // checkBoxAccessoryNullVolume
            // 
            resources.ApplyResources(this.checkBoxAccessoryNullVolume, "checkBoxAccessoryNullVolume");
            this.checkBoxAccessoryNullVolume.Name = "checkBoxAccessoryNullVolume";
            this.checkBoxAccessoryNullVolume.UseVisualStyleBackColor = true;
            // 
            // doubleInputAccessoriesDiscount
            // 
            this.doubleInputAccessoriesDiscount.AllowEmptyState = false;
            this.doubleInputAccessoriesDiscount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesDiscount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesDiscount.DisplayFormat = "0.0";
            this.doubleInputAccessoriesDiscount.Increment = 1D;
            resources.ApplyResources(this.doubleInputAccessoriesDiscount, "doubleInputAccessoriesDiscount");
            this.doubleInputAccessoriesDiscount.MaxValue = 100D;
            this.doubleInputAccessoriesDiscount.MinValue = 0D;
            this.doubleInputAccessoriesDiscount.Name = "doubleInputAccessoriesDiscount";
            this.doubleInputAccessoriesDiscount.ShowUpDown = true;
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // doubleInputAccessoriesPrice
            // 
            this.doubleInputAccessoriesPrice.AllowEmptyState = false;
            this.doubleInputAccessoriesPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesPrice.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputAccessoriesPrice, "doubleInputAccessoriesPrice");
            this.doubleInputAccessoriesPrice.MinValue = 0D;
            this.doubleInputAccessoriesPrice.Name = "doubleInputAccessoriesPrice";
            this.doubleInputAccessoriesPrice.ShowUpDown = true;
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // buttonXAccessoriesDownloadFromCloud
            // 
            this.buttonXAccessoriesDownloadFromCloud.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXAccessoriesDownloadFromCloud, "buttonXAccessoriesDownloadFromCloud");
            this.buttonXAccessoriesDownloadFromCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXAccessoriesDownloadFromCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXAccessoriesDownloadFromCloud.Name = "buttonXAccessoriesDownloadFromCloud";
            this.buttonXAccessoriesDownloadFromCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAccessoriesDownloadFromCloud.Symbol = "58048";
            this.buttonXAccessoriesDownloadFromCloud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXAccessoriesDownloadFromCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonXAccessoriesDownloadFromCloud.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXAccessoriesDownloadFromCloud.Click += new System.EventHandler(this.buttonXAccessoriesDownloadFromCloud_Click);
            // 
            // buttonXAccessoriesUploadToCloud
            // 
            this.buttonXAccessoriesUploadToCloud.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXAccessoriesUploadToCloud, "buttonXAccessoriesUploadToCloud");
            this.buttonXAccessoriesUploadToCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXAccessoriesUploadToCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXAccessoriesUploadToCloud.Name = "buttonXAccessoriesUploadToCloud";
            this.buttonXAccessoriesUploadToCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAccessoriesUploadToCloud.Symbol = "58051";
            this.buttonXAccessoriesUploadToCloud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXAccessoriesUploadToCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonXAccessoriesUploadToCloud.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXAccessoriesUploadToCloud.Click += new System.EventHandler(this.buttonXAccessoriesUploadToCloud_Click);
            // 
            // doubleInputAccessoriesLength
            // 
            this.doubleInputAccessoriesLength.AllowEmptyState = false;
            this.doubleInputAccessoriesLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesLength.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputAccessoriesLength, "doubleInputAccessoriesLength");
            this.doubleInputAccessoriesLength.MaxValue = 100D;
            this.doubleInputAccessoriesLength.MinValue = 0.1D;
            this.doubleInputAccessoriesLength.Name = "doubleInputAccessoriesLength";
            this.doubleInputAccessoriesLength.ShowUpDown = true;
            this.doubleInputAccessoriesLength.Value = 1D;
            // 
            // label84
            // 
            resources.ApplyResources(this.label84, "label84");
            this.label84.Name = "label84";
            // 
            // doubleInputAccessoriesWeight
            // 
            this.doubleInputAccessoriesWeight.AllowEmptyState = false;
            this.doubleInputAccessoriesWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesWeight.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputAccessoriesWeight, "doubleInputAccessoriesWeight");
            this.doubleInputAccessoriesWeight.MaxValue = 100000D;
            this.doubleInputAccessoriesWeight.MinValue = 1D;
            this.doubleInputAccessoriesWeight.Name = "doubleInputAccessoriesWeight";
            this.doubleInputAccessoriesWeight.ShowUpDown = true;
            this.doubleInputAccessoriesWeight.Value = 10D;
            // 
            // buttonXAccessoriesAdd
            // 
            this.buttonXAccessoriesAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXAccessoriesAdd, "buttonXAccessoriesAdd");
            this.buttonXAccessoriesAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXAccessoriesAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXAccessoriesAdd.Name = "buttonXAccessoriesAdd";
            this.buttonXAccessoriesAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAccessoriesAdd.Symbol = "\uF067";
            this.buttonXAccessoriesAdd.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXAccessoriesAdd.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXAccessoriesAdd.Click += new System.EventHandler(this.buttonXAccessoriesAdd_Click);
            // 
            // buttonXAccessoriesDelete
            // 
            this.buttonXAccessoriesDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXAccessoriesDelete, "buttonXAccessoriesDelete");
            this.buttonXAccessoriesDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonXAccessoriesDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXAccessoriesDelete.Name = "buttonXAccessoriesDelete";
            this.buttonXAccessoriesDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAccessoriesDelete.Symbol = "\uF00D";
            this.buttonXAccessoriesDelete.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXAccessoriesDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXAccessoriesDelete.Click += new System.EventHandler(this.buttonXAccessoriesDelete_Click);
            // 
            // buttonXAccessoriesUpdate
            // 
            this.buttonXAccessoriesUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXAccessoriesUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonXAccessoriesUpdate, "buttonXAccessoriesUpdate");
            this.buttonXAccessoriesUpdate.Name = "buttonXAccessoriesUpdate";
            this.buttonXAccessoriesUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAccessoriesUpdate.Symbol = "\uF0C7";
            this.buttonXAccessoriesUpdate.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXAccessoriesUpdate.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXAccessoriesUpdate.Click += new System.EventHandler(this.buttonXAccessoriesUpdate_Click);
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.Name = "label95";
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.Name = "label96";
            // 
            // dataGridViewAccessories
            // 
            this.dataGridViewAccessories.AllowUserToAddRows = false;
            this.dataGridViewAccessories.AllowUserToDeleteRows = false;
            this.dataGridViewAccessories.AllowUserToResizeColumns = false;
            this.dataGridViewAccessories.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewAccessories, "dataGridViewAccessories");
            this.dataGridViewAccessories.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAccessories.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAccessories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAccessories.Name = "dataGridViewAccessories";
            this.dataGridViewAccessories.ReadOnly = true;
            this.dataGridViewAccessories.RowHeadersVisible = false;
            this.dataGridViewAccessories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAccessories.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAccessoriesDatagridview_CellClick);
            // 
            // superTabItemAccessories
            // 
            this.superTabItemAccessories.AttachedControl = this.superTabControlPanel14;
            this.superTabItemAccessories.GlobalItem = false;
            this.superTabItemAccessories.Name = "superTabItemAccessories";
            resources.ApplyResources(this.superTabItemAccessories, "superTabItemAccessories");
            // 
            // superTabControlPanel10
            // 
            this.superTabControlPanel10.Controls.Add(this.buttonImportDrillersFromCloud);
        }
    }
}
