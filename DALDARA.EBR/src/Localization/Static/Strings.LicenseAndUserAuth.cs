/*
 * Supplies the user-facing text for the licensing, user authorization, application maintenance and
 * feedback status screens as read-only static properties nested under Strings.Initialization. Each
 * base property builds a new TranslationItem array and passes it, with a literal key string, to
 * ResolveTranslation, then returns that result unchanged. Each WithColon companion reads its base
 * property and appends one colon, so it goes through the same lookup. Nothing is cached here:
 * every access repeats the lookup and allocates a new array. Strings, Initialization,
 * LicenseValidation and FeedbackStatus are partial and can gain members from other declarations,
 * while Messages, UserAuth and ApplicationMaintenance cannot.
 */
#region Using Directives

using System;

#endregion

namespace DALDARA.EBR.Localization.Static {
   public static partial class Strings {
      public static partial class Initialization {
         public static partial class LicenseValidation {
            /// <summary>
            /// InvitationCodeIsRequired shows the shape of the base properties. The first argument
            /// is a literal key that matches the property name, and the array holds one entry
            /// giving the English wording for AppType.EBR. The key is a string literal and is not
            /// built with nameof, so renaming the property leaves the key unchanged. The key and
            /// the name must be edited together to stay in step. A new array is allocated on every
            /// access.
            /// </summary>
            public static string InvitationCodeIsRequired { get { return ResolveTranslation("InvitationCodeIsRequired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Invitation code is required." } }); } }
            /// <summary>
            /// Properties can appear in any order, so it does not matter that this one comes before
            /// InvitationCodeIsInvalid. The getter reads InvitationCodeIsInvalid when it is called
            /// and adds ':' to the end. If ResolveTranslation returns a translated sentence, the
            /// colon follows that translated sentence.
            /// </summary>
            public static string InvitationCodeIsInvalidWithColon { get { return InvitationCodeIsInvalid + ":"; } }
            public static string InvitationCodeIsInvalid { get { return ResolveTranslation("InvitationCodeIsInvalid", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The invitation code is in an invalid format." } }); } }
            public static string TrialWillExpireWithColon { get { return TrialWillExpire + ":"; } }
            /// <summary>
            /// {0} is a composite-format placeholder, so callers must pass this text through
            /// string.Format with the day count. For example, with 3 the English entry becomes
            /// "Your trial period will expire in 3 day(s).". A translation has to keep {0} or the
            /// number is lost. An unmatched brace makes string.Format throw FormatException. The
            /// colon that TrialWillExpireWithColon adds contains no brace, so formatting that form
            /// still works.
            /// </summary>
            public static string TrialWillExpire { get { return ResolveTranslation("TrialWillExpire", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your trial period will expire in {0} day(s)." } }); } }
            public static string RequestNewLicenseWithColon { get { return RequestNewLicense + ":"; } }
            public static string RequestNewLicense { get { return ResolveTranslation("RequestNewLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Request a New License" } }); } }
            public static string ConnectLoggerWithColon { get { return ConnectLogger + ":"; } }
            /// <summary>
            /// The English text names a menu path, ADMIN -&gt; UPDATE, as literal characters inside
            /// the value. The "-&gt;" is plain text and not an escape or a format item, so
            /// string.Format would leave it unchanged.
            /// </summary>
            public static string ConnectLogger { get { return ResolveTranslation("ConnectLogger", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "To use the application in trial mode please connect a logger to the PC via a USB port, turn it on, enter the security code and navigate to ADMIN -> UPDATE." } }); } }
            public static string HaveInvitationCodeWithColon { get { return HaveInvitationCode + ":"; } }
            public static string HaveInvitationCode { get { return ResolveTranslation("HaveInvitationCode", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "I have an invitation code" } }); } }
            public static string DontHaveInvitationCodeWithColon { get { return DontHaveInvitationCode + ":"; } }
            public static string DontHaveInvitationCode { get { return ResolveTranslation("DontHaveInvitationCode", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "I don't have an invitation code" } }); } }
            public static string StatusMessageWithColon { get { return StatusMessage + ":"; } }
            /// <summary>
            /// The key "StatusMessage" is also passed by UserAuth and by ApplicationMaintenance,
            /// each time with different English text ("Checking authorization..." and "Cleaning up
            /// temp files..."). The key string alone therefore does not tell the three properties
            /// apart. Anyone changing how ResolveTranslation matches keys needs to keep this in
            /// mind.
            /// </summary>
            public static string StatusMessage { get { return ResolveTranslation("StatusMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Verifying license..." } }); } }
            public static string RevokedLicenseMessageWithColon { get { return RevokedLicenseMessage + ":"; } }
            /// <summary>
            /// Goes with RevokedLicenseTitle by its wording. Messages holds a separate
            /// LicenseRevokedTitle and LicenseRevokedMessage pair with shorter text under different
            /// keys, so a translation given for one pair's key has no effect on the other pair.
            /// </summary>
            public static string RevokedLicenseMessage { get { return ResolveTranslation("RevokedLicenseMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your license for this application has been revoked. Please contact ZenneVia application support staff if you believe this was in error." } }); } }
            public static string ExternalTrialExpiredWithColon { get { return ExternalTrialExpired + ":"; } }
            /// <summary>
            /// The External and Internal variants differ only in the remedy they offer. The
            /// External texts ask the user to enter a license key. The Internal texts ask the user
            /// to go online and download a license. The trial pair here and the license pair below
            /// both follow this split, so a wording change to one remedy should be mirrored across
            /// both pairs.
            /// </summary>
            public static string ExternalTrialExpired { get { return ResolveTranslation("ExternalTrialExpired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your trial period has expired. Please enter a license key to continue." } }); } }
            public static string InternalTrialExpiredWithColon { get { return InternalTrialExpired + ":"; } }
            public static string InternalTrialExpired { get { return ResolveTranslation("InternalTrialExpired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your trial period has expired. Please get your computer online and download a license to continue." } }); } }
            public static string ExternalLicenseExpiredWithColon { get { return ExternalLicenseExpired + ":"; } }
            public static string ExternalLicenseExpired { get { return ResolveTranslation("ExternalLicenseExpired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your license has expired. Please enter a new license key to continue." } }); } }
            public static string InternalLicenseExpiredWithColon { get { return InternalLicenseExpired + ":"; } }
            public static string InternalLicenseExpired { get { return ResolveTranslation("InternalLicenseExpired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your license has expired. Please get your computer online and download a new license to continue." } }); } }
            public static string ContinueTrialWithColon { get { return ContinueTrial + ":"; } }
            /// <summary>
            /// ContinueTrial, EnterLicenseKey and DownloadLicense are short labels that match the
            /// remedies offered by the expiry texts above: keep using the trial, enter a key, or
            /// download a license.
            /// </summary>
            public static string ContinueTrial { get { return ResolveTranslation("ContinueTrial", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Continue Trial" } }); } }
            public static string EnterLicenseKeyWithColon { get { return EnterLicenseKey + ":"; } }
            public static string EnterLicenseKey { get { return ResolveTranslation("EnterLicenseKey", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Enter License Key" } }); } }
            public static string DownloadLicenseWithColon { get { return DownloadLicense + ":"; } }
            public static string DownloadLicense { get { return ResolveTranslation("DownloadLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Download License" } }); } }
            public static string DaysRemainingInTrialWithColon { get { return DaysRemainingInTrial + ":"; } }
            public static string DaysRemainingInTrial { get { return ResolveTranslation("DaysRemainingInTrial", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Days Remaining in Trial" } }); } }
            public static string InvalidLicenseTitleWithColon { get { return InvalidLicenseTitle + ":"; } }
            public static string InvalidLicenseTitle { get { return ResolveTranslation("InvalidLicenseTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Invalid License Detected" } }); } }
            public static string RevokedLicenseTitleWithColon { get { return RevokedLicenseTitle + ":"; } }
            public static string RevokedLicenseTitle { get { return ResolveTranslation("RevokedLicenseTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "License Revoked" } }); } }
            public static string ApplicationUpdateRequiredFootnoteWithColon { get { return ApplicationUpdateRequiredFootnote + ":"; } }
            public static string ApplicationUpdateRequiredFootnote { get { return ResolveTranslation("ApplicationUpdateRequiredFootnote", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This version of the application is no longer supported. Please update to the latest version." } }); } }
            public static string LicenseExpiresWithColon { get { return LicenseExpires + ":"; } }
            /// <summary>
            /// LicenseExpires is the only base property in this class that passes an empty
            /// TranslationItem array. No English wording is supplied here, so any text returned for
            /// this key does not come from this file. LicenseExpiresWithColon appends ':' to
            /// whatever ResolveTranslation returns, including an empty result.
            /// </summary>
            public static string LicenseExpires { get { return ResolveTranslation("LicenseExpires", new TranslationItem[0]); } }
            public static string ExpiredCredentialsTitleWithColon { get { return ExpiredCredentialsTitle + ":"; } }
            /// <summary>
            /// ExpiredCredentialsTitle and ExpiredCredentialsMessage form a title and body pair.
            /// Each has its own key, so each is translated on its own.
            /// </summary>
            public static string ExpiredCredentialsTitle { get { return ResolveTranslation("ExpiredCredentialsTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Windows Credentials Expired" } }); } }
            public static string ExpiredCredentialsMessageWithColon { get { return ExpiredCredentialsMessage + ":"; } }
            public static string ExpiredCredentialsMessage { get { return ResolveTranslation("ExpiredCredentialsMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "It appears that your cached windows credentials have expired. Please get on ZenneVia VPN to refresh your credentials, and then try again." } }); } }
            /// <summary>
            /// Messages is nested inside LicenseValidation and is not partial, so all of its
            /// members are declared here. LicenseValidation.cs imports it with using static. Code
            /// there can write LicenseImported instead of
            /// Strings.Initialization.LicenseValidation.Messages.LicenseImported.
            /// </summary>
            public static class Messages {
               public static string LicenseImportedWithColon { get { return LicenseImported + ":"; } }
               /// <summary>
               /// LicenseImported and LicenseImportedSuccessfully form a short-title and
               /// full-sentence pair. ErrorRegistering and ErrorRegisteringMessage,
               /// LicenseDownloaded and LicenseDownloadedSuccessfully, and several later pairs
               /// follow the same pattern. Each half has its own key, so its translation is looked
               /// up on its own.
               /// </summary>
               public static string LicenseImported { get { return ResolveTranslation("LicenseImported", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "License Imported" } }); } }
               public static string InvalidLicenseWithColon { get { return InvalidLicense + ":"; } }
               public static string InvalidLicense { get { return ResolveTranslation("InvalidLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Invalid License" } }); } }
               public static string ImportedLicenseExpiredWithColon { get { return ImportedLicenseExpired + ":"; } }
               /// <summary>
               /// ImportedLicenseExpired, LicenseImportedSuccessfully and
               /// ImportedFileDoesNotContainValidLicense cover three outcomes of importing a file:
               /// a license that has expired, a license that was accepted, and a file with no valid
               /// license. Each outcome has its own key.
               /// </summary>
               public static string ImportedLicenseExpired { get { return ResolveTranslation("ImportedLicenseExpired", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The selected license is expired." } }); } }
               public static string LicenseImportedSuccessfullyWithColon { get { return LicenseImportedSuccessfully + ":"; } }
               public static string LicenseImportedSuccessfully { get { return ResolveTranslation("LicenseImportedSuccessfully", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The license file was imported successfully." } }); } }
               public static string ImportedFileDoesNotContainValidLicenseWithColon { get { return ImportedFileDoesNotContainValidLicense + ":"; } }
               public static string ImportedFileDoesNotContainValidLicense { get { return ResolveTranslation("ImportedFileDoesNotContainValidLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The selected file does not contain a valid license." } }); } }
               public static string ImportLicenseDialogTitleWithColon { get { return ImportLicenseDialogTitle + ":"; } }
               public static string ImportLicenseDialogTitle { get { return ResolveTranslation("ImportLicenseDialogTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Select a License File" } }); } }
               public static string ImportLicenseDialogFilterWithColon { get { return ImportLicenseDialogFilter + ":"; } }
               /// <summary>
               /// The value follows the file-dialog filter format used by .NET,
               /// "description|pattern". The pipe separates the text shown to the user from the
               /// wildcard, which here is *.xml. A translation may change only the description. It
               /// must keep the pipe and the pattern, or the dialog's filter will not parse or will
               /// match different files.
               /// </summary>
               public static string ImportLicenseDialogFilter { get { return ResolveTranslation("ImportLicenseDialogFilter", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "License Files|*.xml" } }); } }
               public static string ErrorRegisteringWithColon { get { return ErrorRegistering + ":"; } }
               public static string ErrorRegistering { get { return ResolveTranslation("ErrorRegistering", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Error Registering" } }); } }
               public static string ErrorRegisteringMessageWithColon { get { return ErrorRegisteringMessage + ":"; } }
               public static string ErrorRegisteringMessage { get { return ResolveTranslation("ErrorRegisteringMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Sorry, an error occurred while trying to register." } }); } }
               public static string SendingRegistrationInformationWithColon { get { return SendingRegistrationInformation + ":"; } }
               /// <summary>
               /// SendingRegistrationInformation, VerifyingEmailConfirmationToken,
               /// SendingRequestForRenewal, DownloadingLicense and VerifyingInvitationCode end in
               /// "..." and describe work that is still running. Their paired error and success
               /// texts appear elsewhere in this class.
               /// </summary>
               public static string SendingRegistrationInformation { get { return ResolveTranslation("SendingRegistrationInformation", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Sending Registration Information..." } }); } }
               public static string VerifyingEmailConfirmationTokenWithColon { get { return VerifyingEmailConfirmationToken + ":"; } }
               public static string VerifyingEmailConfirmationToken { get { return ResolveTranslation("VerifyingEmailConfirmationToken", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Verifying Email Confirmation Token..." } }); } }
               public static string LicenseDownloadedWithColon { get { return LicenseDownloaded + ":"; } }
               public static string LicenseDownloaded { get { return ResolveTranslation("LicenseDownloaded", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "License Downloaded" } }); } }
               public static string LicenseDownloadedSuccessfullyWithColon { get { return LicenseDownloadedSuccessfully + ":"; } }
               public static string LicenseDownloadedSuccessfully { get { return ResolveTranslation("LicenseDownloadedSuccessfully", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The license was downloaded successfully." } }); } }
               public static string DownloadedLicenseInvalidWithColon { get { return DownloadedLicenseInvalid + ":"; } }
               public static string DownloadedLicenseInvalid { get { return ResolveTranslation("DownloadedLicenseInvalid", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The downloaded license is invalid. Please contact support for assistance." } }); } }
               public static string SendingRequestForRenewalWithColon { get { return SendingRequestForRenewal + ":"; } }
               public static string SendingRequestForRenewal { get { return ResolveTranslation("SendingRequestForRenewal", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Sending Request for License Renewal..." } }); } }
               public static string ErrorRequestingRenewalWithColon { get { return ErrorRequestingRenewal + ":"; } }
               public static string ErrorRequestingRenewal { get { return ResolveTranslation("ErrorRequestingRenewal", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Error Requesting Renewal" } }); } }
               public static string ErrorRequestingRenewalMessageWithColon { get { return ErrorRequestingRenewalMessage + ":"; } }
               public static string ErrorRequestingRenewalMessage { get { return ResolveTranslation("ErrorRequestingRenewalMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Sorry, an error occurred while trying to request a renewal for your license." } });} }
               public static string DownloadingLicenseWithColon { get { return DownloadingLicense + ":"; } }
               public static string DownloadingLicense { get { return ResolveTranslation("DownloadingLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Downloading License..." } }); } }
               public static string LicenseRevokedTitleWithColon { get { return LicenseRevokedTitle + ":"; } }
               /// <summary>
               /// This has the same English text as LicenseValidation.RevokedLicenseTitle but is
               /// looked up under its own key, "LicenseRevokedTitle". The two properties can
               /// therefore resolve to different translations even though their English wording
               /// matches.
               /// </summary>
               public static string LicenseRevokedTitle { get { return ResolveTranslation("LicenseRevokedTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "License Revoked" } }); } }
               public static string LicenseRevokedMessageWithColon { get { return LicenseRevokedMessage + ":"; } }
               public static string LicenseRevokedMessage { get { return ResolveTranslation("LicenseRevokedMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your license has been revoked." } }); } }
               public static string ContactingZenneViaServerWithColon { get { return ContactingZenneViaServer + ":"; } }
               public static string ContactingZenneViaServer { get { return ResolveTranslation("ContactingZenneViaServer", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Contacting ZenneVia server..." } }); } }
               public static string InternalLicenseRequiredMessageWithColon { get { return InternalLicenseRequiredMessage + ":"; } }
               /// <summary>
               /// InternalLicenseRequiredMessage is the one text in Messages that tells the user,
               /// before any license action, that registration is needed and Internet access is
               /// required.
               /// </summary>
               public static string InternalLicenseRequiredMessage { get { return ResolveTranslation("InternalLicenseRequiredMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Before you start, you need to register the application. Please make sure you have Internet access." } }); } }
               public static string VerifyingInvitationCodeWithColon { get { return VerifyingInvitationCode + ":"; } }
               public static string VerifyingInvitationCode { get { return ResolveTranslation("VerifyingInvitationCode", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Verifying Invitation Code..." } }); } }
               public static string InvalidInvitationCodeTitleWithColon { get { return InvalidInvitationCodeTitle + ":"; } }
               public static string InvalidInvitationCodeTitle { get { return ResolveTranslation("InvalidInvitationCodeTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Invalid Invitation Code" } }); } }
               public static string InvalidInvitationCodeMessageWithColon { get { return InvalidInvitationCodeMessage + ":"; } }
               public static string InvalidInvitationCodeMessage { get { return ResolveTranslation("InvalidInvitationCodeMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The invitation code was not recognized." } }); } }
               public static string ErrorValidatingInvitationCodeWithColon { get { return ErrorValidatingInvitationCode + ":"; } }
               /// <summary>
               /// Environment.NewLine is the platform line break ("\r\n" on Windows). Two of them
               /// in a row leave a blank line between the two sentences. The concatenation sits
               /// inside the getter, so it runs again on every access and is not done once.
               /// </summary>
               public static string ErrorValidatingInvitationCode { get { return ResolveTranslation("ErrorValidatingInvitationCode", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "An error occurred while trying to validate the invitation code. " + Environment.NewLine + Environment.NewLine + "Please verify your internet connection." } }); } }
               public static string ErrorDownloadingLicenseWithColon { get { return ErrorDownloadingLicense + ":"; } }
               public static string ErrorDownloadingLicense { get { return ResolveTranslation("ErrorDownloadingLicense", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Error Downloading License" } }); } }
               public static string ErrorDownloadingLicenseMessageWithColon { get { return ErrorDownloadingLicenseMessage + ":"; } }
               /// <summary>
               /// Built the same way as ErrorValidatingInvitationCode, with two Environment.NewLine
               /// values that put a blank line before the advice to check the connection and try
               /// again.
               /// </summary>
               public static string ErrorDownloadingLicenseMessage { get { return ResolveTranslation("ErrorDownloadingLicenseMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "We were unable to download a license." + Environment.NewLine + Environment.NewLine + "Please verify your internet connection and try again." } }); } }
               public static string InvalidKeyTitleWithColon { get { return InvalidKeyTitle + ":"; } }
               public static string InvalidKeyTitle { get { return ResolveTranslation("InvalidKeyTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Invalid Key" } }); } }
               public static string InvalidKeyMessageWithColon { get { return InvalidKeyMessage + ":"; } }
               public static string InvalidKeyMessage { get { return ResolveTranslation("InvalidKeyMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The license key your entered is incorrect." } }); } }
               public static string ValidInvitationCodeMessageWithColon { get { return ValidInvitationCodeMessage + ":"; } }
               /// <summary>
               /// ValidInvitationCodeMessage is the success counterpart of
               /// InvalidInvitationCodeMessage and ErrorValidatingInvitationCode. The three texts
               /// keep three cases apart: a code that was confirmed, a code that was not
               /// recognized, and a check that failed with an error.
               /// </summary>
               public static string ValidInvitationCodeMessage { get { return ResolveTranslation("ValidInvitationCodeMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The invitation code was successfully validated." } }); } }
               public static string NetworkConnectionErrorMessageWithColon { get { return NetworkConnectionErrorMessage + ":"; } }
               /// <summary>
               /// NetworkConnectionErrorMessage uses the same blank-line layout as the other
               /// connection errors above. Its wording refers to the licensing services in general
               /// rather than to one request.
               /// </summary>
               public static string NetworkConnectionErrorMessage { get { return ResolveTranslation("NetworkConnectionErrorMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The licensing services could not be reached. " + Environment.NewLine + Environment.NewLine + "Please verify your internet connection." } }); } }
            }
         }
         /// <summary>
         /// UserAuth sits under Initialization next to LicenseValidation and holds the texts for
         /// checking a local user account. It is not partial, so every one of its members is
         /// declared in this block.
         /// </summary>
         public static class UserAuth {
            public static string TitleWithColon { get { return Title + ":"; } }
            /// <summary>
            /// The key "Title" is also passed by ApplicationMaintenance and FeedbackStatus, with
            /// the English texts "Application Maintenance" and "Feedback Status". The same key
            /// string therefore stands for three different titles.
            /// </summary>
            public static string Title { get { return ResolveTranslation("Title", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "User Authorization" } }); } }
            public static string UserAuthFailedWithColon { get { return UserAuthFailed + ":"; } }
            public static string UserAuthFailed { get { return ResolveTranslation("UserAuthFailed", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "User Authorization Failed" } }); } }
            public static string UserNotFoundWithColon { get { return UserNotFound + ":"; } }
            /// <summary>
            /// Callers fill {0} through string.Format. For example, formatting with "admin" gives
            /// "admin was not found in the database on the local machine.". A translation must keep
            /// the {0} placeholder so the account name still appears.
            /// </summary>
            public static string UserNotFound { get { return ResolveTranslation("UserNotFound", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "{0} was not found in the database on the local machine." } }); } }
            public static string AccountNotConfiguredWithColon { get { return AccountNotConfigured + ":"; } }
            /// <summary>
            /// A single Environment.NewLine puts the second sentence on the next line without a
            /// blank line. This differs from the doubled line breaks used in Messages.
            /// </summary>
            public static string AccountNotConfigured { get { return ResolveTranslation("AccountNotConfigured", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Your account might not be properly configured, or the local machine might need to synchronize to get the latest settings." + Environment.NewLine + "Updating your local data may resolve this issue. If not, please contact support staff to have your account setup." } }); } }
            public static string UpdateDataWithColon { get { return UpdateData + ":"; } }
            public static string UpdateData { get { return ResolveTranslation("UpdateData", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Update Data" } }); } }
            public static string AccountFoundWithColon { get { return AccountFound + ":"; } }
            /// <summary>
            /// AccountFound is the positive counterpart of UserNotFound and uses the same {0}
            /// placeholder, so callers format both with the same account name.
            /// </summary>
            public static string AccountFound { get { return ResolveTranslation("AccountFound", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "An account for {0} was found in the database on the local machine." } }); } }
            public static string StatusMessageWithColon { get { return StatusMessage + ":"; } }
            public static string StatusMessage { get { return ResolveTranslation("StatusMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Checking authorization..." } }); } }
         }
         /// <summary>
         /// ApplicationMaintenance holds the texts for the maintenance step: its title, the
         /// success, skipped and failed results, and a progress message. Like UserAuth, it is not
         /// partial.
         /// </summary>
         public static class ApplicationMaintenance {
            public static string TitleWithColon { get { return Title + ":"; } }
            public static string Title { get { return ResolveTranslation("Title", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Maintenance" } }); } }
            public static string TaskSucceededTitleWithColon { get { return TaskSucceededTitle + ":"; } }
            public static string TaskSucceededTitle { get { return ResolveTranslation("TaskSucceededTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Maintenance Succeeded" } }); } }
            public static string TaskSucceededMessageWithColon { get { return TaskSucceededMessage + ":"; } }
            public static string TaskSucceededMessage { get { return ResolveTranslation("TaskSucceededMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Regular maintenance was successfully performed on your machine." } }); } }
            public static string TaskSkippedTitleWithColon { get { return TaskSkippedTitle + ":"; } }
            public static string TaskSkippedTitle { get { return ResolveTranslation("TaskSkippedTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Maintenance Skipped" } }); } }
            public static string TaskSkippedMessageWithColon { get { return TaskSkippedMessage + ":"; } }
            /// <summary>
            /// The format has two placeholders. {0} takes the last maintenance run and {1} takes
            /// the interval in days. With 7 in {1}, the second sentence reads "This application
            /// only performs regular maintenance every 7 days.". A translation may reorder {0} and
            /// {1}, because string.Format matches arguments by index and not by position in the
            /// text.
            /// </summary>
            public static string TaskSkippedMessage { get { return ResolveTranslation("TaskSkippedMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Maintenance was last performed on {0} and was skipped at startup. This application only performs regular maintenance every {1} days." } }); } }
            public static string TaskFailedWithColon { get { return TaskFailed + ":"; } }
            public static string TaskFailed { get { return ResolveTranslation("TaskFailed", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Maintenance Failed" } }); } }
            public static string PleaseContactHelpDeskWithColon { get { return PleaseContactHelpDesk + ":"; } }
            public static string PleaseContactHelpDesk { get { return ResolveTranslation("PleaseContactHelpDesk", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please contact the help desk at for assistance in resolving this error." } }); } }
            public static string StatusMessageWithColon { get { return StatusMessage + ":"; } }
            /// <summary>
            /// The progress text uses the key "StatusMessage", which it shares with
            /// LicenseValidation and UserAuth, as noted above.
            /// </summary>
            public static string StatusMessage { get { return ResolveTranslation("StatusMessage", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cleaning up temp files..." } }); } }
         }
         public static partial class FeedbackStatus {
            /// <summary>
            /// FeedbackStatus is partial, so its members can be declared in more than one place.
            /// Here it gets the Title pair and the no-pending-feedback texts.
            /// </summary>
            public static string TitleWithColon { get { return Title + ":"; } }
            public static string Title { get { return ResolveTranslation("Title", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Feedback Status" } }); } }
            public static string NoPendingFeedbackTitleWithColon { get { return NoPendingFeedbackTitle + ":"; } }
            public static string NoPendingFeedbackTitle { get { return ResolveTranslation("NoPendingFeedbackTitle", new[] { new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "No Pending Feedback" } }); } }
            /// <summary>
            /// Appends ':' to NoPendingFeedbackMessage. This is the message half that goes with
            /// NoPendingFeedbackTitle above.
            /// </summary>
            public static string NoPendingFeedbackMessageWithColon { get { return NoPendingFeedbackMessage + ":"; } }
         }
      }
   }
}
