/*
 * Assigns a connection profile to each hole and draws single report pages into a preview for the
 * shared report class. mountDecksAndDetonators builds one detonator and connector schema per
 * non-ghost hole and passes the whole list through separeteIt. It then builds a fresh schema for
 * each hole and stores the compareIt result as that hole's ConnectionProfile. generatePDF fills
 * the shared fonts, number formats, page sizes and margin fields, then draws the page chosen by
 * pageToShow. The draw methods it calls read those fields, so generatePDF must set them before any
 * drawing. drawGhostX and rramler are small helpers, and printOptions carries the user's print
 * choices.
 */
using DevComponents.DotNetBar;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

using System.Drawing.Imaging;
using System.Collections.Concurrent;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        // Funcao auxiliar para montar os schemas de decks e extra dets
        public void mountDecksAndDetonators()
        {
            // Any exception, for example a deck with no Detonator or Connector, stops all further
            // profile assignment and is reported to the user; holes not yet reached keep their
            // previous ConnectionProfile.
            try
            {
                // The list is rebuilt on every call, so schemas from an earlier run never mix into
                // this comparison.
                this.decksAndExtraDetsSchem = new List<decksAndExtraDetsSchem>();
                // Faz a marcação dos decks
                List<Borehole> terrainSorted = (from x in Main.getTerrain().BoreholesList where !(x.Type == Borehole.typeOfBorehole.Ghost) orderby x.Number select x).ToList();
                // Both passes iterate this same list, sorted by Number with ghost holes excluded,
                // so the holes are visited in the same order each time.
                foreach (Borehole hole in terrainSorted)
                {
                    // Every hole gets an entry even if it has no inhole detonator, decks or extra
                    // detonators. The lines below fill that entry through Last(), which only works
                    // because the entry was just appended.
                    this.decksAndExtraDetsSchem.Add(new decksAndExtraDetsSchem());
                    // With no inhole detonator, the schema's inhole keeps its default value.
                    if (hole.InholeDetonator != null)
                    {
                        this.decksAndExtraDetsSchem.Last().inhole = hole.InholeDetonator.Name;
                    }
                    // Becomes true only when at least one deck was recorded, and it decides
                    // whether mode and order are copied.
                    bool controll = false;
                    for (int i = 0; i < hole.Deck.Count; i++)
                    {
                        // Only deck indexes below DecksAux.Count are recorded. For example, 3
                        // decks with DecksAux.Count 2 record the first two, while a DecksAux at
                        // least as long as Deck records every deck.
                        if (i < hole.DecksAux.Count)
                        {
                            // A deck whose Detonator or Connector is null throws here and ends
                            // processing in the catch below.
                            this.decksAndExtraDetsSchem.Last().deckDets.Add(hole.Deck[i].Detonator.Name);
                            this.decksAndExtraDetsSchem.Last().deckConnectors.Add(hole.Deck[i].Connector.Name);
                            controll = true;
                        }
                    }
                    if (controll)
                    {
                        // Mode and order are taken from the first deck only and stand for the
                        // whole hole.
                        this.decksAndExtraDetsSchem.Last().mode = hole.Deck.First().Mode;
                        this.decksAndExtraDetsSchem.Last().order = hole.Deck.First().Ordem;
                    }
                    // The three lists are appended in step, so index i in extraDets,
                    // extraDetProportion and extraPosition describes the same extra detonator.
                    for (int i = 0; i < hole.ExtraDetonators.Count; i++)
                    {
                        this.decksAndExtraDetsSchem.Last().extraDets.Add(hole.ExtraDetonators[i].detonator.Name);
                        this.decksAndExtraDetsSchem.Last().extraDetProportion.Add(hole.ExtraDetonators[i].positionInsidePercent);
                        this.decksAndExtraDetsSchem.Last().extraPosition.Add(hole.ExtraDetonators[i].position);
                        controll = true;
                    }
                }
                // The list is replaced by the result of separeteIt, and every compareIt call below
                // matches against that result rather than the raw per-hole list.
                this.decksAndExtraDetsSchem = WinFormsGraphicsDevice.Class.SaveFiles.decksAndExtraDetsSchem.separeteIt(this.decksAndExtraDetsSchem);
                // Compara os decks
                foreach (Borehole hole in terrainSorted)
                {
                    // The second pass builds each hole's schema again in a new object instead of
                    // reusing the entries above, because those entries went through separeteIt.
                    // This copy fills no extraPosition.
                    decksAndExtraDetsSchem aux = new decksAndExtraDetsSchem();
                    if (hole.InholeDetonator != null)
                    {
                        aux.inhole = hole.InholeDetonator.Name;
                    }
                    bool controll = false;
                    for (int i = 0; i < hole.Deck.Count; i++)
                    {
                        if (i < hole.DecksAux.Count)
                        {
                            aux.deckDets.Add(hole.Deck[i].Detonator.Name);
                            aux.deckConnectors.Add(hole.Deck[i].Connector.Name);
                            controll = true;
                        }
                    }
                    if (controll)
                    {
                        aux.mode = hole.Deck.First().Mode;
                        aux.order = hole.Deck.First().Ordem;
                    }
                    for (int i = 0; i < hole.ExtraDetonators.Count; i++)
                    {
                        aux.extraDets.Add(hole.ExtraDetonators[i].detonator.Name);
                        aux.extraDetProportion.Add(hole.ExtraDetonators[i].positionInsidePercent);
                    }
                    // compareIt looks up this hole's schema among the prepared schemas, and its
                    // result becomes the hole's profile.
                    hole.ConnectionProfile = WinFormsGraphicsDevice.Class.SaveFiles.decksAndExtraDetsSchem.compareIt(this.decksAndExtraDetsSchem, aux);
                }
            }
            catch (Exception ex)
            {
                // Shown on the window's thread: the cloud upload builds the report on a worker.
                if (Main.IsHandleCreated)
                    Main.BeginInvoke(new Action(() => ToastNotification.Show(Main, "Connection profiles could not be assigned to all holes: " + ex.Message, null, 3000, eToastGlowColor.Red)));
            }
        }
        // Funcoes auxiliares para desenhar o X vermelho na tela
        public void drawGhostX(double x, double y, double radio, XGraphics gfx)
        {
            // Any drawing error is swallowed, so a failed X leaves the rest of the page intact.
            try
            {
                // The two lines are the diagonals of a square of side radio centred on (x, y). For
                // example, radio 10 at (100, 50) draws (95, 45)-(105, 55) and (95, 55)-(105, 45),
                // both with a red pen of width 2.
                gfx.DrawLine(new XPen(XColors.Red, 2), x - radio / 2, y - radio / 2, x + radio / 2, y + radio / 2);
                gfx.DrawLine(new XPen(XColors.Red, 2), x - radio / 2, y + radio / 2, x + radio / 2, y - radio / 2);
            }
            catch
            {

            }
        }
        // Estrutura de dados para guardar dados importantes para o Path logger
        public struct pathLoggerStruc
        {
            /// <summary>
            /// Plain value holder with settable properties; as a struct it is copied on assignment.
            /// </summary>
            public string path { get; set; }
            public int order { get; set; }
            public int holeNumber { get; set; }
            public int numberDets { get; set; }
            public int delay { get; set; }
        };
        public void generatePDF(Main Main, printOptions PrintOptions, XGraphics gfx, int pageToShow, PdfSharp.Forms.PagePreview pagePreview)
        {
            // Font sizes come from the preview window's number inputs, and every font is regular
            // Arial with the shared options.
            this.fontNumber = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputNumber.Value, PdfSharp.Drawing.XFontStyleEx.Regular, options);
            this.fontMain = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputMain.Value, PdfSharp.Drawing.XFontStyleEx.Regular, options);
            this.fontLeft = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputLeft.Value, PdfSharp.Drawing.XFontStyleEx.Regular, options);
            this.fontRight = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputRight.Value, PdfSharp.Drawing.XFontStyleEx.Regular, options);
            // A value of 0, 1 or 2 gives that many decimal places, and any other value falls to
            // "0.000". For example, DPRight 5 gives "0.000".
            this.dpRight = (Main.PrintPreviewWindow.DPRight.Value == 0) ? "0" : (Main.PrintPreviewWindow.DPRight.Value == 1) ? "0.0" : (Main.PrintPreviewWindow.DPRight.Value == 2) ? "0.00" : "0.000";
            this.dpLeft = (Main.PrintPreviewWindow.DPLeft.Value == 0) ? "0" : (Main.PrintPreviewWindow.DPLeft.Value == 1) ? "0.0" : (Main.PrintPreviewWindow.DPLeft.Value == 2) ? "0.00" : "0.000";
            // The main format allows one more place than the side formats: 3 gives "0.000" and any
            // value outside 0 to 3 gives "0.0000".
            this.dpMain = (Main.PrintPreviewWindow.DPMain.Value == 0) ? "0" : (Main.PrintPreviewWindow.DPMain.Value == 1) ? "0.0" : (Main.PrintPreviewWindow.DPMain.Value == 2) ? "0.00" : (Main.PrintPreviewWindow.DPMain.Value == 3) ? "0.000" : "0.0000";
            // The draw methods read this class field. It is set to true here regardless of
            // PrintOptions.isPreview.
            this.isPreview = true;
            // The Main argument replaces the stored reference, so later draw calls use the window
            // passed to this call.
            this.Main = Main;
            this.isMetric = Main.getConfiguration().IsMetric;
            // printOptions is a struct, so this stores a copy, and later changes to the caller's
            // value are not seen by the draw methods.
            this.PrintOptions = PrintOptions;
            PdfSharp.Pdf.PdfPage page = new PdfPage();
            // A new document on each call keeps previews from piling up pages.
            this.document = new PdfDocument();
            // Index 0 to 4 selects A4 down to A0. Any other index leaves myPdfSize at whatever
            // value it already held.
            switch (PrintOptions.sizeA4A3A2_Index_0_1_2)
            {
                case 0:
                    myPdfSize = PdfSharp.PageSize.A4;
                    break;
                case 1:
                    myPdfSize = PdfSharp.PageSize.A3;
                    break;
                case 2:
                    myPdfSize = PdfSharp.PageSize.A2;
                    break;
                case 3:
                    myPdfSize = PdfSharp.PageSize.A1;
                    break;
                case 4:
                    myPdfSize = PdfSharp.PageSize.A0;
                    break;
            }
            // The plan pages have their own size choice, using the same 0 to 4 mapping, stored in
            // myPdfSizePlan.
            switch (PrintOptions.sizeA4A3A2_Index_0_1_2Plan)
            {
                case 0:
                    myPdfSizePlan = PdfSharp.PageSize.A4;
                    break;
                case 1:
                    myPdfSizePlan = PdfSharp.PageSize.A3;
                    break;
                case 2:
                    myPdfSizePlan = PdfSharp.PageSize.A2;
                    break;
                case 3:
                    myPdfSizePlan = PdfSharp.PageSize.A1;
                    break;
                case 4:
                    myPdfSizePlan = PdfSharp.PageSize.A0;
                    break;
            }
            page = this.document.AddPage();
            // Drawing goes to the caller's graphics object. The added page only supplies sizes and
            // orientation.
            this.gfx = gfx;
            // The size must be set before the margins, because the margins are fractions of the
            // page width and height.
            page.Size = myPdfSize;
            // For A4, 595 by 842 points, marEsq is 29.75 and marDir is 565.25. The margins are
            // computed before the switch below sets the orientation.
            this.marEsq = page.Width * 0.05d;
            this.marDir = page.Width * 0.95d;
            this.marSup = page.Height * 0.03d;
            // The bottom margin sits at 96% of the height, minus twice size.Height and one more
            // point. For A4 that is 808.32 - 2 * size.Height - 1.
            this.marInf = page.Height * 0.96d - this.size.Height * 2d - 1d;
            // Each case sets the orientation before drawing. Most portrait pages draw the header
            // and project blocks first, and an index outside 0 to 19 draws nothing.
            switch (pageToShow)
            {
                case 0:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawExplosivesOrdering(page);
                    this.drawExtraCharge(page);
                    break;
                case 1:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawAccessoriesOrdering(page);
                    this.drawExtraCharge(page);
                    break;
                case 2:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawBlastResume(page);
                    break;
                case 3:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawProfile(page);
                    break;
                // Landscape pages skip the header and project blocks, except case 19, which draws
                // the header without the project block.
                case 4:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawDrillerReport(page);
                    break;
                case 5:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawFragmentation(page);
                    break;
                case 6:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawComments(page);
                    break;
                case 7:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawChargeDesign(page);
                    break;
                case 8:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawBoreholesInfo(page);
                    break;
                case 9:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    this.drawHeadInfo(page, false);
                    this.drawProjectInfo(page);
                    this.drawCost(page);
                    break;
                case 10:
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                    // The extra detonator page is portrait but draws neither the header nor the
                    // project block.
                    this.drawExtraDetInfo(page);
                    break;
                case 11:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawMapReport(page);
                    break;
                case 12:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawDrillersLog(page);
                    break;
                case 13:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawDrillingPlan(page);
                    break;
                case 14:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawOffsetPlan(page);
                    break;
                case 15:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawDragConnectionPlan(page);
                    break;
                case 16:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawDragConnectionPlan2(page);
                    break;
                case 17:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawTieUpPlan(page);
                    break;
                case 18:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawChargePlan(page);
                    break;
                case 19:
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    this.drawHeadInfo(page, false);
                    this.drawAngleMaxMinPlan(page);
                    this.drawToeInfo(page);
                    break;
            }
        }
        // Funcao auxiliar
        private double rramler(double porcentagem, double xm, double n)
        {
            try
            {
                // The result is xm * (-ln(1 - porcentagem) / 0.693)^(1 / n), and 0.693 is close to
                // ln 2, so porcentagem 0.5 returns about xm. For example, porcentagem 0.8, xm 20
                // and n 2 give -ln 0.2 = 1.609, divided by 0.693 is 2.322, the square root is
                // 1.524, so the result is about 30.5.
                return xm * Math.Pow((-Math.Log(1 - porcentagem)) / (0.693), (1 / n));
            }
            catch (Exception)
            {
                // Math.Log and Math.Pow return infinity or NaN instead of throwing. So porcentagem
                // 1 yields infinity and porcentagem above 1 yields NaN; neither reaches this
                // return.
                return 0;
            }
        }
        // Estrutura que guarda as opcoes de impressao do pdf
        public struct printOptions
        {
            /// <summary>
            /// generatePDF reads this with its 0 to 4 mapping to A4 through A0. The Plan variant
            /// below selects the plan page size.
            /// </summary>
            public int sizeA4A3A2_Index_0_1_2 { get; set; }
            public int sizeA4A3A2_Index_0_1_2Plan { get; set; }
            public bool explosiveOrdering { get; set; }
            public bool accessoriesOrdering { get; set; }
            public bool blastResume { get; set; }
            public bool comments { get; set; }
            public bool chargeRuleDesign { get; set; }
            public bool boreholeInformation { get; set; }
            public bool drillingPlan { get; set; }
            public bool angleAzimuth { get; set; }
            public bool contourLines { get; set; }
            public bool crestAndToe { get; set; }
            public bool timeIsolines { get; set; }
            public bool tieupPlan { get; set; }
            public bool connectorLabel { get; set; }
            public bool scale { get; set; }
            public bool grid { get; set; }
            public int gridIndex { get; set; }
            public bool useBestNorth { get; set; }
            /// <summary>
            /// This is separate from the class's own isPreview field, which generatePDF sets to
            /// true.
            /// </summary>
            public bool isPreview { get; set; }
            public bool printProfile { get; set; }
            public bool printCost { get; set; }
            public bool printOffset { get; set; }
            public bool printBoretrackLines { get; set; }
            public bool printDetonatingTime { get; set; }
            public bool printUseLabel { get; set; }
            public bool printShowHoleId { get; set; }
            public bool drillingPlan4pages { get; set; }
            public bool tieupPlan4pages { get; set; }
            public bool offsetPlan4pages { get; set; }
            public bool drillingPlan2pages { get; set; }
            public bool tieupPlan2pages { get; set; }
            public bool offsetPlan2pages { get; set; }
            public bool chargePlan2pages { get; set; }
            public bool chargePlan4pages { get; set; }
            public bool printChargePlan { get; set; }
            public bool oneProfilePerPage { get; set; }
            public bool boretrakRowOnlyReal { get; set; }
            public bool fitBooster { get; set; }
            public bool drawConnectionProfile { get; set; }
            public bool extraDetsShowTime { get; set; }
            public bool printExtraDets { get; set; }
            public bool printDrillerReport { get; set; }
            public bool printDrillerReportOnlyDeviationInformation { get; set; }
            public bool printMap { get; set; }
            public bool drawFragmentation { get; set; }
            public bool printChargeRuleScheme { get; set; }
            public bool printDrillersLog { get; set; }
            public bool printChargeLengthAndStemming { get; set; }
            public bool printLegend { get; set; }
            public bool printComments { get; set; }
            public bool printDrillPlanLength { get; set; }
            /// <summary>
            /// This is an int, unlike the on/off flags around it, so it holds a chosen value rather
            /// than a switch.
            /// </summary>
            public int printAzimuthValue { get; set; }
            public bool printEDZ { get; set; }
            public bool drillingEdz2Pages { get; set; }
            public bool drillingEdz4Pages { get; set; }
            public bool printElectronicPath { get; set; }
            public bool printElectronicDifferences { get; set; }
            public bool picReport { get; set; }
            public bool printHistogram { get; set; }
            public bool printIsolinesArrows { get; set; }
            public bool printDoubleTieup { get; set; }
            public bool printPathLogger { get; set; }
            public bool printTheoreticalBench { get; set; }
            public bool printZones { get; set; }
            public bool printPoints { get; set; }
            public bool printDragConnection { get; set; }
            public bool printDragConnection2Pages { get; set; }
            public bool printDragConnection4Pages { get; set; }
            public bool printAngleHoleMaxMin { get; set; }
            public bool printDynamicPressure { get; set; }
        }
    }
}
