/*
 * Holds the bench geometry of a blast as serializable data: three bench scalars, three point lists
 * and an initial X, Y and Z. Each is exposed by a get/set property without checks.
 */
using System;
using System.Collections.Generic;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// The ground of the blast: bench bottom plane, crest and toe lines, terrain points and the
    /// initial coordinates the local positions are measured from.
    /// </summary>
    [Serializable]
    public class File
    {
        private double benchAltitud;
        public double BenchAltitud
        {
            get { return benchAltitud; }
            set { benchAltitud = value; }
        }

        private double benchAngle;
        public double BenchAngle
        {
            get { return benchAngle; }
            set { benchAngle = value; }
        }

        private double benchAzimmuth;
        public double BenchAzimmuth
        {
            get { return benchAzimmuth; }
            set { benchAzimmuth = value; }
        }

        /// <summary>
        /// The point lists start empty, so points can be added to a new instance at once. The
        /// setters store the caller's list reference, so later changes to that list show here, and
        /// assigning null replaces the empty list.
        /// </summary>
        private List<MyVector3> crestPoints = new List<MyVector3>();
        public List<MyVector3> CrestPoints
        {
            get { return crestPoints; }
            set { crestPoints = value; }
        }

        /// <summary>
        /// Renaming this field would change the stored form, so data saved under the current name
        /// would no longer fill it.
        /// </summary>
        private List<MyVector3> toePoeints = new List<MyVector3>();
        public List<MyVector3> ToePoeints
        {
            get { return toePoeints; }
            set { toePoeints = value; }
        }

        private List<MyVector3> terrainPoints = new List<MyVector3>();
        public List<MyVector3> TerrainPoints
        {
            get { return terrainPoints; }
            set { terrainPoints = value; }
        }

        private double initialX;
        public double InitialX
        {
            get { return initialX; }
            set { initialX = value; }
        }

        private double initialY;
        public double InitialY
        {
            get { return initialY; }
            set { initialY = value; }
        }

        private double initialZ;
        public double InitialZ
        {
            get { return initialZ; }
            set { initialZ = value; }
        }
    }
}
