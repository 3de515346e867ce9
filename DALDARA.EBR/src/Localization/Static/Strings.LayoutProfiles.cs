/*
 * Supplies localized display text for the profile editing screens and the layout summary screens,
 * grouped in nested static classes that mirror areas of those screens. Each plain getter calls
 * ResolveTranslation with a string key and a TranslationItem that carries the English text for the
 * EBR app type, and returns whatever that call yields. Each ...WithColon getter reads its plain
 * sibling and appends a colon, so it follows the translation without a key of its own. No property
 * stores a value, so every read resolves again and builds a new TranslationItem.
 */
namespace DALDARA.EBR.Localization.Static
{
  public static partial class Strings
  {
    public static partial class Blast
    {
      public static partial class Screens
      {
        public static partial class Layout
        {
          public static partial class Profiles
          {
            public static partial class EditProfile
            {
              /// <summary>
              /// The key is a string literal kept apart from the property name. Renaming the
              /// property leaves the key unchanged, while editing the literal changes which entry
              /// is requested. The English text travels with the call, so changing it here changes
              /// the English item passed on every read.
              /// </summary>
              public static string DrillAngle { get { return ResolveTranslation("DrillAngle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Drill Angle" }); } }
              /// <summary>
              /// The colon is appended after resolution and is never translated. For an English
              /// result of "Stemming" this returns "Stemming:", and any translated text gets the
              /// same trailing colon. Every WithColon getter in these classes follows this pattern,
              /// so a language that needs a different separator cannot change it through the
              /// translation entry.
              /// </summary>
              public static string StemmingWithColon { get { return  Stemming + ":"; } }
              public static string Stemming { get { return ResolveTranslation("Stemming", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Stemming" }); } }
              public static string BackfillWithColon { get { return  Backfill + ":"; } }
              public static string Backfill { get { return ResolveTranslation("Backfill", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Backfill" }); } }
              public static string BurdenGuideWithColon { get { return  BurdenGuide + ":"; } }
              public static string BurdenGuide { get { return ResolveTranslation("BurdenGuide", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Burden Guide" }); } }
              public static string MinBurdenGuideWithColon { get { return  MinBurdenGuide + ":"; } }
              /// <summary>
              /// The English text is just "Min.", while MinBurden's English text is "Min. Burden",
              /// so the two keys are not interchangeable. The WithColon form reads "Min.:".
              /// </summary>
              public static string MinBurdenGuide { get { return ResolveTranslation("MinBurdenGuide", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Min." }); } }
              public static string MaxBurdenGuideWithColon { get { return  MaxBurdenGuide + ":"; } }
              /// <summary>
              /// As with MinBurdenGuide, the English text is only "Max." and
              /// MaxBurdenGuideWithColon yields "Max.:". It stays a separate key from MaxBurden
              /// ("Max. Burden").
              /// </summary>
              public static string MaxBurdenGuide { get { return ResolveTranslation("MaxBurdenGuide", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Max." }); } }
              public static string TopBurdenWithColon { get { return  TopBurden + ":"; } }
              public static string TopBurden { get { return ResolveTranslation("TopBurden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Top Burden" }); } }
              public static string MinBurdenWithColon { get { return  MinBurden + ":"; } }
              public static string MinBurden { get { return ResolveTranslation("MinBurden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Min. Burden" }); } }
              public static string MaxBurdenWithColon { get { return  MaxBurden + ":"; } }
              public static string MaxBurden { get { return ResolveTranslation("MaxBurden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Max. Burden" }); } }
              public static string BottomBurdenWithColon { get { return  BottomBurden + ":"; } }
              public static string BottomBurden { get { return ResolveTranslation("BottomBurden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Bottom Burden" }); } }
              public static string BurdenWithColon { get { return  Burden + ":"; } }
              /// <summary>
              /// Burden is the bare label. TopBurden, BottomBurden, MinBurden, MaxBurden and
              /// AverageBurden each have their own key, so translating this one does not change any
              /// of them.
              /// </summary>
              public static string Burden { get { return ResolveTranslation("Burden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Burden" }); } }
              public static string MarkerWithColon { get { return  Marker + ":"; } }
              public static string Marker { get { return ResolveTranslation("Marker", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Marker" }); } }
              public static string CrestWithColon { get { return  Crest + ":"; } }
              public static string Crest { get { return ResolveTranslation("Crest", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Crest" }); } }
              public static string DepthIncrementWithColon { get { return  DepthIncrement + ":"; } }
              /// <summary>
              /// Resolved like the others. DepthIncrementWithColon yields "Depth Increment:" in
              /// English.
              /// </summary>
              public static string DepthIncrement { get { return ResolveTranslation("DepthIncrement", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Depth Increment" }); } }
              public static string StemmingShortWithColon { get { return  StemmingShort + ":"; } }
              /// <summary>
              /// StemmingShort and Stemming are separate keys, so their translations can differ. In
              /// English this gives "Stem" against "Stemming", and "Stem:" against "Stemming:" for
              /// the colon forms.
              /// </summary>
              public static string StemmingShort { get { return ResolveTranslation("StemmingShort", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Stem" }); } }
              public static string BackfillShortWithColon { get { return  BackfillShort + ":"; } }
              /// <summary>
              /// BackfillShort has the same English text as Backfill but its own key, so each can
              /// be translated on its own. Code that picks one over the other should not assume the
              /// two still match once translated.
              /// </summary>
              public static string BackfillShort { get { return ResolveTranslation("BackfillShort", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Backfill" }); } }
              public static string NoDataWithColon { get { return  NoData + ":"; } }
              /// <summary>
              /// NoDataWithColon gives "No Data:" in English. The text comes only from this key and
              /// has no placeholder for what is missing.
              /// </summary>
              public static string NoData { get { return ResolveTranslation("NoData", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "No Data" }); } }
              public static string DangerWithColon { get { return  Danger + ":"; } }
              /// <summary>
              /// This short "Danger" label is a different key from Messages.DangerTitle ("Danger:
              /// No Burden"), so the two are translated separately.
              /// </summary>
              public static string Danger { get { return ResolveTranslation("Danger", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Danger" }); } }
              public static string RestoreOriginalPointsWithColon { get { return  RestoreOriginalPoints + ":"; } }
              /// <summary>
              /// A command-style label. Its WithColon form ("Restore Original Points:") exists only
              /// because every entry here gets one.
              /// </summary>
              public static string RestoreOriginalPoints { get { return ResolveTranslation("RestoreOriginalPoints", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Restore Original Points" }); } }
              public static string AssignedToHoleWithColon { get { return  AssignedToHole + ":"; } }
              public static string AssignedToHole { get { return ResolveTranslation("AssignedToHole", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Assigned to Hole" }); } }
              public static string ShowHoleDepthMeasurementsWithColon { get { return  ShowHoleDepthMeasurements + ":"; } }
              /// <summary>
              /// The English text is in sentence case, unlike most labels here.
              /// ShowHoleDepthMeasurementsWithColon yields "Show hole depth measurements:".
              /// </summary>
              public static string ShowHoleDepthMeasurements { get { return ResolveTranslation("ShowHoleDepthMeasurements", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show hole depth measurements" }); } }
              public static string AtWithColon { get { return  At + ":"; } }
              /// <summary>
              /// The English text is a single "@" symbol, so AtWithColon yields "@:". The key is
              /// still passed through ResolveTranslation like any other entry.
              /// </summary>
              public static string At { get { return ResolveTranslation("At", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "@" }); } }
              public static string AverageBurdenWithColon { get { return  AverageBurden + ":"; } }
              /// <summary>
              /// The English text is abbreviated to "Avg. Burden", and AverageBurdenWithColon
              /// yields "Avg. Burden:".
              /// </summary>
              public static string AverageBurden { get { return ResolveTranslation("AverageBurden", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Avg. Burden" }); } }
            }
            /// <summary>
            /// Entries here come in Title and Message pairs. Their WithColon forms append a colon
            /// even after full sentences, so DangerMessageWithColon ends in "Are you sure?:".
            /// </summary>
            public static class Messages
            {
              public static string DangerTitleWithColon { get { return  DangerTitle + ":"; } }
              /// <summary>
              /// The English title already contains a colon, "Danger: No Burden", so
              /// DangerTitleWithColon returns "Danger: No Burden:" with two colons.
              /// </summary>
              public static string DangerTitle { get { return ResolveTranslation("DangerTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Danger: No Burden" }); } }
              public static string DangerMessageWithColon { get { return  DangerMessage + ":"; } }
              /// <summary>
              /// The English text ends in a question, so it reads as a yes/no confirmation rather
              /// than a plain notice.
              /// </summary>
              public static string DangerMessage { get { return ResolveTranslation("DangerMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your profile intersects with the borehole resulting in no burden. Are you sure?" }); } }
              public static string DeleteFaceTitleWithColon { get { return  DeleteFaceTitle + ":"; } }
              public static string DeleteFaceTitle { get { return ResolveTranslation("DeleteFaceTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Deletion Confirmation" }); } }
              public static string DeleteFaceMessageWithColon { get { return  DeleteFaceMessage + ":"; } }
              /// <summary>
              /// The message ends with "the following face" and has no {0} placeholder, so any face
              /// name has to be shown apart from this string.
              /// </summary>
              public static string DeleteFaceMessage { get { return ResolveTranslation("DeleteFaceMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Are you sure you want to remove the following face from the blast?" }); } }
              public static string FaceInUseTitleWithColon { get { return  FaceInUseTitle + ":"; } }
              public static string FaceInUseTitle { get { return ResolveTranslation("FaceInUseTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Already In Use" }); } }
              public static string FaceInUseMessageWithColon { get { return  FaceInUseMessage + ":"; } }
              /// <summary>
              /// The English value is built on each read by joining two sentences with
              /// System.Environment.NewLine. That is "\r\n" on Windows and "\n" on Unix-like
              /// systems, so the line break in the returned text depends on the platform running
              /// the code.
              /// </summary>
              public static string FaceInUseMessage { get { return ResolveTranslation("FaceInUseMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This face is already used in a blast report." + System.Environment.NewLine + "Please select a different face." }); } }
            }
            /// <summary>
            /// Holds the one profile label shared across profile screens, under the key "Profile".
            /// </summary>
            public static class Common
            {
              public static string ProfileWithColon { get { return  Profile + ":"; } }
              /// <summary>
              /// Only the literal key and the English item reach ResolveTranslation, not the Common
              /// class path.
              /// </summary>
              public static string Profile { get { return ResolveTranslation("Profile", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Profile" }); } }
            }
            /// <summary>
            /// Holds the window title and header for setting face-level default values.
            /// </summary>
            public static class FaceDefaults
            {
              public static string WindowTitleWithColon { get { return  WindowTitle + ":"; } }
              /// <summary>
              /// The English title is a full phrase. WindowTitleWithColon appends a colon to the
              /// whole title, as in "...of the Given Face:".
              /// </summary>
              public static string WindowTitle { get { return ResolveTranslation("WindowTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Set Default Values for Profiles of the Given Face" }); } }
              public static string HeaderWithColon { get { return  Header + ":"; } }
              /// <summary>
              /// FaceDefaults.Header, PatternDetails.Header and EDets.Header all pass the same key
              /// "Header", each with different English text: "Default Values for Face", "Pattern
              /// Details" and "Electronic Detonator Details". The key alone does not tell them
              /// apart, so what each returns rests on ResolveTranslation.
              /// </summary>
              public static string Header { get { return ResolveTranslation("Header", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Default Values for Face" }); } }
            }
          }
          public static partial class Summary
          {
            /// <summary>
            /// Holds labels and tooltips for the pattern details summary. The short labels such as
            /// VP and NVP sit beside longer tooltip texts, each under its own key.
            /// </summary>
            public static class PatternDetails
            {
              public static string HeaderWithColon { get { return  Header + ":"; } }
              public static string Header { get { return ResolveTranslation("Header", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern Details" }); } }
              public static string PatternWithColon { get { return  Pattern + ":"; } }
              public static string Pattern { get { return ResolveTranslation("Pattern", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern" }); } }
              public static string NumberOfHolesWithColon { get { return  NumberOfHoles + ":"; } }
              /// <summary>
              /// The "#" is literal text in the English value, not a placeholder.
              /// NumberOfHolesWithColon yields "# of Holes:".
              /// </summary>
              public static string NumberOfHoles { get { return ResolveTranslation("NumberOfHoles", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# of Holes" }); } }
              public static string TotalWithColon { get { return  Total + ":"; } }
              /// <summary>
              /// Total ("Total") is a separate key from TotalNumberOfHoles ("Total # of Holes"), so
              /// the two can be translated differently.
              /// </summary>
              public static string Total { get { return ResolveTranslation("Total", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total" }); } }
              public static string VPWithColon { get { return  VP + ":"; } }
              /// <summary>
              /// VP keeps the same English text as its key. VPWithColon yields "VP:".
              /// </summary>
              public static string VP { get { return ResolveTranslation("VP", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "VP" }); } }
              public static string NVPWithColon { get { return  NVP + ":"; } }
              /// <summary>
              /// Like VP, NVP's English text equals its key, and NVPWithColon yields "NVP:".
              /// </summary>
              public static string NVP { get { return ResolveTranslation("NVP", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "NVP" }); } }
              public static string NumberOfRowsWithColon { get { return  NumberOfRows + ":"; } }
              public static string NumberOfRows { get { return ResolveTranslation("NumberOfRows", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# of Rows" }); } }
              public static string ActualWithColon { get { return  Actual + ":"; } }
              /// <summary>
              /// Actual is a bare one-word label, and ActualWithColon yields "Actual:".
              /// </summary>
              public static string Actual { get { return ResolveTranslation("Actual", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Actual" }); } }
              public static string SpacingWithColon { get { return  Spacing + ":"; } }
              public static string Spacing { get { return ResolveTranslation("Spacing", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Spacing" }); } }
              public static string VolumeWithColon { get { return  Volume + ":"; } }
              public static string Volume { get { return ResolveTranslation("Volume", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Volume" }); } }
              public static string TonnageWithColon { get { return  Tonnage + ":"; } }
              public static string Tonnage { get { return ResolveTranslation("Tonnage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Tonnage" }); } }
              public static string TotalNumberOfHolesWithColon { get { return  TotalNumberOfHoles + ":"; } }
              /// <summary>
              /// The English text "Total # of Holes" differs from the tooltip key
              /// TotalNumberOfHolesTooltip ("Total Number of Holes"), so label and tooltip are
              /// translated separately.
              /// </summary>
              public static string TotalNumberOfHoles { get { return ResolveTranslation("TotalNumberOfHoles", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total # of Holes" }); } }
              public static string FootnoteAboutSatelliteHolesWithColon { get { return  FootnoteAboutSatelliteHoles + ":"; } }
              /// <summary>
              /// A full sentence with no trailing period. Its WithColon form yields "...not part of
              /// a pattern:".
              /// </summary>
              public static string FootnoteAboutSatelliteHoles { get { return ResolveTranslation("FootnoteAboutSatelliteHoles", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Includes any satellite holes that are not part of a pattern" }); } }
              public static string TotalNumberOfHolesTooltipWithColon { get { return  TotalNumberOfHolesTooltip + ":"; } }
              /// <summary>
              /// The tooltip entries mirror the short labels. Each has its own key, so changing a
              /// label's translation leaves its tooltip unchanged.
              /// </summary>
              public static string TotalNumberOfHolesTooltip { get { return ResolveTranslation("TotalNumberOfHolesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total Number of Holes" }); } }
              public static string TotalNumberOfVPHolesTooltipWithColon { get { return  TotalNumberOfVPHolesTooltip + ":"; } }
              public static string TotalNumberOfVPHolesTooltip { get { return ResolveTranslation("TotalNumberOfVPHolesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total Number of Volume Producing Holes" }); } }
              public static string TotalNumberOfNVPHolesTooltipWithColon { get { return  TotalNumberOfNVPHolesTooltip + ":"; } }
              /// <summary>
              /// The English text spells out NVP's tooltip wording. It is separate from NVPTooltip
              /// ("Non Volume Producing"), which has no "Total Number of" prefix.
              /// </summary>
              public static string TotalNumberOfNVPHolesTooltip { get { return ResolveTranslation("TotalNumberOfNVPHolesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total Number of Non Volume Producing Holes" }); } }
              public static string NumberOfVPHolesTooltipWithColon { get { return  NumberOfVPHolesTooltip + ":"; } }
              public static string NumberOfVPHolesTooltip { get { return ResolveTranslation("NumberOfVPHolesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Number of Volume Producing Holes" }); } }
              public static string NumberOfNVPHolesTooltipWithColon { get { return  NumberOfNVPHolesTooltip + ":"; } }
              public static string NumberOfNVPHolesTooltip { get { return ResolveTranslation("NumberOfNVPHolesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Number of Non Volume Producing Holes" }); } }
              public static string NumberOfRowsPrintOverrideTooltipWithColon { get { return  NumberOfRowsPrintOverrideTooltip + ":"; } }
              /// <summary>
              /// The English text writes "No Of Rows" rather than "# of Rows" as in NumberOfRows.
              /// The two are separate keys, so this wording is not shared.
              /// </summary>
              public static string NumberOfRowsPrintOverrideTooltip { get { return ResolveTranslation("NumberOfRowsPrintOverrideTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Enter value to override the No Of Rows to display in the Blast Report" }); } }
              public static string VPTooltipWithColon { get { return  VPTooltip + ":"; } }
              /// <summary>
              /// VPTooltip and NVPTooltip hold only the longer wording for the VP and NVP labels,
              /// with no count phrasing.
              /// </summary>
              public static string VPTooltip { get { return ResolveTranslation("VPTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Volume Producing" }); } }
              public static string NVPTooltipWithColon { get { return  NVPTooltip + ":"; } }
              public static string NVPTooltip { get { return ResolveTranslation("NVPTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Non Volume Producing" }); } }
            }
            public static partial class EDets
            {
              public static string HeaderWithColon { get { return  Header + ":"; } }
              /// <summary>
              /// The same bare "Header" key used in FaceDefaults and PatternDetails, here with the
              /// English text "Electronic Detonator Details".
              /// </summary>
              public static string Header { get { return ResolveTranslation("Header", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Electronic Detonator Details" }); } }
              public static string ImportSerialNumbersWithColon { get { return  ImportSerialNumbers + ":"; } }
              /// <summary>
              /// ImportSerialNumbers and ClearSerialNumbers are paired labels. Each resolves on its
              /// own key.
              /// </summary>
              public static string ImportSerialNumbers { get { return ResolveTranslation("ImportSerialNumbers", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Serial Numbers" }); } }
              public static string ClearSerialNumbersWithColon { get { return  ClearSerialNumbers + ":"; } }
              public static string ClearSerialNumbers { get { return ResolveTranslation("ClearSerialNumbers", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Clear Serial Numbers" }); } }
              public static string NumberOfDetonatorsWithColon { get { return  NumberOfDetonators + ":"; } }
              /// <summary>
              /// As in PatternDetails, "#" is literal text. NumberOfDetonatorsWithColon yields "#
              /// of Detonators:".
              /// </summary>
              public static string NumberOfDetonators { get { return ResolveTranslation("NumberOfDetonators", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# of Detonators" }); } }
              public static string TotalsWithColon { get { return  Totals + ":"; } }
              public static string Totals { get { return ResolveTranslation("Totals", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Totals" }); } }
              public static string TotalNumberOfDetsWithColon { get { return  TotalNumberOfDets + ":"; } }
              /// <summary>
              /// TotalNumberOfDets is the long form, separate from the short Totals key.
              /// </summary>
              public static string TotalNumberOfDets { get { return ResolveTranslation("TotalNumberOfDets", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Total Number of Detonators" }); } }
              public static string HolesWithoutDetonatorsWithColon { get { return  HolesWithoutDetonators + ":"; } }
              public static string HolesWithoutDetonators { get { return ResolveTranslation("HolesWithoutDetonators", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Holes Without Detonators" }); } }
              public static string DetsWithoutBranchWithColon { get { return  DetsWithoutBranch + ":"; } }
              /// <summary>
              /// The English text holds a composite-format placeholder. Filled through
              /// string.Format with a count of 3, it gives "** There are 3 detonator(s) without a
              /// branch number. **". A translation must keep {0} for the count to appear, and stray
              /// braces would make string.Format throw a FormatException. The WithColon form
              /// appends its colon after the closing "**".
              /// </summary>
              public static string DetsWithoutBranch { get { return ResolveTranslation("DetsWithoutBranch", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "** There are {0} detonator(s) without a branch number. **" }); } }
              public static string DetonatorsWithoutTimingWithColon { get { return  DetonatorsWithoutTiming + ":"; } }
              /// <summary>
              /// A plain label with no placeholder, unlike DetsWithoutBranch just above.
              /// </summary>
              public static string DetonatorsWithoutTiming { get { return ResolveTranslation("DetonatorsWithoutTiming", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Detonators Without Timing" }); } }
              public static string ImportedFromLoggerWithColon { get { return  ImportedFromLogger + ":"; } }
              /// <summary>
              /// The English text contains an apostrophe inside "#'s". The value is a normal C#
              /// string, so no escaping is needed.
              /// </summary>
              public static string ImportedFromLogger { get { return ResolveTranslation("ImportedFromLogger", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Serial #'s Downloaded from Logger" }); } }
              public static string ImportedFromBlastingMachineWithColon { get { return  ImportedFromBlastingMachine + ":"; } }
              /// <summary>
              /// Worded in parallel with ImportedFromLogger, differing only in the device named.
              /// </summary>
              public static string ImportedFromBlastingMachine { get { return ResolveTranslation("ImportedFromBlastingMachine", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Serial #'s Downloaded from Blasting Machine" }); } }
              public static string DeletedDetsWithColon { get { return  DeletedDets + ":"; } }
              /// <summary>
              /// The English text already has a colon before the {0} placeholder, so
              /// DeletedDetsWithColon yields "Deleted Detonators: {0}:" before any formatting. With
              /// 2 passed through string.Format, the plain form gives "Deleted Detonators: 2".
              /// </summary>
              public static string DeletedDets { get { return ResolveTranslation("DeletedDets", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Deleted Detonators: {0}" }); } }
              public static string ViewDetsWithColon { get { return  ViewDets + ":"; } }
              /// <summary>
              /// Built the same way as DeletedDets, with a colon and a {0} placeholder in the
              /// English text. ViewDetsWithColon therefore also ends in "{0}:".
              /// </summary>
              public static string ViewDets { get { return ResolveTranslation("ViewDets", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "View Detonators: {0}" }); } }
              /// <summary>
              /// Nested one level deeper, inside EDets, for the detonator serial number import
              /// dialog. Its keys, such as "Title" and "Waiting", are bare names like all the
              /// others.
              /// </summary>
              public static class Import
              {
                public static string TitleWithColon { get { return  Title + ":"; } }
                /// <summary>
                /// The dialog title. TitleWithColon yields "Import Detonator Serial Numbers:".
                /// </summary>
                public static string Title { get { return ResolveTranslation("Title", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Detonator Serial Numbers" }); } }
                public static string WhatTypeOfDeviceWithColon { get { return  WhatTypeOfDevice + ":"; } }
                /// <summary>
                /// The English text is a question, so WhatTypeOfDeviceWithColon ends in "importing
                /// from?:".
                /// </summary>
                public static string WhatTypeOfDevice { get { return ResolveTranslation("WhatTypeOfDevice", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "What type of device are you importing from?" }); } }
                public static string ImportFromLoggerWithColon { get { return  ImportFromLogger + ":"; } }
                /// <summary>
                /// The short option label "Logger", under its own key and apart from the longer
                /// ImportedFromLogger text.
                /// </summary>
                public static string ImportFromLogger { get { return ResolveTranslation("ImportFromLogger", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Logger" }); } }
                public static string ImportFromBMWithColon { get { return  ImportFromBM + ":"; } }
                /// <summary>
                /// The English text "Blasting Machine" spells out what BMInstructions refers to as
                /// BM. The two are separate keys.
                /// </summary>
                public static string ImportFromBM { get { return ResolveTranslation("ImportFromBM", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blasting Machine" }); } }
                public static string WaitingWithColon { get { return  Waiting + ":"; } }
                /// <summary>
                /// The English text ends in "...", so WaitingWithColon yields "Waiting for
                /// data...:".
                /// </summary>
                public static string Waiting { get { return ResolveTranslation("Waiting", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Waiting for data..." }); } }
                public static string LoggerInstructionsWithColon { get { return  LoggerInstructions + ":"; } }
                /// <summary>
                /// The English text quotes device menu entries in capitals (DATA I/O, DATA TO PC)
                /// inside a translatable value. Whatever a translation does with those words is
                /// what gets displayed.
                /// </summary>
                public static string LoggerInstructions { get { return ResolveTranslation("LoggerInstructions", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "From the logger's menu, select DATA I/O, then DATA TO PC." }); } }
                public static string BMInstructionsWithColon { get { return  BMInstructions + ":"; } }
                /// <summary>
                /// Same shape as LoggerInstructions, with a longer menu path of three entries in
                /// capitals inside one translatable sentence.
                /// </summary>
                public static string BMInstructions { get { return ResolveTranslation("BMInstructions", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "From BM's menu, select blaster mode NORMAL, then DATA TRANSFER, then DATA TO PC." }); } }
                public static string DataTransferWithColon { get { return  DataTransfer + ":"; } }
                /// <summary>
                /// A bare label. DataTransferWithColon yields "Data Transfer:".
                /// </summary>
                public static string DataTransfer { get { return ResolveTranslation("DataTransfer", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Transfer" }); } }
                public static string DeviceDetectedWithColon { get { return  DeviceDetected + ":"; } }
                /// <summary>
                /// Holds a {0} placeholder for the port name. Through string.Format with a port
                /// such as "COM3", it gives "Device is detected on COM3 port.".
                /// </summary>
                public static string DeviceDetected { get { return ResolveTranslation("DeviceDetected", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Device is detected on {0} port." }); } }
                public static string DownloadFromLoggerWithColon { get { return  DownloadFromLogger + ":"; } }
                /// <summary>
                /// A short action label, under a separate key from ImportFromLogger ("Logger").
                /// </summary>
                public static string DownloadFromLogger { get { return ResolveTranslation("DownloadFromLogger", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Download from logger" }); } }
                public static string CableDisconnectedWithColon { get { return  CableDisconnected + ":"; } }
                /// <summary>
                /// A complete sentence with a trailing period. CableDisconnectedWithColon therefore
                /// yields "USB cable is disconnected.:".
                /// </summary>
                public static string CableDisconnected { get { return ResolveTranslation("CableDisconnected", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "USB cable is disconnected." }); } }
              }
            }
          }
        }
      }
    }
  }
}
