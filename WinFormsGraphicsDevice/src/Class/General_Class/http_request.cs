/*
 * Gathers general helpers for the application: layer display settings, machine identification and
 * licence matching, environment checks, color conversions, version comparison, form resizing, and
 * calls to a user web service and to an elevation XML source. LayerConfiguration holds per-layer
 * drawing options and can clone itself. generalFunctions is a set of stateless static helpers;
 * validateCPUAndMAC builds on GetAllMacAddress and getCPUinfo, and webServiceComunication also
 * uses getCPUinfo to identify the machine to the server. The web methods read the "serverAddress"
 * configuration row, and getUsuarioInServer writes it back, so later calls use the address the
 * server returned.
 */
using iRedes_dll;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Serializable per-layer display settings: whether it is drawn solid or as wires, a
    /// transparency value, and an "up" and a "down" RGB color. By default the up color is (255, 0,
    /// 0) and the down color is white.
    /// </summary>
    [Serializable]
    public class LayerConfiguration
    {
        /// <summary>
        /// Public face of the private Name field; it never returns or stores null, because both the
        /// getter and the setter turn null into an empty string.
        /// </summary>
        public string name
        {
            get
            {
                if (Name == null)
                {
                    Name = "";
                }
                return Name;
            }
            set
            {
                if (value == null)
                {
                    Name = "";
                }
                else
                {
                    Name = value;
                }
            }
        }
        public bool solid = false;
        public int transparency = 100;
        public bool showWires = false;
        private string Name = "";
        public int upR = 255;
        public int upG;
        public int upB;
        public int dwR = 255;
        public int dwG = 255;
        public int dwB = 255;

        /// <summary>
        /// Builds a new instance by copying every field, so changing the copy's fields leaves this
        /// instance unchanged.
        /// </summary>
        public LayerConfiguration getCopy()
        {
            return (new LayerConfiguration { dwB = dwB, dwG = dwG, dwR = dwR, showWires = showWires, solid = solid, transparency = transparency, upB = upB, upG = upG, upR = upR, Name = Name });
        }

    }
    public class generalFunctions
    {
        /// <summary>
        /// Counts as online when DNS resolution of a fixed public host succeeds; any exception,
        /// such as no network or no DNS, gives false. Only name resolution is tested, not an actual
        /// connection.
        /// </summary>
        public static bool AccesoInternet()
        {
            try
            {
                System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Whole seconds elapsed since 1970-01-01 in UTC, truncated by the int cast.
        /// </summary>
        public static int getEpoch()
        {
            return ((int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
        }


        /// <summary>
        /// When the requested family is not installed, System.Drawing.Font substitutes another
        /// family, so a Name that differs from the requested one means the font is missing.
        /// </summary>
        public static bool verifyIfArialUnicodeIsInstalled()
        {
            string initFont = "Arial Unicode MS";
            float initFontSize = 12f;
            using (System.Drawing.Font testFont = new System.Drawing.Font(initFont, initFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel))
            {
                if (testFont.Name == initFont)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Opens the font file next to the executable through the shell, which hands it to the
        /// default handler for .ttf files; any failure is only reported in a message box.
        /// </summary>
        public static void tryInstallArialUnicode()
        {
            try
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "\\arial-unicode-ms.ttf");
            }
            catch(Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
        /// <summary>
        /// Looks for HKLM\Software\Adobe, then falls back to HKLM\Software\Policies\Adobe, and
        /// answers true only when an "Acrobat Reader" subkey exists under whichever was found. An
        /// exception during the registry reads skips every earlier return and reaches the final
        /// return true.
        /// </summary>
        public static bool isAdobeInstalled()
        {
            try
            {
                Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software");
                Microsoft.Win32.RegistryKey oAdobeKey = oKey.OpenSubKey("Adobe");
                if (oAdobeKey == null)
                {
                    Microsoft.Win32.RegistryKey polAdobe = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software").OpenSubKey("Policies");
                    if (polAdobe == null)
                    {
                        return false;
                    }
                    oAdobeKey = polAdobe.OpenSubKey("Adobe");
                }
                if (oAdobeKey != null)
                {
                    Microsoft.Win32.RegistryKey oAcrobatKey = oAdobeKey.OpenSubKey("Acrobat Reader");
                    // checks if Acrobat Reader is installed
                    if (oAcrobatKey == null)
                    {
                        // Acrobat Reader is not installed
                        return false;

                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {

            }
            return true;

        }

        /// <summary>
        /// Picks one of 20 fixed opaque colors in a cycle; for example intColor 23 gives 23 % 20 =
        /// 3, the fourth entry. A negative intColor gives a negative remainder and so an index
        /// outside the list.
        /// </summary>
        public static Microsoft.Xna.Framework.Color getColor(int intColor)
        {
            List<Microsoft.Xna.Framework.Color> colors = new List<Microsoft.Xna.Framework.Color>();
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(230, 25, 75, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(60, 180, 75, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(255, 255, 25, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 130, 200, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(245, 130, 48, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(145, 30, 180, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(70, 240, 240, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(240, 50, 230, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(210, 245, 60, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(250, 190, 190, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 128, 128, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(230, 190, 255, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(170, 110, 40, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(255, 250, 200, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(128, 0, 0, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(170, 255, 195, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(128, 128, 0, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 128, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 0, 255));
            colors.Add(Microsoft.Xna.Framework.Color.FromNonPremultiplied(255, 255, 255, 255));
            // The modulus must match the 20 entries added above; adding or removing a color needs
            // this number changed too.
            return colors[intColor % 20];
        }



        /// <summary>
        /// Recomputes Main.VisibleHoles as the boreholes whose projected screen position has Z
        /// below 1 and X and Y inside the viewport, bounds inclusive. If anything throws,
        /// VisibleHoles keeps its previous value.
        /// </summary>
        public static void updateVisibleHoles(Main Main)
        {
            try
            {
                // Each borehole is paired with its projected point so the filter can test the
                // point and the selection below can return the original borehole.
                var sInitialHoles =
                                        (from x in Main.getTerrain().BoreholesList
                                         select new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x =>
                                                x.transformed.Z < 1f &&
                                                x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width &&
                                                x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height).ToList();

                Main.VisibleHoles = (from x in sInitialHoles select x.x).ToList();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Collects the physical addresses of Ethernet adapters only, skipping wireless and other
        /// types. An error while listing adapters ends the loop and returns whatever was gathered
        /// so far, possibly an empty list.
        /// </summary>
        public static List<string> GetAllMacAddress()
        {
            List<string> result = new List<string>();
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in nics)
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        result.Add(adapter.GetPhysicalAddress().ToString());
                    }
                }
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// Returns one string per processor reported by WMI: its processorID followed by the volume
        /// serial of drive C.
        /// </summary>
        public static List<string> getCPUinfo()
        {
            List<string> result = new List<string>();
            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    result.Add(mo.Properties["processorID"].Value.ToString());
                    try
                    {
                        // Builds the WMI path win32_logicaldisk.deviceid="C:", so only drive C is
                        // queried.
                        string WmicQuery = "C";
                        ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + WmicQuery + ":\"");
                        disk.Get();
                        string strDeviceID = disk["VolumeSerialNumber"].ToString();
                        // The serial is appended to the entry just added; if reading it fails,
                        // that entry keeps the bare processor ID.
                        result[result.Count - 1] += strDeviceID;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// Matches each local MAC string and each CPU-plus-disk string against the second column of
        /// every row from DatabaseExtraction.getMacAndCPU, returning true at the first exact match.
        /// With no local identifiers or no stored rows, the answer is false.
        /// </summary>
        public static bool validateCPUAndMAC()
        {
            List<string> macAndCPU = new List<string>();
            macAndCPU.AddRange(GetAllMacAddress());
            macAndCPU.AddRange(getCPUinfo());
            List<List<string>> validated = DatabaseExtraction.getMacAndCPU();
            for (int i = 0; i < macAndCPU.Count; i++)
            {
                for (int j = 0; j < validated.Count; j++)
                {
                    if (macAndCPU[i] == validated[j][1])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static string GetLocalIPAddress()
        {
            try
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }

            }
            catch
            {

            }
            return "0.0.0.0";
        }
        /// <summary>
        /// Parses a nine-digit "RRRGGGBBB" string; for example "255128000" gives (255, 128, 0). A
        /// string that is too short or not numeric, or a channel above 255, makes the conversion
        /// throw, and the result is then Blue.
        /// </summary>
        public static System.Drawing.Color stringToColor(string color)
        {
            try
            {
                return (System.Drawing.Color.FromArgb(Convert.ToInt32(color.Substring(0, 3)), Convert.ToInt32(color.Substring(3, 3)), Convert.ToInt32(color.Substring(6, 3))));
            }
            catch
            {
                return System.Drawing.Color.Blue;
            }

        }
        /// <summary>
        /// Same nine-digit "RRRGGGBBB" layout as stringToColor, but it builds an XNA color; parse
        /// failures return XNA Blue.
        /// </summary>
        public static Microsoft.Xna.Framework.Color stringToColorXNA(string color)
        {
            try
            {
                return new Microsoft.Xna.Framework.Color(Convert.ToInt32(color.Substring(0, 3)), Convert.ToInt32(color.Substring(3, 3)), Convert.ToInt32(color.Substring(6, 3)));
            }
            catch
            {
                return Microsoft.Xna.Framework.Color.Blue;
            }

        }
        /// <summary>
        /// Inverse of stringToColor: each channel is zero-padded to three digits and alpha is
        /// dropped; for example (5, 60, 255) gives "005060255".
        /// </summary>
        public static string colorToString(System.Drawing.Color color)
        {
            try
            {
                return (String.Format("{0:000}", color.R) + String.Format("{0:000}", color.G) + String.Format("{0:000}", color.B));
            }
            catch
            {
                return "255255255";
            }

        }
        /// <summary>
        /// XNA overload with the same three-digits-per-channel format, so the result can be read
        /// back by stringToColorXNA.
        /// </summary>
        public static string colorToString(Microsoft.Xna.Framework.Color color)
        {
            try
            {
                return (String.Format("{0:000}", color.R) + String.Format("{0:000}", color.G) + String.Format("{0:000}", color.B));
            }
            catch
            {
                return "255255255";
            }
        }


        public static bool versionIsOlderOld(string verifyVersion)
        {
            try
            {
                var arrayVersion = verifyVersion.Split('.');
                var currentVersion = Application.ProductVersion.Split('.');
                for (int i = 0; i < arrayVersion.Length; i++)
                {
                    if (currentVersion.Length < i)
                    {
                        double currentVersionNumber = Convert.ToDouble(currentVersion[i]);
                        double newVersionNumber = Convert.ToDouble(arrayVersion[i]);
                        if (currentVersionNumber < newVersionNumber)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// True only when the running ProductVersion is strictly lower than the given version; for
        /// example 1.2.0 against 1.10.0 is older, because System.Version compares each part as a
        /// number. Equal or newer versions give false, and so does a string that cannot be parsed
        /// as a version.
        /// </summary>
        public static bool versionIsOlder(string currentReleaseVersion)
        {
            try
            {
                Version version1 = new Version(Application.ProductVersion);
                Version version2 = new Version(currentReleaseVersion);

                var result = version1.CompareTo(version2);
                if (result < 0)
                {
                    Console.WriteLine(string.Format("{0} is smaller than {1}", version1, version2));
                    return true;
                }
                else if (result > 0)
                {
                    Console.WriteLine(string.Format("{0} is greater than {1}", version1, version2));
                    return false;
                }
                else
                {
                    Console.WriteLine(string.Format("{0} is equal to {1}", version1, version2));
                    return false;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Converts the child's top-left corner to the father's client coordinates and probes the
        /// point at the child's left edge on its bottom row. The child counts as visible only if
        /// the father reports that same control at that point, so it must be a direct child and not
        /// covered or clipped there.
        /// </summary>
        public static bool ChildReallyVisible(Control child, Control father)
        {
            System.Drawing.Point childLocation = father.PointToClient(child.PointToScreen(System.Drawing.Point.Empty));
            if (father.GetChildAtPoint(new System.Drawing.Point(childLocation.X, childLocation.Y + child.Height - 1)) != child)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Grows the form one pixel at a time until the given control's bottom row is reachable,
        /// then adds a margin of twice the control's height.
        /// </summary>
        public static void AdjustWindowFixZoom(Form form, Control control)
        {
            // Anchors are set to None while resizing so the controls stay in place instead of
            // moving with the form edge, which would stop the probe from ever succeeding.
            List<object> anchors = new List<object>();
            for (int i = 0; i < form.Controls.Count; i++)
            {
                anchors.Add(form.Controls[i].Anchor);
                form.Controls[i].Anchor = AnchorStyles.None;
            }

            bool has_set = false;
            while (true)
            {
                if (ChildReallyVisible(control, form) == false)
                {
                    has_set = true;
                    int previousHeight = form.Size.Height;
                    form.Size = new System.Drawing.Size(form.Size.Width, form.Size.Height + 1);
                    // If the height did not change, the form has hit a size limit, so the loop
                    // stops instead of running forever.
                    if (form.Size.Height <= previousHeight)
                    {
                        break;
                    }
                }
                else
                {
                    if (has_set)
                    {
                        form.Size = new System.Drawing.Size(form.Size.Width, form.Size.Height + 2 * control.Size.Height);
                    }
                    break;
                }
            }

            // Anchors are restored by index, which assumes the Controls collection was not
            // reordered during the resize.
            for (int i = 0; i < form.Controls.Count; i++)
            {
                form.Controls[i].Anchor = (AnchorStyles)anchors[i];
            }
        }
    }

    public class webServiceComunication
    {
        /// <summary>
        /// Logs in against the configured server and returns the user it describes. Id -1 means no
        /// server address is set; Id -2 means the request or parsing failed, or the reply had no id
        /// element. The "serverAddress" configuration row must exist, because First throws outside
        /// the try if it is missing.
        /// </summary>
        public static Usuario getUsuarioInServer(string user, string pass)
        {

            var configToen = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress");
            if (configToen.stringValue == "")
            {
                return new Usuario { Id = -1 };
            }

            try
            {
                List<string> sCPU = generalFunctions.getCPUinfo();

                // The request sends the lowercased login and password, the app version, and the
                // first CPU identifier as "macaddress", or "NULL" when none could be read.
                XmlTextReader reader = new XmlTextReader(configToen.stringValue + "/APIUsuarios.php?p=datos&login=" + Uri.EscapeDataString(user.ToLower()) + "&password=" + Uri.EscapeDataString(pass.ToLower()) + "&version=" + Application.ProductVersion.ToString() + "&macaddress=" + (sCPU.Count == 0 ? "NULL" : sCPU[0]));
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.MoveToContent();

                reader.Read();
                XmlDocument document = new XmlDocument();
                document.Load(reader);
                

                Usuario result = new Usuario();
                // Starts at -2 so that a reply with no id element reads as a failure.
                result.Id = -2;
                // Only the top-level nodes of the loaded document and their direct children are
                // inspected; element names not listed below are ignored.
                foreach (object nodes in document)
                {
                    foreach (XmlNode nodeObj in (XmlNode)nodes)
                    {
                        switch (nodeObj.Name)
                        {
                            case "id": result.Id = Convert.ToInt32(nodeObj.InnerXml); break;
                            case "validate": result.ValidUser = Convert.ToInt32(nodeObj.InnerXml); break;
                            case "name": result.Name = nodeObj.InnerXml; break;
                            case "login": result.Login = nodeObj.InnerXml; break;
                            case "password": result.OriginalPassword = nodeObj.InnerXml; break;
                            case "data_initial": result.DataInitial = nodeObj.InnerXml; break;
                            case "data_final": result.DataFinal = nodeObj.InnerXml; break;
                            case "type_of": result.Type = Convert.ToInt32(nodeObj.InnerXml); break;
                            case "autenticated": result.Autenticated = Convert.ToInt32(nodeObj.InnerXml); break;
                            case "university": result.University = Convert.ToInt32(nodeObj.InnerXml); break;
                            case "company": result.Company = nodeObj.InnerXml; break;
                            case "serverAddress": result.ServerAddress = nodeObj.InnerXml; break;

                        }
                    }
                }
                // The stored server address is replaced by the one in the reply, or by a fixed
                // default when the reply has none or an empty one, so every later call uses the
                // updated address.
                if (result.ServerAddress != null)
                {
                    if (result.ServerAddress != "")
                    {
                        DatabaseUpdate.updateConfiguration("serverAddress", 0, result.ServerAddress, 0f);
                    }
                    else
                    {
                        DatabaseUpdate.updateConfiguration("serverAddress", 0, "https://server.blastplanner.example", 0f);
                    }
                }
                else
                {
                    DatabaseUpdate.updateConfiguration("serverAddress", 0, "https://server.blastplanner.example", 0f);
                }




                // Password is copied from the value the server returned, not from the pass
                // argument.
                result.Password = result.OriginalPassword;

                return result;
            }
            catch (Exception)
            {


                return new Usuario { Id = -2 };
            }

        }

        /// <summary>
        /// Sends the "autenticated" request for the login through a GET to the configured server.
        /// The reply is not used, and any failure, including a missing configuration row, is
        /// silently ignored.
        /// </summary>
        public static void setAutenticatedInTheServer(string login)
        {
            try
            {

                var configToen = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue;
                string URL = configToen + "/APIUsuarios.php?p=autenticated&login=" + login;


                using (WebClient client = new WebClient())
                {
                    client.DownloadString(new Uri(URL));

                }


            }
            catch
            {

            }

        }




        /// <summary>
        /// Streams an XML elevation reply and returns one entry per elevation value. The last
        /// element name is remembered so each text node can be routed to the right field.
        /// </summary>
        public static List<ElevationResponse> getElevation(string url)
        {
            List<ElevationResponse> result = new List<ElevationResponse>();
            try
            {
                XmlTextReader reader = new XmlTextReader(url);
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.MoveToContent();
                string elementName = "";
                ElevationResponse newReponse = new ElevationResponse();




                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            elementName = reader.Name;
                            if (elementName == "result")
                            {
                                // A "result" element starts a fresh object, so values from the
                                // previous result do not leak into the next one.
                                newReponse = new ElevationResponse();
                            }
                            break;
                        case XmlNodeType.Text:
                            if (elementName == "lat")
                            {
                                newReponse.lat = NumberComaDotChoose.DotComaSelection(reader.Value);
                            }
                            if (elementName == "lng")
                            {
                                newReponse.lng = NumberComaDotChoose.DotComaSelection(reader.Value);
                            }
                            if (elementName == "elevation")
                            {
                                newReponse.elevation = NumberComaDotChoose.DotComaSelection(reader.Value);
                                // An entry is added when its elevation text arrives, so lat and
                                // lng must come before elevation inside each result to be
                                // included.
                                result.Add(newReponse);
                            }
                            break;

                    }
                }
                return result;
            }
            catch
            {
                // On a network or parse error, the entries parsed before the failure are still
                // returned.
                return result;
            }
        }
    }



    /// <summary>
    /// One sample from getElevation: latitude, longitude and elevation as parsed from the XML text.
    /// </summary>
    public class ElevationResponse
    {
        public double lat;
        public double lng;
        public double elevation;
    }
}
