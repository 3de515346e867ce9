/*
 * Parses a sectioned key/value text, from a file or from a string, into one Wave that holds seven
 * header objects plus a list of numeric pairs. Rows are read top to bottom: a row starting with
 * '#', or the row "Data Transient", picks which object later rows fill, and every other row is
 * matched by its normalised key to a property of that object through reflection. Only string and
 * double properties are filled; double values are parsed by DotComaSelection. Rows under "Data
 * Transient" are tab-separated pairs, each added to the list. Any exception escaping the loop
 * yields an empty Wave whose status holds the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Result of one parse: the instance fields hold the filled objects, and the static fields are
    /// the working objects that readString fills.
    /// </summary>
    public class Wave
    {

        /// <summary>
        /// Reads the file at address through readTXTfile and fills locals, so it uses none of the
        /// static fields; result rows are read as [row][column], with column 0 the key and column 1
        /// the value.
        /// </summary>
        public static Wave readFile(string address)
        {

            // These locals share their names with the types and with the static fields, and they
            // hide the static fields inside this method.
            Master_Header Master_Header = new Master_Header();
            Net_information Net_information = new Net_information();
            Node_information Node_information = new Node_information();
            Sensor_information Sensor_information = new Sensor_information();
            Algorithm_information Algorithm_information = new Algorithm_information();
            Conversion_header Conversion_header = new Conversion_header();
            Data Data = new Data();
            List <Data_Transient> Data_Transient = new List<Data_Transient>();

            // Starts as an empty Wave so the catch block has an object whose status it can set; it
            // is replaced only after the whole loop succeeds.
            Wave result = new Wave();
            
            try
            {

                // The ':' and 10000000 arguments go to the helper unchanged; only its result rows
                // are used here.
                var first_Step = WinFormsGraphicsDevice.Class.General_Class.FileOperations.readTXTfile(address, ':', 10000000);

                // Section state: 0 means no section seen yet, so rows before the first recognised
                // header match no case and are ignored; 1 to 8 follow the order of the switch
                // below.
                int classSelected = 0;
                for (int i = 0; i < first_Step.result.Count(); i++)
                {
                    var name = first_Step.result[i][0];
                    if (name.Length > 0)
                    {
                        // The "#" test needs name.Length > 0, which the line above guarantees;
                        // "Data Transient" has no '#', so it is matched as a whole string.
                        if (name.Substring(0, 1) == "#" || name == "Data Transient")
                        {
                            // Here continue goes on to the next row of the for loop, so a header
                            // row is never handled as a key/value row; getName turns "#Net
                            // information" into "Net_information", for example.
                            switch (Wave.getName(name))
                            {
                                case "Master_Header": classSelected = 1; continue;
                                case "Net_information": classSelected = 2; continue;
                                case "Node_information": classSelected = 3; continue;
                                case "Sensor_information": classSelected = 4; continue;
                                case "Algorithm_information": classSelected = 5; continue;
                                case "Conversion_header": classSelected = 6; continue;
                                case "Data": classSelected = 7; continue;
                                case "Data_Transient": classSelected = 8; continue;
                                // An unknown '#' row is skipped and classSelected keeps its
                                // previous value, so the rows after it still fill the earlier
                                // section.
                                default: continue;
                            }
                        }

                        // A row with only a key gets "" as its value; when a row has more than one
                        // ':', only the text between the first and second is used.
                        var value = first_Step.result[i].Count() > 1 ? first_Step.result[i][1] : "";

                        // Transient rows keep their raw text because they are split on tabs below,
                        // and getName would turn spaces into '_'.
                        if (classSelected != 8)
                        {
                            name = Wave.getName(name);
                        }

                        switch (classSelected)
                        {
                            // Cases 1 to 7 repeat one pattern on a different object: a key that is
                            // not a property name of that object is ignored, and a matching
                            // property is set only when its type name is string or double.
                            case 1:

                                var genericPropertyFinderM = new GenericPropertyFinder<Master_Header>();
                                var currentPropertiesListM = genericPropertyFinderM.getAllProperties(Master_Header);
                                if(currentPropertiesListM.Any(x=> x == name))
                                {
                                    // The check goes by the lowercased CLR type name, so "string"
                                    // matches System.String and "double" matches System.Double; a
                                    // property of any other type is never set.
                                    if(Master_Header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        // The 0.0 argument is not used, because setValue picks the
                                        // argument by the property's type.
                                        genericPropertyFinderM.setValue(Master_Header, name, value, 0.0);
                                    }
                                    if (Master_Header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        // The value is parsed only for double properties, and ""
                                        // is passed for the unused string argument.
                                        genericPropertyFinderM.setValue(Master_Header, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }


                                break;

                            case 2:

                                var genericPropertyFinderN = new GenericPropertyFinder<Net_information>();
                                var currentPropertiesListN = genericPropertyFinderN.getAllProperties(Net_information);
                                if (currentPropertiesListN.Any(x => x == name))
                                {
                                    if (Net_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderN.setValue(Net_information, name, value, 0.0);
                                    }
                                    if (Net_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderN.setValue(Net_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }


                                break;

                            case 3:

                                var genericPropertyFinderNI = new GenericPropertyFinder<Node_information>();
                                var currentPropertiesListNI = genericPropertyFinderNI.getAllProperties(Node_information);
                                if (currentPropertiesListNI.Any(x => x == name))
                                {
                                    if (Node_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderNI.setValue(Node_information, name, value, 0.0);
                                    }
                                    if (Node_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderNI.setValue(Node_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }


                                break;

                            case 4:

                                var genericPropertyFinderS = new GenericPropertyFinder<Sensor_information>();
                                var currentPropertiesListS = genericPropertyFinderS.getAllProperties(Sensor_information);
                                if (currentPropertiesListS.Any(x => x == name))
                                {
                                    if (Sensor_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderS.setValue(Sensor_information, name, value, 0.0);
                                    }
                                    if (Sensor_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderS.setValue(Sensor_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }

                                break;

                            case 5:

                                var genericPropertyFinderA = new GenericPropertyFinder<Algorithm_information>();
                                var currentPropertiesListA = genericPropertyFinderA.getAllProperties(Algorithm_information);
                                if (currentPropertiesListA.Any(x => x == name))
                                {
                                    if (Algorithm_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderA.setValue(Algorithm_information, name, value, 0.0);
                                    }
                                    if (Algorithm_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderA.setValue(Algorithm_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }
 
                                break;

                            case 6:

                                var genericPropertyFinderC = new GenericPropertyFinder<Conversion_header>();
                                var currentPropertiesListC = genericPropertyFinderC.getAllProperties(Conversion_header);
                                if (currentPropertiesListC.Any(x => x == name))
                                {
                                    if (Conversion_header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderC.setValue(Conversion_header, name, value, 0.0);
                                    }
                                    if (Conversion_header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderC.setValue(Conversion_header, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }
                      
                                break;

                            // The Data section fills the largest object in the same way as the
                            // other sections.
                            case 7:

                                var genericPropertyFinderD = new GenericPropertyFinder<Data>();
                                var currentPropertiesListD = genericPropertyFinderD.getAllProperties(Data);
                                if (currentPropertiesListD.Any(x => x == name))
                                {
                                    if (Data.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                    {
                                        genericPropertyFinderD.setValue(Data, name, value, 0.0);
                                    }
                                    if (Data.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                    {
                                        genericPropertyFinderD.setValue(Data, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                    }
                                }
                                break;

                            // A transient row is split on tabs; the first two fields become v1 and
                            // v2, and any fields after them are ignored.
                            case 8:
                                // A row with fewer than two fields raises
                                // IndexOutOfRangeException, and any error from parsing a field, is
                                // swallowed here, so only that row is skipped and the loop goes
                                // on.
                                try
                                {
                                    // Only column 0 is used, so in a transient row containing ':'
                                    // anything after the first ':' is dropped.
                                    var text = name.Split('\t');
                                    double v1 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[0]);
                                    double v2 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[1]);
                                    Data_Transient.Add(new Data_Transient()
                                    {
                                        v1 = v1,
                                        v2 = v2
                                    });
                                }
                                catch
                                {

                                }
                                break;
                        }


                    }
                }

                // Built only once the loop has finished, so a failure part way through never
                // returns partially filled objects.
                result = new Wave()
                {
                    algorithm_information = Algorithm_information,
                    conversion_header = Conversion_header,
                    data = Data,
                    master_Header = Master_Header,
                    net_information = Net_information,
                    node_information = Node_information,
                    sensor_information = Sensor_information,
                    data_Transient = Data_Transient
                };

            }
            catch (Exception exeption)
            {
                // On failure the returned Wave keeps its default empty objects, and status holds
                // the message in place of "ok".
                result.status = exeption.Message;
            }


            return result;

        }

        /// <summary>
        /// Parses text held in memory with the same section and key rules as readFile, but it
        /// splits the text itself and fills the static fields.
        /// </summary>
        public static Wave readString(string myString)
        {

            // Resetting the static objects first keeps values from an earlier call out of this
            // result; a Wave returned earlier keeps its own instances, because these fields are
            // given new objects rather than being cleared.
            Master_Header = new Master_Header();
            Net_information = new Net_information();
            Node_information = new Node_information();
            Sensor_information = new Sensor_information();
            Algorithm_information = new Algorithm_information();
            Conversion_header = new Conversion_header();
            Data = new Data();
            Data_Transient = new List<Data_Transient>();


            Wave result = new Wave();
            try
            {

                // Splitting on '\n' alone leaves a trailing '\r' on CRLF text, which the Trim
                // below removes from every part.
                var first_Step0 = myString.Split('\n').ToList();
                List<List<string>> first_Step = new List<List<string>>();
                for(int i = 0; i < first_Step0.Count; i ++)
                {
                    // Each line becomes its ':' parts; for example "Damping: 0.7" gives
                    // ["Damping", " 0.7"], and after trimming ["Damping", "0.7"].
                    first_Step.Add(first_Step0[i].Split(':').ToList());
                    if(first_Step.Last().Count == 0)
                    {
                        first_Step.RemoveAt(first_Step.Count - 1);
                    }
                    else
                    {
                        // Trimming makes header tests and property-name matches ignore surrounding
                        // whitespace, including the '\r'; tabs inside a transient row are kept,
                        // since only the ends are trimmed.
                        first_Step[first_Step.Count - 1]= first_Step[first_Step.Count - 1].Select(x=> x.Trim()).ToList();
                    }


                }

                // Same section numbering as in readFile: 0 ignores rows until a known header is
                // seen.
                int classSelected = 0;
                for (int i = 0; i < first_Step.Count(); i++)
                {
                    var name = first_Step[i][0];
                    if (name.Length > 0)
                    {
                        // Because of the trim above, a header row with leading spaces or a
                        // trailing '\r' is still recognised.
                        if (name.Substring(0, 1) == "#" || name == "Data Transient")
                        {
                            switch (Wave.getName(name))
                            {
                                case "Master_Header": classSelected = 1; continue;
                                case "Net_information": classSelected = 2; continue;
                                case "Node_information": classSelected = 3; continue;
                                case "Sensor_information": classSelected = 4; continue;
                                case "Algorithm_information": classSelected = 5; continue;
                                case "Conversion_header": classSelected = 6; continue;
                                case "Data": classSelected = 7; continue;
                                case "Data_Transient": classSelected = 8; continue;
                                default: continue;
                            }
                        }


                        // Unlike readFile, a row without ':' is never set on a header object;
                        // "Key" alone is dropped, not stored as "".
                        if (first_Step[i].Count > 1)
                        {
                            var value = first_Step[i][1];

                            // Transient rows keep their raw text so that the tab split below still
                            // works.
                            if (classSelected != 8)
                            {
                                name = Wave.getName(name);
                            }

                            switch (classSelected)
                            {
                                // Cases 1 to 7 follow the same reflection pattern as in readFile,
                                // here acting on the static objects.
                                case 1:

                                    var genericPropertyFinderM = new GenericPropertyFinder<Master_Header>();
                                    var currentPropertiesListM = genericPropertyFinderM.getAllProperties(Master_Header);
                                    if (currentPropertiesListM.Any(x => x == name))
                                    {
                                        if (Master_Header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderM.setValue(Master_Header, name, value, 0.0);
                                        }
                                        if (Master_Header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderM.setValue(Master_Header, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }


                                    break;

                                case 2:

                                    var genericPropertyFinderN = new GenericPropertyFinder<Net_information>();
                                    var currentPropertiesListN = genericPropertyFinderN.getAllProperties(Net_information);
                                    if (currentPropertiesListN.Any(x => x == name))
                                    {
                                        if (Net_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderN.setValue(Net_information, name, value, 0.0);
                                        }
                                        if (Net_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderN.setValue(Net_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }


                                    break;

                                case 3:

                                    var genericPropertyFinderNI = new GenericPropertyFinder<Node_information>();
                                    var currentPropertiesListNI = genericPropertyFinderNI.getAllProperties(Node_information);
                                    if (currentPropertiesListNI.Any(x => x == name))
                                    {
                                        if (Node_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderNI.setValue(Node_information, name, value, 0.0);
                                        }
                                        if (Node_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderNI.setValue(Node_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }


                                    break;

                                case 4:

                                    var genericPropertyFinderS = new GenericPropertyFinder<Sensor_information>();
                                    var currentPropertiesListS = genericPropertyFinderS.getAllProperties(Sensor_information);
                                    if (currentPropertiesListS.Any(x => x == name))
                                    {
                                        if (Sensor_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderS.setValue(Sensor_information, name, value, 0.0);
                                        }
                                        if (Sensor_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderS.setValue(Sensor_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }

                                    break;

                                case 5:

                                    var genericPropertyFinderA = new GenericPropertyFinder<Algorithm_information>();
                                    var currentPropertiesListA = genericPropertyFinderA.getAllProperties(Algorithm_information);
                                    if (currentPropertiesListA.Any(x => x == name))
                                    {
                                        if (Algorithm_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderA.setValue(Algorithm_information, name, value, 0.0);
                                        }
                                        if (Algorithm_information.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderA.setValue(Algorithm_information, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }

                                    break;

                                case 6:

                                    var genericPropertyFinderC = new GenericPropertyFinder<Conversion_header>();
                                    var currentPropertiesListC = genericPropertyFinderC.getAllProperties(Conversion_header);
                                    if (currentPropertiesListC.Any(x => x == name))
                                    {
                                        if (Conversion_header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderC.setValue(Conversion_header, name, value, 0.0);
                                        }
                                        if (Conversion_header.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderC.setValue(Conversion_header, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }

                                    break;

                                case 7:

                                    var genericPropertyFinderD = new GenericPropertyFinder<Data>();
                                    var currentPropertiesListD = genericPropertyFinderD.getAllProperties(Data);
                                    if (currentPropertiesListD.Any(x => x == name))
                                    {
                                        if (Data.GetType().GetProperty(name).PropertyType.Name.ToLower() == "string")
                                        {
                                            genericPropertyFinderD.setValue(Data, name, value, 0.0);
                                        }
                                        if (Data.GetType().GetProperty(name).PropertyType.Name.ToLower() == "double")
                                        {
                                            genericPropertyFinderD.setValue(Data, name, "", WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(value));
                                        }
                                    }
                                    break;

                                // Reached only when a transient row also contains ':', so only the
                                // part before the first ':' is parsed.
                                case 8:
                                    try
                                    {
                                        var text = name.Split('\t');
                                        double v1 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[0]);
                                        double v2 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[1]);
                                        Data_Transient.Add(new Data_Transient()
                                        {
                                            v1 = v1,
                                            v2 = v2
                                        });
                                    }
                                    catch
                                    {

                                    }
                                    break;
                            }


                        }
                        else
                        {
                            // The usual transient row holds no ':' and lands here, so this branch,
                            // not case 8, fills the list; for "0.1\t2.5" it adds v1 = 0.1 and v2 =
                            // 2.5.
                            if (classSelected == 8)
                            {
                                // A malformed row, such as one with a single field, is skipped
                                // without stopping the parse.
                                try
                                {
                                    var text = first_Step[i][0].Split('\t');
                                    double v1 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[0]);
                                    double v2 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(text[1]);
                                    Data_Transient.Add(new Data_Transient()
                                    {
                                        v1 = v1,
                                        v2 = v2
                                    });
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }

                // The returned Wave refers to the same objects as the static fields until the next
                // readString call replaces them.
                result = new Wave()
                {
                    algorithm_information = Algorithm_information,
                    conversion_header = Conversion_header,
                    data = Data,
                    master_Header = Master_Header,
                    net_information = Net_information,
                    node_information = Node_information,
                    sensor_information = Sensor_information,
                    data_Transient = Data_Transient
                };

            }
            catch (Exception exeption)
            {
                // The static fields may be partly filled at this point, but the returned Wave
                // holds only empty defaults and the message.
                result.status = exeption.Message;
            }


            return result;

        }





        /// <summary>
        /// Turns a header or key into the identifier form used by the class and property names;
        /// this has to stay in step with those names, since the matching is exact and
        /// case-sensitive.
        /// </summary>
        static string getName(string name)
        {
            // Order matters because spaces become '_' before '/' is removed: "Used Gain (mm/s /
            // data code)" becomes "Used_Gain__mms__data_code_" and "Voltage (V)" becomes
            // "Voltage__V_".
            return name.Replace("#", "").Replace(" ", "_").Replace("/", "").Replace("-", "_").Replace("(", "_").Replace(")", "_").Replace(".", "_");
        }

        /// <summary>
        /// These start as empty objects, so a Wave built on failure has no null members, and
        /// neither does one built directly.
        /// </summary>
        public Master_Header master_Header = new Master_Header();
        public Net_information net_information = new Net_information();
        public Node_information node_information = new Node_information();
        public Sensor_information sensor_information = new Sensor_information();
        public Algorithm_information algorithm_information = new Algorithm_information();
        public Conversion_header conversion_header = new Conversion_header();
        public Data data = new Data();
        public List <Data_Transient> data_Transient = new List<Data_Transient>();
        /// <summary>
        /// Stays "ok" unless an exception escapes the parse loop, in which case it holds the
        /// exception message.
        /// </summary>
        public string status = "ok";

        /// <summary>
        /// Working objects for readString, shared by every call; because they are static, two
        /// overlapping readString calls would write into the same objects.
        /// </summary>
        public static Master_Header Master_Header = new Master_Header();
        public static Net_information Net_information = new Net_information();
        public static Node_information Node_information = new Node_information();
        public static Sensor_information Sensor_information = new Sensor_information();
        public static Algorithm_information Algorithm_information = new Algorithm_information();
        public static Conversion_header Conversion_header = new Conversion_header();
        public static Data Data = new Data();
        public static List<Data_Transient> Data_Transient = new List<Data_Transient>();



        /// <summary>
        /// Reflection helper that works on the runtime type of the object passed in, listing and
        /// setting its public properties by name.
        /// </summary>
        public class GenericPropertyFinder<TModel> where TModel : class
        {
            /// <summary>
            /// Returns the names of all public properties, so callers can test a key before calling
            /// GetProperty on it.
            /// </summary>
            public List<string> getAllProperties(TModel tmodelObj)
            {
                List<string> result = new List<string>();
                foreach (var prop in tmodelObj.GetType().GetProperties())
                {
                    result.Add(prop.Name);
                }
                return result;
            }

            /// <summary>
            /// Sets every property whose name equals propName; string properties get stringValue
            /// and all others get doubleValue, so callers pass only names of string or double
            /// properties.
            /// </summary>
            public void setValue(TModel tmodelObj, string propName, string stringValue, double doubleValue)
            {
                foreach (var prop in tmodelObj.GetType().GetProperties())
                {
                    if (prop.Name == propName)
                    {
                        // Matches on the lowercased type name, the same test the callers use,
                        // which keeps the two in agreement.
                        if (prop.PropertyType.Name.ToLower() == "string")
                        {
                            prop.SetValue(tmodelObj, stringValue);
                        }
                        else
                        {
                            // Boxes the double into the property; a property of any type other
                            // than double would make SetValue throw, which is why the callers
                            // filter on type first.
                            prop.SetValue(tmodelObj, doubleValue);
                        }
                    }
                }

            }


        }


    }
}
