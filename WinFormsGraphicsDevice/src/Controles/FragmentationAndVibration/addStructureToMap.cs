/*
 * Runs a dialog that places a structure on the map for vibration (PPV) prediction, either a new
 * one at given coordinates or an existing one being edited. The form keeps UTM X/Y,
 * latitude/longitude, an X/Y correction, a PPV value, a color and a name in its controls. Nearly
 * every edit rebuilds a candidate Structure and makes it the only item in
 * attenuation.structureToBeAdd; most handlers then call predictionPPV so the map preview follows
 * the input. The canChange flag stops handlers from re-entering each other when one handler writes
 * to another control. On OK the corrected position is converted back and the structure is written
 * through DatabaseInserction, and closing the form empties the preview list and restores the map's
 * structure view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Topograph;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class addStructureToMap : Form
    {
        /// <summary>
        /// Owner form, used as the source of configuration and the user's company and passed to
        /// every new Structure.
        /// </summary>
        Main Main;

        /// <summary>
        /// Shared prediction state: its structureToBeAdd list holds the preview structure, and its
        /// Zone and hemi drive every UTM-to-lat/lon conversion here.
        /// </summary>
        Attenuation attenuation;
        /// <summary>
        /// Re-entrancy guard for the change handlers: each guarded handler returns at once while
        /// this is false, and sets it false while it writes to other controls. It starts false, so
        /// assignments made before fillForm finishes do not run the guarded handlers.
        /// </summary>
        bool canChange;
        /// <summary>
        /// Starting position in the order X, Y, latitude, longitude, as the edit constructor builds
        /// it and fillForm reads it by index 0 to 3.
        /// </summary>
        List<double> coordenadas;

        /// <summary>
        /// Latest candidate structure, rebuilt from the controls on each change; buttonOk_Click
        /// reads its latitude and longitude as the position to save.
        /// </summary>
        Class.Elements_Class.Structure myStructure;
        /// <summary>
        /// Set false on Load and true when OK is pressed.
        /// </summary>
        bool needUpdate;

        /// <summary>
        /// Fk and v1 are public, so other code can change them before calling updateLinkLabel; they
        /// are copied into every PPVFinlandCalculator built here.
        /// </summary>
        public double fk = 1.75;
        private NumericUpDown numericUpDown5;
        private Label label5;
        private Label label6;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private LinkLabel linkLabel1;
        private Label label7;
        private NumericUpDown numericUpDownAcceleration;
        private Label label8;
        private NumericUpDown numericUpDownFrequency;
        private NumericUpDown correctionX;
        private Label label9;
        private NumericUpDown correctionY;
        private Label label10;
        private CheckBox basedG;
        /// <summary>
        /// Ground type index shown by updateLinkLabel: 1 soft clay, 2 resilient clay, 3 compact
        /// sand, 4 solid bedrock.
        /// </summary>
        public int v1 = 1;

        /// <summary>
        /// Add mode: structureToEdit stays null, so fillForm leaves the corrections at their
        /// designer values and OK skips the delete-and-restore steps.
        /// </summary>
        public addStructureToMap(Main Main, Attenuation attenuation, List<double> coordenadas)
        {
            this.coordenadas = coordenadas;
            this.Main = Main;
            this.attenuation = attenuation;
            // Built before InitializeComponent so myStructure is never null, even if no handler
            // later replaces it.
            this.myStructure = new Class.Elements_Class.Structure(Main);
            InitializeComponent();

            // Set after InitializeComponent; canChange is still false here, so the color handler
            // returns without building a preview.
            this.colorPickerButton1.SelectedColor = Color.Green;
            // fillForm runs with canChange false, so its control writes do not trigger the guarded
            // handlers; it leaves canChange true when it ends.
            fillForm();
            this.canChange = true;
            updateLinkLabel();

            // When the configuration enables PPVScandinavia and the user's company matches a fixed
            // name, the Fk link and the g-based checkbox are shown and the PPV box is disabled, so
            // the user cannot type the PPV value.
            if (Main.getConfiguration().UsePPVScandinavia && Main.getUsuario().Company.ToLower() == "telsaren")
            {
                linkLabel1.Visible = true;
                basedG.Visible = true;
                numericUpDown5.Enabled = false;
            }

        }

        /// <summary>
        /// Rebuilds the link text from fk and v1; for example fk 1.75 with v1 1 gives "Fk = 1.75
        /// Soft clay".
        /// </summary>
        public void updateLinkLabel()
        {
            // The "0.00" format always shows two decimals, so fk 2 becomes "2.00".
            String txt = "Fk = " + (string.Format("{0:0.00}", fk) + "   ");
            // A v1 outside 1 to 4 matches no case, and the text then shows only the Fk part.
            switch (v1)
            {
                case 1:
                    txt += "Soft clay";
                    break;
                case 2:
                    txt += "Resilient clay";
                    break;
                case 3:
                    txt += "Compact sand";
                    break;
                case 4:
                    txt += "Solid bedrock";
                    break;

            }
            linkLabel1.Text = txt;
        }


        /// <summary>
        /// Null in add mode; in edit mode it is the structure being replaced, and buttonOk_Click
        /// deletes it from the database before saving the new version.
        /// </summary>
        private Class.Elements_Class.Structure structureToEdit;

        /// <summary>
        /// Edit mode: loads every field of the given structure into the form, hides the existing
        /// structure layers, and builds the first preview from the loaded position.
        /// </summary>
        public addStructureToMap(Main Main, Attenuation attenuation, Class.Elements_Class.Structure structure)
        {
            this.structureToEdit = structure;
            // Puts the stored X, Y, latitude and longitude in the order fillForm expects.
            this.coordenadas = new List<double>() { structure.X, structure.Y, structure.Latitude, structure.Logitude };
            this.Main = Main;
            this.attenuation = attenuation;
            InitializeComponent();
            // fk and v1 must be set before fillForm, because fillForm copies them into the first
            // preview structure.
            this.fk = structure.PpvFinlandCalculator.Fk;
            this.v1 = structure.PpvFinlandCalculator.V1;
            fillForm();
            this.textBoxFragmentationName.Text = structure.Name;
            // canChange is already true after fillForm, so these assignments can run their change
            // handlers. The designer wires numericUpDownAcceleration and numericUpDownFrequency to
            // numericUpDown2_ValueChanged, so loading them re-runs the position conversion. A
            // stored value outside a control's Minimum and Maximum makes the setter throw, and
            // nothing here catches it.
            this.numericUpDown5.Value = (decimal)structure.Ppv;
            this.colorPickerButton1.SelectedColor = structure.Color;
            numericUpDownAcceleration.Value = (decimal)structure.PpvFinlandCalculator.Ace;
            numericUpDownFrequency.Value = (decimal)structure.PpvFinlandCalculator.Freq;
            this.canChange = true;
            basedG.Checked = structure.PpvFinlandCalculator.UseValueBasedG;
            // Hides each existing structure layer so that only the preview of the edited structure
            // is visible; any exception in this loop is swallowed.
            try
            {
                for (int i = 0; i < this.attenuation.structureLayer.Count; i++)
                {
                    this.attenuation.structureLayer[i].layer.SetVisibleAsync(false);
                }
            }
            catch { }
            // Undone in addStructureToMap_FormClosed, which turns the structures view back on.
            this.attenuation.Main.setStructuresView(false);
            updateLinkLabel();
            if (Main.getConfiguration().UsePPVScandinavia && Main.getUsuario().Company.ToLower() == "telsaren")
            {
                linkLabel1.Visible = true;
                numericUpDown5.Enabled = false;
                basedG.Visible = true;
            }


            // canChange was set true above, so this guard passes here.
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;

                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                // The corrections are added to the typed UTM point before conversion; for example
                // X 500000 with correction 2.5 is converted as 500002.5.
                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value ) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value ) + ((double)this.correctionY.Value);

                // Uses the attenuation's zone and hemisphere; ToUTM elsewhere in this form takes
                // no zone.
                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X, convertCoordenadasAdicionais.Y, this.attenuation.Zone,
                    this.attenuation.hemi);

                // These writes would run numericUpDown3 and 4's handlers, but canChange is false,
                // so they return at once.
                this.numericUpDown3.Value = (decimal)convertCoordenadasAdicionais.Latitude;
                this.numericUpDown4.Value = (decimal)convertCoordenadasAdicionais.Longitude;

                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                // Clearing first keeps at most one preview structure in the shared list.
                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                // Recomputes the PPV prediction with the preview structure included; any exception
                // is swallowed and canChange is reset below.
                this.attenuation.predictionPPV(false, false);
            }
            catch { }

            this.canChange = true;
        }

        /// <summary>
        /// Moves the form to a new position, such as one picked on the map, and rebuilds the
        /// preview through fillForm.
        /// </summary>
        public void updatePosition(List<double> coordenadas)
        {
            this.coordenadas = coordenadas;
            fillForm();
        }

        /// <summary>
        /// Loads the four coordinates into their controls and builds a preview structure from them.
        /// The index reads and the control writes are outside the try, so a list with fewer than
        /// four items or a value outside a control's range throws to the caller.
        /// </summary>
        private void fillForm()
        {
            // When called with canChange true, as from updatePosition, each write that changes a
            // value runs that control's handler before the next line; numericUpDown1 and 2 then
            // overwrite latitude and longitude, and the next two writes replace them again.
            this.numericUpDown1.Value = (decimal)coordenadas[0];

            this.numericUpDown2.Value = (decimal)coordenadas[1];
            this.numericUpDown3.Value = (decimal)coordenadas[2];
            this.numericUpDown4.Value = (decimal)coordenadas[3];
            // Only edit mode restores the stored corrections; add mode keeps the current ones.
            if (structureToEdit != null)
            {
                this.correctionX.Value = (decimal)structureToEdit.Cx;
                this.correctionY.Value = (decimal)structureToEdit.Cy;
            }

            try
            {
                // Unlike the change handlers, fillForm does not run a conversion: latitude and
                // longitude come straight from their controls, while X and Y include the
                // corrections.
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value) + ((double)this.correctionY.Value);

                convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
                convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;


                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                // Replaces the single preview item and recomputes the prediction, as the change
                // handlers do.
                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
                this.canChange = true;
            }
            catch
            {
                // canChange is reset on both paths, so a failed preview never leaves the form deaf
                // to later edits.
                this.canChange = true;
            }
        }

        /// <summary>
        /// Runs after the easting changes; it converts the corrected UTM point to
        /// latitude/longitude, shows the result, and refreshes the preview and prediction.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                // Blocks the handlers of the latitude and longitude controls while they are
                // written below, which would otherwise convert back to UTM and write this control
                // again.
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                // The corrected point is what is converted and stored in the structure; the X/Y
                // controls keep the uncorrected values.
                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value ) + ((double)this.correctionY.Value);

                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X,
                    convertCoordenadasAdicionais.Y, this.attenuation.Zone,
                    this.attenuation.hemi);

                this.numericUpDown3.Value = (decimal)convertCoordenadasAdicionais.Latitude;
                this.numericUpDown4.Value = (decimal)convertCoordenadasAdicionais.Longitude;


                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
            }
            catch
            {
            }

            // Reset outside the try, so it runs whether or not the conversion or the prediction
            // throws.
            this.canChange = true;
        }

        /// <summary>
        /// Same steps as numericUpDown1_ValueChanged. The designer also wires the northing,
        /// acceleration and frequency controls to this handler, so changing acceleration or
        /// frequency reruns the conversion; neither value enters the preview structure until OK.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value ) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value ) + ((double)this.correctionY.Value);

                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X,
                    convertCoordenadasAdicionais.Y, this.attenuation.Zone,
                    this.attenuation.hemi);

                this.numericUpDown3.Value = (decimal)convertCoordenadasAdicionais.Latitude;
                this.numericUpDown4.Value = (decimal)convertCoordenadasAdicionais.Longitude;

                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
            }
            catch
            {
            }

            this.canChange = true;
        }

        /// <summary>
        /// Runs after the latitude changes: converts latitude/longitude to UTM, writes the
        /// uncorrected X/Y into their controls, then converts the corrected point back for the
        /// preview.
        /// </summary>
        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                // The longitude is read from its control too, so the conversion always uses the
                // current pair.
                convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
                convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;
                convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);



                // canChange is false, so these writes do not run numericUpDown1 and 2's handlers,
                // which would add the corrections and write latitude/longitude again.
                this.numericUpDown1.Value = (decimal)convertCoordenadasAdicionais.X;
                this.numericUpDown2.Value = (decimal)convertCoordenadasAdicionais.Y;

                // Shifts the point by the corrections and converts it back, so the preview's
                // latitude and longitude describe the corrected point while the latitude/longitude
                // controls still show what was typed.
                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X + (double)correctionX.Value, convertCoordenadasAdicionais.Y + (double)correctionY.Value, attenuation.Zone, attenuation.hemi);


                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);
                this.attenuation.predictionPPV(false, false);
            }
            catch
            {
            }

            this.canChange = true;
        }

        /// <summary>
        /// Same as numericUpDown3_ValueChanged, except that it refreshes through
        /// attenuation.Map.calculateStructures instead of predictionPPV.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
                convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;
                convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);

                this.numericUpDown1.Value = (decimal)convertCoordenadasAdicionais.X;
                this.numericUpDown2.Value = (decimal)convertCoordenadasAdicionais.Y;

                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X + (double)correctionX.Value, convertCoordenadasAdicionais.Y + (double)correctionY.Value, attenuation.Zone, attenuation.hemi);


                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);
                this.attenuation.Map.calculateStructures();
            }
            catch
            {
            }

            this.canChange = true;
        }

        /// <summary>
        /// Undoes the preview state for both modes: the shared list gets a new empty list, the map
        /// data is refreshed, editing mode is cleared, the structures view comes back on and the
        /// add-structures button is turned off.
        /// </summary>
        private void addStructureToMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.attenuation.structureToBeAdd = new List<Class.Elements_Class.Structure>();
            this.attenuation.Map.UpdateData(false, false);
            this.attenuation.isEditingStructures = false;
            this.attenuation.Main.setStructuresView(true);
            this.attenuation.Main.turnOffAddStructuresButton();

        }

        /// <summary>
        /// Resets needUpdate when the form first loads.
        /// </summary>
        private void addStructureToMap_Load(object sender, EventArgs e)
        {
            this.needUpdate = false;
        }

        /// <summary>
        /// Removes apostrophes from the name, then rebuilds myStructure with the new name. It does
        /// not change structureToBeAdd or recompute the prediction.
        /// </summary>
        private void textBoxFragmentationName_TextChanged(object sender, EventArgs e)
        {
            // Runs before the canChange check, so it also applies to text set by the edit
            // constructor. Changing Text here raises TextChanged again; the second pass finds no
            // apostrophe and leaves the text unchanged, which ends the recursion. For example
            // "Barn's wall" becomes "Barns wall".
            this.textBoxFragmentationName.Text = this.textBoxFragmentationName.Text.Replace("'", "");

            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
                convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;
                convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);

                // X and Y come from a fresh ToUTM of the latitude/longitude controls, so they do
                // not include the corrections that the coordinate handlers add.
                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };
            }
            catch { }

            this.canChange = true;
        }

        /// <summary>
        /// Rebuilds the preview with the new color and recomputes the prediction, taking X/Y from
        /// ToUTM of the latitude/longitude controls.
        /// </summary>
        private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
                convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;
                convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);

                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
            }
            catch { }

            this.canChange = true;
        }

        /// <summary>
        /// Closing runs addStructureToMap_FormClosed, which removes the preview; nothing is written
        /// to the database.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the structure. In edit mode the old record is deleted first and put back if the
        /// new one cannot be inserted.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Set before validation, so it is true even when the name check below rejects the
            // input.
            this.needUpdate = true;
            bool restoreOriginal = false;

            try
            {
                // The name is compared without regard to case, so "Blast Position" is rejected
                // too. This return skips the Close at the end, so the user can fix the name.
                if (this.textBoxFragmentationName.Text.ToLower() == "blast position")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid name...", null, 5000, eToastGlowColor.Blue);
                    return;
                }

                // Deleting first presumably stops the old record from blocking the insert at the
                // same place; restoreOriginal records that it must be re-inserted if anything
                // below fails.
                if (structureToEdit != null)
                {
                    DatabaseUpdate.tryDeleteStructure(structureToEdit);
                    restoreOriginal = true;
                }

                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                // The saved position starts from the preview's latitude/longitude, which include
                // the corrections, and is converted back to UTM.
                convertCoordenadasAdicionais.Latitude = (double)this.myStructure.Latitude;
                convertCoordenadasAdicionais.Longitude = (double)this.myStructure.Logitude;
                convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);
                // Subtracts the corrections to recover the typed point; for example a corrected X
                // of 500002.5 with correction 2.5 is saved as 500000, while Cx keeps 2.5.
                if (structureToEdit == null)
                {
                    convertCoordenadasAdicionais.X = convertCoordenadasAdicionais.X - (double)correctionX.Value;
                    convertCoordenadasAdicionais.Y = convertCoordenadasAdicionais.Y - (double)correctionY.Value;
                }
                else
                {
                    // In edit mode a correction of 0.001 or less in magnitude is treated as zero
                    // and not subtracted.
                    if (Math.Abs(correctionX.Value) > (decimal)0.001)
                        convertCoordenadasAdicionais.X = convertCoordenadasAdicionais.X - (double)correctionX.Value;
                    if (Math.Abs(correctionY.Value) > (decimal)0.001)
                        convertCoordenadasAdicionais.Y = convertCoordenadasAdicionais.Y - (double)correctionY.Value;
                }

                // Recomputes latitude/longitude from the adjusted X/Y so the saved coordinates
                // agree with each other.
                convertCoordenadasAdicionais.ToLatLon();

                // Only this final structure carries acceleration, frequency and the g-based flag;
                // the preview structures leave them at their defaults.
                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1,
                        Ace = (double)numericUpDownAcceleration.Value,
                        Freq = (double)numericUpDownFrequency.Value,
                        UseValueBasedG = basedG.Checked
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                // A false result is treated below as another structure already existing at this
                // place.
                bool canINsert = DatabaseInserction.addNewStructure(myStructure, this.Main);
                // On a failed insert in edit mode, the deleted original goes back into the
                // database so the edit loses nothing.
                if (!canINsert && restoreOriginal)
                    DatabaseInserction.addNewStructure(structureToEdit, this.Main);
                // Cleared so the catch below cannot re-insert the original a second time once this
                // point is reached.
                restoreOriginal = false;

                // Refreshes the vibration options' structure list and avoid zone after an edit,
                // whether or not the insert worked.
                if (structureToEdit != null)
                {
                    structureToEdit.Main.MyVibrationOptions.structures();
                    structureToEdit.Main.MyVibrationOptions.avoidZone();
                }

                // On success the attenuation's structure list is rebuilt; in add mode a toast
                // confirms the save.
                if (canINsert)
                {
                    attenuation.structures();
                    if (structureToEdit != null)
                    {
                        Close();
                    }
                    else
                        DevComponents.DotNetBar.ToastNotification.Show(this, "Structure added...", null, 3000, eToastGlowColor.Blue);


                }
                else
                {
                    // Shown when the insert was refused; the Close below still runs.
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You have another structure here...", null, 5000, eToastGlowColor.Blue);
                }
            }
            catch
            {
                // An exception before restoreOriginal was cleared means the original may be
                // deleted and not replaced, so it is re-inserted; failures of that step are
                // ignored.
                if (restoreOriginal)
                {
                    try
                    {
                        DatabaseInserction.addNewStructure(structureToEdit, this.Main);
                    }
                    catch { }
                }
                // Reached for any exception in the save steps; the form still closes afterward.
                MessageBox.Show(this, "The structure could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after every save attempt that passes the name check, including a failed
            // insert or an exception.
            Close();
        }

        /// <summary>
        /// Has no canChange guard, so it also runs during the edit constructor's loading. It
        /// replaces the preview with one carrying the new PPV value but does not recompute the
        /// prediction.
        /// </summary>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

            convertCoordenadasAdicionais.Latitude = (double)this.numericUpDown3.Value;
            convertCoordenadasAdicionais.Longitude = (double)this.numericUpDown4.Value;
            convertCoordenadasAdicionais.ToUTM(convertCoordenadasAdicionais.Latitude, convertCoordenadasAdicionais.Longitude);

            this.myStructure = new Class.Elements_Class.Structure(this.Main)
            {
                Color = colorPickerButton1.SelectedColor,
                Name = this.textBoxFragmentationName.Text,
                Ppv = (double)this.numericUpDown5.Value,
                Latitude = convertCoordenadasAdicionais.Latitude,
                Logitude = convertCoordenadasAdicionais.Longitude,
                X = convertCoordenadasAdicionais.X,
                Y = convertCoordenadasAdicionais.Y,
                PpvFinlandCalculator = new PPVFinlandCalculator
                {
                    Fk = fk,
                    V1 = v1
                },
                Cx = (double)correctionX.Value,
                Cy = (double)correctionY.Value
            };

            // X and Y come from ToUTM of the latitude/longitude controls, without the corrections.
            this.attenuation.structureToBeAdd.Clear();

            this.attenuation.structureToBeAdd.Add(myStructure);
        }

        /// <summary>
        /// Opens the Scandinavian PPV dialog modally and on top, passing this form so it can reach
        /// this form's public members.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PPVForScandinavia ppvFScandinavia = new PPVForScandinavia(this, Main);
            ppvFScandinavia.TopMost = true;
            ppvFScandinavia.ShowDialog();
        }

        /// <summary>
        /// Same steps as numericUpDown1_ValueChanged: the new correction shifts the converted
        /// point, so the latitude/longitude controls move while the typed X/Y stay.
        /// </summary>
        private void correctionX_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value ) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value ) + ((double)this.correctionY.Value);

                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X, convertCoordenadasAdicionais.Y, this.attenuation.Zone, this.attenuation.hemi);

                this.numericUpDown3.Value = (decimal)convertCoordenadasAdicionais.Latitude;
                this.numericUpDown4.Value = (decimal)convertCoordenadasAdicionais.Longitude;

                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
            }
            catch { }

            this.canChange = true;
        }

        /// <summary>
        /// Same as correctionX_ValueChanged for the northing correction; for example Y 7000000 with
        /// correction -1.5 is converted as 6999998.5.
        /// </summary>
        private void correctionY_ValueChanged(object sender, EventArgs e)
        {
            if (!this.canChange)
                return;

            try
            {
                this.canChange = false;
                ConvertBetweenUTMandLatLong convertCoordenadasAdicionais = new ConvertBetweenUTMandLatLong();

                convertCoordenadasAdicionais.X = ((double)this.numericUpDown1.Value ) + ((double)this.correctionX.Value);
                convertCoordenadasAdicionais.Y = ((double)this.numericUpDown2.Value ) + ((double)this.correctionY.Value);

                convertCoordenadasAdicionais.ToLatLon(convertCoordenadasAdicionais.X, convertCoordenadasAdicionais.Y, this.attenuation.Zone,
                    this.attenuation.hemi);

                this.numericUpDown3.Value = (decimal)convertCoordenadasAdicionais.Latitude;
                this.numericUpDown4.Value = (decimal)convertCoordenadasAdicionais.Longitude;

                this.myStructure = new Class.Elements_Class.Structure(this.Main)
                {
                    Color = colorPickerButton1.SelectedColor,
                    Name = this.textBoxFragmentationName.Text,
                    Ppv = (double)this.numericUpDown5.Value,
                    Latitude = convertCoordenadasAdicionais.Latitude,
                    Logitude = convertCoordenadasAdicionais.Longitude,
                    X = convertCoordenadasAdicionais.X,
                    Y = convertCoordenadasAdicionais.Y,
                    PpvFinlandCalculator = new PPVFinlandCalculator
                    {
                        Fk = fk,
                        V1 = v1
                    },
                    Cx = (double)correctionX.Value,
                    Cy = (double)correctionY.Value
                };

                this.attenuation.structureToBeAdd.Clear();

                this.attenuation.structureToBeAdd.Add(this.myStructure);

                this.attenuation.predictionPPV(false, false);
            }
            catch { }

            this.canChange = true;
        }
    }
}
