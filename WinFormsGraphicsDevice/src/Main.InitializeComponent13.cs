/*
 * Configures print-option controls from localized resources and wires their event handlers.
 */
namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        /// <summary>
        /// Several checkboxes share checkBoxExplosiveOrdering_CheckedChanged as their handler.
        /// </summary>
        private void InitializeComponentPart13()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.comboBoxPrintGrid.Items.AddRange(new object[] {
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15,
            this.comboItem16,
            this.comboItem17,
            this.comboItem18,
            this.comboItem19});
            this.comboBoxPrintGrid.Name = "comboBoxPrintGrid";
            this.comboBoxPrintGrid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.comboBoxPrintGrid.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrintGrid_SelectedIndexChanged);
            // 
            // comboItem12
            // 
            resources.ApplyResources(this.comboItem12, "comboItem12");
            // 
            // comboItem13
            // 
            resources.ApplyResources(this.comboItem13, "comboItem13");
            // 
            // comboItem14
            // 
            resources.ApplyResources(this.comboItem14, "comboItem14");
            // 
            // comboItem15
            // 
            resources.ApplyResources(this.comboItem15, "comboItem15");
            // 
            // comboItem16
            // 
            resources.ApplyResources(this.comboItem16, "comboItem16");
            // 
            // comboItem17
            // 
            resources.ApplyResources(this.comboItem17, "comboItem17");
            // 
            // comboItem18
            // 
            resources.ApplyResources(this.comboItem18, "comboItem18");
            // 
            // comboItem19
            // 
            resources.ApplyResources(this.comboItem19, "comboItem19");
            
            // 
            // checkBoxPrintUseLabel
            // 
            this.checkBoxPrintUseLabel.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintUseLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPrintUseLabel, "checkBoxPrintUseLabel");
            this.checkBoxPrintUseLabel.Name = "checkBoxPrintUseLabel";
            this.checkBoxPrintUseLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxPrintUseLabel.Tag = "x";
            this.checkBoxPrintUseLabel.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            

            // 
            // expandablePanelPrintPlans
            // 
            resources.ApplyResources(this.expandablePanelPrintPlans, "expandablePanelPrintPlans");
            this.expandablePanelPrintPlans.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelPrintPlans.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxPrintAngleMaxMin);
            this.expandablePanelPrintPlans.Controls.Add(this.buttonDragConnection2Pages);
            this.expandablePanelPrintPlans.Controls.Add(this.buttonDragConnection4Pages);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxPrintDragConnection);
            this.expandablePanelPrintPlans.Controls.Add(this.panel5);
            this.expandablePanelPrintPlans.Controls.Add(this.comboBoxTypeOfPaperPlan);
            this.expandablePanelPrintPlans.Controls.Add(this.drillingFourPages);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxELectronicDifferences);
            this.expandablePanelPrintPlans.Controls.Add(this.offsetFourPages);
            this.expandablePanelPrintPlans.Controls.Add(this.tieupFourPages);
            this.expandablePanelPrintPlans.Controls.Add(this.drillingTwoPages);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxOffset);
            this.expandablePanelPrintPlans.Controls.Add(this.offsetTwoPages);
            this.expandablePanelPrintPlans.Controls.Add(this.tieupTwoPages);
            this.expandablePanelPrintPlans.Controls.Add(this.labelX2);
            this.expandablePanelPrintPlans.Controls.Add(this.chargePlan4Pages);
            this.expandablePanelPrintPlans.Controls.Add(this.ChargePlan2Pages);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxDrillingPlan);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxTieup);
            this.expandablePanelPrintPlans.Controls.Add(this.checkBoxChargePlan);
            this.expandablePanelPrintPlans.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanelPrintPlans.Expanded = false;
            this.expandablePanelPrintPlans.ExpandedBounds = new System.Drawing.Rectangle(0, 50, 324, 204);
            this.expandablePanelPrintPlans.ExpandOnTitleClick = true;
            this.expandablePanelPrintPlans.HideControlsWhenCollapsed = true;
            this.expandablePanelPrintPlans.Name = "expandablePanelPrintPlans";
            this.expandablePanelPrintPlans.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelPrintPlans.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandablePanelPrintPlans.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelPrintPlans.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelPrintPlans.Style.GradientAngle = 90;
            this.expandablePanelPrintPlans.TitleHeight = 50;
            this.expandablePanelPrintPlans.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelPrintPlans.TitleStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.expandablePanelPrintPlans.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelPrintPlans.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandablePanelPrintPlans.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanelPrintPlans.TitleStyle.ForeColor.Color = System.Drawing.Color.White;
            this.expandablePanelPrintPlans.TitleStyle.GradientAngle = 90;
            // 
            // checkBoxPrintAngleMaxMin
            // 
            resources.ApplyResources(this.checkBoxPrintAngleMaxMin, "checkBoxPrintAngleMaxMin");
            this.checkBoxPrintAngleMaxMin.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintAngleMaxMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintAngleMaxMin.Name = "checkBoxPrintAngleMaxMin";
            this.checkBoxPrintAngleMaxMin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // buttonDragConnection2Pages
            // 
            this.buttonDragConnection2Pages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDragConnection2Pages.AutoCheckOnClick = true;
            this.buttonDragConnection2Pages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonDragConnection2Pages, "buttonDragConnection2Pages");
            this.buttonDragConnection2Pages.Name = "buttonDragConnection2Pages";
            this.buttonDragConnection2Pages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // buttonDragConnection4Pages
            // 
            this.buttonDragConnection4Pages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDragConnection4Pages.AutoCheckOnClick = true;
            this.buttonDragConnection4Pages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonDragConnection4Pages, "buttonDragConnection4Pages");
            this.buttonDragConnection4Pages.Name = "buttonDragConnection4Pages";
            this.buttonDragConnection4Pages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintDragConnection
            // 
            resources.ApplyResources(this.checkBoxPrintDragConnection, "checkBoxPrintDragConnection");
            this.checkBoxPrintDragConnection.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintDragConnection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintDragConnection.Name = "checkBoxPrintDragConnection";
            this.checkBoxPrintDragConnection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel5.Name = "panel5";
            // 
            // comboBoxTypeOfPaperPlan
            // 
            this.comboBoxTypeOfPaperPlan.DisplayMember = "Text";
            this.comboBoxTypeOfPaperPlan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxTypeOfPaperPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypeOfPaperPlan.ForeColor = System.Drawing.Color.Black;
            this.comboBoxTypeOfPaperPlan.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTypeOfPaperPlan, "comboBoxTypeOfPaperPlan");
            this.comboBoxTypeOfPaperPlan.Items.AddRange(new object[] {
            this.comboItem41,
            this.comboItem42,
            this.comboItem43});
            this.comboBoxTypeOfPaperPlan.Name = "comboBoxTypeOfPaperPlan";
            this.comboBoxTypeOfPaperPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.comboBoxTypeOfPaperPlan.Tag = "x";
            this.toolTip1.SetToolTip(this.comboBoxTypeOfPaperPlan, resources.GetString("comboBoxTypeOfPaperPlan.ToolTip"));
            // 
            // comboItem41
            // 
            resources.ApplyResources(this.comboItem41, "comboItem41");
            // 
            // comboItem42
            // 
            resources.ApplyResources(this.comboItem42, "comboItem42");
            // 
            // comboItem43
            // 
            resources.ApplyResources(this.comboItem43, "comboItem43");
            // 
            // drillingFourPages
            // 
            this.drillingFourPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.drillingFourPages.AutoCheckOnClick = true;
            this.drillingFourPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.drillingFourPages, "drillingFourPages");
            this.drillingFourPages.Name = "drillingFourPages";
            this.drillingFourPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxELectronicDifferences
            // 
            resources.ApplyResources(this.checkBoxELectronicDifferences, "checkBoxELectronicDifferences");
            this.checkBoxELectronicDifferences.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxELectronicDifferences.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxELectronicDifferences.Checked = true;
            this.checkBoxELectronicDifferences.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxELectronicDifferences.CheckValue = "Y";
            this.checkBoxELectronicDifferences.Name = "checkBoxELectronicDifferences";
            this.checkBoxELectronicDifferences.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // offsetFourPages
            // 
            this.offsetFourPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.offsetFourPages.AutoCheckOnClick = true;
            this.offsetFourPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.offsetFourPages, "offsetFourPages");
            this.offsetFourPages.Name = "offsetFourPages";
            this.offsetFourPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // tieupFourPages
            // 
            this.tieupFourPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tieupFourPages.AutoCheckOnClick = true;
            this.tieupFourPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.tieupFourPages, "tieupFourPages");
            this.tieupFourPages.Name = "tieupFourPages";
            this.tieupFourPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // drillingTwoPages
            // 
            this.drillingTwoPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.drillingTwoPages.AutoCheckOnClick = true;
            this.drillingTwoPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.drillingTwoPages, "drillingTwoPages");
            this.drillingTwoPages.Name = "drillingTwoPages";
            this.drillingTwoPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxOffset
            // 
            resources.ApplyResources(this.checkBoxOffset, "checkBoxOffset");
            this.checkBoxOffset.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxOffset.Checked = true;
            this.checkBoxOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOffset.CheckValue = "Y";
            this.checkBoxOffset.Name = "checkBoxOffset";
            this.checkBoxOffset.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // offsetTwoPages
            // 
            this.offsetTwoPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.offsetTwoPages.AutoCheckOnClick = true;
            this.offsetTwoPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.offsetTwoPages, "offsetTwoPages");
            this.offsetTwoPages.Name = "offsetTwoPages";
            this.offsetTwoPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // tieupTwoPages
            // 
            this.tieupTwoPages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tieupTwoPages.AutoCheckOnClick = true;
            this.tieupTwoPages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.tieupTwoPages, "tieupTwoPages");
            this.tieupTwoPages.Name = "tieupTwoPages";
            this.tieupTwoPages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // chargePlan4Pages
            // 
            this.chargePlan4Pages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.chargePlan4Pages.AutoCheckOnClick = true;
            this.chargePlan4Pages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.chargePlan4Pages, "chargePlan4Pages");
            this.chargePlan4Pages.Name = "chargePlan4Pages";
            this.chargePlan4Pages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // ChargePlan2Pages
            // 
            this.ChargePlan2Pages.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ChargePlan2Pages.AutoCheckOnClick = true;
            this.ChargePlan2Pages.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.ChargePlan2Pages, "ChargePlan2Pages");
            this.ChargePlan2Pages.Name = "ChargePlan2Pages";
            this.ChargePlan2Pages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxDrillingPlan
            // 
            resources.ApplyResources(this.checkBoxDrillingPlan, "checkBoxDrillingPlan");
            this.checkBoxDrillingPlan.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxDrillingPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDrillingPlan.Checked = true;
            this.checkBoxDrillingPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDrillingPlan.CheckValue = "Y";
            this.checkBoxDrillingPlan.Name = "checkBoxDrillingPlan";
            this.checkBoxDrillingPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxDrillingPlan.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            
            // 
            // checkBoxTieup
            // 
            resources.ApplyResources(this.checkBoxTieup, "checkBoxTieup");
            this.checkBoxTieup.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxTieup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxTieup.Checked = true;
            this.checkBoxTieup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTieup.CheckValue = "Y";
            this.checkBoxTieup.Name = "checkBoxTieup";
            this.checkBoxTieup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxTieup.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // checkBoxChargePlan
            // 
            resources.ApplyResources(this.checkBoxChargePlan, "checkBoxChargePlan");
            this.checkBoxChargePlan.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxChargePlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxChargePlan.Checked = true;
            this.checkBoxChargePlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxChargePlan.CheckValue = "Y";
            this.checkBoxChargePlan.Name = "checkBoxChargePlan";
            this.checkBoxChargePlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // expandablePanelPrintPlanGeneral
            // 
            resources.ApplyResources(this.expandablePanelPrintPlanGeneral, "expandablePanelPrintPlanGeneral");
            this.expandablePanelPrintPlanGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelPrintPlanGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintDynamicPressure);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintTheoreticalBench);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.panel4);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintPathLogger);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintHistogram);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonAddPic);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.comboBoxTypeOfPaper);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonEditTheoreticalBurdenSpacing);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxExplosiveOrdering);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintRows);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintCost);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintProfile);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.labelX5);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.button1ProfilePerPage);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonShowOnlyRealBoretrakReport);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxFitBooster);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxConnectionProfile);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxListExtraDet);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxDrillersReport);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxAccessoriesOrdering);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonDrillerReportOnlyWithDeviationInformation);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintMap);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxPrintFragmentation);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxDrillersLog);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonCheckPicture);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxBlastResume);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.buttonPrinChargeRuleScheme);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxBoreholeInformation);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxCommeents);
            this.expandablePanelPrintPlanGeneral.Controls.Add(this.checkBoxChargeRuleDesign);
            this.expandablePanelPrintPlanGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanelPrintPlanGeneral.Expanded = false;
            this.expandablePanelPrintPlanGeneral.ExpandedBounds = new System.Drawing.Rectangle(0, 0, 324, 364);
            this.expandablePanelPrintPlanGeneral.ExpandOnTitleClick = true;
            this.expandablePanelPrintPlanGeneral.HideControlsWhenCollapsed = true;
            this.expandablePanelPrintPlanGeneral.Name = "expandablePanelPrintPlanGeneral";
            this.expandablePanelPrintPlanGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelPrintPlanGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandablePanelPrintPlanGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelPrintPlanGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelPrintPlanGeneral.Style.GradientAngle = 90;
            this.expandablePanelPrintPlanGeneral.TitleHeight = 50;
            this.expandablePanelPrintPlanGeneral.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelPrintPlanGeneral.TitleStyle.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.expandablePanelPrintPlanGeneral.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelPrintPlanGeneral.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandablePanelPrintPlanGeneral.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanelPrintPlanGeneral.TitleStyle.ForeColor.Color = System.Drawing.Color.White;
            this.expandablePanelPrintPlanGeneral.TitleStyle.GradientAngle = 90;
            // 
            // checkBoxPrintDynamicPressure
            // 
            resources.ApplyResources(this.checkBoxPrintDynamicPressure, "checkBoxPrintDynamicPressure");
            this.checkBoxPrintDynamicPressure.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintDynamicPressure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintDynamicPressure.Name = "checkBoxPrintDynamicPressure";
            this.checkBoxPrintDynamicPressure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintTheoreticalBench
            // 
            resources.ApplyResources(this.checkBoxPrintTheoreticalBench, "checkBoxPrintTheoreticalBench");
            this.checkBoxPrintTheoreticalBench.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintTheoreticalBench.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintTheoreticalBench.Name = "checkBoxPrintTheoreticalBench";
            this.checkBoxPrintTheoreticalBench.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxPrintTheoreticalBench.CheckedChanged += new System.EventHandler(this.checkBoxPrintTheoreticalBench_CheckedChanged);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel4.Name = "panel4";
            // 
            // checkBoxPrintPathLogger
            // 
            resources.ApplyResources(this.checkBoxPrintPathLogger, "checkBoxPrintPathLogger");
            this.checkBoxPrintPathLogger.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintPathLogger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintPathLogger.Name = "checkBoxPrintPathLogger";
            this.checkBoxPrintPathLogger.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintHistogram
            // 
            resources.ApplyResources(this.checkBoxPrintHistogram, "checkBoxPrintHistogram");
            this.checkBoxPrintHistogram.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintHistogram.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintHistogram.Name = "checkBoxPrintHistogram";
            this.checkBoxPrintHistogram.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // buttonAddPic
            // 
            this.buttonAddPic.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAddPic.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonAddPic, "buttonAddPic");
            this.buttonAddPic.Name = "buttonAddPic";
            this.buttonAddPic.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonAddPic.Click += new System.EventHandler(this.buttonAddPic_Click);
            // 
            // comboBoxTypeOfPaper
            // 
            this.comboBoxTypeOfPaper.DisplayMember = "Text";
            this.comboBoxTypeOfPaper.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxTypeOfPaper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypeOfPaper.ForeColor = System.Drawing.Color.Black;
            this.comboBoxTypeOfPaper.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTypeOfPaper, "comboBoxTypeOfPaper");
            this.comboBoxTypeOfPaper.Items.AddRange(new object[] {
            this.comboItem9,
            this.comboItem10,
            this.comboItem11});
            this.comboBoxTypeOfPaper.Name = "comboBoxTypeOfPaper";
            this.comboBoxTypeOfPaper.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.comboBoxTypeOfPaper.Tag = "x";
            this.toolTip1.SetToolTip(this.comboBoxTypeOfPaper, resources.GetString("comboBoxTypeOfPaper.ToolTip"));
            this.comboBoxTypeOfPaper.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrintGrid_SelectedIndexChanged);
            // 
            // comboItem9
            // 
            resources.ApplyResources(this.comboItem9, "comboItem9");
            // 
            // comboItem10
            // 
            resources.ApplyResources(this.comboItem10, "comboItem10");
            // 
            // comboItem11
            // 
            resources.ApplyResources(this.comboItem11, "comboItem11");
            // 
            // buttonEditTheoreticalBurdenSpacing
            // 
            this.buttonEditTheoreticalBurdenSpacing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEditTheoreticalBurdenSpacing.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonEditTheoreticalBurdenSpacing, "buttonEditTheoreticalBurdenSpacing");
            this.buttonEditTheoreticalBurdenSpacing.Name = "buttonEditTheoreticalBurdenSpacing";
            this.buttonEditTheoreticalBurdenSpacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonEditTheoreticalBurdenSpacing.Click += new System.EventHandler(this.buttonEditTheoreticalBurdenSpacing_Click);
            // 
            // checkBoxExplosiveOrdering
            // 
            resources.ApplyResources(this.checkBoxExplosiveOrdering, "checkBoxExplosiveOrdering");
            this.checkBoxExplosiveOrdering.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxExplosiveOrdering.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxExplosiveOrdering.Checked = true;
            this.checkBoxExplosiveOrdering.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExplosiveOrdering.CheckValue = "Y";
            this.checkBoxExplosiveOrdering.Name = "checkBoxExplosiveOrdering";
            this.checkBoxExplosiveOrdering.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxExplosiveOrdering.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // checkBoxPrintRows
            // 
            resources.ApplyResources(this.checkBoxPrintRows, "checkBoxPrintRows");
            this.checkBoxPrintRows.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintRows.Checked = true;
            this.checkBoxPrintRows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintRows.CheckValue = "Y";
            this.checkBoxPrintRows.Name = "checkBoxPrintRows";
            this.checkBoxPrintRows.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintCost
            // 
            resources.ApplyResources(this.checkBoxPrintCost, "checkBoxPrintCost");
            this.checkBoxPrintCost.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintCost.Checked = true;
            this.checkBoxPrintCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintCost.CheckValue = "Y";
            this.checkBoxPrintCost.Name = "checkBoxPrintCost";
            this.checkBoxPrintCost.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintProfile
            // 
            resources.ApplyResources(this.checkBoxPrintProfile, "checkBoxPrintProfile");
            this.checkBoxPrintProfile.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintProfile.Checked = true;
            this.checkBoxPrintProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintProfile.CheckValue = "Y";
            this.checkBoxPrintProfile.Name = "checkBoxPrintProfile";
            this.checkBoxPrintProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // button1ProfilePerPage
            // 
            this.button1ProfilePerPage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button1ProfilePerPage.AutoCheckOnClick = true;
            this.button1ProfilePerPage.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button1ProfilePerPage, "button1ProfilePerPage");
            this.button1ProfilePerPage.Name = "button1ProfilePerPage";
            this.button1ProfilePerPage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // buttonShowOnlyRealBoretrakReport
            // 
            this.buttonShowOnlyRealBoretrakReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonShowOnlyRealBoretrakReport.AutoCheckOnClick = true;
            this.buttonShowOnlyRealBoretrakReport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonShowOnlyRealBoretrakReport, "buttonShowOnlyRealBoretrakReport");
            this.buttonShowOnlyRealBoretrakReport.Name = "buttonShowOnlyRealBoretrakReport";
            this.buttonShowOnlyRealBoretrakReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxFitBooster
            // 
            resources.ApplyResources(this.checkBoxFitBooster, "checkBoxFitBooster");
            this.checkBoxFitBooster.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxFitBooster.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxFitBooster.Name = "checkBoxFitBooster";
            this.checkBoxFitBooster.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxFitBooster.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // checkBoxConnectionProfile
            // 
            resources.ApplyResources(this.checkBoxConnectionProfile, "checkBoxConnectionProfile");
            this.checkBoxConnectionProfile.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxConnectionProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxConnectionProfile.Checked = true;
            this.checkBoxConnectionProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConnectionProfile.CheckValue = "Y";
            this.checkBoxConnectionProfile.Name = "checkBoxConnectionProfile";
            this.checkBoxConnectionProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxListExtraDet
            // 
            resources.ApplyResources(this.checkBoxListExtraDet, "checkBoxListExtraDet");
            this.checkBoxListExtraDet.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxListExtraDet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxListExtraDet.Name = "checkBoxListExtraDet";
            this.checkBoxListExtraDet.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxDrillersReport
            // 
            resources.ApplyResources(this.checkBoxDrillersReport, "checkBoxDrillersReport");
            this.checkBoxDrillersReport.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxDrillersReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDrillersReport.Checked = true;
            this.checkBoxDrillersReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDrillersReport.CheckValue = "Y";
            this.checkBoxDrillersReport.Name = "checkBoxDrillersReport";
            this.checkBoxDrillersReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxAccessoriesOrdering
            // 
            resources.ApplyResources(this.checkBoxAccessoriesOrdering, "checkBoxAccessoriesOrdering");
            this.checkBoxAccessoriesOrdering.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxAccessoriesOrdering.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxAccessoriesOrdering.Checked = true;
            this.checkBoxAccessoriesOrdering.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAccessoriesOrdering.CheckValue = "Y";
            this.checkBoxAccessoriesOrdering.Name = "checkBoxAccessoriesOrdering";
            this.checkBoxAccessoriesOrdering.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxAccessoriesOrdering.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // buttonDrillerReportOnlyWithDeviationInformation
            // 
            this.buttonDrillerReportOnlyWithDeviationInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDrillerReportOnlyWithDeviationInformation.AutoCheckOnClick = true;
            this.buttonDrillerReportOnlyWithDeviationInformation.Checked = true;
            this.buttonDrillerReportOnlyWithDeviationInformation.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonDrillerReportOnlyWithDeviationInformation, "buttonDrillerReportOnlyWithDeviationInformation");
            this.buttonDrillerReportOnlyWithDeviationInformation.Name = "buttonDrillerReportOnlyWithDeviationInformation";
            this.buttonDrillerReportOnlyWithDeviationInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintMap
            // 
            resources.ApplyResources(this.checkBoxPrintMap, "checkBoxPrintMap");
            this.checkBoxPrintMap.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintMap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintMap.Name = "checkBoxPrintMap";
            this.checkBoxPrintMap.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxPrintFragmentation
            // 
            resources.ApplyResources(this.checkBoxPrintFragmentation, "checkBoxPrintFragmentation");
            this.checkBoxPrintFragmentation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxPrintFragmentation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxPrintFragmentation.Name = "checkBoxPrintFragmentation";
            this.checkBoxPrintFragmentation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // checkBoxDrillersLog
            // 
            resources.ApplyResources(this.checkBoxDrillersLog, "checkBoxDrillersLog");
            this.checkBoxDrillersLog.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxDrillersLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDrillersLog.Name = "checkBoxDrillersLog";
            this.checkBoxDrillersLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // buttonCheckPicture
            // 
            this.buttonCheckPicture.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCheckPicture.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonCheckPicture, "buttonCheckPicture");
            this.buttonCheckPicture.Name = "buttonCheckPicture";
            this.buttonCheckPicture.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonCheckPicture.Symbol = "\uF059";
            this.buttonCheckPicture.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonCheckPicture.SymbolSize = 12F;
            this.buttonCheckPicture.Tag = "x";
            this.buttonCheckPicture.Click += new System.EventHandler(this.buttonCheckPicture_Click);
            
            // 
            // checkBoxBlastResume
            // 
            resources.ApplyResources(this.checkBoxBlastResume, "checkBoxBlastResume");
            this.checkBoxBlastResume.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxBlastResume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxBlastResume.Checked = true;
            this.checkBoxBlastResume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBlastResume.CheckValue = "Y";
            this.checkBoxBlastResume.Name = "checkBoxBlastResume";
            this.checkBoxBlastResume.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxBlastResume.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // buttonPrinChargeRuleScheme
            // 
            this.buttonPrinChargeRuleScheme.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPrinChargeRuleScheme.AutoCheckOnClick = true;
            this.buttonPrinChargeRuleScheme.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonPrinChargeRuleScheme, "buttonPrinChargeRuleScheme");
            this.buttonPrinChargeRuleScheme.Name = "buttonPrinChargeRuleScheme";
            this.buttonPrinChargeRuleScheme.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonPrinChargeRuleScheme.CheckedChanged += new System.EventHandler(this.buttonPrinChargeRuleScheme_CheckedChanged);
            // 
            // checkBoxBoreholeInformation
            // 
            resources.ApplyResources(this.checkBoxBoreholeInformation, "checkBoxBoreholeInformation");
            this.checkBoxBoreholeInformation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxBoreholeInformation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxBoreholeInformation.Checked = true;
            this.checkBoxBoreholeInformation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBoreholeInformation.CheckValue = "Y";
            this.checkBoxBoreholeInformation.Name = "checkBoxBoreholeInformation";
            this.checkBoxBoreholeInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxBoreholeInformation.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // checkBoxCommeents
            // 
            resources.ApplyResources(this.checkBoxCommeents, "checkBoxCommeents");
            this.checkBoxCommeents.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxCommeents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxCommeents.Checked = true;
            this.checkBoxCommeents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCommeents.CheckValue = "Y";
            this.checkBoxCommeents.Name = "checkBoxCommeents";
            this.checkBoxCommeents.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxCommeents.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // checkBoxChargeRuleDesign
            // 
            resources.ApplyResources(this.checkBoxChargeRuleDesign, "checkBoxChargeRuleDesign");
            this.checkBoxChargeRuleDesign.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.checkBoxChargeRuleDesign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxChargeRuleDesign.Checked = true;
            this.checkBoxChargeRuleDesign.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxChargeRuleDesign.CheckValue = "Y";
            this.checkBoxChargeRuleDesign.Name = "checkBoxChargeRuleDesign";
            this.checkBoxChargeRuleDesign.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.checkBoxChargeRuleDesign.CheckedChanged += new System.EventHandler(this.checkBoxExplosiveOrdering_CheckedChanged);
            // 
            // buttonOnlineLogo
            // 
            this.buttonOnlineLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOnlineLogo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOnlineLogo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            resources.ApplyResources(this.buttonOnlineLogo, "buttonOnlineLogo");
            this.buttonOnlineLogo.Name = "buttonOnlineLogo";
            this.buttonOnlineLogo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonOnlineLogo.Symbol = "\uF0C2";
            this.buttonOnlineLogo.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonOnlineLogo.SymbolSize = 13F;
            this.buttonOnlineLogo.Tag = "x";
            this.buttonOnlineLogo.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonOnlineLogo.Click += new System.EventHandler(this.buttonOnlineLogo_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPrint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonPrint.Image = global::WinFormsGraphicsDevice.Properties.Resources.application_pdf;
            this.buttonPrint.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonPrint.Tag = "x";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // comboBoxPreviewOption
            // 
            this.comboBoxPreviewOption.DisplayMember = "Text";
            this.comboBoxPreviewOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPreviewOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreviewOption.DropDownWidth = 150;
            this.comboBoxPreviewOption.ForeColor = System.Drawing.Color.Black;
            this.comboBoxPreviewOption.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPreviewOption, "comboBoxPreviewOption");
            this.comboBoxPreviewOption.Items.AddRange(new object[] {
            this.comboItem20,
            this.comboItem21,
            this.comboItem22,
            this.comboItem28,
            this.comboItem34,
            this.comboItem36,
            this.comboItem23,
            this.comboItem24,
            this.comboItem25,
            this.comboItem29,
            this.comboItem32,
            this.comboItem35,
            this.comboItem38,
            this.comboItem26,
            this.comboItem30,
            this.comboItem54,
            this.comboItem55,
            this.comboItem27,
            this.comboItem37,
            this.comboItem62});
            this.comboBoxPreviewOption.Name = "comboBoxPreviewOption";
            this.comboBoxPreviewOption.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.comboBoxPreviewOption.Tag = "x";
            this.comboBoxPreviewOption.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreviewOption_SelectedIndexChanged);
            this.comboBoxPreviewOption.SelectionChangeCommitted += new System.EventHandler(this.pdf_comboBoxPreviewOption_SelectionChangeCommitted);
            // 
            // comboItem20
            // 
            resources.ApplyResources(this.comboItem20, "comboItem20");
            // 
            // comboItem21
            // 
            resources.ApplyResources(this.comboItem21, "comboItem21");
            // 
            // comboItem22
            // 
            resources.ApplyResources(this.comboItem22, "comboItem22");
            // 
            // comboItem28
            // 
            resources.ApplyResources(this.comboItem28, "comboItem28");
            // 
            // comboItem34
            // 
            resources.ApplyResources(this.comboItem34, "comboItem34");
            // 
            // comboItem36
            // 
            resources.ApplyResources(this.comboItem36, "comboItem36");
            // 
            // comboItem23
            // 
            resources.ApplyResources(this.comboItem23, "comboItem23");
            // 
            // comboItem24
            // 
            resources.ApplyResources(this.comboItem24, "comboItem24");
            // 
            // comboItem25
            // 
            resources.ApplyResources(this.comboItem25, "comboItem25");
            // 
            // comboItem29
            // 
            resources.ApplyResources(this.comboItem29, "comboItem29");
            // 
            // comboItem32
            // 
            resources.ApplyResources(this.comboItem32, "comboItem32");
            // 
            // comboItem35
            // 
            resources.ApplyResources(this.comboItem35, "comboItem35");
            // 
            // comboItem38
            // 
            resources.ApplyResources(this.comboItem38, "comboItem38");
            // 
            // comboItem26
            // 
            resources.ApplyResources(this.comboItem26, "comboItem26");
            // 
            // comboItem30
            // 
            resources.ApplyResources(this.comboItem30, "comboItem30");
            // 
            // comboItem54
            // 
            resources.ApplyResources(this.comboItem54, "comboItem54");
            // 
            // comboItem55
            // 
            resources.ApplyResources(this.comboItem55, "comboItem55");
            // 
            // comboItem27
            // 
            resources.ApplyResources(this.comboItem27, "comboItem27");
            // 
            // comboItem37
            // 
            resources.ApplyResources(this.comboItem37, "comboItem37");
            // 
            // comboItem62
            // 
            resources.ApplyResources(this.comboItem62, "comboItem62");
            // 
            // buttonImportCompanyLogo
            // 
            this.buttonImportCompanyLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImportCompanyLogo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonImportCompanyLogo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            resources.ApplyResources(this.buttonImportCompanyLogo, "buttonImportCompanyLogo");
            this.buttonImportCompanyLogo.Name = "buttonImportCompanyLogo";
            this.buttonImportCompanyLogo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonImportCompanyLogo.Symbol = "\uF07C";
            this.buttonImportCompanyLogo.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonImportCompanyLogo.SymbolSize = 13F;
            this.buttonImportCompanyLogo.Tag = "x";
            this.buttonImportCompanyLogo.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonImportCompanyLogo.Click += new System.EventHandler(this.buttonImportCompanyLogo_Click);
            // 
            // buttonDeleteLogo
            // 
            this.buttonDeleteLogo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteLogo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonDeleteLogo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            resources.ApplyResources(this.buttonDeleteLogo, "buttonDeleteLogo");
            this.buttonDeleteLogo.Name = "buttonDeleteLogo";
            this.buttonDeleteLogo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonDeleteLogo.Symbol = "\uF00D";
            this.buttonDeleteLogo.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDeleteLogo.SymbolSize = 13F;
            this.buttonDeleteLogo.Tag = "x";
            this.buttonDeleteLogo.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDeleteLogo.Click += new System.EventHandler(this.buttonDeleteLogo_Click);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.ForeColor = System.Drawing.Color.DimGray;
            this.labelX4.Name = "labelX4";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // labelX19
            // 
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelX19, "labelX19");
            this.labelX19.Name = "labelX19";
            // 
            // superTabItemPrint
            // 
            this.superTabItemPrint.AttachedControl = this.superTabControlPanelPrintOptions;
            this.superTabItemPrint.GlobalItem = false;
            this.superTabItemPrint.KeyTips = "P";
            this.superTabItemPrint.Name = "superTabItemPrint";
            resources.ApplyResources(this.superTabItemPrint, "superTabItemPrint");
            this.superTabItemPrint.Click += new System.EventHandler(this.superTabItemPrint_Click);

            
            //
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.Center;
            this.superTabControlPanel2.Controls.Add(this.itemPanel1);
            this.superTabControlPanel2.Controls.Add(this.labelX3);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // itemPanel1
            // 
            resources.ApplyResources(this.itemPanel1, "itemPanel1");
            this.itemPanel1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Controls.Add(this.superTabControl2);
            this.itemPanel1.DragDropSupport = true;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.MultiLine = true;
            this.itemPanel1.Name = "itemPanel1";
            // 
            // superTabControl2
            // 
            this.superTabControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl2.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl2.ControlBox.MenuBox.Name = "";
            this.superTabControl2.ControlBox.Name = "";
            this.superTabControl2.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl2.ControlBox.MenuBox,
            this.superTabControl2.ControlBox.CloseBox});
            this.superTabControl2.Controls.Add(this.superTabControlPanel5);
            this.superTabControl2.Controls.Add(this.superTabControlPanel6);
            this.superTabControl2.Controls.Add(this.superTabControlPanel14);
            this.superTabControl2.Controls.Add(this.superTabControlPanel10);
        }
    }
}
