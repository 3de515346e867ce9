/*
 * Builds a multi-section PDF report of the current blast from the main window's terrain,
 * configuration and print-preview settings, drawing pages with PDFsharp. generatePDF reads fonts,
 * decimal formats and page sizes into fields, asks the user for a target file, and switches the
 * thread culture to one that matches the selected currency. It then calls the section drawers in a
 * fixed order. Each drawer is handed only the current page, while the graphics context, the
 * margins and the page counter live in instance fields that generatePDF sets before the drawer
 * runs. The document is saved once at the end and optionally watermarked, and the thread culture
 * is set back to en-US on cancel, on failure and on success.
 */
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
	using DevComponents.DotNetBar;
	using Calvobex.GoogleMap;
	using Newtonsoft.Json;
	using NGenerics.DataStructures.Mathematical;
	using PdfSharp;
	using PdfSharp.Drawing;
	using PdfSharp.Pdf;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using WinFormsGraphicsDevice.Class;
	using WinFormsGraphicsDevice.Class.Elements_Class;
	using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
	using WinFormsGraphicsDevice.Class.General_Class;
	using WinFormsGraphicsDevice.Class.Database;

	public partial class createPDF
	{
		private double actualLine;

		/// <summary>
		/// Page counter starting at 1. generatePDF raises it before each page it adds after the
		/// first and never resets it, so calling generatePDF again on the same instance continues
		/// the count.
		/// </summary>
		private int actualPage = 1;

		private string blastTitle = "";

		private bool isMetric = true;

		/// <summary>
		/// Left, right, top and bottom drawing limits in points, computed from the current page: 5%
		/// and 95% of the width, 3% of the height, and 96% of the height less twice size.Height and
		/// one point. For an A4 page of about 595 by 842 points with size.Height 10, that gives
		/// about 29.8, 565.5, 25.3 and 787.2.
		/// </summary>
		private double marEsq;

		private double marDir;

		private double marSup;

		private double marInf;

		/// <summary>
		/// Unicode encoding options, passed only to the four fonts that generatePDF rebuilds from
		/// the preview window's sizes. The other fonts are created without them.
		/// </summary>
		private PdfSharp.Drawing.XPdfFontOptions options = new PdfSharp.Drawing.XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

		private PdfSharp.Drawing.XFont fontCalibri12Regular = new PdfSharp.Drawing.XFont("Calibri", 12.0, 0);

		private PdfSharp.Drawing.XFont fontCalibri12Bold = new PdfSharp.Drawing.XFont("Calibri", 12.0, (PdfSharp.Drawing.XFontStyleEx)1);

		private PdfSharp.Drawing.XFont fontCalibri11Regular = new PdfSharp.Drawing.XFont("Calibri", 11.0, 0);

		private PdfSharp.Drawing.XFont fontCalibri8Regular = new PdfSharp.Drawing.XFont("Calibri", 8.0, 0);

		private PdfSharp.Drawing.XFont fontCalibri10Bold = new PdfSharp.Drawing.XFont("Calibri", 10.0, (PdfSharp.Drawing.XFontStyleEx)1);

		private PdfSharp.Drawing.XFont fontCalibri10Regular = new PdfSharp.Drawing.XFont("Calibri", 10.0, 0);

		private PdfSharp.Drawing.XFont fontArial8Bold = new PdfSharp.Drawing.XFont("Arial", 8.0, (PdfSharp.Drawing.XFontStyleEx)1);

		private PdfSharp.Drawing.XFont fontArial8Regular = new PdfSharp.Drawing.XFont("Arial", 8.0, 0);

		private PdfSharp.Drawing.XFont fontArial10Regular = new PdfSharp.Drawing.XFont("Arial", 10.0, 0);

		private PdfSharp.Drawing.XFont fontArial7Regular = new PdfSharp.Drawing.XFont("Arial", 7.0, 0);

		private PdfSharp.Drawing.XFont fontArial7Bold = new PdfSharp.Drawing.XFont("Arial", 7.0, (PdfSharp.Drawing.XFontStyleEx)1);

		private PdfSharp.Drawing.XFont fontArial6Regular = new PdfSharp.Drawing.XFont("Arial", 6.0, 0);

		/// <summary>
		/// Default 8-point fonts for numbers and for main, left and right labels. generatePDF
		/// replaces all four with the sizes chosen in the print preview window.
		/// </summary>
		private PdfSharp.Drawing.XFont fontNumber = new PdfSharp.Drawing.XFont("Arial", 8.0, 0);

		private PdfSharp.Drawing.XFont fontMain = new PdfSharp.Drawing.XFont("Arial", 8.0, 0);

		private PdfSharp.Drawing.XFont fontLeft = new PdfSharp.Drawing.XFont("Arial", 8.0, 0);

		private PdfSharp.Drawing.XFont fontRight = new PdfSharp.Drawing.XFont("Arial", 8.0, 0);

		/// <summary>
		/// Number format strings for right, left and main values. generatePDF sets them from the
		/// preview window's decimal-place selectors, so a selector value of 2 becomes "0.00".
		/// </summary>
		private string dpRight = "0.0";

		private string dpLeft = "0.0";

		private string dpMain = "0.0";

		/// <summary>
		/// Graphics context for the page being drawn. generatePDF recreates it with
		/// XGraphics.FromPdfPage for every page it adds, before anything is drawn on that page.
		/// </summary>
		private XGraphics gfx;

		private XImage image;

		private PdfDocument document;

		private PdfSharp.Drawing.XPen pen1 = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.25);

		/// <summary>
		/// Source of configuration, terrain, user and preview-window values; it is set at the start
		/// of generatePDF.
		/// </summary>
		private Main Main;

		/// <summary>
		/// Read when marInf is computed; its height is subtracted twice from the bottom limit.
		/// </summary>
		private PdfSharp.Drawing.XSize size;

		private string text;

		/// <summary>
		/// generatePDF sets this to false at the start of each run.
		/// </summary>
		private bool isPreview;

		private List<decksAndExtraDetsSchem> decksAndExtraDetsSchem = new List<decksAndExtraDetsSchem>();

		/// <summary>
		/// Fixed metric-to-imperial factors, used by multiplication; for example, 10 multiplied by
		/// meter2feet gives 32.81.
		/// </summary>
		private double meter2feet = 3.281;

		private double mm2in = 0.03937;

		private double grama2onza = 0.03527;

		private double kilo2libra = 2.205;

		private double m3toyd3 = 1.308;

		private double KgByM3ToLbByYd3 = 1.68578;

		private double tonelada2Ton = 1.102;

		/// <summary>
		/// Set by the constructor when the stored actualLanguage configuration is zh-CN. It stays
		/// false otherwise, and also when reading the configurations fails.
		/// </summary>
		private bool isChinese;

		/// <summary>
		/// Section switches and page-size indexes for the current run, stored by generatePDF.
		/// </summary>
		private createPDF.printOptions PrintOptions;

		/// <summary>
		/// Page sizes for general pages and for plan pages. generatePDF maps indexes 0 to 4 onto
		/// A4, A3, A2, A1 and A0; an index outside that range leaves the previous value, which is
		/// A4 on a fresh instance.
		/// </summary>
		private PdfSharp.PageSize myPdfSize = PdfSharp.PageSize.A4;

		private PdfSharp.PageSize myPdfSizePlan = PdfSharp.PageSize.A4;

		static createPDF()
		{
			// The report's fonts are made with every instance, so PDFsharp needs its resolver first.
			dllWeldetixFileServer.FontResolver.Register();
		}

		/// <summary>
		/// Reads the stored configurations once to set isChinese. Any exception while reading is
		/// swallowed, so construction does not fail on the database and the flag stays false.
		/// </summary>
		public createPDF()
		{
			List<DatabaseDefaultConfiguration> allConfigurations;
			try
			{
				allConfigurations = DatabaseExtraction.getAllConfigurations();
				if (allConfigurations.Any<DatabaseDefaultConfiguration>((DatabaseDefaultConfiguration x) => x.configName == "actualLanguage"))
				{
					// Any guards First, which would throw when nothing matches. If several entries
					// are named actualLanguage, only the first one counts.
					if (allConfigurations.First<DatabaseDefaultConfiguration>((DatabaseDefaultConfiguration x) => x.configName == "actualLanguage").stringValue == "zh-CN")
					{
						isChinese = true;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds the whole report in one pass and saves it to a file the user picks. It returns
		/// false when the dialog is cancelled, the chosen file is in use, or building or saving
		/// fails; every other path returns true. Sections are drawn in
		/// a fixed order, and several of them keep drawing on whatever page the previous section
		/// left in pdfPage and gfx, so reordering the blocks changes which page content lands on.
		/// </summary>
		public bool generatePDF(Main Main, createPDF.printOptions PrintOptions)
		{
			// Per-run state is reset here, and fonts and number formats are rebuilt from the
			// preview window on every call.
			this.isPreview = false;
			this.blastTitle = "";
			this.Main = Main;
			this.isMetric = Main.getConfiguration().IsMetric;
			this.PrintOptions = PrintOptions;
			this.fontNumber = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputNumber.Value, 0, this.options);
			this.fontMain = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputMain.Value, 0, this.options);
			this.fontLeft = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputLeft.Value, 0, this.options);
			this.fontRight = new PdfSharp.Drawing.XFont("Arial", Main.PrintPreviewWindow.integerInputRight.Value, 0, this.options);
			// Each decimal-place selector maps 0 to "0", 1 to "0.0", 2 to "0.00" and any other
			// value to "0.000". The main selector also maps 3 to "0.000" and any other value to
			// "0.0000", so DPMain 6 gives four decimals.
			this.dpRight = (Main.PrintPreviewWindow.DPRight.Value == 0 ? "0" : (Main.PrintPreviewWindow.DPRight.Value == 1 ? "0.0" : (Main.PrintPreviewWindow.DPRight.Value == 2 ? "0.00" : "0.000")));
			this.dpLeft = (Main.PrintPreviewWindow.DPLeft.Value == 0 ? "0" : (Main.PrintPreviewWindow.DPLeft.Value == 1 ? "0.0" : (Main.PrintPreviewWindow.DPLeft.Value == 2 ? "0.00" : "0.000")));
			this.dpMain = (Main.PrintPreviewWindow.DPMain.Value == 0 ? "0" : (Main.PrintPreviewWindow.DPMain.Value == 1 ? "0.0" : (Main.PrintPreviewWindow.DPMain.Value == 2 ? "0.00" : (Main.PrintPreviewWindow.DPMain.Value == 3 ? "0.000" : "0.0000"))));
			this.updateFonts(Main);
			int sizeA4A3A2Index0_1_2 = PrintOptions.sizeA4A3A2_Index_0_1_2;
			switch (sizeA4A3A2Index0_1_2)
			{
				case 0:
				{
					this.myPdfSize = PdfSharp.PageSize.A4;
					break;
				}
				case 1:
				{
					this.myPdfSize = PdfSharp.PageSize.A3;
					break;
				}
				case 2:
				{
					this.myPdfSize = PdfSharp.PageSize.A2;
					break;
				}
				case 3:
				{
					this.myPdfSize = PdfSharp.PageSize.A1;
					break;
				}
				case 4:
				{
					this.myPdfSize = PdfSharp.PageSize.A0;
					break;
				}
			}
			// The plan size reads its own index but uses the same mapping as the general page
			// size.
			sizeA4A3A2Index0_1_2 = PrintOptions.sizeA4A3A2_Index_0_1_2Plan;
			switch (sizeA4A3A2Index0_1_2)
			{
				case 0:
				{
					this.myPdfSizePlan = PdfSharp.PageSize.A4;
					break;
				}
				case 1:
				{
					this.myPdfSizePlan = PdfSharp.PageSize.A3;
					break;
				}
				case 2:
				{
					this.myPdfSizePlan = PdfSharp.PageSize.A2;
					break;
				}
				case 3:
				{
					this.myPdfSizePlan = PdfSharp.PageSize.A1;
					break;
				}
				case 4:
				{
					this.myPdfSizePlan = PdfSharp.PageSize.A0;
					break;
				}
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "pdf Files (*.pdf)|*.pdf";
			saveFileDialog.RestoreDirectory = true;
			// Cancelling resets the thread culture to en-US, as the other exits do, and reports
			// false without creating a document.
			if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				CultureInfo specificCulture = CultureInfo.CreateSpecificCulture("en-US");
				Thread.CurrentThread.CurrentCulture = specificCulture;
				Thread.CurrentThread.CurrentUICulture = specificCulture;
				return false;
			}
			try
			{
				// A file that is in use is refused before anything is deleted or drawn. The
				// culture has not been changed at this point, so this return needs no reset.
				if (FileOperations.FileInUse(saveFileDialog.FileName))
				{
					System.Windows.Forms.MessageBox.Show("This file is opened...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					// The existing file is removed before the report is built, so if building
					// later fails, no file remains at that path.
					if (File.Exists(saveFileDialog.FileName))
					{
						File.Delete(saveFileDialog.FileName);
					}
					// The currency code comes from the selectedCurrency configuration and falls
					// back to EUR when none is stored.
					String mySymbol = (DatabaseExtraction.getAllConfigurations().Any((x => x.configName == "selectedCurrency")) ? DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "selectedCurrency").First().stringValue : "EUR");
					// The thread culture is switched to the first specific culture whose region
					// uses the selected currency, so numbers and money in the report use that
					// culture's formatting. If no culture matches, First throws; the catch below
					// handles it, nothing is saved, and the method returns false.
					CultureInfo myCulture = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(x => new { x = x, symbol = new RegionInfo(x.Name).ISOCurrencySymbol }).Where(x => x.symbol.ToUpper() == mySymbol).First().x;
					Thread.CurrentThread.CurrentCulture = myCulture;
					Thread.CurrentThread.CurrentUICulture = myCulture;
					// This page is never added to the document. It only fills pdfPage until a
					// later block replaces it with a page from AddPage.
					PdfPage pdfPage = new PdfPage();
					document = new PdfDocument();
					pdfPage.Size = myPdfSize;
					// Runs before any section is drawn, and only when borehole information or the
					// connection profile is requested.
					if (PrintOptions.boreholeInformation || PrintOptions.drawConnectionProfile)
					{
						mountDecksAndDetonators();
					}
					// If any first-page section is selected, page 1 is opened with margins, gfx,
					// header and project data. actualPage is not raised here because it already
					// starts at 1. printProfile also opens this page, even though the profile
					// later gets its own page.
					if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation || PrintOptions.printProfile)
					{
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						marEsq = pdfPage.Width * 0.05;
						marDir = pdfPage.Width * 0.95;
						marSup = pdfPage.Height * 0.03;
						marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						drawHeadInfo(pdfPage, false);
						drawProjectInfo(pdfPage);
					}
					// These sections receive the page opened above and no page is added here, so
					// the order of these calls fixes the order of their content.
					if (PrintOptions.explosiveOrdering)
					{
						drawExplosivesOrdering(pdfPage);
					}
					if (PrintOptions.accessoriesOrdering)
					{
						drawAccessoriesOrdering(pdfPage);
					}
					// Extra charges and extra initiation systems are drawn only when an ordering
					// table was requested and the terrain has at least one entry of either kind.
					if ((PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering)
						&& (Main.getTerrain().ExtraChargeData.Count > 0 || Main.getTerrain().ExtraInitiationSystemData.Count > 0))
					{
						drawExtraCharge(pdfPage);
					}
					if (PrintOptions.blastResume)
					{
						drawBlastResume(pdfPage);
					}
					if (PrintOptions.comments)
					{
						drawComments(pdfPage);
					}
					if (PrintOptions.chargeRuleDesign)
					{
						drawChargeDesign(pdfPage);
					}
					if (PrintOptions.boreholeInformation)
					{
						drawBoreholesInfo(pdfPage);
					}
					if (PrintOptions.printDrillersLog)
					{
						drawDrillersLog(pdfPage);
					}
					if (PrintOptions.printDynamicPressure)
					{
						drawDynamicPressure(pdfPage);
					}
					if (PrintOptions.drillingPlan)
					{
						// drawToeInfo runs before the plan only when first-page sections were
						// requested, so it is applied to the page those sections used.
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							drawToeInfo(pdfPage);
						}
						drawDrillingPlan(pdfPage);
						// The quadrant codes "00", "10", "01" and "11" passed with false request
						// the four-part split; "00" and "01" passed with true request the two-part
						// split. The other plans below use the same pattern.
						if (PrintOptions.drillingPlan4pages)
						{
							drawDrillingPlan(pdfPage, "00", false);
							drawDrillingPlan(pdfPage, "10", false);
							drawDrillingPlan(pdfPage, "01", false);
							drawDrillingPlan(pdfPage, "11", false);
						}
						if (PrintOptions.drillingPlan2pages)
						{
							drawDrillingPlan(pdfPage, "00", true);
							drawDrillingPlan(pdfPage, "01", true);
						}
					}
					else if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
					{
						drawToeInfo(pdfPage);
					}
					// When printDoubleTieup is set, this single tie-up plan is skipped and the
					// double version below is drawn instead. drawToeInfo is added here only when
					// no drilling plan is printed.
					if (PrintOptions.tieupPlan && !PrintOptions.printDoubleTieup)
					{
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							if (!PrintOptions.drillingPlan)
							{
								drawToeInfo(pdfPage);
							}
						}
						drawTieUpPlan(pdfPage);
						if (PrintOptions.tieupPlan4pages)
						{
							drawTieUpPlan(pdfPage, "00", false);
							drawTieUpPlan(pdfPage, "10", false);
							drawTieUpPlan(pdfPage, "01", false);
							drawTieUpPlan(pdfPage, "11", false);
						}
						if (PrintOptions.tieupPlan2pages)
						{
							drawTieUpPlan(pdfPage, "00", true);
							drawTieUpPlan(pdfPage, "01", true);
						}
					}
					else if (!PrintOptions.drillingPlan)
					{
						// Without a drilling plan, this branch and the matching else branches
						// below each call drawToeInfo, so with several sections turned off it runs
						// several times on the same page.
						drawToeInfo(pdfPage);
					}
					// The double tie-up adds two landscape pages, one from
					// drawTieUpPlanDoubleOnlyNumber and one from drawTieUpPlanDoubleOnlyDetTime,
					// each with its own header and drawToeInfo. The split versions on the second
					// page use drawTieUpPlanDoubleOnlyDet.
					if (PrintOptions.tieupPlan && PrintOptions.printDoubleTieup)
					{
						// Every page added after the first follows the same sequence: raise
						// actualPage, add the page, set its size, create gfx, set the orientation,
						// then draw the header.
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
						drawHeadInfo(pdfPage, false);
						drawTieUpPlanDoubleOnlyNumber(pdfPage);
						drawToeInfo(pdfPage);
						if (PrintOptions.tieupPlan4pages)
						{
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "00", false);
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "10", false);
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "01", false);
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "11", false);
						}
						if (PrintOptions.tieupPlan2pages)
						{
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "00", true);
							drawTieUpPlanDoubleOnlyNumber(pdfPage, "01", true);
						}
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
						drawHeadInfo(pdfPage, false);
						drawTieUpPlanDoubleOnlyDetTime(pdfPage);
						drawToeInfo(pdfPage);
						if (PrintOptions.tieupPlan4pages)
						{
							drawTieUpPlanDoubleOnlyDet(pdfPage, "00", false);
							drawTieUpPlanDoubleOnlyDet(pdfPage, "10", false);
							drawTieUpPlanDoubleOnlyDet(pdfPage, "01", false);
							drawTieUpPlanDoubleOnlyDet(pdfPage, "11", false);
						}
						if (PrintOptions.tieupPlan2pages)
						{
							drawTieUpPlanDoubleOnlyDet(pdfPage, "00", true);
							drawTieUpPlanDoubleOnlyDet(pdfPage, "01", true);
						}
					}
					// The isoline-and-arrow page is added only when the tie-up plan is also
					// selected.
					if (PrintOptions.tieupPlan && PrintOptions.printIsolinesArrows)
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
						drawHeadInfo(pdfPage, false);
						drawTieUpPlanIsolineArrow(pdfPage);
						drawToeInfo(pdfPage);
					}
					// Both drag-connection drawers get the current page object and no page is
					// added here. printDragConnection2Pages issues the four quadrant calls with
					// false, and printDragConnection4Pages issues the two calls with true.
					if (PrintOptions.printDragConnection)
					{
						drawDragConnectionPlan(pdfPage);
						drawDragConnectionPlan2(pdfPage);
						if (PrintOptions.printDragConnection2Pages)
						{
							drawDragConnectionPlan(pdfPage, "00", false);
							drawDragConnectionPlan(pdfPage, "10", false);
							drawDragConnectionPlan(pdfPage, "01", false);
							drawDragConnectionPlan(pdfPage, "11", false);
							drawDragConnectionPlan2(pdfPage, "00", false);
							drawDragConnectionPlan2(pdfPage, "10", false);
							drawDragConnectionPlan2(pdfPage, "01", false);
							drawDragConnectionPlan2(pdfPage, "11", false);
						}
						if (PrintOptions.printDragConnection4Pages)
						{
							drawDragConnectionPlan(pdfPage, "00", true);
							drawDragConnectionPlan(pdfPage, "01", true);
							drawDragConnectionPlan2(pdfPage, "00", true);
							drawDragConnectionPlan2(pdfPage, "01", true);
						}
					}
					if (PrintOptions.printElectronicDifferences)
					{
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							if (!PrintOptions.drillingPlan)
							{
								drawToeInfo(pdfPage);
							}
						}
						drawElectronicDifferencePlan(pdfPage);
					}
					else if (!PrintOptions.drillingPlan)
					{
						drawToeInfo(pdfPage);
					}
					if (PrintOptions.printChargePlan)
					{
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							if (!PrintOptions.drillingPlan)
							{
								drawToeInfo(pdfPage);
							}
						}
						drawChargePlan(pdfPage);
						if (PrintOptions.chargePlan4pages)
						{
							drawChargePlan(pdfPage, "00", false);
							drawChargePlan(pdfPage, "10", false);
							drawChargePlan(pdfPage, "01", false);
							drawChargePlan(pdfPage, "11", false);
						}
						if (PrintOptions.chargePlan2pages)
						{
							drawChargePlan(pdfPage, "00", true);
							drawChargePlan(pdfPage, "01", true);
						}
					}
					else if (!PrintOptions.drillingPlan)
					{
						drawToeInfo(pdfPage);
					}
					// The EDZ plan is drawn only when its option is set and the user's company, in
					// lower case, equals one fixed name. Otherwise the else branch runs.
					if (PrintOptions.printEDZ && Main.getUsuario().Company.ToLower() == "telsaren")
					{
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							if (!PrintOptions.drillingPlan)
							{
								drawToeInfo(pdfPage);
							}
						}
						drawEDZPlan(pdfPage);
						if (PrintOptions.drillingEdz4Pages)
						{
							drawEDZPlan(pdfPage, "00", false);
							drawEDZPlan(pdfPage, "10", false);
							drawEDZPlan(pdfPage, "01", false);
							drawEDZPlan(pdfPage, "11", false);
						}
						if (PrintOptions.drillingEdz2Pages)
						{
							drawEDZPlan(pdfPage, "00", true);
							drawEDZPlan(pdfPage, "01", true);
						}
					}
					else if (!PrintOptions.drillingPlan)
					{
						drawToeInfo(pdfPage);
					}
					// Margins are recomputed from whichever page pdfPage now holds, so the
					// sections that follow use that page's dimensions.
					marEsq = pdfPage.Width * 0.05;
					marDir = pdfPage.Width * 0.95;
					marSup = pdfPage.Height * 0.03;
					marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
					if (PrintOptions.drawConnectionProfile)
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
						drawHeadInfo(pdfPage, false);
						drawConnectionProfile(pdfPage);
						drawToeInfo(pdfPage);
					}
					// Extra detonator information reuses the current page object, setting its size
					// and portrait orientation again instead of adding a page.
					if (PrintOptions.printExtraDets)
					{
						pdfPage.Size = myPdfSize;
						pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
						drawExtraDetInfo(pdfPage);
						drawToeInfo(pdfPage);
					}
					if (PrintOptions.printPathLogger)
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
						drawHeadInfo(pdfPage, false);
						drawPathLogger(pdfPage);
						drawToeInfo(pdfPage);
					}
					marEsq = pdfPage.Width * 0.05;
					marDir = pdfPage.Width * 0.95;
					marSup = pdfPage.Height * 0.03;
					marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
					// Unlike the blocks above, this block checks tieupPlan, not drillingPlan, to
					// decide whether drawToeInfo is called again.
					if (PrintOptions.printOffset)
					{
						if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
						{
							if (!PrintOptions.tieupPlan)
							{
								drawToeInfo(pdfPage);
							}
						}
						drawOffsetPlan(pdfPage);
						if (PrintOptions.offsetPlan4pages)
						{
							drawOffsetPlan(pdfPage, "00", false);
							drawOffsetPlan(pdfPage, "10", false);
							drawOffsetPlan(pdfPage, "01", false);
							drawOffsetPlan(pdfPage, "11", false);
						}
						if (PrintOptions.offsetPlan2pages)
						{
							drawOffsetPlan(pdfPage, "00", true);
							drawOffsetPlan(pdfPage, "01", true);
						}
					}
					else if (!PrintOptions.tieupPlan)
					{
						drawToeInfo(pdfPage);
					}
					// A profile page is added only when some borehole has LineNumber 1. The page
					// is landscape for one profile per page and portrait otherwise, and its
					// margins are computed after the orientation is set.
					if (PrintOptions.printProfile && Main.getTerrain().BoreholesList.Count > 0 && Main.getTerrain().BoreholesList.Any(x => x.LineNumber == 1))
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						if (PrintOptions.oneProfilePerPage)
						{
							pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
						}
						else
						{
							pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
						}
						marEsq = pdfPage.Width * 0.05;
						marDir = pdfPage.Width * 0.95;
						marSup = pdfPage.Height * 0.03;
						marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
						drawHeadInfo(pdfPage, false);
						drawProjectInfo(pdfPage);
						if (PrintOptions.oneProfilePerPage)
						{
							drawProfileOnePage(pdfPage);
						}
						else
						{
							drawProfile(pdfPage);
						}
						drawToeInfo(pdfPage);
					}
					marEsq = pdfPage.Width * 0.05;
					marDir = pdfPage.Width * 0.95;
					marSup = pdfPage.Height * 0.03;
					marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
					// Boretrack lines and the driller report are drawn from the current page and
					// need at least one borehole.
					if (PrintOptions.printBoretrackLines && Main.getTerrain().BoreholesList.Count > 0)
					{
						drawBoretrackLine(pdfPage);
					}
					if (PrintOptions.printDrillerReport && Main.getTerrain().BoreholesList.Count > 0)
					{
						// With the deviation-only option, the driller report is drawn only if some
						// borehole has boretrack measurements.
						if (!PrintOptions.printDrillerReportOnlyDeviationInformation)
						{
							drawDrillerReport(pdfPage);
						}
						else if (Main.getTerrain().BoreholesList.Any((Borehole x) => x.BoretrackMeasure.Count > 0))
						{
							drawDrillerReport(pdfPage);
						}
					}
					if (PrintOptions.printCost)
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Portrait;
						drawHeadInfo(pdfPage, false);
						drawCost(pdfPage);
						drawToeInfo(pdfPage);
					}

					// Pictures, map and fragmentation get the current page and no page is added
					// here.
					if (PrintOptions.picReport)
					{
						drawPicturesReport(pdfPage);
					}
					if (PrintOptions.printMap)
					{
						drawMapReport(pdfPage);
					}
					if (PrintOptions.drawFragmentation)
					{
						drawFragmentation(pdfPage);
					}
					if (PrintOptions.printHistogram)
					{
						// The histograms need at least one borehole with a non-negative
						// DetonatingTime. They add two landscape pages, one from drawHistogram and
						// one from drawHistogramCharge.
						if (Main.getTerrain().BoreholesList.Any((Borehole x) => x.DetonatingTime >= 0))
						{
							actualPage++;
							pdfPage = document.AddPage();
							pdfPage.Size = myPdfSize;
							gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
							pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
							drawHeadInfo(pdfPage, false);
							drawHistogram(pdfPage);
							drawToeInfo(pdfPage);
							actualPage++;
							pdfPage = document.AddPage();
							pdfPage.Size = myPdfSize;
							gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
							pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
							drawHeadInfo(pdfPage, false);
							drawHistogramCharge(pdfPage);
							drawToeInfo(pdfPage);
						}
					}
					if (PrintOptions.printAngleHoleMaxMin)
					{
						actualPage++;
						pdfPage = document.AddPage();
						pdfPage.Size = myPdfSize;
						gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
						pdfPage.Orientation = PdfSharp.PageOrientation.Landscape;
						// Margins are computed after the landscape orientation is set, so they
						// follow this page's dimensions.
						marEsq = pdfPage.Width * 0.05;
						marDir = pdfPage.Width * 0.95;
						marSup = pdfPage.Height * 0.03;
						marInf = pdfPage.Height * 0.96 - size.Height * 2.0 - 1.0;
						drawHeadInfo(pdfPage, false);
						drawAngleMaxMinPlan(pdfPage);
						drawToeInfo(pdfPage);
					}
					// The document is written to disk only here. Everything drawn above stays in
					// memory until this call succeeds.
					document.Save(saveFileDialog.FileName);
					Usuario systemUser = DatabaseExtraction.getSystemUser();
					// When the system user's University value is 1, drawWatermarker receives the
					// saved file's path and the user's name, so it works on the file after saving.
					if (systemUser.University == 1)
					{
						drawWatermarker(saveFileDialog.FileName, systemUser.Name);
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception during building or saving ends the run; the culture is reset, the
				// error is shown and false is returned.
				string message = exception.Message;
				CultureInfo failCulture = CultureInfo.CreateSpecificCulture("en-US");
				Thread.CurrentThread.CurrentCulture = failCulture;
				Thread.CurrentThread.CurrentUICulture = failCulture;
				System.Windows.Forms.MessageBox.Show("The PDF could not be created: " + message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// The success path restores en-US, the same culture set on cancel and on failure, so
			// the currency-based culture does not outlive the call.
			CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
			return true;
		}
	}
}
