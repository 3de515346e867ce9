using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// One report page of user pictures: the page number, its layout (1 to 4, the layout buttons
    /// of PicturesToReport) and its images. Saved inside the design file.
    /// </summary>
    [Serializable]
    public class PicturesReport
    {
        public int page;
        public int type;
        public List<auxPicturesReport> images = new List<auxPicturesReport>();

        /// <summary>True when the page has a picture to print.</summary>
        public bool useIt()
        {
            return images.Any(p => p.address != "");
        }
    }
}
