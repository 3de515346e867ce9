// Texts of ClusterableFoamPinLayerPropertiesControl (its .resx strings are not in the tree): each
// is taken from the name it is asked for.
namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// Static holder of const strings. Because they are const, each value is copied into the code
    /// that uses it when that code is compiled, so a changed value takes effect only after the
    /// using code is rebuilt.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Apart from the names ending in Name, each value is its constant's name split into words
        /// at the capitals, with ZIndex kept whole, as ApplyDone gives "Apply Done" and
        /// ErrorInvalidZIndex gives "Error Invalid ZIndex".
        /// </summary>
        internal const string ApplyDone = "Apply Done";
        internal const string ApplyPending = "Apply Pending";
        /// <summary>
        /// Arial, Draggable and Visible are single words, so both naming patterns give the same
        /// value for them.
        /// </summary>
        internal const string Arial = "Arial";
        /// <summary>
        /// Several texts come in pairs, such as ButtonApply and ButtonApplyText, whose values
        /// differ only by the trailing word.
        /// </summary>
        internal const string ButtonApply = "Button Apply";
        internal const string ButtonApplyText = "Button Apply Text";
        internal const string ButtonUndo = "Button Undo";
        internal const string ButtonUndoText = "Button Undo Text";
        internal const string CheckBox = "Check Box";
        /// <summary>
        /// Constants whose names end in Name hold exactly their own name with no spaces, like
        /// CheckBoxClickableName here.
        /// </summary>
        internal const string CheckBoxClickableName = "CheckBoxClickableName";
        internal const string CheckBoxDoubleClickableName = "CheckBoxDoubleClickableName";
        internal const string CheckBoxInspectableName = "CheckBoxInspectableName";
        internal const string ClusterClickable = "Cluster Clickable";
        internal const string ClusterHighlightSettingsName = "ClusterHighlightSettingsName";
        internal const string ClusterHighlightSettingsTitle = "Cluster Highlight Settings Title";
        internal const string ClusterInspectable = "Cluster Inspectable";
        internal const string ClusterSettingsName = "ClusterSettingsName";
        internal const string ClusterSettingsTitle = "Cluster Settings Title";
        internal const string ControlName = "ControlName";
        internal const string DescriptionName = "DescriptionName";
        internal const string DescriptionTitle = "Description Title";
        internal const string Draggable = "Draggable";
        /// <summary>
        /// The two z-index errors here and the two no-layer errors below are separate constants
        /// with distinct values.
        /// </summary>
        internal const string ErrorInvalidZIndex = "Error Invalid ZIndex";
        internal const string ErrorMissingZIndex = "Error Missing ZIndex";
        internal const string ErrorNoLayer = "Error No Layer";
        internal const string ErrorNoLayerToApply = "Error No Layer To Apply";
        internal const string FoamHighlightSettingsName = "FoamHighlightSettingsName";
        internal const string FoamSettingsName = "FoamSettingsName";
        internal const string GroupBoxName = "GroupBoxName";
        internal const string GroupBoxText = "Group Box Text";
        internal const string LabelClickable = "Label Clickable";
        internal const string LabelClickableName = "LabelClickableName";
        internal const string LabelClusterClickable = "Label Cluster Clickable";
        internal const string LabelClusterClickableName = "LabelClusterClickableName";
        internal const string LabelClusterInspectable = "Label Cluster Inspectable";
        internal const string LabelClusterInspectableName = "LabelClusterInspectableName";
        internal const string LabelDoubleClickable = "Label Double Clickable";
        internal const string LabelDoubleClickableName = "LabelDoubleClickableName";
        internal const string LabelDraggable = "Label Draggable";
        internal const string LabelDraggableName = "LabelDraggableName";
        internal const string LabelErrorName = "LabelErrorName";
        internal const string LabelErrorText = "Label Error Text";
        internal const string LabelInspectable = "Label Inspectable";
        internal const string LabelInspectableName = "LabelInspectableName";
        internal const string LabelShowDescription = "Label Show Description";
        internal const string LabelShowDescriptionName = "LabelShowDescriptionName";
        internal const string LabelVisible = "Label Visible";
        internal const string LabelVisibleName = "LabelVisibleName";
        internal const string LabelZIndex = "Label ZIndex";
        internal const string LabelZIndexName = "LabelZIndexName";
        internal const string ShowDescription = "Show Description";
        /// <summary>
        /// The tab control and tab page entries follow the same two patterns: the Name values have
        /// no spaces, and the Text values are split into words.
        /// </summary>
        internal const string TabControlClusterName = "TabControlClusterName";
        internal const string TabControlFoamName = "TabControlFoamName";
        internal const string TabPageClusterDefaultName = "TabPageClusterDefaultName";
        internal const string TabPageClusterDefaultText = "Tab Page Cluster Default Text";
        internal const string TabPageClusterHighlightName = "TabPageClusterHighlightName";
        internal const string TabPageClusterHighlightText = "Tab Page Cluster Highlight Text";
        internal const string TabPageDefaultName = "TabPageDefaultName";
        internal const string TabPageDefaultText = "Tab Page Default Text";
        internal const string TabPageHighlightName = "TabPageHighlightName";
        internal const string TabPageHighlightText = "Tab Page Highlight Text";
        internal const string TableLayoutName = "TableLayoutName";
        internal const string TextBoxZIndex = "Text Box ZIndex";
        internal const string TitleName = "TitleName";
        /// <summary>
        /// TitleTitle also follows the split pattern, giving "Title Title" with the word repeated.
        /// </summary>
        internal const string TitleTitle = "Title Title";
        internal const string Visible = "Visible";
    }
}
