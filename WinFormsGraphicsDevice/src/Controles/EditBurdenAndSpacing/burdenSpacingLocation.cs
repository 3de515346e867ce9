/*
 * Lets the user retype the X and Y of a borehole's burden or spacing point. The boxes show the
 * stored position plus the configuration's initial coordinates; each edit subtracts that offset,
 * resolves a terrain point through FindAltitud and writes it straight into the borehole. Closing
 * without Ok puts back the position captured in the constructor.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.EditBurdenAndSpacing
{
    public partial class burdenSpacingLocation : Form
    {
        private Main Main;
        private Borehole borehole;

        /// <summary>
        /// True makes every handler read and write PositionBurden, false PositionSpacing.
        /// </summary>
        private bool isBurden;

        /// <summary>
        /// Stays false while the constructor fills the boxes, so the ValueChanged events raised by
        /// those assignments write nothing back.
        /// </summary>
        private bool canChange;
        /// <summary>
        /// Position before any edit, without the initial-coordinate offset.
        /// </summary>
        private Vector3 initialPosition;

        private bool accepted;

        public burdenSpacingLocation(Main Main, Borehole borehole, bool isBurden)
        {
            this.Main = Main;
            this.borehole = borehole;
            this.isBurden = isBurden;
            InitializeComponent();

            // Setting Value throws when the sum is outside the boxes' Minimum and Maximum; the
            // empty catch swallows it and skips the rest.
            try
            {
                if (isBurden)
                {
                    numericX.Value = (decimal)(borehole.PositionBurden.X + Main.getConfiguration().getInitialCoordinates()[0]);
                    numericY.Value = (decimal)(borehole.PositionBurden.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                    initialPosition = borehole.PositionBurden;
                }
                else
                {
                    numericX.Value = (decimal)(borehole.PositionSpacing.X + Main.getConfiguration().getInitialCoordinates()[0]);
                    numericY.Value = (decimal)(borehole.PositionSpacing.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                    initialPosition = borehole.PositionSpacing;
                }
            }
            catch { }

            this.canChange = true;
        }

        /// <summary>
        /// Handles both boxes. Example: initial coordinates (1000, 2000) and boxes at 1012.5 and
        /// 2003 search (12.5, 3, 0); the borehole changes only when FindAltitud reports a position
        /// found.
        /// </summary>
        private void numericX_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange)
                    return;

                Vector3 newPos = new Vector3((float)((double)numericX.Value - Main.getConfiguration().getInitialCoordinates()[0]),
                                             (float)((double)numericY.Value - Main.getConfiguration().getInitialCoordinates()[1]), 0);
                FindAltitud.boolPlusPosition find = FindAltitud.GetXyzPosition(this.Main, newPos);
                if (find.founded)
                {
                    if (isBurden)
                    {
                        borehole.UseBurdenVectorPosition = true;
                        borehole.PositionBurden = find.position;
                    }
                    else
                    {
                        borehole.UseSpacingVectorPostion = true;
                        borehole.PositionSpacing = find.position;
                    }
                }
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Set before Close because Close raises FormClosing, which reads this flag.
            accepted = true;
            this.Close();
        }

        /// <summary>
        /// Runs for every way of closing, including Cancel and the title-bar button.
        /// </summary>
        private void burdenSpacingLocation_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!accepted)
                {
                    if (isBurden)
                    {
                        borehole.PositionBurden = initialPosition;
                    }
                    else
                    {
                        borehole.PositionSpacing = initialPosition;
                    }
                }
            }
            catch { }
        }
    }
}
