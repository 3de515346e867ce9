/*
 * Sets up the form's tab pages for dynamic pressure, extra costs, cartridges, recent documents and
 * help. Each page panel gets its child controls, then each control gets its style, value range,
 * resource-loaded text and layout, and click or grid event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Schedule.Model;
using System.Management;
using System.Diagnostics.Eventing.Reader;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Ribbon;
using DevComponents.DotNetBar.Metro;
using System.Reflection.Emit;
using System.Security.Policy;
using Newtonsoft.Json.Linq;
using System.Data.SqlServerCe;
using valnofen;
using DevComponents.Schedule;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.IO.Ports;
using DevComponents.DotNetBar.SuperGrid;
using NGenerics;
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Net.Http;
using Calvobex.GoogleMap.WinForms;
using System.Net.Http.Headers;
using Calvobex.GoogleMap.Data;
using ChargingHole.Core;
using Microsoft.Win32;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows;

using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Each ApplyResources call looks up settings by the key string passed to it, here the
        /// control's own name. The dynamic pressure tab is hidden.
        /// </summary>
        private void InitializeComponentPart16()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));

            this.superTabControlPanel3.Controls.Add(this.label86);
            this.superTabControlPanel3.Controls.Add(this.comboBoxLithologyDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.comboBoxDrillerDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.comboBoxExplosiveDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.buttonImportDynamicPressureFromCloud);
            this.superTabControlPanel3.Controls.Add(this.buttonUploadDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.doubleInputDistanceDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.label87);
            this.superTabControlPanel3.Controls.Add(this.buttonImportDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.label88);
            this.superTabControlPanel3.Controls.Add(this.doubleInputHoleLenghtDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.buttonAddNewDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.buttonX13);
            this.superTabControlPanel3.Controls.Add(this.buttonXUpdateDynamicPressure);
            this.superTabControlPanel3.Controls.Add(this.label90);
            this.superTabControlPanel3.Controls.Add(this.label91);
            this.superTabControlPanel3.Controls.Add(this.label92);
            this.superTabControlPanel3.Controls.Add(this.label93);
            this.superTabControlPanel3.Controls.Add(this.dataGridViewDynamicPressure);
            resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.TabItem = this.superTabItemDynamicPressure;
            // 
            // textBoxNameDynamicPressure
            // 
            this.textBoxNameDynamicPressure.BackColor = Color.White;
            this.textBoxNameDynamicPressure.Border.Class = "TextBoxBorder";
            this.textBoxNameDynamicPressure.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxNameDynamicPressure.DisabledBackColor = Color.White;
            this.textBoxNameDynamicPressure.ForeColor = Color.Black;
            resources.ApplyResources(this.textBoxNameDynamicPressure, "textBoxNameDynamicPressure");
            this.textBoxNameDynamicPressure.Name = "textBoxNameDynamicPressure";
            this.textBoxNameDynamicPressure.PreventEnterBeep = true;
            this.doubleInputExplosiveLenghtDynamicPressure.AllowEmptyState = false;
            this.doubleInputExplosiveLenghtDynamicPressure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputExplosiveLenghtDynamicPressure.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputExplosiveLenghtDynamicPressure.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputExplosiveLenghtDynamicPressure, "doubleInputExplosiveLenghtDynamicPressure");
            this.doubleInputExplosiveLenghtDynamicPressure.MaxValue = 100D;
            this.doubleInputExplosiveLenghtDynamicPressure.MinValue = 0D;
            this.doubleInputExplosiveLenghtDynamicPressure.Name = "doubleInputExplosiveLenghtDynamicPressure";
            this.doubleInputExplosiveLenghtDynamicPressure.ShowUpDown = true;
            this.doubleInputExplosiveLenghtDynamicPressure.Value = 10D;

            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            this.comboBoxLithologyDynamicPressure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLithologyDynamicPressure.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLithologyDynamicPressure, "comboBoxLithologyDynamicPressure");
            this.comboBoxLithologyDynamicPressure.Name = "comboBoxLithologyDynamicPressure";
            this.comboBoxDrillerDynamicPressure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDrillerDynamicPressure.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDrillerDynamicPressure, "comboBoxDrillerDynamicPressure");
            this.comboBoxDrillerDynamicPressure.Name = "comboBoxDrillerDynamicPressure";
            this.comboBoxExplosiveDynamicPressure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExplosiveDynamicPressure.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExplosiveDynamicPressure, "comboBoxExplosiveDynamicPressure");
            this.comboBoxExplosiveDynamicPressure.Name = "comboBoxExplosiveDynamicPressure";
            // 
            // buttonImportDynamicPressureFromCloud
            // 
            this.buttonImportDynamicPressureFromCloud.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDynamicPressureFromCloud, "buttonImportDynamicPressureFromCloud");
            this.buttonImportDynamicPressureFromCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonImportDynamicPressureFromCloud.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDynamicPressureFromCloud.Name = "buttonImportDynamicPressureFromCloud";
            this.buttonImportDynamicPressureFromCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonImportDynamicPressureFromCloud.Symbol = "58048";
            this.buttonImportDynamicPressureFromCloud.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDynamicPressureFromCloud.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonImportDynamicPressureFromCloud.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDynamicPressureFromCloud.Click += new EventHandler(this.buttonImportDynamicPressureFromCloud_Click);
            // 
            // buttonUploadDynamicPressure
            // 
            this.buttonUploadDynamicPressure.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonUploadDynamicPressure, "buttonUploadDynamicPressure");
            this.buttonUploadDynamicPressure.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonUploadDynamicPressure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonUploadDynamicPressure.Name = "buttonUploadDynamicPressure";
            this.buttonUploadDynamicPressure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonUploadDynamicPressure.Symbol = "58051";
            this.buttonUploadDynamicPressure.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUploadDynamicPressure.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonUploadDynamicPressure.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUploadDynamicPressure.Click += new EventHandler(this.buttonUploadDynamicPressure_Click);
            this.doubleInputDistanceDynamicPressure.AllowEmptyState = false;
            this.doubleInputDistanceDynamicPressure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDistanceDynamicPressure.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDistanceDynamicPressure.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputDistanceDynamicPressure, "doubleInputDistanceDynamicPressure");
            this.doubleInputDistanceDynamicPressure.MaxValue = 10000D;
            this.doubleInputDistanceDynamicPressure.MinValue = 0.1D;
            this.doubleInputDistanceDynamicPressure.Name = "doubleInputDistanceDynamicPressure";
            this.doubleInputDistanceDynamicPressure.ShowUpDown = true;
            this.doubleInputDistanceDynamicPressure.Value = 1D;
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.Name = "label87";
            // 
            // buttonImportDynamicPressure
            // 
            this.buttonImportDynamicPressure.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDynamicPressure, "buttonImportDynamicPressure");
            this.buttonImportDynamicPressure.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonImportDynamicPressure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDynamicPressure.Name = "buttonImportDynamicPressure";
            this.buttonImportDynamicPressure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonImportDynamicPressure.Symbol = "\uF019";
            this.buttonImportDynamicPressure.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDynamicPressure.SymbolSize = 15F;
            this.buttonImportDynamicPressure.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDynamicPressure.Click += new EventHandler(this.buttonImportDynamicPressure_Click);
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            this.doubleInputHoleLenghtDynamicPressure.AllowEmptyState = false;
            this.doubleInputHoleLenghtDynamicPressure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputHoleLenghtDynamicPressure.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputHoleLenghtDynamicPressure.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputHoleLenghtDynamicPressure, "doubleInputHoleLenghtDynamicPressure");
            this.doubleInputHoleLenghtDynamicPressure.MaxValue = 100D;
            this.doubleInputHoleLenghtDynamicPressure.MinValue = 0D;
            this.doubleInputHoleLenghtDynamicPressure.Name = "doubleInputHoleLenghtDynamicPressure";
            this.doubleInputHoleLenghtDynamicPressure.ShowUpDown = true;
            this.doubleInputHoleLenghtDynamicPressure.Value = 10D;
            //
            // buttonAddNewDynamicPressure
            //
            this.buttonAddNewDynamicPressure.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAddNewDynamicPressure, "buttonAddNewDynamicPressure");
            this.buttonAddNewDynamicPressure.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonAddNewDynamicPressure.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddNewDynamicPressure.Name = "buttonAddNewDynamicPressure";
            this.buttonAddNewDynamicPressure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonAddNewDynamicPressure.Symbol = "\uF067";
            this.buttonAddNewDynamicPressure.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddNewDynamicPressure.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddNewDynamicPressure.Click += new EventHandler(this.buttonAddNewDynamicPressure_Click);
            // 
            // buttonX13
            // 
            this.buttonX13.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX13, "buttonX13");
            this.buttonX13.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX13.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX13.Name = "buttonX13";
            this.buttonX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX13.Symbol = "\uF00D";
            this.buttonX13.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX13.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX13.Click += new EventHandler(this.buttonX13_Click);
            // 
            // buttonXUpdateDynamicPressure
            // 
            this.buttonXUpdateDynamicPressure.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXUpdateDynamicPressure.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonXUpdateDynamicPressure, "buttonXUpdateDynamicPressure");
            this.buttonXUpdateDynamicPressure.Name = "buttonXUpdateDynamicPressure";
            this.buttonXUpdateDynamicPressure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXUpdateDynamicPressure.Symbol = "\uF0C7";
            this.buttonXUpdateDynamicPressure.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonXUpdateDynamicPressure.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXUpdateDynamicPressure.Click += new EventHandler(this.buttonXUpdateDynamicPressure_Click);
            // 
            // label90
            // 
            resources.ApplyResources(this.label90, "label90");
            this.label90.Name = "label90";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.Name = "label91";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.Name = "label93";
            // 
            // dataGridViewDynamicPressure
            // 
            this.dataGridViewDynamicPressure.AllowUserToAddRows = false;
            this.dataGridViewDynamicPressure.AllowUserToDeleteRows = false;
            this.dataGridViewDynamicPressure.AllowUserToResizeColumns = false;
            this.dataGridViewDynamicPressure.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewDynamicPressure, "dataGridViewDynamicPressure");
            this.dataGridViewDynamicPressure.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewDynamicPressure.BackgroundColor = Color.White;
            this.dataGridViewDynamicPressure.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDynamicPressure.Name = "dataGridViewDynamicPressure";
            this.dataGridViewDynamicPressure.ReadOnly = true;
            this.dataGridViewDynamicPressure.RowHeadersVisible = false;
            this.dataGridViewDynamicPressure.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // superTabItemDynamicPressure
            // 
            this.superTabItemDynamicPressure.AttachedControl = this.superTabControlPanel3;
            this.superTabItemDynamicPressure.GlobalItem = false;
            this.superTabItemDynamicPressure.Name = "superTabItemDynamicPressure";
            resources.ApplyResources(this.superTabItemDynamicPressure, "superTabItemDynamicPressure");
            this.superTabItemDynamicPressure.Visible = false;
            // 
            // superTabControlPanel12
            // 
            this.superTabControlPanel12.Controls.Add(this.labelTotalExtraCost);
            this.superTabControlPanel12.Controls.Add(this.doubleInputExtraCostUnitPrice);
            this.superTabControlPanel12.Controls.Add(this.label45);
            this.superTabControlPanel12.Controls.Add(this.buttonAddExtraCost);
            this.superTabControlPanel12.Controls.Add(this.buttonX5);
            this.superTabControlPanel12.Controls.Add(this.buttonX6);
            this.superTabControlPanel12.Controls.Add(this.textBoxExtraCostDescription);
            this.superTabControlPanel12.Controls.Add(this.label46);
            this.superTabControlPanel12.Controls.Add(this.dataGridViewExtraCosts);
            resources.ApplyResources(this.superTabControlPanel12, "superTabControlPanel12");
            this.superTabControlPanel12.Name = "superTabControlPanel12";
            this.superTabControlPanel12.TabItem = this.superTabItem9;
            // 
            // labelTotalExtraCost
            // 
            resources.ApplyResources(this.labelTotalExtraCost, "labelTotalExtraCost");
            this.labelTotalExtraCost.BackColor = Color.White;
            this.labelTotalExtraCost.ForeColor = Color.Gray;
            this.labelTotalExtraCost.Name = "labelTotalExtraCost";
            this.doubleInputExtraCostUnitPrice.AllowEmptyState = false;
            this.doubleInputExtraCostUnitPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputExtraCostUnitPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputExtraCostUnitPrice.DisplayFormat = "0.00";
            this.doubleInputExtraCostUnitPrice.Increment = 1D;
            resources.ApplyResources(this.doubleInputExtraCostUnitPrice, "doubleInputExtraCostUnitPrice");
            this.doubleInputExtraCostUnitPrice.MaxValue = 100000D;
            this.doubleInputExtraCostUnitPrice.MinValue = 0D;
            this.doubleInputExtraCostUnitPrice.Name = "doubleInputExtraCostUnitPrice";
            this.doubleInputExtraCostUnitPrice.ShowUpDown = true;
            this.doubleInputExtraCostUnitPrice.Value = 1200D;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // buttonAddExtraCost
            // 
            this.buttonAddExtraCost.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAddExtraCost, "buttonAddExtraCost");
            this.buttonAddExtraCost.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonAddExtraCost.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddExtraCost.Name = "buttonAddExtraCost";
            this.buttonAddExtraCost.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonAddExtraCost.Symbol = "\uF067";
            this.buttonAddExtraCost.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddExtraCost.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddExtraCost.Click += new EventHandler(this.buttonAddExtraCost_Click);
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX5, "buttonX5");
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX5.Symbol = "\uF00D";
            this.buttonX5.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX5.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX5.Click += new EventHandler(this.buttonDeleteExtraCost_Click);
            // 
            // buttonX6
            // 
            this.buttonX6.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX6.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonX6, "buttonX6");
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX6.Symbol = "\uF0C7";
            this.buttonX6.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX6.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX6.Click += new EventHandler(this.buttonUpdateExtracost_Click);
            this.textBoxExtraCostDescription.BackColor = Color.White;
            this.textBoxExtraCostDescription.Border.Class = "TextBoxBorder";
            this.textBoxExtraCostDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxExtraCostDescription.DisabledBackColor = Color.White;
            this.textBoxExtraCostDescription.ForeColor = Color.Black;
            resources.ApplyResources(this.textBoxExtraCostDescription, "textBoxExtraCostDescription");
            this.textBoxExtraCostDescription.Name = "textBoxExtraCostDescription";
            this.textBoxExtraCostDescription.PreventEnterBeep = true;
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // dataGridViewExtraCosts
            // 
            this.dataGridViewExtraCosts.AllowUserToAddRows = false;
            this.dataGridViewExtraCosts.AllowUserToDeleteRows = false;
            this.dataGridViewExtraCosts.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewExtraCosts, "dataGridViewExtraCosts");
            this.dataGridViewExtraCosts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewExtraCosts.BackgroundColor = Color.White;
            this.dataGridViewExtraCosts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExtraCosts.MultiSelect = false;
            this.dataGridViewExtraCosts.Name = "dataGridViewExtraCosts";
            this.dataGridViewExtraCosts.RowHeadersVisible = false;
            this.dataGridViewExtraCosts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewExtraCosts.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewExtraCosts_CellEndEdit);
            this.dataGridViewExtraCosts.CellEnter += new DataGridViewCellEventHandler(this.dataGridViewExtraCosts_CellEnter);
            this.dataGridViewExtraCosts.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewExtraCosts_CurrentCellDirtyStateChanged);
            this.dataGridViewExtraCosts.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewExtraCosts_DataError);
            // 
            // superTabItem9
            // 
            this.superTabItem9.AttachedControl = this.superTabControlPanel12;
            this.superTabItem9.GlobalItem = false;
            this.superTabItem9.Name = "superTabItem9";
            resources.ApplyResources(this.superTabItem9, "superTabItem9");
            // 
            // superTabControlPanel8
            // 
            this.superTabControlPanel8.Controls.Add(this.buttonImportSharedCartridge);
            this.superTabControlPanel8.Controls.Add(this.buttonSendCartridgeList);
            this.superTabControlPanel8.Controls.Add(this.doubleInputEffectiveEnergyCartridge);
            this.superTabControlPanel8.Controls.Add(this.label60);
            this.superTabControlPanel8.Controls.Add(this.doubleInputCartridgeVod);
            this.superTabControlPanel8.Controls.Add(this.label54);
            this.superTabControlPanel8.Controls.Add(this.integerInputCartridgeWeight);
            this.superTabControlPanel8.Controls.Add(this.integerInputCartridgeDiameter);
            this.superTabControlPanel8.Controls.Add(this.integerInputCartridgeLength);
            this.superTabControlPanel8.Controls.Add(this.doubleInputCartridgeDensity);
            this.superTabControlPanel8.Controls.Add(this.label42);
            this.superTabControlPanel8.Controls.Add(this.doubleInputCrushingFactor);
            this.superTabControlPanel8.Controls.Add(this.label41);
            this.superTabControlPanel8.Controls.Add(this.doubleInputDescountCartridge);
            this.superTabControlPanel8.Controls.Add(this.label39);
            this.superTabControlPanel8.Controls.Add(this.buttonImportDatabaseCartridge);
            this.superTabControlPanel8.Controls.Add(this.doubleInputCartridgeRws);
            this.superTabControlPanel8.Controls.Add(this.label28);
            this.superTabControlPanel8.Controls.Add(this.doubleInputCartridgePrice);
            this.superTabControlPanel8.Controls.Add(this.label21);
            this.superTabControlPanel8.Controls.Add(this.buttonAddCartridge);
            this.superTabControlPanel8.Controls.Add(this.buttonDeleteCartridge);
            this.superTabControlPanel8.Controls.Add(this.buttonUpdateCartridge);
            this.superTabControlPanel8.Controls.Add(this.label8);
            this.superTabControlPanel8.Controls.Add(this.label10);
            this.superTabControlPanel8.Controls.Add(this.label15);
            this.superTabControlPanel8.Controls.Add(this.textBoxCartridgeName);
            this.superTabControlPanel8.Controls.Add(this.label17);
            this.superTabControlPanel8.Controls.Add(this.dataGridViewCartridge);
            resources.ApplyResources(this.superTabControlPanel8, "superTabControlPanel8");
            this.superTabControlPanel8.Name = "superTabControlPanel8";
            this.superTabControlPanel8.TabItem = this.superTabItemCartridge;
            // 
            // buttonImportSharedCartridge
            // 
            this.buttonImportSharedCartridge.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportSharedCartridge, "buttonImportSharedCartridge");
            this.buttonImportSharedCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonImportSharedCartridge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportSharedCartridge.Name = "buttonImportSharedCartridge";
            this.buttonImportSharedCartridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonImportSharedCartridge.Symbol = "58048";
            this.buttonImportSharedCartridge.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportSharedCartridge.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonImportSharedCartridge.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportSharedCartridge.Click += new EventHandler(this.buttonImportSharedCartridge_Click);
            // 
            // buttonSendCartridgeList
            // 
            this.buttonSendCartridgeList.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSendCartridgeList, "buttonSendCartridgeList");
            this.buttonSendCartridgeList.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonSendCartridgeList.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonSendCartridgeList.Name = "buttonSendCartridgeList";
            this.buttonSendCartridgeList.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonSendCartridgeList.Symbol = "58051";
            this.buttonSendCartridgeList.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonSendCartridgeList.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonSendCartridgeList.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonSendCartridgeList.Click += new EventHandler(this.buttonSendCartridgeList_Click);
            // 
            // doubleInputEffectiveEnergyCartridge
            // 
            this.doubleInputEffectiveEnergyCartridge.AllowEmptyState = false;
            this.doubleInputEffectiveEnergyCartridge.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputEffectiveEnergyCartridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputEffectiveEnergyCartridge.DisplayFormat = "0";
            this.doubleInputEffectiveEnergyCartridge.Increment = 1D;
            resources.ApplyResources(this.doubleInputEffectiveEnergyCartridge, "doubleInputEffectiveEnergyCartridge");
            this.doubleInputEffectiveEnergyCartridge.MaxValue = 100000D;
            this.doubleInputEffectiveEnergyCartridge.MinValue = 1D;
            this.doubleInputEffectiveEnergyCartridge.Name = "doubleInputEffectiveEnergyCartridge";
            this.doubleInputEffectiveEnergyCartridge.ShowUpDown = true;
            this.doubleInputEffectiveEnergyCartridge.Value = 2200D;
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            this.doubleInputCartridgeVod.AllowEmptyState = false;
            this.doubleInputCartridgeVod.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeVod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeVod.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeVod.DisplayFormat = "0";
            this.doubleInputCartridgeVod.Increment = 100D;
            resources.ApplyResources(this.doubleInputCartridgeVod, "doubleInputCartridgeVod");
            this.doubleInputCartridgeVod.MaxValue = 100000D;
            this.doubleInputCartridgeVod.MinValue = 1D;
            this.doubleInputCartridgeVod.Name = "doubleInputCartridgeVod";
            this.doubleInputCartridgeVod.ShowUpDown = true;
            this.doubleInputCartridgeVod.Value = 3000D;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            this.integerInputCartridgeWeight.AllowEmptyState = false;
            this.integerInputCartridgeWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeWeight.DisplayFormat = "0";
            this.integerInputCartridgeWeight.Increment = 1D;
            resources.ApplyResources(this.integerInputCartridgeWeight, "integerInputCartridgeWeight");
            this.integerInputCartridgeWeight.MaxValue = 9999999D;
            this.integerInputCartridgeWeight.MinValue = 0.1D;
            this.integerInputCartridgeWeight.Name = "integerInputCartridgeWeight";
            this.integerInputCartridgeWeight.ShowUpDown = true;
            this.integerInputCartridgeWeight.Value = 3000D;
            this.integerInputCartridgeDiameter.AllowEmptyState = false;
            this.integerInputCartridgeDiameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeDiameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeDiameter.DisplayFormat = "0";
            this.integerInputCartridgeDiameter.Increment = 1D;
            resources.ApplyResources(this.integerInputCartridgeDiameter, "integerInputCartridgeDiameter");
            this.integerInputCartridgeDiameter.MaxValue = 9999999D;
            this.integerInputCartridgeDiameter.MinValue = 0.1D;
            this.integerInputCartridgeDiameter.Name = "integerInputCartridgeDiameter";
            this.integerInputCartridgeDiameter.ShowUpDown = true;
            this.integerInputCartridgeDiameter.Value = 10D;
            this.integerInputCartridgeLength.AllowEmptyState = false;
            this.integerInputCartridgeLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeLength.DisplayFormat = "0";
            this.integerInputCartridgeLength.Increment = 1D;
            resources.ApplyResources(this.integerInputCartridgeLength, "integerInputCartridgeLength");
            this.integerInputCartridgeLength.MaxValue = 9999999D;
            this.integerInputCartridgeLength.MinValue = 0.1D;
            this.integerInputCartridgeLength.Name = "integerInputCartridgeLength";
            this.integerInputCartridgeLength.ShowUpDown = true;
            this.integerInputCartridgeLength.Value = 25D;
            this.doubleInputCartridgeDensity.AllowEmptyState = false;
            this.doubleInputCartridgeDensity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeDensity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeDensity.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputCartridgeDensity, "doubleInputCartridgeDensity");
            this.doubleInputCartridgeDensity.MaxValue = 10000D;
            this.doubleInputCartridgeDensity.MinValue = 0.1D;
            this.doubleInputCartridgeDensity.Name = "doubleInputCartridgeDensity";
            this.doubleInputCartridgeDensity.ShowUpDown = true;
            this.doubleInputCartridgeDensity.Value = 1D;
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.doubleInputCrushingFactor.AllowEmptyState = false;
            this.doubleInputCrushingFactor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCrushingFactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCrushingFactor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCrushingFactor.DisplayFormat = "0.0";
            this.doubleInputCrushingFactor.Increment = 1D;
            resources.ApplyResources(this.doubleInputCrushingFactor, "doubleInputCrushingFactor");
            this.doubleInputCrushingFactor.MaxValue = 90D;
            this.doubleInputCrushingFactor.MinValue = 0D;
            this.doubleInputCrushingFactor.Name = "doubleInputCrushingFactor";
            this.doubleInputCrushingFactor.ShowUpDown = true;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this.doubleInputDescountCartridge.AllowEmptyState = false;
            this.doubleInputDescountCartridge.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDescountCartridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDescountCartridge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDescountCartridge.DisplayFormat = "0.0";
            this.doubleInputDescountCartridge.Increment = 1D;
            resources.ApplyResources(this.doubleInputDescountCartridge, "doubleInputDescountCartridge");
            this.doubleInputDescountCartridge.MaxValue = 100D;
            this.doubleInputDescountCartridge.MinValue = 0D;
            this.doubleInputDescountCartridge.Name = "doubleInputDescountCartridge";
            this.doubleInputDescountCartridge.ShowUpDown = true;
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // buttonImportDatabaseCartridge
            // 
            this.buttonImportDatabaseCartridge.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonImportDatabaseCartridge, "buttonImportDatabaseCartridge");
            this.buttonImportDatabaseCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonImportDatabaseCartridge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonImportDatabaseCartridge.Name = "buttonImportDatabaseCartridge";
            this.buttonImportDatabaseCartridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonImportDatabaseCartridge.Symbol = "\uF019";
            this.buttonImportDatabaseCartridge.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportDatabaseCartridge.SymbolSize = 15F;
            this.buttonImportDatabaseCartridge.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportDatabaseCartridge.Click += new EventHandler(this.buttonImportDatabaseCartridge_Click);
            this.doubleInputCartridgeRws.AllowEmptyState = false;
            this.doubleInputCartridgeRws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeRws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeRws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeRws.DisplayFormat = "0";
            this.doubleInputCartridgeRws.Increment = 1D;
            resources.ApplyResources(this.doubleInputCartridgeRws, "doubleInputCartridgeRws");
            this.doubleInputCartridgeRws.MaxValue = 1000D;
            this.doubleInputCartridgeRws.MinValue = 1D;
            this.doubleInputCartridgeRws.Name = "doubleInputCartridgeRws";
            this.doubleInputCartridgeRws.ShowUpDown = true;
            this.doubleInputCartridgeRws.Value = 100D;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.doubleInputCartridgePrice.AllowEmptyState = false;
            this.doubleInputCartridgePrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgePrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgePrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgePrice.Increment = 0.1D;
            resources.ApplyResources(this.doubleInputCartridgePrice, "doubleInputCartridgePrice");
            this.doubleInputCartridgePrice.Name = "doubleInputCartridgePrice";
            this.doubleInputCartridgePrice.ShowUpDown = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // buttonAddCartridge
            // 
            this.buttonAddCartridge.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAddCartridge, "buttonAddCartridge");
            this.buttonAddCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonAddCartridge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddCartridge.Name = "buttonAddCartridge";
            this.buttonAddCartridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonAddCartridge.Symbol = "\uF067";
            this.buttonAddCartridge.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddCartridge.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddCartridge.Click += new EventHandler(this.buttonAddCartridge_Click);
            // 
            // buttonDeleteCartridge
            // 
            this.buttonDeleteCartridge.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonDeleteCartridge, "buttonDeleteCartridge");
            this.buttonDeleteCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonDeleteCartridge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonDeleteCartridge.Name = "buttonDeleteCartridge";
            this.buttonDeleteCartridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonDeleteCartridge.Symbol = "\uF00D";
            this.buttonDeleteCartridge.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDeleteCartridge.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDeleteCartridge.Click += new EventHandler(this.buttonDeleteCartridge_Click);
            // 
            // buttonUpdateCartridge
            // 
            this.buttonUpdateCartridge.AccessibleRole = AccessibleRole.PushButton;
            this.buttonUpdateCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonUpdateCartridge, "buttonUpdateCartridge");
            this.buttonUpdateCartridge.Name = "buttonUpdateCartridge";
            this.buttonUpdateCartridge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonUpdateCartridge.Symbol = "\uF0C7";
            this.buttonUpdateCartridge.SymbolColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateCartridge.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUpdateCartridge.Click += new EventHandler(this.buttonUpdateCartridge_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.textBoxCartridgeName.BackColor = Color.White;
            this.textBoxCartridgeName.Border.Class = "TextBoxBorder";
            this.textBoxCartridgeName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCartridgeName.DisabledBackColor = Color.White;
            this.textBoxCartridgeName.ForeColor = Color.Black;
            resources.ApplyResources(this.textBoxCartridgeName, "textBoxCartridgeName");
            this.textBoxCartridgeName.Name = "textBoxCartridgeName";
            this.textBoxCartridgeName.PreventEnterBeep = true;
            this.textBoxCartridgeName.TextChanged += new EventHandler(this.textBoxCartridgeName_TextChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dataGridViewCartridge
            // 
            this.dataGridViewCartridge.AllowUserToAddRows = false;
            this.dataGridViewCartridge.AllowUserToDeleteRows = false;
            this.dataGridViewCartridge.AllowUserToResizeColumns = false;
            this.dataGridViewCartridge.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewCartridge, "dataGridViewCartridge");
            this.dataGridViewCartridge.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCartridge.BackgroundColor = Color.White;
            this.dataGridViewCartridge.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCartridge.Name = "dataGridViewCartridge";
            this.dataGridViewCartridge.ReadOnly = true;
            this.dataGridViewCartridge.RowHeadersVisible = false;
            this.dataGridViewCartridge.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCartridge.CellClick += new DataGridViewCellEventHandler(this.dataGridViewCartridge_CellClick);
            this.dataGridViewCartridge.CellEnter += new DataGridViewCellEventHandler(this.dataGridViewCartridge_CellEnter);
            // 
            // superTabItemCartridge
            // 
            this.superTabItemCartridge.AttachedControl = this.superTabControlPanel8;
            this.superTabItemCartridge.GlobalItem = false;
            this.superTabItemCartridge.Name = "superTabItemCartridge";
            resources.ApplyResources(this.superTabItemCartridge, "superTabItemCartridge");
            // 
            // labelX3
            // 
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dash;
            this.labelX3.BackgroundStyle.BorderBottomColor = Color.Gray;
            this.labelX3.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.ForeColor = Color.DimGray;
            this.labelX3.Name = "labelX3";
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.KeyTips = "N";
            this.superTabItem2.Name = "superTabItem2";
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
            this.superTabControlPanel1.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.superTabItem1;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.label63);
            this.panelEx1.Controls.Add(this.switchButtonAutosaveRecent);
            this.panelEx1.Controls.Add(this.itemPanelRecentDocuments);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = Color.Transparent;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.panelEx1.Style.GradientAngle = 90;
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            resources.ApplyResources(this.switchButtonAutosaveRecent, "switchButtonAutosaveRecent");
            this.switchButtonAutosaveRecent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchButtonAutosaveRecent.Name = "switchButtonAutosaveRecent";
            this.switchButtonAutosaveRecent.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.switchButtonAutosaveRecent.ValueChanged += new EventHandler(this.switchButtonAutosaveRecent_ValueChanged);
            // 
            // itemPanelRecentDocuments
            // 
            resources.ApplyResources(this.itemPanelRecentDocuments, "itemPanelRecentDocuments");
            this.itemPanelRecentDocuments.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelRecentDocuments.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelRecentDocuments.ContainerControlProcessDialogKey = true;
            this.itemPanelRecentDocuments.DragDropSupport = true;
            this.itemPanelRecentDocuments.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer43});
            this.itemPanelRecentDocuments.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelRecentDocuments.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanelRecentDocuments.Name = "itemPanelRecentDocuments";
            // 
            // itemContainer43
            // 
            this.itemContainer43.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer43.Name = "itemContainer43";
            this.itemContainer43.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer44,
            this.labelItem21});
            this.itemContainer43.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer44.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer44.Name = "itemContainer44";
            this.itemContainer44.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem16,
            this.buttonItem39});
            this.itemContainer44.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem16
            // 
            this.labelItem16.Image = global::WinFormsGraphicsDevice.Properties.Resources.opit;
            this.labelItem16.Name = "labelItem16";
            // 
            // buttonItem39
            // 
            this.buttonItem39.FixedSize = new System.Drawing.Size(300, 60);
            this.buttonItem39.Name = "buttonItem39";
            resources.ApplyResources(this.buttonItem39, "buttonItem39");
            // 
            // labelItem21
            // 
            this.labelItem21.Name = "labelItem21";
            resources.ApplyResources(this.labelItem21, "labelItem21");
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Dash;
            this.labelX1.BackgroundStyle.BorderBottomColor = Color.Gray;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.ForeColor = Color.DimGray;
            this.labelX1.Name = "labelX1";
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.KeyTips = "R";
            this.superTabItem1.Name = "superTabItem1";
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
            this.superTabControlPanel4.Controls.Add(this.itemPanel2);
            this.superTabControlPanel4.Controls.Add(this.labelX6);
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.superTabItem4;
            // 
            // itemPanel2
            // 
            resources.ApplyResources(this.itemPanel2, "itemPanel2");
            this.itemPanel2.BackColor = Color.Transparent;
            this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel2.ContainerControlProcessDialogKey = true;
            this.itemPanel2.DragDropSupport = true;
            this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemHelp1,
            this.buttonItemHelp2,
            this.buttonItemHelpCredentials,
            this.buttonItemHelp3,
            this.buttonItem65,
            this.buttonItemHelp4,
            this.buttonItem1,
            this.buttonItemCompanyName,
            this.buttonItemCompanyWeb,
            this.buttonItemCompanyContact});
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel2.Name = "itemPanel2";
            // 
            // buttonItemHelp1
            // 
            this.buttonItemHelp1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            resources.ApplyResources(this.buttonItemHelp1, "buttonItemHelp1");
            this.buttonItemHelp1.ForeColor = Color.Black;
            this.buttonItemHelp1.Name = "buttonItemHelp1";
            this.buttonItemHelp1.Click += new EventHandler(this.buttonItemHelp1_Click);
            // 
            // buttonItemHelp2
            // 
            this.buttonItemHelp2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            resources.ApplyResources(this.buttonItemHelp2, "buttonItemHelp2");
            this.buttonItemHelp2.ForeColor = Color.Black;
            this.buttonItemHelp2.Name = "buttonItemHelp2";
            this.buttonItemHelp2.Click += new EventHandler(this.buttonItemHelp2_Click);
            // 
            // buttonItemHelpCredentials
            // 
            this.buttonItemHelpCredentials.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            resources.ApplyResources(this.buttonItemHelpCredentials, "buttonItemHelpCredentials");
            this.buttonItemHelpCredentials.ForeColor = Color.Black;
            this.buttonItemHelpCredentials.Name = "buttonItemHelpCredentials";
            this.buttonItemHelpCredentials.Click += new EventHandler(this.buttonItemHelpCredentials_Click);
            // 
            // buttonItemHelp3
            // 
            this.buttonItemHelp3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            resources.ApplyResources(this.buttonItemHelp3, "buttonItemHelp3");
        }
    }
}
