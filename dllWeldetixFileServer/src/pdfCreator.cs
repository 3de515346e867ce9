/*
 * Builds a blast-plan PDF from the MainClass model with PDFsharp: portrait report sections come
 * first, then optional landscape drilling-plan and tie-up-plan pages, and the result is saved to a
 * path. generatePDF copies its arguments into fields, chooses the paper size and calls each
 * selected section in a fixed order. Every section draws through the shared gfx surface and moves
 * the shared actualLine cursor down the page. When a table or box would pass marInf,
 * drawToeInfoPlusPage writes the footer, raises actualPage, appends a page and calls drawHeadInfo,
 * which puts actualLine back under the logo. The two plan methods project every hole into an
 * optionally rotated base, scale it to fit a frame and draw holes, traces or connections on a
 * fresh sheet. Each section catches its own exceptions, and generatePDF returns any exception that
 * escapes instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Drawing;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// Builds a blast-plan PDF. Layout is tracked in shared fields, with actualLine as the vertical
    /// cursor, gfx as the current page's drawing surface and actualPage as the page counter.
    /// Sections must run in the order generatePDF calls them.
    /// </summary>
    public class pdfCreator
    {
        /// <summary>
        /// C# runs a static constructor once per application domain, before the first pdfCreator is
        /// constructed, and so before any instance field initialiser below creates an XFont.
        /// </summary>
        static pdfCreator()
        {
            // The fonts below are made with every instance, so PDFsharp needs its resolver first.
            FontResolver.Register();
        }

        /// <summary>
        /// Vertical drawing position in points, growing downward from the top of the page. Each
        /// section draws its rows relative to it and adds their heights, and drawHeadInfo sets it
        /// again under the logo whenever a new page starts.
        /// </summary>
        private double actualLine = 0;
        /// <summary>
        /// Margins are computed only in generatePDF, from the first portrait report page, and are
        /// then read by the report sections. With no report section selected they keep their
        /// default of zero.
        /// </summary>
        private double marEsq = 0;
        private double marDir = 0;
        /// <summary>
        /// marSup is also the y position of the "Blast Plan" title in drawHeadInfo, so plan pages
        /// reuse the report page's value, or zero when no report page was made.
        /// </summary>
        private double marSup = 0;
        /// <summary>
        /// marInf is compared with actualLine after each table row to decide on a page break. It is
        /// never recomputed, which relies on every report page sharing the first page's size.
        /// </summary>
        private double marInf = 0;
        /// <summary>
        /// Replaced by a new XGraphics each time a page is added. Every draw call after that lands
        /// on the newest page, whichever page object the caller passes in.
        /// </summary>
        private XGraphics gfx;
        /// <summary>
        /// Shared thin pen for inner grid lines. Sections switch its DashStyle to Dot before
        /// drawing dotted separators and back to Solid afterwards, so the next user finds it solid.
        /// </summary>
        private XPen pen1 = new XPen(XColors.Black, 0.25);
        /// <summary>
        /// Page number printed in the footer. It starts at 1 and is raised by drawToeInfoPlusPage,
        /// drawBoreholesInfo and the plan methods before they draw on a new page.
        /// </summary>
        private int actualPage = 1;
        private int pageToShow = 1;
        /// <summary>
        /// Fonts are created once per instance and reused on every page. GetHeight of the 10 pt
        /// fonts is the row height of every table, so changing a size here changes all row spacing.
        /// </summary>
        private XFont fontCalibri12Regular = new XFont("Calibri", 12, XFontStyleEx.Regular);
        private XFont fontCalibri12Bold = new XFont("Calibri", 12, XFontStyleEx.Bold);
        private XFont fontCalibri11Regular = new XFont("Calibri", 11, XFontStyleEx.Regular);
        private XFont fontCalibri8Regular = new XFont("Calibri", 8, XFontStyleEx.Regular);
        private XFont fontCalibri10Bold = new XFont("Calibri", 10, XFontStyleEx.Bold);
        private XFont fontCalibri10Regular = new XFont("Calibri", 10, XFontStyleEx.Regular);
        private XFont fontArial8Bold = new XFont("Arial", 8, XFontStyleEx.Bold);
        private XFont fontArial8Regular = new XFont("Arial", 8, XFontStyleEx.Regular);
        private XFont fontArial7Regular = new XFont("Arial", 7, XFontStyleEx.Regular);
        private XFont fontArial7Bold = new XFont("Arial", 7, XFontStyleEx.Bold);
        private XFont fontArial6Regular = new XFont("Arial", 6, XFontStyleEx.Regular);
        /// <summary>
        /// Default paper size. generatePDF replaces it from sizeA4A3A2_Index_0_1_2, and every page
        /// the class adds is set to it.
        /// </summary>
        private PdfSharp.PageSize myPdfSize = PdfSharp.PageSize.A4;

        /// <summary>
        /// Holds the most recently loaded logo. drawHeadInfo reads its proportions after drawing,
        /// so the horizontal logo must be the one held at that point.
        /// </summary>
        private XImage image;
        /// <summary>
        /// Created fresh in generatePDF. Every AddPage call in the class appends to it, so page
        /// order in the output is the order of those calls.
        /// </summary>
        private PdfSharp.Pdf.PdfDocument document;
        private MainClass Main;
        /// <summary>
        /// Result of the latest MeasureString. Besides local use it carries over between methods,
        /// for example into the marInf formula and the project-info row advance.
        /// </summary>
        private XSize size;
        /// <summary>
        /// Scratch string shared by all drawing methods. Each assignment is used at once, so its
        /// value between calls means nothing.
        /// </summary>
        private string text;
        /// <summary>
        /// File path of the logo drawn at the top left of every header. If it cannot be loaded,
        /// drawHeadInfo skips the whole header for that page.
        /// </summary>
        private string LogoHorizontalAddress;
        /// <summary>
        /// File path of the optional right-hand logo. An empty string means none, and drawHeadInfo
        /// clears it to empty when the file does not exist.
        /// </summary>
        private string CompanyLogoAddress;
        /// <summary>
        /// Copy of the caller's options. The draw methods read the section and overlay flags from
        /// here rather than from a parameter.
        /// </summary>
        private printOptions PrintOptions;

        /// <summary>
        /// Selects the paper size and which sections and plan overlays are printed.
        /// </summary>
        public struct printOptions
        {
            /// <summary>
            /// Values 0 to 4 select A4, A3, A2, A1 or A0 in generatePDF. Any other value leaves the
            /// previous size in place.
            /// </summary>
            public int sizeA4A3A2_Index_0_1_2 { get; set; }
            /// <summary>
            /// The six flags from explosiveOrdering to boreholeInformation are the report sections.
            /// If any of them is true, generatePDF opens a portrait report page before the plans.
            /// </summary>
            public bool explosiveOrdering { get; set; }
            public bool accessoriesOrdering { get; set; }
            public bool blastResume { get; set; }
            public bool comments { get; set; }
            public bool chargeRuleDesign { get; set; }
            public bool boreholeInformation { get; set; }
            /// <summary>
            /// drillingPlan and tieupPlan each add one landscape page, provided the model holds at
            /// least one hole.
            /// </summary>
            public bool drillingPlan { get; set; }
            /// <summary>
            /// Read only by the drilling plan, where it adds an azimuth/angle label under each
            /// inclined hole's toe point.
            /// </summary>
            public bool angleAzimuth { get; set; }
            public bool contourLines { get; set; }
            public bool crestAndToe { get; set; }
            public bool timeIsolines { get; set; }
            public bool tieupPlan { get; set; }
            /// <summary>
            /// Adds a delay bubble showing the detonator's surface time at the middle of each
            /// tie-up connection.
            /// </summary>
            public bool connectorLabel { get; set; }
            /// <summary>
            /// Adds the alternating hollow and filled scale bar at the bottom left of each plan
            /// page.
            /// </summary>
            public bool scale { get; set; }
            public bool grid { get; set; }
            public int gridIndex { get; set; }
            /// <summary>
            /// Rotates both plans to follow the widest span of the hole layout, but only when there
            /// are more than three holes.
            /// </summary>
            public bool useBestNorth { get; set; }
        }

        /// <summary>
        /// Builds the whole PDF from Main and the chosen options and writes it to Path. Section
        /// order is fixed: report tables first, then the drilling plan, then the tie-up plan.
        /// </summary>
        public Exception generatePDF(MainClass Main, printOptions PrintOptions, string Path, string LogoHorizontalAddress, string CompanyLogoAddress)
        {
            // The arguments go into fields because the draw methods take only a page and read the
            // model, options and logo paths from the instance.
            this.Main = Main;
            this.LogoHorizontalAddress = LogoHorizontalAddress;
            this.PrintOptions = PrintOptions;
            this.CompanyLogoAddress = CompanyLogoAddress;

            // Everything from page setup to Save sits inside this try, so generatePDF itself never
            // throws. The caller learns of a failure only through the returned exception.
            try
            {
                // Indexes 3 and 4 also select A1 and A0. Any other value keeps the previous size,
                // A4 on a new instance.
                switch (PrintOptions.sizeA4A3A2_Index_0_1_2)
                {
                    // Example: index 1 gives A3, 842 points wide in portrait, so the report's left
                    // margin becomes 842 × 0.05 = 42.1.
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

                // This page object is not added to the document. It is replaced only when a report
                // section is requested, while the plans create their own pages.
                PdfSharp.Pdf.PdfPage page = new PdfSharp.Pdf.PdfPage();
                // A new document for every call, so the saved file holds only the pages that this
                // call appends.
                document = new PdfSharp.Pdf.PdfDocument();
                // Giving the detached page the chosen size means the plan-only path still hands a
                // page object of the right size to the methods below.
                page.Size = myPdfSize;

                // The portrait report page is created only when at least one of the six report
                // sections is on. Header and project info always lead it.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    // AddPage attaches a page of default size, so the chosen size is set again on
                    // the attached page before anything reads its dimensions.
                    page = document.AddPage();
                    page.Size = myPdfSize;

                    // Portrait report margins are 5% and 95% of width. The top is 3% of height.
                    // The bottom limit marInf is the threshold that triggers a page break in the
                    // table sections.
                    marEsq = (double)page.Width * 0.05;
                    // Example: on A4 portrait, 595 × 842 points, marEsq ≈ 29.8, marDir ≈ 565.3 and
                    // marSup ≈ 25.3, while marInf on a fresh instance is 842 × 0.96 − 1 ≈ 807.3.
                    marDir = (double)page.Width * 0.95;
                    marSup = (double)page.Height * 0.03;
                    // size still holds the last measured text, which is zero-sized on a fresh
                    // instance, so this bottom limit is then 96% of page height minus 1.
                    marInf = (double)page.Height * 0.96 - size.Height*2 - 1;

                    // The report page's graphics are opened only once the size and margins are
                    // final. Every report section then draws through this gfx until a page break
                    // replaces it.
                    gfx = XGraphics.FromPdfPage(page);

                    // The header must come first because it sets actualLine below the logo. The
                    // project info then starts from that position.
                    drawHeadInfo(page);
                    drawProjectInfo(page);
                }
                // These calls run in the page's top-to-bottom order. Each one starts at the
                // actualLine the previous one left and may break to new pages on its own.
                if (PrintOptions.explosiveOrdering) drawExplosivesOrdering(page);
                if (PrintOptions.accessoriesOrdering) drawAccessoriesOrdering(page);
                if (PrintOptions.blastResume) drawBlastResume(page);
                if (PrintOptions.comments) drawComments(page);
                if (PrintOptions.chargeRuleDesign) drawChargeDesign(page);
                // Borehole information runs last among the report sections because it writes the
                // current page's footer and continues on landscape pages of its own.
                if (PrintOptions.boreholeInformation) drawBoreholesInfo(page);

                // Each plan method draws its own footer at its end. The calls here close the last
                // report page before the plan pages are appended.
                if (PrintOptions.drillingPlan)
                {
                    // drawToeInfo draws through gfx, so the footer lands on the last page the
                    // report created. The page argument supplies only the width and height used
                    // for positions.
                    if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation) drawToeInfo(page);
                    // The drilling plan is appended right after the report pages and ends with its
                    // own footer.
                    drawDrillingPlan(page);
                }
                else
                {
                    if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation) drawToeInfo(page);
                }

                // The tie-up plan is always appended after the drilling plan, so with both
                // selected the drilling plan is the earlier page.
                if (PrintOptions.tieupPlan)
                {
                    if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                    {
                        if (!PrintOptions.drillingPlan) drawToeInfo(page);
                    }
                    // drawTieUpPlan adds its own page and footer, whatever the report sections
                    // did.
                    drawTieUpPlan(page);
                }
                else
                {
                    if (!PrintOptions.drillingPlan) drawToeInfo(page);
                }

                // Saving happens only after all sections are drawn. Any exception, including a
                // save failure, is returned to the caller rather than thrown. A null return means
                // success.
                document.Save(Path);
            }
            catch (Exception E)
            {
                // Returning E instead of rethrowing keeps its original stack trace for the caller
                // to inspect or log.
                return E;
            }
            // Reached only when every step, Save included, finished without an exception escaping
            // a section.
            return null;
        }

        /// <summary>
        /// Draws the tie-up plan on its own landscape page: north arrow, holes, direction arrows
        /// for connections, optional delay bubbles, first-hole marks and an optional scale bar.
        /// </summary>
        private void drawTieUpPlan(PdfSharp.Pdf.PdfPage page)
        {
            // Any exception below ends this plan without its footer. The empty catch lets
            // generatePDF go on to save the pages drawn so far.
            try
            {
                // With no holes, no page is added and nothing is drawn for this plan.
                if (Main.BoreholesList.Count < 1) return;
                // The page parameter is overwritten with the new page, so from here page.Width and
                // page.Height describe the plan sheet, not the report page passed in.
                page = document.AddPage();
                page.Size = myPdfSize;
                gfx = XGraphics.FromPdfPage(page);

                // Orientation is set after Size, so every page.Width and page.Height read below
                // describes the landscape sheet.
                page.Orientation = PdfSharp.PageOrientation.Landscape;

                // Because Orientation is already Landscape, drawHeadInfo draws the left logo at
                // 18% of width instead of the portrait 25%.
                drawHeadInfo(page);
                // The page counter advances only when a report page came before. Without one, this
                // plan is page 1. The previous page's footer has already printed the old number.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation) actualPage++;

                // The title sits on the actualLine the header left. The rule 3 units below it
                // becomes the frame's top edge, and actualLine stays there for the arrow and
                // centring maths that follow.
                text = "Tie-up Plan";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                // The frame's sides at 5% and 95% of width run down to its bottom edge, which sits
                // two 8 pt line heights above the 96% footer line so the footer text fits beneath.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);



                // Without the best-north branch these unit axes stay in force, and the plan is
                // drawn in survey orientation.
                Vector3 baseX = Vector3.UnitX();
                Vector3 baseY = Vector3.UnitY();
                Vector3 baseZ = Vector3.UnitZ();
                // Best-north rotation needs more than three holes and the option set; otherwise
                // the plan keeps the survey axes, with X to the right and north up.
                if (Main.BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Vector3> positions = Main.BoreholesList.Select(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList();
                    // Only hull vertices can be the ends of the widest span, so the pair search
                    // runs on the convex hull rather than on every hole.
                    positions = ConvexHull.getPoly(positions);

                    // ptoA and ptoB index the hull list, not BoreholesList. D and d start at
                    // sentinels so that the first pair examined always replaces them.
                    int ptoA = 0;
                    int ptoB = 0;
                    double D = -100000;
                    double d = 1000000;
                    // Picks the hull pair with the largest separation along its dominant axis.
                    // Within 0.01 of the best, the pair with the smaller cross-axis offset wins,
                    // so baseX follows the longest span that is closest to axis-aligned. Example:
                    // spans (60, 2) and (60.005, 10) tie on 60, and (60, 2) wins because 2 < 10.
                    for (int i = 0; i < positions.Count - 1; i++)
                    {
                        // j also covers i itself and pairs already seen in reverse. The (0, 0)
                        // pair has zero span and is replaced by the first pair with a positive
                        // span.
                        for (int j = 0; j < positions.Count; j++)
                        {
                            Vector3 A = positions[i];
                            Vector3 B = positions[j];
                            // dx is the larger of the X and Y separations and dy the smaller. Both
                            // are rounded to millimetres so that near-equal spans compare as ties.
                            double dx = Math.Round(Math.Max(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            double dy = Math.Round(Math.Min(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            if (dx > D)
                            {
                                D = dx;
                                ptoA = i;
                                ptoB = j;
                                d = dy;
                            }
                            else if (Math.Abs(dx - D) < 0.01)
                            {
                                if (dy < d)
                                {
                                    D = dx;
                                    ptoA = i;
                                    ptoB = j;
                                    d = dy;
                                }
                            }
                        }
                    }

                    // The new X axis runs along the chosen span. Y is horizontal and perpendicular
                    // to it, because the cross product with UnitZ keeps it in the XY plane.
                    baseX = Vector3.Minus(positions[ptoB], positions[ptoA]);
                    baseX.Normalize();
                    baseY = Vector3.Cross(baseX, Vector3.UnitZ());
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ();

                    // Flipping the axes toward positive X and Y keeps the rotated plan from coming
                    // out mirrored or upside down relative to the survey grid.
                    if (baseX.X < 0) baseX *= -1;
                    // Example: a baseY of (0.196, −0.98, 0) is turned into (−0.196, 0.98, 0) here,
                    // pointing roughly along survey Y again.
                    if (baseY.Y < 0) baseY *= -1;
                }

                float angle = Mathes.angleBetweenVectors(Vector3.UnitY(), baseY);
                // Page Y grows downward, so the arrow points along minus baseY. With baseY =
                // (0,1), northPointer = (0,-1), which is straight up on the page.
                Vector3 northPointer = new Vector3(-baseY.X, -baseY.Y, 0);
                northPointer.Normalize();

                // PN4 is the base of the north arrow, 5% of page height in from the frame's
                // top-left corner. PN1 is its tip, 3% of page height away.
                Vector3 PN4 = new Vector3((float)((double)page.Width * 0.05 + (double)page.Height * 0.05), (float)(actualLine + (double)page.Height * 0.05), 0);
                // Example: on landscape A4, 842 × 595, PN4 sits at x ≈ 71.9 and 29.75 below
                // actualLine, and the arrow is 17.85 units long.
                Vector3 PN1 = PN4 + northPointer * (float)((double)page.Height * 0.03);

                Vector3 middle = PN1 - PN4;
                middle.Normalize();
                // Turning the unit direction by 90 degrees gives the sideways direction used to
                // place the arrow's two base corners.
                Vector3 Rot90Middle = Mathes.RotationXYbyAnyDegrees(middle, Vector3.Zero(), 90);
                // PN2 and PN3 are the arrow's base corners, each 0.2% of page height to either
                // side of PN4. Together with the tip they form a thin triangle.
                Vector3 PN2 = PN4 + Rot90Middle * (float)((double)page.Height * 0.002);
                Vector3 PN3 = PN4 - Rot90Middle * (float)((double)page.Height * 0.002);

                // The int casts cut the corners to whole units before drawing, so the thin
                // triangle can shift by less than one unit from its computed place.
                List<Point> ptos = new List<Point>()
                {
                    new Point((int)PN1.X, (int)PN1.Y),
                    new Point((int)PN2.X, (int)PN2.Y),
                    new Point((int)PN3.X, (int)PN3.Y),
                };
                // The triangle is filled black and has no separate outline.
                gfx.DrawPolygon(XBrushes.Black, ptos.Select(p => new XPoint(p.X, p.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The "N" is centred horizontally on the arrow tip, and its baseline sits 1 unit
                // above the tip.
                Vector3 pN = PN1 + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, pN.X, pN.Y);

                // Every hole is projected into the chosen base before the extents are measured, so
                // the bounding box is taken in rotated coordinates.
                List<Vector3> newPositions = Main.BoreholesList.Select(x => Mathes.getPointInNewBase(new Vector3(x.Position.X, x.Position.Y, x.Position.Z), new List<Vector3>() { baseX, baseY, baseZ })).ToList();

                // Extents are measured in metres in the rotated frame. The width fit below divides
                // by deltaX, and the height check uses deltaY.
                double deltaX = newPositions.Max(x => x.X) - newPositions.Min(x => x.X);
                double deltaY = newPositions.Max(x => x.Y) - newPositions.Min(x => x.Y);

                // position0 is the centre of the rotated bounding box. Subtracting it from every
                // point centres the plan on (xCenter, yCenter).
                Vector3 position0 = new Vector3(newPositions.Min(x => x.X) / 2 + newPositions.Max(x => x.X) / 2, newPositions.Min(x => x.Y) / 2 + newPositions.Max(x => x.Y) / 2, 0);

                // xCenter is the middle of the page, which is also the middle of the frame running
                // from 5% to 95% of width.
                double xCenter = (double)page.Width * 0.5;
                // The vertical centre lies halfway between the current writing line and the frame
                // bottom, which sits two 8 pt lines above 96% of page height.
                double yCenter = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                // anchoPlan is 95% of the 90%-wide frame. altoPlan is 95% of the frame height left
                // under actualLine once 5% of page height is kept for the north arrow, and it sets
                // the scale only when deltaX is 0, such as for a single column of holes.
                double anchoPlan = (double)page.Width * 0.9 * 0.95;
                double altoPlan = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine) * 0.95;

                // ratio is page units per plan metre, first fitted to 95% of the frame width.
                // Example: a landscape A4 width of 842 gives 842 × 0.9 × 0.95 ≈ 719.9, so a 100 m
                // span gives about 7.2 units per metre.
                double ratio = deltaX > 0 ? anchoPlan / deltaX : altoPlan / deltaY;
                // The first fit used 95%, so the shrinking loop starts one step lower, at 94%.
                double multi = 0.94;

                // If the height would overflow the frame, the width budget shrinks by 1% per pass
                // (94%, 93%, …) until deltaY × ratio fits the available height.
                while ((deltaY * ratio) > ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine))
                {
                    anchoPlan = (double)page.Width * 0.9 * multi;
                    altoPlan = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine) * multi;
                    multi -= 0.01;
                    // Example: deltaX = deltaY = 100 m, a width of 842 and 400 units of free
                    // height need ratio ≤ 4, reached when 757.8 × multi / 100 ≤ 4, at multi ≈
                    // 0.52, after about forty passes.
                    ratio = anchoPlan / deltaX;
                }

                List<RectangleF> rectangles = new List<RectangleF>();
                List<RectangleF> rectanglesDelay = new List<RectangleF>();
                List<string> valueDelay = new List<string>();

                // First pass over the holes draws only the circles, so the connection lines and
                // labels drawn later lie on top of them.
                foreach (Boreholes bh in Main.BoreholesList)
                {
                    // Each hole goes through the chain used everywhere on this page: rotate into
                    // the base, subtract position0, multiply by ratio, then offset from the page
                    // centre.
                    Vector3 newCollar = Mathes.getPointInNewBase(new Vector3(bh.Position.X, bh.Position.Y, bh.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                    Vector3 collar = new Vector3((float)(newCollar.X * ratio), (float)(newCollar.Y * ratio), 0);
                    double xCollar = xCenter + collar.X;
                    // Page Y grows downward, so plan Y is subtracted. A hole 10 m up the plan at
                    // ratio 7.2 lands 72 units above yCenter.
                    double yCollar = yCenter - collar.Y;
                    // Hole circles are drawn at five times the true radius so they stay visible at
                    // plan scale. Diameter is in metres, as the table's ×1000 to mm shows.
                    // Example: 0.1 m at ratio 7.2 gives radius 0.05 × 5 × 7.2 = 1.8 units.
                    double radio = bh.Diameter / 2 * 5 * ratio;

                    // The translucent grey fill is drawn first and the 0.5 outline second, so the
                    // outline stays crisp on top.
                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(200, 165, 165, 165)), xCollar - radio, yCollar - radio, 2 * radio, 2 * radio);
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5), xCollar - radio, yCollar - radio, 2 * radio, 2 * radio);
                }

                // Connections are drawn after the hole circles so the lines sit over them. Hole
                // numbers and first-hole marks follow later so they stay readable above the lines.
                for (int i = 0; i < Main.ConnectionList.Count; i++)
                {
                    // First throws when no hole carries the connection's number. The outer catch
                    // then ends this page early, without the footer.
                    Boreholes H1 = Main.BoreholesList.First(x => x.Number == Main.ConnectionList[i].Borehole1Number);
                    Boreholes H2 = Main.BoreholesList.First(x => x.Number == Main.ConnectionList[i].Borehole2Number);

                    // The ends use the same projection as the circles, so each connection line
                    // runs between hole centres.
                    Vector3 newPositionH1 = Mathes.getPointInNewBase(new Vector3(H1.Position.X, H1.Position.Y, H1.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                    Vector3 newPositionH2 = Mathes.getPointInNewBase(new Vector3(H2.Position.X, H2.Position.Y, H2.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;

                    Vector3 positionH1 = new Vector3((float)(newPositionH1.X * ratio), (float)(newPositionH1.Y * ratio), 0);
                    Vector3 positionH2 = new Vector3((float)(newPositionH2.X * ratio), (float)(newPositionH2.Y * ratio), 0);

                    // The direction is taken in plan space before the Y flip below. Its length
                    // does not matter once it is normalised.
                    Vector3 normal = positionH2 - positionH1;
                    normal.Normalize();
                    // The direction's Y is negated to match page coordinates, where Y grows
                    // downward. The arrowhead maths below works in page space.
                    normal = new Vector3(normal.X, -normal.Y, 0);

                    // The perpendicular sets the spread of the two arrowhead wings.
                    Vector3 rotation90 = Mathes.RotationXYbyAnyDegrees(normal, Vector3.Zero(), 90);
                    rotation90.Normalize();

                    // traceH1 and traceH2 are the hole centres in page units, the same points as
                    // xCollar and yCollar in the circle pass.
                    Vector3 center = new Vector3((float)xCenter, (float)yCenter, 0);

                    Vector3 traceH1 = center + new Vector3(positionH1.X, -positionH1.Y, 0);
                    Vector3 traceH2 = center + new Vector3(positionH2.X, -positionH2.Y, 0);

                    // Detonator.Color is read as three 3-digit channels. A malformed value gives
                    // grey rather than an error.
                    XColor color = getColorFromString(Main.ConnectionList[i].Detonator.Color);
                    // A 2 unit black line under a 1 unit coloured line gives each connection a
                    // thin black outline in the detonator's colour.
                    gfx.DrawLine(new XPen(XColors.Black, 2), traceH1.X, traceH1.Y, traceH2.X, traceH2.Y);
                    gfx.DrawLine(new XPen(color, 1), traceH1.X, traceH1.Y, traceH2.X, traceH2.Y);

                    // The arrowhead is 0.5 m long with 0.2 m half-width at plan scale. On
                    // small-scale plans it is held at a minimum of 0.5% and 0.2% of page height so
                    // it does not vanish.
                    double arrowLength = 0.5 * ratio;
                    double arrowHalfWidth = 0.2 * ratio;

                    // Example: on landscape A4 the floor is 595 × 0.005 = 2.975 units, used
                    // whenever ratio is below 5.95 units per metre.
                    if (arrowLength < (double)page.Height * 0.005)
                    {
                        arrowLength = (double)page.Height * 0.005;
                        arrowHalfWidth = (double)page.Height * 0.002;
                    }
                    // The wings end at traceH2, so each arrow points from Borehole1 to Borehole2.
                    Vector3 arrowH21 = traceH2 - normal * (float)arrowLength + rotation90 * (float)arrowHalfWidth;
                    Vector3 arrowH22 = traceH2 - normal * (float)arrowLength - rotation90 * (float)arrowHalfWidth;

                    // Like the line, the wings are drawn thick in black first and then thin in
                    // colour, so the arrowhead carries the same outline.
                    gfx.DrawLine(new XPen(XColors.Black, 2), arrowH21.X, arrowH21.Y, traceH2.X, traceH2.Y);
                    gfx.DrawLine(new XPen(XColors.Black, 2), arrowH22.X, arrowH22.Y, traceH2.X, traceH2.Y);

                    gfx.DrawLine(new XPen(color, 1), arrowH21.X, arrowH21.Y, traceH2.X, traceH2.Y);
                    gfx.DrawLine(new XPen(color, 1), arrowH22.X, arrowH22.Y, traceH2.X, traceH2.Y);
                }

                // A second pass over the holes draws their numbers after the connection lines, so
                // the lines do not cross them out.
                foreach (Boreholes bh in Main.BoreholesList)
                {
                    Vector3 newCollar = Mathes.getPointInNewBase(new Vector3(bh.Position.X, bh.Position.Y, bh.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                    Vector3 collar = new Vector3((float)(newCollar.X * ratio), (float)(newCollar.Y * ratio), 0);
                    double xCollar = xCenter + collar.X;
                    double yCollar = yCenter - collar.Y;
                    double radio = bh.Diameter / 2 * 5 * ratio;

                    // Numbers are drawn centred just above the enlarged hole circle, 1 unit above
                    // its top edge.
                    text = "" + bh.Number;
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, xCollar - size.Width / 2, yCollar - radio - 1);

                    rectangles.Add(new RectangleF((float)(xCollar - size.Width / 2), (float)(yCollar - radio - 1), (float)size.Width, (float)size.Height));
                    rectanglesDelay.Add(new RectangleF());
                    valueDelay.Add("");
                }

                // Delay labels are drawn in their own pass after all numbers. Each connection's
                // hole lookup and projection is repeated here, so a missing hole also ends the
                // page here.
                if (PrintOptions.connectorLabel)
                {
                    for (int i = 0; i < Main.ConnectionList.Count; i++)
                    {
                        Boreholes H1 = Main.BoreholesList.First(x => x.Number == Main.ConnectionList[i].Borehole1Number);
                        Boreholes H2 = Main.BoreholesList.First(x => x.Number == Main.ConnectionList[i].Borehole2Number);

                        Vector3 newPositionH1 = Mathes.getPointInNewBase(new Vector3(H1.Position.X, H1.Position.Y, H1.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                        Vector3 newPositionH2 = Mathes.getPointInNewBase(new Vector3(H2.Position.X, H2.Position.Y, H2.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;

                        Vector3 positionH1 = new Vector3((float)(newPositionH1.X * ratio), (float)(newPositionH1.Y * ratio), 0);
                        Vector3 positionH2 = new Vector3((float)(newPositionH2.X * ratio), (float)(newPositionH2.Y * ratio), 0);

                        Vector3 normal = positionH2 - positionH1;
                        normal.Normalize();
                        normal = new Vector3(normal.X, -normal.Y, 0);

                        Vector3 rotation90 = Mathes.RotationXYbyAnyDegrees(normal, Vector3.Zero(), 90);
                        rotation90.Normalize();

                        Vector3 center = new Vector3((float)xCenter, (float)yCenter, 0);

                        Vector3 traceH1 = center + new Vector3(positionH1.X, -positionH1.Y, 0);
                        Vector3 traceH2 = center + new Vector3(positionH2.X, -positionH2.Y, 0);

                        XColor color = getColorFromString(Main.ConnectionList[i].Detonator.Color);

                        // The bubble is sized to the larger of the label's width and height, so it
                        // stays round for short or long delays.
                        size = gfx.MeasureString(string.Format("{0:#,0}", Main.ConnectionList[i].Detonator.TimeSurface), fontArial6Regular);
                        // Example: a 6 pt label 10 units wide and 7 high gives a circle 10 units
                        // across.
                        double bubbleSize = Math.Max(size.Height, size.Width);

                        // The delay bubble is anchored at the connection's midpoint. It is filled
                        // with the detonator colour at alpha 50 so the line beneath remains
                        // visible.
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), (traceH1.X / 2 + traceH2.X / 2), (traceH1.Y / 2 + traceH2.Y / 2 - size.Height), bubbleSize, bubbleSize);
                        // DrawEllipse takes a top-left corner, so the bubble's corner sits at the
                        // midpoint's x and one text height above its y, and the circle extends
                        // right and down from there.
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), (traceH1.X / 2 + traceH2.X / 2), (traceH1.Y / 2 + traceH2.Y / 2 - size.Height), bubbleSize, bubbleSize);

                        // TimeSurface is printed with group separators and no decimals, starting
                        // at the midpoint's x and 1 unit above its y.
                        gfx.DrawString(string.Format("{0:#,0}", Main.ConnectionList[i].Detonator.TimeSurface), fontArial6Regular, XBrushes.Black,
                            traceH1.X / 2 + traceH2.X / 2,
                            traceH1.Y / 2 + traceH2.Y / 2 - 1);
                    }
                }

                foreach (Boreholes bh in Main.BoreholesList)
                {
                    Vector3 newCollar = Mathes.getPointInNewBase(new Vector3(bh.Position.X, bh.Position.Y, bh.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                    Vector3 collar = new Vector3((float)(newCollar.X * ratio), (float)(newCollar.Y * ratio), 0);
                    double xCollar = xCenter + collar.X;
                    double yCollar = yCenter - collar.Y;
                    double radio = bh.Diameter / 2 * 5 * ratio;

                    // A hole with any deck marked IsFirstHole gets a green ring at twice the
                    // radius, plus four tick marks between 1.5 and 2.5 radii, forming a crosshair.
                    if (bh.Decks.Any(x => x.IsFirstHole))
                    {
                        // Example: a hole radius of 1.8 gives a ring of radius 3.6 and ticks from
                        // 2.7 to 4.5 units off the centre on all four sides.
                        gfx.DrawEllipse(new XPen(XColors.Green, 0.5), xCollar - radio * 2, yCollar - radio * 2, 4 * radio, 4 * radio);

                        gfx.DrawLine(new XPen(XColors.Green, 0.5), xCollar, yCollar - radio * 2.5, xCollar, yCollar - radio * 1.5);
                        gfx.DrawLine(new XPen(XColors.Green, 0.5), xCollar, yCollar + radio * 2.5, xCollar, yCollar + radio * 1.5);
                        gfx.DrawLine(new XPen(XColors.Green, 0.5), xCollar - radio * 2.5, yCollar, xCollar - radio * 1.5, yCollar);
                        gfx.DrawLine(new XPen(XColors.Green, 0.5), xCollar + radio * 2.5, yCollar, xCollar + radio * 1.5, yCollar);
                    }
                }

                // Scale bar blocks are a whole multiple of 5 m wide. The multiple grows until one
                // block is at least 2% of page width. Example: ratio 7.2 and width 842 need 16.84,
                // and 5 × 7.2 = 36 already fits, so each block is 5 m.
                if (PrintOptions.scale)
                {
                    // The bar starts 10 units inside the frame's left side. Its top edge is 10
                    // units plus one 10 pt line height above the frame bottom.
                    double X = (double)page.Width * 0.05 + 10;
                    double Y = (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double multiplicador = 1;
                    double anchoCadrado = 5 * multiplicador * ratio;
                    while (anchoCadrado < (double)page.Width * 0.02)
                    {
                        multiplicador++;
                        anchoCadrado = 5 * multiplicador * ratio;
                    }

                    // addValue numbers the blocks from 1, decides between hollow and filled, and
                    // sets each block's cumulative label.
                    int addValue = 1;
                    bool moreBlocks = true;
                    while (moreBlocks)
                    {
                        // The addValue > 1 condition guarantees at least one block. After that,
                        // blocks stop once the next one would pass 20% of page width.
                        if (X + anchoCadrado > (double)page.Width * 0.2 && addValue > 1)
                        {
                            // Example: 36-unit blocks from x = 52.1 on landscape A4 stop at 168.4.
                            // Blocks start at 52.1, 88.1 and 124.1, the next would reach 196.1, so
                            // three blocks carry the labels 0, 5, 10 and 15.
                            moreBlocks = false;
                        }
                        else
                        {
                            // Blocks alternate hollow (odd) and filled (even), and each block's
                            // right edge carries its cumulative length in metres.
                            if (addValue % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, X, Y, anchoCadrado, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, X, Y, anchoCadrado, fontCalibri10Regular.GetHeight());
                            }

                            // The label is the distance at the block's right edge: 5 ×
                            // multiplicador × addValue metres.
                            text = string.Format("{0:#,0}", 5 * multiplicador * addValue);
                            size = gfx.MeasureString(text, fontCalibri10Regular);

                            // Each label is centred on its block's right edge, 3 units above the
                            // top of the bar.
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, anchoCadrado + X - size.Width / 2, Y - 3);
                            // The first block also gets a "0" at its left edge.
                            if (addValue == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, X - size.Width / 2, Y - 3);
                            }
                            X += anchoCadrado;
                            addValue++;
                        }
                    }
                }

                // The footer is drawn with the plan page's landscape dimensions, since page now
                // refers to the new sheet.
                drawToeInfo(page);
            }
            catch { }
        }

        /// <summary>
        /// Draws the drilling plan on its own landscape page: holes, toe traces for inclined holes,
        /// length labels, optional azimuth/angle labels and an optional scale bar.
        /// </summary>
        private void drawDrillingPlan(PdfSharp.Pdf.PdfPage page)
        {
            // As in the tie-up plan, an exception stops this page quietly and leaves it without a
            // footer, while generatePDF carries on.
            try
            {
                // No holes means no page, no header and no footer from this method.
                if (Main.BoreholesList.Count < 1) return;
                // The report page passed in is replaced only in this method. The caller's variable
                // still refers to the first report page.
                page = document.AddPage();
                page.Size = myPdfSize;
                gfx = XGraphics.FromPdfPage(page);

                page.Orientation = PdfSharp.PageOrientation.Landscape;

                drawHeadInfo(page);
                // Example: if the last report page was numbered 2, this plan's footer reads Page
                // 3. Without report pages it reads Page 1.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation) actualPage++;

                text = "Drilling Plan";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The title uses the same position, font and rule as the tie-up plan, so both plan
                // sheets share one frame layout.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, (double)page.Width * 0.95, (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);


                Vector3 baseX = Vector3.UnitX();
                Vector3 baseY = Vector3.UnitY();
                Vector3 baseZ = Vector3.UnitZ();
                // The orientation search matches the tie-up plan's and runs on the same holes, so
                // both plans end up in the same base.
                if (Main.BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Vector3> positions = Main.BoreholesList.Select(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList();
                    positions = ConvexHull.getPoly(positions);

                    int ptoA = 0;
                    int ptoB = 0;
                    double D = -100000;
                    double d = 1000000;
                    for (int i = 0; i < positions.Count - 1; i++)
                    {
                        for (int j = 0; j < positions.Count; j++)
                        {
                            Vector3 A = positions[i];
                            Vector3 B = positions[j];
                            // Example: points (0, 0) and (40, 90) give dx = 90 and dy = 40, so the
                            // dominant axis for this pair is Y.
                            double dx = Math.Round(Math.Max(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            double dy = Math.Round(Math.Min(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            if (dx > D)
                            {
                                D = dx;
                                ptoA = i;
                                ptoB = j;
                                d = dy;
                            }
                            else if (Math.Abs(dx - D) < 0.01)
                            {
                                // This tie branch is reached only when dx does not beat D. Within
                                // the 0.01 window a slightly shorter span with less cross-axis
                                // offset replaces the best, and D then takes the shorter value.
                                if (dy < d)
                                {
                                    D = dx;
                                    ptoA = i;
                                    ptoB = j;
                                    d = dy;
                                }
                            }
                        }
                    }

                    baseX = positions[ptoB] - positions[ptoA];
                    baseX.Normalize();
                    baseY = Vector3.Cross(baseX, Vector3.UnitZ());
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ();

                    if (baseX.X < 0) baseX *= -1;
                    if (baseY.Y < 0) baseY *= -1;
                }

                float angle = Mathes.angleBetweenVectors(Vector3.UnitY(), baseY);
                // Example: a rotated baseY of (−0.196, 0.98) gives a pointer of (0.196, −0.98),
                // drawn up and slightly to the right on the page.
                Vector3 northPointer = new Vector3(-baseY.X, -baseY.Y, 0);
                northPointer.Normalize();

                // Base and tip depend only on the page size and actualLine, so for the same paper
                // size the arrow sits at the same spot on both plan sheets.
                Vector3 PN4 = new Vector3((float)((double)page.Width * 0.05 + (double)page.Height * 0.05), (float)(actualLine + (double)page.Height * 0.05), 0);
                Vector3 PN1 = PN4 + northPointer * (float)((double)page.Height * 0.03);

                Vector3 middle = PN1 - PN4;
                middle.Normalize();
                Vector3 Rot90Middle = Mathes.RotationXYbyAnyDegrees(middle, Vector3.Zero(), 90);
                Vector3 PN2 = PN4 + Rot90Middle * (float)((double)page.Height * 0.002);
                Vector3 PN3 = PN4 - Rot90Middle * (float)((double)page.Height * 0.002);

                List<Point> ptos = new List<Point>()
                {
                    new Point((int)PN1.X, (int)PN1.Y),
                    new Point((int)PN2.X, (int)PN2.Y),
                    new Point((int)PN3.X, (int)PN3.Y),
                };
                gfx.DrawPolygon(XBrushes.Black, ptos.Select(p => new XPoint(p.X, p.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                Vector3 pN = PN1 + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, pN.X, pN.Y);

                // Collars are projected first. Toes of inclined holes are appended below, so this
                // list can hold more points than BoreholesList.
                List<Vector3> newPositions = Main.BoreholesList.Select(x => Mathes.getPointInNewBase(new Vector3(x.Position.X, x.Position.Y, x.Position.Z), new List<Vector3>() { baseX, baseY, baseZ })).ToList();

                if (Main.BoreholesList.Any(x => x.Angle > 0))
                {
                    // Toe points of inclined holes are added to the extents so the dotted
                    // collar-to-toe traces also fit inside the frame.
                    newPositions.AddRange(Main.BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(new Vector3(x.getToePosition().X, x.getToePosition().Y, x.getToePosition().Z), new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                // Because toes are included, steeply inclined holes can widen deltaX and give this
                // plan a smaller ratio than the tie-up plan for the same holes.
                double deltaX = newPositions.Max(x => x.X) - newPositions.Min(x => x.X);
                double deltaY = newPositions.Max(x => x.Y) - newPositions.Min(x => x.Y);

                Vector3 position0 = new Vector3(newPositions.Min(x => x.X) / 2 + newPositions.Max(x => x.X) / 2, newPositions.Min(x => x.Y) / 2 + newPositions.Max(x => x.Y) / 2, 0);

                double xCenter = (double)page.Width * 0.5;
                // yCenter lies midway between actualLine and the frame bottom, as on the tie-up
                // page.
                double yCenter = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                double anchoPlan = (double)page.Width * 0.9 * 0.95;
                double altoPlan = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine) * 0.95;

                // The width fit comes first, with the same height fallback when deltaX is 0.
                double ratio = deltaX > 0 ? anchoPlan / deltaX : altoPlan / deltaY;
                double multi = 0.94;

                // The height check and shrink loop mirror the tie-up plan but use the extents that
                // include toe points.
                while ((deltaY * ratio) > ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine))
                {
                    anchoPlan = (double)page.Width * 0.9 * multi;
                    altoPlan = ((double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - (double)page.Height * 0.05 - actualLine) * multi;
                    multi -= 0.01;
                    ratio = anchoPlan / deltaX;
                }

                // These lists are read later on this page. rectangles holds two boxes per hole,
                // valueDelay the text to draw and rectanglesDelay the anchor for moving a length
                // label.
                List<RectangleF> rectangles = new List<RectangleF>();
                List<RectangleF> rectanglesDelay = new List<RectangleF>();
                List<string> valueDelay = new List<string>();

                // Each pass draws a hole fully except its length label, which waits for the
                // overlap check after the loop.
                foreach (Boreholes bh in Main.BoreholesList)
                {
                    Vector3 newCollar = Mathes.getPointInNewBase(new Vector3(bh.Position.X, bh.Position.Y, bh.Position.Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                    Vector3 collar = new Vector3((float)(newCollar.X * ratio), (float)(newCollar.Y * ratio), 0);
                    double xCollar = xCenter + collar.X;
                    double yCollar = yCenter - collar.Y;
                    // The same fivefold enlargement as on the tie-up plan, so circle sizes match
                    // between the sheets when their ratios match.
                    double radio = bh.Diameter / 2 * 5 * ratio;
                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(200, 165, 165, 165)), xCollar - radio, yCollar - radio, 2 * radio, 2 * radio);
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5), xCollar - radio, yCollar - radio, 2 * radio, 2 * radio);

                    // Only holes with Angle > 0 get a toe trace and the azimuth/angle label.
                    // Vertical holes show just the collar.
                    if (bh.Angle > 0)
                    {
                        // The toe goes through the same base, offset and scale as the collar, so
                        // the dotted trace starts exactly at the circle centre.
                        Vector3 newToe = Mathes.getPointInNewBase(new Vector3(bh.getToePosition().X, bh.getToePosition().Y, bh.getToePosition().Z), new List<Vector3>() { baseX, baseY, baseZ }) - position0;
                        Vector3 toe = new Vector3((float)(newToe.X * ratio), (float)(newToe.Y * ratio), 0);
                        double xToe = xCenter + toe.X;
                        double yToe = yCenter - toe.Y;

                        XPen pen = new XPen(XColors.Black, 0.5);
                        pen.DashStyle = XDashStyle.Dot;
                        // The trace is drawn after the circle, so its dotted line crosses over the
                        // grey fill.
                        gfx.DrawLine(pen, xCollar, yCollar, xToe, yToe);

                        if (PrintOptions.angleAzimuth)
                        {
                            // The label reads azimuth/angle, rounded to whole degrees, and is
                            // drawn centred below the toe point.
                            text = string.Format("{0:#,0}", bh.Azimuth) + "/" + string.Format("{0:#,0}", bh.Angle);
                            size = gfx.MeasureString(text, fontArial6Regular);
                            // The label is centred horizontally on the toe and sits half a text
                            // height below it, in dark blue so it reads apart from the black hole
                            // numbers.
                            gfx.DrawString(text, fontArial6Regular, XBrushes.DarkBlue, xToe - size.Width / 2, yToe + size.Height / 2);
                        }
                    }

                    // The hole number is drawn now. Its box is stored next for the overlap test
                    // with length labels.
                    text = "" + bh.Number;
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, xCollar - size.Width / 2, yCollar - radio - 1);

                    // Labels are stored in pairs per hole. The even entry is the hole-number box,
                    // already drawn. The odd entry is the length label, still to be placed.
                    rectangles.Add(new RectangleF((float)(xCollar - size.Width / 2), (float)(yCollar - radio - 1), (float)size.Width, (float)size.Height));
                    rectanglesDelay.Add(new RectangleF());
                    valueDelay.Add("");

                    // Hole length is shown to one decimal and placed below the circle, 2 radii
                    // plus 3 units under the collar.
                    text = string.Format("{0:#,0.0}", bh.Length());
                    // The length text is measured for its box. Example: a length of 12.345 reads
                    // 12.3, and a group separator appears only from 1,000 up.
                    size = gfx.MeasureString(text, fontArial6Regular);

                    // The stored box is where the length label is drawn by default: centred on the
                    // hole, 2 radii plus 3 units below the collar point.
                    rectangles.Add(new RectangleF((float)(xCollar - size.Width / 2), (float)(yCollar + 2 * radio + 3), (float)size.Width, (float)size.Height));
                    // For odd entries, rectanglesDelay keeps the collar point and radius so a
                    // clashing length label can be moved next to its hole.
                    rectanglesDelay.Add(new RectangleF((float)(xCollar), (float)(yCollar), (float)radio, (float)radio));
                    valueDelay.Add(text);
                }

                // Only odd (length) entries are moved. Any overlap with an earlier box puts the
                // label just right of the collar and about half a text height plus 3 units lower.
                for (int i = 0; i < rectangles.Count - 1; i++)
                {
                    for (int j = i + 1; j < rectangles.Count; j++)
                    {
                        RectangleF rec = rectangles[i];
                        // Even indexes are number boxes and odd ones length boxes, so a length
                        // label can be moved by clashing with its own hole's number, another
                        // hole's number or an earlier length label.
                        if (rec.IntersectsWith(rectangles[j]) && j % 2 == 1)
                        {
                            size = gfx.MeasureString(valueDelay[i], fontArial6Regular);
                            // Example: collar (400, 300) with radius 1.8 and a 7-high measured
                            // text gives a new position of (403.8, 306.5). Only X and Y are read
                            // when the label is drawn.
                            rectangles[j] = new RectangleF(rectanglesDelay[j].X + rectanglesDelay[j].Width + 2, rectanglesDelay[j].Y + (float)size.Height / 2 + 3, rectanglesDelay[j].Width, rectanglesDelay[j].Height);
                        }
                    }
                }
                // Only odd entries are drawn here, because the hole numbers were already drawn in
                // the collar loop.
                for (int i = 0; i < rectangles.Count; i++)
                {
                    if (i % 2 == 1)
                    {
                        text = valueDelay[i];
                        // Length labels are drawn in hot pink so they read apart from the black
                        // hole numbers.
                        gfx.DrawString(text, fontArial6Regular, XBrushes.HotPink, rectangles[i].X, rectangles[i].Y);
                    }
                }
                // The scale bar uses this page's ratio, so its block width can differ from the
                // tie-up page when toe points widened the extents.
                if (PrintOptions.scale)
                {
                    double X = (double)page.Width * 0.05 + 10;
                    double Y = (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double multiplicador = 1;
                    double anchoCadrado = 5 * multiplicador * ratio;
                    // Example: ratio 2 makes a 5 m block 10 units wide, under 16.84 on landscape
                    // A4, so multiplicador becomes 2 and each block stands for 10 m, labelled 10,
                    // 20 and so on.
                    while (anchoCadrado < (double)page.Width * 0.02)
                    {
                        multiplicador++;
                        anchoCadrado = 5 * multiplicador * ratio;
                    }
                    
                    int addValue = 1;
                    bool moreBlocks = true;
                    while (moreBlocks)
                    {
                        if (X + anchoCadrado > (double)page.Width * 0.2 && addValue > 1)
                        {
                            moreBlocks = false;
                        }
                        else
                        {
                            if (addValue % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, X, Y, anchoCadrado, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, X, Y, anchoCadrado, fontCalibri10Regular.GetHeight());
                            }
                        
                            text = string.Format("{0:#,0}", 5 * multiplicador * addValue);
                            size = gfx.MeasureString(text, fontCalibri10Regular);

                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, anchoCadrado + X - size.Width / 2, Y-3);
                            if (addValue == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, X - size.Width / 2,  Y - 3);
                            } 
                            X += anchoCadrado;
                            addValue++;
                        }
                    }
                }

                // The footer closes the drilling page. The tie-up plan, if selected, adds its page
                // after this returns.
                drawToeInfo(page);
            }
            catch { }
        }

        /// <summary>
        /// Draws the logos, the "Blast Plan" title and the blast ID, then resets actualLine to
        /// below the header. Every page calls this first.
        /// </summary>
        private void drawHeadInfo(PdfSharp.Pdf.PdfPage page)
        {
            // If the horizontal logo cannot be loaded, the exception skips the whole header, the
            // title and the actualLine reset included, so the page keeps the actualLine it had
            // before.
            try
            {
                // The horizontal logo is loaded on every header call. Its aspect ratio sets the
                // header height: 25% of width in portrait, 18% in landscape.
                image = XImage.FromFile(LogoHorizontalAddress);
                double altoImage = 0;
                // A new page starts as portrait, so report pages take the 25% branch and plan
                // pages, already switched to landscape, the 18% branch.
                if (page.Orientation == PdfSharp.PageOrientation.Portrait)
                {
                    // The logo's top-left corner is at 5% of width and 2% of height. Its drawn
                    // height follows the image proportions from the chosen width.
                    gfx.DrawImage(image, (double)page.Width * 0.05, (double)page.Height * 0.02, (double)page.Width * 0.25, (double)(image.Height / image.Width) * (double)page.Width * 0.25);
                    altoImage = (double)(image.Height / image.Width) * (double)page.Width * 0.25;
                }
                else
                {
                    gfx.DrawImage(image, (double)page.Width * 0.05, (double)page.Height * 0.02, (double)page.Width * 0.18, (double)(image.Height / image.Width) * (double)page.Width * 0.18);
                    altoImage = (double)(image.Height / image.Width) * (double)page.Width * 0.18;
                }
                // The inner try keeps a broken right-hand logo from cancelling the title and blast
                // ID below.
                try
                {
                    // An empty path skips the right-hand logo without touching the file system.
                    if (CompanyLogoAddress != "")
                    {
                        if (System.IO.File.Exists(CompanyLogoAddress))
                        {
                            image = XImage.FromFile(CompanyLogoAddress);
                            // The company logo is scaled to the same height as the horizontal logo
                            // and right-aligned at 95% of width.
                            double anchoImage = (double)image.Width / (double)image.Height * altoImage;
                            gfx.DrawImage(image, (double)page.Width * 0.95 - anchoImage, (double)page.Height * 0.02, anchoImage, altoImage);
                            // The horizontal logo is reloaded because line 763 takes its
                            // proportions from image.
                            image = XImage.FromFile(LogoHorizontalAddress);
                        }
                        else
                        {
                            // A missing company logo clears the path, so later pages skip the file
                            // check.
                            CompanyLogoAddress = "";
                        }
                    }
                }
                catch { }
                size = gfx.MeasureString("Blast Plan", fontCalibri12Regular);
                gfx.DrawString("", fontCalibri12Bold, XBrushes.Black, 1, 1);
                // The title is centred at y = marSup, which is 3% of the report page's height, or
                // zero in a run without report pages, since only generatePDF sets it.
                gfx.DrawString("Blast Plan", fontCalibri12Bold, XBrushes.Black, (double)page.Width * 0.5 - size.Width / 2, marSup);
                // The Blast ID line sits 1 unit below the title's measured height.
                actualLine = marSup + size.Height + 1;

                // The blast ID is centred on the line set just above. A null Name prints just the
                // label, because string concatenation treats null as empty.
                text = "Blast ID: " + Main.BlastPlan.Name;
                size = gfx.MeasureString(text, fontCalibri12Regular);
                gfx.DrawString(text, fontCalibri12Regular, XBrushes.Black, (double)page.Width * 0.5 - size.Width / 2, actualLine);
                // The next writing line is placed under the logo, 15 units below it, always using
                // the portrait 25% width factor.
                actualLine = (double)page.Height * 0.02 + (double)(image.Height / image.Width) * (double)page.Width * 0.25 + 15;
            }
            catch { }
        }

        /// <summary>
        /// Draws the Project Information title and two rows of label and value pairs, starting at
        /// actualLine and leaving it below the block for the next section.
        /// </summary>
        private void drawProjectInfo(PdfSharp.Pdf.PdfPage page)
        {
            try
            {
                text = "Project Information";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                // The rule sits 3 units under the title, and the first row's text is placed one
                // bold line height below the rule.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                actualLine += fontCalibri10Bold.GetHeight();

                text = "Site Name: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Each label is bold at its column's left edge. The regular-weight value follows
                // at an offset measured from the bold label.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                text = Main.BlastGeneralInformation.SiteName;
                size = gfx.MeasureString("Site Name: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }
                // The value's x offset is measured on the label plus two spaces, and the value
                // itself starts with a space, leaving a visible gap after the bold label.
                text = "Site Name:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + Main.BlastGeneralInformation.SiteName;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, marEsq + size.Width, actualLine);

                text = "Date: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The project info block has three columns, at 5%, 35% and 65% of page width.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.35, actualLine);

                // In a custom format string "/" stands for the current culture's date separator,
                // so the printed separator follows the machine's culture.
                text = string.Format("{0:dd/MM/yyyy}", Main.BlastGeneralInformation.DateAndTime);
                size = gfx.MeasureString("Date: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }
                text = "Date:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + string.Format("{0:dd/MM/yyyy}", Main.BlastGeneralInformation.DateAndTime);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.35 + size.Width, actualLine);

                text = "Shotfirer: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The third column starts at 65% of width, matching the third column of the second
                // row below.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65, actualLine);

                text = Main.BlastGeneralInformation.Shotfirer;
                size = gfx.MeasureString("Shotfirer: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }

                text = "Shotfirer:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + Main.BlastGeneralInformation.Shotfirer;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 + size.Width, actualLine);

                // The row advance uses the height of the bold label measured just before, plus 1
                // unit.
                actualLine += 1 + size.Height;

                // The second row uses the same three-column layout for country, location and the
                // D&B responsible.
                text = "Country: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                text = Main.BlastGeneralInformation.Country;
                size = gfx.MeasureString("Country: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }

                text = "Country:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + Main.BlastGeneralInformation.Country;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, marEsq + size.Width, actualLine);

                text = "Location: ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.35, actualLine);

                text = Main.BlastGeneralInformation.Location;
                size = gfx.MeasureString("Location: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }

                text = "Location:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + Main.BlastGeneralInformation.Location;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.35 + size.Width, actualLine);

                text = "D&B Resp.:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65, actualLine);

                text = Main.BlastGeneralInformation.DBResponsible;
                size = gfx.MeasureString("D&B Resp.: " + text, fontCalibri10Regular);
                while (size.Width > (double)page.Width * 0.295)
                {
                    text = text.Substring(0, text.Length - 1);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                }

                text = "D&B Resp.:  ";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                text = " " + Main.BlastGeneralInformation.DBResponsible;
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 + size.Width, actualLine);

                // Two line heights after the block leave a gap before the next section.
                actualLine += 1 + size.Height * 2;
            }
            catch { }
        }

        /// <summary>
        /// Lists the non-booster explosives used by charge rules, with density, type and quantity,
        /// and a total in kilograms.
        /// </summary>
        private void drawExplosivesOrdering(PdfSharp.Pdf.PdfPage page)
        {
            // An exception anywhere, such as an explosive with an empty Type, ends the section
            // where it stopped and leaves actualLine at that point for the next section.
            try
            {
                text = "Explosive Ordering";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                // Title and rule follow the pattern of every report section: the title on
                // actualLine and the rule 3 units lower.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                actualLine += fontCalibri10Bold.GetHeight();

                // The header row is one bold line tall, boxed by the rule above and this line
                // below. Borders at 5, 35, 55, 75 and 95% make a 30% product column and three 20%
                // columns.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.35, actualLine, (double)page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                // Heads are centred on the column middles at 20, 45, 65 and 85% of width and sit 3
                // units above the row's bottom line.
                text = "Explosive Product";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.2 - size.Width / 2, actualLine - 3);

                text = "Density";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.45 - size.Width / 2, actualLine - 3);

                text = "Type";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                text = "Quantity";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                actualLine += fontCalibri10Regular.GetHeight();

                // Example: (B, bulk), (A, cartridge) and (C, bulk) end up in the order B, C, A:
                // both bulks first in name order, then the cartridge.
                List<Explosive> tempListExplosives = new List<Explosive>();
                // The second OrderBy becomes the primary key. Because LINQ ordering is stable,
                // names stay alphabetical within each type. Boosters are excluded here and listed
                // under accessories.
                tempListExplosives = Main.ChargeRuleList.Select(x => x.Explosive).Where(x => x.Type.ToLower() != "booster").Distinct().OrderBy(x => x.Name).OrderBy(x => x.Type).ToList();

                // Running sum for the Total row, increased by each row as it is drawn.
                double countTotalUsed = 0;
                

                List<int> itemsToRemove = new List<int>();
                // Removes later entries whose Name repeats an earlier one, so each product name
                // appears once even if Distinct saw different objects.
                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListExplosives.Count; j++)
                    {
                        // The Any check skips rows already marked as repeats, so a name at indexes
                        // 0, 1 and 2 marks [1, 2] once rather than adding 2 twice.
                        if (tempListExplosives[j].Name == tempListExplosives[i].Name && !itemsToRemove.Any(x => x == i))
                        {
                            itemsToRemove.Add(j);
                        }
                    }
                }
                // Removal runs from the last mark backward. For [1, 2], index 2 goes first, so
                // index 1 still points at the right entry.
                for (int i = itemsToRemove.Count - 1; i >= 0; i--)
                {
                    tempListExplosives.RemoveAt(itemsToRemove[i]);
                }
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    text = tempListExplosives[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > (double)page.Width * 0.3)
                    {
                        // Over-wide cells are trimmed from the front, so the end of the text stays
                        // visible.
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.2 - size.Width / 2, actualLine - 3);

                    // Example: a density of 1.2 prints as 1.20 g/cm³.
                    text = string.Format("{0:#,0.00}", tempListExplosives[i].Density) + " g/cm³";
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > (double)page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.45 - size.Width / 2, actualLine - 3);

                    // An empty Type makes the capitalisation step below throw, which ends the
                    // whole section at this row.
                    text = tempListExplosives[i].Type;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > (double)page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    // The type is shown with its first letter capitalised.
                    text = text.Substring(0, 1).ToUpper() + text.Substring(1);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                    // Example: 1234.56 kg prints as 1,234.6 Kg, with separators from the current
                    // culture.
                    text = string.Format("{0:#,0.0}", tempListExplosives[i].TotalUsed) + " Kg";

                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // The total adds every listed row's TotalUsed. Rows of repeated names removed
                    // above are not counted.
                    countTotalUsed += tempListExplosives[i].TotalUsed;
                    while (size.Width > (double)page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                    // Inner grid lines are dotted with the shared pen, while the outer borders at
                    // 5% and 95% use new solid pens.
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.35, actualLine, (double)page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    // Each row is one regular line tall. The check below runs after the row is
                    // drawn, so a row can end just past marInf before the break.
                    actualLine += fontCalibri10Regular.GetHeight();

                    // At the page break the footer goes on the current page and a new page with a
                    // header starts. The section title and column heads are then repeated.
                    if (actualLine > marInf)
                    {
                        // drawToeInfoPlusPage reassigns only its own parameter, so widths here
                        // still come from the first page object. All report pages share its size,
                        // so the positions stay the same.
                        drawToeInfoPlusPage(page);

                        // After the break actualLine sits under the new page's header, so the
                        // section title and heads are drawn again there before the next row.
                        text = "Explosive Ordering";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                        actualLine += fontCalibri10Bold.GetHeight();

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.35, actualLine, (double)page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                        text = "Explosive Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.2 - size.Width / 2, actualLine - 3);

                        text = "Density";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.45 - size.Width / 2, actualLine - 3);

                        text = "Type";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // The closing row border is drawn first, then a Total row that spans only the Type
                // and Quantity columns (55% to 95%).
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.35, actualLine, (double)page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                pen1.DashStyle = XDashStyle.Solid;
                // The Total row starts one bold line below the last data row's bottom border.
                actualLine += fontCalibri10Bold.GetHeight();


                // Only the Type and Quantity columns are boxed for the Total row, from 55% to 95%
                // of width.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;

                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                // Example: rows of 1,200.0 and 350.5 kg give 1,550.5 Kg.
                text = string.Format("{0:#,0.0}", countTotalUsed) + " Kg";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                // Two bold line heights separate this table from the next section.
                actualLine += fontCalibri10Bold.GetHeight() * 2;
            }
            catch { }
        }

        /// <summary>
        /// Lists detonators with their counts, followed by boosters.
        /// </summary>
        private void drawAccessoriesOrdering(PdfSharp.Pdf.PdfPage page)
        {
            // A failure ends the section early, as in the explosives table. A connection with a
            // null Detonator stops it while the list is being sorted.
            try
            {
                text = "Accessories Ordering";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                actualLine += fontCalibri10Bold.GetHeight();

                // Borders at 5, 55, 75 and 95% make a 50% product column and two 20% columns.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                // Heads are centred at 30, 65 and 85% of width.
                text = "Product";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.3 - size.Width / 2, actualLine - 3);

                text = "Type";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                text = "Quantity";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                actualLine += fontCalibri10Regular.GetHeight();

                List<Detonator> tempListDetonators = new List<Detonator>();
                // The accessories list combines the surface connectors from connections with the
                // in-hole detonators of every deck. Holes with null Decks and decks without a
                // detonator are skipped.
                tempListDetonators = Main.ConnectionList.Select(x => x.Detonator).ToList();
                for (int i = 0; i < Main.BoreholesList.Count; i++)
                {
                    if (Main.BoreholesList[i].Decks != null)
                    {
                        for (int j = 0; j < Main.BoreholesList[i].Decks.Count; j++)
                        {
                            if (Main.BoreholesList[i].Decks[j].InholeDetonator != null)
                            {
                                tempListDetonators.Add(Main.BoreholesList[i].Decks[j].InholeDetonator);
                            }
                        }
                    }
                }

                // As with explosives, the list is sorted by type, then by name, and later repeats
                // of a Name are removed below.
                tempListDetonators = tempListDetonators.Distinct().OrderBy(x => x.Name).OrderBy(x => x.Type).ToList();

                // This is the same guarded removal of repeated names as the explosives table. When
                // an in-hole and a surface detonator share a Name, only the one sorted first
                // stays, and its Type decides how it is counted.
                List<int> itemsToRemove = new List<int>();
                for (int i = 0; i < tempListDetonators.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListDetonators.Count; j++)
                    {
                        if (tempListDetonators[j].Name == tempListDetonators[i].Name && !itemsToRemove.Any(x => x == i))
                        {
                            itemsToRemove.Add(j);
                        }
                    }
                }
                for (int i = itemsToRemove.Count - 1; i >= 0; i--)
                {
                    tempListDetonators.RemoveAt(itemsToRemove[i]);
                }
                for (int i = 0; i < tempListDetonators.Count; i++)
                {
                    text = tempListDetonators[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Names are trimmed from the front to 50% of width, matching the product
                    // column.
                    while (size.Width > (double)page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.3 - size.Width / 2, actualLine - 3);

                    // The Type is shown as stored. The count below switches on its lower-case
                    // form.
                    text = tempListDetonators[i].Type.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > (double)page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                    // A type other than the two in-hole forms and surfaceconnector leaves the
                    // count at 0.
                    int countDetonators = 0;
                    // In-hole and dual-delay types are counted per deck by case-insensitive name.
                    // Surface connectors are counted per connection by exact name. Any other type
                    // shows 0.
                    switch (tempListDetonators[i].Type.ToLower())
                    {
                        case "dualdelay":
                        case "inholedelay":
                            for (int j = 0; j < Main.BoreholesList.Count; j++)
                            {
                                if (Main.BoreholesList[j].Decks != null)
                                {
                                    for (int k = 0; k < Main.BoreholesList[j].Decks.Count; k++)
                                    {
                                        if (Main.BoreholesList[j].Decks[k].InholeDetonator != null)
                                        {
                                            // Example: three holes, each with two decks whose
                                            // in-hole detonator is named "Det A" in any letter
                                            // case, give 6.
                                            if (Main.BoreholesList[j].Decks[k].InholeDetonator.Name.ToLower() == tempListDetonators[i].Name.ToLower())
                                            {
                                                countDetonators++;
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        case "surfaceconnector":
                            // Example: five connections whose detonator Name equals this row's
                            // Name exactly give 5. Names that differ only in letter case are not
                            // counted here.
                            countDetonators = Main.ConnectionList.Where(x => x.Detonator.Name == tempListDetonators[i].Name).Count();
                            break;
                    }

                    text = countDetonators.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - (double)fontCalibri10Regular.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    actualLine += fontCalibri10Regular.GetHeight();

                    // Same break as the explosives table, with this table's three heads repeated.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                        actualLine += fontCalibri10Bold.GetHeight();

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                        text = "Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.3 - size.Width / 2, actualLine - 3);

                        text = "Type";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                List<Explosive> tempListExplosives = new List<Explosive>();
                // Boosters come from the charge rules and are listed with type "Booster". Their
                // TotalUsed is printed unformatted.
                tempListExplosives = Main.ChargeRuleList.Select(x => x.Explosive).Where(x => x.Type.ToLower() == "booster").Distinct().OrderBy(x => x.Name).OrderBy(x => x.Type).ToList();
                // Every entry here is a booster, so the order that holds is this final sort by
                // Name.
                tempListExplosives = tempListExplosives.Distinct().OrderBy(x => x.Name).ToList();

                itemsToRemove = new List<int>();
                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListExplosives.Count; j++)
                    {
                        if (tempListExplosives[j].Name == tempListExplosives[i].Name && !itemsToRemove.Any(x => x == i))
                        {
                            itemsToRemove.Add(j);
                        }
                    }
                }
                for (int i = itemsToRemove.Count - 1; i >= 0; i--)
                {
                    tempListExplosives.RemoveAt(itemsToRemove[i]);
                }
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    text = tempListExplosives[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > (double)page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.3 - size.Width / 2, actualLine - 3);

                    // The Type column always reads Booster, whatever letter case the model's Type
                    // uses.
                    text = "Booster";
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                    text = tempListExplosives[i].TotalUsed.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - (double)fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - (double)fontCalibri10Regular.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    actualLine += fontCalibri10Regular.GetHeight();

                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);

                        actualLine += fontCalibri10Bold.GetHeight();

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());

                        text = "Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.3 - size.Width / 2, actualLine - 3);

                        text = "Type";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.85 - size.Width / 2, actualLine - 3);

                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - (double)fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.55, actualLine, (double)page.Width * 0.55, actualLine - (double)fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, (double)page.Width * 0.75, actualLine, (double)page.Width * 0.75, actualLine - (double)fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - (double)fontCalibri10Bold.GetHeight());

                pen1.DashStyle = XDashStyle.Solid;
                // Two bold line heights separate the table from the next section.
                actualLine += fontCalibri10Bold.GetHeight() * 2;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Draws a 3-by-3 summary grid of bench, volume, mass, drilling and powder-factor figures.
        /// </summary>
        private void drawBlastResume(PdfSharp.Pdf.PdfPage page)
        {
            // A failure partway through, such as a null Decks list on a non-ghost hole, leaves the
            // grid partly filled and skips the closing gap.
            try
            {
                // A new page starts if the three-row summary box will not fit above marInf.
                if (actualLine + fontCalibri10Bold.GetHeight() * 3 > marInf)
                {
                    drawToeInfoPlusPage(page);
                }
                text = "Blast Resume";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;


                // The box is three bold lines tall and spans 5% to 95% of width. Its rows are
                // split by dotted lines and its columns by solid ones.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 3, (double)page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 3);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 3);

                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 1, (double)page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 1);
                gfx.DrawLine(pen1, (double)page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 2, (double)page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 2);

                // Borders at 20, 35, 50, 65 and 80% make six 15% cells. Each label sits in one
                // cell and its value is centred in the next.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.2, actualLine, (double)page.Width * 0.2, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.35, actualLine, (double)page.Width * 0.35, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.5, actualLine, (double)page.Width * 0.5, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.65, actualLine, (double)page.Width * 0.65, actualLine + fontCalibri10Bold.GetHeight() * 3);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.8, actualLine, (double)page.Width * 0.8, actualLine + fontCalibri10Bold.GetHeight() * 3);
                pen1.DashStyle = XDashStyle.Solid;

                actualLine += fontCalibri10Bold.GetHeight();

                text = "Bench Height";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Labels start 2 units right of their cell's left edge, 3 units above the row's
                // bottom.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05 + 2, actualLine - 3);

                // Ghost holes are excluded from every summary figure. Volume-based figures also
                // require Row > 0. With no qualifying hole, "-" is shown instead of dividing by
                // nothing.
                if (Main.BoreholesList.Any(x => x.Type != "Ghost"))
                {
                    // Bench height is the mean collar elevation minus the lowest bench position.
                    // Example: collars averaging 110 m over a lowest bench of 98 m give 12.00 m.
                    text = string.Format("{0:#,0.00}", (
                        Main.BoreholesList.Where(x => x.Type != "Ghost").Select(x => x.Position.Z).Average() -
                        Main.BoreholesList.Where(x => x.Type != "Ghost").Select(x => x.getBenchPosition()).Min())) + " m";
                }
                else
                {
                    text = "-"; 
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                // The value's centre is 5% + 22.5% = 27.5% of width, the middle of the 20–35%
                // cell.
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.05 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                text = "Volume";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.35 + 2, actualLine - 3);

                // Only holes with Row > 0 count toward volume and every figure derived from it.
                // Holes with Row 0 or less still count toward the hole total, bench height and
                // drilled metres.
                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    text = string.Format("{0:#,0.0}", Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => (double)x.getVolume())) + " m³";
                }
                else
                {
                    text = "-";
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.35 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                // Powder factor appears twice: per cubic metre on this row and per tonne on the
                // next.
                text = "Powder Factor";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 + 2, actualLine - 3);

                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    // Powder factor per volume is total explosives over total volume. Example: 500
                    // kg over 1,000 m³ gives 0.500 Kg/m³.
                    text = string.Format("{0:#,0.000}", (Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => x.TotalExplosives) / Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => (double)x.getVolume()))) + " Kg/m³";
                }
                else
                {
                    text = "-";
                }
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                actualLine += fontCalibri10Bold.GetHeight();

                text = "Total of Holes";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05 + 2, actualLine - 3);

                // With only ghost holes the count shows 0 rather than a dash.
                if (Main.BoreholesList.Any(x => x.Type != "Ghost"))
                {
                    text = string.Format("{0:#,0}", Main.BoreholesList.Where(x => x.Type != "Ghost").Count());
                }
                else
                {
                    text = "0";
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.05 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                text = "Tonnes";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.35 + 2, actualLine - 3);

                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    // Tonnes are volume times rock density; g/cm³ equals t/m³. Example: 1,000 m³ ×
                    // 2.5 gives 2,500 t.
                    text = string.Format("{0:#,0.0}", (Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => (double)x.getVolume()) * Main.BlastGeneralInformation.RockDensity)) + " t";
                }
                else
                {
                    text = "-";
                }
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.35 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                text = "Powder Factor";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 + 2, actualLine - 3);

                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    // Powder factor per mass divides explosives by tonnes. Example: 500 kg over
                    // 2,500 t gives 0.200 Kg/t.
                    text = string.Format("{0:#,0.000}", (Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => x.TotalExplosives) / (Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => (double)x.getVolume()) * Main.BlastGeneralInformation.RockDensity))) + " Kg/t";
                }
                else
                {
                    text = "-";
                }
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                actualLine += fontCalibri10Bold.GetHeight();

                text = "Drilled Meters";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05 + 2, actualLine - 3);

                // Every non-ghost hole's Decks must be non-null here. A null list throws and ends
                // the section.
                if (Main.BoreholesList.Any(x => x.Type != "Ghost"))
                {
                    // Drilled metres sum every deck's charge length plus stemming over all
                    // non-ghost holes.
                    text = string.Format("{0:#,0.00}", Main.BoreholesList.Where(x => x.Type != "Ghost").Sum(x => x.Decks.Sum(p => p.Length + p.Stemming))) + " m";
                }
                else
                {
                    text = "0 m";
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.05 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                text = "Specific Drilling";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.35 + 2, actualLine - 3);

                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    // Specific drilling is drilled metres over volume, both limited to holes with
                    // Row > 0. Example: 1,200 m over 12,000 m³ gives 0.100 m/m³.
                    text = string.Format("{0:#,0.000}", (Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => x.Decks.Sum(p => p.Length + p.Stemming)) / Main.BoreholesList.Where(x => x.Type != "Ghost" && x.Row > 0).Sum(x => (double)x.getVolume()))) + " m/m³";
                }
                else
                {
                    text = "-";
                }

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.35 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                text = "Rock Density";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 + 2, actualLine - 3);

                // Rock density is shown only when there is volume, since in this grid it feeds
                // only the tonnage figures.
                if (Main.BoreholesList.Any(x => x.Type != "Ghost" && x.Row > 0))
                {
                    text = string.Format("{0:#,0.000}", Main.BlastGeneralInformation.RockDensity) + " g/cm³";
                }
                else
                {
                    text = "-";
                }
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.65 + (double)page.Width * 0.45 / 2 - size.Width / 2, actualLine - 3);

                // Two bold line heights after the third row leave the gap before the next section.
                actualLine += fontCalibri10Bold.GetHeight() * 2;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Draws a Comments box of fixed height and wraps BlastGeneralInformation.Comments into it
        /// one line at a time.
        /// </summary>
        private void drawComments(PdfSharp.Pdf.PdfPage page)
        {
            // A null Comments string throws at the wrapping loop, after the title and box are
            // drawn, and actualLine is then not moved past the box.
            try
            {
                // The comments box has a fixed height of 8% of page height. It moves to a new page
                // if the box and its title will not fit.
                if (actualLine + (double)page.Height * 0.08 + fontCalibri10Bold.GetHeight() + 3 > marInf)
                {
                    drawToeInfoPlusPage(page);
                }
                text = "Comments";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;


                // The box spans 5% to 95% of width and reaches 8% of page height below the rule.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine + (double)page.Height * 0.08);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine + (double)page.Height * 0.08, (double)page.Width * 0.95, actualLine + (double)page.Height * 0.08);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine + (double)page.Height * 0.08);


                // oriIndex marks where the current line starts and ultSpaceIndex the last space
                // seen in it. str holds the current line as it grows.
                string str = "";
                int oriIndex = 0;
                int ultSpaceIndex = 0;
                // Comments are wrapped word by word. The line grows by one character at a time,
                // and the last space seen is remembered.
                for (int i = 0; i < Main.BlastGeneralInformation.Comments.Length; i++)
                {
                    // str runs from oriIndex through character i inclusive.
                    str = Main.BlastGeneralInformation.Comments.Substring(oriIndex, i + 1 - oriIndex);
                    if (Main.BlastGeneralInformation.Comments.Substring(i, 1) == " ")
                    {
                        ultSpaceIndex = i;
                    }

                    // Newlines are removed only from the measured text. The drawn substring keeps
                    // them.
                    str = str.Replace("\n", "");

                    // Example: on portrait A4 the width limit is 595 × 0.9 − 12 = 523.5 units.
                    size = gfx.MeasureString(str, fontArial8Regular);
                    // The usable width is 90% of the page minus 6 units of padding on each side.
                    if (size.Width >= (double)page.Width * 0.9 - 2 * 6)
                    {
                        // A space at index 0 does not count, because an ultSpaceIndex of 0 also
                        // means no space was seen.
                        if (ultSpaceIndex > 0)
                        {
                            // When a space was seen, the line breaks there, and the next line
                            // starts just after it. Without a space, the line breaks mid-word at
                            // the overflow point.
                            i = ultSpaceIndex + 1;
                            // Example: overflowing at i = 80 with the last space at 72, the line
                            // drawn covers oriIndex to 72, space included, and the next line
                            // starts at 73.
                            ultSpaceIndex = 0;
                        }
                        str = Main.BlastGeneralInformation.Comments.Substring(oriIndex, i - oriIndex);
                        // Each line is drawn one 8 pt line height below actualLine, 3 units inside
                        // the left margin.
                        gfx.DrawString(str, fontArial8Regular, XBrushes.Black, marEsq + 3, actualLine + fontArial8Regular.GetHeight());
                        str = "";
                        oriIndex = i;
                        actualLine += fontArial8Regular.GetHeight();
                    }
                }

                // Any remainder shorter than a full line is drawn last.
                if (str != "")
                {
                    // The remainder is the newline-stripped text used for measuring, drawn one
                    // line below the last wrapped line. Empty comments leave str empty, so nothing
                    // is drawn.
                    gfx.DrawString(str, fontArial8Regular, XBrushes.Black, marEsq + 3, actualLine + fontArial8Regular.GetHeight());
                }

                // The section advances by the fixed box height whatever the number of wrapped
                // lines.
                actualLine += (double)page.Height * 0.08 + fontCalibri10Bold.GetHeight() * 2;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Draws one scaled charge column per used charge rule, with bulk, cartridge and booster
        /// layers stacked from the bottom.
        /// </summary>
        private void drawChargeDesign(PdfSharp.Pdf.PdfPage page)
        {
            // A failure, such as a layer with a null Explosive, ends the section and skips its
            // closing advance.
            try
            {
                // Nothing is drawn when no charge rule has a positive code.
                if (!Main.ChargeRuleList.Any(x => x.Code > 0)) return;
                // One row needs room for a column 25% of page height tall, its title line and 3
                // units.
                if (actualLine + (double)page.Height * 0.25 + fontCalibri10Bold.GetHeight() + 3 > marInf)
                {
                    drawToeInfoPlusPage(page);
                }
                // Distinct positive codes in the order they first appear in ChargeRuleList.
                // Several ChargeRule entries sharing a code are the layers of one design.
                List<int> chargeRules = Main.ChargeRuleList.Where(x => x.Code > 0).Select(x => x.Code).Distinct().ToList();
                // Only rules that some hole actually uses get a column.
                chargeRules = chargeRules.Where(x => Main.BoreholesList.Any(p => p.ChargeRuleId == x)).ToList();
                for (int i = 0; i < chargeRules.Count; i++)
                {
                    // The section title is drawn once, before the first column.
                    if (i == 0)
                    {
                        text = "Charge Rule Design";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                    }
                    // Columns are laid three per row at 5%, 35% and 65% of width. Every third rule
                    // opens a new row, or a new page if two more rows will not fit.
                    if (i != 0 && i % 3 == 0)
                    {
                        // Example: the fourth rule breaks to a new page when two more rows, each
                        // 25% of height plus a title line, would pass marInf. Otherwise actualLine
                        // moves down by one row.
                        if (actualLine + 2 * ((double)page.Height * 0.25 + fontCalibri10Bold.GetHeight()) > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Charge Rule Design";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                        }
                        else
                        {
                            actualLine += (double)page.Height * 0.25 + fontCalibri10Bold.GetHeight();
                        }
                    }

                    double widthMedio = 0;
                    // i % 3 picks the column: rules 1, 4 and 7 at 5% of width, 2, 5 and 8 at 35%,
                    // and 3, 6 and 9 at 65%.
                    switch (i % 3)
                    {
                        case 0:
                            widthMedio = (double)page.Width * 0.05;
                            break;
                        case 1:
                            widthMedio = (double)page.Width * 0.35;
                            break;
                        case 2:
                            widthMedio = (double)page.Width * 0.65;
                            break;
                    }

                    // Each column has a 30%-wide title cell one bold line tall and, under it, an
                    // open box 25% of page height tall.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio, actualLine, widthMedio + (double)page.Width * 0.3, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio, actualLine, widthMedio, actualLine + fontCalibri10Bold.GetHeight());

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio, actualLine + fontCalibri10Bold.GetHeight(), widthMedio + (double)page.Width * 0.3, actualLine + fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio + (double)page.Width * 0.3, actualLine + fontCalibri10Bold.GetHeight(), widthMedio + (double)page.Width * 0.3, actualLine);

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio, actualLine + fontCalibri10Bold.GetHeight(), widthMedio, actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.25);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio, actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.25, widthMedio + (double)page.Width * 0.3, actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.25);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), widthMedio + (double)page.Width * 0.3, actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.25, widthMedio + (double)page.Width * 0.3, actualLine + fontCalibri10Bold.GetHeight());

                    List<ChargeRule> tempList = new List<ChargeRule>();
                    // tempList holds every layer of this design in list order, which is the order
                    // they stack from the bottom.
                    tempList = Main.ChargeRuleList.Where(x => x.Code == chargeRules[i]).ToList();

                    // The column title is the rule's position in this list, plus its name when
                    // present, trimmed from the end to fit 30% of page width.
                    if (tempList[0].RuleName != "")
                    {
                        // Example: the second rule named Main gives "2: Main", trimmed from the
                        // end until it fits the 30% cell.
                        this.text = (i + 1).ToString() + ": " + tempList[0].RuleName;
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        while (size.Width > (double)page.Width * 0.3)
                        {
                            text = text.Substring(0, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                        }
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, widthMedio + (double)page.Width * 0.3 / 2 - size.Width / 2, actualLine + fontCalibri10Bold.GetHeight() - 3);
                    }
                    else
                    {
                        this.text = (i + 1).ToString();
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, widthMedio + (double)page.Width * 0.3 / 2 - size.Width / 2, actualLine + fontCalibri10Bold.GetHeight() - 3);
                    }
                    // The three stack tops start at the column bottom. Ob is the bulk stack, Up
                    // the cartridge stack and Im the booster stack. Bulk raises only Ob but lifts
                    // the other tops to at least its height; cartridges and boosters raise Up and
                    // Im.
                    double Up = actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.24;
                    double Ob = actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.24;
                    double Im = actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.24;

                    // Layer counters start at 1, so the first bulk and the first cartridge take
                    // the odd-index shade.
                    int indexBulk = 1;
                    int indexCartridge = 1;

                    double totalExpMeters = 0;
                    // Metre-based products and boosters (count × unit length) add to the charged
                    // length. Percentage-based items do not.
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        if (tempList[j].Explosive.Type.ToLower() != "booster")
                        {
                            if (tempList[j].UseMeters) totalExpMeters += tempList[j].Qty;
                        }
                        else
                        {
                            totalExpMeters += (double)tempList[j].Qty * (double)tempList[j].Explosive.Length;
                        }

                    }
                    double totalMeters = 0;
                    // With no metre-based length, totalMeters is 3, which keeps a non-zero divisor
                    // for the layer heights below.
                    if (totalExpMeters > 0)
                    {
                        // Three metres are added above the charged length, so the column never
                        // fills to the top. Example: 6 m bulk plus 2 boosters of 0.2 m gives 6.4 +
                        // 3 = 9.4 m. On a 842-high page the 23% column is 193.7 high, so the bulk
                        // is 6 / 9.4 × 193.7 ≈ 123.6 tall.
                        totalMeters = totalExpMeters + 3;
                    }
                    else
                    {
                        totalMeters = 3;
                    }
                    // Labels are collected first and drawn after the overlap pass. Rectangles
                    // holds positions, Textos the strings and isMedio whether a label sits inside
                    // a cartridge.
                    List<Rectangle> Rectangles = new List<Rectangle>();
                    List<string> Textos = new List<string>();
                    List<bool> isMedio = new List<bool>();
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        // Types other than bulk, cartridge and booster draw nothing and leave the
                        // stacks where they are.
                        switch (tempList[j].Explosive.Type.ToLower())
                        {
                            case "bulk":
                                Color cBulk = new Color();
                                // Successive bulk layers, and likewise cartridge layers, alternate
                                // between two shades so neighbouring layers can be told apart.
                                if (indexBulk % 2 == 0)
                                {
                                    cBulk = Color.FromArgb(180, 239, 153, 0);
                                }
                                else
                                {
                                    cBulk = Color.FromArgb(180, 178, 59, 0);
                                }
                                indexBulk++;
                                double eBulk = 0;
                                if (tempList[j].UseMeters)
                                {
                                    eBulk = (double)tempList[j].Qty / totalMeters * (double)page.Height * 0.23;
                                }
                                else
                                {
                                    // Percentage items take Qty/100 of the 23% column, independent
                                    // of the metre scale.
                                    eBulk = (double)tempList[j].Qty / 100 * (double)page.Height * 0.23;
                                }
                                // Bulk fills the full 6%-wide column, 5 units right of its left
                                // edge, with its top at Ob − eBulk. Only the shade's RGB is used,
                                // at alpha 90.
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(90, cBulk.R, cBulk.G, cBulk.B)), widthMedio + 5, Ob - eBulk, (double)page.Width * 0.06, eBulk);
                                if (tempList[j].Qty > 0)
                                {
                                    text = "";
                                    if (tempList[j].UseMeters)
                                    {
                                        text = tempList[j].Explosive.Name + ": " + string.Format("{0:#,0.00}", tempList[j].Qty) + "m";
                                    }
                                    else
                                    {
                                        text = tempList[j].Explosive.Name + ": " + string.Format("{0:#,0}", tempList[j].Qty) + "%";
                                    }
                                    size = gfx.MeasureString(text, fontArial7Regular);
                                    // The side label starts 2 units right of the column, placed
                                    // around the layer's vertical middle. Percentage layers print
                                    // Qty with a % sign instead of metres.
                                    Rectangles.Add(new Rectangle((int)(widthMedio + 5 + (double)page.Width * 0.06 + 2), (int)(Ob - eBulk / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    Textos.Add(text);
                                    isMedio.Add(false);
                                }
                                // Example: a 100-unit bulk layer from 514 moves Ob to 414. Up and
                                // Im at 514 are pulled up to 414, so the next cartridge or booster
                                // sits on top of the bulk.
                                Ob -= eBulk;
                                if (Ob < Up)
                                {
                                    Up = Ob;
                                }
                                if (Ob < Im)
                                {
                                    Im = Ob;
                                }
                                break;
                            case "cartridge":
                                Color cCartridge = new Color();
                                if (indexCartridge % 2 == 0)
                                {
                                    cCartridge = Color.FromArgb(147, 11, 0);
                                }
                                else
                                {
                                    cCartridge = Color.FromArgb(84, 6, 0);
                                }
                                indexCartridge++;
                                double eCartridge = 0;
                                if (tempList[j].UseMeters)
                                {
                                    eCartridge = (double)tempList[j].Qty / totalMeters * (double)page.Height * 0.23;
                                }
                                else
                                {
                                    eCartridge = (double)tempList[j].Qty / 100 * (double)page.Height * 0.23;
                                }
                                // Cartridges are drawn half the column width and centred. Boosters
                                // are drawn at a fifth of the width.
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, cCartridge.R, cCartridge.G, cCartridge.B)), widthMedio + 5 + (double)page.Width * 0.06 * 0.25, Up - eCartridge, (double)page.Width * 0.06 * 0.5, eCartridge);
                                if (tempList[j].Qty > 0)
                                {
                                    text = "";
                                    if (tempList[j].UseMeters)
                                    {
                                        // The count inside the cartridge is metres divided by
                                        // cartridge length. Example: 2 m of 0.5 m cartridges gives
                                        // 4.
                                        text = string.Format("{0:#,0}", tempList[j].Qty/tempList[j].Explosive.Length);
                                    }
                                    else
                                    {
                                        text = string.Format("{0:#,0}", tempList[j].Qty) + "%";
                                    }
                                    size = gfx.MeasureString(text, fontArial7Regular);
                                    // The count label is centred on the column's middle x and
                                    // placed around the layer's vertical middle.
                                    Rectangles.Add(new Rectangle((int)(widthMedio + 5 + (double)page.Width * 0.06 * 0.5 - size.Width / 2), (int)(Up - eCartridge / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    Textos.Add(text);
                                    isMedio.Add(true);
                                    // The side label carries the name, plus the metre quantity
                                    // when UseMeters is set. A percentage cartridge shows its
                                    // percentage only in the middle label.
                                    text = tempList[j].Explosive.Name;
                                    if (tempList[j].UseMeters)
                                    {
                                        text += ": " + string.Format("{0:#,0.00}",tempList[j].Qty) + "m";
                                    }
                                    Rectangles.Add(new Rectangle((int)(widthMedio + 5 + (double)page.Width * 0.06 + 2), (int)(Up - eCartridge / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    Textos.Add(text);
                                    isMedio.Add(false);
                                }
                                Up -= eCartridge;
                                Im -= eCartridge;
                                break;
                            case "booster":
                                double eBooster = 0;
                                // Example: 2 boosters of 0.2 m with totalMeters 9.4 on an 842-high
                                // page give 2 × 0.2 / 9.4 × 193.66 ≈ 8.2 units.
                                eBooster = (double)tempList[j].Qty * (double)tempList[j].Explosive.Length / totalMeters * (double)page.Height * 0.23;
                                // Boosters are drawn in hot pink, a fifth of the column wide and
                                // starting 40% of the way across it, so they sit centred.
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, XColors.HotPink.R, XColors.HotPink.G, XColors.HotPink.B)), widthMedio + 5 + (double)page.Width * 0.06 * 0.4, Im - eBooster, (double)page.Width * 0.06 * 0.2, eBooster);
                                if (tempList[j].Qty > 0)
                                {
                                    text = "";
                                    // Booster labels use "ud" for one unit and "uds" otherwise.
                                    if (tempList[j].Qty == 1)
                                    {
                                        text = tempList[j].Explosive.Name + ": " + string.Format("{0:#,0}", tempList[j].Qty) + "ud";
                                    }
                                    else
                                    {
                                        text = tempList[j].Explosive.Name + ": " + string.Format("{0:#,0}", tempList[j].Qty) + "uds";
                                    }
                                    size = gfx.MeasureString(text, fontArial7Regular);
                                    Rectangles.Add(new Rectangle((int)(widthMedio + 5 + (double)page.Width * 0.06 + 2), (int)(Im - eBooster / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    Textos.Add(text);
                                    isMedio.Add(false);
                                }

                                // Boosters raise Up and Im together, as cartridges do.
                                Up -= eBooster;
                                Im -= eBooster;
                                break;
                        }
                    }

                    // The column frame starts 1% of page height below the title row and is 23%
                    // tall.
                    gfx.DrawRectangle(XPens.Black, new XRect((float)(widthMedio + 5), (float)(actualLine + fontCalibri10Bold.GetHeight() + (double)page.Height * 0.01), (float)((double)page.Width * 0.06), (float)((double)page.Height * 0.23)));


                    // A later label that overlaps an earlier one moves up 5 units at a time. It
                    // stops after five moves or when it would reach the title row.
                    for (int j = 0; j < Rectangles.Count - 1; j++)
                    {
                        for (int j2 = j + 1; j2 < Rectangles.Count; j2++)
                        {
                            bool conditionIntersects = true;
                            int indexDetener = 0;
                            while (Rectangles[j].IntersectsWith(Rectangles[j2]) & conditionIntersects)
                            {
                                if (Rectangles[j2].Y - 5 < actualLine + fontCalibri10Bold.GetHeight() || indexDetener == 5)
                                {
                                    conditionIntersects = false;
                                }
                                else
                                {
                                    // Example: a label at y 500 that keeps clashing moves to 495,
                                    // 490, 485, 480 and 475, and then the count of five stops it.
                                    Rectangles[j2] = new Rectangle(Rectangles[j2].X, Rectangles[j2].Y - 5, Rectangles[j2].Width, Rectangles[j2].Height);
                                }
                                indexDetener++;
                            }
                        }
                    }
                    // Labels are drawn at their final positions once every clash has been handled.
                    for (int j = 0; j < Rectangles.Count; j++)
                    {
                        // Counts placed inside cartridges are drawn in white to stand out on the
                        // dark fill. Side labels are drawn in black.
                        if (isMedio[j])
                        {
                            gfx.DrawString(Textos[j], fontArial7Regular, new XSolidBrush(XColors.White), Rectangles[j].X, Rectangles[j].Y);
                        }
                        else
                        {
                            gfx.DrawString(Textos[j], fontArial7Regular, new XSolidBrush(XColors.Black), Rectangles[j].X, Rectangles[j].Y);
                        }
                    }
                }
                // Advances one rule row after the last column, whatever the number of rules in
                // that row.
                actualLine += (double)page.Height * 0.25 + fontCalibri10Bold.GetHeight() * 2;

            }
            catch (Exception) { }
        }
        /// <summary>
        /// Draws the footer and page number on the current page, then starts a new page of the same
        /// size with a header. The page counter moves on first.
        /// </summary>
        private void drawToeInfoPlusPage(PdfSharp.Pdf.PdfPage page)
        {
            // A failure partway leaves the new page missing or without a header, and the caller
            // keeps drawing through whatever gfx then holds.
            try
            {
                // The footer has two small lines at the left, the upper one a text height above
                // 96% of page height, plus a centred 11 pt line and the page number, both on the
                // 96% line.
                text = "O-Jalnetra® Blast Design Platform";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96 - size.Height);
                text = "O-Jalnetra © All Rights Reserved";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96);
                text = "www.o-jalnetra.example";
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.5 - size.Width / 2, (double)page.Height * 0.96);

                // The number is right-aligned to 95% of width.
                text = "Page " + actualPage.ToString();
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.95 - size.Width, (double)page.Height * 0.96);

                // The counter moves before the new page exists, so the new page's footer shows the
                // next number.
                actualPage++;
                // Only the local page variable changes. The caller's page object stays the first
                // report page, and the new page keeps the default portrait orientation.
                page = document.AddPage();
                page.Size = myPdfSize;
                gfx = XGraphics.FromPdfPage(page);

                // The header resets actualLine, so the caller resumes just below the new page's
                // logo.
                drawHeadInfo(page);

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Draws only the footer and page number. It does not add a page.
        /// </summary>
        private void drawToeInfo(PdfSharp.Pdf.PdfPage page)
        {
            // The try keeps a missing gfx or a drawing error from reaching the caller.
            try
            {
                text = "O-Jalnetra® Blast Design Platform";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96 - size.Height);
                text = "O-Jalnetra © All Rights Reserved";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96);
                text = "www.o-jalnetra.example";
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.5 - size.Width / 2, (double)page.Height * 0.96);

                // Reads actualPage without changing it. Page breaks and the plan methods raise it
                // before they draw on a new page.
                text = "Page " + actualPage.ToString();
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.95 - size.Width, (double)page.Height * 0.96);

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Borehole Information always starts a new landscape page. The current page gets its
        /// footer first, so this table never shares a page with the report sections.
        /// </summary>
        private void drawBoreholesInfo(PdfSharp.Pdf.PdfPage page)
        {
            // An exception ends the table where it stands, and the landscape page then gets no
            // footer from this method.
            try
            {
                // The footer closes the current portrait page before the table moves to landscape.
                text = "O-Jalnetra® Blast Design Platform";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96 - size.Height);
                text = "O-Jalnetra © All Rights Reserved";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (double)page.Width * 0.05, (double)page.Height * 0.96);
                text = "www.o-jalnetra.example";
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.5 - size.Width / 2, (double)page.Height * 0.96);

                text = "Page " + actualPage.ToString();
                size = gfx.MeasureString(text, fontCalibri11Regular);
                gfx.DrawString(text, fontCalibri11Regular, XBrushes.Black, (double)page.Width * 0.95 - size.Width, (double)page.Height * 0.96);

                // The page number rises before the landscape page is added.
                actualPage++;
                page = document.AddPage();
                page.Size = myPdfSize;
                gfx = XGraphics.FromPdfPage(page);

                // Orientation is set after Size, as in the plans, so the widths used below are the
                // landscape ones.
                page.Orientation = PdfSharp.PageOrientation.Landscape;

                drawHeadInfo(page);
                text = "Borehole Information";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                // The head row is two regular lines tall so the two-line heads fit.
                actualLine += fontCalibri10Regular.GetHeight() * 2;

                // Fourteen vertical borders make thirteen columns, from Nr. at 5–9% to Charge
                // Design at 90–95% of width.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.09, actualLine, (double)page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.19, actualLine, (double)page.Width * 0.19, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.29, actualLine, (double)page.Width * 0.29, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.36, actualLine, (double)page.Width * 0.36, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.43, actualLine, (double)page.Width * 0.43, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.50, actualLine, (double)page.Width * 0.50, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.56, actualLine, (double)page.Width * 0.56, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.62, actualLine, (double)page.Width * 0.62, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.69, actualLine, (double)page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.76, actualLine, (double)page.Width * 0.76, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.83, actualLine, (double)page.Width * 0.83, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.9, actualLine, (double)page.Width * 0.9, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                // One-line heads are centred vertically in the two-line row. Two-line heads put
                // their first word one line up and their unit 4 units above the bottom.
                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("X", fontCalibri10Regular);
                gfx.DrawString("X", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.14 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("Y", fontCalibri10Regular);
                gfx.DrawString("Y", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.24 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("Depth (m)", fontCalibri10Regular);
                gfx.DrawString("Depth (m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.325 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("Stemming", fontCalibri10Regular);
                gfx.DrawString("Stemming", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.395 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("(m)", fontCalibri10Regular);
                gfx.DrawString("(m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.395 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Subdrilling", fontCalibri10Regular);
                gfx.DrawString("Subdrilling", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.465 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("(m)", fontCalibri10Regular);
                gfx.DrawString("(m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.465 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Angle (º)", fontCalibri10Regular);
                gfx.DrawString("Angle (º)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.53 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("Azimuth", fontCalibri10Regular);
                gfx.DrawString("Azimuth", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.59 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("(º)", fontCalibri10Regular);
                gfx.DrawString("(º)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.59 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Diameter", fontCalibri10Regular);
                gfx.DrawString("Diameter", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.655 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("(mm)", fontCalibri10Regular);
                gfx.DrawString("(mm)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.655 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Bulk", fontCalibri10Regular);
                gfx.DrawString("Bulk", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.725 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.725 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Cartridge", fontCalibri10Regular);
                gfx.DrawString("Cartridge", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.795 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.795 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Total", fontCalibri10Regular);
                gfx.DrawString("Total", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.865 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.865 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Charge", fontCalibri10Regular);
                gfx.DrawString("Charge", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.925 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                size = gfx.MeasureString("Design", fontCalibri10Regular);
                gfx.DrawString("Design", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.925 - size.Width / 2, actualLine - 4);


                // Ghost holes are left out, and rows are ordered by hole number.
                List<Boreholes> tempList = Main.BoreholesList.Where(x => x.Type != "Ghost").OrderBy(x => x.Number).ToList();

                actualLine += fontCalibri10Regular.GetHeight();
                // Positive codes in first-appearance order, used to number each row's Charge
                // Design cell.
                List<int> chargeRules = Main.ChargeRuleList.Where(x => x.Code > 0).Select(x => x.Code).Distinct().ToList();
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Breaks to a new landscape page before a row would come within two text lines
                    // of 96% of page height. The heads are repeated there.
                    if (actualLine + fontCalibri10Regular.GetHeight() + 3 > (double)page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                    {
                        // A closing border is drawn one row up before the break, under the last
                        // row on this page.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine - 1 * fontCalibri10Regular.GetHeight(), (double)page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                        // The counter and the new landscape page follow the same steps as at the
                        // start of the table.
                        actualPage++;
                        page = document.AddPage();
                        page.Size = myPdfSize;
                        gfx = XGraphics.FromPdfPage(page);

                        page.Orientation = PdfSharp.PageOrientation.Landscape;

                        drawHeadInfo(page);
                        text = "Borehole Information";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Regular.GetHeight() * 2;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.09, actualLine, (double)page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.19, actualLine, (double)page.Width * 0.19, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.29, actualLine, (double)page.Width * 0.29, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.36, actualLine, (double)page.Width * 0.36, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.43, actualLine, (double)page.Width * 0.43, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.50, actualLine, (double)page.Width * 0.50, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.56, actualLine, (double)page.Width * 0.56, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.62, actualLine, (double)page.Width * 0.62, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.69, actualLine, (double)page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.76, actualLine, (double)page.Width * 0.76, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.83, actualLine, (double)page.Width * 0.83, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.9, actualLine, (double)page.Width * 0.9, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                        gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("X", fontCalibri10Regular);
                        gfx.DrawString("X", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.14 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("Y", fontCalibri10Regular);
                        gfx.DrawString("Y", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.24 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("Depth (m)", fontCalibri10Regular);
                        gfx.DrawString("Depth (m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.325 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("Stemming", fontCalibri10Regular);
                        gfx.DrawString("Stemming", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.395 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("(m)", fontCalibri10Regular);
                        gfx.DrawString("(m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.395 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Subdrilling", fontCalibri10Regular);
                        gfx.DrawString("Subdrilling", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.465 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("(m)", fontCalibri10Regular);
                        gfx.DrawString("(m)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.465 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Angle (º)", fontCalibri10Regular);
                        gfx.DrawString("Angle (º)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.53 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("Azimuth", fontCalibri10Regular);
                        gfx.DrawString("Azimuth", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.59 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("(º)", fontCalibri10Regular);
                        gfx.DrawString("(º)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.59 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Diameter", fontCalibri10Regular);
                        gfx.DrawString("Diameter", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.655 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("(mm)", fontCalibri10Regular);
                        gfx.DrawString("(mm)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.655 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Bulk", fontCalibri10Regular);
                        gfx.DrawString("Bulk", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.725 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                        gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.725 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Cartridge", fontCalibri10Regular);
                        gfx.DrawString("Cartridge", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.795 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                        gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.795 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Total", fontCalibri10Regular);
                        gfx.DrawString("Total", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.865 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("Exp. (Kg)", fontCalibri10Regular);
                        gfx.DrawString("Exp. (Kg)", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.865 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Charge", fontCalibri10Regular);
                        gfx.DrawString("Charge", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.925 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        size = gfx.MeasureString("Design", fontCalibri10Regular);
                        gfx.DrawString("Design", fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.925 - size.Width / 2, actualLine - 4);

                        actualLine += fontCalibri10Regular.GetHeight();
                    }

                    // Row borders: the outer verticals are solid and the inner ones dotted with
                    // the shared pen, each drawn upward from actualLine.
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.09, actualLine, (double)page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.19, actualLine, (double)page.Width * 0.19, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.29, actualLine, (double)page.Width * 0.29, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.36, actualLine, (double)page.Width * 0.36, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.43, actualLine, (double)page.Width * 0.43, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.50, actualLine, (double)page.Width * 0.50, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.56, actualLine, (double)page.Width * 0.56, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.62, actualLine, (double)page.Width * 0.62, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.69, actualLine, (double)page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.76, actualLine, (double)page.Width * 0.76, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.83, actualLine, (double)page.Width * 0.83, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, (double)page.Width * 0.9, actualLine, (double)page.Width * 0.9, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                    // The number has a group separator, coordinates two decimals, depth, stemming
                    // and subdrilling three, and angle and azimuth one.
                    size = gfx.MeasureString(string.Format("{0:#,0}", tempList[i].Number), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0}", tempList[i].Number), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.07 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.00}", tempList[i].Position.X), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.00}", tempList[i].Position.X), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.14 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.00}", tempList[i].Position.Y), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.00}", tempList[i].Position.Y), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.24 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.000}", tempList[i].Length()), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.000}", tempList[i].Length()), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.325 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.000}", tempList[i].Stemming), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.000}", tempList[i].Stemming), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.395 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.000}", tempList[i].Subdrilling), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.000}", tempList[i].Subdrilling), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.465 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.0}", tempList[i].Angle), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", tempList[i].Angle), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.53 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.0}", tempList[i].Azimuth), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", tempList[i].Azimuth), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.59 - size.Width / 2, actualLine - 3);

                    // Diameter is stored in metres and shown in millimetres. Example: 0.165
                    // becomes 165.
                    size = gfx.MeasureString(string.Format("{0:#,0}", tempList[i].Diameter * 1000), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0}", tempList[i].Diameter * 1000), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.655 - size.Width / 2, actualLine - 3);

                    // Bulk, cartridge and total explosive masses are shown in kilograms to one
                    // decimal.
                    size = gfx.MeasureString(string.Format("{0:#,0.0}", tempList[i].TotalExplosivesBulk), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", tempList[i].TotalExplosivesBulk), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.725 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.0}", tempList[i].TotalExplosivesCartridge), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", tempList[i].TotalExplosivesCartridge), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.795 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.0}", tempList[i].TotalExplosives), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", tempList[i].TotalExplosives), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.865 - size.Width / 2, actualLine - 3);
                    // The Charge Design cell shows the 1-based position of the hole's rule among
                    // the positive rule codes. It stays empty when no code matches.
                    for (int j = 0; j < chargeRules.Count; j++)
                    {
                        // Example: with positive codes [7, 3, 9] in that order, a hole with
                        // ChargeRuleId 9 shows 3.
                        if (chargeRules[j] == tempList[i].ChargeRuleId)
                        {
                            size = gfx.MeasureString(string.Format("{0:#,0}", j + 1), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0}", j + 1), fontCalibri10Regular, XBrushes.Black, (double)page.Width * 0.925 - size.Width / 2, actualLine - 3);
                            break;
                        }
                    }
                    // Each data row is one regular line tall.
                    actualLine += fontCalibri10Regular.GetHeight();

                }
                // The table's bottom border is drawn one row height up, level with the last row's
                // baseline.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine - 1 * fontCalibri10Regular.GetHeight(), (double)page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                // page now refers to the last landscape page, so the footer uses its dimensions.
                drawToeInfo(page);
            }
            catch { }
        }

        /// <summary>
        /// Expects at least nine decimal digits as three 3-digit components, in RGB order. Example:
        /// "255000128" gives (255, 0, 128). Any parse failure falls back to mid grey (168, 168,
        /// 168).
        /// </summary>
        public XColor getColorFromString(string color)
        {
            // Example: "100200" has only six characters, so the third Substring throws and the
            // result is grey.
            try
            {
                // Each Substring reads three characters, so a shorter string throws and falls to
                // the grey default.
                return XColor.FromArgb(Convert.ToInt32(color.Substring(0, 3)), Convert.ToInt32(color.Substring(3, 3)), Convert.ToInt32(color.Substring(6, 3)));
            }
            catch
            {
                // Fallback grey for any parse error, a null string included.
                return XColor.FromArgb(168, 168, 168);
            }
        }

    }
}
