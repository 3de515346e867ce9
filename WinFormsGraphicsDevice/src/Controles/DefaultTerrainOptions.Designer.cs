namespace WinFormsGraphicsDevice.Controles
{
    partial class DefaultTerrainOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultTerrainOptions));
            this.panel1 = new System.Windows.Forms.Panel();
            this.model5 = new System.Windows.Forms.Button();
            this.model4 = new System.Windows.Forms.Button();
            this.model3 = new System.Windows.Forms.Button();
            this.model2 = new System.Windows.Forms.Button();
            this.model1 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xnaDefaultTerrain1 = new XNADefaultTerrain();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.wid = new System.Windows.Forms.NumericUpDown();
            this.hei = new System.Windows.Forms.NumericUpDown();
            this.toe = new System.Windows.Forms.NumericUpDown();
            this.alt = new System.Windows.Forms.NumericUpDown();
            this.angle = new System.Windows.Forms.NumericUpDown();
            this.azimuth = new System.Windows.Forms.NumericUpDown();
            this.bench = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.wid2 = new System.Windows.Forms.NumericUpDown();
            this.hei2 = new System.Windows.Forms.NumericUpDown();
            this.toe2 = new System.Windows.Forms.NumericUpDown();
            this.alt2 = new System.Windows.Forms.NumericUpDown();
            this.angle2 = new System.Windows.Forms.NumericUpDown();
            this.bench2 = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bench)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hei2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toe2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bench2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.model5);
            this.panel1.Controls.Add(this.model4);
            this.panel1.Controls.Add(this.model3);
            this.panel1.Controls.Add(this.model2);
            this.panel1.Controls.Add(this.model1);
            this.panel1.Location = new System.Drawing.Point(22, 22);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 831);
            this.panel1.TabIndex = 0;
            // 
            // model5
            // 
            this.model5.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain5GiantButtom;
            this.model5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.model5.FlatAppearance.BorderSize = 0;
            this.model5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.model5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.model5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.model5.Location = new System.Drawing.Point(2, 999);
            this.model5.Margin = new System.Windows.Forms.Padding(6);
            this.model5.Name = "model5";
            this.model5.Size = new System.Drawing.Size(282, 249);
            this.model5.TabIndex = 2;
            this.model5.UseVisualStyleBackColor = true;
            this.model5.Click += new System.EventHandler(this.button_Click);
            // 
            // model4
            // 
            this.model4.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain4GiantButtom;
            this.model4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.model4.FlatAppearance.BorderSize = 0;
            this.model4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.model4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.model4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.model4.Location = new System.Drawing.Point(2, 750);
            this.model4.Margin = new System.Windows.Forms.Padding(6);
            this.model4.Name = "model4";
            this.model4.Size = new System.Drawing.Size(282, 249);
            this.model4.TabIndex = 1;
            this.model4.UseVisualStyleBackColor = true;
            this.model4.Click += new System.EventHandler(this.button_Click);
            // 
            // model3
            // 
            this.model3.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain3GiantButtom;
            this.model3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.model3.FlatAppearance.BorderSize = 0;
            this.model3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.model3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.model3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.model3.Location = new System.Drawing.Point(2, 500);
            this.model3.Margin = new System.Windows.Forms.Padding(6);
            this.model3.Name = "model3";
            this.model3.Size = new System.Drawing.Size(282, 249);
            this.model3.TabIndex = 1;
            this.model3.UseVisualStyleBackColor = true;
            this.model3.Click += new System.EventHandler(this.button_Click);
            // 
            // model2
            // 
            this.model2.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain2GiantButtom;
            this.model2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.model2.FlatAppearance.BorderSize = 0;
            this.model2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.model2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.model2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.model2.Location = new System.Drawing.Point(2, 251);
            this.model2.Margin = new System.Windows.Forms.Padding(6);
            this.model2.Name = "model2";
            this.model2.Size = new System.Drawing.Size(282, 249);
            this.model2.TabIndex = 1;
            this.model2.UseVisualStyleBackColor = true;
            this.model2.Click += new System.EventHandler(this.button_Click);
            // 
            // model1
            // 
            this.model1.BackColor = System.Drawing.Color.LightBlue;
            this.model1.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.terrain1GiantButtom;
            this.model1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.model1.FlatAppearance.BorderSize = 0;
            this.model1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.model1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(164, 164, 164);
            this.model1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.model1.Location = new System.Drawing.Point(2, 2);
            this.model1.Margin = new System.Windows.Forms.Padding(6);
            this.model1.Name = "model1";
            this.model1.Size = new System.Drawing.Size(282, 249);
            this.model1.TabIndex = 1;
            this.model1.UseVisualStyleBackColor = false;
            this.model1.Click += new System.EventHandler(this.button_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.xnaDefaultTerrain1);
            this.panel2.Location = new System.Drawing.Point(354, 22);
            this.panel2.Margin = new System.Windows.Forms.Padding(6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(732, 380);
            this.panel2.TabIndex = 3;
            // 
            // xnaDefaultTerrain1
            // 
            this.xnaDefaultTerrain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xnaDefaultTerrain1.Location = new System.Drawing.Point(0, 0);
            this.xnaDefaultTerrain1.Margin = new System.Windows.Forms.Padding(6);
            this.xnaDefaultTerrain1.Name = "xnaDefaultTerrain1";
            this.xnaDefaultTerrain1.Size = new System.Drawing.Size(730, 378);
            this.xnaDefaultTerrain1.TabIndex = 1;
            this.xnaDefaultTerrain1.Text = "xnaDefaultTerrain1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Location = new System.Drawing.Point(361, 486);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 25);
            this.label1.TabIndex = 4;
            this.label1.Text = "Width (m):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label2.Location = new System.Drawing.Point(361, 537);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Longitude (m):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label3.Location = new System.Drawing.Point(361, 589);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 25);
            this.label3.TabIndex = 4;
            this.label3.Text = "Toe (m):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label4.Location = new System.Drawing.Point(363, 641);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(118, 25);
            this.label4.TabIndex = 4;
            this.label4.Text = "Altitude (m):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Location = new System.Drawing.Point(363, 744);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 25);
            this.label5.TabIndex = 4;
            this.label5.Text = "Angle (°):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label6.Location = new System.Drawing.Point(612, 822);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 25);
            this.label6.TabIndex = 4;
            this.label6.Text = "Azimuth (°):";
            // 
            // wid
            // 
            this.wid.Enabled = false;
            this.wid.Location = new System.Drawing.Point(535, 482);
            this.wid.Margin = new System.Windows.Forms.Padding(6);
            this.wid.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.wid.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.wid.Name = "wid";
            this.wid.Size = new System.Drawing.Size(160, 29);
            this.wid.TabIndex = 5;
            this.wid.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.wid.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // hei
            // 
            this.hei.Enabled = false;
            this.hei.Location = new System.Drawing.Point(535, 534);
            this.hei.Margin = new System.Windows.Forms.Padding(6);
            this.hei.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.hei.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.hei.Name = "hei";
            this.hei.Size = new System.Drawing.Size(160, 29);
            this.hei.TabIndex = 5;
            this.hei.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.hei.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // toe
            // 
            this.toe.Enabled = false;
            this.toe.Location = new System.Drawing.Point(535, 585);
            this.toe.Margin = new System.Windows.Forms.Padding(6);
            this.toe.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.toe.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.toe.Name = "toe";
            this.toe.Size = new System.Drawing.Size(160, 29);
            this.toe.TabIndex = 5;
            this.toe.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.toe.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // alt
            // 
            this.alt.Enabled = false;
            this.alt.Location = new System.Drawing.Point(535, 637);
            this.alt.Margin = new System.Windows.Forms.Padding(6);
            this.alt.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.alt.Name = "alt";
            this.alt.Size = new System.Drawing.Size(160, 29);
            this.alt.TabIndex = 5;
            this.alt.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.alt.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // angle
            // 
            this.angle.Enabled = false;
            this.angle.Location = new System.Drawing.Point(535, 740);
            this.angle.Margin = new System.Windows.Forms.Padding(6);
            this.angle.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.angle.Name = "angle";
            this.angle.Size = new System.Drawing.Size(160, 29);
            this.angle.TabIndex = 5;
            this.angle.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // azimuth
            // 
            this.azimuth.Location = new System.Drawing.Point(733, 818);
            this.azimuth.Margin = new System.Windows.Forms.Padding(6);
            this.azimuth.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.azimuth.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            this.azimuth.Name = "azimuth";
            this.azimuth.Size = new System.Drawing.Size(160, 29);
            this.azimuth.TabIndex = 5;
            this.azimuth.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // bench
            // 
            this.bench.Enabled = false;
            this.bench.Location = new System.Drawing.Point(535, 689);
            this.bench.Margin = new System.Windows.Forms.Padding(6);
            this.bench.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.bench.Name = "bench";
            this.bench.Size = new System.Drawing.Size(160, 29);
            this.bench.TabIndex = 7;
            this.bench.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.bench.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label7.Location = new System.Drawing.Point(363, 692);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(165, 25);
            this.label7.TabIndex = 6;
            this.label7.Text = "Bench Width (m):";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label8.Location = new System.Drawing.Point(570, 415);
            this.label8.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 32);
            this.label8.TabIndex = 8;
            this.label8.Text = "Bench 1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label9.Location = new System.Drawing.Point(768, 415);
            this.label9.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 32);
            this.label9.TabIndex = 8;
            this.label9.Text = "Bench 2";
            // 
            // wid2
            // 
            this.wid2.Enabled = false;
            this.wid2.Location = new System.Drawing.Point(733, 482);
            this.wid2.Margin = new System.Windows.Forms.Padding(6);
            this.wid2.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.wid2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.wid2.Name = "wid2";
            this.wid2.Size = new System.Drawing.Size(160, 29);
            this.wid2.TabIndex = 5;
            this.wid2.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.wid2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // hei2
            // 
            this.hei2.Enabled = false;
            this.hei2.Location = new System.Drawing.Point(733, 534);
            this.hei2.Margin = new System.Windows.Forms.Padding(6);
            this.hei2.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.hei2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.hei2.Name = "hei2";
            this.hei2.Size = new System.Drawing.Size(160, 29);
            this.hei2.TabIndex = 5;
            this.hei2.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.hei2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // toe2
            // 
            this.toe2.Enabled = false;
            this.toe2.Location = new System.Drawing.Point(733, 585);
            this.toe2.Margin = new System.Windows.Forms.Padding(6);
            this.toe2.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.toe2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.toe2.Name = "toe2";
            this.toe2.Size = new System.Drawing.Size(160, 29);
            this.toe2.TabIndex = 5;
            this.toe2.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.toe2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // alt2
            // 
            this.alt2.Enabled = false;
            this.alt2.Location = new System.Drawing.Point(733, 637);
            this.alt2.Margin = new System.Windows.Forms.Padding(6);
            this.alt2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.alt2.Name = "alt2";
            this.alt2.Size = new System.Drawing.Size(160, 29);
            this.alt2.TabIndex = 5;
            this.alt2.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.alt2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // angle2
            // 
            this.angle2.Enabled = false;
            this.angle2.Location = new System.Drawing.Point(733, 740);
            this.angle2.Margin = new System.Windows.Forms.Padding(6);
            this.angle2.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.angle2.Name = "angle2";
            this.angle2.Size = new System.Drawing.Size(160, 29);
            this.angle2.TabIndex = 5;
            this.angle2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // bench2
            // 
            this.bench2.Enabled = false;
            this.bench2.Location = new System.Drawing.Point(733, 689);
            this.bench2.Margin = new System.Windows.Forms.Padding(6);
            this.bench2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.bench2.Name = "bench2";
            this.bench2.Size = new System.Drawing.Size(160, 29);
            this.bench2.TabIndex = 7;
            this.bench2.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.bench2.ValueChanged += new System.EventHandler(this.numericUpDown6_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.panel3.Location = new System.Drawing.Point(358, 462);
            this.panel3.Margin = new System.Windows.Forms.Padding(6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(535, 2);
            this.panel3.TabIndex = 9;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.panel4.Location = new System.Drawing.Point(358, 798);
            this.panel4.Margin = new System.Windows.Forms.Padding(6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(535, 2);
            this.panel4.TabIndex = 9;
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(913, 727);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(176, 57);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Location = new System.Drawing.Point(913, 798);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(176, 57);
            this.buttonCancelate.TabIndex = 11;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // DefaultTerrainOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1109, 877);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bench2);
            this.Controls.Add(this.bench);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.angle2);
            this.Controls.Add(this.azimuth);
            this.Controls.Add(this.alt2);
            this.Controls.Add(this.angle);
            this.Controls.Add(this.toe2);
            this.Controls.Add(this.alt);
            this.Controls.Add(this.hei2);
            this.Controls.Add(this.toe);
            this.Controls.Add(this.wid2);
            this.Controls.Add(this.hei);
            this.Controls.Add(this.wid);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "DefaultTerrainOptions";
            this.Text = "Default Terrain";
            this.Load += new System.EventHandler(this.DefaultTerrainOptions_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bench)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hei2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toe2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angle2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bench2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button model5;
        private System.Windows.Forms.Button model4;
        private System.Windows.Forms.Button model3;
        private System.Windows.Forms.Button model2;
        private System.Windows.Forms.Button model1;
        private XNADefaultTerrain xnaDefaultTerrain1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown wid;
        private System.Windows.Forms.NumericUpDown hei;
        private System.Windows.Forms.NumericUpDown toe;
        private System.Windows.Forms.NumericUpDown alt;
        private System.Windows.Forms.NumericUpDown angle;
        private System.Windows.Forms.NumericUpDown azimuth;
        private System.Windows.Forms.NumericUpDown bench;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown wid2;
        private System.Windows.Forms.NumericUpDown hei2;
        private System.Windows.Forms.NumericUpDown toe2;
        private System.Windows.Forms.NumericUpDown alt2;
        private System.Windows.Forms.NumericUpDown angle2;
        private System.Windows.Forms.NumericUpDown bench2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
    }
}
