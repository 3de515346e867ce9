/*
 * Runs a console self-check of the KCOUtils fragmentation formulas against hand-written expected
 * values. Each test method builds a list of cases and calls the matching KCOUtils method once per
 * case. It compares the result to the expectation within an absolute tolerance and prints one line
 * per case through LogResult. RunAllTests runs the five groups in a fixed order, then prints the
 * pass count. The counters live on the instance: each test method adds to totalTests before
 * checking a case, and LogResult adds to passedTests only on a pass.
 */
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Utilities;

namespace KcoFragmentationTesting
{
    /// <summary>
    /// Generic input/expected pair, used here only by the XMax test, whose input is a named
    /// (Burden, Spacing) tuple.
    /// </summary>
    public class TestCase<TInput, TExpected>
    {
        public TInput Input { get; set; }
        public TExpected Expected { get; set; }
    }

    /// <summary>
    /// One case for CalculateAverageFragmentSize; the four inputs go to it in declaration order and
    /// Expected is its predicted return.
    /// </summary>
    public class FragmentSizeTestCase
    {
        public double RockFactor { get; set; }
        public double PowderFactor { get; set; }
        public double ChargePerHole { get; set; }
        public double RelativeWeightStrength { get; set; }
        public double Expected { get; set; }
    }

    /// <summary>
    /// One case for CalculateFragmentSizeByPercent. Note that the call passes UniformityIndex
    /// before X50, unlike the order declared here.
    /// </summary>
    public class FragmentSizePercentTestCase
    {
        public double XMax { get; set; }
        public double X50 { get; set; }
        public double UniformityIndex { get; set; }
        public double Percent { get; set; }
        public double Expected { get; set; }
    }

    /// <summary>
    /// One case for CalculateUniformityIndex; the six inputs are passed in declaration order.
    /// </summary>
    public class UniformityIndexTestCase
    {
        public double Burden { get; set; }
        public double DrillDiameter { get; set; }
        public double Spacing { get; set; }
        public double DrillingError { get; set; }
        public double ChargeHeight { get; set; }
        public double BenchHeight { get; set; }
        public double Expected { get; set; }
    }

    /// <summary>
    /// One case for CalculateUndulationFactor, taking XMax, X50 and UniformityIndex in that order.
    /// </summary>
    public class UndulationFactorTestCase
    {
        public double XMax { get; set; }
        public double X50 { get; set; }
        public double UniformityIndex { get; set; }
        public double Expected { get; set; }
    }

    public class KcoFragmentationTests
    {
        /// <summary>
        /// The tolerance is absolute, not relative. For results in the thousands, such as
        /// 1369.96146156, the expectation must match to about the sixth decimal place, so expected
        /// values are written with many digits.
        /// </summary>
        private const double Tolerance = 1e-6;
        /// <summary>
        /// These counters are never reset, so they hold running totals for this instance across all
        /// groups.
        /// </summary>
        private int totalTests = 0;
        private int passedTests = 0;

        public void RunAllTests()
        {
            Console.WriteLine("Starting KcoFragmentationUtils Tests...\n");

            // The groups are independent; the order only decides the order of the console output.
            TestCalculateXMaxAverage();
            TestCalculateUniformityIndex();
            TestCalculateAverageFragmentSize();
            TestCalculateUndulationFactor();
            TestCalculateFragmentSizeByPercent();

            // Prints the tally, for example "14/14 tests passed" when every case of the five
            // groups passes.
            Console.WriteLine($"\nTest Results: {passedTests}/{totalTests} tests passed.");
        }

        private void TestCalculateXMaxAverage()
        {
            Console.WriteLine("Testing CalculateXMaxAverage:");
            // The element names Burden and Spacing let the loop read testCase.Input.Burden,
            // although the entries are built with unnamed (double, double) tuples. Tuple names do
            // not affect type identity, so they convert.
            var testCases = new List<TestCase<(double Burden, double Spacing), double>>
            {
                // Every expectation equals 1000 times the mean of burden and spacing. For example,
                // (100 + 50) / 2 = 75, giving 75000. Both (0, 0) and (-50, 50) have mean 0 and
                // expect 0.
                new TestCase<(double, double), double> { Input = (100, 50), Expected = 75000 },
                new TestCase<(double, double), double> { Input = (200, 100), Expected = 150000 },
                new TestCase<(double, double), double> { Input = (0, 0), Expected = 0 },
                new TestCase<(double, double), double> { Input = (-50, 50), Expected = 0 }
            };

            foreach (var testCase in testCases)
            {
                totalTests++;
                double result = KCOUtils.CalculateXMax(testCase.Input.Burden, testCase.Input.Spacing);
                // No NaN branch here, so a NaN result always fails, since any comparison with NaN
                // is false.
                bool pass = Math.Abs(result - testCase.Expected) < Tolerance;
                // Doubles are passed straight through, which selects the double overload of
                // LogResult.
                LogResult("CalculateXMaxAverage", $"Burden={testCase.Input.Burden}, Spacing={testCase.Input.Spacing}", testCase.Expected, result, pass);
            }
            Console.WriteLine();
        }

        private void TestCalculateUniformityIndex()
        {
            Console.WriteLine("Testing CalculateUniformityIndex:");
            var testCases = new List<UniformityIndexTestCase>
            {
                new UniformityIndexTestCase { Burden = 3, DrillDiameter = 45, Spacing = 3, DrillingError = 0.3, ChargeHeight = 7.9, BenchHeight = 10, Expected = 0.9006 }
            };

            foreach (var testCase in testCases)
            {
                totalTests++;
                // The trailing false is the same fixed argument for every case in this group.
                double result = KCOUtils.CalculateUniformityIndex(testCase.Burden, testCase.DrillDiameter, testCase.Spacing, testCase.DrillingError, testCase.ChargeHeight, testCase.BenchHeight, false);
                bool pass;
                // A NaN expectation needs its own check, because Math.Abs(NaN - x) < Tolerance is
                // always false. Otherwise a case expecting NaN could never pass.
                if (double.IsNaN(testCase.Expected))
                {
                    pass = double.IsNaN(result);
                }
                else
                {
                    pass = Math.Abs(result - testCase.Expected) < Tolerance;
                }
                // Converting to strings routes the call to the string overload of LogResult.
                string expectedStr = double.IsNaN(testCase.Expected) ? "NaN" : testCase.Expected.ToString();
                string resultStr = double.IsNaN(result) ? "NaN" : result.ToString();
                LogResult("CalculateUniformityIndex", $"Burden={testCase.Burden}, DrillDiameter={testCase.DrillDiameter}, Spacing={testCase.Spacing}, " +
                          $"DrillingError={testCase.DrillingError}, ChargeHeight={testCase.ChargeHeight}, BenchHeight={testCase.BenchHeight}", expectedStr, resultStr, pass);
            }
            Console.WriteLine();
        }

        private void TestCalculateAverageFragmentSize()
        {
            Console.WriteLine("Testing CalculateAverageFragmentSize:");
            var testCases = new List<FragmentSizeTestCase>
            {
                new FragmentSizeTestCase { RockFactor = 14.6, PowderFactor = 0.11, ChargePerHole = 10.05, RelativeWeightStrength = 100, Expected = 1369.96146156 }
            };

            foreach (var testCase in testCases)
            {
                totalTests++;
                // The single case expects 1369.96146156 for rock factor 14.6, powder factor 0.11,
                // 10.05 per hole and strength 100.
                double result = KCOUtils.CalculateAverageFragmentSize(testCase.RockFactor, testCase.PowderFactor, testCase.ChargePerHole, testCase.RelativeWeightStrength);
                bool pass;
                if (double.IsNaN(testCase.Expected))
                {
                    pass = double.IsNaN(result);
                }
                else
                {
                    pass = Math.Abs(result - testCase.Expected) < Tolerance;
                }
                string expectedStr = double.IsNaN(testCase.Expected) ? "NaN" : testCase.Expected.ToString();
                string resultStr = double.IsNaN(result) ? "NaN" : result.ToString();
                LogResult("CalculateFragmentSize", $"RockFactor={testCase.RockFactor}, PowderFactor={testCase.PowderFactor}, " +
                          $"ChargePerHole={testCase.ChargePerHole}, RelativeWeightStrength={testCase.RelativeWeightStrength}", expectedStr, resultStr, pass);
            }
            Console.WriteLine();
        }

        private void TestCalculateUndulationFactor()
        {
            Console.WriteLine("Testing CalculateUndulationFactor:");
            var testCases = new List<UndulationFactorTestCase>
            {
                new UndulationFactorTestCase { XMax = 3000, X50 = 1353.44902532, UniformityIndex = 0.9006, Expected = 0.993748591 },
                new UndulationFactorTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Expected = 5.74878919 }
            };

            foreach (var testCase in testCases)
            {
                totalTests++;
                double result = KCOUtils.CalculateUndulationFactor(testCase.XMax, testCase.X50, testCase.UniformityIndex);
                bool pass;
                if (double.IsNaN(testCase.Expected))
                {
                    pass = double.IsNaN(result);
                }
                else
                {
                    pass = Math.Abs(result - testCase.Expected) < Tolerance;
                }
                string expectedStr = double.IsNaN(testCase.Expected) ? "NaN" : testCase.Expected.ToString();
                string resultStr = double.IsNaN(result) ? "NaN" : result.ToString();
                LogResult("CalculateUndulationFactor", $"XMax={testCase.XMax}, X50={testCase.X50}, UniformityIndex={testCase.UniformityIndex}", expectedStr, resultStr, pass);
            }
            Console.WriteLine();
        }

        private void TestCalculateFragmentSizeByPercent()
        {
            Console.WriteLine("Testing CalculateFragmentSizeByPercent:");
            // All nine cases share XMax 4475, X50 451.768445 and UniformityIndex 1.80842071, and
            // only Percent varies. The expectations rise with Percent and are pinned at both ends:
            // 50 gives exactly X50, and 100 gives exactly XMax.
            var testCases = new List<FragmentSizePercentTestCase>
            {
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 1, Expected = 27.285706532 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 5, Expected = 97.440905058 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 10, Expected = 155.353293377 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 20, Expected = 241.731965252 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 50, Expected = 451.768445 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 80, Expected = 738.422880012 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 95, Expected = 1132.603720665 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 99, Expected = 1595.923332387 },
                new FragmentSizePercentTestCase { XMax = 4475, X50 = 451.768445, UniformityIndex = 1.80842071, Percent = 100, Expected = 4475 }
            };

            foreach (var testCase in testCases)
            {
                totalTests++;
                // The argument order is XMax, UniformityIndex, X50, Percent; swapping the middle
                // two would still compile, because both are double.
                double result = KCOUtils.CalculateFragmentSizeByPercent(testCase.XMax, testCase.UniformityIndex,
                    testCase.X50, testCase.Percent);
                bool pass;
                if (double.IsNaN(testCase.Expected))
                {
                    pass = double.IsNaN(result);
                }
                else
                {
                    pass = Math.Abs(result - testCase.Expected) < Tolerance;
                }
                string expectedStr = double.IsNaN(testCase.Expected) ? "NaN" : testCase.Expected.ToString();
                string resultStr = double.IsNaN(result) ? "NaN" : result.ToString();
                LogResult("CalculateFragmentSizeByPercent", $"XMax={testCase.XMax}, UniformityIndex={testCase.UniformityIndex}, " +
                          $"X50={testCase.X50}, Percent={testCase.Percent}", expectedStr, resultStr, pass);
            }
            Console.WriteLine();
        }

        /// <summary>
        /// String overload, used where expected or actual may be NaN. It adds to passedTests on a
        /// pass, so each case must reach exactly one LogResult call for the totals to agree.
        /// </summary>
        private void LogResult(string functionName, string inputs, string expected, string actual, bool isPass)
        {
            string statusStr = isPass ? "PASS" : "FAIL";
            if (isPass)
                passedTests++;
            Console.WriteLine($"{functionName} | Inputs: {inputs} | Expected: {expected} | Actual: {actual} | {statusStr}");
        }

        /// <summary>
        /// Double overload with the same counting rule, used by the XMax test.
        /// </summary>
        private void LogResult(string functionName, string inputs, double expected, double actual, bool isPass)
        {
            string statusStr = isPass ? "PASS" : "FAIL";
            if (isPass)
                passedTests++;
            Console.WriteLine($"{functionName} | Inputs: {inputs} | Expected: {expected} | Actual: {actual} | {statusStr}");
        }
    }
}
