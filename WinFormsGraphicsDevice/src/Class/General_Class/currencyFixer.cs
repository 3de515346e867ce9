/*
 * Keeps a table of exchange rates and looks one up by currency code. Rates stores one public
 * double field per code, with EUR at 1 to match the @base of "EUR" in currencyFixer. currencyFixer
 * owns a Rates instance, and getRate finds the matching field by reflection from the code string.
 * Any failed lookup, such as an unknown, misspelled or null code, yields 1, the same as EUR, so
 * callers get no error for a bad code.
 */
using Microsoft.Xna.Framework.Graphics.PackedVector;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// The field names serve as the lookup keys for getRate. They must stay public instance fields
    /// spelled exactly as callers pass the codes, because turning one into a property or renaming
    /// it makes its lookup fall back to 1.
    /// </summary>
    public class Rates
    {
        public double AED = 4.259589;

        public double AFN = 84.896642;

        public double ALL = 125.567337;

        public double AMD = 558.333587;

        public double ANG = 2.139336;

        public double AOA = 301.959823;

        public double ARS = 31.761231;

        public double AUD = 1.564345;

        public double AWG = 2.078103;

        public double AZN = 1.977225;

        public double BAM = 1.955817;

        public double BBD = 2.320935;

        public double BDT = 97.981616;

        public double BGN = 1.956219;

        public double BHD = 0.437944;

        public double BIF = 2050.560983;

        public double BMD = 1.159656;

        public double BND = 1.751909;

        public double BOB = 8.012466;

        public double BRL = 4.351078;

        public double BSD = 1.159714;

        public double BTC = 0.000179;

        public double BTN = 79.600163;

        public double BWP = 11.997788;

        public double BYN = 2.339488;

        public double BYR = 22729.249413;

        public double BZD = 2.330734;

        public double CAD = 1.517931;

        public double CDF = 1874.003698;

        public double CHF = 1.155086;

        public double CLF = 0.02621;

        public double CLP = 745.716762;

        public double CNY = 7.928102;

        public double COP = 3364.160844;

        public double CRC = 657.991677;

        public double CUC = 1.159656;

        public double CUP = 1.159018;

        public double CVE = 110.273392;

        public double CZK = 25.569257;

        public double DJF = 206.094397;

        public double DKK = 7.453628;

        public double DOP = 57.826201;

        public double DZD = 137.030725;

        public double EGP = 20.711793;

        public double ERN = 17.39509;

        public double ETB = 31.929377;

        /// <summary>
        /// EUR is the reference entry at 1, and every other value is stated against it.
        /// </summary>
        public double EUR = 1;

        public double FJD = 2.435102;

        public double FKP = 0.892946;

        public double GBP = 0.901035;

        public double GEL = 2.858628;

        public double GGP = 0.901455;

        public double GHS = 5.577128;

        public double GIP = 0.892879;

        public double GMD = 55.779581;

        public double GNF = 10480.561248;

        public double GTQ = 8.690925;

        public double GYD = 242.356936;

        public double HKD = 9.103122;

        public double HNL = 27.772012;

        public double HRK = 7.433856;

        public double HTG = 77.722415;

        public double HUF = 319.346177;

        public double IDR = 16745.426608;

        public double ILS = 4.272125;

        public double IMP = 0.901455;

        public double INR = 79.569787;

        public double IQD = 1383.585075;

        public double IRR = 48827.298407;

        public double ISK = 124.013978;

        public double JEP = 0.901455;

        public double JMD = 156.135873;

        public double JOD = 0.822776;

        public double JPY = 128.767579;

        public double KES = 116.499465;

        public double KGS = 79.03108;

        public double KHR = 4720.552242;

        public double KMF = 492.331844;

        public double KPW = 1043.687201;

        public double KRW = 1299.011718;

        public double KWD = 0.351407;

        public double KYD = 0.966365;

        public double KZT = 407.155897;

        public double LAK = 9791.842143;

        public double LBP = 1754.385018;

        public double LKR = 185.382813;

        public double LRD = 176.612407;

        public double LSL = 15.47561;

        public double LTL = 3.535447;

        public double LVL = 0.719625;

        public double LYD = 1.601891;

        public double MAD = 10.952425;

        public double MDL = 19.131413;

        public double MGA = 3818.405233;

        public double MKD = 61.578832;

        public double MMK = 1709.042565;

        public double MNT = 2852.471804;

        public double MOP = 9.377728;

        public double MRO = 412.258564;

        public double MUR = 39.68167;

        public double MVR = 17.870569;

        public double MWK = 842.356381;

        public double MXN = 21.443899;

        public double MYR = 4.721189;

        public double MZN = 67.06261;

        public double NAD = 15.452373;

        public double NGN = 420.317355;

        public double NIO = 36.984919;

        public double NOK = 9.525179;

        public double NPR = 127.399471;

        public double NZD = 1.720407;

        public double OMR = 0.446299;

        public double PAB = 1.159598;

        public double PEN = 3.788073;

        public double PGK = 3.842863;

        public double PHP = 61.496431;

        public double PKR = 142.904517;

        public double PLN = 4.261607;

        public double PYG = 6648.363661;

        public double QAR = 4.222346;

        public double RON = 4.644189;

        public double RSD = 117.977549;

        public double RUB = 74.865038;

        public double RWF = 1017.174499;

        public double SAR = 4.349051;

        public double SBD = 9.252196;

        public double SCR = 15.759897;

        public double SDG = 20.871499;

        public double SEK = 10.374372;

        public double SGD = 1.581782;

        public double SHP = 1.531792;

        public double SLL = 8935.145896;

        public double SOS = 670.858106;

        public double SRD = 8.648707;

        public double STD = 24495.882524;

        public double SVC = 10.146639;

        public double SYP = 597.223008;

        public double SZL = 15.566063;

        public double THB = 38.524233;

        public double TJS = 10.923031;

        public double TMT = 4.058795;

        public double TND = 3.153218;

        public double TOP = 2.628766;

        public double TRY = 6.147358;

        public double TTD = 7.815325;

        public double TWD = 35.494751;

        public double TZS = 2648.653407;

        public double UAH = 31.259647;

        public double UGX = 4278.783556;

        /// <summary>
        /// Example: getRate("USD") returns 1.159656, while getRate("usd") returns 1 because the
        /// field lookup is case-sensitive.
        /// </summary>
        public double USD = 1.159656;

        public double UYU = 35.268026;

        public double UZS = 9024.900923;

        public double VEF = 240031.311019;

        public double VND = 27001.420578;

        public double VUV = 129.662503;

        public double WST = 2.98682;

        public double XAF = 656.167538;

        public double XAG = 0.075516;

        public double XAU = 0.000958;

        public double XCD = 3.134027;

        public double XDR = 0.829772;

        public double XOF = 655.959045;

        public double XPF = 119.293963;

        public double YER = 290.253162;

        public double ZAR = 15.54136;

        public double ZMK = 10438.295554;

        public double ZMW = 11.543182;

        public double ZWL = 373.820788;
    }
    /// <summary>
    /// Wraps the rate table together with a base code and a date string; only rates is read by the
    /// code here.
    /// </summary>
    public class currencyFixer
    {
        /// <summary>
        /// The @ prefix lets the field use the C# keyword base as its name.
        /// </summary>
        public string @base = "EUR";
        /// <summary>
        /// Starts empty and is neither set nor read in this class.
        /// </summary>
        public string date = "";
        /// <summary>
        /// Each currencyFixer builds its own Rates from the field initializers, so changing a rate
        /// at run time affects only that instance.
        /// </summary>
        public Rates rates = new Rates();


        /// <summary>
        /// Looks up currencySymbol among the public instance fields of the runtime type of rates
        /// and returns that field's value.
        /// </summary>
        public double getRate(string currencySymbol)
        {
            try
            {
                // GetField returns null for a name that is not a public field, so GetValue then
                // throws NullReferenceException. A null symbol throws ArgumentNullException
                // instead. The cast assumes the field is a double.
                return (double)rates.GetType().GetField(currencySymbol).GetValue(rates);
            }catch
            {
                // Any such failure returns 1, so an unknown code behaves like EUR and the caller
                // cannot tell the two apart.
                return 1;
            }
        }
    }
}
