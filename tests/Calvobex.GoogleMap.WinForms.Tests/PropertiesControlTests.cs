/*
 * Tests the WinForms property controls. The constructor sets the private static resourceMan field
 * of the library's Resources class to a manager that returns a blank 16 by 16 bitmap for every
 * name, and Dispose clears it again, so this happens around each test. Because that field is
 * static and shared, these tests run in a collection with parallelization disabled. Private fields
 * of each control are read by reflection. Controls that need real visibility are shown on a form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.GUI;
using Calvobex.GoogleMap.GUI;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    [CollectionDefinition("Blank resource images", DisableParallelization = true)]
    public class BlankResourceImagesCollection
    {
    }

    /// <summary>
    /// The library's images are not in this tree, so while these tests run its resource manager
    /// gives a blank image for each, as Resources.Placeholders.cs does for the others.
    /// </summary>
    [Collection("Blank resource images")]
    public class PropertiesControlTests : IDisposable
    {
        private static readonly FieldInfo ResourceManagerField =
            typeof(Calvobex.GoogleMap.Properties.Resources).GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);

        private sealed class BlankImages : ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture)
            {
                return new Bitmap(16, 16);
            }
        }

        public PropertiesControlTests()
        {
            ResourceManagerField.SetValue(null, new BlankImages());
        }

        public void Dispose()
        {
            // Clears the replacement so that tests outside this collection do not get blank
            // images.
            ResourceManagerField.SetValue(null, null);
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. A misspelled name gives a null FieldInfo and
            // then a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Shows the control on a new form so that Visible reflects real display. The caller
        /// disposes the form.
        /// </summary>
        private static Form Shown(Control control)
        {
            var form = new Form();
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        private static void AssertSameRow(TableLayoutPanel table, Control label, Control input)
        {
            Assert.Equal(table.GetRow(label), table.GetRow(input));
        }

        [Fact]
        public void CircleInputsSitBesideTheirOwnLabels()
        {
            var control = new CircleDisplaySettingsControl();
            var table = Field<TableLayoutPanel>(control, "tableLayoutPanel");

            AssertSameRow(table, Field<Label>(control, "labelFillColorTitle"), Field<ColorPicker>(control, "colorPickerFillColor"));
            AssertSameRow(table, Field<Label>(control, "labelStrokeColor"), Field<ColorPicker>(control, "colorPickerStrokeColor"));
            // The title label and the value label must show different text.
            Assert.NotEqual(Field<Label>(control, "labelStrokeWeightTitle").Text, Field<Label>(control, "labelStrokeWeight").Text);
        }

        [Fact]
        public void TurningOnBallPinClusterContentShowsTheClusterSettings()
        {
            var control = new ClusterableBallPinLayerPropertiesControl();
            using (Shown(control))
            {
                Field<ContentControl>(control, "clusterContentControl").SetContent(true);

                Assert.True(Field<TabControl>(control, "clusterTabControl").Visible);
            }
        }

        [Fact]
        public void TheHeatmapButtonThatDiscardsEditsIsLabelledReset()
        {
            var control = new HeatmapLayerPropertiesControl { Layer = new HeatmapLayer(null, "heat") };
            using (Shown(control))
            {
                var visible = Field<CheckBox>(control, "VisibleCheckBox");
                // Flips the check box from its starting state, so the test works whatever that
                // state is.
                bool shown = visible.Checked;
                visible.Checked = !shown;
                var button = Field<Button>(control, "ExportButton");

                // The button must undo the edit and put the check box back to its starting state.
                button.PerformClick();

                Assert.Equal(shown, visible.Checked);
                Assert.Equal("Reset", button.Text);
            }
        }

        [Fact]
        public void RectangleFlagCheckBoxesSitBesideTheirOwnLabels()
        {
            var control = new RectangleLayerPropertiesControl();
            var table = Field<TableLayoutPanel>(control, "attributesAndSettingsTableLayoutPanel");

            AssertSameRow(table, Field<Label>(control, "clickableLabel"), Field<CheckBox>(control, "clickableCheckBox"));
            AssertSameRow(table, Field<Label>(control, "doubleClickableLabel"), Field<CheckBox>(control, "doubleClickableCheckBox"));
        }
    }
}
