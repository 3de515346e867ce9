/*
 * Fills a macro-enabled Excel workbook with the caller's inputs and a fixed set of formulas, runs
 * its "execute" macro through COM automation, and returns five cell values and a total cost. The
 * workbook file sits in the user's local application data folder and every call shares it.
 * Optimization.start does all the steps in order: it copies the workbook if needed, starts Excel,
 * writes to the sheet hoja1, runs the macro, reads and clears the cells, closes the workbook,
 * quits Excel and releases the COM objects through releaseObject. Failures come back in
 * optimizationResult.ex instead of being thrown.
 */
using System;
using System.IO;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;  // Referência como Excel
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Linq;
namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass {
    public class Optimization {
        private Main Main;
        public Optimization(Main Main) { this.Main = Main; }
        /// <summary>
        /// Inputs go to column B, formulas to columns E and H, and limits to column J of hoja1.
        /// Results are read back from B1–B5 and E14, and the cells are cleared before the workbook
        /// closes. Exceptions come back in the result's ex property rather than being thrown.
        /// </summary>
        public optimizationResult start(double diametro, double altura, double rockFactor,
            double densidadExp, double rws, double numberRows, double volume,
            double porcentagemPassante, double passanteMaximo,double costeSI, double costeBulk, double costePerfuracion, double SpBuInf, double SpBuSup, double StBuInf, double StBuSup, double SdBuInf, double SdBuSup, double StfRatioInf, double nInf, double nSup) {
            try {
                // Stays with zero values and a null ex if no sheet named hoja1 is found, so callers
                // cannot tell that case from a result by ex alone.
                optimizationResult Result = new optimizationResult() { ex=null};
                // The file is copied only when it is missing, so an existing copy is reused on
                // later calls. If the source file is missing, File.Copy throws and the outer catch
                // returns it.
                string sXLSPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\solver4.xlsm";
                if (!File.Exists(sXLSPath))
                    File.Copy(System.Windows.Forms.Application.StartupPath + @"\solver4.xlsm", sXLSPath);

                // A variável abaixo contém a referência ao Excel
                Excel.Application oExcelApp = null;
                Excel.Workbook oPastaTrabalho = null;
                // This COM class is created and cast to Excel.Application, so the call fails if
                // that class is not registered.
                Type oExcelType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                // The Excel process this call starts is the one not running before it.
                var excelBefore = Process.GetProcessesByName("Excel").Select(p => p.Id).ToList();
                oExcelApp = (Excel.Application)System.Activator.CreateInstance(oExcelType);
                // If Excel processes 100 existed before and 100 and 240 exist after, excelPid is
                // 240. If no new id appears, it stays 0 and nothing is killed later.
                int excelPid = Process.GetProcessesByName("Excel").Select(p => p.Id).FirstOrDefault(id => !excelBefore.Contains(id));
                // Abrindo a planilha base como "Pasta de trabalho" do Excel
                oPastaTrabalho = oExcelApp.Workbooks.Open(sXLSPath,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing);

                try {
                    // Recuperando a worksheet de referência
                    foreach (Excel.Worksheet oPlanilhaB in oExcelApp.Worksheets)
                        if (oPlanilhaB.Name.ToLower() == "hoja1") {
                            // B1–B5 start at 1. They are the same cells that are read back after
                            // the macro as burden, spacing, stemming, subdrilling and number of
                            // holes.
                            oPlanilhaB.Cells[1, 2] = 1;
                            oPlanilhaB.Cells[2, 2] = 1;
                            oPlanilhaB.Cells[3, 2] = 1;
                            oPlanilhaB.Cells[4, 2] = 1;
                            oPlanilhaB.Cells[5, 2] = 1;
                            oPlanilhaB.Cells[6, 2] = diametro;
                            oPlanilhaB.Cells[7, 2] = densidadExp;
                            oPlanilhaB.Cells[8, 2] = rws;
                            oPlanilhaB.Cells[9, 2] = altura;
                            oPlanilhaB.Cells[10, 2] = rockFactor;
                            // B11 is fixed at 0, so the factor (1-B11/B1) in E9 is always 1.
                            oPlanilhaB.Cells[11, 2] = 0;
                            oPlanilhaB.Cells[12, 2] = volume;
                            oPlanilhaB.Cells[13, 2] = porcentagemPassante;
                            oPlanilhaB.Cells[14, 2] = passanteMaximo;
                            oPlanilhaB.Cells[15, 2] = costeSI;
                            oPlanilhaB.Cells[16, 2] = costeBulk;
                            oPlanilhaB.Cells[17, 2] = costePerfuracion;

                            // With height B9 = 10 and the initial 1s, E1 = 10 + 1 = 11, E2 = 11 −
                            // 1 = 10, E3 = 2 and E4 = 8. E5 takes B6 divided by 1000, squares it,
                            // multiplies by pi/4, E2 and B7. E6 is B1·B2·B9.
                            oPlanilhaB.Cells[1, 5] = "=+B9+B4";
                            oPlanilhaB.Cells[2, 5] = "=E1-B3";
                            oPlanilhaB.Cells[3, 5] = "=20%*E2";
                            oPlanilhaB.Cells[4, 5] = "=80%*E2";
                            oPlanilhaB.Cells[5, 5] = "=PI()*(B6/1000)^2/4*E2*B7";
                            oPlanilhaB.Cells[6, 5] = "=B1*B2*B9";
                            oPlanilhaB.Cells[7, 5] = "=E5/E6";
                            oPlanilhaB.Cells[8, 5] = "=B10*E7^-0.8*E5^0.167*(115/B8)^0.95*10";
                            // E3 and E4 are always 20% and 80% of E2, so ABS((E3-E4)/E2) is 0.6.
                            // The term (0.7)^0.1 is then a constant of about 0.965, unless E2 is
                            // 0, which gives a division error.
                            oPlanilhaB.Cells[9, 5] = "=(2.2-14*B1/B6)*((1+B2/B1)/2)^0.5*(1-B11/B1)*(ABS((E3-E4)/E2)+0.1)^0.1*E2/E1";
                            // When B13 is 50, LN(0.5)/-0.693 is about 1, so E10 is about E8. B13
                            // at 100 or more makes LN fail.
                            oPlanilhaB.Cells[10, 5] = "=E8*(LN(1-(B13/100))/-0.693)^(1/E9)";
                            // The cost terms are E11 = B17·E1·B5, E12 = B15·B5 and E13 =
                            // E5·B5·B16. E14 sums them and is returned as cost.
                            oPlanilhaB.Cells[11, 5] = "=B17*E1*B5";
                            oPlanilhaB.Cells[12, 5] = "=+B15*B5";
                            oPlanilhaB.Cells[13, 5] = "=+E5*B5*B16";
                            oPlanilhaB.Cells[14, 5] = "=SUM(E11:E13)";
                            // H5–H7 repeat H1–H3, and H10 and H11 both repeat E9. This lets each
                            // value sit in two rows, one beside a lower limit and one beside an
                            // upper limit in column J.
                            oPlanilhaB.Cells[1, 8] = "=B2/B1";
                            oPlanilhaB.Cells[2, 8] = "=B4/B1";
                            oPlanilhaB.Cells[3, 8] = "=B3/B1";
                            oPlanilhaB.Cells[4, 8] = "=E6*B5";
                            oPlanilhaB.Cells[5, 8] = "=B2/B1";
                            oPlanilhaB.Cells[6, 8] = "=B4/B1";
                            oPlanilhaB.Cells[7, 8] = "=B3/B1";
                            oPlanilhaB.Cells[8, 8] = "=E10";
                            oPlanilhaB.Cells[10, 8] = "=E9";
                            oPlanilhaB.Cells[11, 8] = "=E9";
                            oPlanilhaB.Cells[13, 8] = "=B9/B1";

                            // Column J lines up row by row with column H. J1–J3 and J5–J7 hold the
                            // caller's lower and upper ratio limits, J4 = B12 sits beside H4 =
                            // E6·B5, J8 = B14 beside H8 = E10, J10 and J11 beside E9, and J13
                            // beside H13 = B9/B1.
                            oPlanilhaB.Cells[1, 10] = SpBuInf;
                            oPlanilhaB.Cells[2, 10] = SdBuInf;
                            oPlanilhaB.Cells[3, 10] = StBuInf;
                            oPlanilhaB.Cells[4, 10] = "=B12";
                            oPlanilhaB.Cells[5, 10] = SpBuSup;
                            oPlanilhaB.Cells[6, 10] = SdBuSup;
                            oPlanilhaB.Cells[7, 10] = StBuSup;
                            oPlanilhaB.Cells[8, 10] = "=B14";
                            oPlanilhaB.Cells[10, 10] = nInf;
                            oPlanilhaB.Cells[11, 10] = nSup;
                            oPlanilhaB.Cells[13, 10] = StfRatioInf;

                            // The macro runs only after every input, formula and limit has been
                            // written. An error it raises goes to the inner catch.
                            oExcelApp.Run("execute");

                            // Recuperando resultados
                            optimizationResult newResult = new optimizationResult();
                            // Value is dynamic and is converted to double at run time. A cell
                            // holding text or nothing makes the conversion throw, which sends
                            // control to the inner catch.
                            newResult.spacing = oPlanilhaB.Cells[2,2].Value;
                            newResult.burden= oPlanilhaB.Cells[1,2].Value;
                            newResult.stemming= oPlanilhaB.Cells[3,2].Value;
                            newResult.subdrilling=oPlanilhaB.Cells[4,2].Value;
                            newResult.numberOfBoreholes=oPlanilhaB.Cells[5,2].Value;
                            newResult.cost= oPlanilhaB.Cells[14, 5].Value;
                            newResult.ex = null;
                            Result = newResult;

                            // Clearing has to come after the reads above, or the results would be
                            // read as empty.
                            oPlanilhaB.Cells[1, 2] = "";
                            oPlanilhaB.Cells[2, 2] = "";
                            oPlanilhaB.Cells[3, 2] = "";
                            oPlanilhaB.Cells[4, 2] = "";
                            oPlanilhaB.Cells[5, 2] = "";
                            oPlanilhaB.Cells[6, 2] = "";
                            oPlanilhaB.Cells[7, 2] = "";
                            oPlanilhaB.Cells[8, 2] = "";
                            oPlanilhaB.Cells[9, 2] = "";
                            oPlanilhaB.Cells[10, 2] = "";
                            oPlanilhaB.Cells[11, 2] = "";
                            oPlanilhaB.Cells[12, 2] = "";
                            oPlanilhaB.Cells[13, 2] = "";
                            oPlanilhaB.Cells[14, 2] = "";
                            oPlanilhaB.Cells[15, 2] = "";
                            oPlanilhaB.Cells[16, 2] = "";
                            oPlanilhaB.Cells[17, 2] = "";

                            oPlanilhaB.Cells[1, 5] = "";
                            oPlanilhaB.Cells[2, 5] = "";
                            oPlanilhaB.Cells[3, 5] = "";
                            oPlanilhaB.Cells[4, 5] = "";
                            oPlanilhaB.Cells[5, 5] = "";
                            oPlanilhaB.Cells[6, 5] = "";
                            oPlanilhaB.Cells[7, 5] = "";
                            oPlanilhaB.Cells[8, 5] = "";
                            oPlanilhaB.Cells[9, 5] = "";
                            oPlanilhaB.Cells[10, 5] = "";
                            oPlanilhaB.Cells[11, 5] = "";
                            oPlanilhaB.Cells[12, 5] = "";
                            oPlanilhaB.Cells[13, 5] = "";
                            oPlanilhaB.Cells[14, 5] = "";

                            oPlanilhaB.Cells[1, 8] = "";
                            oPlanilhaB.Cells[2, 8] = "";
                            oPlanilhaB.Cells[3, 8] = "";
                            oPlanilhaB.Cells[4, 8] = "";
                            oPlanilhaB.Cells[5, 8] = "";
                            oPlanilhaB.Cells[6, 8] = "";
                            oPlanilhaB.Cells[7, 8] = "";
                            oPlanilhaB.Cells[8, 8] = "";
                            oPlanilhaB.Cells[10, 8] = "";
                            oPlanilhaB.Cells[11, 8] = "";
                            oPlanilhaB.Cells[13, 8] = "";

                            oPlanilhaB.Cells[1, 10] = "";
                            oPlanilhaB.Cells[2, 10] = "";
                            oPlanilhaB.Cells[3, 10] = "";
                            oPlanilhaB.Cells[4, 10] = "";
                            oPlanilhaB.Cells[5, 10] = "";
                            oPlanilhaB.Cells[6, 10] = "";
                            oPlanilhaB.Cells[7, 10] = "";
                            oPlanilhaB.Cells[8, 10] = "";
                            oPlanilhaB.Cells[10, 10] = "";
                            oPlanilhaB.Cells[11, 10] = "";
                            oPlanilhaB.Cells[13, 10] = "";
                        }
                    // Fechando documento Excel
                    oPastaTrabalho.Close(false);
                    oExcelApp.Quit();

                    // Liberando objetos da memória
                    releaseObject(oExcelApp);
                    releaseObject(oPastaTrabalho);
                    
                }
                catch (Exception innerEx) {
                    // This replaces any result already read, so callers get only the exception.
                    Result = new optimizationResult() { ex = innerEx };
                    // Each release has its own try so that a failure on one still lets the other
                    // run.
                    try { releaseObject(oExcelApp); } catch { }
                    try { releaseObject(oPastaTrabalho); }catch { }
                    // Only when the workbook is still locked is the Excel process this call
                    // opened killed; access errors on other processes are ignored.
                    if (General_Class.FileOperations.FileInUse(sXLSPath))
                        foreach (Process proc in Process.GetProcessesByName("Excel")) {
                            if (!(proc.ProcessName == null || proc.ProcessName == "")) {
                                try {
                                    // Only the process recorded in excelPid is killed; a failure
                                    // to kill it is ignored.
                                    if (excelPid != 0 && proc.Id == excelPid) proc.Kill();
                                } catch { }
                            }
                        }
                    
                    return Result;
                }
                return Result;
            } catch (Exception ex) {
                // This catches failures before the inner try (the copy, starting Excel and
                // Workbooks.Open) and anything thrown inside the inner catch.
                return new optimizationResult() { ex = ex };
            }

            
        }
        /// <summary>
        /// ReleaseComObject lowers the runtime wrapper's reference count, and any exception from it
        /// is swallowed. GC.Collect runs in finally on every call, so a successful start collects
        /// twice.
        /// </summary>
        private void releaseObject(object obj) {
            try {
                Marshal.ReleaseComObject(obj);
                obj = null;
            } catch {
                obj = null;
            } finally {
                GC.Collect();
            }
        }
    }
    /// <summary>
    /// All values are doubles as read from the sheet, including the number of holes; ex is set only
    /// by the catch blocks.
    /// </summary>
    public class optimizationResult {
        public double spacing { get; set; }
        public double burden { get; set; }
        public double stemming { get; set; }
        public double subdrilling { get; set; }
        public double numberOfBoreholes { get; set; }
        public double cost { get; set; }
        public Exception ex { get; set; }
    }
}
