using System.Windows;
using System.Windows.Controls;
using Ab3d.DirectX;
using Ab3d.DirectX.Models;
using WpfApp.Util;
using WpfApp.View.BoreholeControl;

namespace WpfApp.View._3D_environment
{
    /// <summary>
    /// The 3D view: viewport, camera and the visuals of the blast, with the borehole control window.
    /// Mouse, keyboard and camera events go to the current edit mode through the view model.
    /// </summary>
    public partial class UserControl3DComponent : UserControl
    {
        public UserControl3DComponent()
        {
            InitializeComponent();
            Camera1.TargetViewport3D = MainViewport;
            Extensions.Camera = Camera1;
            MouseCameraController1.TargetCamera = Camera1;
            MouseCameraController1.EventsSourceElement = ViewportBorder;

            InstancedTextNode = new InstancedTextNode();
            MainViewport.Children.Add(new SceneNodeVisual3D(InstancedTextNode));

            UserControl3DComponentViewModel = new UserControl3DComponentViewModel(this);
            BoreholeControlView = new BoreholeControlView(new BoreholeControlViewModel(() => UserControl3DComponentViewModel.Blast));
            BoreholeControlWindow = new Window
            {
                Width = 300,
                Height = 400,
                Topmost = true,
                Title = Properties.Resources.holeControl,
                Content = BoreholeControlView
            };
            // Hidden instead of closed, so that it can be shown again.
            BoreholeControlWindow.Closing += (sender, e) =>
            {
                e.Cancel = true;
                BoreholeControlWindow.Hide();
            };

            ViewportBorder.MouseMove += UserControl3DComponentViewModel.MainViewport_MouseMove;
            ViewportBorder.MouseDown += UserControl3DComponentViewModel.ViewportBorder_MouseDown;
            ViewportBorder.MouseUp += UserControl3DComponentViewModel.ViewportBorder_MouseUp;
            KeyDown += UserControl3DComponentViewModel.Component3D_KeyDown;
            Camera1.PreviewCameraChanged += UserControl3DComponentViewModel.Camera1_PreviewCameraChanged;
        }

        public UserControl3DComponentViewModel UserControl3DComponentViewModel { get; }

        public InstancedTextNode InstancedTextNode { get; }

        public BoreholeControlView BoreholeControlView { get; }

        public Window BoreholeControlWindow { get; }

        public void OpenBoreholeControlView()
        {
            BoreholeControlWindow.Show();
        }

        /// <summary>
        /// Loads a design file (the export.json written by O-jalnetra) into the blast.
        /// </summary>
        public void ImportHoleJson(string path)
        {
            UserControl3DComponentViewModel.ImportHoleJson(path);
        }
    }
}
