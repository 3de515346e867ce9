using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// Latitude and longitude of the blast's centre.
    /// </summary>
    public class PHPCoordinates
    {
        public double lat;
        public double lng;
    }
}
