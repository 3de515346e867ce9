/*
 * Turns key presses into blast actions: Component3D_KeyDown sends Z, Y and 1 (top row or numpad)
 * to general handlers, which add Ctrl shortcuts for undo, redo and centring the view. The Z and Y
 * handlers then call the subclass's own KeyDownZ or KeyDownY.
 */
using System.Windows.Input;

namespace WpfApp.Model.Blast.Status;

public abstract class KeyboardEvents
{
    //Keyboard
    public abstract void KeyDownZ(object data);
    public abstract void KeyDownY(object data);

    public void Component3D_KeyDown(object sender, KeyEventArgs e, object data = null)
    {

        if (e.Key is Key.Z)
        {
            KeyDownZGeneral(data);
        }
        else if(e.Key is Key.Y)
        {
            KeyDownYGeneral(data);
        }else if (e.Key is Key.D1 or Key.NumPad1)
        {
            KeyDown1General(data);
        }
       
    }

    public bool IsCtrlPressed()
    {
        return (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
    }

    protected void KeyDownZGeneral(object data)
    {
        
        // Ctrl+Z undoes through the caretaker unless AddDragPath is the active status; the
        // subclass hook below runs whether or not Ctrl is held.
        if (IsCtrlPressed() && data is Blast blast && blast?.Status is not AddDragPath)
        {
            blast.Caretaker.Undo(blast);
        }
        KeyDownZ(data);
    }

    protected void KeyDownYGeneral(object data)
    {
        
        if (IsCtrlPressed() && data is Blast blast && blast?.Status is not AddDragPath)
        {
            blast.Caretaker.Redo(blast);
        }
        KeyDownY(data);
    }
    protected void KeyDown1General(object data)
    {
        if (IsCtrlPressed() && data is Blast blast)
        {
            blast?.Configuration?.CameraConfiguration?.CenterView(blast);
        }
    }
}
