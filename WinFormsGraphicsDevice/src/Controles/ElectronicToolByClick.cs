/*
 * A dialog that assigns electronic detonator times to boreholes one click at a time. Opening it
 * removes non-electronic inhole detonators and clears the terrain's connection list, and Load
 * switches the terrain status to TimeToolByClick. tryAdd and tryDeleteTime take a screen point,
 * find the first borehole whose verifyIntersection accepts it, and set or clear that borehole's
 * detonator and time. tryAdd moves the running actualTime forward by step, and returnTime moves it
 * back. Closing by either button restores FreeCam, refreshes every borehole and recomputes hole
 * times and decks; Cancel first calls undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class ElectronicToolByClick : Form
    {
        private Main Main;

        public ElectronicToolByClick(Main Main)
        {
            this.Main = Main;

            InitializeComponent();

            try
            {
                // First throws when no electronic detonator matches Main's selected name, and the
                // empty catch then skips the clean-up loop and the connection reset below.
                Detonator selectedDetonator = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();

                for (int boreholeIndex = 0; boreholeIndex < Main.getTerrain().BoreholesList.Count; boreholeIndex++)
                {
                    Borehole borehole = Main.getTerrain().BoreholesList[boreholeIndex];
                    // Only non-electronic detonators are dropped; boreholes without a detonator or
                    // with an electronic one keep their state.
                    if (borehole.InholeDetonator != null && borehole.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        borehole.InholeDetonator = null;
                }

                // All existing connections are discarded by swapping in a new empty list.
                Main.getTerrain().ListConnections = new List<Connection>();
            }
            catch { }

        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // Cancel reverts through undo before closing; FormClosed still runs afterwards and
            // refreshes the terrain.
            Main.UndoRedoClass.undo();
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ElectronicToolByClick_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // This handler runs after both Ok and Cancel, so the terrain status is always
                // returned to FreeCam.
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);

                // Each borehole is updated before Main recomputes hole times and decks from them.
                for (int boreholeIndex = 0; boreholeIndex < Main.getTerrain().BoreholesList.Count; boreholeIndex++)
                    Main.getTerrain().BoreholesList[boreholeIndex].update();

                Main.updateHolesDetonatingTimeWithoutCharge();
                Main.updateDecksAndExtraDetonators(true);
            }
            catch
            { }
        }

        private void ElectronicToolByClick_Load(object sender, EventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.TimeToolByClick);
        }

        public void tryDeleteTime(System.Drawing.Point e)
        {
            try
            {
                for (int boreholeIndex = 0; boreholeIndex < Main.getTerrain().BoreholesList.Count; boreholeIndex++)
                {
                    // Only the first borehole hit by the point is cleared, because the loop breaks
                    // after it.
                    if (Main.getTerrain().BoreholesList[boreholeIndex].verifyIntersection(e))
                    {
                        Borehole borehole = Main.getTerrain().BoreholesList[boreholeIndex];
                        borehole.InholeDetonator = null;
                        // The cleared borehole gets DetonatingTime -1 along with a null detonator.
                        borehole.DetonatingTime = -1;
                        break;
                    }
                }
            }
            catch
            { }
        }

        public void tryAdd(System.Drawing.Point e)
        {
            try
            {
                for (int boreholeIndex = 0; boreholeIndex < Main.getTerrain().BoreholesList.Count; boreholeIndex++)
                {
                    if (Main.getTerrain().BoreholesList[boreholeIndex].verifyIntersection(e))
                    {
                        Borehole borehole = Main.getTerrain().BoreholesList[boreholeIndex];
                        // The lookup runs again for each hit; if First throws, the catch also
                        // skips the actualTime increment.
                        Detonator selectedDetonator = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();
                        borehole.InholeDetonator = selectedDetonator;
                        // The inhole time and the borehole's detonating time both take the current
                        // counter value.
                        borehole.InholeDetonator.TimeInhole = actualTime.Value;
                        borehole.DetonatingTime = actualTime.Value;
                        break;
                    }
                }

                // This runs even when no borehole was hit, so a click on empty ground still
                // advances the counter, e.g. 100 with step 15 becomes 115.
                actualTime.Value = actualTime.Value + step.Value;
            }
            catch
            { }
        }

        public void returnTime()
        {
            // Undoes one advance without checking anything, e.g. 115 with step 15 goes back to
            // 100.
            actualTime.Value = actualTime.Value - step.Value;
        }
    }
}
