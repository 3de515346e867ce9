#region Using Directives

using System.Windows;

using DALDARA.EBR.Localization;
using DALDARA.EBR.Localization.Static;
using static DALDARA.EBR.Localization.Static.Strings.Initialization.LicenseValidation.Messages;
using static DALDARA.EBR.Localization.Static.Strings.Initialization.LicenseValidation;
using static DALDARA.EBR.Localization.Static.Strings.Initialization;

#endregion
