/*
 * Supplies the display text for the blast overview's site-location and blast-details panels, the
 * face-profile dialog and its messages, and the manage-blasts dialog and its progress messages, as
 * read-only static properties nested to mirror those screens. Each base property passes its own
 * simple name, through nameof, to ResolveTranslation, together with one or two TranslationItem
 * defaults, each tagged with an AppType and Language.English. Where a second item tagged
 * AppType.Profiler is passed, it carries alternate wording, usually project in place of blast.
 * Each companion property ending in WithColon reads its base property and appends a colon, so it
 * follows whatever that lookup returns. Every property is expression-bodied, so the lookup runs
 * again on each read and nothing is cached here.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        #region Blast

        #region Screens

        public static partial class Blast
        {
            public static partial class Screens
            {
                public static partial class Overview
                {
                    public static partial class Customer
                    {
                        public static partial class SiteLocation
                        {
                            /// <summary>
                            /// The key handed to ResolveTranslation is the plain string
                            /// "Permittee", and only one default is passed, tagged AppType.EBR,
                            /// with no Profiler-tagged wording.
                            /// </summary>
                            public static string Permittee => ResolveTranslation(nameof(Permittee), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Permittee" });

                            /// <summary>
                            /// The colon is appended to the resolved State text rather than to a
                            /// fixed literal, so a translated value still gets its colon; with the
                            /// English default the result is "State:".
                            /// </summary>
                            public static string StateWithColon => State + ":";
                            /// <summary>
                            /// One EBR-tagged English default is passed; the key is the simple name
                            /// "State".
                            /// </summary>
                            public static string State => ResolveTranslation(nameof(State), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "State" });

                            /// <summary>
                            /// Built on Header at each read, so with the English default it reads
                            /// "Site Location:".
                            /// </summary>
                            public static string HeaderWithColon => Header + ":";
                            /// <summary>
                            /// nameof yields only the simple name, so the key passed here is
                            /// "Header", the same string BlastDetails.Header passes; the two calls
                            /// differ only in their default Value, "Site Location" here and "Blast
                            /// Details" there.
                            /// </summary>
                            public static string Header => ResolveTranslation(nameof(Header), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Site Location" });

                            /// <summary>
                            /// With the English default this gives "Operator:"; a different
                            /// resolved value carries through unchanged before the colon.
                            /// </summary>
                            public static string OperatorWithColon => Operator + ":";
                            public static string Operator => ResolveTranslation(nameof(Operator), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Operator" });
                        }

                        /// <summary>
                        /// Declared without partial, unlike the classes that enclose it, so the
                        /// blast-details labels are all declared in this one body. Each label comes
                        /// as a pair, the base lookup followed by its colon form.
                        /// </summary>
                        public static class BlastDetails
                        {
                            /// <summary>
                            /// Appends to Header below, giving "Blast Details:" for the English
                            /// default.
                            /// </summary>
                            public static string HeaderWithColon => Header + ":";
                            /// <summary>
                            /// The key is the simple name "Header", shared by SiteLocation.Header;
                            /// only the default Value tells the two calls apart.
                            /// </summary>
                            public static string Header => ResolveTranslation(nameof(Header), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Details" });

                            /// <summary>
                            /// Follows whichever text BlastDate resolves to, so the EBR default
                            /// gives "Blast Date:" and the Profiler-tagged wording gives "Date
                            /// Created:".
                            /// </summary>
                            public static string BlastDateWithColon => BlastDate + ":";
                            /// <summary>
                            /// Two defaults are passed: "Blast Date" tagged AppType.EBR and "Date
                            /// Created" tagged AppType.Profiler, so the Profiler wording labels the
                            /// same field as a creation date.
                            /// </summary>
                            public static string BlastDate => ResolveTranslation(nameof(BlastDate),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Date" },
                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Date Created" });

                            public static string BlastTimeWithColon => BlastTime + ":";
                            /// <summary>
                            /// Single EBR default "Blast Time"; no Profiler wording is supplied.
                            /// </summary>
                            public static string BlastTime => ResolveTranslation(nameof(BlastTime), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Time" });

                            public static string BlastNumberWithColon => BlastNumber + ":";
                            /// <summary>
                            /// Single EBR default; the colon form above reads "Blast Number:" with
                            /// it.
                            /// </summary>
                            public static string BlastNumber => ResolveTranslation(nameof(BlastNumber), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Number" });

                            public static string DrayNumberWithColon => DrayNumber + ":";
                            /// <summary>
                            /// Single EBR default "Dray Number"; the same word appears in
                            /// ManageBlasts.DrayTickets.
                            /// </summary>
                            public static string DrayNumber => ResolveTranslation(nameof(DrayNumber), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Dray Number" });

                            public static string EntryTypeWithColon => EntryType + ":";
                            /// <summary>
                            /// Single EBR default, keyed "EntryType".
                            /// </summary>
                            public static string EntryType => ResolveTranslation(nameof(EntryType), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Entry Type" });

                            public static string PriceStatusWithColon => PriceStatus + ":";
                            /// <summary>
                            /// Single EBR default, keyed "PriceStatus".
                            /// </summary>
                            public static string PriceStatus => ResolveTranslation(nameof(PriceStatus), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Price Status" });

                            public static string EntryStatusWithColon => EntryStatus + ":";
                            /// <summary>
                            /// Single EBR default, keyed "EntryStatus".
                            /// </summary>
                            public static string EntryStatus => ResolveTranslation(nameof(EntryStatus), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Entry Status" });

                            /// <summary>
                            /// The colon lands after the resolved text, giving "Blast ID:" or
                            /// "Project ID:" depending on which default comes back.
                            /// </summary>
                            public static string BlastIdWithColon => BlastId + ":";
                            /// <summary>
                            /// The EBR default reads "Blast ID" and the Profiler-tagged default
                            /// reads "Project ID", so the same key labels the identifier under both
                            /// wordings.
                            /// </summary>
                            public static string BlastId => ResolveTranslation(nameof(BlastId),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast ID" },
                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Project ID" });

                            public static string LocationWithColon => Location + ":";
                            /// <summary>
                            /// Single EBR default "Location"; the key is the simple name
                            /// "Location".
                            /// </summary>
                            public static string Location => ResolveTranslation(nameof(Location), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Location" });

                            public static string JobTypeWithColon => JobType + ":";
                            /// <summary>
                            /// Single EBR default "Job Type".
                            /// </summary>
                            public static string JobType => ResolveTranslation(nameof(JobType), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Job Type" });

                            public static string BlastTypeWithColon => BlastType + ":";
                            /// <summary>
                            /// Single EBR default "Blast Type".
                            /// </summary>
                            public static string BlastType => ResolveTranslation(nameof(BlastType), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Type" });

                            public static string NotesWithColon => Notes + ":";
                            /// <summary>
                            /// Single EBR default "Notes"; the colon form reads "Notes:".
                            /// </summary>
                            public static string Notes => ResolveTranslation(nameof(Notes), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Notes" });

                            #region Override Flags

                            /// <summary>
                            /// Gives "Normal Blast:" for the English default.
                            /// </summary>
                            public static string NormalBlastWithColon => NormalBlast + ":";
                            public static string NormalBlast => ResolveTranslation(nameof(NormalBlast), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Normal Blast" });

                            public static string NotOnScheduleWithColon => NotOnSchedule + ":";
                            /// <summary>
                            /// The default is a full sentence rather than a short label, so the
                            /// colon form reads "Blast occurred other than schedule time:".
                            /// </summary>
                            public static string NotOnSchedule => ResolveTranslation(nameof(NotOnSchedule), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast occurred other than schedule time" });

                            public static string WrittenManuallyWithColon => WrittenManually + ":";
                            /// <summary>
                            /// Also a full sentence; the colon form appends directly after "hand",
                            /// giving "Blast report has been written by hand:".
                            /// </summary>
                            public static string WrittenManually => ResolveTranslation(nameof(WrittenManually), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast report has been written by hand" });

                            public static string MiningTypeWithColon => MiningType + ":";
                            /// <summary>
                            /// Single EBR default "Mining Type"; Surface and Underground below
                            /// follow it.
                            /// </summary>
                            public static string MiningType => ResolveTranslation(nameof(MiningType), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Mining Type" });

                            public static string SurfaceWithColon => Surface + ":";
                            /// <summary>
                            /// Single EBR default "Surface".
                            /// </summary>
                            public static string Surface => ResolveTranslation(nameof(Surface), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Surface" });

                            public static string UndergroundWithColon => Underground + ":";
                            /// <summary>
                            /// Single EBR default "Underground".
                            /// </summary>
                            public static string Underground => ResolveTranslation(nameof(Underground), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Underground" });

                            public static string LaidOutTodayWithColon => LaidOutToday + ":";
                            /// <summary>
                            /// Sentence-style default; the colon form reads "Blast laid out
                            /// today:".
                            /// </summary>
                            public static string LaidOutToday => ResolveTranslation(nameof(LaidOutToday), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast laid out today" });

                            #endregion
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Dialogs

        public static partial class Dialogs
        {
            /// <summary>
            /// Declared without partial, so every face-profile dialog string and the nested
            /// Messages class sit in this body. Only AssignedToBlast and OpenBlast here pass a
            /// Profiler-tagged item; the others, including all of Messages, pass the single EBR
            /// default.
            /// </summary>
            public static class Profiles
            {
                public static string ManageFaceProfilesWithColon => ManageFaceProfiles + ":";
                /// <summary>
                /// Single EBR default "Manage Face Profiles"; the colon form appends to it.
                /// </summary>
                public static string ManageFaceProfiles => ResolveTranslation(nameof(ManageFaceProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Manage Face Profiles" });

                public static string SelectFaceProfilesWithColon => SelectFaceProfiles + ":";
                /// <summary>
                /// Single EBR default "Select Face Profiles".
                /// </summary>
                public static string SelectFaceProfiles => ResolveTranslation(nameof(SelectFaceProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Face Profiles" });

                public static string ImportFromBurdenFinderWithColon => ImportFromBurdenFinder + ":";
                /// <summary>
                /// Single EBR default; the colon form reads "Import from Burden Finder:".
                /// </summary>
                public static string ImportFromBurdenFinder => ResolveTranslation(nameof(ImportFromBurdenFinder), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import from Burden Finder" });

                public static string ImportFromFileWithColon => ImportFromFile + ":";
                /// <summary>
                /// The "(s)" is part of the default text, so the colon form reads "Import from
                /// File(s):".
                /// </summary>
                public static string ImportFromFile => ResolveTranslation(nameof(ImportFromFile), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import from File(s)" });

                public static string IncludeAllWithColon => IncludeAll + ":";
                public static string IncludeAll => ResolveTranslation(nameof(IncludeAll), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Include All" });

                public static string DeleteFaceWithColon => DeleteFace + ":";
                /// <summary>
                /// Single EBR default "Delete Face"; the confirmation text is
                /// Messages.DeleteFaceMessage.
                /// </summary>
                public static string DeleteFace => ResolveTranslation(nameof(DeleteFace), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delete Face" });

                public static string FaceDetailsWithColon => FaceDetails + ":";
                public static string FaceDetails => ResolveTranslation(nameof(FaceDetails), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Details" });

                /// <summary>
                /// Yields "Assigned to Blast:" or "Assigned to Project:" depending on which default
                /// is resolved.
                /// </summary>
                public static string AssignedToBlastWithColon => AssignedToBlast + ":";
                /// <summary>
                /// Passes "Assigned to Blast" for AppType.EBR and "Assigned to Project" for
                /// AppType.Profiler.
                /// </summary>
                public static string AssignedToBlast => ResolveTranslation(nameof(AssignedToBlast),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Assigned to Blast" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Assigned to Project" });

                public static string OpenBlastWithColon => OpenBlast + ":";

                /// <summary>
                /// Passes "Open Blast" for AppType.EBR and "Open Project" for AppType.Profiler; the
                /// colon form above appends to whichever is returned.
                /// </summary>
                public static string OpenBlast => ResolveTranslation(nameof(OpenBlast),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Open Blast" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Open Project" });

                public static string SelectFaceTextWithColon => SelectFaceText + ":";
                /// <summary>
                /// The default already ends in a full stop, so the colon form yields "Select a face
                /// from the list.:".
                /// </summary>
                public static string SelectFaceText => ResolveTranslation(nameof(SelectFaceText), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select a face from the list." });

                public static string ImportWithColon => Import + ":";
                public static string Import => ResolveTranslation(nameof(Import), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import" });

                public static string LoadingFaceProfilesWithColon => LoadingFaceProfiles + ":";
                public static string LoadingFaceProfiles => ResolveTranslation(nameof(LoadingFaceProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Loading Face Profiles" });

                public static string SavingFaceProfileWithColon => SavingFaceProfile + ":";
                public static string SavingFaceProfile => ResolveTranslation(nameof(SavingFaceProfile), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Saving Face Profile" });

                public static string ImportFaceProfilesFromFileWithColon => ImportFaceProfilesFromFile + ":";
                /// <summary>
                /// Single EBR default; the colon form reads "Import Face Profiles from File(s):".
                /// </summary>
                public static string ImportFaceProfilesFromFile => ResolveTranslation(nameof(ImportFaceProfilesFromFile), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Face Profiles from File(s)" });

                public static string FaceWithColon => Face + ":";
                public static string Face => ResolveTranslation(nameof(Face), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face" });

                public static string ImportFaceProfilesFromBurdenFinderWithColon => ImportFaceProfilesFromBurdenFinder + ":";
                /// <summary>
                /// Single EBR default, the longer counterpart of ImportFromBurdenFinder.
                /// </summary>
                public static string ImportFaceProfilesFromBurdenFinder => ResolveTranslation(nameof(ImportFaceProfilesFromBurdenFinder), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Face Profiles from Burden Finder" });

                /// <summary>
                /// The colon is appended before any formatting, so with the English default this
                /// reads "Detecting port {0}...:" and the placeholder is still there to fill.
                /// </summary>
                public static string DetectingPortWithColon => DetectingPort + ":";
                /// <summary>
                /// The default holds a {0} composite-format placeholder;
                /// string.Format(DetectingPort, "COM3") gives "Detecting port COM3..." with the
                /// English default.
                /// </summary>
                public static string DetectingPort => ResolveTranslation(nameof(DetectingPort), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Detecting port {0}..." });

                public static string AwaitingDownloadWithColon => AwaitingDownload + ":";
                /// <summary>
                /// Single EBR default with a trailing ellipsis, so the colon form ends "...:".
                /// </summary>
                public static string AwaitingDownload => ResolveTranslation(nameof(AwaitingDownload), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Awaiting download from Burden Finder..." });

                public static string DownloadingDataWithColon => DownloadingData + ":";
                /// <summary>
                /// Single EBR default "Downloading data...".
                /// </summary>
                public static string DownloadingData => ResolveTranslation(nameof(DownloadingData), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Downloading data..." });

                public static string ProfilesFromBurdenFinderWithColon => ProfilesFromBurdenFinder + ":";

                /// <summary>
                /// Single EBR default "Profiles from Burden Finder"; Messages.BurdenFinderProfiles
                /// below has similar wording under a different key.
                /// </summary>
                public static string ProfilesFromBurdenFinder => ResolveTranslation(nameof(ProfilesFromBurdenFinder), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Profiles from Burden Finder" });

                public static string DataSourceUnitSystemWithColon => DataSourceUnitSystem + ":";
                /// <summary>
                /// Single EBR default "Data Source Unit System".
                /// </summary>
                public static string DataSourceUnitSystem => ResolveTranslation(nameof(DataSourceUnitSystem), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Source Unit System" });

                #region Messages

                /// <summary>
                /// Message-box titles and bodies for the face-profile dialog; like its parent it is
                /// not partial, and each member passes one EBR default.
                /// </summary>
                public static class Messages
                {
                    public static string FailedToParseDataTitleWithColon => FailedToParseDataTitle + ":";
                    /// <summary>
                    /// Pairs with FailedToParseDataMessage below as the title of the same message.
                    /// </summary>
                    public static string FailedToParseDataTitle => ResolveTranslation(nameof(FailedToParseDataTitle), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Failed to Parse Data" });

                    public static string FailedToParseDataMessageWithColon => FailedToParseDataMessage + ":";
                    /// <summary>
                    /// The default is assembled at each read with Environment.NewLine between the
                    /// sentence and "Error message:", so the line break matches the running
                    /// platform. Because the text already ends in a colon,
                    /// FailedToParseDataMessageWithColon ends in two colons.
                    /// </summary>
                    public static string FailedToParseDataMessage => ResolveTranslation(nameof(FailedToParseDataMessage), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "EBR failed to parse raw profile data. Perhaps data is incomplete or file is corrupted." + System.Environment.NewLine + "Error message:" });

                    public static string SaveRawDataTitleWithColon => SaveRawDataTitle + ":";
                    /// <summary>
                    /// Title paired with SaveRawDataMessage.
                    /// </summary>
                    public static string SaveRawDataTitle => ResolveTranslation(nameof(SaveRawDataTitle), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Raw Data" });

                    public static string SaveRawDataMessageWithColon => SaveRawDataMessage + ":";
                    /// <summary>
                    /// The default is a yes/no question, with SaveRawDataTitle as its title.
                    /// </summary>
                    public static string SaveRawDataMessage => ResolveTranslation(nameof(SaveRawDataMessage), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Would you like to save the raw data to a file for future investigation?" });

                    public static string BurdenFinderProfilesWithColon => BurdenFinderProfiles + ":";
                    /// <summary>
                    /// Single EBR default "Burden Finder Profiles".
                    /// </summary>
                    public static string BurdenFinderProfiles => ResolveTranslation(nameof(BurdenFinderProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Burden Finder Profiles" });

                    public static string SaveBurdenFinderProfilesWithColon => SaveBurdenFinderProfiles + ":";
                    /// <summary>
                    /// Single EBR default "Save Burden Finder Profiles".
                    /// </summary>
                    public static string SaveBurdenFinderProfiles => ResolveTranslation(nameof(SaveBurdenFinderProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Burden Finder Profiles" });

                    public static string CorruptedProfilesFileNameWithColon => CorruptedProfilesFileName + ":";
                    /// <summary>
                    /// The default is the plain phrase "Corrupted Profiles from Burden Finder",
                    /// with spaces and no extension.
                    /// </summary>
                    public static string CorruptedProfilesFileName => ResolveTranslation(nameof(CorruptedProfilesFileName), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Corrupted Profiles from Burden Finder" });

                    public static string SelectBurdenFinderSerialPortTitleWithColon => SelectBurdenFinderSerialPortTitle + ":";
                    /// <summary>
                    /// Title paired with SelectBurdenFinderSerialPortMessage.
                    /// </summary>
                    public static string SelectBurdenFinderSerialPortTitle => ResolveTranslation(nameof(SelectBurdenFinderSerialPortTitle), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Burden Finder Serial Port" });

                    public static string SelectBurdenFinderSerialPortMessageWithColon => SelectBurdenFinderSerialPortMessage + ":";
                    /// <summary>
                    /// Built at each read with Environment.NewLine before the parenthesised menu
                    /// path, so the path sits on its own line; the colon form appends after the
                    /// closing ")." text.
                    /// </summary>
                    public static string SelectBurdenFinderSerialPortMessage => ResolveTranslation(nameof(SelectBurdenFinderSerialPortMessage), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please select serial port to communicate with profiler" + System.Environment.NewLine + "(Options -> Advanced -> Burden Finder)." });

                    public static string DeleteFaceMessageWithColon => DeleteFaceMessage + ":";
                    /// <summary>
                    /// A confirmation question; the colon form appends after the question mark.
                    /// </summary>
                    public static string DeleteFaceMessage => ResolveTranslation(nameof(DeleteFaceMessage), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Are you sure you want to permanently delete this face from your local storage?" });

                    public static string RawProfileFilesWithColon => RawProfileFiles + ":";
                    /// <summary>
                    /// Single EBR default "Raw Profile Files".
                    /// </summary>
                    public static string RawProfileFiles => ResolveTranslation(nameof(RawProfileFiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Raw Profile Files" });

                    public static string SelectRawProfileFilesWithColon => SelectRawProfileFiles + ":";
                    /// <summary>
                    /// Single EBR default "Select Raw Profile Files".
                    /// </summary>
                    public static string SelectRawProfileFiles => ResolveTranslation(nameof(SelectRawProfileFiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select Raw Profile Files" });

                    public static string SaveFaceProfilesWithColon => SaveFaceProfiles + ":";
                    /// <summary>
                    /// Single EBR default "Save Face Profiles".
                    /// </summary>
                    public static string SaveFaceProfiles => ResolveTranslation(nameof(SaveFaceProfiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Face Profiles" });

                    public static string FaceProfilesFilesWithColon => FaceProfilesFiles + ":";
                    /// <summary>
                    /// Single EBR default "Face Profiles Files".
                    /// </summary>
                    public static string FaceProfilesFiles => ResolveTranslation(nameof(FaceProfilesFiles), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Profiles Files" });
                }

                #endregion
            }

            public static partial class ManageBlasts
            {
                /// <summary>
                /// Gives "Manage Blasts:" or "Manage Projects:" depending on the resolved default.
                /// </summary>
                public static string TitleWithColon => Title + ":";
                /// <summary>
                /// Passes "Manage Blasts" for AppType.EBR and "Manage Projects" for
                /// AppType.Profiler.
                /// </summary>
                public static string Title => ResolveTranslation(nameof(Title),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Manage Blasts" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Manage Projects" });

                /// <summary>
                /// The colon is added after the placeholders, so the English colon form is "Showing
                /// {0} of {1}:" before formatting.
                /// </summary>
                public static string ShowingBlastsWithColon => ShowingBlasts + ":";
                /// <summary>
                /// Two composite-format placeholders; string.Format(ShowingBlasts, 25, 140) gives
                /// "Showing 25 of 140" with the English default. Only an EBR default is passed, as
                /// the text names no blast or project.
                /// </summary>
                public static string ShowingBlasts => ResolveTranslation(nameof(ShowingBlasts), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Showing {0} of {1}" });

                public static string ShowWithColon => Show + ":";
                public static string Show => ResolveTranslation(nameof(Show), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show" });

                public static string BlastReportsWithColon => BlastReports + ":";
                /// <summary>
                /// Single EBR default "Blast Reports".
                /// </summary>
                public static string BlastReports => ResolveTranslation(nameof(BlastReports), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Reports" });

                public static string DrayTicketsWithColon => DrayTickets + ":";
                /// <summary>
                /// Single EBR default "Dray Tickets".
                /// </summary>
                public static string DrayTickets => ResolveTranslation(nameof(DrayTickets), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Dray Tickets" });

                public static string DeleteSelectedBlastsWithColon => DeleteSelectedBlasts + ":";
                /// <summary>
                /// The EBR default reads "Delete Selected Blast(s)" and the Profiler-tagged default
                /// reads "Delete Selected Projects(s)", exactly as written in the item.
                /// </summary>
                public static string DeleteSelectedBlasts => ResolveTranslation(nameof(DeleteSelectedBlasts),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delete Selected Blast(s)" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Delete Selected Projects(s)" });

                public static string ShowDeletedBlastsWithColon => ShowDeletedBlasts + ":";
                /// <summary>
                /// "Show Deleted Blasts" for AppType.EBR, "Show Deleted Projects" for
                /// AppType.Profiler; ShowActiveBlasts below uses the same pattern.
                /// </summary>
                public static string ShowDeletedBlasts => ResolveTranslation(nameof(ShowDeletedBlasts),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show Deleted Blasts" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Show Deleted Projects" });

                public static string ExportSelectedBlastsWithColon => ExportSelectedBlasts + ":";
                /// <summary>
                /// Both defaults end in an ellipsis, so the colon form ends "...:".
                /// </summary>
                public static string ExportSelectedBlasts => ResolveTranslation(nameof(ExportSelectedBlasts),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Export Selected Blasts..." },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Export Selected Projects..." });

                public static string UnDeleteSelectedBlastsWithColon => UnDeleteSelectedBlasts + ":";
                /// <summary>
                /// The Profiler default reads "UnDelete Selected Projects(s)", matching the wording
                /// used by DeleteSelectedBlasts.
                /// </summary>
                public static string UnDeleteSelectedBlasts => ResolveTranslation(nameof(UnDeleteSelectedBlasts),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "UnDelete Selected Blast(s)" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "UnDelete Selected Projects(s)" });

                public static string ShowActiveBlastsWithColon => ShowActiveBlasts + ":";
                /// <summary>
                /// "Show Active Blasts" for AppType.EBR, "Show Active Projects" for
                /// AppType.Profiler.
                /// </summary>
                public static string ShowActiveBlasts => ResolveTranslation(nameof(ShowActiveBlasts),
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Show Active Blasts" },
                    new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Show Active Projects" });

                public static string BlastLayoutReportsWithColon => BlastLayoutReports + ":";
                /// <summary>
                /// Single EBR default "Blast Layout Reports"; no Profiler wording is passed.
                /// </summary>
                public static string BlastLayoutReports => ResolveTranslation(nameof(BlastLayoutReports), new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Layout Reports" });

                #region Messages

                public static partial class Messages
                {
                    /// <summary>
                    /// The colon follows the ellipsis and the unfilled placeholders, as in
                    /// "Exporting {0} blasts to {1}...:".
                    /// </summary>
                    public static string Exporting_0_BlastsTo_1_WithColon => Exporting_0_BlastsTo_1_ + ":";
                    /// <summary>
                    /// {0} takes the count and {1} the destination;
                    /// string.Format(Exporting_0_BlastsTo_1_, 3, "Exports") gives "Exporting 3
                    /// blasts to Exports..." with the EBR default and "Exporting 3 projects to
                    /// Exports..." with the Profiler default.
                    /// </summary>
                    public static string Exporting_0_BlastsTo_1_ => ResolveTranslation(nameof(Exporting_0_BlastsTo_1_),
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Exporting {0} blasts to {1}..." },
                        new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Exporting {0} projects to {1}..." });

                    public static string LoadingBlast_0_Of_1_WithColon => LoadingBlast_0_Of_1_ + ":";
                    /// <summary>
                    /// The first argument fills {0} and the second fills {1}; formatting with 2 and
                    /// 10 gives "Loading blast 2 of 10" or "Loading project 2 of 10".
                    /// </summary>
                    public static string LoadingBlast_0_Of_1_ => ResolveTranslation(nameof(LoadingBlast_0_Of_1_),
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Loading blast {0} of {1}" },
                        new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Loading project {0} of {1}" });

                    public static string RestoringBinariesForBlast_0_Of_1_WithColon => RestoringBinariesForBlast_0_Of_1_ + ":";
                    /// <summary>
                    /// Same two-placeholder shape as LoadingBlast_0_Of_1_; with 1 and 4 the EBR
                    /// default gives "Restoring purged binaries for blast 1 of 4".
                    /// </summary>
                    public static string RestoringBinariesForBlast_0_Of_1_ => ResolveTranslation(nameof(RestoringBinariesForBlast_0_Of_1_),
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Restoring purged binaries for blast {0} of {1}" },
                        new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Restoring purged binaries for project {0} of {1}" });
                }

                #endregion
            }
        }

        #endregion
    }
}
