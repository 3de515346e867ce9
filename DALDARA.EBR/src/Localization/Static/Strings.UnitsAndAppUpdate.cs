/*
 * Supplies the display text for units of measurement, start-up screens, task statuses and
 * application-update dialogs, as read-only static properties nested under the partial Strings
 * class. Each base property passes two things to ResolveTranslation, which is declared elsewhere
 * in Strings: its own name as a string key, and a one-element array holding the English text for
 * AppType.EBR. Each WithColon twin reads its base property and appends a colon, so both members of
 * a pair go through the same key. Values containing {0} are composite format strings that callers
 * fill in with string.Format or an equivalent. The using System directive is needed only for
 * Environment.NewLine in UpdateAvailableHeader.
 */
using System;

namespace DALDARA.EBR.Localization.Static{
	public static partial class Strings
	{
        public static partial class UnitsOfMeasurement
        {            public static string Meters{get{return ResolveTranslation("Meters", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="m"}});}}
            /// <summary>
            /// Meters above has no WithColon twin, but every later unit comes as a pair. The twin
            /// calls the base getter, so the colon goes after whatever ResolveTranslation returns.
            /// If that is the English "M/h", the result is "M/h:". Because the twin has no key of
            /// its own, re-keying the base property changes both.
            /// </summary>
            public static string MilesPerHourWithColon{get{return MilesPerHour + ":";}}            public static string MilesPerHour{get{return ResolveTranslation("MilesPerHour", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="M/h"}});}}
            /// <summary>
            /// The key is a string literal, not nameof(KilometersPerHour). Renaming the property
            /// with a refactoring tool leaves the key "KilometersPerHour" unchanged, and any stored
            /// translations stay tied to that literal. Renaming the literal instead detaches the
            /// property from them.
            /// </summary>
            public static string KilometersPerHourWithColon{get{return KilometersPerHour + ":";}}            public static string KilometersPerHour{get{return ResolveTranslation("KilometersPerHour", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="km/h"}});}}
            /// <summary>
            /// Units are listed as imperial-then-metric pairs, such as Inches/Millimeters,
            /// Pounds/Kilograms and SquareYards/SquareMeters. When a unit is added, adding its
            /// counterpart in the other system keeps the list symmetrical.
            /// </summary>
            public static string InchesWithColon{get{return Inches + ":";}}            public static string Inches{get{return ResolveTranslation("Inches", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="in"}});}}
            public static string MillimetersWithColon{get{return Millimeters + ":";}}            public static string Millimeters{get{return ResolveTranslation("Millimeters", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="mm"}});}}
            /// <summary>
            /// Nothing is cached in these getters. Each read builds a new TranslationItem array and
            /// calls ResolveTranslation again. A property read twice therefore reflects whatever
            /// ResolveTranslation returns at the time of each read.
            /// </summary>
            public static string PoundsWithColon{get{return Pounds + ":";}}            public static string Pounds{get{return ResolveTranslation("Pounds", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="lb"}});}}
            public static string KilogramsWithColon{get{return Kilograms + ":";}}            public static string Kilograms{get{return ResolveTranslation("Kilograms", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="kg"}});}}
            /// <summary>
            /// The English values use the superscript characters ² and ³ rather than "^2" or "^3".
            /// The source file must be saved in an encoding that keeps them, such as UTF-8, or the
            /// symbols change at compile time.
            /// </summary>
            public static string SquareYardsWithColon{get{return SquareYards + ":";}}            public static string SquareYards{get{return ResolveTranslation("SquareYards", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="yd²"}});}}
            public static string SquareMetersWithColon{get{return SquareMeters + ":";}}            public static string SquareMeters{get{return ResolveTranslation("SquareMeters", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="m²"}});}}
            public static string CubicYardsWithColon{get{return CubicYards + ":";}}            public static string CubicYards{get{return ResolveTranslation("CubicYards", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="yd³"}});}}
            public static string CubicMetersWithColon{get{return CubicMeters + ":";}}            public static string CubicMeters{get{return ResolveTranslation("CubicMeters", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="m³"}});}}
            /// <summary>
            /// The single letter "t" serves as the ton symbol in both systems. The compound units
            /// below spell "t" out in their own English text rather than concatenating Tons.
            /// Translating Tons therefore has no effect on TonsPerPound, TonsPerCubicMeter or the
            /// others, and each needs its own translation.
            /// </summary>
            public static string TonsWithColon{get{return Tons + ":";}}            public static string Tons{get{return ResolveTranslation("Tons", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="t"}});}}
            /// <summary>
            /// Compound units are full strings under their own keys: "t/lb" is not built from Tons
            /// + "/" + Pounds. A translator can therefore reorder or restyle the whole expression
            /// per language.
            /// </summary>
            public static string TonsPerPoundWithColon{get{return TonsPerPound + ":";}}            public static string TonsPerPound{get{return ResolveTranslation("TonsPerPound", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="t/lb"}});}}
            public static string TonsPerKilogramWithColon{get{return TonsPerKilogram + ":";}}            public static string TonsPerKilogram{get{return ResolveTranslation("TonsPerKilogram", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="t/kg"}});}}
            /// <summary>
            /// PoundsPerTon and KilogramsPerTon are the inverse ratios of TonsPerPound and
            /// TonsPerKilogram on the two lines above. All four have separate keys.
            /// </summary>
            public static string PoundsPerTonWithColon{get{return PoundsPerTon + ":";}}            public static string PoundsPerTon{get{return ResolveTranslation("PoundsPerTon", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="lb/t"}});}}
            public static string KilogramsPerTonWithColon{get{return KilogramsPerTon + ":";}}            public static string KilogramsPerTon{get{return ResolveTranslation("KilogramsPerTon", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="kg/t"}});}}
            /// <summary>
            /// Density per volume comes in two scales: lb/yd³ and kg/m³ here, then t/yd³ and t/m³
            /// below. Each pair shares the volume denominator of its own system.
            /// </summary>
            public static string PoundsPerCubicYardWithColon{get{return PoundsPerCubicYard + ":";}}            public static string PoundsPerCubicYard{get{return ResolveTranslation("PoundsPerCubicYard", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="lb/yd³"}});}}
            public static string KilogramsPerCubicMeterWithColon{get{return KilogramsPerCubicMeter + ":";}}            public static string KilogramsPerCubicMeter{get{return ResolveTranslation("KilogramsPerCubicMeter", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="kg/m³"}});}}
            public static string TonsPerCubicYardWithColon{get{return TonsPerCubicYard + ":";}}            public static string TonsPerCubicYard{get{return ResolveTranslation("TonsPerCubicYard", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="t/yd³"}});}}
            public static string TonsPerCubicMeterWithColon{get{return TonsPerCubicMeter + ":";}}            public static string TonsPerCubicMeter{get{return ResolveTranslation("TonsPerCubicMeter", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="t/m³"}});}}
            /// <summary>
            /// Rate units per second are abbreviated "s" in the English text for both in/s and
            /// mm/s. The property names spell out "Sec", but the keys use the names exactly as
            /// written.
            /// </summary>
            public static string InchesPerSecWithColon{get{return InchesPerSec + ":";}}            public static string InchesPerSec{get{return ResolveTranslation("InchesPerSec", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="in/s"}});}}
            public static string MillimetersPerSecWithColon{get{return MillimetersPerSec + ":";}}            public static string MillimetersPerSec{get{return ResolveTranslation("MillimetersPerSec", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="mm/s"}});}}
            /// <summary>
            /// The temperature symbols include the degree sign, "°C" and "°F". Degrees further down
            /// uses the same sign alone, again under its own key.
            /// </summary>
            public static string CentigradeWithColon{get{return Centigrade + ":";}}            public static string Centigrade{get{return ResolveTranslation("Centigrade", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="°C"}});}}
            public static string FahrenheitWithColon{get{return Fahrenheit + ":";}}            public static string Fahrenheit{get{return ResolveTranslation("Fahrenheit", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="°F"}});}}
            /// <summary>
            /// The ½ character marks a square root, matching "Sqrt" in the key. "ft/lb½" reads as
            /// feet per square root of a pound, and its metric partner on the next line is "m/kg½".
            /// </summary>
            public static string FeetPerSqrtPoundWithColon{get{return FeetPerSqrtPound + ":";}}            public static string FeetPerSqrtPound{get{return ResolveTranslation("FeetPerSqrtPound", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="ft/lb½"}});}}
            public static string MetersPerSqrtKilogramWithColon{get{return MetersPerSqrtKilogram + ":";}}            public static string MetersPerSqrtKilogram{get{return ResolveTranslation("MetersPerSqrtKilogram", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="m/kg½"}});}}
            /// <summary>
            /// Degrees is just the "°" sign. DegreesWithColon therefore yields "°:" when the
            /// English value comes back.
            /// </summary>
            public static string DegreesWithColon{get{return Degrees + ":";}}            public static string Degrees{get{return ResolveTranslation("Degrees", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="°"}});}}
            public static string GallonsWithColon{get{return Gallons + ":";}}            public static string Gallons{get{return ResolveTranslation("Gallons", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="gal"}});}}
            /// <summary>
            /// Liters uses an uppercase "L". Kilograms per liter below uses the same letter in
            /// "kg/L", under a separate key.
            /// </summary>
            public static string LitersWithColon{get{return Liters + ":";}}            public static string Liters{get{return ResolveTranslation("Liters", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="L"}});}}
            public static string PoundsPerGallonWithColon{get{return PoundsPerGallon + ":";}}            public static string PoundsPerGallon{get{return ResolveTranslation("PoundsPerGallon", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="lb/gal"}});}}
            public static string KilogramsPerLiterWithColon{get{return KilogramsPerLiter + ":";}}            public static string KilogramsPerLiter{get{return ResolveTranslation("KilogramsPerLiter", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="kg/L"}});}}
            /// <summary>
            /// The dollar sign is part of the English text for both DollarsPerFoot and
            /// DollarsPerMeter. A currency symbol for another culture must come from that culture's
            /// translation, since nothing here formats currency.
            /// </summary>
            public static string DollarsPerFootWithColon{get{return DollarsPerFoot + ":";}}            public static string DollarsPerFoot{get{return ResolveTranslation("DollarsPerFoot", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="$/ft"}});}}
            public static string DollarsPerMeterWithColon{get{return DollarsPerMeter + ":";}}            public static string DollarsPerMeter{get{return ResolveTranslation("DollarsPerMeter", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="$/m"}});}}
            /// <summary>
            /// Milliseconds is the time unit reused in the English text of the two per-distance
            /// rates that follow. Each of those still carries its own key.
            /// </summary>
            public static string MillisecondsWithColon{get{return Milliseconds + ":";}}            public static string Milliseconds{get{return ResolveTranslation("Milliseconds", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="ms"}});}}
            public static string MillisecondsPerFootWithColon{get{return MillisecondsPerFoot + ":";}}            public static string MillisecondsPerFoot{get{return ResolveTranslation("MillisecondsPerFoot", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="ms/ft"}});}}
            public static string MillisecondsPerMeterWithColon{get{return MillisecondsPerMeter + ":";}}            public static string MillisecondsPerMeter{get{return ResolveTranslation("MillisecondsPerMeter", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="ms/m"}});}}
            /// <summary>
            /// UnitSystemChanged is a format string with one placeholder.
            /// string.Format(UnitSystemChanged, Metric) gives "The unit system has been changed to
            /// metric." when the English values come back. Passing no argument throws
            /// FormatException; extra arguments are ignored.
            /// </summary>
            public static string UnitSystemChangedWithColon{get{return UnitSystemChanged + ":";}}            public static string UnitSystemChanged{get{return ResolveTranslation("UnitSystemChanged", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="The unit system has been changed to {0}."}});}}
            /// <summary>
            /// Metric and Imperial are lowercase in English, which reads naturally when either is
            /// placed mid-sentence in the {0} slot of UnitSystemChanged.
            /// </summary>
            public static string MetricWithColon{get{return Metric + ":";}}            public static string Metric{get{return ResolveTranslation("Metric", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="metric"}});}}
            /// <summary>
            /// The units class ends on this line: its closing brace follows the Imperial getter.
            /// </summary>
            public static string ImperialWithColon{get{return Imperial + ":";}}            public static string Imperial{get{return ResolveTranslation("Imperial", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="imperial"}});}}        }
        public static partial class Initialization
        {            public static string TitleWithColon{get{return Title + ":";}}            public static string Title{get{return ResolveTranslation("Title", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="The following items require your attention"}});}}
            /// <summary>
            /// PleaseWait expects one argument. With "App" supplied, the English text becomes "App
            /// is starting up. Please wait...". PleaseWaitWithColon appends the colon after the
            /// whole formatted pattern, placeholder and ellipsis included.
            /// </summary>
            public static string PleaseWaitWithColon{get{return PleaseWait + ":";}}            public static string PleaseWait{get{return ResolveTranslation("PleaseWait", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="{0} is starting up. Please wait..."}});}}
            /// <summary>
            /// StartInTrialMode has no placeholder, so it can be shown as is. In contrast,
            /// DaysRemainingInTrial on the next line must be formatted first.
            /// </summary>
            public static string StartInTrialModeWithColon{get{return StartInTrialMode + ":";}}            public static string StartInTrialMode{get{return ResolveTranslation("StartInTrialMode", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Start in Trial Mode"}});}}
            /// <summary>
            /// DaysRemainingInTrial takes the count as {0}. Formatting with 14 gives "14 days
            /// remaining in trial". The number is inserted unchanged, so the wording is the same
            /// for any count.
            /// </summary>
            public static string DaysRemainingInTrialWithColon{get{return DaysRemainingInTrial + ":";}}            public static string DaysRemainingInTrial{get{return ResolveTranslation("DaysRemainingInTrial", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="{0} days remaining in trial"}});}}
            /// <summary>
            /// TaskStatuses is declared without the partial modifier. Unlike Strings,
            /// Initialization and AppUpdate, it cannot be extended in another file, so all its
            /// members must be declared here. Callers reach it as
            /// Strings.Initialization.TaskStatuses.
            /// </summary>
            public static class TaskStatuses
            {                public static string RunningWithColon{get{return Running + ":";}}                public static string Running{get{return ResolveTranslation("Running", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Running"}});}}
                /// <summary>
                /// The status keys are bare words such as "Pending" and "Running". They are not
                /// qualified by the class path, so only the key string and the English default
                /// identify each one to ResolveTranslation.
                /// </summary>
                public static string PendingWithColon{get{return Pending + ":";}}                public static string Pending{get{return ResolveTranslation("Pending", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Pending"}});}}
                /// <summary>
                /// Succeeded and Warning are separate outcomes, and each has its own key. Changing
                /// the text of one does not affect the other.
                /// </summary>
                public static string SucceededWithColon{get{return Succeeded + ":";}}                public static string Succeeded{get{return ResolveTranslation("Succeeded", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Succeeded"}});}}
                public static string WarningWithColon{get{return Warning + ":";}}                public static string Warning{get{return ResolveTranslation("Warning", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Warning"}});}}
                /// <summary>
                /// NotApplicable is stored as the two words "Not Applicable". The key stays in one
                /// word, as in the property name.
                /// </summary>
                public static string NotApplicableWithColon{get{return NotApplicable + ":";}}                public static string NotApplicable{get{return ResolveTranslation("NotApplicable", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Not Applicable"}});}}
                /// <summary>
                /// InputRequired is the last status. The closing brace of TaskStatuses sits at the
                /// end of this line, so new statuses go before it.
                /// </summary>
                public static string InputRequiredWithColon{get{return InputRequired + ":";}}                public static string InputRequired{get{return ResolveTranslation("InputRequired", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Input Required"}});}}            }
            public static partial class AppUpdate
            {                public static string TitleWithColon{get{return Title + ":";}}                public static string Title{get{return ResolveTranslation("Title", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Check for App Updates"}});}}
                /// <summary>
                /// AppUpdate.Title just above passes the key "Title", which is the same key
                /// Initialization.Title passes, but with different English text. At the call, the
                /// English default in the array is the only thing that differs between the two.
                /// AppUpdateFailed itself takes no arguments.
                /// </summary>
                public static string AppUpdateFailedWithColon{get{return AppUpdateFailed + ":";}}                public static string AppUpdateFailed{get{return ResolveTranslation("AppUpdateFailed", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Application Update Failed"}});}}
                /// <summary>
                /// FailedToInstallHeader takes the application name as {0}. FailedToInstallMessage
                /// on the next line uses the same placeholder, so both can be formatted with the
                /// same argument.
                /// </summary>
                public static string FailedToInstallHeaderWithColon{get{return FailedToInstallHeader + ":";}}                public static string FailedToInstallHeader{get{return ResolveTranslation("FailedToInstallHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="A new version of {0} is available, but could not be installed."}});}}
                /// <summary>
                /// Two string literals joined with + form a compile-time constant, so the long
                /// message costs no concatenation at run time. The escaped quotes around Retry name
                /// the button whose label comes from the Retry key, but the two are translated
                /// separately.
                /// </summary>
                public static string FailedToInstallMessageWithColon{get{return FailedToInstallMessage + ":";}}                public static string FailedToInstallMessage{get{return ResolveTranslation("FailedToInstallMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Please retry the installation by clicking the \"Retry\" button. If the problem persists you may skip the update and continue to use this " +
                                                "version of {0}, but please contact the help desk for assistance in updating to the latest version."}});}}
                /// <summary>
                /// Retry and SkipUpdate are button labels with no placeholders. Retry's English
                /// text matches the quoted word inside FailedToInstallMessage.
                /// </summary>
                public static string RetryWithColon{get{return Retry + ":";}}                public static string Retry{get{return ResolveTranslation("Retry", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Retry"}});}}
                public static string SkipUpdateWithColon{get{return SkipUpdate + ":";}}                public static string SkipUpdate{get{return ResolveTranslation("SkipUpdate", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Skip Update"}});}}
                /// <summary>
                /// The English header ends with a colon and introduces an error. The error text
                /// itself is not part of this string, so whoever shows the header supplies it
                /// separately. {0} is again the application name.
                /// </summary>
                public static string FailedToUpdateDataHeaderWithColon{get{return FailedToUpdateDataHeader + ":";}}                public static string FailedToUpdateDataHeader{get{return ResolveTranslation("FailedToUpdateDataHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="A new version of {0} was recently installed on your computer but your local data failed to upgrade with the following error:"}});}}
                /// <summary>
                /// FailedToUpdateDataMessage has no placeholder and is complete as returned.
                /// </summary>
                public static string FailedToUpdateDataMessageWithColon{get{return FailedToUpdateDataMessage + ":";}}                public static string FailedToUpdateDataMessage{get{return ResolveTranslation("FailedToUpdateDataMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Restart the application to try the upgrade again or contact support staff for assistance."}});}}
                /// <summary>
                /// UpdateAvailable has the same English text as LicensedAppUpdateSuggestedHeader
                /// further down, "Application Update Available". They use different keys, so their
                /// translations can differ.
                /// </summary>
                public static string UpdateAvailableWithColon{get{return UpdateAvailable + ":";}}                public static string UpdateAvailable{get{return ResolveTranslation("UpdateAvailable", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Application Update Available"}});}}
                /// <summary>
                /// Environment.NewLine is read at run time, so this value is not a constant, unlike
                /// the other joined literals. On Windows it inserts "\r\n", and the message
                /// displays on two lines.
                /// </summary>
                public static string UpdateAvailableHeaderWithColon{get{return UpdateAvailableHeader + ":";}}                public static string UpdateAvailableHeader{get{return ResolveTranslation("UpdateAvailableHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="A new version of {0} is available but failed to install. The update step has been skipped." + Environment.NewLine + 
                                                "Please contact the help desk for assistance in installing the update."}});}}
                /// <summary>
                /// DataOutOfDate is a short title. DataOutOfDateHeader on the next line carries the
                /// explanation and the {0} placeholder.
                /// </summary>
                public static string DataOutOfDateWithColon{get{return DataOutOfDate + ":";}}                public static string DataOutOfDate{get{return ResolveTranslation("DataOutOfDate", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Application Data Out of Date"}});}}
                /// <summary>
                /// The sentence is split across two literals only at a space, and compiles to one
                /// constant string with a single {0}.
                /// </summary>
                public static string DataOutOfDateHeaderWithColon{get{return DataOutOfDateHeader + ":";}}                public static string DataOutOfDateHeader{get{return ResolveTranslation("DataOutOfDateHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="The local data on your computer is not up to date for the version of {0} " + 
                                                "you are running."}});}}
                /// <summary>
                /// LocalAppDataVersion and ExpectedAppDataVersion hold only labels, with no
                /// placeholder. The version numbers are not part of the text. The WithColon forms
                /// give "Local App Data Version:" and "Expected App Data Version:" when English
                /// comes back.
                /// </summary>
                public static string LocalAppDataVersionWithColon{get{return LocalAppDataVersion + ":";}}                public static string LocalAppDataVersion{get{return ResolveTranslation("LocalAppDataVersion", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Local App Data Version"}});}}
                public static string ExpectedAppDataVersionWithColon{get{return ExpectedAppDataVersion + ":";}}                public static string ExpectedAppDataVersion{get{return ResolveTranslation("ExpectedAppDataVersion", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Expected App Data Version"}});}}
                /// <summary>
                /// MayContinueUsingHeader takes the application name as {0}. Formatting it without
                /// an argument throws FormatException.
                /// </summary>
                public static string MayContinueUsingHeaderWithColon{get{return MayContinueUsingHeader + ":";}}                public static string MayContinueUsingHeader{get{return ResolveTranslation("MayContinueUsingHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="You may continue to use {0} but it may not work correctly until this problem is addressed."}});}}
                /// <summary>
                /// ContactSupport is a complete sentence with no placeholder.
                /// </summary>
                public static string ContactSupportWithColon{get{return ContactSupport + ":";}}                public static string ContactSupport{get{return ResolveTranslation("ContactSupport", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Please contact support staff for assistance in resolving this issue."}});}}
                /// <summary>
                /// UpdateSucceededHeader and UpdateSucceededMessage both expect the application
                /// name as {0}. With "App", they give "App Update Succeeded" and "App was
                /// successfully updated.".
                /// </summary>
                public static string UpdateSucceededHeaderWithColon{get{return UpdateSucceededHeader + ":";}}                public static string UpdateSucceededHeader{get{return ResolveTranslation("UpdateSucceededHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="{0} Update Succeeded"}});}}
                public static string UpdateSucceededMessageWithColon{get{return UpdateSucceededMessage + ":";}}                public static string UpdateSucceededMessage{get{return ResolveTranslation("UpdateSucceededMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="{0} was successfully updated."}});}}
                /// <summary>
                /// IsUpToDate needs the name as {0}. NoUpdatesNeeded on the next line is plain
                /// text.
                /// </summary>
                public static string IsUpToDateWithColon{get{return IsUpToDate + ":";}}                public static string IsUpToDate{get{return ResolveTranslation("IsUpToDate", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="{0} Is Up To Date"}});}}
                public static string NoUpdatesNeededWithColon{get{return NoUpdatesNeeded + ":";}}                public static string NoUpdatesNeeded{get{return ResolveTranslation("NoUpdatesNeeded", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="No further updates are needed at this time."}});}}
                /// <summary>
                /// MSIFailed refers to the .msi installer package by its file type, in lowercase,
                /// in the English text.
                /// </summary>
                public static string MSIFailedWithColon{get{return MSIFailed + ":";}}                public static string MSIFailed{get{return ResolveTranslation("MSIFailed", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="The msi failed to install successfully."}});}}
                /// <summary>
                /// DBBackupFailed takes no arguments.
                /// </summary>
                public static string DBBackupFailedWithColon{get{return DBBackupFailed + ":";}}                public static string DBBackupFailed{get{return ResolveTranslation("DBBackupFailed", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="A database backup is required, but the backup operation failed."}});}}
                /// <summary>
                /// The English text ends with a colon and has no placeholder. Whatever should
                /// follow the colon is shown separately from this string.
                /// </summary>
                public static string LicensedAppUpdateRequiredMessageWithColon{get{return LicensedAppUpdateRequiredMessage + ":";}}                public static string LicensedAppUpdateRequiredMessage{get{return ResolveTranslation("LicensedAppUpdateRequiredMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="A newer version of this application is available and this version is no longer supported. " + 
                                                "Please update to the latest version:"}});}}
                /// <summary>
                /// LicensedAppUpdateSuggestedMessage has a {0} placeholder, unlike the Required
                /// message above it, so it must be formatted before display.
                /// </summary>
                public static string LicensedAppUpdateSuggestedMessageWithColon{get{return LicensedAppUpdateSuggestedMessage + ":";}}                public static string LicensedAppUpdateSuggestedMessage{get{return ResolveTranslation("LicensedAppUpdateSuggestedMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="There is a new version of {0} available"}});}}                
                /// <summary>
                /// LicensedAppUpdateRequiredHeader and LicensedAppUpdateSuggestedHeader are the
                /// short titles that pair with the Required and Suggested messages.
                /// </summary>
                public static string LicensedAppUpdateRequiredHeaderWithColon{get{return LicensedAppUpdateRequiredHeader + ":";}}                public static string LicensedAppUpdateRequiredHeader{get{return ResolveTranslation("LicensedAppUpdateRequiredHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Application Update Required"}});}}
                public static string LicensedAppUpdateSuggestedHeaderWithColon{get{return LicensedAppUpdateSuggestedHeader + ":";}}                public static string LicensedAppUpdateSuggestedHeader{get{return ResolveTranslation("LicensedAppUpdateSuggestedHeader", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Application Update Available"}});}}
                /// <summary>
                /// SkipThisUpdate ("Skip This Update") and SkipUpdate ("Skip Update") are separate
                /// keys with different English text. Changing one leaves the other as it is.
                /// </summary>
                public static string SkipThisUpdateWithColon{get{return SkipThisUpdate + ":";}}                public static string SkipThisUpdate{get{return ResolveTranslation("SkipThisUpdate", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Skip This Update"}});}}
                /// <summary>
                /// LicensedAppUpdateAvailableMessage is plain text with no placeholder.
                /// </summary>
                public static string LicensedAppUpdateAvailableMessageWithColon{get{return LicensedAppUpdateAvailableMessage + ":";}}                public static string LicensedAppUpdateAvailableMessage{get{return ResolveTranslation("LicensedAppUpdateAvailableMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="An update is available but was skipped."}});}}
                /// <summary>
                /// DownloadNow is a button-style label. LicensedAppUpdateRequiredInstructions on
                /// the next line describes the steps after the download.
                /// </summary>
                public static string DownloadNowWithColon{get{return DownloadNow + ":";}}                public static string DownloadNow{get{return ResolveTranslation("DownloadNow", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Download Update Now"}});}}
                /// <summary>
                /// The instructions are a single literal with no placeholder. They name the
                /// downloaded .msi file by type only.
                /// </summary>
                public static string LicensedAppUpdateRequiredInstructionsWithColon{get{return LicensedAppUpdateRequiredInstructions + ":";}}                public static string LicensedAppUpdateRequiredInstructions{get{return ResolveTranslation("LicensedAppUpdateRequiredInstructions", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="Allow the download to complete, then close the program and run the downloaded .msi file to complete the update."}});}}
                /// <summary>
                /// This is the last AppUpdate member; the closing brace of AppUpdate follows on the
                /// same line. Its English text refers to a button labelled Continue, which is not
                /// one of the keys declared here.
                /// </summary>
                public static string LicensedAppUpdateSuggestedSkipAllowedMessageWithColon{get{return LicensedAppUpdateSuggestedSkipAllowedMessage + ":";}}                public static string LicensedAppUpdateSuggestedSkipAllowedMessage{get{return ResolveTranslation("LicensedAppUpdateSuggestedSkipAllowedMessage", new TranslationItem[]{new TranslationItem{AppType= AppType.EBR, Culture= Language.English, Value="You may skip the update by clicking the Continue button below."}});}}            }
        }
    }
}
