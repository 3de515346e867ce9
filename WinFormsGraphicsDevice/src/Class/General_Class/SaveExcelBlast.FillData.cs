using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Fills ws3 from the terrain held by Main; both must be set before fillData runs.
    /// </summary>
    public partial class SaveExcelBlast
    {
        private void fillData()
        {
            // Any exception ends the export silently, leaving the sheet partly written.
            try
            {
                List<Borehole> listBoreholes = Main.getTerrain().BoreholesList;
                // Hole rows start at row 3, and every hole writes columns A to D.
                int nRow = 3;
                if (listBoreholes.Count > 0)
                {
                    for (int i = 0; i < listBoreholes.Count; i++)
                    {
                        Borehole borehole = listBoreholes[i];

                        ws3.Cell(nRow, 1).Value = borehole.Number;
                        ws3.Cell(nRow, 1).Style.NumberFormat.Format = "0";

                        // Positions are stored relative to the configured initial coordinates;
                        // adding them back gives site coordinates.
                        ws3.Cell(nRow, 2).Value = borehole.Position.X + Main.getConfiguration().getInitialCoordinates()[0];
                        ws3.Cell(nRow, 2).Style.NumberFormat.Format = "#0.00";

                        ws3.Cell(nRow, 3).Value = borehole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1];
                        ws3.Cell(nRow, 3).Style.NumberFormat.Format = "#,0.00";

                        ws3.Cell(nRow, 4).Value = borehole.DetonatingTime;
                        ws3.Cell(nRow, 4).Style.NumberFormat.Format = "0";

                        nRow++;
                    }
                }

                List<Connection> conns = Main.getTerrain().ListConnections;
                if (conns.Count != 0)
                {
                    // Only surface connector and dual delay connections are exported; with none of
                    // them, the group columns and the clearing of old data are skipped.
                    if (conns.Any(x => x.Detonator.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector || x.Detonator.TypeDetonator == Detonator.typeOfDetonator.DualDelay))
                    {
                        
                        conns = conns.Where(x => x.Detonator.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector || x.Detonator.TypeDetonator == Detonator.typeOfDetonator.DualDelay).ToList();
                        // Each distinct surface time becomes one column group, in ascending order;
                        // times are compared exactly, so values that differ only slightly form
                        // separate groups.
                        List<double> allDets = conns.Select(x => x.Detonator.TimeSurface).Distinct().OrderBy(x => x).ToList();


                        int rowX = 6; // we will start filling data from col F

                        for (int i = 0; i < allDets.Count; i++)
                        {
                            nRow = 3; // first row where to start filling in the excel file
                            List<Connection> conns_with_specific_detonator = conns.Where(x => x.Detonator.TimeSurface == allDets[i]).ToList(); // we group by the connections that have the same detonating time
                            ws3.Cell(2, rowX + 1).Value = allDets[i]; // the title of the group is the detonating time

                            for (int j = 0; j < conns_with_specific_detonator.Count; j++)
                            {
                                // the bore number where the connection starts
                                ws3.Cell(nRow, rowX).Value = conns_with_specific_detonator[j].Borehole1.Number;
                                // the bore number where the same connection ends
                                ws3.Cell(nRow+1, rowX).Value = conns_with_specific_detonator[j].Borehole2.Number;

                                // Every connection of each group gets borehole numbers and coordinates.
                                if (nRow >= 3)
                                {
                                    // the coordinates of the first borehole
                                    ws3.Cell((nRow), (rowX + 1)).Value = (conns_with_specific_detonator[j].Borehole1.Position.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                    ws3.Cell((nRow), (rowX + 2)).Value = (conns_with_specific_detonator[j].Borehole1.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                    // the coordinates of the second borehole
                                    ws3.Cell((nRow+1), (rowX + 1)).Value = (conns_with_specific_detonator[j].Borehole2.Position.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                    ws3.Cell((nRow+1), (rowX + 2)).Value = (conns_with_specific_detonator[j].Borehole2.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                }

                                // Each connection takes two rows (start and end hole) plus one
                                // blank row, so connection k starts at row 3 + 3k.
                                nRow += 3; // use this factor to leave an empty row between the two borehole numbers
                            }
                            // Clears the rest of this group's three columns down to row 100000,
                            // removing rows left by a longer earlier export.
                            if (nRow < 100000)
                                ws3.Range(nRow, rowX, 100000, rowX + 2).Clear(XLClearOptions.All);

                            // Each group uses three columns (number, X, Y) plus one blank, so
                            // groups start at F, J, N and so on.
                            rowX += 4; // use this factor to leave an empty column between the groups
                        }

                        // Rows 1 to 100000 are cleared in the columns past the last group, so
                        // data from an earlier export in those columns is removed.
                        ws3.Range(1, rowX, 100000, 300).Clear(XLClearOptions.All); // just in case if on the previous blasting study, we used multiple detonators and on the new blast, we have less connection numbers, this deletes all excess info remaining from the previous study
                    }
                }


            }
            catch (Exception ex) 
            {
            }
        }
    }
}
