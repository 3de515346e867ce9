/*
 * A calibration dialog that fits rock factor and error for a fragmentation prediction by driving a
 * macro-enabled Excel workbook through COM. The constructor stores the blast parameters and fills
 * four target-size inputs; OK orders those targets and starts a BackgroundWorker whose DoWork
 * calls start(). start() writes inputs, formulas and targets into sheet "hoja1", runs the workbook
 * macro "execute", and reads the fitted values back into resultError and resultRockFactor. The
 * completion handler passes them to FragmentationPrediction.setCalibration unless the work threw,
 * and the form closes in both cases.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles.Fragmentation;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
	public class fragmentationCalibration : Form
	{
		/// <summary>
		/// Replaced by a new worker on each OK click, so the handlers attached there belong only to
		/// the instance that runs.
		/// </summary>
		private BackgroundWorker BackgroundWorker = new BackgroundWorker();

		private FragmentationPrediction FragmentationPrediction;

		private double diameter;

		private double bench;

		private double rockfactor;

		private double density;

		private double rws;

		private double spacing;

		private double burden;

		private double stemming;

		private double subdrilling;

		/// <summary>
		/// Starting error written to C11 before the solve; the fitted value is kept separately in
		/// resultError.
		/// </summary>
		private double error;

		/// <summary>
		/// Both result fields are set from the constructor's error and rockfactor. If no sheet
		/// named "hoja1" exists, these unchanged inputs are what setCalibration receives.
		/// </summary>
		private double resultError;

		private double resultRockFactor = 10.0;

		/// <summary>
		/// False only while the constructor assigns the four inputs; correctValues is its only
		/// reader.
		/// </summary>
		private bool canchange = true;

		/// <summary>
		/// Millimetre-to-inch factor, set to 1 for metric so every conversion becomes a no-op.
		/// </summary>
		public double mm_2_in = 0.03937;

		private IContainer components;

		private Button buttonOk;

		private Button buttonCancelate;

		private Label label14;

		private IntegerInput integerInput1;

		private IntegerInput integerInput2;

		private Label label1;

		private IntegerInput integerInput3;

		private Label label2;

		private IntegerInput integerInput4;

		private Label label3;

		private CircularProgress circularProgress1;

		/// <summary>
		/// Sizes arrive in millimetres as strings parsed with the current culture. A non-numeric
		/// string throws here.
		/// </summary>
		public fragmentationCalibration(double diameter, double bench, double rockfactor, double density, double rws, double spacing, double burden, double stemming, double subdrilling, double error, FragmentationPrediction FragmentationPrediction, string x20, string x50, string x80, string x90, bool isMetric)
		{
			if (isMetric)
			{
				mm_2_in = 1.0;
			}
			this.diameter = diameter;
			this.bench = bench;
			this.rockfactor = rockfactor;
			this.density = density;
			this.rws = rws;
			this.spacing = spacing;
			this.burden = burden;
			this.stemming = stemming;
			this.subdrilling = subdrilling;
			this.error = error;
			this.FragmentationPrediction = FragmentationPrediction;
			resultRockFactor = rockfactor;
			resultError = error;
			// InitializeComponent creates the inputs with designer values 100/200/400/300, so it
			// must run before the assignments below overwrite them.
			InitializeComponent();
			canchange = false;
			// Values are rounded to whole display units. 254 mm shows as 10 in, and 260 mm also
			// shows as 10 in.
			integerInput1.Value = (int)Math.Round(Convert.ToDouble(x20) * mm_2_in);
			integerInput2.Value = (int)Math.Round(Convert.ToDouble(x50) * mm_2_in);
			integerInput3.Value = (int)Math.Round(Convert.ToDouble(x80) * mm_2_in);
			integerInput4.Value = (int)Math.Round(Convert.ToDouble(x90) * mm_2_in);
			canchange = true;
		}

		/// <summary>
		/// All four ValueChanged handlers route to correctValues, including changes made by
		/// buttonOk_Click.
		/// </summary>
		private void integerInput1_ValueChanged(object sender, EventArgs e)
		{
			correctValues();
		}

		private void integerInput2_ValueChanged(object sender, EventArgs e)
		{
			correctValues();
		}

		private void integerInput4_ValueChanged(object sender, EventArgs e)
		{
			correctValues();
		}

		private void integerInput3_ValueChanged(object sender, EventArgs e)
		{
			correctValues();
		}

		/// <summary>
		/// Reads canchange and returns without touching any input, so target ordering is enforced
		/// only when OK is pressed.
		/// </summary>
		private void correctValues()
		{
			try
			{
				_ = canchange;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Closes without calling setCalibration.
		/// </summary>
		private void buttonCancelate_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// Targets are forced strictly increasing, X20 < X50 < X80 < X90, each raised to the
			// previous value + 1. With the designer defaults 100/200/400/300, X90 becomes 401.
			if (integerInput2.Value <= integerInput1.Value)
			{
				integerInput2.Value = integerInput1.Value + 1;
			}
			if (integerInput3.Value <= integerInput2.Value)
			{
				integerInput3.Value = integerInput2.Value + 1;
			}
			if (integerInput4.Value <= integerInput3.Value)
			{
				integerInput4.Value = integerInput3.Value + 1;
			}
			// RunWorkerAsync runs start() on a thread-pool thread; an exception thrown there
			// reaches RunWorkerCompleted as e.Error instead of crashing the form.
			BackgroundWorker = new BackgroundWorker();
			BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
			BackgroundWorker.DoWork += BackgroundWorker_DoWork;
			// The spinner is shown before the work starts and hidden in the completion handler.
			circularProgress1.Visible = true;
			circularProgress1.IsRunning = true;
			BackgroundWorker.RunWorkerAsync();
		}

		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			start();
		}

		/// <summary>
		/// If the solve failed, the error is shown and nothing is passed back.
		/// </summary>
		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// Argument order is error first, then rock factor.
				FragmentationPrediction.setCalibration(resultError, resultRockFactor);
			}
			// Runs on both branches, so the form closes even after an error message.
			circularProgress1.Visible = false;
			circularProgress1.IsRunning = false;
			Close();
		}

		/// <summary>
		/// Steps run in order: ensure the local workbook copy, start Excel, fill sheet "hoja1", run
		/// "execute", read C11 and C4, blank the cells, and close without saving. Any failure is
		/// rethrown so the worker reports it.
		/// </summary>
		private void start()
		{
			try
			{
                // The workbook is copied from the install folder only on first use; an existing
                // copy in LocalAppData is never overwritten.
                string text = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\solver3.xlsm";
				// File.Copy needs the LocalAppData subfolder to exist already; if it is missing,
				// the copy throws and the error reaches the completion handler.
				if (!File.Exists(text))
				{
					File.Copy(System.Windows.Forms.Application.StartupPath + "\\solver3.xlsm", text);
				}
				// A new Excel instance is started on every run and quit afterwards.
				global::Microsoft.Office.Interop.Excel._Application application = new global::Microsoft.Office.Interop.Excel.Application();
				global::Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Open(text);
				try
				{
					foreach (global::Microsoft.Office.Interop.Excel.Worksheet worksheet in application.Worksheets)
					{
						// Only the sheet named "hoja1", in any letter case, is filled.
						if (!(worksheet.Name.ToLower() == "hoja1"))
						{
							continue;
						}
						// Inputs fill C2..C11 in a fixed row order that the formulas below
						// reference by cell, so changing a row breaks them.
						worksheet.Cells[2, 3] = diameter;
						worksheet.Cells[3, 3] = bench;
						worksheet.Cells[4, 3] = rockfactor;
						worksheet.Cells[5, 3] = density;
						worksheet.Cells[6, 3] = rws;
						worksheet.Cells[7, 3] = spacing;
						worksheet.Cells[8, 3] = burden;
						worksheet.Cells[9, 3] = stemming;
						worksheet.Cells[10, 3] = subdrilling;
						worksheet.Cells[11, 3] = error;
						// F2 is the charge volume: the diameter in mm divided by 2000 gives the
						// radius in metres, times the charge length bench + subdrilling −
						// stemming. For C2=100, C3=10, C10=1, C9=3: π·0.05²·8 ≈ 0.0628. F3
						// multiplies this by density, F4 is spacing/burden, and F5 divides the
						// charge mass by burden·spacing·bench.
						worksheet.Cells[2, 6] = "=+PI()*(C2/2000)^2*(C3+C10-C9)";
						worksheet.Cells[3, 6] = "=+F2*C5";
						worksheet.Cells[4, 6] = "=+C7/C8";
						worksheet.Cells[5, 6] = "=+F3/(C8*C7*C3)";
						worksheet.Cells[6, 6] = "=+(2.2-14*C8/C2)*(0.5+F4/2)^0.5*(1-C11/C8)*(ABS(C10-(C3-C9))/(C3-C9+C10)+0.1)^0.1* (C3+C10-C9)/C3";
						// Rosin-Rammler scaling of X50 (F8) with exponent F6: x =
						// X50·(−ln(1−P)/0.693)^(1/n). At P=0.5 this gives X50 itself. With n=1.5
						// and P=0.8, X80 ≈ 1.75·X50.
						worksheet.Cells[7, 6] = "=+F8*(-LN(1-20/100)/0.693)^(1/F6)";
						// F8 is the median size from rock factor, F5, charge mass and C6. F7
						// already refers to it, which works because Excel recalculates after every
						// write.
						worksheet.Cells[8, 6] = "=+C4*F5^(-0.8)*F3^0.167*(115/C6)^0.95*10";
						worksheet.Cells[9, 6] = "=+F8*(-LN(1-80/100)/0.693)^(1/F6)";
						worksheet.Cells[10, 6] = "=+F8*(-LN(1-90/100)/0.693)^(1/F6)";
						// Targets go back to millimetres, so H7..H10 match column F. With imperial
						// units, 10 in / 0.03937 ≈ 254 mm.
						worksheet.Cells[7, 8] = integerInput1.Value / mm_2_in;
						worksheet.Cells[8, 8] = integerInput2.Value / mm_2_in;
						worksheet.Cells[9, 8] = integerInput3.Value / mm_2_in;
						worksheet.Cells[10, 8] = integerInput4.Value / mm_2_in;
						// I7..I10 hold each percentile's absolute misfit between model and target,
						// and I12 sums them before "execute" runs.
						worksheet.Cells[7, 9] = "=+ABS(F7-H7)";
						worksheet.Cells[8, 9] = "=+ABS(F8-H8)";
						worksheet.Cells[9, 9] = "=+ABS(F9-H9)";
						worksheet.Cells[10, 9] = "=+ABS(F10-H10)";
						worksheet.Cells[12, 9] = "=+I7+I8+I9+I10";
						// If the workbook has no macro named "execute", Run throws and the cleanup
						// path below handles it.
						application.Run("execute");
						// The fitted values are read back from the same input cells, C11 for error
						// and C4 for rock factor, after the "execute" macro has run.
						resultError = worksheet.Cells[11, 3].Value;
						resultRockFactor = worksheet.Cells[4, 3].Value;
						worksheet.Cells[2, 3] = "";
						worksheet.Cells[3, 3] = "";
						worksheet.Cells[4, 3] = "";
						worksheet.Cells[3, 3] = "";
						worksheet.Cells[6, 3] = "";
						worksheet.Cells[7, 3] = "";
						worksheet.Cells[8, 3] = "";
						worksheet.Cells[9, 3] = "";
						worksheet.Cells[10, 3] = "";
						worksheet.Cells[11, 3] = "";
						worksheet.Cells[2, 6] = "";
						worksheet.Cells[3, 6] = "";
						worksheet.Cells[4, 6] = "";
						worksheet.Cells[5, 6] = "";
						worksheet.Cells[6, 6] = "";
						worksheet.Cells[7, 6] = "";
						worksheet.Cells[8, 6] = "";
						worksheet.Cells[9, 6] = "";
						worksheet.Cells[10, 6] = "";
						worksheet.Cells[7, 8] = "";
						worksheet.Cells[8, 8] = "";
						worksheet.Cells[9, 8] = "";
						worksheet.Cells[10, 8] = "";
						worksheet.Cells[7, 9] = "";
						worksheet.Cells[8, 9] = "";
						worksheet.Cells[9, 9] = "";
						worksheet.Cells[10, 9] = "";
						worksheet.Cells[10, 9] = "";
					}
					// Closing without saving discards everything written above, so the file on
					// disk keeps its original cells.
					workbook.Close(false);
					// Excel is quit before both COM references are released.
					application.Quit();
					releaseObject(application);
					releaseObject(workbook);
				}
				catch (Exception)
				{
					// Each release has its own try, so a failure in one does not skip the other.
					try
					{
						releaseObject(application);
					}
					catch
					{
					}
					try
					{
						releaseObject(workbook);
					}
					catch
					{
					}
					// The cleanup kill runs only when the workbook is still locked after the COM
					// objects are released.
					if (FileOperations.FileInUse(text))
					{
						// StartTime can throw for a process the caller cannot query; the
						// per-process catch skips that one and moves on.
						Process[] processesByName = Process.GetProcessesByName("Excel");
						foreach (Process process in processesByName)
						{
							if (string.IsNullOrEmpty(process.ProcessName))
							{
								continue;
							}
							try
							{
								// Only Excel processes started within the last two minutes are
								// killed. Any such instance dies, including one the user opened,
								// while older ones are spared.
								if ((DateTime.Now - process.StartTime).TotalMinutes < 2.0)
								{
									process.Kill();
								}
							}
							catch
							{
							}
						}
					}
					// Rethrowing keeps the original exception, so e.Error shows the Excel failure
					// rather than a cleanup failure.
					throw;
				}
			}
			catch (Exception)
			{
				// File.Copy and Excel startup failures, which occur outside the inner try, also
				// reach the worker this way.
				throw;
			}
		}

		/// <summary>
		/// ReleaseComObject decrements the runtime wrapper's reference count. Setting obj to null
		/// clears only this parameter, not the caller's variable.
		/// </summary>
		private void releaseObject(object obj)
		{
			try
			{
				Marshal.ReleaseComObject(obj);
				obj = null;
			}
			catch (Exception)
			{
				obj = null;
			}
			finally
			{
				// This runs even when the release throws.
				GC.Collect();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each input accepts 1..10000 and cannot be empty. integerInput3 sits beside the X80 label
		/// and integerInput4 beside X90, and tab order runs through the inputs, then OK, then
		/// Cancel; Enter maps to OK and Esc to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(WinFormsGraphicsDevice.Controles.FragmentationAndVibration.fragmentationCalibration));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancelate = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.integerInput1 = new DevComponents.Editors.IntegerInput();
			this.integerInput2 = new DevComponents.Editors.IntegerInput();
			this.label1 = new System.Windows.Forms.Label();
			this.integerInput3 = new DevComponents.Editors.IntegerInput();
			this.label2 = new System.Windows.Forms.Label();
			this.integerInput4 = new DevComponents.Editors.IntegerInput();
			this.label3 = new System.Windows.Forms.Label();
			this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
			((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput4)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.buttonOk.Location = new System.Drawing.Point(202, 69);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(85, 26);
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancelate
			// 
			this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.buttonCancelate.Location = new System.Drawing.Point(111, 69);
			this.buttonCancelate.Name = "buttonCancelate";
			this.buttonCancelate.Size = new System.Drawing.Size(85, 26);
			this.buttonCancelate.TabIndex = 5;
			this.buttonCancelate.Text = "Cancel";
			this.buttonCancelate.UseVisualStyleBackColor = true;
			this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(12, 15);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 13);
			this.label14.TabIndex = 48;
			this.label14.Text = "X20 (mm):";
			// 
			// integerInput1
			// 
			this.integerInput1.AllowEmptyState = false;
			this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.integerInput1.Location = new System.Drawing.Point(72, 12);
			this.integerInput1.MaxValue = 10000;
			this.integerInput1.MinValue = 1;
			this.integerInput1.Name = "integerInput1";
			this.integerInput1.ShowUpDown = true;
			this.integerInput1.Size = new System.Drawing.Size(69, 20);
			this.integerInput1.TabIndex = 0;
			this.integerInput1.Value = 100;
			this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
			// 
			// integerInput2
			// 
			this.integerInput2.AllowEmptyState = false;
			this.integerInput2.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInput2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.integerInput2.Location = new System.Drawing.Point(72, 38);
			this.integerInput2.MaxValue = 10000;
			this.integerInput2.MinValue = 1;
			this.integerInput2.Name = "integerInput2";
			this.integerInput2.ShowUpDown = true;
			this.integerInput2.Size = new System.Drawing.Size(69, 20);
			this.integerInput2.TabIndex = 1;
			this.integerInput2.Value = 200;
			this.integerInput2.ValueChanged += new System.EventHandler(this.integerInput2_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 50;
			this.label1.Text = "X50 (mm):";
			// 
			// integerInput3
			// 
			this.integerInput3.AllowEmptyState = false;
			this.integerInput3.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInput3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInput3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInput3.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.integerInput3.Location = new System.Drawing.Point(218, 12);
			this.integerInput3.MaxValue = 10000;
			this.integerInput3.MinValue = 1;
			this.integerInput3.Name = "integerInput3";
			this.integerInput3.ShowUpDown = true;
			this.integerInput3.Size = new System.Drawing.Size(69, 20);
			this.integerInput3.TabIndex = 2;
			this.integerInput3.Value = 400;
			this.integerInput3.ValueChanged += new System.EventHandler(this.integerInput3_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(158, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 13);
			this.label2.TabIndex = 54;
			this.label2.Text = "X90 (mm):";
			// 
			// integerInput4
			// 
			this.integerInput4.AllowEmptyState = false;
			this.integerInput4.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerInput4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerInput4.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.integerInput4.Location = new System.Drawing.Point(218, 38);
			this.integerInput4.MaxValue = 10000;
			this.integerInput4.MinValue = 1;
			this.integerInput4.Name = "integerInput4";
			this.integerInput4.ShowUpDown = true;
			this.integerInput4.Size = new System.Drawing.Size(69, 20);
			this.integerInput4.TabIndex = 3;
			this.integerInput4.Value = 300;
			this.integerInput4.ValueChanged += new System.EventHandler(this.integerInput4_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(158, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 52;
			this.label3.Text = "X80 (mm):";
			// 
			// circularProgress1
			// 
			this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.circularProgress1.Location = new System.Drawing.Point(15, 63);
			this.circularProgress1.Name = "circularProgress1";
			this.circularProgress1.Size = new System.Drawing.Size(67, 32);
			this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			this.circularProgress1.TabIndex = 56;
			this.circularProgress1.Visible = false;
			// 
			// fragmentationCalibration
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelate;
			this.ClientSize = new System.Drawing.Size(297, 107);
			this.Controls.Add(this.circularProgress1);
			this.Controls.Add(this.integerInput3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.integerInput4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.integerInput2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.integerInput1);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancelate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
			this.Name = "fragmentationCalibration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calibration";
			((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInput4)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
    }
}
