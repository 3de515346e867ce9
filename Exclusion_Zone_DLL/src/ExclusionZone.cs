/*
 * Writes two files into a folder for a blast exclusion zone: a settings file that says how to read
 * the points, and a CSV of the points. GenerateFile fills a UTMData with fixed settings plus the
 * given zone, serializes it to indented XML, strips the root element lines and the indentation,
 * and saves the result as UTM_DATA.TXT. It then writes EXC_ZONE.CSV, whose layout matches those
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace Exclusion_Zone_DLL
{
    //Each field becomes an element in the XML file
    public class UTMData
    {
        // This is serialized as single string 
        [XmlElement("LINES_TO_IGNORE")]
        public string linesToIgnore = "";

        [XmlElement("ROW_SEPARATOR")]
        public string columnSeparator = "";

        [XmlElement("DECIMAL_POINT")]
        public string decimalPoint = "";

        [XmlElement("EASTING_ROW")]
        public string eastingColumn = "";

        [XmlElement("NORTHING_ROW")]
        public string northingColumn = "";

        [XmlElement("UTM_ZONE")]
        public string utmZone = "";
    }

    //A StringWriter that reports UTF-8 as its encoding
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    public class ExclusionZonePoint
    {
        //Easting and Northing
        public float x;
        public float y;

        public ExclusionZonePoint(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class ExclusionZone
    {
        public Boolean GenerateFile(string path, string UTMZone, List<ExclusionZonePoint> UTMPoints, string blastName)
        {
            UTMData data = new UTMData();

            // These values describe EXC_ZONE.CSV as it is written below: two header lines to skip,
            // comma separators, dot decimals, easting in column 1 and northing in column 2.
            data.linesToIgnore = "2";
            data.decimalPoint = ".";
            data.columnSeparator = ",";
            data.eastingColumn = "1";
            data.northingColumn = "2";
            data.utmZone = UTMZone;

            // An empty namespace list stops the serializer from adding xsi and xsd declarations to
            // the root element.
            XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            XmlSerializer serializer = new XmlSerializer(data.GetType());

            string serializedObject;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;

            using(var stringWriter = new StringWriter())
            using(var xmlWriter = XmlWriter.Create(stringWriter, settings))
            {
                serializer.Serialize(xmlWriter, data, xmlns);
                serializedObject = stringWriter.ToString();
            }

            StringReader strReader = new System.IO.StringReader(serializedObject);
            string line;
            int count = 0;
            string utm_data = "";
            //Skip the root element's opening and closing lines and strip the indentation
            while ((line = strReader.ReadLine()) != null)
            {
                if(count > 0 && count < 6)
                    utm_data = utm_data + line.Substring(2) + "\r\n";
                else if(count == 6)
                    utm_data = utm_data + line.Substring(2);
                ++count;
            }
            System.Console.WriteLine(utm_data);
            File.WriteAllText(path + "/UTM_DATA.TXT", utm_data);

            string useableExclusionZone = "Blast: " + blastName + "\nEasting, Northing\r\n";
            foreach (ExclusionZonePoint point in UTMPoints)
            {
                // InvariantCulture keeps a dot as the decimal point on any locale, as UTM_DATA.TXT
                // declares, so 512345.5 is written as "512345.5" and not "512345,5".
                useableExclusionZone = useableExclusionZone + point.x.ToString(CultureInfo.InvariantCulture) + "," + point.y.ToString(CultureInfo.InvariantCulture) + "\r\n";
            }
            System.Console.WriteLine(useableExclusionZone);
            File.WriteAllText(path + "/EXC_ZONE.CSV", useableExclusionZone);

            // Returns true whenever execution reaches this point, because write failures throw
            // instead.
            return true;
        }

    }
}
