using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.SaveFiles;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// The blast report as a PDF: generatePDF writes it, with the print options of the Main
    /// window, to a file in the program's temppdf folder; the window makes it and offers to open
    /// it in the PDF viewer of the system or to save a copy.
    /// </summary>
    public class PDFPreview : Form
    {
        private readonly string address;

        private Label labelAddress;
        private Button buttonOpen;
        private Button buttonSave;

        public PDFPreview(Main Main)
        {
            address = generatePDF(Main);
            this.SuspendLayout();
            this.labelAddress = new Label { Location = new Point(10, 10), Size = new Size(460, 40), Text = address != "" ? address : "The report could not be generated." };
            this.buttonOpen = new Button { Text = "Open", Location = new Point(10, 60), Enabled = address != "" };
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonSave = new Button { Text = "Save as", Location = new Point(95, 60), Enabled = address != "" };
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonSave);
            this.ClientSize = new Size(480, 95);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Report";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the address of the report written, or "" when it could not be written.
        /// </summary>
        public static string generatePDF(Main Main)
        {
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf";
                Directory.CreateDirectory(folder);
                string address = folder + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf";
                new createPDF().generatePDF(Main, Main.getPrintOptions(), address, Main.TitleFile);
                return File.Exists(address) ? address : "";
            }
            catch
            {
                return "";
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Process.Start(address);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "pdf file|*.pdf" };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                File.Copy(address, saveFileDialog.FileName, true);
        }
    }
}
