using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal partial class RegisterForm : System.Windows.Forms.Form
{
  #region Static and Constant Definitions

  private const string RegisterPrompt = "CALVOBEX Google Map WinForms (Commercial Edition) Register - Please provide valid email address, to which the license key will be sent.";
  private const string RegisteringText = "Registering Product (please wait until it is finished) ";

  #endregion

  #region Fields

  private readonly ActionCallback progressCallback;
  private GridSizeCallback statusCallback;
  private readonly GridSizeCallback closeCallback;
  private readonly CacheLoader cacheLoader;
  private readonly TimerWorker progressTimer;
  private readonly RegistrationClient registrationClient;
  private readonly CacheEntry cacheEntry;
  private string customerName;
  private string details;
  private string email;
  private string emailConfirmation;
  private string progressText;

  private System.ComponentModel.IContainer components = null;
  private System.Windows.Forms.GroupBox licenseGroupBox;
  private System.Windows.Forms.TextBox noticeTextBox;
  private System.Windows.Forms.Label noticeLabel;
  private System.Windows.Forms.TextBox confirmEmailTextBox;
  private System.Windows.Forms.TextBox emailTextBox;
  private System.Windows.Forms.Label emailLabel;
  private System.Windows.Forms.Label confirmEmailLabel;
  private System.Windows.Forms.TextBox detailsTextBox;
  private System.Windows.Forms.Label detailsLabel;
  private System.Windows.Forms.Button keyButton;
  private System.Windows.Forms.Button registerButton;
  private System.Windows.Forms.Label statusLabel;
  private System.Windows.Forms.RadioButton singleLicenseRadioButton;
  private System.Windows.Forms.RadioButton multiLicenseRadioButton;
  private System.Windows.Forms.Label licenseTypeLabel;

  #endregion

  #region Instance Properties

  internal GridSizeOption Status { get; private set; }

  internal string CustomerName
  {
    get { return customerName; }
    set { customerName = value; }
  }

  internal bool IsSingleLicense
  {
    get
    {
      return singleLicenseRadioButton.Checked;
    }
  }

  #endregion

  #region Instance Constructors

  internal RegisterForm()
  {
    progressCallback = new ActionCallback(AdvanceProgress);
    statusCallback = new GridSizeCallback(ApplyStatus);
    closeCallback = new GridSizeCallback(CloseWithStatus);
    cacheLoader = new CacheLoader();

    progressTimer = new TimerWorker { TickHandler = new ActionCallback(OnProgressTick) };
    registrationClient = new RegistrationClient { CompletedHandler = new GridSizeCallback(PostStatus), ErrorHandler = new GridSizeCallback(PostClose) };
    cacheEntry = TaskFactory.CreateTask();

    InitializeComponent();

    Load += new EventHandler(RegisterForm_Load);
    FormClosing += new FormClosingEventHandler(RegisterForm_FormClosing);

    Status = GridSizeOption.Tiny;

    this.Text = RegisterPrompt;
    progressText = RegisteringText;

    email = string.Empty;
    emailConfirmation = string.Empty;
    customerName = string.Empty;
    details = string.Empty;

    singleLicenseRadioButton.Checked = true;
    multiLicenseRadioButton.Checked = false;

    singleLicenseRadioButton.Click += new EventHandler(SingleLicenseRadioButton_Click);
    multiLicenseRadioButton.Click += new EventHandler(MultiLicenseRadioButton_Click);
    keyButton.Click += new EventHandler(KeyButton_Click);
    registerButton.Click += new EventHandler(RegisterButton_Click);
  }

  #endregion

  #region Instance Methods

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterForm));
    this.licenseGroupBox = new System.Windows.Forms.GroupBox();
    this.singleLicenseRadioButton = new System.Windows.Forms.RadioButton();
    this.multiLicenseRadioButton = new System.Windows.Forms.RadioButton();
    this.licenseTypeLabel = new System.Windows.Forms.Label();
    this.noticeTextBox = new System.Windows.Forms.TextBox();
    this.noticeLabel = new System.Windows.Forms.Label();
    this.confirmEmailTextBox = new System.Windows.Forms.TextBox();
    this.emailTextBox = new System.Windows.Forms.TextBox();
    this.emailLabel = new System.Windows.Forms.Label();
    this.confirmEmailLabel = new System.Windows.Forms.Label();
    this.detailsTextBox = new System.Windows.Forms.TextBox();
    this.detailsLabel = new System.Windows.Forms.Label();
    this.keyButton = new System.Windows.Forms.Button();
    this.registerButton = new System.Windows.Forms.Button();
    this.statusLabel = new System.Windows.Forms.Label();
    this.licenseGroupBox.SuspendLayout();
    this.SuspendLayout();
    //
    // licenseGroupBox
    //
    this.licenseGroupBox.Controls.Add(this.singleLicenseRadioButton);
    this.licenseGroupBox.Controls.Add(this.multiLicenseRadioButton);
    this.licenseGroupBox.Controls.Add(this.licenseTypeLabel);
    this.licenseGroupBox.Controls.Add(this.noticeTextBox);
    this.licenseGroupBox.Controls.Add(this.noticeLabel);
    this.licenseGroupBox.Controls.Add(this.confirmEmailTextBox);
    this.licenseGroupBox.Controls.Add(this.emailTextBox);
    this.licenseGroupBox.Controls.Add(this.emailLabel);
    this.licenseGroupBox.Controls.Add(this.confirmEmailLabel);
    this.licenseGroupBox.Controls.Add(this.detailsTextBox);
    this.licenseGroupBox.Controls.Add(this.detailsLabel);
    this.licenseGroupBox.Location = new System.Drawing.Point(36, 12);
    this.licenseGroupBox.Name = StringLookup2.hyx("", 61725);
    this.licenseGroupBox.Size = new System.Drawing.Size(147, 18);
    this.licenseGroupBox.TabIndex = 4;
    this.licenseGroupBox.TabStop = false;
    //
    // singleLicenseRadioButton
    //
    this.singleLicenseRadioButton.AutoCheck = false;
    this.singleLicenseRadioButton.AutoSize = true;
    this.singleLicenseRadioButton.Location = new System.Drawing.Point(148, 44);
    this.singleLicenseRadioButton.Name = StringLookup2.hyx("", 57544);
    this.singleLicenseRadioButton.Size = new System.Drawing.Size(149, 38);
    this.singleLicenseRadioButton.TabIndex = 6;
    this.singleLicenseRadioButton.TabStop = true;
    this.singleLicenseRadioButton.Text = StringLookup2.hyx("", 58891);
    this.singleLicenseRadioButton.UseVisualStyleBackColor = true;
    //
    // multiLicenseRadioButton
    //
    this.multiLicenseRadioButton.AutoCheck = false;
    this.multiLicenseRadioButton.AutoSize = true;
    this.multiLicenseRadioButton.Location = new System.Drawing.Point(150, 44);
    this.multiLicenseRadioButton.Name = StringLookup2.hyx("", 61715);
    this.multiLicenseRadioButton.Size = new System.Drawing.Size(151, 38);
    this.multiLicenseRadioButton.TabIndex = 34;
    this.multiLicenseRadioButton.Text = StringLookup2.hyx("", 57720);
    this.multiLicenseRadioButton.UseVisualStyleBackColor = true;
    //
    // licenseTypeLabel
    //
    this.licenseTypeLabel.AutoSize = true;
    this.licenseTypeLabel.Location = new System.Drawing.Point(32, 44);
    this.licenseTypeLabel.Name = StringLookup2.hyx("", 62321);
    this.licenseTypeLabel.Size = new System.Drawing.Size(134, 35);
    this.licenseTypeLabel.TabIndex = 33;
    this.licenseTypeLabel.Text = StringLookup2.hyx("", 61606);
    this.licenseTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
    //
    // noticeTextBox
    //
    this.noticeTextBox.Location = new System.Drawing.Point(150, 152);
    this.noticeTextBox.Multiline = true;
    this.noticeTextBox.Name = StringLookup2.hyx("", 59374);
    this.noticeTextBox.ReadOnly = true;
    this.noticeTextBox.Size = new System.Drawing.Size(153, 135);
    this.noticeTextBox.TabIndex = 30;
    //
    // noticeLabel
    //
    this.noticeLabel.AutoSize = true;
    this.noticeLabel.Location = new System.Drawing.Point(32, 154);
    this.noticeLabel.Name = StringLookup2.hyx("", 57934);
    this.noticeLabel.Size = new System.Drawing.Size(103, 35);
    this.noticeLabel.TabIndex = 29;
    this.noticeLabel.Text = StringLookup2.hyx("", 59629);
    //
    // confirmEmailTextBox
    //
    this.confirmEmailTextBox.Location = new System.Drawing.Point(150, 155);
    this.confirmEmailTextBox.Name = StringLookup2.hyx("", 62038);
    this.confirmEmailTextBox.Size = new System.Drawing.Size(153, 10);
    this.confirmEmailTextBox.TabIndex = 28;
    //
    // emailTextBox
    //
    this.emailTextBox.Location = new System.Drawing.Point(150, 156);
    this.emailTextBox.Name = StringLookup2.hyx("", 59850);
    this.emailTextBox.Size = new System.Drawing.Size(153, 10);
    this.emailTextBox.TabIndex = 15;
    //
    // emailLabel
    //
    this.emailLabel.AutoSize = true;
    this.emailLabel.Location = new System.Drawing.Point(32, 155);
    this.emailLabel.Name = StringLookup2.hyx("", 57527);
    this.emailLabel.Size = new System.Drawing.Size(157, 35);
    this.emailLabel.TabIndex = 12;
    this.emailLabel.Text = StringLookup2.hyx("", 60026);
    //
    // confirmEmailLabel
    //
    this.confirmEmailLabel.AutoSize = true;
    this.confirmEmailLabel.Location = new System.Drawing.Point(32, 97);
    this.confirmEmailLabel.Name = StringLookup2.hyx("", 59480);
    this.confirmEmailLabel.Size = new System.Drawing.Size(56, 35);
    this.confirmEmailLabel.TabIndex = 13;
    this.confirmEmailLabel.Text = StringLookup2.hyx("", 62006);
    //
    // detailsTextBox
    //
    this.detailsTextBox.Location = new System.Drawing.Point(150, 81);
    this.detailsTextBox.Multiline = true;
    this.detailsTextBox.Name = StringLookup2.hyx("", 58559);
    this.detailsTextBox.Size = new System.Drawing.Size(153, 158);
    this.detailsTextBox.TabIndex = 4;
    //
    // detailsLabel
    //
    this.detailsLabel.AutoSize = true;
    this.detailsLabel.Location = new System.Drawing.Point(32, 83);
    this.detailsLabel.Name = StringLookup2.hyx("", 62638);
    this.detailsLabel.Size = new System.Drawing.Size(159, 35);
    this.detailsLabel.TabIndex = 5;
    this.detailsLabel.Text = StringLookup2.hyx("", 59485);
    //
    // keyButton
    //
    this.keyButton.Image = Calvobex.GoogleMap.Properties.Resources.ResourceBitmapD;
    this.keyButton.Location = new System.Drawing.Point(160, 161);
    this.keyButton.Name = StringLookup2.hyx("", 62495);
    this.keyButton.Size = new System.Drawing.Size(139, 54);
    this.keyButton.TabIndex = 15;
    this.keyButton.Text = StringLookup2.hyx("", 60073);
    this.keyButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.keyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this.keyButton.UseVisualStyleBackColor = true;
    //
    // registerButton
    //
    this.registerButton.Image = Calvobex.GoogleMap.Properties.Resources.ResourceBitmapJ;
    this.registerButton.Location = new System.Drawing.Point(162, 161);
    this.registerButton.Name = StringLookup2.hyx("", 58763);
    this.registerButton.Size = new System.Drawing.Size(139, 54);
    this.registerButton.TabIndex = 12;
    this.registerButton.Text = StringLookup2.hyx("", 60319);
    this.registerButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    this.registerButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
    this.registerButton.UseVisualStyleBackColor = true;
    //
    // statusLabel
    //
    this.statusLabel.AutoSize = true;
    this.statusLabel.Location = new System.Drawing.Point(49, 163);
    this.statusLabel.Name = StringLookup2.hyx("", 61475);
    this.statusLabel.Size = new System.Drawing.Size(50, 35);
    this.statusLabel.TabIndex = 13;
    this.statusLabel.Text = StringLookup2.hyx("", 60161);
    //
    // RegisterForm
    //
    this.AutoScaleDimensions = new System.Drawing.SizeF(4.0f, 5.0f);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(164, 165);
    this.Controls.Add(this.statusLabel);
    this.Controls.Add(this.keyButton);
    this.Controls.Add(this.registerButton);
    this.Controls.Add(this.licenseGroupBox);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
    this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup2.hyx("", 57760))));
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringLookup2.hyx("", 58368);
    this.Text = StringLookup2.hyx("", 61710);
    this.licenseGroupBox.ResumeLayout(false);
    this.licenseGroupBox.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion

  #region Private Methods

  /// <summary>
  /// Sets the current status text and its colour
  /// </summary>
  private void ShowStatus(string msg, bool error)
  {
    this.statusLabel.Text = msg;
    this.statusLabel.ForeColor = error ? Color.Red : Color.Blue;
  }

  private bool ValidateInput()
  {
    this.ShowStatus(string.Empty, false);

    this.details = this.detailsTextBox.Text;

    if (string.IsNullOrEmpty(this.details))
    {
      this.ShowStatus(StringLookup2.hyx("", 59436), true);
      return false;
    }

    this.email = this.emailTextBox.Text;

    if (string.IsNullOrEmpty(this.email))
    {
      this.ShowStatus(StringLookup2.hyx("", 59087), true);
      return false;
    }

    this.emailConfirmation = this.confirmEmailTextBox.Text;

    if (string.IsNullOrEmpty(this.emailConfirmation))
    {
      this.ShowStatus(StringLookup2.hyx("", 57761), true);
      return false;
    }

    if (this.email != this.emailConfirmation)
    {
      this.ShowStatus(StringLookup2.hyx("", 62647), true);
      return false;
    }

    if (TextValidator.IsValidEmail(email) == false)
    {
      this.ShowStatus(StringLookup2.hyx("", 63491), true);
      return false;
    }

    return true;
  }

  /// <summary>
  /// Timer tick: advances the progress text on the UI thread
  /// </summary>
  private void OnProgressTick()
  {
    if (ControlHandles.hll(this))
    {
      this.BeginInvoke(this.progressCallback);
    }
  }

  /// <summary>
  /// Extends the progress text, starting over once it grows too long
  /// </summary>
  private void AdvanceProgress()
  {
    if (this.progressText.Length >= 145)
    {
      this.progressText = StringLookup2.hyx("", 60584);
    }
    else
    {
      this.progressText += StringLookup2.hyx("", 61049);
    }

    this.ShowStatus(this.progressText, false);
  }

  private void PostStatus(GridSizeOption status)
  {
    if (ControlHandles.hll(this))
    {
      this.BeginInvoke(this.statusCallback, new object[] { status });
    }
  }

  private void PostClose(GridSizeOption status)
  {
    if (ControlHandles.hll(this))
    {
      this.BeginInvoke(this.closeCallback, new object[] { status });
    }
  }

  private void CloseWithStatus(GridSizeOption status)
  {
    this.Status = status;
    this.DialogResult = DialogResult.OK;
  }

  /// <summary>
  /// Form closing: stops the background workers
  /// </summary>
  private void RegisterForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs args)
  {
    this.Enabled = false;
    registrationClient.TryComplete();
    progressTimer.TryComplete();
    Thread.Sleep(146);
  }

  private void MultiLicenseRadioButton_Click(object sender, System.EventArgs args)
  {
    this.singleLicenseRadioButton.Checked = false;
    this.multiLicenseRadioButton.Checked = true;
  }

  private void SingleLicenseRadioButton_Click(object sender, System.EventArgs args)
  {
    this.singleLicenseRadioButton.Checked = true;
    this.multiLicenseRadioButton.Checked = false;
  }

  /// <summary>
  /// Register button click event handler
  /// </summary>
  private void RegisterButton_Click(object sender, System.EventArgs args)
  {
    this.registerButton.Enabled = false;

    if (!ValidateInput())
    {
      this.registerButton.Enabled = true;
      return;
    }

    cacheEntry.Created = DateTime.UtcNow;
    string key = cacheLoader.DescribeTask(cacheEntry);

    if (string.IsNullOrEmpty(key))
    {
      ShowStatus(StringLookup2.hyx("", 59290), true);
      this.registerButton.Enabled = true;
      return;
    }

    progressTimer.CheckReady();

    if (singleLicenseRadioButton.Checked)
    {
      this.registrationClient.QueueRegistration(this.email, this.customerName, key, this.details);
    }
    else
    {
      this.registrationClient.ProcessItem(this.email, this.customerName, key, this.details);
    }
  }

  #endregion
}
