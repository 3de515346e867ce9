/*
 * Abstract blast-wide settings that build on the mouse and default-borehole settings, adding
 * click, undo, display and isoline options. The constructor first lets the subclass pick its
 * CameraConfiguration, then loads the stored settings dictionary. JsonIgnore keeps the camera
 * object and the dictionary out of the JSON that SaveConfigurationManager writes from the whole
 * object.
 */
using Ab3d.Cameras;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using WpfApp.Util;
using WpfApp.Util.Database;

namespace WpfApp.Model.Blast.Configuration
{
    public abstract class Configuration : MouseConfiguration
    {
        public Configuration()
        {
            // This virtual call runs the subclass override before the subclass constructor body.
            // The dictionary is assigned next, so a subclass that calls LoadConfiguration in its
            // own constructor sees the loaded data. The `= new()` initializer is replaced here.
            SetCameraConfiguration();
            DictionatyConfigurations = ConfigManager.LoadConfig();
        }

        [JsonIgnore]
        public CameraConfiguration CameraConfiguration { get; set; }

        public int DelayDefault { get; set; }

        public int MinimumPixelsToAcceptClick { get; set; } = 5;
        
        public int MaximumNumbersUndo { get; set; } = 20;

        public bool ShowInterval { get; set; }

        public bool ShowIsolines { get; set; }

        public bool ShowDragConnection { get; set; }

        public bool ShowConnection { get; set; }

        public string ColorGhostLine { get; set; } = Colors.Pink.ToString();

        [JsonIgnore]
        public Dictionary<string,string> DictionatyConfigurations { get; set; } = new();

        public abstract void SetCameraConfiguration();

        public int MaxNumberIsolines { get; set; } = 250;
        public int IsolinesInterval { get; set; } = 10;


      

    }
}
