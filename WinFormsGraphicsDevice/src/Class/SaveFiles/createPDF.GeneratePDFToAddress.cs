/*
 * Builds the full blast report as a PDF and saves it to a file path. generatePDF reads font sizes
 * and decimal settings from the print preview window and switches the thread culture to one that
 * matches the configured currency. It then walks the print options in a fixed order, adding pages
 * and calling the partial class's draw methods. Those methods share the document, gfx, page-size
 * and margin fields set here. Each new page needs AddPage, a size, a fresh XGraphics, an
 * orientation and a header before its body is drawn. After saving, a watermark may be stamped on
 * the file, and the thread culture is set back to en-US.
 */
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Main supplies the preview-window settings, terrain, configuration and user. PrintOptions
        /// chooses which sections appear. address is the output path given to Save, and blastTitle
        /// is kept in a field for the draw methods.
        /// </summary>
        public void generatePDF(Main Main, printOptions PrintOptions, string address, string blastTitle)
        {
            // A failure before the inner try, such as in font creation or the culture lookup,
            // lands in the empty outer catch. That skips all later steps, including the en-US
            // reset at the end, and the caller receives no exception.
            try
            {
                // Each font size is the Value of the matching numeric input on the print preview
                // window, so the PDF uses the sizes shown there at the moment of export.
                fontNumber = new XFont("Arial", Main.PrintPreviewWindow.integerInputNumber.Value, XFontStyleEx.Regular, options);
                fontMain = new XFont("Arial", Main.PrintPreviewWindow.integerInputMain.Value, XFontStyleEx.Regular, options);
                fontLeft = new XFont("Arial", Main.PrintPreviewWindow.integerInputLeft.Value, XFontStyleEx.Regular, options);
                fontRight = new XFont("Arial", Main.PrintPreviewWindow.integerInputRight.Value, XFontStyleEx.Regular, options);

                // Turns the chosen decimal places into a .NET custom format string: 0 gives "0", 1
                // gives "0.0", 2 gives "0.00", and any other value gives "0.000". For example
                // 3.14159 with "0.00" prints 3.14. The decimal separator comes from the thread
                // culture in force when the text is formatted.
                dpRight = Main.PrintPreviewWindow.DPRight.Value == 0 ? "0" : Main.PrintPreviewWindow.DPRight.Value == 1 ? "0.0" : Main.PrintPreviewWindow.DPRight.Value == 2 ? "0.00" : "0.000";
                dpLeft = Main.PrintPreviewWindow.DPLeft.Value == 0 ? "0" : Main.PrintPreviewWindow.DPLeft.Value == 1 ? "0.0" : Main.PrintPreviewWindow.DPLeft.Value == 2 ? "0.00" : "0.000";
                // dpMain goes one step further than the other two: 3 gives "0.000" and any larger
                // value gives "0.0000".
                dpMain = Main.PrintPreviewWindow.DPMain.Value == 0 ? "0" : Main.PrintPreviewWindow.DPMain.Value == 1 ? "0.0" : Main.PrintPreviewWindow.DPMain.Value == 2 ? "0.00" : Main.PrintPreviewWindow.DPMain.Value == 3 ? "0.000" : "0.0000";

                // Called only after the four font fields and the three format strings hold their
                // new values.
                updateFonts(Main);

                // The shared isPreview field is cleared before any drawing for this file output.
                isPreview = false;

                // The unit system is read once and kept in the isMetric field for every section
                // drawn below.
                isMetric = Main.getConfiguration().IsMetric;

                // Takes the string value of the first "selectedCurrency" configuration entry, or
                // "EUR" when no such entry exists. The configuration list is fetched twice: once
                // for the test and once for the value.
                string mySymbol = DatabaseExtraction.getAllConfigurations().Any(x => x.configName == "selectedCurrency") ? DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "selectedCurrency").First().stringValue : "EUR";

                // Pairs every specific culture with its region's ISO currency code and keeps the
                // first whose upper-cased code equals mySymbol. With a currency shared by many
                // regions, such as EUR, the culture picked is whichever GetCultures returns first.
                // If nothing matches, First throws and the outer catch ends the method before any
                // culture change.
                var myCulture = (from culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures)
                                 let region = new System.Globalization.RegionInfo(culture.Name)
                                 select new
                                 {
                                     x = culture,
                                     symbol = region.ISOCurrencySymbol
                                 }).Where(x => x.symbol.ToUpper() == mySymbol).First().x;

                // Setting both thread cultures makes all later number and currency formatting on
                // this thread use that region's separators and symbols, including the dp format
                // strings. This lasts until the reset at the end.
                System.Threading.Thread.CurrentThread.CurrentCulture = myCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = myCulture;

                this.blastTitle = blastTitle;

                // Main and PrintOptions are stored in fields so the draw methods, which receive
                // only the page and layout arguments, can reach the terrain, the settings and the
                // option flags.
                this.Main = Main;
                this.PrintOptions = PrintOptions;

                // Index 0 to 4 selects A4, A3, A2, A1 or A0 for the report pages. Any other value
                // leaves myPdfSize at whatever it held before this call.
                switch (PrintOptions.sizeA4A3A2_Index_0_1_2)
                {
                    case 0:
                        myPdfSize = PageSize.A4;
                        break;
                    case 1:
                        myPdfSize = PageSize.A3;
                        break;
                    case 2:
                        myPdfSize = PageSize.A2;
                        break;
                    case 3:
                        myPdfSize = PageSize.A1;
                        break;
                    case 4:
                        myPdfSize = PageSize.A0;
                        break;

                }
                // Same mapping for myPdfSizePlan, which the double tie-up and isoline pages use
                // instead of myPdfSize.
                switch (PrintOptions.sizeA4A3A2_Index_0_1_2Plan)
                {
                    case 0:
                        myPdfSizePlan = PageSize.A4;
                        break;
                    case 1:
                        myPdfSizePlan = PageSize.A3;
                        break;
                    case 2:
                        myPdfSizePlan = PageSize.A2;
                        break;
                    case 3:
                        myPdfSizePlan = PageSize.A1;
                        break;
                    case 4:
                        myPdfSizePlan = PageSize.A0;
                        break;

                }
                // A failure in any section ends the rest of the document, including Save and the
                // watermark. The empty inner catch still lets control reach the en-US reset below.
                try
                {
                    // Deck and detonator data are prepared before any page is drawn, and only when
                    // borehole information or the connection profile is requested.
                    if (PrintOptions.boreholeInformation || PrintOptions.drawConnectionProfile)
                    {
                        mountDecksAndDetonators();
                    }


                    // myPage starts as a page that is not part of the document. If none of the
                    // first-page flags below is set, later sections receive this detached page,
                    // and gfx is not reassigned, until some block adds a real page.
                    PdfPage myPage = new PdfPage();
                    document = new PdfDocument();
                    myPage.Size = myPdfSize;
                    // The first page is created only when a summary section or the profile is
                    // requested. It carries the header and the project information.
                    if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation || PrintOptions.printProfile)
                    {
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        // Margins are fractions of the page. For A4 portrait in PdfSharp, 595 by
                        // 842 points, left is 29.75, right 565.25, top about 25.3, and bottom
                        // 808.3 minus twice size.Height minus one more point.
                        marEsq = myPage.Width * 0.05;
                        marDir = myPage.Width * 0.95;
                        marSup = myPage.Height * .03;
                        marInf = myPage.Height * 0.96 - size.Height * 2 - 1;


                        // The shared gfx field is pointed at this page before any drawing. Every
                        // block that adds a page repeats this step so drawing never goes to an
                        // earlier page.
                        gfx = XGraphics.FromPdfPage(myPage);
                        drawHeadInfo(myPage, false);
                        drawProjectInfo(myPage);
                    }

                    // From here up to the connection profile, sections are drawn in this fixed
                    // order onto the current myPage. This method adds no page between them.
                    if (PrintOptions.explosiveOrdering)
                    {
                        drawExplosivesOrdering(myPage);
                    }
                    if (PrintOptions.accessoriesOrdering)
                    {
                        drawAccessoriesOrdering(myPage);
                    }

                    // Extra charge data is drawn only when the terrain has extra charge or extra
                    // initiation entries and an ordering section was also requested.
                    if (Main.getTerrain().ExtraChargeData.Count > 0 || Main.getTerrain().ExtraInitiationSystemData.Count > 0)
                    {
                        if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering)
                        {
                            drawExtraCharge(myPage);
                        }
                    }

                    if (PrintOptions.blastResume)
                    {
                        drawBlastResume(myPage);
                    }

                    if (PrintOptions.comments)
                    {
                        drawComments(myPage);
                    }
                    if (PrintOptions.chargeRuleDesign)
                    {
                        drawChargeDesign(myPage);
                    }
                    if (PrintOptions.boreholeInformation)
                    {
                        drawBoreholesInfo(myPage);
                    }
                    if (PrintOptions.printDrillersLog)
                    {
                        drawDrillersLog(myPage);
                    }
                    if (PrintOptions.printDynamicPressure)
                    {
                        drawDynamicPressure(myPage);
                    }
                    // drawDrillingPlan is called first with the page alone. The 4-page option adds
                    // four calls with the codes and false, and the 2-page option adds two calls
                    // with true. Both options may be set, and then both sets of calls run.
                    if (PrintOptions.drillingPlan)
                    {
                        // In both branches, drawToeInfo runs here when any summary section was
                        // requested. In this branch it runs before the plan.
                        if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                        {
                            drawToeInfo(myPage);
                        }

                        drawDrillingPlan(myPage);
                        if (PrintOptions.drillingPlan4pages)
                        {
                            drawDrillingPlan(myPage, "00", false);
                            drawDrillingPlan(myPage, "10", false);
                            drawDrillingPlan(myPage, "01", false);
                            drawDrillingPlan(myPage, "11", false);
                        }
                        if (PrintOptions.drillingPlan2pages)
                        {
                            drawDrillingPlan(myPage, "00", true);
                            drawDrillingPlan(myPage, "01", true);
                        }
                    }
                    else
                    {
                        if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                        {
                            drawToeInfo(myPage);
                        }
                    }

                    // Margins are recomputed from myPage so later layout uses the current page's
                    // size.
                    marEsq = myPage.Width * 0.05;
                    marDir = myPage.Width * 0.95;
                    marSup = myPage.Height * .03;
                    marInf = myPage.Height * 0.96 - size.Height * 2 - 1;


                    // Standalone sections follow one order: count the page, add it, size it,
                    // create its gfx, set the orientation, then draw the header, the body and the
                    // toe info.
                    if (PrintOptions.drawConnectionProfile)
                    {
                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Portrait;
                        drawHeadInfo(myPage, false);
                        drawConnectionProfile(myPage);
                        drawToeInfo(myPage);

                    }
                    // Adds a portrait page at the report page size for the extra detonator
                    // information.
                    if (PrintOptions.printExtraDets)
                    {
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Portrait;
                        drawHeadInfo(myPage, false);
                        drawExtraDetInfo(myPage);
                        drawToeInfo(myPage);
                    }

                    // Adds a portrait page at the report page size for the path logger.
                    if (PrintOptions.printPathLogger)
                    {
                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Portrait;
                        drawHeadInfo(myPage, false);
                        drawPathLogger(myPage);
                        drawToeInfo(myPage);

                    }
                    // Margins are recomputed, since the blocks above may have replaced myPage with
                    // a new page.
                    marEsq = myPage.Width * 0.05;
                    marDir = myPage.Width * 0.95;
                    marSup = myPage.Height * .03;
                    marInf = myPage.Height * 0.96 - size.Height * 2 - 1;


                    // For the single tie-up plan, toe info is drawn first only when a summary
                    // section exists and the drilling plan was not printed. The else branch runs
                    // when the tie-up plan is off or the double variant is chosen. It draws toe
                    // info whenever the drilling plan was not printed, without testing for summary
                    // sections.
                    if (PrintOptions.tieupPlan && !PrintOptions.printDoubleTieup)
                    {
                        if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                        {
                            if (!PrintOptions.drillingPlan)
                            {
                                drawToeInfo(myPage);
                            }
                        }

                        drawTieUpPlan(myPage);
                        if (PrintOptions.tieupPlan4pages)
                        {
                            drawTieUpPlan(myPage, "00", false);
                            drawTieUpPlan(myPage, "10", false);
                            drawTieUpPlan(myPage, "01", false);
                            drawTieUpPlan(myPage, "11", false);
                        }
                        if (PrintOptions.tieupPlan2pages)
                        {
                            drawTieUpPlan(myPage, "00", true);
                            drawTieUpPlan(myPage, "01", true);
                        }
                    }
                    else
                    {
                        if (!PrintOptions.drillingPlan)
                        {
                            drawToeInfo(myPage);
                        }
                    }

                    // Produces two landscape pages at myPdfSizePlan. The first is drawn by
                    // drawTieUpPlanDoubleOnlyNumber and its split variants. The second is drawn by
                    // drawTieUpPlanDoubleOnlyDetTime, and its split variants come from
                    // drawTieUpPlanDoubleOnlyDet.
                    if (PrintOptions.tieupPlan && PrintOptions.printDoubleTieup)
                    {
                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSizePlan;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                        drawHeadInfo(myPage, false);
                        drawTieUpPlanDoubleOnlyNumber(myPage);
                        drawToeInfo(myPage);

                        if (PrintOptions.tieupPlan4pages)
                        {
                            drawTieUpPlanDoubleOnlyNumber(myPage, "00", false);
                            drawTieUpPlanDoubleOnlyNumber(myPage, "10", false);
                            drawTieUpPlanDoubleOnlyNumber(myPage, "01", false);
                            drawTieUpPlanDoubleOnlyNumber(myPage, "11", false);
                        }
                        if (PrintOptions.tieupPlan2pages)
                        {
                            drawTieUpPlanDoubleOnlyNumber(myPage, "00", true);
                            drawTieUpPlanDoubleOnlyNumber(myPage, "01", true);
                        }

                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSizePlan;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                        drawHeadInfo(myPage, false);
                        drawTieUpPlanDoubleOnlyDetTime(myPage);
                        drawToeInfo(myPage);
                        if (PrintOptions.tieupPlan4pages)
                        {
                            drawTieUpPlanDoubleOnlyDet(myPage, "00", false);
                            drawTieUpPlanDoubleOnlyDet(myPage, "10", false);
                            drawTieUpPlanDoubleOnlyDet(myPage, "01", false);
                            drawTieUpPlanDoubleOnlyDet(myPage, "11", false);
                        }
                        if (PrintOptions.tieupPlan2pages)
                        {
                            drawTieUpPlanDoubleOnlyDet(myPage, "00", true);
                            drawTieUpPlanDoubleOnlyDet(myPage, "01", true);
                        }
                    }

                    // Isoline arrows print only together with the tie-up plan, on their own
                    // landscape page at the plan size.
                    if (PrintOptions.tieupPlan && PrintOptions.printIsolinesArrows)
                    {
                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSizePlan;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                        drawHeadInfo(myPage, false);

                        drawTieUpPlanIsolineArrow(myPage);
                        drawToeInfo(myPage);
                    }


                    // Both drag connection variants are drawn. printDragConnection2Pages adds the
                    // four-code calls with false to each variant, and printDragConnection4Pages
                    // adds the two-code calls with true.
                    if (PrintOptions.printDragConnection)
                    {

                        drawDragConnectionPlan(myPage);
                        drawDragConnectionPlan2(myPage);
                        if (PrintOptions.printDragConnection2Pages)
                        {
                            drawDragConnectionPlan(myPage, "00", false);
                            drawDragConnectionPlan(myPage, "10", false);
                            drawDragConnectionPlan(myPage, "01", false);
                            drawDragConnectionPlan(myPage, "11", false);

                            drawDragConnectionPlan2(myPage, "00", false);
                            drawDragConnectionPlan2(myPage, "10", false);
                            drawDragConnectionPlan2(myPage, "01", false);
                            drawDragConnectionPlan2(myPage, "11", false);
                        }
                        if (PrintOptions.printDragConnection4Pages)
                        {
                            drawDragConnectionPlan(myPage, "00", true);
                            drawDragConnectionPlan(myPage, "01", true);

                            drawDragConnectionPlan2(myPage, "00", true);
                            drawDragConnectionPlan2(myPage, "01", true);
                        }
                    }

                    if (PrintOptions.printElectronicDifferences)
                    {
                        drawElectronicDifferencePlan(myPage);

                    }

                    if (PrintOptions.printChargePlan)
                    {
                        drawChargePlan(myPage);
                    }
                    // The EDZ plan is drawn only when it is requested and the logged-in user's
                    // company name, in lower case, equals one fixed value.
                    if (PrintOptions.printEDZ && Main.getUsuario().Company.ToLower() == "telsaren")
                    {
                        drawEDZPlan(myPage);
                    }
                    // Toe info is drawn before the offset plan only when a summary section exists
                    // and no tie-up plan was printed. In the else branch it is drawn whenever the
                    // tie-up plan is off.
                    if (PrintOptions.printOffset)
                    {
                        if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                        {
                            if (!PrintOptions.tieupPlan)
                            {
                                drawToeInfo(myPage);
                            }
                        }

                        drawOffsetPlan(myPage);
                    }
                    else
                    {
                        if (!PrintOptions.tieupPlan)
                        {
                            drawToeInfo(myPage);
                        }
                    }


                    if (PrintOptions.printProfile && Main.getTerrain().BoreholesList.Count > 0)
                    {
                        if (Main.getTerrain().BoreholesList.Any(x => (x.LineNumber == 1 || x.BoretrackMeasure.Count > 0 || x.calculateProfile || x.CalculateBurden) && x.ListPointsCB.Count > 4))
                        {
                            if (Main.getTerrain().BoreholesList.Any(x => x.LineNumber == 1))
                            {
                                actualPage++;
                                myPage = document.AddPage();
                                myPage.Size = myPdfSize;
                                gfx = XGraphics.FromPdfPage(myPage);
                                // One profile per page uses landscape, otherwise portrait. The
                                // margins below are computed after the orientation is chosen.
                                if (PrintOptions.oneProfilePerPage)
                                {
                                    myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                                }
                                else
                                {
                                    myPage.Orientation = PdfSharp.PageOrientation.Portrait;
                                }

                                marEsq = myPage.Width * 0.05;
                                marDir = myPage.Width * 0.95;
                                marSup = myPage.Height * .03;
                                marInf = myPage.Height * 0.96 - size.Height * 2 - 1;

                                drawHeadInfo(myPage, false);
                                drawProjectInfo(myPage);
                                if (PrintOptions.oneProfilePerPage)
                                {
                                    drawProfileOnePage(myPage);
                                }
                                else
                                {
                                    drawProfile(myPage);
                                }
                                drawToeInfo(myPage);
                            }
                        }
                    }
                    // Margins are reset again after the optional profile page.
                    marEsq = myPage.Width * 0.05;
                    marDir = myPage.Width * 0.95;
                    marSup = myPage.Height * .03;
                    marInf = myPage.Height * 0.96 - size.Height * 2 - 1;

                    // Boretrack lines and the driller report are skipped when the terrain has no
                    // boreholes.
                    if (PrintOptions.printBoretrackLines && Main.getTerrain().BoreholesList.Count > 0)
                    {
                        drawBoretrackLine(myPage);
                    }

                    if (PrintOptions.printDrillerReport && Main.getTerrain().BoreholesList.Count > 0)
                    {
                        // With the deviation-only option, the report is drawn only if some
                        // borehole has boretrack measures. Otherwise the report is drawn for any
                        // non-empty borehole list.
                        if (PrintOptions.printDrillerReportOnlyDeviationInformation)
                        {
                            if (Main.getTerrain().BoreholesList.Any(x => x.BoretrackMeasure.Count > 0))
                            {
                                drawDrillerReport(myPage);
                            }
                        }
                        else
                        {
                            drawDrillerReport(myPage);
                        }
                    }

                    marEsq = myPage.Width * 0.05;
                    marDir = myPage.Width * 0.95;
                    marSup = myPage.Height * .03;
                    marInf = myPage.Height * 0.96 - size.Height * 2 - 1;

                    // The cost page gets margins from the new page before its gfx and orientation
                    // are set.
                    if (PrintOptions.printCost)
                    {
                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        marEsq = myPage.Width * 0.05;
                        marDir = myPage.Width * 0.95;
                        marSup = myPage.Height * .03;
                        marInf = myPage.Height * 0.96 - size.Height * 2 - 1;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Portrait;
                        drawHeadInfo(myPage, false);
                        drawCost(myPage);
                        drawToeInfo(myPage);
                    }

                    if (PrintOptions.picReport)
                    {
                        // The pictures report is drawn only when at least one picture entry holds
                        // an image.
                        if (Main.getTerrain().PicturesReport.Any(x => x.images.Count > 0))
                        {
                            drawPicturesReport(myPage);
                        }
                    }

                    if (PrintOptions.printHistogram)
                    {
                        // Two landscape pages, one for timing and one for charge, are added only
                        // when some borehole has a DetonatingTime of zero or more. If every time
                        // is negative, for example all -1, no histogram page is produced.
                        if (Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                        {
                            actualPage++;
                            myPage = document.AddPage();
                            myPage.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(myPage);
                            myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                            drawHeadInfo(myPage, false);
                            drawHistogram(myPage);
                            drawToeInfo(myPage);

                            actualPage++;
                            myPage = document.AddPage();
                            myPage.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(myPage);
                            myPage.Orientation = PdfSharp.PageOrientation.Landscape;
                            drawHeadInfo(myPage, false);
                            drawHistogramCharge(myPage);
                            drawToeInfo(myPage);
                        }
                    }


                    // The map report needs an image already held by Main; without one the option
                    // is ignored.
                    if (PrintOptions.printMap && Main.MapImage != null)
                    {
                        drawMapReport(myPage);
                    }

                    if (PrintOptions.drawFragmentation)
                    {
                        drawFragmentation(myPage);
                    }

                    // The angle page is landscape, and its margins are computed after the
                    // orientation is set, as on the profile page.
                    if (PrintOptions.printAngleHoleMaxMin)
                    {

                        actualPage++;
                        myPage = document.AddPage();
                        myPage.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(myPage);
                        myPage.Orientation = PdfSharp.PageOrientation.Landscape;

                        marEsq = myPage.Width * 0.05;
                        marDir = myPage.Width * 0.95;
                        marSup = myPage.Height * .03;
                        marInf = myPage.Height * 0.96 - size.Height * 2 - 1;

                        drawHeadInfo(myPage, false);
                        drawAngleMaxMinPlan(myPage);
                        drawToeInfo(myPage);
                    }
                    // Writes the whole document to address. This must follow every section and
                    // come before the watermark step, which works on the saved file by its path.
                    document.Save(address);

                    WinFormsGraphicsDevice.Class.Elements_Class.Usuario univUser = DatabaseExtraction.getSystemUser();
                    // Users whose University value is 1 get their name stamped as a watermark onto
                    // the saved file.
                    if (univUser.University == 1)
                    {
                        drawWatermarker(address, univUser.Name);
                    }
                }
                catch
                {
                }

                // Restores en-US on this thread whether the inner try succeeded or failed, so
                // formatting elsewhere in the program stops using the currency-based culture.
                var NewCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = NewCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = NewCulture;
            }
            catch (Exception) { }

        }
    }
}
