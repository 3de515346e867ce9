/*
 * Exports a borehole report as CSV or Excel once a background fetch completes, renames a web
 * project, asks the server to email a blast report, and fetches a downloadable blast report. Each
 * public entry point checks for internet access, copies its arguments into instance fields and
 * starts a new BackgroundWorker. The DoWork handler makes one HTTP GET to the configured
 * "serverAddress" plus a PHP endpoint and stores the raw response in a field that first holds an
 * error text. The matching RunWorkerCompleted handler reads that field and shows a toast, a save
 * dialog or a callback. The send and download report paths share the blastId and
 * resultSendBlastReport fields.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles.Export;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles.WebControls;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {

        /// <summary>
        /// Completion handler for the borehole fetch: it turns phpBoreholes into the file format
        /// held in generateBlastReportFormat, after the user picks a target path. Every path out of
        /// this method clears the progress indicator: the empty-list branch clears it before
        /// returning, and the others clear it at the end.
        /// </summary>
        private void BackgroundWorkerGetBoreholesReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty list shows a toast and stops without opening a save dialog, so no empty
                // file is written.
                if (this.phpBoreholes.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "No borehole found...", null, 3000, eToastGlowColor.Blue);
                    Main.circularProgressUserBlast(false);
                    return;
                }
                // Only "csv" and "xlsx" are handled. Any other value exports nothing, but the
                // progress indicator is still cleared below.
                switch (generateBlastReportFormat)
                {
                    case "csv":
                        try
                        {
                            // An empty blastName leaves the dialog without a suggested file name;
                            // otherwise the blast name plus the extension is offered.
                            SaveFileDialog doc = new SaveFileDialog();
                            doc.Filter = "csv file|*.csv";
                            if (blastName != "")
                            {
                                doc.FileName = blastName + ".csv";
                            }
                            if (doc.ShowDialog() == DialogResult.OK)
                            {
                                // Each borehole becomes one row object holding only strings, so
                                // the number formats are fixed here rather than by the CSV writer.
                                List<csvFileBoreholesReport> csvBoreholes = new List<csvFileBoreholesReport>();

                                for (int i = 0; i < (this.phpBoreholes.Count); i++)
                                {
                                    // The "Real" columns are filled only when changed is 1; for
                                    // any other value they stay "" in the CSV, so planned and
                                    // actual values can be told apart.
                                    bool blastChanged = (this.phpBoreholes[i].changed == 1) ? true : false;
                                    // Each number is formatted with the current culture and then
                                    // has commas replaced by dots. For example, 12.5 formatted
                                    // with "0.000" in a comma-decimal culture gives "12,500",
                                    // which becomes "12.500". Booster_Real, PowderFactor_Real and
                                    // the UTM Real fields are written whatever the changed flag
                                    // is. Redrill is "1" only when redrilled is 1, and ""
                                    // otherwise.
                                    csvFileBoreholesReport csvBorehole = new csvFileBoreholesReport
                                    {
                                        UserName = this.phpBoreholes[i].userName,
                                        UserLogin = this.phpBoreholes[i].userLogin,
                                        Angle_deg = string.Format("{0:0.000}", this.phpBoreholes[i].Angle).Replace(",", "."),
                                        Angle_Real_deg = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Angle_Real).Replace(",", ".") : "",
                                        Azimuth_deg = string.Format("{0:0.000}", this.phpBoreholes[i].Azimuth).Replace(",", "."),
                                        Azimuth_Real_deg = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Azimuth_Real).Replace(",", ".") : "",
                                        changed = string.Format("{0:0}", this.phpBoreholes[i].changed).Replace(",", "."),
                                        Charge_Bulk_kg = string.Format("{0:0.000}", this.phpBoreholes[i].Charge_Bulk).Replace(",", "."),
                                        Charge_Bulk_Real_kg = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Charge_Bulk_Real).Replace(",", ".") : "",
                                        Charge_Cartridge_kg = string.Format("{0:0.000}", this.phpBoreholes[i].Charge_Cartridge).Replace(",", "."),
                                        Charge_Cartridge_Real_kg = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Charge_Cartridge_Real).Replace(",", ".") : "",
                                        eliminated = blastChanged ? string.Format("{0:0}", this.phpBoreholes[i].eliminated).Replace(",", ".") : "",
                                        Redrill = (this.phpBoreholes[i].redrilled == 1) ? "1" : "",
                                        Comment = this.phpBoreholes[i].Comment,
                                        Booster_un = string.Format("{0:0.000}", this.phpBoreholes[i].Booster).Replace(",", "."),
                                        Booster_Real_un = string.Format("{0:0.000}", this.phpBoreholes[i].Booster_Real).Replace(",", "."),
                                        Length_m = string.Format("{0:0.000}", this.phpBoreholes[i].Length).Replace(",", "."),
                                        Length_Real_m = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Length_Real).Replace(",", ".") : "",
                                        Number = string.Format("{0:0}", this.phpBoreholes[i].Number).Replace(",", "."),
                                        Label1 = this.phpBoreholes[i].Label1,
                                        Label2 = this.phpBoreholes[i].Label2,
                                        Stemming_m = string.Format("{0:0.000}", this.phpBoreholes[i].Stemming).Replace(",", "."),
                                        Stemming_Real_m = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Stemming_Real).Replace(",", ".") : "",
                                        Subdrilling_m = string.Format("{0:0.000}", this.phpBoreholes[i].Subdrilling).Replace(",", "."),
                                        Subdrilling_Real_m = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Subdrilling_Real).Replace(",", ".") : "",
                                        Total_Charge_kg = string.Format("{0:0.000}", this.phpBoreholes[i].Total_Charge).Replace(",", "."),
                                        Total_Charge_Real_kg = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].Total_Charge_Real).Replace(",", ".") : "",
                                        waterPresence = blastChanged ? string.Format("{0:0}", this.phpBoreholes[i].waterPresence).Replace(",", ".") : "",
                                        waterColumn_m = string.Format("{0:0.000}", this.phpBoreholes[i].waterColumn).Replace(",", "."),
                                        waterColumn_Real_m = blastChanged ? string.Format("{0:0.000}", this.phpBoreholes[i].waterColumn_Real).Replace(",", ".") : "",
                                        dateUpdate = this.phpBoreholes[i].dateUpdate.Replace(",", "."),
                                        Burden_m = string.Format("{0:0.000}", this.phpBoreholes[i].Burden).Replace(",", "."),
                                        Spacing_m = string.Format("{0:0.000}", this.phpBoreholes[i].Spacing).Replace(",", "."),
                                        Powder_Factor = string.Format("{0:0.000}", this.phpBoreholes[i].PowderFactor).Replace(",", "."),
                                        Powder_Factor_Real = string.Format("{0:0.000}", this.phpBoreholes[i].PowderFactor_Real).Replace(",", "."),
                                        final_length_m = this.phpBoreholes[i] == null ? "" : string.Format("{0:0.000}", this.phpBoreholes[i].final_length).Replace(",", "."),
                                        truck_number = this.phpBoreholes[i].truck_number == null ? "" : this.phpBoreholes[i].truck_number,
                                        number_detonators_qty = string.Format("{0:0}", this.phpBoreholes[i].number_detonators).Replace(",", "."),
                                        number_primes_qty = string.Format("{0:0}", this.phpBoreholes[i].number_primes).Replace(",", "."),
                                        temperature_deg = string.Format("{0:0.000}", this.phpBoreholes[i].temperature).Replace(",", "."),
                                        Diameter_mm = string.Format("{0:0}", this.phpBoreholes[i].Diameter * 1000).Replace(",", "."),
                                        Diameter_Real_mm = blastChanged ? string.Format("{0:0}", this.phpBoreholes[i].Diameter_Real * 1000).Replace(",", ".") : "",
                                        UTM_X = string.Format("{0:0.000}", this.phpBoreholes[i].UTM_X).Replace(",", "."),
                                        UTM_X_Real = string.Format("{0:0.000}", this.phpBoreholes[i].UTM_X_Real).Replace(",", "."),
                                        UTM_Y = string.Format("{0:0.000}", this.phpBoreholes[i].UTM_Y).Replace(",", "."),
                                        UTM_Y_Real = string.Format("{0:0.000}", this.phpBoreholes[i].UTM_Y_Real).Replace(",", "."),
                                        density = string.Format("{0:0.000}", this.phpBoreholes[i].Density).Replace(",", ".")

                                    };

                                    // Charge_Description is a JSON array of name/qty pairs. A null
                                    // description is replaced by the JSON literal "null", which
                                    // deserializes to a null list, so the joined text stays "".
                                    var json = JsonConvert.DeserializeObject<List<nameAndQty>>(this.phpBoreholes[i].Charge_Description ?? "null");
                                    string jsonString = "";
                                    if (json != null)
                                    {
                                        // The pairs are joined as "name = qty" with " : " between
                                        // items and qty given one decimal place. For example,
                                        // [{A,2.5},{B,1}] gives "A = 2.5 : B = 1.0".
                                        for (int j = 0; j < json.Count(); j++)
                                        {
                                            jsonString = jsonString + json[j].name + " = " + string.Format("{0:0.0}", json[j].qty).Replace(",", ".");
                                            if (j < json.Count() - 1)
                                            {
                                                jsonString = jsonString + " : ";
                                            }
                                        }
                                    }
                                    // The comma replacement here applies to the whole joined text,
                                    // so commas inside item names also become dots.
                                    csvBorehole.Charge_Description = jsonString.Replace(",", ".");

                                    csvBoreholes.Add(csvBorehole);
                                }

                                // FileOperations.WriteCSV reports success as a bool, and the toast
                                // shown depends on that result.
                                if (FileOperations.WriteCSV(csvBoreholes, doc.FileName))
                                {
                                    DevComponents.DotNetBar.ToastNotification.Show(Main, "File downloaded...", null, 3000, eToastGlowColor.Blue);
                                }
                                else
                                {
                                    DevComponents.DotNetBar.ToastNotification.Show(Main, "Problems to download file...", null, 3000, eToastGlowColor.Blue);
                                }
                            }
                        }
                        catch
                        {
                            // Any exception while building or writing the CSV ends up here, and
                            // the user gets a generic message without details.
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "Problems to export file...", null, 3000, eToastGlowColor.Blue);
                        }
                        break;
                    case "xlsx":
                        try
                        {
                            SaveFileDialog doc = new SaveFileDialog();
                            doc.Filter = "xlsx file|*.xlsx";
                            if (blastName != "")
                            {
                                doc.FileName = blastName + ".xlsx";
                            }
                            if (doc.ShowDialog() == DialogResult.OK)
                            {
                                // A fresh workbook with one sheet named "Data" is built in memory
                                // and written to disk only at SaveAs, after all rows are filled.
                                ClosedXML.Excel.XLWorkbook wb = new ClosedXML.Excel.XLWorkbook();
                                wb.AddWorksheet("Data", 0);
                                ClosedXML.Excel.IXLWorksheet ws = wb.Worksheet(0);

                                // Row 1 holds the headers, one per column from 1 to 48, and the
                                // data loop writes to the same column numbers.
                                ws.Cell(1, 1).Value = "Number";
                                ws.Cell(1, 2).Value = "Label 1";
                                ws.Cell(1, 3).Value = "Label 2";
                                ws.Cell(1, 4).Value = "User Name";
                                ws.Cell(1, 5).Value = "User Login";
                                ws.Cell(1, 6).Value = "UTM X";
                                ws.Cell(1, 7).Value = "UTM X Real";
                                ws.Cell(1, 8).Value = "UTM Y";
                                ws.Cell(1, 9).Value = "UTM Y Real";
                                ws.Cell(1, 10).Value = "Length (m)";
                                ws.Cell(1, 11).Value = "Length_Real (m)";
                                ws.Cell(1, 12).Value = "Stemming (m)";
                                ws.Cell(1, 13).Value = "Stemming_Real (m)";
                                ws.Cell(1, 14).Value = "Diameter (mm)";
                                ws.Cell(1, 15).Value = "Diameter_Real (mm)";
                                ws.Cell(1, 16).Value = "Subdrilling (m)";
                                ws.Cell(1, 17).Value = "Subdrilling_Real (m)";
                                ws.Cell(1, 18).Value = "Angle (º)";
                                ws.Cell(1, 19).Value = "Angle_Real (º)";
                                ws.Cell(1, 20).Value = "Azimuth (º)";
                                ws.Cell(1, 21).Value = "Azimuth_Real (º)";
                                ws.Cell(1, 22).Value = "Total_Charge (Kg)";
                                ws.Cell(1, 23).Value = "Total_Charge_Real (Kg)";
                                ws.Cell(1, 24).Value = "Charge_Bulk (Kg)";
                                ws.Cell(1, 25).Value = "Charge_Bulk_Real (Kg)";
                                ws.Cell(1, 26).Value = "Charge_Cartridge (Kg)";
                                ws.Cell(1, 27).Value = "Charge_Cartridge_Real (Kg)";
                                ws.Cell(1, 28).Value = "Booster (un)";
                                ws.Cell(1, 29).Value = "Booster_Real (un)";
                                ws.Cell(1, 30).Value = "Charge_Description";
                                ws.Cell(1, 31).Value = "waterPresence";
                                ws.Cell(1, 32).Value = "Water_Column (m)";
                                ws.Cell(1, 33).Value = "Water_Column_Real (m)";
                                ws.Cell(1, 34).Value = "eliminated";
                                ws.Cell(1, 35).Value = "changed";
                                ws.Cell(1, 36).Value = "Date updated";
                                ws.Cell(1, 37).Value = "Burden (m)";
                                ws.Cell(1, 38).Value = "Spacing (m)";
                                ws.Cell(1, 39).Value = "Powder_Factor (kg/m3)";
                                ws.Cell(1, 40).Value = "Powder_Factor_Real (kg/m3)";
                                ws.Cell(1, 41).Value = "Redrill";
                                ws.Cell(1, 42).Value = "Comment";
                                ws.Cell(1, 43).Value = "final_length (m)";
                                ws.Cell(1, 44).Value = "truck_number";
                                // Column 46 is set before 45 here, but the data loop uses the same
                                // mapping: 45 holds primes and 46 holds detonators.
                                ws.Cell(1, 46).Value = "number_detonators (qty)";
                                ws.Cell(1, 45).Value = "number_primes (qty)";
                                ws.Cell(1, 47).Value = "temperature degrees";
                                ws.Cell(1, 48).Value = "Density";


                                // Borehole i goes to row i + 2, below the header. For example, i =
                                // 0 is written to row 2.
                                for (int i = 0; i < (this.phpBoreholes.Count); i++)
                                {
                                    // In the Excel export, the "Real" cells, waterPresence,
                                    // eliminated, changed and Redrill are left empty unless
                                    // changed is 1.
                                    bool blastChanged = (this.phpBoreholes[i].changed == 1) ? true : false;
                                    // Values are cast to decimal and rounded, so cells hold
                                    // numbers rather than text. A value that cannot be converted
                                    // to decimal throws, which the catch below turns into a toast
                                    // with the exception message.
                                    ws.Cell(1 + i + 1, 1).Value = Math.Round((decimal)this.phpBoreholes[i].Number, 0);
                                    ws.Cell(1 + i + 1, 2).Value = this.phpBoreholes[i].Label1;
                                    ws.Cell(1 + i + 1, 3).Value = this.phpBoreholes[i].Label2;
                                    ws.Cell(1 + i + 1, 4).Value = this.phpBoreholes[i].userName;
                                    ws.Cell(1 + i + 1, 5).Value = this.phpBoreholes[i].userLogin;
                                    ws.Cell(1 + i + 1, 6).Value = Math.Round((decimal)this.phpBoreholes[i].UTM_X, 3);
                                    ws.Cell(1 + i + 1, 7).Value = Math.Round((decimal)this.phpBoreholes[i].UTM_X_Real, 3);
                                    ws.Cell(1 + i + 1, 8).Value = Math.Round((decimal)this.phpBoreholes[i].UTM_Y, 3);
                                    ws.Cell(1 + i + 1, 9).Value = Math.Round((decimal)this.phpBoreholes[i].UTM_Y_Real, 3);
                                    ws.Cell(1 + i + 1, 10).Value = Math.Round((decimal)this.phpBoreholes[i].Length, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 11).Value = Math.Round((decimal)this.phpBoreholes[i].Length_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 12).Value = Math.Round((decimal)this.phpBoreholes[i].Stemming, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 13).Value = Math.Round((decimal)this.phpBoreholes[i].Stemming_Real, 3);
                                    }
                                    // Diameter is multiplied by 1000 for the millimetre column.
                                    // For example, 0.089 becomes 89.000.
                                    ws.Cell(1 + i + 1, 14).Value = Math.Round((decimal)this.phpBoreholes[i].Diameter * 1000, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 15).Value = Math.Round((decimal)this.phpBoreholes[i].Diameter_Real * 1000, 3);
                                    }
                                    ws.Cell(1 + i + 1, 16).Value = Math.Round((decimal)this.phpBoreholes[i].Subdrilling, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 17).Value = Math.Round((decimal)this.phpBoreholes[i].Subdrilling_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 18).Value = Math.Round((decimal)this.phpBoreholes[i].Angle, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 19).Value = Math.Round((decimal)this.phpBoreholes[i].Angle_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 20).Value = Math.Round((decimal)this.phpBoreholes[i].Azimuth, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 21).Value = Math.Round((decimal)this.phpBoreholes[i].Azimuth_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 22).Value = Math.Round((decimal)this.phpBoreholes[i].Total_Charge, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 23).Value = Math.Round((decimal)this.phpBoreholes[i].Total_Charge_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 24).Value = Math.Round((decimal)this.phpBoreholes[i].Charge_Bulk, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 25).Value = Math.Round((decimal)this.phpBoreholes[i].Charge_Bulk_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 26).Value = Math.Round((decimal)this.phpBoreholes[i].Charge_Cartridge, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 27).Value = Math.Round((decimal)this.phpBoreholes[i].Charge_Cartridge_Real, 3);
                                    }
                                    ws.Cell(1 + i + 1, 28).Value = Math.Round((decimal)this.phpBoreholes[i].Booster, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 29).Value = Math.Round((decimal)this.phpBoreholes[i].Booster_Real, 3);
                                    }
                                    // This builds the same "name = qty : ..." text as the CSV
                                    // branch, with no comma replacement.
                                    var json = JsonConvert.DeserializeObject<List<nameAndQty>>(this.phpBoreholes[i].Charge_Description ?? "null");
                                    string jsonString = "";
                                    if (json != null)
                                    {
                                        for (int j = 0; j < json.Count(); j++)
                                        {
                                            // The quantity is rounded to one decimal and printed
                                            // with the current culture, so a comma-decimal culture
                                            // shows "2,5" where the CSV shows "2.5".
                                            jsonString = jsonString + json[j].name + " = " + Math.Round((decimal)json[j].qty, 1).ToString();
                                            if (j < json.Count() - 1)
                                            {
                                                jsonString = jsonString + " : ";
                                            }
                                        }
                                    }
                                    ws.Cell(1 + i + 1, 30).Value = jsonString;

                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 31).Value = Math.Round((decimal)this.phpBoreholes[i].waterPresence, 3);
                                    }
                                    ws.Cell(1 + i + 1, 32).Value = Math.Round((decimal)this.phpBoreholes[i].waterColumn, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 33).Value = Math.Round((decimal)this.phpBoreholes[i].waterColumn_Real, 3);
                                    }
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 34).Value = Math.Round((decimal)this.phpBoreholes[i].eliminated, 3);
                                    }
                                    if (blastChanged)
                                    {
                                        // This cell is written only when changed is 1, so it can
                                        // only ever show 1.
                                        ws.Cell(1 + i + 1, 35).Value = Math.Round((decimal)this.phpBoreholes[i].changed, 3);
                                    }
                                    ws.Cell(1 + i + 1, 36).Value = this.phpBoreholes[i].dateUpdate;
                                    ws.Cell(1 + i + 1, 37).Value = Math.Round((decimal)this.phpBoreholes[i].Burden, 3);
                                    ws.Cell(1 + i + 1, 38).Value = Math.Round((decimal)this.phpBoreholes[i].Spacing, 3);
                                    ws.Cell(1 + i + 1, 39).Value = Math.Round((decimal)this.phpBoreholes[i].PowderFactor, 3);
                                    if (blastChanged)
                                    {
                                        ws.Cell(1 + i + 1, 40).Value = Math.Round((decimal)this.phpBoreholes[i].PowderFactor_Real, 3);
                                    }
                                    if (blastChanged)
                                    {
                                        // Unlike the CSV, Redrill is written here only for changed
                                        // boreholes, as a number rounded to whole units.
                                        ws.Cell(1 + i + 1, 41).Value = Math.Round((decimal)this.phpBoreholes[i].redrilled, 1);
                                    }
                                    ws.Cell(1 + i + 1, 42).Value = this.phpBoreholes[i].Comment;
                                    // final_length, truck_number, number_detonators, number_primes
                                    // and temperature may be null. A null value leaves its cell
                                    // blank instead of writing zero.
                                    if (this.phpBoreholes[i].final_length != null)
                                    {
                                        ws.Cell(1 + i + 1, 43).Value = Math.Round((decimal)this.phpBoreholes[i].final_length.Value, 3);
                                    }
                                    if (this.phpBoreholes[i].truck_number != null)
                                    {
                                        ws.Cell(1 + i + 1, 44).Value = this.phpBoreholes[i].truck_number;
                                    }
                                    if (this.phpBoreholes[i].number_detonators != null)
                                    {
                                        ws.Cell(1 + i + 1, 46).Value = Math.Round((decimal)this.phpBoreholes[i].number_detonators.Value, 0);
                                    }
                                    if (this.phpBoreholes[i].number_primes != null)
                                    {
                                        ws.Cell(1 + i + 1, 45).Value = Math.Round((decimal)this.phpBoreholes[i].number_primes.Value, 0);
                                    }
                                    if (this.phpBoreholes[i].temperature != null)
                                    {
                                        ws.Cell(1 + i + 1, 47).Value = Math.Round((decimal)this.phpBoreholes[i].temperature.Value, 2);
                                    }
                                    // Density is rounded to two decimals here, while the CSV uses
                                    // three.
                                    ws.Cell(1 + i + 1, 48).Value = Math.Round((decimal)this.phpBoreholes[i].Density, 2);
                                }

                                // SaveAs writes the whole workbook at once. A failure such as a
                                // locked file is reported through the catch with its message.
                                wb.SaveAs(doc.FileName);
                                DevComponents.DotNetBar.ToastNotification.Show(Main, "File downloaded...", null, 3000, eToastGlowColor.Blue);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception text itself is shown to the user, unlike the CSV
                            // branch, which shows a fixed message.
                            DevComponents.DotNetBar.ToastNotification.Show(Main, ex.Message, null, 3000, eToastGlowColor.Blue);
                        }
                        break;
                }
            }
            catch
            {

            }
            // This runs after the switch and after the swallowing outer catch, so the indicator is
            // cleared even if an export throws outside the inner handlers.
            Main.circularProgressUserBlast(false);
        }

        /// <summary>
        /// Starts an asynchronous project rename. The result is not returned; it is delivered later
        /// to ChangeProjectName.resultNewName on completion.
        /// </summary>
        public void changeName(WebProject WebProject, string projectNewName, ChangeProjectName ChangeProjectName)
        {
            // Without internet access, no worker is started and the callback is never invoked.
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // The arguments are kept in fields because the DoWork handler takes no parameters and
            // reads them from here.
            this.ChangeProjectName = ChangeProjectName;
            tempWebProject = WebProject;
            this.projectNewName = projectNewName;

            // A new worker is created on each call and the fields above are overwritten, so a
            // second call before the first completes changes what the first worker reads.
            BackgroundWorkerChangeName = new BackgroundWorker();
            BackgroundWorkerChangeName.WorkerReportsProgress = true;
            BackgroundWorkerChangeName.WorkerSupportsCancellation = true;
            BackgroundWorkerChangeName.DoWork += new DoWorkEventHandler(BackgroundWorkerChangeName_DoWork);
            BackgroundWorkerChangeName.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerChangeName_RunWorkerCompleted);
            BackgroundWorkerChangeName.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread and performs the rename request. Failures never propagate; they
        /// only leave the preset message in place.
        /// </summary>
        private void BackgroundWorkerChangeName_DoWork(object sender, DoWorkEventArgs e)
        {
            // The error text is set first, so any exception caught below, including First finding
            // no "serverAddress" configuration, leaves this message as the result.
            this.resultChangeName = "Problems with the server...";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // The project name and the new name are URL-escaped, with null treated as
                    // empty. Owner and login are inserted as they are. The response body is used
                    // as the result text.
                    this.resultChangeName = wc.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=changename&projectName=" + Uri.EscapeDataString(tempWebProject.Name ?? "") + "&projectOwner=" + tempWebProject.Owner + "&user=" + Main.getUsuario().Login + "&newName=" + Uri.EscapeDataString(projectNewName ?? "")));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Forwards whatever text DoWork left, either the server response or the preset error
        /// message, to the rename control.
        /// </summary>
        private void BackgroundWorkerChangeName_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ChangeProjectName.resultNewName(resultChangeName);
        }

        /// <summary>
        /// Asks the server to email the report for blastId. The outcome appears only as a toast
        /// once the worker completes.
        /// </summary>
        public void sendEmailBlastReport(string blastId)
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.blastId = blastId;

            BackgroundWorkerSendBlastReport = new BackgroundWorker();
            BackgroundWorkerSendBlastReport.WorkerReportsProgress = true;
            BackgroundWorkerSendBlastReport.WorkerSupportsCancellation = true;
            BackgroundWorkerSendBlastReport.DoWork += new DoWorkEventHandler(BackgroundWorkerSendBlastReport_DoWork);
            BackgroundWorkerSendBlastReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerSendBlastReport_RunWorkerCompleted);
            BackgroundWorkerSendBlastReport.RunWorkerAsync();
        }

        private void BackgroundWorkerSendBlastReport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The same preset-error pattern as the rename: a failed request leaves this text in
            // resultSendBlastReport.
            this.resultSendBlastReport = "Problems with the server...";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    this.resultSendBlastReport = wc.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=report&blastId=" + blastId + "&user=" + Main.getUsuario().Login));
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerSendBlastReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The response is expected to be JSON with a result field. The preset error text
                // is not JSON, so deserializing it throws and the empty catch shows nothing.
                resultJsonSendMail json = JsonConvert.DeserializeObject<resultJsonSendMail>(this.resultSendBlastReport);
                DevComponents.DotNetBar.ToastNotification.Show(Main, json.result, null, 3000, eToastGlowColor.Blue);
            }
            catch { }
        }

        /// <summary>
        /// The first stage of the report download. It asks the server whether a report can be
        /// produced, then on completion prompts for a PDF path and starts a second worker. An empty
        /// name means no file name is suggested.
        /// </summary>
        public void downloadBlastReport(string blastId, string name = "")
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // blastName is shared with the borehole export handler, which uses it for the
            // suggested file name too.
            blastName = name;
            this.blastId = blastId;

            BackgroundWorkerDownloadBlastReport = new BackgroundWorker();
            BackgroundWorkerDownloadBlastReport.WorkerReportsProgress = true;
            BackgroundWorkerDownloadBlastReport.WorkerSupportsCancellation = true;
            BackgroundWorkerDownloadBlastReport.DoWork += new DoWorkEventHandler(BackgroundWorkerDownloadBlastReport_DoWork);
            BackgroundWorkerDownloadBlastReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerDownloadBlastReport_RunWorkerCompleted);
            BackgroundWorkerDownloadBlastReport.RunWorkerAsync();
        }

        private void BackgroundWorkerDownloadBlastReport_DoWork(object sender, DoWorkEventArgs e)
        {
            // This reuses resultSendBlastReport, the same field the email path writes, so the
            // completion handler reads whichever request wrote it last.
            this.resultSendBlastReport = "Problems with the server...";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    this.resultSendBlastReport = wc.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=reportDownload&blastId=" + blastId + "&user=" + Main.getUsuario().Login));
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerDownloadBlastReport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Only the exact texts "No holes" and "Error" are treated as refusals and shown as
                // a toast. Any other response, including the preset "Problems with the server..."
                // text, goes on to the save dialog.
                if (this.resultSendBlastReport == "No holes" || this.resultSendBlastReport == "Error")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, this.resultSendBlastReport, null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    // The PDF target is chosen after the server check, so the user is not asked
                    // for a path when there is nothing to download.
                    SaveFileDialog doc = new SaveFileDialog();
                    doc.Filter = "pdf file|*.pdf";
                    if (blastName != "")
                    {
                        doc.FileName = blastName + ".pdf";
                    }
                    if (doc.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path is stored in a field because the second worker's DoWork
                        // has no parameters.
                        this.downloadBlastReportName = doc.FileName;
                        // The second worker is created and started only if the user confirms the
                        // dialog. Cancelling ends the flow without any message.
                        BackgroundWorkerDownloadBlastReport2 = new BackgroundWorker();
                        BackgroundWorkerDownloadBlastReport2.WorkerReportsProgress = true;
                        BackgroundWorkerDownloadBlastReport2.WorkerSupportsCancellation = true;
                        BackgroundWorkerDownloadBlastReport2.DoWork += new DoWorkEventHandler(BackgroundWorkerDownloadBlastReport2_DoWork);
                        BackgroundWorkerDownloadBlastReport2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerDownloadBlastReport2_RunWorkerCompleted);
                        BackgroundWorkerDownloadBlastReport2.RunWorkerAsync();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
