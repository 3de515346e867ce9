/*
 * Holds opening hours as a list of periods, a list of weekday texts and an optional open-now flag,
 * created either from values or from a serialized string. All three properties pass their
 * MethodBase, the instance and any value to rusmy.qsmdf. The serialized form is split into parts
 * with a separator that depends on the level. Each part is either the rusit.penxj marker for an
 * absent value or data parsed by a rusit helper, and the two list parts are parsed at a level
 * derived from this one.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Places
{
    public class PlaceOpeningHours
    {
        private List<PlaceOpeningHoursPeriod> aqpky;
        private List<string> aqpkz;
        private bool? aqpla;

        public List<PlaceOpeningHoursPeriod> Periods
        {
            get
            {
                return (List<PlaceOpeningHoursPeriod>) rusmy.qsmdf(2072087,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, null);
            }
            set
            {
                object[] args = new object[1] { value };
                rusmy.qsmdf(2072179,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, args);
            }
        }

        public List<string> WeekdayTexts
        {
            get
            {
                return (List<string>) rusmy.qsmdf(2072147,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, null);
            }
            set
            {
                object[] args = new object[1] { value };
                rusmy.qsmdf(2072511,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, args);
            }
        }

        public bool? IsOpenNow
        {
            get
            {
                // Unboxing to bool? accepts null or a boxed bool; any other boxed type throws
                // InvalidCastException.
                return (bool?) rusmy.qsmdf(2072479,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, null);
            }
            set
            {
                object[] args = new object[1] { value };
                rusmy.qsmdf(2072325,
                    System.Reflection.MethodBase.GetMethodFromHandle(
                    System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                    GetType().TypeHandle), this, args);
            }
        }

        public PlaceOpeningHours(
            List<PlaceOpeningHoursPeriod> periods,
            List<string> weekdayTexts,
            bool? isOpenNow)
        {
            // Each argument goes through its setter, so null lists and a null flag reach
            // rusmy.qsmdf as null.
            this.Periods = periods;
            this.WeekdayTexts = weekdayTexts;
            this.IsOpenNow = isOpenNow;

            return;
        }

        internal PlaceOpeningHours(
            string serialized,
            uint level)
        {
            string separator = rusit.neciw(level);
            string[] parts = rusit.necix(serialized, separator);
            if (parts[rusmr.qsmdf(0)] != rusit.penxj)
            {
                // A new empty list is assigned and handed to rusit.neckq together with the part
                // and the derived level. Any part other than the marker therefore leads to a
                // non-null list being assigned, while the marker leads to null.
                this.Periods = new List<PlaceOpeningHoursPeriod>();
                rusit.neckq(this.Periods, parts[rusmr.qsmdf(0)], level + (uint) rusmr.qsmdf(2));
            }
            else
                this.Periods = null;
            if (parts[rusmr.qsmdf(2)] != rusit.penxj)
            {
                this.WeekdayTexts = new List<string>();
                rusit.neckd(this.WeekdayTexts, parts[rusmr.qsmdf(2)], level + (uint) rusmr.qsmdf(2));
            }
            else
                this.WeekdayTexts = null;
            // Casting null to bool? gives both branches a nullable type, so an absent part becomes
            // null rather than false.
            this.IsOpenNow = parts[rusmr.qsmdf(5)] != rusit.penxj
                    ? rusit.necjs(parts[rusmr.qsmdf(5)])
                    : (bool?) null;
        }
    }
}
