/*
 * Provides the text for the template-creation dialog as read-only static properties nested under
 * Strings.Dialogs.CreateTemplate. Each base property passes a fixed key and one English
 * TranslationItem tagged AppType.EBR to Strings.ResolveTranslation and returns the result. Nothing
 * is stored, so every read repeats that call. Each WithColon property reads its base property and
 * appends one ":", so it always follows whatever ResolveTranslation returns for that key. The
 * class is partial, and Strings.CreateTemplateMessages.cs adds the nested Messages class under the
 * same path.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class CreateTemplate
            {
                /// <summary>
                /// Create Template:
                /// </summary>
                public static string TitleWithColon
                {
                    // Built on Title rather than on a literal of its own, so the label and its
                    // colon form cannot drift apart. If Title resolves to "Create Template", this
                    // returns "Create Template:".
                    get
                    {
                        // The colon is appended after resolution, so a translated title still ends
                        // in a plain ":" and no separate colon entry is needed per language.
                        return Title + ":";
                    }
                }

                /// <summary>
                /// Create Template
                /// </summary>
                public static string Title
                {
                    // Computed on every read: a new TranslationItem is built and
                    // ResolveTranslation is called again, so no result is cached in this class.
                    get
                    {
                        // The key "Title" is a bare string and is not tied to the property name by
                        // the compiler. Renaming the property leaves the key unchanged, and
                        // editing the key changes which entry ResolveTranslation is asked for.
                        return Strings.ResolveTranslation("Title",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Create Template"
                            });
                    }
                }

                /// <summary>
                /// File format:
                /// </summary>
                public static string FileFormatWithColon
                {
                    // Composes from FileFormat, so editing the English value below also changes
                    // this label. In English it yields "File format:".
                    get
                    {
                        return FileFormat + ":";
                    }
                }

                /// <summary>
                /// File format
                /// </summary>
                public static string FileFormat
                {
                    get
                    {
                        // Supplies exactly one candidate, for AppType.EBR in English. Unlike
                        // FileCustomerPit in Strings.Templates.cs, no EDet or Profiler variant is
                        // given for this key.
                        return Strings.ResolveTranslation("FileFormat",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "File format"
                            });
                    }
                }

                /// <summary>
                /// Cannot include products: fill-a-bag scenario is not supported.:
                /// </summary>
                public static string CannotIncludeProductsWithColon
                {
                    // The base text already ends in a period, so in English this yields "Cannot
                    // include products: fill-a-bag scenario is not supported.:", a period followed
                    // by the appended colon.
                    get
                    {
                        return CannotIncludeProducts + ":";
                    }
                }

                /// <summary>
                /// Cannot include products: fill-a-bag scenario is not supported.
                /// </summary>
                public static string CannotIncludeProducts
                {
                    get
                    {
                        // The value already contains a colon after "Cannot include products", so
                        // the base form reads as a heading followed by a reason before any colon
                        // is added.
                        return Strings.ResolveTranslation("CannotIncludeProducts",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Cannot include products: fill-a-bag scenario is not supported."
                            });
                    }
                }

                /// <summary>
                /// Diagram with Hole Loads &amp; Delays:
                /// </summary>
                public static string DiagramWithHoleLoadsAndDelaysWithColon
                {
                    // Appends the colon to a value that contains a literal "&", giving "Diagram
                    // with Hole Loads & Delays:" in English.
                    get
                    {
                        return DiagramWithHoleLoadsAndDelays + ":";
                    }
                }

                /// <summary>
                /// Diagram with Hole Loads &amp; Delays
                /// </summary>
                public static string DiagramWithHoleLoadsAndDelays
                {
                    // Of the Diagram values in this class, only this one contains an ampersand;
                    // DiagramWithHoleLoads, DiagramWithEStarDelays and DiagramOnly do not.
                    get
                    {
                        // The value holds a literal "&", while the summary uses "&amp;" because
                        // XML doc comments require it. In WPF XAML or a Windows Forms label with
                        // UseMnemonic, an "&" may be treated as an access-key marker.
                        return Strings.ResolveTranslation("DiagramWithHoleLoadsAndDelays",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Diagram with Hole Loads & Delays"
                            });

                    }
                }

                /// <summary>
                /// Diagram with Hole Loads:
                /// </summary>
                public static string DiagramWithHoleLoadsWithColon
                {
                    // Differs from DiagramWithHoleLoadsAndDelaysWithColon only through its base
                    // property. The two keys are distinct strings, so each is resolved on its own.
                    get
                    {
                        return DiagramWithHoleLoads + ":";
                    }
                }

                /// <summary>
                /// Diagram with Hole Loads
                /// </summary>
                public static string DiagramWithHoleLoads
                {
                    get
                    {
                        // The key "DiagramWithHoleLoads" is a prefix of
                        // "DiagramWithHoleLoadsAndDelays". They remain two separate keys, so a
                        // change to one entry does not alter the other here.
                        return Strings.ResolveTranslation("DiagramWithHoleLoads",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Diagram with Hole Loads"
                            });
                    }
                }

                /// <summary>
                /// Diagram with E*Star Delays:
                /// </summary>
                public static string DiagramWithEStarDelaysWithColon
                {
                    // In English this yields "Diagram with E*Star Delays:".
                    get
                    {
                        return DiagramWithEStarDelays + ":";
                    }
                }

                /// <summary>
                /// Diagram with E*Star Delays
                /// </summary>
                public static string DiagramWithEStarDelays
                {
                    get
                    {
                        // The asterisk in "E*Star" is an ordinary character in a C# string literal
                        // and needs no escaping. The same spelling appears in EStarTemplate below
                        // and in EStarDelays in Strings.Templates.cs.
                        return Strings.ResolveTranslation("DiagramWithEStarDelays",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Diagram with E*Star Delays"
                            });
                    }
                }

                /// <summary>
                /// Diagram Only:
                /// </summary>
                public static string DiagramOnlyWithColon
                {
                    get
                    {
                        // Returns "Diagram Only:" for the English value; the capital "O" comes
                        // from the base text, not from this concatenation.
                        return DiagramOnly + ":";
                    }
                }

                /// <summary>
                /// Diagram Only
                /// </summary>
                public static string DiagramOnly
                {
                    get
                    {
                        // The shortest of the Diagram values; it names no loads or delays.
                        return Strings.ResolveTranslation("DiagramOnly",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Diagram Only"
                            });
                    }
                }

                /// <summary>
                /// All:
                /// </summary>
                public static string AllWithColon
                {
                    get
                    {
                        // For a one-word value the appended colon is the only difference: "All"
                        // becomes "All:".
                        return All + ":";
                    }
                }

                /// <summary>
                /// All
                /// </summary>
                public static string All
                {
                    get
                    {
                        // The key "All" is a single common word, passed as a bare string exactly
                        // as written here.
                        return Strings.ResolveTranslation("All",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "All"
                            });
                    }
                }

                /// <summary>
                /// Customer/Pit:
                /// </summary>
                public static string CustomerPitWithColon
                {
                    get
                    {
                        // Yields "Customer/Pit:" in English; the slash is literal text.
                        return CustomerPit + ":";
                    }
                }

                /// <summary>
                /// Customer/Pit
                /// </summary>
                public static string CustomerPit
                {
                    get
                    {
                        // The value has no placeholders, so it can be shown directly without
                        // string.Format. The Templates dialog uses a separate key,
                        // "CustomerPitLocation", for its longer "Customer/Pit/Location" label.
                        return Strings.ResolveTranslation("CustomerPit",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Customer/Pit"
                            });
                    }
                }

                /// <summary>
                /// General Information:
                /// </summary>
                public static string GeneralInformationWithColon
                {
                    get
                    {
                        // Composes "General Information:" from the resolved GeneralInformation
                        // text.
                        return GeneralInformation + ":";
                    }
                }

                /// <summary>
                /// General Information
                /// </summary>
                public static string GeneralInformation
                {
                    get
                    {
                        return Strings.ResolveTranslation("GeneralInformation",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "General Information"
                            });
                    }
                }

                /// <summary>
                /// Protected Structures:
                /// </summary>
                public static string ProtectedStructuresWithColon
                {
                    get
                    {
                        // Composes "Protected Structures:" from the resolved ProtectedStructures
                        // text.
                        return ProtectedStructures + ":";
                    }
                }

                /// <summary>
                /// Protected Structures
                /// </summary>
                public static string ProtectedStructures
                {
                    get
                    {
                        return Strings.ResolveTranslation("ProtectedStructures",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Protected Structures"
                            });
                    }
                }

                /// <summary>
                /// Save as:
                /// </summary>
                public static string SaveAsWithColon
                {
                    get
                    {
                        // Yields "Save as:" in English, keeping the lowercase "as" of the base
                        // value.
                        return SaveAs + ":";
                    }
                }

                /// <summary>
                /// Save as
                /// </summary>
                public static string SaveAs
                {
                    get
                    {
                        // Lowercase "as" sets this apart from the title-case values around it,
                        // such as "Create Template" and "General Information".
                        return Strings.ResolveTranslation("SaveAs",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Save as"
                            });
                    }
                }

                /// <summary>
                /// Creating Template:
                /// </summary>
                public static string CreatingTemplateWithColon
                {
                    get
                    {
                        // Yields "Creating Template:" in English.
                        return CreatingTemplate + ":";
                    }
                }

                /// <summary>
                /// Creating Template
                /// </summary>
                public static string CreatingTemplate
                {
                    get
                    {
                        // Has no placeholder, unlike CreatingTemplateTo below, so it can be used
                        // without string.Format. The two keys differ only by the "To" suffix.
                        return Strings.ResolveTranslation("CreatingTemplate",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Creating Template"
                            });
                    }
                }

                /// <summary>
                /// Creating template to {0}:
                /// </summary>
                public static string CreatingTemplateToWithColon
                {
                    get
                    {
                        // The "{0}" placeholder survives the concatenation, so the result is
                        // "Creating template to {0}:" and still needs string.Format with one
                        // argument. Formatting it with "x" gives "Creating template to x:".
                        return CreatingTemplateTo + ":";
                    }
                }

                /// <summary>
                /// Creating template to {0}
                /// </summary>
                public static string CreatingTemplateTo
                {
                    get
                    {
                        // Holds a composite-format placeholder. Calling string.Format on it with
                        // no arguments throws FormatException, and braces inside an argument's
                        // text are inserted as-is.
                        return Strings.ResolveTranslation("CreatingTemplateTo",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Creating template to {0}"
                            });
                    }
                }

                /// <summary>
                /// Cancelled:
                /// </summary>
                public static string CancelledWithColon
                {
                    get
                    {
                        // Composes "Cancelled:" from Cancelled, with the double-l spelling of the
                        // base value.
                        return Cancelled + ":";
                    }
                }

                /// <summary>
                /// Cancelled
                /// </summary>
                public static string Cancelled
                {
                    get
                    {
                        return Strings.ResolveTranslation("Cancelled",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Cancelled"
                            });
                    }
                }

                /// <summary>
                /// Template Saved:
                /// </summary>
                public static string SavedWithColon
                {
                    get
                    {
                        // Yields "Template Saved:" in English, although the property is named
                        // SavedWithColon.
                        return Saved + ":";
                    }
                }

                /// <summary>
                /// Template Saved
                /// </summary>
                public static string Saved
                {
                    get
                    {
                        // The key "Saved" and the English value "Template Saved" do not match word
                        // for word, so searching the entries by visible text will not find this
                        // key.
                        return Strings.ResolveTranslation("Saved",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Template Saved"
                            });
                    }
                }

                /// <summary>
                /// EBR Blast Template:
                /// </summary>
                public static string EBRTemplateWithColon
                {
                    get
                    {
                        // Yields "EBR Blast Template:" in English.
                        return EBRTemplate + ":";
                    }
                }

                /// <summary>
                /// EBR Blast Template
                /// </summary>
                public static string EBRTemplate
                {
                    get
                    {
                        // The key "EBRTemplate" omits "Blast", which the English value includes.
                        return Strings.ResolveTranslation("EBRTemplate",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "EBR Blast Template"
                            });
                    }
                }

                /// <summary>
                /// E*Star Programmer Project Template:
                /// </summary>
                public static string EStarTemplateWithColon
                {
                    get
                    {
                        // Yields "E*Star Programmer Project Template:" in English.
                        return EStarTemplate + ":";
                    }
                }

                /// <summary>
                /// E*Star Programmer Project Template
                /// </summary>
                public static string EStarTemplate
                {
                    get
                    {
                        // Like EBRTemplate, the key is shorter than the text: "EStarTemplate" maps
                        // to "E*Star Programmer Project Template".
                        return Strings.ResolveTranslation("EStarTemplate",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "E*Star Programmer Project Template"
                            });
                    }
                }

                /// <summary>
                /// BDX File:
                /// </summary>
                public static string BDXFileWithColon
                {
                    get
                    {
                        // Yields "BDX File:" in English.
                        return BDXFile + ":";
                    }
                }

                /// <summary>
                /// BDX File
                /// </summary>
                public static string BDXFile
                {
                    get
                    {
                        // The last key in this class; as with every base property here, it is
                        // resolved again on each read.
                        return Strings.ResolveTranslation("BDXFile",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "BDX File"
                            });
                    }
                }
            }
        }
    }
}
