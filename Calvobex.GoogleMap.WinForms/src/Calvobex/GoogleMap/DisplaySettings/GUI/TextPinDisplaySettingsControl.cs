/*
 * A WinForms panel for editing a text pin's fill color, scale, rotation, font size and bold flag,
 * backed by one TextPinDisplaySettings instance that it owns. Assigning DisplaySettings copies
 * values into that instance and pushes them into the inputs. Edits in the inputs only raise
 * DisplaySettingsChanged and leave the instance untouched. Callers must call
 * SaveDisplaySettingsFromUi to validate the inputs and write them back, and must catch the
 * exception it throws on bad input. A suppression flag keeps updates made from code from raising
 * the change event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    /// <summary>
    /// 使用者介面可能不具備 Accessibility 相容性，此類別僅供內部使用。
    /// </summary>
    public class TextPinDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// 表示與設定子項目之外觀有關聯的屬性。 
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        /// <summary>
        /// Created once in the constructor and never replaced, so the DisplaySettings getter
        /// returns the same object after every assignment.
        /// </summary>
        readonly TextPinDisplaySettings targetTextPinDisplaySettings;
        /// <summary>
        /// While true, both change handlers return early; it is raised during construction and
        /// during UpdateUiDisplay so that filling the inputs from code does not look like a user
        /// edit.
        /// </summary>
        bool isIgnoreDisplaySettingsChanged;

        IContainer components = null;
        /// <summary>膠囊的顯示屬性</summary>
        public string Title { get { return this.gbx膠囊顯示屬性.Text; } set { this.gbx膠囊顯示屬性.Text = value; } }
        /// <summary>膠囊的顯示屬性</summary>
        public TextPinDisplaySettings DisplaySettings
        {
            get { return targetTextPinDisplaySettings; }
            set
            {
                // Copies into the existing instance instead of keeping the caller's object, so
                // later changes to the argument do not reach this control.
                targetTextPinDisplaySettings.CopyFrom(value);
                this.UpdateUiDisplay();
            }
        }
        /// <summary>使用者介面可能不具備 Accessibility 相容性，此類別僅供內部使用。</summary>
        public TextPinDisplaySettingsControl()
        {
            // Suppresses change events for the whole setup, including the designer's initial color
            // and the AlphaBindingEnable override after the handlers are wired; it is cleared at
            // the end.
            this.isIgnoreDisplaySettingsChanged = true;
            this.InitializeComponent();
            this.targetTextPinDisplaySettings = new TextPinDisplaySettings();
            //綁定即時
            this.fillColorPicker.ColorChanged += new EventHandler<ColorChangedEventArgs>(_Control_DisplaySettingsChanged);
            // The text boxes fire on every keystroke, so listeners also get DisplaySettingsChanged
            // for partial text such as "-" or "1." that SaveDisplaySettingsFromUi would reject.
            this.旋轉角度文字方塊.TextChanged += new EventHandler(_Control_DisplaySettingsChanged);
            this.文字大小文字方塊.TextChanged += new EventHandler(_Control_DisplaySettingsChanged);
            this.標題比例文字方塊.TextChanged += new EventHandler(_Control_DisplaySettingsChanged);
            this.cbFontBold.CheckedChanged += new EventHandler(_Control_DisplaySettingsChanged);

            //解決 ColorPicker 重寫 Alpha 所連帶的一些問題
            this.fillColorPicker.AlphaBindingEnable = false;

            this.isIgnoreDisplaySettingsChanged = false;
        }
        /// <summary>
        /// Overload matching the color picker's ColorChanged signature; it behaves like the
        /// EventArgs overload and drops the color details.
        /// </summary>
        private void _Control_DisplaySettingsChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.isIgnoreDisplaySettingsChanged == true) { return; }
            EventHandler handler = this.DisplaySettingsChanged;
            // Copies the delegate to a local first, so the null check and the call use the same
            // delegate even if a subscriber is removed in between.
            if (handler != null) { handler(this, new EventArgs()); }
        }
        private void _Control_DisplaySettingsChanged(object sender, EventArgs e)
        {
            if (this.isIgnoreDisplaySettingsChanged == true) { return; }
            EventHandler handler = this.DisplaySettingsChanged;
            if (handler != null) { handler(this, new EventArgs()); }
        }
        private void UpdateUiDisplay()
        {
            // Each assignment below can fire TextChanged, ColorChanged or CheckedChanged, so the
            // flag stays raised until all five are set.
            this.isIgnoreDisplaySettingsChanged = true;
            this.fillColorPicker.Color = CalvobexColor.ConvertToDrawingColor(targetTextPinDisplaySettings.FillColor);
            // Formats to two decimals in the current culture, so 1.234 shows as "1.23" and a later
            // save stores 1.23; double.TryParse reads it back with the same culture.
            this.標題比例文字方塊.Text = targetTextPinDisplaySettings.ScaleFactor.ToString("0.00");
            this.文字大小文字方塊.Text = targetTextPinDisplaySettings.FontSize.ToString();
            this.旋轉角度文字方塊.Text = targetTextPinDisplaySettings.RotationDegree.ToString();
            this.cbFontBold.Checked = targetTextPinDisplaySettings.FontBold;
            this.isIgnoreDisplaySettingsChanged = false;
        }

        /// <summary>
        /// 根據 UI 上的設定，寫入資料至 TextPinDisplaySettings
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            // All three boxes are validated before any field of the target is written, so any
            // exception leaves the settings unchanged; an empty scale box throws here before
            // parsing.
            bool 有輸入比例大小 = string.IsNullOrEmpty(this.標題比例文字方塊.Text);

            double 比例大小;
            int 旋轉角度, 字型大小;

            //----------[比例]--------------------------
            if (有輸入比例大小)
            {
                throw new Exception("比例未輸入");
            }

            if (double.TryParse(this.標題比例文字方塊.Text, out 比例大小) == false)
            {
                this.標題比例文字方塊.Text = "";
                throw new Exception("比例輸入錯誤，必須為 0~13 之間");
            }

            // Zero is rejected and 13 is accepted: "0" parses but fails here and clears the box,
            // "13" passes and "13.5" fails.
            if (比例大小 <= 0 || 比例大小 > 13)
            {   //***檢查輸入值是否在 0~13 之間
                this.標題比例文字方塊.Text = "";
                throw new Exception("比例輸入錯誤，必須為 0~13 之間");
            }
            //----------[旋轉角度]--------------------------
            if (string.IsNullOrEmpty(this.旋轉角度文字方塊.Text))
            {
                throw new Exception("旋轉角度輸入錯誤，必須為 -360~360 整數");
            }
            // int.TryParse rejects fractional text, so "45.5" clears the box and throws just like
            // an out-of-range value; -360 and 360 themselves pass.
            if (int.TryParse(this.旋轉角度文字方塊.Text, out 旋轉角度) == false)
            {
                this.旋轉角度文字方塊.Text = "";
                throw new Exception("旋轉角度輸入錯誤，必須為 -360~360 整數");
            }

            if (旋轉角度 < -360 || 旋轉角度 > 360)
            {   //***檢查輸入值是否在 -360~360 之間
                this.旋轉角度文字方塊.Text = "";
                throw new Exception("旋轉角度輸入錯誤，必須為 -360~360 整數");
            }

            //----------[字體大小]--------------------------
            if (string.IsNullOrEmpty(this.文字大小文字方塊.Text))
            {
                throw new Exception("大小輸入錯誤，最大 54");
            }
            // Unlike the scale and rotation checks, a bad font size throws without clearing the
            // box, so the typed text stays visible.
            if (int.TryParse(this.文字大小文字方塊.Text, out 字型大小) == false)
            {
                throw new Exception("大小輸入錯誤，最大 54");
            }

            // Valid sizes are 1 through 54 inclusive; "0" and "55" both throw.
            if (字型大小 < 1 || 字型大小 > 54)
            {   //***檢查輸入值是否在 1~54 之間
                throw new Exception("大小輸入錯誤，最大 54");
            }

            //-------- 取得設定資料 -------
            //***框線
            this.targetTextPinDisplaySettings.FillColor = CalvobexColor.ConvertFrom(this.fillColorPicker.Color);
            //***比例
            this.targetTextPinDisplaySettings.ScaleFactor = 比例大小;
            //***旋轉角度
            this.targetTextPinDisplaySettings.RotationDegree = 旋轉角度;
            //***文字大小
            this.targetTextPinDisplaySettings.FontSize = 字型大小;
            //***顯示粗體
            this.targetTextPinDisplaySettings.FontBold = this.cbFontBold.Checked;
        }

        /// <summary>
        /// 釋出這個類別所有使用到的資源
        /// </summary>
        /// <param name="disposing">
        /// false表示由 Finalize 方法呼叫，true表示由使用者的程式碼直接或間接呼叫
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only objects held in the components container are released here; child controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {//釋放 components 所使用到的所有資源
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼
        /*
         * 不要使用原始碼編輯器修改這個方法的內容，請改使用程式碼編輯器開啟這個原始碼檔。 
         */

        private CheckBox cbFontBold;
        private System.Windows.Forms.GroupBox gbx膠囊顯示屬性;
        private System.Windows.Forms.TableLayoutPanel tlp主要設定;
        private System.Windows.Forms.Label 標題框線色彩label;
        private System.Windows.Forms.Label 透明度label;

        private Label 標題字型旋轉角度label;
        private Label 標題字型大小label;
        private Label 標題字型比例label;
        private TextBox 標題比例文字方塊;
        private TextBox 旋轉角度文字方塊;
        private TextBox 文字大小文字方塊;
        private ColorPicker fillColorPicker;
        /// <summary>
        /// Places the labels in column 1 and the inputs in column 0 of a two-column table. Column 1
        /// and row 5 take the remaining width and height. The picker's AlphaBindingEnable is set to
        /// true here and is then overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbx膠囊顯示屬性 = new System.Windows.Forms.GroupBox();
            this.tlp主要設定 = new System.Windows.Forms.TableLayoutPanel();
            this.透明度label = new System.Windows.Forms.Label();
            this.標題字型大小label = new System.Windows.Forms.Label();
            this.fillColorPicker = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.標題字型旋轉角度label = new System.Windows.Forms.Label();
            this.標題字型比例label = new System.Windows.Forms.Label();
            this.標題框線色彩label = new System.Windows.Forms.Label();
            this.標題比例文字方塊 = new System.Windows.Forms.TextBox();
            this.旋轉角度文字方塊 = new System.Windows.Forms.TextBox();
            this.文字大小文字方塊 = new System.Windows.Forms.TextBox();
            this.cbFontBold = new System.Windows.Forms.CheckBox();

            this.gbx膠囊顯示屬性.SuspendLayout();
            this.tlp主要設定.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbx膠囊顯示屬性
            // 
            this.gbx膠囊顯示屬性.Controls.Add(this.tlp主要設定);
            this.gbx膠囊顯示屬性.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbx膠囊顯示屬性.Location = new System.Drawing.Point(1, 1);
            this.gbx膠囊顯示屬性.Margin = new System.Windows.Forms.Padding(4);
            this.gbx膠囊顯示屬性.Name = "gbx膠囊顯示屬性";
            this.gbx膠囊顯示屬性.Padding = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.gbx膠囊顯示屬性.Size = new System.Drawing.Size(190, 504);
            this.gbx膠囊顯示屬性.TabIndex = 1;
            this.gbx膠囊顯示屬性.TabStop = false;
            this.gbx膠囊顯示屬性.Text = "文字定位點屬性";
            // 
            // tlp主要設定
            // 
            this.tlp主要設定.ColumnCount = 2;
            this.tlp主要設定.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp主要設定.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp主要設定.Controls.Add(this.透明度label, 1, 4);
            this.tlp主要設定.Controls.Add(this.標題字型旋轉角度label, 1, 3);
            this.tlp主要設定.Controls.Add(this.標題框線色彩label, 1, 1);
            this.tlp主要設定.Controls.Add(this.fillColorPicker, 0, 1);
            this.tlp主要設定.Controls.Add(this.標題比例文字方塊, 0, 0);
            this.tlp主要設定.Controls.Add(this.標題字型比例label, 1, 0);
            this.tlp主要設定.Controls.Add(this.標題字型大小label, 1, 5);
            this.tlp主要設定.Controls.Add(this.旋轉角度文字方塊, 0, 3);
            this.tlp主要設定.Controls.Add(this.文字大小文字方塊, 0, 5);
            this.tlp主要設定.Controls.Add(this.cbFontBold, 0, 4);
            this.tlp主要設定.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp主要設定.Location = new System.Drawing.Point(15, 38);
            this.tlp主要設定.Margin = new System.Windows.Forms.Padding(4);
            this.tlp主要設定.Name = "tlp主要設定";
            this.tlp主要設定.RowCount = 12;
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp主要設定.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp主要設定.Size = new System.Drawing.Size(505, 480);
            this.tlp主要設定.TabIndex = 2;
            // 
            // 透明度label
            // 
            this.透明度label.AutoSize = true;
            this.透明度label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.透明度label.Location = new System.Drawing.Point(4, 106);
            this.透明度label.Margin = new System.Windows.Forms.Padding(4);
            this.透明度label.Name = "標題Alphalabel";
            this.透明度label.Size = new System.Drawing.Size(19, 38);
            this.透明度label.TabIndex = 2;
            this.透明度label.Text = "透明度";
            this.透明度label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 標題字型大小label
            // 
            this.標題字型大小label.AutoSize = true;
            this.標題字型大小label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.標題字型大小label.Location = new System.Drawing.Point(4, 422);
            this.標題字型大小label.Margin = new System.Windows.Forms.Padding(4);
            this.標題字型大小label.Name = "標題字型大小label";
            this.標題字型大小label.Size = new System.Drawing.Size(19, 10);
            this.標題字型大小label.TabIndex = 14;
            this.標題字型大小label.Text = "大小";
            this.標題字型大小label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.AlphaBindingEnable = true;
            this.fillColorPicker.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(221)))));
            this.fillColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillColorPicker.Location = new System.Drawing.Point(451, 4);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(4);
            this.fillColorPicker.Name = "geag_gfill_color_picker";
            this.fillColorPicker.Size = new System.Drawing.Size(209, 51);
            this.fillColorPicker.TabIndex = 4;
            // 
            // 標題字型旋轉角度label
            // 
            this.標題字型旋轉角度label.AutoSize = true;
            this.標題字型旋轉角度label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.標題字型旋轉角度label.Location = new System.Drawing.Point(4, 123);
            this.標題字型旋轉角度label.Margin = new System.Windows.Forms.Padding(4);
            this.標題字型旋轉角度label.Name = "標題字型旋轉角度label";
            this.標題字型旋轉角度label.Size = new System.Drawing.Size(19, 10);
            this.標題字型旋轉角度label.TabIndex = 15;
            this.標題字型旋轉角度label.Text = "旋轉角度";
            this.標題字型旋轉角度label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 標題字型比例label
            // 
            this.標題字型比例label.AutoSize = true;
            this.標題字型比例label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.標題字型比例label.Location = new System.Drawing.Point(4, 63);
            this.標題字型比例label.Margin = new System.Windows.Forms.Padding(4);
            this.標題字型比例label.Name = "geag_gday";
            this.標題字型比例label.Size = new System.Drawing.Size(19, 10);
            this.標題字型比例label.TabIndex = 5;
            this.標題字型比例label.Text = "比例";
            this.標題字型比例label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 標題框線色彩label
            // 
            this.標題框線色彩label.AutoSize = true;
            this.標題框線色彩label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.標題框線色彩label.Location = new System.Drawing.Point(4, 4);
            this.標題框線色彩label.Margin = new System.Windows.Forms.Padding(4);
            this.標題框線色彩label.Name = "label標題文字色彩";
            this.標題框線色彩label.Size = new System.Drawing.Size(19, 51);
            this.標題框線色彩label.TabIndex = 13;
            this.標題框線色彩label.Text = "框線色彩";
            this.標題框線色彩label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // 標題比例文字方塊
            // 
            this.標題比例文字方塊.Dock = System.Windows.Forms.DockStyle.Fill;
            this.標題比例文字方塊.Location = new System.Drawing.Point(451, 63);
            this.標題比例文字方塊.Margin = new System.Windows.Forms.Padding(4);
            this.標題比例文字方塊.Name = "標題比例文字方塊";
            this.標題比例文字方塊.Size = new System.Drawing.Size(209, 10);
            this.標題比例文字方塊.TabIndex = 12;
            // 
            // 旋轉角度文字方塊
            // 
            this.旋轉角度文字方塊.Dock = System.Windows.Forms.DockStyle.Fill;
            this.旋轉角度文字方塊.Location = new System.Drawing.Point(451, 123);
            this.旋轉角度文字方塊.Margin = new System.Windows.Forms.Padding(4);
            this.旋轉角度文字方塊.Name = "旋轉角度文字方塊";
            this.旋轉角度文字方塊.Size = new System.Drawing.Size(209, 10);
            this.旋轉角度文字方塊.TabIndex = 4;
            // 
            // 文字大小文字方塊
            // 
            this.文字大小文字方塊.Dock = System.Windows.Forms.DockStyle.Fill;
            this.文字大小文字方塊.Location = new System.Drawing.Point(451, 422);
            this.文字大小文字方塊.Margin = new System.Windows.Forms.Padding(4);
            this.文字大小文字方塊.Name = "文字大小文字方塊";
            this.文字大小文字方塊.Size = new System.Drawing.Size(209, 10);
            this.文字大小文字方塊.TabIndex = 13;
            // 
            // cbFontBold
            // 
            this.cbFontBold.AutoSize = true;
            this.cbFontBold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFontBold.Location = new System.Drawing.Point(451, 106);
            this.cbFontBold.Margin = new System.Windows.Forms.Padding(4);
            this.cbFontBold.Name = "geag_gcb_font_bold";
            this.cbFontBold.Size = new System.Drawing.Size(209, 38);
            this.cbFontBold.TabIndex = 15;
            this.cbFontBold.Text = "顯示文字粗體";
            this.cbFontBold.UseVisualStyleBackColor = true;
            //
            // TextPinDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbx膠囊顯示屬性);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TextPinSettingsControl";
            this.Size = new System.Drawing.Size(190, 504);
            this.gbx膠囊顯示屬性.ResumeLayout(false);
            this.tlp主要設定.ResumeLayout(false);
            this.tlp主要設定.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
