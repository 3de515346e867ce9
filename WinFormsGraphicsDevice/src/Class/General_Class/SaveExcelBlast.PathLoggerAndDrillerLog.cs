/*
 * Fills two tabular sections of a ClosedXML worksheet (ws): a per-borehole drilling table and a
 * per-path table listing each detonator in firing order. Both methods skip Ghost boreholes and
 * write 46 data rows per page with a row stride of 50. When a section needs more than one page, a
 * template range is copied from ws2 into newly inserted rows. New pages go in at the start row of
 * the next section. The shared addedRows counter carries the total inserted rows forward, so
 * sections lower in the sheet are shifted. Each method's offsets assume any section above has
 * already added its pages to addedRows.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
       /// <summary>
       /// Builds one log entry per detonator along each labelled path and writes them into the
       /// section that starts at startRows[4]. It makes two identical passes over the paths. The
       /// first pass only counts entries, to size the pages. The second pass writes them.
       /// </summary>
       private void pathLogger()
        {
            try
            {
                
                // Ends with nothing written when every borehole is a Ghost, even if path
                // connections exist.
                if(Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList().Count == 0)
                {
                    return;
                }
                // A path is identified only by the PathLabel on its connections, so each distinct
                // label becomes one group of rows.
                List<string> allPathes = Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                

                // Connections with an empty label belong to no path and are left out of the table.
                allPathes = allPathes.Where(x => x != "").ToList();

                if(allPathes.Count > 0)
                {
                    // Sorts on the first character only, so labels sharing a first letter keep
                    // their order from the connection list (OrderBy is stable).
                    allPathes = allPathes.OrderBy(x => x.ToCharArray()[0]).ToList();
                }
                // Despite its name, this counts log entries (detonators), not holes, because
                // pathLog.Count is added per path.
                int numberHoles = 0;
                for(int i = 0; i < allPathes.Count; i++)
                {
                    List<Borehole> pathHoles = new List<Borehole>();
                    pathHoles.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b1).ToList());
                    pathHoles.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b2).ToList());
                    // A hole shared by two connections appears as both b2 of one and b1 of the
                    // next, so Distinct removes the repeat before sorting by the hole's position
                    // on the path.
                    pathHoles = pathHoles.Distinct().OrderBy(x => x.OrderPath).ToList();
                    // order counts entries across the whole path, while numberOfDets below
                    // restarts at 1 for each hole. For example, a hole with two detonators
                    // followed by a hole with one gives orders 1,2,3 and dets 1,2,1.
                    int order = 1;
                    List<pathLoggerStruc> pathLog = new List<pathLoggerStruc>();
                    for (int k = 0; k < pathHoles.Count; k++)
                    {
                        int numberOfDets = 1;
                        // Index 0 of IsValidDetonatorAndCharge is the hole's own main charge.
                        // Index j+1 below is deck j, so the array needs at least Deck.Count + 1
                        // entries.
                        if (pathHoles[k].IsValidDetonatorAndCharge[0])
                        {
                            pathLog.Add(new pathLoggerStruc()
                            {
                                path = allPathes[i],
                                order = order,
                                holeNumber = pathHoles[k].Number,
                                numberDets = numberOfDets,
                                delay = (int)pathHoles[k].DetonatingTime
                            });
                            numberOfDets++;
                            order++;
                            
                        }
                        // Extra detonators at position -1 are listed right after the main charge
                        // and before any deck.
                        if (pathHoles[k].ExtraDetonators.Any(x => x.position == -1))
                        {
                            List<ExtraDetonator> extraDetonators = pathHoles[k].ExtraDetonators.Where(x => x.position == -1).ToList();
                            for (int extraDetonatorIndex = 0; extraDetonatorIndex < extraDetonators.Count; extraDetonatorIndex++)
                            {
                                pathLog.Add(new pathLoggerStruc()
                                {
                                    path = allPathes[i],
                                    order = order,
                                    holeNumber = pathHoles[k].Number,
                                    numberDets = numberOfDets,
                                    delay = (int)extraDetonators[extraDetonatorIndex].detonator.TimeInhole
                                });
                                numberOfDets++;
                                order++;
                                
                            }
                        }
                        // Each deck's own detonator comes first, followed by the extras attached
                        // to that deck's position.
                        for (int j = 0; j < pathHoles[k].Deck.Count; j++)
                        {
                            if (pathHoles[k].IsValidDetonatorAndCharge[j + 1])
                            {
                                var deck = pathHoles[k].Deck[j];
                                pathLog.Add(new pathLoggerStruc()
                                {
                                    path = allPathes[i],
                                    order = order,
                                    holeNumber = pathHoles[k].Number,
                                    numberDets = numberOfDets,
                                    delay = (int)deck.detonatingTime
                                });
                                numberOfDets++;
                                order++;
                                
                            }

                            // Extra detonator positions count decks in reverse of the Deck index.
                            // With three DecksAux entries, deck j=0 matches position 2 and j=2
                            // matches position 0. This relies on DecksAux having as many entries
                            // as Deck.
                            var dexkPosChanged = pathHoles[k].DecksAux.Count - 1 - j;
                            if (pathHoles[k].ExtraDetonators.Any(x => x.position == dexkPosChanged))
                            {
                                List<ExtraDetonator> extraDetonators = pathHoles[k].ExtraDetonators.Where(x => x.position == dexkPosChanged).ToList();
                                for (int extraDetonatorIndex = 0; extraDetonatorIndex < extraDetonators.Count; extraDetonatorIndex++)
                                {
                                    pathLog.Add(new pathLoggerStruc()
                                    {
                                        path = allPathes[i],
                                        order = order,
                                        holeNumber = pathHoles[k].Number,
                                        numberDets = numberOfDets,
                                        delay = (int)extraDetonators[extraDetonatorIndex].detonator.TimeInhole
                                    });
                                    numberOfDets++;
                                    order++;
                                    
                                }
                            }

                        }
                    }

                    numberHoles += pathLog.Count;
                }
                int row = 0;

                // Returns before any row is inserted or resized when no path has a detonator
                // entry.
                if (numberHoles == 0)
                {
                    return;
                }
                // Each page holds 46 entries. For example, 100 entries give ceil(100/46) = 3
                // pages, so 2 extra pages are inserted.
                int numberOfPages = (int)Math.Ceiling((numberHoles) / 46.0);
                // Keeps the offset from before this section's own insertions. New pages are added
                // at the following section's start, so rows of this section are not moved by them.
                int addedP = addedRows;
                if (numberOfPages > 1)
                {
                    for (int p = 2; p <= numberOfPages; p++)
                    {
                        IXLRange newRange = ws2.Range(pathLogRange.RangeAddress);
                        // Each extra page is inserted at the next section's start row, shifted by
                        // all rows inserted so far. The template from ws2 is then pasted into the
                        // first of the new rows.
                        ws.Range("A" + (startRows[5] + addedRows).ToString() + ":AE" + (startRows[5] + addedRows).ToString()).InsertRowsBelow(rowsPerPage);
                        ws.Cell(startRows[5] + addedRows, 1).Value = newRange;
                        // The stride of 50 must match the writing loop: 46 data rows plus the 4
                        // rows skipped at each page break.
                        addedRows += 50;
                    }
                }
                for (int p = 1; p <= numberOfPages; p++)
                {
                    // The header row sits 2 rows below the section start on every page. Data
                    // begins one row further down.
                    ws.Rows(startRows[4] + 2 + (p - 1) * 50 + addedP, startRows[4] + 2 + (p - 1) * 50 + addedP).Height = 30;
                }
                row = startRows[4] + 3 + addedP;
                // rowCount is not reset between paths, so page breaks fall every 46 entries across
                // the whole table, not per path.
                int rowCount = 1;
                // Rebuilds exactly the same entry lists as the counting pass. Any change to how
                // entries are collected must be made in both loops, or the page count will not
                // match the rows written.
                for (int i = 0; i < allPathes.Count; i++)
                {
                    List<Borehole> pathHoles = new List<Borehole>();
                    pathHoles.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b1).ToList());
                    pathHoles.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b2).ToList());
                    pathHoles = pathHoles.Distinct().OrderBy(x => x.OrderPath).ToList();
                    int order = 1;
                    List<pathLoggerStruc> pathLog = new List<pathLoggerStruc>();
                    for (int k = 0; k < pathHoles.Count; k++)
                    {
                        int numberOfDets = 1;
                        if (pathHoles[k].IsValidDetonatorAndCharge[0])
                        {

                            pathLog.Add(new pathLoggerStruc()
                            {
                                path = allPathes[i],
                                order = order,
                                holeNumber = pathHoles[k].Number,
                                numberDets = numberOfDets,
                                delay = (int)pathHoles[k].DetonatingTime
                            });
                            numberOfDets++;
                            order++;

                        }

                        if (pathHoles[k].ExtraDetonators.Any(x => x.position == -1))
                        {
                            List<ExtraDetonator> extraDetonators = pathHoles[k].ExtraDetonators.Where(x => x.position == -1).ToList();
                            for (int extraDetonatorIndex = 0; extraDetonatorIndex < extraDetonators.Count; extraDetonatorIndex++)
                            {
                                pathLog.Add(new pathLoggerStruc()
                                {
                                    path = allPathes[i],
                                    order = order,
                                    holeNumber = pathHoles[k].Number,
                                    numberDets = numberOfDets,
                                    delay = (int)extraDetonators[extraDetonatorIndex].detonator.TimeInhole
                                }); ;
                                numberOfDets++;
                                order++;

                            }
                        }
                        for (int j = 0; j < pathHoles[k].Deck.Count; j++)
                        {
                            if (pathHoles[k].IsValidDetonatorAndCharge[j + 1])
                            {
                                var deck = pathHoles[k].Deck[j];
                                pathLog.Add(new pathLoggerStruc()
                                {
                                    path = allPathes[i],
                                    order = order,
                                    holeNumber = pathHoles[k].Number,
                                    numberDets = numberOfDets,
                                    delay = (int)deck.detonatingTime
                                });
                                numberOfDets++;
                                order++;

                            }
                            var dexkPosChanged = pathHoles[k].DecksAux.Count - 1 - j;
                            if (pathHoles[k].ExtraDetonators.Any(x => x.position == dexkPosChanged))
                            {
                                List<ExtraDetonator> extraDetonators = pathHoles[k].ExtraDetonators.Where(x => x.position == dexkPosChanged).ToList();
                                for(int extraDetonatorIndex = 0; extraDetonatorIndex < extraDetonators.Count; extraDetonatorIndex++)
                                {
                                    pathLog.Add(new pathLoggerStruc()
                                    {
                                        path = allPathes[i],
                                        order = order,
                                        holeNumber = pathHoles[k].Number,
                                        numberDets = numberOfDets,
                                        delay = (int)extraDetonators[extraDetonatorIndex].detonator.TimeInhole
                                    });
                                    numberOfDets++;
                                    order++;

                                }
                            }

                        }
                    }

                    for (int k = 0; k < pathLog.Count; k++)
                    {

                        ws.Cell(row, 2).Value = pathLog[k].path;
                        ws.Cell(row, 2).Style.NumberFormat.Format = "0";
                        ws.Cell(row, 5).Value = pathLog[k].order;
                        ws.Cell(row, 5).Style.NumberFormat.Format = "0";
                        ws.Cell(row, 8).Value = pathLog[k].holeNumber;
                        ws.Cell(row, 8).Style.NumberFormat.Format = "0";
                        ws.Cell(row, 11).Value = pathLog[k].numberDets;
                        ws.Cell(row, 11).Style.NumberFormat.Format = "0";
                        // A negative delay leaves the delay cell empty. The int casts above
                        // truncate fractional times, so 12.9 is written as 12.
                        if(pathLog[k].delay >= 0)
                        {
                            ws.Cell(row, 14).Value = pathLog[k].delay;
                            ws.Cell(row, 14).Style.NumberFormat.Format = "0";
                        }
                        row++;
                        rowCount++;
                        // After the 46th row of a page, rowCount reaches 47. The row pointer then
                        // jumps 4 rows to the first data row of the next page, 50 rows below the
                        // previous page's first data row.
                        if (rowCount % 47 == 0)
                        {
                            row += 4;
                            rowCount = 1;
                        }

                    }

                }

            }
            catch(Exception ex)
            {
                // Any exception ends the method silently, leaving whatever rows and page inserts
                // were already made in the sheet.
                ;
            }
        }
        /// <summary>
        /// Writes one row per non-Ghost borehole into the section that starts at startRows[3]. It
        /// uses the same page sizing, template insertion and 46-row paging as the path table.
        /// </summary>
        private void drillerLog()
        {
            try
            {
                List <WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> boreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                if (boreholes.Count == 0)
                {
                    return;
                }

                // The page count depends only on the number of boreholes, since each hole takes
                // exactly one row.
                int numberOfPages = (int)Math.Ceiling((boreholes.Count) / 46.0);
                // Captured before insertion. Extra pages are placed at startRows[4], where the
                // next section begins, so this section's own rows stay in place while everything
                // below moves by 50 per page.
                int addedP = addedRows;
                if (numberOfPages > 1)
                {
                    for (int p = 2; p <= numberOfPages; p++)
                    {
                        IXLRange newRange = ws2.Range(drillerLogRange.RangeAddress);
                        ws.Range("A" + (startRows[4] + addedRows).ToString() + ":AE" + (startRows[4] + addedRows).ToString()).InsertRowsBelow(rowsPerPage);
                        ws.Cell(startRows[4] + addedRows, 1).Value = newRange;
                        addedRows += 50;
                    }
                }

                for (int p = 1; p <= numberOfPages; p++)
                {
                    ws.Rows(startRows[3] + 2 + (p - 1) * 50 + addedP, startRows[3] + 2 + (p - 1) * 50 + addedP).Height = 30;
                }

                int rowCount = 1;
                // Data starts one row below the header row whose height was set above.
                int row = startRows[3] + 3 + addedP;
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole b = boreholes[i];
                    ws.Cell(row, 2).Value = b.Number;
                    ws.Cell(row, 2).Style.NumberFormat.Format = "#,0";
                    // Diameter is scaled by 1000 and shown with no decimals, so 0.089 is written
                    // as 89.
                    ws.Cell(row, 4).Value = b.Diameter * 1000;
                    ws.Cell(row, 4).Style.NumberFormat.Format = "#,0";
                    ws.Cell(row, 6).Value = b.Length;
                    ws.Cell(row, 6).Style.NumberFormat.Format = "#,0.00";
                    ws.Cell(row, 9).Value = b.Subdrilling;
                    ws.Cell(row, 9).Style.NumberFormat.Format = "#,0.00";
                    ws.Cell(row, 15).Value = b.Angle;
                    ws.Cell(row, 15).Style.NumberFormat.Format = "#,0.0";
                    ws.Cell(row, 20).Value = b.Azimuth;
                    ws.Cell(row, 20).Style.NumberFormat.Format = "#,0.0";

                   
                    row++;
                    rowCount++;
                    // Uses the same break rule as the path table: after 46 holes, the pointer
                    // skips 4 rows to the next page.
                    if (rowCount % 47 == 0)
                    {
                        row += 4;
                        rowCount = 1;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the method silently, keeping the rows already written.
                ;
            }
        }
    }
}
