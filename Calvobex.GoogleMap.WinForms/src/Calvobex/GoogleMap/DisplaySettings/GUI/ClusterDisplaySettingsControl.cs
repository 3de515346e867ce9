/*
 * A WinForms user control for editing the colours of five cluster size classes in a
 * ClusterDisplaySettings object. Each of five ColorPicker controls is paired with one
 * ClusterSizeOption value. Assigning DisplaySettings copies the incoming values into the control's
 * own settings object and pushes them into the pickers. A user change in any picker raises
 * DisplaySettingsChanged. The pickers' colours reach the settings object only when
 * SaveDisplaySettingsFromUi is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    /// <summary>
    ///   Designiert die <see cref="ClusterDisplaySettings" />
    ///   eines <see cref="GMap" />-Steuerelements.
    /// </summary>
    public class ClusterDisplaySettingsControl : UserControl
    {
        #region Ereignisse

        /// <summary>
        ///   Tritt auf, wenn eine Farbe in der Anzeige geändert wurde.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        #endregion


        /// <summary>
        ///   Der angezeigte Titel in <see cref="Text" />.
        /// </summary>
        public string Title
        {
            // The title is stored only as the group box caption; there is no separate backing
            // field.
            get { return this.groupControls.Text; }
            set { this.groupControls.Text = value; }
        }


        #region Konstruktor

        /// <summary>
        ///   Initialisiert ein Objekt der Klasse
        ///   <see cref="ClusterDisplaySettingsControl" />.
        /// </summary>
        public ClusterDisplaySettingsControl()
        {
            InitializeComponent();

            // The field is readonly, so every read of DisplaySettings returns this same instance
            // for the control's whole lifetime.
            this.settings = new ClusterDisplaySettings();
            this.isUpdating = false;

            // All five pickers share one handler, so DisplaySettingsChanged does not say which
            // size class was changed.
            this.colorPicker10To100.ColorChanged += OnColorChanged;
            this.colorPickerGreaterThan100000.ColorChanged += OnColorChanged;
            this.colorPickerLessThan10.ColorChanged += OnColorChanged;
            this.colorPicker10000To100000.ColorChanged += OnColorChanged;
            this.colorPicker100To1000.ColorChanged += OnColorChanged;
        }

        #endregion


        #region Öffentliches

        #region Eigenschaften

        /// <summary>
        ///   Ruft die Einstellungen des anzuzeigenden Objekts ab oder legt sie fest.
        /// </summary>
        public ClusterDisplaySettings DisplaySettings
        {
            get
            {
                // This is the live instance. It holds the picker colours only after
                // SaveDisplaySettingsFromUi has run.
                return this.settings;
            }
            set
            {
                // The passed object is not stored. Its contents are taken over through CopyFrom,
                // because the readonly field cannot be reassigned.
                this.settings.CopyFrom(value);

                // UiFrom sets isUpdating, so the five picker assignments it makes do not raise
                // DisplaySettingsChanged.
                UiFrom(this.settings);
            }
        }

        #endregion
		
		
		#region Methoden

        /// <summary>
        ///   Speichert die Anzeigeinhalte der Anzeige in das
        ///   <see cref="ClusterDisplaySettings" />-Objekt zurück.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            // The picker-to-size pairing here must match the one in UiFrom. For example,
            // colorPicker10To100 is both read from and written to Medium; changing one side alone
            // would swap colours on a load and save round trip.
            var o = this.settings;

            o.SetClusterColor(ClusterSizeOption.Medium,
                              CalvobexColor.ConvertFrom(this.colorPicker10To100.Color));
            o.SetClusterColor(ClusterSizeOption.Small,
                              CalvobexColor.ConvertFrom(this.colorPickerLessThan10.Color));
            o.SetClusterColor(ClusterSizeOption.Large,
                              CalvobexColor.ConvertFrom(this.colorPicker100To1000.Color));
            o.SetClusterColor(ClusterSizeOption.SuperLarge,
                              CalvobexColor.ConvertFrom(this.colorPickerGreaterThan100000.Color));
            o.SetClusterColor(ClusterSizeOption.ExtraLarge,
                              CalvobexColor.ConvertFrom(this.colorPicker10000To100000.Color));
        }

        #endregion

        #region dispose/Komponenten

        /// <summary>
        ///   Gibt alle verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        ///   <paramref name="true" /> Wenn verwaltete Ressourcen freigegeben werden sollen,
        ///   andernfalls <paramref name="false" />.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion


        #region Private

        #region Methoden

        private void OnColorChanged(object sender, ColorChangedEventArgs e)
        {
            // While UiFrom is filling the pickers, isUpdating is true. Any ColorChanged fired by
            // those five assignments is therefore dropped, and only user edits reach subscribers.
            bool updating = this.isUpdating;
            if (!updating) {
                // Copying the delegate to a local variable first keeps a concurrent unsubscribe
                // from nulling it between the check and the call.
                var r = this.DisplaySettingsChanged;
                if (r != null) r(this, new EventArgs());
            }
        }

        private void UiFrom(ClusterDisplaySettings a)
        {
            // The reset at the end is not in a finally block. If a conversion or assignment
            // throws, isUpdating stays true and later picker changes raise no event.
            this.isUpdating = true;

            this.colorPicker10To100.Color = CalvobexColor.ConvertToDrawingColor(
                a.GetClusterColor(ClusterSizeOption.Medium));
            this.colorPickerLessThan10.Color = CalvobexColor.ConvertToDrawingColor(
                a.GetClusterColor(ClusterSizeOption.Small));
            this.colorPicker100To1000.Color = CalvobexColor.ConvertToDrawingColor(
                a.GetClusterColor(ClusterSizeOption.Large));
            this.colorPickerGreaterThan100000.Color = CalvobexColor.ConvertToDrawingColor(
                a.GetClusterColor(ClusterSizeOption.SuperLarge));
            this.colorPicker10000To100000.Color = CalvobexColor.ConvertToDrawingColor(
                a.GetClusterColor(ClusterSizeOption.ExtraLarge));

            this.isUpdating = false;
        }

		
        #endregion
        
		
		#region Felder

        /// <summary>
        /// This object is owned by the control and is created in the constructor. It is mutated by
        /// CopyFrom and SaveDisplaySettingsFromUi.
        /// </summary>
        private readonly ClusterDisplaySettings settings;

        /// <summary>
        /// True only while UiFrom runs; it is read by OnColorChanged.
        /// </summary>
        private bool isUpdating;

        private IContainer components;

        #region Steuerelemente

        /// <summary>
        /// Its caption is exposed as Title.
        /// </summary>
        private GroupBox groupControls;

        private TableLayoutPanel tableControls;
        private Label labelGreaterThan100000;
        private Label label100To1000;
        private Label label10To100;
        private Label labelLessThan10;

        /// <summary>
        /// Each picker is bound to one ClusterSizeOption in both UiFrom and
        /// SaveDisplaySettingsFromUi, and all of them feed OnColorChanged.
        /// </summary>
        private ColorPicker colorPicker10To100;
        private ColorPicker colorPicker100To1000;
        private ColorPicker colorPickerGreaterThan100000;
        private ColorPicker colorPickerLessThan10;
        private Label label10000To100000;
        private ColorPicker colorPicker10000To100000;

        #endregion

        #endregion

        #region Komponenten-Designer-Unterstützung

        /// <summary>
        ///   Benötigte Methode für die Designerunterstützung. Der Inhalt der
        ///   Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControls = new System.Windows.Forms.GroupBox();
            this.tableControls = new System.Windows.Forms.TableLayoutPanel();
            this.labelGreaterThan100000 = new System.Windows.Forms.Label();
            this.label100To1000 = new System.Windows.Forms.Label();
            this.label10To100 = new System.Windows.Forms.Label();
            this.labelLessThan10 = new System.Windows.Forms.Label();
            this.colorPicker10To100 = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.colorPicker100To1000 = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.colorPickerGreaterThan100000 = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.colorPickerLessThan10 = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.label10000To100000 = new System.Windows.Forms.Label();
            this.colorPicker10000To100000 = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.groupControls.SuspendLayout();
            this.tableControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControls
            // 
            this.groupControls.Controls.Add(this.tableControls);
            this.groupControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControls.Location = new System.Drawing.Point(0, 0);
            this.groupControls.Margin = new System.Windows.Forms.Padding(4);
            this.groupControls.Name = "groupControls";
            this.groupControls.Padding = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.groupControls.Size = new System.Drawing.Size(488, 489);
            this.groupControls.TabIndex = 1;
            this.groupControls.TabStop = false;
            this.groupControls.Text = "Cluster-Anzeigeeinstellungen";
            // 
            // tableControls
            // 
            this.tableControls.ColumnCount = 2;
            this.tableControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                           100F));
            this.tableControls.Controls.Add(this.labelGreaterThan100000, 0, 5);
            this.tableControls.Controls.Add(this.label100To1000, 0, 2);
            this.tableControls.Controls.Add(this.label10To100, 0, 1);
            this.tableControls.Controls.Add(this.labelLessThan10, 0, 0);
            this.tableControls.Controls.Add(this.colorPicker10To100, 1, 1);
            this.tableControls.Controls.Add(this.colorPicker100To1000, 1, 2);
            this.tableControls.Controls.Add(this.colorPickerGreaterThan100000, 1, 5);
            this.tableControls.Controls.Add(this.colorPickerLessThan10, 1, 0);
            this.tableControls.Controls.Add(this.label10000To100000, 0, 4);
            this.tableControls.Controls.Add(this.colorPicker10000To100000, 1, 4);
            this.tableControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControls.Location = new System.Drawing.Point(15, 38);
            this.tableControls.Margin = new System.Windows.Forms.Padding(4);
            this.tableControls.Name = "tabelleControls";
            this.tableControls.RowCount = 6;
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableControls.Size = new System.Drawing.Size(161, 373);
            this.tableControls.TabIndex = 2;
            // 
            // labelGreaterThan100000
            // 
            this.labelGreaterThan100000.AutoSize = true;
            this.labelGreaterThan100000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGreaterThan100000.Location = new System.Drawing.Point(4, 432);
            this.labelGreaterThan100000.Margin = new System.Windows.Forms.Padding(4);
            this.labelGreaterThan100000.Name = "labelZw100000UndMax";
            this.labelGreaterThan100000.Size = new System.Drawing.Size(490, 51);
            this.labelGreaterThan100000.TabIndex = 23;
            this.labelGreaterThan100000.Text = "Objektanzahl in Cluster ist mehr als 100'000:";
            this.labelGreaterThan100000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label100To1000
            // 
            this.label100To1000.AutoSize = true;
            this.label100To1000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label100To1000.Location = new System.Drawing.Point(4, 135);
            this.label100To1000.Margin = new System.Windows.Forms.Padding(4);
            this.label100To1000.Name = "labelZw1000Und10000";
            this.label100To1000.Size = new System.Drawing.Size(490, 51);
            this.label100To1000.TabIndex = 15;
            this.label100To1000.Text = "Objektanzahl in Cluster ist mehr als 1'000:";
            this.label100To1000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10To100
            // 
            this.label10To100.AutoSize = true;
            this.label10To100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10To100.Location = new System.Drawing.Point(4, 63);
            this.label10To100.Margin = new System.Windows.Forms.Padding(4);
            this.label10To100.Name = "labelZhUndZw10";
            this.label10To100.Size = new System.Drawing.Size(490, 51);
            this.label10To100.TabIndex = 5;
            this.label10To100.Text = "Objektanzahl in Cluster ist weniger als 10:";
            this.label10To100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLessThan10
            // 
            this.labelLessThan10.AutoSize = true;
            this.labelLessThan10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLessThan10.Location = new System.Drawing.Point(4, 4);
            this.labelLessThan10.Margin = new System.Windows.Forms.Padding(4);
            this.labelLessThan10.Name = "labelZw10Und100";
            this.labelLessThan10.Size = new System.Drawing.Size(490, 51);
            this.labelLessThan10.TabIndex = 5;
            this.labelLessThan10.Text = "Objektanzahl in Cluster ist mehr als 10:";
            this.labelLessThan10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorPicker10To100
            // 
            this.colorPicker10To100.AlphaBindingEnable = true;
            this.colorPicker10To100.Color = System.Drawing.Color.FromArgb(0, 0, 179);
            this.colorPicker10To100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPicker10To100.Location = new System.Drawing.Point(432, 63);
            this.colorPicker10To100.Margin = new System.Windows.Forms.Padding(4);
            this.colorPicker10To100.Name = "colorPicker10";
            this.colorPicker10To100.Size = new System.Drawing.Size(491, 51);
            this.colorPicker10To100.TabIndex = 6;
            // 
            // colorPicker100To1000
            // 
            this.colorPicker100To1000.AlphaBindingEnable = true;
            this.colorPicker100To1000.Color = System.Drawing.Color.FromArgb(0, 0, 179);
            this.colorPicker100To1000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPicker100To1000.Location = new System.Drawing.Point(432, 135);
            this.colorPicker100To1000.Margin = new System.Windows.Forms.Padding(4);
            this.colorPicker100To1000.Name = "colorPicker1000";
            this.colorPicker100To1000.Size = new System.Drawing.Size(491, 51);
            this.colorPicker100To1000.TabIndex = 27;
            // 
            // colorPickerGreaterThan100000
            // 
            this.colorPickerGreaterThan100000.AlphaBindingEnable = true;
            this.colorPickerGreaterThan100000.Color = System.Drawing.Color.FromArgb(0, 0, 179);
            this.colorPickerGreaterThan100000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerGreaterThan100000.Location = new System.Drawing.Point(432, 432);
            this.colorPickerGreaterThan100000.Margin = new System.Windows.Forms.Padding(4);
            this.colorPickerGreaterThan100000.Name = "colorPickerZw100000UndMax";
            this.colorPickerGreaterThan100000.Size = new System.Drawing.Size(491, 51);
            this.colorPickerGreaterThan100000.TabIndex = 29;
            // 
            // colorPickerLessThan10
            // 
            this.colorPickerLessThan10.AlphaBindingEnable = true;
            this.colorPickerLessThan10.Color = System.Drawing.Color.Blue;
            this.colorPickerLessThan10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerLessThan10.Location = new System.Drawing.Point(432, 4);
            this.colorPickerLessThan10.Margin = new System.Windows.Forms.Padding(4);
            this.colorPickerLessThan10.Name = "colorPicker100";
            this.colorPickerLessThan10.Size = new System.Drawing.Size(491, 51);
            this.colorPickerLessThan10.TabIndex = 4;
            // 
            // label10000To100000
            // 
            this.label10000To100000.AutoSize = true;
            this.label10000To100000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10000To100000.Location = new System.Drawing.Point(4, 432);
            this.label10000To100000.Margin = new System.Windows.Forms.Padding(4);
            this.label10000To100000.Name = "labelZw10000Und100000";
            this.label10000To100000.Size = new System.Drawing.Size(490, 51);
            this.label10000To100000.TabIndex = 21;
            this.label10000To100000.Text = "Objektanzahl in Cluster ist mehr als 10000:";
            this.label10000To100000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorPicker10000To100000
            // 
            this.colorPicker10000To100000.AlphaBindingEnable = true;
            this.colorPicker10000To100000.Color = System.Drawing.Color.Blue;
            this.colorPicker10000To100000.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPicker10000To100000.Location = new System.Drawing.Point(432, 432);
            this.colorPicker10000To100000.Margin = new System.Windows.Forms.Padding(4);
            this.colorPicker10000To100000.Name = "colorPicker10000";
            this.colorPicker10000To100000.Size = new System.Drawing.Size(491, 51);
            this.colorPicker10000To100000.TabIndex = 33;
            // 
            // ClusterDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControls);
            this.Name = "ClusterDisplaySettingsControl";
            this.Size = new System.Drawing.Size(488, 489);
            this.groupControls.ResumeLayout(false);
            this.tableControls.ResumeLayout(false);
            this.tableControls.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
