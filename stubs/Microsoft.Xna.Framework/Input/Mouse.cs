// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Input.Mouse, MouseState and
// ButtonState. The buttons are those Windows Forms reports as held (Control.MouseButtons).
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState
    {
        Released = 0,
        Pressed = 1,
    }

    public static class Mouse
    {
        public static MouseState GetState()
        {
            MouseButtons buttons = Control.MouseButtons;
            return new MouseState(State(buttons, MouseButtons.Left), State(buttons, MouseButtons.Right), State(buttons, MouseButtons.Middle));
        }

        private static ButtonState State(MouseButtons buttons, MouseButtons button)
        {
            return (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
        }
    }

    /// <summary>
    /// Unlike XNA's MouseState, this one has no cursor position, scroll wheel value or extra
    /// buttons, only left, right and middle.
    /// </summary>
    public struct MouseState
    {
        public MouseState(ButtonState leftButton, ButtonState rightButton, ButtonState middleButton)
        {
            LeftButton = leftButton;
            RightButton = rightButton;
            MiddleButton = middleButton;
        }

        public ButtonState LeftButton { get; }
        public ButtonState RightButton { get; }
        public ButtonState MiddleButton { get; }
    }
}
