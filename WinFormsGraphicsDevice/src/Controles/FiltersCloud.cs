/*
 * A name-filter dialog for a grid, routing every edit of the text box through
 * Main.FilterCloudProject so the grid refilters as the user types. Closing with Ok keeps the
 * filter and marks the caller's button checked. Any other close, including Cancel, Escape or the
 * window's close box, clears the filter with an empty string and unchecks the button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;



namespace WinFormsGraphicsDevice.Controles
{
	public class FiltersCloud : Form
	{
		//class
		private Main main;
		/// <summary>
		/// Set only by buttonOk_Click and read in FiltersCloud_FormClosing to tell an accepted
		/// filter from a dismissed one.
		/// </summary>
		private bool clickOk;
		private DataGridView dgv;
		private DevComponents.DotNetBar.ButtonX button;




		//designer

		private IContainer components;
		private Button buttonOk;

		private Button buttonCancelate;


		private DevComponents.DotNetBar.Controls.TextBoxX textBoxInviteUser;


		private Label label14;


		public FiltersCloud(DataGridView dgv, DevComponents.DotNetBar.ButtonX button)
		{
			this.InitializeComponent();

			this.dgv = dgv;
			this.button = button;
			this.main = Main.GetInstance(null);

		}

		private void textBoxInviteUser_TextChanged(object sender, EventArgs e)
		{
			// Runs on every keystroke, so each character triggers a fresh filter pass over dgv.
			this.main.FilterCloudProject(this.textBoxInviteUser.Text, this.dgv);
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			clickOk = true;
			this.Close();
		}

		private void buttonCancelate_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FiltersCloud_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clearing the filter before unchecking the button leaves the grid unfiltered whenever
			// the button shows no active filter.
			if (this.clickOk)
			{
				this.main.setCheckedButtonFilterCloudProject(true, button);
			}
			else
			{
				this.main.FilterCloudProject("", dgv);
				this.main.setCheckedButtonFilterCloudProject(false, button);
			}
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
			this.buttonOk = new Button();
			this.buttonCancelate = new Button();
			this.textBoxInviteUser = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.label14 = new Label();
			base.SuspendLayout();
			this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.buttonOk.Location = new System.Drawing.Point(491, 94);
			this.buttonOk.Margin = new Padding(6);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(156, 48);
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancelate.DialogResult = DialogResult.Cancel;
			this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.buttonCancelate.Location = new System.Drawing.Point(325, 94);
			this.buttonCancelate.Margin = new Padding(6);
			this.buttonCancelate.Name = "buttonCancelate";
			this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
			this.buttonCancelate.TabIndex = 5;
			this.buttonCancelate.Text = "Cancel";
			this.buttonCancelate.UseVisualStyleBackColor = true;
			this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);

			this.textBoxInviteUser.BackColor = System.Drawing.Color.White;
			this.textBoxInviteUser.Border.Class = "TextBoxBorder";
			this.textBoxInviteUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textBoxInviteUser.DisabledBackColor = System.Drawing.Color.White;
			this.textBoxInviteUser.ForeColor = System.Drawing.Color.Black;
			this.textBoxInviteUser.Location = new System.Drawing.Point(103, 24);
			this.textBoxInviteUser.Margin = new Padding(6, 6, 6, 6);
			this.textBoxInviteUser.MaxLength = 100;
			this.textBoxInviteUser.Name = "textBoxInviteUser";
			this.textBoxInviteUser.PreventEnterBeep = true;
			this.textBoxInviteUser.Size = new System.Drawing.Size(545, 29);
			this.textBoxInviteUser.TabIndex = 0;
			this.textBoxInviteUser.TextChanged += new EventHandler(textBoxInviteUser_TextChanged);

			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(22, 28);
			this.label14.Margin = new Padding(6, 0, 6, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(70, 25);
			this.label14.TabIndex = 48;
			this.label14.Text = "Name:";
			base.AcceptButton = this.buttonOk;
			base.AutoScaleDimensions = new System.Drawing.SizeF(11f, 24f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.buttonCancelate;
			base.ClientSize = new System.Drawing.Size(667, 174);
			base.Controls.Add(this.textBoxInviteUser);
			base.Controls.Add(this.label14);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.buttonCancelate);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Margin = new Padding(6);
			base.Name = "FiltersCloud";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Filter";
			this.FormClosing += new FormClosingEventHandler(FiltersCloud_FormClosing);

			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
