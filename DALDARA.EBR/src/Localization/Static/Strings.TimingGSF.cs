/*
 * Supplies the English default text for the timing tool screens and the logger transfer dialog,
 * grouped into nested static classes that only scope the names. Each text property hands
 * ResolveTranslation a string key and one default TranslationItem, and returns that call's result
 * unchanged, so the caller sees whatever ResolveTranslation picks for the key. Each paired colon
 * property reads the plain property, so the two always share their wording. No property stores a
 * value or depends on another's state, so they can be read in any order. Some values are composite
 * format strings, and the caller must pass them to string.Format with the right number of
 * arguments.
 */
using System;
using System.Linq;
using System.ComponentModel;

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
                        public static partial class Toolbox
                        {
                            public static partial class Timing
                            {
                                public static partial class OSF
                                {
                                    public static partial class Messages
                                    {
                                        /// <summary>
                                        /// Every *WithColon property appends ":" to the text after
                                        /// it has been resolved, so the colon is never part of the
                                        /// translation. For example, "Duration" becomes
                                        /// "Duration:". For format strings the colon follows the
                                        /// raw placeholders, giving "{0} Along V1:" before
                                        /// formatting.
                                        /// </summary>
                                        public static string MinRowDelayMissingWithColon
                                        {
                                            // This reads MinRowDelayMissing on every call instead
                                            // of keeping a copy, so it always follows what
                                            // ResolveTranslation currently returns for that key.
                                            // If that call ever returned null, the concatenation
                                            // would still succeed and give just ":", because C#
                                            // treats a null string operand of + as empty.
                                            get { return MinRowDelayMissing + ":"; }
                                        }

                                        /// <summary>
                                        /// Each getter builds a new one-element TranslationItem
                                        /// array on every read and passes the property's own name
                                        /// as the lookup key. The English value here is the text
                                        /// supplied with that key.
                                        /// </summary>
                                        public static string MinRowDelayMissing { get {
                                            // The key is a string literal, not
                                            // nameof(MinRowDelayMissing), so renaming the property
                                            // alone leaves the key as it was. Keeping the key and
                                            // the name equal means editing both by hand. The same
                                            // holds for every property in the classes below.
                                            return ResolveTranslation("MinRowDelayMissing", new[] { new TranslationItem
                                            {
                                                // Every default item in this class and in the other
                                                // classes carries this same AppType and Culture
                                                // pair. So the properties differ from one another
                                                // only in their key and their English Value.
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"A min delay between rows must be specified."
                                            } });
                                        } }

                                        public static string MaxRowDelayMissingWithColon
                                        {
                                            get { return MaxRowDelayMissing + ":"; }
                                        }

                                        public static string MaxRowDelayMissing
                                        {
                                            get
                                            {
                                                // This uses its own key, "MaxRowDelayMissing", which
                                                // is distinct from the min key above.
                                                // ResolveTranslation therefore receives two
                                                // different keys for the two messages. The English
                                                // defaults differ only in the words min and max, and
                                                // neither has placeholders.
                                                return ResolveTranslation("MaxRowDelayMissing", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"A max delay between rows must be specified."
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// The colon goes onto the short heading, not onto the
                                        /// longer explanatory sentence. With the English default
                                        /// this gives "Cannot Set As Start Hole:". The sentence
                                        /// form has its own colon property two entries below.
                                        /// </summary>
                                        public static string CannotSetAsStartHoleTitleWithColon
                                        {
                                            get { return CannotSetAsStartHoleTitle + ":"; }
                                        }

                                        public static string CannotSetAsStartHoleTitle
                                        {
                                            get
                                            {
                                                // This key and "CannotSetAsStartHole" differ only by
                                                // the Title suffix. The heading value is title-cased
                                                // and has no final period, unlike the sentence in
                                                // the next property. The no-detonator pair below
                                                // follows the same heading and sentence split.
                                                return ResolveTranslation("CannotSetAsStartHoleTitle", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Cannot Set As Start Hole"
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// This appends the colon to the full sentence form, the
                                        /// one looked up under "CannotSetAsStartHole". The heading
                                        /// form gets its colon through
                                        /// CannotSetAsStartHoleTitleWithColon instead.
                                        /// </summary>
                                        public static string CannotSetAsStartHoleWithColon
                                        {
                                            get { return CannotSetAsStartHole + ":"; }
                                        }

                                        public static string CannotSetAsStartHole
                                        {
                                            get
                                            {
                                                // This passes the full sentence under the key
                                                // without the Title suffix. The value has no braces,
                                                // so it can be shown as it is, with no string.Format
                                                // step. The same is true of every OSF message in
                                                // this class.
                                                return ResolveTranslation("CannotSetAsStartHole", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"This hole cannot be set as the start hole because it is not a member of a traditional grid pattern."
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// Inside OSF.Messages, the simple name NoDetonatorsMessage
                                        /// binds to the property declared in this class, not to the
                                        /// GSF.Messages property of the same name. So this returns
                                        /// the pattern-wide text with a colon after it.
                                        /// </summary>
                                        public static string NoDetonatorsMessageWithColon
                                        {
                                            get { return NoDetonatorsMessage + ":"; }
                                        }

                                        public static string NoDetonatorsMessage
                                        {
                                            get
                                            {
                                                // The default holds two sentences in one value. It
                                                // contains no braces, so if it were passed through
                                                // string.Format by mistake, it would come back
                                                // unchanged rather than throw.
                                                return ResolveTranslation("NoDetonatorsMessage", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"The holes in this pattern do not contain any electronic detonators. Please assign detonators to the holes before applying a timing solution."
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// This is the colon form of the short heading. With the
                                        /// English default it gives "Detonators Not Found:".
                                        /// </summary>
                                        public static string NoDetonatorsTitleWithColon
                                        {
                                            get { return NoDetonatorsTitle + ":"; }
                                        }

                                        public static string NoDetonatorsTitle
                                        {
                                            get
                                            {
                                                // The key "NoDetonatorsTitle" is declared only under
                                                // OSF.Messages. GSF.Messages has its own
                                                // NoDetonatorsMessage but no title property with
                                                // this key.
                                                return ResolveTranslation("NoDetonatorsTitle", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Detonators Not Found"
                                                } });
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// This holds the labels and messages for the geometric solution
                                /// finder. Every value carries AppType.EBR and English culture.
                                /// </summary>
                                public static class GSF
                                {
                                    /// <summary>
                                    /// GSF sits beside OSF inside Timing, so from outside the class
                                    /// the full path is
                                    /// Strings.Blast.Screens.Layout.Diagram.Toolbox.Timing.GSF.
                                    /// Every member is static, so no instance is ever created, and
                                    /// each read runs the getter again.
                                    /// </summary>
                                    public static string TitleWithColon
                                    {
                                        // The simple name Title resolves to GSF.Title, the nearest
                                        // declaration in scope, not to Overlaps.Title or
                                        // Export.Title. With the English default the result is
                                        // "Geometric Solution Finder:".
                                        get { return Title + ":"; }
                                    }

                                    public static string Title
                                    {
                                        get
                                        {
                                            // The bare key "Title" is also passed by
                                            // Overlaps.Title and Export.Title, each with its own
                                            // English value.
                                            return ResolveTranslation("Title", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Geometric Solution Finder"
                                            } });
                                        }
                                    }

                                    public static string ParametersWithColon
                                    {
                                        get { return Parameters + ":"; }
                                    }

                                    public static string Parameters
                                    {
                                        get
                                        {
                                            // The key "Parameters" is shorter than its English
                                            // text, which holds the full heading. So
                                            // ParametersWithColon yields "Geometric Solution
                                            // Parameters:" with the default.
                                            return ResolveTranslation("Parameters", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Geometric Solution Parameters"
                                            } });
                                        }
                                    }

                                    public static string MsPerFtAlongV1WithColon
                                    {
                                        // The colon is appended to the unformatted pattern, so the
                                        // caller must still run string.Format on the result. For
                                        // example, string.Format(MsPerFtAlongV1WithColon, "ms/ft")
                                        // yields "ms/ft Along V1:". If the result were shown
                                        // without formatting, the raw {0} would appear in the
                                        // label.
                                        get { return MsPerFtAlongV1 + ":"; }
                                    }

                                    public static string MsPerFtAlongV1
                                    {
                                        get
                                        {
                                            // {0} is filled with the unit label, for example
                                            // "ms/ft", which gives "ms/ft Along V1". The value is
                                            // not a verbatim string, but it contains no escapes,
                                            // so the text is the same either way.
                                            return ResolveTranslation("MsPerFtAlongV1", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "{0} Along V1"
                                            } });
                                        }
                                    }

                                    public static string MsPerFtAlongV2WithColon
                                    {
                                        // This has the same shape as the V1 form: it takes one
                                        // argument. For example,
                                        // string.Format(MsPerFtAlongV2WithColon, "ms/ft") gives
                                        // "ms/ft Along V2:".
                                        get { return MsPerFtAlongV2 + ":"; }
                                    }

                                    public static string MsPerFtAlongV2
                                    {
                                        get
                                        {
                                            // This takes exactly one argument, like
                                            // MsPerFtAlongV1. string.Format ignores any extra
                                            // arguments, but a call with no arguments throws a
                                            // FormatException, because {0} then has no value.
                                            return ResolveTranslation("MsPerFtAlongV2", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "{0} Along V2"
                                            } });
                                        }
                                    }

                                    public static string VectorOrientationWithColon
                                    {
                                        get { return VectorOrientation + ":"; }
                                    }

                                    public static string VectorOrientation
                                    {
                                        get
                                        {
                                            // This is a plain heading with no placeholders.
                                            // VectorOrientationWithColon returns "Vector
                                            // Orientation:" with the English default.
                                            return ResolveTranslation("VectorOrientation", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Vector Orientation"
                                            } });
                                        }
                                    }

                                    public static string AlignWithPatternWithColon
                                    {
                                        // The colon lands after the closing parenthesis and the
                                        // degree sign. For example,
                                        // string.Format(AlignWithPatternWithColon, "A", 45.5)
                                        // gives "Align with Pattern A (45.5°):". The call still
                                        // needs both arguments.
                                        get { return AlignWithPattern + ":"; }
                                    }

                                    public static string AlignWithPattern
                                    {
                                        get
                                        {
                                            // {1:0.##} prints the angle with at most two decimals
                                            // and no trailing zeros. For example, 12.345 gives
                                            // "12.35°" and 90.0 gives "90°". {0} is free text
                                            // placed before the parenthesis.
                                            return ResolveTranslation("AlignWithPattern", new[] { new TranslationItem
                                            {
                                                // With no format provider, the {1:0.##} pattern uses
                                                // the current culture. So 12.5 prints as "12.5°"
                                                // under an English culture but as "12,5°" under a
                                                // culture with a comma as the decimal separator. If
                                                // {1} is passed as a string, the 0.## pattern is
                                                // ignored and the string is printed as given,
                                                // because string does not implement IFormattable.
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Align with Pattern {0} ({1:0.##}°)"
                                            } });
                                        }
                                    }

                                    public static string FindSolutionWithColon
                                    {
                                        get { return FindSolution + ":"; }
                                    }

                                    public static string FindSolution
                                    {
                                        get
                                        {
                                            // This is a short action label with no placeholders.
                                            // It is separate from Messages.Finding, which uses
                                            // another key and other wording.
                                            return ResolveTranslation("FindSolution", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Find Solution"
                                            } });
                                        }
                                    }

                                    public static string DurationWithColon
                                    {
                                        get { return Duration + ":"; }
                                    }

                                    public static string Duration
                                    {
                                        get
                                        {
                                            // The key "Duration" and the word Duration inside the
                                            // Messages.Description format are separate strings. So
                                            // whatever is returned for this key does not change
                                            // the fixed "Duration:" label written into that
                                            // message. With the default, DurationWithColon yields
                                            // "Duration:".
                                            return ResolveTranslation("Duration", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Duration"
                                            } });
                                        }
                                    }

                                    public static string NumberOfOverlapsWithColon
                                    {
                                        get { return NumberOfOverlaps + ":"; }
                                    }

                                    public static string NumberOfOverlaps
                                    {
                                        get
                                        {
                                            // The key says number, but the English value is the
                                            // label "Overlapping Holes". Messages.Description
                                            // writes that same label into its own format string
                                            // instead of reading this property. So the two are
                                            // looked up under different keys, and nothing ties
                                            // their text together.
                                            return ResolveTranslation("NumberOfOverlaps", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Overlapping Holes"
                                            } });
                                        }
                                    }

                                    public static string MsPerFtAlongV1OppositeWithColon
                                    {
                                        // The minus before V1 is plain text, not a numeric sign,
                                        // and string.Format leaves it alone. For example,
                                        // string.Format(MsPerFtAlongV1OppositeWithColon, "ms/ft")
                                        // gives "ms/ft Along -V1:".
                                        get { return MsPerFtAlongV1Opposite + ":"; }
                                    }

                                    public static string MsPerFtAlongV1Opposite
                                    {
                                        get
                                        {
                                            return ResolveTranslation("MsPerFtAlongV1Opposite", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "{0} Along -V1"
                                            } });
                                        }
                                    }

                                    public static string MsPerFtAlongV2OppositeWithColon
                                    {
                                        get { return MsPerFtAlongV2Opposite + ":"; }
                                    }

                                    public static string MsPerFtAlongV2Opposite
                                    {
                                        get
                                        {
                                            // This is a one-argument pattern, parallel to
                                            // MsPerFtAlongV1Opposite. With "ms/ft" it becomes
                                            // "ms/ft Along -V2", and with the colon form it
                                            // becomes "ms/ft Along -V2:".
                                            return ResolveTranslation("MsPerFtAlongV2Opposite", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "{0} Along -V2"
                                            } });
                                        }
                                    }

                                    public static string AdvancedWithColon
                                    {
                                        get { return Advanced + ":"; }
                                    }

                                    public static string Advanced
                                    {
                                        get
                                        {
                                            // The key is "Advanced", but the English text is
                                            // "Advanced Settings". So AdvancedWithColon reads
                                            // "Advanced Settings:" with the default.
                                            return ResolveTranslation("Advanced", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Advanced Settings"
                                            } });
                                        }
                                    }

                                    public static string OffsetAlongV1WithColon
                                    {
                                        get { return OffsetAlongV1 + ":"; }
                                    }

                                    public static string OffsetAlongV1
                                    {
                                        get
                                        {
                                            // The unit "(ms)" is fixed in this text, unlike the
                                            // MsPerFt labels, which get their unit through {0}.
                                            // The value has no braces, so it needs no formatting
                                            // step.
                                            return ResolveTranslation("OffsetAlongV1", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Offset Along V1 (ms)"
                                            } });
                                        }
                                    }

                                    public static string OffsetAlongV2WithColon
                                    {
                                        get { return OffsetAlongV2 + ":"; }
                                    }

                                    public static string OffsetAlongV2
                                    {
                                        get
                                        {
                                            // This has the same fixed-unit form as OffsetAlongV1.
                                            // OffsetAlongV2WithColon gives "Offset Along V2
                                            // (ms):", with the colon after the parenthesis.
                                            return ResolveTranslation("OffsetAlongV2", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Offset Along V2 (ms)"
                                            } });
                                        }
                                    }

                                    public static string InterpolationWithColon
                                    {
                                        get { return Interpolation + ":"; }
                                    }

                                    public static string Interpolation
                                    {
                                        get
                                        {
                                            // The key "Interpolation" maps to the longer default
                                            // "Interpolation Method", so the colon form is
                                            // "Interpolation Method:".
                                            return ResolveTranslation("Interpolation", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Interpolation Method"
                                            } });
                                        }
                                    }

                                    public static string StartLocationWithColon
                                    {
                                        get { return StartLocation + ":"; }
                                    }

                                    public static string StartLocation
                                    {
                                        get
                                        {
                                            // This is the last plain label in GSF before its
                                            // Messages class. It has no placeholders, and its
                                            // colon form reads "Start Location:".
                                            return ResolveTranslation("StartLocation", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Start Location"
                                            } });
                                        }
                                    }

                                    /// <summary>
                                    /// Within GSF, and within the classes nested in it, the simple
                                    /// name Messages binds to this class. The class of the same
                                    /// name under OSF is reached only as OSF.Messages.
                                    /// </summary>
                                    public static class Messages
                                    {
                                        public static string FindingWithColon
                                        {
                                            get { return Finding + ":"; }
                                        }

                                        public static string Finding
                                        {
                                            get
                                            {
                                                // The default has no placeholders and no final
                                                // period, so FindingWithColon yields "Finding
                                                // Geometric Timing Solution:". The key "Finding" is
                                                // distinct from GSF.FindSolution, even though both
                                                // texts concern the same search.
                                                return ResolveTranslation("Finding", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Finding Geometric Timing Solution"
                                                } });
                                            }
                                        }

                                        public static string FindingErrorOccurredWithColon
                                        {
                                            get { return FindingErrorOccurred + ":"; }
                                        }

                                        public static string FindingErrorOccurred
                                        {
                                            get
                                            {
                                                // This is a fixed sentence with no placeholders. If
                                                // string.Format were called on it with an exception
                                                // message as an argument, the sentence would come
                                                // back unchanged, without the message.
                                                return ResolveTranslation("FindingErrorOccurred", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"An error occurred while finding the geometric timing solution."
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// The default of Applying ends in three periods, so
                                        /// ApplyingWithColon places the colon straight after them.
                                        /// </summary>
                                        public static string ApplyingWithColon
                                        {
                                            get { return Applying + ":"; }
                                        }

                                        public static string Applying
                                        {
                                            get
                                            {
                                                // The trailing ellipsis is written as three separate
                                                // period characters, not as a single ellipsis
                                                // character. The value is passed exactly as written.
                                                return ResolveTranslation("Applying", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Applying Timing Solution..."
                                                } });
                                            }
                                        }

                                        public static string AppliedWithColon
                                        {
                                            get { return Applied + ":"; }
                                        }

                                        public static string Applied
                                        {
                                            get
                                            {
                                                // The keys "Applied" and "Applying" differ only in
                                                // their endings, but they are separate entries, each
                                                // with its own English sentence and no placeholders.
                                                return ResolveTranslation("Applied", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Delays have been successfully applied from the geometric timing solution."
                                                } });
                                            }
                                        }

                                        public static string DescriptionWithColon
                                        {
                                            // The colon follows the last placeholder, so the colon
                                            // form still needs all five arguments. For example,
                                            // string.Format(DescriptionWithColon, "2.5", "3", 4,
                                            // "120 ms", "ms/ft") gives the Description sentence
                                            // followed by ":".
                                            get { return Description + ":"; }
                                        }

                                        public static string Description
                                        {
                                            get
                                            {
                                                // This format needs five arguments, {0} through {4}.
                                                // {4} appears twice and fills in the same unit label
                                                // after both V1 and V2. For example, with ("2.5",
                                                // "3", 4, "120 ms", "ms/ft") it reads "V1 ms/ft:
                                                // 2.5, V2 ms/ft: 3, Overlapping Holes: 4, Duration:
                                                // 120 ms". Passing fewer than five arguments makes
                                                // string.Format throw a FormatException.
                                                return ResolveTranslation("Description", new[] { new TranslationItem
                                                {
                                                    // The labels "Overlapping Holes" and "Duration" are
                                                    // written into this format directly. They are not
                                                    // read from GSF.NumberOfOverlaps or GSF.Duration,
                                                    // and they reach ResolveTranslation only as part of
                                                    // this key's default value.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"V1 {4}: {0}, V2 {4}: {1}, Overlapping Holes: {2}, Duration: {3}"
                                                } });
                                            }
                                        }

                                        public static string ApplyQuestionHeaderWithColon
                                        {
                                            get { return ApplyQuestionHeader + ":"; }
                                        }

                                        public static string ApplyQuestionHeader
                                        {
                                            get
                                            {
                                                // This is a title-cased question with no
                                                // placeholders. ApplyQuestionMessage below holds the
                                                // body text under a separate key, so the heading and
                                                // the body are looked up independently.
                                                return ResolveTranslation("ApplyQuestionHeader", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Apply Geometric Timing Solution?"
                                                } });
                                            }
                                        }

                                        public static string ApplyQuestionMessageWithColon
                                        {
                                            get { return ApplyQuestionMessage + ":"; }
                                        }

                                        public static string ApplyQuestionMessage
                                        {
                                            get
                                            {
                                                // Line breaks come from Environment.NewLine, so on
                                                // Windows they are CRLF. The doubled breaks put
                                                // blank lines between the paragraphs. The
                                                // Yes/No/Cancel wording must match the buttons of
                                                // the dialog that shows this text.
                                                return ResolveTranslation("ApplyQuestionMessage", new[] { new TranslationItem
                                                {
                                                    // The Environment.NewLine concatenation runs inside
                                                    // the getter, so this Value is not a compile-time
                                                    // constant and is rebuilt on every read. The text
                                                    // holds six line breaks: two after each of the first
                                                    // two sentences, and one after each Click line
                                                    // except the last.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "It appears that you were previewing a geometric timing solution on the diagram, but did not yet apply the preview." + Environment.NewLine + Environment.NewLine +
                                                            "Would you like to apply it now?" + Environment.NewLine + Environment.NewLine +
                                                            "Click Yes to apply the previewed changes." + Environment.NewLine +
                                                            "Click No to discard the previewed changes." + Environment.NewLine +
                                                            "Click Cancel to continue previewing."
                                                } });
                                            }
                                        }

                                        public static string NoHolesSelectedWithColon
                                        {
                                            get { return NoHolesSelected + ":"; }
                                        }

                                        public static string NoHolesSelected
                                        {
                                            get
                                            {
                                                // This is one fixed sentence with no placeholders.
                                                // It is the only GSF message here about the hole
                                                // selection rather than a parameter value.
                                                return ResolveTranslation("NoHolesSelected", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"At least one hole must be selected."
                                                } });
                                            }
                                        }

                                        public static string V1NegativeWithColon
                                        {
                                            get { return V1Negative + ":"; }
                                        }

                                        public static string V1Negative
                                        {
                                            get
                                            {
                                                return ResolveTranslation("V1Negative", new[] { new TranslationItem
                                                {
                                                    // {0} is the unit label, as in MsPerFtAlongV1. The
                                                    // V2 and opposite-direction messages that follow use
                                                    // the same single argument.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V1 cannot be negative."
                                                } });
                                            }
                                        }

                                        public static string V2NegativeWithColon
                                        {
                                            get { return V2Negative + ":"; }
                                        }

                                        public static string V2Negative
                                        {
                                            get
                                            {
                                                // This uses the same single-argument pattern as
                                                // V1Negative. For example, string.Format(V2Negative,
                                                // "ms/ft") yields the sentence "ms/ft Along V2
                                                // cannot be negative."
                                                return ResolveTranslation("V2Negative", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V2 cannot be negative."
                                                } });
                                            }
                                        }

                                        public static string V1MissingWithColon
                                        {
                                            get { return V1Missing + ":"; }
                                        }

                                        public static string V1Missing
                                        {
                                            get
                                            {
                                                // This takes one argument, the unit label:
                                                // string.Format(V1Missing, "ms/ft") gives "ms/ft
                                                // Along V1 must be specified." Unlike the OSF
                                                // row-delay messages, this missing-value message
                                                // carries a placeholder, so it cannot be shown
                                                // without string.Format.
                                                return ResolveTranslation("V1Missing", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V1 must be specified."
                                                } });
                                            }
                                        }

                                        public static string V2MissingWithColon
                                        {
                                            get { return V2Missing + ":"; }
                                        }

                                        public static string V2Missing
                                        {
                                            get
                                            {
                                                // This is parallel to V1Missing, with V2 in the
                                                // text. It takes one argument, and with none
                                                // string.Format throws a FormatException.
                                                return ResolveTranslation("V2Missing", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V2 must be specified."
                                                } });
                                            }
                                        }

                                        public static string V1OppositeMissingWithColon
                                        {
                                            get { return V1OppositeMissing + ":"; }
                                        }

                                        public static string V1OppositeMissing
                                        {
                                            get
                                            {
                                                // This takes one argument, and the minus before V1
                                                // is plain text. For example, "ms/ft" gives "ms/ft
                                                // Along -V1 must be specified."
                                                return ResolveTranslation("V1OppositeMissing", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along -V1 must be specified."
                                                } });
                                            }
                                        }

                                        public static string V2OppositeMissingWithColon
                                        {
                                            get { return V2OppositeMissing + ":"; }
                                        }

                                        public static string V2OppositeMissing
                                        {
                                            get
                                            {
                                                // This works like V1OppositeMissing but names -V2.
                                                // It takes a single argument, and "ms/ft" yields
                                                // "ms/ft Along -V2 must be specified."
                                                return ResolveTranslation("V2OppositeMissing", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along -V2 must be specified."
                                                } });
                                            }
                                        }

                                        /// <summary>
                                        /// The colon form keeps both placeholders, so
                                        /// string.Format(V1OutOfRangeWithColon, "ms/ft", 10) still
                                        /// needs the label and the bound, and the colon lands after
                                        /// the final unit.
                                        /// </summary>
                                        public static string V1OutOfRangeWithColon
                                        {
                                            get { return V1OutOfRange + ":"; }
                                        }

                                        public static string V1OutOfRange
                                        {
                                            get
                                            {
                                                // {0} appears twice, once as the quantity name and
                                                // once as the unit after the limit. So it needs two
                                                // arguments, the label and the bound. For example,
                                                // ("ms/ft", 10) gives "ms/ft Along V1 must be less
                                                // than 10 ms/ft."
                                                return ResolveTranslation("V1OutOfRange", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V1 must be less than {1} {0}."
                                                } });
                                            }
                                        }

                                        public static string V2OutOfRangeWithColon
                                        {
                                            get { return V2OutOfRange + ":"; }
                                        }

                                        public static string V2OutOfRange
                                        {
                                            get
                                            {
                                                // This takes two arguments, as V1OutOfRange does:
                                                // ("ms/ft", 8) gives "ms/ft Along V2 must be less
                                                // than 8 ms/ft." A numeric {1} is formatted with the
                                                // current culture, so 8.5 becomes "8,5" under a
                                                // culture with a comma as the decimal separator.
                                                return ResolveTranslation("V2OutOfRange", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along V2 must be less than {1} {0}."
                                                } });
                                            }
                                        }

                                        public static string V1OppositeOutOfRangeWithColon
                                        {
                                            get { return V1OppositeOutOfRange + ":"; }
                                        }

                                        public static string V1OppositeOutOfRange
                                        {
                                            get
                                            {
                                                // This needs three arguments: the label {0} (used
                                                // twice) and the lower and upper bounds {1} and {2}.
                                                // For example, ("ms/ft", 0, 5) gives "ms/ft Along
                                                // -V1 must be between 0 and 5 ms/ft."
                                                return ResolveTranslation("V1OppositeOutOfRange", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along -V1 must be between {1} and {2} {0}."
                                                } });
                                            }
                                        }

                                        public static string V2OppositeOutOfRangeWithColon
                                        {
                                            get { return V2OppositeOutOfRange + ":"; }
                                        }

                                        public static string V2OppositeOutOfRange
                                        {
                                            get
                                            {
                                                // This takes three arguments, as
                                                // V1OppositeOutOfRange does: ("ms/ft", 1, 6) gives
                                                // "ms/ft Along -V2 must be between 1 and 6 ms/ft."
                                                // With only two arguments, string.Format throws a
                                                // FormatException, because {2} has no value.
                                                return ResolveTranslation("V2OppositeOutOfRange", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"{0} Along -V2 must be between {1} and {2} {0}."
                                                } });
                                            }
                                        }

                                        public static string InvalidTimingErrorMessageWithColon
                                        {
                                            get { return InvalidTimingErrorMessage + ":"; }
                                        }

                                        public static string InvalidTimingErrorMessage
                                        {
                                            get
                                            {
                                                // The 1 ms figure appears only inside this text. If
                                                // the programmable minimum that the solver checks
                                                // ever changes, this sentence has to be updated
                                                // separately.
                                                return ResolveTranslation("InvalidTimingErrorMessage", new[] { new TranslationItem
                                                {
                                                    // The text begins with the literal prefix "ERROR: ",
                                                    // so the severity word is part of the value itself,
                                                    // not added by code. The WARNING message below
                                                    // follows the same pattern.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"ERROR: This solution would result in initiation times less than 1ms which cannot be programmed. Consider increasing the Start Delay."
                                                } });
                                            }
                                        }

                                        public static string ReducedStartTImeWarningMessageWithColon
                                        {
                                            get { return ReducedStartTImeWarningMessage + ":"; }
                                        }

                                        /// <summary>
                                        /// The key keeps the capital "I" in "TIme" exactly as the
                                        /// property name spells it. Changing either one on its own
                                        /// would make the key differ from the property name.
                                        /// </summary>
                                        public static string ReducedStartTImeWarningMessage
                                        {
                                            get
                                            {
                                                return ResolveTranslation("ReducedStartTImeWarningMessage", new[] { new TranslationItem
                                                {
                                                    // The "WARNING: " prefix is part of the value,
                                                    // matching the ERROR prefix above. The text has no
                                                    // placeholders, so it can be shown as it is.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"WARNING: This solution contains holes that will fire before the designated Start Delay."
                                                } });
                                            }
                                        }

                                        public static string SolutionFoundWithColon
                                        {
                                            get { return SolutionFound + ":"; }
                                        }

                                        public static string SolutionFound
                                        {
                                            get
                                            {
                                                // The value holds two sentences and no placeholders.
                                                // It is the success counterpart of
                                                // SolutionFoundWithError, which has its own key.
                                                return ResolveTranslation("SolutionFound", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"A timing solution was found successfully. Please preview the results or apply the solution to a selection of holes."
                                                } });
                                            }
                                        }

                                        public static string SolutionFoundWithErrorWithColon
                                        {
                                            get { return SolutionFoundWithError + ":"; }
                                        }

                                        public static string SolutionFoundWithError
                                        {
                                            get
                                            {
                                                // Although the key contains Found, the English
                                                // default states that a solution could not be found
                                                // for the given parameters. The text has no
                                                // placeholders, so no error detail is inserted into
                                                // it.
                                                return ResolveTranslation("SolutionFoundWithError", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"A timing solution could not be found for the given parameters. Please review the error message."
                                                } });
                                            }
                                        }

                                        public static string NoDetonatorsMessageWithColon
                                        {
                                            // Inside GSF.Messages, the simple name
                                            // NoDetonatorsMessage binds to the property declared
                                            // just below. So this returns the selection-based text
                                            // with a colon, never the OSF one.
                                            get { return NoDetonatorsMessage + ":"; }
                                        }

                                        /// <summary>
                                        /// This has the same property name and key as
                                        /// OSF.Messages.NoDetonatorsMessage, but a different
                                        /// English text: this one refers to the holes chosen for
                                        /// the solution, and the OSF one refers to the whole
                                        /// pattern.
                                        /// </summary>
                                        public static string NoDetonatorsMessage
                                        {
                                            get
                                            {
                                                return ResolveTranslation("NoDetonatorsMessage", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"The holes chosen for this timing solution do not contain any electronic detonators. Please assign detonators to the holes before applying a timing solution."
                                                } });
                                            }
                                        }
                                    }
                                }

                                /// <summary>
                                /// This holds the labels for the overlap display. The key names
                                /// mirror the property names, so renaming a property here also
                                /// changes its lookup key.
                                /// </summary>
                                public static class Overlaps
                                {
                                    /// <summary>
                                    /// Here Title binds to Overlaps.Title, so the English default
                                    /// gives "Show Overlaps:".
                                    /// </summary>
                                    public static string TitleWithColon
                                    {
                                        get { return Title + ":"; }
                                    }

                                    public static string Title
                                    {
                                        get
                                        {
                                            // The key is the literal "Title", not derived from the
                                            // property name, so renaming this property would leave
                                            // the key unchanged. Only this literal reaches
                                            // ResolveTranslation; the enclosing class names are
                                            // not part of the call.
                                            return ResolveTranslation("Title", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Show Overlaps"
                                            } });
                                        }
                                    }

                                    /// <summary>
                                    /// With the default, this gives "# Decks:". The "#" stays
                                    /// literal, as it does in the plain property.
                                    /// </summary>
                                    public static string NumberOfDecksWithColon
                                    {
                                        get { return NumberOfDecks + ":"; }
                                    }

                                    public static string NumberOfDecks
                                    {
                                        get
                                        {
                                            // The "#" is plain text here. Outside braces
                                            // string.Format leaves it alone, and the value is
                                            // never used as a numeric format pattern, so "# Decks"
                                            // is returned exactly.
                                            return ResolveTranslation("NumberOfDecks", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"# Decks"
                                            } });
                                        }
                                    }

                                    public static string RangeWithColon
                                    {
                                        get { return Range + ":"; }
                                    }

                                    public static string Range
                                    {
                                        get
                                        {
                                            // Only the literal "Range" reaches ResolveTranslation.
                                            // Overlaps, Timing and the other enclosing names are
                                            // not passed, so the key alone identifies the entry.
                                            return ResolveTranslation("Range", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Range"
                                            } });
                                        }
                                    }

                                    public static string HoleDeckDelayWithColon
                                    {
                                        get { return HoleDeckDelay + ":"; }
                                    }

                                    public static string HoleDeckDelay
                                    {
                                        get
                                        {
                                            // The value "Hole/Deck(Delay)" has no space before the
                                            // parenthesis and no braces. HoleDeckDelayWithColon
                                            // gives "Hole/Deck(Delay):".
                                            return ResolveTranslation("HoleDeckDelay", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Hole/Deck(Delay)"
                                            } });
                                        }
                                    }

                                    public static string MaximumWeightPerDelayWithColon
                                    {
                                        get { return MaximumWeightPerDelay + ":"; }
                                    }

                                    public static string MaximumWeightPerDelay
                                    {
                                        get
                                        {
                                            // This is a plain heading. The text includes no unit,
                                            // unlike OffsetAlongV1, which carries "(ms)".
                                            return ResolveTranslation("MaximumWeightPerDelay", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Maximum Weight per Delay"
                                            } });
                                        }
                                    }

                                    public static string MaximumHoleDecksPerDelayWithColon
                                    {
                                        get { return MaximumHoleDecksPerDelay + ":"; }
                                    }

                                    public static string MaximumHoleDecksPerDelay
                                    {
                                        get
                                        {
                                            // The key says HoleDecks, while the default text says
                                            // "Holes/Decks". The colon form is "Maximum
                                            // Holes/Decks per Delay:".
                                            return ResolveTranslation("MaximumHoleDecksPerDelay", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Maximum Holes/Decks per Delay"
                                            } });
                                        }
                                    }


                                    public static string OverlapIntervalWithColon
                                    {
                                        get { return OverlapInterval + ":"; }
                                    }


                                    public static string OverlapInterval
                                    {
                                        get
                                        {
                                            // This is a plain label with no placeholders.
                                            // OverlapIntervalWithColon yields "Overlap Interval:".
                                            return ResolveTranslation("OverlapInterval", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Overlap Interval"
                                            } });
                                        }
                                    }

                                    public static string ShowInNewWindowWithColon
                                    {
                                        get { return ShowInNewWindow + ":"; }
                                    }

                                    public static string ShowInNewWindow
                                    {
                                        get
                                        {
                                            // Unlike the other Overlaps labels, this default ends
                                            // with a period, and the period is kept in the
                                            // returned text.
                                            return ResolveTranslation("ShowInNewWindow", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Show in new window."
                                            } });
                                        }
                                    }
                                }

                                public static partial class Export
                                {
                                    /// <summary>
                                    /// Inside Export, Title binds to Export.Title, so this yields
                                    /// "Transfer to Logger:". Dialog is nested in Export, so it
                                    /// would also see Export.Title under the simple name Title.
                                    /// </summary>
                                    public static string TitleWithColon
                                    {
                                        get { return Title + ":"; }
                                    }

                                    public static string Title
                                    {
                                        get
                                        {
                                            return ResolveTranslation("Title", new[] { new TranslationItem
                                            {
                                                // This value and several others in Export are
                                                // regular strings, not verbatim ones. None of them
                                                // contains a backslash, so each reads the same as it
                                                // would with @.
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "Transfer to Logger"
                                            } });
                                        }
                                    }

                                    /// <summary>
                                    /// The colon form of the heading gives "Branches to Transfer:"
                                    /// with the English default.
                                    /// </summary>
                                    public static string BranchesToTransferWithColon
                                    {
                                        get { return BranchesToTransfer + ":"; }
                                    }

                                    public static string BranchesToTransfer
                                    {
                                        get
                                        {
                                            // The default is a plain heading with no placeholders,
                                            // so no branch list or count is part of this text.
                                            return ResolveTranslation("BranchesToTransfer", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "Branches to Transfer"
                                            } });
                                        }
                                    }

                                    public static string SelectAllWithColon
                                    {
                                        get { return SelectAll + ":"; }
                                    }

                                    public static string SelectAll
                                    {
                                        get
                                        {
                                            // SelectAll and UnselectAll use separate keys, so the
                                            // text for each is looked up on its own.
                                            return ResolveTranslation("SelectAll", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Select All"
                                            } });
                                        }
                                    }

                                    public static string UnselectAllWithColon
                                    {
                                        get { return UnselectAll + ":"; }
                                    }

                                    public static string UnselectAll
                                    {
                                        get
                                        {
                                            return ResolveTranslation("UnselectAll", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Unselect All"
                                            } });
                                        }
                                    }

                                    public static string ValidationIssuesWithColon
                                    {
                                        // The colon follows the closing parenthesis. For example,
                                        // string.Format(ValidationIssuesWithColon, 3) gives
                                        // "Validation Issues and Warnings (3):".
                                        get { return ValidationIssues + ":"; }
                                    }

                                    public static string ValidationIssues
                                    {
                                        get
                                        {
                                            return ResolveTranslation("ValidationIssues", new[] { new TranslationItem
                                            {
                                                // {0} takes the count of listed issues, for example
                                                // 3, which gives "Validation Issues and Warnings
                                                // (3)".
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Validation Issues and Warnings ({0})"
                                            } });
                                        }
                                    }

                                    public static string WarningsReviewedWithColon
                                    {
                                        get { return WarningsReviewed + ":"; }
                                    }

                                    public static string WarningsReviewed
                                    {
                                        get
                                        {
                                            // This checkbox text and TimingsReviewed below are
                                            // separate confirmations, each with its own key.
                                            return ResolveTranslation("WarningsReviewed", new[] { new TranslationItem
                                            {
                                                // This is a single long sentence with no
                                                // placeholders, so no count or list of warnings is
                                                // inserted into it.
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"I have reviewed the validation warnings above and wish to transfer this data to the logger anyway."
                                            } });
                                        }
                                    }

                                    public static string TransferWithColon
                                    {
                                        get { return Transfer + ":"; }
                                    }

                                    public static string Transfer
                                    {
                                        get
                                        {
                                            // The one-word key "Transfer" gives the default
                                            // "Transfer". The longer texts "Transfer Data to
                                            // Logger" and "Transfer to Logger" sit under the
                                            // Tooltip and Title keys.
                                            return ResolveTranslation("Transfer", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Transfer"
                                            } });
                                        }
                                    }

                                    public static string TooltipWithColon
                                    {
                                        get { return Tooltip + ":"; }
                                    }

                                    public static string Tooltip
                                    {
                                        get
                                        {
                                            // ResolveTranslation receives the bare key "Tooltip",
                                            // with no mention of Export. The default differs from
                                            // Title's text only by the word Data.
                                            return ResolveTranslation("Tooltip", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"Transfer Data to Logger"
                                            } });
                                        }
                                    }

                                    public static string TimingsReviewedWithColon
                                    {
                                        get { return TimingsReviewed + ":"; }
                                    }

                                    public static string TimingsReviewed
                                    {
                                        get
                                        {
                                            return ResolveTranslation("TimingsReviewed", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = @"I have reviewed the detonator timing and numbering, and it is correct to the best of my knowledge."
                                            } });
                                        }
                                    }

                                    public static string ReviewDetonatorTimingsWithColon
                                    {
                                        get { return ReviewDetonatorTimings + ":"; }
                                    }

                                    public static string ReviewDetonatorTimings
                                    {
                                        get
                                        {
                                            // This is a regular literal without escapes.
                                            // ReviewDetonatorTimingsWithColon gives "Review
                                            // Detonator Timings:".
                                            return ResolveTranslation("ReviewDetonatorTimings", new[] { new TranslationItem
                                            {
                                                AppType = AppType.EBR,
                                                Culture = Language.English,
                                                Value = "Review Detonator Timings"
                                            } });
                                        }
                                    }

                                    public static partial class Dialog
                                    {
                                        /// <summary>
                                        /// Dialog is nested in Export, so its full path ends in
                                        /// Export.Dialog. Its members use their own keys, such as
                                        /// "Instructions", and none of them reuses an Export key.
                                        /// </summary>
                                        public static string InstructionsWithColon
                                        {
                                            get { return Instructions + ":"; }
                                        }

                                        /// <summary>
                                        /// The logger-side steps are written as menu captions that
                                        /// the user has to find on the device, so the uppercase
                                        /// wording should match what the logger shows.
                                        /// </summary>
                                        public static string Instructions
                                        {
                                            get
                                            {
                                                return ResolveTranslation("Instructions", new[] { new TranslationItem
                                                {
                                                    // The apostrophe in "logger's" needs no escaping in
                                                    // a C# string, and "I/O" is plain text. There are no
                                                    // braces, so string.Format would return this text
                                                    // unchanged.
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "From the logger's menu, select DATA I/O then RECEIVE FROM EBR."
                                                } });
                                            }
                                        }

                                        public static string PressOKWithColon
                                        {
                                            get { return PressOK + ":"; }
                                        }

                                        public static string PressOK
                                        {
                                            get
                                            {
                                                // This is one sentence with no placeholders.
                                                // PressOKWithColon places the colon after its final
                                                // period.
                                                return ResolveTranslation("PressOK", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "Press the OK button on this page to begin the transfer."
                                                } });
                                            }
                                        }

                                        public static string SuccessWithColon
                                        {
                                            get { return Success + ":"; }
                                        }

                                        public static string Success
                                        {
                                            get
                                            {
                                                // This is a verbatim literal with no escapes. The
                                                // colon form is "Data Transfer Completed
                                                // Successfully:".
                                                return ResolveTranslation("Success", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = @"Data Transfer Completed Successfully"
                                                } });
                                            }
                                        }

                                        public static string SearchingWithColon
                                        {
                                            get { return Searching + ":"; }
                                        }

                                        public static string Searching
                                        {
                                            get
                                            {
                                                // The default ends with three periods, so
                                                // SearchingWithColon places the colon directly after
                                                // them.
                                                return ResolveTranslation("Searching", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "Searching for logger..."
                                                } });
                                            }
                                        }

                                        public static string UploadingWithColon
                                        {
                                            get { return Uploading + ":"; }
                                        }

                                        public static string Uploading
                                        {
                                            get
                                            {
                                                // Unlike Searching, this default has no trailing
                                                // periods, so UploadingWithColon gives "Uploading to
                                                // logger:".
                                                return ResolveTranslation("Uploading", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "Uploading to logger"
                                                } });
                                            }
                                        }

                                        public static string WillSendDataPluralWithColon
                                        {
                                            get { return WillSendDataPlural + ":"; }
                                        }

                                        /// <summary>
                                        /// This takes one argument, the list of branches, already
                                        /// joined into a single string. The singular form below is
                                        /// for exactly one branch, so the caller chooses between
                                        /// the two by count.
                                        /// </summary>
                                        public static string WillSendDataPlural
                                        {
                                            get
                                            {
                                                // For example, string.Format(WillSendDataPlural, "1,
                                                // 2") gives "Data for branches 1, 2 will be sent to
                                                // the logger." The list separator is whatever the
                                                // joined argument already contains.
                                                return ResolveTranslation("WillSendDataPlural", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "Data for branches {0} will be sent to the logger."
                                                } });
                                            }
                                        }
                                        /// <summary>
                                        /// The colon form keeps {0}, so it still needs one argument
                                        /// before it can be shown.
                                        /// </summary>
                                        public static string WillSendDataSingularWithColon
                                        {
                                            get { return WillSendDataSingular + ":"; }
                                        }
                                        public static string WillSendDataSingular
                                        {
                                            get
                                            {
                                                // This takes one argument, like the plural form,
                                                // under its own key. For example,
                                                // string.Format(WillSendDataSingular, "3") gives
                                                // "Data for branch 3 will be sent to the logger."
                                                return ResolveTranslation("WillSendDataSingular", new[] { new TranslationItem
                                                {
                                                    AppType = AppType.EBR,
                                                    Culture = Language.English,
                                                    Value = "Data for branch {0} will be sent to the logger."
                                                } });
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
    }
}
