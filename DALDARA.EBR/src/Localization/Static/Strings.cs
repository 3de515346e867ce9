//
// THIS FILE IS AUTO=GENERATED, DO NOT MODIFY DIRECTLY
//

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
	{
        /// <summary>
        /// Maps each accepted culture code to its Language value. SetCulture, SupportedCultures and
        /// DefaultCultureCode all read this map, so adding a culture means adding an entry here as
        /// well as translation items for it. The dictionary uses the default string comparer, which
        /// is ordinal and case-sensitive. So "en" is found, but "EN" or "en-US" is not. With the
        /// single entry shown, SupportedCultures yields one code, and any SetCulture call with a
        /// code other than "en" fails.
        /// </summary>
        private static readonly Dictionary<string, Language> cultures = new Dictionary<string, Language>
        {
            { "en", Language.English }
		};

		/// <summary>
		/// The shell mode whose items ResolveTranslation falls back to when a key has no item for
		/// the current shellMode. Every key shown here has an item for this mode. That is why most
		/// keys can carry a single item and still resolve under any mode.
		/// </summary>
		private const AppType DefaultShellMode = AppType.EBR;
		/// <summary>
		/// The language the class starts in, the same value that culture below is initialised with.
		/// </summary>
		private const Language DefaultCulture = Language.English;
		/// <summary>
		/// The current shell mode, shared by every translation property. It is read on each
		/// property access rather than captured when a string is first built. A SetShellMode call
		/// therefore changes the text of all later reads, including the WithColon variants, which
		/// resolve their base text again each time.
		/// </summary>
		private static AppType shellMode = AppType.EBR;
		/// <summary>
		/// The current language, applied as the first filter in ResolveTranslation. Like shellMode
		/// it is global static state, so changing it affects every later lookup made through this
		/// class, not only those of the caller that changed it.
		/// </summary>
		private static Language culture = Language.English;

		/// <summary>
		/// Builds a new array of the dictionary keys on each read, so a caller can modify the
		/// result without touching the map. With the current map it holds just "en".
		/// </summary>
		public static string[] SupportedCultures => cultures.Select(x => x.Key).ToArray();
		/// <summary>
		/// Finds the code that maps to English by scanning the map. Single throws
		/// InvalidOperationException if no entry maps to English or if two codes do. Adding a
		/// second English code, such as an alias, would make this property throw. With the current
		/// map the result is "en".
		/// </summary>
		public static string DefaultCultureCode => cultures.Single(x => x.Value == Language.English).Key;

        /// <summary>
        /// Selects which application's wording ResolveTranslation prefers. Any AppType value is
        /// accepted without checking. A mode with no item for a key falls back to the default
        /// mode's text, so a mode never makes a lookup fail by itself. Example: after
        /// SetShellMode(AppType.Profiler), Home.StartNew reads "Start New Project" while
        /// General.Save still reads "Save".
        /// </summary>
        public static void SetShellMode(AppType newShellMode)
		{
			// There is no cache to clear. Every property resolves its text on each read, so
			// assigning the field is enough for all later reads to use the new mode.
			shellMode = newShellMode;
		}

		/// <summary>
		/// Switches the active language by culture code. The code must match a key of cultures
		/// exactly as written. The dictionary indexer throws KeyNotFoundException for an unknown
		/// code and ArgumentNullException for null. In both cases culture keeps its previous value,
		/// because the assignment never runs.
		/// </summary>
		public static void SetCulture(string newCulture)
		{
			// Only codes present in cultures can be set. Checking a code against SupportedCultures
			// first avoids the exception.
			culture = cultures[newCulture];
		}
		/// <summary>
		/// Picks one text from a key's candidate items in three steps. It narrows the items to the
		/// current culture, then prefers the current shell mode, then falls back to the default
		/// shell mode. The key is used only in the error message; matching is done purely on the
		/// items passed in. So two properties with the same key in different groups, such as
		/// General.Status and StatusBar.Status, resolve independently from their own arrays. Each
		/// Where result is a lazy query that every Any and Single call evaluates again over the
		/// array.
		/// </summary>
		private static string ResolveTranslation(string key, params TranslationItem[] groups)
		{
			// An item for the current culture counts only if its text is not null, empty or
			// whitespace. A blank translation is therefore treated the same as a missing one and
			// triggers the English fallback on the next line.
			var cultureResults = groups.Where(x => x.Culture == culture && !String.IsNullOrWhiteSpace(x.Value));
			// Falls back to all English items when the current culture has no usable text. Unlike
			// the first filter, this one does not skip blank values, so a blank English item can
			// still be chosen and returned. If there are no English items at all, the set is empty
			// and the later steps end in the DataException. Example: with culture English, this
			// line is reached only when no English item for the key has non-blank text.
			if (!cultureResults.Any()) cultureResults = groups.Where(x => x.Culture == Language.English);

			// Prefers wording written for the active application over the default text, within the
			// culture chosen above.
			var shellModeResults = cultureResults.Where(x => x.AppType == shellMode);
			// Single requires at most one item per culture and shell mode at this step. Two items
			// with the same AppType in the chosen culture raise InvalidOperationException rather
			// than one being picked. Example: Home.OpenExisting under AppType.EDet finds exactly
			// one EDet item and returns "Open Existing".
			if (shellModeResults.Any()) return shellModeResults.Single().Value;

			// Reached when the current mode has no item for this key. Every single-item key lands
			// here whenever the mode is not EBR. Example: with shellMode EDet, General.Cancel has
			// only an EBR item, so that item's text "Cancel" is returned.
			var defaultModeResults = cultureResults.Where(x => x.AppType == DefaultShellMode);
			// Throws DataException naming the key, culture and shell mode when neither the current
			// nor the default mode has an item in the chosen culture. This also covers an empty
			// item array, since both filters then yield nothing.
			if (!defaultModeResults.Any()) throw new DataException($"Failed to find a translation for key {key} culture {culture} app {shellMode}");
			// The same uniqueness rule as the shell-mode step applies here: duplicate default-mode
			// items for one culture make Single throw instead of returning.
			return defaultModeResults.Single().Value;
		}
        /// <summary>
        /// Words shared across screens. Each property is expression-bodied, so every read allocates
        /// a fresh TranslationItem array and runs ResolveTranslation again. Each key has only an
        /// EBR English item, so the same text is returned under every shell mode and the English
        /// fallback covers other cultures. Each WithColon variant appends a colon to the freshly
        /// resolved text, so it follows any change of culture or mode; for example, Error reads
        /// "Error" and ErrorWithColon "Error:". ToLowercased and OfLowercased resolve to the
        /// lowercase words "to" and "of", unlike the capitalised labels around them.
        /// </summary>
        public static class General
        {
            // /general/errorWithColon
            public static string ErrorWithColon => Error + @":";
            // /general/error
            public static string Error => ResolveTranslation("Error", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Error" },
                });
            // /general/unexpectedErrorOccurredWithColon
            public static string UnexpectedErrorOccurredWithColon => UnexpectedErrorOccurred + @":";
            // /general/unexpectedErrorOccurred
            public static string UnexpectedErrorOccurred => ResolveTranslation("UnexpectedErrorOccurred", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"An unexpected error occurred" },
                });
            // /general/refreshWithColon
            public static string RefreshWithColon => Refresh + @":";
            // /general/refresh
            public static string Refresh => ResolveTranslation("Refresh", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Refresh" },
                });
            // /general/closeWithColon
            public static string CloseWithColon => Close + @":";
            // /general/close
            public static string Close => ResolveTranslation("Close", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Close" },
                });
            // /general/browseWithColon
            public static string BrowseWithColon => Browse + @":";
            // /general/browse
            public static string Browse => ResolveTranslation("Browse", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Browse" },
                });
            // /general/continueWithColon
            public static string ContinueWithColon => Continue + @":";
            // /general/continue
            public static string Continue => ResolveTranslation("Continue", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Continue" },
                });
            // /general/cancelWithColon
            public static string CancelWithColon => Cancel + @":";
            // /general/cancel
            public static string Cancel => ResolveTranslation("Cancel", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Cancel" },
                });
            // /general/backWithColon
            public static string BackWithColon => Back + @":";
            // /general/back
            public static string Back => ResolveTranslation("Back", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Back" },
                });
            // /general/loadingWithColon
            public static string LoadingWithColon => Loading + @":";
            // /general/loading
            public static string Loading => ResolveTranslation("Loading", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Loading" },
                });
            // /general/pleaseWaitWithColon
            public static string PleaseWaitWithColon => PleaseWait + @":";
            // /general/pleaseWait
            public static string PleaseWait => ResolveTranslation("PleaseWait", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Please wait..." },
                });
            // /general/okWithColon
            public static string OKWithColon => OK + @":";
            // /general/ok
            public static string OK => ResolveTranslation("OK", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"OK" },
                });
            // /general/commentsWithColon
            public static string CommentsWithColon => Comments + @":";
            // /general/comments
            public static string Comments => ResolveTranslation("Comments", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Comments" },
                });
            // /general/customerWithColon
            public static string CustomerWithColon => Customer + @":";
            // /general/customer
            public static string Customer => ResolveTranslation("Customer", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Customer" },
                });
            // /general/descriptionWithColon
            public static string DescriptionWithColon => Description + @":";
            // /general/description
            public static string Description => ResolveTranslation("Description", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Description" },
                });
            // /general/nameWithColon
            public static string NameWithColon => Name + @":";
            // /general/name
            public static string Name => ResolveTranslation("Name", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Name" },
                });
            // /general/dateWithColon
            public static string DateWithColon => Date + @":";
            // /general/date
            public static string Date => ResolveTranslation("Date", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Date" },
                });
            // /general/exportWithColon
            public static string ExportWithColon => Export + @":";
            // /general/export
            public static string Export => ResolveTranslation("Export", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Export" },
                });
            // /general/failedWithColon
            public static string FailedWithColon => Failed + @":";
            // /general/failed
            public static string Failed => ResolveTranslation("Failed", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Failed" },
                });
            // /general/fileNameWithColon
            public static string FileNameWithColon => FileName + @":";
            // /general/fileName
            public static string FileName => ResolveTranslation("FileName", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"File Name" },
                });
            // /general/fromWithColon
            public static string FromWithColon => From + @":";
            // /general/from
            public static string From => ResolveTranslation("From", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"From" },
                });
            // /general/toWithColon
            public static string ToWithColon => To + @":";
            // /general/to
            public static string To => ResolveTranslation("To", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"To" },
                });
            // /general/pitWithColon
            public static string PitWithColon => Pit + @":";
            // /general/pit
            public static string Pit => ResolveTranslation("Pit", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Pit" },
                });
            // /general/printWithColon
            public static string PrintWithColon => Print + @":";
            // /general/print
            public static string Print => ResolveTranslation("Print", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Print" },
                });
            // /general/saveWithColon
            public static string SaveWithColon => Save + @":";
            // /general/save
            public static string Save => ResolveTranslation("Save", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Save" },
                });
            // /general/statusWithColon
            public static string StatusWithColon => Status + @":";
            // /general/status
            public static string Status => ResolveTranslation("Status", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Status" },
                });
            // /general/versionWithColon
            public static string VersionWithColon => Version + @":";
            // /general/version
            public static string Version => ResolveTranslation("Version", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Version" },
                });
            // /general/exitWithColon
            public static string ExitWithColon => Exit + @":";
            // /general/exit
            public static string Exit => ResolveTranslation("Exit", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Exit" },
                });
            // /general/unavailableWithColon
            public static string UnavailableWithColon => Unavailable + @":";
            // /general/unavailable
            public static string Unavailable => ResolveTranslation("Unavailable", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Unavailable" },
                });
            // /general/navigateWithColon
            public static string NavigateWithColon => Navigate + @":";
            // /general/navigate
            public static string Navigate => ResolveTranslation("Navigate", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Navigate" },
                });
            // /general/holeWithColon
            public static string HoleWithColon => Hole + @":";
            // /general/hole
            public static string Hole => ResolveTranslation("Hole", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Hole" },
                });
            // /general/deckWithColon
            public static string DeckWithColon => Deck + @":";
            // /general/deck
            public static string Deck => ResolveTranslation("Deck", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Deck" },
                });
            // /general/delayWithColon
            public static string DelayWithColon => Delay + @":";
            // /general/delay
            public static string Delay => ResolveTranslation("Delay", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Delay" },
                });
            // /general/applyWithColon
            public static string ApplyWithColon => Apply + @":";
            // /general/apply
            public static string Apply => ResolveTranslation("Apply", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Apply" },
                });
            // /general/toLowercasedWithColon
            public static string ToLowercasedWithColon => ToLowercased + @":";
            // /general/toLowercased
            public static string ToLowercased => ResolveTranslation("ToLowercased", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"to" },
                });
            // /general/findWithColon
            public static string FindWithColon => Find + @":";
            // /general/find
            public static string Find => ResolveTranslation("Find", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Find" },
                });
            // /general/deleteWithColon
            public static string DeleteWithColon => Delete + @":";
            // /general/delete
            public static string Delete => ResolveTranslation("Delete", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Delete" },
                });
            // /general/propertiesWithColon
            public static string PropertiesWithColon => Properties + @":";
            // /general/properties
            public static string Properties => ResolveTranslation("Properties", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Properties" },
                });
            // /general/validationErrorsWithColon
            public static string ValidationErrorsWithColon => ValidationErrors + @":";
            // /general/validationErrors
            public static string ValidationErrors => ResolveTranslation("ValidationErrors", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Validation Errors" },
                });
            // /general/startWithColon
            public static string StartWithColon => Start + @":";
            // /general/start
            public static string Start => ResolveTranslation("Start", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Start" },
                });
            // /general/endWithColon
            public static string EndWithColon => End + @":";
            // /general/end
            public static string End => ResolveTranslation("End", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"End" },
                });
            // /general/naWithColon
            public static string NAWithColon => NA + @":";
            // /general/na
            public static string NA => ResolveTranslation("NA", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"N/A" },
                });
            // /general/cancellingWithColon
            public static string CancellingWithColon => Cancelling + @":";
            // /general/cancelling
            public static string Cancelling => ResolveTranslation("Cancelling", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Cancelling..." },
                });
            // /general/yesWithColon
            public static string YesWithColon => Yes + @":";
            // /general/yes
            public static string Yes => ResolveTranslation("Yes", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Yes" },
                });
            // /general/noWithColon
            public static string NoWithColon => No + @":";
            // /general/no
            public static string No => ResolveTranslation("No", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"No" },
                });
            // /general/sizeWithColon
            public static string SizeWithColon => Size + @":";
            // /general/size
            public static string Size => ResolveTranslation("Size", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Size" },
                });
            // /general/viewWithColon
            public static string ViewWithColon => View + @":";
            // /general/view
            public static string View => ResolveTranslation("View", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"View" },
                });
            // /general/ofLowercasedWithColon
            public static string OfLowercasedWithColon => OfLowercased + @":";
            // /general/ofLowercased
            public static string OfLowercased => ResolveTranslation("OfLowercased", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"of" },
                });
            // /general/pageWithColon
            public static string PageWithColon => Page + @":";
            // /general/page
            public static string Page => ResolveTranslation("Page", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Page" },
                });
            // /general/submitWithColon
            public static string SubmitWithColon => Submit + @":";
            // /general/submit
            public static string Submit => ResolveTranslation("Submit", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Submit" },
                });
            // /general/nextWithColon
            public static string NextWithColon => Next + @":";
            // /general/next
            public static string Next => ResolveTranslation("Next", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Next" },
                });
            // /general/previousWithColon
            public static string PreviousWithColon => Previous + @":";
            // /general/previous
            public static string Previous => ResolveTranslation("Previous", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Previous" },
                });
            // /general/changeWithColon
            public static string ChangeWithColon => Change + @":";
            // /general/change
            public static string Change => ResolveTranslation("Change", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Change" },
                });
            // /general/blastWithColon
            public static string BlastWithColon => Blast + @":";
            // /general/blast
            public static string Blast => ResolveTranslation("Blast", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Blast" },
                });
            // /general/clearWithColon
            public static string ClearWithColon => Clear + @":";
            // /general/clear
            public static string Clear => ResolveTranslation("Clear", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Clear" },
                });
            // /general/skipWithColon
            public static string SkipWithColon => Skip + @":";
            // /general/skip
            public static string Skip => ResolveTranslation("Skip", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Skip" },
                });
            // /general/doneWithColon
            public static string DoneWithColon => Done + @":";
            // /general/done
            public static string Done => ResolveTranslation("Done", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Done" },
                });
        }
        /// <summary>
        /// Texts whose wording depends on the application. StartNew, OpenExisting and OpenRecent
        /// carry EDet and Profiler items besides the EBR one, and ResolveTranslation picks among
        /// them by the current shell mode. Example: under AppType.EDet, StartNew reads "Start New
        /// Blast"; under EBR it reads "Start New". The EBR value of OpenRecent contains a {0}
        /// placeholder that a caller fills with string.Format. The EDet and Profiler values have
        /// none, so formatting them with an argument leaves them unchanged. OpenRecentWithColon
        /// adds its colon after the unformatted text, giving "Open Recent {0}:" under EBR.
        /// </summary>
        public static class Home
        {
            // /home/startNewWithColon
            public static string StartNewWithColon => StartNew + @":";
            // /home/startNew
            public static string StartNew => ResolveTranslation("StartNew", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Start New" },
				new TranslationItem (){ AppType = AppType.EDet, Culture = Language.English, Value = @"Start New Blast" },
				new TranslationItem (){ AppType = AppType.Profiler, Culture = Language.English, Value = @"Start New Project" },
                });
            // /home/openExistingWithColon
            public static string OpenExistingWithColon => OpenExisting + @":";
            // /home/openExisting
            public static string OpenExisting => ResolveTranslation("OpenExisting", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Open Existing" },
				new TranslationItem (){ AppType = AppType.EDet, Culture = Language.English, Value = @"Open Existing" },
				new TranslationItem (){ AppType = AppType.Profiler, Culture = Language.English, Value = @"Open Existing Project" },
                });
            // /home/quickStartGuideWithColon
            public static string QuickStartGuideWithColon => QuickStartGuide + @":";
            // /home/quickStartGuide
            public static string QuickStartGuide => ResolveTranslation("QuickStartGuide", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Quick Start Guide" },
                });
            // /home/loadingRecentItemsWithColon
            public static string LoadingRecentItemsWithColon => LoadingRecentItems + @":";
            // /home/loadingRecentItems
            public static string LoadingRecentItems => ResolveTranslation("LoadingRecentItems", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Loading Recent Items..." },
                });
            // /home/OpenRecentWithColon
            public static string OpenRecentWithColon => OpenRecent + @":";
            // /home/OpenRecent
            public static string OpenRecent => ResolveTranslation("OpenRecent", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Open Recent {0}" },
				new TranslationItem (){ AppType = AppType.EDet, Culture = Language.English, Value = @"Open a Recent Blast" },
				new TranslationItem (){ AppType = AppType.Profiler, Culture = Language.English, Value = @"Open a Recent Project" },
                });
        }
        /// <summary>
        /// Display names for blast statuses. Each has a single EBR English item, so the text is the
        /// same under every shell mode. The class only supplies labels; it holds no mapping from a
        /// status value to one of these properties. Each WithColon variant again appends a colon to
        /// the resolved label; for example, PendingFinalWithColon reads "Pending Final:".
        /// </summary>
        public static class BlastStatuses
        {
            // /blastStatuses/openWithColon
            public static string OpenWithColon => Open + @":";
            // /blastStatuses/open
            public static string Open => ResolveTranslation("Open", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Open" },
                });
            // /blastStatuses/amendedWithColon
            public static string AmendedWithColon => Amended + @":";
            // /blastStatuses/amended
            public static string Amended => ResolveTranslation("Amended", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Amended" },
                });
            // /blastStatuses/customerOpenWithColon
            public static string CustomerOpenWithColon => CustomerOpen + @":";
            // /blastStatuses/customerOpen
            public static string CustomerOpen => ResolveTranslation("CustomerOpen", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Customer Open" },
                });
            // /blastStatuses/deletedWithColon
            public static string DeletedWithColon => Deleted + @":";
            // /blastStatuses/deleted
            public static string Deleted => ResolveTranslation("Deleted", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Deleted" },
                });
            // /blastStatuses/pendingFinalWithColon
            public static string PendingFinalWithColon => PendingFinal + @":";
            // /blastStatuses/pendingFinal
            public static string PendingFinal => ResolveTranslation("PendingFinal", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Pending Final" },
                });
            // /blastStatuses/finalWithColon
            public static string FinalWithColon => Final + @":";
            // /blastStatuses/final
            public static string Final => ResolveTranslation("Final", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Final" },
                });
        }
        /// <summary>
        /// Labels and a tooltip for status-bar fields. Status here uses the same key and text as
        /// General.Status, but the two are separate properties with their own item arrays. Changing
        /// the items of one group therefore leaves the other's text as it was. WindowResizeTooltip
        /// resolves to a full instruction sentence rather than a short label, so its WithColon
        /// variant ends the sentence with a colon.
        /// </summary>
        public static class StatusBar
        {
            // /statusBar/usernameWithColon
            public static string UsernameWithColon => Username + @":";
            // /statusBar/username
            public static string Username => ResolveTranslation("Username", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Username" },
                });
            // /statusBar/windowSizeWithColon
            public static string WindowSizeWithColon => WindowSize + @":";
            // /statusBar/windowSize
            public static string WindowSize => ResolveTranslation("WindowSize", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Window Size" },
                });
            // /statusBar/windowResizeTooltipWithColon
            public static string WindowResizeTooltipWithColon => WindowResizeTooltip + @":";
            // /statusBar/windowResizeTooltip
            public static string WindowResizeTooltip => ResolveTranslation("WindowResizeTooltip", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Right click to change to a predefined window size" },
                });
            // /statusBar/remoteInstanceIdWithColon
            public static string RemoteInstanceIdWithColon => RemoteInstanceId + @":";
            // /statusBar/remoteInstanceId
            public static string RemoteInstanceId => ResolveTranslation("RemoteInstanceId", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Remote Instance Id" },
                });
            // /statusBar/idWithColon
            public static string IDWithColon => ID + @":";
            // /statusBar/iD
            public static string ID => ResolveTranslation("ID", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"ID" },
                });
            // /statusBar/generatedWhenSavedWithColon
            public static string GeneratedWhenSavedWithColon => GeneratedWhenSaved + @":";
            // /statusBar/generatedWhenSaved
            public static string GeneratedWhenSaved => ResolveTranslation("GeneratedWhenSaved", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Generated when saved" },
                });
            // /statusBar/statusWithColon
            public static string StatusWithColon => Status + @":";
            // /statusBar/status
            public static string Status => ResolveTranslation("Status", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Status" },
                });
        }
        /// <summary>
        /// Display names for the kinds of project the application handles. All items are EBR-only,
        /// so each project type's name stays the same under every shell mode, including the modes
        /// whose Home texts differ. For example, DrillLog reads "Drill Log" and DrillLogWithColon
        /// "Drill Log:" whether the mode is EBR, EDet or Profiler.
        /// </summary>
        public static class ProjectTypes
        {
            // /projectTypes/blastReportWithColon
            public static string BlastReportWithColon => BlastReport + @":";
            // /projectTypes/blastReport
            public static string BlastReport => ResolveTranslation("BlastReport", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Blast Report" },
                });
            // /projectTypes/eDetWithColon
            public static string EDetWithColon => EDet + @":";
            // /projectTypes/eDet
            public static string EDet => ResolveTranslation("EDet", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"E*Star Project" },
                });
            // /projectTypes/drayTicketWithColon
            public static string DrayTicketWithColon => DrayTicket + @":";
            // /projectTypes/drayTicket
            public static string DrayTicket => ResolveTranslation("DrayTicket", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Dray Ticket" },
                });
            // /projectTypes/drillLogWithColon
            public static string DrillLogWithColon => DrillLog + @":";
            // /projectTypes/drillLog
            public static string DrillLog => ResolveTranslation("DrillLog", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Drill Log" },
                });
            // /projectTypes/profilerProjectWithColon
            public static string ProfilerProjectWithColon => ProfilerProject + @":";
            // /projectTypes/profilerProject
            public static string ProfilerProject => ResolveTranslation("ProfilerProject", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"SpotOn Project" },
                });
            // /projectTypes/layoutReportWithColon
            public static string LayoutReportWithColon => LayoutReport + @":";
            // /projectTypes/layoutReport
            public static string LayoutReport => ResolveTranslation("LayoutReport", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"Blast Layout Report" },
                });
        }
        public static partial class UnitsOfMeasurement
        {
            // /unitsOfMeasurement/metersWithColon
            public static string MetersWithColon => Meters + @":";
            // /unitsOfMeasurement/feetWithColon
            public static string FeetWithColon => Feet + @":";
            // /unitsOfMeasurement/feet
            public static string Feet => ResolveTranslation("Feet", new TranslationItem[] {
				new TranslationItem (){ AppType = AppType.EBR, Culture = Language.English, Value = @"ft" },
                });
        }

		}
}
