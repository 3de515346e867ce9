/*
 * Public fields only, with no logic. The date is kept both as one Date string and split into day,
 * month, year and hour strings, and useBlastMat is an integer, not a bool.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The blast's report header (site, responsible, date).
    /// </summary>
    public class PHPBlastInformation
    {
        public int BlastPlanId;
        public int Id;
        public int useBlastMat;
        public string Comments;
        public string Country;
        public string Date;
        public string DbResponsible;
        public string day;
        public string hour;
        public string Location;
        public string month;
        public string Shotfirer;
        public string SiteName;
        public string year;
    }
}
