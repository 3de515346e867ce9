using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// The inbox of project invitations kept by WebMessages: each one can be accepted or
    /// declined on the server; the answered invitation leaves the inbox and the counter.
    /// </summary>
    public class messages : Form
    {
        private readonly Main Main;
        private ListView listViewInvitations;
        private List<WebMessagesInvitation> invitations = new List<WebMessagesInvitation>();

        public messages(Main Main)
        {
            this.Main = Main;
            Text = "Invitations";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 300);

            listViewInvitations = new ListView() { Left = 12, Top = 12, Width = 496, Height = 240, View = View.Details, FullRowSelect = true, MultiSelect = false };
            listViewInvitations.Columns.Add("Project", 200);
            listViewInvitations.Columns.Add("Owner", 150);
            listViewInvitations.Columns.Add("Date", 140);
            Button accept = new Button() { Left = 272, Top = 264, Width = 115, Text = "Accept" };
            Button decline = new Button() { Left = 393, Top = 264, Width = 115, Text = "Decline" };
            accept.Click += (sender, e) => answer("accept");
            decline.Click += (sender, e) => answer("deny");
            Controls.AddRange(new Control[] { listViewInvitations, accept, decline });
            fill();
        }

        private void fill()
        {
            invitations = DatabaseExtraction.getAllServerInvitation(Main);
            listViewInvitations.Items.Clear();
            foreach (WebMessagesInvitation invitation in invitations)
            {
                listViewInvitations.Items.Add(new ListViewItem(new string[] { invitation.ProjectName, invitation.Owner, invitation.InviteDate }));
            }
            Main.updateMessagesNumber(invitations.Count);
        }

        private void answer(string choice)
        {
            if (listViewInvitations.SelectedIndices.Count == 0)
            {
                return;
            }
            WebMessagesInvitation invitation = invitations[listViewInvitations.SelectedIndices[0]];
            try
            {
                new WebClient().DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=" + choice + "&idserver=" + invitation.idServer + "&invited=" + Uri.EscapeDataString(Main.getUsuario().Login ?? "") + "&clave=API_KEY_PLACEHOLDER"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }
            DatabaseUpdate.deleteMessageInvitation(invitation.idServer);
            fill();
        }
    }
}
