// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Input.Keyboard and KeyboardState.
// The keys held down are those Windows Forms has reported through its key messages; Shift, Control
// and Alt are read from Control.ModifierKeys (reported as the left-hand key).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    public static class Keyboard
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        private static readonly HashSet<Keys> pressedKeys = new HashSet<Keys>();
        private static KeyMessageFilter filter;

        public static KeyboardState GetState()
        {
            lock (pressedKeys)
            {
                if (filter == null)
                {
                    filter = new KeyMessageFilter();
                    // Key tracking starts only with the first call and sees only this thread's
                    // Windows Forms message loop, so keys already held are missed; XNA reads the
                    // whole keyboard at once and also reports RightShift, RightControl and
                    // RightAlt, which this stub never does.
                    Application.AddMessageFilter(filter);
                }
                var keys = new HashSet<Keys>(pressedKeys);
                keys.Remove(Keys.LeftShift);
                keys.Remove(Keys.LeftControl);
                keys.Remove(Keys.LeftAlt);
                System.Windows.Forms.Keys modifiers = Control.ModifierKeys;
                if ((modifiers & System.Windows.Forms.Keys.Shift) != 0)
                    keys.Add(Keys.LeftShift);
                if ((modifiers & System.Windows.Forms.Keys.Control) != 0)
                    keys.Add(Keys.LeftControl);
                if ((modifiers & System.Windows.Forms.Keys.Alt) != 0)
                    keys.Add(Keys.LeftAlt);
                return new KeyboardState(keys);
            }
        }

        private sealed class KeyMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN || m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                {
                    var key = (Keys)(int)((long)m.WParam & 0xFF);
                    lock (pressedKeys)
                    {
                        if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                            pressedKeys.Add(key);
                        else
                            pressedKeys.Remove(key);
                    }
                }
                return false;
            }
        }
    }

    public struct KeyboardState
    {
        private readonly HashSet<Keys> pressedKeys;

        internal KeyboardState(HashSet<Keys> pressedKeys)
        {
            this.pressedKeys = pressedKeys;
        }

        public bool IsKeyDown(Keys key)
        {
            return pressedKeys != null && pressedKeys.Contains(key);
        }
    }
}
