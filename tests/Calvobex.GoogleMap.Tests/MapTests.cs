/*
 * Shows that a Map docked in a shown form, which never receives the page's start-up message, stays
 * uninitialized and answers map and layer calls with MapNotInitializedException.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Exceptions;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class MapTests
    {
        [Fact]
        public async Task Map_opens_in_a_form_without_the_browser_and_refuses_map_jobs()
        {
            using (var form = new Form())
            {
                var map = new Map { Dock = DockStyle.Fill };
                form.Controls.Add(map);
                form.Show();
                // Lets the form handle its pending window messages after Show, so the control
                // exists on screen before the checks.
                Application.DoEvents();

                Assert.False(map.IsMapInitialized);
                await Assert.ThrowsAsync<MapNotInitializedException>(() => map.SetMapZoomAsync(10));
                // Unlike an initialized map, the uninitialized one refuses to add the layer at
                // all.
                await Assert.ThrowsAsync<MapNotInitializedException>(() => map.FeatureLayerCollection.AddBubblePinLayerAsync("pins"));
                form.Close();
            }
        }
    }
}
