/*
 * Provides the user-facing text for the blast layout diagram screens as read-only static
 * properties, grouped in nested static classes by screen area: compass, patterns (with their
 * validation messages and starter caps), holes and import. Each plain property calls
 * ResolveTranslation with a lookup key spelled like the property name and a one-element
 * TranslationItem array holding the English value for AppType.EBR, and returns whatever that call
 * yields. Each WithColon companion reads its plain property and appends ":", so the colon is added
 * after resolution and is never part of a translated value. Nothing here caches a result, so each
 * read builds the array again and calls ResolveTranslation again.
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
                    public static partial class Diagram
                    {
                        public static partial class Compass
                        {
                            /// <summary>
                            /// Reads ZoomCompass on each access and concatenates ":" onto the
                            /// result. If the English entry comes back, this yields "Zoom
                            /// Compass:". Because the colon is appended after ResolveTranslation
                            /// runs, no translation can move or drop it, and changing ZoomCompass
                            /// changes this property automatically.
                            /// </summary>
                            public static string ZoomCompassWithColon { get { return ZoomCompass + ":"; } }
                            /// <summary>
                            /// The key passed to ResolveTranslation is the literal "ZoomCompass",
                            /// not the property name itself. Renaming the property leaves the key
                            /// unchanged, and editing the key leaves the property name unchanged.
                            /// The array is allocated anew on every read and holds one entry,
                            /// English for AppType.EBR.
                            /// </summary>
                            public static string ZoomCompass { get { return ResolveTranslation("ZoomCompass", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Zoom Compass" }, }); } }
                            public static string AdjustCompassWithColon { get { return AdjustCompass + ":"; } }
                            /// <summary>
                            /// Same shape as ZoomCompass. The key "AdjustCompass" and the English
                            /// value "Adjust Compass" differ only by a space, which is the pattern
                            /// most entries here follow.
                            /// </summary>
                            public static string AdjustCompass { get { return ResolveTranslation("AdjustCompass", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Adjust Compass" }, }); } }
                            public static string LayoutDirectionVerifiedWithColon { get { return LayoutDirectionVerified + ":"; } }
                            /// <summary>
                            /// LayoutDirectionVerified is a statement and VerifyLayoutDirection
                            /// below is a request. They are two separate keys, so a screen can
                            /// switch between them without formatting either one.
                            /// </summary>
                            public static string LayoutDirectionVerified { get { return ResolveTranslation("LayoutDirectionVerified", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Layout direction is verified" }, }); } }
                            public static string VerifyLayoutDirectionWithColon { get { return VerifyLayoutDirection + ":"; } }
                            /// <summary>
                            /// The English value ends with a full stop. The WithColon form appends
                            /// ":" after that stop, giving "Please verify the layout direction.:"
                            /// when the English entry is returned.
                            /// </summary>
                            public static string VerifyLayoutDirection { get { return ResolveTranslation("VerifyLayoutDirection", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please verify the layout direction." }, }); } }
                            public static string LayoutDirectionWithColon { get { return LayoutDirection + ":"; } }
                            public static string LayoutDirection { get { return ResolveTranslation("LayoutDirection", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Layout Direction" }, }); } }
                            public static string NWithColon { get { return N + ":"; } }
                            /// <summary>
                            /// For each compass point (N here, then E, S and W), the key and the
                            /// English value are the same single letter. Only the key string
                            /// reaches ResolveTranslation; the nested class path Compass is not
                            /// passed. The call therefore cannot tell this "N" apart from any other
                            /// entry keyed "N".
                            /// </summary>
                            public static string N { get { return ResolveTranslation("N", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "N" }, }); } }
                            public static string EWithColon { get { return E + ":"; } }
                            public static string E { get { return ResolveTranslation("E", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "E" }, }); } }
                            public static string SWithColon { get { return S + ":"; } }
                            public static string S { get { return ResolveTranslation("S", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "S" }, }); } }
                            public static string WWithColon { get { return W + ":"; } }
                            /// <summary>
                            /// Last of the four compass letters. NWithColon, EWithColon, SWithColon
                            /// and WWithColon each yield the letter plus a colon, for example "W:".
                            /// </summary>
                            public static string W { get { return ResolveTranslation("W", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "W" }, }); } }
                        }

                        /// <summary>
                        /// Holds text for creating, importing, resizing and deleting hole patterns.
                        /// Pattern is declared without partial, unlike Compass and Import. Its
                        /// members and its nested Validation and StarterCaps classes must therefore
                        /// all appear in this single declaration.
                        /// </summary>
                        public static class Pattern
                        {
                            public static string NewPatternWithColon { get { return NewPattern + ":"; } }
                            public static string NewPattern { get { return ResolveTranslation("NewPattern", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Pattern" }, }); } }
                            public static string PatternTypeWithColon { get { return PatternType + ":"; } }
                            /// <summary>
                            /// PatternType and AreaType are plain field labels. Their "required"
                            /// counterparts, PatternTypeRequired and AreaTypeRequired, live in the
                            /// nested Validation class under different keys.
                            /// </summary>
                            public static string PatternType { get { return ResolveTranslation("PatternType", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern Type" }, }); } }
                            public static string AreaTypeWithColon { get { return AreaType + ":"; } }
                            public static string AreaType { get { return ResolveTranslation("AreaType", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Area Type" }, }); } }
                            public static string CalculatedHoleCountWithColon { get { return CalculatedHoleCount + ":"; } }
                            /// <summary>
                            /// The English text names a formula, Rows x Holes Per Row, and the F2
                            /// key. For 4 rows of 5 holes the formula gives 20. This class only
                            /// supplies the sentence; the product itself is not computed anywhere
                            /// in this file.
                            /// </summary>
                            public static string CalculatedHoleCount { get { return ResolveTranslation("CalculatedHoleCount", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Calculated Hole Count (Rows x Holes Per Row). Press [F2] to use this value." }, }); } }
                            public static string RowsWithColon { get { return Rows + ":"; } }
                            public static string Rows { get { return ResolveTranslation("Rows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rows" }, }); } }
                            public static string CalculatedRowCountWithColon { get { return CalculatedRowCount + ":"; } }
                            /// <summary>
                            /// Describes Hole Count / Holes Per Row. For 20 holes at 6 per row,
                            /// that is 3 with integer division or about 3.33 otherwise. This string
                            /// does not decide which of those applies.
                            /// </summary>
                            public static string CalculatedRowCount { get { return ResolveTranslation("CalculatedRowCount", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Calculated Row Count (Hole Count / Holes Per Row). Press [F2] to use this value." }, }); } }
                            public static string HolesPerRowWithColon { get { return HolesPerRow + ":"; } }
                            public static string HolesPerRow { get { return ResolveTranslation("HolesPerRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Holes Per Row" }, }); } }
                            public static string CalculatedHolesPerRowWithColon { get { return CalculatedHolesPerRow + ":"; } }
                            /// <summary>
                            /// Mirror of CalculatedRowCount with the divisor swapped: 20 holes over
                            /// 4 rows gives 5 holes per row. All three Calculated* values share the
                            /// same "Press [F2]" sentence, written out separately in each literal.
                            /// </summary>
                            public static string CalculatedHolesPerRow { get { return ResolveTranslation("CalculatedHolesPerRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Calculated Holes Per Row (Hole Count / Rows). Press [F2] to use this value." }, }); } }
                            public static string NewPatternForImportedHolesWithColon { get { return NewPatternForImportedHoles + ":"; } }
                            public static string NewPatternForImportedHoles { get { return ResolveTranslation("NewPatternForImportedHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Pattern For Imported Holes" }, }); } }
                            public static string NewPatternOfNonPatternHolesWithColon { get { return NewPatternOfNonPatternHoles + ":"; } }
                            /// <summary>
                            /// The hyphen in "Non-Pattern" is part of the English value. The key
                            /// NewPatternOfNonPatternHoles has no hyphen, so the key cannot be
                            /// derived mechanically from the text.
                            /// </summary>
                            public static string NewPatternOfNonPatternHoles { get { return ResolveTranslation("NewPatternOfNonPatternHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Pattern Of Non-Pattern Holes" }, }); } }
                            public static string VolumeProducingQuestionWithColon { get { return VolumeProducingQuestion + ":"; } }
                            /// <summary>
                            /// The question mark belongs to the English value. As a result,
                            /// VolumeProducingQuestionWithColon yields "Volume Producing?:" when
                            /// the English entry is returned.
                            /// </summary>
                            public static string VolumeProducingQuestion { get { return ResolveTranslation("VolumeProducingQuestion", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Volume Producing?" }, }); } }
                            public static string HolesContributingVolumeWithColon { get { return HolesContributingVolume + ":"; } }
                            /// <summary>
                            /// The leading "#" is literal text in the value. The Validation
                            /// messages TooManyContributingHoles and TooFewContributingHoles repeat
                            /// the label "# Holes Contributing Volume" inside their own literals,
                            /// so rewording this label does not update them.
                            /// </summary>
                            public static string HolesContributingVolume { get { return ResolveTranslation("HolesContributingVolume", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes Contributing Volume" }, }); } }
                            public static string AddNewPatternWithColon { get { return AddNewPattern + ":"; } }
                            public static string AddNewPattern { get { return ResolveTranslation("AddNewPattern", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Add New Pattern" }, }); } }
                            public static string ImportFromFileWithColon { get { return ImportFromFile + ":"; } }
                            public static string ImportFromFile { get { return ResolveTranslation("ImportFromFile", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import from File" }, }); } }
                            public static string HolesInFrontRowWithColon { get { return HolesInFrontRow + ":"; } }
                            public static string HolesInFrontRow { get { return ResolveTranslation("HolesInFrontRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Holes in Front Row" }, }); } }
                            public static string RotationWithColon { get { return Rotation + ":"; } }
                            public static string Rotation { get { return ResolveTranslation("Rotation", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rotation" }, }); } }
                            public static string RowOffsetWithColon { get { return RowOffset + ":"; } }
                            public static string RowOffset { get { return ResolveTranslation("RowOffset", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Row Offset" }, }); } }
                            public static string ColumnOffsetWithColon { get { return ColumnOffset + ":"; } }
                            public static string ColumnOffset { get { return ResolveTranslation("ColumnOffset", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Column Offset" }, }); } }
                            public static string AddingWithColon { get { return Adding + ":"; } }
                            /// <summary>
                            /// The value contains a {0} placeholder, so it must be passed through
                            /// string.Format or an equivalent before display. The WithColon form
                            /// appends ":" after "...", leaving the placeholder untouched, so
                            /// formatting still works on either form.
                            /// </summary>
                            public static string Adding { get { return ResolveTranslation("Adding", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Adding {0}..." }, }); } }
                            public static string AddingHolesWithColon { get { return AddingHoles + ":"; } }
                            public static string AddingHoles { get { return ResolveTranslation("AddingHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Adding Holes To Pattern..." }, }); } }
                            public static string AddingImportedHolesWithColon { get { return AddingImportedHoles + ":"; } }
                            public static string AddingImportedHoles { get { return ResolveTranslation("AddingImportedHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Adding Imported Holes..." }, }); } }
                            public static string HoleCountDoesNotMatchRowAndColumnMessageWithColon { get { return HoleCountDoesNotMatchRowAndColumnMessage + ":"; } }
                            /// <summary>
                            /// {0} sits where the number of surplus holes goes. For example, 3 rows
                            /// of 4 holes make 12 grid positions; with 10 holes specified, the text
                            /// reads "delete the extra 2 hole(s)". The caller has to compute that
                            /// difference, because nothing here does.
                            /// </summary>
                            public static string HoleCountDoesNotMatchRowAndColumnMessage { get { return ResolveTranslation("HoleCountDoesNotMatchRowAndColumnMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The dimensions of the grid (rows x holes per row) will result in more holes than you specified. Please review the pattern after adding it and delete the extra {0} hole(s)." }, }); } }
                            public static string DeleteMessageWithColon { get { return DeleteMessage + ":"; } }
                            /// <summary>
                            /// Takes two format arguments in order: {0} for the pattern and {1} for
                            /// its hole count. Formatting this with only one argument makes
                            /// string.Format throw a FormatException, because index 1 has no value.
                            /// </summary>
                            public static string DeleteMessage { get { return ResolveTranslation("DeleteMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Are you sure you want to delete Pattern {0} and its {1} holes?" }, }); } }
                            public static string DeletingWithColon { get { return Deleting + ":"; } }
                            /// <summary>
                            /// A single {0} for the pattern being deleted. It pairs with
                            /// DeleteMessage above, which asks for confirmation before this
                            /// progress text is shown.
                            /// </summary>
                            public static string Deleting { get { return ResolveTranslation("Deleting", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Deleting Pattern {0}..." }, }); } }
                            public static string ShrinkPatternQuestionWithColon { get { return ShrinkPatternQuestion + ":"; } }
                            public static string ShrinkPatternQuestion { get { return ResolveTranslation("ShrinkPatternQuestion", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Shrink Pattern?" }, }); } }
                            public static string ShrinkPatternMessageWithColon { get { return ShrinkPatternMessage + ":"; } }
                            /// <summary>
                            /// Joins two sentences with two System.Environment.NewLine values,
                            /// leaving a blank line between them. The newline is read at each
                            /// access: "\r\n" on Windows and "\n" on Unix-like systems. The breaks
                            /// sit inside the English literal, so this code adds no breaks to any
                            /// other value returned for the key.
                            /// </summary>
                            public static string ShrinkPatternMessage { get { return ResolveTranslation("ShrinkPatternMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "These changes will reduce the number or rows or holes per row. Some holes will be removed from the diagram." + System.Environment.NewLine + System.Environment.NewLine + "Are you sure you want to apply these new values and remove the holes?" }, }); } }
                            public static string CancelImportTitleWithColon { get { return CancelImportTitle + ":"; } }
                            public static string CancelImportTitle { get { return ResolveTranslation("CancelImportTitle", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cancel Import" }, }); } }
                            public static string CancelImportMessageWithColon { get { return CancelImportMessage + ":"; } }
                            public static string CancelImportMessage { get { return ResolveTranslation("CancelImportMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This action will cancel the pattern import. Are you sure you want to cancel?" }, }); } }
                            public static string RollingBackImportWithColon { get { return RollingBackImport + ":"; } }
                            /// <summary>
                            /// CancelImportTitle, CancelImportMessage and RollingBackImport are
                            /// reached through Pattern, not through the Import class further down.
                            /// Both classes carry import wording, so check the path before adding a
                            /// new import string.
                            /// </summary>
                            public static string RollingBackImport { get { return ResolveTranslation("RollingBackImport", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rolling Back Imported Data..." }, }); } }

                            /// <summary>
                            /// Groups the messages for pattern input that fails a check. The limits
                            /// these messages quote (1 or more, greater than 0, 1600, -360 to 360,
                            /// 0 to 1600) are typed into the text and read from no constant here. A
                            /// limit changed in the checking code therefore needs a matching edit
                            /// in these literals.
                            /// </summary>
                            public static class Validation
                            {
                                public static string TooManyContributingHolesWithColon { get { return TooManyContributingHoles + ":"; } }
                                /// <summary>
                                /// Two sentences are joined by one platform newline, and the first
                                /// keeps a trailing space before the break. The whole concatenation
                                /// is one English value passed to ResolveTranslation under a single
                                /// key. This message says "Rows x Columns", while TooManyHoles says
                                /// "Rows x Holes per Row".
                                /// </summary>
                                public static string TooManyContributingHoles { get { return ResolveTranslation("TooManyContributingHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes Contributing Volume is greater than the number of holes that will be drawn (Rows x Columns). " + System.Environment.NewLine + "Decrease the number of holes contributing volume, or increase the pattern dimensions to accommodate." }, }); } }
                                public static string TooFewContributingHolesWithColon { get { return TooFewContributingHoles + ":"; } }
                                public static string TooFewContributingHoles { get { return ResolveTranslation("TooFewContributingHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes Contributing Volume must be 1 or more." }, }); } }
                                public static string ValidationErrorsMessageWithColon { get { return ValidationErrorsMessage + ":"; } }
                                /// <summary>
                                /// A heading sentence with no placeholder. Nothing in this class
                                /// combines it with the individual messages that follow, so any
                                /// list of issues is assembled wherever these strings are used.
                                /// </summary>
                                public static string ValidationErrorsMessage { get { return ResolveTranslation("ValidationErrorsMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The following validation issues were found. Please correct all issues to continue." }, }); } }
                                public static string TooManyHolesWithColon { get { return TooManyHoles + ":"; } }
                                /// <summary>
                                /// Same two-part layout as TooManyContributingHoles, with a
                                /// trailing space and a newline between the sentences. It compares
                                /// the hole count against the grid product, for example more than
                                /// 12 holes for 3 rows of 4.
                                /// </summary>
                                public static string TooManyHoles { get { return ResolveTranslation("TooManyHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes is greater than the (Rows x Holes per Row). " + System.Environment.NewLine + "Decrease the # holes, or increase the pattern dimensions to accommodate." }, }); } }
                                public static string TooFewHolesWithColon { get { return TooFewHoles + ":"; } }
                                public static string TooFewHoles { get { return ResolveTranslation("TooFewHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes for new pattern must be 1 or more." }, }); } }
                                public static string TooFewRowsWithColon { get { return TooFewRows + ":"; } }
                                public static string TooFewRows { get { return ResolveTranslation("TooFewRows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Rows for new pattern must be 1 or more." }, }); } }
                                public static string TooFewHolesPerRowWithColon { get { return TooFewHolesPerRow + ":"; } }
                                public static string TooFewHolesPerRow { get { return ResolveTranslation("TooFewHolesPerRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes per Row must be 1 or more." }, }); } }
                                public static string BurdenShouldBePositiveWithColon { get { return BurdenShouldBePositive + ":"; } }
                                /// <summary>
                                /// BurdenShouldBePositive and BurdenShouldNotBeNegative describe
                                /// different rules. The first allows a burden of 0 only for a
                                /// pre-split pattern with a single row; the second rejects only
                                /// values below 0. Which message applies is decided outside this
                                /// class.
                                /// </summary>
                                public static string BurdenShouldBePositive { get { return ResolveTranslation("BurdenShouldBePositive", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Burden must be greater than 0, unless this is a pre-split pattern with a single row." }, }); } }
                                public static string BurdenShouldNotBeNegativeWithColon { get { return BurdenShouldNotBeNegative + ":"; } }
                                public static string BurdenShouldNotBeNegative { get { return ResolveTranslation("BurdenShouldNotBeNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Burden cannot be negative." }, }); } }
                                public static string SpacingShouldBePositiveWithColon { get { return SpacingShouldBePositive + ":"; } }
                                /// <summary>
                                /// Unlike burden, the spacing message states no exception for zero;
                                /// it requires spacing to be greater than 0 in every case.
                                /// </summary>
                                public static string SpacingShouldBePositive { get { return ResolveTranslation("SpacingShouldBePositive", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Spacing must be greater than 0." }, }); } }
                                public static string AreaTypeRequiredWithColon { get { return AreaTypeRequired + ":"; } }
                                public static string AreaTypeRequired { get { return ResolveTranslation("AreaTypeRequired", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please specify the pattern area type." }, }); } }
                                public static string PatternTypeRequiredWithColon { get { return PatternTypeRequired + ":"; } }
                                public static string PatternTypeRequired { get { return ResolveTranslation("PatternTypeRequired", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please specify the pattern type." }, }); } }
                                public static string LeftOffsetShouldBePositiveWithColon { get { return LeftOffsetShouldBePositive + ":"; } }
                                /// <summary>
                                /// The left and top offset messages each require a value greater
                                /// than 0, so by their wording an offset of exactly 0 does not
                                /// pass.
                                /// </summary>
                                public static string LeftOffsetShouldBePositive { get { return ResolveTranslation("LeftOffsetShouldBePositive", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Left offset must be greater than 0." }, }); } }
                                public static string TopOffsetShouldBePositiveWithColon { get { return TopOffsetShouldBePositive + ":"; } }
                                public static string TopOffsetShouldBePositive { get { return ResolveTranslation("TopOffsetShouldBePositive", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Top offset must be greater than 0." }, }); } }
                                public static string RowsShouldBePositiveWithColon { get { return RowsShouldBePositive + ":"; } }
                                public static string RowsShouldBePositive { get { return ResolveTranslation("RowsShouldBePositive", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rows must be greater than 0." }, }); } }
                                public static string HolesLimitExceededWithColon { get { return HolesLimitExceeded + ":"; } }
                                /// <summary>
                                /// The 1600-hole cap appears in this literal and again as the upper
                                /// bound in both label offset messages below. All three are
                                /// independent literals, so changing one number leaves the other
                                /// two as they were.
                                /// </summary>
                                public static string HolesLimitExceeded { get { return ResolveTranslation("HolesLimitExceeded", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The diagram cannot have more than 1600 holes." }, }); } }
                                public static string RotationAngleOutOfRangeWithColon { get { return RotationAngleOutOfRange + ":"; } }
                                /// <summary>
                                /// The stated range spans two full turns either way. For example,
                                /// -90 and 270 both fall inside it even though they describe the
                                /// same direction.
                                /// </summary>
                                public static string RotationAngleOutOfRange { get { return ResolveTranslation("RotationAngleOutOfRange", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rotation angle must be between -360 and 360." }, }); } }
                                public static string RowLabelOffsetOutOfRangeWithColon { get { return RowLabelOffsetOutOfRange + ":"; } }
                                /// <summary>
                                /// Row and column label offsets share the range 0 to 1600 in their
                                /// text. Unlike the left and top offset messages above, 0 is within
                                /// the stated range here.
                                /// </summary>
                                public static string RowLabelOffsetOutOfRange { get { return ResolveTranslation("RowLabelOffsetOutOfRange", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Row label offset must be between 0 and 1600." }, }); } }
                                public static string ColumnLabelOffsetOutOfRangeWithColon { get { return ColumnLabelOffsetOutOfRange + ":"; } }
                                public static string ColumnLabelOffsetOutOfRange { get { return ResolveTranslation("ColumnLabelOffsetOutOfRange", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Column label offset must be between 0 and 1600." }, }); } }
                            }

                            /// <summary>
                            /// Text for the add, edit and delete starter cap dialogs, nested inside
                            /// Pattern. Keys such as "Save", "Create", "Delay" and "Product" are
                            /// generic words. Since only the key string reaches ResolveTranslation,
                            /// this nesting does not separate them from identical keys elsewhere.
                            /// </summary>
                            public static class StarterCaps
                            {
                                public static string BranchNumberWithColon { get { return BranchNumber + ":"; } }
                                public static string BranchNumber { get { return ResolveTranslation("BranchNumber", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Branch Number" }, }); } }
                                public static string ProductWithColon { get { return Product + ":"; } }
                                public static string Product { get { return ResolveTranslation("Product", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Product" }, }); } }
                                public static string DelayWithColon { get { return Delay + ":"; } }
                                public static string Delay { get { return ResolveTranslation("Delay", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay" }, }); } }
                                public static string AddStarterCapWithColon { get { return AddStarterCap + ":"; } }
                                /// <summary>
                                /// AddStarterCap and EditStarterCap are separate titles, and Create
                                /// and Save further down are separate action labels. A dialog that
                                /// serves both modes has to pick the matching pair itself.
                                /// </summary>
                                public static string AddStarterCap { get { return ResolveTranslation("AddStarterCap", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Add Starter Cap" }, }); } }
                                public static string EditStarterCapWithColon { get { return EditStarterCap + ":"; } }
                                public static string EditStarterCap { get { return ResolveTranslation("EditStarterCap", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Edit Starter Cap" }, }); } }
                                public static string CreateWithColon { get { return Create + ":"; } }
                                public static string Create { get { return ResolveTranslation("Create", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create" }, }); } }
                                public static string SaveWithColon { get { return Save + ":"; } }
                                public static string Save { get { return ResolveTranslation("Save", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save" }, }); } }
                                public static string DeleteStarterCapWithColon { get { return DeleteStarterCap + ":"; } }
                                public static string DeleteStarterCap { get { return ResolveTranslation("DeleteStarterCap", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delete Starter Cap" }, }); } }
                                public static string DeleteStarterCapPromptWithColon { get { return DeleteStarterCapPrompt + ":"; } }
                                /// <summary>
                                /// {0} takes the starter cap named in the question. As with the
                                /// other prompts, the WithColon form puts ":" after "?", so it
                                /// reads "...starter cap {0}?:" before formatting.
                                /// </summary>
                                public static string DeleteStarterCapPrompt { get { return ResolveTranslation("DeleteStarterCapPrompt", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Are you sure you want to delete starter cap {0}?" }, }); } }
                            }
                        }

                        /// <summary>
                        /// Text for assigning profiles to a hole. Hole is a plain static class, so
                        /// its three labels and their colon forms are all declared in this block.
                        /// </summary>
                        public static class Hole
                        {
                            public static string AssignProfilesWithColon { get { return AssignProfiles + ":"; } }
                            public static string AssignProfiles { get { return ResolveTranslation("AssignProfiles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Assign Profiles" }, }); } }
                            public static string NoProfilesAssignedWithColon { get { return NoProfilesAssigned + ":"; } }
                            /// <summary>
                            /// NoProfilesAssigned is a status label, while UnassignThisProfile
                            /// below is an action on one profile. They are separate keys with no
                            /// shared wording to keep in sync.
                            /// </summary>
                            public static string NoProfilesAssigned { get { return ResolveTranslation("NoProfilesAssigned", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "No Profiles Assigned" }, }); } }
                            public static string UnassignThisProfileWithColon { get { return UnassignThisProfile + ":"; } }
                            public static string UnassignThisProfile { get { return ResolveTranslation("UnassignThisProfile", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unassign this profile" }, }); } }
                        }

                        public static partial class Import
                        {
                            public static string DiagramNotBlankWithColon { get { return DiagramNotBlank + ":"; } }
                            /// <summary>
                            /// DiagramNotBlank is a short title. DeleteAllConfirmation below is a
                            /// longer body that warns that every existing object on the diagram
                            /// will be removed before proceeding.
                            /// </summary>
                            public static string DiagramNotBlank { get { return ResolveTranslation("DiagramNotBlank", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Diagram Not Blank" }, }); } }
                            public static string DeleteAllConfirmationWithColon { get { return DeleteAllConfirmation + ":"; } }
                            /// <summary>
                            /// Three sentences are joined with single System.Environment.NewLine
                            /// values, so each appears on its own line with no blank line between
                            /// them. The separators are built on each read, like the other
                            /// concatenated messages.
                            /// </summary>
                            public static string DeleteAllConfirmation { get { return ResolveTranslation("DeleteAllConfirmation", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The blast layout diagram contains some data." + System.Environment.NewLine + "This operation will remove all the existing objects from the diagram." + System.Environment.NewLine + "Are you sure you want to proceed?" }, }); } }
                            public static string ImportingWithColon { get { return Importing + ":"; } }
                            /// <summary>
                            /// {0} takes the file being imported and must be filled in with
                            /// string.Format or an equivalent. The trailing "..." stays part of the
                            /// English value, so the WithColon form ends in "...:".
                            /// </summary>
                            public static string Importing { get { return ResolveTranslation("Importing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Importing Data from file {0}..." }, }); } }
                            /// <summary>
                            /// Reads DataImportError and appends ":". Like every WithColon property
                            /// here, it is evaluated afresh on each access and stores nothing.
                            /// </summary>
                            public static string DataImportErrorWithColon { get { return DataImportError + ":"; } }
                        }
                    }
                }
            }
        }
    }
}
