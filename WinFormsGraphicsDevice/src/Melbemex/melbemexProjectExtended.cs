/*
 * Holds plain data classes for projects, measurement points, measurement values and blasts, most
 * of them grouped under wrapper classes with command, type, status, cultureInfo and a features
 * list. Apart from property storage, the only logic is in three places. Date properties store the
 * raw string and format it as dd/MM/yyyy when read. getCopy methods build copies of projects.
 * toMeasurementBlastsJson turns a blast into a smaller object that leaves out its selection flag,
 * lat/lgt fields and child values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Globalization;


namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Wrapper with a status, a message and a data list of opitProjectsDataClass items; no code
    /// here fills or checks these fields.
    /// </summary>
    public class opitProjectsClass
    {
        public string status { get; set; }
        public string message { get; set; }
        public List<opitProjectsDataClass> data { get; set; }
    }
    public class opitProjectsDataClass
    {
        public int Id { get; set; }
        public int MelbemexID { get; set; }
        public string Name { get; set; }
        public string Creation { get; set; }
        public string owner { get; set; }
    }
    /// <summary>
    /// Wrapper whose features list holds project records; getCopy is the only method that does more
    /// than store values.
    /// </summary>
    public class melbemexProjectClass
    {
        public string command { get; set; }
        public string type { get; set; }
        public List<melbemexProjectsDataClass> features { get; set; }
        public string status { get; set; }
        public string cultureInfo { get; set; }

        /// <summary>
        /// Builds a copy by copying the string fields and calling getCopy on each feature, so the
        /// copy's list and its items are new objects. If features is null, Select throws
        /// ArgumentNullException instead of returning a copy.
        /// </summary>
        public melbemexProjectClass getCopy()
        {
            melbemexProjectClass ret = new melbemexProjectClass()
            {
                command = this.command,
                cultureInfo = this.cultureInfo,
                features = this.features.Select(x => x.getCopy()).ToList(),
                status = this.status,
                type = this.type,
            };
            return ret;
        }
    }
    public class melbemexProjectsDataClass
    {
        /// <summary>
        /// Backing fields hold the date text exactly as it was set; only the StartDate2/EndDate2
        /// getters reformat it.
        /// </summary>
        private string startDate;
        private string endDate;

        public int Id { get; set; }
        public int? WeldeTixId { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// StartDate and StartDate2 share startDate, so setting either one replaces the value read
        /// by both.
        /// </summary>
        public string StartDate
        {
            get => startDate;
            set => startDate = value;
        }
        /// <summary>
        /// Parses startDate as yyyy-MM-dd HH:mm:ss and returns only the day part as dd/MM/yyyy,
        /// dropping the time. Any other shape, and null, makes ParseExact throw; the catch then
        /// returns the stored value unchanged, so a null stays null.
        /// </summary>
        public string StartDate2
        {
            get
            {
                try
                {
                    DateTime dt = DateTime.ParseExact(startDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    return dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    return startDate;
                }
            }
            set => startDate = value;
        }
        public string EndDate
        {
            get => endDate;
            set => endDate = value;
        }
        /// <summary>
        /// Same conversion as StartDate2, applied to endDate; EndDate and EndDate2 share that
        /// field.
        /// </summary>
        public string EndDate2
        {
            get
            {
                try
                {
                    DateTime dt = DateTime.ParseExact(endDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    return dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    return endDate;
                }
            }
            set => endDate = value;
        }
        public string Location { get; set; }
        public string ProjectInfo { get; set; }

        /// <summary>
        /// Sets the backing fields directly instead of the date properties, so the copy keeps the
        /// raw date strings.
        /// </summary>
        public melbemexProjectsDataClass getCopy()
        {
            melbemexProjectsDataClass ret = new melbemexProjectsDataClass()
            {
                endDate = this.endDate,
                Id = this.Id,
                Location = this.Location,
                WeldeTixId = this.WeldeTixId,
                ProjectInfo = this.ProjectInfo,
                ProjectName = this.ProjectName,
                ProjectNumber = this.ProjectNumber,
                startDate = this.startDate
            };
            return ret;
        }
    }

    /// <summary>
    /// Wrapper whose features list holds measurement points.
    /// </summary>
    public class getMeasurementPoints
    {
        public string command { get; set; }
        public string type { get; set; }
        public List<MeasurementPoints> features { get; set; }
        public string status { get; set; }

        public string cultureInfo { get; set; }
    }

    public class MeasurementPoints
    {
        /// <summary>
        /// Raw date strings behind Uppmonterad and Nermonterad; the getters return a reformatted
        /// value, not these strings.
        /// </summary>
        private string uppmonterad;

        private string nermonterad;

        /// <summary>
        /// Starts as true, so a new point counts as selected until Selected is set to false.
        /// </summary>
        private bool selected = true;

        public bool Selected
        {
            get => selected;
            set => selected = value;
        }

        public int Id { get; set; }
        public int PrjId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Adress { get; set; }
        /// <summary>
        /// Picks the date format by length. A value longer than 10 characters is parsed as
        /// yyyy-MM-dd HH:mm:ss, and anything else as yyyy-MM-dd. Both cases return dd/MM/yyyy. A
        /// null value throws on Length, and text that fails to parse throws in ParseExact. Both are
        /// caught and the stored value is returned. Setting the getter's own output stores
        /// dd/MM/yyyy text, which later reads return as is because it fails both formats.
        /// </summary>
        public string Uppmonterad
        {
            get
            {
                try
                {
                    DateTime dt;
                    if (uppmonterad.Length > 10)
                    {
                        dt = DateTime.ParseExact(uppmonterad, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        dt = DateTime.ParseExact(uppmonterad, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    return dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    return uppmonterad;
                }

            }
            set => uppmonterad = value;
        }
        /// <summary>
        /// Uses the same length test and format rules as Uppmonterad, applied to the nermonterad
        /// field.
        /// </summary>
        public string Nermonterad
        {
            get
            {
                try
                {
                    DateTime dt;
                    if (nermonterad.Length > 10)
                    {
                        dt = DateTime.ParseExact(nermonterad, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        dt = DateTime.ParseExact(nermonterad, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    return dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    return nermonterad;
                }
            }
            set => nermonterad = value;
        }

        /// <summary>
        /// lat and lgt are public fields, not properties. Code that handles only properties does
        /// not see them.
        /// </summary>
        public Nullable<Double> lat;
        public Nullable<Double> lgt;

        public double? X { get; set; }
        public double? Y { get; set; }
        public double? Z { get; set; }
        public int? CoordinateSystemId { get; set; }
    }

    /// <summary>
    /// Wrapper whose features list holds measurement values.
    /// </summary>
    public class getMeasurementValues
    {
        public string command { get; set; }
        public string type { get; set; }
        public List<MeasurementValues> features { get; set; }
        public string status { get; set; }
        public string cultureInfo { get; set; }
        
    }
    public class MeasurementValues
    {
        /// <summary>
        /// Defaults to true, as in MeasurementPoints, so each new value starts selected.
        /// </summary>
        private bool selected = true;

        public bool Selected
        {
            get => selected;
            set => selected = value;
        }
        public int Id { get; set; }
        public int MpId { get; set; }
        public string DateTimeOfEvent { get; set; }
        public double? Speed { get; set; }
        public double? Acceleration { get; set; }
        public double? Amplitude { get; set; }
        public double? Frequence { get; set; }
        public string FilDataTyp { get; set; }
        public string ByteArrayAsBase64 { get; set; }
        public double MIC { get; set; }
    }

    public class getMeasurementBlasts
    {
        public string command { get; set; }
        public string type { get; set; }
        public List<MeasurementBlasts> features { get; set; }
        public string status { get; set; }
        public string cultureInfo { get; set; }

    }

    /// <summary>
    /// Wrapper like getMeasurementBlasts but without a status field. Its features list holds the
    /// reduced MeasurementBlastsJson form.
    /// </summary>
    public class getMeasurementBlastJson
    {
        public string command { get; set; }
        public string type { get; set; }
        public List<MeasurementBlastsJson> features { get; set; }
        public string cultureInfo { get; set; }
    }


    /// <summary>
    /// Blast record. Besides the fields that MeasurementBlastsJson shares, it has a selection flag,
    /// lat/lgt fields and a list of child measurement values.
    /// </summary>
    public class MeasurementBlasts
    {
        private bool selected = true;

        public bool Selected
        {
            get => selected;
            set => selected = value;
        }

        public int Id { get; set; }
        public int PrjId { get; set; }
        public string Name { get; set; }
        public string DateTimeOfEvent { get; set; }
        public string TimeBeforeAfterInSeconds { get; set; }
        public string Description { get; set; }
        public string OtherInformation { get; set; }

        public double? X { get; set; }
        public double? Y { get; set; }
        public double? Z { get; set; }
        public int? CoordinateSystemId { get; set; }

        public double? Radius { get; set; }
        public double? Qsam { get; set; }
        public int? WeldeTixId { get; set; }
        public Nullable<Double> lat;
        public Nullable<Double> lgt;

        /// <summary>
        /// Not set by any code in this file. toMeasurementBlastsJson does not carry it over.
        /// </summary>
        public List<MeasurementValues> MeasureValues { get; set; }
        /// <summary>
        /// Copies each property the two classes share into a new MeasurementBlastsJson. Selected,
        /// lat, lgt and MeasureValues are left out. Strings and nullable values are copied as they
        /// are, with no date reformatting.
        /// </summary>
        public MeasurementBlastsJson toMeasurementBlastsJson()
        {
            var mbn = new MeasurementBlastsJson();
            mbn.Id = Id;
            mbn.PrjId = PrjId;
            mbn.Name = Name;
            mbn.DateTimeOfEvent = DateTimeOfEvent;
            mbn.TimeBeforeAfterInSeconds = TimeBeforeAfterInSeconds;
            mbn.Description = Description;
            mbn.OtherInformation = OtherInformation;
            mbn.X = X;
            mbn.Y = Y;
            mbn.Z = Z;
            mbn.CoordinateSystemId = CoordinateSystemId;
            mbn.Radius = Radius;
            mbn.Qsam = Qsam;
            mbn.WeldeTixId = WeldeTixId;
            return mbn;

        }
    }

    /// <summary>
    /// Has exactly the properties that toMeasurementBlastsJson fills. A property added to
    /// MeasurementBlasts must also be added here and to that method for it to be carried over.
    /// </summary>
    public class MeasurementBlastsJson
    {
        public int Id { get; set; }
        public int PrjId { get; set; }
        public string Name { get; set; }
        public string DateTimeOfEvent { get; set; }
        public string TimeBeforeAfterInSeconds { get; set; }
        public string Description { get; set; }
        public string OtherInformation { get; set; }

        public double? X { get; set; }
        public double? Y { get; set; }
        public double? Z { get; set; }
        public int? CoordinateSystemId { get; set; }

        public double? Radius { get; set; }
        public double? Qsam { get; set; }
        public int? WeldeTixId { get; set; }
    }


    public class micClass {
        /// <summary>
        /// Initialised when the object is created, so a new micClass starts with an empty list
        /// rather than null.
        /// </summary>
        public List<micClassAux> List = new List<micClassAux>();
    }

    /// <summary>
    /// Each entry pairs one mic value with an int blast.
    /// </summary>
    public class micClassAux {
        public double mic { get; set; }
        public int blast { get; set; }
    }
}
