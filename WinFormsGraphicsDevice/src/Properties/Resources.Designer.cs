using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace WinFormsGraphicsDevice.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (WinFormsGraphicsDevice.Properties.Resources.resourceMan == null)
          WinFormsGraphicsDevice.Properties.Resources.resourceMan = new ResourceManager("WinFormsGraphicsDevice.Properties.Resources", typeof (WinFormsGraphicsDevice.Properties.Resources).Assembly);
        return WinFormsGraphicsDevice.Properties.Resources.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => WinFormsGraphicsDevice.Properties.Resources.resourceCulture;
      set => WinFormsGraphicsDevice.Properties.Resources.resourceCulture = value;
    }

    private static Bitmap GetBitmap(string name)
    {
      return (Bitmap) WinFormsGraphicsDevice.Properties.Resources.ResourceManager.GetObject(name, WinFormsGraphicsDevice.Properties.Resources.resourceCulture);
    }

    internal static Bitmap _1_2_27
    {
      get => (Bitmap) WinFormsGraphicsDevice.Properties.Resources.ResourceManager.GetObject("1.2.27", WinFormsGraphicsDevice.Properties.Resources.resourceCulture);
    }

    internal static Bitmap _1_5_64_1 => GetBitmap("_1_5_64_1");

    internal static Bitmap _1_5_64_2 => GetBitmap("_1_5_64_2");

    internal static Bitmap _1_5_64_3 => GetBitmap("_1_5_64_3");

    internal static Bitmap _1_5_65_1 => GetBitmap("_1_5_65_1");

    internal static Bitmap _1_5_65_2 => GetBitmap("_1_5_65_2");

    internal static Bitmap _1_5_65_3 => GetBitmap("_1_5_65_3");

    internal static Bitmap _1_5_68_1 => GetBitmap("_1_5_68_1");

    internal static Bitmap _1_5_68_2 => GetBitmap("_1_5_68_2");

    internal static Bitmap _1_5_68_3 => GetBitmap("_1_5_68_3");

    internal static Bitmap _1_5_79_1 => GetBitmap("_1_5_79_1");

    internal static Bitmap _1_5_79_2 => GetBitmap("_1_5_79_2");

    internal static Bitmap _1_5_79_3 => GetBitmap("_1_5_79_3");

    internal static Bitmap _1_5_79_4 => GetBitmap("_1_5_79_4");

    internal static Bitmap _1_5_82_1 => GetBitmap("_1_5_82_1");

    internal static Bitmap _1_5_82_2 => GetBitmap("_1_5_82_2");

    internal static Bitmap add_charge => GetBitmap("add_charge");

    internal static Bitmap add_decking => GetBitmap("add_decking");

    internal static Bitmap add_delay => GetBitmap("add_delay");

    internal static Bitmap add_hole => GetBitmap("add_hole");

    internal static Bitmap add_row => GetBitmap("add_row");

    internal static Bitmap addDeck => GetBitmap("addDeck");

    internal static Bitmap addDynPre => GetBitmap("addDynPre");

    internal static Bitmap addPic => GetBitmap("addPic");

    internal static Bitmap allConfigurations => GetBitmap("allConfigurations");

    internal static Bitmap AllViews => GetBitmap("AllViews");

    internal static Bitmap application_pdf => GetBitmap("application_pdf");

    internal static Bitmap arrow29x32 => GetBitmap("arrow29x32");

    internal static Bitmap arrowDown2 => GetBitmap("arrowDown2");

    internal static Bitmap arrowUp => GetBitmap("arrowUp");

    internal static Bitmap arrowUp2 => GetBitmap("arrowUp2");

    internal static Bitmap austinP => GetBitmap("austinP");

    internal static Bitmap bench_bottom => GetBitmap("bench_bottom");

    internal static Bitmap bench_bottom22x24 => GetBitmap("bench_bottom22x24");

    internal static Bitmap bench_bottom22x241 => GetBitmap("bench_bottom22x241");

    internal static Bitmap bench22x24 => GetBitmap("bench22x24");

    internal static Bitmap Buffer_Blastholes => GetBitmap("Buffer Blastholes");

    internal static Bitmap buffer_hole => GetBitmap("buffer_hole");

    internal static Bitmap burden => GetBitmap("burden");

    internal static Bitmap Cabled_Boretrak => GetBitmap("Cabled Boretrak");

    internal static Bitmap cancel => GetBitmap("cancel");

    internal static Bitmap cancel_24x24 => GetBitmap("cancel_24x24");

    internal static Bitmap CenterBench => GetBitmap("CenterBench");

    internal static Bitmap centralizar => GetBitmap("centralizar");

    internal static Bitmap changeNumber => GetBitmap("changeNumber");

    internal static Bitmap charge_edit => GetBitmap("charge_edit");

    internal static Bitmap charge_edit_2 => GetBitmap("charge_edit_2");

    internal static Bitmap charge_PF => GetBitmap("charge_PF");

    internal static Bitmap chargeByLength => GetBitmap("chargeByLength");

    internal static Bitmap checkBlastJalberen => GetBitmap("checkBlastJalberen");

    internal static Bitmap circle29x32 => GetBitmap("circle29x32");

    internal static Bitmap circleGrayPrintOptions => GetBitmap("circleGrayPrintOptions");

    internal static Bitmap clearence1 => GetBitmap("clearence1");

    internal static Bitmap clearence2 => GetBitmap("clearence2");

    internal static Bitmap cloudDeleteUser => GetBitmap("cloudDeleteUser");

    internal static Bitmap cloudDeleteUser1 => GetBitmap("cloudDeleteUser1");

    internal static Bitmap CloudDetails => GetBitmap("CloudDetails");

    internal static Bitmap cloudExitProject => GetBitmap("cloudExitProject");

    internal static Bitmap cloudMakeOwner => GetBitmap("cloudMakeOwner");

    internal static Bitmap cloudMakeOwner1 => GetBitmap("cloudMakeOwner1");

    internal static Bitmap cloudSave => GetBitmap("cloudSave");

    internal static Bitmap cloudShare => GetBitmap("cloudShare");

    internal static Bitmap cloudShare1 => GetBitmap("cloudShare1");

    internal static Bitmap cloudShare2 => GetBitmap("cloudShare2");

    internal static Bitmap cloudUpdate => GetBitmap("cloudUpdate");

    internal static Bitmap cloudUpdate1 => GetBitmap("cloudUpdate1");

    internal static Bitmap color_scale => GetBitmap("color_scale");

    internal static Bitmap color_view_face => GetBitmap("color_view_face");

    internal static Bitmap color29x32 => GetBitmap("color29x32");

    internal static Bitmap Contour_Blastholes => GetBitmap("Contour Blastholes");

    internal static Bitmap contour_hole => GetBitmap("contour_hole");

    internal static Bitmap cor_background => GetBitmap("cor_background");

    internal static Bitmap create_pattern => GetBitmap("create_pattern");

    internal static Bitmap cruz => GetBitmap("cruz");

    internal static Bitmap cruz1 => GetBitmap("cruz1");

    internal static Bitmap csv => GetBitmap("csv");

    internal static Bitmap cutTerrain22x24 => GetBitmap("cutTerrain22x24");

    internal static Bitmap teldaria => GetBitmap("teldaria");

    internal static Bitmap deckMode1 => GetBitmap("deckMode1");

    internal static Bitmap deckMode11 => GetBitmap("deckMode11");

    internal static Bitmap deckMode2 => GetBitmap("deckMode2");

    internal static Bitmap deckMode21 => GetBitmap("deckMode21");

    internal static Bitmap deckMode3 => GetBitmap("deckMode3");

    internal static Bitmap deckMode31 => GetBitmap("deckMode31");

    internal static Bitmap deckMode32 => GetBitmap("deckMode32");

    internal static Bitmap decks => GetBitmap("decks");

    internal static Bitmap decks22x24 => GetBitmap("decks22x24");

    internal static Bitmap delayEdit => GetBitmap("delayEdit");

    internal static Bitmap delete_boretrak_info => GetBitmap("delete_boretrak_info");

    internal static Bitmap delete_boretrak_info1 => GetBitmap("delete_boretrak_info1");

    internal static Bitmap delete_crest => GetBitmap("delete_crest");

    internal static Bitmap delete_decking => GetBitmap("delete_decking");

    internal static Bitmap delete_decking22x24 => GetBitmap("delete_decking22x24");

    internal static Bitmap delete_delay => GetBitmap("delete_delay");

    internal static Bitmap delete_hole => GetBitmap("delete_hole");

    internal static Bitmap delete_hole_22_24 => GetBitmap("delete_hole_22_24");

    internal static Bitmap delete_row => GetBitmap("delete_row");

    internal static Bitmap delete_toe => GetBitmap("delete_toe");

    internal static Bitmap deleteDynPre => GetBitmap("deleteDynPre");

    internal static Bitmap DeleteOutlier => GetBitmap("DeleteOutlier");

    internal static Bitmap deleterow22x24 => GetBitmap("deleterow22x24");

    internal static Bitmap det_cord_22x24 => GetBitmap("det_cord_22x24");

    internal static Bitmap det_cord_horizontal_22x24 => GetBitmap("det_cord_horizontal_22x24");

    internal static Bitmap Diapositivo1 => GetBitmap("Diapositivo1");

    internal static Bitmap Diapositivo10 => GetBitmap("Diapositivo10");

    internal static Bitmap Diapositivo11 => GetBitmap("Diapositivo11");

    internal static Bitmap Diapositivo12 => GetBitmap("Diapositivo12");

    internal static Bitmap Diapositivo13 => GetBitmap("Diapositivo13");

    internal static Bitmap Diapositivo14 => GetBitmap("Diapositivo14");

    internal static Bitmap Diapositivo15 => GetBitmap("Diapositivo15");

    internal static Bitmap Diapositivo16 => GetBitmap("Diapositivo16");

    internal static Bitmap Diapositivo17 => GetBitmap("Diapositivo17");

    internal static Bitmap Diapositivo18 => GetBitmap("Diapositivo18");

    internal static Bitmap Diapositivo19 => GetBitmap("Diapositivo19");

    internal static Bitmap Diapositivo2 => GetBitmap("Diapositivo2");

    internal static Bitmap Diapositivo20 => GetBitmap("Diapositivo20");

    internal static Bitmap Diapositivo21 => GetBitmap("Diapositivo21");

    internal static Bitmap Diapositivo22 => GetBitmap("Diapositivo22");

    internal static Bitmap Diapositivo23 => GetBitmap("Diapositivo23");

    internal static Bitmap Diapositivo24 => GetBitmap("Diapositivo24");

    internal static Bitmap Diapositivo25 => GetBitmap("Diapositivo25");

    internal static Bitmap Diapositivo3 => GetBitmap("Diapositivo3");

    internal static Bitmap Diapositivo4 => GetBitmap("Diapositivo4");

    internal static Bitmap Diapositivo5 => GetBitmap("Diapositivo5");

    internal static Bitmap Diapositivo6 => GetBitmap("Diapositivo6");

    internal static Bitmap Diapositivo7 => GetBitmap("Diapositivo7");

    internal static Bitmap Diapositivo8 => GetBitmap("Diapositivo8");

    internal static Bitmap Diapositivo9 => GetBitmap("Diapositivo9");

    internal static Bitmap dot_viem_terreno => GetBitmap("dot_viem_terreno");

    internal static Bitmap down => GetBitmap("down");

    internal static Bitmap down1 => GetBitmap("down1");

    internal static Bitmap down2 => GetBitmap("down2");

    internal static Bitmap downhole_det22x24 => GetBitmap("downhole_det22x24");

    internal static Bitmap downToUp => GetBitmap("downToUp");

    internal static Bitmap dp_dq_control => GetBitmap("dp_dq_control");

    internal static Bitmap DragInstruction1 => GetBitmap("DragInstruction1");

    internal static Bitmap DragInstruction2 => GetBitmap("DragInstruction2");

    internal static Bitmap DragInstruction3 => GetBitmap("DragInstruction3");

    internal static Bitmap DragInstruction4 => GetBitmap("DragInstruction4");

    internal static Bitmap DragInstruction5 => GetBitmap("DragInstruction5");

    internal static Bitmap DragInstruction6 => GetBitmap("DragInstruction6");

    internal static Bitmap DragInstruction7 => GetBitmap("DragInstruction7");

    internal static Bitmap dual_det_22x24 => GetBitmap("dual_det 22x24");

    internal static Bitmap dublicate_row => GetBitmap("dublicate_row");

    internal static Bitmap duplicateRow22x24 => GetBitmap("duplicateRow22x24");

    internal static Bitmap dxfIcon29x32 => GetBitmap("dxfIcon29x32");

    internal static Bitmap dynamicPressureHelp => GetBitmap("dynamicPressureHelp");

    internal static Bitmap edit => GetBitmap("edit");

    internal static Bitmap edit_boretrak => GetBitmap("edit_boretrak");

    internal static Bitmap edit_boretrak_data => GetBitmap("edit_boretrak_data");

    internal static Bitmap edit_boretrak1 => GetBitmap("edit_boretrak1");

    internal static Bitmap edit_crest => GetBitmap("edit_crest");

    internal static Bitmap edit_decking => GetBitmap("edit_decking");

    internal static Bitmap edit_delay => GetBitmap("edit_delay");

    internal static Bitmap edit_line => GetBitmap("edit_line");

    internal static Bitmap edit_row => GetBitmap("edit_row");

    internal static Bitmap edit_toe => GetBitmap("edit_toe");

    internal static Bitmap editar_face => GetBitmap("editar_face");

    internal static Bitmap editCloud => GetBitmap("editCloud");

    internal static Bitmap editRows => GetBitmap("editRows");

    internal static Bitmap editRows1 => GetBitmap("editRows1");

    internal static Bitmap editRows2 => GetBitmap("editRows2");

    internal static Bitmap editTime_24x24 => GetBitmap("editTime_24x24");

    internal static Bitmap elec_det_blast_machine => GetBitmap("elec_det_blast_machine");

    internal static Bitmap elec_det_circle => GetBitmap("elec_det_circle");

    internal static Bitmap elec_det_path => GetBitmap("elec_det_path");

    internal static Bitmap elec_det_pattern => GetBitmap("elec_det_pattern");

    internal static Bitmap ElecTool1 => GetBitmap("ElecTool1");

    internal static Bitmap ElecTool2 => GetBitmap("ElecTool2");

    internal static Bitmap ElecTool3 => GetBitmap("ElecTool3");

    internal static Bitmap ElecTool4 => GetBitmap("ElecTool4");

    internal static Bitmap ElecTool5 => GetBitmap("ElecTool5");

    internal static Bitmap ElecTool6 => GetBitmap("ElecTool6");

    internal static Bitmap ElectronicClickTool => GetBitmap("ElectronicClickTool");

    internal static Bitmap elevation_terreno => GetBitmap("elevation_terreno");

    internal static Bitmap eliminateTriangles => GetBitmap("eliminateTriangles");

    internal static Bitmap enabeJalberen => GetBitmap("enabeJalberen");

    internal static Bitmap galrevel => GetBitmap("galrevel");

    internal static Bitmap exclamation => GetBitmap("exclamation");

    internal static Bitmap expandTerrain22x24 => GetBitmap("expandTerrain22x24");

    internal static Bitmap expansion_terreno => GetBitmap("expansion_terreno");

    internal static Bitmap export_charge_rule => GetBitmap("export_charge_rule");

    internal static Bitmap exportZone => GetBitmap("exportZone");

    internal static Bitmap extraCharge => GetBitmap("extraCharge");

    internal static Bitmap extracost => GetBitmap("extracost");

    internal static Bitmap first_hole_initiation => GetBitmap("first_hole_initiation");

    internal static Bitmap first_row => GetBitmap("first_row");

    internal static Bitmap firstRowBurdenCalculation => GetBitmap("firstRowBurdenCalculation");

    internal static Bitmap fix_24x24 => GetBitmap("fix_24x24");

    internal static Bitmap fixedToe => GetBitmap("fixedToe");

    internal static Bitmap floating_hole => GetBitmap("floating hole");

    internal static Bitmap forcitCompany => GetBitmap("forcitCompany");

    internal static Bitmap forcitCompany2 => GetBitmap("forcitCompany2");

    internal static Bitmap forcitReport => GetBitmap("forcitReport");

    internal static Bitmap format_font_size_less => GetBitmap("format_font_size_less");

    internal static Bitmap format_font_size_more => GetBitmap("format_font_size_more");

    internal static Bitmap Frag_Optimization_icon => GetBitmap("Frag_Optimization_icon");

    internal static Bitmap fragmentation => GetBitmap("fragmentation");

    internal static Bitmap fragmentation1 => GetBitmap("fragmentation1");

    internal static Bitmap free_face => GetBitmap("free-face");

    internal static Bitmap from_picture => GetBitmap("from_picture");

    internal static Bitmap front_side => GetBitmap("front side");

    internal static Bitmap fundo_splash => GetBitmap("fundo_splash");

    internal static Bitmap general_view => GetBitmap("general view");

    internal static Bitmap georeference => GetBitmap("georeference");

    internal static Bitmap Ghost_Blasthole => GetBitmap("Ghost Blasthole");

    internal static Bitmap ghost_hole => GetBitmap("ghost_hole");

    internal static Bitmap grid => GetBitmap("grid");

    internal static Bitmap grid__1_ => GetBitmap("grid (1)");

    internal static Bitmap Hanwha => GetBitmap("Hanwha");

    internal static Bitmap histogram => GetBitmap("histogram");

    internal static Bitmap hole_edit => GetBitmap("hole_edit");

    internal static Bitmap hole_edit1 => GetBitmap("hole_edit1");

    internal static Bitmap hole_profile => GetBitmap("hole_profile");

    internal static Bitmap hole29x32 => GetBitmap("hole29x32");

    internal static Bitmap holes_type => GetBitmap("holes_type");

    internal static Bitmap hololens => GetBitmap("hololens");

    internal static Bitmap hololens2 => GetBitmap("hololens2");

    internal static Bitmap Imagen1 => GetBitmap("Imagen1");

    internal static Bitmap Imagen3 => GetBitmap("Imagen3");

    internal static Bitmap Import => GetBitmap("Import");

    internal static Bitmap import_as_terrain => GetBitmap("import_as_terrain");

    internal static Bitmap import_boreholes => GetBitmap("import_boreholes");

    internal static Bitmap import_charge_rule => GetBitmap("import_charge_rule");

    internal static Bitmap Import_data => GetBitmap("Import data");

    internal static Bitmap import_lase => GetBitmap("import_lase");

    internal static Bitmap import_layer => GetBitmap("import_layer");

    internal static Bitmap import_pattern => GetBitmap("import_pattern");

    internal static Bitmap import_pattern1 => GetBitmap("import_pattern1");

    internal static Bitmap import_poligono => GetBitmap("import_poligono");

    internal static Bitmap import_terrain => GetBitmap("import_terrain");

    internal static Bitmap ImportCharge => GetBitmap("ImportCharge");

    internal static Bitmap importMap => GetBitmap("importMap");

    internal static Bitmap importPolygon44x24 => GetBitmap("importPolygon44x24");

    internal static Bitmap importZone => GetBitmap("importZone");

    internal static Bitmap importZone2 => GetBitmap("importZone2");

    internal static Bitmap importZone3 => GetBitmap("importZone3");

    internal static Bitmap insertBlastJalberen => GetBitmap("insertBlastJalberen");

    internal static Bitmap Instructions_2_1 => GetBitmap("Instructions_2_1");

    internal static Bitmap Instructions_2_2 => GetBitmap("Instructions_2_2");

    internal static Bitmap Instructions_2_3 => GetBitmap("Instructions_2_3");

    internal static Bitmap Instructions_2_4 => GetBitmap("Instructions_2_4");

    internal static Bitmap Instructions_2_5 => GetBitmap("Instructions_2_5");

    internal static Bitmap Instructions_2_6 => GetBitmap("Instructions_2_6");

    internal static Bitmap Instructions_3_1 => GetBitmap("Instructions_3_1");

    internal static Bitmap Instructions_3_2 => GetBitmap("Instructions_3_2");

    internal static Bitmap Instructions_3_3 => GetBitmap("Instructions_3_3");

    internal static Bitmap Instructions_3_4 => GetBitmap("Instructions_3_4");

    internal static Bitmap Instructions1_2 => GetBitmap("Instructions1_2");

    internal static Bitmap Instructions1_3 => GetBitmap("Instructions1_3");

    internal static Bitmap Instructions1_4 => GetBitmap("Instructions1_4");

    internal static Bitmap Instructions1_5 => GetBitmap("Instructions1_5");

    internal static Bitmap Instructions1_6 => GetBitmap("Instructions1_6");

    internal static Bitmap Instructions1_7 => GetBitmap("Instructions1_7");

    internal static Bitmap Insutctions1_1 => GetBitmap("Insutctions1_1");

    internal static Bitmap iredes => GetBitmap("iredes");

    internal static Bitmap iredes_dp_dq => GetBitmap("iredes_dp_dq");

    internal static Bitmap isoline_view_terreno => GetBitmap("isoline_view_terreno");

    internal static Bitmap isoline_view_terreno1 => GetBitmap("isoline_view_terreno1");

    internal static Bitmap isolines => GetBitmap("isolines");

    internal static Bitmap json => GetBitmap("json");

    internal static Bitmap jsonIcon => GetBitmap("jsonIcon");

    internal static Bitmap jsonIcon2 => GetBitmap("jsonIcon2");

    internal static Bitmap Kuz_Ram_icon => GetBitmap("Kuz_Ram_icon");

    internal static Bitmap left_side => GetBitmap("left side");

    internal static Bitmap leftOrange => GetBitmap("leftOrange");

    internal static Bitmap LegendMelbemex => GetBitmap("LegendMelbemex");

    internal static Bitmap line_conexion => GetBitmap("line_conexion");

    internal static Bitmap line29x32 => GetBitmap("line29x32");

    internal static Bitmap LineConnection => GetBitmap("LineConnection");

    internal static Bitmap logo_horizontal_CMYK_01 => GetBitmap("logo_horizontal_CMYK-01");

    internal static Bitmap logo_horizontal_CMYK_011 => GetBitmap("logo_horizontal_CMYK-011");

    internal static Bitmap logo_horozintal_fullcolo => GetBitmap("logo_horozintal_fullcolo");

    internal static Bitmap logo_para_e_mail => GetBitmap("logo para e-mail");

    internal static Bitmap logo_wipwareFull => GetBitmap("logo_wipwareFull");

    internal static Bitmap logo_WipwareW => GetBitmap("logo_WipwareW");

    internal static Bitmap logoGris => GetBitmap("logoGris");

    internal static Bitmap logoGris1 => GetBitmap("logoGris1");

    internal static Bitmap logoIxleLixEco_white => GetBitmap("logoIxleLixEco_white");

    internal static Bitmap Manually => GetBitmap("Manually");

    internal static Bitmap ManuallyPlus => GetBitmap("ManuallyPlus");

    internal static Bitmap maps => GetBitmap("maps");

    internal static Bitmap markLine => GetBitmap("markLine");

    internal static Bitmap mergeZone => GetBitmap("mergeZone");

    internal static Bitmap model1 => GetBitmap("model1");

    internal static Bitmap move_hole => GetBitmap("move_hole");

    internal static Bitmap move_hole22x24 => GetBitmap("move_hole22x24");

    internal static Bitmap move_row => GetBitmap("move_row");

    internal static Bitmap move_toe => GetBitmap("move_toe");

    internal static Bitmap move_toe22x24 => GetBitmap("move_toe22x24");

    internal static Bitmap moveRow22x24 => GetBitmap("moveRow22x24");

    internal static Bitmap O_PitSurface_blacktext => GetBitmap("O_PitSurface_blacktext");

    internal static Bitmap O_PitSurface_blacktext_oldicon => GetBitmap("O_PitSurface_blacktext_oldicon");

    internal static Bitmap o_pitsurface_logo => GetBitmap("o_pitsurface_logo");

    internal static Bitmap O_PitSurface_Logo_Red => GetBitmap("O_PitSurface_Logo_Red");

    internal static Bitmap O_PitSurface_redtext_oldicon => GetBitmap("O_PitSurface_redtext_oldicon");

    internal static Bitmap O_Pitsurface_text => GetBitmap("O_Pitsurface_text");

    internal static Bitmap O_Pitsurface_text_white => GetBitmap("O_Pitsurface_text_white");

    internal static Bitmap O_PitSurface_whitetext_oldicon => GetBitmap("O_PitSurface_whitetext_oldicon");

    internal static Bitmap O_PitSurface_whitetext_oldicon2 => GetBitmap("O_PitSurface_whitetext_oldicon2");

    internal static Bitmap Office_style3_branco => GetBitmap("Office style3_branco");

    internal static Bitmap ok => GetBitmap("ok");

    internal static Bitmap ok_24x24 => GetBitmap("ok_24x24");

    internal static Bitmap old_icon => GetBitmap("old_icon");

    internal static Bitmap openFile => GetBitmap("openFile");

    internal static Bitmap ixlelix => GetBitmap("ixlelix");

    internal static Bitmap outleir => GetBitmap("outleir");

    internal static Bitmap outleir2 => GetBitmap("outleir2");

    internal static Bitmap outliers_defaultAllParameters => GetBitmap("outliers_defaultAllParameters");

    internal static Bitmap outliers_defaultParameters => GetBitmap("outliers_defaultParameters");

    internal static Bitmap outliers_deleteAll => GetBitmap("outliers_deleteAll");

    internal static Bitmap outliers_deleteAll_AllParameters01 => GetBitmap("outliers_deleteAll_AllParameters01");

    internal static Bitmap outliers_deleteAll_AllParameters02 => GetBitmap("outliers_deleteAll_AllParameters02");

    internal static Bitmap outliers_deleteSelected => GetBitmap("outliers_deleteSelected");

    internal static Bitmap outliersByRRegion => GetBitmap("outliersByRRegion");

    internal static Bitmap PatterFromBack1_1 => GetBitmap("PatterFromBack1_1");

    internal static Bitmap PatterFromBack1_2 => GetBitmap("PatterFromBack1_2");

    internal static Bitmap PatterFromBack1_3 => GetBitmap("PatterFromBack1_3");

    internal static Bitmap PatterFromBack1_4 => GetBitmap("PatterFromBack1_4");

    internal static Bitmap PatterFromBack1_5 => GetBitmap("PatterFromBack1_5");

    internal static Bitmap PatterFromBack2_1 => GetBitmap("PatterFromBack2_1");

    internal static Bitmap PatterFromBack2_2 => GetBitmap("PatterFromBack2_2");

    internal static Bitmap PatterFromBack2_3 => GetBitmap("PatterFromBack2_3");

    internal static Bitmap PatterFromBack2_4 => GetBitmap("PatterFromBack2_4");

    internal static Bitmap PatterFromBack2_5 => GetBitmap("PatterFromBack2_5");

    internal static Bitmap PatterFromBack3_1 => GetBitmap("PatterFromBack3_1");

    internal static Bitmap PatterFromBack3_2 => GetBitmap("PatterFromBack3_2");

    internal static Bitmap PatterFromBack3_3 => GetBitmap("PatterFromBack3_3");

    internal static Bitmap PatterFromBack3_4 => GetBitmap("PatterFromBack3_4");

    internal static Bitmap PatterFromBack3_5 => GetBitmap("PatterFromBack3_5");

    internal static Bitmap Pattern1 => GetBitmap("Pattern1");

    internal static Bitmap Pattern11 => GetBitmap("Pattern11");

    internal static Bitmap Pattern2 => GetBitmap("Pattern2");

    internal static Bitmap Pattern21 => GetBitmap("Pattern21");

    internal static Bitmap Pattern3 => GetBitmap("Pattern3");

    internal static Bitmap Pattern31 => GetBitmap("Pattern31");

    internal static Bitmap pause => GetBitmap("pause");

    internal static Bitmap perfil_critico => GetBitmap("perfil_critico");

    internal static Bitmap perfil_perpendicular => GetBitmap("perfil_perpendicular");

    internal static Bitmap picReport1 => GetBitmap("picReport1");

    internal static Bitmap picReport2 => GetBitmap("picReport2");

    internal static Bitmap picReport3 => GetBitmap("picReport3");

    internal static Bitmap picReport4 => GetBitmap("picReport4");

    internal static Bitmap play => GetBitmap("play");

    internal static Bitmap point => GetBitmap("point");

    internal static Bitmap point1 => GetBitmap("point1");

    internal static Bitmap point2 => GetBitmap("point2");

    internal static Bitmap pointDelete => GetBitmap("pointDelete");

    internal static Bitmap pointDelete1 => GetBitmap("pointDelete1");

    internal static Bitmap pointMove => GetBitmap("pointMove");

    internal static Bitmap polygon29x32 => GetBitmap("polygon29x32");

    internal static Bitmap printer => GetBitmap("printer");

    internal static Bitmap printer1 => GetBitmap("printer1");

    internal static Bitmap production_Blast_holes => GetBitmap("production Blast holes");

    internal static Bitmap project_icon => GetBitmap("project icon");

    internal static Bitmap RadialAdd => GetBitmap("RadialAdd");

    internal static Bitmap RadialCharge => GetBitmap("RadialCharge");

    internal static Bitmap RadialClearAll => GetBitmap("RadialClearAll");

    internal static Bitmap radialDelay => GetBitmap("radialDelay");

    internal static Bitmap RadialDelete => GetBitmap("RadialDelete");

    internal static Bitmap Radialdelete_hole_2 => GetBitmap("Radialdelete_hole_2");

    internal static Bitmap Radialedit_decking_2 => GetBitmap("Radialedit_decking_2");

    internal static Bitmap RadialEditCloud => GetBitmap("RadialEditCloud");

    internal static Bitmap RadialFirstBorehole => GetBitmap("RadialFirstBorehole");

    internal static Bitmap Radialhole_edit_2 => GetBitmap("Radialhole_edit_2");

    internal static Bitmap Radialholes_type => GetBitmap("Radialholes_type");

    internal static Bitmap RadialLocation => GetBitmap("RadialLocation");

    internal static Bitmap RadialMove => GetBitmap("RadialMove");

    internal static Bitmap Radialmove_hole_2 => GetBitmap("Radialmove_hole_2");

    internal static Bitmap radialPolygon => GetBitmap("radialPolygon");

    internal static Bitmap radialSetVolume => GetBitmap("radialSetVolume");

    internal static Bitmap radialSize => GetBitmap("radialSize");

    internal static Bitmap Radialtiming => GetBitmap("Radialtiming");

    internal static Bitmap radialVolumeExclude => GetBitmap("radialVolumeExclude");

    internal static Bitmap radialVolumeToe => GetBitmap("radialVolumeToe");

    internal static Bitmap recortar_terreno => GetBitmap("recortar_terreno");

    internal static Bitmap rectanglePurple => GetBitmap("rectanglePurple");

    internal static Bitmap redo => GetBitmap("redo");

    internal static Bitmap redo_grey => GetBitmap("redo_grey");

    internal static Bitmap redo_grey2 => GetBitmap("redo_grey2");

    internal static Bitmap regua => GetBitmap("regua");

    internal static Bitmap Regua2 => GetBitmap("Regua2");

    internal static Bitmap reliefe => GetBitmap("reliefe");

    internal static Bitmap reliefLegend => GetBitmap("reliefLegend");

    internal static Bitmap RenewOutLier => GetBitmap("RenewOutLier");

    internal static Bitmap renumber => GetBitmap("renumber");

    internal static Bitmap rfid => GetBitmap("rfid");

    internal static Bitmap rfid1 => GetBitmap("rfid1");

    internal static Bitmap Right_side => GetBitmap("Right side");

    internal static Bitmap righthOrange => GetBitmap("righthOrange");

    internal static Bitmap robit => GetBitmap("robit");

    internal static Bitmap Rodded_Boretrak => GetBitmap("Rodded Boretrak");

    internal static Bitmap rotate_patten => GetBitmap("rotate_patten");

    internal static Bitmap rotate_patten_90 => GetBitmap("rotate_patten_90");

    internal static Bitmap rotatePattern44x24 => GetBitmap("rotatePattern44x24");

    internal static Bitmap scatter => GetBitmap("scatter");

    internal static Bitmap select_boretrak => GetBitmap("select_boretrak");

    internal static Bitmap select_boretrak1 => GetBitmap("select_boretrak1");

    internal static Bitmap select_charge => GetBitmap("select_charge");

    internal static Bitmap select_delay => GetBitmap("select_delay");

    internal static Bitmap select_hole => GetBitmap("select_hole");

    internal static Bitmap select_hole22x24 => GetBitmap("select_hole22x24");

    internal static Bitmap select_row => GetBitmap("select_row");

    internal static Bitmap selectDynPre => GetBitmap("selectDynPre");

    internal static Bitmap selectRow22x24 => GetBitmap("selectRow22x24");

    internal static Bitmap short_cut => GetBitmap("short cut");

    internal static Bitmap shortcuts => GetBitmap("shortcuts");

    internal static Bitmap showDeck => GetBitmap("showDeck");

    internal static Bitmap showDynPre => GetBitmap("showDynPre");

    internal static Bitmap Sin_título => GetBitmap("Sin título");

    internal static Bitmap sol => GetBitmap("sol");

    internal static Bitmap spacing => GetBitmap("spacing");

    internal static Bitmap structure => GetBitmap("structure");

    internal static Bitmap supportedByIxlelix => GetBitmap("supportedByIxlelix");

    internal static Bitmap surface_det22x24 => GetBitmap("surface_det22x24");

    internal static Bitmap switch_boretrak => GetBitmap("switch_boretrak");

    internal static Bitmap switch_boretrak1 => GetBitmap("switch_boretrak1");

    internal static Bitmap tabAttenuation => GetBitmap("tabAttenuation");

    internal static Bitmap tabBlastResult => GetBitmap("tabBlastResult");

    internal static Bitmap tabBoreholes => GetBitmap("tabBoreholes");

    internal static Bitmap tabCharge => GetBitmap("tabCharge");

    internal static Bitmap tabelaUnidades => GetBitmap("tabelaUnidades");

    internal static Bitmap tabElectronic => GetBitmap("tabElectronic");

    internal static Bitmap tabFreeface => GetBitmap("tabFreeface");

    internal static Bitmap tabHome => GetBitmap("tabHome");

    internal static Bitmap tabMap => GetBitmap("tabMap");

    internal static Bitmap tabNonElectric => GetBitmap("tabNonElectric");

    internal static Bitmap tabTopograph => GetBitmap("tabTopograph");

    internal static Bitmap terrain_layer_control => GetBitmap("terrain_layer_control");

    internal static Bitmap terrain1GiantButtom => GetBitmap("terrain1GiantButtom");

    internal static Bitmap terrain2GiantButtom => GetBitmap("terrain2GiantButtom");

    internal static Bitmap terrain3GiantButtom => GetBitmap("terrain3GiantButtom");

    internal static Bitmap terrain4GiantButtom => GetBitmap("terrain4GiantButtom");

    internal static Bitmap terrain5GiantButtom => GetBitmap("terrain5GiantButtom");

    internal static Bitmap text => GetBitmap("text");

    internal static Bitmap timetool => GetBitmap("timetool");

    internal static Bitmap timetool2 => GetBitmap("timetool2");

    internal static Bitmap timetool3 => GetBitmap("timetool3");

    internal static Bitmap Turn_horizontaly => GetBitmap("Turn horizontaly");

    internal static Bitmap Turn_left => GetBitmap("Turn left");

    internal static Bitmap Turn_right => GetBitmap("Turn right");

    internal static Bitmap Turn_vertically => GetBitmap("Turn vertically");

    internal static Bitmap txtFile => GetBitmap("txtFile");

    internal static Bitmap uncharge => GetBitmap("uncharge");

    internal static Bitmap undo => GetBitmap("undo");

    internal static Bitmap undo_grey => GetBitmap("undo_grey");

    internal static Bitmap undo_grey2 => GetBitmap("undo_grey2");

    internal static Bitmap unsync => GetBitmap("unsync");

    internal static Bitmap up => GetBitmap("up");

    internal static Bitmap up1 => GetBitmap("up1");

    internal static Bitmap up2 => GetBitmap("up2");

    internal static Bitmap upToDown => GetBitmap("upToDown");

    internal static Bitmap verifGeometry => GetBitmap("verifGeometry");

    internal static Bitmap verify => GetBitmap("verify");

    internal static Bitmap verifyConnections => GetBitmap("verifyConnections");

    internal static Bitmap verifyStructure => GetBitmap("verifyStructure");

    internal static Bitmap vibration => GetBitmap("vibration");

    internal static Bitmap vibrationImport => GetBitmap("vibrationImport");

    internal static Bitmap view_crest_toe => GetBitmap("view_crest_toe");

    internal static Bitmap view_decking22x24 => GetBitmap("view_decking22x24");

    internal static Bitmap viewer => GetBitmap("viewer");

    internal static Bitmap melbemex => GetBitmap("melbemex");

    internal static Bitmap VMA_white => GetBitmap("VMA_white");

    internal static Bitmap VMA_white_small => GetBitmap("VMA_white_small");

    internal static Bitmap wipWarePinAlt => GetBitmap("wipWarePinAlt");

    internal static Bitmap wipWarePinAlt2 => GetBitmap("wipWarePinAlt2");

    internal static Bitmap zone29x32 => GetBitmap("zone29x32");

    internal static Bitmap zoneVolume => GetBitmap("zoneVolume");

    internal static Bitmap opit => GetBitmap("opit");

    internal static Bitmap telsarenCompany2 => GetBitmap("telsarenCompany2");

    internal static Bitmap telsarenReport => GetBitmap("telsarenReport");

    internal static Bitmap WELNEFEN_white_small => GetBitmap("WELNEFEN_white_small");
  }
}
