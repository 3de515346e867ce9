/*
 * Collects a name, weight, discount, length, price and a flag, and on OK appends one accessory
 * record to a JSON list held in a stored configuration row. The OK handler reads all stored
 * configuration rows through DatabaseExtraction and deserializes the matching row's list. It
 * rejects a blank name or one that is already in the list, then serializes the grown list back
 * through DatabaseUpdate. After saving, it gives the same list to the main window's shared
 * instance and asks that window to rebuild its grid. Any exception along this path is shown as a
 * toast instead of escaping.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    /// <summary>
    /// Dialog that adds one accessory to the list stored under the "galrevelAccessories" setting.
    /// </summary>
    public class AddGalrevelAccessories : Form
    {
        private IContainer components = null;
        private Button buttonOk;
        private Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesDiscount;
        private Label label97;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesPrice;
        private Label label98;
        private TextBoxX textBoxAccessoriesName;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesLength;
        private Label label84;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesWeight;
        private Label label95;
        private Label label96;
        private CheckBox checkBoxAccessoryNullVolume;

        public AddGalrevelAccessories()
        {
            InitializeComponent();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // The designer also sets this button's DialogResult to Cancel, which ends a ShowDialog
            // call by itself. Close also closes the form when it was opened modelessly.
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Only spaces are removed for this test, so a name of spaces alone is rejected,
                // but the stored name keeps its spaces as typed.
                if(textBoxAccessoriesName.Text.Replace(" ", "") == "")
                {
                    // Nothing has been read from storage yet at this point, and the form stays
                    // open so the name can be corrected.
                    ToastNotification.Show(this, "Invalid name...", null, 3000);
                    return;
                }

                // With no stored row the list starts empty. The key must match the one passed to
                // updateJson below.
                DatabaseDefaultConfiguration data = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");
                // When a stored row exists, this empty list is replaced by the deserialized one,
                // so it is only used on a first save.
                List<GalrevelAccessories> accessories = new List<GalrevelAccessories>();
                if(data != null)
                {
                    accessories = JsonConvert.DeserializeObject<List<GalrevelAccessories>>(data.stringValue);
                }

                // The designer limits these inputs: weight 1 to 100000 (default 10), discount 0 to
                // 100, length 0.01 to 100 (default 1), and price no lower than 0.
                GalrevelAccessories ea = new GalrevelAccessories()
                {
                    Name = textBoxAccessoriesName.Text,
                    Weight = doubleInputAccessoriesWeight.Value,
                    Discount = doubleInputAccessoriesDiscount.Value,
                    Length = doubleInputAccessoriesLength.Value,
                    Price = doubleInputAccessoriesPrice.Value,
                    NullVolume = checkBoxAccessoryNullVolume.Checked
                };

                // Case is ignored, so "Pipe" and "pipe" count as the same name.
                if (accessories.Any(x => x.Name.ToLower() == ea.Name.ToLower()))
                {
                    ToastNotification.Show(this, "This name is already in use...", null, 3000);
                    return;
                }

                // The entry is appended only after both checks pass, and nothing is written on
                // either early return.
                accessories.Add(ea);
                // The whole list is written back, not just the new entry.
                DatabaseUpdate.updateJson("galrevelAccessories", JsonConvert.SerializeObject(accessories));
                // The dialog stays open after a successful save.
                ToastNotification.Show(this, "Data updated successfully", null, 3000);
                Main.GetInstance(null).AllGalrevelAccessories = accessories;
                Main.GetInstance(null).mountGalrevelAccessoriesDatagrid();
            }
            catch (Exception ex)
            {
                // The main-window refresh runs after the write, so a failure there shows this
                // message even though the new list is already stored.
                ToastNotification.Show(this, "Failed to save data: " + ex.Message, null, 3000);
            }
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region codigo gerado pelo windows
        /// <summary>
        /// ApplyResources loads position, size and label text from the form's resource file. The
        /// code here sets only input limits, default values and event wiring.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddGalrevelAccessories));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputAccessoriesDiscount = new DevComponents.Editors.DoubleInput();
            this.label97 = new System.Windows.Forms.Label();
            this.doubleInputAccessoriesPrice = new DevComponents.Editors.DoubleInput();
            this.label98 = new System.Windows.Forms.Label();
            this.textBoxAccessoriesName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.doubleInputAccessoriesLength = new DevComponents.Editors.DoubleInput();
            this.label84 = new System.Windows.Forms.Label();
            this.doubleInputAccessoriesWeight = new DevComponents.Editors.DoubleInput();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.checkBoxAccessoryNullVolume = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesWeight)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // doubleInputAccessoriesDiscount
            // 
            resources.ApplyResources(this.doubleInputAccessoriesDiscount, "doubleInputAccessoriesDiscount");
            this.doubleInputAccessoriesDiscount.AllowEmptyState = false;
            this.doubleInputAccessoriesDiscount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesDiscount.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCalculator.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCalculator.Image")));
            this.doubleInputAccessoriesDiscount.ButtonCalculator.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonCalculator.Text");
            this.doubleInputAccessoriesDiscount.ButtonCalculator.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonCalculator.Tooltip");
            this.doubleInputAccessoriesDiscount.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonClear.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonClear.Image")));
            this.doubleInputAccessoriesDiscount.ButtonClear.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonClear.Text");
            this.doubleInputAccessoriesDiscount.ButtonClear.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonClear.Tooltip");
            this.doubleInputAccessoriesDiscount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCustom.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCustom.Image")));
            this.doubleInputAccessoriesDiscount.ButtonCustom.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonCustom.Text");
            this.doubleInputAccessoriesDiscount.ButtonCustom.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonCustom.Tooltip");
            this.doubleInputAccessoriesDiscount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCustom2.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonCustom2.Image")));
            this.doubleInputAccessoriesDiscount.ButtonCustom2.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonCustom2.Text");
            this.doubleInputAccessoriesDiscount.ButtonCustom2.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonCustom2.Tooltip");
            this.doubleInputAccessoriesDiscount.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonDropDown.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonDropDown.Image")));
            this.doubleInputAccessoriesDiscount.ButtonDropDown.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonDropDown.Text");
            this.doubleInputAccessoriesDiscount.ButtonDropDown.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonDropDown.Tooltip");
            this.doubleInputAccessoriesDiscount.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonFreeText.DisplayPosition")));
            this.doubleInputAccessoriesDiscount.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesDiscount.ButtonFreeText.Image")));
            this.doubleInputAccessoriesDiscount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesDiscount.ButtonFreeText.Text = resources.GetString("doubleInputAccessoriesDiscount.ButtonFreeText.Text");
            this.doubleInputAccessoriesDiscount.ButtonFreeText.Tooltip = resources.GetString("doubleInputAccessoriesDiscount.ButtonFreeText.Tooltip");
            this.doubleInputAccessoriesDiscount.DisplayFormat = "0.0";
            this.doubleInputAccessoriesDiscount.Increment = 1D;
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
            resources.ApplyResources(this.doubleInputAccessoriesPrice, "doubleInputAccessoriesPrice");
            this.doubleInputAccessoriesPrice.AllowEmptyState = false;
            this.doubleInputAccessoriesPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesPrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCalculator.Image")));
            this.doubleInputAccessoriesPrice.ButtonCalculator.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonCalculator.Text");
            this.doubleInputAccessoriesPrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonCalculator.Tooltip");
            this.doubleInputAccessoriesPrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonClear.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonClear.Image")));
            this.doubleInputAccessoriesPrice.ButtonClear.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonClear.Text");
            this.doubleInputAccessoriesPrice.ButtonClear.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonClear.Tooltip");
            this.doubleInputAccessoriesPrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCustom.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCustom.Image")));
            this.doubleInputAccessoriesPrice.ButtonCustom.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonCustom.Text");
            this.doubleInputAccessoriesPrice.ButtonCustom.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonCustom.Tooltip");
            this.doubleInputAccessoriesPrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonCustom2.Image")));
            this.doubleInputAccessoriesPrice.ButtonCustom2.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonCustom2.Text");
            this.doubleInputAccessoriesPrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonCustom2.Tooltip");
            this.doubleInputAccessoriesPrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonDropDown.Image")));
            this.doubleInputAccessoriesPrice.ButtonDropDown.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonDropDown.Text");
            this.doubleInputAccessoriesPrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonDropDown.Tooltip");
            this.doubleInputAccessoriesPrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesPrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputAccessoriesPrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesPrice.ButtonFreeText.Image")));
            this.doubleInputAccessoriesPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesPrice.ButtonFreeText.Text = resources.GetString("doubleInputAccessoriesPrice.ButtonFreeText.Text");
            this.doubleInputAccessoriesPrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputAccessoriesPrice.ButtonFreeText.Tooltip");
            this.doubleInputAccessoriesPrice.Increment = 0.1D;
            this.doubleInputAccessoriesPrice.MinValue = 0D;
            this.doubleInputAccessoriesPrice.Name = "doubleInputAccessoriesPrice";
            this.doubleInputAccessoriesPrice.ShowUpDown = true;
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // textBoxAccessoriesName
            // 
            resources.ApplyResources(this.textBoxAccessoriesName, "textBoxAccessoriesName");
            this.textBoxAccessoriesName.BackColor = System.Drawing.Color.White;
            this.textBoxAccessoriesName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxAccessoriesName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxAccessoriesName.ButtonCustom.DisplayPosition")));
            this.textBoxAccessoriesName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxAccessoriesName.ButtonCustom.Image")));
            this.textBoxAccessoriesName.ButtonCustom.Text = resources.GetString("textBoxAccessoriesName.ButtonCustom.Text");
            this.textBoxAccessoriesName.ButtonCustom.Tooltip = resources.GetString("textBoxAccessoriesName.ButtonCustom.Tooltip");
            this.textBoxAccessoriesName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxAccessoriesName.ButtonCustom2.DisplayPosition")));
            this.textBoxAccessoriesName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxAccessoriesName.ButtonCustom2.Image")));
            this.textBoxAccessoriesName.ButtonCustom2.Text = resources.GetString("textBoxAccessoriesName.ButtonCustom2.Text");
            this.textBoxAccessoriesName.ButtonCustom2.Tooltip = resources.GetString("textBoxAccessoriesName.ButtonCustom2.Tooltip");
            this.textBoxAccessoriesName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxAccessoriesName.ForeColor = System.Drawing.Color.Black;
            this.textBoxAccessoriesName.Name = "textBoxAccessoriesName";
            this.textBoxAccessoriesName.PreventEnterBeep = true;
            // 
            // doubleInputAccessoriesLength
            // 
            resources.ApplyResources(this.doubleInputAccessoriesLength, "doubleInputAccessoriesLength");
            this.doubleInputAccessoriesLength.AllowEmptyState = false;
            this.doubleInputAccessoriesLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesLength.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonCalculator.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonCalculator.Image")));
            this.doubleInputAccessoriesLength.ButtonCalculator.Text = resources.GetString("doubleInputAccessoriesLength.ButtonCalculator.Text");
            this.doubleInputAccessoriesLength.ButtonCalculator.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonCalculator.Tooltip");
            this.doubleInputAccessoriesLength.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonClear.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonClear.Image")));
            this.doubleInputAccessoriesLength.ButtonClear.Text = resources.GetString("doubleInputAccessoriesLength.ButtonClear.Text");
            this.doubleInputAccessoriesLength.ButtonClear.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonClear.Tooltip");
            this.doubleInputAccessoriesLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonCustom.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonCustom.Image")));
            this.doubleInputAccessoriesLength.ButtonCustom.Text = resources.GetString("doubleInputAccessoriesLength.ButtonCustom.Text");
            this.doubleInputAccessoriesLength.ButtonCustom.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonCustom.Tooltip");
            this.doubleInputAccessoriesLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonCustom2.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonCustom2.Image")));
            this.doubleInputAccessoriesLength.ButtonCustom2.Text = resources.GetString("doubleInputAccessoriesLength.ButtonCustom2.Text");
            this.doubleInputAccessoriesLength.ButtonCustom2.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonCustom2.Tooltip");
            this.doubleInputAccessoriesLength.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonDropDown.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonDropDown.Image")));
            this.doubleInputAccessoriesLength.ButtonDropDown.Text = resources.GetString("doubleInputAccessoriesLength.ButtonDropDown.Text");
            this.doubleInputAccessoriesLength.ButtonDropDown.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonDropDown.Tooltip");
            this.doubleInputAccessoriesLength.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesLength.ButtonFreeText.DisplayPosition")));
            this.doubleInputAccessoriesLength.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesLength.ButtonFreeText.Image")));
            this.doubleInputAccessoriesLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesLength.ButtonFreeText.Text = resources.GetString("doubleInputAccessoriesLength.ButtonFreeText.Text");
            this.doubleInputAccessoriesLength.ButtonFreeText.Tooltip = resources.GetString("doubleInputAccessoriesLength.ButtonFreeText.Tooltip");
            this.doubleInputAccessoriesLength.Increment = 0.1D;
            this.doubleInputAccessoriesLength.MaxValue = 100D;
            this.doubleInputAccessoriesLength.MinValue = 0.01D;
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
            resources.ApplyResources(this.doubleInputAccessoriesWeight, "doubleInputAccessoriesWeight");
            this.doubleInputAccessoriesWeight.AllowEmptyState = false;
            this.doubleInputAccessoriesWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputAccessoriesWeight.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCalculator.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCalculator.Image")));
            this.doubleInputAccessoriesWeight.ButtonCalculator.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonCalculator.Text");
            this.doubleInputAccessoriesWeight.ButtonCalculator.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonCalculator.Tooltip");
            this.doubleInputAccessoriesWeight.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonClear.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonClear.Image")));
            this.doubleInputAccessoriesWeight.ButtonClear.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonClear.Text");
            this.doubleInputAccessoriesWeight.ButtonClear.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonClear.Tooltip");
            this.doubleInputAccessoriesWeight.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCustom.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCustom.Image")));
            this.doubleInputAccessoriesWeight.ButtonCustom.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonCustom.Text");
            this.doubleInputAccessoriesWeight.ButtonCustom.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonCustom.Tooltip");
            this.doubleInputAccessoriesWeight.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCustom2.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonCustom2.Image")));
            this.doubleInputAccessoriesWeight.ButtonCustom2.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonCustom2.Text");
            this.doubleInputAccessoriesWeight.ButtonCustom2.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonCustom2.Tooltip");
            this.doubleInputAccessoriesWeight.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonDropDown.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonDropDown.Image")));
            this.doubleInputAccessoriesWeight.ButtonDropDown.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonDropDown.Text");
            this.doubleInputAccessoriesWeight.ButtonDropDown.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonDropDown.Tooltip");
            this.doubleInputAccessoriesWeight.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputAccessoriesWeight.ButtonFreeText.DisplayPosition")));
            this.doubleInputAccessoriesWeight.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputAccessoriesWeight.ButtonFreeText.Image")));
            this.doubleInputAccessoriesWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputAccessoriesWeight.ButtonFreeText.Text = resources.GetString("doubleInputAccessoriesWeight.ButtonFreeText.Text");
            this.doubleInputAccessoriesWeight.ButtonFreeText.Tooltip = resources.GetString("doubleInputAccessoriesWeight.ButtonFreeText.Tooltip");
            this.doubleInputAccessoriesWeight.Increment = 0.1D;
            this.doubleInputAccessoriesWeight.MaxValue = 100000D;
            this.doubleInputAccessoriesWeight.MinValue = 1D;
            this.doubleInputAccessoriesWeight.Name = "doubleInputAccessoriesWeight";
            this.doubleInputAccessoriesWeight.ShowUpDown = true;
            this.doubleInputAccessoriesWeight.Value = 10D;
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
            // checkBoxAccessoryNullVolume
            // 
            resources.ApplyResources(this.checkBoxAccessoryNullVolume, "checkBoxAccessoryNullVolume");
            this.checkBoxAccessoryNullVolume.Name = "checkBoxAccessoryNullVolume";
            this.checkBoxAccessoryNullVolume.UseVisualStyleBackColor = true;
            // 
            // AddGalrevelAccessories
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxAccessoryNullVolume);
            this.Controls.Add(this.doubleInputAccessoriesDiscount);
            this.Controls.Add(this.label97);
            this.Controls.Add(this.doubleInputAccessoriesPrice);
            this.Controls.Add(this.label98);
            this.Controls.Add(this.textBoxAccessoriesName);
            this.Controls.Add(this.doubleInputAccessoriesLength);
            this.Controls.Add(this.label84);
            this.Controls.Add(this.doubleInputAccessoriesWeight);
            this.Controls.Add(this.label95);
            this.Controls.Add(this.label96);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddGalrevelAccessories";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputAccessoriesWeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
