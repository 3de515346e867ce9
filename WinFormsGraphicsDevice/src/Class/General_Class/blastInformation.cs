/*
 * Holds the descriptive text fields of a blast plus its date, each exposed as a plain property
 * over a private field. The constructor sets the time of day from the lastHour and lastMinute
 * configuration entries, which it reads from the database. When lastHour is missing, it first
 * writes both entries as 0.
 */
using WinFormsGraphicsDevice.Class.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    [Serializable]
    public class BlastInformation
    {
        private string siteName = "";
        private string country = "";
        private string location = "";
        private string shotfirer = "";
        private string dbResponsible = "";
        /// <summary>
        /// This stays the date whenever the constructor's database step fails.
        /// </summary>
        private DateTime date = DateTime.Now;
        private string comments = "";
        private bool useBlastingMat;

        public string SiteName { get => siteName; set => siteName = value; }
        public string Country { get => country; set => country = value; }
        public string Location { get => location; set => location = value; }
        public string Shotfirer { get => shotfirer; set => shotfirer = value; }
        public string DbResponsible { get => dbResponsible; set => dbResponsible = value; }
        public DateTime Date { get => date; set => date = value; }
        public string Comments { get => comments; set => comments = value; }
        public bool UseBlastingMat { get => useBlastingMat; set => useBlastingMat = value; }

        public BlastInformation()
        {
            try
            {
                List<DatabaseDefaultConfiguration> defaultConfigurations = DatabaseExtraction.getAllConfigurations();
                if (!defaultConfigurations.Any(x => x.configName == "lastHour"))
                {
                    // Only lastHour is checked, and both entries are written together, so
                    // lastMinute is assumed present whenever lastHour is.
                    DatabaseUpdate.updateConfiguration("lastHour", 0);
                    DatabaseUpdate.updateConfiguration("lastMinute", 0);
                }
                // Example: lastHour 14 and lastMinute 30 give today's date at 14:30:00. An hour
                // outside 0–23 or a minute outside 0–59 throws, and the catch keeps DateTime.Now.
                DateTime date1 = new DateTime(DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    defaultConfigurations.First(x => x.configName == "lastHour").intValue,
                    defaultConfigurations.First(x => x.configName == "lastMinute").intValue,
                    0
                    );
                this.date = date1;
            }
            catch
            {
            }

        }
    }
}
