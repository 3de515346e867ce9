using System;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// One picture of a report page (PicturesReport): the copied image file ("" for an empty
    /// slot) and whether its slot in the page layout is upright or lying. Saved inside the
    /// design file.
    /// </summary>
    [Serializable]
    public class auxPicturesReport
    {
        public enum position { vertical, horizontal }

        public string address = "";
        public position Position;
    }
}
