/*
 * Colours the holes of the MWD view by the value of one chosen quantity and draws a histogram of
 * readings. It gathers the readings of the quantity in comboBoxParameters2 from the valid holes
 * and tracks their ranges in minX, minY, maxX and maxY. The value range becomes five colour stops
 * (value plus colour), shown in five numeric inputs and five colour pickers and handed to
 * HoleTextureControl, which repaints the holes. Stops come from a per-quantity dictionary saved as
 * JSON under "mwdColorControl" or from evenly spaced defaults, and applying them writes them back
 * into that entry. A reset action restores each reading's original length and value and reflags
 * outliers against infLimit and supLimit. The histogram code bins the stored yValues in one of
 * three modes and draws them as a ScottPlot bar chart.
 */
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.MWD_api;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Windows;
using WinFormsGraphicsDevice.MWD_api.Model;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Controles.Import;
using DevComponents.DotNetBar.Charts;
using ScottPlot;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Window to generate the MWD(Measurement While Drilling) view
    /// </summary>
    public partial class MWDView : Form
    {
		/// <summary>
		/// Function to fill basic colors
		/// </summary>
		private void fillBasicColors()
		{
			// Ranges are recomputed only when readings exist, since Min and Max throw on an empty
			// list; with none, the previous minX to maxY values build the stops.
			if (DetailedValuesGeral.Count > 0)
			{
				this.minX = this.DetailedValuesGeral.Min((DetailedParameterAndValues x) => x.Length);
				this.minY = this.DetailedValuesGeral.Min((DetailedParameterAndValues x) => x.Value);
				this.maxX = this.DetailedValuesGeral.Max((DetailedParameterAndValues x) => x.Length);
				this.maxY = this.DetailedValuesGeral.Max((DetailedParameterAndValues x) => x.Value);
			}
			// Five stops split [minY, maxY] into four equal steps, coloured from green through
			// yellow and orange to red; for example minY 10 and maxY 50 give 10, 20, 30, 40, 50.
			HoleTextureControl.UpdateColor(new List<ValueAndColor>
			{
				new ValueAndColor
				{
					Value = this.minY,
					Color = Color.FromArgb(49, 205, 49)
				},
				new ValueAndColor
				{
					Value = this.minY + (this.maxY - this.minY) / 4.0 * 1.0,
					Color = Color.FromArgb(2, 255, 0)
				},
				new ValueAndColor
				{
					Value = this.minY + (this.maxY - this.minY) / 4.0 * 2.0,
					Color = Color.FromArgb(247, 254, 13)
				},
				new ValueAndColor
				{
					Value = this.minY + (this.maxY - this.minY) / 4.0 * 3.0,
					Color = Color.FromArgb(255, 165, 0)
				},
				new ValueAndColor
				{
					Value = this.maxY,
					Color = Color.FromArgb(255, 0, 0)
				}
			});
		}

		/// <summary>
		/// Update data in table
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxParameters2_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Every change of the selected quantity triggers the full reload in UpdateDatas.
            UpdateDatas();
        }
        /// <summary>
        /// Rebuilds the readings for the quantity in comboBoxParameters2, recomputes the ranges,
        /// loads that quantity's saved stops or the evenly spaced defaults, and repaints every
        /// hole. An item must be selected, because SelectedItem.ToString() is called with no null
        /// check.
        /// </summary>
        private void UpdateDatas()
        {
            var holeList = getValidHoles();

            /**
             * Update all variable results
             */
            this.ParameterAndValuesGeral = new List<ParameterAndValues>();
            this.DetailedValuesGeral = new List<DetailedParameterAndValues>();

            // Gathers every parameter group of every valid hole, then keeps only those whose name
            // equals the selected item's text exactly.
            holeList.ForEach(x =>
            {
                this.ParameterAndValuesGeral.AddRange(x.ListGarvobexParameters);
            });

            this.ParameterAndValuesGeral = this.ParameterAndValuesGeral.Where(x => x.Name == comboBoxParameters2.SelectedItem.ToString()).ToList();

            // With no matching group the ranges keep the values of the previously loaded quantity.
            if (this.ParameterAndValuesGeral.Count > 0)
            {
                // Readings are objects shared with the holes' groups, so clearing IsOutlier and
                // Selected here also clears them on the holes.
                foreach (var par in this.ParameterAndValuesGeral)
                {
                    foreach (var item in par.DetailedParameterAndValues)
                    {
                        item.IsOutlier = false;
                        item.Selected = false;
                        this.DetailedValuesGeral.Add(item);
                    }
                }

                // The X range is over reading Length and the Y range over reading Value; in this
                // part only the Y range feeds the colour stops.
                this.minX = this.DetailedValuesGeral.Min((DetailedParameterAndValues x) => x.Length);
                this.minY = this.DetailedValuesGeral.Min((DetailedParameterAndValues x) => x.Value);
                this.maxX = this.DetailedValuesGeral.Max((DetailedParameterAndValues x) => x.Length);
                this.maxY = this.DetailedValuesGeral.Max((DetailedParameterAndValues x) => x.Value);


            }

            /**
             * Update Colors
             */
            List<DatabaseDefaultConfiguration> configs = DatabaseExtraction.getAllJson();
            // Saved stops live in one config entry holding a JSON dictionary from quantity name to
            // its stops. The lookup uses comboBoxParameters2.Text, while the filter above used
            // SelectedItem.
            if (configs.Any((DatabaseDefaultConfiguration x) => x.configName == "mwdColorControl"))
            {
                Dictionary<string, List<ValueAndColor>> colorsByParameter = new Dictionary<string, List<ValueAndColor>>();
                colorsByParameter = JsonConvert.DeserializeObject<Dictionary<string, List<ValueAndColor>>>((from x in configs
                                                                                                     where x.configName == "mwdColorControl"
                                                                                                     select x).First<DatabaseDefaultConfiguration>().stringValue);
                // A quantity without saved stops, or no saved entry at all, falls back to
                // FillFromData's defaults spread over minY and maxY.
                if (colorsByParameter.ContainsKey(comboBoxParameters2.Text))
                {
                    fillColors(colorsByParameter[comboBoxParameters2.Text]);
                }
                else
                {
                    FillFromData();
                }
            }
            else
            {
                FillFromData();
            }


            /**
             * Update
             */
            HoleTextureControl.UpdateAll(comboBoxParameters2.SelectedItem.ToString(), (List<string>)comboBoxParameters.DataSource, new Action<string>(this.getColorsForHoles));
            HoleTextureControl.parameterSelected = comboBoxParameters2.SelectedItem.ToString();
        }

		/// <summary>
		/// Default colors values
		/// </summary>
		private void FillFromData()
		{
			// With no quantities listed nothing changes, and the inputs keep their old stops.
			if (comboBoxParameters2.Items.Count == 0)
			{
				return;
			}
			// Builds the same stops and colours as fillBasicColors, but routes them through
			// fillColors so the inputs, pickers and unit labels update too.
			List<ValueAndColor> list = new List<ValueAndColor>();
			list.Add(new ValueAndColor
			{
				Value = this.minY,
				Color = Color.FromArgb(49, 205, 49)
			});
			list.Add(new ValueAndColor
			{
				Value = this.minY + (this.maxY - this.minY) / 4.0 * 1.0,
				Color = Color.FromArgb(2, 255, 0)
			});
			list.Add(new ValueAndColor
			{
				Value = this.minY + (this.maxY - this.minY) / 4.0 * 2.0,
				Color = Color.FromArgb(247, 254, 13)
			});
			list.Add(new ValueAndColor
			{
				Value = this.minY + (this.maxY - this.minY) / 4.0 * 3.0,
				Color = Color.FromArgb(255, 165, 0)
			});
			list.Add(new ValueAndColor
			{
				Value = this.maxY,
				Color = Color.FromArgb(255, 0, 0)
			});
			this.fillColors(list);
		}

		/// <summary>
		/// Function to fill colors
		/// </summary>
		/// <param name="list"></param>
		private void fillColors(List<ValueAndColor> list)
		{
			// The list needs at least five entries, where stop 0 is the lowest and stop 4 the
			// highest. Extra entries are ignored by the inputs but still passed to UpdateColor.
			lowestValue.Value = list[0].Value;
			value1.Value = list[1].Value;
			value2.Value = list[2].Value;
			value3.Value = list[3].Value;
			highestValue.Value = list[4].Value;

			colorPickerButton1.SelectedColor = list[0].Color;
			colorPickerButton2.SelectedColor = list[1].Color;
			colorPickerButton3.SelectedColor = list[2].Color;
			colorPickerButton4.SelectedColor = list[3].Color;
			colorPickerButton5.SelectedColor = list[4].Color;
			
			// With no parameter group loaded for the selected quantity the unit labels are left
			// empty.
			string text = this.ParameterAndValuesGeral.FirstOrDefault<ParameterAndValues>()?.Unit;
			unit1.Text = text;
			unit2.Text = text;
			unit3.Text = text;
			unit4.Text = text;
			unit5.Text = text;

			// The same list goes to HoleTextureControl last, after the inputs show it.
			HoleTextureControl.UpdateColor(list);
		}

		/// <summary>
		/// Function to align values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button6_Click_1(object sender, EventArgs e)
        {
            // Reloads first so minY and maxY match the current readings, then respaces the
            // control's current stops evenly over that range; for example 0 to 80 gives 0, 20, 40,
            // 60, 80.
            UpdateDatas();

			// Edits the control's own list in place, so it must hold at least five stops.
			List<ValueAndColor> list = HoleTextureControl.ListValueAndColor;
			list[0].Value = this.minY;
			list[1].Value = this.minY + (this.maxY - this.minY) / 4.0 * 1.0;
			list[2].Value = this.minY + (this.maxY - this.minY) / 4.0 * 2.0;
			list[3].Value = this.minY + (this.maxY - this.minY) / 4.0 * 3.0;
			list[4].Value = this.maxY;
			HoleTextureControl.UpdateColor(list);
			// FillFromData then rebuilds stops at the same values with the default colours and
			// pushes them to the inputs, pickers and control again.
			this.FillFromData();
		}

		/// <summary>
		/// Close the window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button12_Click(object sender, EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Define 
        /// FreeCam
        /// after close form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MWDView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the view switches terrain status back to FreeCam through Main's shared
            // configuration.
            Main.GetInstance(null).getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        /// <summary>
        /// Re-enables the apply button, and through button11_EnabledChanged also the
        /// default-colours and gradient buttons.
        /// </summary>
        public void EnableAll()
        {
            button11.Enabled = true;
        }

        /// <summary>
        /// Update colors after definition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button11_Click(object sender, EventArgs e)
		{
            try
            {
                // Disabling here also disables the two colour buttons. After success it stays off
                // until EnableAll runs, and on failure the catch below turns it back on.
                button11.Enabled = false;

                // Builds the five stops in ascending order from the inputs and pickers, matching
                // the indexing in fillColors.
                List<ValueAndColor> lista = new List<ValueAndColor>();
                lista.Add(new ValueAndColor()
                {
                    Value = lowestValue.Value,
                    Color = colorPickerButton1.SelectedColor
                });
                lista.Add(new ValueAndColor()
                {
                    Value = value1.Value,
                    Color = colorPickerButton2.SelectedColor
                });
                lista.Add(new ValueAndColor()
                {
                    Value = value2.Value,
                    Color = colorPickerButton3.SelectedColor
                });
                lista.Add(new ValueAndColor()
                {
                    Value = value3.Value,
                    Color = colorPickerButton4.SelectedColor
                });
                lista.Add(new ValueAndColor()
                {
                    Value = highestValue.Value,
                    Color = colorPickerButton5.SelectedColor
                });

                fillColors(lista);
                // Only the current quantity is cleared and repainted, whereas UpdateDatas passes
                // every quantity.
                HoleTextureControl.ClearAll(new List<string>() { comboBoxParameters2.Text });
                HoleTextureControl.UpdateAll(comboBoxParameters2.Text, new List<string>() { comboBoxParameters2.Text }, getColorsForHoles);

                // Read-modify-write of the saved dictionary: other quantities are kept, the
                // current one is replaced with the control's list, and the whole dictionary is
                // written back under "mwdColorControl".
                var res = DatabaseExtraction.getAllJson();
                var converter = new Dictionary<string, List<ValueAndColor>>();
                if (res.Any(x => x.configName == "mwdColorControl"))
                {
                    converter = JsonConvert.DeserializeObject<Dictionary<string, List<ValueAndColor>>>(res.Where(x => x.configName == "mwdColorControl").First().stringValue);
                }

                // The key is removed before Add because Dictionary.Add throws on a duplicate key.
                if (converter.ContainsKey(comboBoxParameters2.Text))
                {
                    converter.Remove(comboBoxParameters2.Text);
                }
                converter.Add(comboBoxParameters2.Text, HoleTextureControl.ListValueAndColor);

                DatabaseUpdate.updateJson("mwdColorControl", JsonConvert.SerializeObject(converter));
            }
            catch (Exception)
            {
                // Any failure, including one while saving, re-enables the button for another try.
                // The exception itself is dropped.
                button11.Enabled = true;
            }
			
		}

		/// <summary>
		/// Check data input - grater value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lowestValue_ValueChanged(object sender, EventArgs e)
		{
			// Each of these rules only lifts the next input up to the current one, which keeps the
			// stops non-decreasing; lowering an input moves nothing. For example, with value1 at
			// 30, raising lowest to 35 makes value1 35.
			if (this.value1.Value < this.lowestValue.Value)
			{
				this.value1.Value = this.lowestValue.Value;
			}
		}

		/// <summary>
		/// Check data input - grater value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void value1_ValueChanged(object sender, EventArgs e)
		{
			if (this.value2.Value < this.value1.Value)
			{
				this.value2.Value = this.value1.Value;
			}
		}

		/// <summary>
		/// Check data input - grater value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void value2_ValueChanged(object sender, EventArgs e)
		{
			if (this.value3.Value < this.value2.Value)
			{
				this.value3.Value = this.value2.Value;
			}
		}

		/// <summary>
		/// Check data input - grater value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void value3_ValueChanged(object sender, EventArgs e)
		{
			if (this.highestValue.Value < this.value3.Value)
			{
				this.highestValue.Value = this.value3.Value;
			}
		}

		/// <summary>
		/// Check data input - grater value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void highestValue_ValueChanged(object sender, EventArgs e)
		{
			// As the last stop, highestValue cannot drop below value3: with value3 at 40, typing
			// 30 resets it to 40.
			if (this.highestValue.Value < this.value3.Value)
			{
				this.highestValue.Value = this.value3.Value;
			}
		}

		/// <summary>
		/// Resets every reading of every listed quantity to its original length and value and
		/// queues the holes whose readings had moved. It then reflags outliers for the selected
		/// quantity and repaints only the queued holes.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
            if (this.comboBoxParameters.Items.Count == 0)
            {
                return;
            }

            List<Borehole> holeList = getValidHoles();

            // The progress indicator is hidden below only when no hole needs repainting.
            CircularProgress(true);

            List<Borehole> invalidHoles = new List<Borehole>();
            List<DetailedParameterAndValues> DetailedValues = new List<DetailedParameterAndValues>();
            for (int i = 0; i < this.comboBoxParameters.Items.Count; i++)
            {
                string parameter = this.comboBoxParameters.Items[i].ToString();
                List<ParameterAndValues> allParameters = new List<ParameterAndValues>();

                holeList.ForEach(x =>
                {
                    allParameters.AddRange(x.ListGarvobexParameters);
                });

                allParameters = allParameters.Where(x => x.Name == parameter).ToList();

                if (allParameters.Count > 0)
                {  
                    foreach (var par in allParameters)
                    {
                        foreach (var item in par.DetailedParameterAndValues)
                        {
							item.IsOutlier = false;
							item.Selected = false;
							// Stamps each reading with its group's hole id so the hole can be
							// looked up when a change is found.
							item.HoleGlobalId = par.HoleGlobalId;
							// Differences within 0.00001 count as unchanged, so float noise queues
							// no hole; 12.000004 against 12 is unchanged, while 12.0001 is
							// changed.
							if (Math.Abs(item.Length - item.OriginalLength) > 0.00001 ||
								Math.Abs(item.Value - item.OriginalValue) > 0.00001)
							{
								// FirstOrDefault adds null for an id not found in holes; such
								// nulls are removed before the repaint.
								invalidHoles.Add(holes.FirstOrDefault(x => x.GlobalId == item.HoleGlobalId));
							}
							item.Length = item.OriginalLength;
							item.Value = item.OriginalValue;

							DetailedValues.Add(item);
                        }
                    }

                }
                
            }
            // Clears the textures of every quantity before anything is repainted.
            HoleTextureControl.ClearAll((List<string>)comboBoxParameters.DataSource);
            button4_Click(null, null);

			// This loop works on DetailedValuesGeral, the readings of the quantity in
			// comboBoxParameters2. The loop above has already reset the readings of every quantity
			// and queued the holes whose readings it changed.
			foreach (DetailedParameterAndValues ra in DetailedValuesGeral)
			{
				DetailedParameterAndValues ra2 = ra;

				if (Math.Abs(ra2.Length - ra.OriginalLength) > 0.00001 ||
					Math.Abs(ra2.Value - ra.OriginalValue) > 0.00001)
				{
					// First throws when the id is missing, unlike FirstOrDefault in the loop
					// above.
					invalidHoles.Add(holes.First(x => x.GlobalId == ra2.HoleGlobalId));
				}

				ra2.Length = ra2.OriginalLength;
                ra2.Value = ra2.OriginalValue;

				// Readings within [infLimit, supLimit], inclusive, are normal; with limits 5 and
				// 20, a value of 20 is normal and 25 is an outlier.
				if (ra2.Value >= this.infLimit && ra2.Value <= this.supLimit)
				{
					ra2.IsOutlier = false;
				}
                else
                {
                    ra2.IsOutlier = true;
                }

            }
			// A hole can be queued by many readings and by both loops; Distinct keeps one entry
			// for each.
			invalidHoles = invalidHoles.Distinct().ToList<Borehole>();
			if (invalidHoles.Any((Borehole x) => x == null))
			{
				invalidHoles = invalidHoles.Where((Borehole x) => x != null).ToList<Borehole>();
			}

			// Repaints the changed holes for the quantity in comboBoxParameters; with none, the
			// progress indicator is hidden at once.
			if (invalidHoles.Count > 0)
				HoleTextureControl.UpdateSelected(new List<string> { comboBoxParameters.Text }, invalidHoles);
			else
				CircularProgress(false);

			// Reruns the quantity selection handler and the chart so both show the restored
			// readings.
			comboBoxParameters_SelectedIndexChanged(null, null);
			updateChart();

			
		}

		/// <summary>
		/// Default colors
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonApplyDefaultColors_Click(object sender, EventArgs e)
		{
			// Sets the fixed default colours, leaves the values unchanged, then applies and saves
			// through button11_Click.
			colorPickerButton1.SelectedColor = Color.FromArgb(49, 205, 49);
			colorPickerButton2.SelectedColor = Color.FromArgb(2, 255, 0);
			colorPickerButton3.SelectedColor = Color.FromArgb(247, 254, 13);
			colorPickerButton4.SelectedColor = Color.FromArgb(255, 165, 0);
			colorPickerButton5.SelectedColor = Color.FromArgb(255, 0, 0);
			button11_Click(null, null);
		}

		/// <summary>
		/// Gradient of colors
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonGradientOfColors_Click(object sender, EventArgs e)
		{
			
			// The three middle colours are interpolated between the first and last picker colours,
			// by where each value lies between lowest and highest; the end colours are kept.
			colorPickerButton2.SelectedColor = this.Lerp(value1.Value, lowestValue.Value, highestValue.Value, colorPickerButton1.SelectedColor, colorPickerButton5.SelectedColor);
			colorPickerButton3.SelectedColor = this.Lerp(value2.Value, lowestValue.Value, highestValue.Value, colorPickerButton1.SelectedColor, colorPickerButton5.SelectedColor);
			colorPickerButton4.SelectedColor = this.Lerp(value3.Value, lowestValue.Value, highestValue.Value, colorPickerButton1.SelectedColor, colorPickerButton5.SelectedColor);
			button11_Click(null, null);
		}

		/// <summary>
		/// Check enable button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button11_EnabledChanged(object sender, EventArgs e)
		{
			// Keeps both buttons in step with button11, since both finish by calling
			// button11_Click.
			buttonApplyDefaultColors.Enabled = button11.Enabled;
			buttonGradientOfColors.Enabled = button11.Enabled;
		}

		/// <summary>
		/// Lerp colors
		/// </summary>
		/// <param name="value"></param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <param name="minColor"></param>
		/// <param name="maxColor"></param>
		/// <returns>Color</returns>
		private Color Lerp(double value, double minValue, double maxValue, Color minColor, Color maxColor)
		{
            // Both vectors are replaced before use whenever interpolation happens.
            myVector3D vector_ = new myVector3D();
            myVector3D vector2D_ = new myVector3D();

			// Values at or beyond either end return that end colour. This also covers minValue
			// equal to maxValue, where every value takes one of these branches, so the division
			// below never divides by zero.
			if (value <= minValue)
			{
				return minColor;
			}
			if (value >= maxValue)
			{
				return maxColor;
			}
			vector_ = new myVector3D(minColor.R, minColor.G, minColor.B);
			vector2D_ = new myVector3D(maxColor.R, maxColor.G, maxColor.B);
			myVector3D vector2D_2 = vector_ + (vector2D_ - vector_) * (value - minValue) / (maxValue - minValue);
			// Channels are rounded with Math.Round, which rounds halves to even, and the colour is
			// built from three channels, so alpha is 255. At a quarter of the way from (49,205,49)
			// to (255,0,0): 100.5 becomes 100, 153.75 becomes 154, 36.75 becomes 37.
			return Color.FromArgb((int)Math.Round(vector2D_2.X, 0), (int)Math.Round(vector2D_2.Y, 0), (int)Math.Round(vector2D_2.Z, 0));
		}

		/// <summary>
		/// function to created histogram for Scottplot
		/// </summary>
		/// <param name="_yValues">list(double) to build histogram</param>
		private void updateHistogram(List<double> _yValues = null)
		{
			// update 'global yValues'
			if (_yValues != null)
				this.yValues = _yValues;

			/// if no parameter is selected it returns ;
			if (comboBoxParameters3.Items.Count == 0)
			{
				// Values are stored before this check, so they are kept for a later redraw even
				// when no quantity is listed.
				return;
			}
			
			// Removes the previous bars before new ones are added.
			chartHist.Plot.Clear();

			chartHist.Refresh();

			// build histogram
			List<Tuple<string, double>> data = new List<Tuple<string, double>>();
			// Automatic mode uses 10 bins, and number-of-bins mode uses numberOfBins. Series-width
			// mode passes seriesWidth with a bin count of 1. With no mode checked, data stays
			// empty.
			if (histogramAutomatic.Checked)
			{
				data = this.GetHistogramData(this.yValues, 10, 0.0);
			}
			else if (histogramNumberOfBins.Checked)
			{
				data = this.GetHistogramData(this.yValues, numberOfBins.Value, 0.0);
			}
			else if (histogramSeriesWidth.Checked)
			{
				data = this.GetHistogramData(this.yValues, 1, seriesWidth.Value);
			}

			// put bins into graph
			mountScottChart(data);
		}

		/// <summary>
		/// Draws one bar per bin at x positions 0 to n-1, with tick labels from the bin text. It
		/// needs at least one bin, since Max and Min throw on empty arrays.
		/// </summary>
		private void mountScottChart(List<Tuple<string, double>> data)
		{
			#region scottplot histogram

			// get frequencies
			var frequs = data.Select(x => x.Item2).ToArray();
			// get intervals
			double[] position = Enumerable.Range(0, frequs.Length).Select(x => (double)x).ToArray();
			// get labels
			var bin_width = data.Select(x => x.Item1).ToArray();
			// add and show values above bars
			chartHist.Plot.AddBar(values: frequs, positions: position).ShowValuesAboveBars = true;
			// label the bars with the bin labels
			chartHist.Plot.XTicks(position, bin_width);
			// limit visualization do only positives values
			chartHist.Plot.SetAxisLimits(null, null, 0.0d, null);
			// set layout

			
			chartHist.Plot.YLabel("Counts");
			// The axis title is the unit of the first loaded group, so ParameterAndValuesGeral
			// must not be empty.
			chartHist.Plot.XLabel(this.ParameterAndValuesGeral.First().Unit);

			// graph style
			chartHist.Plot.XAxis.Grid(false);

			// removing the axix zoom out for x and y
			chartHist.Plot.YAxis.SetZoomOutLimit(
				(frequs.Max() - frequs.Min()) * 1.2);
			// Zoom limits scale the data spans by 1.2; frequencies 2 to 12 over 10 bins give a y
			// zoom-out of 12, an x zoom-out of 10.8 and a y zoom-in of 14.4.
			chartHist.Plot.XAxis.SetZoomOutLimit(
				position.Max() * 1.2);

			// removing the axix zoom int for x and y
			chartHist.Plot.YAxis.SetZoomInLimit(
				(frequs.Max()) * 1.2);
			chartHist.Plot.XAxis.SetZoomInLimit(
				(position.Max() - position.Min()) * 1.2);

			// rotate labels at horizontal
			chartHist.Plot.XAxis.TickLabelStyle(rotation: 90);

			// limits the chart to be show only the data
			double ydif = frequs.Max() - frequs.Min();
			double xdif = position.Max() - position.Min();
            // Pans stop 10% of each span beyond the data; for the same example, y runs from -1 to
            // 13 and x from -0.9 to 9.9.
            chartHist.Plot.YAxis.SetBoundary(frequs.Min() - 0.1 * ydif, frequs.Max() + 0.1 * ydif);
            chartHist.Plot.XAxis.SetBoundary(position.Min() - 0.1 * xdif, position.Max() + 0.1 * xdif);

			// A final refresh shows the new bars, labels and limits.
			chartHist.Refresh();
			#endregion
		}
	}
}
