/*
 * Gives a borderless search box that asks the Google Places autocomplete web service for matches
 * as the user types, and shows up to five place descriptions in a floating owner-drawn list. Each
 * keystroke restarts a 400 ms timer. When the timer fires, the trimmed text is sent over HTTP, the
 * JSON reply is read into AutocompleteResponse and Prediction, and the description-to-place-id
 * pairs fill placeIdMap. ShowResults copies that map into a DropdownForm placed just under the
 * control. A click or Return on a row raises PlaceSelected. A version counter lets replies to
 * older searches drop out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controls
{
    /// <summary>
    /// The control must sit inside a parent before results arrive, because ShowResults turns its
    /// location into screen coordinates through Parent.
    /// </summary>
    public class FloatingDropdownSearchControl : UserControl
    {
        /// <summary>
        /// Appended to the query string of every lookup request.
        /// </summary>
        private readonly string apiKey;
        /// <summary>
        /// One HttpClient is created per control and reused for every lookup.
        /// </summary>
        private readonly HttpClient httpClient;

        private TextBox searchBox;
        public event EventHandler<PlaceSelectedEventArgs> PlaceSelected;

        /// <summary>
        /// Maps each shown description to its place id. Because it is keyed by description, two
        /// predictions with the same text collapse into one row, and the later one's id wins. Each
        /// current reply replaces the whole map.
        /// </summary>
        private readonly Dictionary<string, string> placeIdMap = new Dictionary<string, string>();

        private System.Windows.Forms.Timer debounceTimer;
        /// <summary>
        /// Created on the first ShowResults and then reused; it is hidden rather than closed.
        /// </summary>
        private DropdownForm dropdownForm;
        /// <summary>
        /// Incremented at the start of every lookup. A reply whose captured number no longer
        /// matches is ignored, so an older, slower response cannot overwrite newer results.
        /// </summary>
        private int requestVersion;

        int SearchBarHeight = 25;
        public FloatingDropdownSearchControl(string apiKey)
        {
            this.apiKey = apiKey;
            this.httpClient = new HttpClient();
            InitializeUi();

            // Debounce: each keystroke stops and restarts the timer, so a search runs only once
            // typing pauses for 400 ms. Typing "Par" quickly sends one request for "Par" rather
            // than three.
            debounceTimer = new System.Windows.Forms.Timer { Interval = 400 };
            debounceTimer.Tick += async (s, e) =>
            {
                // Stopped first so the lookup runs once per pause, not every 400 ms while the
                // request is still pending.
                debounceTimer.Stop();
                await UpdateAutocompleteResultsAsync(searchBox.Text.Trim());
            };
        }

        private void InitializeUi()
        {
            searchBox = new TextBox
            {
                Width = 250,
                Height = SearchBarHeight,
                Left = 0,
                Top = 0,
                BorderStyle = BorderStyle.None,
                Font = new Font("Segoe UI", 12),
                ForeColor = Color.Gray,
                Text = "Search location...",
                TextAlign = HorizontalAlignment.Left
            };
            searchBox.TextChanged += (s, e) =>
            {
                // The listed matches belong to the old text; clearing them keeps Return from
                // picking one before the new search answers.
                dropdownForm?.ResultsList.Items.Clear();
                // The placeholder string counts as empty, so restoring it on LostFocus hides the
                // list instead of searching for the hint text.
                if (!string.IsNullOrWhiteSpace(searchBox.Text) && searchBox.Text != "Search location...")
                {
                    debounceTimer.Stop();
                    debounceTimer.Start();
                }
                else
                {
                    HideResults();
                }
            };

            searchBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Return selects the first match for the current text and reports that place
                    // through ResultSelected.
                    if (dropdownForm?.ResultsList.Items.Count > 0)
                    {
                        dropdownForm.ResultsList.SelectedIndex = 0;
                        ResultSelected(dropdownForm.ResultsList, EventArgs.Empty);
                        e.SuppressKeyPress = true;
                    }
                }
            };

            searchBox.ForeColor = Color.Gray;
            // GotFocus and LostFocus emulate placeholder text: the gray hint is removed on entry
            // and put back only when the box is left blank.
            searchBox.GotFocus += (s, e) =>
            {
                if (searchBox.Text == "Search location...")
                {
                    searchBox.Text = "";
                    searchBox.ForeColor = Color.Black;
                }
            };
            searchBox.LostFocus += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(searchBox.Text))
                {
                    searchBox.Text = "Search location...";
                    searchBox.ForeColor = Color.Gray;
                }
            };

            this.Controls.Add(searchBox);

            // Draw bottom line
            this.Width = searchBox.Width;
            this.Height = SearchBarHeight; // FIXED BAR HEIGHT
            // The text box has no border, so the control paints a one-pixel gray line along its
            // bottom row, at y = 24 for the 25-pixel bar.
            this.Paint += (s, e) =>
            {
                using (var pen = new Pen(Color.LightGray, 1))
                {
                    e.Graphics.DrawLine(pen,
                        0,
                        SearchBarHeight - 1,
                        searchBox.Width,
                        SearchBarHeight - 1
                    );
                }
            };
        }

        /// <summary>
        /// Rebuilds the list from placeIdMap, then positions and shows the dropdown. With an empty
        /// map it hides the dropdown instead.
        /// </summary>
        private void ShowResults()
        {
            if (dropdownForm == null)
            {
                // Handlers are attached only here, so each is registered once however often the
                // list is shown.
                dropdownForm = new DropdownForm();
                dropdownForm.ResultsList.DrawItem += DrawResultItem;
                dropdownForm.ResultsList.MouseClick += ResultSelected;
                dropdownForm.ResultsList.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Return)
                        ResultSelected(s, e);
                };
                // Clicking anywhere outside deactivates the dropdown, which then hides itself.
                dropdownForm.Deactivate += (s, e) => { dropdownForm.Hide(); };
            }

            dropdownForm.ResultsList.Items.Clear();
            foreach (var kvp in placeIdMap)
            {
                dropdownForm.ResultsList.Items.Add(kvp.Key);
            }

            // Hide if no items
            if (dropdownForm.ResultsList.Items.Count == 0)
            {
                HideResults();
                return;
            }

            // Position the dropdown below the control
            Point screenLocation = this.Parent.PointToScreen(this.Location);
            dropdownForm.Location = new Point(screenLocation.X, screenLocation.Y + searchBox.Height);
            dropdownForm.Width = searchBox.Width;
            int itemsToShow = Math.Min(dropdownForm.ResultsList.Items.Count, 5);
            // Shows at most five 40-pixel rows: three matches give 120 pixels, five give 200.
            dropdownForm.Height = dropdownForm.ResultsList.ItemHeight * itemsToShow;

            dropdownForm.Show();
            dropdownForm.BringToFront();
            // Focus moves to the list so the arrow keys and Return act on its rows.
            dropdownForm.ResultsList.Focus();
        }

        private void HideResults()
        {
            if (dropdownForm != null)
                dropdownForm.Hide();
        }

        /// <summary>
        /// Fetches predictions for input and then shows or hides the dropdown. A version check
        /// follows each await, so only the latest call updates placeIdMap or the list.
        /// </summary>
        private async Task UpdateAutocompleteResultsAsync(string input)
        {
            int version = ++requestVersion;
            if (string.IsNullOrWhiteSpace(input))
            {
                HideResults();
                return;
            }

            // The input is escaped so that spaces and symbols such as & stay inside the input
            // parameter.
            string url = $"https://maps.googleapis.com/maps/api/place/autocomplete/json?input={Uri.EscapeDataString(input)}&language=en&key={apiKey}";
            AutocompleteResponse data;
            try
            {
                var response = await httpClient.GetAsync(url);
                if (version != requestVersion)
                    return;
                if (!response.IsSuccessStatusCode)
                {
                    HideResults();
                    return;
                }

                string json = await response.Content.ReadAsStringAsync();
                if (version != requestVersion)
                    return;
                data = JsonConvert.DeserializeObject<AutocompleteResponse>(json);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException)
            {
                // Network errors, timeouts and malformed JSON only hide the list, and only when no
                // newer search has started.
                if (version == requestVersion)
                    HideResults();
                return;
            }

            // No await follows the last version check, so this replacement of the map belongs to
            // the current search. A status other than OK, or an empty prediction list, hides the
            // dropdown.
            placeIdMap.Clear();
            if (data != null && data.Status == "OK" && data.Predictions.Count > 0)
            {
                // At most five predictions are kept, matching the five rows the dropdown shows.
                foreach (var pred in data.Predictions.Take(5))
                {
                    placeIdMap[pred.Description] = pred.PlaceId;
                }
                ShowResults();
            }
            else
            {
                HideResults();
            }
        }

        /// <summary>
        /// Owner-draw handler for each 40-pixel row: a red pin, the description centred vertically,
        /// and a divider line.
        /// </summary>
        private void DrawResultItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the list has no items; in that case only the background and the
            // focus rectangle are drawn.
            if (e.Index >= 0)
            {
                // Get the full address string.
                string fullAddress = dropdownForm.ResultsList.Items[e.Index].ToString();

                // Define drawing parameters.
                Rectangle bounds = e.Bounds;
                Graphics g = e.Graphics;

                // Draw a simple red map pin icon at the top-left of the item.
                int pinX = bounds.Left + 10;
                // The pin spans x 10–20 and y 10–26 within the row: a 10-pixel circle plus a
                // triangle reaching 6 pixels below it.
                int pinY = bounds.Top + 10;
                int pinDiameter = 10;
                // Draw a red circle (the pin head).
                g.FillEllipse(Brushes.Red, pinX, pinY, pinDiameter, pinDiameter);
                // Draw a red triangle (the pin bottom).
                Point[] trianglePoints = new Point[]
                {
            new Point(pinX + pinDiameter / 2, pinY + pinDiameter),
            new Point(pinX + 2, pinY + pinDiameter + 6),
            new Point(pinX + pinDiameter - 2, pinY + pinDiameter + 6)
                };
                g.FillPolygon(Brushes.Red, trianglePoints);

                // Define text area with left padding for the pin icon.
                int textPadding = 30;
                // Text starts 30 pixels in, clear of the pin, and leaves 10 pixels on the right,
                // so a 250-pixel row gives a 210-pixel text area.
                Rectangle textRect = new Rectangle(bounds.Left + textPadding, bounds.Top, bounds.Width - textPadding - 10, bounds.Height);
                StringFormat sf = new StringFormat
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near
                };

                // Draw the formatted address in black.
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                {
                    g.DrawString(fullAddress, dropdownForm.ResultsList.Font, textBrush, textRect, sf);
                }

                // Draw a light-gray divider at the bottom of each item except the last.
                if (e.Index < dropdownForm.ResultsList.Items.Count - 1)
                {
                    g.DrawLine(Pens.LightGray, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }
            }
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// Shared by a list click, Return in the list and Return in the search box. It raises
        /// PlaceSelected only while the selected text is still in placeIdMap, and it hides the
        /// dropdown whenever a row is selected.
        /// </summary>
        private void ResultSelected(object sender, EventArgs e)
        {
            if (dropdownForm.ResultsList.SelectedIndex >= 0)
            {
                string description = dropdownForm.ResultsList.SelectedItem.ToString();
                if (placeIdMap.TryGetValue(description, out string placeId))
                {
                    PlaceSelected?.Invoke(this, new PlaceSelectedEventArgs(description, placeId));
                }
                dropdownForm.Hide();
            }
        }
    }

    /// <summary>
    /// Borderless top-most window that hosts the result list, so the list can extend past the
    /// bounds of the search control's parent.
    /// </summary>
    public class DropdownForm : Form
    {
        public ListBox ResultsList { get; }

        public DropdownForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            // A manual start position lets the Location set by ShowResults take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.White;

            // OwnerDrawFixed makes the list raise DrawItem for rows of a fixed ItemHeight.
            // IntegralHeight false stops the list from snapping its height to whole rows.
            ResultsList = new ListBox
            {
                Dock = DockStyle.Fill,
                DrawMode = DrawMode.OwnerDrawFixed,
                ItemHeight = 40,          // Increase height to accommodate text + divider
                IntegralHeight = false    // Allow custom height
            };
            ResultsList.ScrollAlwaysVisible = false;

            this.Controls.Add(ResultsList);
        }
    }


    /// <summary>
    /// Deserialization target for the autocomplete JSON reply; only predictions and status are
    /// read.
    /// </summary>
    public class AutocompleteResponse
    {
        [JsonProperty("predictions")]
        public List<Prediction> Predictions { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// One suggestion: the readable description shown in the list and the place_id reported when it
    /// is chosen.
    /// </summary>
    public class Prediction
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("place_id")]
        public string PlaceId { get; set; }
    }

    /// <summary>
    /// Carries the chosen description and place id to PlaceSelected subscribers; both values are
    /// fixed at construction.
    /// </summary>
    public class PlaceSelectedEventArgs : EventArgs
    {
        public string Description { get; }
        public string PlaceId { get; }

        public PlaceSelectedEventArgs(string description, string placeId)
        {
            Description = description;
            PlaceId = placeId;
        }
    }
}
