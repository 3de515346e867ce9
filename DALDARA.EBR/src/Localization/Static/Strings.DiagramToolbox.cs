/*
 * Supplies the display strings for a diagram layout screen, grouped into nested static partial
 * classes under Strings: data import messages, area type names, text format toolbar entries, and
 * the pattern, annotation, surface delay and timing toolbox panels. Every plain text property
 * passes a literal key and a new TranslationItem to ResolveTranslation and returns its result
 * unchanged. That item carries AppType.EBR, Language.English and the English wording. Every
 * WithColon property reads its plain sibling and appends ':'. No field stores a result, so each
 * read of either kind calls ResolveTranslation again, and a WithColon read costs exactly one such
 * call.
 */
namespace DALDARA.EBR.Localization.Static
{
    /// <summary>
    /// Strings used by the application.
    /// </summary>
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

                        public static partial class Import
                        {
                            /// <summary>
                            /// en-US: Data Import Error
                            /// </summary>
                            public static string DataImportError
                            {
                                // Nothing in this getter keeps the resolved text. Whether a read
                                // made after a culture change sees different wording depends only
                                // on what ResolveTranslation returns at that moment.
                                get
                                {
                                    // The key 'DataImportError' is a string literal rather than
                                    // nameof(DataImportError). Renaming the property keeps the old
                                    // key, and editing the literal changes the key without any
                                    // compiler error or warning.
                                    return ResolveTranslation(
                                        "DataImportError",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Import Error" }
                                        );
                                }
                            }

                            /// <summary>
                            /// Derived from FailedMessage. That English text already ends with a
                            /// full stop, so the result is 'Failed to import data from file.
                            /// Unexpected error.:' with the colon directly after the period.
                            /// </summary>
                            public static string FailedMessageWithColon
                            {
                                get
                                {
                                    // FailedMessage is read through its getter rather than from a
                                    // saved copy, so the colon form matches the plain form on
                                    // every call. If the resolved text were null, C# string
                                    // concatenation would treat it as empty and this would return
                                    // just ':'.
                                    return FailedMessage + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Failed to import data from file. Unexpected error.
                            /// </summary>
                            public static string FailedMessage
                            {
                                // The English value holds two sentences in one item. Both are
                                // resolved together under the single key 'FailedMessage' and
                                // cannot be obtained separately through this property.
                                get
                                {
                                    // A new TranslationItem is created by object initializer on
                                    // each read. The object handed to ResolveTranslation is never
                                    // the same instance twice, neither across properties nor
                                    // across reads of this one.
                                    return ResolveTranslation(
                                        "FailedMessage",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Failed to import data from file. Unexpected error." }
                                        );
                                }
                            }

                            /// <summary>
                            /// With the English value this yields 'Select Files To Import From:'.
                            /// The colon is a fixed ASCII character added after resolution, so it
                            /// is the same in every culture, whatever punctuation the translated
                            /// text itself uses.
                            /// </summary>
                            public static string SelectFilesWithColon
                            {
                                get
                                {
                                    // An empty resolved SelectFiles would still produce ':' here,
                                    // because the concatenation does not inspect the left-hand
                                    // side before adding the colon.
                                    return SelectFiles + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Select Files To Import From
                            /// </summary>
                            public static string SelectFiles
                            {
                                // This getter follows the same shape as every plain getter in the
                                // file: key literal, English item, direct return. There is no
                                // try/catch, so any exception raised by ResolveTranslation reaches
                                // the caller unchanged.
                                get
                                {
                                    // The title casing of 'Select Files To Import From' is stored
                                    // in the literal itself. No code here changes letter case, so
                                    // a different capitalisation has to be written into the
                                    // literal.
                                    return ResolveTranslation(
                                        "SelectFiles",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Files To Import From" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Supported Files' becomes 'Supported Files:'. Plain and colon forms
                            /// are separate members, so a caller chooses the punctuation by
                            /// choosing which property to read.
                            /// </summary>
                            public static string SupportedFilesWithColon
                            {
                                get
                                {
                                    return SupportedFiles + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Supported Files
                            /// </summary>
                            public static string SupportedFiles
                            {
                                get
                                {
                                    // The key 'SupportedFiles' equals the property name, as every
                                    // key in the Import class does, although the match is kept by
                                    // hand in the literal.
                                    return ResolveTranslation(
                                        "SupportedFiles",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Supported Files" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Data Import Result' becomes 'Data Import Result:', built the same
                            /// way as the other Import colon members.
                            /// </summary>
                            public static string DataImportResultWithColon
                            {
                                get
                                {
                                    return DataImportResult + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Data Import Result
                            /// </summary>
                            public static string DataImportResult
                            {
                                get
                                {
                                    // The keys 'DataImportResult' and 'DataImportError' share the
                                    // 'DataImport' prefix but are distinct strings. The result
                                    // title and the error title are therefore resolved
                                    // independently.
                                    return ResolveTranslation(
                                        "DataImportResult",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Import Result" }
                                        );
                                }
                            }

                            /// <summary>
                            /// The English sentence ends with 'the following referenced products
                            /// were not found on the shot', and this member adds only ':' after it.
                            /// No product names are appended by this property.
                            /// </summary>
                            public static string SurfaceConnectionsOmittedWithColon
                            {
                                get
                                {
                                    return SurfaceConnectionsOmitted + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Surface  connections were omitted because the following referenced products were not found on the shot
                            /// </summary>
                            public static string SurfaceConnectionsOmitted
                            {
                                get
                                {
                                    // The summary above copies the English value by hand, and
                                    // nothing links the two. Editing the literal leaves the
                                    // summary as it was, and editing the summary changes nothing
                                    // at run time.
                                    return ResolveTranslation(
                                        "SurfaceConnectionsOmitted",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Surface  connections were omitted because the following referenced products were not found on the shot" }
                                        );
                                }
                            }
                        }

                        public static partial class AreaTypes
                        {
                            /// <summary>
                            /// First label of the AreaTypes group: 'Conventional' becomes
                            /// 'Conventional:'.
                            /// </summary>
                            public static string ConventionalWithColon
                            {
                                get
                                {
                                    return Conventional + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Conventional
                            /// </summary>
                            public static string Conventional
                            {
                                get
                                {
                                    // Key and English value are the same single word,
                                    // 'Conventional', as they are for 'Other' at the end of this
                                    // class.
                                    return ResolveTranslation(
                                        "Conventional",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Conventional" }
                                        );
                                }
                            }

                            /// <summary>
                            /// The English value 'Center Start/Breakout' contains a slash and
                            /// spaces, while the key 'CenterStartBreakout' is the same words with
                            /// both removed. The colon form is 'Center Start/Breakout:'.
                            /// </summary>
                            public static string CenterStartBreakoutWithColon
                            {
                                get
                                {
                                    return CenterStartBreakout + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Center Start/Breakout
                            /// </summary>
                            public static string CenterStartBreakout
                            {
                                get
                                {
                                    // The TranslationItem is built inline as the second argument,
                                    // after the key. Every getter in this file uses that argument
                                    // order.
                                    return ResolveTranslation(
                                        "CenterStartBreakout",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Center Start/Breakout" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Corner/Open End' becomes 'Corner/Open End:'. As with
                            /// CenterStartBreakout, the slash is part of the English wording only
                            /// and does not appear in the key.
                            /// </summary>
                            public static string CornerOpenEndWithColon
                            {
                                get
                                {
                                    return CornerOpenEnd + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Corner/Open End
                            /// </summary>
                            public static string CornerOpenEnd
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "CornerOpenEnd",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Corner/Open End" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Sinking Cut/Ditch' gives 'Sinking Cut/Ditch:'. The slash sits
                            /// before the colon, unchanged.
                            /// </summary>
                            public static string SinkingCutDitchWithColon
                            {
                                get
                                {
                                    return SinkingCutDitch + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Sinking Cut/Ditch
                            /// </summary>
                            public static string SinkingCutDitch
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "SinkingCutDitch",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Sinking Cut/Ditch" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Multiple Patterns' becomes 'Multiple Patterns:'.
                            /// </summary>
                            public static string MultiplePatternsWithColon
                            {
                                get
                                {
                                    return MultiplePatterns + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Multiple Patterns
                            /// </summary>
                            public static string MultiplePatterns
                            {
                                get
                                {
                                    // The plural 'Multiple Patterns' is stored as a fixed phrase.
                                    // No count or pluralisation logic is applied anywhere in this
                                    // getter.
                                    return ResolveTranslation(
                                        "MultiplePatterns",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple Patterns" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Other' becomes 'Other:', the last of the AreaTypes labels.
                            /// </summary>
                            public static string OtherWithColon
                            {
                                get
                                {
                                    return Other + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Other
                            /// </summary>
                            public static string Other
                            {
                                get
                                {
                                    // The key passed is just 'Other', with no prefix naming
                                    // AreaTypes or Diagram. The literal alone does not say which
                                    // group the word belongs to; that nesting exists only in the
                                    // C# class names.
                                    return ResolveTranslation(
                                        "Other",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Other" }
                                        );
                                }
                            }
                        }

                        public static partial class TextFormatToolbar
                        {
                            /// <summary>
                            /// 'Text Options...' ends in three dots, so the colon form reads 'Text
                            /// Options...:' with the colon after the dots.
                            /// </summary>
                            public static string TextOptionsWithColon
                            {
                                get
                                {
                                    return TextOptions + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Text Options...
                            /// </summary>
                            public static string TextOptions
                            {
                                get
                                {
                                    // The dots are three separate '.' characters in the literal,
                                    // not a single ellipsis character. Any string comparison
                                    // against this English text has to use the same three
                                    // characters.
                                    return ResolveTranslation(
                                        "TextOptions",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Text Options..." }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Bench' becomes 'Bench:'. This class keeps feature names such as
                            /// Bench, Toe and Water in the same flat list as the Bold, Italics and
                            /// Underline style names.
                            /// </summary>
                            public static string BenchWithColon
                            {
                                get
                                {
                                    return Bench + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Bench
                            /// </summary>
                            public static string Bench
                            {
                                get
                                {
                                    // Single-word key and value 'Bench'. Like every member of
                                    // TextFormatToolbar, it is sent with AppType.EBR and
                                    // Language.English.
                                    return ResolveTranslation(
                                        "Bench",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Bench" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Boulder' becomes 'Boulder:'.
                            /// </summary>
                            public static string BoulderWithColon
                            {
                                get
                                {
                                    return Boulder + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Boulder
                            /// </summary>
                            public static string Boulder
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Boulder",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Boulder" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Free Face' becomes 'Free Face:'. The key 'FreeFace' drops the space
                            /// that the value contains.
                            /// </summary>
                            public static string FreeFaceWithColon
                            {
                                get
                                {
                                    return FreeFace + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Free Face
                            /// </summary>
                            public static string FreeFace
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "FreeFace",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Free Face" }
                                        );
                                }
                            }

                            /// <summary>
                            /// The acronym stays in capitals in both key and value, so the colon
                            /// form is 'GPS:'.
                            /// </summary>
                            public static string GPSWithColon
                            {
                                get
                                {
                                    return GPS + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: GPS
                            /// </summary>
                            public static string GPS
                            {
                                get
                                {
                                    // 'GPS' is the only all-capital key in TextFormatToolbar;
                                    // every other key in the class uses mixed case.
                                    return ResolveTranslation(
                                        "GPS",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "GPS" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Muck Pile' becomes 'Muck Pile:'.
                            /// </summary>
                            public static string MuckPileWithColon
                            {
                                get
                                {
                                    return MuckPile + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Muck Pile
                            /// </summary>
                            public static string MuckPile
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "MuckPile",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Muck Pile" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Nearest Structure' becomes 'Nearest Structure:'.
                            /// </summary>
                            public static string NearestStructureWithColon
                            {
                                get
                                {
                                    return NearestStructure + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Nearest Structure
                            /// </summary>
                            public static string NearestStructure
                            {
                                get
                                {
                                    // The value 'Nearest Structure' capitalises both words. The
                                    // other multi-word entries of this class do the same, apart
                                    // from 'Pre-split'.
                                    return ResolveTranslation(
                                        "NearestStructure",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Nearest Structure" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Open Face' becomes 'Open Face:'. OpenFace and FreeFace are separate
                            /// keys with separate values, though both end in 'Face'.
                            /// </summary>
                            public static string OpenFaceWithColon
                            {
                                get
                                {
                                    return OpenFace + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Open Face
                            /// </summary>
                            public static string OpenFace
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "OpenFace",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Open Face" }
                                        );
                                }
                            }

                            /// <summary>
                            /// The English value is 'Pre-split', with a hyphen and a lower-case s,
                            /// while the key 'PreSplit' has neither. The colon form is therefore
                            /// 'Pre-split:'.
                            /// </summary>
                            public static string PreSplitWithColon
                            {
                                get
                                {
                                    return PreSplit + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Pre-split
                            /// </summary>
                            public static string PreSplit
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "PreSplit",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pre-split" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Ramp' becomes 'Ramp:'.
                            /// </summary>
                            public static string RampWithColon
                            {
                                get
                                {
                                    return Ramp + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Ramp
                            /// </summary>
                            public static string Ramp
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Ramp",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Ramp" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Seismograph' becomes 'Seismograph:'.
                            /// </summary>
                            public static string SeismographWithColon
                            {
                                get
                                {
                                    return Seismograph + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Seismograph
                            /// </summary>
                            public static string Seismograph
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Seismograph",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Seismograph" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Starting Hole' becomes 'Starting Hole:'.
                            /// </summary>
                            public static string StartingHoleWithColon
                            {
                                get
                                {
                                    return StartingHole + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Starting Hole
                            /// </summary>
                            public static string StartingHole
                            {
                                get
                                {
                                    // The key 'StartingHole' maps to the two-word value 'Starting
                                    // Hole'; only the value carries the space.
                                    return ResolveTranslation(
                                        "StartingHole",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Starting Hole" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Toe' becomes 'Toe:'.
                            /// </summary>
                            public static string ToeWithColon
                            {
                                get
                                {
                                    return Toe + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Toe
                            /// </summary>
                            public static string Toe
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Toe",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Toe" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Wall' becomes 'Wall:'.
                            /// </summary>
                            public static string WallWithColon
                            {
                                get
                                {
                                    return Wall + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Wall
                            /// </summary>
                            public static string Wall
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Wall",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Wall" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Water' becomes 'Water:'.
                            /// </summary>
                            public static string WaterWithColon
                            {
                                get
                                {
                                    return Water + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Water
                            /// </summary>
                            public static string Water
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Water",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Water" }
                                        );
                                }
                            }

                            /// <summary>
                            /// From here the class holds text style names: 'Bold' becomes 'Bold:'.
                            /// </summary>
                            public static string BoldWithColon
                            {
                                get
                                {
                                    return Bold + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Bold
                            /// </summary>
                            public static string Bold
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Bold",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Bold" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Italics' becomes 'Italics:'. Key and value both use the form
                            /// 'Italics', not 'Italic'.
                            /// </summary>
                            public static string ItalicsWithColon
                            {
                                get
                                {
                                    return Italics + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Italics
                            /// </summary>
                            public static string Italics
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Italics",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Italics" }
                                        );
                                }
                            }

                            /// <summary>
                            /// 'Underline' becomes 'Underline:', the last entry of
                            /// TextFormatToolbar.
                            /// </summary>
                            public static string UnderlineWithColon
                            {
                                get
                                {
                                    return Underline + ":";
                                }
                            }

                            /// <summary>
                            /// en-US: Underline
                            /// </summary>
                            public static string Underline
                            {
                                get
                                {
                                    return ResolveTranslation(
                                        "Underline",
                                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Underline" }
                                        );
                                }
                            }
                        }

                        public static partial class Toolbox
                        {
                            public static partial class Patterns
                            {
                                /// <summary>
                                /// In Toolbox.Patterns, Title resolves to English 'Add Pattern', so
                                /// TitleWithColon gives 'Add Pattern:'. The property is named
                                /// Title, but its English wording is an action phrase.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get
                                    {
                                        return Title + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Add Pattern
                                /// </summary>
                                public static string Title
                                {
                                    get
                                    {
                                        // The same 'Title' literal is also passed by
                                        // Annotations.Title, SurfaceDelays.Title and Timing.Title,
                                        // with the English values 'Annotations', 'Surface Delays'
                                        // and 'Timing'. The key string alone does not tell these
                                        // four apart.
                                        return ResolveTranslation(
                                            "Title",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Add Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Pattern Hole' becomes 'Pattern Hole:'.
                                /// </summary>
                                public static string PatternHoleWithColon
                                {
                                    get
                                    {
                                        return PatternHole + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Pattern Hole
                                /// </summary>
                                public static string PatternHole
                                {
                                    get
                                    {
                                        // The key 'PatternHole' is singular. The plural hole
                                        // wording in this class uses separate keys, such as
                                        // 'NonPatternHolesShort'.
                                        return ResolveTranslation(
                                            "PatternHole",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern Hole" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Non-Pattern Hole' becomes 'Non-Pattern Hole:'. The hyphen
                                /// exists only in the value, not in the key 'NonPatternHole'.
                                /// </summary>
                                public static string NonPatternHoleWithColon
                                {
                                    get
                                    {
                                        return NonPatternHole + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Non-Pattern Hole
                                /// </summary>
                                public static string NonPatternHole
                                {
                                    get
                                    {
                                        // The singular NonPatternHole and the plural
                                        // NonPatternHolesShort are different keys. Each is
                                        // resolved on its own, although one wording is the plural
                                        // of the other.
                                        return ResolveTranslation(
                                            "NonPatternHole",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Non-Pattern Hole" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Rectangle Pattern' becomes 'Rectangle Pattern:'.
                                /// </summary>
                                public static string RectanglePatternWithColon
                                {
                                    get
                                    {
                                        return RectanglePattern + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Rectangle Pattern
                                /// </summary>
                                public static string RectanglePattern
                                {
                                    get
                                    {
                                        // The long name 'Rectangle Pattern' pairs with
                                        // RectangleShort, whose English value drops the word
                                        // 'Pattern' and is just 'Rectangle'.
                                        return ResolveTranslation(
                                            "RectanglePattern",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rectangle Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Parallelogram Left Pattern' becomes 'Parallelogram Left
                                /// Pattern:'.
                                /// </summary>
                                public static string ParallelogramLeftPatternWithColon
                                {
                                    get
                                    {
                                        return ParallelogramLeftPattern + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Parallelogram Left Pattern
                                /// </summary>
                                public static string ParallelogramLeftPattern
                                {
                                    get
                                    {
                                        // The left and right parallelogram names are two
                                        // independent keys. Nothing derives one from the other, so
                                        // each is resolved separately.
                                        return ResolveTranslation(
                                            "ParallelogramLeftPattern",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Parallelogram Left Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Parallelogram Right Pattern' becomes 'Parallelogram Right
                                /// Pattern:'.
                                /// </summary>
                                public static string ParallelogramRightPatternWithColon
                                {
                                    get
                                    {
                                        return ParallelogramRightPattern + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Parallelogram Right Pattern
                                /// </summary>
                                public static string ParallelogramRightPattern
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "ParallelogramRightPattern",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Parallelogram Right Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Staggered Left Pattern' becomes 'Staggered Left Pattern:'.
                                /// </summary>
                                public static string StaggeredLeftPatternWithColon
                                {
                                    get
                                    {
                                        return StaggeredLeftPattern + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Staggered Left Pattern
                                /// </summary>
                                public static string StaggeredLeftPattern
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "StaggeredLeftPattern",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Staggered Left Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Staggered Right Pattern' becomes 'Staggered Right Pattern:'.
                                /// </summary>
                                public static string StaggeredRightPatternWithColon
                                {
                                    get
                                    {
                                        return StaggeredRightPattern + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Staggered Right Pattern
                                /// </summary>
                                public static string StaggeredRightPattern
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "StaggeredRightPattern",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Staggered Right Pattern" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Pattern Of Non-Pattern Holes' becomes 'Pattern Of Non-Pattern
                                /// Holes:'.
                                /// </summary>
                                public static string PatternOfNonPatternHolesWithColon
                                {
                                    get
                                    {
                                        return PatternOfNonPatternHoles + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Pattern Of Non-Pattern Holes
                                /// </summary>
                                public static string PatternOfNonPatternHoles
                                {
                                    get
                                    {
                                        // This long form matches NonPatternHolesShort, whose value
                                        // is 'Non-Pattern Holes'. The capital O in 'Of' is part of
                                        // the stored English value.
                                        return ResolveTranslation(
                                            "PatternOfNonPatternHoles",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern Of Non-Pattern Holes" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Rectangle' becomes 'Rectangle:'. Annotations.RectangleWithColon
                                /// returns the same English text, but under a different key.
                                /// </summary>
                                public static string RectangleShortWithColon
                                {
                                    get
                                    {
                                        return RectangleShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Rectangle
                                /// </summary>
                                public static string RectangleShort
                                {
                                    get
                                    {
                                        // The key 'RectangleShort' differs from the key
                                        // 'Rectangle' used in Annotations, though both English
                                        // values are 'Rectangle'. The pattern shape name and the
                                        // drawing shape name are therefore looked up separately.
                                        return ResolveTranslation(
                                            "RectangleShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rectangle" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Staggered Left' becomes 'Staggered Left:', the short
                                /// counterpart of 'Staggered Left Pattern'.
                                /// </summary>
                                public static string StaggeredLeftShortWithColon
                                {
                                    get
                                    {
                                        return StaggeredLeftShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Staggered Left
                                /// </summary>
                                public static string StaggeredLeftShort
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "StaggeredLeftShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Staggered Left" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Staggered Right' becomes 'Staggered Right:', the short
                                /// counterpart of 'Staggered Right Pattern'.
                                /// </summary>
                                public static string StaggeredRightShortWithColon
                                {
                                    get
                                    {
                                        return StaggeredRightShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Staggered Right
                                /// </summary>
                                public static string StaggeredRightShort
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "StaggeredRightShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Staggered Right" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Parallelogram Left' becomes 'Parallelogram Left:'.
                                /// </summary>
                                public static string ParallelogramLeftShortWithColon
                                {
                                    get
                                    {
                                        return ParallelogramLeftShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Parallelogram Left
                                /// </summary>
                                public static string ParallelogramLeftShort
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "ParallelogramLeftShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Parallelogram Left" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Parallelogram Right' becomes 'Parallelogram Right:'.
                                /// </summary>
                                public static string ParallelogramRightShortWithColon
                                {
                                    get
                                    {
                                        return ParallelogramRightShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Parallelogram Right
                                /// </summary>
                                public static string ParallelogramRightShort
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "ParallelogramRightShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Parallelogram Right" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Non-Pattern Holes' becomes 'Non-Pattern Holes:'.
                                /// </summary>
                                public static string NonPatternHolesShortWithColon
                                {
                                    get
                                    {
                                        return NonPatternHolesShort + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Non-Pattern Holes
                                /// </summary>
                                public static string NonPatternHolesShort
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "NonPatternHolesShort",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Non-Pattern Holes" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Undefined' becomes 'Undefined:'.
                                /// </summary>
                                public static string UndefinedWithColon
                                {
                                    get
                                    {
                                        return Undefined + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Undefined
                                /// </summary>
                                public static string Undefined
                                {
                                    get
                                    {
                                        // The word 'Undefined' is ordinary display text passed to
                                        // ResolveTranslation like the pattern names around it. It
                                        // is not a marker value in this code.
                                        return ResolveTranslation(
                                            "Undefined",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Undefined" }
                                            );
                                    }
                                }
                            }

                            public static partial class Annotations
                            {
                                /// <summary>
                                /// In Annotations, TitleWithColon gives 'Annotations:' from the
                                /// English value.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get
                                    {
                                        return Title + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Annotations
                                /// </summary>
                                public static string Title
                                {
                                    get
                                    {
                                        // This is the same 'Title' literal as in Patterns,
                                        // SurfaceDelays and Timing, paired here with the English
                                        // value 'Annotations'.
                                        return ResolveTranslation(
                                            "Title",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Annotations" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Text Mode' becomes 'Text Mode:'.
                                /// </summary>
                                public static string TextModeWithColon
                                {
                                    get
                                    {
                                        return TextMode + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Text Mode
                                /// </summary>
                                public static string TextMode
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "TextMode",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Text Mode" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Draw Lines' becomes 'Draw Lines:'.
                                /// </summary>
                                public static string DrawLinesWithColon
                                {
                                    get
                                    {
                                        return DrawLines + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Draw Lines
                                /// </summary>
                                public static string DrawLines
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "DrawLines",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Draw Lines" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Select Lines' becomes 'Select Lines:'. SelectShapes further
                                /// down is a separate key with its own value.
                                /// </summary>
                                public static string SelectLinesWithColon
                                {
                                    get
                                    {
                                        return SelectLines + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Select Lines
                                /// </summary>
                                public static string SelectLines
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "SelectLines",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Lines" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// The property and key read 'EraserPartsOfLines', while the
                                /// English value is 'Erase Parts of Lines'. The colon form is
                                /// therefore 'Erase Parts of Lines:'.
                                /// </summary>
                                public static string EraserPartsOfLinesWithColon
                                {
                                    get
                                    {
                                        return EraserPartsOfLines + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Erase Parts of Lines
                                /// </summary>
                                public static string EraserPartsOfLines
                                {
                                    get
                                    {
                                        // This text is looked up with the key 'EraserPartsOfLines'
                                        // exactly as written. A key spelled from the English
                                        // wording would be a different string.
                                        return ResolveTranslation(
                                            "EraserPartsOfLines",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Erase Parts of Lines" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Erase Entire Lines' becomes 'Erase Entire Lines:'.
                                /// </summary>
                                public static string EraseEntireLinesWithColon
                                {
                                    get
                                    {
                                        return EraseEntireLines + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Erase Entire Lines
                                /// </summary>
                                public static string EraseEntireLines
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "EraseEntireLines",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Erase Entire Lines" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Select Shapes' becomes 'Select Shapes:'.
                                /// </summary>
                                public static string SelectShapesWithColon
                                {
                                    get
                                    {
                                        return SelectShapes + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Select Shapes
                                /// </summary>
                                public static string SelectShapes
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "SelectShapes",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Shapes" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Straight Line' becomes 'Straight Line:'.
                                /// </summary>
                                public static string StraightLineWithColon
                                {
                                    get
                                    {
                                        return StraightLine + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Straight Line
                                /// </summary>
                                public static string StraightLine
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "StraightLine",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Straight Line" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Rectangle' becomes 'Rectangle:'.
                                /// </summary>
                                public static string RectangleWithColon
                                {
                                    get
                                    {
                                        return Rectangle + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Rectangle
                                /// </summary>
                                public static string Rectangle
                                {
                                    get
                                    {
                                        // The key 'Rectangle' here and the key 'RectangleShort' in
                                        // Patterns both carry the English value 'Rectangle'.
                                        // Changing this literal affects only the annotation
                                        // shape's text.
                                        return ResolveTranslation(
                                            "Rectangle",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Rectangle" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Ellipse or Circle' becomes 'Ellipse or Circle:', keeping the
                                /// lower-case 'or' stored in the value.
                                /// </summary>
                                public static string EllipseOrCircleWithColon
                                {
                                    get
                                    {
                                        return EllipseOrCircle + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Ellipse or Circle
                                /// </summary>
                                public static string EllipseOrCircle
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "EllipseOrCircle",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Ellipse or Circle" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Erase Shapes' becomes 'Erase Shapes:'.
                                /// </summary>
                                public static string EraseShapesWithColon
                                {
                                    get
                                    {
                                        return EraseShapes + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Erase Shapes
                                /// </summary>
                                public static string EraseShapes
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "EraseShapes",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Erase Shapes" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Erase All Graphics' becomes 'Erase All Graphics:'.
                                /// </summary>
                                public static string EraseAllGraphicsWithColon
                                {
                                    get
                                    {
                                        return EraseAllGraphics + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Erase All Graphics
                                /// </summary>
                                public static string EraseAllGraphics
                                {
                                    get
                                    {
                                        // EraseAllGraphics holds the short action name. The
                                        // two-line confirmation text that goes with it is the
                                        // separate key 'EraseAllGraphicsMessage' below.
                                        return ResolveTranslation(
                                            "EraseAllGraphics",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Erase All Graphics" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// The colon lands after the final question mark, so the second
                                /// line of the message ends with 'Are you sure you want to
                                /// proceed?:'.
                                /// </summary>
                                public static string EraseAllGraphicsMessageWithColon
                                {
                                    get
                                    {
                                        return EraseAllGraphicsMessage + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: This operation will remove all the graphics from the diagram.{0}Are you sure you want to proceed?
                                /// </summary>
                                public static string EraseAllGraphicsMessage
                                {
                                    // The summary above shows {0} where the code inserts
                                    // System.Environment.NewLine. The English value therefore
                                    // contains no placeholder and is already two lines without any
                                    // formatting call.
                                    get
                                    {
                                        // System.Environment.NewLine is a property, not a
                                        // constant, so this concatenation runs on every read. It
                                        // uses the running platform's line break: "\r\n" on
                                        // Windows and "\n" on Unix-like systems.
                                        return ResolveTranslation(
                                            "EraseAllGraphicsMessage",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This operation will remove all the graphics from the diagram." + System.Environment.NewLine + "Are you sure you want to proceed?" }
                                            );
                                    }
                                }
                            }

                            public static partial class SurfaceDelays
                            {
                                /// <summary>
                                /// In SurfaceDelays, TitleWithColon gives 'Surface Delays:'.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get
                                    {
                                        return Title + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Surface Delays
                                /// </summary>
                                public static string Title
                                {
                                    get
                                    {
                                        // This is the third use of the bare 'Title' key in this
                                        // file, here with the English value 'Surface Delays'.
                                        return ResolveTranslation(
                                            "Title",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Surface Delays" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Combine...' ends in three dots, so the colon form is
                                /// 'Combine...:'.
                                /// </summary>
                                public static string CombineWithColon
                                {
                                    get
                                    {
                                        return Combine + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Combine...
                                /// </summary>
                                public static string Combine
                                {
                                    get
                                    {
                                        // Combine holds the short text. The sentence 'Create a
                                        // combined delay.' is the separate key 'CombineTooltip',
                                        // so the two are resolved independently.
                                        return ResolveTranslation(
                                            "Combine",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Combine..." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Custom...' becomes 'Custom...:', with the dots kept before the
                                /// colon.
                                /// </summary>
                                public static string CustomWithColon
                                {
                                    get
                                    {
                                        return Custom + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Custom...
                                /// </summary>
                                public static string Custom
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "Custom",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Custom..." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// The tooltip already ends in a full stop, so the colon form is
                                /// 'Create a combined delay.:'.
                                /// </summary>
                                public static string CombineTooltipWithColon
                                {
                                    get
                                    {
                                        return CombineTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create a combined delay.
                                /// </summary>
                                public static string CombineTooltip
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "CombineTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create a combined delay." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// Built the same way as CombineTooltipWithColon: 'Create a custom
                                /// delay.' becomes 'Create a custom delay.:'.
                                /// </summary>
                                public static string CustomTooltipWithColon
                                {
                                    get
                                    {
                                        return CustomTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create a custom delay.
                                /// </summary>
                                public static string CustomTooltip
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "CustomTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create a custom delay." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Cord' becomes 'Cord:'.
                                /// </summary>
                                public static string CordWithColon
                                {
                                    get
                                    {
                                        return Cord + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Cord
                                /// </summary>
                                public static string Cord
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "Cord",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cord" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Tube' becomes 'Tube:'.
                                /// </summary>
                                public static string TubeWithColon
                                {
                                    get
                                    {
                                        return Tube + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Tube
                                /// </summary>
                                public static string Tube
                                {
                                    get
                                    {
                                        // Cord and Tube are separate single-word keys in
                                        // SurfaceDelays. Nothing here ties either word to a delay
                                        // value or product.
                                        return ResolveTranslation(
                                            "Tube",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Tube" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Create Combined Delay' becomes 'Create Combined Delay:'.
                                /// </summary>
                                public static string CreateCombinedDelayWithColon
                                {
                                    get
                                    {
                                        return CreateCombinedDelay + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create Combined Delay
                                /// </summary>
                                public static string CreateCombinedDelay
                                {
                                    get
                                    {
                                        // The title-cased 'Create Combined Delay' is a different
                                        // key from the sentence-cased tooltip 'Create a combined
                                        // delay.', so the two wordings are resolved independently.
                                        return ResolveTranslation(
                                            "CreateCombinedDelay",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create Combined Delay" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Create Custom Delay' becomes 'Create Custom Delay:'.
                                /// </summary>
                                public static string CreateCustomDelayWithColon
                                {
                                    get
                                    {
                                        return CreateCustomDelay + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create Custom Delay
                                /// </summary>
                                public static string CreateCustomDelay
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "CreateCustomDelay",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create Custom Delay" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// The tooltip ends in a full stop, so the result is 'Create a
                                /// custom delay using a specified delay value.:'.
                                /// </summary>
                                public static string CustomDelayOKTooltipWithColon
                                {
                                    get
                                    {
                                        return CustomDelayOKTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create a custom delay using a specified delay value.
                                /// </summary>
                                public static string CustomDelayOKTooltip
                                {
                                    get
                                    {
                                        // The text mentions a specified delay value, but no value
                                        // is formatted in. The string contains no placeholder.
                                        return ResolveTranslation(
                                            "CustomDelayOKTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create a custom delay using a specified delay value." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Cancel creating a custom delay.' becomes 'Cancel creating a
                                /// custom delay.:'.
                                /// </summary>
                                public static string CustomDelayCancelTooltipWithColon
                                {
                                    get
                                    {
                                        return CustomDelayCancelTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Cancel creating a custom delay.
                                /// </summary>
                                public static string CustomDelayCancelTooltip
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "CustomDelayCancelTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cancel creating a custom delay." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Create a combined delay from 2 or 3 products.' becomes the same
                                /// sentence followed by ':'.
                                /// </summary>
                                public static string CombinedDelayOKTooltipWithColon
                                {
                                    get
                                    {
                                        return CombinedDelayOKTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Create a combined delay from 2 or 3 products.
                                /// </summary>
                                public static string CombinedDelayOKTooltip
                                {
                                    get
                                    {
                                        // The counts 2 and 3 are written into the English literal
                                        // as digits. They are text only and are not checked or
                                        // computed here.
                                        return ResolveTranslation(
                                            "CombinedDelayOKTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Create a combined delay from 2 or 3 products." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// Colon form of the delay count tooltip. The colon follows the
                                /// final '3.' of the English text.
                                /// </summary>
                                public static string DelayCountTooltipWithColon
                                {
                                    get
                                    {
                                        return DelayCountTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: The number delays, of this type, to combine. Can be 1, 2, or 3.
                                /// </summary>
                                public static string DelayCountTooltip
                                {
                                    get
                                    {
                                        // The range 1 to 3 in this text is only wording; this
                                        // property performs no check on any count.
                                        return ResolveTranslation(
                                            "DelayCountTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The number delays, of this type, to combine. Can be 1, 2, or 3." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Cancel creating a combined delay.' becomes 'Cancel creating a
                                /// combined delay.:'.
                                /// </summary>
                                public static string CombinedDelayCancelTooltipWithColon
                                {
                                    get
                                    {
                                        return CombinedDelayCancelTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Cancel creating a combined delay.
                                /// </summary>
                                public static string CombinedDelayCancelTooltip
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "CombinedDelayCancelTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cancel creating a combined delay." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Delete this surface delay.' becomes 'Delete this surface
                                /// delay.:'.
                                /// </summary>
                                public static string DeleteTooltipWithColon
                                {
                                    get
                                    {
                                        return DeleteTooltip + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Delete this surface delay.
                                /// </summary>
                                public static string DeleteTooltip
                                {
                                    get
                                    {
                                        return ResolveTranslation(
                                            "DeleteTooltip",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delete this surface delay." }
                                            );
                                    }
                                }

                                /// <summary>
                                /// 'Delete Delay?' becomes 'Delete Delay?:', with the colon placed
                                /// after the question mark.
                                /// </summary>
                                public static string DeleteQuestionTitleWithColon
                                {
                                    get
                                    {
                                        return DeleteQuestionTitle + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Delete Delay?
                                /// </summary>
                                public static string DeleteQuestionTitle
                                {
                                    get
                                    {
                                        // DeleteQuestionTitle and DeleteQuestionMessage are
                                        // separate keys. The short question and the long message
                                        // are therefore resolved independently.
                                        return ResolveTranslation(
                                            "DeleteQuestionTitle",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delete Delay?" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// The colon is appended after 'combined delay?' and the {0}
                                /// placeholder is kept, so either the plain form or the colon form
                                /// can be passed to string.Format.
                                /// </summary>
                                public static string DeleteQuestionMessageWithColon
                                {
                                    get
                                    {
                                        return DeleteQuestionMessage + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: The selected delay is in use by {0} hole ties. {1}{1}Are you sure you want to delete the selected combined delay?
                                /// </summary>
                                public static string DeleteQuestionMessage
                                {
                                    // The English value is a composite format string. For example,
                                    // string.Format(DeleteQuestionMessage, 4) gives 'The selected
                                    // delay is in use by 4 hole ties. ', then two line breaks,
                                    // then the question. Any literal brace in this text would have
                                    // to be doubled for string.Format to accept it.
                                    get
                                    {
                                        // The summary above shows {1} for the line breaks, but the
                                        // code inserts System.Environment.NewLine twice, so the
                                        // value contains only {0}. An extra argument, as in
                                        // string.Format(text, 4, Environment.NewLine), is accepted
                                        // and ignored.
                                        return ResolveTranslation(
                                            "DeleteQuestionMessage",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The selected delay is in use by {0} hole ties. " + System.Environment.NewLine + System.Environment.NewLine + "Are you sure you want to delete the selected combined delay?" }
                                            );
                                    }
                                }
                            }

                            public static partial class Timing
                            {
                                /// <summary>
                                /// In Timing, TitleWithColon gives 'Timing:'.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get
                                    {
                                        return Title + ":";
                                    }
                                }

                                /// <summary>
                                /// en-US: Timing
                                /// </summary>
                                public static string Title
                                {
                                    get
                                    {
                                        // This is the fourth use of the bare 'Title' key, here
                                        // with the English value 'Timing'.
                                        return ResolveTranslation(
                                            "Title",
                                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Timing" }
                                            );
                                    }
                                }

                                /// <summary>
                                /// Appends ':' to whatever EStarTiming returns. An empty or null
                                /// result gives ':' alone.
                                /// </summary>
                                public static string EStarTimingWithColon
                                {
                                    get
                                    {
                                        return EStarTiming + ":";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
