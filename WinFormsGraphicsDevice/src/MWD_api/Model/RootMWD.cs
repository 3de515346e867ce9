/*
 * Turns a deserialized document into named series of values, each value tagged with a length and a
 * time. GetAllParametersAndValues reads the compact form when it is present, matching
 * space-separated sample values to header parameters by column position. Otherwise it reads the
 * detailed per-record form into five fixed series. For compact data whose equipment info mentions
 * "tophammer" or "dth", it appends a Hardness series built from PR (and PP for tophammer) with
 * linear formulas over length. The outcome is a tuple of success flag, message and list, and
 * exceptions become failure messages instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.MWD_api;
using WinFormsGraphicsDevice.MWD_api.Utils;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    [Serializable]
    public class RootMWD
    {
        /// <summary>
        /// Json.NET's XML-to-JSON conversion names the XML declaration "?xml", so its version and
        /// encoding land in this object.
        /// </summary>
        [JsonProperty("?xml")]
        public Xml xml { get; set; }
        /// <summary>
        /// May be null if the input lacks this element; GetAllParametersAndValues reports that as a
        /// failure instead of throwing.
        /// </summary>
        public DRMWD DRMWD { get; set; }

        /// <summary>
        /// Item1 is success, Item2 an error message (empty on success) and Item3 the series list,
        /// which is null on every failure path. Each entry built here gets the same number in Value
        /// and OriginalValue, and the same in Length and OriginalLength.
        /// </summary>
        public Tuple<bool, string, List<ParameterAndValues>> GetAllParametersAndValues()
        {
            try
            {
                // Checked first because both branches below dereference DRMWD.
                if (DRMWD == null)
                {
                    return new Tuple<bool, string, List<ParameterAndValues>>(false, "DRMWD null", null);
                }
                List<ParameterAndValues> data = new List<ParameterAndValues>();
                // The compact form wins whenever it is present; DetailedMWDdata is then ignored
                // even if it also holds records.
                if (DRMWD.CompactMWDdata != null)
                {
                    (DRMWD.CompactMWDdata.MWDparams?.Parameter ?? new List<Parameter>()).ForEach(x =>
                    {
                        // One series per header Parameter, in header order, so series i matches
                        // column i of every sample row; with no header parameters the list stays
                        // empty and the samples add nothing.
                        data.Add(new ParameterAndValues()
                        {
                            DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                            Name = x.Full,
                            Unit = x.Unit,
                            Symbol = x.text
                        });
                    });
                    // Each sample row carries one depth tag, one time tag and a row of values;
                    // both length fields come from DepthTag.
                    DRMWD.CompactMWDdata.Samples?.ForEach(x =>
                    {
                        string[] values = x.text.Split(' ');
                        // The loop runs over series, not values: values beyond the series count
                        // are dropped, and a row with too few values gives the trailing series no
                        // entry for that sample, so series can differ in length.
                        for (int i = 0; i < data.Count; i++)
                        {
                            if (i < values.Length)
                            {

                                data[i].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                                {
                                    Length = Utilities.StringToDouble(x.DepthTag),
                                    OriginalLength = Utilities.StringToDouble(x.DepthTag),
                                    Time = x.TimeTag,
                                    Value = Utilities.StringToDouble(values[i]),
                                    OriginalValue = Utilities.StringToDouble(values[i])
                                });
                            }
                        }
                    });
                    // Derived series are added only for compact data, and only when the equipment
                    // info contains "tophammer" or "dth" in any letter case; a null anywhere in
                    // the chain makes the test false.
                    if (DRMWD.IRGenHead?.IREquipmentInfo?.IREqpInfo?.ToLower().Contains("tophammer") == true ||
                        DRMWD.IRGenHead?.IREquipmentInfo?.IREqpInfo?.ToLower().Contains("dth") == true)
                    {
                        // The first series needs at least one sample, because its lengths and
                        // times become the shared axis for every derived series.
                        if (data?.Count > 0 && data.FirstOrDefault()?.DetailedParameterAndValues.Count > 0)
                        {
                            // Derived values are zipped against these three lists, so each derived
                            // series has as many entries as the shortest of its inputs and the
                            // first series.
                            List<double> Length = data.FirstOrDefault().DetailedParameterAndValues.Select(x => x.Length).ToList();
                            List<double> OriginalLength = data.FirstOrDefault().DetailedParameterAndValues.Select(x => x.OriginalLength).ToList();
                            List<DateTime> Time = data.FirstOrDefault().DetailedParameterAndValues.Select(x => x.Time).ToList();
                            // Looked up by Symbol, which comes from the header's text; the first
                            // match is used.
                            ParameterAndValues parametersDetailsPR = data?.FirstOrDefault(x => x.Symbol == "PR");
                            // Tophammer is tested first, so info mentioning both words takes this
                            // path and never the dth one.
                            if (DRMWD.IRGenHead?.IREquipmentInfo?.IREqpInfo?.ToLower().Contains("tophammer") == true)
                            {
                                #region PR to PR_N
                                if (parametersDetailsPR != null)
                                {
                                    List<double> pr = parametersDetailsPR.DetailedParameterAndValues.Select(x => x.Value).ToList();

                                    // Values in m/min are scaled to cm/min, e.g. 0.5 becomes 50.
                                    // The comparison dereferences Unit, so a null unit ends in the
                                    // outer catch and a failed result.
                                    if ((parametersDetailsPR.Unit.ToLower() == "m/min"))
                                    {
                                        pr = pr.Select(x => x * 100).ToList();
                                    }

                                    // Any unit other than m/min or cm/min yields no PR_N, which in
                                    // turn means no PR_NC and no Hardness further down.
                                    if (new List<string>() { "m/min", "cm/min" }.Any(x => x == parametersDetailsPR.Unit.ToLower()))
                                    {
                                        // PR_N = PR + 0.678 × length; e.g. 50 cm/min at length 10
                                        // gives 50 + 6.78 = 56.78.
                                        List<double> prn = pr.Zip(Length, (p, len) => p + 0.678 * len).ToList();
                                        // The zip chain attaches each derived value to the length,
                                        // original length and time at the same index of the first
                                        // series.
                                        data.Add(new ParameterAndValues()
                                        {
                                            DetailedParameterAndValues = prn.Zip(Length, (v, len) => (v, len))
                                                                            .Zip(OriginalLength, (t, origLen) => (t.Item1, t.Item2, origLen))
                                                                            .Zip(Time, (t, time) => new { PR_N = t.Item1, Length = t.Item2, OriginalLength = t.Item3, Time = time })
                                                                            .Select(x => new DetailedParameterAndValues()
                                                                            {
                                                                                Length = x.Length,
                                                                                OriginalLength = x.OriginalLength,
                                                                                Value = x.PR_N,
                                                                                Time = x.Time,
                                                                                OriginalValue = x.PR_N
                                                                            }).ToList(),
                                            Name = "PenetrRateNorm",
                                            Unit = "cm/min",
                                            Symbol = "PR_N"
                                        });
                                    }
                                }
                                #endregion

                                #region PP to PP_N
                                // PP is handled whatever happened to PR, and with no unit check or
                                // conversion.
                                ParameterAndValues parametersDetailsPP = data?.FirstOrDefault(x => x.Symbol == "PP");
                                if (parametersDetailsPP != null)
                                {
                                    List<double> pp = parametersDetailsPP.DetailedParameterAndValues.Select(x => x.Value).ToList();

                                    // PP_N = PP − 0.194 × length; e.g. 150 at length 10 gives 150
                                    // − 1.94 = 148.06.
                                    List<double> pp_n = pp.Zip(Length, (p, len) => p - 0.194 * len).ToList();
                                    data.Add(new ParameterAndValues()
                                    {
                                        DetailedParameterAndValues = pp_n.Zip(Length, (v, len) => (v, len))
                                                                        .Zip(OriginalLength, (t, origLen) => (t.Item1, t.Item2, origLen))
                                                                        .Zip(Time, (t, time) => new { PPN = t.Item1, Length = t.Item2, OriginalLength = t.Item3, Time = time })
                                                                        .Select(x => new DetailedParameterAndValues()
                                                                        {
                                                                            Length = x.Length,
                                                                            OriginalLength = x.OriginalLength,
                                                                            Value = x.PPN,
                                                                            Time = x.Time,
                                                                            OriginalValue = x.PPN
                                                                        }).ToList(),
                                        Name = "PercPressureNorm",
                                        Unit = "Bar",
                                        Symbol = "PP_N"
                                    });
                                }
                                #endregion

                                #region PR_N + PP_N ===> PR_NC
                                // Both inputs were appended just above; if either was skipped,
                                // neither PR_NC nor Hardness is produced.
                                ParameterAndValues PRN = data?.FirstOrDefault(x => x.Symbol == "PR_N");
                                ParameterAndValues PPN = data?.FirstOrDefault(x => x.Symbol == "PP_N");
                                if (PRN != null && PPN != null)
                                {
                                    List<double> prn = PRN.DetailedParameterAndValues.Select(x => x.Value).ToList();
                                    List<double> ppn = PPN.DetailedParameterAndValues.Select(x => x.Value).ToList();
                                    // PR_NC = PR_N + 0.809 × (185.5 − PP_N); with the numbers
                                    // above, 56.78 + 0.809 × 37.44 = 87.06896. Zip pairs by index,
                                    // so the shorter input sets the count.
                                    List<double> prnc = prn.Zip(ppn, (a, b) => a + 0.809 * (185.5 - b)).ToList();
                                    data.Add(new ParameterAndValues()
                                    {
                                        DetailedParameterAndValues = prnc.Zip(Length, (v, len) => (v, len))
                                                                        .Zip(OriginalLength, (t, origLen) => (t.Item1, t.Item2, origLen))
                                                                        .Zip(Time, (t, time) => new { PR_NC = t.Item1, Length = t.Item2, OriginalLength = t.Item3, Time = time })
                                                                        .Select(x => new DetailedParameterAndValues()
                                                                        {
                                                                            Length = x.Length,
                                                                            OriginalLength = x.OriginalLength,
                                                                            Value = x.PR_NC,
                                                                            Time = x.Time,
                                                                            OriginalValue = x.PR_NC
                                                                        }).ToList(),
                                        Name = "PenetrRateDepthNorm",
                                        Unit = "cm/min/m",
                                        Symbol = "PR_NC"
                                    });
                                }
                                #endregion

                                #region PR_NC to HD
                                ParameterAndValues DINdata = data?.FirstOrDefault(x => x.Symbol == "PR_NC");
                                if (DINdata != null)
                                {
                                    // Hardness = (PR_NC − 110.7) / 28.68, rounded to three
                                    // decimals with Math.Round's default midpoint-to-even rule;
                                    // e.g. 87.06896 gives −23.63104 / 28.68 ≈ −0.824.
                                    List<double> DINvalue = DINdata.DetailedParameterAndValues.Select(x => x.Value).ToList().Select(x => Math.Round((x - 110.7) / 28.68, 3)).ToList();
                                    data.Add(new ParameterAndValues()
                                    {
                                        DetailedParameterAndValues = DINvalue.Zip(Length, (v, len) => (v, len))
                                                                        .Zip(OriginalLength, (t, origLen) => (t.Item1, t.Item2, origLen))
                                                                        .Zip(Time, (t, time) => new { HD = t.Item1, Length = t.Item2, OriginalLength = t.Item3, Time = time })
                                                                        .Select(x => new DetailedParameterAndValues()
                                                                        {
                                                                            Length = x.Length,
                                                                            OriginalLength = x.OriginalLength,
                                                                            Value = x.HD,
                                                                            Time = x.Time,
                                                                            OriginalValue = x.HD
                                                                        }).ToList(),
                                        Name = "Hardness",
                                        Unit = "",
                                        Symbol = "HD"
                                    });
                                }
                                #endregion
                                #region Remove PP_N, PR_N, PR_NC from Data
                                // The three intermediate series are dropped, so the tophammer
                                // result is the header series plus Hardness.
                                data = data.Except(data.Where(x => new List<string>() { "PP_N", "PR_N", "PR_NC" }.Any(p => p == x.Symbol)).ToList()).ToList();
                                #endregion
                            }
                            else
                            {
                                // Only reached when "tophammer" is absent, so this test picks out
                                // the dth case.
                                if (DRMWD.IRGenHead?.IREquipmentInfo?.IREqpInfo?.ToLower().Contains("dth") == true)
                                {
                                    if (parametersDetailsPR != null)
                                    {
                                        List<double> pr = parametersDetailsPR.DetailedParameterAndValues.Select(x => x.Value).ToList();

                                        // Same scaling as the tophammer path: m/min values become
                                        // cm/min before the formula.
                                        if ((parametersDetailsPR.Unit.ToLower() == "m/min"))
                                        {
                                            pr = pr.Select(x => x * 100).ToList();
                                        }


                                        if (new List<string>() { "m/min", "cm/min" }.Any(x => x == parametersDetailsPR.Unit.ToLower()))
                                        {
                                            #region BY PR to HD
                                            // The dth path goes straight from PR to Hardness, with
                                            // no PP and no rounding: (PR + 1.077216 × length −
                                            // 80.34169) / 28.8526; e.g. 50 at length 10 gives
                                            // −19.56953 / 28.8526 ≈ −0.6783.
                                            List<double> di = pr.Zip(Length, (p, len) => (p + 1.077216 * len - 80.34169) / 28.8526).ToList();
                                            // Nothing is removed afterwards here, so the dth
                                            // result is the header series plus Hardness.
                                            data.Add(new ParameterAndValues()
                                            {
                                                DetailedParameterAndValues = di.Zip(Length, (v, len) => (v, len))
                                                                                .Zip(OriginalLength, (t, origLen) => (t.Item1, t.Item2, origLen))
                                                                                .Zip(Time, (t, time) => new { HD = t.Item1, Length = t.Item2, OriginalLength = t.Item3, Time = time })
                                                                                .Select(x => new DetailedParameterAndValues()
                                                                                {

                                                                                    Length = x.Length,
                                                                                    OriginalLength = x.OriginalLength,
                                                                                    Value = x.HD,
                                                                                    Time = x.Time,
                                                                                    OriginalValue = x.HD
                                                                                }).ToList(),
                                                Name = "Hardness",
                                                Unit = "",
                                                Symbol = "HD"
                                            });
                                            #endregion
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Reached only when CompactMWDdata is null; with neither form present the call
                    // fails with this message.
                    if (DRMWD.DetailedMWDdata == null)
                    {
                        return new Tuple<bool, string, List<ParameterAndValues>>(false, "No data available", null);
                    }
                    // The five series are created in a fixed order that the indices 0–4 below
                    // depend on. Their Symbol is left unset, so symbol lookups such as "PR" find
                    // nothing in this form.
                    data.Add(new ParameterAndValues()
                    {
                        DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                        Name = "RotationTorque",
                        Unit = "kN.m"
                    });
                    data.Add(new ParameterAndValues()
                    {
                        DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                        Name = "FeedForce",
                        Unit = "kN"
                    });
                    data.Add(new ParameterAndValues()
                    {
                        DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                        Name = "FlushFlow",
                        Unit = "Bar"
                    });
                    data.Add(new ParameterAndValues()
                    {
                        DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                        Name = "PenetrRate",
                        Unit = "m/min"
                    });
                    data.Add(new ParameterAndValues()
                    {
                        DetailedParameterAndValues = new List<DetailedParameterAndValues>(),
                        Name = "RotSpeed",
                        Unit = "RPM"
                    });
                    // Each record adds exactly one entry to each of the five series, so all five
                    // end with equal length and share lengths and times.
                    DRMWD.DetailedMWDdata?.ForEach(x =>
                    {
                        // A missing option, additional data or torque falls back to the string "0"
                        // before parsing; the other four fields go to StringToDouble as they are.
                        data[0].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                        {
                            Length = Utilities.StringToDouble(x.LengthTag),
                            OriginalLength = Utilities.StringToDouble(x.LengthTag),
                            Time = x.TimeTag,
                            Value = Utilities.StringToDouble(x.DRMWDoption?.AdditionalData?.RotationTorque ?? "0"),
                            OriginalValue = Utilities.StringToDouble(x.DRMWDoption?.AdditionalData?.RotationTorque ?? "0")
                        });
                        data[1].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                        {
                            Length = Utilities.StringToDouble(x.LengthTag),
                            OriginalLength = Utilities.StringToDouble(x.LengthTag),
                            Time = x.TimeTag,
                            Value = Utilities.StringToDouble(x.FeedForce),
                            OriginalValue = Utilities.StringToDouble(x.FeedForce)
                        });
                        data[2].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                        {
                            Length = Utilities.StringToDouble(x.LengthTag),
                            OriginalLength = Utilities.StringToDouble(x.LengthTag),
                            Time = x.TimeTag,
                            Value = Utilities.StringToDouble(x.FlushFlow),
                            OriginalValue = Utilities.StringToDouble(x.FlushFlow)
                        });
                        data[3].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                        {
                            Length = Utilities.StringToDouble(x.LengthTag),
                            OriginalLength = Utilities.StringToDouble(x.LengthTag),
                            Time = x.TimeTag,
                            Value = Utilities.StringToDouble(x.PenetrRate),
                            OriginalValue = Utilities.StringToDouble(x.PenetrRate)
                        });
                        data[4].DetailedParameterAndValues.Add(new DetailedParameterAndValues()
                        {
                            Length = Utilities.StringToDouble(x.LengthTag),
                            OriginalLength = Utilities.StringToDouble(x.LengthTag),
                            Time = x.TimeTag,
                            Value = Utilities.StringToDouble(x.RotSpeed),
                            OriginalValue = Utilities.StringToDouble(x.RotSpeed)
                        });
                    });
                }

                // Success can carry an empty list, e.g. compact data whose header lists no
                // parameters.
                return new Tuple<bool, string, List<ParameterAndValues>>(true, "", data);
            }
            catch (Exception ex)
            {
                // Any exception, such as a null Unit or null sample text, becomes a failure with
                // its message and no list.
                return new Tuple<bool, string, List<ParameterAndValues>>(false, ex.Message, null);
            }
        }


    }
}
