/*
 * Manages the control's page file, its layout and its teardown. NavigateTo writes the page content
 * to a per-instance file under the shared cache folder, InitializeWebView shows that file, and
 * ReloadContent deletes it during Shutdown. A static counter shared by every Map decides when
 * shared resources are released: each constructor increments it and each handle destruction
 * decrements it, so only the last map cleans up. Work triggered from the page is posted to the UI
 * thread through BeginInvoke.
 */
namespace Calvobex.GoogleMap
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;

    /// <summary>
    /// Represents a map control whose content is hosted in an embedded web view.
    /// </summary>
    public partial class Map : UserControl, IMapControl
    {
        /// <summary>
        /// Posts the deferred initialization to the control's message loop when the handle allows it.
        /// </summary>
        internal void ScheduleInitialization()
        {
            // The check guards BeginInvoke, which Windows Forms rejects when no window handle
            // exists. When the check fails, the StartOver action held in DeferredAction is dropped
            // rather than queued.
            if (!ControlHandles.hll(this))
            {
                return;
            }

            this.BeginInvoke(this.DeferredAction);
        }

        /// <summary>
        /// Writes the given page content to the content file.
        /// </summary>
        /// <param name="content">The page content to write.</param>
        internal void NavigateTo(string content)
        {
            // Only writes the file. The web view is pointed at it separately by InitializeWebView,
            // so the initialization handler calls this first and that second.
            FileHelper.WriteFile(this.ContentPath, content);
        }

        /// <summary>
        /// Deletes the content file if it exists.
        /// </summary>
        internal void ReloadContent()
        {
            // Removing the per-instance file keeps a closed map from leaving its page file behind
            // in the cache folder.
            FileHelper.DeleteFileIfExists(this.ContentPath);
        }

        /// <summary>
        /// Points the web view at the content file.
        /// </summary>
        internal void InitializeWebView()
        {
            FileHelper.ShowPage(this.webView, this.ContentPath);
        }

        private void RaiseReady()
        {
            // Copying the field to a local means a handler removed on another thread between the
            // null check and the call cannot cause a null dereference. ReadyHandler is the storage
            // behind the MapNoInternet event.
            EventHandler handler = this.ReadyHandler;
            if (handler == null)
            {
                return;
            }

            handler(this, new EventArgs());
        }

        private void Shutdown()
        {
            // Example: with two maps open the counter is 2. Closing the first takes it to 1,
            // deletes only that map's page file and returns. Closing the second takes it to 0, and
            // then the shared resources below are released.
            Helper.Decrement();
            this.ReloadContent();

            if (Helper.CurrentValue != 0)
            {
                return;
            }

            // The cache folder and proxy settings are static and shared by every instance, so they
            // are released only when the count reaches zero.
            ClearImageCache();
            this.MapBridge.Shutdown();
            ProxySettings.RestoreProxy();
        }

        /// <summary>
        /// Releases the map resources and raises the HandleDestroyed event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Cleanup runs before the base call, so the page file and shared state are released
            // before HandleDestroyed subscribers run.
            this.Shutdown();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="Map"/>.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void BuildLayout()
        {
            // Builds a two-row table: row 0 holds the status panel at its natural height, and row
            // 1 gives the web view the remaining space. Both controls start hidden. Layout is
            // suspended until every property is set, so the table is laid out once.
            this.LayoutPanel = new TableLayoutPanel();
            this.StatusPanel = new PageLoaderControl();
            this.webView = new WebView2();
            this.LayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.webView).BeginInit();
            this.SuspendLayout();

            this.LayoutPanel.ColumnCount = 1;
            this.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, Numbers.iqq(0)));
            this.LayoutPanel.Controls.Add(this.StatusPanel, 0, 0);
            this.LayoutPanel.Controls.Add(this.webView, 0, 1);
            this.LayoutPanel.Dock = DockStyle.Fill;
            this.LayoutPanel.Location = new Point(0, 0);
            this.LayoutPanel.Margin = new Padding(Numbers.hyp(15));
            this.LayoutPanel.Name = StringTable.hyx("", 62940);
            this.LayoutPanel.RowCount = 2;
            this.LayoutPanel.RowStyles.Add(new RowStyle());
            this.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, Numbers.iqq(0)));
            this.LayoutPanel.Size = new Size(Numbers.hyp(16), Numbers.hyp(17));
            this.LayoutPanel.TabIndex = 0;

            this.StatusPanel.Dock = DockStyle.Fill;
            this.StatusPanel.Location = new Point(5, 5);
            this.StatusPanel.Margin = new Padding(5);
            this.StatusPanel.MinimumSize = new Size(Numbers.hyp(18), Numbers.hyp(19));
            this.StatusPanel.Name = StringTable.hyx("", 59703);
            this.StatusPanel.Size = new Size(Numbers.hyp(20), Numbers.hyp(19));
            this.StatusPanel.TabIndex = 1;
            this.StatusPanel.Visible = false;

            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = Color.White;
            this.webView.Dock = DockStyle.Fill;
            this.webView.Location = new Point(5, Numbers.hyp(21));
            this.webView.Margin = new Padding(5);
            this.webView.Name = StringTable.hyx("", 60501);
            this.webView.Size = new Size(Numbers.hyp(20), Numbers.hyp(22));
            this.webView.TabIndex = 2;
            this.webView.Visible = false;
            this.webView.ZoomFactor = Numbers.iqr(2);

            this.AutoScaleDimensions = new SizeF(Numbers.iqq(1), Numbers.iqq(2));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.LayoutPanel);
            this.Margin = new Padding(Numbers.hyp(15));
            this.Name = StringTable.hyx("", 58705);
            this.Size = new Size(Numbers.hyp(16), Numbers.hyp(17));
            // The resume calls mirror the suspend and BeginInit calls above in reverse order, so
            // the web view's initialization ends before the control lays itself out again.
            this.LayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.webView).EndInit();
            this.ResumeLayout(false);
        }

        private async Task<bool> WaitForMapInitializationAsync()
        {
            // Before initialization this skips the page and returns the last stored isReady, which
            // the constructor and ResetMapState set to false.
            if (this.IsMapInitialized)
            {
                this.isReady = await this.centerTracker.IsConnectedAsync();
            }

            return this.isReady;
        }

        private static async Task<bool> WebView2InitializationAsync(string browserFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
        {
            bool succeeded = false;
            try
            {
                // The static environment is cleared before the await, so it reads null while
                // creation is in progress and stays null if creation throws.
                Map.CoreWebView2Environment = null;

                // Unlike CreateCoreWebView2EnvironmentAsync, this always replaces any existing
                // environment, always passes all three arguments, and catches every exception,
                // reporting the outcome only as true or false.
                CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(
                    browserFolder,
                    userDataFolder,
                    options);

                Map.CoreWebView2Environment = environment;
                if (Map.CoreWebView2Environment != null)
                {
                    succeeded = true;
                }
            }
            catch
            {
                Map.CoreWebView2Environment = null;
                succeeded = false;
            }

            return succeeded;
        }
    }
}
