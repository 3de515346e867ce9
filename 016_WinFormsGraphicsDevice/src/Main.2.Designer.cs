using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        private Label name;
        private DevComponents.Editors.DoubleInput doubleInputDistanceDynamicPressure;
        private DevComponents.Editors.DoubleInput doubleInputHoleLenghtDynamicPressure;
        private System.Windows.Forms.DataGridView dataGridViewDynamicPressure;
        private DevComponents.Editors.DoubleInput doubleInputExplosiveLenghtDynamicPressure;
        private ComboBox comboBoxLithologyDynamicPressure;
        private ComboBox comboBoxDrillerDynamicPressure;
        private ComboBox comboBoxExplosiveDynamicPressure;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxNameDynamicPressure;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesLength;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesWeight;
        private System.Windows.Forms.DataGridView dataGridViewAccessories;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesDiscount;
        private DevComponents.Editors.DoubleInput doubleInputAccessoriesPrice;
        private CheckBox checkBoxAccessoryNullVolume;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxAccessoriesName;
    }
        
}
