/*
 * Exports the project to an Excel workbook built from a template file in the user's local
 * application data folder. The constructor records the unit mode and print options, and
 * saveToExcel does the rest: it asks for a target path and opens the four named sheets. It then
 * marks four 50-row blocks on the "template" sheet and runs the fill steps in a fixed order.
 * Finally it sets the print area and page breaks, removes the template sheet and saves. rramler
 * gives the fragment size for a cumulative fraction.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF;


namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        private Main Main;
        private XLWorkbook wb;
        private IXLWorksheet ws;
        private IXLWorksheet ws2;
        private IXLWorksheet ws3;
        private IXLWorksheet ws4;
        /// <summary>
        /// Block starts are spaced by rowsPerPage; indices 2 to 5 give rows 101, 151, 201 and 251
        /// for the four template ranges.
        /// </summary>
        private List<int> startRows = new List<int>() { 1, 51, 101, 151, 201, 251, 301 };
        private IXLRange boreholeInfoRange;
        private IXLRange drillerLogRange;
        private IXLRange pathLogRange;
        private IXLRange detonatorInfoRange;
        private int rowsPerPage = 50;
        private bool isMetric;

        /// <summary>
        /// Multiplying a metric value by one of these gives the imperial one, e.g. 10 m × 3.281 =
        /// 32.81 ft.
        /// </summary>
        private double meter2feet = 3.281;
        private double mm2in = 0.03937;
        private double grama2onza = 0.03527;
        private double kilo2libra = 2.205;
        private double m3toyd3 = 1.308;
        private double KgByM3ToLbByYd3 = 1.68578;
        private double tonelada2Ton = 1.102;

        private printOptions PrintOptions;


        private string text = "";
        private string style = "";

        /// <summary>
        /// Extends the print area and the page-break loop past row 350; it starts at zero.
        /// </summary>
        private int addedRows = 0;


        public SaveExcelBlast(Main Main, printOptions PrintOptions)
        {
            this.Main = Main;

            // The unit mode is read once here, so later configuration changes do not reach an
            // existing instance.
            this.isMetric = Main.getConfiguration().IsMetric;

            this.PrintOptions = PrintOptions;

        }

        /// <summary>
        /// Salva as informações do projeto em um excel.
        /// </summary>
        public void saveToExcel()
        {
            // Any failure, including a missing template file, ends the export with an error message.
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "xlsx|*.xlsx";

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    string template = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\opitReport2.xlsx";
                    wb = new XLWorkbook(template);
                    ws = wb.Worksheet("Blast Plan");
                    ws2 = wb.Worksheet("template");
                    ws3 = wb.Worksheet("Data");
                    ws4 = wb.Worksheet("General Information");

                    // With startRows[2] = 101 this is A101:AE150, one 50-row page across columns A
                    // to AE.
                    boreholeInfoRange = ws2.Range($"A{startRows[2]}:AE{startRows[2] + rowsPerPage - 1}");
                    drillerLogRange = ws2.Range($"A{startRows[3]}:AE{startRows[3] + rowsPerPage - 1}");
                    pathLogRange = ws2.Range($"A{startRows[4]}:AE{startRows[4] + rowsPerPage - 1}");
                    detonatorInfoRange = ws2.Range($"A{startRows[5]}:AE{startRows[5] + rowsPerPage - 1}");

                    generalInfo();
                    boreholeInfo();
                    drillerLog();
                    pathLogger();
                    detonatorsInfor();
                    costInfo();
                    fillData();
                    fragmentation();

                    // With addedRows = 0 the print area is A1:AE350.
                    ws.PageSetup.PrintAreas.Add("A1:AE" + (350 + addedRows).ToString());
                    ws.PageSetup.ColumnBreaks.Clear();
                    ws.PageSetup.RowBreaks.Clear();
                    // The break after column 31 (AE) keeps each page to the range width.
                    ws.PageSetup.AddVerticalPageBreak(31);
                    // Breaks fall every 50 rows, e.g. at 50, 100 … 350 when addedRows is 0.
                    for (int i = 50; i <= 350 + addedRows; i += 50)
                    {
                        ws.PageSetup.AddHorizontalPageBreak(i);

                    }



                    // The template sheet is removed only after every fill step, so anything read
                    // from it must happen before this line.
                    wb.Worksheet("template").Delete();
                    wb.Worksheet("Blast Plan").Select();
                    ws.Cell(1, 1).Select();
                    wb.SaveAs(saveFile.FileName);
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "File Exported successfully", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fórmula RRamler.
        /// </summary>
        /// <param name="porcentagem">Porcentagem acumulada.</param>
        /// <param name="xm">Tamanho médio do fragmento.</param>
        /// <param name="n">Índice de uniformidade.</param>
        /// <returns>Retorna o tamanho do fragmento para a porcentagem.</returns>
        private double rramler(double porcentagem, double xm, double n)
        {
            try
            {
                // The result is xm × (−ln(1 − P) / 0.693)^(1/n), with P as a fraction. At P = 0.5,
                // −ln(0.5) ≈ 0.693, so the ratio is 1 and the result equals xm.
                return xm * Math.Pow((-Math.Log(1 - (porcentagem)) / 0.693), 1 / n);
            }
            catch
            {
                return 0;
            }
        }



    }
}
