// Stands in for the commercial DevComponents DotNetBar control library: toast notifications over a
// control and desktop alerts at a corner of the screen. Each shows its text for a while, then goes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Shows a short message over a control for a while.</summary>
    public static class ToastNotification
    {
        public static void Show(Control parent, string message) => Show(parent, message, null, 3000, eToastGlowColor.Auto, eToastPosition.BottomCenter);

        public static void Show(Control parent, string message, Image image, int timeoutInterval) => Show(parent, message, image, timeoutInterval, eToastGlowColor.Auto, eToastPosition.BottomCenter);

        public static void Show(Control parent, string message, Image image, int timeoutInterval, eToastGlowColor glowColor) => Show(parent, message, image, timeoutInterval, glowColor, eToastPosition.BottomCenter);

        /// <summary>
        /// The glow color is taken but never used in this stub, so every toast is a plain dark gray
        /// label with a single border, whereas DotNetBar draws the toast with a glow in the chosen
        /// color.
        /// </summary>
        public static void Show(Control parent, string message, Image image, int timeoutInterval, eToastGlowColor glowColor, eToastPosition toastPosition)
        {
            Control host = parent?.TopLevelControl ?? parent;
            if (host == null || host.IsDisposed) return;
            if (host.InvokeRequired)
            {
                host.BeginInvoke(new Action(() => Show(parent, message, image, timeoutInterval, glowColor, toastPosition)));
                return;
            }
            int imageWidth = image != null ? image.Width + 12 : 0;
            Size textSize = TextRenderer.MeasureText(message ?? "", host.Font, new Size(Math.Max(200, host.ClientSize.Width - 64 - imageWidth), 0), TextFormatFlags.WordBreak);
            var toast = new Label
            {
                AutoSize = false,
                Size = new Size(textSize.Width + imageWidth + 24, textSize.Height + 20),
                Text = message ?? "",
                Image = image,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.FromArgb(64, 64, 64),
                ForeColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle
            };
            host.Controls.Add(toast);
            Size size = toast.Size;
            Size area = host.ClientSize;
            int column = (int)toastPosition % 3, row = (int)toastPosition / 3;
            int x = column == 0 ? 10 : column == 1 ? (area.Width - size.Width) / 2 : area.Width - size.Width - 10;
            int y = row == 0 ? 10 : row == 1 ? (area.Height - size.Height) / 2 : area.Height - size.Height - 30;
            toast.Location = new Point(Math.Max(0, x), Math.Max(0, y));
            toast.BringToFront();
            var timer = new Timer { Interval = Math.Max(1, timeoutInterval) };
            EventHandler close = null;
            close = (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                toast.Parent?.Controls.Remove(toast);
                toast.Dispose();
            };
            timer.Tick += close;
            toast.Click += close;
            timer.Start();
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>The window of a desktop alert.</summary>
    public class DesktopAlertWindow : Form
    {
        readonly Label text;

        public DesktopAlertWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 90);
            text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12), ForeColor = Color.White };
            text.Click += (s, e) => OnClick(e);
            Controls.Add(text);
        }

        public long AlertId { get; set; }
        public Action<long> AlertClickHandler { get; set; }

        public override string Text
        {
            get => text?.Text ?? base.Text;
            set { base.Text = value; if (text != null) text.Text = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            AlertClickHandler?.Invoke(AlertId);
            Close();
        }
    }

    /// <summary>Shows an alert window at a corner of the screen; a click runs its handler.</summary>
    public static class DesktopAlert
    {
        /// <summary>
        /// The symbol, its symbol set and its color are accepted but never drawn in this stub, so
        /// the window shows only the text on the chosen background color, whereas DotNetBar's
        /// desktop alert shows the symbol beside the text.
        /// </summary>
        public static void Show(string text, string symbol, eSymbolSet symbolSet, Color symbolColor, eDesktopAlertColor alertColor, eAlertPosition position, int autoCloseTimeOut, long alertId, Action<long> alertClickHandler)
        {
            var window = new DesktopAlertWindow { Text = text, AlertId = alertId, AlertClickHandler = alertClickHandler };
            window.BackColor = alertColor == eDesktopAlertColor.Red ? Color.Firebrick
                : alertColor == eDesktopAlertColor.Green ? Color.SeaGreen
                : alertColor == eDesktopAlertColor.DarkOrange ? Color.DarkOrange
                : alertColor == eDesktopAlertColor.Yellow ? Color.Goldenrod
                : Color.SteelBlue;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int x = position == eAlertPosition.TopLeft || position == eAlertPosition.BottomLeft ? area.Left + 10 : area.Right - window.Width - 10;
            int y = position == eAlertPosition.TopLeft || position == eAlertPosition.TopRight ? area.Top + 10 : area.Bottom - window.Height - 10;
            window.Location = new Point(x, y);
            var timer = new Timer { Interval = (int)Math.Min(int.MaxValue, Math.Max(1, autoCloseTimeOut * 1000L)) };
            timer.Tick += (s, e) => { timer.Stop(); timer.Dispose(); if (!window.IsDisposed) window.Close(); };
            window.FormClosed += (s, e) => timer.Dispose();
            window.Show();
            timer.Start();
        }
    }
}
