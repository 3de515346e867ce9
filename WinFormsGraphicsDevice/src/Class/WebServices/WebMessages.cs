/*
 * Polls the server for the signed-in user's invitations, accepted and denied invitations, general
 * messages and the program version, and shows what comes back as DotNetBar desktop alerts.
 * verifyMessages starts one BackgroundWorker per query. Each DoWork handler builds its request
 * from the "serverAddress" configuration and the user's login, then parses the reply into a field.
 * The matching RunWorkerCompleted handler then reads that field, drops repeats and shows one alert
 * per item. A field is shared only by its own worker and completion handler, and DoWork replaces
 * it at the start of each run. Exceptions are caught and ignored, so an unreachable server or a
 * malformed reply just means no alerts.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Controles.WebControls;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public class WebMessages
    {
        /// <summary>
        /// Main is the owner form. It supplies the user's login for every query, receives the
        /// pending-invitation count, and owns the dialog opened from the invitation alert.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Invitations parsed by the last run of BackgroundWorkerGetMessages_DoWork. The list is
        /// replaced at the start of each run.
        /// </summary>
        private List<WebMessagesInvitation> allInvitations = new List<WebMessagesInvitation>();
        /// <summary>
        /// Set by the invitations worker when its reply held at least one invitation. The
        /// completion handler reads it to decide on the alert and then clears it.
        /// </summary>
        bool newMessages;
        /// <summary>
        /// Invited/project pairs from the listaccepteds reply. They are filled by the accepted
        /// worker and deduplicated and shown by its completion handler.
        /// </summary>
        private List<resultAccepted> listResultAccepted = new List<resultAccepted>();
        /// <summary>
        /// Invited/project pairs from the listdenieds reply, handled the same way as the accepted
        /// list.
        /// </summary>
        private List<resultAccepted> listResultDenied = new List<resultAccepted>();
        /// <summary>
        /// Texts of the newmessage elements from the listmessages reply.
        /// </summary>
        private List<string> messagesForUser = new List<string>();
        /// <summary>
        /// Raw text of the version reply. An empty value means no reply was read, and the
        /// completion handler then does nothing.
        /// </summary>
        private string serverVersion = "";
        private BackgroundWorker BackgroundWorkerGetMessages;
        private BackgroundWorker BackgroundWorkerGetAccepteds;
        private BackgroundWorker BackgroundWorkerGetDenieds;
        private BackgroundWorker BackgroundWorkerVerifyGeneral;
        private BackgroundWorker BackgroundWorkerVerifyVersion;
        /// <summary>
        /// Once true, later verifyMessages calls skip the version check, so it runs at most once
        /// per WebMessages instance.
        /// </summary>
        bool versionVerified;

        /// <summary>
        /// Nothing is queried here. Work starts only when verifyMessages is called.
        /// </summary>
        public WebMessages(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Returns without starting anything when generalFunctions.AccesoInternet reports no
        /// connection. Otherwise it starts the invitation, accepted, denied and general-message
        /// workers on every call, plus the version worker on the first call only. The workers run
        /// concurrently, and their completion handlers fire in whatever order the requests finish.
        /// </summary>
        public void verifyMessages()
        {
            if (!General_Class.generalFunctions.AccesoInternet())
                return;

            // Cleared before the invitation worker starts, so the alert in its completion handler
            // reflects only this run.
            newMessages = false;

            BackgroundWorkerGetMessages = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerGetMessages.WorkerReportsProgress = true;
            BackgroundWorkerGetMessages.WorkerSupportsCancellation = true;
            BackgroundWorkerGetMessages.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerGetMessages_DoWork);
            BackgroundWorkerGetMessages.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerGetMessages_RunWorkerCompleted);
            BackgroundWorkerGetMessages.RunWorkerAsync();

            BackgroundWorkerGetAccepteds = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerGetAccepteds.WorkerReportsProgress = true;
            BackgroundWorkerGetAccepteds.WorkerSupportsCancellation = true;
            BackgroundWorkerGetAccepteds.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerGetAccepteds_DoWork);
            BackgroundWorkerGetAccepteds.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerGetAccepteds_RunWorkerCompleted);
            BackgroundWorkerGetAccepteds.RunWorkerAsync();

            BackgroundWorkerGetDenieds = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerGetDenieds.WorkerReportsProgress = true;
            BackgroundWorkerGetDenieds.WorkerSupportsCancellation = true;
            BackgroundWorkerGetDenieds.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerGetDenieds_DoWork);
            BackgroundWorkerGetDenieds.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerGetDenieds_RunWorkerCompleted);
            BackgroundWorkerGetDenieds.RunWorkerAsync();

            BackgroundWorkerVerifyGeneral = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerVerifyGeneral.WorkerReportsProgress = true;
            BackgroundWorkerVerifyGeneral.WorkerSupportsCancellation = true;
            BackgroundWorkerVerifyGeneral.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerVerifyGeneral_DoWork);
            BackgroundWorkerVerifyGeneral.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerVerifyGeneral_RunWorkerCompleted);
            BackgroundWorkerVerifyGeneral.RunWorkerAsync();

            if (!versionVerified)
            {
                BackgroundWorkerVerifyVersion = new System.ComponentModel.BackgroundWorker();
                BackgroundWorkerVerifyVersion.WorkerReportsProgress = true;
                BackgroundWorkerVerifyVersion.WorkerSupportsCancellation = true;
                BackgroundWorkerVerifyVersion.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerVerifyVersion_DoWork);
                BackgroundWorkerVerifyVersion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerVerifyVersion_RunWorkerCompleted);
                BackgroundWorkerVerifyVersion.RunWorkerAsync();
                // Set as soon as the worker is started, not when it succeeds, so a failed version
                // request is not retried by later calls on this instance.
                versionVerified = true;
            }
        }

        #region versionVerified

        /// <summary>
        /// Downloads the plain-text reply of serverAddress + "/APIUsuarios.php?p=version" into
        /// serverVersion.
        /// </summary>
        private void BackgroundWorkerVerifyVersion_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                //Realizamos la verificación de la versión actual del programa
                serverVersion = "";
                // serverVersion was cleared just above, so if the download throws it stays empty
                // and the completion handler skips everything.
                WebClient wc = new WebClient();
                serverVersion = wc.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=version"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the version text read by the worker. For users of the one company tested below, it
        /// stores the server version under the "versionUpdated" configuration and returns early
        /// when that version was already stored. Then it offers the download when the running
        /// program is older.
        /// </summary>
        private void BackgroundWorkerVerifyVersion_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<WinFormsGraphicsDevice.Class.Database.DatabaseDefaultConfiguration> defaultConfigurations = DatabaseExtraction.getAllConfigurations();

                if (serverVersion != "")
                {
                    // The Company value is lower-cased before the comparison, so the match ignores
                    // case. For these users the version alert can appear only once per new server
                    // version, because the stored value stops the method on the next check.
                    if(Main.getUsuario().Company.ToLower()=="telsaren")
                    {
                        if (defaultConfigurations.Any(x => x.configName == "versionUpdated"))
                        {
                            // The stored value equals the server's version, so the user was
                            // already past this point for it: return before the alert.
                            if (defaultConfigurations.First(x => x.configName == "versionUpdated").stringValue == serverVersion)
                            {
                                return;
                            }
                            // A different version is stored, so the next run with the same server
                            // version returns at the check above.
                            DatabaseUpdate.updateConfiguration("versionUpdated", 0, serverVersion, 0.0f);
                        } 
                        else
                        {
                            // No "versionUpdated" row exists yet, so the same value is written for
                            // the first time.
                            DatabaseUpdate.updateConfiguration("versionUpdated", 0, serverVersion, 0.0f);
                        }
                    }

                    // The alert appears only when generalFunctions.versionIsOlder returns true for
                    // the server version. Clicking it calls tryUpdate, which receives the alert's
                    // long argument and ignores it.
                    if (General_Class.generalFunctions.versionIsOlder(serverVersion))
                    {
                        DevComponents.DotNetBar.Controls.eDesktopAlertColor a = DevComponents.DotNetBar.Controls.eDesktopAlertColor.DarkOrange;
                        DevComponents.DotNetBar.Controls.eAlertPosition b = DevComponents.DotNetBar.Controls.eAlertPosition.BottomRight;
                        DevComponents.DotNetBar.Controls.DesktopAlert.Show("The version " + serverVersion + " is ready to be downloaded. Click here.", "\uF01A", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, a, b, 10000, 2, new System.Action<long>(tryUpdate));
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Messages General

        /// <summary>
        /// Reads the XML reply of listmessages for owner = the user's login. It adds the text of
        /// every newmessage element to messagesForUser. The branches for the "message" element do
        /// nothing.
        /// </summary>
        private void BackgroundWorkerVerifyGeneral_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                messagesForUser = new List<string>();
                XmlTextReader xmlReader = new XmlTextReader(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=listmessages&clave=API_KEY_PLACEHOLDER&owner=" + this.Main.getUsuario().Login);
                // With DTDs prohibited, a reply that declares one throws. The catch then keeps
                // whatever texts were collected before that point.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.MoveToContent();
                // Holds the name of the element most recently opened, so each text node is
                // attributed to it. For example, <message><newmessage>Hi</newmessage></message>
                // adds "Hi".
                string outerName = "";

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            outerName = xmlReader.Name;
                            if (outerName == "message")
                            {
                            }
                            break;
                        case XmlNodeType.Text:
                            if (outerName == "newmessage")
                            {
                                messagesForUser.Add(xmlReader.Value);
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "message")
                            {
                            }
                            break;
                    }
                }
                xmlReader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes repeated texts, keeping the last copy of each, then shows one alert per
        /// remaining message. For example, ["a","b","a"] gives toDelete [0] and leaves ["b","a"].
        /// </summary>
        private void BackgroundWorkerVerifyGeneral_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<int> toDelete = new List<int>();
                // With zero or one message there is nothing to compare, so the pair loops are
                // skipped.
                if (messagesForUser.Count > 1)
                {
                    for (int i = 0; i < messagesForUser.Count - 1; i++)
                    {
                        for (int j = i + 1; j < messagesForUser.Count; j++)
                        {
                            if (messagesForUser[i] == messagesForUser[j])
                            {
                                // Index i is added once for every later copy it matches, so it can
                                // appear several times.
                                toDelete.Add(i);
                            }
                        }
                    }
                }
                // Distinct collapses those repeats. Removing from the highest index down keeps the
                // lower indices valid. For example, ["a","a","a"] collects 0,0,1, becomes [0,1],
                // removes 1 then 0 and leaves ["a"].
                toDelete = toDelete.Distinct().OrderBy(x => x).ToList();
                for (int i = toDelete.Count - 1; i >= 0; i--)
                {
                    messagesForUser.RemoveAt(toDelete[i]);
                }

                for (int i = 0; i < messagesForUser.Count; i++)
                {
                    DevComponents.DotNetBar.Controls.eDesktopAlertColor a = DevComponents.DotNetBar.Controls.eDesktopAlertColor.DarkOrange;
                    DevComponents.DotNetBar.Controls.eAlertPosition b = DevComponents.DotNetBar.Controls.eAlertPosition.BottomRight;
                    // These alerts use a timeout of 20, compared with 10 for the accept and deny
                    // alerts and 10000 for the version and invitation alerts. The null click
                    // action means clicking one does nothing.
                    DevComponents.DotNetBar.Controls.DesktopAlert.Show(messagesForUser[i], "\uF003", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, a, b, 20, 2, null);
                }

            }
            catch
            {
            }
        }

        #endregion


        #region Messages Rejects
        /// <summary>
        /// Reads the XML reply of listdenieds for owner = the user's login into invited/project
        /// pairs. A pair is appended when its closing result tag is reached, but only if some
        /// project text has been read by then.
        /// </summary>
        private void BackgroundWorkerGetDenieds_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                listResultDenied = new List<resultAccepted>();
                XmlTextReader xmlReader = new XmlTextReader(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=listdenieds&owner=" + this.Main.getUsuario().Login + "&clave=API_KEY_PLACEHOLDER");
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.MoveToContent();
                string outerName = "";
                // Starts as a real object, so text that arrives before the first result element
                // does not fail on null.
                resultAccepted result = new resultAccepted();
                bool resultAdd = false;

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            outerName = xmlReader.Name;
                            if (outerName == "result")
                            {
                                result = new resultAccepted();
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (outerName)
                            {
                                case "invited":
                                    result.invited = xmlReader.Value;
                                    break;
                                case "project":
                                    result.project = xmlReader.Value;
                                    // The project text is what allows the pair to be appended at
                                    // the closing tag. A result holding only an invited value is
                                    // not added on its own account.
                                    resultAdd = true;
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "result")
                            {
                                if (resultAdd)
                                {
                                    listResultDenied.Add(result);
                                }
                            }
                            break;
                    }
                }
                xmlReader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drops repeated invited/project pairs with the same back-to-front removal as the general
        /// messages, keeping the last copy. It then shows "&lt;invited&gt; denied your invitation
        /// for the project &lt;project&gt;." for each remaining pair.
        /// </summary>
        private void BackgroundWorkerGetDenieds_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<int> toDelete = new List<int>();
                if (listResultDenied.Count > 1)
                {
                    for (int i = 0; i < listResultDenied.Count - 1; i++)
                    {
                        for (int j = i + 1; j < listResultDenied.Count; j++)
                        {
                            if (listResultDenied[i].invited == listResultDenied[j].invited && listResultDenied[i].project == listResultDenied[j].project)
                            {
                                toDelete.Add(i);
                            }
                        }
                    }
                }
                toDelete = toDelete.Distinct().OrderBy(x => x).ToList();
                for (int i = toDelete.Count - 1; i >= 0; i--)
                {
                    listResultDenied.RemoveAt(toDelete[i]);
                }

                for (int i = 0; i < listResultDenied.Count; i++)
                {
                    DevComponents.DotNetBar.Controls.eDesktopAlertColor a = DevComponents.DotNetBar.Controls.eDesktopAlertColor.DarkOrange;
                    DevComponents.DotNetBar.Controls.eAlertPosition b = DevComponents.DotNetBar.Controls.eAlertPosition.BottomRight;
                    DevComponents.DotNetBar.Controls.DesktopAlert.Show(listResultDenied[i].invited + " denied your invitation for the project " + listResultDenied[i].project + ".", "\uF00D", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, a, b, 10, 2, null);
                }

            }
            catch
            {
            }
        }
        #endregion

        #region Messages Accepted
        /// <summary>
        /// Parses the listaccepteds reply with the same rules as the denied list, into
        /// listResultAccepted.
        /// </summary>
        private void BackgroundWorkerGetAccepteds_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                listResultAccepted = new List<resultAccepted>();
                XmlTextReader xmlReader = new XmlTextReader(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=listaccepteds&owner=" + this.Main.getUsuario().Login + "&clave=API_KEY_PLACEHOLDER");
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.MoveToContent();
                string outerName = "";
                resultAccepted result = new resultAccepted();
                bool resultAdd = false;

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            outerName = xmlReader.Name;
                            if (outerName == "result")
                            {
                                result = new resultAccepted();
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (outerName)
                            {
                                case "invited":
                                    result.invited = xmlReader.Value;
                                    break;
                                case "project":
                                    result.project = xmlReader.Value;
                                    resultAdd = true;
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "result")
                            {
                                if (resultAdd)
                                {
                                    listResultAccepted.Add(result);
                                }
                            }
                            break;
                    }
                }
                xmlReader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deduplicates accepted pairs the same way as the denied pairs. It then shows one
        /// "accepted your invitation" alert per remaining pair.
        /// </summary>
        private void BackgroundWorkerGetAccepteds_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<int> toDelete = new List<int>();
                if (listResultAccepted.Count > 1)
                {
                    for (int i = 0; i < listResultAccepted.Count - 1; i++)
                    {
                        for (int j = i + 1; j < listResultAccepted.Count; j++)
                        {
                            if (listResultAccepted[i].invited == listResultAccepted[j].invited && listResultAccepted[i].project == listResultAccepted[j].project)
                            {
                                toDelete.Add(i);
                            }
                        }
                    }
                }
                toDelete = toDelete.Distinct().OrderBy(x => x).ToList();
                for (int i = toDelete.Count - 1; i >= 0; i--)
                {
                    listResultAccepted.RemoveAt(toDelete[i]);
                }

                for (int i = 0; i < listResultAccepted.Count; i++)
                {
                    DevComponents.DotNetBar.Controls.eDesktopAlertColor a = DevComponents.DotNetBar.Controls.eDesktopAlertColor.DarkOrange;
                    DevComponents.DotNetBar.Controls.eAlertPosition b = DevComponents.DotNetBar.Controls.eAlertPosition.BottomRight;
                    DevComponents.DotNetBar.Controls.DesktopAlert.Show(listResultAccepted[i].invited + " accepted your invitation for the project " + listResultAccepted[i].project + ".", "\uF00C", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, a, b, 10, 2, null);
                }

            }
            catch
            {
            }
        }
        #endregion

        #region Messages Invitations
        /// <summary>
        /// Reads the invitations sent to this user from listallbyinvited, stores each new one
        /// locally and reports it back to the server. It then pushes the local invitation count to
        /// Main.
        /// </summary>
        private void BackgroundWorkerGetMessages_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                allInvitations = new List<WebMessagesInvitation>();
                XmlTextReader xmlReader = new XmlTextReader(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=listallbyinvited&invited=" + this.Main.getUsuario().Login + "&clave=API_KEY_PLACEHOLDER");
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.MoveToContent();
                string outerName = "";
                WebMessagesInvitation invitation = new WebMessagesInvitation();
                // Set by an owner text. Only after that is an invite appended when its closing tag
                // is reached.
                bool invitadd = false;

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            outerName = xmlReader.Name;
                            if (outerName == "invite")
                            {
                                invitation = new WebMessagesInvitation();
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (outerName)
                            {
                                case "id":
                                    // Convert.ToInt32 throws on an id that is not numeric. The
                                    // catch then ends the whole run, so no invitation is stored
                                    // and the count is not updated.
                                    invitation.idServer = Convert.ToInt32(xmlReader.Value);
                                    break;
                                case "owner":
                                    invitation.Owner = xmlReader.Value;
                                    invitadd = true;
                                    break;
                                case "project":
                                    invitation.ProjectName = xmlReader.Value;
                                    break;
                                case "invitationDate":
                                    invitation.InviteDate = xmlReader.Value;
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "invite")
                            {
                                if (invitadd)
                                {
                                    allInvitations.Add(invitation);
                                }
                            }
                            break;
                    }
                }
                xmlReader.Close();
                WebClient serviceCall = new WebClient();

                // Set whenever the reply held any invitation, even one already stored locally. The
                // completion alert can therefore repeat for old invitations.
                if (allInvitations.Count > 0)
                {
                    newMessages = true;
                }
                for (int i = 0; i < allInvitations.Count; i++)
                {
                    // The server is told about an invitation (sentchange with its server id) only
                    // when the local insert returns true. An invitation the insert rejects is not
                    // reported.
                    if (DatabaseInserction.tryInsertNewServerMessageInvitation(allInvitations[i]))
                    {
                        // If this request throws, the loop ends there: later invitations are
                        // neither stored nor reported, and the count below is not updated.
                        serviceCall.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=sentchange&idserver=" + allInvitations[i].idServer + "&clave=API_KEY_PLACEHOLDER"));
                    }
                }
                // The count comes from the local table
                // (DatabaseExtraction.getAllServerInvitation), not from this reply, so it also
                // includes invitations stored by earlier runs.
                Main.updateMessagesNumber(DatabaseExtraction.getAllServerInvitation(Main).Count);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one has no try/catch. Clicking the alert calls
        /// openWindow.
        /// </summary>
        private void BackgroundWorkerGetMessages_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if(newMessages)
            {
                
                DevComponents.DotNetBar.Controls.eDesktopAlertColor a = DevComponents.DotNetBar.Controls.eDesktopAlertColor.DarkOrange;
                DevComponents.DotNetBar.Controls.eAlertPosition b = DevComponents.DotNetBar.Controls.eAlertPosition.BottomRight;
                DevComponents.DotNetBar.Controls.DesktopAlert.Show("You have new invitations. Click here to check it.", "\uF003", DevComponents.DotNetBar.eSymbolSet.Awesome, Color.Empty, a, b, 10000, 2, new System.Action<long>(openWindow));
            }
            // Cleared here as well as in verifyMessages, so the flag is false between runs.
            newMessages = false;
        }

        /// <summary>
        /// Shows the messages dialog modally, owned by Main. The alert's long argument is ignored.
        /// </summary>
        private void openWindow(long notUsed)
        {
            messages a = new messages(this.Main);
            a.ShowDialog(this.Main);
        }
        #endregion


        /// <summary>
        /// Opens the download page with Process.Start, which hands the address to the system's
        /// default handler. Any exception is shown to the user in a message box.
        /// </summary>
        private void tryUpdate(long notUsed)
        {
            try
            {
                System.Diagnostics.Process.Start("https://downloads.vendor.example/latest_update.php");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>
    /// One invited/project pair. This type is used for both the accepted and the denied lists.
    /// </summary>
    public class resultAccepted
    {
        public string invited { get; set; }
        public string project { get; set; }
    }
}
