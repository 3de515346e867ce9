/*
 * Turns a screen mouse position into a point on the world plane y = 0. The camera builds a 3D ray
 * through the cursor, and AnalyticGeometry intersects that ray with the plane. The result is a
 * tuple of success flag, message and point, and every failure, including exceptions, comes back as
 * false with a message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using Ab3d.Cameras;
using SharpDX;

namespace WpfApp.Util.Mathes
{
    public abstract class MouseOperations
    {
        public static (bool, string, Point3D?) GetMousePositionOnXZPlane(System.Windows.Point mousePosition, TargetPositionCamera camera)
        {
            try
            {
                // mousePoint is the ray origin and interSectMouse its direction.
                var created = camera.CreateMouseRay3D(mousePosition, out Point3D mousePoint, out Vector3D interSectMouse);
                if (!created) return (false, "Failed to create mouse ray 3D", null);

                // Vérifier si le XZ Plane est parallèle au rayon de la souris
                if (Math.Abs(interSectMouse.Y) < 0.001)
                {
                    // A direction whose Y part is under 0.001 in absolute value counts as
                    // parallel; for example (1, 0.0005, 0) is rejected.
                    return (false, "XZ plane is parallel to ray direction", null);
                }

                // The three points (0,0,0), (1,0,0) and (0,0,1) span the plane y = 0.
                var (succes, message, intersection) = AnalyticGeometry.ProjectionRayInPlane(new List<Vector3>()
                            {
                                new Vector3(0, 0, 0), // Coin bas-gauche
                                new Vector3(1, 0, 0), // Coin bas-droit
                                new Vector3(0, 0, 1)  // Coin haut-gauche
                            }, new Ray(mousePoint.ToVector3(), interSectMouse.ToVector3()));

                if (!succes) return (false, message, null);
                // On success the message is empty. If the intersection is null, the point is null
                // while the flag is still true.
                return (true, "", intersection?.ToCanonicBase().ToPoint3D());
            }
            catch (Exception ex)
            {
                return (false, ex.Message, null);
            }
        }
    }
}
