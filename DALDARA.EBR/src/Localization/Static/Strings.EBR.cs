/*
 * Provides the wording for the blast layout summary and diagram screens: detonator lists, hole
 * label modes, diagram messages, menu entries, canvas and compass hints. The texts sit in nested
 * static classes, so callers reach one by its full path, such as
 * Strings.Blast.Screens.Layout.Diagram.Menu.Align. Each plain property is expression-bodied and
 * calls ResolveTranslation on every read. It passes the property's own name from nameof as the
 * first argument and a new TranslationItem with AppType.EBR, Language.English and the English
 * wording. Each WithColon property reads its plain property and appends ':', so the two forms
 * can't drift apart. These classes hold no fields, and because nameof supplies the key, renaming a
 * property also changes the string passed to ResolveTranslation.
 */
using System.Linq;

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
                    public static partial class Summary
                    {
                        public static partial class EDets
                        {
                            /// <summary>
                            /// Groups the texts about clearing downloaded serial numbers: a title,
                            /// a question and two sources, one for the logger and one for the
                            /// blasting machine. Each text has a plain property resolved through
                            /// ResolveTranslation and a WithColon property built from it.
                            /// </summary>
                            public static class ClearDetonatorSerialNumbers
                            {
                                /// <summary>
                                /// Reads Title on every access and appends ':'. With the English
                                /// wording this gives "Clear Downloaded Serial Numbers:". If Title
                                /// ever came back null, C# concatenation would treat it as empty
                                /// and the result would be ":" alone.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get { return Title + ":"; }
                                }

                                /// <summary>
                                /// Expression-bodied, so ResolveTranslation runs on every read and
                                /// a new TranslationItem is allocated each time. nameof(Title)
                                /// passes the bare string "Title", the same first argument the
                                /// Title properties of DeletedDetonators and ViewDetonators pass.
                                /// Only the English Value differs among the three.
                                /// </summary>
                                public static string Title => ResolveTranslation(
                                    nameof(Title),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Clear Downloaded Serial Numbers"
                                    });


                                /// <summary>
                                /// Appends ':' to the resolved question. With the English wording
                                /// the colon follows the question mark, giving "What data do you
                                /// want to clear?:".
                                /// </summary>
                                public static string WhatToClearWithColon
                                {
                                    get { return WhatToClear + ":"; }
                                }

                                /// <summary>
                                /// Resolves the question text under the key "WhatToClear". The
                                /// English wording is a full sentence ending in '?', unlike the
                                /// other texts in this class, which are noun phrases.
                                /// </summary>
                                public static string WhatToClear => ResolveTranslation(
                                    nameof(WhatToClear),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "What data do you want to clear?"
                                    });


                                /// <summary>
                                /// Colon form of the logger source. With the English text it gives
                                /// "Serial Numbers Downloaded from Logger:". The concatenation is
                                /// redone on every get.
                                /// </summary>
                                public static string FromLoggerWithColon
                                {
                                    get { return FromLogger + ":"; }
                                }

                                /// <summary>
                                /// First of the two sources in this class, keyed "FromLogger". Its
                                /// English text names the logger as where the serial numbers came
                                /// from.
                                /// </summary>
                                public static string FromLogger => ResolveTranslation(
                                    nameof(FromLogger),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Serial Numbers Downloaded from Logger"
                                    });


                                /// <summary>
                                /// Colon form of the blasting-machine source, built from
                                /// FromBlastingMachine on each read in the same way as
                                /// FromLoggerWithColon.
                                /// </summary>
                                public static string FromBlastingMachineWithColon
                                {
                                    get { return FromBlastingMachine + ":"; }
                                }

                                /// <summary>
                                /// Second source, keyed "FromBlastingMachine". Like every plain
                                /// property here, nothing is stored, so each read shows whatever
                                /// ResolveTranslation returns at that moment.
                                /// </summary>
                                public static string FromBlastingMachine => ResolveTranslation(
                                    nameof(FromBlastingMachine),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Serial Numbers Downloaded from Blasting Machine"
                                    });
                            }

                            /// <summary>
                            /// Groups the labels for the deleted detonators list: detonator,
                            /// serial, branch and delay labels, a title and a copy command. Every
                            /// key used here also appears in ViewDetonators. For four of them the
                            /// English text is the same too; Title and CopyToClipboard differ.
                            /// </summary>
                            public static class DeletedDetonators
                            {
                                /// <summary>
                                /// Colon form of the detonator-number label. With the English text
                                /// it gives "Det #:".
                                /// </summary>
                                public static string DetonatorNumberWithColon
                                {
                                    get { return DetonatorNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "DetonatorNumber" with the English "Det #".
                                /// ViewDetonators.DetonatorNumber passes the same key and the same
                                /// English text, so both lists read alike when English is used.
                                /// </summary>
                                public static string DetonatorNumber => ResolveTranslation(
                                    nameof(DetonatorNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Det #"
                                    });


                                /// <summary>
                                /// Appends ':' to the serial label, giving "Serial #:" with the
                                /// English wording.
                                /// </summary>
                                public static string SerialNumberWithColon
                                {
                                    get { return SerialNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "SerialNumber" with the English "Serial #", the same key
                                /// and text as ViewDetonators.SerialNumber.
                                /// </summary>
                                public static string SerialNumber => ResolveTranslation(
                                    nameof(SerialNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Serial #"
                                    });


                                /// <summary>
                                /// Colon form of this class's title, "Deleted Detonators:" in
                                /// English.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get { return Title + ":"; }
                                }

                                /// <summary>
                                /// Passes the key "Title" once more. The English text "Deleted
                                /// Detonators" is what sets it apart from the other two Title
                                /// properties in this summary group.
                                /// </summary>
                                public static string Title => ResolveTranslation(
                                    nameof(Title),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Deleted Detonators"
                                    });


                                /// <summary>
                                /// Colon form of the branch label, "Branch #:" in English.
                                /// </summary>
                                public static string BranchNumberWithColon
                                {
                                    get { return BranchNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "BranchNumber" with the English "Branch #", the same as
                                /// ViewDetonators.BranchNumber.
                                /// </summary>
                                public static string BranchNumber => ResolveTranslation(
                                    nameof(BranchNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Branch #"
                                    });


                                /// <summary>
                                /// Appends ':' after the unit in parentheses, so the English result
                                /// is "Delay (ms):".
                                /// </summary>
                                public static string DelayWithColon
                                {
                                    get { return Delay + ":"; }
                                }

                                /// <summary>
                                /// The English label gives the delay in milliseconds. Its key
                                /// "Delay" and its text match ViewDetonators.Delay.
                                /// </summary>
                                public static string Delay => ResolveTranslation(
                                    nameof(Delay),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Delay (ms)"
                                    });


                                /// <summary>
                                /// Colon form of the copy command. Like the others, it follows any
                                /// change in the resolved text because it is rebuilt on each get.
                                /// </summary>
                                public static string CopyToClipboardWithColon
                                {
                                    get { return CopyToClipboard + ":"; }
                                }

                                /// <summary>
                                /// Keyed "CopyToClipboard" with the English "Copy to Clipboard".
                                /// ViewDetonators passes the same key with "Copy To Clipboard",
                                /// which differs only in the case of "To".
                                /// </summary>
                                public static string CopyToClipboard => ResolveTranslation(
                                    nameof(CopyToClipboard),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Copy to Clipboard"
                                    });
                            }

                            /// <summary>
                            /// Groups the labels for the electronic detonators list: detonator,
                            /// branch, serial, delay, hole and deck numbers, a title and a copy
                            /// command. It repeats every key of DeletedDetonators and adds
                            /// HoleNumber and DeckNumber, which no other class here uses.
                            /// </summary>
                            public static class ViewDetonators
                            {
                                /// <summary>
                                /// Colon form of the detonator-number label, "Det #:" in English.
                                /// </summary>
                                public static string DetonatorNumberWithColon
                                {
                                    get { return DetonatorNumber + ":"; }
                                }

                                /// <summary>
                                /// Same key and English text as DeletedDetonators.DetonatorNumber.
                                /// A separate TranslationItem is still built on each read.
                                /// </summary>
                                public static string DetonatorNumber => ResolveTranslation(
                                    nameof(DetonatorNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Det #"
                                    });


                                /// <summary>
                                /// Colon form of the branch label, "Branch #:" with the English
                                /// wording.
                                /// </summary>
                                public static string BranchNumberWithColon
                                {
                                    get { return BranchNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "BranchNumber" with the English "Branch #", matching
                                /// DeletedDetonators.BranchNumber.
                                /// </summary>
                                public static string BranchNumber => ResolveTranslation(
                                    nameof(BranchNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Branch #"
                                    });


                                /// <summary>
                                /// Colon form of the serial label, "Serial #:" in English.
                                /// </summary>
                                public static string SerialNumberWithColon
                                {
                                    get { return SerialNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "SerialNumber" with the English "Serial #", matching the
                                /// DeletedDetonators entry.
                                /// </summary>
                                public static string SerialNumber => ResolveTranslation(
                                    nameof(SerialNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Serial #"
                                    });


                                /// <summary>
                                /// Colon form of the delay label, giving "Delay (ms):" with the
                                /// English wording.
                                /// </summary>
                                public static string DelayWithColon
                                {
                                    get { return Delay + ":"; }
                                }

                                /// <summary>
                                /// Keyed "Delay" with the English "Delay (ms)"; the milliseconds
                                /// unit is part of the label text.
                                /// </summary>
                                public static string Delay => ResolveTranslation(
                                    nameof(Delay),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Delay (ms)"
                                    });


                                /// <summary>
                                /// Colon form of this list's title, "Electronic Detonators:" in
                                /// English.
                                /// </summary>
                                public static string TitleWithColon
                                {
                                    get { return Title + ":"; }
                                }

                                /// <summary>
                                /// The third property in this summary group to pass the key
                                /// "Title"; its English text is "Electronic Detonators".
                                /// </summary>
                                public static string Title => ResolveTranslation(
                                    nameof(Title),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Electronic Detonators"
                                    });


                                /// <summary>
                                /// Colon form of the hole label, "Hole #:" in English.
                                /// </summary>
                                public static string HoleNumberWithColon
                                {
                                    get { return HoleNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "HoleNumber". Together with DeckNumber, it is one of the
                                /// two labels this list has beyond those of DeletedDetonators.
                                /// </summary>
                                public static string HoleNumber => ResolveTranslation(
                                    nameof(HoleNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Hole #"
                                    });


                                /// <summary>
                                /// Colon form of the deck label, "Deck #:" in English.
                                /// </summary>
                                public static string DeckNumberWithColon
                                {
                                    get { return DeckNumber + ":"; }
                                }

                                /// <summary>
                                /// Keyed "DeckNumber" with the English "Deck #", following the same
                                /// "Name #" pattern as the other number labels.
                                /// </summary>
                                public static string DeckNumber => ResolveTranslation(
                                    nameof(DeckNumber),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Deck #"
                                    });


                                /// <summary>
                                /// Colon form of the copy command, rebuilt from CopyToClipboard on
                                /// each get.
                                /// </summary>
                                public static string CopyToClipboardWithColon
                                {
                                    get { return CopyToClipboard + ":"; }
                                }

                                /// <summary>
                                /// The English text capitalises "To", unlike
                                /// DeletedDetonators.CopyToClipboard, although both pass the key
                                /// "CopyToClipboard".
                                /// </summary>
                                public static string CopyToClipboard => ResolveTranslation(
                                    nameof(CopyToClipboard),
                                    new TranslationItem()
                                    {   AppType = AppType.EBR,
                                        Culture = Language.English,
                                        Value = "Copy To Clipboard"
                                    });
                            }
                        }
                    }

                    public static partial class Diagram
                    {
                        /// <summary>
                        /// Holds the names of the diagram's hole label modes. Short names such as
                        /// Default, Creation, Drill and Firing sit beside several ...Descr
                        /// properties with longer English wording. Because keys come from nameof,
                        /// renaming any of these properties changes both the public name and the
                        /// key passed to ResolveTranslation.
                        /// </summary>
                        public static class HoleLabelModes
                        {
                            /// <summary>
                            /// Colon form of the Default mode name, "Default:" in English.
                            /// </summary>
                            public static string DefaultWithColon
                            {
                                get { return Default + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Default" with the English "Default". DefaultDescr carries the
                            /// longer English text "Rows &amp; Columns (A1, A2, etc)".
                            /// </summary>
                            public static string Default => ResolveTranslation(
                                nameof(Default),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Default"
                                });


                            /// <summary>
                            /// Colon form of Creation, "Creation Order:" with the English wording.
                            /// </summary>
                            public static string CreationWithColon
                            {
                                get { return Creation + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Creation" with the English "Creation Order". CreationDescr
                            /// adds the note "(Order created on the diagram)" to the same words.
                            /// </summary>
                            public static string Creation => ResolveTranslation(
                                nameof(Creation),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Creation Order"
                                });


                            /// <summary>
                            /// Colon form of HoleLoad, "Hole Load #:" in English.
                            /// </summary>
                            public static string HoleLoadWithColon
                            {
                                get { return HoleLoad + ":"; }
                            }

                            /// <summary>
                            /// Keyed "HoleLoad" with the English "Hole Load #". Menu.HoleLoad
                            /// passes the same key with the English "Hole Load", without the '#'.
                            /// </summary>
                            public static string HoleLoad => ResolveTranslation(
                                nameof(HoleLoad),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Hole Load #"
                                });


                            /// <summary>
                            /// Colon form of FaceProfile, "Face Profile #:" in English.
                            /// </summary>
                            public static string FaceProfileWithColon
                            {
                                get { return FaceProfile + ":"; }
                            }

                            /// <summary>
                            /// Keyed "FaceProfile". Its English text ends in '#' like HoleLoad,
                            /// while FaceProfileDescr reads "Face Profile Numbers".
                            /// </summary>
                            public static string FaceProfile => ResolveTranslation(
                                nameof(FaceProfile),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Face Profile #"
                                });


                            /// <summary>
                            /// Colon form of Drill, "Drill Order:" in English.
                            /// </summary>
                            public static string DrillWithColon
                            {
                                get { return Drill + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Drill" with the English "Drill Order". The key is the
                            /// property name, not the English wording.
                            /// </summary>
                            public static string Drill => ResolveTranslation(
                                nameof(Drill),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Drill Order"
                                });


                            /// <summary>
                            /// Colon form of Programming, "Programming Order:" in English.
                            /// </summary>
                            public static string ProgrammingWithColon
                            {
                                get { return Programming + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Programming" with the English "Programming Order".
                            /// </summary>
                            public static string Programming => ResolveTranslation(
                                nameof(Programming),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Programming Order"
                                });


                            /// <summary>
                            /// Colon form of Firing, "Firing Order:" in English.
                            /// </summary>
                            public static string FiringWithColon
                            {
                                get { return Firing + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Firing" with the English "Firing Order".
                            /// </summary>
                            public static string Firing => ResolveTranslation(
                                nameof(Firing),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Firing Order"
                                });


                            /// <summary>
                            /// Colon form of Load, "Loading Order:" in English.
                            /// </summary>
                            public static string LoadWithColon
                            {
                                get { return Load + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Load" while the English reads "Loading Order". This shows
                            /// again that the key follows the property name and not the text.
                            /// </summary>
                            public static string Load => ResolveTranslation(
                                nameof(Load),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Loading Order"
                                });


                            /// <summary>
                            /// Colon form of Custom, "Custom Order:" in English.
                            /// </summary>
                            public static string CustomWithColon
                            {
                                get { return Custom + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Custom" with the English "Custom Order". CustomRow below is a
                            /// separate key with "Custom Row Order".
                            /// </summary>
                            public static string Custom => ResolveTranslation(
                                nameof(Custom),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Custom Order"
                                });


                            /// <summary>
                            /// Colon form of Branch, "Branch Order:" in English.
                            /// </summary>
                            public static string BranchWithColon
                            {
                                get { return Branch + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Branch", a different string from the "BranchNumber" key of
                            /// the detonator lists, so the two don't share a first argument.
                            /// </summary>
                            public static string Branch => ResolveTranslation(
                                nameof(Branch),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Branch Order"
                                });


                            /// <summary>
                            /// Colon form of SurfaceDelay, "Cumulative Surface Delay:" in English.
                            /// </summary>
                            public static string SurfaceDelayWithColon
                            {
                                get { return SurfaceDelay + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SurfaceDelay" with the English "Cumulative Surface Delay".
                            /// </summary>
                            public static string SurfaceDelay => ResolveTranslation(
                                nameof(SurfaceDelay),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Cumulative Surface Delay"
                                });


                            /// <summary>
                            /// Colon form of InHoleDelay, "Cumulative In-Hole Delays:" in English.
                            /// </summary>
                            public static string InHoleDelayWithColon
                            {
                                get { return InHoleDelay + ":"; }
                            }

                            /// <summary>
                            /// Keyed "InHoleDelay". InHoleDelayTopToBottom carries the same English
                            /// words followed by "(Top to Bottom)".
                            /// </summary>
                            public static string InHoleDelay => ResolveTranslation(
                                nameof(InHoleDelay),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Cumulative In-Hole Delays"
                                });


                            /// <summary>
                            /// Colon form of DefaultDescr. The '&amp;' and the parentheses stay in
                            /// the text, giving "Rows &amp; Columns (A1, A2, etc):" in English.
                            /// </summary>
                            public static string DefaultDescrWithColon
                            {
                                get { return DefaultDescr + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DefaultDescr". The English wording uses A1 and A2 as examples
                            /// of a row-and-column label.
                            /// </summary>
                            public static string DefaultDescr => ResolveTranslation(
                                nameof(DefaultDescr),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Rows & Columns (A1, A2, etc)"
                                });


                            /// <summary>
                            /// Colon form of HoleLoadDescr, "Hole Load Numbers:" in English.
                            /// </summary>
                            public static string HoleLoadDescrWithColon
                            {
                                get { return HoleLoadDescr + ":"; }
                            }

                            /// <summary>
                            /// Keyed "HoleLoadDescr" with the English "Hole Load Numbers", the
                            /// plural wording beside HoleLoad's "Hole Load #".
                            /// </summary>
                            public static string HoleLoadDescr => ResolveTranslation(
                                nameof(HoleLoadDescr),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Hole Load Numbers"
                                });


                            /// <summary>
                            /// Colon form of FaceProfileDescr, "Face Profile Numbers:" in English.
                            /// </summary>
                            public static string FaceProfileDescrWithColon
                            {
                                get { return FaceProfileDescr + ":"; }
                            }

                            /// <summary>
                            /// Keyed "FaceProfileDescr" with the English "Face Profile Numbers".
                            /// </summary>
                            public static string FaceProfileDescr => ResolveTranslation(
                                nameof(FaceProfileDescr),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Face Profile Numbers"
                                });


                            /// <summary>
                            /// Colon form of CreationDescr. The colon lands after the closing
                            /// parenthesis: "Creation Order (Order created on the diagram):".
                            /// </summary>
                            public static string CreationDescrWithColon
                            {
                                get { return CreationDescr + ":"; }
                            }

                            /// <summary>
                            /// Keyed "CreationDescr". Its English text repeats Creation's "Creation
                            /// Order" and adds a note in parentheses.
                            /// </summary>
                            public static string CreationDescr => ResolveTranslation(
                                nameof(CreationDescr),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Creation Order (Order created on the diagram)"
                                });


                            /// <summary>
                            /// Colon form of Timing, "Timing Order:" in English.
                            /// </summary>
                            public static string TimingWithColon
                            {
                                get { return Timing + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Timing" with the English "Timing Order".
                            /// </summary>
                            public static string Timing => ResolveTranslation(
                                nameof(Timing),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Timing Order"
                                });


                            /// <summary>
                            /// Colon form of DetonatorAndDelay, "Detonator - Delay:" in English.
                            /// </summary>
                            public static string DetonatorAndDelayWithColon
                            {
                                get { return DetonatorAndDelay + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DetonatorAndDelay". The English text joins the two words with
                            /// a spaced hyphen.
                            /// </summary>
                            public static string DetonatorAndDelay => ResolveTranslation(
                                nameof(DetonatorAndDelay),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Detonator - Delay"
                                });


                            /// <summary>
                            /// Colon form of InHoleDelayTopToBottom, which ends in "(Top to
                            /// Bottom):" in English.
                            /// </summary>
                            public static string InHoleDelayTopToBottomWithColon
                            {
                                get { return InHoleDelayTopToBottom + ":"; }
                            }

                            /// <summary>
                            /// Keyed "InHoleDelayTopToBottom". Its English wording is InHoleDelay's
                            /// plus "(Top to Bottom)".
                            /// </summary>
                            public static string InHoleDelayTopToBottom => ResolveTranslation(
                                nameof(InHoleDelayTopToBottom),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Cumulative In-Hole Delays (Top to Bottom)"
                                });


                            /// <summary>
                            /// Colon form of DetonatorAndDelayTopToBottom, "Detonator - Delay (Top
                            /// to Bottom):" in English.
                            /// </summary>
                            public static string DetonatorAndDelayTopToBottomWithColon
                            {
                                get { return DetonatorAndDelayTopToBottom + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DetonatorAndDelayTopToBottom". Its English wording is
                            /// DetonatorAndDelay's plus "(Top to Bottom)".
                            /// </summary>
                            public static string DetonatorAndDelayTopToBottom => ResolveTranslation(
                                nameof(DetonatorAndDelayTopToBottom),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Detonator - Delay (Top to Bottom)"
                                });


                            /// <summary>
                            /// Colon form of ImportedLabel, "Imported Label:" in English.
                            /// </summary>
                            public static string ImportedLabelWithColon
                            {
                                get { return ImportedLabel + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ImportedLabel" with the English "Imported Label".
                            /// </summary>
                            public static string ImportedLabel => ResolveTranslation(
                                nameof(ImportedLabel),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Imported Label"
                                });


                            /// <summary>
                            /// Colon form of CustomRow, "Custom Row Order:" in English.
                            /// </summary>
                            public static string CustomRowWithColon
                            {
                                get { return CustomRow + ":"; }
                            }

                            /// <summary>
                            /// Keyed "CustomRow", a different string from "Custom", so the two
                            /// modes get separate entries.
                            /// </summary>
                            public static string CustomRow => ResolveTranslation(
                                nameof(CustomRow),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Custom Row Order"
                                });
                        }

                        /// <summary>
                        /// Holds the diagram's warning and prompt texts. Two hold a short heading
                        /// and a full sentence about circular connections, one holds a
                        /// delay-calculation heading, and the rest are one-sentence statuses and
                        /// prompts ending in a full stop.
                        /// </summary>
                        public static class Messages
                        {
                            /// <summary>
                            /// Colon form of CircularConnectionsTitle, "Circular Connections
                            /// Detected:" in English.
                            /// </summary>
                            public static string CircularConnectionsTitleWithColon
                            {
                                get { return CircularConnectionsTitle + ":"; }
                            }

                            /// <summary>
                            /// Keyed "CircularConnectionsTitle" with a short English heading.
                            /// CircularConnectionsMessage holds the longer sentence.
                            /// </summary>
                            public static string CircularConnectionsTitle => ResolveTranslation(
                                nameof(CircularConnectionsTitle),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Circular Connections Detected"
                                });


                            /// <summary>
                            /// Colon form of CircularConnectionsMessage, built by plain
                            /// concatenation on each get.
                            /// </summary>
                            public static string CircularConnectionsMessageWithColon
                            {
                                get { return CircularConnectionsMessage + ":"; }
                            }

                            /// <summary>
                            /// Keyed "CircularConnectionsMessage". The English sentence carries its
                            /// own "Warning: " prefix and closing full stop.
                            /// </summary>
                            public static string CircularConnectionsMessage => ResolveTranslation(
                                nameof(CircularConnectionsMessage),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Warning: This blast appears to have circular connections on the diagram."
                                });


                            /// <summary>
                            /// Colon form of CummulativeDelayCalculations, rebuilt from it on each
                            /// read.
                            /// </summary>
                            public static string CummulativeDelayCalculationsWithColon
                            {
                                get { return CummulativeDelayCalculations + ":"; }
                            }

                            /// <summary>
                            /// The key is the property name exactly as written, so any rename here
                            /// also changes the string passed to ResolveTranslation.
                            /// </summary>
                            public static string CummulativeDelayCalculations => ResolveTranslation(
                                nameof(CummulativeDelayCalculations),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Cummulative Delay Calculations"
                                });


                            /// <summary>
                            /// Colon form of ReadOnly. It reads the property below, not a keyword.
                            /// </summary>
                            public static string ReadOnlyWithColon
                            {
                                get { return ReadOnly + ":"; }
                            }

                            /// <summary>
                            /// ReadOnly is an ordinary identifier here, since the C# keyword
                            /// readonly is lowercase. The English text is "Diagram is read-only.".
                            /// </summary>
                            public static string ReadOnly => ResolveTranslation(
                                nameof(ReadOnly),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Diagram is read-only."
                                });


                            /// <summary>
                            /// Colon form of SelectSurfaceDelay, rebuilt on each get.
                            /// </summary>
                            public static string SelectSurfaceDelayWithColon
                            {
                                get { return SelectSurfaceDelay + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SelectSurfaceDelay". The English prompt is one sentence
                            /// ending in a full stop.
                            /// </summary>
                            public static string SelectSurfaceDelay => ResolveTranslation(
                                nameof(SelectSurfaceDelay),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Select a surface delay."
                                });


                            /// <summary>
                            /// Colon form of SelectHoleLoad, rebuilt on each get.
                            /// </summary>
                            public static string SelectHoleLoadWithColon
                            {
                                get { return SelectHoleLoad + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SelectHoleLoad". Its English prompt follows the same "Select
                            /// a ..." pattern as the surface delay and face profile prompts.
                            /// </summary>
                            public static string SelectHoleLoad => ResolveTranslation(
                                nameof(SelectHoleLoad),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Select a hole load."
                                });


                            /// <summary>
                            /// Colon form of SelectFaceProfile, rebuilt on each get.
                            /// </summary>
                            public static string SelectFaceProfileWithColon
                            {
                                get { return SelectFaceProfile + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SelectFaceProfile" with the English "Select a face profile.".
                            /// </summary>
                            public static string SelectFaceProfile => ResolveTranslation(
                                nameof(SelectFaceProfile),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Select a face profile."
                                });
                        }

                        /// <summary>
                        /// Holds the diagram menu texts: pattern commands, hole load, alignment and
                        /// spacing, zoom, item actions and the diagram scale prompt. Most are short
                        /// command names. InvalidDiagramScale is a composite format string with two
                        /// placeholders.
                        /// </summary>
                        public static class Menu
                        {
                            /// <summary>
                            /// Colon form of EditProperties, "Edit Properties:" in English.
                            /// </summary>
                            public static string EditPropertiesWithColon
                            {
                                get { return EditProperties + ":"; }
                            }

                            /// <summary>
                            /// Keyed "EditProperties". ViewOrEditProperties is a separate key with
                            /// a longer English wording.
                            /// </summary>
                            public static string EditProperties => ResolveTranslation(
                                nameof(EditProperties),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Edit Properties"
                                });


                            /// <summary>
                            /// Colon form of ImportPattern, "Import Pattern from File:" in English.
                            /// </summary>
                            public static string ImportPatternWithColon
                            {
                                get { return ImportPattern + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ImportPattern" with the English "Import Pattern from File".
                            /// </summary>
                            public static string ImportPattern => ResolveTranslation(
                                nameof(ImportPattern),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Import Pattern from File"
                                });


                            /// <summary>
                            /// Colon form of EditPatterns, "Edit Patterns:" in English.
                            /// </summary>
                            public static string EditPatternsWithColon
                            {
                                get { return EditPatterns + ":"; }
                            }

                            /// <summary>
                            /// Keyed "EditPatterns". The English uses the plural, while
                            /// DeletePattern uses the singular.
                            /// </summary>
                            public static string EditPatterns => ResolveTranslation(
                                nameof(EditPatterns),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Edit Patterns"
                                });


                            /// <summary>
                            /// Colon form of DeletePattern, "Delete Pattern:" in English.
                            /// </summary>
                            public static string DeletePatternWithColon
                            {
                                get { return DeletePattern + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DeletePattern" with the English "Delete Pattern".
                            /// </summary>
                            public static string DeletePattern => ResolveTranslation(
                                nameof(DeletePattern),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Delete Pattern"
                                });


                            /// <summary>
                            /// Colon form of Menu.HoleLoad, "Hole Load:" in English.
                            /// </summary>
                            public static string HoleLoadWithColon
                            {
                                get { return HoleLoad + ":"; }
                            }

                            /// <summary>
                            /// Passes the key "HoleLoad", the same first argument as
                            /// HoleLabelModes.HoleLoad, but with the English "Hole Load" instead of
                            /// "Hole Load #".
                            /// </summary>
                            public static string HoleLoad => ResolveTranslation(
                                nameof(HoleLoad),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Hole Load"
                                });


                            /// <summary>
                            /// Colon form of HolesLoaded, "holes loaded:" in English.
                            /// </summary>
                            public static string HolesLoadedWithColon
                            {
                                get { return HolesLoaded + ":"; }
                            }

                            /// <summary>
                            /// Keyed "HolesLoaded". Unlike the other menu texts, its English
                            /// wording is all lowercase.
                            /// </summary>
                            public static string HolesLoaded => ResolveTranslation(
                                nameof(HolesLoaded),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "holes loaded"
                                });


                            /// <summary>
                            /// Colon form of Align, "Align:" in English.
                            /// </summary>
                            public static string AlignWithColon
                            {
                                get { return Align + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Align". Left, Right, Top and Bottom follow as separate
                            /// single-word keys.
                            /// </summary>
                            public static string Align => ResolveTranslation(
                                nameof(Align),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Align"
                                });


                            /// <summary>
                            /// Colon form of Left, "Left:" in English.
                            /// </summary>
                            public static string LeftWithColon
                            {
                                get { return Left + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Left" with the English "Left".
                            /// </summary>
                            public static string Left => ResolveTranslation(
                                nameof(Left),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Left"
                                });


                            /// <summary>
                            /// Colon form of Right, "Right:" in English.
                            /// </summary>
                            public static string RightWithColon
                            {
                                get { return Right + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Right" with the English "Right".
                            /// </summary>
                            public static string Right => ResolveTranslation(
                                nameof(Right),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Right"
                                });


                            /// <summary>
                            /// Colon form of Top, "Top:" in English.
                            /// </summary>
                            public static string TopWithColon
                            {
                                get { return Top + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Top" with the English "Top".
                            /// </summary>
                            public static string Top => ResolveTranslation(
                                nameof(Top),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Top"
                                });


                            /// <summary>
                            /// Colon form of Bottom, "Bottom:" in English.
                            /// </summary>
                            public static string BottomWithColon
                            {
                                get { return Bottom + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Bottom" with the English "Bottom".
                            /// </summary>
                            public static string Bottom => ResolveTranslation(
                                nameof(Bottom),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Bottom"
                                });


                            /// <summary>
                            /// Colon form of Space, "Space:" in English.
                            /// </summary>
                            public static string SpaceWithColon
                            {
                                get { return Space + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Space". The two MakeEqual texts follow as separate keys.
                            /// </summary>
                            public static string Space => ResolveTranslation(
                                nameof(Space),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Space"
                                });


                            /// <summary>
                            /// Colon form of MakeEqualHorizontally, rebuilt on each get.
                            /// </summary>
                            public static string MakeEqualHorizontallyWithColon
                            {
                                get { return MakeEqualHorizontally + ":"; }
                            }

                            /// <summary>
                            /// Keyed "MakeEqualHorizontally" with the English "Make Equal
                            /// Horizontally".
                            /// </summary>
                            public static string MakeEqualHorizontally => ResolveTranslation(
                                nameof(MakeEqualHorizontally),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Make Equal Horizontally"
                                });


                            /// <summary>
                            /// Colon form of MakeEqualVertically, rebuilt on each get.
                            /// </summary>
                            public static string MakeEqualVerticallyWithColon
                            {
                                get { return MakeEqualVertically + ":"; }
                            }

                            /// <summary>
                            /// Keyed "MakeEqualVertically" with the English "Make Equal
                            /// Vertically".
                            /// </summary>
                            public static string MakeEqualVertically => ResolveTranslation(
                                nameof(MakeEqualVertically),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Make Equal Vertically"
                                });


                            /// <summary>
                            /// Colon form of ZoomDiagram, "Zoom Diagram:" in English.
                            /// </summary>
                            public static string ZoomDiagramWithColon
                            {
                                get { return ZoomDiagram + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ZoomDiagram". ZoomToFill and ZoomHoleSizes are separate keys.
                            /// </summary>
                            public static string ZoomDiagram => ResolveTranslation(
                                nameof(ZoomDiagram),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Zoom Diagram"
                                });


                            /// <summary>
                            /// Colon form of ZoomToFill, "Zoom to Fill:" in English.
                            /// </summary>
                            public static string ZoomToFillWithColon
                            {
                                get { return ZoomToFill + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ZoomToFill" with the English "Zoom to Fill".
                            /// </summary>
                            public static string ZoomToFill => ResolveTranslation(
                                nameof(ZoomToFill),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Zoom to Fill"
                                });


                            /// <summary>
                            /// Colon form of ZoomHoleSizes, "Zoom Hole Sizes:" in English.
                            /// </summary>
                            public static string ZoomHoleSizesWithColon
                            {
                                get { return ZoomHoleSizes + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ZoomHoleSizes" with the English "Zoom Hole Sizes".
                            /// </summary>
                            public static string ZoomHoleSizes => ResolveTranslation(
                                nameof(ZoomHoleSizes),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Zoom Hole Sizes"
                                });


                            /// <summary>
                            /// Colon form of ViewOrEditProperties, "View or Edit Properties:" in
                            /// English.
                            /// </summary>
                            public static string ViewOrEditPropertiesWithColon
                            {
                                get { return ViewOrEditProperties + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ViewOrEditProperties", distinct from "EditProperties" even
                            /// though the English wordings overlap.
                            /// </summary>
                            public static string ViewOrEditProperties => ResolveTranslation(
                                nameof(ViewOrEditProperties),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "View or Edit Properties"
                                });


                            /// <summary>
                            /// Colon form of SelectThisItem, "Select this item:" in English.
                            /// </summary>
                            public static string SelectThisItemWithColon
                            {
                                get { return SelectThisItem + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SelectThisItem". The English wording uses sentence case,
                            /// unlike the title-case commands above it.
                            /// </summary>
                            public static string SelectThisItem => ResolveTranslation(
                                nameof(SelectThisItem),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Select this item"
                                });


                            /// <summary>
                            /// Colon form of DeleteThisItem, "Delete this item:" in English.
                            /// </summary>
                            public static string DeleteThisItemWithColon
                            {
                                get { return DeleteThisItem + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DeleteThisItem" with the English "Delete this item".
                            /// </summary>
                            public static string DeleteThisItem => ResolveTranslation(
                                nameof(DeleteThisItem),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Delete this item"
                                });


                            /// <summary>
                            /// Colon form of DeletionConfirmationMessage. With the English text the
                            /// colon follows the question mark.
                            /// </summary>
                            public static string DeletionConfirmationMessageWithColon
                            {
                                get { return DeletionConfirmationMessage + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DeletionConfirmationMessage". The English text is a full
                            /// question ending in '?'.
                            /// </summary>
                            public static string DeletionConfirmationMessage => ResolveTranslation(
                                nameof(DeletionConfirmationMessage),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Are you sure you want to delete this item?"
                                });


                            /// <summary>
                            /// Colon form of SetAsStartHole, "Set As Start Hole:" in English.
                            /// </summary>
                            public static string SetAsStartHoleWithColon
                            {
                                get { return SetAsStartHole + ":"; }
                            }

                            /// <summary>
                            /// Keyed "SetAsStartHole" with the English "Set As Start Hole".
                            /// </summary>
                            public static string SetAsStartHole => ResolveTranslation(
                                nameof(SetAsStartHole),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Set As Start Hole"
                                });


                            /// <summary>
                            /// Colon form of ChangeDiagramScale, "Change Diagram Scale:" in
                            /// English.
                            /// </summary>
                            public static string ChangeDiagramScaleWithColon
                            {
                                get { return ChangeDiagramScale + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ChangeDiagramScale". DiagramScale and DiagramScaleNote hold
                            /// the shorter label and the note.
                            /// </summary>
                            public static string ChangeDiagramScale => ResolveTranslation(
                                nameof(ChangeDiagramScale),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Change Diagram Scale"
                                });


                            /// <summary>
                            /// Colon form of InvalidDiagramScale. The ':' is appended after the
                            /// closing full stop and the {0} and {1} placeholders are left as they
                            /// are, so the result can still be formatted.
                            /// </summary>
                            public static string InvalidDiagramScaleWithColon
                            {
                                get { return InvalidDiagramScale + ":"; }
                            }

                            /// <summary>
                            /// The English text is a composite format string.
                            /// string.Format(InvalidDiagramScale, 10, 200) would give "The diagram
                            /// scale must be between 10 and 200." if the English text is returned.
                            /// A call with fewer than two arguments throws FormatException.
                            /// </summary>
                            public static string InvalidDiagramScale => ResolveTranslation(
                                nameof(InvalidDiagramScale),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "The diagram scale must be between {0} and {1}."
                                });


                            /// <summary>
                            /// Colon form of DiagramScale, "Diagram Scale:" in English.
                            /// </summary>
                            public static string DiagramScaleWithColon
                            {
                                get { return DiagramScale + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DiagramScale" with the English "Diagram Scale".
                            /// </summary>
                            public static string DiagramScale => ResolveTranslation(
                                nameof(DiagramScale),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Diagram Scale"
                                });


                            /// <summary>
                            /// Colon form of DiagramScaleNote. The colon lands after the closing
                            /// parenthesis.
                            /// </summary>
                            public static string DiagramScaleNoteWithColon
                            {
                                get { return DiagramScaleNote + ":"; }
                            }

                            /// <summary>
                            /// Keyed "DiagramScaleNote". The English text is wrapped in parentheses
                            /// and starts in lowercase.
                            /// </summary>
                            public static string DiagramScaleNote => ResolveTranslation(
                                nameof(DiagramScaleNote),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "(larger values can make it easier to see holes grouped closely together)"
                                });
                        }


                        /// <summary>
                        /// Holds the canvas texts: a scale label, a pixels-per-inch unit and a
                        /// message for a selected element that has no property editor.
                        /// </summary>
                        public static class Canvas
                        {
                            /// <summary>
                            /// Colon form of Scale, "Scale:" in English.
                            /// </summary>
                            public static string ScaleWithColon
                            {
                                get { return Scale + ":"; }
                            }

                            /// <summary>
                            /// Keyed "Scale". It is separate from Menu.DiagramScale, whose English
                            /// text is "Diagram Scale".
                            /// </summary>
                            public static string Scale => ResolveTranslation(
                                nameof(Scale),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Scale"
                                });


                            /// <summary>
                            /// Colon form of PixelsPerInch, "pixels/inch:" in English.
                            /// </summary>
                            public static string PixelsPerInchWithColon
                            {
                                get { return PixelsPerInch + ":"; }
                            }

                            /// <summary>
                            /// Keyed "PixelsPerInch". The English unit text is lowercase and joins
                            /// the two units with a slash.
                            /// </summary>
                            public static string PixelsPerInch =>  ResolveTranslation(
                                nameof(PixelsPerInch),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "pixels/inch"
                                });


                            /// <summary>
                            /// Colon form of UnknownElementSelected, rebuilt on each get.
                            /// </summary>
                            public static string UnknownElementSelectedWithColon
                            {
                                get { return UnknownElementSelected + ":"; }
                            }

                            /// <summary>
                            /// Keyed "UnknownElementSelected". The English text is two sentences,
                            /// each ending in a full stop.
                            /// </summary>
                            public static string UnknownElementSelected => ResolveTranslation(
                                nameof(UnknownElementSelected),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "You selected an unknown element. There is no property editor for this element."
                                });
                        }


                        public static partial class Compass
                        {
                            /// <summary>
                            /// Colon form of RightClickToZoom, "Right Click to Zoom:" in English.
                            /// </summary>
                            public static string RightClickToZoomWithColon
                            {
                                get { return RightClickToZoom + ":"; }
                            }

                            /// <summary>
                            /// Keyed "RightClickToZoom" with the English "Right Click to Zoom".
                            /// </summary>
                            public static string RightClickToZoom => ResolveTranslation(
                                nameof(RightClickToZoom),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Right Click to Zoom"
                                });


                            /// <summary>
                            /// Colon form of ClickToRotate. It is built by concatenation on each
                            /// get like every other WithColon property.
                            /// </summary>
                            public static string ClickToRotateWithColon
                            {
                                get { return ClickToRotate + ":"; }
                            }

                            /// <summary>
                            /// Keyed "ClickToRotate". The English text says the compass turns
                            /// clockwise on a click.
                            /// </summary>
                            public static string ClickToRotate => ResolveTranslation(
                                nameof(ClickToRotate),
                                new TranslationItem()
                                {   AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Click Here to Rotate the Compass Clockwise"
                                });
                        }
                    }
                }
            }
        }
    }
}
