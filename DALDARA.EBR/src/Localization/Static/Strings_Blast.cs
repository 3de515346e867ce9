using System.Linq;

namespace DALDARA.EBR.Localization.Static {
    public static partial class Strings {
        public static partial class Blast {
            public static partial class Rules {
                public static partial class Diagram {
                    /// <summary>
                    /// All holes need to have a "Hole Load".
                    /// </summary>
                    public static string AllHolesNeedToHaveHoleLoad => ResolveTranslation("AllHolesNeedToHaveHoleLoad",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"All holes need to have a ""Hole Load""." });

                    /// <summary>
                    /// Blast diagram should have orientation set.:
                    /// </summary>
                    public static string BlastLayoutDirectionShouldBeSetUnlessDiagramIsEmptyWithColon => BlastLayoutDirectionShouldBeSetUnlessDiagramIsEmpty + ":";

                    /// <summary>
                    /// Blast diagram should have orientation set.
                    /// </summary>
                    public static string BlastLayoutDirectionShouldBeSetUnlessDiagramIsEmpty => ResolveTranslation("BlastLayoutDirectionShouldBeSetUnlessDiagramIsEmpty",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Blast diagram should have orientation set." });

                    /// <summary>
                    /// Multiple holes share the same timing order.:
                    /// </summary>
                    public static string MultipleHolesShareIdenticalTimingOrdersWithColon => MultipleHolesShareIdenticalTimingOrders + ":";

                    /// <summary>
                    /// Multiple holes share the same timing order.
                    /// </summary>
                    public static string MultipleHolesShareIdenticalTimingOrders => ResolveTranslation("MultipleHolesShareIdenticalTimingOrders",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Multiple holes share the same timing order." });

                    /// <summary>
                    /// Detonator Serial Numbers are required to be downloaded from the Logger and optionally from the Blasting Machine when using Electronic detonation.:
                    /// </summary>
                    public static string DetonatorSerialNumbersRequiredForElectronicDetonationWithColon => DetonatorSerialNumbersRequiredForElectronicDetonation + ":";

                    /// <summary>
                    /// Detonator Serial Numbers are required to be downloaded from the Logger and optionally from the Blasting Machine when using Electronic detonation.
                    /// </summary>
                    public static string DetonatorSerialNumbersRequiredForElectronicDetonation => ResolveTranslation("DetonatorSerialNumbersRequiredForElectronicDetonation",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Detonator Serial Numbers are required to be downloaded from the Logger and optionally from the Blasting Machine when using Electronic detonation." });
                }
                public static partial class Profiles {
                    /// <summary>
                    /// At least one face with profiles should be added to the blast when "Face Profiles Taken" option is selected.:
                    /// </summary>
                    public static string BlastShouldHaveFacesOrNoFacesCheckedWithColon => BlastShouldHaveFacesOrNoFacesChecked + ":";

                    /// <summary>
                    /// At least one face with profiles should be added to the blast when "Face Profiles Taken" option is selected.
                    /// </summary>
                    public static string BlastShouldHaveFacesOrNoFacesChecked => ResolveTranslation("BlastShouldHaveFacesOrNoFacesChecked",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"At least one face with profiles should be added to the blast when ""Face Profiles Taken"" option is selected." });

                    /// <summary>
                    /// When "No Free Face" option is selected you should specify Blast type and the value should match that on Overview page.:
                    /// </summary>
                    public static string BlastShouldHaveBlastTypeWhenNoFreeFaceWithColon => BlastShouldHaveBlastTypeWhenNoFreeFace + ":";

                    /// <summary>
                    /// When "No Free Face" option is selected you should specify Blast type and the value should match that on Overview page.
                    /// </summary>
                    public static string BlastShouldHaveBlastTypeWhenNoFreeFace => ResolveTranslation("BlastShouldHaveBlastTypeWhenNoFreeFace",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"When ""No Free Face"" option is selected you should specify Blast type and the value should match that on Overview page." });

                    /// <summary>
                    /// Reasons must be specified when "No face profiles taken" option is selected.:
                    /// </summary>
                    public static string BlastShouldHaveReasonsWhenFacesNotTakenWithColon => BlastShouldHaveReasonsWhenFacesNotTaken + ":";

                    /// <summary>
                    /// Reasons must be specified when "No face profiles taken" option is selected.
                    /// </summary>
                    public static string BlastShouldHaveReasonsWhenFacesNotTaken => ResolveTranslation("BlastShouldHaveReasonsWhenFacesNotTaken",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Reasons must be specified when ""No face profiles taken"" option is selected." });

                    /// <summary>
                    /// Face {0}. Face name must not be blank.:
                    /// </summary>
                    public static string FaceNameMustHaveValueWithColon => FaceNameMustHaveValue + ":";

                    /// <summary>
                    /// Face {0}. Face name must not be blank.
                    /// </summary>
                    public static string FaceNameMustHaveValue => ResolveTranslation("FaceNameMustHaveValue",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Face {0}. Face name must not be blank." });

                    /// <summary>
                    /// {0}. Your marker is behind the hole.:
                    /// </summary>
                    public static string HoleMarkerOffsetMustBePositiveWithColon => HoleMarkerOffsetMustBePositive + ":";

                    /// <summary>
                    /// {0}. Your marker is behind the hole.
                    /// </summary>
                    public static string HoleMarkerOffsetMustBePositive => ResolveTranslation("HoleMarkerOffsetMustBePositive",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"{0}. Your marker is behind the hole." });

                    /// <summary>
                    /// {0}. Your marker is below the hole.:
                    /// </summary>
                    public static string HoleMarkerHeightMustBePositiveWithColon => HoleMarkerHeightMustBePositive + ":";

                    /// <summary>
                    /// {0}. Your marker is below the hole.
                    /// </summary>
                    public static string HoleMarkerHeightMustBePositive => ResolveTranslation("HoleMarkerHeightMustBePositive",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"{0}. Your marker is below the hole." });

                    /// <summary>
                    /// All face profiles should be assigned to holes.:
                    /// </summary>
                    public static string AllFaceProfilesShouldBeAssignedWithColon => AllFaceProfilesShouldBeAssigned + ":";

                    /// <summary>
                    /// All face profiles should be assigned to holes.
                    /// </summary>
                    public static string AllFaceProfilesShouldBeAssigned => ResolveTranslation("AllFaceProfilesShouldBeAssigned",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"All face profiles should be assigned to holes." });

                    /// <summary>
                    /// Min. Required Burden should not be greater than Max. Required Burden.:
                    /// </summary>
                    public static string MinRequiredBurdenMustBeLessThanMaxRequiredBurdenWithColon => MinRequiredBurdenMustBeLessThanMaxRequiredBurden + ":";

                    /// <summary>
                    /// Min. Required Burden should not be greater than Max. Required Burden.
                    /// </summary>
                    public static string MinRequiredBurdenMustBeLessThanMaxRequiredBurden => ResolveTranslation("MinRequiredBurdenMustBeLessThanMaxRequiredBurden",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Min. Required Burden should not be greater than Max. Required Burden." });
                }
                public static partial class EDets {
                    /// <summary>
                    /// Electronic detonators were used in some holes, but there are {0} holes without any electronic detonators.:
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonatorsInEBR_PluralWithColon => HolesAreMissingElectronicDetonatorsInEBR_Plural + ":";

                    /// <summary>
                    /// Electronic detonators were used in some holes, but there are {0} holes without any electronic detonators.
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonatorsInEBR_Plural => ResolveTranslation("HolesAreMissingElectronicDetonatorsInEBR_Plural",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Electronic detonators were used in some holes, but there are {0} holes without any electronic detonators." });

                    /// <summary>
                    /// Electronic detonators were used in some holes, but there is one hole without any electronic detonators.:
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonatorsInEBR_SingularWithColon => HolesAreMissingElectronicDetonatorsInEBR_Singular + ":";

                    /// <summary>
                    /// Electronic detonators were used in some holes, but there is one hole without any electronic detonators.
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonatorsInEBR_Singular => ResolveTranslation("HolesAreMissingElectronicDetonatorsInEBR_Singular",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Electronic detonators were used in some holes, but there is one hole without any electronic detonators." });

                    /// <summary>
                    /// There are {0} holes without any electronic detonators.:
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonators_PluralWithColon => HolesAreMissingElectronicDetonators_Plural + ":";

                    /// <summary>
                    /// There are {0} holes without any electronic detonators.
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonators_Plural => ResolveTranslation("HolesAreMissingElectronicDetonators_Plural",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There are {0} holes without any electronic detonators." });

                    /// <summary>
                    /// There is one hole without any electronic detonators.:
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonators_SingularWithColon => HolesAreMissingElectronicDetonators_Singular + ":";

                    /// <summary>
                    /// There is one hole without any electronic detonators.
                    /// </summary>
                    public static string HolesAreMissingElectronicDetonators_Singular => ResolveTranslation("HolesAreMissingElectronicDetonators_Singular",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There is one hole without any electronic detonators." });

                    /// <summary>
                    /// There are {0} electronic detonators without a delay.:
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelay_PluralWithColon => AllElectronicDetonatorsShouldHaveDelay_Plural + ":";

                    /// <summary>
                    /// There are {0} electronic detonators without a delay.
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelay_Plural => ResolveTranslation("AllElectronicDetonatorsShouldHaveDelay_Plural",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There are {0} electronic detonators without a delay." });

                    /// <summary>
                    /// There is one electronic detonator without a delay.:
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelay_SingularWithColon => AllElectronicDetonatorsShouldHaveDelay_Singular + ":";

                    /// <summary>
                    /// There is one electronic detonator without a delay.
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelay_Singular => ResolveTranslation("AllElectronicDetonatorsShouldHaveDelay_Singular",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There is one electronic detonator without a delay." });

                    /// <summary>
                    /// There are {0} electronic detonators without a branch.:
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveBranch_PluralWithColon => AllElectronicDetonatorsShouldHaveBranch_Plural + ":";

                    /// <summary>
                    /// There are {0} electronic detonators without a branch.
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveBranch_Plural => ResolveTranslation("AllElectronicDetonatorsShouldHaveBranch_Plural",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There are {0} electronic detonators without a branch." });

                    /// <summary>
                    /// There is one electronic detonator without a branch.:
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveBranch_SingularWithColon => AllElectronicDetonatorsShouldHaveBranch_Singular + ":";

                    /// <summary>
                    /// There is one electronic detonator without a branch.
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveBranch_Singular => ResolveTranslation("AllElectronicDetonatorsShouldHaveBranch_Singular",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There is one electronic detonator without a branch." });

                    /// <summary>
                    /// The following branches contain more than {0} detonators: {1}.:
                    /// </summary>
                    public static string ThereShouldBeNoMoreThan100DetonatorsInASingleBranchWithColon => ThereShouldBeNoMoreThan100DetonatorsInASingleBranch + ":";

                    /// <summary>
                    /// The following branches contain more than {0} detonators: {1}.
                    /// </summary>
                    public static string ThereShouldBeNoMoreThan100DetonatorsInASingleBranch => ResolveTranslation("ThereShouldBeNoMoreThan100DetonatorsInASingleBranch",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"The following branches contain more than {0} detonators: {1}." });

                    /// <summary>
                    /// Some electronic detonators have negative delay times.:
                    /// </summary>
                    public static string AllElectronicDetonatorsWithTimingShouldHaveNonNegativeDelayWithColon => AllElectronicDetonatorsWithTimingShouldHaveNonNegativeDelay + ":";

                    /// <summary>
                    /// Some electronic detonators have negative delay times.
                    /// </summary>
                    public static string AllElectronicDetonatorsWithTimingShouldHaveNonNegativeDelay => ResolveTranslation("AllElectronicDetonatorsWithTimingShouldHaveNonNegativeDelay",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Some electronic detonators have negative delay times." });

                    /// <summary>
                    /// Some electronic detonators have a delay value greater than the maximum allowed value of 20 000 ms.:
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelayLessThan20000WithColon => AllElectronicDetonatorsShouldHaveDelayLessThan20000 + ":";

                    /// <summary>
                    /// Some electronic detonators have a delay value greater than the maximum allowed value of 20 000 ms.
                    /// </summary>
                    public static string AllElectronicDetonatorsShouldHaveDelayLessThan20000 => ResolveTranslation("AllElectronicDetonatorsShouldHaveDelayLessThan20000",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Some electronic detonators have a delay value greater than the maximum allowed value of 20 000 ms." });

                    /// <summary>
                    /// The number of detonators is between {0} and {1}, so it is recommended to use a master/slave logger configuration.:
                    /// </summary>
                    public static string ShouldUseMasterSlaveConfigurationWithColon => ShouldUseMasterSlaveConfiguration + ":";

                    /// <summary>
                    /// The number of detonators is between {0} and {1}, so it is recommended to use a master/slave logger configuration.
                    /// </summary>
                    public static string ShouldUseMasterSlaveConfiguration => ResolveTranslation("ShouldUseMasterSlaveConfiguration",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"The number of detonators is between {0} and {1}, so it is recommended to use a master/slave logger configuration." });

                    /// <summary>
                    /// There are {0} detonators which exceeds the maximum allowable value of {1}.:
                    /// </summary>
                    public static string DetonatorCountExceedsUpperBoundWithColon => DetonatorCountExceedsUpperBound + ":";

                    /// <summary>
                    /// There are {0} detonators which exceeds the maximum allowable value of {1}.
                    /// </summary>
                    public static string DetonatorCountExceedsUpperBound => ResolveTranslation("DetonatorCountExceedsUpperBound",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"There are {0} detonators which exceeds the maximum allowable value of {1}." });

                    /// <summary>
                    /// A programming order is not defined for every hole containing an electronic detonator and is required for detonator numbers to be assigned.:
                    /// </summary>
                    public static string ProgrammingOrderMustBeDefinedWithColon => ProgrammingOrderMustBeDefined + ":";

                    /// <summary>
                    /// A programming order is not defined for every hole containing an electronic detonator and is required for detonator numbers to be assigned.
                    /// </summary>
                    public static string ProgrammingOrderMustBeDefined => ResolveTranslation("ProgrammingOrderMustBeDefined",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"A programming order is not defined for every hole containing an electronic detonator and is required for detonator numbers to be assigned." });
                }
            }
            public static partial class Screens {
                public static partial class Comments {
                    /// <summary>
                    /// Blast Comments (at least one must be selected):
                    /// </summary>
                    public static string BlastWithColon => Blast + ":";

                    /// <summary>
                    /// Blast Comments (at least one must be selected)
                    /// </summary>
                    public static string Blast => ResolveTranslation("Blast",
                        new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Blast Comments (at least one must be selected)" },
                        new TranslationItem() { AppType = Localization.AppType.EDet, Culture = Strings.Language.English, Value = @"Blast Comments" });

                    public static partial class Holes {
                        /// <summary>
                        /// Hole Comments:
                        /// </summary>
                        public static string HeaderWithColon => Header + ":";

                        /// <summary>
                        /// Hole Comments
                        /// </summary>
                        public static string Header => ResolveTranslation("Header",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Hole Comments" });

                        /// <summary>
                        /// Hole Number:
                        /// </summary>
                        public static string HoleNumberHeaderWithColon => HoleNumberHeader + ":";

                        /// <summary>
                        /// Hole Number
                        /// </summary>
                        public static string HoleNumberHeader => ResolveTranslation("HoleNumberHeader",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Hole Number" });

                        /// <summary>
                        /// Remove this comment from the list:
                        /// </summary>
                        public static string RemoveHoleCommentTooltipWithColon => RemoveHoleCommentTooltip + ":";

                        /// <summary>
                        /// Remove this comment from the list
                        /// </summary>
                        public static string RemoveHoleCommentTooltip => ResolveTranslation("RemoveHoleCommentTooltip",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Remove this comment from the list" });

                        /// <summary>
                        /// Add:
                        /// </summary>
                        public static string AddHoleCommentWithColon => AddHoleComment + ":";

                        /// <summary>
                        /// Add
                        /// </summary>
                        public static string AddHoleComment => ResolveTranslation("AddHoleComment",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Add" });

                    }
                    public static partial class Profiles {
                        /// <summary>
                        /// Profile Data Status:
                        /// </summary>
                        public static string DataStatusWithColon => DataStatus + ":";

                        /// <summary>
                        /// Profile Data Status
                        /// </summary>
                        public static string DataStatus => ResolveTranslation("DataStatus",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Profile Data Status" });

                        /// <summary>
                        /// Not Required:
                        /// </summary>
                        public static string NotRequiredWithColon => NotRequired + ":";

                        /// <summary>
                        /// Not Required
                        /// </summary>
                        public static string NotRequired => ResolveTranslation("NotRequired",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Not Required" });

                        /// <summary>
                        /// Don't have Profile Device:
                        /// </summary>
                        public static string NoDeviceWithColon => NoDevice + ":";

                        /// <summary>
                        /// Don't have Profile Device
                        /// </summary>
                        public static string NoDevice => ResolveTranslation("NoDevice",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Don't have Profile Device" });

                        /// <summary>
                        /// Profile Device malfuncion:
                        /// </summary>
                        public static string DeviceMalfuncionWithColon => DeviceMalfuncion + ":";

                        /// <summary>
                        /// Profile Device malfuncion
                        /// </summary>
                        public static string DeviceMalfuncion => ResolveTranslation("DeviceMalfuncion",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Profile Device malfuncion" });

                        /// <summary>
                        /// Bad battery:
                        /// </summary>
                        public static string BadBatteryWithColon => BadBattery + ":";

                        /// <summary>
                        /// Bad battery
                        /// </summary>
                        public static string BadBattery => ResolveTranslation("BadBattery",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Bad battery" });

                        /// <summary>
                        /// No Profiles, Muck in Front of Face:
                        /// </summary>
                        public static string MuckWithColon => Muck + ":";

                        /// <summary>
                        /// No Profiles, Muck in Front of Face
                        /// </summary>
                        public static string Muck => ResolveTranslation("Muck",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"No Profiles, Muck in Front of Face" });

                        /// <summary>
                        /// Other (Please, comment):
                        /// </summary>
                        public static string OtherWithColon => Other + ":";

                        /// <summary>
                        /// Other (Please, comment)
                        /// </summary>
                        public static string Other => ResolveTranslation("Other",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Other (Please, comment)" });

                        /// <summary>
                        /// Profile Data:
                        /// </summary>
                        public static string ProfileDataWithColon => ProfileData + ":";

                        /// <summary>
                        /// Profile Data
                        /// </summary>
                        public static string ProfileData => ResolveTranslation("ProfileData",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Profile Data" });

                    }
                }
                public static partial class Layout {
                    public static partial class HoleLoads {
                        /// <summary>
                        /// Load #{0}:
                        /// </summary>
                        public static string HoleLoadDescriptionWithColon => HoleLoadDescription + ":";

                        /// <summary>
                        /// Load #{0}
                        /// </summary>
                        public static string HoleLoadDescription => ResolveTranslation("HoleLoadDescription",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Load #{0}" });

                        /// <summary>
                        /// deck(s):
                        /// </summary>
                        public static string DecksWithColon => Decks + ":";

                        /// <summary>
                        /// deck(s)
                        /// </summary>
                        public static string Decks => ResolveTranslation("Decks",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"deck(s)" });

                        /// <summary>
                        /// {0} {1} deep:
                        /// </summary>
                        public static string DeepWithColon => Deep + ":";

                        /// <summary>
                        /// {0} {1} deep
                        /// </summary>
                        public static string Deep => ResolveTranslation("Deep",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"{0} {1} deep" });

                        /// <summary>
                        /// Assigned to {0} holes:
                        /// </summary>
                        public static string AssignedWithColon => Assigned + ":";

                        /// <summary>
                        /// Assigned to {0} holes
                        /// </summary>
                        public static string Assigned => ResolveTranslation("Assigned",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Assigned to {0} holes" });

                        /// <summary>
                        /// Show or Hide the Hole Load (click to toggle):
                        /// </summary>
                        public static string ToggleSplitterWithColon => ToggleSplitter + ":";

                        /// <summary>
                        /// Show or Hide the Hole Load (click to toggle)
                        /// </summary>
                        public static string ToggleSplitter => ResolveTranslation("ToggleSplitter",
                            new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Show or Hide the Hole Load (click to toggle)" });
                    }
                    public static partial class Profiles {
                        public static partial class InitialPopup {
                            /// <summary>
                            /// Face Profiles Capturing Strategy:
                            /// </summary>
                            public static string HeaderWithColon => Header + ":";

                            /// <summary>
                            /// Face Profiles Capturing Strategy
                            /// </summary>
                            public static string Header => ResolveTranslation("Header",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Face Profiles Capturing Strategy" });

                            /// <summary>
                            /// Face Profiles Taken:
                            /// </summary>
                            public static string ProfilesTakenWithColon => ProfilesTaken + ":";

                            /// <summary>
                            /// Face Profiles Taken
                            /// </summary>
                            public static string ProfilesTaken => ResolveTranslation("ProfilesTaken",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Face Profiles Taken" });

                            /// <summary>
                            /// 3-D Survey / Other Profiles:
                            /// </summary>
                            public static string SurveyOrOtherWithColon => SurveyOrOther + ":";

                            /// <summary>
                            /// 3-D Survey / Other Profiles
                            /// </summary>
                            public static string SurveyOrOther => ResolveTranslation("SurveyOrOther",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"3-D Survey / Other Profiles" });

                            /// <summary>
                            /// No Profiles Taken:
                            /// </summary>
                            public static string NoProfilesWithColon => NoProfiles + ":";

                            /// <summary>
                            /// No Profiles Taken
                            /// </summary>
                            public static string NoProfiles => ResolveTranslation("NoProfiles",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"No Profiles Taken" });

                            /// <summary>
                            /// No Free Face:
                            /// </summary>
                            public static string NoFreeFaceWithColon => NoFreeFace + ":";

                            /// <summary>
                            /// No Free Face
                            /// </summary>
                            public static string NoFreeFace => ResolveTranslation("NoFreeFace",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"No Free Face" });

                            /// <summary>
                            /// Go to Attachments:
                            /// </summary>
                            public static string GoToAttachmentsWithColon => GoToAttachments + ":";

                            /// <summary>
                            /// Go to Attachments
                            /// </summary>
                            public static string GoToAttachments => ResolveTranslation("GoToAttachments",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Go to Attachments" });

                        }
                        public static partial class Face {
                            /// <summary>
                            /// Face Properties:
                            /// </summary>
                            public static string PropertiesWithColon => Properties + ":";

                            /// <summary>
                            /// Face Properties
                            /// </summary>
                            public static string Properties => ResolveTranslation("Properties",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Face Properties" });

                            /// <summary>
                            /// Time of Capture:
                            /// </summary>
                            public static string TimeOfCaptureWithColon => TimeOfCapture + ":";

                            /// <summary>
                            /// Time of Capture
                            /// </summary>
                            public static string TimeOfCapture => ResolveTranslation("TimeOfCapture",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Time of Capture" });

                            /// <summary>
                            /// Profiles Taken By:
                            /// </summary>
                            public static string TakenByWithColon => TakenBy + ":";

                            /// <summary>
                            /// Profiles Taken By
                            /// </summary>
                            public static string TakenBy => ResolveTranslation("TakenBy",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Profiles Taken By" });

                            /// <summary>
                            /// With Blast Layout:
                            /// </summary>
                            public static string WithBlastLayoutWithColon => WithBlastLayout + ":";

                            /// <summary>
                            /// With Blast Layout
                            /// </summary>
                            public static string WithBlastLayout => ResolveTranslation("WithBlastLayout",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"With Blast Layout" });

                            /// <summary>
                            /// Prior to Loading:
                            /// </summary>
                            public static string PriorToLoadingWithColon => PriorToLoading + ":";

                            /// <summary>
                            /// Prior to Loading
                            /// </summary>
                            public static string PriorToLoading => ResolveTranslation("PriorToLoading",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Prior to Loading" });

                            /// <summary>
                            /// Both:
                            /// </summary>
                            public static string BothWithColon => Both + ":";

                            /// <summary>
                            /// Both
                            /// </summary>
                            public static string Both => ResolveTranslation("Both",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Both" });

                            /// <summary>
                            /// Remove Face:
                            /// </summary>
                            public static string RemoveFaceWithColon => RemoveFace + ":";

                            /// <summary>
                            /// Remove Face
                            /// </summary>
                            public static string RemoveFace => ResolveTranslation("RemoveFace",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Remove Face" });

                            /// <summary>
                            /// Add Face Profiles:
                            /// </summary>
                            public static string AddFaceWithColon => AddFace + ":";

                            /// <summary>
                            /// Add Face Profiles
                            /// </summary>
                            public static string AddFace => ResolveTranslation("AddFace",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Add Face Profiles" });

                        }
                        public static partial class EditProfile {
                            /// <summary>
                            /// Hole Marker:
                            /// </summary>
                            public static string HoleMarkerWithColon => HoleMarker + ":";

                            /// <summary>
                            /// Hole Marker
                            /// </summary>
                            public static string HoleMarker => ResolveTranslation("HoleMarker",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Hole Marker" });

                            /// <summary>
                            /// Offset:
                            /// </summary>
                            public static string OffsetWithColon => Offset + ":";

                            /// <summary>
                            /// Offset
                            /// </summary>
                            public static string Offset => ResolveTranslation("Offset",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Offset" });

                            /// <summary>
                            /// Height:
                            /// </summary>
                            public static string HeightWithColon => Height + ":";

                            /// <summary>
                            /// Height
                            /// </summary>
                            public static string Height => ResolveTranslation("Height",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Height" });

                            /// <summary>
                            /// Crest to Collar:
                            /// </summary>
                            public static string CrestToCollarWithColon => CrestToCollar + ":";

                            /// <summary>
                            /// Crest to Collar
                            /// </summary>
                            public static string CrestToCollar => ResolveTranslation("CrestToCollar",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Crest to Collar" });

                            /// <summary>
                            /// Distance:
                            /// </summary>
                            public static string DistanceWithColon => Distance + ":";

                            /// <summary>
                            /// Distance
                            /// </summary>
                            public static string Distance => ResolveTranslation("Distance",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Distance" });

                            /// <summary>
                            /// Elevation:
                            /// </summary>
                            public static string ElevationWithColon => Elevation + ":";

                            /// <summary>
                            /// Elevation
                            /// </summary>
                            public static string Elevation => ResolveTranslation("Elevation",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Elevation" });

                            /// <summary>
                            /// Hole Diameter:
                            /// </summary>
                            public static string DiameterWithColon => Diameter + ":";

                            /// <summary>
                            /// Hole Diameter
                            /// </summary>
                            public static string Diameter => ResolveTranslation("Diameter",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Hole Diameter" });

                            /// <summary>
                            /// Face Height:
                            /// </summary>
                            public static string FaceHeightWithColon => FaceHeight + ":";

                            /// <summary>
                            /// Face Height
                            /// </summary>
                            public static string FaceHeight => ResolveTranslation("FaceHeight",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Face Height" });

                            /// <summary>
                            /// Depth:
                            /// </summary>
                            public static string DepthWithColon => Depth + ":";

                            /// <summary>
                            /// Depth
                            /// </summary>
                            public static string Depth => ResolveTranslation("Depth",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Depth" });

                            /// <summary>
                            /// Subdrilling:
                            /// </summary>
                            public static string SubdrillingWithColon => Subdrilling + ":";

                            /// <summary>
                            /// Subdrilling
                            /// </summary>
                            public static string Subdrilling => ResolveTranslation("Subdrilling",
                                new TranslationItem() { AppType = Localization.AppType.EBR, Culture = Strings.Language.English, Value = @"Subdrilling" });

                            /// <summary>
                            /// Drill Angle:
                            /// </summary>
                            public static string DrillAngleWithColon => DrillAngle + ":";

                        }
                    }
                }
            }
        }
    }
}
