/*
 * Supplies the display texts for the timing editor and OSF screens as static read-only string
 * properties, nested so callers reach them as
 * Strings.Blast.Screens.Layout.Diagram.Toolbox.Timing.TimingEditor.X or .OSF.X. Each base property
 * calls ResolveTranslation with a bare key string and a freshly built TranslationItem array, where
 * each item tags an English value with an AppType and a Culture; the choice of text is left to
 * ResolveTranslation. Each ...WithColon companion reads its base property and appends ":", so it
 * follows whatever the base resolves to. Nothing is cached here: every read rebuilds the array and
 * calls ResolveTranslation again, so properties can be read in any order. The nested Messages
 * classes hold validation, confirmation, progress and error texts.
 */
namespace DALDARA.EBR.Localization.Static {
    public static partial class Strings {
        public static partial class Blast {
            public static partial class Screens {
                public static partial class Layout {
                    public static partial class Diagram {
                        public static partial class Toolbox {
                            public static partial class Timing {
                                public static partial class TimingEditor {
                                    /// <summary>
                                    /// The first argument is the key and matches the property name.
                                    /// OSF.DelayBetweenHoles further down passes the same key
                                    /// "DelayBetweenHoles" with the same English value, so renaming
                                    /// or rewording one of them leaves the two screens out of step.
                                    /// The unit "(ms)" is part of the stored value, not added by
                                    /// code.
                                    /// </summary>
                                    public static string DelayBetweenHoles { get { return ResolveTranslation("DelayBetweenHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay Between Holes (ms)" } }); } }
                                    /// <summary>
                                    /// The text is built at read time from the base property. For
                                    /// example, the English value "Starting Delay" gives "Starting
                                    /// Delay:". The colon is appended outside the translation, so
                                    /// it is the same character whatever culture the base text
                                    /// resolves to.
                                    /// </summary>
                                    public static string StartingDelayWithColon { get { return StartingDelay + ":"; } }
                                    /// <summary>
                                    /// The key is "StartingDelay", not the "StartDelay" key that
                                    /// OSF uses for its own label. Unlike DelayBetweenHoles, this
                                    /// value carries no "(ms)" unit.
                                    /// </summary>
                                    public static string StartingDelay { get { return ResolveTranslation("StartingDelay", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Starting Delay" } }); } }
                                    public static string DelayBetweenDecksWithColon { get { return DelayBetweenDecks + ":"; } }
                                    public static string DelayBetweenDecks { get { return ResolveTranslation("DelayBetweenDecks", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay Between Decks" } }); } }
                                    public static string DelayBetweenDetsWithColon { get { return DelayBetweenDets + ":"; } }
                                    /// <summary>
                                    /// The key says Dets and the English value keeps that word, as
                                    /// "Delay Between Dets in a Deck". BetweenDetonators below is a
                                    /// separate key with its own shorter value, so the two labels
                                    /// resolve independently.
                                    /// </summary>
                                    public static string DelayBetweenDets { get { return ResolveTranslation("DelayBetweenDets", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay Between Dets in a Deck" } }); } }
                                    public static string ApplyingChangesWithColon { get { return ApplyingChanges + ":"; } }
                                    /// <summary>
                                    /// The three trailing dots are literal characters in the stored
                                    /// value. Through ApplyingChangesWithColon they are followed
                                    /// directly by the appended colon.
                                    /// </summary>
                                    public static string ApplyingChanges { get { return ResolveTranslation("ApplyingChanges", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Applying timing changes..." } }); } }
                                    public static string AppliedSuccessfullyWithColon { get { return AppliedSuccessfully + ":"; } }
                                    /// <summary>
                                    /// A full sentence ending in a full stop. It is stored under
                                    /// its own key, separate from the OSF SuccessfullyApplied text
                                    /// that reports a similar outcome.
                                    /// </summary>
                                    public static string AppliedSuccessfully { get { return ResolveTranslation("AppliedSuccessfully", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Changes have been applied successfully." } }); } }
                                    public static string HoleOrderWithColon { get { return HoleOrder + ":"; } }
                                    /// <summary>
                                    /// SelectedHoleOrderMissing, SelectedHoleOrderNotDefined and
                                    /// SelectedHoleOrderNotDefinedForScope in Messages spell "Hole
                                    /// Order" inside their own values rather than reading this
                                    /// property. Rewording this label therefore does not change
                                    /// those messages.
                                    /// </summary>
                                    public static string HoleOrder { get { return ResolveTranslation("HoleOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Order" } }); } }
                                    public static string DeckOrderWithColon { get { return DeckOrder + ":"; } }
                                    /// <summary>
                                    /// Like HoleOrder, this label is independent of the "Deck
                                    /// Order" wording inside Messages.SelectedDeckOrderMissing;
                                    /// each is resolved under its own key.
                                    /// </summary>
                                    public static string DeckOrder { get { return ResolveTranslation("DeckOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Deck Order" } }); } }
                                    public static string BetweenHolesWithColon { get { return BetweenHoles + ":"; } }
                                    /// <summary>
                                    /// A short label without the "Delay" prefix or a unit, kept
                                    /// under a key separate from DelayBetweenHoles. The two can be
                                    /// translated differently.
                                    /// </summary>
                                    public static string BetweenHoles { get { return ResolveTranslation("BetweenHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Between Holes" } }); } }
                                    public static string BetweenDecksWithColon { get { return BetweenDecks + ":"; } }
                                    /// <summary>
                                    /// Short counterpart of DelayBetweenDecks, with its own key
                                    /// "BetweenDecks".
                                    /// </summary>
                                    public static string BetweenDecks { get { return ResolveTranslation("BetweenDecks", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Between Decks" } }); } }
                                    public static string BetweenDetonatorsWithColon { get { return BetweenDetonators + ":"; } }
                                    /// <summary>
                                    /// Short counterpart of DelayBetweenDets, spelling out
                                    /// "Detonators" where that label uses "Dets".
                                    /// </summary>
                                    public static string BetweenDetonators { get { return ResolveTranslation("BetweenDetonators", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Between Detonators" } }); } }

                                    public static partial class Messages {
                                        /// <summary>
                                        /// Members of this nested Messages class are reached as
                                        /// TimingEditor.Messages.X. Their keys are still bare names
                                        /// such as "DelayBetweenHolesMissing", with no class
                                        /// prefix, and follow the same base-plus-colon pattern.
                                        /// </summary>
                                        public static string DelayBetweenHolesMissingWithColon { get { return DelayBetweenHolesMissing + ":"; } }
                                        public static string DelayBetweenHolesMissing { get { return ResolveTranslation("DelayBetweenHolesMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A delay between holes must be specified." } }); } }
                                        public static string StartDelayMissingWithColon { get { return StartDelayMissing + ":"; } }
                                        /// <summary>
                                        /// The key says "StartDelay", while the editor's label
                                        /// above uses the key "StartingDelay". The two are separate
                                        /// entries.
                                        /// </summary>
                                        public static string StartDelayMissing { get { return ResolveTranslation("StartDelayMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A start delay must be specified." } }); } }
                                        public static string StartDelayNegativeWithColon { get { return StartDelayNegative + ":"; } }
                                        /// <summary>
                                        /// The key names the failing case (Negative), while the
                                        /// value states the required condition ("must be
                                        /// positive"). Callers get only the value text.
                                        /// </summary>
                                        public static string StartDelayNegative { get { return ResolveTranslation("StartDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Start delay must be positive." } }); } }
                                        public static string SelectedHoleOrderMissingWithColon { get { return SelectedHoleOrderMissing + ":"; } }
                                        /// <summary>
                                        /// Paired with HoleOrder by wording only. The value is a
                                        /// literal sentence, not built from the HoleOrder property.
                                        /// </summary>
                                        public static string SelectedHoleOrderMissing { get { return ResolveTranslation("SelectedHoleOrderMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A Hole Order must be specified." } }); } }
                                        public static string DelayBetweenDecksMissingWithColon { get { return DelayBetweenDecksMissing + ":"; } }
                                        public static string DelayBetweenDecksMissing { get { return ResolveTranslation("DelayBetweenDecksMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A delay between decks must be specified." } }); } }
                                        public static string DelayBetweenDecksNegativeWithColon { get { return DelayBetweenDecksNegative + ":"; } }
                                        /// <summary>
                                        /// Same Negative-key, "must be positive"-value shape as
                                        /// StartDelayNegative, here for the delay between decks.
                                        /// </summary>
                                        public static string DelayBetweenDecksNegative { get { return ResolveTranslation("DelayBetweenDecksNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay between decks must be positive." } }); } }
                                        public static string DelayBetweenDetonatorsMissingWithColon { get { return DelayBetweenDetonatorsMissing + ":"; } }
                                        /// <summary>
                                        /// The value spells out "detonators in a deck", while the
                                        /// matching label DelayBetweenDets uses "Dets". The two
                                        /// texts are independent.
                                        /// </summary>
                                        public static string DelayBetweenDetonatorsMissing { get { return ResolveTranslation("DelayBetweenDetonatorsMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A delay between detonators in a deck must be specified." } }); } }
                                        public static string DelayBetweenDetonatorsNegativeWithColon { get { return DelayBetweenDetonatorsNegative + ":"; } }
                                        public static string DelayBetweenDetonatorsNegative { get { return ResolveTranslation("DelayBetweenDetonatorsNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay between detonators in a deck must be positive." } }); } }
                                        public static string SelectedHoleOrderNotDefinedWithColon { get { return SelectedHoleOrderNotDefined + ":"; } }
                                        /// <summary>
                                        /// Body text for the case where the chosen hole order has
                                        /// no definition at all. SelectedHoleOrderNotDefinedTitle
                                        /// below holds the matching title, and
                                        /// SelectedHoleOrderNotDefinedForScope the narrower case.
                                        /// </summary>
                                        public static string SelectedHoleOrderNotDefined { get { return ResolveTranslation("SelectedHoleOrderNotDefined", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This Hole Order is not defined. Set this Hole Order first or choose another ordering method from the list." } }); } }
                                        public static string SelectedHoleOrderNotDefinedTitleWithColon { get { return SelectedHoleOrderNotDefinedTitle + ":"; } }
                                        /// <summary>
                                        /// A short title, kept as its own key so it can be resolved
                                        /// separately from the longer body text above.
                                        /// </summary>
                                        public static string SelectedHoleOrderNotDefinedTitle { get { return ResolveTranslation("SelectedHoleOrderNotDefinedTitle", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Order Method Not Defined" } }); } }
                                        public static string SetTimingOrderTitleWithColon { get { return SetTimingOrderTitle + ":"; } }
                                        /// <summary>
                                        /// Title text ending in a question mark.
                                        /// SetTimingOrderMessage below holds the matching body.
                                        /// </summary>
                                        public static string SetTimingOrderTitle { get { return ResolveTranslation("SetTimingOrderTitle", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Set Timing Order?" } }); } }
                                        public static string SetTimingOrderMessageWithColon { get { return SetTimingOrderMessage + ":"; } }
                                        /// <summary>
                                        /// Two consecutive System.Environment.NewLine values (a
                                        /// carriage return and line feed pair each on Windows)
                                        /// leave one blank line between the statement and the
                                        /// question. The newline is inserted when the value is
                                        /// built, before ResolveTranslation sees it.
                                        /// </summary>
                                        public static string SetTimingOrderMessage { get { return ResolveTranslation("SetTimingOrderMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A Timing Order is not currently set." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to set this ordering now?" } }); } }
                                        public static string SetProgrammingOrderTitleWithColon { get { return SetProgrammingOrderTitle + ":"; } }
                                        public static string SetProgrammingOrderTitle { get { return ResolveTranslation("SetProgrammingOrderTitle", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Set Programming Order?" } }); } }
                                        public static string SetProgrammingOrderMessageWithColon { get { return SetProgrammingOrderMessage + ":"; } }
                                        /// <summary>
                                        /// The only property in this class that passes two items:
                                        /// both use Culture English, one for AppType.EBR and one
                                        /// for AppType.EDet, with different first paragraphs and
                                        /// the same closing question. Which one comes back depends
                                        /// on how ResolveTranslation matches AppType. Adding a
                                        /// culture means adding items for both app types to keep
                                        /// them aligned.
                                        /// </summary>
                                        public static string SetProgrammingOrderMessage { get { return ResolveTranslation("SetProgrammingOrderMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A Programming Order is not currently set. This is required for timing electronic detonators so EBR can assign detonator numbers in the correct order." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to set this ordering now?" }, new TranslationItem { AppType = AppType.EDet, Culture = Language.English, Value = "A Programming Order is not currently set. This is required so E*Star Programmer can assign detonator numbers in the correct order." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to set this ordering now?" } }); } }
                                        public static string SelectedDeckOrderMissingWithColon { get { return SelectedDeckOrderMissing + ":"; } }
                                        /// <summary>
                                        /// Deck-order counterpart of SelectedHoleOrderMissing, with
                                        /// the same sentence shape.
                                        /// </summary>
                                        public static string SelectedDeckOrderMissing { get { return ResolveTranslation("SelectedDeckOrderMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A Deck Order must be specified." } }); } }
                                        public static string SetProgrammingOrderAfterChangeMessageWithColon { get { return SetProgrammingOrderAfterChangeMessage + ":"; } }
                                        /// <summary>
                                        /// Same two-newline layout as SetProgrammingOrderMessage,
                                        /// but with "update" instead of "set". It has a single EBR
                                        /// item, so there is no separate EDet wording.
                                        /// </summary>
                                        public static string SetProgrammingOrderAfterChangeMessage { get { return ResolveTranslation("SetProgrammingOrderAfterChangeMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The Programming Order is no longer valid." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to update this ordering now?" } }); } }
                                        public static string SetTimingOrderAfterChangeMessageWithColon { get { return SetTimingOrderAfterChangeMessage + ":"; } }
                                        /// <summary>
                                        /// Mirrors SetProgrammingOrderAfterChangeMessage for the
                                        /// timing order, again with one blank line between
                                        /// statement and question.
                                        /// </summary>
                                        public static string SetTimingOrderAfterChangeMessage { get { return ResolveTranslation("SetTimingOrderAfterChangeMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The Timing Order is no longer valid." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to update this ordering now?" } }); } }
                                        public static string SelectedHoleOrderNotDefinedForScopeWithColon { get { return SelectedHoleOrderNotDefinedForScope + ":"; } }
                                        /// <summary>
                                        /// Differs from SelectedHoleOrderNotDefined in saying the
                                        /// order is missing for only some holes in the chosen
                                        /// scope, and in softening "Set" to "Try setting". The two
                                        /// keys are resolved separately.
                                        /// </summary>
                                        public static string SelectedHoleOrderNotDefinedForScope { get { return ResolveTranslation("SelectedHoleOrderNotDefinedForScope", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This Hole Order is not defined for all holes in the chosen scope. Try setting this Hole Order first or choose another ordering method from the list." } }); } }
                                    }
                                }

                                public static partial class OSF {
                                    /// <summary>
                                    /// OSF's members follow the same base-plus-colon pattern. Its
                                    /// keys, such as "Title", "Parameters", "Results" and
                                    /// "Duration", are single generic words passed with no OSF
                                    /// prefix.
                                    /// </summary>
                                    public static string TitleWithColon { get { return Title + ":"; } }
                                    /// <summary>
                                    /// The English value is "Overlap Solution Finder", and the same
                                    /// phrase appears written out inside DisabledNoPatterns and
                                    /// DisabledNoRegularPatterns.
                                    /// </summary>
                                    public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap Solution Finder" } }); } }
                                    public static string ParametersWithColon { get { return Parameters + ":"; } }
                                    public static string Parameters { get { return ResolveTranslation("Parameters", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap Solution Parameters" } }); } }
                                    public static string OverlapToAvoidWithColon { get { return OverlapToAvoid + ":"; } }
                                    /// <summary>
                                    /// The "(ms)" unit is part of the value, as it is for
                                    /// StartDelay, DelayBetweenRows and DelayBetweenHoles in this
                                    /// class.
                                    /// </summary>
                                    public static string OverlapToAvoid { get { return ResolveTranslation("OverlapToAvoid", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap to Avoid (ms)" } }); } }
                                    public static string StartHoleWithColon { get { return StartHole + ":"; } }
                                    public static string StartHole { get { return ResolveTranslation("StartHole", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Start Hole" } }); } }
                                    public static string StartDelayWithColon { get { return StartDelay + ":"; } }
                                    /// <summary>
                                    /// The key "StartDelay" differs from the editor's
                                    /// "StartingDelay", and this value carries "(ms)" while the
                                    /// editor's does not.
                                    /// </summary>
                                    public static string StartDelay { get { return ResolveTranslation("StartDelay", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Start Delay (ms)" } }); } }
                                    public static string DelayBetweenRowsWithColon { get { return DelayBetweenRows + ":"; } }
                                    public static string DelayBetweenRows { get { return ResolveTranslation("DelayBetweenRows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay Between Rows (ms)" } }); } }
                                    public static string ResultsWithColon { get { return Results + ":"; } }
                                    /// <summary>
                                    /// A section heading, resolved under the bare key "Results".
                                    /// </summary>
                                    public static string Results { get { return ResolveTranslation("Results", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Solution Finder Results" } }); } }
                                    public static string BestSolutionWithColon { get { return BestSolution + ":"; } }
                                    /// <summary>
                                    /// The key is singular, while the English value is the plural
                                    /// "Best Solutions"; callers receive the plural text.
                                    /// </summary>
                                    public static string BestSolution { get { return ResolveTranslation("BestSolution", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Best Solutions" } }); } }
                                    public static string OverlapsWithColon { get { return Overlaps + ":"; } }
                                    /// <summary>
                                    /// The value is entirely lower-case, unlike the title-cased
                                    /// labels around it. OverlapsHeader below is a separate key
                                    /// with different text.
                                    /// </summary>
                                    public static string Overlaps { get { return ResolveTranslation("Overlaps", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "overlaps" } }); } }
                                    public static string BetHolesWithColon { get { return BetHoles + ":"; } }
                                    /// <summary>
                                    /// The abbreviation and its full stop are stored as is in the
                                    /// value "Bet. Holes". The colon variant gives "Bet. Holes:".
                                    /// </summary>
                                    public static string BetHoles { get { return ResolveTranslation("BetHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Bet. Holes" } }); } }
                                    public static string BetRowsWithColon { get { return BetRows + ":"; } }
                                    /// <summary>
                                    /// Same abbreviated form as BetHoles, for rows.
                                    /// </summary>
                                    public static string BetRows { get { return ResolveTranslation("BetRows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Bet. Rows" } }); } }
                                    public static string OverlapsHeaderWithColon { get { return OverlapsHeader + ":"; } }
                                    /// <summary>
                                    /// The hyphen in "Over-laps" is literal text in the value. Code
                                    /// does not insert it, so it appears wherever the string is
                                    /// shown.
                                    /// </summary>
                                    public static string OverlapsHeader { get { return ResolveTranslation("OverlapsHeader", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Over-laps" } }); } }
                                    public static string DurationWithColon { get { return Duration + ":"; } }
                                    /// <summary>
                                    /// As with OverlapsHeader, the hyphen in "Dura-tion" is part of
                                    /// the stored English value.
                                    /// </summary>
                                    public static string Duration { get { return ResolveTranslation("Duration", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Dura-tion" } }); } }
                                    public static string ApplyQuestionHeaderWithColon { get { return ApplyQuestionHeader + ":"; } }
                                    /// <summary>
                                    /// Title of the question whose body is ApplyQuestionMessage.
                                    /// </summary>
                                    public static string ApplyQuestionHeader { get { return ResolveTranslation("ApplyQuestionHeader", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply Overlap Timing Solution?" } }); } }
                                    public static string ApplyQuestionMessageWithColon { get { return ApplyQuestionMessage + ":"; } }
                                    /// <summary>
                                    /// Paragraphs are separated by two NewLine values (a blank
                                    /// line), while the three "Click ..." lines are joined by one
                                    /// NewLine each, so they stack directly under one another. The
                                    /// text names Yes, No and Cancel as the three choices.
                                    /// </summary>
                                    public static string ApplyQuestionMessage { get { return ResolveTranslation("ApplyQuestionMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "It appears that you were previewing an overlap solution on the diagram, but did not yet apply the preview." + System.Environment.NewLine + System.Environment.NewLine + "Would you like to apply it now?" + System.Environment.NewLine + System.Environment.NewLine + "Click Yes to apply the previewed changes." + System.Environment.NewLine + "Click No to discard the previewed changes." + System.Environment.NewLine + "Click Cancel to continue previewing." } }); } }
                                    public static string ApplyingWithColon { get { return Applying + ":"; } }
                                    /// <summary>
                                    /// Progress text ending in three literal dots, like
                                    /// ApplyingChanges in the editor, but under its own key
                                    /// "Applying".
                                    /// </summary>
                                    public static string Applying { get { return ResolveTranslation("Applying", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Applying Overlap Timing Solution..." } }); } }
                                    public static string SuccessfullyAppliedWithColon { get { return SuccessfullyApplied + ":"; } }
                                    public static string SuccessfullyApplied { get { return ResolveTranslation("SuccessfullyApplied", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delays have been successfully applied from the overlap timing solution." } }); } }
                                    public static string DescriptionWithColon { get { return Description + ":"; } }
                                    /// <summary>
                                    /// A composite format string with four placeholders, {0} to
                                    /// {3}, so formatting it with String.Format needs at least four
                                    /// arguments or it throws FormatException. For example,
                                    /// String.Format(Description, 25, 100, 3, 1200) gives "Between
                                    /// Holes: 25 ms, Between Rows: 100 ms, Overlaps: 3, Duration:
                                    /// 1200". Only the first two placeholders are followed by "ms".
                                    /// </summary>
                                    public static string Description { get { return ResolveTranslation("Description", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Between Holes: {0} ms, Between Rows: {1} ms, Overlaps: {2}, Duration: {3}" } }); } }
                                    public static string DelayBetweenHolesWithColon { get { return DelayBetweenHoles + ":"; } }
                                    /// <summary>
                                    /// Same key and same English value as
                                    /// TimingEditor.DelayBetweenHoles, declared a second time in
                                    /// this class.
                                    /// </summary>
                                    public static string DelayBetweenHoles { get { return ResolveTranslation("DelayBetweenHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay Between Holes (ms)" } }); } }
                                    public static string FootnoteWithColon { get { return Footnote + ":"; } }
                                    /// <summary>
                                    /// The leading "* " is part of the stored text, not a marker
                                    /// added by code.
                                    /// </summary>
                                    public static string Footnote { get { return ResolveTranslation("Footnote", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "* Only times detonators within a single traditional grid pattern." } }); } }

                                    public static string DisabledNoPatternsWithColon { get { return DisabledNoPatterns + ":"; } }
                                    /// <summary>
                                    /// Text for the state with no patterns at all.
                                    /// DisabledNoRegularPatterns covers the state where only
                                    /// non-pattern holes exist.
                                    /// </summary>
                                    public static string DisabledNoPatterns { get { return ResolveTranslation("DisabledNoPatterns", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap Solution Finder is disabled since there are no patterns." } }); } }
                                    public static string DisabledNoRegularPatternsWithColon { get { return DisabledNoRegularPatterns + ":"; } }
                                    /// <summary>
                                    /// Separate key from DisabledNoPatterns, so the two disabled
                                    /// states can be worded and translated independently.
                                    /// </summary>
                                    public static string DisabledNoRegularPatterns { get { return ResolveTranslation("DisabledNoRegularPatterns", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap Solution Finder is disabled since there are only patterns of non-pattern holes." } }); } }

                                    public static partial class Messages {
                                        /// <summary>
                                        /// OSF's own Messages class, reached as OSF.Messages.X. It
                                        /// is distinct from TimingEditor.Messages, though both use
                                        /// bare keys.
                                        /// </summary>
                                        public static string StartHoleMissingWithColon { get { return StartHoleMissing + ":"; } }
                                        public static string StartHoleMissing { get { return ResolveTranslation("StartHoleMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A start hole must be specified." } }); } }
                                        public static string HoleNotFoundWithColon { get { return HoleNotFound + ":"; } }
                                        /// <summary>
                                        /// Holds one placeholder, {0}, for the label. For example,
                                        /// String.Format(HoleNotFound, "A12") gives "A hole with
                                        /// label A12 was not found." Formatting it with no
                                        /// arguments throws FormatException.
                                        /// </summary>
                                        public static string HoleNotFound { get { return ResolveTranslation("HoleNotFound", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A hole with label {0} was not found." } }); } }
                                        public static string HoleNotInPatternWithColon { get { return HoleNotInPattern + ":"; } }
                                        /// <summary>
                                        /// Also has one placeholder, {0}, placed after "The
                                        /// selected hole", so the caller supplies the hole's text
                                        /// when formatting.
                                        /// </summary>
                                        public static string HoleNotInPattern { get { return ResolveTranslation("HoleNotInPattern", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A pattern hole must be selected as the start hole. The selected hole {0} is a non-pattern hole." } }); } }
                                        public static string InitialDelayNegativeWithColon { get { return InitialDelayNegative + ":"; } }
                                        /// <summary>
                                        /// Unlike the other delay messages, which say "must be
                                        /// positive", this value says "cannot be negative".
                                        /// </summary>
                                        public static string InitialDelayNegative { get { return ResolveTranslation("InitialDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The start hole delay cannot be negative." } }); } }
                                        public static string MinDelayNegativeWithColon { get { return MinDelayNegative + ":"; } }
                                        /// <summary>
                                        /// The value says "must be positive", while the key names
                                        /// the Negative case; MaxDelayNegative uses the same shape.
                                        /// </summary>
                                        public static string MinDelayNegative { get { return ResolveTranslation("MinDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Minimum delay between holes must be positive." } }); } }
                                        public static string MaxDelayNegativeWithColon { get { return MaxDelayNegative + ":"; } }
                                        public static string MaxDelayNegative { get { return ResolveTranslation("MaxDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Maximum delay between holes must be positive." } }); } }
                                        public static string MaxDelayLessThanMinWithColon { get { return MaxDelayLessThanMin + ":"; } }
                                        /// <summary>
                                        /// Names the ordering rule between the two hole-delay
                                        /// bounds, separate from the sign checks in
                                        /// MinDelayNegative and MaxDelayNegative.
                                        /// </summary>
                                        public static string MaxDelayLessThanMin { get { return ResolveTranslation("MaxDelayLessThanMin", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Maximum delay between holes cannot be less than the minimum delay between holes." } }); } }
                                        public static string MinRowDelayNegativeWithColon { get { return MinRowDelayNegative + ":"; } }
                                        public static string MinRowDelayNegative { get { return ResolveTranslation("MinRowDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Minimum delay between rows must be positive." } }); } }
                                        public static string MaxRowDelayNegativeWithColon { get { return MaxRowDelayNegative + ":"; } }
                                        public static string MaxRowDelayNegative { get { return ResolveTranslation("MaxRowDelayNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Maximum delay between rows must be positive." } }); } }
                                        public static string MaxRowDelayLessThanMinWithColon { get { return MaxRowDelayLessThanMin + ":"; } }
                                        /// <summary>
                                        /// Row counterpart of MaxDelayLessThanMin, with the same
                                        /// wording pattern.
                                        /// </summary>
                                        public static string MaxRowDelayLessThanMin { get { return ResolveTranslation("MaxRowDelayLessThanMin", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Maximum delay between rows cannot be less than the minimum delay between rows." } }); } }
                                        public static string OverlapNegativeWithColon { get { return OverlapNegative + ":"; } }
                                        /// <summary>
                                        /// The value calls this "the overlap interval", while the
                                        /// OverlapToAvoid label calls it "Overlap to Avoid (ms)".
                                        /// </summary>
                                        public static string OverlapNegative { get { return ResolveTranslation("OverlapNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The overlap interval must be positive." } }); } }
                                        public static string FindingWithColon { get { return Finding + ":"; } }
                                        /// <summary>
                                        /// Progress text with three literal dots, like Applying.
                                        /// </summary>
                                        public static string Finding { get { return ResolveTranslation("Finding", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Finding Overlap Solution..." } }); } }
                                        public static string FindingErrorOccurredWithColon { get { return FindingErrorOccurred + ":"; } }
                                        /// <summary>
                                        /// A fixed sentence with no placeholder, so no error detail
                                        /// can be formatted into it.
                                        /// </summary>
                                        public static string FindingErrorOccurred { get { return ResolveTranslation("FindingErrorOccurred", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "An error occurred while finding the overlap timing solutions." } }); } }
                                        public static string InitialDelayMissingWithColon { get { return InitialDelayMissing + ":"; } }
                                        /// <summary>
                                        /// Calls the value "start hole delay", matching
                                        /// InitialDelayNegative's wording rather than the
                                        /// StartDelay label.
                                        /// </summary>
                                        public static string InitialDelayMissing { get { return ResolveTranslation("InitialDelayMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A start hole delay must be specified." } }); } }
                                        public static string MinHoleDelayMissingWithColon { get { return MinHoleDelayMissing + ":"; } }
                                        /// <summary>
                                        /// "min" is lower-case in the value, while the matching
                                        /// sign message, MinDelayNegative, spells out "Minimum".
                                        /// </summary>
                                        public static string MinHoleDelayMissing { get { return ResolveTranslation("MinHoleDelayMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A min delay between holes must be specified." } }); } }
                                        public static string MaxHoleDelayMissingWithColon { get { return MaxHoleDelayMissing + ":"; } }
                                        /// <summary>
                                        /// Same abbreviated "max" form as MinHoleDelayMissing.
                                        /// There is no row counterpart among these Missing
                                        /// messages.
                                        /// </summary>
                                        public static string MaxHoleDelayMissing { get { return ResolveTranslation("MaxHoleDelayMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A max delay between holes must be specified." } }); } }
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
