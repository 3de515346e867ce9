// The layer property controls' loaders: each shows its layer's current properties in the
// controls that its Apply button reads back.
using System;
using System.Globalization;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class PolylineLayerPropertiesControl
    {
        /// <summary>
        /// Copies the layer's current values into the controls, one control per property; with no
        /// layer it returns before touching anything, so the controls keep whatever they showed
        /// before.
        /// </summary>
        private void UpdateUi()
        {
            if (m_layer == null)
                return;

            // Raised before the first control is written and lowered only after the last, so it is
            // true for the whole time the controls change here and false once loading ends.
            m_bShouldTextCleared = true;
            // Both settings controls receive the objects returned by the layer's getters; the rest
            // of the method copies the flags and the z-index one to one.
            m_DisplaySettings.DisplaySettings = m_layer.DisplaySettings;
            m_HighlightDisplaySettings.DisplaySettings = m_layer.HighlightDisplaySettings;
            m_InspectableCheckbox.Checked = m_layer.Inspectable;
            m_ClickableCheckbox.Checked = m_layer.Clickable;
            m_DoubleClickableCheckbox.Checked = m_layer.DoubleClickable;
            m_VisibleCheckbox.Checked = m_layer.Visible;
            m_DraggableCheckbox.Checked = m_layer.Draggable;
            m_EditableCheckbox.Checked = m_layer.Editable;
            // Formatted with the invariant culture so the text does not follow the user's regional
            // settings; a ZIndex of 0 shows as "0" and -3 as "-3".
            m_ZIndexTextbox.Text = m_layer.ZIndex.ToString(CultureInfo.InvariantCulture);
            m_ApplyButton.Text = m_sApply;
            m_bShouldTextCleared = false;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class ClusterableCharPinLayerPropertiesControl
    {
        /// <summary>
        /// Fills the controls of both the cluster tabs and the single-pin tabs from the layer, then
        /// clears the error label; a null layer leaves every control unchanged.
        /// </summary>
        private void InitializeUi()
        {
            if (_layer == null)
                return;

            // _showLegacyUIElements is true exactly while the controls are being filled and is
            // false again at the end.
            _showLegacyUIElements = true;
            _clusterDisplaySettingsControl.DisplaySettings = _layer.ClusterDisplaySettings;
            _clusterDisplaySettingsHighlightControl.DisplaySettings = _layer.ClusterHighlightDisplaySettings;
            _clusterInspectableCheckBox.Checked = _layer.ClusterInspectable;
            // _showPinDataLabelCheckBox is loaded from ClusterClickable; further down,
            // _callOutInfoImplementedCheckBox is loaded from Clickable, _showCheckBox from Visible
            // and _showDragHandlesCheckBox from Draggable.
            _showPinDataLabelCheckBox.Checked = _layer.ClusterClickable;
            _charPinDisplaySettingsControl.DisplaySettings = _layer.DisplaySettings;
            _highlightedDisplaySettingsControl.DisplaySettings = _layer.HighlightDisplaySettings;
            _showDescriptionCheckBox.Checked = _layer.ShowDescription;
            _inspectableCheckBox.Checked = _layer.Inspectable;
            _callOutInfoImplementedCheckBox.Checked = _layer.Clickable;
            _doubleClickableCheckBox.Checked = _layer.DoubleClickable;
            _showCheckBox.Checked = _layer.Visible;
            _showDragHandlesCheckBox.Checked = _layer.Draggable;
            _zIndexTextBox.Text = _layer.ZIndex.ToString(CultureInfo.InvariantCulture);
            _applyButton.Text = _applyButtonText;
            // Clearing the label keeps a message from an earlier failure from appearing next to
            // the freshly loaded values.
            _errorLabel.Text = string.Empty;
            _showLegacyUIElements = false;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class ClusterableBallPinLayerPropertiesControl
    {
        /// <summary>
        /// Loads the same properties as the char pin control, but sets no apply button text; a null
        /// layer leaves the controls as they are.
        /// </summary>
        private void ShowLayerProperties()
        {
            if (layer == null)
                return;

            // isLoading is true only between these two assignments, which cover every control
            // write in the method.
            isLoading = true;
            clusterDisplaySettingsControl.DisplaySettings = layer.ClusterDisplaySettings;
            clusterHighlightDisplaySettingsControl.DisplaySettings = layer.ClusterHighlightDisplaySettings;
            clusterInspectableCheckBox.Checked = layer.ClusterInspectable;
            clusterClickableCheckBox.Checked = layer.ClusterClickable;
            markerDisplaySettingsControl.DisplaySettings = layer.DisplaySettings;
            markerHighlightDisplaySettingsControl.DisplaySettings = layer.HighlightDisplaySettings;
            showDescriptionCheckBox.Checked = layer.ShowDescription;
            inspectableCheckBox.Checked = layer.Inspectable;
            clickableCheckBox.Checked = layer.Clickable;
            doubleClickableCheckBox.Checked = layer.DoubleClickable;
            visibleCheckBox.Checked = layer.Visible;
            draggableCheckBox.Checked = layer.Draggable;
            zIndexTextBox.Text = layer.ZIndex.ToString(CultureInfo.InvariantCulture);
            errorLabel.Text = string.Empty;
            isLoading = false;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class ClusterableBubblePinLayerPropertiesControl
    {
        /// <summary>
        /// Shows the layer's display settings, cluster settings and flags.
        /// </summary>
        private void LoadLayerProperties()
        {
            if (this.layer == null)
                return;

            // suppressDirty is held true while the controls are filled and set back to false at
            // the end.
            this.suppressDirty = true;
            this.bubblePinDisplaySettingsControlNeutral.DisplaySettings = this.layer.DisplaySettings;
            this.bubblePinDisplaySettingsControlSelected.DisplaySettings = this.layer.HighlightDisplaySettings;
            this.clusterDisplaySettingsControlNeutral.DisplaySettings = this.layer.ClusterDisplaySettings;
            this.clusterDisplaySettingsControlSelected.DisplaySettings = this.layer.ClusterHighlightDisplaySettings;
            // Only Clickable, Visible and Draggable are loaded, matching the three flags
            // UpdateApplyButton writes back; this control has no inspectable, double-click,
            // description or z-index setting.
            this.cbIsClickable.Checked = this.layer.Clickable;
            this.cbIsVisible.Checked = this.layer.Visible;
            this.cbAreClusteringPinsMovable.Checked = this.layer.Draggable;
            this.txtStatus.Text = string.Empty;
            this.btnApply.Text = applyButtonText;
            this.suppressDirty = false;
        }

        /// <summary>
        /// Shows the cluster settings while the title content is on.
        /// </summary>
        private void TitleChanged(object sender, ContentChangedEventArgs e)
        {
            // The tab control is shown when e.Added is true and hidden when it is false, so
            // removing the title content also hides the cluster settings.
            this.tabControlClusterStates.Visible = e.Added;
        }

        /// <summary>
        /// Applies the controls to the layer and reports the change.
        /// </summary>
        private void UpdateApplyButton(object sender, EventArgs e)
        {
            // With no layer the method returns without a status message, and nothing is saved.
            if (this.layer == null)
                return;

            try
            {
                // All four controls save their UI state before any layer property is written, so
                // an exception from any save leaves the layer unchanged, and the DisplaySettings
                // below are read only after every save.
                this.bubblePinDisplaySettingsControlNeutral.SaveDisplaySettingsFromUi();
                this.bubblePinDisplaySettingsControlSelected.SaveDisplaySettingsFromUi();
                this.clusterDisplaySettingsControlNeutral.SaveDisplaySettingsFromUi();
                this.clusterDisplaySettingsControlSelected.SaveDisplaySettingsFromUi();
                // BubblePinLayer's setters ignore a null value and otherwise clear each marker's
                // own settings for that mode.
                this.layer.DisplaySettings = this.bubblePinDisplaySettingsControlNeutral.DisplaySettings;
                this.layer.HighlightDisplaySettings = this.bubblePinDisplaySettingsControlSelected.DisplaySettings;
                this.layer.ClusterDisplaySettings = this.clusterDisplaySettingsControlNeutral.DisplaySettings;
                this.layer.ClusterHighlightDisplaySettings = this.clusterDisplaySettingsControlSelected.DisplaySettings;
                // If a setter throws partway, the properties assigned before it keep their new
                // values.
                this.layer.Clickable = this.cbIsClickable.Checked;
                this.layer.Visible = this.cbIsVisible.Checked;
                this.layer.Draggable = this.cbAreClusteringPinsMovable.Checked;
                this.btnApply.Text = applyButtonText;
                // Raised only after every assignment has succeeded; an exception from a subscriber
                // is also caught below and shown in txtStatus.
                this.LayerPropertiesChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception exception)
            {
                // The exception's message is the only report of a failed apply, and the event is
                // not raised in that case.
                this.txtStatus.Text = exception.Message;
            }
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class ClusterableDotPinLayerPropertiesControl
    {
        /// <summary>
        /// Shows the layer's flags, z-index and display settings in the controls.
        /// </summary>
        private void SetInput()
        {
            // A null layer returns before updatingInput is set, so the flag and every control stay
            // as they were.
            if (clusterableDotPinLayer == null)
                return;

            // updatingInput stays true while the flags, the z-index and all four display settings
            // controls are written, and becomes false only after the exception label is cleared.
            updatingInput = true;
            _visibleCheckBox.Checked = clusterableDotPinLayer.Visible;
            _inspectableCheckBox.Checked = clusterableDotPinLayer.Inspectable;
            _clickableCheckBox.Checked = clusterableDotPinLayer.Clickable;
            _draggableCheckBox.Checked = clusterableDotPinLayer.Draggable;
            _doubleClickableCheckBox.Checked = clusterableDotPinLayer.DoubleClickable;
            _showDescriptionCheckBox.Checked = clusterableDotPinLayer.ShowDescription;
            _clusterClickableCheckBox.Checked = clusterableDotPinLayer.ClusterClickable;
            _clusterInspectableCheckBox.Checked = clusterableDotPinLayer.ClusterInspectable;
            _zIndexTextBox.Text = clusterableDotPinLayer.ZIndex.ToString(CultureInfo.InvariantCulture);
            _dotPinDisplaySettingsControl.DisplaySettings = clusterableDotPinLayer.DisplaySettings;
            _highlightDotPinDisplaySettingsControl.DisplaySettings = clusterableDotPinLayer.HighlightDisplaySettings;
            _clusterDisplaySettingsControl.DisplaySettings = clusterableDotPinLayer.ClusterDisplaySettings;
            _highlightClusterDisplaySettingsControl.DisplaySettings = clusterableDotPinLayer.ClusterHighlightDisplaySettings;
            _labelLabelException.Text = string.Empty;
            updatingInput = false;
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class HeatmapLayerPropertiesControl
    {
        /// <summary>
        /// Applies the display settings and visibility to the layer and reports the change.
        /// </summary>
        private void ApplyButtonClick(object sender, EventArgs e)
        {
            // The label is cleared before the null check, so with no layer the click ends with an
            // empty label and no other change.
            LayerPropertiesLabel.Text = "";
            if (_layer == null)
                return;

            try
            {
                // Both controls save before either is copied, so a failed save leaves the layer
                // untouched.
                DisplaySettingsControl1.SaveDisplaySettingsFromUi();
                HighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _layer.DisplaySettings = DisplaySettingsControl1.DisplaySettings;
                _layer.HighlightDisplaySettings = HighlightDisplaySettingsControl.DisplaySettings;
                // Visible is the only flag applied; HeatmapLayer's Visible setter passes the value
                // on to every heatmap in its collection.
                _layer.Visible = VisibleCheckBox.Checked;
                ApplyButton.Text = Internationalization.Resources.Apply;
                LayerPropertiesChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception exception)
            {
                LayerPropertiesLabel.Text = exception.Message;
            }
        }
    }

    public partial class PolygonLayerPropertiesControl
    {
        /// <summary>
        /// Applies the controls to the layer and reports the change; a z-index that is not a
        /// whole number of zero or more is refused.
        /// </summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            // The note is cleared first, so each click shows only the outcome of that click.
            this.noteLabel.Text = "";
            if (this.layer == null)
            {
                this.noteLabel.Text = "No layer selected.";
                return;
            }

            // Checked before the try block, so a refused z-index changes nothing on the layer.
            // int.TryParse uses the current culture and allows surrounding spaces and a leading
            // sign: " 7 " gives 7 and is applied, and "-1" parses but is refused. "2.5", an empty
            // box and "3000000000", which is beyond int, all fail to parse.
            if (!int.TryParse(this.zIndexTextBox.Text, out int zIndex) || zIndex < 0)
            {
                this.noteLabel.Text = "The z-index must be a whole number of zero or more.";
                return;
            }

            try
            {
                // Both settings controls save before any assignment, so an exception here leaves
                // the layer as it was.
                this.displaySettingsControl.SaveDisplaySettingsFromUi();
                this.highlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                this.layer.DisplaySettings = this.displaySettingsControl.DisplaySettings;
                this.layer.HighlightDisplaySettings = this.highlightDisplaySettingsControl.DisplaySettings;
                this.layer.Inspectable = this.inspectableCheckBox.Checked;
                this.layer.Visible = this.visibleCheckBox.Checked;
                this.layer.Clickable = this.clickableCheckBox.Checked;
                this.layer.DoubleClickable = this.doubleClickableCheckBox.Checked;
                this.layer.Draggable = this.draggableCheckBox.Checked;
                this.layer.Editable = this.editableCheckBox.Checked;
                // The z-index parsed above is written last, after the flags.
                this.layer.ZIndex = zIndex;
                this.applyButton.Text = "";
                // Raised only when every step above has succeeded.
                this.LayerPropertiesChanged?.Invoke(this, new EventArgs());
            }
            catch (Exception exception)
            {
                // Assignments made before the failing step are not rolled back.
                this.noteLabel.Text = exception.Message;
            }
        }
    }
}
