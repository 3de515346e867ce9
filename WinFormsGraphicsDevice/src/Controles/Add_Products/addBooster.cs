using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products
{
    /// <summary>
    /// Adds a booster to the catalogue, as the booster edit in Main stores it: length and width
    /// typed in millimetres (inches in imperial), weight in grams (ounces), kept in metres and
    /// kilograms, density 1.1.
    /// </summary>
    public class addBooster : Form
    {
        private Main Main;
        double mm2in = 0.03937;
        double grama2onza = 0.03527;
        private Label labelName, labelLength, labelWidth, labelWeight, labelPrice, labelDescount;
        private TextBox textBoxBoosterName;
        private DevComponents.Editors.DoubleInput doubleInputLength, doubleInputWidth, doubleInputWeight, doubleInputPrice, doubleInputDescount;
        private Button buttonOk;
        private Button buttonCancelate;

        public addBooster(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            if (!Main.getConfiguration().IsMetric)
            {
                labelLength.Text = "Length (in):";
                labelWidth.Text = "Width (in):";
                labelWeight.Text = "Weight (oz):";
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string name = textBoxBoosterName.Text.Replace("'", "").Replace("\"", "");
                if (textBoxBoosterName.Text.Replace(" ", "").Replace("'", "").Replace("\"", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                if (DatabaseExtraction.getExplosives().Any(x => x.ExplosiveName.ToLower() == name.ToLower()))
                {
                    ToastNotification.Show(this, "You already using this name...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                bool metric = Main.getConfiguration().IsMetric;
                Explosives explosive = new Explosives()
                {
                    ExplosiveName = name,
                    Length = (doubleInputLength.Value / 1000) / (metric ? 1 : mm2in),
                    Width = (doubleInputWidth.Value / 1000) / (metric ? 1 : mm2in),
                    Weight = (doubleInputWeight.Value / 1000) / (metric ? 1 : grama2onza),
                    Density = 1.1,
                    TypeExplosive = Explosives.typeOfExplosive.booster,
                    Price = doubleInputPrice.Value,
                    Descount = doubleInputDescount.Value
                };
                if (DatabaseInserction.tryInsertNewExplosive(explosive))
                {
                    Main.AllExplosives.Add(explosive);
                    Main.fillDatagridBoosters();
                    ToastNotification.Show(this, "Booster inserted...", null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    ToastNotification.Show(this, "Booster was not inserted...", null, 3000, eToastGlowColor.Blue);
                }
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private DevComponents.Editors.DoubleInput addInput(Label label, string text, int row, double value)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 45 + row * 28);
            label.Text = text;
            DevComponents.Editors.DoubleInput input = new DevComponents.Editors.DoubleInput
            {
                Location = new System.Drawing.Point(130, 42 + row * 28), Size = new Size(120, 20), MinValue = 0, MaxValue = 1E7
            };
            input.Value = value;
            this.Controls.Add(label);
            this.Controls.Add(input);
            return input;
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelLength = new Label();
            this.labelWidth = new Label();
            this.labelWeight = new Label();
            this.labelPrice = new Label();
            this.labelDescount = new Label();
            this.textBoxBoosterName = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Text = "Name:";
            this.textBoxBoosterName.Location = new System.Drawing.Point(130, 12);
            this.textBoxBoosterName.Name = "textBoxBoosterName";
            this.textBoxBoosterName.Size = new Size(200, 20);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxBoosterName);
            this.doubleInputLength = addInput(this.labelLength, "Length (mm):", 0, 100);
            this.doubleInputWidth = addInput(this.labelWidth, "Width (mm):", 1, 50);
            this.doubleInputWeight = addInput(this.labelWeight, "Weight (g):", 2, 400);
            this.doubleInputPrice = addInput(this.labelPrice, "Price:", 3, 0);
            this.doubleInputDescount = addInput(this.labelDescount, "Discount (%):", 4, 0);
            this.doubleInputDescount.MaxValue = 100;
            this.buttonOk.Location = new System.Drawing.Point(245, 190);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(154, 190);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Close";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(342, 228);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "addBooster";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add booster";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
