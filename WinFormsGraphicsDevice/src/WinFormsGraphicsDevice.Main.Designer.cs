using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        void InitializeComponentPart19()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonCommentsPreLoaded.Click += new System.EventHandler(this.buttonCommentsPreLoaded_Click);
            this.comboBoxRockPropertie.DisplayMember = "Text";
            this.comboBoxRockPropertie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxRockPropertie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRockPropertie.ForeColor = System.Drawing.Color.Black;
            this.comboBoxRockPropertie.FormattingEnabled = true;
            // 
            // comboBoxRockPropertie
            // 
            resources.ApplyResources(this.comboBoxRockPropertie, "comboBoxRockPropertie");
            this.comboBoxRockPropertie.Name = "comboBoxRockPropertie";
            this.comboBoxRockPropertie.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.comboBoxRockPropertie.SelectedIndexChanged += new System.EventHandler(this.comboBoxRockPropertie_SelectedIndexChanged);
            // 
            // richTextBoxComments
            // 
            this.richTextBoxComments.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.richTextBoxComments, "richTextBoxComments");
            this.richTextBoxComments.Name = "richTextBoxComments";
            // 
            // labelX18
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX18, "labelX18");
            this.labelX18.Name = "labelX18";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonX1.Symbol = "\uF01E";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonX2.Symbol = "57697";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // labelX17
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.Name = "labelX17";
            // 
            // dateTimePickerDateToday
            // 
            resources.ApplyResources(this.dateTimePickerDateToday, "dateTimePickerDateToday");
            this.dateTimePickerDateToday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDateToday.Name = "dateTimePickerDateToday";
            this.dateTimePickerDateToday.ValueChanged += new System.EventHandler(this.dateTimePickerDateToday_ValueChanged);
            // 
            // textBoxDBResponsible
            // 
            this.textBoxDBResponsible.BackColor = System.Drawing.Color.White;
            this.textBoxDBResponsible.Border.Class = "TextBoxBorder";
            this.textBoxDBResponsible.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxDBResponsible.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxDBResponsible.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxDBResponsible, "textBoxDBResponsible");
            this.textBoxDBResponsible.Name = "textBoxDBResponsible";
            this.textBoxDBResponsible.PreventEnterBeep = true;
            // 
            // textBoxShotfirer
            // 
            this.textBoxShotfirer.BackColor = System.Drawing.Color.White;
            this.textBoxShotfirer.Border.Class = "TextBoxBorder";
            this.textBoxShotfirer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxShotfirer.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxShotfirer.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxShotfirer, "textBoxShotfirer");
            this.textBoxShotfirer.Name = "textBoxShotfirer";
            this.textBoxShotfirer.PreventEnterBeep = true;
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.BackColor = System.Drawing.Color.White;
            this.textBoxLocation.Border.Class = "TextBoxBorder";
            this.textBoxLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxLocation.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxLocation.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxLocation, "textBoxLocation");
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.PreventEnterBeep = true;
            // 
            // textBoxCountry
            // 
            this.textBoxCountry.BackColor = System.Drawing.Color.White;
            this.textBoxCountry.Border.Class = "TextBoxBorder";
            this.textBoxCountry.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCountry.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxCountry.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxCountry, "textBoxCountry");
            this.textBoxCountry.Name = "textBoxCountry";
            this.textBoxCountry.PreventEnterBeep = true;
            // 
            // labelX16
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.Name = "labelX16";
            // 
            // labelX27
            // 
            resources.ApplyResources(this.labelX27, "labelX27");
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.ForeColor = System.Drawing.Color.DimGray;
            this.labelX27.Name = "labelX27";
            // 
            // labelX26
            // 
            resources.ApplyResources(this.labelX26, "labelX26");
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.ForeColor = System.Drawing.Color.DimGray;
            this.labelX26.Name = "labelX26";
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.Name = "labelX15";
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            // 
            // textBoxSiteName
            // 
            this.textBoxSiteName.BackColor = System.Drawing.Color.White;
            this.textBoxSiteName.Border.Class = "TextBoxBorder";
            this.textBoxSiteName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxSiteName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxSiteName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxSiteName, "textBoxSiteName");
            this.textBoxSiteName.Name = "textBoxSiteName";
            this.textBoxSiteName.PreventEnterBeep = true;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            this.labelX25.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX25.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX25.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX25, "labelX25");
            this.labelX25.ForeColor = System.Drawing.Color.DimGray;
            this.labelX25.Name = "labelX25";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX10.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX10.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.ForeColor = System.Drawing.Color.DimGray;
            this.labelX10.Name = "labelX10";
            // 
            // expandableSplitter3
            // 
            this.expandableSplitter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.expandableSplitter3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter3.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandableSplitter3.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter3, "expandableSplitter3");
            this.expandableSplitter3.ExpandableControl = this.panelLoginAccount;
            this.expandableSplitter3.Expanded = false;
            this.expandableSplitter3.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter3.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandableSplitter3.ExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter3.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedForeColor;
            this.expandableSplitter3.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter3.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter3.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedForeColor;
            this.expandableSplitter3.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter3.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter3.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.expandableSplitter3.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter3.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter3.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter3.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter3.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandableSplitter3.HotExpandLineColor = System.Drawing.Color.Black;
            this.expandableSplitter3.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedForeColor;
            this.expandableSplitter3.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.expandableSplitter3.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandableSplitter3.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.expandableSplitter3.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter3.Name = "expandableSplitter3";
            this.expandableSplitter3.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter3.TabStop = false;
            this.expandableSplitter3.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter3_ExpandedChanged);
            // 
            // panelLoginAccount
            // 
            resources.ApplyResources(this.panelLoginAccount, "panelLoginAccount");
            this.panelLoginAccount.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelLoginAccount.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.panelLoginAccount.Controls.Add(this.buttonXFilterCloudBlasts);
            this.panelLoginAccount.Controls.Add(this.buttonXFilterProjects);
            this.panelLoginAccount.Controls.Add(this.buttonXImportLayer);
            this.panelLoginAccount.Controls.Add(this.buttonCloseOpenBlastServer);
            this.panelLoginAccount.Controls.Add(this.labelCodeToShare);
            this.panelLoginAccount.Controls.Add(this.buttonCopyShareCodeToClipBoard);
            this.panelLoginAccount.Controls.Add(this.buttonGenerateNewShareCode);
            this.panelLoginAccount.Controls.Add(this.circularProgressShareCode);
            this.panelLoginAccount.Controls.Add(this.labelX8);
            this.panelLoginAccount.Controls.Add(this.buttonUpdateHolesFromServer);
            this.panelLoginAccount.Controls.Add(this.buttonUploadVibrationData);
            this.panelLoginAccount.Controls.Add(this.buttonSetHololensBlast);
            this.panelLoginAccount.Controls.Add(this.buttonX3);
            this.panelLoginAccount.Controls.Add(this.buttonSendBlastReport);
            this.panelLoginAccount.Controls.Add(this.buttonInvitePersons);
            this.panelLoginAccount.Controls.Add(this.buttonDownloadBlastFromServer);
            this.panelLoginAccount.Controls.Add(this.buttonAddProject);
            this.panelLoginAccount.Controls.Add(this.buttonDeleteProjectCloud);
            this.panelLoginAccount.Controls.Add(this.buttonUploadBlast);
            this.panelLoginAccount.Controls.Add(this.buttonDeleteBlastFromServer);
            this.panelLoginAccount.Controls.Add(this.labelX21);
            this.panelLoginAccount.Controls.Add(this.labelX20);
            this.panelLoginAccount.Controls.Add(this.expiry);
            this.panelLoginAccount.Controls.Add(this.system);
            this.panelLoginAccount.Controls.Add(this.login);
            this.panelLoginAccount.Controls.Add(this.name);
            this.panelLoginAccount.Controls.Add(this.labelX28);
            this.panelLoginAccount.Controls.Add(this.circularProgressBlast);
            this.panelLoginAccount.Controls.Add(this.dataGridViewAllBlasts);
            this.panelLoginAccount.Controls.Add(this.circularProgressUserProjects);
            this.panelLoginAccount.Controls.Add(this.dataGridViewAllProjects);
            this.panelLoginAccount.Controls.Add(this.buttonHololens);
            this.panelLoginAccount.Controls.Add(this.buttonProjectServerInformation);
            this.panelLoginAccount.Controls.Add(this.buttonCloneBlast);
            this.panelLoginAccount.Controls.Add(this.buttonReloadProjects);
            this.panelLoginAccount.Controls.Add(this.buttonUpdateBlastServer);
            this.panelLoginAccount.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelLoginAccount.Name = "panelLoginAccount";
            this.panelLoginAccount.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLoginAccount.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLoginAccount.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLoginAccount.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelLoginAccount.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLoginAccount.Style.GradientAngle = 90;
            // 
            // buttonXFilterCloudBlasts
            // 
            this.buttonXFilterCloudBlasts.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXFilterCloudBlasts, "buttonXFilterCloudBlasts");
            this.buttonXFilterCloudBlasts.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonXFilterCloudBlasts.Name = "buttonXFilterCloudBlasts";
            this.buttonXFilterCloudBlasts.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonXFilterCloudBlasts.Symbol = "\uF0B0";
            this.buttonXFilterCloudBlasts.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonXFilterCloudBlasts.Click += new System.EventHandler(this.buttonX17_Click);
            // 
            // buttonXFilterProjects
            // 
            this.buttonXFilterProjects.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonXFilterProjects, "buttonXFilterProjects");
            this.buttonXFilterProjects.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonXFilterProjects.Name = "buttonXFilterProjects";
            this.buttonXFilterProjects.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonXFilterProjects.Symbol = "\uF0B0";
            this.buttonXFilterProjects.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonXFilterProjects.Click += new System.EventHandler(this.buttonXFilterProjects_Click);
            // 
            // buttonXImportLayer
            // 
            this.buttonXImportLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXImportLayer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonXImportLayer, "buttonXImportLayer");
            this.buttonXImportLayer.Name = "buttonXImportLayer";
            this.buttonXImportLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonXImportLayer.Symbol = "\uF160";
            this.buttonXImportLayer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonXImportLayer.Click += new System.EventHandler(this.buttonXImportLayer_Click);
            // 
            // buttonCloseOpenBlastServer
            // 
            this.buttonCloseOpenBlastServer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCloseOpenBlastServer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonCloseOpenBlastServer, "buttonCloseOpenBlastServer");
            this.buttonCloseOpenBlastServer.Name = "buttonCloseOpenBlastServer";
            this.buttonCloseOpenBlastServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonCloseOpenBlastServer.Symbol = "59545";
            this.buttonCloseOpenBlastServer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonCloseOpenBlastServer.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonCloseOpenBlastServer.Click += new System.EventHandler(this.buttonCloseOpenBlastServer_Click);
            // 
            // labelCodeToShare
            // 
            resources.ApplyResources(this.labelCodeToShare, "labelCodeToShare");
            this.labelCodeToShare.BackColor = System.Drawing.Color.Transparent;
            this.labelCodeToShare.ForeColor = System.Drawing.Color.DimGray;
            this.labelCodeToShare.Name = "labelCodeToShare";
            // 
            // buttonCopyShareCodeToClipBoard
            // 
            this.buttonCopyShareCodeToClipBoard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCopyShareCodeToClipBoard.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonCopyShareCodeToClipBoard, "buttonCopyShareCodeToClipBoard");
            this.buttonCopyShareCodeToClipBoard.Name = "buttonCopyShareCodeToClipBoard";
            this.buttonCopyShareCodeToClipBoard.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonCopyShareCodeToClipBoard.Symbol = "\uF0C5";
            this.buttonCopyShareCodeToClipBoard.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonCopyShareCodeToClipBoard.Click += new System.EventHandler(this.buttonCopyShareCodeToClipBoard_Click);
            // 
            // buttonGenerateNewShareCode
            // 
            this.buttonGenerateNewShareCode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonGenerateNewShareCode.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonGenerateNewShareCode, "buttonGenerateNewShareCode");
            this.buttonGenerateNewShareCode.Name = "buttonGenerateNewShareCode";
            this.buttonGenerateNewShareCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonGenerateNewShareCode.Symbol = "58837";
            this.buttonGenerateNewShareCode.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonGenerateNewShareCode.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonGenerateNewShareCode.Click += new System.EventHandler(this.buttonGenerateNewShareCode_Click);
            // 
            // circularProgressShareCode
            // 
            this.circularProgressShareCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.circularProgressShareCode, "circularProgressShareCode");
            this.circularProgressShareCode.Name = "circularProgressShareCode";
            this.circularProgressShareCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX8.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX8.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.ForeColor = System.Drawing.Color.DimGray;
            this.labelX8.Name = "labelX8";
            // 
            // buttonUpdateHolesFromServer
            // 
            this.buttonUpdateHolesFromServer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUpdateHolesFromServer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonUpdateHolesFromServer, "buttonUpdateHolesFromServer");
            this.buttonUpdateHolesFromServer.Name = "buttonUpdateHolesFromServer";
            this.buttonUpdateHolesFromServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonUpdateHolesFromServer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGetHolesFromJalberen});
            this.buttonUpdateHolesFromServer.Symbol = "58923";
            this.buttonUpdateHolesFromServer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateHolesFromServer.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonUpdateHolesFromServer.Click += new System.EventHandler(this.buttonUpdateHolesWithServerInformation_Click);
            // 
            // buttonItemGetHolesFromJalberen
            // 
            this.buttonItemGetHolesFromJalberen.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemGetHolesFromJalberen.GlobalItem = false;
            this.buttonItemGetHolesFromJalberen.Name = "buttonItemGetHolesFromJalberen";
            resources.ApplyResources(this.buttonItemGetHolesFromJalberen, "buttonItemGetHolesFromJalberen");
            this.buttonItemGetHolesFromJalberen.Visible = false;
            // 
            // buttonUploadVibrationData
            // 
            this.buttonUploadVibrationData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUploadVibrationData.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonUploadVibrationData.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonUploadVibrationData, "buttonUploadVibrationData");
            this.buttonUploadVibrationData.Name = "buttonUploadVibrationData";
            this.buttonUploadVibrationData.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonUploadVibrationData.Symbol = "58054";
            this.buttonUploadVibrationData.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUploadVibrationData.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonUploadVibrationData.Click += new System.EventHandler(this.buttonUploadVibrationData_Click);
            // 
            // buttonSetHololensBlast
            // 
            this.buttonSetHololensBlast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSetHololensBlast.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonSetHololensBlast.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            resources.ApplyResources(this.buttonSetHololensBlast, "buttonSetHololensBlast");
            this.buttonSetHololensBlast.Name = "buttonSetHololensBlast";
            this.buttonSetHololensBlast.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonSetHololensBlast.Symbol = "59654";
            this.buttonSetHololensBlast.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonSetHololensBlast.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonSetHololensBlast.Click += new System.EventHandler(this.buttonSetHololensBlast_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.AutoExpandOnClick = true;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonX3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemGenerateExcelBlastReport,
            this.buttonItemGenerateCsvBlastReport,
            this.buttonItemDownloadBlastReport});
            this.buttonX3.Symbol = "\uF0AB";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            // 
            // buttonItemGenerateExcelBlastReport
            // 
            this.buttonItemGenerateExcelBlastReport.GlobalItem = false;
            this.buttonItemGenerateExcelBlastReport.Name = "buttonItemGenerateExcelBlastReport";
            resources.ApplyResources(this.buttonItemGenerateExcelBlastReport, "buttonItemGenerateExcelBlastReport");
            this.buttonItemGenerateExcelBlastReport.Click += new System.EventHandler(this.buttonItemGenerateExcelBlastReport_Click);
            // 
            // buttonItemGenerateCsvBlastReport
            // 
            this.buttonItemGenerateCsvBlastReport.GlobalItem = false;
            this.buttonItemGenerateCsvBlastReport.Name = "buttonItemGenerateCsvBlastReport";
            resources.ApplyResources(this.buttonItemGenerateCsvBlastReport, "buttonItemGenerateCsvBlastReport");
            this.buttonItemGenerateCsvBlastReport.Click += new System.EventHandler(this.buttonItemGenerateCsvBlastReport_Click);
            // 
            // buttonItemDownloadBlastReport
            // 
            this.buttonItemDownloadBlastReport.GlobalItem = false;
            this.buttonItemDownloadBlastReport.Name = "buttonItemDownloadBlastReport";
            resources.ApplyResources(this.buttonItemDownloadBlastReport, "buttonItemDownloadBlastReport");
            this.buttonItemDownloadBlastReport.Click += new System.EventHandler(this.buttonItemDownloadBlastReport_Click);
            // 
            // buttonSendBlastReport
            // 
            this.buttonSendBlastReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSendBlastReport.AutoExpandOnClick = true;
            this.buttonSendBlastReport.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonSendBlastReport.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonSendBlastReport, "buttonSendBlastReport");
            this.buttonSendBlastReport.Name = "buttonSendBlastReport";
            this.buttonSendBlastReport.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.buttonSendBlastReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonSendBlastReport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemSnedBlastReport,
            this.buttonItemSendBlastPlan});
            this.buttonSendBlastReport.Symbol = "\uF0E0";
            this.buttonSendBlastReport.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonSendBlastReport.PopupOpen += new System.EventHandler(this.buttonSendBlastReport_PopupOpen);
            this.buttonSendBlastReport.PopupClose += new System.EventHandler(this.buttonSendBlastReport_PopupClose);
            // 
            // buttonItemSnedBlastReport
            // 
            this.buttonItemSnedBlastReport.GlobalItem = false;
            this.buttonItemSnedBlastReport.Name = "buttonItemSnedBlastReport";
            resources.ApplyResources(this.buttonItemSnedBlastReport, "buttonItemSnedBlastReport");
            this.buttonItemSnedBlastReport.Click += new System.EventHandler(this.buttonItemSnedBlastReport_Click);
            // 
            // buttonItemSendBlastPlan
            // 
            this.buttonItemSendBlastPlan.GlobalItem = false;
            this.buttonItemSendBlastPlan.Name = "buttonItemSendBlastPlan";
            resources.ApplyResources(this.buttonItemSendBlastPlan, "buttonItemSendBlastPlan");
            this.buttonItemSendBlastPlan.Click += new System.EventHandler(this.buttonItemSendBlastPlan_Click);
            // 
            // buttonInvitePersons
            // 
            this.buttonInvitePersons.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonInvitePersons.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonInvitePersons, "buttonInvitePersons");
            this.buttonInvitePersons.Name = "buttonInvitePersons";
            this.buttonInvitePersons.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonInvitePersons.Symbol = "59376";
            this.buttonInvitePersons.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonInvitePersons.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonInvitePersons.SymbolSize = 23F;
            this.buttonInvitePersons.Click += new System.EventHandler(this.buttonInvitePersons_Click);
            // 
            // buttonDownloadBlastFromServer
            // 
            this.buttonDownloadBlastFromServer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDownloadBlastFromServer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonDownloadBlastFromServer, "buttonDownloadBlastFromServer");
            this.buttonDownloadBlastFromServer.Name = "buttonDownloadBlastFromServer";
            this.buttonDownloadBlastFromServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonDownloadBlastFromServer.Symbol = "\uF0ED";
            this.buttonDownloadBlastFromServer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDownloadBlastFromServer.Click += new System.EventHandler(this.buttonDownloadBlastFromServer_Click);
            // 
            // buttonAddProject
            // 
            this.buttonAddProject.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAddProject.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonAddProject, "buttonAddProject");
            this.buttonAddProject.Name = "buttonAddProject";
            this.buttonAddProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonAddProject.Symbol = "\uF0EE";
            this.buttonAddProject.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonAddProject.Click += new System.EventHandler(this.buttonAddProject_Click);
            // 
            // buttonDeleteProjectCloud
            // 
            this.buttonDeleteProjectCloud.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteProjectCloud.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonDeleteProjectCloud, "buttonDeleteProjectCloud");
            this.buttonDeleteProjectCloud.Name = "buttonDeleteProjectCloud";
            this.buttonDeleteProjectCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonDeleteProjectCloud.Symbol = "\uF00D";
            this.buttonDeleteProjectCloud.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonDeleteProjectCloud.Click += new System.EventHandler(this.buttonDeleteProjectCloud_Click);
            // 
            // buttonUploadBlast
            // 
            this.buttonUploadBlast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUploadBlast.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonUploadBlast, "buttonUploadBlast");
            this.buttonUploadBlast.Name = "buttonUploadBlast";
            this.buttonUploadBlast.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonUploadBlast.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemUploadJalberen});
            this.buttonUploadBlast.Symbol = "\uF0EE";
            this.buttonUploadBlast.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonUploadBlast.Click += new System.EventHandler(this.buttonUploadBlast_Click);
            // 
            // buttonItemUploadJalberen
            // 
            this.buttonItemUploadJalberen.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemUploadJalberen.GlobalItem = false;
            this.buttonItemUploadJalberen.Name = "buttonItemUploadJalberen";
            resources.ApplyResources(this.buttonItemUploadJalberen, "buttonItemUploadJalberen");
            this.buttonItemUploadJalberen.Visible = false;
            this.buttonItemUploadJalberen.Click += new System.EventHandler(this.buttonItemUploadJalberen_Click);
            // 
            // buttonDeleteBlastFromServer
            // 
            this.buttonDeleteBlastFromServer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteBlastFromServer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonDeleteBlastFromServer, "buttonDeleteBlastFromServer");
            this.buttonDeleteBlastFromServer.Name = "buttonDeleteBlastFromServer";
            this.buttonDeleteBlastFromServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonDeleteBlastFromServer.Symbol = "\uF00D";
            this.buttonDeleteBlastFromServer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(56)))), ((int)(((byte)(0)))));
            this.buttonDeleteBlastFromServer.Click += new System.EventHandler(this.buttonDeleteBlastFromServer_Click);
            // 
            // labelX21
            // 
            this.labelX21.BackColor = System.Drawing.Color.Transparent;
            this.labelX21.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX21.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX21.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX21, "labelX21");
            this.labelX21.ForeColor = System.Drawing.Color.DimGray;
            this.labelX21.Name = "labelX21";
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            this.labelX20.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX20.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX20.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX20, "labelX20");
            this.labelX20.ForeColor = System.Drawing.Color.DimGray;
            this.labelX20.Name = "labelX20";
            // 
            // expiry
            // 
            resources.ApplyResources(this.expiry, "expiry");
            this.expiry.BackColor = System.Drawing.Color.Transparent;
            this.expiry.ForeColor = System.Drawing.Color.DimGray;
            this.expiry.Name = "expiry";
            // 
            // system
            // 
            resources.ApplyResources(this.system, "system");
            this.system.BackColor = System.Drawing.Color.Transparent;
            this.system.ForeColor = System.Drawing.Color.DimGray;
            this.system.Name = "system";
            // 
            // login
            // 
            resources.ApplyResources(this.login, "login");
            this.login.BackColor = System.Drawing.Color.Transparent;
            this.login.ForeColor = System.Drawing.Color.DimGray;
            this.login.Name = "login";
            // 
            // name
            // 
            resources.ApplyResources(this.name, "name");
            this.name.BackColor = System.Drawing.Color.Transparent;
            this.name.ForeColor = System.Drawing.Color.DimGray;
            this.name.Name = "name";
            // 
            // labelX28
            // 
            this.labelX28.BackColor = System.Drawing.Color.Transparent;
            this.labelX28.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX28.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX28.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX28, "labelX28");
            this.labelX28.ForeColor = System.Drawing.Color.DimGray;
            this.labelX28.Name = "labelX28";
            // 
            // circularProgressBlast
            // 
            this.circularProgressBlast.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.circularProgressBlast, "circularProgressBlast");
            this.circularProgressBlast.Name = "circularProgressBlast";
            this.circularProgressBlast.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // dataGridViewAllBlasts
            // 
            this.dataGridViewAllBlasts.AllowUserToAddRows = false;
            this.dataGridViewAllBlasts.AllowUserToDeleteRows = false;
            this.dataGridViewAllBlasts.AllowUserToResizeRows = false;
            this.dataGridViewAllBlasts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAllBlasts.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAllBlasts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewAllBlasts, "dataGridViewAllBlasts");
            this.dataGridViewAllBlasts.Name = "dataGridViewAllBlasts";
            this.dataGridViewAllBlasts.ReadOnly = true;
            this.dataGridViewAllBlasts.RowHeadersVisible = false;
            this.dataGridViewAllBlasts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // circularProgressUserProjects
            // 
            this.circularProgressUserProjects.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.circularProgressUserProjects, "circularProgressUserProjects");
            this.circularProgressUserProjects.Name = "circularProgressUserProjects";
            this.circularProgressUserProjects.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // dataGridViewAllProjects
            // 
            this.dataGridViewAllProjects.AllowUserToAddRows = false;
            this.dataGridViewAllProjects.AllowUserToDeleteRows = false;
            this.dataGridViewAllProjects.AllowUserToResizeRows = false;
            this.dataGridViewAllProjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAllProjects.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAllProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewAllProjects, "dataGridViewAllProjects");
            this.dataGridViewAllProjects.MultiSelect = false;
            this.dataGridViewAllProjects.Name = "dataGridViewAllProjects";
            this.dataGridViewAllProjects.ReadOnly = true;
            this.dataGridViewAllProjects.RowHeadersVisible = false;
            this.dataGridViewAllProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAllProjects.DataSourceChanged += new System.EventHandler(this.dataGridViewAllProjects_DataSourceChanged);
            this.dataGridViewAllProjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAllProjects_CellEnter);
            // 
            // buttonHololens
            // 
            this.buttonHololens.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHololens.AutoCheckOnClick = true;
            this.buttonHololens.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonHololens.Image = global::WinFormsGraphicsDevice.Properties.Resources.hololens2;
            resources.ApplyResources(this.buttonHololens, "buttonHololens");
            this.buttonHololens.Name = "buttonHololens";
            this.buttonHololens.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonHololens.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            // 
            // buttonProjectServerInformation
            // 
            this.buttonProjectServerInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonProjectServerInformation.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonProjectServerInformation.Image = global::WinFormsGraphicsDevice.Properties.Resources.CloudDetails;
            this.buttonProjectServerInformation.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonProjectServerInformation, "buttonProjectServerInformation");
            this.buttonProjectServerInformation.Name = "buttonProjectServerInformation";
            this.buttonProjectServerInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonProjectServerInformation.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonProjectServerInformation.Click += new System.EventHandler(this.buttonProjectServerInformation_Click);
            // 
            // buttonCloneBlast
            // 
            this.buttonCloneBlast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCloneBlast.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonCloneBlast.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudShare2;
            this.buttonCloneBlast.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonCloneBlast, "buttonCloneBlast");
            this.buttonCloneBlast.Name = "buttonCloneBlast";
            this.buttonCloneBlast.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonCloneBlast.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonCloneBlast.Click += new System.EventHandler(this.buttonCloneBlast_Click);
            // 
            // buttonReloadProjects
            // 
            this.buttonReloadProjects.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonReloadProjects.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonReloadProjects.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudUpdate1;
            this.buttonReloadProjects.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonReloadProjects, "buttonReloadProjects");
            this.buttonReloadProjects.Name = "buttonReloadProjects";
            this.buttonReloadProjects.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonReloadProjects.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonReloadProjects.Click += new System.EventHandler(this.buttonReloadProjects_Click);
            // 
            // buttonUpdateBlastServer
            // 
            this.buttonUpdateBlastServer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUpdateBlastServer.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonUpdateBlastServer.Image = global::WinFormsGraphicsDevice.Properties.Resources.cloudSave;
            this.buttonUpdateBlastServer.ImageFixedSize = new System.Drawing.Size(28, 25);
            resources.ApplyResources(this.buttonUpdateBlastServer, "buttonUpdateBlastServer");
            this.buttonUpdateBlastServer.Name = "buttonUpdateBlastServer";
            this.buttonUpdateBlastServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonUpdateBlastServer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemUpdateJalberen});
            this.buttonUpdateBlastServer.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateBlastServer.Click += new System.EventHandler(this.buttonUpdateBlastServer_Click);
            // 
            // buttonItemUpdateJalberen
            // 
            this.buttonItemUpdateJalberen.ForeColor = System.Drawing.Color.Gray;
            this.buttonItemUpdateJalberen.GlobalItem = false;
            this.buttonItemUpdateJalberen.Name = "buttonItemUpdateJalberen";
            resources.ApplyResources(this.buttonItemUpdateJalberen, "buttonItemUpdateJalberen");
            this.buttonItemUpdateJalberen.Visible = false;
            this.buttonItemUpdateJalberen.Click += new System.EventHandler(this.buttonItemUpdateJalberen_Click);
            // 
            // labelAcademic
            // 
            this.labelAcademic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.labelAcademic, "labelAcademic");
            this.labelAcademic.Name = "labelAcademic";
            // 
            // buttonShowOnlyReal
            // 
            this.buttonShowOnlyReal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonShowOnlyReal.AutoCheckOnClick = true;
            this.buttonShowOnlyReal.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            resources.ApplyResources(this.buttonShowOnlyReal, "buttonShowOnlyReal");
            this.buttonShowOnlyReal.Name = "buttonShowOnlyReal";
            this.buttonShowOnlyReal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            // 
            // buttonItem9
            // 
            this.buttonItem9.Name = "buttonItem9";
            this.buttonItem9.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItem9, "buttonItem9");
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.checkBoxX1.Tag = "x";
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // buttonX9
            // 
            this.buttonX9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX9.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonX9, "buttonX9");
            this.buttonX9.Name = "buttonX9";
            this.buttonX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2019;
            this.buttonX9.Symbol = "\uF1C3";
            this.buttonX9.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX9.Tag = "x";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.updateFlyrockCriteria_bycheckbox);
            // 
            // integerInput2
            // 
            this.integerInput2.AllowEmptyState = false;
            this.integerInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput2.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            resources.ApplyResources(this.integerInput2, "integerInput2");
            this.integerInput2.MaxValue = 89;
            this.integerInput2.MinValue = 0;
            this.integerInput2.Name = "integerInput2";
            this.integerInput2.ShowUpDown = true;
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // textBoxX1
            // 
            this.textBoxX1.BackColor = System.Drawing.Color.White;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxX1, "textBoxX1");
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.PreventEnterBeep = true;
            // 
            // doubleInput6
            // 
            this.doubleInput6.AllowEmptyState = false;
            this.doubleInput6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput6.Increment = 0.1D;
            resources.ApplyResources(this.doubleInput6, "doubleInput6");
            this.doubleInput6.MaxValue = 10000D;
            this.doubleInput6.MinValue = 0.1D;
            this.doubleInput6.Name = "doubleInput6";
            this.doubleInput6.ShowUpDown = true;
            this.doubleInput6.Value = 1D;
            // 
            // doubleInput10
            // 
            this.doubleInput10.AllowEmptyState = false;
            this.doubleInput10.BackgroundStyle.Class = "DateTimeInputBackground";
        }
    }
}
