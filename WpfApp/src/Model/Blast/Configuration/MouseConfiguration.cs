/*
 * Runtime record of the last mouse move, down and up positions. Each is kept both as a 3D scene
 * point and as a 2D screen Point. Every property is JsonIgnore, so none of them appears in saved
 * configuration JSON, and all start at the origin. The setters only store the value and raise no
 * change notification.
 */
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Media.Media3D;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Configuration
{
    public abstract class MouseConfiguration : DefaultBoreholeConfiguration
    {
        /// <summary>
        /// 3D scene point from the most recent mouse move.
        /// </summary>
        private Point3D lastMouseMovePosition = new();
        [JsonIgnore]
        public Point3D LastMouseMovePosition
        {
            get => lastMouseMovePosition;
            set => lastMouseMovePosition = value;
        }

        /// <summary>
        /// Screen coordinates that pair with lastMouseMovePosition.
        /// </summary>
        private Point lastMouseMovePositionScreen = new();

        [JsonIgnore]
        public Point LastMouseMovePositionScreen
        {
            get => lastMouseMovePositionScreen;
            set
            {
                lastMouseMovePositionScreen = value;

            }
        }

        private Point3D lastMouseDownPosition = new();
        [JsonIgnore]
        public Point3D LastMouseDownPosition
        {
            get => lastMouseDownPosition;
            set => lastMouseDownPosition = value;
        }

        /// <summary>
        /// Screen coordinates of the last press. They are kept apart from the 3D point so callers
        /// can compare pixel distances.
        /// </summary>
        private Point lastMouseDownPositionScreen = new();

        [JsonIgnore]
        public Point LastMouseDownPositionScreen
        {
            get => lastMouseDownPositionScreen;
            set
            {
                lastMouseDownPositionScreen = value;
            }
        }

        private Point3D lastMouseUpPosition = new();
        [JsonIgnore]
        public Point3D LastMouseUpPosition
        {
            get => lastMouseUpPosition;
            set => lastMouseUpPosition = value;
        }

        private Point lastMouseUpPositionScreen = new();

        [JsonIgnore]
        public Point LastMouseUpPositionScreen
        {
            get => lastMouseUpPositionScreen;
            set
            {
                lastMouseUpPositionScreen = value;
            }
        }
    }
}
