/*
 * Supplies the English fallback text for the blast diagram's timing export dialog, scope
 * selection, branch editor, custom rows, hole labels, face profiles, and the zoom, hole size,
 * firing and features panels. Each text comes as a pair of static read-only properties. The base
 * getter passes a key literal and a one-element TranslationItem array, marked English and
 * AppType.EBR, to ResolveTranslation. The WithColon getter reads the base getter and appends ':'.
 * No field holds state, so every read calls ResolveTranslation anew and no call order is needed.
 * Some values are string.Format patterns, and one message is joined with Environment.NewLine.
 */
using System;

namespace DALDARA.EBR.Localization.Static {
    public static partial class Strings {

        public static partial class Blast {

            public static partial class Screens {

                public static partial class Layout {

                    public static partial class Diagram {

                        public static partial class Toolbox {

                            public static partial class Timing {

                                public static partial class Export {

                                    public static partial class Dialog {

                                        /// <summary>
                                        /// Appends the colon to the resolved text, so every
                                        /// translation gets the same trailing colon. The same holds
                                        /// for each WithColon property below.
                                        /// </summary>
                                        public static string WantToContinueWithColon {
                                            // C# string concatenation treats a null operand as an
                                            // empty string. If the resolved text were null, this
                                            // getter would return a lone ':' and would not throw.
                                            get { return WantToContinue + ":"; }
                                        }
                                        /// <summary>
                                        /// The English fallback ends in a question mark, so
                                        /// WantToContinueWithColon gives 'Do you want to
                                        /// continue?:', with the colon placed after the question
                                        /// mark.
                                        /// </summary>
                                        public static string WantToContinue {
                                            // Returns the English text when no other translation
                                            // is supplied. The key is just the member name, and
                                            // the array is rebuilt on each access, so the result
                                            // is never cached here.
                                            get { return ResolveTranslation("WantToContinue", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Do you want to continue?" } }); }
                                        }

                                        /// <summary>
                                        /// Adds the colon after the unformatted pattern, so "{0}
                                        /// and {1}:" is what gets formatted.
                                        /// </summary>
                                        public static string AndExpressionWithColon {
                                            // The colon lands after the {1} placeholder and
                                            // outside any braces, so
                                            // string.Format(AndExpressionWithColon, "Rows",
                                            // "Branches") gives 'Rows and Branches:'. Appending
                                            // ':' does not change how many arguments the pattern
                                            // needs.
                                            get { return AndExpression + ":"; }
                                        }
                                        /// <summary>
                                        /// Expects two format arguments. For example,
                                        /// string.Format(AndExpression, "Rows", "Branches") gives
                                        /// "Rows and Branches". Translations must keep both {0} and
                                        /// {1}.
                                        /// </summary>
                                        public static string AndExpression {
                                            // No string.Format call happens in this class, so
                                            // callers get the raw pattern and must supply both
                                            // arguments themselves. A call with only one argument
                                            // throws a FormatException when {1} is reached.
                                            get { return ResolveTranslation("AndExpression", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "{0} and {1}" } }); }
                                        }
                                    }
                                }


                                public static partial class ScopeSelection {

                                    /// <summary>
                                    /// The colon follows the final period of the sentence, so the
                                    /// English result ends in 'is invalid.:'. The same
                                    /// period-then-colon ending applies to every full-sentence
                                    /// message in this file.
                                    /// </summary>
                                    public static string SpecifiedItemsInvalidWithColon {
                                        get { return SpecifiedItemsInvalid + ":"; }
                                    }
                                    /// <summary>
                                    /// ScopeSelection is nested in Timing as a sibling of Export,
                                    /// not inside it. The full path is therefore
                                    /// Strings.Blast.Screens.Layout.Diagram.Toolbox.Timing.ScopeSelection.SpecifiedItemsInvalid.
                                    /// </summary>
                                    public static string SpecifiedItemsInvalid {
                                        // Shown when the items pattern string cannot be used as
                                        // entered.
                                        get { return ResolveTranslation("SpecifiedItemsInvalid", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The specified items pattern string is invalid." } }); }
                                    }

                                    /// <summary>
                                    /// Like every WithColon getter here, this one reads
                                    /// BlastPatternNotSelected on each access. It calls
                                    /// ResolveTranslation once per read and always returns the base
                                    /// text with a colon added.
                                    /// </summary>
                                    public static string BlastPatternNotSelectedWithColon {
                                        get { return BlastPatternNotSelected + ":"; }
                                    }
                                    /// <summary>
                                    /// The key is a separate string literal that matches the
                                    /// property name. Renaming the property leaves the key
                                    /// 'BlastPatternNotSelected' as it is, and editing the literal
                                    /// changes the lookup without changing the property.
                                    /// </summary>
                                    public static string BlastPatternNotSelected {
                                        // Shown when the selection contains no blast pattern,
                                        // which includes an empty selection.
                                        get { return ResolveTranslation("BlastPatternNotSelected", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "At least one blast pattern must be selected." } }); }
                                    }
                                }

                                public static partial class BranchEditor {

                                    /// <summary>
                                    /// TitleWithColon is declared in six classes: BranchEditor,
                                    /// CustomRows, HoleLabels, Zoom, HoleSize and Firing. Each
                                    /// reads its own class's Title, because C# resolves an
                                    /// unqualified Title to the nearest enclosing declaration. Here
                                    /// that gives 'Branch Editor:'.
                                    /// </summary>
                                    public static string TitleWithColon {
                                        get { return Title + ":"; }
                                    }
                                    /// <summary>
                                    /// 'Branch Editor' is title-cased, as are the other Title
                                    /// fallbacks in this file: 'Custom Rows', 'Hole Labels',
                                    /// 'Zoom', 'Hole Size' and 'Hole Firing Animation'.
                                    /// </summary>
                                    public static string Title {
                                        // The key "Title" is reused by the CustomRows, HoleLabels,
                                        // Zoom, HoleSize and Firing classes. Only the English text
                                        // passed here tells them apart.
                                        get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Branch Editor" } }); }
                                    }

                                    /// <summary>
                                    /// The colon follows the sentence's final period, so the
                                    /// English result ends in 'successfully.:'. The full sentence
                                    /// is kept intact before the colon.
                                    /// </summary>
                                    public static string AppliedSuccessfullyWithColon {
                                        get { return AppliedSuccessfully + ":"; }
                                    }
                                    /// <summary>
                                    /// This is the completed counterpart of Applying. This text
                                    /// names branch number changes specifically, while Applying's
                                    /// fallback 'Applying changes...' does not say what is being
                                    /// changed.
                                    /// </summary>
                                    public static string AppliedSuccessfully {
                                        // Shown after a branch number change has been applied.
                                        get { return ResolveTranslation("AppliedSuccessfully", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Changes to branch number were applied successfully." } }); }
                                    }

                                    /// <summary>
                                    /// Applying is read on each call, so whatever punctuation a
                                    /// culture puts at the end of its in-progress text comes
                                    /// through unchanged before the appended colon.
                                    /// </summary>
                                    public static string ApplyingWithColon {
                                        get { return Applying + ":"; }
                                    }
                                    /// <summary>
                                    /// The ellipsis is three period characters and not a single
                                    /// ellipsis character. A search for this text in other
                                    /// resources must match '...' exactly.
                                    /// </summary>
                                    public static string Applying {
                                        // The trailing "..." marks an operation still in progress.
                                        // Adding the colon gives "Applying changes...:".
                                        get { return ResolveTranslation("Applying", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Applying changes..." } }); }
                                    }

                                    /// <summary>
                                    /// The English result is 'A branch number must be specified.:'.
                                    /// Each validation message in BranchEditor has a WithColon form
                                    /// built the same way.
                                    /// </summary>
                                    public static string BranchNumberMissingWithColon {
                                        get { return BranchNumberMissing + ":"; }
                                    }
                                    /// <summary>
                                    /// The two validation texts cover separate cases. This one is
                                    /// for an empty field, and BranchNumberNegative is for a value
                                    /// that is present but not a positive integer.
                                    /// </summary>
                                    public static string BranchNumberMissing {
                                        // Shown when the branch number field is left empty.
                                        get { return ResolveTranslation("BranchNumberMissing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A branch number must be specified." } }); }
                                    }

                                    /// <summary>
                                    /// The English result is 'Branch number must be a positive
                                    /// integer.:'. The key says Negative, but the text that is
                                    /// shown speaks of positive integers.
                                    /// </summary>
                                    public static string BranchNumberNegativeWithColon {
                                        get { return BranchNumberNegative + ":"; }
                                    }
                                    public static string BranchNumberNegative {
                                        // The English text says a positive integer is required, so
                                        // translations should keep zero and negative values
                                        // excluded.
                                        get { return ResolveTranslation("BranchNumberNegative", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Branch number must be a positive integer." } }); }
                                    }

                                    /// <summary>
                                    /// Unlike most texts in BranchEditor, Branches is a bare noun.
                                    /// BranchesWithColon therefore gives 'Branches:', which has the
                                    /// shape of a field label and not a sentence.
                                    /// </summary>
                                    public static string BranchesWithColon {
                                        get { return Branches + ":"; }
                                    }
                                    /// <summary>
                                    /// Because it is a plain noun, this value can fill a
                                    /// placeholder of Dialog.AndExpression. For example,
                                    /// string.Format(AndExpression, CustomRows.Title, Branches)
                                    /// gives 'Custom Rows and Branches' when both texts resolve to
                                    /// English.
                                    /// </summary>
                                    public static string Branches {
                                        get { return ResolveTranslation("Branches", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Branches" } }); }
                                    }
                                }

                                public static partial class CustomRows {

                                    /// <summary>
                                    /// Inside CustomRows, the unqualified Title binds to
                                    /// CustomRows.Title. This getter therefore gives 'Custom Rows:'
                                    /// and never 'Branch Editor:', even though the two classes sit
                                    /// side by side.
                                    /// </summary>
                                    public static string TitleWithColon {
                                        get { return Title + ":"; }
                                    }
                                    /// <summary>
                                    /// The fallback 'Custom Rows' uses the same term that appears
                                    /// in ApplyNewHoleOrder, SetHoleOrder and SelectedCustomRows,
                                    /// so a translation of the term can be checked against those
                                    /// three texts.
                                    /// </summary>
                                    public static string Title {
                                        get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Custom Rows" } }); }
                                    }

                                    public static string DefinedRowsWithColon {
                                        get { return DefinedRows + ":"; }
                                    }
                                    /// <summary>
                                    /// 'Defined Rows' holds no braces, so it can be shown directly.
                                    /// Passing it through string.Format would return it unchanged.
                                    /// </summary>
                                    public static string DefinedRows {
                                        get { return ResolveTranslation("DefinedRows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Defined Rows" } }); }
                                    }
                                    /// <summary>
                                    /// The colon follows the unformatted {0}, so
                                    /// string.Format(HoleCountWithColon, 12) gives '12 holes:'. The
                                    /// pattern still takes exactly one argument after the colon is
                                    /// added.
                                    /// </summary>
                                    public static string HoleCountWithColon {
                                        get { return HoleCount + ":"; }
                                    }
                                    public static string HoleCount {
                                        // Takes one format argument, the number of holes. For
                                        // example, string.Format(HoleCount, 12) gives "12 holes".
                                        // This text takes no plural form, so a count of 1 gives "1
                                        // holes".
                                        get { return ResolveTranslation("HoleCount", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "{0} holes" } }); }
                                    }
                                    public static string RemoveThisRowWithColon {
                                        get { return RemoveThisRow + ":"; }
                                    }
                                    /// <summary>
                                    /// This text is in sentence case, unlike the title-cased labels
                                    /// around it such as 'New Custom Row' and 'Label Pattern'. The
                                    /// capitalisation is fixed in the literal and is not produced
                                    /// by code.
                                    /// </summary>
                                    public static string RemoveThisRow {
                                        get { return ResolveTranslation("RemoveThisRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Remove this row" } }); }
                                    }
                                    /// <summary>
                                    /// The English result is 'Apply New Hole Order in Custom
                                    /// Rows:'. The text holds no placeholder, so no string.Format
                                    /// call is needed either before or after the colon is added.
                                    /// </summary>
                                    public static string ApplyNewHoleOrderWithColon {
                                        get { return ApplyNewHoleOrder + ":"; }
                                    }
                                    /// <summary>
                                    /// The wording overlaps HoleLabels.ApplyNew formatted with
                                    /// 'Hole Order', which gives 'Apply New Hole Order'. This text
                                    /// adds ' in Custom Rows' and is a separate key with its own
                                    /// English value.
                                    /// </summary>
                                    public static string ApplyNewHoleOrder {
                                        get { return ResolveTranslation("ApplyNewHoleOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply New Hole Order in Custom Rows" } }); }
                                    }
                                    public static string SetHoleOrderWithColon {
                                        get { return SetHoleOrder + ":"; }
                                    }
                                    /// <summary>
                                    /// SetHoleOrder pairs with ApplyNewHoleOrder. Both end in 'in
                                    /// Custom Rows' and differ only in the leading verb phrase,
                                    /// 'Set' as against 'Apply New'.
                                    /// </summary>
                                    public static string SetHoleOrder {
                                        get { return ResolveTranslation("SetHoleOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Set Hole Order in Custom Rows" } }); }
                                    }


                                    public static string NewCustomRowWithColon {
                                        get { return NewCustomRow + ":"; }
                                    }
                                    /// <summary>
                                    /// 'New Custom Row' is a title-cased noun phrase with no
                                    /// placeholder. The WithColon form gives 'New Custom Row:'.
                                    /// </summary>
                                    public static string NewCustomRow {
                                        get { return ResolveTranslation("NewCustomRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Custom Row" } }); }
                                    }
                                    /// <summary>
                                    /// The colon follows the closing parenthesis and period, so the
                                    /// English result ends in 'XYZ-#).:'.
                                    /// </summary>
                                    public static string InstructionsWithColon {
                                        get { return Instructions + ":"; }
                                    }
                                    /// <summary>
                                    /// Under the rule this text states, the pattern '#a' labels the
                                    /// second hole in a row '2a'. Here '#' is a literal character
                                    /// and the value holds no braces, so string.Format leaves it as
                                    /// it is.
                                    /// </summary>
                                    public static string Instructions {
                                        // The rule in this text (up to 5 alphanumeric symbols plus
                                        // # for the position in the row) has to stay in step with
                                        // how label patterns are checked. With "XYZ-#", the third
                                        // hole would read "XYZ-3".
                                        get { return ResolveTranslation("Instructions", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please specify the hole label pattern using up to 5 alphanumeric symbols and the # sign representing the order in the row (for example: #a, XYZ-#)." } }); }
                                    }
                                    public static string LabelPatternWithColon {
                                        get { return LabelPattern + ":"; }
                                    }
                                    /// <summary>
                                    /// The English text echoes the term 'hole label pattern' from
                                    /// Instructions. A translation that uses the same term in both
                                    /// texts keeps the field heading and its instructions
                                    /// consistent.
                                    /// </summary>
                                    public static string LabelPattern {
                                        get { return ResolveTranslation("LabelPattern", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Label Pattern" } }); }
                                    }
                                    /// <summary>
                                    /// The English result is '# Holes:', with the literal '#' kept
                                    /// at the start and the colon appended at the end.
                                    /// </summary>
                                    public static string NumberOfHolesWithColon {
                                        get { return NumberOfHoles + ":"; }
                                    }
                                    /// <summary>
                                    /// The value holds no braces, so passing it to string.Format
                                    /// returns it unchanged, with the '#' included.
                                    /// </summary>
                                    public static string NumberOfHoles {
                                        // The # here is a literal symbol meaning "number of" and
                                        // is not a format placeholder or the label pattern marker.
                                        get { return ResolveTranslation("NumberOfHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "# Holes" } }); }
                                    }
                                    /// <summary>
                                    /// The English result is '+ Add Row:'. The leading plus sign
                                    /// and space are carried through unchanged because only a colon
                                    /// is appended.
                                    /// </summary>
                                    public static string AddRowWithColon {
                                        get { return AddRow + ":"; }
                                    }
                                    public static string AddRow {
                                        // The leading "+ " is part of the visible button text.
                                        get { return ResolveTranslation("AddRow", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "+ Add Row" } }); }
                                    }
                                    /// <summary>
                                    /// The colon follows the placeholder, so
                                    /// string.Format(RowNumberWithColon, 3) gives 'Row 3:'.
                                    /// </summary>
                                    public static string RowNumberWithColon {
                                        get { return RowNumber + ":"; }
                                    }
                                    /// <summary>
                                    /// A plain {0} with an int argument prints no group separator,
                                    /// so string.Format(RowNumber, 1200) gives 'Row 1200'.
                                    /// </summary>
                                    public static string RowNumber {
                                        // Takes one format argument, the row number. For example,
                                        // string.Format(RowNumber, 3) gives "Row 3".
                                        get { return ResolveTranslation("RowNumber", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Row {0}" } }); }
                                    }
                                    public static string SelectedCustomRowsWithColon {
                                        get { return SelectedCustomRows + ":"; }
                                    }
                                    /// <summary>
                                    /// 'Selected Custom Rows' names the same custom rows that
                                    /// AtLeastOneCustomRowMustBeSelected refers to. That message
                                    /// covers the case where none are selected.
                                    /// </summary>
                                    public static string SelectedCustomRows {
                                        get { return ResolveTranslation("SelectedCustomRows", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Selected Custom Rows" } }); }
                                    }
                                    /// <summary>
                                    /// The English result is 'At least one custom row must be
                                    /// selected.:', with the colon placed after the final period.
                                    /// </summary>
                                    public static string AtLeastOneCustomRowMustBeSelectedWithColon {
                                        get { return AtLeastOneCustomRowMustBeSelected + ":"; }
                                    }
                                    public static string AtLeastOneCustomRowMustBeSelected {
                                        // Shown when the custom row selection is empty.
                                        get { return ResolveTranslation("AtLeastOneCustomRowMustBeSelected", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "At least one custom row must be selected." } }); }
                                    }

                                    public static string NumberingPatternWithColon {
                                        get { return NumberingPattern + ":"; }
                                    }
                                    /// <summary>
                                    /// NumberingPattern and LabelPattern are separate keys with
                                    /// different English texts, 'Numbering Pattern' and 'Label
                                    /// Pattern', so each can be translated on its own.
                                    /// </summary>
                                    public static string NumberingPattern {
                                        get { return ResolveTranslation("NumberingPattern", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Numbering Pattern" } }); }
                                    }
                                    public static string HoleOrderingWithColon {
                                        get { return HoleOrdering + ":"; }
                                    }
                                    /// <summary>
                                    /// The English text shares the word 'Ordering' with
                                    /// ManualOrdering and VectorBasedOrdering, and each of those
                                    /// two has a matching Instructions text of its own.
                                    /// </summary>
                                    public static string HoleOrdering {
                                        get { return ResolveTranslation("HoleOrdering", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Ordering" } }); }
                                    }
                                    public static string ManualOrderingWithColon {
                                        get { return ManualOrdering + ":"; }
                                    }
                                    /// <summary>
                                    /// Each ordering mode has a name text and an instructions text.
                                    /// ManualOrdering pairs with ManualOrderingInstructions, and
                                    /// VectorBasedOrdering pairs with
                                    /// VectorBasedOrderingInstructions.
                                    /// </summary>
                                    public static string ManualOrdering {
                                        get { return ResolveTranslation("ManualOrdering", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Manual Ordering" } }); }
                                    }
                                    /// <summary>
                                    /// The message has two sentences, and the colon lands after the
                                    /// final 'button.', so the English result ends in 'button.:'.
                                    /// </summary>
                                    public static string ManualOrderingInstructionsWithColon {
                                        get { return ManualOrderingInstructions + ":"; }
                                    }
                                    /// <summary>
                                    /// CTRL is written in capitals as a key name and holds no
                                    /// braces. The only special characters in the literal are the
                                    /// escaped quotes around the button name.
                                    /// </summary>
                                    public static string ManualOrderingInstructions {
                                        // The quoted button name should match the AddRow text,
                                        // minus its leading "+ ", in every culture. The inner
                                        // quotes are escaped in the C# literal.
                                        get { return ResolveTranslation("ManualOrderingInstructions", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Start selecting holes while holding down the CTRL key one by one in the order in which they should be labeled. When done, click \"Add Row\" button." } }); }
                                    }
                                    public static string VectorBasedOrderingWithColon {
                                        get { return VectorBasedOrdering + ":"; }
                                    }
                                    /// <summary>
                                    /// The English result of the WithColon form is 'Vector Based
                                    /// Ordering:'. The text is written without hyphens, as it is
                                    /// spelled in the literal.
                                    /// </summary>
                                    public static string VectorBasedOrdering {
                                        get { return ResolveTranslation("VectorBasedOrdering", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Vector Based Ordering" } }); }
                                    }
                                    /// <summary>
                                    /// As with ManualOrderingInstructionsWithColon, the colon
                                    /// follows the last sentence, so the English result ends in
                                    /// 'button.:'.
                                    /// </summary>
                                    public static string VectorBasedOrderingInstructionsWithColon {
                                        get { return VectorBasedOrderingInstructions + ":"; }
                                    }
                                    public static string VectorBasedOrderingInstructions {
                                        // This also refers to the "Add Row" button by name, so it
                                        // must be kept in step with AddRow.
                                        get { return ResolveTranslation("VectorBasedOrderingInstructions", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select holes, then set a direction in which the holes should be labeled. When done, click \"Add Row\" button." } }); }
                                    }
                                    public static string ClickAndDragWithColon {
                                        get { return ClickAndDrag + ":"; }
                                    }
                                    /// <summary>
                                    /// The English result of ClickAndDragWithColon is 'Click and
                                    /// drag to rotate the vector orientation.:'. The text holds no
                                    /// placeholder.
                                    /// </summary>
                                    public static string ClickAndDrag {
                                        // Describes dragging the direction arrow used for vector
                                        // based ordering.
                                        get { return ResolveTranslation("ClickAndDrag", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Click and drag to rotate the vector orientation." } }); }
                                    }
                                }
                            }


                            public static partial class HoleLabels {
                                /// <summary>
                                /// Inside HoleLabels, Title binds to HoleLabels.Title, so this
                                /// getter gives 'Hole Labels:'.
                                /// </summary>
                                public static string TitleWithColon {
                                    get { return Title + ":"; }
                                }
                                /// <summary>
                                /// HoleLabels sits directly under Toolbox, beside Timing, so its
                                /// path has no Timing segment:
                                /// Strings.Blast.Screens.Layout.Diagram.Toolbox.HoleLabels.Title.
                                /// </summary>
                                public static string Title {
                                    get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Labels" } }); }
                                }

                                /// <summary>
                                /// The colon follows the ellipsis, so the English result is 'Change
                                /// Programming Order...:'.
                                /// </summary>
                                public static string ChangeProgrammingOrderWithColon {
                                    get { return ChangeProgrammingOrder + ":"; }
                                }
                                public static string ChangeProgrammingOrder {
                                    // The trailing "..." follows the menu convention for an item
                                    // that opens further input. The other Change...Order items do
                                    // the same.
                                    get { return ResolveTranslation("ChangeProgrammingOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Programming Order..." } }); }
                                }

                                public static string ChangeLoadingOrderWithColon {
                                    get { return ChangeLoadingOrder + ":"; }
                                }
                                /// <summary>
                                /// This text uses the 'Change ... Order...' form, as do
                                /// ChangeProgrammingOrder, ChangeDrillOrder, ChangeCustomOrder,
                                /// ChangeTimingOrder and ChangeCustomRowOrder in this class.
                                /// </summary>
                                public static string ChangeLoadingOrder {
                                    get { return ResolveTranslation("ChangeLoadingOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Loading Order..." } }); }
                                }

                                public static string ChangeDrillOrderWithColon {
                                    get { return ChangeDrillOrder + ":"; }
                                }
                                public static string ChangeDrillOrder {
                                    get { return ResolveTranslation("ChangeDrillOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Drill Order..." } }); }
                                }

                                public static string ChangeCustomOrderWithColon {
                                    get { return ChangeCustomOrder + ":"; }
                                }
                                /// <summary>
                                /// ChangeCustomOrder and ChangeCustomRowOrder are separate keys
                                /// with distinct English texts, 'Change Custom Order...' and
                                /// 'Change Custom Row Order...'. They are easy to confuse when
                                /// editing.
                                /// </summary>
                                public static string ChangeCustomOrder {
                                    get { return ResolveTranslation("ChangeCustomOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Custom Order..." } }); }
                                }

                                public static string HoleOrderWithColon {
                                    get { return HoleOrder + ":"; }
                                }
                                /// <summary>
                                /// This value can be the argument to ApplyNew. For example,
                                /// string.Format(ApplyNew, HoleOrder) gives 'Apply New Hole Order',
                                /// with both the pattern and the argument resolved through
                                /// ResolveTranslation.
                                /// </summary>
                                public static string HoleOrder {
                                    get { return ResolveTranslation("HoleOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Order" } }); }
                                }

                                public static string ApplyNewWithColon {
                                    // The colon comes after the {0} placeholder, so formatting
                                    // this gives "Apply New Hole Order:".
                                    get { return ApplyNew + ":"; }
                                }
                                /// <summary>
                                /// A translated pattern may put {0} anywhere in its sentence. The
                                /// argument still fills whatever position the placeholder takes in
                                /// that culture's text, because string.Format fills placeholders by
                                /// index and not by position.
                                /// </summary>
                                public static string ApplyNew {
                                    // Takes one format argument naming what is being applied. For
                                    // example, string.Format(ApplyNew, "Hole Order") gives "Apply
                                    // New Hole Order".
                                    get { return ResolveTranslation("ApplyNew", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply New {0}" } }); }
                                }

                                public static string ClearOrderWithColon {
                                    get { return ClearOrder + ":"; }
                                }
                                /// <summary>
                                /// ClearOrder, CancelNewOrder and ApplyNewOrder are three separate
                                /// keys. Their English texts are short title-cased phrases with no
                                /// placeholders.
                                /// </summary>
                                public static string ClearOrder {
                                    get { return ResolveTranslation("ClearOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Clear Order" } }); }
                                }

                                public static string CancelNewOrderWithColon {
                                    get { return CancelNewOrder + ":"; }
                                }
                                /// <summary>
                                /// The English result of CancelNewOrderWithColon is 'Cancel New
                                /// Order:'. Only a colon is added to the resolved text.
                                /// </summary>
                                public static string CancelNewOrder {
                                    get { return ResolveTranslation("CancelNewOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cancel New Order" } }); }
                                }

                                public static string ApplyNewOrderWithColon {
                                    get { return ApplyNewOrder + ":"; }
                                }
                                /// <summary>
                                /// Unlike ApplyNew, ApplyNewOrder holds no placeholder, so it is
                                /// shown without string.Format. The two texts share only the
                                /// leading 'Apply New'.
                                /// </summary>
                                public static string ApplyNewOrder {
                                    get {
                                        // The body spans several lines but makes the same single
                                        // ResolveTranslation call as the one-line getters, with
                                        // one English item.
                                        return ResolveTranslation("ApplyNewOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply New Order" } });
                                    }
                                }

                                public static string NextHoleOrderWithColon {
                                    get { return NextHoleOrder + ":"; }
                                }
                                /// <summary>
                                /// The English result of NextHoleOrderWithColon is 'Next Hole
                                /// Order:'.
                                /// </summary>
                                public static string NextHoleOrder {
                                    get { return ResolveTranslation("NextHoleOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Next Hole Order" } }); }
                                }

                                /// <summary>
                                /// The English result is 'Change Hole Labels and Orders:'. The key
                                /// name does not appear in the text that is shown.
                                /// </summary>
                                public static string SelectOrChangeWithColon {
                                    get { return SelectOrChange + ":"; }
                                }
                                public static string SelectOrChange {
                                    // The key SelectOrChange resolves to the English text "Change
                                    // Hole Labels and Orders", so the key and the text do not
                                    // match word for word.
                                    get { return ResolveTranslation("SelectOrChange", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Hole Labels and Orders" } }); }
                                }

                                public static string ApplyQuestionTitleWithColon {
                                    get { return ApplyQuestionTitle + ":"; }
                                }
                                /// <summary>
                                /// The English text ends in a question mark, so
                                /// ApplyQuestionTitleWithColon gives 'Apply Hole Orders?:'.
                                /// </summary>
                                public static string ApplyQuestionTitle {
                                    get { return ResolveTranslation("ApplyQuestionTitle", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply Hole Orders?" } }); }
                                }

                                public static string ApplyQuestionMessageWithColon {
                                    // The colon is appended after the final "Cancel" line of a
                                    // multi-line message.
                                    get { return ApplyQuestionMessage + ":"; }
                                }
                                /// <summary>
                                /// Environment.NewLine is '\r\n' on Windows and '\n' on other
                                /// platforms. The English fallback's line breaks therefore follow
                                /// the platform the code runs on, and its length differs between
                                /// them. The concatenation is not a compile-time constant, so the
                                /// fallback is built again on every read.
                                /// </summary>
                                public static string ApplyQuestionMessage {
                                    // The lines are joined with Environment.NewLine, giving a
                                    // blank line after the first two sentences. The text names
                                    // Yes, No and Cancel, so it suits only a dialog that offers
                                    // those three buttons with those meanings.
                                    get { return ResolveTranslation("ApplyQuestionMessage", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "It appears that you were changing hole orders or hole numbers, but did not yet apply the new values." + Environment.NewLine + Environment.NewLine + "Would you like to apply your new hole numbers?" + Environment.NewLine + Environment.NewLine + "Click Yes to apply changes." + Environment.NewLine + "Click No to discard changes." + Environment.NewLine + "Click Cancel to continue changing the hole numbers." } }); }
                                }

                                public static string ChangeTimingOrderWithColon {
                                    get { return ChangeTimingOrder + ":"; }
                                }
                                /// <summary>
                                /// ChangeTimingOrder uses the same 'Change ... Order...' form as
                                /// the other order items. It sits in HoleLabels even though Timing
                                /// is a sibling class under Toolbox.
                                /// </summary>
                                public static string ChangeTimingOrder {
                                    get { return ResolveTranslation("ChangeTimingOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Timing Order..." } }); }
                                }

                                public static string InvalidOrderNumberWithColon {
                                    get { return InvalidOrderNumber + ":"; }
                                }
                                /// <summary>
                                /// The wording mirrors BranchEditor.BranchNumberNegative, one text
                                /// for hole orders and one for branch numbers. The two are separate
                                /// keys, so a change to one text does not carry over to the other.
                                /// </summary>
                                public static string InvalidOrderNumber {
                                    // The English text says a positive integer is required, so
                                    // zero and negative orders are described as invalid.
                                    get { return ResolveTranslation("InvalidOrderNumber", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole order must be a positive integer." } }); }
                                }

                                public static string CopyCustomOrderWithColon {
                                    get { return CopyCustomOrder + ":"; }
                                }
                                /// <summary>
                                /// 'Copy Custom Order' has no trailing ellipsis, unlike the
                                /// Change...Order texts in the same class.
                                /// </summary>
                                public static string CopyCustomOrder {
                                    get { return ResolveTranslation("CopyCustomOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Copy Custom Order" } }); }
                                }
                                public static string ChangeCustomRowOrderWithColon {
                                    get { return ChangeCustomRowOrder + ":"; }
                                }
                                public static string ChangeCustomRowOrder {
                                    get { return ResolveTranslation("ChangeCustomRowOrder", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Change Custom Row Order..." } }); }
                                }
                            }


                            public static partial class FaceProfiles {
                                /// <summary>
                                /// The English result is 'Remove all profiles of this face from
                                /// holes:'. The colon follows the last word, because the sentence
                                /// has no final period.
                                /// </summary>
                                public static string RemoveFaceFromHolesWithColon {
                                    get { return RemoveFaceFromHoles + ":"; }
                                }
                                /// <summary>
                                /// FaceProfiles sits under Toolbox beside HoleLabels, so its path
                                /// is
                                /// Strings.Blast.Screens.Layout.Diagram.Toolbox.FaceProfiles.RemoveFaceFromHoles.
                                /// </summary>
                                public static string RemoveFaceFromHoles {
                                    // Applies to every profile of the face, across all holes that
                                    // carry it.
                                    get { return ResolveTranslation("RemoveFaceFromHoles", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Remove all profiles of this face from holes" } }); }
                                }
                            }
                        }


                        public static partial class Panels {

                            public static partial class Zoom {

                                /// <summary>
                                /// Panels is a sibling of Toolbox under Diagram, so this property
                                /// is
                                /// Strings.Blast.Screens.Layout.Diagram.Panels.Zoom.TitleWithColon.
                                /// It reads Zoom.Title and gives 'Zoom:'.
                                /// </summary>
                                public static string TitleWithColon {
                                    get { return Title + ":"; }
                                }
                                public static string Title {
                                    get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Zoom" } }); }
                                }

                                /// <summary>
                                /// The colon follows the final period, giving 'Zoom to normal (1:1)
                                /// size.:'. The result contains two colons, one from the literal
                                /// and one appended.
                                /// </summary>
                                public static string RealSizeTooltipWithColon {
                                    get { return RealSizeTooltip + ":"; }
                                }
                                public static string RealSizeTooltip {
                                    // "(1:1)" is part of the displayed text and is not a format
                                    // placeholder, because it has no braces.
                                    get { return ResolveTranslation("RealSizeTooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Zoom to normal (1:1) size." } }); }
                                }

                                /// <summary>
                                /// The English result is 'Zoom so diagram fits inside visible
                                /// area.:'. The tooltip sentence is kept whole before the colon.
                                /// </summary>
                                public static string FitToViewportTooltipWithColon {
                                    get { return FitToViewportTooltip + ":"; }
                                }
                                public static string FitToViewportTooltip {
                                    // Tooltip for fitting the whole diagram inside the visible
                                    // area.
                                    get { return ResolveTranslation("FitToViewportTooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Zoom so diagram fits inside visible area." } }); }
                                }
                                public static string FillWithColon {
                                    get { return Fill + ":"; }
                                }
                                /// <summary>
                                /// 'Fill' is a one-word text. RealSizeTooltip and
                                /// FitToViewportTooltip in the same class are full sentences ending
                                /// in a period.
                                /// </summary>
                                public static string Fill {
                                    get { return ResolveTranslation("Fill", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Fill" } }); }
                                }
                            }


                            public static partial class HoleSize {

                                public static string TitleWithColon {
                                    get { return Title + ":"; }
                                }
                                /// <summary>
                                /// Inside HoleSize, Title binds to HoleSize.Title, so
                                /// TitleWithColon gives 'Hole Size:'.
                                /// </summary>
                                public static string Title {
                                    get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Size" } }); }
                                }

                                /// <summary>
                                /// The English result is 'Make holes smaller.:', with the colon
                                /// added after the period.
                                /// </summary>
                                public static string MinusTooltipWithColon {
                                    get { return MinusTooltip + ":"; }
                                }
                                public static string MinusTooltip {
                                    // Tooltip for the control that shrinks holes, paired with
                                    // PlusTooltip.
                                    get { return ResolveTranslation("MinusTooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Make holes smaller." } }); }
                                }

                                public static string PlusTooltipWithColon {
                                    get { return PlusTooltip + ":"; }
                                }
                                /// <summary>
                                /// This is the mirror of MinusTooltip. The two English texts differ
                                /// only in 'larger' versus 'smaller'.
                                /// </summary>
                                public static string PlusTooltip {
                                    get { return ResolveTranslation("PlusTooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Make holes larger." } }); }
                                }
                            }


                            public static partial class Firing {

                                public static string TitleWithColon {
                                    get { return Title + ":"; }
                                }
                                /// <summary>
                                /// 'Hole Firing Animation' is longer than the class name Firing.
                                /// The lookup key is still the literal 'Title'.
                                /// </summary>
                                public static string Title {
                                    get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Firing Animation" } }); }
                                }

                                /// <summary>
                                /// The unqualified Tooltip binds to Firing.Tooltip and not to
                                /// Features.Tooltip, because Firing is the nearest enclosing class
                                /// that declares it.
                                /// </summary>
                                public static string TooltipWithColon {
                                    get { return Tooltip + ":"; }
                                }
                                public static string Tooltip {
                                    // The key "Tooltip" is also used in Features. Only the English
                                    // text passed here tells them apart.
                                    get { return ResolveTranslation("Tooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Open or close the hole firing animation player." } }); }
                                }

                                /// <summary>
                                /// The English result is 'Click to Play:'. The text has no final
                                /// period, so the colon follows the last word directly.
                                /// </summary>
                                public static string ClickToPlayWithColon {
                                    get { return ClickToPlay + ":"; }
                                }
                                public static string ClickToPlay {
                                    // ClickToPlay, ClickToPause and ClickToStop label the three
                                    // player actions. Playing, Paused and Stopped name the
                                    // matching states.
                                    get { return ResolveTranslation("ClickToPlay", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Click to Play" } }); }
                                }

                                public static string ClickToPauseWithColon {
                                    get { return ClickToPause + ":"; }
                                }
                                /// <summary>
                                /// The word after 'Click to' is title-cased, as in ClickToPlay and
                                /// ClickToStop.
                                /// </summary>
                                public static string ClickToPause {
                                    get { return ResolveTranslation("ClickToPause", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Click to Pause" } }); }
                                }

                                public static string ClickToStopWithColon {
                                    get { return ClickToStop + ":"; }
                                }
                                public static string ClickToStop {
                                    get { return ResolveTranslation("ClickToStop", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Click to Stop" } }); }
                                }

                                public static string SpeedWithColon {
                                    get { return Speed + ":"; }
                                }
                                /// <summary>
                                /// 'Speed' and 'Time' are bare nouns. Their WithColon forms,
                                /// 'Speed:' and 'Time:', have the shape of field labels.
                                /// </summary>
                                public static string Speed {
                                    get { return ResolveTranslation("Speed", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Speed" } }); }
                                }

                                public static string TimeWithColon {
                                    get { return Time + ":"; }
                                }
                                public static string Time {
                                    get { return ResolveTranslation("Time", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Time" } }); }
                                }

                                public static string PlayingWithColon {
                                    get { return Playing + ":"; }
                                }
                                /// <summary>
                                /// Playing, Paused and Stopped are state words without 'Click to',
                                /// unlike the three action texts earlier in Firing.
                                /// </summary>
                                public static string Playing {
                                    get { return ResolveTranslation("Playing", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Playing" } }); }
                                }

                                public static string PausedWithColon {
                                    get { return Paused + ":"; }
                                }
                                public static string Paused {
                                    get { return ResolveTranslation("Paused", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Paused" } }); }
                                }

                                public static string StoppedWithColon {
                                    get { return Stopped + ":"; }
                                }
                                /// <summary>
                                /// The English result of StoppedWithColon is 'Stopped:'. The three
                                /// state texts each have a WithColon form built the same way.
                                /// </summary>
                                public static string Stopped {
                                    get { return ResolveTranslation("Stopped", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Stopped" } }); }
                                }
                            }


                            public static partial class Features {

                                /// <summary>
                                /// Inside Features, Tooltip binds to Features.Tooltip, giving 'Show
                                /// or hide features on the diagram.:'.
                                /// </summary>
                                public static string TooltipWithColon {
                                    get { return Tooltip + ":"; }
                                }
                                public static string Tooltip {
                                    // Features uses Tooltip for showing or hiding features and
                                    // ExpandTooltip for their settings panel.
                                    get { return ResolveTranslation("Tooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show or hide features on the diagram." } }); }
                                }

                                public static string ExpandTooltipWithColon {
                                    get { return ExpandTooltip + ":"; }
                                }
                                /// <summary>
                                /// Both Features tooltips begin with 'Show or hide'. This one names
                                /// the settings for diagram features, not the features themselves.
                                /// </summary>
                                public static string ExpandTooltip {
                                    get { return ResolveTranslation("ExpandTooltip", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show or hide settings for diagram features." } }); }
                                }

                                /// <summary>
                                /// The English result is 'Surface Delays:'. The word 'Settings'
                                /// from the key is absent here too, because the colon is appended
                                /// to the resolved text.
                                /// </summary>
                                public static string SurfaceDelaySettingsWithColon {
                                    get { return SurfaceDelaySettings + ":"; }
                                }
                                public static string SurfaceDelaySettings {
                                    // The key SurfaceDelaySettings resolves to "Surface Delays",
                                    // without the word "Settings".
                                    get { return ResolveTranslation("SurfaceDelaySettings", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Surface Delays" } }); }
                                }

                                public static string ArrowSizeWithColon {
                                    get { return ArrowSize + ":"; }
                                }
                                /// <summary>
                                /// ArrowSize and LabelSize are title-cased labels. Their WithColon
                                /// forms give 'Arrow Size:' and 'Label Size:'.
                                /// </summary>
                                public static string ArrowSize {
                                    get { return ResolveTranslation("ArrowSize", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Arrow Size" } }); }
                                }

                                public static string LabelSizeWithColon {
                                    get { return LabelSize + ":"; }
                                }
                                public static string LabelSize {
                                    get { return ResolveTranslation("LabelSize", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Label Size" } }); }
                                }

                                /// <summary>
                                /// The English result is 'Show Labels:', with no mention of surface
                                /// delays in the text itself.
                                /// </summary>
                                public static string ShowSurfaceDelayLabelsWithColon {
                                    get { return ShowSurfaceDelayLabels + ":"; }
                                }
                                public static string ShowSurfaceDelayLabels {
                                    // The key is specific to surface delays, but the English text
                                    // is only "Show Labels". It relies on being shown under the
                                    // Surface Delays heading.
                                    get { return ResolveTranslation("ShowSurfaceDelayLabels", new TranslationItem[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show Labels" } }); }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
