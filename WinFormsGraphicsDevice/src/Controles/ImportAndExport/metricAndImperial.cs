using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// One conversion between a metric unit and its imperial counterpart: the factor that turns
    /// a metric value into the imperial one (e.g. m2ft: 10 m × 3.281 = 32.81 ft).
    /// </summary>
    public class metricImperailMeasurements
    {
        public enum units { m2ft, mm2in, kg2lb, g2oz, m32yd3, kgm32lbft3, kgm2lbft, ms2fts, kgm32lbyd3 }

        public units Unit { get; set; }
        public string Quantity { get; set; }
        public string Metric { get; set; }
        public string Imperial { get; set; }
        public double Factor { get; set; }
    }

    /// <summary>
    /// Conversions between the metric units the program keeps and the imperial units it shows
    /// when the configuration is not metric.
    /// </summary>
    public static class metricAndImperial
    {
        private static readonly List<metricImperailMeasurements> conversions = new List<metricImperailMeasurements>
        {
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.m2ft, Quantity = "Length", Metric = "m", Imperial = "ft", Factor = 3.281 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.mm2in, Quantity = "Diameter", Metric = "mm", Imperial = "in", Factor = 0.03937 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.kg2lb, Quantity = "Mass", Metric = "kg", Imperial = "lb", Factor = 2.205 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.g2oz, Quantity = "Small mass", Metric = "g", Imperial = "oz", Factor = 0.03527 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.m32yd3, Quantity = "Volume", Metric = "m3", Imperial = "yd3", Factor = 1.308 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.kgm32lbft3, Quantity = "Density", Metric = "kg/m3", Imperial = "lb/ft3", Factor = 0.06243 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.kgm2lbft, Quantity = "Linear charge", Metric = "kg/m", Imperial = "lb/ft", Factor = 0.672 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.ms2fts, Quantity = "Velocity", Metric = "m/s", Imperial = "ft/s", Factor = 3.281 },
            new metricImperailMeasurements { Unit = metricImperailMeasurements.units.kgm32lbyd3, Quantity = "Powder factor", Metric = "kg/m3", Imperial = "lb/yd3", Factor = 1.686 },
        };

        /// <summary>
        /// Every conversion the program knows.
        /// </summary>
        public static List<metricImperailMeasurements> getAll(Main Main)
        {
            return conversions.ToList();
        }

        /// <summary>
        /// The value in imperial units when the configuration is not metric; otherwise as given.
        /// </summary>
        public static double toImperial(double value, metricImperailMeasurements.units unit, Main Main)
        {
            if (Main.getConfiguration().IsMetric)
            {
                return value;
            }
            return value * conversions.First(x => x.Unit == unit).Factor;
        }

        /// <summary>
        /// When the configuration is not metric, rewrites the metric unit names in the texts of
        /// the control and all it holds into their imperial names ("(m)" becomes "(ft)"). The
        /// longer names go first, so "kg/m3" is not read as "kg". Values are not touched.
        /// </summary>
        public static void changeToImperial(Control control, Main Main)
        {
            if (Main.getConfiguration().IsMetric)
            {
                return;
            }
            foreach (Control child in control.Controls)
            {
                changeToImperial(child, Main);
            }
            if (control is Label || control is CheckBox || control is RadioButton || control is GroupBox)
            {
                control.Text = imperialText(control.Text);
            }
        }

        public static string imperialText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // each unit name stands alone: not inside a longer word or unit
            string pattern = @"(?<![\w/])(" + string.Join("|", conversions.Select(x => x.Metric).Distinct().OrderByDescending(x => x.Length).Select(Regex.Escape)) + @")(?![\w/])";
            return Regex.Replace(text, pattern, m => conversions.First(x => x.Metric == m.Value).Imperial);
        }
    }
}
