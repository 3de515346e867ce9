using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    partial class RectangleDisplaySettingsControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBoxMain = new System.Windows.Forms.GroupBox();
            this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.Label_StrokeColor = new System.Windows.Forms.Label();
            this.Label_StrokeOpacity = new System.Windows.Forms.Label();
            this.TextBox_StrokeOpacity = new System.Windows.Forms.TextBox();
            this.ColorPicker_ColorStroke = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.Label_StrokeWeight = new System.Windows.Forms.Label();
            this.TextBox_StrokeWeight = new System.Windows.Forms.TextBox();
            this.Label_FillColor = new System.Windows.Forms.Label();
            this.ColorPicker_ColorFill = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.Label_FillOpacity = new System.Windows.Forms.Label();
            this.TextBox_FillOpacity = new System.Windows.Forms.TextBox();
            this.GroupBoxMain.SuspendLayout();
            this.TableLayout.SuspendLayout();
            this.SuspendLayout();

            this.GroupBoxMain.Controls.Add(this.TableLayout);
            this.GroupBoxMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxMain.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxMain.Margin = new System.Windows.Forms.Padding(4);
            this.GroupBoxMain.Name = "GroupBoxMain";
            this.GroupBoxMain.Padding = new System.Windows.Forms.Padding(4);
            this.GroupBoxMain.Size = new System.Drawing.Size(238, 171);
            this.GroupBoxMain.TabIndex = 1;
            this.GroupBoxMain.TabStop = false;
            this.GroupBoxMain.Text = "RectangleDisplaySettingsControl#GroupBoxMain";

            this.TableLayout.ColumnCount = 2;
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayout.Controls.Add(this.TextBox_StrokeOpacity, 1, 1);
            this.TableLayout.Controls.Add(this.ColorPicker_ColorStroke, 1, 0);
            this.TableLayout.Controls.Add(this.Label_StrokeOpacity, 0, 1);
            this.TableLayout.Controls.Add(this.TextBox_StrokeWeight, 1, 2);
            this.TableLayout.Controls.Add(this.Label_StrokeWeight, 0, 2);
            this.TableLayout.Controls.Add(this.Label_StrokeColor, 0, 0);
            this.TableLayout.Controls.Add(this.Label_FillColor, 0, 5);
            this.TableLayout.Controls.Add(this.TextBox_FillOpacity, 1, 4);
            this.TableLayout.Controls.Add(this.Label_FillOpacity, 0, 4);
            this.TableLayout.Controls.Add(this.ColorPicker_ColorFill, 1, 5);
            this.TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.TableLayout.Location = new System.Drawing.Point(4, 36);
            this.TableLayout.Margin = new System.Windows.Forms.Padding(4);
            this.TableLayout.Name = "TableLayout";
            this.TableLayout.RowCount = 12;
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayout.Size = new System.Drawing.Size(177, 501);
            this.TableLayout.TabIndex = 2;

            this.Label_StrokeColor.AutoSize = true;
            this.Label_StrokeColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_StrokeColor.Location = new System.Drawing.Point(4, 4);
            this.Label_StrokeColor.Margin = new System.Windows.Forms.Padding(4);
            this.Label_StrokeColor.Name = "Label_StrokeColor";
            this.Label_StrokeColor.Size = new System.Drawing.Size(487, 51);
            this.Label_StrokeColor.TabIndex = 5;
            this.Label_StrokeColor.Text = "RectangleDisplaySettingsControl#Label_StrokeColor";
            this.Label_StrokeColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.ColorPicker_ColorStroke.AlphaBindingEnable = true;
            this.ColorPicker_ColorStroke.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ColorPicker_ColorStroke.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColorPicker_ColorStroke.Location = new System.Drawing.Point(220, 4);
            this.ColorPicker_ColorStroke.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ColorPicker_ColorStroke.Name = "ColorPicker_ColorStroke";
            this.ColorPicker_ColorStroke.Size = new System.Drawing.Size(502, 51);
            this.ColorPicker_ColorStroke.TabIndex = 4;

            this.Label_StrokeOpacity.AutoSize = true;
            this.Label_StrokeOpacity.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_StrokeOpacity.Location = new System.Drawing.Point(4, 63);
            this.Label_StrokeOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.Label_StrokeOpacity.Name = "Label_StrokeOpacity";
            this.Label_StrokeOpacity.Size = new System.Drawing.Size(487, 10);
            this.Label_StrokeOpacity.TabIndex = 1;
            this.Label_StrokeOpacity.Text = "RectangleDisplaySettingsControl#Label_StrokeOpacity";
            this.Label_StrokeOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.TextBox_StrokeOpacity.Dock = System.Windows.Forms.DockStyle.Top;
            this.TextBox_StrokeOpacity.Location = new System.Drawing.Point(220, 63);
            this.TextBox_StrokeOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox_StrokeOpacity.Name = "TextBox_StrokeOpacity";
            this.TextBox_StrokeOpacity.Size = new System.Drawing.Size(502, 10);
            this.TextBox_StrokeOpacity.TabIndex = 12;

            this.TextBox_StrokeWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.TextBox_StrokeWeight.Location = new System.Drawing.Point(220, 123);
            this.TextBox_StrokeWeight.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox_StrokeWeight.Name = "TextBox_StrokeWeight";
            this.TextBox_StrokeWeight.Size = new System.Drawing.Size(502, 10);
            this.TextBox_StrokeWeight.TabIndex = 28;

            this.Label_StrokeWeight.AutoSize = true;
            this.Label_StrokeWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_StrokeWeight.Location = new System.Drawing.Point(4, 123);
            this.Label_StrokeWeight.Margin = new System.Windows.Forms.Padding(4);
            this.Label_StrokeWeight.Name = "Label_StrokeWeight";
            this.Label_StrokeWeight.Size = new System.Drawing.Size(487, 10);
            this.Label_StrokeWeight.TabIndex = 15;
            this.Label_StrokeWeight.Text = "RectangleDisplaySettingsControl#Label_StrokeWeight";
            this.Label_StrokeWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.Label_FillColor.AutoSize = true;
            this.Label_FillColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_FillColor.Location = new System.Drawing.Point(4, 422);
            this.Label_FillColor.Margin = new System.Windows.Forms.Padding(4);
            this.Label_FillColor.Name = "Label_FillColor";
            this.Label_FillColor.Size = new System.Drawing.Size(487, 51);
            this.Label_FillColor.TabIndex = 29;
            this.Label_FillColor.Text = "RectangleDisplaySettingsControl#Label_FillColor";
            this.Label_FillColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.TextBox_FillOpacity.Dock = System.Windows.Forms.DockStyle.Top;
            this.TextBox_FillOpacity.Location = new System.Drawing.Point(220, 247);
            this.TextBox_FillOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.TextBox_FillOpacity.Name = "TextBox_FillOpacity";
            this.TextBox_FillOpacity.Size = new System.Drawing.Size(502, 10);
            this.TextBox_FillOpacity.TabIndex = 23;

            this.Label_FillOpacity.AutoSize = true;
            this.Label_FillOpacity.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_FillOpacity.Location = new System.Drawing.Point(4, 247);
            this.Label_FillOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.Label_FillOpacity.Name = "Label_FillOpacity";
            this.Label_FillOpacity.Size = new System.Drawing.Size(487, 10);
            this.Label_FillOpacity.TabIndex = 7;
            this.Label_FillOpacity.Text = "RectangleDisplaySettingsControl#Label_FillOpacity";
            this.Label_FillOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.ColorPicker_ColorFill.AlphaBindingEnable = true;
            this.ColorPicker_ColorFill.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.ColorPicker_ColorFill.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColorPicker_ColorFill.Location = new System.Drawing.Point(220, 422);
            this.ColorPicker_ColorFill.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ColorPicker_ColorFill.Name = "ColorPicker_ColorFill";
            this.ColorPicker_ColorFill.Size = new System.Drawing.Size(502, 51);
            this.ColorPicker_ColorFill.TabIndex = 30;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 10F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupBoxMain);
            this.Name = "RectangleDisplaySettingsControl";
            this.Size = new System.Drawing.Size(238, 171);
            this.GroupBoxMain.ResumeLayout(false);
            this.TableLayout.ResumeLayout(false);
            this.TableLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox GroupBoxMain;
        private TableLayoutPanel TableLayout;
        private Label Label_StrokeColor;
        private Label Label_StrokeOpacity;
        private TextBox TextBox_StrokeOpacity;
        private Calvobex.GoogleMap.GUI.ColorPicker ColorPicker_ColorStroke;
        private Label Label_StrokeWeight;
        private TextBox TextBox_StrokeWeight;
        private Label Label_FillColor;
        private Calvobex.GoogleMap.GUI.ColorPicker ColorPicker_ColorFill;
        private Label Label_FillOpacity;
        private TextBox TextBox_FillOpacity;
    }
}
