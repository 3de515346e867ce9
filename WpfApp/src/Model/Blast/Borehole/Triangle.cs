/*
 * Builds one flat triangle around a centre point and turns it into a gray wireframe visual for a
 * given viewport. The constructor only stores the size and centre, so TriangleModelVisual holds
 * nothing until CreateTriangle has run.
 */
using Ab3d.Common.EventManager3D;
using Ab3d.Controls;
using Ab3d.DirectX.Controls;
using Ab3d.Models;
using Ab3d.Utilities;
using Ab3d.Visuals;
using SharpDX;
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace WpfApp.Model.Blast.Borehole
{
    public class Triangle
    {
        public double Size { get; set; }
        public Point3D CenterPosition { get; set; }
        public ModelVisual3D TriangleModelVisual { get; set; }
        public Triangle(double size, Point3D centerPosition)
        {
            Size = size;
            CenterPosition = centerPosition;
        }

        public void CreateTriangle(Viewport3D MainViewport)
        {
            // Vytvořte geometrii pro trojúhelník
            MeshGeometry3D triangleGeometry = new MeshGeometry3D();

            // Vypočítejte pozice vrcholů trojúhelníku
            double height = Size * Math.Sqrt(3) / 2; // Výška trojúhelníku

            // The vertices form an equilateral triangle of side Size in the plane Z =
            // CenterPosition.Z, with CenterPosition at the middle of its vertical extent. For
            // example, Size 2 gives a height of about 1.732, the apex at Y - 0.866 and the base
            // corners at X ± 1, Y + 0.866.
            triangleGeometry.Positions.Add(new Point3D(CenterPosition.X, CenterPosition.Y - height / 2, CenterPosition.Z)); // Vrchol nahoře
            triangleGeometry.Positions.Add(new Point3D(CenterPosition.X + Size / 2, CenterPosition.Y + height / 2, CenterPosition.Z)); // Pravý spodní vrchol
            triangleGeometry.Positions.Add(new Point3D(CenterPosition.X - Size / 2, CenterPosition.Y + height / 2, CenterPosition.Z)); // Levý spodní vrchol

            // Definujte trojúhelník
            triangleGeometry.TriangleIndices.Add(0); // První bod
            triangleGeometry.TriangleIndices.Add(1); // Druhý bod
            triangleGeometry.TriangleIndices.Add(2); // Třetí bod

            // Vytvořte materiál
            DiffuseMaterial triangleMaterial = new DiffuseMaterial();
            triangleMaterial.Brush = System.Windows.Media.Brushes.Gray;

            // Vytvořte geometrii a přiřaďte jí materiál
            GeometryModel3D triangleModel = new GeometryModel3D();
            triangleModel.Geometry = triangleGeometry;
            triangleModel.Material = triangleMaterial;

            Model3DGroup modelGroup = new Model3DGroup();

            // Only the mesh's edges are drawn: WireframeFactory builds gray lines of thickness 2
            // from the geometry for MainViewport, and the result becomes the content of the stored
            // visual.
            GeometryModel3D? ResultModelGeometry = Ab3d.Models.WireframeFactory.CreateWireframe(triangleModel.Geometry as MeshGeometry3D, thickness: 2, Colors.Gray, MainViewport);
            ModelVisual3D ModelVisual3Dmodel = new ModelVisual3D() { Content = ResultModelGeometry };

            TriangleModelVisual = ModelVisual3Dmodel;
        }

    }
}
