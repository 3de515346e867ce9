/*
 * Holds two fixed lists of allowed company suffixes and user addresses, plus small helpers for the
 * main form. Predicates filter attenuation laws by the combo box text and find boreholes with no
 * connection. A counter reports how many boreholes are selected or enclosed, and a setter shows
 * that count on a label. Two value structs group deck detonator settings and borehole projections.
 */
#region [Using directives]
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using Calvobex.GoogleMap.WinForms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Properties;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Point = System.Drawing.Point;
using Vector3 = Microsoft.Xna.Framework.Vector3;
#endregion

namespace WinFormsGraphicsDevice {
    public partial class Main {
        #region [Private props]
        /// <summary>
        /// Each entry begins with '@', unlike the full addresses in AllowedUsers, and every entry
        /// in both lists is lowercase.
        /// </summary>
        private static readonly List<string> AllowedCompanies = new List<string> {
            "@quarryalpha",
            "@quarrybeta",
            "@quarrygamma",
            "@quarrydelta",
            "@quarryepsilon",
            "@quarryzeta"
        };
        
        private static readonly List<string> AllowedUsers = new List<string> {
            "user01@client-a.example",
            "user02@client-a.example",
            "user03@client-b.example",
            "user04@client-c.example",
            "user05@client-d.example",
            "user06@client-e.example",
            "user07@gmail.com",
            "user08@client-f.example",
            "user09@gmail.com",
            "user10@client-g.example",
            "user11@client-g.example",
            "user12@outlook.com",
            "user13@client-h.example",
        };

        /// <summary>
        /// Compares names case-insensitively by lowercasing both sides, so "Linear" matches a combo
        /// box showing "LINEAR".
        /// </summary>
        private bool getNonordered(PpvClass x) {
            return x.Name.ToLower() == comboBoxItemAttenuationLaw.Text.ToLower();
        }

        /// <summary>
        /// True only when the borehole's Number appears at neither end of any editPath connection;
        /// matching is by Number, not by reference.
        /// </summary>
        private bool getPathByEditPath(Borehole x) {
            return !editPath.Connections.Any(p => p.b1.Number == x.Number || p.b2.Number == x.Number);
        }

        /// <summary>
        /// Same test against Terrain.ListConnections, but Ghost boreholes are also rejected.
        /// </summary>
        private bool getPath(Borehole x) => !Terrain.ListConnections.Any(p => p.Borehole1.Number == x.Number || p.Borehole2.Number == x.Number) && x.Type != Borehole.typeOfBorehole.Ghost;

        /// <summary>
        /// A selection takes priority: with 3 of 10 boreholes selected this returns 3, Ghosts
        /// included. With none selected it counts non-Ghost boreholes inside the polygon traced by
        /// the arrow spheres' positions.
        /// </summary>
        private double getVisibleDown() {
            return Terrain.BoreholesList.Any(x => x.Selected)
                ? Terrain.BoreholesList.Where(x => x.Selected).Count()
                : Terrain.BoreholesList.Count(x =>
                    Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position) &&
                    x.Type != Borehole.typeOfBorehole.Ghost);
        }

        /// <summary>
        /// The "0" format rounds, so 2.6 shows as "Selected: 3".
        /// </summary>
        private void setInfoHolesSelectedd(double value) {
            infoHolesSelected.Text = "Selected: " + $"{value:0}";
        }

        /// <summary>
        /// Being a struct, it is copied on assignment, but its detonator lists stay shared
        /// references between copies.
        /// </summary>
        public struct deckStructMainForm {
            public List<Detonator> detonators { get; set; }
            public List<Detonator> connectors { get; set; }
            public int mode { get; set; }
            public int order { get; set; }
            public int deckElectronicTime { get; set; }
            public int deckElectronicInnerTime { get; set; }
        }


        public struct BoreholeToRotateAndProjection {
            public Borehole borehole { get; set; }
            public Vector3 projection { get; set; }
        }
        #endregion
    }
}
