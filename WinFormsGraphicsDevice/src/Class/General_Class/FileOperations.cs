/*
 * Loads points, drill plans and probe readings from delimited text, spreadsheet, XML, LAZ and OBJ
 * files, and exports boreholes and geometry as CSV, RHD-style text, iREDES XML, JSON and DXF.
 * Delimited readers buffer rows in bounded DataTables and then pass them through
 * RandomSample.getSample. Boretrack readers walk text character by character: marker letters
 * choose the buffer, and a later marker closes each record. JSON import matches holes, drag flows
 * and path connections to Main by GlobalId, then removes flows and connections the file omits. A
 * static line-limit flag and the fields selectedSheet and resultsQPG carry state between readers
 * and dialogs.
 */
using ClosedXML.Excel;
using iRedes_dll;
using laszip.net;
using Microsoft.Xna.Framework;
using netDxf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SeveralHoles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Boretrack;
using WinFormsGraphicsDevice.Controles.Import;
using Color = System.Drawing.Color;
using DialogResult = System.Windows.Forms.DialogResult;
using Path = System.IO.Path;
using Point = Microsoft.Xna.Framework.Point;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Most members are static helpers. An instance is needed only by readXLSXfile and readQPGfile,
    /// which pass themselves to a dialog and keep their results in instance fields that the dialog
    /// can reach.
    /// </summary>
    public class FileOperations
    {
        /// <summary>
        /// Set to true by the thinning step, and by readTXTfile's own row cap, when a file has more
        /// lines than the limit. readTXTfile returns it as moreThanOneMillionPoints. Because it is
        /// static, one value is shared by every caller and every instance.
        /// </summary>
        private static bool maxLineCountReached = false;

        /// <summary>
        /// Read by readXLSXfile once the sheet dialog has closed; an empty string makes that method
        /// return no rows.
        /// </summary>
        public string selectedSheet = "";
        /// <summary>
        /// Rebuilt at the start of each readQPGfile call, with one list of semicolon-separated
        /// fields per non-empty line. The choose dialog receives both this list and the instance,
        /// and the method returns the field's contents after the dialog closes.
        /// </summary>
        public List<List<string>> resultsQPG = new List<List<string>>();

        /// <summary>
        /// Streams the file line by line and reports whether it has at most maxLineCount lines. It
        /// stops as soon as the count passes the limit, so a huge file is not read to its end. With
        /// maxLineCount 3, a three-line file gives true and a four-line file gives false on its
        /// fourth line. Any failure to open or read the file also gives false, so false means
        /// either too long or unreadable.
        /// </summary>
        private static bool FileRowCountAllowed(string fileFullPath, int maxLineCount)
        {
            try
            {
                using (var reader = new StreamReader(fileFullPath))
                {
                    var numRows = 0;
                    while (reader.ReadLine() != null)
                    {
                        numRows++;
                        if (numRows > maxLineCount)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (System.InvalidOperationException e)
            {
                return false;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns every line when the file has at most maxLineCount of them. Otherwise it keeps an
        /// evenly spread subset of about maxLineCount lines and raises the static flag. In both
        /// cases the whole file is first read into memory.
        /// </summary>
        private static List<string> ProcessFileAndKeepInMemory(string filePath, int maxLineCount)
        {
            List<string> allLines = new List<string>(File.ReadAllLines(filePath));
            List<string> resultList = new List<string>();

            if (allLines.Count <= maxLineCount)
            {
                return allLines;
            }
            else
            {
                maxLineCountReached = true;
                double advanceCount = allLines.Count / (double)maxLineCount;

                double count = 0;
                foreach (var item in allLines)
                {
                    count++;
                    if (count >= advanceCount)
                    {
                        resultList.Add(item);
                        // Subtracting the step, instead of zeroing the counter, carries the
                        // fractional remainder forward. The gaps then alternate between the floor
                        // and the ceiling of the step rather than all rounding the same way.
                        count -= advanceCount;
                    }
                }

                return resultList;
            }
        }

        /// <summary>
        /// Return shape of the point readers: one list of string fields per row, plus a flag.
        /// readTXTfile sets the flag from the line limit or from its many-tables path; readGTfile
        /// and readPTSfile always leave it false.
        /// </summary>
        public struct resultListStringAndBoolLargeQtyPoints
        {
            public List<string>[] result { get; set; }
            public bool moreThanOneMillionPoints { get; set; }
        }



        /// <summary>
        /// Reads a delimited text file into rows of string fields. Lines are thinned to the line
        /// limit, split by the separator into DataTables, copied back out as string lists and
        /// passed through RandomSample.getSample with a limit of 2000000. Finally the rows are
        /// normalised so they all have the same number of fields. An error while splitting or
        /// buffering shows a message and returns an empty result.
        /// </summary>
        public static resultListStringAndBoolLargeQtyPoints readTXTfile(string fileFullPath, char seperator, int MaxNumber)
        {
            // Line limit used both by the thinning step and by the row cap below; a file above it
            // sets the flag returned to the caller.
            int maxLineCount = 330000;
            int max = 0;

            List<DataTable> myData = new List<DataTable>();

            try
            {
                // The list arrives already thinned to about the line limit, or unchanged when the
                // file is within it.
                List<string> lines = ProcessFileAndKeepInMemory(fileFullPath, maxLineCount);


                int n = 0;
                foreach (var line in lines)
                {
                    // Caps the rows at the limit even if floating-point rounding in the thinning
                    // step kept one line too many.
                    if (n >= maxLineCount)
                    {
                        maxLineCountReached = true;
                        break;
                    }
                    string[] r;
                    // With the Chinese setting and a full-width comma or semicolon chosen, each
                    // line is split both by that character and by its ASCII counterpart, and the
                    // split with more fields wins. Files using either form therefore load. For a
                    // line written as 1,2,3 with ASCII commas, the ASCII split gives three fields
                    // and the full-width split one, so the three are kept.
                    if (Main.GetInstance().IsChinese && (seperator == '，' || seperator == '；'))
                    {
                        if (seperator == '，')
                        {
                            string myString = line;
                            var result1 = myString.Split(',');
                            var result2 = myString.Split(seperator);
                            r = result1.Length > result2.Length ? result1 : result2;
                        }
                        else
                        {
                            string myString = line;
                            var result1 = myString.Split(';');
                            var result2 = myString.Split(seperator);
                            r = result1.Length > result2.Length ? result1 : result2;
                        }
                    }
                    else
                        r = line.Split(seperator);

                    // The first table gets the field count of the first line plus 100 spare
                    // columns, so later lines with a few more fields still fit. A line with more
                    // fields than the table has columns throws while its row is filled. The empty
                    // catch then drops that line and reading goes on.
                    if (myData.Count == 0)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length + 100; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    // Starts a new table once the current one holds more than 200000 rows, so each
                    // full table has 200001. The new table's columns come from the current line
                    // plus the same 100 spare.
                    if (myData.Last().Rows.Count > 200000)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length + 100; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    // NewRow only creates the row; it joins the table after every field has been
                    // written, so a line that fails leaves no half-filled row behind.
                    DataRow row = myData.Last().NewRow();
                    try
                    {
                        for (int i = 0; i < r.Length; i++)
                            row[i] = r[i].ToString().Trim();

                        myData.Last().Rows.Add(row);
                    }
                    catch { }
                    n++;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the file or buffering rows shows its message and
                // returns an empty result with the flag false.
                MessageBox.Show("Error building datatable: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints() { result = new List<string>[0], moreThanOneMillionPoints = false };
            }


            // Accept changes on all DataTables
            for (int i = 0; i < myData.Count; i++)
                myData[i].AcceptChanges();

            var sumList = new List<List<List<string>>>();

            double total = myData.Sum(x => x.Rows.Count);
            var percentageList = myData.Select(x => x.Rows.Count / total).ToList();

            // Copies every column of every row back to strings. Cells that were never written hold
            // DBNull, whose ToString is empty, so each row carries trailing empty strings up to
            // the table width until they are trimmed further down.
            for (int t = 0; t < myData.Count; t++)
            {
                var xyzList = new List<List<string>>();
                for (int i = 0; i < myData[t].Rows.Count; i++)
                {
                    try
                    {
                        var x = new List<string>();
                        for (int j = 0; j < myData[t].Columns.Count; j++)
                        {
                            x.Add(myData[t].Rows[i][j].ToString());
                        }
                        xyzList.Add(x);
                    }
                    catch { }
                }
                if (xyzList.Count > 0)
                {
                    // Each table's rows go through RandomSample.getSample with a limit of 2000000
                    // before being collected.
                    sumList.Add(RandomSample.getSample(xyzList, 2000000));

                    // Once more than five tables have been collected, their rows are merged,
                    // passed through getSample again and normalised together. The method then
                    // returns with the flag set to true, without reading the remaining tables.
                    if (sumList.Count > 5)
                    {
                        List<List<string>> tempList = new List<List<string>>();
                        for (int i = 0; i < sumList.Count; i++)
                        {
                            tempList.AddRange(sumList[i]);
                        }
                        tempList = RandomSample.getSample(tempList, 2000000);

                        // In .asc files split by spaces, runs of spaces leave empty fields
                        // anywhere in a line. Every empty field is therefore dropped, lines left
                        // with nothing are removed, and shorter rows are padded. A line of 1, two
                        // spaces, 2, a space and 3 splits into 1, an empty field, 2 and 3, and
                        // becomes 1, 2, 3.
                        if (Path.GetExtension(fileFullPath).ToLower() == ".asc" && seperator == ' ')
                        {
                            for (int i = 0; i < tempList.Count; i++)
                            {
                                tempList[i] = tempList[i].Where(x => x.Count() > 0).ToList();
                            }
                            tempList = tempList.Where(x => x.Count > 0).ToList();
                            max = tempList.Max(x => x.Count);
                            if (tempList.Any(x => x.Count < max))
                            {
                                for (int i = 0; i < tempList.Count; i++)
                                {
                                    while (tempList[i].Count < max)
                                    {
                                        tempList[i].Add("");
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Remove all empty entries at the end of a line
                            for (int i = 0; i < tempList.Count; i++)
                            {
                                // Walks back from the last field and stops at the first non-empty
                                // one. The spare columns go, but blanks between values stay and
                                // keep later values in their column. The fields 1, empty, 3,
                                // empty, empty become 1, empty, 3.
                                for (int j = tempList[i].Count - 1; j >= 0; j--)
                                {
                                    if (tempList[i][j] == "")
                                        tempList[i].RemoveAt(j);
                                    else
                                        break;
                                }
                            }
                            // Pads every shorter row with empty strings up to the longest row, so
                            // callers can index any column below max in every row. Rows of three
                            // and five fields both end up with five.
                            max = tempList.Max(x => x.Count);
                            if (tempList.Any(x => x.Count < max))
                            {
                                for (int i = 0; i < tempList.Count; i++)
                                {
                                    while (tempList[i].Count < max)
                                    {
                                        tempList[i].Add("");
                                    }
                                }
                            }
                        }

                        // The flag here is forced to true, whatever the static field holds.
                        return new resultListStringAndBoolLargeQtyPoints() { result = tempList.ToArray(), moreThanOneMillionPoints = true };
                    }
                }
            }

            // Normal path: the per-table samples are joined in table order, and the combined list
            // goes through getSample with the same limit.
            List<List<string>> xyz = new List<List<string>>();
            for (int i = 0; i < sumList.Count; i++)
            {
                xyz.AddRange(sumList[i]);
            }
            xyz = RandomSample.getSample(xyz, 2000000);

            // Same .asc rule as above: drop every empty field, drop empty rows, then pad to the
            // widest row.
            if (Path.GetExtension(fileFullPath).ToLower() == ".asc" && seperator == ' ')
            {
                for (int i = 0; i < xyz.Count; i++)
                {
                    xyz[i] = xyz[i].Where(x => x.Count() > 0).ToList();
                }
                xyz = xyz.Where(x => x.Count > 0).ToList();
                max = xyz.Max(x => x.Count);
                if (xyz.Any(x => x.Count < max))
                {
                    for (int i = 0; i < xyz.Count; i++)
                    {
                        while (xyz[i].Count < max)
                        {
                            xyz[i].Add("");
                        }
                    }
                }
            }
            else
            {
                //Remove all empty entries at the end of a line
                for (int i = 0; i < xyz.Count; i++)
                {
                    // Trailing empty fields are trimmed as above; interior blanks are kept.
                    for (int j = xyz[i].Count - 1; j >= 0; j--)
                    {
                        if (xyz[i][j] == "")
                            xyz[i].RemoveAt(j);
                        else
                            break;
                    }
                }
                // After padding, every returned row is exactly max fields long.
                max = xyz.Max(x => x.Count);
                if (xyz.Any(x => x.Count < max))
                {
                    for (int i = 0; i < xyz.Count; i++)
                    {
                        while (xyz[i].Count < max)
                        {
                            xyz[i].Add("");
                        }
                    }
                }
            }

            // Reports the static flag raised by the line limit.
            return new resultListStringAndBoolLargeQtyPoints() { result = xyz.ToArray(), moreThanOneMillionPoints = maxLineCountReached };
        }

        /// <summary>
        /// Reads a text file whose fields are separated by runs of spaces. The separator argument
        /// is overwritten with a space, empty fields are dropped, and rows are buffered in
        /// DataTables of at most 100001 rows. Each table's column count comes from the first line
        /// it receives. Each table then contributes a share of MaxNumber in proportion to its row
        /// count, and the merged rows go through RandomSample.getSample with MaxNumber. The flag is
        /// always false.
        /// </summary>
        public static resultListStringAndBoolLargeQtyPoints readGTfile(string fileFullPath, char seperator, int MaxNumber)
        {
            seperator = ' ';
            List<DataTable> myData = new List<DataTable>();
            StreamReader myReader;
            try
            {
                myReader = new StreamReader(fileFullPath);
            }
            catch (Exception ex)
            {
                // A file that cannot be opened shows a message and returns an empty result with
                // the flag false, before any table is built.
                MessageBox.Show("Fout bij openen bestand: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints() { moreThanOneMillionPoints = false, result = new List<string>[0] };
            }

            try
            {
                // Peek returns -1 only at the end of the stream, so every line is read; a blank
                // line adds a row whose cells are all empty.
                while (myReader.Peek() != -1)
                {
                    string[] r = myReader.ReadLine().Split(seperator);

                    // Dropping empty strings makes any run of spaces act as one separator: 1,
                    // three spaces, 2 gives the fields 1 and 2.
                    r = r.ToList().Where(x => x != "").ToArray();

                    // Unlike readTXTfile, there are no spare columns. A line with more fields than
                    // its table throws inside the outer try, which ends the whole read with a
                    // message and an empty result.
                    if (myData.Count == 0)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    // A new table begins once the current one has more than 100000 rows; its width
                    // comes from the current line.
                    if (myData.Last().Rows.Count > 100000)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    DataRow row = myData.Last().NewRow();
                    for (int i = 0; i < r.Length; i++)
                        row[i] = r[i].ToString().Trim();
                    myData.Last().Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error building datatable: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints() { result = new List<string>[0], moreThanOneMillionPoints = false };
            }
            finally
            {
                // The finally block closes the reader on both the normal path and the error path.
                if (myReader != null)
                    myReader.Close();
            }

            // Accept changes on all DataTables
            for (int i = 0; i < myData.Count; i++)
                myData[i].AcceptChanges();

            if (myReader != null)
                myReader.Close();

            var sumList = new List<List<List<string>>>();

            double total = myData.Sum(x => x.Rows.Count);
            // Each table's fraction of all rows, used to split MaxNumber between the tables.
            var percentageList = myData.Select(x => x.Rows.Count / total).ToList();

            for (int t = 0; t < myData.Count; t++)
            {
                var xyzList = new List<List<string>>();
                for (int i = 0; i < myData[t].Rows.Count; i++)
                {
                    try
                    {
                        var x = new List<string>();
                        for (int j = 0; j < myData[t].Columns.Count; j++)
                        {
                            x.Add(myData[t].Rows[i][j].ToString());
                        }
                        xyzList.Add(x);
                    }
                    catch { }
                }
                // The share is truncated toward zero. With tables of 100001 and 50000 rows and
                // MaxNumber 30000, the shares are 20000.07 and 9999.93, giving limits of 20000 and
                // 9999.
                if (xyzList.Count > 0)
                    sumList.Add(RandomSample.getSample(xyzList, (int)(percentageList[t] * MaxNumber)));
            }

            List<List<string>> xyz = new List<List<string>>();
            for (int i = 0; i < sumList.Count; i++)
            {
                xyz.AddRange(sumList[i]);
            }

            // The merged rows get one more pass through getSample with MaxNumber. Rows are not
            // padded here, so each row's width equals the column count of the table it came from.
            return new resultListStringAndBoolLargeQtyPoints() { result = RandomSample.getSample(xyz, MaxNumber).ToArray(), moreThanOneMillionPoints = false };
        }

        /// <summary>
        /// Reads a space-separated file after discarding its first line. Lines are split on single
        /// spaces with empty fields kept, so two spaces in a row create an empty column. Buffering,
        /// the proportional shares of MaxNumber and the final getSample pass work as in readGTfile,
        /// and the flag is always false.
        /// </summary>
        public static resultListStringAndBoolLargeQtyPoints readPTSfile(string fileFullPath, int MaxNumber)
        {
            char seperator = ' ';
            List<DataTable> myData = new List<DataTable>();
            StreamReader myReader;

            try
            {
                myReader = new StreamReader(fileFullPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fout bij openen bestand: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints() { moreThanOneMillionPoints = false, result = new List<string>[0] };
            }

            try
            {
                // The first line is read and thrown away before any row is built.
                myReader.ReadLine();
                while (myReader.Peek() != -1)
                {
                    // Empty fields are kept here. A line with a trailing space therefore has one
                    // more field than the same line without it, and can outgrow a table sized from
                    // a shorter first line, which ends the read.
                    string[] r = myReader.ReadLine().Split(seperator);

                    if (myData.Count == 0)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    if (myData.Last().Rows.Count > 100000)
                    {
                        myData.Add(new DataTable("MyTable_" + myData.Count()));
                        for (int i = 0; i < r.Length; i++)
                        {
                            myData.Last().Columns.Add();
                        }
                    }
                    DataRow row = myData.Last().NewRow();
                    for (int i = 0; i < r.Length; i++)
                        row[i] = r[i].ToString().Trim();
                    myData.Last().Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error building datatable: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints() { result = new List<string>[0], moreThanOneMillionPoints = false };
            }
            finally
            {
                if (myReader != null)
                    myReader.Close();
            }

            // Accept changes on all DataTables
            for (int i = 0; i < myData.Count; i++)
                myData[i].AcceptChanges();

            if (myReader != null)
                myReader.Close();

            var sumList = new List<List<List<string>>>();

            double total = myData.Sum(x => x.Rows.Count);
            var percentageList = myData.Select(x => x.Rows.Count / total).ToList();

            for (int t = 0; t < myData.Count; t++)
            {
                var xyzList = new List<List<string>>();
                for (int i = 0; i < myData[t].Rows.Count; i++)
                {
                    try
                    {
                        var x = new List<string>();
                        for (int j = 0; j < myData[t].Columns.Count; j++)
                        {
                            x.Add(myData[t].Rows[i][j].ToString());
                        }
                        xyzList.Add(x);
                    }
                    catch { }
                }
                // Each table's limit is its share of MaxNumber, in proportion to its row count and
                // truncated to an integer.
                if (xyzList.Count > 0)
                    sumList.Add(RandomSample.getSample(xyzList, (int)(percentageList[t] * MaxNumber)));
            }

            List<List<string>> xyz = new List<List<string>>();
            for (int i = 0; i < sumList.Count; i++)
            {
                xyz.AddRange(sumList[i]);
            }

            // Final pass over the merged rows with MaxNumber; each row's width follows its table's
            // column count.
            return new resultListStringAndBoolLargeQtyPoints() { result = RandomSample.getSample(xyz, MaxNumber).ToArray(), moreThanOneMillionPoints = false };
        }



        /// <summary>
        /// Lets the user pick a worksheet and returns its cells as strings, one list per worksheet
        /// row. The workbook is opened with ClosedXML, and SelectSheet is shown modally and topmost
        /// with this instance. selectedSheet is read after the dialog closes. Any exception, from
        /// opening the file to reading a cell, returns an empty array.
        /// </summary>
        public List<string>[] readXLSXfile(string fileFullPath)
        {
            try
            {
                // Try to open all worksheets
                XLWorkbook book = new XLWorkbook(fileFullPath);

                //get all sheet names
                List<string> sheets = new List<string>();
                sheets.AddRange(book.Worksheets.Select(x => x.Name).ToList());

                //show window where you can select sheet
                SelectSheet selSheet = new SelectSheet(this, sheets) { TopMost = true };
                selSheet.ShowDialog();

                // An empty selection returns no rows, and the workbook is not read any further.
                if (selectedSheet == "")
                    return new List<string>[0];

                // Load a specific worksheet
                var myWorkSheet = book.Worksheet(selectedSheet);

                //get first cell from workbook
                var firstCell = myWorkSheet.FirstCellUsed().Address;

                //get last cell from workbook
                var lastCell = myWorkSheet.LastCellUsed().Address;

                //get range from workbook
                var xlRange = myWorkSheet.Range(firstCell, lastCell).RangeUsed();

                //get number of rows
                int rw = lastCell.RowNumber;

                //get number of columns
                int cl = lastCell.ColumnNumber;

                // The array length is the last used cell's absolute row number, so every row from
                // the top of the sheet down to it gets a list. If the last used cell is C10, the
                // result has ten lists of three strings each.
                List<string>[] result = new List<string>[rw];

                //iterate over all rows of excel file
                for (int j = 1; j <= rw; j++)
                {
                    //iterate over all columns of excel file
                    List<string> temp = new List<string>();
                    // Cells are addressed through xlRange by row and column numbers counted from
                    // 1, and each value is turned into text with ToString.
                    for (int i = 1; i <= cl; i++)
                    {
                        //insert string into data
                        temp.Add(xlRange.Cell(j, i).Value.ToString());
                    }
                    // Row j is stored at index j-1, so the result is zero-based.
                    result[j - 1] = temp;

                }
                return result;
            }
            catch
            {
                return new List<string>[0];
            }
        }
        /// <summary>
        /// Splits each line of a semicolon-delimited file into fields and keeps the non-empty lines
        /// in resultsQPG. It then shows chooseQPGFile with that list and this instance, and returns
        /// the field's contents after the dialog closes. The reader is created before the try, so a
        /// file that cannot be opened throws to the caller. A read error shows its message and
        /// keeps the lines read so far.
        /// </summary>
        public List<string>[] readQPGfile(string fileFullPath)
        {
            // Replaced rather than cleared, so a list handed to an earlier dialog is left as it
            // was.
            resultsQPG = new List<List<string>>();
            StreamReader myReader = new StreamReader(fileFullPath);
            try
            {
                while (!myReader.EndOfStream)
                {
                    string line = myReader.ReadLine();
                    var qpgResults = getQPGFromString(line);
                    // Lines that yield no fields, such as empty lines, are skipped.
                    if (qpgResults.Count > 0)
                        resultsQPG.Add(qpgResults);
                }

                myReader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            chooseQPGFile form = new chooseQPGFile(resultsQPG, this);
            form.ShowDialog();



            // Read from the field only after the dialog has closed.
            return resultsQPG.ToArray();
        }

        /// <summary>
        /// Depth-first search for the coordinate-system type. It returns the inner text of the
        /// first element whose lower-cased name contains csystype, checking each child's name
        /// before descending into it and finishing one child's subtree before moving to the next
        /// sibling. It returns an empty string when nothing matches, and readXML handles that the
        /// same way as r.
        /// </summary>
        private string getIRedesDirection(XmlNode nodes1)
        {
            try
            {
                foreach (System.Xml.XmlNode subNode in nodes1)
                {
                    if (subNode.Name.ToLower().Contains("csystype"))
                        return subNode.InnerText;

                    var result = getIRedesDirection(subNode);
                    if (result != "")
                        return result;
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Finds the child-index path from a node to its first StartPoint descendant. The first
        /// entry of lista is a status marker: -1 while searching, 1 once found. The rest of the
        /// list is the path. Each child's index is pushed before descending and popped when its
        /// subtree lacks the target, and the StartPoint's own index is appended when found. For a
        /// hole with children Id and Pos, where StartPoint is Pos's first child, the result is 1,
        /// 1, 0.
        /// </summary>
        private List<int> getPathXMLIRedes(System.Xml.XmlNode nodes, List<int> lista)
        {
            // Once the target is found, every caller up the recursion returns the list unchanged.
            if (lista.First() == 1)
                return lista;

            for (int i = 0; i < nodes.ChildNodes.Count; i++)
            {
                if (nodes.ChildNodes[i].Name == "StartPoint")
                {
                    lista[0] = 1;
                    lista.Add(i);
                    return lista;
                }
                if (lista.First() == -1)
                {
                    lista.Add(i);
                    // Only children that have child nodes of their own, text included, are
                    // descended into; a childless node's index is popped straight away.
                    if (nodes.ChildNodes[i].HasChildNodes)
                    {
                        lista = getPathXMLIRedes(nodes.ChildNodes[i], lista);
                    }
                    else
                    {
                        lista.RemoveAt(lista.Count - 1);
                    }
                }
            }
            // Nothing under this node matched, so the index pushed for it is removed, bringing the
            // path back to the parent's level.
            if (lista.First() == -1)
                lista.RemoveAt(lista.Count - 1);

            return lista;
        }

        /// <summary>
        /// Reads drill holes from an XML drill plan or drill quality report. Under each top-level
        /// DRPQual or DRPPlan node, the coordinate-system type is looked up once. For each
        /// DrillQuality or DrillPlan child, a path to StartPoint is learned from one hole and
        /// replayed on every sibling to read that point and the node right after it. Each hole
        /// becomes nine strings: start X, Y, Z as written, computed inclination, azimuth and
        /// length, then end X, Y, Z. Exceptions return the rows completed so far.
        /// </summary>
        public List<string>[] readXML(string fileFullPath)
        {
            List<List<string>> result = new List<List<string>>();
            List<List<string>> xyzl = new List<List<string>>();
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // A null XmlResolver stops Load from fetching external resources, such as a
                // referenced DTD.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileFullPath);
                // Enumerating the document visits only its top-level nodes, so DRPQual or DRPPlan
                // has to be the root element.
                foreach (System.Xml.XmlNode nodes in xmlDocument)
                {
                    if (nodes.Name == "DRPQual" || nodes.Name == "DRPPlan")
                    {
                        string CSYSTYPE = getIRedesDirection(nodes);
                        foreach (System.Xml.XmlNode subnode in nodes)
                        {
                            if (subnode.Name == "DrillQuality" || subnode.Name == "DrillPlan")
                            {
                                List<int> pathNodes = new List<int>() { -1 };
                                if (subnode.HasChildNodes)
                                {
                                    int cont = subnode.ChildNodes.Count - 1;
                                    // Walks back from the last child, at most ten steps, to the
                                    // nearest node named hole in any letter case, skipping
                                    // trailing nodes of other kinds. The node where the walk stops
                                    // becomes the template for the path.
                                    for (int j = 0; j < 10 && subnode.ChildNodes[cont].Name.ToLower() != "hole"; cont--, j++) ;

                                    pathNodes = getPathXMLIRedes(subnode.ChildNodes[cont], pathNodes);
                                }
                                // Drops the status marker, leaving only child indexes.
                                pathNodes.RemoveAt(0);

                                foreach (System.Xml.XmlNode subnode2 in subnode)
                                {
                                    List<string> xyz = new List<string>();

                                    // Every child is descended along the template's indexes, so
                                    // the reader relies on each hole having the same layout as the
                                    // template.
                                    System.Xml.XmlNode lala = subnode2;
                                    for (int i = 0; i < pathNodes.Count - 1; i++)
                                    {
                                        lala = lala.ChildNodes[pathNodes[i]];
                                    }
                                    // lastLevel is the StartPoint's position in its parent. The
                                    // node at lastLevel+1 is read as the end point, so the file
                                    // must place it straight after StartPoint.
                                    var lastLevel = pathNodes.Last();

                                    // Reading the coordinates of one hole is guarded on its own,
                                    // so a hole with fewer than three coordinate children, or no
                                    // node after StartPoint, adds no row.
                                    try
                                    {
                                        // For type r, or when no type was found, named coordinate
                                        // children are matched by name and unnamed ones are read
                                        // in stored order.
                                        if (CSYSTYPE.ToLower() == "r" || CSYSTYPE.ToLower() == "")
                                        {
                                            // When the first child's name contains X, Y or Z, each
                                            // axis's position is found by testing the first
                                            // child's name, then the second's, and otherwise
                                            // taking the third. Children named PointY, PointX,
                                            // PointZ give CaseX 1, CaseY 0 and CaseZ 2, so X is
                                            // read from the second child. The matching is
                                            // case-sensitive.
                                            if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("X") ||
                                            lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Y") ||
                                            lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Z"))
                                            {
                                                int CaseX = 0, CaseY = 1, CaseZ = 2;
                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("X"))
                                                    CaseX = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("X"))
                                                    CaseX = 1;
                                                else
                                                    CaseX = 2;

                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Y"))
                                                    CaseY = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("Y"))
                                                    CaseY = 1;
                                                else
                                                    CaseY = 2;


                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Z"))
                                                    CaseZ = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("Z"))
                                                    CaseZ = 1;
                                                else
                                                    CaseZ = 2;

                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseX].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseY].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseZ].InnerText);

                                                // The end point is read using the axis positions
                                                // found on the start point.
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseX].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseY].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseZ].InnerText);

                                                xyzl.Add(xyz);

                                            }
                                            else
                                            {
                                                // When the names carry no axis letter, the first
                                                // three children are taken as X, Y and Z.
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[0].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[1].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[2].InnerText);

                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[0].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[1].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[2].InnerText);

                                                xyzl.Add(xyz);
                                            }

                                        }
                                        else
                                        {
                                            // For any other coordinate-system type, named children
                                            // are matched in the same way as above.
                                            if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("X") ||
                                          lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Y") ||
                                          lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Z"))
                                            {
                                                int CaseX = 0, CaseY = 1, CaseZ = 2;
                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("X"))
                                                    CaseX = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("X"))
                                                    CaseX = 1;
                                                else
                                                    CaseX = 2;

                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Y"))
                                                    CaseY = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("Y"))
                                                    CaseY = 1;
                                                else
                                                    CaseY = 2;


                                                if (lala.ChildNodes[lastLevel].ChildNodes[0].Name.Contains("Z"))
                                                    CaseZ = 0;
                                                else if (lala.ChildNodes[lastLevel].ChildNodes[1].Name.Contains("Z"))
                                                    CaseZ = 1;
                                                else
                                                    CaseZ = 2;

                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseX].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseY].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[CaseZ].InnerText);

                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseX].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseY].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[CaseZ].InnerText);

                                                xyzl.Add(xyz);
                                            }
                                            else
                                            {
                                                // When the names carry no axis letter, this type
                                                // swaps the first two children: the second child is
                                                // read as X and the first as Y, for both points.
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[1].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[0].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel].ChildNodes[2].InnerText);

                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[1].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[0].InnerText);
                                                xyz.Add(lala.ChildNodes[lastLevel + 1].ChildNodes[2].InnerText);
                                                xyzl.Add(xyz);
                                            }
                                        }
                                    }
                                    catch { }

                                }
                            }
                        }
                    }
                }

                // Every string is parsed with NumberComaDotChoose.DotComaSelection. The returned
                // rows still carry the original strings for the coordinates.
                var values = xyzl.Select(x => x.Select(p => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(p)).ToList()).ToList();

                // Per-axis minimum over both points of all holes. It is subtracted next so values
                // are small before conversion to float, which keeps only about seven significant
                // digits. Differences, and therefore inclination, azimuth and length, are
                // unaffected. Start X values of 500000.12 and 500003.12 become 0 and 3.
                double minX = values.Select(x => Math.Min(x[0], x[3])).Min();
                double minY = values.Select(x => Math.Min(x[1], x[4])).Min();
                double minZ = values.Select(x => Math.Min(x[2], x[5])).Min();

                values = values.Select(x => new List<double> { x[0] - minX, x[1] - minY, x[2] - minZ, x[3] - minX, x[4] - minY, x[5] - minZ }).ToList();

                for (int i = 0; i < xyzl.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3((float)values[i][0], (float)values[i][1], (float)values[i][2]);
                    Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3((float)values[i][3], (float)values[i][4], (float)values[i][5]);
                    Microsoft.Xna.Framework.Vector3 v = (v2 - v1);
                    // Inclination is the angle from straight down, (0, 0, -1), to the hole vector,
                    // so a hole drilled vertically downward gives 0.
                    float inclination = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(new Microsoft.Xna.Framework.Vector3(0, 0, -1), v);
                    // Azimuth is the angle from +Y to the hole's horizontal projection.
                    float azimuth = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(new Microsoft.Xna.Framework.Vector3(0, 1, 0), new Microsoft.Xna.Framework.Vector3(v.X, v.Y, 0));
                    // A NaN azimuth is reported as 0; a vertical hole has no horizontal direction
                    // to measure.
                    if (float.IsNaN(azimuth))
                    {
                        azimuth = 0;
                    }

                    // An angle between two vectors covers only 0 to 180, so projections toward
                    // negative X are mirrored into 180 to 360. A projection along -X reads 90 and
                    // becomes 270.
                    if (v.X < 0)
                    {
                        azimuth = 360 - azimuth;
                    }

                    // Output row order: start X, Y, Z; inclination and azimuth with two decimals;
                    // length with three decimals; end X, Y, Z.
                    result.Add(new List<string>() { xyzl[i][0], xyzl[i][1], xyzl[i][2],
                        string.Format("{0:0.00}", inclination), string.Format("{0:0.00}", azimuth), string.Format("{0:0.000}", v.Length()),
                        xyzl[i][3], xyzl[i][4], xyzl[i][5]});
                }
            }
            catch (Exception ex)
            {

            }
            return result.ToArray();
        }


        /// <summary>
        /// Splits a line on semicolons. Empty fields between separators are kept, but a final empty
        /// field after a trailing semicolon is not. a;;b; gives a, an empty field and b. An empty
        /// line gives an empty list, which readQPGfile skips.
        /// </summary>
        private List<string> getQPGFromString(string line)
        {
            List<string> results = new List<string>();
            try
            {
                bool ciclo = true;
                while (ciclo)
                {
                    var encontrarSignoMenor = line.IndexOf(";");
                    if (encontrarSignoMenor == -1)
                    {
                        if (line.Length > 0)
                            results.Add(line);
                        ciclo = false;
                        break;
                    }
                    else
                    {
                        results.Add(line.Substring(0, encontrarSignoMenor));
                        try
                        {
                            line = line.Substring(encontrarSignoMenor + 1);
                        }
                        catch
                        {
                            ciclo = false;
                            break;
                        }
                    }
                }

                return results;
            }
            catch
            {
                return results;
            }
        }

        /// <summary>
        /// Tries to open the path for reading and writing, and returns true if that throws.
        /// FileMode.OpenOrCreate creates an empty file when none exists, so a missing path returns
        /// false and leaves a new file behind. Any failure returns true: another process holding
        /// the file, but also a bad path or a missing permission.
        /// </summary>
        public static bool FileInUse(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate)) { }
                return false;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Writes one CSV line with the names of T's public instance properties joined by
        /// comma-space, then one line per item with the property values in the same order. Values
        /// are written unquoted, so a value containing a comma spreads over extra columns, and a
        /// null value is written as empty. Returns false on any exception, possibly after part of
        /// the file has been written.
        /// </summary>
        public static bool WriteCSV<T>(IEnumerable<T> items, string path)
        {
            try
            {

                Type itemType = typeof(T);
                var props = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                using (var writer = new StreamWriter(path))
                {
                    writer.WriteLine(string.Join(", ", props.Select(p => p.Name)));
                    foreach (var item in items)
                        writer.WriteLine(string.Join(", ", props.Select(p => p.GetValue(item, null))));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes items as CSV, with the columns chosen by selection. When decks is above 1, charge
        /// and timing columns are expanded into one per deck. The header is built from property
        /// names, the flags are expanded, and both the header and the values are filtered by the
        /// expanded flags. Every public property is cast to string, so each must be a string or
        /// null. Any other type throws, which is reported through ErrorManagement and returns
        /// false.
        /// </summary>
        public static bool WriteCSV<T>(IEnumerable<T> items, string path, int decks, List<bool> selection, Main Main)
        {
            try
            {

                Type itemType = typeof(T);

                var props = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                bool useSelection = false;
                string result = "";

                // With several decks the header is built by hand. DesignCharge becomes DeckCharge
                // 1 to DeckCharge n, DetonatingTime becomes DeckTime 1 to DeckTime n, and other
                // names are copied. With decks 3, a DesignCharge column becomes DeckCharge 1,
                // DeckCharge 2 and DeckCharge 3.
                if (decks > 1)
                {
                    useSelection = true;
                    for (int i = 0; i < props.Count(); i++)
                    {
                        if (props[i].Name == "DesignCharge")
                        {
                            result += "DeckCharge 1, ";
                            for (int j = 2; j <= decks; j++)
                            {
                                result += "DeckCharge " + j.ToString() + ", ";
                            }
                        }
                        else
                        if (props[i].Name == "DetonatingTime")
                        {
                            result += "DeckTime 1, ";
                            for (int j = 2; j <= decks; j++)
                            {
                                result += "DeckTime " + j.ToString() + ", ";
                            }
                        }
                        else
                        {

                            result += props[i].Name;
                            if (i != props.Count() - 1)
                            {
                                result += ", ";
                            }
                        }
                    }
                }

                // Expands the flags. Flags at positions 3 and 4 each appear three times, and with
                // several decks the flags at 14 and 16 get decks-1 extra copies each. Twenty flags
                // with decks 3 become 20 + 4 + 4 = 28.
                var newSelection = new List<bool>();
                for (int i = 0; i < selection.Count; i++)
                {
                    newSelection.Add(selection[i]);
                    if (i == 3 || i == 4)
                    {
                        newSelection.Add(selection[i]);
                        newSelection.Add(selection[i]);
                    }
                    if (i == 14 || i == 16)
                    {
                        if (decks > 1)
                            for (int j = 2; j <= decks; j++)
                            {
                                newSelection.Add(selection[i]);
                            }
                    }
                }
                selection = newSelection;
                using (var writer = new StreamWriter(path))
                {
                    if (useSelection)
                    {
                        // The hand-built header is split back on commas so that each name can be
                        // removed by its index.
                        var myProps = result.Split(',').ToList();
                        // Removing from the end keeps the indexes of entries not yet visited
                        // valid.
                        for (int i = selection.Count - 1; i >= 0; i--)
                        {
                            if (!selection[i])
                                myProps.RemoveAt(i);
                        }
                        writer.WriteLine(string.Join(", ", myProps));
                    }
                    else
                    {
                        var myProps = props.Select(p => p.Name).ToList();
                        for (int i = selection.Count - 1; i >= 0; i--)
                        {
                            if (!selection[i])
                                myProps.RemoveAt(i);
                        }
                        writer.WriteLine(string.Join(", ", myProps));
                    }
                    foreach (var item in items)
                    {
                        // Values are read in property order. Any value containing commas is then
                        // split, and each part takes its own column.
                        var mylist = props.Select(p => p.GetValue(item, null)).ToList();
                        var myResult = new List<string>();
                        for (int i = 0; i < mylist.Count; i++)
                        {
                            if (mylist[i] != null && ((string)mylist[i]).Contains(","))
                            {
                                myResult.AddRange(((string)mylist[i]).Split(',').ToList());
                            }
                            else
                                myResult.Add((string)mylist[i]);
                        }

                        // Each value row is filtered by the same flags, also from the end
                        // backwards.
                        for (int i = selection.Count - 1; i >= 0; i--)
                        {
                            if (!selection[i])
                                myResult.RemoveAt(i);
                        }

                        writer.WriteLine(string.Join(", ", myResult));
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are passed, together with Main, to
                // ErrorManagement.sendAutomaticallyAskForHelp before false is returned.
                ErrorManagement.sendAutomaticallyAskForHelp(Main, ex);
                return false;
            }
        }


        /// <summary>
        /// Reads a probe file as one string, joining its lines with nothing between them, and
        /// parses it with a character state machine. P or a colon closes the pending record and
        /// starts collecting P digits; R switches to R digits and T to T text. Other characters go
        /// to the current state's buffer and are ignored before the first marker. A record is added
        /// only when a closing marker follows its T field, so the last record needs a trailing
        /// colon or P.
        /// </summary>
        public static boretrackProbeData getBoretrackProbeData(string address)
        {
            boretrackProbeData result = new boretrackProbeData();
            result.ProbeDataList = new List<dataBoretrackProbeData>();
            try
            {
                StreamReader reader = new StreamReader(address);
                string text = "";
                while (!reader.EndOfStream)
                {
                    text += reader.ReadLine();
                }
                reader.Close();
                string tempP = "";
                string tempR = "";
                string tempT = "";
                int caseBoretrack = 0;
                // A file not starting with d, in either case, is flagged as measured from the toe;
                // an empty file keeps the default.
                if (text.Length > 0 && text.Substring(0, 1).ToLower() != "d")
                {
                    result.FromToeMeasurement = true;
                }
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == "r" || text.Substring(i, 1).ToLower() == "t" || text.Substring(i, 1).ToLower() == ":")
                    {
                        if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == ":")
                        {
                            // A record is kept when its T field has been reached and neither P nor
                            // R has an absolute value of 9999. P and R are stored divided by 100:
                            // P123R-45T0810 followed by a colon gives P 1.23, R -0.45 and T 0810.
                            // A field that does not parse as a number throws and ends the scan,
                            // keeping the records already added.
                            if (caseBoretrack == 3 && Math.Abs(Convert.ToDouble(tempP)) != 9999 && Math.Abs(Convert.ToDouble(tempR)) != 9999)
                            {
                                result.ProbeDataList.Add(new dataBoretrackProbeData() { P = Convert.ToDouble(tempP) / 100, R = Convert.ToDouble(tempR) / 100, T = tempT });
                            }
                            tempP = "";
                            tempT = "";
                            tempR = "";
                            caseBoretrack = 1;
                        }
                        if (text.Substring(i, 1).ToLower() == "r")
                        {
                            caseBoretrack = 2;
                        }
                        if (text.Substring(i, 1).ToLower() == "t")
                        {
                            caseBoretrack = 3;
                        }
                        continue;
                    }
                    // Characters other than the markers, letters included, are appended to the
                    // current buffer; in state 0, before any marker, they are dropped.
                    switch (caseBoretrack)
                    {
                        case 1:
                            tempP += text.Substring(i, 1);
                            break;
                        case 2:
                            tempR += text.Substring(i, 1);
                            break;
                        case 3:
                            tempT += text.Substring(i, 1);
                            break;
                    }

                }
            }
            catch { }

            return result;
        }
        /// <summary>
        /// Same parser for a string received directly. One leading question mark is removed, and
        /// there is no toe-flag check. The string must not be empty, because its first character is
        /// read before the try.
        /// </summary>
        public static boretrackProbeData getBoretrackProbeData(string myString, bool useString)
        {
            if (myString.Substring(0, 1) == "?")
            {
                myString = myString.Substring(1);
            }

            boretrackProbeData result = new boretrackProbeData();
            result.ProbeDataList = new List<dataBoretrackProbeData>();
            try
            {
                string text = myString;
                string tempP = "";
                string tempR = "";
                string tempT = "";
                int caseBoretrack = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == "r" || text.Substring(i, 1).ToLower() == "t" || text.Substring(i, 1).ToLower() == ":")
                    {
                        if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == ":")
                        {
                            if (caseBoretrack == 3 && Math.Abs(Convert.ToDouble(tempP)) != 9999 && Math.Abs(Convert.ToDouble(tempR)) != 9999)
                            {
                                result.ProbeDataList.Add(new dataBoretrackProbeData() { P = Convert.ToDouble(tempP) / 100, R = Convert.ToDouble(tempR) / 100, T = tempT });
                            }
                            tempP = "";
                            tempT = "";
                            tempR = "";
                            caseBoretrack = 1;
                        }
                        if (text.Substring(i, 1).ToLower() == "r")
                        {
                            caseBoretrack = 2;
                        }
                        if (text.Substring(i, 1).ToLower() == "t")
                        {
                            caseBoretrack = 3;
                        }
                        continue;
                    }
                    switch (caseBoretrack)
                    {
                        case 1:
                            tempP += text.Substring(i, 1);
                            break;
                        case 2:
                            tempR += text.Substring(i, 1);
                            break;
                        case 3:
                            tempT += text.Substring(i, 1);
                            break;
                    }
                }
            }
            catch { }

            return result;
        }
        /// <summary>
        /// Parses a CDU file read into one string. Each character is tested on its own, and
        /// fixed-width fields are read right after it. R takes one digit into result.R. P takes two
        /// characters of hole number, skips one, and takes three of azimuth. T takes six characters
        /// of timing text. H takes three digits divided by 100. P05-090T001200H150 followed by a
        /// colon gives hole 5, azimuth 90, timing 001200 and H 1.5. A parse or length error ends
        /// the scan, and the profile being built is not added.
        /// </summary>
        public static boretrackCDUData getBoretrackCDUData(string address)
        {
            boretrackCDUData result = new boretrackCDUData();
            result.CduDataListProfiles = new List<profileBoretrackCDUData>();
            try
            {
                StreamReader reader = new StreamReader(address);
                string text = "";
                while (!reader.EndOfStream)
                {
                    text += reader.ReadLine();
                }
                reader.Close();
                var tempProfile = new profileBoretrackCDUData();
                tempProfile.listTiming = new List<dataBoretrackCDUData>();
                bool tempProfileComplete = false;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "r")
                    {
                        result.R = Convert.ToDouble(text.Substring(i + 1, 1));
                    }

                    if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == ":")
                    {
                        // tempProfileComplete stays true after the first P, so every later P or
                        // colon stores the current profile and starts a new one; text before the
                        // first P never creates a profile.
                        if (tempProfileComplete)
                        {
                            result.CduDataListProfiles.Add(tempProfile);
                            tempProfile = new profileBoretrackCDUData();
                            tempProfile.listTiming = new List<dataBoretrackCDUData>();
                        }
                        if (text.Substring(i, 1).ToLower() == "p")
                        {
                            tempProfile.holeNumber = Convert.ToDouble(text.Substring(i + 1, 2));
                            tempProfile.azimuth = Convert.ToDouble(text.Substring(i + 4, 3));
                            tempProfileComplete = true;
                        }
                    }
                    if (text.Substring(i, 1).ToLower() == "t")
                    {
                        tempProfile.listTiming.Add(new dataBoretrackCDUData()
                        {
                            T = text.Substring(i + 1, 6),
                        });
                    }

                    if (text.Substring(i, 1).ToLower() == "h")
                    {
                        tempProfile.H = Convert.ToDouble(text.Substring(i + 1, 3)) / 100;

                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Same CDU parser, for a string supplied directly.
        /// </summary>
        public static boretrackCDUData getBoretrackCDUData(string myString, bool useString)
        {
            boretrackCDUData result = new boretrackCDUData();
            result.CduDataListProfiles = new List<profileBoretrackCDUData>();
            try
            {
                string text = myString;
                var tempProfile = new profileBoretrackCDUData();
                tempProfile.listTiming = new List<dataBoretrackCDUData>();
                bool tempProfileComplete = false;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "r")
                    {
                        result.R = Convert.ToDouble(text.Substring(i + 1, 1));
                    }

                    if (text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == ":")
                    {
                        if (tempProfileComplete)
                        {
                            result.CduDataListProfiles.Add(tempProfile);
                            tempProfile = new profileBoretrackCDUData();
                            tempProfile.listTiming = new List<dataBoretrackCDUData>();
                        }
                        if (text.Substring(i, 1).ToLower() == "p")
                        {
                            tempProfile.holeNumber = Convert.ToDouble(text.Substring(i + 1, 2));
                            tempProfile.azimuth = Convert.ToDouble(text.Substring(i + 4, 3));
                            tempProfileComplete = true;
                        }
                    }
                    if (text.Substring(i, 1).ToLower() == "t")
                    {
                        tempProfile.listTiming.Add(new dataBoretrackCDUData()
                        {
                            T = text.Substring(i + 1, 6),
                        });
                    }

                    if (text.Substring(i, 1).ToLower() == "h")
                    {
                        tempProfile.H = Convert.ToDouble(text.Substring(i + 1, 3)) / 100;

                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Parses an RHD file read into one string. If an X appears anywhere, in either case, a
        /// single record flagged useInvalidData is returned instead. Otherwise marker letters
        /// select a buffer: R, F, P, B, H and W fill their own fields, while D, colon, C, Z and A
        /// discard what follows. A record is stored when the marker after its H arrives.
        /// F01P01R300B0150+04500B0200+09000H050 plus a colon gives F 1, P 1, R 300, H 0.5, W 0, and
        /// points 1.50/45.00 and 2.00/90.00.
        /// </summary>
        public static List<boretrackCableData> getBoretrackCableDataRHD(string address)
        {
            List<boretrackCableData> result = new List<boretrackCableData>();
            try
            {
                StreamReader reader = new StreamReader(address);
                string text = "";
                while (!reader.EndOfStream)
                {
                    text += reader.ReadLine();
                }
                reader.Close();
                if (text.Contains("X") || text.Contains("x"))
                {
                    result.Add(new boretrackCableData() { useInvalidData = true });
                    return result;
                }
                boretrackCableData singleResult = new boretrackCableData();
                string tempR = "";
                string tempF = "";
                string tempB = "";
                string tempH = "";
                string tempP = "";
                string tempW = "";
                int caseBoretrack = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "r" || text.Substring(i, 1).ToLower() == "f" || text.Substring(i, 1).ToLower() == "h"
                        || text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == "b" || text.Substring(i, 1).ToLower() == "d"
                        || text.Substring(i, 1).ToLower() == ":" || text.Substring(i, 1).ToLower() == "c"
                        || text.Substring(i, 1).ToLower() == "w" || text.Substring(i, 1).ToLower() == "z" || text.Substring(i, 1).ToLower() == "x" || text.Substring(i, 1).ToLower() == "a")
                    {
                        // Leaving the H state closes the record. F is set whenever it has digits,
                        // but the record is added only if R, P and H all have digits. R is kept as
                        // read, while H and W are divided by 100.
                        if (caseBoretrack == 5)
                        {
                            if (tempF != "")
                            {
                                singleResult.F = Convert.ToInt32(tempF);
                            }
                            if (tempR != "" && tempP != "" && tempH != "")
                            {
                                singleResult.P = Convert.ToInt32(tempP);
                                singleResult.R = Convert.ToDouble(tempR);
                                singleResult.H = Convert.ToDouble(tempH) / 100;
                                singleResult.W = tempW == "" ? 0 : Convert.ToDouble(tempW) / 100;
                                result.Add(singleResult);
                            }
                        }
                        switch (text.Substring(i, 1).ToLower())
                        {
                            case "w":
                                tempW = "";
                                caseBoretrack = 6;
                                break;
                            case "r":
                                tempR = "";
                                caseBoretrack = 1;
                                break;
                            case "f":
                                tempF = "";
                                caseBoretrack = 2;
                                break;
                            // P begins a new record object and clears the pending bearing pair.
                            // The R, F and W buffers are not cleared here, so their last values
                            // carry into later records until their own marker appears again.
                            case "p":
                                tempB = "";
                                singleResult = new boretrackCableData();
                                tempP = "";
                                caseBoretrack = 3;
                                break;
                            // H first stores the pending bearing pair, the last one before H, in
                            // the record's points.
                            case "h":
                                tempH = "";
                                caseBoretrack = 5;
                                if (tempB != "")
                                {
                                    var X = separeteCabledBoretrackString(tempB);
                                    var Inclination = X[0] / 100;
                                    var Heading = X[1] / 100;
                                    singleResult.data.Add(new boretrackCableProfile() { Heading = Heading, Inclination = Inclination });
                                }
                                break;
                            // B, or x, stores the previous pair if there is one and starts
                            // collecting the next. Each pair is split by
                            // separeteCabledBoretrackString at the sign before the heading, and
                            // both parts are divided by 100.
                            case "b":
                            case "x":
                                if (tempB != "")
                                {
                                    var X = separeteCabledBoretrackString(tempB);
                                    var Inclination = X[0] / 100;
                                    var Heading = X[1] / 100;
                                    singleResult.data.Add(new boretrackCableProfile() { Heading = Heading, Inclination = Inclination });
                                }
                                tempB = "";
                                caseBoretrack = 4;
                                break;
                            // The remaining markers (D, colon, C, Z and A) switch to state 0, so
                            // the characters after them are dropped. The digits that saveRHD
                            // writes after C are skipped this way.
                            default:
                                if (text.Substring(i, 1) != "+" && text.Substring(i, 1) != "-")
                                    caseBoretrack = 0;
                                break;
                        }


                        continue;
                    }
                    switch (caseBoretrack)
                    {
                        case 1:
                            tempR += text.Substring(i, 1);
                            break;
                        case 2:
                            tempF += text.Substring(i, 1);
                            break;
                        case 3:
                            tempP += text.Substring(i, 1);
                            break;
                        case 4:
                            tempB += text.Substring(i, 1);
                            break;
                        case 5:
                            tempH += text.Substring(i, 1);
                            break;
                        case 6:
                            tempW += text.Substring(i, 1);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Any parse failure ends the scan and returns the records already stored.
            return result;
        }
        /// <summary>
        /// Same RHD parser for text received directly. There is no X check here, so x acts like B.
        /// </summary>
        public static List<boretrackCableData> getBoretrackCableDataRHD(string text, bool fromDevice)
        {
            List<boretrackCableData> result = new List<boretrackCableData>();
            try
            {
                boretrackCableData singleResult = new boretrackCableData();
                string tempR = "";
                string tempF = "";
                string tempB = "";
                string tempH = "";
                string tempP = "";
                string tempW = "";
                int caseBoretrack = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text.Substring(i, 1).ToLower() == "r" || text.Substring(i, 1).ToLower() == "f" || text.Substring(i, 1).ToLower() == "h"
                        || text.Substring(i, 1).ToLower() == "p" || text.Substring(i, 1).ToLower() == "b" || text.Substring(i, 1).ToLower() == "d"
                        || text.Substring(i, 1).ToLower() == ":" || text.Substring(i, 1).ToLower() == "c"
                        || text.Substring(i, 1).ToLower() == "w" || text.Substring(i, 1).ToLower() == "z" || text.Substring(i, 1).ToLower() == "x" || text.Substring(i, 1).ToLower() == "a")
                    {
                        if (caseBoretrack == 5)
                        {
                            if (tempF != "")
                            {
                                singleResult.F = Convert.ToInt32(tempF);
                            }
                            if (tempR != "" && tempP != "" && tempH != "")
                            {
                                singleResult.P = Convert.ToInt32(tempP);
                                singleResult.R = Convert.ToDouble(tempR);
                                singleResult.H = Convert.ToDouble(tempH) / 100;
                                singleResult.W = tempW == "" ? 0 : Convert.ToDouble(tempW) / 100;
                                result.Add(singleResult);
                            }

                        }

                        switch (text.Substring(i, 1).ToLower())
                        {
                            case "w":
                                tempW = "";
                                caseBoretrack = 6;
                                break;
                            case "r":
                                tempR = "";
                                caseBoretrack = 1;
                                break;
                            case "f":
                                tempF = "";
                                caseBoretrack = 2;
                                break;
                            case "p":
                                tempB = "";
                                singleResult = new boretrackCableData();
                                tempP = "";
                                caseBoretrack = 3;
                                break;
                            case "h":
                                tempH = "";
                                caseBoretrack = 5;
                                if (tempB != "")
                                {
                                    var X = separeteCabledBoretrackString(tempB);
                                    var Inclination = X[0] / 100;
                                    var Heading = X[1] / 100;
                                    singleResult.data.Add(new boretrackCableProfile() { Heading = Heading, Inclination = Inclination });
                                }
                                break;
                            case "b":
                            case "x":
                                if (tempB != "")
                                {
                                    var X = separeteCabledBoretrackString(tempB);
                                    var Inclination = X[0] / 100;
                                    var Heading = X[1] / 100;
                                    singleResult.data.Add(new boretrackCableProfile() { Heading = Heading, Inclination = Inclination });
                                }
                                tempB = "";
                                caseBoretrack = 4;
                                break;
                            default:
                                if (text.Substring(i, 1) != "+" && text.Substring(i, 1) != "-")
                                    caseBoretrack = 0;
                                break;
                        }
                        continue;
                    }
                    switch (caseBoretrack)
                    {
                        case 1:
                            tempR += text.Substring(i, 1);
                            break;
                        case 2:
                            tempF += text.Substring(i, 1);
                            break;
                        case 3:
                            tempP += text.Substring(i, 1);
                            break;
                        case 4:
                            tempB += text.Substring(i, 1);
                            break;
                        case 5:
                            tempH += text.Substring(i, 1);
                            break;
                        case 6:
                            tempW += text.Substring(i, 1);
                            break;
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Reads a comma-separated DM4 file into records, one per profile, and asks the user to
        /// pick a job when the records belong to more than one. Two layouts are handled, chosen by
        /// isNewDm4 over the whole file. In one, the first field is a label naming the value; in
        /// the other, the first field is 4 and the second is a code. Each row is parsed under its
        /// own try, so a bad row, or a data row before any profile, is skipped.
        /// </summary>
        public static List<boretrackCableData> getBoretrackCableDataDM4(string address, Main Main)
        {
            List<boretrackCableData> result = new List<boretrackCableData>();
            try
            {
                string tempJob = "";
                double unitR = 0;
                StreamReader reader = new StreamReader(address);
                List<List<string>> text = new List<List<string>>();
                while (!reader.EndOfStream)
                {
                    var temp = getDm4FromString(reader.ReadLine());
                    if (temp.Count > 0)
                        text.Add(temp);
                }
                reader.Close();
                for (int i = 0; i < text.Count; i++)
                {
                    try
                    {
                        // Labels are matched as lower-case substrings in this order: job, profile
                        // number, depth in metres, incrm in metres, sonde data point. The first
                        // match decides.
                        if (isNewDm4(text))
                        {
                            if (text[i].Count >= 2)
                            {
                                if (text[i][0].ToLower().Contains("job"))
                                {
                                    tempJob = text[i][1];
                                }
                                else if (text[i][0].ToLower().Contains("profile number"))
                                {
                                    result.Add(new boretrackCableData() { P = (Convert.ToInt32(text[i][1])), Job = tempJob, data = new List<boretrackCableProfile>() });
                                }
                                else if (text[i][0].ToLower().Contains("depth in metres"))
                                {
                                    unitR = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][1]);
                                }
                                else if (text[i][0].ToLower().Contains("incrm in metres"))
                                {
                                    // R is the increment, and H is the remainder of the stored
                                    // depth divided by it: depth 12.5 and increment 3 give H 0.5.
                                    // The depth row must come first; otherwise the starting depth
                                    // of 0 gives H 0.
                                    result.Last().R = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][1]);
                                    result.Last().H = unitR % result.Last().R;
                                }
                                else if (text[i][0].ToLower().Contains("sonde data point"))
                                {
                                    // Data points take their heading from field 2 and their
                                    // inclination from field 3.
                                    result.Last().data.Add(new boretrackCableProfile() { Heading = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][2]), Inclination = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][3]) });
                                }
                            }
                        }
                        else if (text[i].Count >= 3 && Convert.ToInt32(text[i][0]) == 4)
                        {
                            // Numeric layout: code 1 sets the job, 3 starts a profile, 5 stores
                            // the depth, 6 sets R and H as in the labelled layout, and 7 adds a
                            // point with heading from field 3 and inclination from field 4.
                            switch (Convert.ToInt32(text[i][1]))
                            {
                                case 1:
                                    tempJob = text[i][2];
                                    break;
                                case 3:
                                    result.Add(new boretrackCableData() { P = Convert.ToInt32(text[i][2]), Job = tempJob, data = new List<boretrackCableProfile>() });
                                    break;
                                case 5:
                                    unitR = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][2]);
                                    break;
                                case 6:
                                    result.Last().R = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][2]);
                                    result.Last().H = unitR % result.Last().R;
                                    break;
                                case 7:
                                    if (text.Count > 4)
                                    {
                                        result.Last().data.Add(new boretrackCableProfile() { Heading = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][3]), Inclination = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i][4]) });

                                    }

                                    break;
                            }
                        }
                    }
                    catch
                    {

                    }
                }

            }
            catch
            {

            }
            // Reset before the dialog, so that -1 afterwards means no job was chosen.
            Main.selectedIndexBoretrakJob = -1;
            if (result.Count > 0)
            {
                List<string> allJobs = new List<string>();
                allJobs = result.Select(x => x.Job).Distinct().ToList();
                // With one job, or none, every record is kept and no question is asked.
                if (allJobs.Count > 1)
                {
                    SelectJob selectJob = new SelectJob(allJobs, Main);
                    selectJob.ShowDialog();
                    // Closing the dialog without a choice discards every record and warns the
                    // user.
                    if (Main.selectedIndexBoretrakJob == -1)
                    {
                        result = new List<boretrackCableData>();
                        System.Windows.Forms.MessageBox.Show("You must select a job!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        var myJob = allJobs[Main.selectedIndexBoretrakJob];
                        result = result.Where(x => x.Job == myJob).ToList();
                    }
                }
            }

            // Each record's points are stored in the reverse of their file order, so the last
            // point read comes first.
            for (int d = 0; d < result.Count; d++)
            {
                var resultData = new List<boretrackCableProfile>();
                for (int i = result[d].data.Count - 1; i >= 0; i--)
                {
                    resultData.Add(result[d].data[i]);
                }
                result[d].data = resultData;
            }

            return result;
        }

        /// <summary>
        /// True when any field of any row contains depth in metres or incrm in metres, in any
        /// letter case; any exception gives false.
        /// </summary>
        public static bool isNewDm4(List<List<string>> list)
        {
            try
            {
                if (list.Any(x => x.Any(p => p.ToLower().Contains("depth in metres") || p.ToLower().Contains("incrm in metres"))))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a semicolon-delimited QPH file by walking row indexes. A project row sets the job
        /// from the first field two rows below. A row of two or three fields whose first two fields
        /// are the same integer starts a profile. The next row holds the point count, row +2 holds
        /// H and row +4 a value used for R. The points start at row +8, one per row, each with
        /// heading then inclination. Errors skip only the current row. Job choice and point
        /// reversal work as in the DM4 reader.
        /// </summary>
        public static List<boretrackCableData> getBoretrackCableDataQPH(string address, Main Main)
        {
            List<boretrackCableData> result = new List<boretrackCableData>();
            try
            {
                string tempJob = "";
                StreamReader reader = new StreamReader(address);
                List<List<string>> text = new List<List<string>>();
                while (!reader.EndOfStream)
                {
                    var temp = getQPHFromString(reader.ReadLine());
                    if (temp.Count > 0)
                        text.Add(temp);
                }
                reader.Close();
                int i = 0;
                bool finish = false;
                while (!finish)
                {
                    try
                    {
                        if (text[i][0].ToLower() == "project")
                        {
                            i += 2;
                            tempJob = text[i][0];
                        }

                        if (text[i].Count == 2 || text[i].Count == 3)
                        {
                            int tempInt;
                            if (text[i][0] == text[i][1] && Int32.TryParse(text[i][0], out tempInt))
                            {
                                result.Add(new boretrackCableData() { P = Convert.ToInt32(text[i][0]), Job = tempJob, data = new List<boretrackCableProfile>() });

                                var lenght = Convert.ToDouble(text[i + 1][0]);
                                result.Last().H = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i + 2][0]);
                                // R spreads the row +4 value, minus 1 and minus H, over count-2
                                // intervals. A value of 18.5, H 0.5 and ten points give (18.5 - 1
                                // - 0.5) / 8 = 2.125.
                                result.Last().R = (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i + 4][0]) - 1 - result.Last().H) / (lenght - 2);

                                for (int j = 0; j < (int)lenght; j++)
                                {
                                    result.Last().data.Add(new boretrackCableProfile() { Heading = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i + (8 + j)][0]), Inclination = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[i + (8 + j)][1]) });
                                }
                                // Together with the loop's own step, this moves to the row just
                                // after the last point: 7 + count here, plus 1 below, reaches row
                                // +8+count.
                                i += (7 + (int)lenght);
                            }

                        }
                    }
                    catch
                    {

                    }
                    // Every pass advances at least one row, so a row that throws is skipped rather
                    // than retried.
                    i++;
                    if (i >= text.Count)
                    {
                        finish = true;
                    }
                }
            }
            catch
            {

            }
            Main.selectedIndexBoretrakJob = -1;

            if (result.Count > 0)
            {
                List<string> allJobs = new List<string>();
                allJobs = result.Select(x => x.Job).Distinct().ToList();
                if (allJobs.Count > 1)
                {
                    SelectJob selectJob = new SelectJob(allJobs, Main);
                    selectJob.ShowDialog();
                    if (Main.selectedIndexBoretrakJob == -1)
                    {
                        result = new List<boretrackCableData>();
                        System.Windows.Forms.MessageBox.Show("You must select a job!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        var myJob = allJobs[Main.selectedIndexBoretrakJob];
                        result = result.Where(x => x.Job == myJob).ToList();
                    }
                }
            }

            for (int d = 0; d < result.Count; d++)
            {
                var resultData = new List<boretrackCableProfile>();
                for (int i = result[d].data.Count - 1; i >= 0; i--)
                {
                    resultData.Add(result[d].data[i]);
                }
                result[d].data = resultData;
            }

            return result;
        }

        /// <summary>
        /// Splits on commas with the same rules as getQPGFromString: empty fields between commas
        /// are kept, and a trailing empty field is dropped.
        /// </summary>
        public static List<string> getDm4FromString(string line)
        {
            List<string> results = new List<string>();
            try
            {
                bool ciclo = true;
                while (ciclo)
                {
                    var encontrarSignoMenor = line.IndexOf(",");
                    if (encontrarSignoMenor == -1)
                    {
                        if (line.Length > 0)
                            results.Add(line);
                        ciclo = false;
                        break;
                    }
                    else
                    {
                        results.Add(line.Substring(0, encontrarSignoMenor));
                        try
                        {
                            line = line.Substring(encontrarSignoMenor + 1);
                        }
                        catch
                        {
                            ciclo = false;
                            break;
                        }
                    }
                }

                return results;
            }
            catch
            {
                return results;
            }
        }

        /// <summary>
        /// Reads every point of a LAS or LAZ file through laszip into X, Y, Z strings. The point
        /// count comes from the header's number_of_point_records. Each point's coordinates come
        /// from laszip_get_coordinates and are turned into text using the current culture. On an
        /// exception the array is returned as it stands, with null entries for points not yet read,
        /// or empty if the failure came before the array was created.
        /// </summary>
        public static List<string>[] getLAZ(string address)
        {
            List<string>[] result = new List<string>[0];
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();

                laszip_dll laszip = new laszip_dll();

                bool is_compressed = true;

                laszip.laszip_open_reader(address, ref is_compressed);

                uint npoints = laszip.header.number_of_point_records;

                double[] coordinates = new double[3];

                result = new List<string>[npoints];

                for (int i = 0; i < npoints; i++)
                {
                    laszip.laszip_read_point();
                    laszip.laszip_get_coordinates(coordinates);
                    result[i] = new List<string> { coordinates[0].ToString(), coordinates[1].ToString(), coordinates[2].ToString() };

                }

                laszip.laszip_close_reader();
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Reads vertices and triangular faces from OBJ-like text. Vertices are rounded to 3
        /// decimals. Face indices are changed from 1-based to 0-based, and polygons are split
        /// into a fan of triangles around their first vertex.
        /// </summary>
        public static readOBJFile readOBJ(string address)
        {
            try
            {
                List<List<double>> pointsOBJ = new List<List<double>>();
                List<int> index = new List<int>();

                // Splitting on newline alone leaves carriage returns from Windows line ends; they
                // are removed a few steps further on.
                var data = File.ReadAllText(address).Split('\n').ToList().Where(x => x.Count() > 0).ToList();
                // Keeps lines that mention vertices or faces, in either the labelled form or the v
                // and f form; the next step drops the Vertices: and Faces: count lines.
                data = data.Where(x => x.Contains("Vertice") || x.Contains("Face") || x.Contains("v ") || x.Contains("f ")).ToList();
                data = data.Where(x => !x.Contains("Vertices:") && !x.Contains("Faces:")).ToList();
                // Lines of 2 characters or fewer are dropped, as they cannot hold vertex or face
                // data.
                data = data.Select(x => x.Replace("\n", "")).Select(x => x.Replace("\r", "")).ToList().Where(x => x.Length > 2).ToList();

                for (int i = 0; i < data.Count; i++)
                {
                    // Removes up to ten leading spaces, so the prefix tests find the keyword at
                    // position 0.
                    for (int j = 0; j < 10 && data[i].Substring(0, 1) == " "; j++)
                        data[i] = data[i].Substring(1);

                    // Vertex lines start with vertices or with v and a space. Splitting on v
                    // allows several vertices on one line. Each piece with at least three tokens
                    // gives a point from its first three, rounded to three decimals: v 1.23456 2 3
                    // gives 1.235, 2, 3.
                    if (data[i].Length > 2)
                        if ((data[i].Length > 8 && data[i].Substring(0, 8).ToLower() == "vertices") || data[i].Substring(0, 2).ToLower() == "v ")
                        {
                            var result = data[i].Split('v').ToList();
                            result = result.Where(x => x != "" && x != " ").ToList();
                            for (int j = 0; j < result.Count; j++)
                            {
                                var result1 = result[j].Split(' ').ToList();
                                result1 = result1.Where(x => x != "" && x != " ").ToList();
                                if (result1.Count >= 3)
                                {
                                    pointsOBJ.Add(new List<double> { Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(result1[0]),3),
                                        Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(result1[1]),3),
                                        Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(result1[2]),3) });
                                }
                            }
                        }

                    // Face lines must be longer than five characters and start with faces or with
                    // f and a space; shorter lines are not read as faces.
                    if (data[i].Length > 5)
                        if (data[i].Substring(0, 5).ToLower() == "faces" || data[i].Substring(0, 2).ToLower() == "f ")
                        {
                            var result = data[i].Split('f').ToList();
                            result = result.Where(x => x != "" && x != " ").ToList();
                            for (int j = 0; j < result.Count; j++)
                            {
                                var result1 = result[j].Split(' ').ToList();
                                result1 = result1.Where(x => x != "" && x != " ").ToList();
                                if (result1.Count >= 3)
                                {
                                    try
                                    {
                                        // Each token is cut at its first slash, so 4/1/2
                                        // contributes vertex 4. The polygon becomes a fan from its
                                        // first vertex: f 1 2 3 4 gives triangles 0,1,2 and 0,2,3
                                        // after the shift to zero-based. A token that fails to
                                        // convert stops that face, but triangles already added
                                        // from it stay.
                                        int v1 = Convert.ToInt32((result1[0]).Split('/')[0]);
                                        for (int k = 2; k < result1.Count; k++)
                                        {
                                            int v2 = Convert.ToInt32((result1[k - 1]).Split('/')[0]);
                                            int v3 = Convert.ToInt32((result1[k]).Split('/')[0]);
                                            index.AddRange(new List<int>() { v1 - 1, v2 - 1, v3 - 1 });
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                            }
                        }
                }
                return new readOBJFile() { index = index, pointsOBJ = pointsOBJ };
            }
            catch (Exception ex)
            {

            }

            // After any exception the returned object has its fields at their defaults, not the
            // partial lists.
            return new readOBJFile();
        }

        /// <summary>
        /// Same semicolon split as getQPGFromString, used for QPH rows.
        /// </summary>
        public static List<string> getQPHFromString(string line)
        {
            List<string> results = new List<string>();
            try
            {
                bool ciclo = true;
                while (ciclo)
                {
                    var encontrarSignoMenor = line.IndexOf(";");
                    if (encontrarSignoMenor == -1)
                    {
                        if (line.Length > 0)
                            results.Add(line);
                        ciclo = false;
                        break;
                    }
                    else
                    {
                        results.Add(line.Substring(0, encontrarSignoMenor));
                        try
                        {
                            line = line.Substring(encontrarSignoMenor + 1);
                        }
                        catch
                        {
                            ciclo = false;
                            break;
                        }
                    }
                }

                return results;
            }
            catch
            {
                return results;
            }
        }
        /// <summary>
        /// Splits a bearing pair at the first plus or minus after position 0. A leading sign stays
        /// with the first number, and the sign found belongs to the second: 0150+04500 gives 150
        /// and 4500, and -0150-04500 gives -150 and -4500. With no such sign the list is empty. If
        /// only the second part fails to parse, the list holds just the first number.
        /// </summary>
        public static List<double> separeteCabledBoretrackString(string B)
        {
            var result = new List<double>();
            try
            {
                for (int i = 1; i < B.Length; i++)
                {
                    if (B.Substring(i, 1) == "+" || B.Substring(i, 1) == "-")
                    {
                        result.Add(Convert.ToDouble(B.Substring(0, i)));
                        result.Add(Convert.ToDouble(B.Substring(i)));
                        break;
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Exports all boreholes to iREDES XML. IredesOptions is shown modally after resultIredes
        /// is reset to -1. A result of 0 cancels, 2 writes X, Y, Z, and 3 writes Y, X, Z; any other
        /// value leaves Holes empty and exports that. Coordinates are the local positions plus the
        /// configured initial coordinates, times 3.28084 if the user chooses feet. Holes are
        /// ordered by Number and serialised to JSON for iREDES.GenerateXML. Returns a status text
        /// or the exception message.
        /// </summary>
        public static string exportIredes(Main Main, string addressSave)
        {
            float feetFactor;

            try
            {
                feetFactor = 1;

                Main.resultIredes = -1;
                new IredesOptions(false, Main) { Owner = Main }.ShowDialog();

                if (Main.getConfiguration().ShowCoordinatesInFeet)
                    if (MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        feetFactor = 3.28084f;
                    }


                string Holes = "";

                switch (Main.resultIredes)
                {
                    case 0:
                        return "Operation canceled...";
                    case 2:
                        var iniCoor = Main.getConfiguration().getInitialCoordinates();
                        Holes = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.OrderBy(x => x.Number)
                            .Select(x =>
                            {
                                // Collar and toe Z are worked out once and logged. A collar at
                                // local Z 5 with an initial Z of 100 gives 105, or 105 × 3.28084 =
                                // 344.49 in feet.
                                var startZ = (x.Position.Z + iniCoor[2]) * feetFactor;
                                var toeZ = (x.getToePosition().Z + iniCoor[2]) * feetFactor;
                                Console.WriteLine($"Hole {x.Number} - CollarZ: {x.Position.Z} + {iniCoor[2]} * {feetFactor} = {startZ}");
                                Console.WriteLine($"Hole {x.Number} - ToeZ: {x.getToePosition().Z} + {iniCoor[2]} * {feetFactor} = {toeZ}");
                                // Diameter and Number are written as they are; only the positions
                                // get the feet factor.
                                return new
                                {
                                    StartPoint = new List<double>
                                    {
                                        (x.Position.X + iniCoor[0]) * feetFactor,
                                        (x.Position.Y + iniCoor[1]) * feetFactor,
                                        startZ
                                    },
                                    EndPoint = new List<double>
                                    {
                                        (x.getToePosition().X + iniCoor[0]) * feetFactor,
                                        (x.getToePosition().Y + iniCoor[1]) * feetFactor,
                                        toeZ
                                    },
                                    Diameter = x.Diameter,
                                    Number = x.Number
                                };
                            }


                                ).ToList());
                        break;
                    case 3:
                        // Option 3 puts Y before X in both points; Z and diameter are handled as
                        // in option 2.
                        Holes = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.OrderBy(x => x.Number)
                            .Select(x => new
                            {
                                StartPoint = new List<double>()
                                {
                        (x.Position.Y+Main.getConfiguration().getInitialCoordinates()[1])*feetFactor,
                        (x.Position.X+Main.getConfiguration().getInitialCoordinates()[0])*feetFactor,
                        (x.Position.Z+Main.getConfiguration().getInitialCoordinates()[2])*feetFactor
                                },
                                EndPoint = new List<double>()
                                {
                        (x.getToePosition().Y+Main.getConfiguration().getInitialCoordinates()[1])*feetFactor,
                        (x.getToePosition().X+Main.getConfiguration().getInitialCoordinates()[0])*feetFactor,
                        (x.getToePosition().Z+Main.getConfiguration().getInitialCoordinates()[2])*feetFactor
                                },
                                Diameter = x.Diameter,
                                Number = x.Number
                            }).ToList());
                        break;
                }


                string stockify;
                try
                {
                    stockify = new iREDES().GenerateXML(Holes, "", "L");
                    // Encoding.ASCII writes any non-ASCII character as a question mark.
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(stockify);
                    File.WriteAllBytes(addressSave, bytes);
                    return "File exported...";
                }

                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Writes the design to a JSON file in the ExportModel shape that ImportSeveralHoles reads
        /// back. Each borehole becomes a BoreholeModel with its local position, not offset by the
        /// initial coordinates. A detonating time of -1 is written as null. The model also carries
        /// every drag flow that starts at the hole and the first path connection that starts at it.
        /// The file also gets the terrain corners and the XY convex hull of the triangulation in
        /// angular order. Returns true with a status text, or false with the exception message.
        /// </summary>
        public static bool ExportJson(Main Main, string addressSave, out string result)
        {
            try
            {
                // Create an instance of the ExportModel
                ExportModel exportModel = new ExportModel();

                // Create a list of BoreholeModel objects
                List<BoreholeModel> boreholeModels = new List<BoreholeModel>();

                // Only logs the drag flows; nothing here changes them.
                foreach (var auxDragFlow in Main.ListAuxDragFlow)
                {
                    Console.WriteLine($"Aux from id:{auxDragFlow.from}");
                }

                foreach (var borehole in Main.getTerrain().BoreholesList)
                {
                    Console.WriteLine($"borehole.GlobalId:{borehole.GlobalId}");
                    // Drag flows and path connections are linked to a hole by GlobalId, the same
                    // key the import uses to match them.
                    var listAuxDragFlows = Main.ListAuxDragFlow.FindAll(la => la.from == borehole.GlobalId);
                    var connectionPath = Main.EditPath.Connections.Find(ep => ep.b1.GlobalId == borehole.GlobalId);
                    // The float diameter is converted through decimal so that the double keeps the
                    // short decimal value. 0.1f cast straight to double reads 0.100000001490116;
                    // through decimal it reads 0.1.
                    var auxBorehole = new BoreholeModel
                    {
                        ID = borehole.GlobalId,
                        Label = borehole.Label,
                        Number = borehole.Number,
                        Diameter = (double)(decimal)borehole.Diameter,
                        Position = new Position
                        {
                            X = borehole.Position.X,
                            Y = borehole.Position.Y,
                            Z = borehole.Position.Z
                        },
                        DetonatingTiming = borehole.DetonatingTime == -1 ? null : borehole.DetonatingTime,
                    };

                    if (listAuxDragFlows.Count > 0)
                    {
                        // Create drag connection
                        auxBorehole.DragConnections = listAuxDragFlows.Select(auxDragFlow => new DragConnectionModel
                        {
                            ID = null,
                            IDBoreholeFrom = auxDragFlow.from,
                            IDBoreholeTo = auxDragFlow.to,
                            PositionBoreholeFrom = new Position
                            {
                                X = auxDragFlow.fromPosition.X,
                                Y = auxDragFlow.fromPosition.Y,
                                Z = auxDragFlow.fromPosition.Z
                            },
                            PositionBoreholeTo = new Position
                            {
                                X = auxDragFlow.toPosition.X,
                                Y = auxDragFlow.toPosition.Y,
                                Z = auxDragFlow.toPosition.Z
                            },
                            Timing = auxDragFlow.interval
                        }).ToList();
                    }


                    if (connectionPath != null)
                    {
                        // Create connection
                        auxBorehole.Connection = new ConnectionModel
                        {
                            IDBoreholeFrom = connectionPath.b1.GlobalId,
                            IDBoreholeTo = connectionPath.b2.GlobalId,
                            PositionBoreholeFrom = new Position
                            {
                                X = connectionPath.b1.Position.X,
                                Y = connectionPath.b1.Position.Y,
                                Z = connectionPath.b1.Position.Z
                            },
                            PositionBoreholeTo = new Position
                            {
                                X = connectionPath.b2.Position.X,
                                Y = connectionPath.b2.Position.Y,
                                Z = connectionPath.b2.Position.Z
                            },
                            GroupLetter = connectionPath.PathLabel,
                            PathNumber = connectionPath.pathNumber,
                            OrderNumber = connectionPath.order
                        };
                    }


                    boreholeModels.Add(auxBorehole);
                }


                // Synchronize set to true is what lets ImportSeveralHoles apply this file;
                // importing a file where it is false changes nothing.
                exportModel.Synchronize = true;
                // Assign the list of BoreholeModel objects to the ExportModel
                exportModel.ListBoreHoleModel = boreholeModels;

                exportModel.TerrainModel = GetTerrainModel(Main);

                // The hull comes from ConvexHull.getPoly over the triangulation vertices, sorted
                // by angle around its centroid, and is written with Z 0.
                var polygonPoints = MathematicalAndLogicalClass.ConvexHull.getPoly(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                polygonPoints = SortPolygonPoints(polygonPoints);


                exportModel.TerrainConvexHullVertices = polygonPoints.Select(v => new VectorModel
                {
                    X = v.X,
                    Y = v.Y,
                    Z = 0
                }).ToList();

                // Serialize the ExportModel object to JSON format
                string json = JsonConvert.SerializeObject(exportModel, Newtonsoft.Json.Formatting.Indented);

                // Write the JSON to a file
                File.WriteAllText(addressSave, json);

                result = "File exported...";
                return true;
                
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds the terrain outline from the first cell of Sector1. Limites entries 0 to 3 are
        /// taken as bottom-left, bottom-right, top-right and top-left, together with the cell's
        /// Center, all with Z set to 0. Any exception, such as an empty sector, returns null.
        /// </summary>
        public static TerrainModel GetTerrainModel(Main Main)
        {
            try
            {
                var limits = Main.getTriangulation().Sector1.First().First().Limites;

                var botLeftModel = GetVectorModel(limits[0]);
                var botRightModel = GetVectorModel(limits[1]);
                var topRightModel = GetVectorModel(limits[2]);
                var topLeftModel = GetVectorModel(limits[3]);
                var centerModel = GetVectorModel(Main.getTriangulation().Sector1.First().First().Center);

                return new TerrainModel
                {
                    TopLeft = topLeftModel,
                    TopRight = topRightModel,
                    BottomLeft = botLeftModel,
                    BottomRight = botRightModel,
                    Center = centerModel
                };
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Orders points by their angle around the centroid in the XY plane, from -180 to 180
        /// degrees. This runs counter-clockwise, starting just past the negative X direction. The
        /// corners of a square around the origin come out as (-1,-1), (1,-1), (1,1), (-1,1). An
        /// empty list throws from Average. Z is kept on the points but not used for ordering.
        /// </summary>
        public static List<Vector3> SortPolygonPoints(List<Vector3> points)
        {
            System.Numerics.Vector3 centroid = new System.Numerics.Vector3(
                    points.Average(p => p.X),
                    points.Average(p => p.Y),
                    points.Average(p => p.Z)
                );

            var anglePoints = points.Select(p => new System.Numerics.Vector2(p.X, p.Y)).ToList();
            var angles = anglePoints.Select(p => Math.Atan2(p.Y - centroid.Y, p.X - centroid.X)).ToList();

            var sortedPoints = points.Zip(angles, (point, angle) => new { Point = point, Angle = angle })
                                        .OrderBy(item => item.Angle)
                                        .Select(item => item.Point)
                                        .ToList();

            return sortedPoints;
        }

        /// <summary>
        /// Copies X and Y and sets Z to 0.
        /// </summary>
        private static VectorModel GetVectorModel(Vector3 vector)
        {
            return new VectorModel
            {
                X = vector.X,
                Y = vector.Y,
                Z = 0
            };
        }

        /// <summary>
        /// Moves a file into an archive folder, adding a timestamp to the second to its name, then
        /// trims that folder. A relative folder name makes a subfolder next to the file; an
        /// absolute one is used as given, as Path.Combine does. plan.json becomes plan_, fourteen
        /// digits, then .json. Two archivals of the same name within one second clash and File.Move
        /// throws. Like every failure here, that is only written to the console.
        /// </summary>
        public static void ArchiveFile(string filePath, string archiveDirectory)
        {
            try
            {
                // Ensure the archive directory exists
                archiveDirectory = Path.Combine(Path.GetDirectoryName(filePath), archiveDirectory);
                if (!Directory.Exists(archiveDirectory))
                {
                    Directory.CreateDirectory(archiveDirectory);
                }

                // Define the path for the archive file
                string fileName = Path.GetFileName(filePath);
                string newFilePath = Path.Combine(archiveDirectory, fileName);

                // Add a timestamp to the new file name to ensure uniqueness
                string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                string fileExtension = Path.GetExtension(filePath);
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
                newFilePath = Path.Combine(archiveDirectory, fileNameWithoutExtension + "_" + timestamp + fileExtension);

                // Move the file to the archive directory
                File.Move(filePath, newFilePath);

                // Manage the number of files in the archive directory
                ManageArchiveFiles(archiveDirectory, 10);

                Console.WriteLine($"File archived to {newFilePath}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"An error occurred: {ex.Message}");
            }
        }

        /// <summary>
        /// Counts every file in the folder, archived or not, ordered by creation time. When there
        /// are more than maxCount it deletes only the oldest, so one call removes at most one file.
        /// With the limit of 10 used by ArchiveFile, an eleventh file causes the first to be
        /// removed.
        /// </summary>
        private static void ManageArchiveFiles(string directory, int maxCount)
        {
            var files = new DirectoryInfo(directory).GetFiles().OrderBy(f => f.CreationTime).ToList();
            if (files.Count > maxCount)
            {
                try
                {
                    files.First().Delete();
                    Console.WriteLine($"Deleted oldest file: {files.First().FullName}");

                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Failed to delete file: {ex.Message}");
                }

            }
        }

        /// <summary>
        /// Applies a JSON file in the ExportModel shape to the current design. Nothing changes if
        /// the file is missing, fails to deserialize, or has Synchronize false. The steps run in
        /// order: offer to delete holes missing from the file, update or create holes, then drag
        /// flows, then path connections, then DragConnection.UpdateTimings. Path connections look
        /// holes up by GlobalId, so the holes must exist first. A failure in the delete step is
        /// logged and the import continues.
        /// </summary>
        public static void ImportSeveralHoles(Main main, string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                var json = System.IO.File.ReadAllText(filePath);
                try
                {
                    var severalHoleModel = JsonConvert.DeserializeObject<ExportModel>(json);
                    if (!severalHoleModel.Synchronize)
                    {
                        return;
                    }

                    var listSeveralHoleModel = severalHoleModel.ListBoreHoleModel;
                    // Path connections are collected from the file's list before any hole is
                    // deleted or created.
                    var listConnections = listSeveralHoleModel.Where(h => h.Connection != null).
                                Select(h => h.Connection).
                                ToList();


                    try
                    {
                        AskToDeleteHoles(listSeveralHoleModel, main);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Error ImportSeveralHoles when deleting holes, ex.message:{ex.Message}");
                        Class.Logging.Logger.LogException(ex);
                    }
                    
                    ProcessBoreHoles(listSeveralHoleModel, main);
                    ProcessDragConnections(listSeveralHoleModel, main);
                    ProcessPathConnections(listConnections, main);

                    main.DragConnection.UpdateTimings();

                }
                catch (JsonException jsonEx)
                {
                    MessageBox.Show("Error deserializing JSON: " + jsonEx.Message);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occurred: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Import file not found...");
            }
        }


        /// <summary>
        /// New holes use the database's default borehole configuration. Existing holes are matched
        /// by GlobalId and updated; the rest are created.
        /// </summary>
        private static void ProcessBoreHoles(List<BoreholeModel> holes, Main main)
        {
            var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
            foreach (var currentHole in holes)
            {
                var holeFound = main.getTerrain().BoreholesList.Find(hole => hole.GlobalId == currentHole.ID);
                if (holeFound != null)
                {
                    Console.WriteLine($"Opit1 and severalHoleModel contains same hole with id:" + currentHole.ID);
                    updateHoleData(holeFound, currentHole, main);
                }
                else
                {
                    Console.WriteLine($"Opit1 and severalHoleModel differs hole with id :" + currentHole.ID);
                    CreateNewBoreHole(currentHole, config, main);
                }
            }
        }



        /// <summary>
        /// Creates a production hole at the file's X and Y, taking Z from
        /// FindAltitud.GetXyzPosition at that spot, so the file's Z is not used. A null detonating
        /// time becomes -1, the value the export writes as null. The file's ID becomes the
        /// GlobalId, so the next import matches this hole.
        /// </summary>
        private static void CreateNewBoreHole(BoreholeModel currentHole, DefaultBoreholeConfig config, Main main)
        {
            var boolPositionResult = FindAltitud.GetXyzPosition(main, new Vector3((float)currentHole.Position.X, (float)currentHole.Position.Y, 0));
            var positionVector = new Vector3((float)currentHole.Position.X, (float)currentHole.Position.Y, boolPositionResult.position.Z);

            main.getTerrain().BoreholesList.Add(new Borehole(positionVector, Borehole.typeOfBorehole.Production, config));
            main.getTerrain().BoreholesList.Last().DetonatingTime = currentHole.DetonatingTiming ?? -1;
            main.getTerrain().BoreholesList.Last().GlobalId = currentHole.ID;

            main.getTerrain().BoreholesList.Last().Diameter = (float)currentHole.Diameter;
        }
        /// <summary>
        /// Makes the drag flows match the file. A flow with the same from and to IDs is updated: X
        /// and Y from the file with its own Z kept, the starter time from the from hole's
        /// detonating time or -1, and the interval from the file. New flows get the file's full
        /// positions and detTime -1. Untouched flows are removed and the rest sorted by interval.
        /// With A to B and B to C, a file listing B to C and C to D removes A to B and adds C to D.
        /// </summary>
        private static void ProcessDragConnections(List<BoreholeModel> listSeveralHoleModel, Main main)
        {
            var listProcessedAuxDragFlow = new HashSet<auxDragFlow>();

            foreach (var severalHoleModel in listSeveralHoleModel)
            {
                // The null-conditional check skips holes whose DragConnections list is null as
                // well as those where it is empty.
                if (severalHoleModel.DragConnections?.Count > 0)
                {
                    foreach (var dragConnection in severalHoleModel.DragConnections)
                    {
                        var foundAuxDragFlow = main.ListAuxDragFlow.Find(la => la.from == dragConnection.IDBoreholeFrom && la.to == dragConnection.IDBoreholeTo);

                        if (foundAuxDragFlow != null)
                        {
                            foundAuxDragFlow.from = dragConnection.IDBoreholeFrom;
                            foundAuxDragFlow.to = dragConnection.IDBoreholeTo;
                            foundAuxDragFlow.fromPosition = new Vector3((float)dragConnection.PositionBoreholeFrom.X, (float)dragConnection.PositionBoreholeFrom.Y, foundAuxDragFlow.fromPosition.Z);
                            foundAuxDragFlow.toPosition = new Vector3((float)dragConnection.PositionBoreholeTo.X, (float)dragConnection.PositionBoreholeTo.Y, foundAuxDragFlow.toPosition.Z);
                            foundAuxDragFlow.starterTime = (int)(severalHoleModel.DetonatingTiming ?? -1);
                            foundAuxDragFlow.interval = dragConnection.Timing;
                            Console.WriteLine($"auxDragFlow UPDATED, from hole:" + foundAuxDragFlow.from + " to hole:" + foundAuxDragFlow.to +
                                    " starterTime:" + foundAuxDragFlow.starterTime.ToString() + " interval:" + foundAuxDragFlow.interval.ToString());
                            listProcessedAuxDragFlow.Add(foundAuxDragFlow);
                        }
                        else
                        {
                            var newAuxDragFlow = new auxDragFlow
                            {
                                detTime = -1,
                                from = dragConnection.IDBoreholeFrom,
                                to = dragConnection.IDBoreholeTo,
                                fromPosition = new Vector3((float)dragConnection.PositionBoreholeFrom.X, (float)dragConnection.PositionBoreholeFrom.Y, (float)dragConnection.PositionBoreholeFrom.Z),
                                toPosition = new Vector3((float)dragConnection.PositionBoreholeTo.X, (float)dragConnection.PositionBoreholeTo.Y, (float)dragConnection.PositionBoreholeTo.Z),
                                starterTime = (int)(severalHoleModel.DetonatingTiming ?? -1),
                                interval = dragConnection.Timing
                            };
                            main.ListAuxDragFlow.Add(newAuxDragFlow);
                            listProcessedAuxDragFlow.Add(newAuxDragFlow);
                            Console.WriteLine($"auxDragFlow CREATED for existing hole, from:" + newAuxDragFlow.from + " to:" + newAuxDragFlow.to + " starterTime:" + newAuxDragFlow.starterTime.ToString() + " interval:" + newAuxDragFlow.interval.ToString());
                        }


                    }
                }
            }

            Console.WriteLine($"Dragconnections before delete:" + main.ListAuxDragFlow.Count.ToString());
            // Only flows placed in the processed set during this call survive, so a file with no
            // drag connections clears them all.
            main.ListAuxDragFlow.RemoveAll(dragConnection => !listProcessedAuxDragFlow.Contains(dragConnection));
            main.ListAuxDragFlow = main.ListAuxDragFlow.OrderBy(dragConnection => dragConnection.interval).ToList();
            Console.WriteLine($"Dragconnections after delete:" + main.ListAuxDragFlow.Count.ToString());

            Console.WriteLine($"All dragconnections");
            foreach (var dragConnection in main.ListAuxDragFlow)
            {
                Console.WriteLine($"Dragconnection from:" + dragConnection.from + "Dragconnection to:" + dragConnection.to + " interval:" + dragConnection.interval.ToString());
            }
        }

        /// <summary>
        /// Makes the path connections match the file. A connection with the same from and to
        /// GlobalIds, whose holes still exist, is updated: group letter, path number, order, and
        /// colour when the file gives one. Otherwise a new connection is added if both IDs are set
        /// and both holes exist, coloured from the file or by EditPath.getColor. Unprocessed
        /// connections are removed, so one that fails validation is replaced by the new one. The
        /// list is sorted by path number, then order.
        /// </summary>
        private static void ProcessPathConnections(List<ConnectionModel> listConnections, Main main)
        {
            var processedConnectionPaths = new HashSet<connectionPath>();

            foreach (var connection in listConnections)
            {
                var currentPath = main.EditPath.Connections.Find(connections => connections.b1.GlobalId == connection.IDBoreholeFrom && connections.b2.GlobalId == connection.IDBoreholeTo);

                if (currentPath != null && ValidateConnectionPath(currentPath, main))
                {
                    var b1 = main.getTerrain().BoreholesList.Find(b => b.GlobalId == connection.IDBoreholeFrom);
                    var b2 = main.getTerrain().BoreholesList.Find(b => b.GlobalId == connection.IDBoreholeTo);

                    if (b1 != null && b2 != null)
                    {
                        currentPath.PathLabel = connection.GroupLetter;
                        currentPath.pathNumber = connection.PathNumber;
                        currentPath.order = connection.OrderNumber;
                        // Alpha is fixed at 255, so FromNonPremultiplied keeps the R, G and B
                        // values given.
                        currentPath.color = connection.Color == null ? currentPath.color : Microsoft.Xna.Framework.Color.FromNonPremultiplied(connection.Color.R, connection.Color.G, connection.Color.B, 255);
                        processedConnectionPaths.Add(currentPath);

                        // The from hole takes the connection's order and the to hole the next
                        // number. Along a path, order 1 from hole 3 to hole 4 sets 1 and 2. Order
                        // 2 from hole 4 to hole 5 then sets hole 4 to 2 again and hole 5 to 3.
                        b1.OrderPath = connection.OrderNumber;
                        b1.PathOrderString = connection.OrderNumber.ToString();
                        b2.OrderPath = connection.OrderNumber + 1;
                        b2.PathOrderString = (connection.OrderNumber + 1).ToString();
                    }
                }
                else
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(connection.IDBoreholeFrom) && !string.IsNullOrEmpty(connection.IDBoreholeTo))
                        {
                            var b1 = main.getTerrain().BoreholesList.Find(b => b.GlobalId == connection.IDBoreholeFrom);
                            var b2 = main.getTerrain().BoreholesList.Find(b => b.GlobalId == connection.IDBoreholeTo);

                            if (b1 != null && b2 != null)
                            {
                                currentPath = new connectionPath
                                {
                                    b1 = b1,
                                    b2 = b2,
                                    PathLabel = connection.GroupLetter,
                                    pathNumber = connection.PathNumber,
                                    order = connection.OrderNumber,
                                    color = connection.Color == null ? main.EditPath.getColor(connection.PathNumber) : Microsoft.Xna.Framework.Color.FromNonPremultiplied(connection.Color.R, connection.Color.G, connection.Color.B, 255),
                                };
                                b1.OrderPath = connection.OrderNumber;
                                b1.PathOrderString = connection.OrderNumber.ToString();
                                b2.OrderPath = connection.OrderNumber + 1;
                                b2.PathOrderString = (connection.OrderNumber + 1).ToString();

                                main.EditPath.Connections.Add(currentPath);
                                processedConnectionPaths.Add(currentPath);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }

            // Only connections updated or added in this call survive.
            main.EditPath.Connections.RemoveAll(path => !processedConnectionPaths.Contains(path));


            main.EditPath.Connections = main.EditPath.Connections.OrderBy(path => path.pathNumber).ThenBy(path => path.order).ToList();
            foreach (var connectionPath in main.EditPath.Connections)
            {
                Console.WriteLine("PathLabel:" + connectionPath.PathLabel + "pathNumber:" + connectionPath.pathNumber.ToString() + "order:" + connectionPath.order.ToString());
            }

        }

        /// <summary>
        /// True only when both ends are set and both GlobalIds are still present in the terrain's
        /// borehole list; any exception gives false.
        /// </summary>
        private static bool ValidateConnectionPath(connectionPath pathConnection, Main main)
        {
            try
            {
                if (pathConnection == null || pathConnection.b1 == null || pathConnection.b2 == null)
                {
                    return false;
                }

                if (main.getTerrain().BoreholesList.Any(b => b.GlobalId == pathConnection.b1.GlobalId) && main.getTerrain().BoreholesList.Any(b => b.GlobalId == pathConnection.b2.GlobalId))
                    return true;

                return false;
            }
            catch
            {
                return false;
            }
        }

        private static List<List<connectionPath>> SortIntoMultiplePaths(List<connectionPath> segments)
        {
            var paths = new List<List<connectionPath>>();

            var startCandidates = new HashSet<string>(segments.Select(x => x.b1.GlobalId));

            foreach (var seg in segments)
            {
                startCandidates.Remove(seg.b2.GlobalId);
            }

            char letter = 'A';
            int numberLikePath = 1;

            while (segments.Count > 0)
            {
                // Find the starting segment
                var startingSegment = segments.Find(seg => startCandidates.Contains(seg.b1.GlobalId));

                if (startingSegment == null)
                {
                    // No valid starting segment, exit loop
                    break;
                }

                var currentPath = new List<connectionPath>();
                var currentSegment = startingSegment;
                var order = 1;
                currentSegment.PathLabel = letter.ToString();
                currentSegment.pathNumber = numberLikePath;
                currentSegment.order = order;
                currentPath.Add(currentSegment);

                segments.Remove(currentSegment);
                startCandidates.Remove(currentSegment.b1.GlobalId);

                while (true)
                {
                    var nextSegment = segments.Find(seg => seg.b1.GlobalId == currentSegment.b2.GlobalId);

                    if (nextSegment == null)
                    {
                        break;
                    }
                    order++;
                    nextSegment.PathLabel = letter.ToString();
                    currentSegment.pathNumber = numberLikePath;
                    nextSegment.pathNumber = order;
                    currentPath.Add(nextSegment);
                    segments.Remove(nextSegment);
                    currentSegment = nextSegment;
                }

                paths.Add(currentPath);
                letter++; // Move to the next path (letters)
                numberLikePath++;
            }

            foreach (var seg in segments)
            {
                seg.PathLabel = letter.ToString();
                seg.order = 1;
                paths.Add(new List<connectionPath> { seg });
                letter++; // Each lone segment gets its own letter
                numberLikePath++;
            }

            return paths;
        }


        /// <summary>
        /// Finds holes in the design whose GlobalId is not in the file. After one Yes/No question,
        /// with their count in the caption, it deletes each with deleteBorehole(true); answering No
        /// keeps them all. Design holes 1 to 5 against a file listing 1 to 3 gives a question about
        /// 2 holes.
        /// </summary>
        private static void AskToDeleteHoles(List<BoreholeModel> holes, Main main)
        {
            var holesToDelete = main.getTerrain().BoreholesList.Where(b => !holes.Any(b2 => b2.ID == b.GlobalId)).ToList();
            if (holesToDelete.Any())
            {
                if (MessageBox.Show("Do you want to delete the holes deleted using UltraDesign?", "Confirm Deletion " + holesToDelete.Count.ToString() + " holes", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (var hole in holesToDelete)
                    {
                        hole.deleteBorehole(true);
                        var foundHole = holes.Find(h => h.ID == hole.GlobalId);
                        if (foundHole != null)
                        {
                            holes.Remove(foundHole);
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Moves the hole only when X or Y differ, keeping its current Z, then takes the file's
        /// detonating time. A null time leaves the current one, so a -1 exported as null stays -1.
        /// </summary>
        private static void updateHoleData(Borehole currentHole, BoreholeModel severalHoleModel, Main main)
        {
            if (isMoved(currentHole, severalHoleModel))
            {
                var newPosition = new Vector3((float)severalHoleModel.Position.X, (float)severalHoleModel.Position.Y, currentHole.Position.Z);
                currentHole.updatePosition(newPosition, false, null);
                Console.WriteLine($"Hole position moved, holeid:" + currentHole.GlobalId);
            }
            currentHole.DetonatingTime = severalHoleModel.DetonatingTiming ?? currentHole.DetonatingTime;
        }


        /// <summary>
        /// Exact comparison after narrowing the file's doubles to float. A float widened to double
        /// on export and narrowed back is unchanged, so holes the file did not move are not flagged
        /// as moved.
        /// </summary>
        private static bool isMoved(Borehole currentHole, BoreholeModel severalHoleModel)
        {
            if (currentHole.Position.X != (float)severalHoleModel.Position.X || currentHole.Position.Y != (float)severalHoleModel.Position.Y)
            {
                return true;
            }
            return false;
        }
        private static System.Xml.XmlNode copyNode(System.Xml.XmlNode newNode, System.Xml.XmlNode oldNode, System.Xml.XmlDocument newDoc)
        {
            System.Xml.XmlNode xmlnode;
            System.Xml.XmlElement em = newDoc.CreateElement(string.Empty, oldNode.Name, string.Empty);
            System.Xml.XmlText xmltext = newDoc.CreateTextNode(oldNode.InnerText);
            newNode.AppendChild(em);
            foreach (System.Xml.XmlNode children in newNode.ChildNodes)
            {
                xmlnode = copyNode(newNode, children, newDoc);
            }
            return newNode;
        }



        #region Export CAD




        /// <summary>
        /// Exports boreholes to a DXF file chosen by the user, adding for each hole only the parts
        /// whose flags are set. Positions are local plus the initial coordinates, times 3.28084
        /// when the user chooses feet. Colours come from the stemming colour list entry matching
        /// the hole type; a type with no entry throws, and the exception message is returned with
        /// nothing saved. Every path returns a status text.
        /// </summary>
        public static string ExportToDXF(Main Main, bool collar, bool theoretical, bool real, bool number, bool length, bool label, bool useCircleForHole)
        {
            string Message = "";
            float feetFactor;
            try
            {
                if (Main.getTerrain().BoreholesList.Count == 0)
                {
                    return "You don't have boreholes to export...";
                }

                SaveFileDialog savefile = new SaveFileDialog();
                // set filters - this can be done in properties as well
                savefile.Filter = "dxf file|*.dxf";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    feetFactor = 1;

                    if (Main.getConfiguration().ShowCoordinatesInFeet)
                        if (MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            feetFactor = 3.28084f;
                        }


                    DxfDocument dxf = new DxfDocument();
                    var list = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                    for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                    {
                        Borehole borehole = Main.getTerrain().BoreholesList[i];
                        var typeAndStemming = list.First(x => x.type == borehole.Type);

                        if (collar)
                        {
                            if (useCircleForHole)
                            {
                                // The circle radius is half the diameter times
                                // ZoomBoreholeDiameter and is not scaled to feet.
                                dxf.AddEntity(new netDxf.Entities.Circle(new netDxf.Vector3((borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                    (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                                    (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                                    borehole.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter)
                                {
                                    Color = new AciColor(Color.FromArgb(typeAndStemming.color.R, typeAndStemming.color.G, typeAndStemming.color.B)),
                                    IsVisible = true,
                                    Layer = new netDxf.Tables.Layer("Hole")
                                });
                            }
                            else
                            {
                                dxf.AddEntity(new netDxf.Entities.Point(new netDxf.Vector3((borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                    (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                                    (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor))
                                {
                                    Color = new AciColor(Color.FromArgb(typeAndStemming.color.R, typeAndStemming.color.G, typeAndStemming.color.B)),
                                    IsVisible = true,
                                    Layer = new netDxf.Tables.Layer("Hole")
                                });
                            }

                        }

                        if (theoretical)
                        {
                            dxf.AddEntity(new netDxf.Entities.Line(new netDxf.Vector3((borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                                (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                                new netDxf.Vector3((borehole.getToePosition().X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                (borehole.getToePosition().Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                                (borehole.getToePosition().Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor))
                            {
                                Color = new AciColor(Color.FromArgb(typeAndStemming.color.R, typeAndStemming.color.G, typeAndStemming.color.B)),
                                IsVisible = true,
                                Layer = new netDxf.Tables.Layer("Theoretical Hole")
                            });
                        }

                        if (number)
                        {
                            // Text is placed above the collar by 0.6 × diameter × zoom. With
                            // diameter 0.1 and zoom 10, the number sits 0.6 above the collar, the
                            // label 1.0 above it, and the length text 0.9 below it (0.6 - 0.5 -
                            // 1.0).
                            dxf.AddEntity(new netDxf.Entities.Text(borehole.Number.ToString(),
                                new netDxf.Vector3(
                                    (borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                    (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor + borehole.Diameter * 0.6 * Main.getConfiguration().ZoomBoreholeDiameter,
                                    (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                                    0.3, netDxf.Tables.TextStyle.Default)
                            {
                                Color = new AciColor(Color.FromArgb(typeAndStemming.color.R, typeAndStemming.color.G, typeAndStemming.color.B)),
                                IsVisible = true,
                                Layer = new netDxf.Tables.Layer("Number")
                            });
                        }

                        if (label)
                        {
                            // The label is always red, whatever the hole type.
                            dxf.AddEntity(new netDxf.Entities.Text(borehole.VisibleLabel,
                                new netDxf.Vector3(
                                    (borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                    (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor + borehole.Diameter * 0.6 * Main.getConfiguration().ZoomBoreholeDiameter + 0.4,
                                    (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                                0.3, netDxf.Tables.TextStyle.Default)
                            {
                                Color = new AciColor(Color.FromArgb(255, 0, 0)),
                                IsVisible = true,
                                Layer = new netDxf.Tables.Layer("label")
                            });
                        }

                        if (length)
                        {
                            // The length is written as stored when the configuration is metric,
                            // and otherwise multiplied by 3.281, with two decimals in both cases.
                            dxf.AddEntity(new netDxf.Entities.Text(Main.getConfiguration().IsMetric ? string.Format("{0:0.00}", borehole.Length) : string.Format("{0:0.00}", borehole.Length * 3.281),
                                new netDxf.Vector3(
                                    (borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                                    (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor + borehole.Diameter * 0.6 * Main.getConfiguration().ZoomBoreholeDiameter - 0.5 - borehole.Diameter * Main.getConfiguration().ZoomBoreholeDiameter,
                                    (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                                0.3, netDxf.Tables.TextStyle.Default)
                            {
                                Color = new AciColor(Color.FromArgb(typeAndStemming.color.R, typeAndStemming.color.G, typeAndStemming.color.B)),
                                IsVisible = true,
                                Layer = new netDxf.Tables.Layer("Length")
                            });
                        }

                        // Measured path: each BoretrackMeasure offset is added as it is to the
                        // collar position, after the collar has been given the offset and feet
                        // factor.
                        if (real && borehole.BoretrackMeasure.Count > 0)
                        {

                            netDxf.Entities.Polyline myLine = new netDxf.Entities.Polyline(borehole.BoretrackMeasure.Select(x => new netDxf.Vector3((borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor + x.X,
                                (borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor + x.Y,
                                (borehole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor + x.Z)).ToList(), false)
                            {
                                IsVisible = true,
                                Color = new AciColor(System.Drawing.Color.Red),
                                Layer = new netDxf.Tables.Layer("Real Hole")
                            };
                            dxf.AddEntity(myLine);
                        }
                    }

                    // Saved as text DXF, not binary.
                    dxf.Save(savefile.FileName, isBinary: false);

                    return "File exported...";
                }
                else return "Canceled by user...";

            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Message;
        }


        /// <summary>
        /// Exports the crest and toe lines as open red polylines on layers Crest and Toe. A line
        /// with no points is left out, and no dialog is shown if both are empty. Coordinates get
        /// the same initial offset and optional feet factor as in the borehole export.
        /// </summary>
        public static string ExportCrestToeDXF(Main Main)
        {
            string Message = "";
            try
            {
                if (Main.getTerrain().CrestAndToe.Crest.Count == 0 && Main.getTerrain().CrestAndToe.Toe.Count == 0)
                {
                    return "You don't have information to export...";
                }

                SaveFileDialog savefile = new SaveFileDialog();
                // set filters - this can be done in properties as well
                savefile.Filter = "dxf file|*.dxf";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    float feetFactor = 1;

                    if (Main.getConfiguration().ShowCoordinatesInFeet)
                        if (MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            feetFactor = 3.28084f;
                        }


                    DxfDocument dxf = new DxfDocument();
                    var list = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                    if (Main.getTerrain().CrestAndToe.Crest.Count > 0)
                    {
                        netDxf.Entities.Polyline myLine = new netDxf.Entities.Polyline(Main.getTerrain().CrestAndToe.Crest.Select(x => new netDxf.Vector3((x.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                            (x.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                            (x.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor)).ToList(), false)
                        {
                            IsVisible = true,
                            Color = new AciColor(System.Drawing.Color.Red),
                            Layer = new netDxf.Tables.Layer("Crest")
                        };
                        dxf.AddEntity(myLine);
                    }

                    if (Main.getTerrain().CrestAndToe.Toe.Count > 0)
                    {
                        netDxf.Entities.Polyline myLine = new netDxf.Entities.Polyline(Main.getTerrain().CrestAndToe.Toe.Select(x => new netDxf.Vector3((x.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                            (x.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                            (x.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor)).ToList(), false)
                        {
                            IsVisible = true,
                            Color = new AciColor(System.Drawing.Color.Red),
                            Layer = new netDxf.Tables.Layer("Toe")
                        };
                        dxf.AddEntity(myLine);
                    }
                    dxf.Save(savefile.FileName, isBinary: false);

                    return "File exported...";
                }
                else return "Canceled by user...";

            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Message;
        }

        public static string ExportLinesDXF(Main Main)
        {
            string Message = "";
            try
            {
                if (Main.getTerrain().GeometricalLines.Count == 0)
                {
                    return "You don't have information to export...";
                }

                SaveFileDialog savefile = new SaveFileDialog();
                // set filters - this can be done in properties as well
                savefile.Filter = "dxf file|*.dxf";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    float feetFactor = 1;

                    if (Main.getConfiguration().ShowCoordinatesInFeet)
                        if (MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            feetFactor = 3.28084f;
                        }

                    DxfDocument dxf = new DxfDocument();
                    for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                    {
                        dxf.AddEntity(new netDxf.Entities.Line(
                            new netDxf.Vector3((Main.getTerrain().GeometricalLines[i].p1.sphere.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                            (Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                             (Main.getTerrain().GeometricalLines[i].p1.sphere.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor),
                            new netDxf.Vector3((Main.getTerrain().GeometricalLines[i].p2.sphere.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * feetFactor,
                            (Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * feetFactor,
                             (Main.getTerrain().GeometricalLines[i].p2.sphere.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * feetFactor))
                        {
                            IsVisible = true,
                            Color = new AciColor(Color.Red),
                            Layer = new netDxf.Tables.Layer("Line " + (i + 1).ToString())
                        });
                    }
                    dxf.Save(savefile.FileName, isBinary: false);

                    return "File exported...";
                }
                else return "Canceled by user...";

            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Message;
        }

        /// <summary>
        /// Writes each geometric zone as a polyline in the zone's colour, on a layer named after
        /// the zone's label, with the same offset and feet factor.
        /// </summary>
        public static string ExportPolygonDXF(Main Main)
        {
            string Message = "";
            try
            {
                if (Main.getTerrain().GeometricalZone.Count == 0)
                {
                    return "You don't have information to export...";
                }

                SaveFileDialog savefile = new SaveFileDialog();
                // set filters - this can be done in properties as well
                savefile.Filter = "dxf file|*.dxf";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    float feetFactor = 1;

                    if (Main.getConfiguration().ShowCoordinatesInFeet)
                        if (MessageBox.Show("Export position in feet?", "Mesage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            feetFactor = 3.28084f;
                        }

                    DxfDocument dxf = new DxfDocument();
                    List<string> repeatedName = new List<string>();
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone zone = Main.getTerrain().GeometricalZone[i];
                        // The true argument closes the polyline back to its first point.
                        netDxf.Entities.Polyline myLine = new netDxf.Entities.Polyline(
                            Main.getTerrain().GeometricalZone[i].points.Select(x => new netDxf.Vector3((Main.getConfiguration().getInitialCoordinates()[0] + x.X) * feetFactor,
                            (Main.getConfiguration().getInitialCoordinates()[1] + x.Y) * feetFactor,
                            (Main.getConfiguration().getInitialCoordinates()[2] + x.Z) * feetFactor)).ToList(), true)
                        {
                            IsVisible = true,
                            Color = new AciColor(Color.FromArgb(zone.mycolor.R, zone.mycolor.G, zone.mycolor.B))
                        };

                        if (repeatedName.Count == 0)
                        {
                            myLine.Layer = new netDxf.Tables.Layer(zone.label);
                        }
                        else
                        {
                            var i1 = 2;
                            var s1 = zone.label;
                            var nameToBeUsed = zone.label;
                            while (repeatedName.Any(x => x == nameToBeUsed))
                            {
                                nameToBeUsed = s1 + "_" + i1.ToString();
                                i1++;
                            }
                            myLine.Layer = new netDxf.Tables.Layer(nameToBeUsed);
                        }
                        dxf.AddEntity(myLine);
                    }
                    dxf.Save(savefile.FileName, isBinary: false);

                    return "File exported...";
                }
                else return "Canceled by user...";

            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return Message;
        }


        #endregion


        /// <summary>
        /// Writes every borehole with measured points to a user-chosen RHD text that
        /// getBoretrackCableDataRHD can read back. The text starts with C, the current day, month
        /// and year, then F01. Each hole with at least two points adds P with its two-digit place
        /// in Number order, R, one B entry per segment, and H. A colon closes the text. When no
        /// hole has measurements, nothing is written and no dialog is shown. Errors are swallowed.
        /// </summary>
        public static void saveRHD(Main Main)
        {
            try
            {

                SaveFileDialog savefile = new SaveFileDialog();
                // set filters - this can be done in properties as well
                savefile.Filter = "rhd file|*.rhd";
                var newList = Main.getTerrain().BoreholesList.Where(x => x.BoretrackMeasure.Count > 0).ToList();
                if (newList.Count > 0)
                {
                    newList = newList.OrderBy(x => x.Number).ToList();
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        string final = "C" + String.Format("{0:00}", DateTime.Now.Day) + String.Format("{0:00}", DateTime.Now.Month) + String.Format("{0:0000}", DateTime.Now.Year) + "F01";
                        for (int i = 0; i < newList.Count; i++)
                        {
                            // A hole with only one point is skipped but still uses up its number,
                            // so the next hole's P jumps by two.
                            if (newList[i].BoretrackMeasure.Count > 1)
                            {
                                final += "P" + String.Format("{0:00}", i + 1);
                                List<double> maximumLength = new List<double>();
                                for (int j = 0; j < newList[i].BoretrackMeasure.Count - 1; j++)
                                {
                                    maximumLength.Add(Vector3.Distance(newList[i].BoretrackMeasure[j], newList[i].BoretrackMeasure[j + 1]));
                                }
                                // R is the longest segment, rounded to a whole number; the reader
                                // takes R as written.
                                final += "R" + string.Format("{0:0}", Math.Round(maximumLength.Max(), 0));

                                for (int j = 0; j < newList[i].BoretrackMeasure.Count - 1; j++)
                                {
                                    Vector3 start = newList[i].BoretrackMeasure[j];
                                    Vector3 end = newList[i].BoretrackMeasure[j + 1];
                                    Vector3 v = (end - start);
                                    float inclination = Mathes.angleBetweenVectors(new Vector3(0, 0, -1), v);
                                    // Inclination from straight down, in hundredths, with four
                                    // digits: 12.5 writes B1250, and a vertical segment writes
                                    // B0000.
                                    final += "B" + string.Format("{0:0000}", Math.Round(inclination * 100, 0));

                                    // Near-vertical segments write an azimuth of zero instead of
                                    // measuring a horizontal projection of almost no length.
                                    if (Math.Abs(inclination) < 0.001)
                                    {
                                        final += "+00000";
                                        continue;
                                    }

                                    v = new Vector3(v.X, v.Y, 0);
                                    float azimuth = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), v);
                                    // Mirrored into 180 to 360 for negative X, as in readXML.
                                    if (v.X < 0)
                                    {
                                        azimuth = 360 - azimuth;
                                    }
                                    // The sign marks where the azimuth starts, as the reader
                                    // splits each pair at it; five digits hold 123.45 as +12345.
                                    final += "+" + String.Format("{0:00000}", Math.Round(azimuth * 100, 0));
                                }
                                // H is the spread of the segment lengths in hundredths. Segments
                                // of 3.00 and 2.75 write H025, which the reader divides back to
                                // 0.25.
                                final += "H" + String.Format("{0:000}", Math.Round((maximumLength.Max() - maximumLength.Min()) * 100, 0));
                            }
                        }
                        // The final colon is the marker after the last H that makes the reader
                        // store the last record.
                        final += ":";
                        File.WriteAllText(savefile.FileName, final);
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }


        #region read DVL files



        /// <summary>
        /// Reads DVL files into measured paths, one DVLResult per file that gives at least two
        /// points. Each file's name comes from its FIL= line and its records from the lines after
        /// [DATA], each record adding one step to the path. Results are then numbered from the
        /// endings of their names where possible, sorted by those numbers, and duplicate numbers
        /// are pushed up. Exceptions are swallowed, and the list is returned as it stands.
        /// </summary>
        public static List<DVLResult> ReadDVL(List<string> files)
        {
            var result = new List<DVLResult>();
            try
            {
                foreach (var file in files)
                {
                    string[] lines = System.IO.File.ReadAllLines(file);
                    var switchDataSize = false;

                    result.Add(new DVLResult());

                    var records = new List<List<string>>();

                    for (int i = 0; i < lines.Count(); i++)
                    {
                        // After [DATA], a line counts only when it has one equals sign and exactly
                        // three semicolon-separated values after it.
                        if (switchDataSize)
                        {
                            var lineResult1 = lines[i].Split('=').ToList();
                            if (lineResult1.Count == 2)
                            {
                                var lineResult2 = lineResult1[1].Split(';').ToList();
                                if (lineResult2.Count == 3)
                                    records.Add(lineResult2);
                            }
                        }
                        else
                        {
                            if (lines[i].Contains("FIL="))
                            {
                                var lineResult1 = lines[i].Split('=').ToList();
                                if (lineResult1.Count > 1)
                                    result.Last().FileName = lineResult1[1];
                            }
                            else
                            {
                                if (lines[i].Contains("[DATA]"))
                                    switchDataSize = true;
                            }
                        }

                    }
                    // Each path starts at the origin. Every record adds a step built from the
                    // change in its first value and from two angles in degrees, the first of them
                    // negated. A record at depth 2, after depth 0, with second angle 0 gives a
                    // step of (0, 0, -2).
                    Vector3 point = new Vector3(0, 0, 0);
                    double firstValue = 0;
                    result.Last().points.Add(point);
                    for (int i = 0; i < records.Count; i++)
                    {
                        double x = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(records[i][0]);
                        double ang1 = -WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(records[i][1]) / 180 * Math.PI;
                        double ang2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(records[i][2]) / 180 * Math.PI;

                        // The step length is the negated change in the first value, so a rising
                        // value moves the path down when the second angle is 0.
                        double x1 = -(x - firstValue);
                        var Nx = x1 * Math.Sin(ang1) * Math.Sin(ang2);
                        var Ny = -x1 * Math.Cos(ang1) * Math.Sin(ang2);
                        var Nz = x1 * Math.Cos(ang2);

                        result.Last().points.Add(point + new Vector3((float)Nx, (float)Ny, (float)Nz));
                        firstValue = x;
                        point = result.Last().points.Last();
                    }
                }
                // File order gives the first FileNumber and order values, both counted from 1.
                for (int i = 0; i < result.Count; i++)
                {
                    result[i].FileNumber = i + 1;
                    result[i].order = i + 1;
                }

                //if the names are very different it try to shorten names
                result = result.Where(x => x.points.Count > 1).ToList();
                // By here, files with fewer than two points have been dropped; the longest name
                // sets how far the suffix search can go.
                var longestName = result.Max(x => x.FileName.Count());
                // Looks for the shortest name ending (one character, then two, and so on) that
                // differs for every file; names shorter than that length are used whole. When
                // those endings parse as integers they become the file numbers. P-11, P-12 and
                // P-21 first differ at two characters, giving 11, 12 and 21.
                for (int i = 1; i <= longestName; i++)
                {
                    var temp1 = new List<string>();
                    temp1.AddRange(result.Select(x => x.FileName.Substring(x.FileName.Length - i >= 0 ? x.FileName.Length - i : 0)).ToList());
                    if (temp1.Count == temp1.Distinct().Count())
                    {
                        for (int j = 0; j < result.Count; j++)
                        {
                            if (Int32.TryParse(temp1[j], out int xValue))
                            {
                                result[j].FileNumber = xValue;
                            }
                        }
                        break;
                    }
                }
                result = result.OrderBy(x => x.FileNumber).ToList();

                // Pushes duplicate numbers up. For each file in sorted order, any other file with
                // the same number is incremented, repeating at most 500 times. Numbers 3, 3, 4
                // become 3, 4, 4 and then 3, 4, 5. The list is not sorted again afterwards.
                for (int i = 0; i < result.Count; i++)
                {
                    var s = result.Where(x => x != result[i] && x.FileNumber >= result[i].FileNumber).ToList();
                    if (s.Count > 0)
                    {
                        var count = 0;
                        while (s.Any(x => x.FileNumber == result[i].FileNumber) && count < 500)
                        {
                            s.Where(x => x.FileNumber == result[i].FileNumber).ToList().ForEach(x => x.FileNumber++);
                            count++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return result;
        }



        #endregion
    }
}
