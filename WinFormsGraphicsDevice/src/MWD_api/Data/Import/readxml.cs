/*
 * Loads an XML file, converts it to JSON and turns it into one of three root models, chosen by the
 * name of the top-level element. The result is a tuple of a success flag, an error message and the
 * model. Any exception becomes a failed tuple that carries the exception message.
 */
using System;
using System.IO;
using System.Xml;

using Newtonsoft.Json;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.MWD_api.Utils;

namespace WinFormsGraphicsDevice.MWD_api.Data.Import
{
    public class ReadXML : AReadData
    {
        public override AReadData.TypeOfFile MyType { get; }

        public override Tuple<bool, string, object> ReadData(string path)
        {
            try
            {
                string xmlContent = File.ReadAllText(path);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlContent);
                // SerializeXmlNode keeps the root element name as the top-level JSON key, so
                // <DRMWD>…</DRMWD> becomes {"DRMWD":{…}}. The lookups below depend on that.
                string json = JsonConvert.SerializeXmlNode(doc);

                dynamic dynObj = Newtonsoft.Json.Linq.JObject.Parse(json);

                // Dynamic member access on a JObject gives null when the key is absent. XML has a
                // single root element, so at most one of these three is non-null.
                dynamic qual = dynObj.DRPQual;
                dynamic plan = dynObj.DRPPlan;
                dynamic mwd = dynObj.DRMWD;

                if (mwd != null)
                {
                    RootMWD root = JsonConvert.DeserializeObject<RootMWD>(json);

                    if( root != null)
                        return new Tuple<bool, string, object>(true, "", root);
                    else
                        return new Tuple<bool, string, object>(false, "Was not possible unserilize the data", null);
                    
                }

                if (qual != null)
                {
                    RootQual root = JsonConvert.DeserializeObject<RootQual>(json);

                    if ( root != null)
                        return new Tuple<bool, string, object>(true, "", root);
                    else
                        return new Tuple<bool, string, object>(false, "Was not possible unserilize the data", null);

                }

                if (plan != null)
                {
                    RootPlan root = JsonConvert.DeserializeObject<RootPlan>(json);

                    if (root != null)
                        return new Tuple<bool, string, object>(true, "", root);
                    else
                        return new Tuple<bool, string, object>(false, "Was not possible unserilize the data", null);
                }

                // Reached when the root element is none of the three expected names.
                return new Tuple<bool, string, object>(false, "Was not possible unserilize the data", null);
            }
            catch(Exception ex)
            {
                // Catches a missing file, malformed XML and JSON-to-model mapping errors alike.
                return new Tuple<bool, string, object>(false, ex.Message, null);
            }

        }
    }
}
