/*
 * A Windows Forms dialog collects a field name and runs a chain of asynchronous callbacks to
 * export it and create a blast. The OK handler checks the input and connectivity, then locks the
 * controls and asks Main.WebServices to verify the name. ReceiveResultFromBlastNameVerification
 * starts the export, finalizeOperation takes the upload outcome, and receiveJalberenResult reads
 * the returned id, creates the blast and updates Main's configuration. The static instance and the
 * public owner, projectName and blastName fields are the state that other code can read while
 * these callbacks are pending.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;

namespace WinFormsGraphicsDevice.Jalberen
{
    /// <summary>
    /// Dialog that takes a field name, has it verified, generates the export and then creates the
    /// blast under the returned service id. The result arrives through the public callbacks, not
    /// through the OK handler.
    /// </summary>
    public class JalberenInput : Form
    {
        /// <summary>
        /// Supplies the web services, the blast grid and the configuration that the callbacks use
        /// after verification.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Its Owner and Name are copied when OK is clicked, and the whole object is passed to
        /// createBlast at the end.
        /// </summary>
        private WebProject webProject;

        private System.ComponentModel.IContainer components;
        private Button buttonOk;
        private Button buttonCancelate;
        private Label label2;
        private TextBox fieldName;
        private CircularProgress circularProgress1;

        /// <summary>
        /// Reads the text box at the moment of the call, so callers get the current text rather
        /// than a saved copy.
        /// </summary>
        public string FieldName => fieldName.Text;


        public JalberenInput(Main Main,WebProject webProject)
        {
            this.Main = Main;
            this.webProject = webProject;
            InitializeComponent();
            // The static reference is replaced by each new dialog and is not cleared on close, so
            // GetInstance returns the most recently built one.
            _intance = this;
        }

        /// <summary>
        /// Stays null until the first dialog is constructed, so GetInstance returns null before
        /// then.
        /// </summary>
        private static JalberenInput _intance;
        public static JalberenInput GetInstance()
        {
            return _intance;
        }



        /// <summary>
        /// These stay null until OK is first clicked, and afterwards they keep the values from the
        /// most recent click.
        /// </summary>
        public string owner;
        public string projectName;
        public string blastName;


        /// <summary>
        /// This is also the form's CancelButton, so Escape ends up here too, but only while the
        /// button is enabled and no request is in flight.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Rejections that happen before the lock return with every control still enabled, so the
        /// user can edit the name and try again.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // These public fields are filled before validation, so they hold the latest
                // attempt even when it is rejected below.
                owner = webProject.Owner;
                projectName = webProject.Name;
                blastName = fieldName.Text;


                // Only an exactly empty name is rejected; a name of spaces passes.
                if (fieldName.Text == "")
                {
                    MessageBox.Show("Field name is mandatory.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // If this check fails, the handler returns before anything is locked or sent.
                if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
                {
                    MessageBox.Show("You must to be connected to upload information.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Inputs stay locked from here on; only the failure branches of the callbacks and
                // finalizeOperation unlock them.
                buttonOk.Enabled = false;
                buttonCancelate.Enabled = false;
                fieldName.Enabled = false;
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;

                // No result is read here; the answer comes back through
                // ReceiveResultFromBlastNameVerification.
                Main.WebServices.verifyBlastNameIsValid();
            }
            catch
            {
                // An exception from any step, including the verification call, restores the same
                // unlocked state that the failure callbacks use.
                buttonOk.Enabled = true;
                buttonCancelate.Enabled = true;
                fieldName.Enabled = true;
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                MessageBox.Show(new Form { TopMost = true }, "Was not possible verify the field name.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// The match is exact and case-sensitive: only "ok" continues. Any other string is shown to
        /// the user as the error text.
        /// </summary>
        public void ReceiveResultFromBlastNameVerification(string result)
        {
            try
            {
                if(result=="ok")
                {
                    //start JALBEREN service execution.
                    Jalberen jalberen = new Jalberen(Main);
                    // On success the form stays locked and waits for finalizeOperation.
                    JalberenGetResult jalberenGetResult = jalberen.GenerateJalberenFile(this);
                    // The dialog is passed into the export so that the export can report back to
                    // it later.
                    if (!jalberenGetResult.Result)
                    {
                        buttonOk.Enabled = true;
                        buttonCancelate.Enabled = true;
                        fieldName.Enabled = true;
                        circularProgress1.Visible = false;
                        circularProgress1.IsRunning = false;

                        // A topmost owner form keeps the message above other windows.
                        MessageBox.Show(new Form { TopMost = true }, jalberenGetResult.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        return;
                    }
                }
                else
                {
                    buttonOk.Enabled = true;
                    buttonCancelate.Enabled = true;
                    fieldName.Enabled = true;
                    circularProgress1.Visible = false;
                    circularProgress1.IsRunning = false;
                    MessageBox.Show(new Form { TopMost = true }, result, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


                }
            }
            catch
            {
                // This covers exceptions thrown while constructing Jalberen or running
                // GenerateJalberenFile.
                buttonOk.Enabled = true;
                buttonCancelate.Enabled = true;
                fieldName.Enabled = true;
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                MessageBox.Show(new Form { TopMost = true }, "Was not possible generate the information.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// The controls are unlocked before the result is checked, so they are usable after either
        /// branch. Any exception in this method is swallowed without a message.
        /// </summary>
        public void finalizeOperation(string result)
        {
            try
            {
                buttonOk.Enabled = true;
                buttonCancelate.Enabled = true;
                fieldName.Enabled = true;
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;

                // "error" is the only failure value here; any other text is treated as the service
                // response.
                if (result == "error")
                {
                    MessageBox.Show(new Form { TopMost = true }, "Was not possible upload the information", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }

                // Any result other than "error", including an empty string, is passed on
                // unchanged.
                string r = result;
                receiveJalberenResult(r);
                // This runs after receiveJalberenResult even when that method only showed an
                // error, so any non-"error" result closes the dialog.
                Close();

            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Expects a JSON object. For example, {"jalbeRenFieldId":"a1"} leads to createBlast being
        /// called with "a1", and the same id is stored in the configuration.
        /// </summary>
        public void receiveJalberenResult( string result)
        {
            try
            {
                if (result == "" || result == "error")
                {
                    MessageBox.Show(new Form { TopMost = true }, "Was not possible update the information due problems with JALBEREN service.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    //search id of jalberen.
                    dynamic info = JsonConvert.DeserializeObject<object>(result);
                    // Through dynamic, a missing jalbeRenFieldId reads as null, so absent and null
                    // ids both end here.
                    if (info.jalbeRenFieldId == null)
                    {
                        MessageBox.Show(new Form { TopMost = true }, "Was not possible update the information due problems with JALBEREN service!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Null was excluded just above, so the first branch is the only one
                        // reached here.
                        string jalberenId = (info.jalbeRenFieldId == null) == false ? info.jalbeRenFieldId : "";


                        //Create new blast using jalberen id.
                        int countRow = Main.dataGridViewAllBlasts.RowCount;
                        // The name box was locked from the OK click until finalizeOperation, which
                        // calls this method straight away, so the text matches the blastName
                        // field.
                        Main.WebServices.createBlast(fieldName.Text, webProject, "", "", "", "", jalberenId, countRow);
                        // The id is stored before the toggle handler and tab refresh run, so both
                        // run with it in place.
                        Main.getConfiguration().JalberenBlastId = jalberenId;
                        // Called directly with a null sender and null event arguments, so that
                        // Main applies the newly stored id.
                        Main.buttonItemJalberenEnable_CheckedChanged(null, null);
                        Main.updateTabForaware();
                        Close();
                    }
                }
                
            }
            catch (Exception)
            {
                // Invalid JSON, a result that is not an object, and failures in createBlast or the
                // Main updates all show this same message.
                MessageBox.Show(new Form { TopMost = true }, "Was not possible update the information due problems with JALBEREN service.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers OK through AcceptButton, and the progress indicator starts hidden until
        /// OK locks the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.fieldName = new System.Windows.Forms.TextBox();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(436, 101);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Location = new System.Drawing.Point(269, 101);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 3;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 25);
            this.label2.TabIndex = 6;
            this.label2.Text = "Field Name:";
            // 
            // fieldName
            // 
            this.fieldName.Location = new System.Drawing.Point(17, 44);
            this.fieldName.Name = "fieldName";
            this.fieldName.Size = new System.Drawing.Size(575, 29);
            this.fieldName.TabIndex = 1;
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(175, 86);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(85, 66);
            this.circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 7;
            this.circularProgress1.Visible = false;
            // 
            // JalberenInput
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(614, 169);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.fieldName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "JalberenInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Data";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
