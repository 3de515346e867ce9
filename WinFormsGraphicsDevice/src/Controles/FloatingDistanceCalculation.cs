/*
 * For each non-Ghost borehole, finds the nearest of the points the terrain's floating holes give
 * for its position and stores the pair in ListFloating, along with a two-decimal distance label,
 * the midpoint and a flag set when the distance is within the critical limit. Each calculation
 * switches the terrain status to FloatingHolesDistance and rebuilds the list from scratch. Closing
 * the form resets the status to FreeCam. The Calculate button, CalculateCritical and every change
 * of the limit all run the same calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
	public class FloatingDistanceCalculation : Form
	{
		public List<auxFloating> ListFloating
		{
			get
			{
				return this.listFloating;
			}
			set
			{
				this.listFloating = value;
			}
		}

		/// <summary>
		/// Replaced, not cleared, on each run, so a reference read earlier through ListFloating
		/// keeps the previous results.
		/// </summary>
		private List<auxFloating> listFloating = new List<auxFloating>();
		private Main Main;
		private IContainer components;
		private Button buttonOk;
		private Button buttonCancelate;
		private Label label1;
		private DevComponents.Editors.DoubleInput doubleInput1;
		public Borehole SelectedHole;




		public FloatingDistanceCalculation(Main Main)
		{
			this.Main = Main;
			this.InitializeComponent();
		}

		private void buttonCancelate_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FloatingDistanceCalculation_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
		}

		public void CalculateCritical()
		{
			this.buttonOk_Click(null, null);
		}



		private void buttonOk_Click(object sender, EventArgs e)
		{
			Main.enableDesableButtons(null);
			this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FloatingHolesDistance);
			this.listFloating = new List<auxFloating>();

			try
			{

				Main.getTerrain().BoreholesList.ForEach(x =>
				{
					// Clears selection on every borehole, Ghost ones included, before measuring.
					x.Selected = false;
				});
				List<Borehole> listHolesCalculate = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
				List<FloatingHole> listFloatingHoles = this.Main.getTerrain().FloatingHoles;
				for (int j = 0; j < listHolesCalculate.Count; j++)
				{
					Borehole hole = listHolesCalculate[j];
					// First throws when FloatingHoles is empty. The empty catch then ends the run,
					// so ListFloating stays empty.
					Vector3 floating = listFloatingHoles.Select(x => x.getDistancePoint(hole.Position)).OrderBy(x => Vector3.Distance(hole.Position, x)).First();
					float distance = Vector3.Distance(floating, hole.Position);

					// The limit is inclusive: with the default 2, a distance of exactly 2 is red
					// and critical, while 2.01 is green.
					Color color = distance <= doubleInput1.Value ? Color.Red : Color.Green;

					// Rounds only the label, for example 1.234 becomes "1.23". The comparisons use
					// the unrounded value.
					string dst = $"{distance:0.00}";
										
						// positionString is the midpoint, for example (0,0,0) and (4,2,0) give
						// (2,1,0).
						this.listFloating.Add(
							new auxFloating
							{
								p1 = floating,
								p2 = hole.Position,
								distance = dst,
								color = color,
								positionString = floating / 2 + hole.Position / 2,
								isCritical = distance <= doubleInput1.Value,
								hole = hole
							});
					

				}
			}
			catch
			{

			}
		}




		/// <summary>
		/// Every edit of the limit reruns the full calculation, so the colours and flags follow the
		/// value at once.
		/// </summary>
		private void doubleInput1_ValueChanged(object sender, EventArgs e)
		{
			this.CalculateCritical();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatingDistanceCalculation));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancelate = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.doubleInput1 = new DevComponents.Editors.DoubleInput();
			((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
			this.SuspendLayout();

			this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.buttonOk.Location = new System.Drawing.Point(401, 32);
			this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(156, 48);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "Calculate";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);

			this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.buttonCancelate.Location = new System.Drawing.Point(401, 92);
			this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
			this.buttonCancelate.Name = "buttonCancelate";
			this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
			this.buttonCancelate.TabIndex = 6;
			this.buttonCancelate.Text = "Close";
			this.buttonCancelate.UseVisualStyleBackColor = true;
			this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);

			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(190, 25);
			this.label1.TabIndex = 8;
			this.label1.Text = "Critical distance (m):";

			this.doubleInput1.AllowEmptyState = false;
			this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleInput1.DisplayFormat = "0.00";
			this.doubleInput1.Increment = 0.1D;
			this.doubleInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			this.doubleInput1.Location = new System.Drawing.Point(208, 32);
			this.doubleInput1.MaxValue = 100D;
			this.doubleInput1.MinValue = 0.01D;
			this.doubleInput1.Name = "doubleInput1";
			this.doubleInput1.ShowUpDown = true;
			this.doubleInput1.Size = new System.Drawing.Size(123, 29);
			this.doubleInput1.TabIndex = 9;
			this.doubleInput1.Value = 2D;
			this.doubleInput1.ValueChanged += new System.EventHandler(this.doubleInput1_ValueChanged);

			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(572, 154);
			this.Controls.Add(this.doubleInput1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancelate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FloatingDistanceCalculation";
			this.Text = "Distances calculation";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FloatingDistanceCalculation_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

	/// <summary>
	/// One measured pair: p1 is the chosen floating-hole point, p2 the borehole position, and hole
	/// the borehole they were measured from.
	/// </summary>
	public class auxFloating
	{
		public string distance = "";
		public Vector3 p1;
		public Vector3 p2;
		public Vector3 positionString;
		public Color color;
		public bool isCritical;
		public Borehole hole;
	}
}
