using System.Windows.Forms;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Panel over the 3D view with one switch: on shows the planned IREDES holes, off the quality
    /// holes. The MWD view turns it off, since MWD data belongs to the quality holes.
    /// </summary>
    public class IRedesControl : ToolBoxPanel
    {
        private IRedesControlViewModel model;
        private CheckBox switchButton;
        private Label labelCount;
        private bool updating;

        public IRedesControl(Main Main, IRedesControlViewModel model) : base(Main, "IREDES holes")
        {
            this.model = model;
            switchButton = new CheckBox { Appearance = Appearance.Button, Width = 180, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            labelCount = new Label { AutoSize = true };
            switchButton.CheckedChanged += (s, e) =>
            {
                if (!updating)
                {
                    model.SelectHoleByType(switchButton.Checked ? PlanOrQual.Plan : PlanOrQual.Qual);
                }
            };
            body.Controls.Add(switchButton);
            body.Controls.Add(labelCount);
            showType(model.SelectedTypeDrill);
        }

        /// <summary>
        /// Shows the quality holes; the view model sets the switch back through showType.
        /// </summary>
        public void setSwitchButtonFalse()
        {
            model.SelectHoleByType(PlanOrQual.Qual);
        }

        /// <summary>
        /// Sets the switch to the kind shown, without selecting it again.
        /// </summary>
        public void showType(PlanOrQual type)
        {
            updating = true;
            switchButton.Checked = type != PlanOrQual.Qual;
            switchButton.Text = switchButton.Checked ? "Showing planned holes" : "Showing quality holes";
            labelCount.Text = "Planned: " + model.HolesPlan.Count + "   Quality: " + model.HolesQuality.Count;
            updating = false;
        }
    }
}
