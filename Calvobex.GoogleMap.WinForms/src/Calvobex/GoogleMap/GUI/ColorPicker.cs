/*
 * Shows a color as a swatch label beside a 0–255 alpha slider and a pick button, and lets the
 * slider set the transparency of the held color. Setting Color stores it and refreshes the swatch
 * and slider. Moving the slider rebuilds the color with the new alpha and the same RGB, then
 * raises ColorChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.GUI
{
  public partial class ColorPicker : UserControl
  {
    public event EventHandler<ColorChangedEventArgs> ColorChanged;
    private Color color;
    private bool isReady;
    private IContainer components;
    private TableLayoutPanel layoutTable;
    private Label colorLabel;
    private Button pickButton;
    private TrackBar alphaTrackBar;
    public Color Color
    {
      get { return this.color; }
      set
      {
        // Returning on an equal value skips a needless refresh of the swatch and slider.
        if (this.color == value)
          return;
        this.color = value;
        this.UpdateControls();
      }
    }

    public bool AlphaBindingEnable
    {
      get { return this.alphaTrackBar.Enabled; }
      set { this.alphaTrackBar.Enabled = value; }
    }

    public ColorPicker()
    {
      this.components = (IContainer)null;
      this.color = Color.Blue;
      this.isReady = false;
      this.InitializeComponent();
      this.UpdateControls();
      // Handlers are attached after the first UpdateControls, so its slider assignment raises no
      // ColorChanged.
      this.pickButton.Click += new EventHandler(this.OnPickButtonClick);
      this.alphaTrackBar.ValueChanged += new EventHandler(this.OnAlphaChanged);
    }

    /// <summary>
    /// The slider runs from 0 to 255, matching the alpha byte, so assigning A always stays in
    /// range.
    /// </summary>
    private void UpdateControls()
    {
      this.isReady = true;
      this.alphaTrackBar.Value = (int)this.color.A;
      this.colorLabel.BackColor = this.color;
    }

    private void OnAlphaChanged(object sender, EventArgs e)
    {
      // Slider changes are ignored until UpdateControls has run once.
      if (!this.isReady)
        return;
      // Keeps RGB and replaces alpha: the slider at 128 on (255,0,0,255) gives (128,0,0,255).
      Color color = Color.FromArgb(this.alphaTrackBar.Value, this.color);
      if (this.color == color)
        return;
      this.color = color;
      this.colorLabel.BackColor = this.color;
      EventHandler<ColorChangedEventArgs> eventHandler = this.ColorChanged;
      if (eventHandler == null)
        return;
      eventHandler((object)this, new ColorChangedEventArgs(this.color));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.layoutTable = new TableLayoutPanel();
      this.colorLabel = new Label();
      this.pickButton = new Button();
      this.alphaTrackBar = new TrackBar();
      this.layoutTable.SuspendLayout();
      ((ISupportInitialize)this.alphaTrackBar).BeginInit();
      this.SuspendLayout();
      this.layoutTable.ColumnCount = 3;
      this.layoutTable.ColumnStyles.Add(new ColumnStyle());
      this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.layoutTable.ColumnStyles.Add(new ColumnStyle());
      this.layoutTable.Controls.Add((Control)this.colorLabel, 0, 0);
      this.layoutTable.Controls.Add((Control)this.alphaTrackBar, 1, 0);
      this.layoutTable.Controls.Add((Control)this.pickButton, 2, 0);
      this.layoutTable.Dock = DockStyle.Fill;
      this.layoutTable.Location = new Point(0, 0);
      this.layoutTable.Margin = new Padding(4);
      this.layoutTable.Name = "ColorPackerTable";
      this.layoutTable.RowCount = 1;
      this.layoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.layoutTable.Size = new Size(93, 51);
      this.layoutTable.TabIndex = 1;
      this.colorLabel.BorderStyle = BorderStyle.Fixed3D;
      this.colorLabel.Dock = DockStyle.Fill;
      this.colorLabel.Location = new Point(5, 7);
      this.colorLabel.Margin = new Padding(5, 7, 5, 7);
      this.colorLabel.Name = "HeadboardPanel";
      this.colorLabel.Size = new Size(40, 39);
      this.colorLabel.TabIndex = 2;
      this.pickButton.Image = (Image)Properties.Resources.ResourceBitmapE;
      this.pickButton.Location = new Point(94, 4);
      this.pickButton.Margin = new Padding(5, 4, 5, 4);
      this.pickButton.Name = "DropPicker";
      this.pickButton.Size = new Size(47, 44);
      this.pickButton.TabIndex = 4;
      this.pickButton.TextImageRelation = TextImageRelation.ImageAboveText;
      this.pickButton.UseVisualStyleBackColor = true;
      this.alphaTrackBar.AutoSize = false;
      this.alphaTrackBar.Dock = DockStyle.Fill;
      this.alphaTrackBar.Location = new Point(26, 7);
      this.alphaTrackBar.Margin = new Padding(0, 7, 0, 7);
      this.alphaTrackBar.Maximum = 255;
      this.alphaTrackBar.Name = "AplhaTackbar";
      this.alphaTrackBar.Size = new Size(96, 39);
      this.alphaTrackBar.TabIndex = 3;
      this.alphaTrackBar.TickStyle = TickStyle.None;
      this.AutoScaleDimensions = new SizeF(4f, 5f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control)this.layoutTable);
      this.Margin = new Padding(4, 4, 4, 4);
      this.Name = "ColorPacker";
      this.Size = new Size(93, 51);
      this.layoutTable.ResumeLayout(false);
      ((ISupportInitialize)this.alphaTrackBar).EndInit();
      this.ResumeLayout(false);
    }
  }
}
