/*
 * Abstract camera strategy for a blast. Subclasses decide how CenterView frames the scene, and
 * View2D starts as true. GetCameraPlaneOrientation reads the camera's three plane vectors, runs
 * each through ToVector3, ToCanonicBase and ToVector3D, and returns them in the order viewer-top,
 * camera-up, camera-direction.
 */
using Ab3d.Cameras;
using System.Windows.Media.Media3D;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Configuration
{
    public abstract class CameraConfiguration
    {
        protected CameraConfiguration() { }
        private bool view2D = true;

        public bool View2D
        {
            get => view2D; set => view2D = value;
        }

        public abstract void CenterView(Blast blast);


        public (Vector3D viewerTopDirection, Vector3D camerUpDirection, Vector3D cameraDirection) GetCameraPlaneOrientation(TargetPositionCamera camera)
        {
            camera.GetCameraPlaneOrientation(out var viewerTopDirection, out var camerUpDirection, out var cameraDirection);

            return (viewerTopDirection.ToVector3().ToCanonicBase().ToVector3D(), camerUpDirection.ToVector3().ToCanonicBase().ToVector3D(), cameraDirection.ToVector3().ToCanonicBase().ToVector3D());
        }
    }

}
