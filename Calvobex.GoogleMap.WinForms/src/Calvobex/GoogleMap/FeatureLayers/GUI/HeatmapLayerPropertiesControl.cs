/*
 * A WinForms control for editing a heatmap layer's display settings, highlight display settings
 * and visibility. Setting Layer copies the layer's values into two HeatmapDisplaySettingsControl
 * editors and a check box. Any edit in them switches the Apply button to unsaved text. The Reset
 * button reloads from the layer, which discards edits.
 */
using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	public partial class HeatmapLayerPropertiesControl : UserControl
	{
		public event EventHandler LayerPropertiesChanged;

		private const string ApplyText = "Apply";

		private HeatmapLayer _layer;
		/// <summary>
		/// True only while LoadLayerProps fills the editors, so the change events that filling
		/// raises do not mark the form unsaved.
		/// </summary>
		private bool _layerDirty;

		public HeatmapLayer Layer
		{
			get
			{
				return _layer;
			}
			set
			{
				_layer = value;
				// A null layer only clears the status label and leaves the editors showing their
				// previous values.
				LoadLayerProps();
			}
		}

		public HeatmapLayerPropertiesControl()
		{
			InitializeComponent();
			DisplaySettingsControl1.DisplaySettingsChanged += DisplaySettingsControlDisplaySettingsChanged;
			HighlightDisplaySettingsControl.DisplaySettingsChanged += DisplaySettingsControlDisplaySettingsChanged;

			ApplyButton.Click += ApplyButtonClick;
			ExportButton.Click += ExportButtonClick;
			VisibleCheckBox.CheckedChanged += DisplaySettingsControlDisplaySettingsChanged;

			_layerDirty = false;
		}

		private void LoadLayerProps()
		{
			LayerPropertiesLabel.Text = "";
			if (_layer == null)
			{
				LayerPropertiesLabel.Text = "";
				return;
			}

			_layerDirty = true;
			ApplyButton.Text = Internationalization.Resources.Apply;
			DisplaySettingsControl1.DisplaySettings = _layer.DisplaySettings;
			HighlightDisplaySettingsControl.DisplaySettings = _layer.HighlightDisplaySettings;
			VisibleCheckBox.Checked = _layer.Visible;
			_layerDirty = false;
		}

		private void DisplaySettingsControlDisplaySettingsChanged(object sender, EventArgs e)
		{
			if (_layerDirty)
			{
				return;
			}

			// Stays in the unsaved state until the next LoadLayerProps restores the plain Apply
			// text.
			ApplyButton.Text = Internationalization.Resources.ApplyUnsaved;
		}

		private void ExportButtonClick(object sender, EventArgs e)
		{
			// Discards pending edits by reloading every editor from the current layer.
			LoadLayerProps();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
