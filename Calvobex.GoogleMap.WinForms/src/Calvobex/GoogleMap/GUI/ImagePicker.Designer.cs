using System.Windows.Forms;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.GUI
{
    partial class ImagePicker
    {
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        private TextBox textbox1;
        private Button buttonSelect;
        
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            pictureBox1 = new PictureBox();
            textbox1 = new TextBox();
            buttonSelect = new Button();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(pictureBox1, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonSelect, 3, 1);
            tableLayoutPanel1.Controls.Add(textbox1, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            tableLayoutPanel1.Margin = new Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(114, 51);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new System.Drawing.Point(13, 4);
            pictureBox1.Margin = new Padding(13, 4, 13, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(46, 44);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = true;
            // 
            // textbox1
            // 
            textbox1.Dock = DockStyle.Fill;
            textbox1.Location = new System.Drawing.Point(59, 12);
            textbox1.Margin = new Padding(4, 12, 4, 12);
            textbox1.Name = "textbox1";
            textbox1.ReadOnly = true;
            textbox1.Size = new System.Drawing.Size(115, 10);
            textbox1.TabIndex = 3;
            // 
            // buttonSelect
            // 
            buttonSelect.Dock = DockStyle.Fill;
            buttonSelect.Image = Resources.ResourceBitmapG;
            buttonSelect.Location = new System.Drawing.Point(116, 4);
            buttonSelect.Margin = new Padding(13, 4, 13, 4);
            buttonSelect.Name = "buttonSelect";
            buttonSelect.Size = new System.Drawing.Size(47, 44);
            buttonSelect.TabIndex = 2;
            buttonSelect.UseVisualStyleBackColor = true;
            // 
            // ImagePicker
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(4);
            Name = "ImagePicker";
            Size = new System.Drawing.Size(114, 51);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
