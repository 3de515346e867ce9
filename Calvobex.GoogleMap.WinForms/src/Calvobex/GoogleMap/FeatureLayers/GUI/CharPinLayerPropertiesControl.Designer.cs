using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    partial class CharPinLayerPropertiesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A UI title displayed above the control.
        /// </summary>
        public string Title
        {
            set { this.groupBoxHeader.Text = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        ///  - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            CharPinDisplaySettings settings = new CharPinDisplaySettings();
            CharPinDisplaySettings highlightSettings = new CharPinDisplaySettings();
            this.groupBoxHeader = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelZIndex = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.tabPageHighlight = new System.Windows.Forms.TabPage();
            this.textBoxZIndex = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.labelClickable = new System.Windows.Forms.Label();
            this.labelDoubleClickable = new System.Windows.Forms.Label();
            this.labelDraggable = new System.Windows.Forms.Label();
            this.labelVisible = new System.Windows.Forms.Label();
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxInspectable = new System.Windows.Forms.CheckBox();
            this.labelInspectable = new System.Windows.Forms.Label();
            this.checkBoxClickable = new System.Windows.Forms.CheckBox();
            this.labelShowDescription = new System.Windows.Forms.Label();
            this.checkBoxDoubleClickable = new System.Windows.Forms.CheckBox();
            this.checkBoxDraggable = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDescription = new System.Windows.Forms.CheckBox();
            this.charPinDisplaySettingsControl = new CharPinDisplaySettingsControl();
            this.charPinDisplaySettingsControlHighlight = new CharPinDisplaySettingsControl();
            this.groupBoxHeader.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage.SuspendLayout();
            this.tabPageHighlight.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxHeader
            // 
            this.groupBoxHeader.Controls.Add(this.tableLayoutPanel);
            this.groupBoxHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHeader.Location = new System.Drawing.Point(1, 1);
            this.groupBoxHeader.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.groupBoxHeader.Name = "groupBoxHeader";
            this.groupBoxHeader.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.groupBoxHeader.Size = new System.Drawing.Size(110, 206);
            this.groupBoxHeader.TabIndex = 0;
            this.groupBoxHeader.TabStop = false;
            this.groupBoxHeader.Text = "Position";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.labelZIndex, 1, 15);
            this.tableLayoutPanel.Controls.Add(this.checkBoxDraggable, 0, 12);
            this.tableLayoutPanel.Controls.Add(this.labelDraggable, 1, 12);
            this.tableLayoutPanel.Controls.Add(this.checkBoxVisible, 0, 13);
            this.tableLayoutPanel.Controls.Add(this.labelVisible, 1, 13);
            this.tableLayoutPanel.Controls.Add(this.labelShowDescription, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.checkBoxShowDescription, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelInspectable, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.checkBoxInspectable, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.labelClickable, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.checkBoxClickable, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.labelDoubleClickable, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.checkBoxDoubleClickable, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.labelError, 1, 28);
            this.tableLayoutPanel.Controls.Add(this.tabControl, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxZIndex, 0, 15);
            this.tableLayoutPanel.Controls.Add(this.buttonOk, 0, 30);
            this.tableLayoutPanel.Controls.Add(this.buttonReset, 3, 30);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(1, 36);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 23;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(110, 207);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // labelZIndex
            // 
            this.labelZIndex.AutoSize = true;
            this.labelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelZIndex.Location = new System.Drawing.Point(23, 208);
            this.labelZIndex.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelZIndex.Name = "labelZIndex";
            this.labelZIndex.Size = new System.Drawing.Size(169, 10);
            this.labelZIndex.TabIndex = 7;
            this.labelZIndex.Text = "Z index:";
            this.labelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl
            // 
            this.tableLayoutPanel.SetColumnSpan(this.tabControl, 5);
            this.tabControl.Controls.Add(this.tabPage);
            this.tabControl.Controls.Add(this.tabPageHighlight);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(1, 4);
            this.tabControl.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 1;
            this.tabControl.Size = new System.Drawing.Size(110, 211);
            this.tabControl.TabIndex = 5;
            // 
            // tabPage
            // 
            this.tabPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage.Controls.Add(this.charPinDisplaySettingsControl);
            this.tabPage.Location = new System.Drawing.Point(4, 41);
            this.tabPage.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tabPage.Name = "tabPage";
            this.tabPage.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tabPage.Size = new System.Drawing.Size(170, 212);
            this.tabPage.TabIndex = 1;
            this.tabPage.Text = "Display";
            // 
            // charPinDisplaySettingsControl
            // 
            settings.PinStyle = PinStyleOption.Default;
            this.charPinDisplaySettingsControl.DisplaySettings = settings;
            this.charPinDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.charPinDisplaySettingsControl.Location = new System.Drawing.Point(1, 4);
            this.charPinDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(1, 13, 1, 13);
            this.charPinDisplaySettingsControl.Name = "charPinDisplaySettingsControl";
            this.charPinDisplaySettingsControl.Size = new System.Drawing.Size(170, 214);
            this.charPinDisplaySettingsControl.TabIndex = 4;
            this.charPinDisplaySettingsControl.Title = "";
            // 
            // tabPageHighlight
            // 
            this.tabPageHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHighlight.Controls.Add(this.charPinDisplaySettingsControlHighlight);
            this.tabPageHighlight.Location = new System.Drawing.Point(4, 41);
            this.tabPageHighlight.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tabPageHighlight.Name = "tabPageHighlight";
            this.tabPageHighlight.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.tabPageHighlight.Size = new System.Drawing.Size(170, 212);
            this.tabPageHighlight.TabIndex = 0;
            this.tabPageHighlight.Text = "Highlighted";
            // 
            // charPinDisplaySettingsControlHighlight
            // 
            highlightSettings.PinStyle = PinStyleOption.Default;
            this.charPinDisplaySettingsControlHighlight.DisplaySettings = highlightSettings;
            this.charPinDisplaySettingsControlHighlight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.charPinDisplaySettingsControlHighlight.Location = new System.Drawing.Point(1, 4);
            this.charPinDisplaySettingsControlHighlight.Margin = new System.Windows.Forms.Padding(1, 13, 1, 13);
            this.charPinDisplaySettingsControlHighlight.Name = "charPinDisplaySettingsControlHighlight";
            this.charPinDisplaySettingsControlHighlight.Size = new System.Drawing.Size(170, 214);
            this.charPinDisplaySettingsControlHighlight.TabIndex = 13;
            this.charPinDisplaySettingsControlHighlight.Title = "";
            // 
            // textBoxZIndex
            // 
            this.tableLayoutPanel.SetColumnSpan(this.textBoxZIndex, 3);
            this.textBoxZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxZIndex.Location = new System.Drawing.Point(102, 208);
            this.textBoxZIndex.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxZIndex.Name = "textBoxZIndex";
            this.textBoxZIndex.Size = new System.Drawing.Size(146, 10);
            this.textBoxZIndex.TabIndex = 36;
            // 
            // buttonOk
            // 
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOk.Image = Properties.Resources.calvobex_GUI_KML_FeatureWindowsIcons_widgetOk;
            this.buttonOk.Location = new System.Drawing.Point(183, 213);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(134, 47);
            this.buttonOk.TabIndex = 38;
            this.buttonOk.Text = "Apply";
            this.buttonOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.Image = Properties.Resources.ResourceBitmapF;
            this.buttonReset.Location = new System.Drawing.Point(185, 213);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(134, 47);
            this.buttonReset.TabIndex = 10;
            this.buttonReset.Text = "Reset";
            this.buttonReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonReset.UseVisualStyleBackColor = true;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.labelError, 5);
            this.labelError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(23, 210);
            this.labelError.Margin = new System.Windows.Forms.Padding(23, 4, 28, 4);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(181, 35);
            this.labelError.TabIndex = 37;
            this.labelError.Text = "Apply";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelClickable
            // 
            this.labelClickable.AutoSize = true;
            this.labelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelClickable.Location = new System.Drawing.Point(23, 204);
            this.labelClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelClickable.Name = "labelClickable";
            this.labelClickable.Size = new System.Drawing.Size(169, 38);
            this.labelClickable.TabIndex = 30;
            this.labelClickable.Text = "Clickable:";
            this.labelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDoubleClickable
            // 
            this.labelDoubleClickable.AutoSize = true;
            this.labelDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDoubleClickable.Location = new System.Drawing.Point(23, 205);
            this.labelDoubleClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelDoubleClickable.Name = "labelDoubleClickable";
            this.labelDoubleClickable.Size = new System.Drawing.Size(169, 38);
            this.labelDoubleClickable.TabIndex = 31;
            this.labelDoubleClickable.Text = "Double-clickable:";
            this.labelDoubleClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDraggable
            // 
            this.labelDraggable.AutoSize = true;
            this.labelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDraggable.Location = new System.Drawing.Point(23, 209);
            this.labelDraggable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelDraggable.Name = "labelDraggable";
            this.labelDraggable.Size = new System.Drawing.Size(169, 38);
            this.labelDraggable.TabIndex = 6;
            this.labelDraggable.Text = "Draggable:";
            this.labelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVisible
            // 
            this.labelVisible.AutoSize = true;
            this.labelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVisible.Location = new System.Drawing.Point(23, 201);
            this.labelVisible.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelVisible.Name = "labelVisible";
            this.labelVisible.Size = new System.Drawing.Size(169, 38);
            this.labelVisible.TabIndex = 33;
            this.labelVisible.Text = "Visible:";
            this.labelVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxVisible
            // 
            this.checkBoxVisible.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxVisible, 3);
            this.checkBoxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxVisible.Location = new System.Drawing.Point(102, 201);
            this.checkBoxVisible.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new System.Drawing.Size(146, 38);
            this.checkBoxVisible.TabIndex = 34;
            this.checkBoxVisible.Text = "Yes";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            // 
            // checkBoxInspectable
            // 
            this.checkBoxInspectable.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxInspectable, 3);
            this.checkBoxInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxInspectable.Location = new System.Drawing.Point(102, 203);
            this.checkBoxInspectable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxInspectable.Name = "checkBoxInspectable";
            this.checkBoxInspectable.Size = new System.Drawing.Size(146, 38);
            this.checkBoxInspectable.TabIndex = 29;
            this.checkBoxInspectable.Text = "Apply";
            this.checkBoxInspectable.UseVisualStyleBackColor = true;
            // 
            // labelInspectable
            // 
            this.labelInspectable.AutoSize = true;
            this.labelInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInspectable.Location = new System.Drawing.Point(23, 203);
            this.labelInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelInspectable.Name = "labelInspectable";
            this.labelInspectable.Size = new System.Drawing.Size(169, 38);
            this.labelInspectable.TabIndex = 28;
            this.labelInspectable.Text = "Show attributes:";
            this.labelInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxClickable
            // 
            this.checkBoxClickable.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxClickable, 3);
            this.checkBoxClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxClickable.Location = new System.Drawing.Point(102, 204);
            this.checkBoxClickable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxClickable.Name = "checkBoxClickable";
            this.checkBoxClickable.Size = new System.Drawing.Size(146, 38);
            this.checkBoxClickable.TabIndex = 23;
            this.checkBoxClickable.Text = "Yes";
            this.checkBoxClickable.UseVisualStyleBackColor = true;
            // 
            // labelShowDescription
            // 
            this.labelShowDescription.AutoSize = true;
            this.labelShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelShowDescription.Location = new System.Drawing.Point(23, 202);
            this.labelShowDescription.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.labelShowDescription.Name = "labelShowDescription";
            this.labelShowDescription.Size = new System.Drawing.Size(169, 38);
            this.labelShowDescription.TabIndex = 12;
            this.labelShowDescription.Text = "Show description:";
            this.labelShowDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxDoubleClickable
            // 
            this.checkBoxDoubleClickable.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxDoubleClickable, 3);
            this.checkBoxDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDoubleClickable.Location = new System.Drawing.Point(102, 205);
            this.checkBoxDoubleClickable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDoubleClickable.Name = "checkBoxDoubleClickable";
            this.checkBoxDoubleClickable.Size = new System.Drawing.Size(146, 38);
            this.checkBoxDoubleClickable.TabIndex = 32;
            this.checkBoxDoubleClickable.Text = "Yes";
            this.checkBoxDoubleClickable.UseVisualStyleBackColor = true;
            // 
            // checkBoxDraggable
            // 
            this.checkBoxDraggable.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxDraggable, 3);
            this.checkBoxDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDraggable.Location = new System.Drawing.Point(102, 209);
            this.checkBoxDraggable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDraggable.Name = "checkBoxDraggable";
            this.checkBoxDraggable.Size = new System.Drawing.Size(146, 38);
            this.checkBoxDraggable.TabIndex = 35;
            this.checkBoxDraggable.Text = "Yes";
            this.checkBoxDraggable.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowDescription
            // 
            this.checkBoxShowDescription.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxShowDescription, 3);
            this.checkBoxShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxShowDescription.Location = new System.Drawing.Point(102, 202);
            this.checkBoxShowDescription.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxShowDescription.Name = "checkBoxShowDescription";
            this.checkBoxShowDescription.Size = new System.Drawing.Size(146, 38);
            this.checkBoxShowDescription.TabIndex = 15;
            this.checkBoxShowDescription.Text = "Yes";
            this.checkBoxShowDescription.UseVisualStyleBackColor = true;
            // 
            // CharPinLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxHeader);
            this.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.Name = "CharPinLayerPropertiesControl";
            this.Size = new System.Drawing.Size(110, 206);
            this.groupBoxHeader.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            this.tabPageHighlight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private

        #region Fields
        #region Controls

        private System.Windows.Forms.GroupBox groupBoxHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox checkBoxVisible;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelZIndex;
        private System.Windows.Forms.Label labelClickable;
        private System.Windows.Forms.Label labelDoubleClickable;
        private System.Windows.Forms.Label labelVisible;
        private System.Windows.Forms.CheckBox checkBoxClickable;
        private System.Windows.Forms.Label labelInspectable;
        private System.Windows.Forms.CheckBox checkBoxInspectable;
        private System.Windows.Forms.CheckBox checkBoxDoubleClickable;
        private System.Windows.Forms.CheckBox checkBoxDraggable;
        private System.Windows.Forms.CheckBox checkBoxShowDescription;
        private System.Windows.Forms.Label labelShowDescription;
        private System.Windows.Forms.Label labelDraggable;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage;
        private System.Windows.Forms.TabPage tabPageHighlight;
        private CharPinDisplaySettingsControl charPinDisplaySettingsControl;
        private CharPinDisplaySettingsControl charPinDisplaySettingsControlHighlight;
        private System.Windows.Forms.TextBox textBoxZIndex;

        #endregion
        #endregion

        #endregion
    }
}
