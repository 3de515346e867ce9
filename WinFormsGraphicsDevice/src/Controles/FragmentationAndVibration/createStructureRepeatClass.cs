/*
 * Plain result holder with two flags and a three-way option, which starts as dontCreate; it holds
 * no logic of its own.
 */
namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration {
    public class createStructureRepeatClass {

        public bool repeat = false;
        public bool cancelate = false;

        public optionSelected Option = optionSelected.dontCreate;

        public enum optionSelected {
            replace,
            changePosition,
            dontCreate
        }
    }
}
