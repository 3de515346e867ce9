using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Utilities;

namespace WinFormsGraphicsDevice.Controles.Fragmentation
{
    /// <summary>
    /// Exports fragmentation prediction results to a CSV file.
    /// </summary>
    public class CsvExporter
    {
        /// <summary>
        /// The type of the model.
        /// </summary>
        FragmentationPrediction.ModelType modelType;

        /// <summary>
        /// Gets or sets the d01 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d01.
        /// </value>
        public double D01 { get; private set; }

        /// <summary>
        /// Gets or sets the d05 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d05.
        /// </value>
        public double D05 { get; private set; }

        /// <summary>
        /// Gets or sets the d10 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d10.
        /// </value>
        public double D10 { get; private set; }

        /// <summary>
        /// Gets or sets the d20 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d20.
        /// </value>
        public double D20 { get; private set; }

        /// <summary>
        /// Gets or sets the d25 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d25.
        /// </value>
        public double D25 { get; private set; }

        /// <summary>
        /// Gets or sets the d50 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d50.
        /// </value>
        public double D50 { get; private set; }

        /// <summary>
        /// Gets or sets the d75 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d75.
        /// </value>
        public double D75 { get; private set; }

        /// <summary>
        /// Gets or sets the d80 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d80.
        /// </value>
        public double D80 { get; private set; }

        /// <summary>
        /// Gets or sets the d90 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d90.
        /// </value>
        public double D90 { get; private set; }

        /// <summary>
        /// Gets or sets the d95 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d95.
        /// </value>
        public double D95 { get; private set; }

        /// <summary>
        /// Gets or sets the d99 fragmentation size (in the same units as xmax).
        /// </summary>
        /// <value>
        /// The d99.
        /// </value>
        public double D99 { get; private set; }

        public double UniformityIndex { get; private set; }
        public double UndulationFactorB { get; private set; }
        public double Xmax { get; private set; }
        public double X50 { get; private set; }
        public double Height { get; private set; }
        public double Burden { get; private set; }
        public double Spacing { get; private set; }
        public double Diameter { get; private set; }
        public double RockFactor { get; private set; }
        public double Accuracy { get; private set; }
        public double RWS { get; private set; }
        public double Density { get; private set; }
        public string AnalysisName { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// Conversion factor from millimetres to inches, so 25.4 mm times 0.03937 gives about 1.0
        /// in.
        /// </summary>
        private double mm_2_in = 0.03937;

        /// <summary>
        /// Only stores the design parameters and model type. The D values stay at 0 until
        /// CalculateDValues is called.
        /// </summary>
        public CsvExporter
        (
            double uniformityIndex, 
            double undulationFactor, 
            double xmax,
            double x50, 
            double height, 
            double burden, 
            double spacing, 
            double diameter, 
            double rockFactor, 
            double accuracy, 
            double rws, 
            double density, 
            string analysisName,
            FragmentationPrediction.ModelType selectedModelType,
            string name
        )
        {
            UniformityIndex = uniformityIndex;
            UndulationFactorB = undulationFactor;
            Xmax = xmax;
            X50 = x50;
            Height = height;
            Burden = burden;
            Spacing = spacing;
            Diameter = diameter;
            RockFactor = rockFactor;
            Accuracy = accuracy;
            RWS = rws;
            Density = density;
            AnalysisName = analysisName;
            // The model type is fixed at construction and selects both the sizing formula and the
            // CSV column layout.
            modelType = selectedModelType;
            Name = name;
        }

        /// <summary>
        /// Computes this instance first, then each entry in the list. A null or empty list only
        /// computes this instance.
        /// </summary>
        public void CalculateDValuesByList(List<CsvExporter> list)
        {
            CalculateDValues();

            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    item.CalculateDValues();
                }
            }
        }

        /// <summary>
        /// Fills D01 through D99 from the stored parameters for the chosen model. For a model type
        /// other than KCO or KUZ_RAM, the D values are left unchanged, which means 0 on a fresh
        /// instance.
        /// </summary>
        public void CalculateDValues()
        {
            if (modelType == FragmentationPrediction.ModelType.KCO)
            {
                // KCO takes the passing percentage as a whole number from 1 to 99 and also uses
                // Xmax. D50 passes 50 here.
                D01 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 1);
                D05 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 5);
                D10 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 10);
                D20 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 20);
                D25 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 25);
                D50 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 50);
                D75 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 75);
                D80 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 80);
                D90 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 90);
                D95 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 95);
                D99 = KCOUtils.CalculateFragmentSizeByPercent(Xmax, UniformityIndex, X50, 99);
            }
            else if (modelType == FragmentationPrediction.ModelType.KUZ_RAM)
            {
                // The Rosin-Rammler call takes the passing fraction from 0.01 to 0.99 rather than
                // a percentage, so D50 passes 0.50, not 50. Mixing the two scales would shift
                // every size. Xmax does not enter this model.
                D01 = KCOUtils.rramler(porcentagem: 0.01, xm: X50, n: UniformityIndex);
                D05 = KCOUtils.rramler(porcentagem: 0.05, xm: X50, n: UniformityIndex);
                D10 = KCOUtils.rramler(porcentagem: 0.10, xm: X50, n: UniformityIndex);
                D20 = KCOUtils.rramler(porcentagem: 0.20, xm: X50, n: UniformityIndex);
                D25 = KCOUtils.rramler(porcentagem: 0.25, xm: X50, n: UniformityIndex);
                D50 = KCOUtils.rramler(porcentagem: 0.50, xm: X50, n: UniformityIndex);
                D75 = KCOUtils.rramler(porcentagem: 0.75, xm: X50, n: UniformityIndex);
                D80 = KCOUtils.rramler(porcentagem: 0.80, xm: X50, n: UniformityIndex);
                D90 = KCOUtils.rramler(porcentagem: 0.90, xm: X50, n: UniformityIndex);
                D95 = KCOUtils.rramler(porcentagem: 0.95, xm: X50, n: UniformityIndex);
                D99 = KCOUtils.rramler(porcentagem: 0.99, xm: X50, n: UniformityIndex);
            }
        }

        /// <summary>
        /// Writes this instance as the first data row, followed by rows in list order. D values are
        /// not recomputed here, so CalculateDValues or CalculateDValuesByList must run first or the
        /// D columns export as their current values. A null or empty list writes just the header
        /// and one row.
        /// </summary>
        public void ExportToCsv(string filePath, List<CsvExporter> rows)
        {
            // Fields are separated by ';' and never quoted. An AnalysisName or Name containing ';'
            // or a line break would split into extra columns or rows.
            var headers = getHeaders(modelType);
            var headerLine = string.Join(";", headers);
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(headerLine);

            var values = getValues(modelType);
            var valuesLine = string.Join(";", values);
            csv.AppendLine(valuesLine);

            if (rows != null && rows.Count > 0)
            {
                foreach (var item in rows)
                {
                    // Each row is formatted with this exporter's model type, not the row's own, so
                    // every line lines up with the single header row. A row built with another
                    // model type still gets this type's columns. Its D values, though, come from
                    // its own CalculateDValues branch.
                    var rowValues = item.getValues(modelType);
                    var rowValuesLine = string.Join(";", rowValues);
                    csv.AppendLine(rowValuesLine);
                }
            }
            try
            {
                // The file is overwritten if it exists. The whole text is built in memory first,
                // so a failure never leaves a partial file from this method's own writing.
                File.WriteAllText(filePath, csv.ToString());
                // Every outcome is reported through a message box, so this must run on the UI
                // thread. No exception leaves this method.
                MessageBox.Show("CSV exported successfully.");
            }
            catch (IOException ex) when ((ex.HResult & 0x0000FFFF) == 32)
            {
                // Handle the case where the file is being used by another process
                MessageBox.Show("The file is being used by another process. Please close the file and try again.", "File in Use", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Handle any other exceptions
                MessageBox.Show("An error occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Retrieves the headers based on the selected model type.
        /// </summary>
        /// <param name="selectedModelType">The model type for which to retrieve the headers.</param>
        /// <returns>An array of strings representing the headers for the specified model type.</returns>
        private string[] getHeaders(FragmentationPrediction.ModelType selectedModelType)
        {
            // The KCO layout has columns "b" and "Xmax". KUZ_RAM omits both because its sizes
            // depend only on X50 and n. For other model types this returns null.
            if (selectedModelType == FragmentationPrediction.ModelType.KCO)
            {
                string[] headers = new string[]
                {
                    "Year",
                    "Month",
                    "Day",
                    "Hour",
                    "Minute",
                    "Second",
                    "D01",
                    "D05",
                    "D10",
                    "D20",
                    "D25",
                    "D50",
                    "D75",
                    "D80",
                    "D90",
                    "D95",
                    "D99",
                    "n",
                    "b",
                    "Xmax",
                    "X50",
                    "Height",
                    "Burden",
                    "Spacing",
                    "Diameter",
                    "RockFactor",
                    "Accuracy",
                    "RWS",
                    "Density",
                    "AnalysisName",
                    "Name"
                };
                return headers;
            }
            else if (selectedModelType == FragmentationPrediction.ModelType.KUZ_RAM)
            {
                string[] headers = new string[]
                {
                    "Year",
                    "Month",
                    "Day",
                    "Hour",
                    "Minute",
                    "Second",
                    "D01",
                    "D05",
                    "D10",
                    "D20",
                    "D25",
                    "D50",
                    "D75",
                    "D80",
                    "D90",
                    "D95",
                    "D99",
                    "n",
                    "X50",
                    "Height",
                    "Burden",
                    "Spacing",
                    "Diameter",
                    "RockFactor",
                    "Accuracy",
                    "RWS",
                    "Density",
                    "AnalysisName",
                    "Name"
                };

                return headers;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the values associated with the specified model type.
        /// </summary>
        /// <param name="selectedModelType">The model type.</param>
        /// <returns>An array of string values.</returns>
        private string[] getValues(FragmentationPrediction.ModelType selectedModelType)
        {
            // The order and count here must match getHeaders for the same model type, column for
            // column, or values land under the wrong heading. KCO gives 31 columns and KUZ_RAM
            // gives 29. For any other model type this returns null.
            if (selectedModelType == FragmentationPrediction.ModelType.KCO)
            {
                // The timestamp columns record when the row is formatted, not when the prediction
                // was computed. Each part is a plain integer in the current culture, with no zero
                // padding, so 5 minutes is written as "5".
                string[] headers = new string[]
                {
                    DateTime.Now.Year.ToString(),
                    DateTime.Now.Month.ToString(),
                    DateTime.Now.Day.ToString(),
                    DateTime.Now.Hour.ToString(),
                    DateTime.Now.Minute.ToString(),
                    DateTime.Now.Second.ToString(),
                    D01.ToString(CultureInfo.InvariantCulture),
                    D05.ToString(CultureInfo.InvariantCulture),
                    D10.ToString(CultureInfo.InvariantCulture),
                    D20.ToString(CultureInfo.InvariantCulture),
                    D25.ToString(CultureInfo.InvariantCulture),
                    D50.ToString(CultureInfo.InvariantCulture),
                    D75.ToString(CultureInfo.InvariantCulture),
                    D80.ToString(CultureInfo.InvariantCulture),
                    D90.ToString(CultureInfo.InvariantCulture),
                    D95.ToString(CultureInfo.InvariantCulture),
                    D99.ToString(CultureInfo.InvariantCulture),
                    UniformityIndex.ToString(CultureInfo.InvariantCulture),
                    UndulationFactorB.ToString(CultureInfo.InvariantCulture),
                    Xmax.ToString(CultureInfo.InvariantCulture),
                    X50.ToString(CultureInfo.InvariantCulture),
                    Height.ToString(CultureInfo.InvariantCulture),
                    Burden.ToString(CultureInfo.InvariantCulture),
                    Spacing.ToString(CultureInfo.InvariantCulture),
                    Diameter.ToString(CultureInfo.InvariantCulture),
                    RockFactor.ToString(CultureInfo.InvariantCulture),
                    Accuracy.ToString(CultureInfo.InvariantCulture),
                    RWS.ToString(CultureInfo.InvariantCulture),
                    Density.ToString(CultureInfo.InvariantCulture),
                    AnalysisName,
                    Name
                };
                return headers;
            }
            else if (selectedModelType == FragmentationPrediction.ModelType.KUZ_RAM)
            {
                // This must stay aligned with the KUZ_RAM header list, which has no "b" or "Xmax"
                // column.
                string[] headers = new string[]
                {
                    DateTime.Now.Year.ToString(),
                    DateTime.Now.Month.ToString(),
                    DateTime.Now.Day.ToString(),
                    DateTime.Now.Hour.ToString(),
                    DateTime.Now.Minute.ToString(),
                    DateTime.Now.Second.ToString(),
                    D01.ToString(CultureInfo.InvariantCulture),
                    D05.ToString(CultureInfo.InvariantCulture),
                    D10.ToString(CultureInfo.InvariantCulture),
                    D20.ToString(CultureInfo.InvariantCulture),
                    D25.ToString(CultureInfo.InvariantCulture),
                    D50.ToString(CultureInfo.InvariantCulture),
                    D75.ToString(CultureInfo.InvariantCulture),
                    D80.ToString(CultureInfo.InvariantCulture),
                    D90.ToString(CultureInfo.InvariantCulture),
                    D95.ToString(CultureInfo.InvariantCulture),
                    D99.ToString(CultureInfo.InvariantCulture),
                    UniformityIndex.ToString(CultureInfo.InvariantCulture),
                    X50.ToString(CultureInfo.InvariantCulture),
                    Height.ToString(CultureInfo.InvariantCulture),
                    Burden.ToString(CultureInfo.InvariantCulture),
                    Spacing.ToString(CultureInfo.InvariantCulture),
                    Diameter.ToString(CultureInfo.InvariantCulture),
                    RockFactor.ToString(CultureInfo.InvariantCulture),
                    Accuracy.ToString(CultureInfo.InvariantCulture),
                    RWS.ToString(CultureInfo.InvariantCulture),
                    Density.ToString(CultureInfo.InvariantCulture),
                    AnalysisName,
                    Name
                };

                return headers;
            }
            return null;
        }
    }
}
