namespace WpfApp.Properties
{
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WpfApp.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à add borehole.
        /// </summary>
        public static string addBorehole
        {
            get
            {
                return ResourceManager.GetString("addBorehole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à add connection.
        /// </summary>
        public static string addConnection
        {
            get
            {
                return ResourceManager.GetString("addConnection", resourceCulture);
            }
        }

        public static byte[] addIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("addIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à add path.
        /// </summary>
        public static string addPath
        {
            get
            {
                return ResourceManager.GetString("addPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à adjust borehole diameter intensity.
        /// </summary>
        public static string adjustBoreholeVisualDiameter
        {
            get
            {
                return ResourceManager.GetString("adjustBoreholeVisualDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à adjust font size.
        /// </summary>
        public static string adjustFontSize
        {
            get
            {
                return ResourceManager.GetString("adjustFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à apply.
        /// </summary>
        public static string apply
        {
            get
            {
                return ResourceManager.GetString("apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à borehole.
        /// </summary>
        public static string borehole
        {
            get
            {
                return ResourceManager.GetString("borehole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à borehole increase.
        /// </summary>
        public static string boreholeIncrease
        {
            get
            {
                return ResourceManager.GetString("boreholeIncrease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à borehole label.
        /// </summary>
        public static string boreholeLabel
        {
            get
            {
                return ResourceManager.GetString("boreholeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à borehole numbers.
        /// </summary>
        public static string boreholesNumbers
        {
            get
            {
                return ResourceManager.GetString("boreholesNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à clear all drag connections.
        /// </summary>
        public static string clearAllDragConnections
        {
            get
            {
                return ResourceManager.GetString("clearAllDragConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à close.
        /// </summary>
        public static string close
        {
            get
            {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à deactivate non connected borehole.
        /// </summary>
        public static string deactivateNonConnected
        {
            get
            {
                return ResourceManager.GetString("deactivateNonConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à delay.
        /// </summary>
        public static string delay
        {
            get
            {
                return ResourceManager.GetString("delay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à delete borehole.
        /// </summary>
        public static string deleteBorehole
        {
            get
            {
                return ResourceManager.GetString("deleteBorehole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à detonating timing.
        /// </summary>
        public static string detonatingTime
        {
            get
            {
                return ResourceManager.GetString("detonatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à drag &amp; connect path.
        /// </summary>
        public static string dragAndConnect
        {
            get
            {
                return ResourceManager.GetString("dragAndConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à drag &amp; connect path flow.
        /// </summary>
        public static string dragAndConnectFlow
        {
            get
            {
                return ResourceManager.GetString("dragAndConnectFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à drag path.
        /// </summary>
        public static string dragConnection
        {
            get
            {
                return ResourceManager.GetString("dragConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à electronic.
        /// </summary>
        public static string electronic
        {
            get
            {
                return ResourceManager.GetString("electronic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à electronic detonator.
        /// </summary>
        public static string electronicDetonator
        {
            get
            {
                return ResourceManager.GetString("electronicDetonator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à default font size.
        /// </summary>
        public static string fontSizeDefault
        {
            get
            {
                return ResourceManager.GetString("fontSizeDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à borehole control.
        /// </summary>
        public static string holeControl
        {
            get
            {
                return ResourceManager.GetString("holeControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations.
        /// </summary>
        public static string information
        {
            get
            {
                return ResourceManager.GetString("information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à isolines.
        /// </summary>
        public static string isolines
        {
            get
            {
                return ResourceManager.GetString("isolines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à isolines interval in ms.
        /// </summary>
        public static string isolinesIntervalMS
        {
            get
            {
                return ResourceManager.GetString("isolinesIntervalMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à label.
        /// </summary>
        public static string label
        {
            get
            {
                return ResourceManager.GetString("label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à labels boreholes.
        /// </summary>
        public static string labelsBoreholes
        {
            get
            {
                return ResourceManager.GetString("labelsBoreholes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Move borehole.
        /// </summary>
        public static string moveBorehole
        {
            get
            {
                return ResourceManager.GetString("moveBorehole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à deactivate non connected borehole.
        /// </summary>
        public static string nonConnected
        {
            get
            {
                return ResourceManager.GetString("nonConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à number.
        /// </summary>
        public static string number
        {
            get
            {
                return ResourceManager.GetString("number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à path.
        /// </summary>
        public static string path
        {
            get
            {
                return ResourceManager.GetString("path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à path programmed.
        /// </summary>
        public static string pathProgrammed
        {
            get
            {
                return ResourceManager.GetString("pathProgrammed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show data control.
        /// </summary>
        public static string showData
        {
            get
            {
                return ResourceManager.GetString("showData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à show isolines.
        /// </summary>
        public static string showIsolines
        {
            get
            {
                return ResourceManager.GetString("showIsolines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à detonating start time.
        /// </summary>
        public static string startTime
        {
            get
            {
                return ResourceManager.GetString("startTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à text increase.
        /// </summary>
        public static string textIncrease
        {
            get
            {
                return ResourceManager.GetString("textIncrease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à timing line.
        /// </summary>
        public static string timing
        {
            get
            {
                return ResourceManager.GetString("timing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à default borehole diameter.
        /// </summary>
        public static string visualDiameterDefault
        {
            get
            {
                return ResourceManager.GetString("visualDiameterDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à visual sizing.
        /// </summary>
        public static string visualSizing
        {
            get
            {
                return ResourceManager.GetString("visualSizing", resourceCulture);
            }
        }
    }
}
