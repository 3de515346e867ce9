/*
 * A user control for editing a clusterable bubble pin layer. Assigning Layer stores the layer and
 * refills the controls through LoadLayerProperties, and the Browse button triggers the same
 * reload. Checkbox, status text and display-settings edits go to DirtyIfChanged, which marks the
 * Apply button as pending. Apply clicks and GeoJSON URL edits go to UpdateApplyButton instead. The
 * cluster-state tabs start hidden.
 */
using System;
using System.Windows.Forms;

using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	public partial class ClusterableBubblePinLayerPropertiesControl : UserControl
	{
		public event EventHandler LayerPropertiesChanged;
		private const string applyButtonText = "Apply";

		private ClusterableBubblePinLayer layer;
		public ClusterableBubblePinLayer Layer
		{
			get
			{
				return this.layer;
			}
			set
			{
				// Every assignment reloads the controls, even when the same layer or null is
				// assigned again.
				this.layer = value;
				LoadLayerProperties();
			}
		}
		/// <summary>
		/// While true, DirtyIfChanged ignores change events, so controls can be filled without
		/// marking them pending.
		/// </summary>
		private bool suppressDirty;

		public ClusterableBubblePinLayerPropertiesControl()
		{
			InitializeComponent();

			// A Browse click reloads from the current layer, overwriting any edits not yet
			// applied.
			this.btnBrowse.Click				+= new EventHandler( this.ClickSetButton );
			this.ccName.ContentChanged		+= new EventHandler<ContentChangedEventArgs>( this.TitleChanged );

			this.cbMarkerCacheEnabled.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbUseCustomIsHidden.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbAreClusteringPinsMovable.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbIsClickable.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbMarkerMinZoomLevelUnlimited.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbIsHidden.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbIsVisible.CheckedChanged		+= new EventHandler( this.DirtyIfChanged );
			this.cbMarkerMaxZoomLevelUnlimited.CheckedChanged     += new EventHandler( this.DirtyIfChanged );

			this.btnApply.Click				+= new EventHandler( this.UpdateApplyButton );
			this.ccMarkerGeoJSONUrl.ContentChanged		+= new EventHandler<ContentChangedEventArgs>( this.UpdateApplyButton );
			this.txtStatus.TextChanged		+= new EventHandler( this.DirtyIfChanged );
			this.bubblePinDisplaySettingsControlNeutral.DisplaySettingsChanged += new EventHandler( this.DirtyIfChanged );
			this.bubblePinDisplaySettingsControlSelected.DisplaySettingsChanged	+= new EventHandler( this.DirtyIfChanged );
			this.clusterDisplaySettingsControlNeutral.DisplaySettingsChanged += new EventHandler( this.DirtyIfChanged );
			this.clusterDisplaySettingsControlSelected.DisplaySettingsChanged += new EventHandler( this.DirtyIfChanged );

			this.tabControlClusterStates.Visible = false;
			this.ccMarkerGeoJSONUrl.SetContent( false );
			// Cleared as the last step, so any edit made after construction marks the form
			// pending.
			this.suppressDirty = false;
		}

		private void DirtyIfChanged( object sender, EventArgs e )
		{
			if( this.suppressDirty ) return;

			// The asterisk only flags that something changed, so repeated edits give the same
			// text.
			this.btnApply.Text = "Apply *";
		}

		private void ClickSetButton( object sender, EventArgs e )
		{
			this.LoadLayerProperties();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
