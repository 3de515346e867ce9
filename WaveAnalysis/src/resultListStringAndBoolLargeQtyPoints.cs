/*
 * Bundles an array of string lists with one boolean flag as a single value.
 */
using DevComponents.DotNetBar;
using System.Collections.Generic;


namespace WaveAnalysis
{
    public struct resultListStringAndBoolLargeQtyPoints
    {
        /// <summary>
        /// Null in a default value until assigned.
        /// </summary>
        public List<string>[] result { get; set; }
        public bool moreThanOneMillionPoints { get; set; }
    }
}
