// Stands in for the Excel report template the PHP server keeps at <serverAddress>/opitReport2.xlsx,
// which the program's "Save To Excel" downloads once and fills (SaveExcelBlast). Made on request in
// its plainest form: the four sheets the report opens, each with the labels of the cells it fills;
// the "template" sheet holds the 50-row blocks (columns A to AE) copied for extra report pages.
using System.IO;
using ClosedXML.Excel;

namespace CloudServer
{
    public partial class Server
    {
        /// <summary>The report's blocks from row 101 on, each: its title, then its column headers two rows down.</summary>
        static readonly string[][] PageBlocks =
        {
            new[] { "101", "Borehole Information", "B:Hole", "D:Bulk", "F:Cartridge", "I:Charge", "L:Diameter", "O:Length", "Q:Stemming", "T:Subdrilling", "W:Charge rule", "Y:Comments" },
            new[] { "151", "Driller Log", "B:Hole", "D:Diameter", "F:Length", "I:Subdrilling", "O:Angle", "T:Azimuth" },
            new[] { "201", "Initiation Log", "B:Path", "E:Order", "H:Hole", "K:Detonator", "N:Delay" },
            new[] { "251", "Detonators", "B:Hole", "D:Label", "Y:Time" },
        };

        /// <summary>The other labels, as sheet, cell and text.</summary>
        static readonly string[] Labels =
        {
            "Blast Plan|B51|General Information", "Blast Plan|Q53|Blast",
            "Blast Plan|B56|Site", "Blast Plan|B57|Country", "Blast Plan|L56|Date", "Blast Plan|L57|Location", "Blast Plan|U56|Shotfirer", "Blast Plan|U57|Responsible",
            "Blast Plan|B60|Explosive", "Blast Plan|J60|Density", "Blast Plan|Q60|Type", "Blast Plan|X60|Quantity",
            "Blast Plan|B68|Detonator / Booster", "Blast Plan|Q68|Type", "Blast Plan|X68|Quantity",
            "Blast Plan|B79|Cord", "Blast Plan|L79|Gramature", "Blast Plan|U79|Length",
            "Blast Plan|B88|Bench height", "Blast Plan|L88|Volume", "Blast Plan|V88|Powder factor",
            "Blast Plan|B89|Holes", "Blast Plan|L89|Tonnage", "Blast Plan|V89|Specific charge",
            "Blast Plan|B90|Drilled length", "Blast Plan|L90|Specific drilling", "Blast Plan|V90|Rock density",
            "Blast Plan|B91|Burden", "Blast Plan|L91|Spacing", "Blast Plan|V91|Theoretical volume",
            "Blast Plan|B92|Stemming", "Blast Plan|L92|Stemming volume", "Blast Plan|V92|Stemming per hole",
            "Blast Plan|B93|Max. charge per delay", "Blast Plan|B95|Comments",
            "Blast Plan|B301|Costs", "Blast Plan|B306|Explosive", "Blast Plan|B315|Accessories", "Blast Plan|B325|Drilling", "Blast Plan|B333|Extra charge", "Blast Plan|B341|Extra cost",
            "Data|A2|Hole", "Data|B2|X", "Data|C2|Y", "Data|D2|Time",
            "General Information|B71|Fragmentation", "General Information|H72|Passing (%)", "General Information|I72|Size (mm)",
            "General Information|B86|Mean size (mm)", "General Information|F86|Uniformity",
            "General Information|F87|Burden", "General Information|F88|Spacing", "General Information|F89|Stemming", "General Information|F90|Subdrilling",
            "General Information|F91|Diameter", "General Information|F92|Powder factor", "General Information|F93|Charge per hole",
            "General Information|F94|Explosive density", "General Information|F95|RWS", "General Information|F96|Rock factor",
        };

        /// <summary>The sizes in rows 73 to 84 are for these passing percentages.</summary>
        static readonly int[] Passing = { 5, 10, 20, 30, 40, 50, 60, 70, 80, 85, 90, 95 };

        Reply ReportTemplate()
        {
            using (var workbook = new XLWorkbook())
            {
                foreach (string name in new[] { "Blast Plan", "template", "Data", "General Information" })
                {
                    workbook.AddWorksheet(name);
                }
                // The blocks stand in the report's first pages and in the template its extra pages copy.
                foreach (string name in new[] { "Blast Plan", "template" })
                {
                    IXLWorksheet sheet = workbook.Worksheet(name);
                    foreach (string[] block in PageBlocks)
                    {
                        int row = int.Parse(block[0]);
                        sheet.Cell(row, "B").Value = block[1];
                        for (int i = 2; i < block.Length; i++)
                        {
                            sheet.Cell(row + 2, block[i].Split(':')[0]).Value = block[i].Split(':')[1];
                        }
                    }
                }
                foreach (string label in Labels)
                {
                    string[] parts = label.Split('|');
                    workbook.Worksheet(parts[0]).Cell(parts[1]).Value = parts[2];
                }
                // Each cost table: name, quantity, price per unit and total price.
                foreach (int row in new[] { 306, 315, 325, 333, 341 })
                {
                    IXLWorksheet sheet = workbook.Worksheet("Blast Plan");
                    sheet.Cell(row, "J").Value = "Quantity";
                    sheet.Cell(row, "Q").Value = "Price per unit";
                    sheet.Cell(row, "X").Value = "Total price";
                }
                for (int i = 0; i < Passing.Length; i++)
                {
                    workbook.Worksheet("General Information").Cell(73 + i, "H").Value = Passing[i];
                }
                using (var memory = new MemoryStream())
                {
                    workbook.SaveAs(memory);
                    return new Reply { ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", Body = memory.ToArray() };
                }
            }
        }
    }
}
