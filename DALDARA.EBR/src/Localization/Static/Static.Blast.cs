/*
 * Supplies the display text for the blast layout diagram's timing toolbox. This covers labels,
 * timing-table headings and tooltips, context-menu entries, confirmation and validation messages,
 * and hole-template and timing-editor captions. Each text property passes a lookup key and a
 * single English entry tagged AppType.EBR to ResolveTranslation and returns whatever that call
 * gives back. Nothing is cached, so every read repeats the call and allocates a fresh array. Most
 * text properties have a WithColon twin that reads them and appends ":" after lookup. Keys are
 * bare member names, and several repeat across the nested classes, sometimes with different
 * English text.
 */
using System.ComponentModel;
using System.Linq;

namespace DALDARA.EBR.Localization.Static {
	/// <summary>
	/// The Strings class.
	/// </summary>
	public static partial class Strings {
		public static partial class Blast {
			public static partial class Screens {
				public static partial class Layout {
					public static partial class Diagram {
						public static partial class Toolbox {
							public static partial class Timing {
								/// <summary>
								/// Unlike the other text properties in Timing, this one has no
								/// WithColon twin, so a caller wanting a trailing colon has to add
								/// it itself.
								/// </summary>
								public static string EStarTiming {
									get {
										// The first argument is the lookup key and the array holds
										// the fallback entries; here it holds one English item for
										// AppType.EBR. A new array is built on every read because
										// the getter has no backing field.
										return ResolveTranslation("EStarTiming", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"E*Star Timing" }
										});
									}
								}
								/// <summary>
								/// The colon is concatenated after translation, so it is never part
								/// of the key or any translated value. For example, the English
								/// entry "Apply To" yields "Apply To:".
								/// </summary>
								public static string ApplyToWithColon {
									get {
										// If ApplyTo ever came back null, C# string concatenation
										// would treat it as empty, and this would return just ":".
										return ApplyTo + ":";
									}
								}
								/// <summary>
								/// The key matches the property name, which is the pattern every
								/// lookup in this file follows; renaming the property without
								/// renaming the key string keeps the old key.
								/// </summary>
								public static string ApplyTo {
									get {
										// The value uses a verbatim literal (@), so backslashes
										// are taken literally; a double quote inside would have to
										// be written twice.
										return ResolveTranslation("ApplyTo", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Apply To" }
										});
									}
								}
								public static string AllHolesWithColon {
									get {
										return AllHoles + ":";
									}
								}
								/// <summary>
								/// The English fallback is "All Holes", so AllHolesWithColon gives
								/// "All Holes:".
								/// </summary>
								public static string AllHoles {
									get {
										return ResolveTranslation("AllHoles", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"All Holes" }
										});
									}
								}
								public static string SelectedHolesWithColon {
									get {
										return SelectedHoles + ":";
									}
								}
								public static string SelectedHoles {
									get {
										return ResolveTranslation("SelectedHoles", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Selected Holes" }
										});
									}
								}
								public static string SpecifiedHolesWithColon {
									get {
										return SpecifiedHoles + ":";
									}
								}
								/// <summary>
								/// Like its siblings, this is resolved fresh on each read, so two
								/// reads can differ only if ResolveTranslation's answer for the key
								/// changes between them.
								/// </summary>
								public static string SpecifiedHoles {
									get {
										return ResolveTranslation("SpecifiedHoles", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Specified Holes" }
										});
									}
								}
								public static string SelectedPatternsWithColon {
									get {
										return SelectedPatterns + ":";
									}
								}
								/// <summary>
								/// SelectedPatterns is the only Apply To choice here phrased in
								/// patterns rather than holes or detonators; its key is unique in
								/// this file.
								/// </summary>
								public static string SelectedPatterns {
									get {
										return ResolveTranslation("SelectedPatterns", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Selected Patterns" }
										});
									}
								}
								public static string AllDetonatorsWithColon {
									get {
										return AllDetonators + ":";
									}
								}
								/// <summary>
								/// The English fallback is "All Detonators"; AllDetonatorsWithColon
								/// turns it into "All Detonators:".
								/// </summary>
								public static string AllDetonators {
									get {
										return ResolveTranslation("AllDetonators", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"All Detonators" }
										});
									}
								}
								public static string SelectedDetonatorsWithColon {
									get {
										return SelectedDetonators + ":";
									}
								}
								public static string SelectedDetonators {
									get {
										return ResolveTranslation("SelectedDetonators", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Selected Detonators" }
										});
									}
								}
								/// <summary>
								/// Because Holes has a lowercase English value, this gives "holes:"
								/// rather than a capitalised label.
								/// </summary>
								public static string HolesWithColon {
									get {
										return Holes + ":";
									}
								}
								/// <summary>
								/// The English fallback "holes" is lowercase, unlike the
								/// title-cased labels around it.
								/// </summary>
								public static string Holes {
									get {
										return ResolveTranslation("Holes", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"holes" }
										});
									}
								}
								/// <summary>
								/// Gives "dets:" in English, following the lowercase value of Dets.
								/// </summary>
								public static string DetsWithColon {
									get {
										return Dets + ":";
									}
								}
								/// <summary>
								/// The English fallback "dets" is lowercase, like Holes.
								/// </summary>
								public static string Dets {
									get {
										return ResolveTranslation("Dets", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"dets" }
										});
									}
								}
								public static string BranchWithColon {
									get {
										return Branch + ":";
									}
								}
								public static string Branch {
									get {
										return ResolveTranslation("Branch", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Branch" }
										});
									}
								}
								/// <summary>
								/// The unit is part of the translated text, so the English result
								/// is "Delay (ms):" with the colon after the closing parenthesis.
								/// </summary>
								public static string DelayWithColon {
									get {
										return Delay + ":";
									}
								}
								/// <summary>
								/// The "(ms)" unit sits inside the value, so a translation that
								/// drops it would drop the unit from every label built from Delay.
								/// </summary>
								public static string Delay {
									get {
										return ResolveTranslation("Delay", new TranslationItem[] { 
											new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Delay (ms)" }
										});
									}
								}
								/// <summary>
								/// Table is a plain static class, not partial, so all of its
								/// members, including the nested Menu and Messages classes, are
								/// declared right here.
								/// </summary>
								public static class Table {
									public static string TitleWithColon {
										get {
											return Title + ":";
										}
									}
									/// <summary>
									/// The key "Title" is also passed by HoleTemplate.Title and
									/// TimingEditor.Title with different English text ("Hole
									/// Template", "Timing Editor"), so the key string alone does
									/// not tell these three apart.
									/// </summary>
									public static string Title {
										get {
											return ResolveTranslation("Title", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Timing Table" }
											});
										}
									}
									/// <summary>
									/// Appends ":" after the full sentence ending in a period, so
									/// the English result ends in ".:".
									/// </summary>
									public static string CloseAddDetTooltipWithColon {
										get {
											return CloseAddDetTooltip + ":";
										}
									}
									/// <summary>
									/// The key contains no hint of its class; it is unique in this
									/// file, unlike Title.
									/// </summary>
									public static string CloseAddDetTooltip {
										get {
											return ResolveTranslation("CloseAddDetTooltip", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Close this dialog and do not add this detonator." }
											});
										}
									}
									public static string AddNewDetonatorWithColon {
										get {
											return AddNewDetonator + ":";
										}
									}
									/// <summary>
									/// "Add New Detonator" and AddDetonator's "Add Detonator" are
									/// separate keys, so translating one does not change the other.
									/// </summary>
									public static string AddNewDetonator {
										get {
											return ResolveTranslation("AddNewDetonator", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add New Detonator" }
											});
										}
									}
									public static string DeckNumberWithColon {
										get {
											return DeckNumber + ":";
										}
									}
									/// <summary>
									/// DeckNumberWithColon yields "Deck Number:". The matching
									/// validation text is Messages.DeckNumberMustBePositive.
									/// </summary>
									public static string DeckNumber {
										get {
											return ResolveTranslation("DeckNumber", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Deck Number" }
											});
										}
									}
									public static string BranchNumberWithColon {
										get {
											return BranchNumber + ":";
										}
									}
									/// <summary>
									/// The English text "Branch Number" pairs with
									/// Messages.BranchNumberMustBePositive. It has its own key,
									/// separate from Timing.Branch ("Branch").
									/// </summary>
									public static string BranchNumber {
										get {
											return ResolveTranslation("BranchNumber", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Branch Number" }
											});
										}
									}
									public static string AddDetonatorWithColon {
										get {
											return AddDetonator + ":";
										}
									}
									public static string AddDetonator {
										get {
											return ResolveTranslation("AddDetonator", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add Detonator" }
											});
										}
									}
									public static string AddDetonatorTooltipWithColon {
										get {
											return AddDetonatorTooltip + ":";
										}
									}
									/// <summary>
									/// This is a tooltip sentence ending in a period, unlike the
									/// bare label AddDetonator.
									/// </summary>
									public static string AddDetonatorTooltip {
										get {
											return ResolveTranslation("AddDetonatorTooltip", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add this detonator to the table." }
											});
										}
									}
									public static string GoToFirstPageWithColon {
										get {
											return GoToFirstPage + ":";
										}
									}
									/// <summary>
									/// The four paging texts (first, previous, next, last) each
									/// have their own key, so their order is not encoded anywhere
									/// in this class.
									/// </summary>
									public static string GoToFirstPage {
										get {
											return ResolveTranslation("GoToFirstPage", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Go to the first page." }
											});
										}
									}
									public static string GoToPreviousPageWithColon {
										get {
											return GoToPreviousPage + ":";
										}
									}
									public static string GoToPreviousPage {
										get {
											return ResolveTranslation("GoToPreviousPage", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Go to the previous page." }
											});
										}
									}
									public static string GoToNextPageWithColon {
										get {
											return GoToNextPage + ":";
										}
									}
									/// <summary>
									/// Like the other paging tooltips, this is a full sentence with
									/// a trailing period.
									/// </summary>
									public static string GoToNextPage {
										get {
											return ResolveTranslation("GoToNextPage", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Go to the next page." }
											});
										}
									}
									public static string GoToLastPageWithColon {
										get {
											return GoToLastPage + ":";
										}
									}
									public static string GoToLastPage {
										get {
											return ResolveTranslation("GoToLastPage", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Go to the last page." }
											});
										}
									}
									public static string StarterCapWithColon {
										get {
											return StarterCap + ":";
										}
									}
									/// <summary>
									/// The English fallback is "Starter Cap"; AddStarterCap and
									/// StarterCapLabel carry related texts under separate keys.
									/// </summary>
									public static string StarterCap {
										get {
											return ResolveTranslation("StarterCap", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Starter Cap" }
											});
										}
									}
									public static string InHoleWithColon {
										get {
											return InHole + ":";
										}
									}
									/// <summary>
									/// InHole gives "In Hole", while AddInHoleDetonator uses the
									/// hyphenated form "In-Hole"; the two are independent entries.
									/// </summary>
									public static string InHole {
										get {
											return ResolveTranslation("InHole", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"In Hole" }
											});
										}
									}
									public static string AddInHoleDetonatorWithColon {
										get {
											return AddInHoleDetonator + ":";
										}
									}
									public static string AddInHoleDetonator {
										get {
											return ResolveTranslation("AddInHoleDetonator", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add In-Hole Detonator" }
											});
										}
									}
									public static string AddStarterCapWithColon {
										get {
											return AddStarterCap + ":";
										}
									}
									public static string AddStarterCap {
										get {
											return ResolveTranslation("AddStarterCap", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add Starter Cap" }
											});
										}
									}
									public static string StarterCapLabelWithColon {
										get {
											return StarterCapLabel + ":";
										}
									}
									/// <summary>
									/// The value holds two placeholders, {0} and {1}. Filled with
									/// string.Format(StarterCapLabel, 3, "A"), the English text
									/// becomes "Pattern #3 uses starter cap A".
									/// </summary>
									public static string StarterCapLabel {
										get {
											// If the text is filled with string.Format, a
											// translation must keep only the placeholders {0} and
											// {1}. A {2} would throw FormatException when two
											// arguments are passed, and literal braces would have
											// to be doubled.
											return ResolveTranslation("StarterCapLabel", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Pattern #{0} uses starter cap {1}" }
											});
										}
									}
									/// <summary>
									/// Appends ":" after the unfilled template, so the colon
									/// follows the {0} and {1} slots once they are filled.
									/// </summary>
									public static string StarterCapLabelEDetWithColon {
										get {
											return StarterCapLabelEDet + ":";
										}
									}
									/// <summary>
									/// The value starts with lowercase "with", and its placeholders
									/// are {0} for the delay and {1} for the branch. For example,
									/// string.Format(StarterCapLabelEDet, 25, 2) gives "with 25 ms
									/// delay on branch #2".
									/// </summary>
									public static string StarterCapLabelEDet {
										get {
											return ResolveTranslation("StarterCapLabelEDet", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"with {0} ms delay on branch #{1}" }
											});
										}
									}
									/// <summary>
									/// Menu sits inside Table, so an unqualified name here finds
									/// Menu's own member before any same-named member of an outer
									/// class.
									/// </summary>
									public static class Menu {
										public static string RemoveDetonatorsWithColon {
											get {
												return RemoveDetonators + ":";
											}
										}
										/// <summary>
										/// The "(s)" suffix is in the English text itself, so one
										/// entry serves both a single and several selected
										/// detonators.
										/// </summary>
										public static string RemoveDetonators {
											get {
												return ResolveTranslation("RemoveDetonators", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Remove Detonator(s)" }
												});
											}
										}
										public static string InsertDeckHereWithColon {
											get {
												return InsertDeckHere + ":";
											}
										}
										/// <summary>
										/// InsertDeckHere and InsertDetonatorHere are separate keys
										/// with parallel wording.
										/// </summary>
										public static string InsertDeckHere {
											get {
												return ResolveTranslation("InsertDeckHere", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Insert Deck Here" }
												});
											}
										}
										public static string InsertDetonatorHereWithColon {
											get {
												return InsertDetonatorHere + ":";
											}
										}
										public static string InsertDetonatorHere {
											get {
												return ResolveTranslation("InsertDetonatorHere", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Insert Detonator Here" }
												});
											}
										}
										public static string ClearTableWithColon {
											get {
												return ClearTable + ":";
											}
										}
										/// <summary>
										/// ClearTable is the menu label. Its confirmation text is
										/// Messages.ClearTableMessage, and its progress text is
										/// Messages.ClearingDetonators.
										/// </summary>
										public static string ClearTable {
											get {
												return ResolveTranslation("ClearTable", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Clear Table" }
												});
											}
										}
										public static string ZeroTableWithColon {
											get {
												return ZeroTable + ":";
											}
										}
										/// <summary>
										/// ZeroTable is the menu label. Messages.ZeroTableMessage
										/// holds the confirmation that explains every delay becomes
										/// 0.
										/// </summary>
										public static string ZeroTable {
											get {
												return ResolveTranslation("ZeroTable", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Zero Table" }
												});
											}
										}
										public static string ImportFromHolesWithColon {
											get {
												return ImportFromHoles + ":";
											}
										}
										/// <summary>
										/// The same key "ImportFromHoles" with the same English
										/// text is also declared in Messages. Each declaration
										/// builds its own array, so the two stay in step only while
										/// both literals match.
										/// </summary>
										public static string ImportFromHoles {
											get {
												return ResolveTranslation("ImportFromHoles", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Import From Holes" }
												});
											}
										}
										public static string TimingEditorWithColon {
											get {
												return TimingEditor + ":";
											}
										}
										/// <summary>
										/// The English "Timing Editor" matches TimingEditor.Title,
										/// but the keys differ ("TimingEditor" here, "Title"
										/// there).
										/// </summary>
										public static string TimingEditor {
											get {
												return ResolveTranslation("TimingEditor", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Timing Editor" }
												});
											}
										}
										public static string ApplyHoleTemplateWithColon {
											get {
												return ApplyHoleTemplate + ":";
											}
										}
										/// <summary>
										/// HoleTemplate.ApplyHoleTemplate passes the same key and
										/// English value; they are separate properties in separate
										/// classes.
										/// </summary>
										public static string ApplyHoleTemplate {
											get {
												return ResolveTranslation("ApplyHoleTemplate", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Apply Hole Template" }
												});
											}
										}
									}
									/// <summary>
									/// Messages is nested in Table, so
									/// Messages.ImportFromHolesWithColon binds to
									/// Messages.ImportFromHoles, not Menu.ImportFromHoles, by C#
									/// innermost-scope name lookup.
									/// </summary>
									public static class Messages {
										public static string ZeroTableMessageWithColon {
											get {
												return ZeroTableMessage + ":";
											}
										}
										/// <summary>
										/// The sentence ends in a question, so a caller showing it
										/// expects a yes/no answer; the text itself says every
										/// delay becomes 0.
										/// </summary>
										public static string ZeroTableMessage {
											get {
												return ResolveTranslation("ZeroTableMessage", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"This action will set all delays in the table to 0. Are you sure you want to continue?" }
												});
											}
										}
										public static string ClearTableMessageWithColon {
											get {
												return ClearTableMessage + ":";
											}
										}
										/// <summary>
										/// Differs from ZeroTableMessage in its effect, removing
										/// detonators rather than zeroing delays, though both end
										/// with the same question.
										/// </summary>
										public static string ClearTableMessage {
											get {
												return ResolveTranslation("ClearTableMessage", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"This action will remove all detonators from the table. Are you sure you want to continue?" }
												});
											}
										}
										public static string ClearingDetonatorsWithColon {
											get {
												return ClearingDetonators + ":";
											}
										}
										public static string ClearingDetonators {
											get {
												return ResolveTranslation("ClearingDetonators", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Clearing Detonators..." }
												});
											}
										}
										public static string ImportingDetonatorsWithColon {
											get {
												return ImportingDetonators + ":";
											}
										}
										public static string ImportingDetonators {
											get {
												return ResolveTranslation("ImportingDetonators", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Importing Detonators from Holes..." }
												});
											}
										}
										/// <summary>
										/// Appends ":" after a sentence ending in a period, giving
										/// "A single detonator must be selected.:" in English.
										/// </summary>
										public static string MultipleSelectedMessageWithColon {
											get {
												return MultipleSelectedMessage + ":";
											}
										}
										/// <summary>
										/// This text states that exactly one detonator must be
										/// selected; NoneSelectedMessage covers the zero-selection
										/// case under its own key.
										/// </summary>
										public static string MultipleSelectedMessage {
											get {
												return ResolveTranslation("MultipleSelectedMessage", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"A single detonator must be selected." }
												});
											}
										}
										public static string NoneSelectedMessageWithColon {
											get {
												return NoneSelectedMessage + ":";
											}
										}
										public static string NoneSelectedMessage {
											get {
												return ResolveTranslation("NoneSelectedMessage", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"No detonators are selected." }
												});
											}
										}
										public static string HoleNumberRequiredWithColon {
											get {
												return HoleNumberRequired + ":";
											}
										}
										/// <summary>
										/// HoleNumberRequired covers an empty hole number, and
										/// HoleNotFound covers a number that matches no hole; they
										/// are separate keys.
										/// </summary>
										public static string HoleNumberRequired {
											get {
												return ResolveTranslation("HoleNumberRequired", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Hole number is required." }
												});
											}
										}
										public static string HoleNotFoundWithColon {
											get {
												return HoleNotFound + ":";
											}
										}
										public static string HoleNotFound {
											get {
												return ResolveTranslation("HoleNotFound", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"A hole with this hole number was not found." }
												});
											}
										}
										public static string DeckNumberMustBePositiveWithColon {
											get {
												return DeckNumberMustBePositive + ":";
											}
										}
										/// <summary>
										/// The text says "positive", which in plain English
										/// excludes zero; DelayCannotBeNegative uses "cannot be
										/// negative", which allows zero.
										/// </summary>
										public static string DeckNumberMustBePositive {
											get {
												return ResolveTranslation("DeckNumberMustBePositive", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Deck Number must be positive." }
												});
											}
										}
										public static string DelayCannotBeNegativeWithColon {
											get {
												return DelayCannotBeNegative + ":";
											}
										}
										/// <summary>
										/// The wording allows a delay of 0, unlike the positive
										/// rule for deck and branch numbers.
										/// </summary>
										public static string DelayCannotBeNegative {
											get {
												return ResolveTranslation("DelayCannotBeNegative", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Delay cannot be negative." }
												});
											}
										}
										public static string BranchNumberMustBePositiveWithColon {
											get {
												return BranchNumberMustBePositive + ":";
											}
										}
										public static string BranchNumberMustBePositive {
											get {
												return ResolveTranslation("BranchNumberMustBePositive", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Branch Number must be positive." }
												});
											}
										}
										public static string RemoveDetonatorsMessageWithColon {
											get {
												return RemoveDetonatorsMessage + ":";
											}
										}
										/// <summary>
										/// Its single placeholder {0} takes the count. For example,
										/// string.Format(RemoveDetonatorsMessage, 4) gives "This
										/// action will delete the 4 detonator(s) that are currently
										/// selected. Are you sure you want to continue?"
										/// </summary>
										public static string RemoveDetonatorsMessage {
											get {
												return ResolveTranslation("RemoveDetonatorsMessage", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"This action will delete the {0} detonator(s) that are currently selected. Are you sure you want to continue?" }
												});
											}
										}
										public static string RemovingDetonatorsWithColon {
											get {
												return RemovingDetonators + ":";
											}
										}
										public static string RemovingDetonators {
											get {
												return ResolveTranslation("RemovingDetonators", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Removing Detonators..." }
												});
											}
										}
										/// <summary>
										/// Inside Messages, the unqualified ImportFromHoles
										/// resolves to the property declared just below, so this
										/// returns "Import From Holes:".
										/// </summary>
										public static string ImportFromHolesWithColon {
											get {
												return ImportFromHoles + ":";
											}
										}
										/// <summary>
										/// Same key and English text as Menu.ImportFromHoles.
										/// Changing only one literal makes the two fallbacks differ
										/// for the same key.
										/// </summary>
										public static string ImportFromHoles {
											get {
												return ResolveTranslation("ImportFromHoles", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Import From Holes" }
												});
											}
										}
										public static string ImportFromHolesCompletedWithColon {
											get {
												return ImportFromHolesCompleted + ":";
											}
										}
										public static string ImportFromHolesCompleted {
											get {
												return ResolveTranslation("ImportFromHolesCompleted", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Import from holes completed successfully." }
												});
											}
										}
										public static string CannotAddStarterCapWithColon {
											get {
												return CannotAddStarterCap + ":";
											}
										}
										/// <summary>
										/// This message ties starter caps and electronic detonators
										/// together as mutually exclusive within one pattern;
										/// StarterCapsPresent and StarterCapsPresentForSelectedHole
										/// state the same rule from the other direction.
										/// </summary>
										public static string CannotAddStarterCap {
											get {
												return ResolveTranslation("CannotAddStarterCap", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Cannot add a Starter Cap to a pattern with electronic detonators." }
												});
											}
										}
										public static string DelayMustBeSpecifiedWithColon {
											get {
												return DelayMustBeSpecified + ":";
											}
										}
										public static string DelayMustBeSpecified {
											get {
												return ResolveTranslation("DelayMustBeSpecified", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Delay must be specified." }
												});
											}
										}
										public static string StarterCapsPresentWithColon {
											get {
												return StarterCapsPresent + ":";
											}
										}
										/// <summary>
										/// The key "StarterCapsPresent" is also used by
										/// HoleTemplate.StarterCapsPresent with different English
										/// text. Here the text speaks of patterns in general, and
										/// there of the selected holes.
										/// </summary>
										public static string StarterCapsPresent {
											get {
												return ResolveTranslation("StarterCapsPresent", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"There are patterns that use starter caps and have holes with electronic detonators. Starter caps must be removed before electronic detonators can be assigned." }
												});
											}
										}
										public static string StarterCapsPresentForSelectedHoleWithColon {
											get {
												return StarterCapsPresentForSelectedHole + ":";
											}
										}
										/// <summary>
										/// This variant speaks of one hole found by its number,
										/// whereas StarterCapsPresent speaks of any pattern.
										/// </summary>
										public static string StarterCapsPresentForSelectedHole {
											get {
												return ResolveTranslation("StarterCapsPresentForSelectedHole", new TranslationItem[] { 
													new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"The hole with this hole number belongs to a pattern that uses starter caps. Starter caps must be removed before electronic detonators can be assigned." }
												});
											}
										}
									}
								}
								/// <summary>
								/// HoleTemplate is a sibling of Table under Timing, so its Title,
								/// ApplyHoleTemplate and StarterCapsPresent are different members
								/// from the same-named ones in Table and Messages.
								/// </summary>
								public static class HoleTemplate {
									public static string TitleWithColon {
										get {
											return Title + ":";
										}
									}
									/// <summary>
									/// Passes the key "Title", like Table.Title and
									/// TimingEditor.Title, but with the fallback "Hole Template".
									/// HoleTemplate.TitleWithColon therefore gives "Hole
									/// Template:".
									/// </summary>
									public static string Title {
										get {
											return ResolveTranslation("Title", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Hole Template" }
											});
										}
									}
									public static string ApplyHoleTemplateWithColon {
										get {
											return ApplyHoleTemplate + ":";
										}
									}
									/// <summary>
									/// Same key and value as Table.Menu.ApplyHoleTemplate; each
									/// property builds its own fallback array.
									/// </summary>
									public static string ApplyHoleTemplate {
										get {
											return ResolveTranslation("ApplyHoleTemplate", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Apply Hole Template" }
											});
										}
									}
									public static string DeckOptionsWithColon {
										get {
											return DeckOptions + ":";
										}
									}
									/// <summary>
									/// DeckOptions heads the deck controls; AddDeck and RemoveDeck
									/// carry the button texts under their own keys.
									/// </summary>
									public static string DeckOptions {
										get {
											return ResolveTranslation("DeckOptions", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Deck Options" }
											});
										}
									}
									public static string AddDeckWithColon {
										get {
											return AddDeck + ":";
										}
									}
									public static string AddDeck {
										get {
											return ResolveTranslation("AddDeck", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add Deck" }
											});
										}
									}
									public static string RemoveDeckWithColon {
										get {
											return RemoveDeck + ":";
										}
									}
									public static string RemoveDeck {
										get {
											return ResolveTranslation("RemoveDeck", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Remove Deck" }
											});
										}
									}
									public static string RemoveDetonatorWithColon {
										get {
											return RemoveDetonator + ":";
										}
									}
									/// <summary>
									/// Despite its short name, the English value is a full tooltip
									/// sentence with a period, unlike the bare labels AddDeck and
									/// RemoveDeck.
									/// </summary>
									public static string RemoveDetonator {
										get {
											return ResolveTranslation("RemoveDetonator", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Remove this detonator." }
											});
										}
									}
									public static string ApplyTooltipWithColon {
										get {
											return ApplyTooltip + ":";
										}
									}
									public static string ApplyTooltip {
										get {
											return ResolveTranslation("ApplyTooltip", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Applies changes to the chosen detonators." }
											});
										}
									}
									public static string CancelTooltipWithColon {
										get {
											return CancelTooltip + ":";
										}
									}
									public static string CancelTooltip {
										get {
											return ResolveTranslation("CancelTooltip", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Cancels all changes." }
											});
										}
									}
									public static string ApplyToHolesTooltipWithColon {
										get {
											return ApplyToHolesTooltip + ":";
										}
									}
									public static string ApplyToHolesTooltip {
										get {
											return ResolveTranslation("ApplyToHolesTooltip", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Applies the hole template to the chosen holes." }
											});
										}
									}
									public static string NoDetsWithColon {
										get {
											return NoDets + ":";
										}
									}
									/// <summary>
									/// The text limits the statement to electronic detonators, so
									/// it concerns only those in the hole.
									/// </summary>
									public static string NoDets {
										get {
											return ResolveTranslation("NoDets", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"This hole does not contain any electronic detonators." }
											});
										}
									}
									public static string AddDetToHoleWithColon {
										get {
											return AddDetToHole + ":";
										}
									}
									public static string AddDetToHole {
										get {
											return ResolveTranslation("AddDetToHole", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Add a detonator to this hole and set a delay." }
											});
										}
									}
									public static string ApplyingHoleTemplateWithColon {
										get {
											return ApplyingHoleTemplate + ":";
										}
									}
									public static string ApplyingHoleTemplate {
										get {
											return ResolveTranslation("ApplyingHoleTemplate", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Applying Hole Template..." }
											});
										}
									}
									public static string SuccessfullyAppliedWithColon {
										get {
											return SuccessfullyApplied + ":";
										}
									}
									/// <summary>
									/// The {0} placeholder takes the hole count. For example,
									/// string.Format(SuccessfullyApplied, 12) gives "The hole
									/// template was successfully applied to 12 holes." A count of 1
									/// still reads "1 holes", because the text has no singular
									/// form.
									/// </summary>
									public static string SuccessfullyApplied {
										get {
											return ResolveTranslation("SuccessfullyApplied", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"The hole template was successfully applied to {0} holes." }
											});
										}
									}
									/// <summary>
									/// This binds to HoleTemplate.StarterCapsPresent below, not
									/// Table.Messages.StarterCapsPresent, because name lookup
									/// starts in the enclosing HoleTemplate class.
									/// </summary>
									public static string StarterCapsPresentWithColon {
										get {
											return StarterCapsPresent + ":";
										}
									}
									/// <summary>
									/// Shares its key with Table.Messages.StarterCapsPresent, but
									/// here the English text speaks of the selected holes rather
									/// than patterns in general.
									/// </summary>
									public static string StarterCapsPresent {
										get {
											return ResolveTranslation("StarterCapsPresent", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Some of the selected holes belong to a pattern that uses starter caps. Starter caps must be removed before electronic detonators can be assigned." }
											});
										}
									}
								}
								/// <summary>
								/// Text for the timing editor. DelayBetweenHoles is declared in the
								/// chunk in Strings.TimingEditorAndOSF.cs; order has no effect on lookup.
								/// </summary>
								public static partial class TimingEditor {
									/// <summary>
									/// Binds to TimingEditor.Title below, so the English result is
									/// "Timing Editor:", not "Timing Table:" or "Hole Template:".
									/// </summary>
									public static string TitleWithColon {
										get {
											return Title + ":";
										}
									}
									/// <summary>
									/// The third use of the key "Title" in this file; its English
									/// fallback matches Table.Menu.TimingEditor, which uses a
									/// different key.
									/// </summary>
									public static string Title {
										get {
											return ResolveTranslation("Title", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Timing Editor" }
											});
										}
									}
									public static string ValuesToEditWithColon {
										get {
											return ValuesToEdit + ":";
										}
									}
									/// <summary>
									/// The English fallback is "Values to Edit", so
									/// ValuesToEditWithColon gives "Values to Edit:".
									/// </summary>
									public static string ValuesToEdit {
										get {
											return ResolveTranslation("ValuesToEdit", new TranslationItem[] { 
												new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = @"Values to Edit" }
											});
										}
									}
									/// <summary>
									/// Gives "Delay Between Holes (ms):", like
									/// Timing.Delay.
									/// </summary>
									public static string DelayBetweenHolesWithColon {
										// DelayBetweenHoles is read unqualified, so it resolves
										// within the TimingEditor class, and the colon is added to
										// whatever that property returns.
										get {
											return DelayBetweenHoles + ":";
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
