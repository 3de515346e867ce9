/*
 * Parses a text dump of header lines followed by up to four blocks of waveform samples into a
 * Wave_2 object with public fields. readString splits the text into lines and into trimmed
 * colon-separated pieces, then walks them with a small state variable. State 0 fills header fields
 * by key, and the marker lines Channel1WaveformData to Channel4WaveformData move it forward one
 * channel at a time, each later line adding one sample to the current channel's list. Floating
 * values go through DotComaSelection and integers through Convert.ToInt32. Any exception stops
 * parsing and its message lands in status, so callers receive a partly filled object instead of a
 * throw and should check status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Windows.Forms;
using System.Security.Principal;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Data holder filled by readString; header fields whose key never appears in the text keep
    /// their initial values, empty strings or 0.
    /// </summary>
    public class Wave_2
    {
        /// <summary>
        /// String fields start as empty strings rather than null, so a missing header key leaves a
        /// value that can be used without a null check.
        /// </summary>
        public string FileFormatVersion = "";
        public string Timestamp = "";
        public string InstrumentType = "";
        public int InstrumentId;
        public int TriggedMeasurementIndex;
        public string Channel1Active = "";
        public string Channel1MeasurementQuantity = "";
        public string Channel1MeasurementUnit = "";
        /// <summary>
        /// Stored as read from the header; readString does not compare it with the number of
        /// samples it actually adds to Channel1WaveformData.
        /// </summary>
        public int Channel1SampleCount;
        public int Channel1SampleRate;
        public string Channel1WaveformSource = "";
        public double Channel1MaxDisplacement;
        public double Channel1MaxVelocity;
        public double Channel1MaxAcceleration;
        public double Channel1DomZCFreq;
        public string Channel2Active = "";
        public string Channel2MeasurementQuantity = "";
        public string Channel2MeasurementUnit = "";
        public int Channel2SampleCount;
        public int Channel2SampleRate;
        public string Channel2WaveformSource = "";
        public double Channel2MaxDisplacement;
        public double Channel2MaxVelocity;
        public double Channel2MaxAcceleration;
        public double Channel2DomZCFreq;
        public string Channel3Active = "";
        public string Channel3MeasurementQuantity = "";
        public string Channel3MeasurementUnit = "";
        public int Channel3SampleCount;
        public int Channel3SampleRate;
        public string Channel3WaveformSource = "";
        public double Channel3MaxDisplacement;
        public double Channel3MaxVelocity;
        public double Channel3MaxAcceleration;
        public double Channel3DomZCFreq;
        public string Channel4Active = "";
        public string Channel4MeasurementQuantity = "";
        public string Channel4MeasurementUnit = "";
        public int Channel4SampleCount;
        public int Channel4SampleRate;
        public string Channel4WaveformSource = "";
        public double Channel4MaxDisplacement;
        public double Channel4MaxVelocity;
        public double Channel4MaxAcceleration;
        public double Channel4DomZCFreq;

        /// <summary>
        /// Stays "ok" unless readString catches an exception, in which case it holds that
        /// exception's message.
        /// </summary>
        public string status = "ok";
        /// <summary>
        /// Sample lists start empty and readString only appends to them; a channel whose block
        /// never appears keeps an empty list.
        /// </summary>
        public List<double> Channel1WaveformData = new List<double>();
        public List<double> Channel2WaveformData = new List<double>();
        public List<double> Channel3WaveformData = new List<double>();
        public List<double> Channel4WaveformData = new List<double>();

        /// <summary>
        /// Builds a new object from the whole text in one pass; a null argument or a bad integer
        /// ends in the catch below instead of reaching the caller.
        /// </summary>
        public static Wave_2 readString(string myString)
        {
            Wave_2 wave_2 = new Wave_2();
            try
            {
                // Splitting on '\n' alone leaves a trailing '\r' on CRLF text; the Trim below
                // removes it along with spaces around each piece.
                List<string> strings = myString.Split('\n').ToList();
                List<List<string>> final_string = new List<List<string>>();

                for (int i = 0; i < strings.Count; i++)
                {
                    // Every colon splits the line, so a value that itself holds colons arrives as
                    // several pieces; only the Timestamp case joins them back.
                    final_string.Add(strings[i].Split(':').ToList());
                    if (final_string.Last().Count == 0) final_string.RemoveAt(final_string.Count - 1);
                    else
                    {
                        // Example: " InstrumentId : 7 \r" splits into " InstrumentId " and " 7
                        // \r", which trim to "InstrumentId" and "7".
                        final_string[final_string.Count - 1] = final_string[final_string.Count - 1].Select(x => x.Trim()).ToList();
                    }
                }
                // Drops empty pieces, so "Channel1WaveformData:" with nothing after the colon
                // becomes the single piece "Channel1WaveformData", the form the state 0 marker
                // test expects.
                final_string = final_string.Select(x => x.Where(p => p != "").ToList()).ToList();
                // Blank lines are empty lists by now and are removed here, so each remaining entry
                // has at least one piece and indexing piece 0 below cannot go out of range.
                final_string = final_string.Where(x => x.Count > 0).ToList();
                // Parse state: 0 reads header key/value pairs, 1 to 4 append samples to that
                // channel's list. It only moves forward, so channel blocks must come in order 1,
                // 2, 3, 4, and header lines placed after the first marker are handed to the sample
                // parser instead of the header switch.
                int type = 0;
                for (int i = 0; i < final_string.Count; i++)
                {
                    List<string> final_strin1_2 = final_string[i];
                    
                    switch (type)
                    {
                        case (0):
                            // Two or more pieces means key and value; keys with no matching case
                            // are ignored and a repeated key overwrites the earlier value. A lone
                            // piece matters only when it is exactly Channel1WaveformData, which
                            // starts state 1; a marker line with a value after its colon has two
                            // pieces, matches no case and does not switch state.
                            if (final_strin1_2.Count >= 2)
                            {
                                switch (final_strin1_2[0])
                                {
                                    case ("FileFormatVersion"): wave_2.FileFormatVersion = final_strin1_2[1]; break;
                                    case ("Timestamp"):
                                        // Timestamp values contain colons and were split apart;
                                        // pieces 1 to 3 are concatenated with no separator, so
                                        // "Timestamp: A:B:C" gives "ABC", and any fifth piece is
                                        // dropped.
                                        if (final_strin1_2.Count >= 4) wave_2.Timestamp = final_strin1_2[1] + final_strin1_2[2] + final_strin1_2[3];
                                        else wave_2.Timestamp = final_strin1_2[1];
                                        break;
                                    case ("InstrumentType"): wave_2.InstrumentType = final_strin1_2[1]; break;
                                    // Convert.ToInt32 throws FormatException on text such as "7.5"
                                    // and OverflowException outside the Int32 range, either of
                                    // which ends the whole parse in the catch.
                                    case ("InstrumentId"): wave_2.InstrumentId = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("TriggedMeasurementIndex"): wave_2.TriggedMeasurementIndex = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel1Active"): wave_2.Channel1Active = final_strin1_2[1]; break;
                                    case ("Channel1MeasurementQuantity"): wave_2.Channel1MeasurementQuantity = final_strin1_2[1]; break;
                                    case ("Channel1MeasurementUnit"): wave_2.Channel1MeasurementUnit = final_strin1_2[1]; break;
                                    case ("Channel1SampleCount"): wave_2.Channel1SampleCount = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel1SampleRate"): wave_2.Channel1SampleRate = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel1WaveformSource"): wave_2.Channel1WaveformSource = final_strin1_2[1]; break;
                                    // Floating values go to DotComaSelection rather than
                                    // double.Parse; only the second piece is passed, so further
                                    // colon-separated pieces are ignored.
                                    case ("Channel1MaxDisplacement"): wave_2.Channel1MaxDisplacement  = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel1MaxVelocity"): wave_2.Channel1MaxVelocity = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel1MaxAcceleration"): wave_2.Channel1MaxAcceleration = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break; 
                                    case ("Channel1DomZCFreq"): wave_2.Channel1DomZCFreq = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel2Active"): wave_2.Channel2Active = final_strin1_2[1]; break;
                                    case ("Channel2MeasurementQuantity"): wave_2.Channel2MeasurementQuantity = final_strin1_2[1]; break;
                                    case ("Channel2MeasurementUnit"): wave_2.Channel2MeasurementUnit = final_strin1_2[1]; break;
                                    case ("Channel2SampleCount"): wave_2.Channel2SampleCount = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel2SampleRate"): wave_2.Channel2SampleRate = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel2WaveformSource"): wave_2.Channel2WaveformSource = final_strin1_2[1]; break;
                                    case ("Channel2MaxDisplacement"): wave_2.Channel2MaxDisplacement = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel2MaxVelocity"): wave_2.Channel2MaxVelocity = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel2MaxAcceleration"): wave_2.Channel2MaxAcceleration = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel2DomZCFreq"): wave_2.Channel2DomZCFreq = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel3Active"): wave_2.Channel3Active = final_strin1_2[1]; break;
                                    case ("Channel3MeasurementQuantity"): wave_2.Channel3MeasurementQuantity = final_strin1_2[1]; break;
                                    case ("Channel3MeasurementUnit"): wave_2.Channel3MeasurementUnit = final_strin1_2[1]; break;
                                    case ("Channel3SampleCount"): wave_2.Channel3SampleCount = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel3SampleRate"): wave_2.Channel3SampleRate = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel3WaveformSource"): wave_2.Channel3WaveformSource = final_strin1_2[1]; break;
                                    case ("Channel3MaxDisplacement"): wave_2.Channel3MaxDisplacement = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel3MaxVelocity"): wave_2.Channel3MaxVelocity = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel3MaxAcceleration"): wave_2.Channel3MaxAcceleration = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel3DomZCFreq"): wave_2.Channel3DomZCFreq = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel4Active"): wave_2.Channel4Active = final_strin1_2[1]; break;
                                    case ("Channel4MeasurementQuantity"): wave_2.Channel4MeasurementQuantity = final_strin1_2[1]; break;
                                    case ("Channel4MeasurementUnit"): wave_2.Channel4MeasurementUnit = final_strin1_2[1]; break;
                                    case ("Channel4SampleCount"): wave_2.Channel4SampleCount = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel4SampleRate"): wave_2.Channel4SampleRate = Convert.ToInt32(final_strin1_2[1]); break;
                                    case ("Channel4WaveformSource"): wave_2.Channel4WaveformSource = final_strin1_2[1]; break;
                                    case ("Channel4MaxDisplacement"): wave_2.Channel4MaxDisplacement = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel4MaxVelocity"): wave_2.Channel4MaxVelocity = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel4MaxAcceleration"): wave_2.Channel4MaxAcceleration = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;
                                    case ("Channel4DomZCFreq"): wave_2.Channel4DomZCFreq = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[1]); break;

                                }
                            }
                            else if (final_strin1_2[0] == "Channel1WaveformData") type = 1;
                            break;
                        case (1):
                            // Lines whose first piece contains "#Waveform" are skipped. The next
                            // marker is matched with Contains, unlike the exact match in state 0.
                            // Any other line is one sample: only piece 0 is parsed, so text after
                            // a colon on a sample line is ignored.
                            if (final_strin1_2[0].Contains("#Waveform")) { }
                            else if (final_strin1_2[0].Contains("Channel2WaveformData")) { type = 2; }
                            else wave_2.Channel1WaveformData.Add(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[0]));
                            break;
                        // Same pattern one channel later: a line containing Channel3WaveformData
                        // moves to state 3, other lines feed Channel2WaveformData.
                        case (2):
                            if (final_strin1_2[0].Contains("#Waveform")) { }
                            else if (final_strin1_2[0].Contains("Channel3WaveformData")) { type = 3; }
                            else wave_2.Channel2WaveformData.Add(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[0]));
                            break;
                        // Same pattern again: a line containing Channel4WaveformData moves to
                        // state 4, other lines feed Channel3WaveformData.
                        case (3):
                            if (final_strin1_2[0].Contains("#Waveform")) { }
                            else if (final_strin1_2[0].Contains("Channel4WaveformData")) { type = 4; }
                            else wave_2.Channel3WaveformData.Add(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[0]));
                            break;
                        // The last state has no marker leading out of it, so every remaining line
                        // without "#Waveform", up to the end of the text, becomes a Channel4
                        // sample.
                        case (4):
                            if (!final_strin1_2[0].Contains("#Waveform")) wave_2.Channel4WaveformData.Add(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(final_strin1_2[0]));
                            break;

                    }
                }
                
            }
            catch (Exception e)
            {
                // Only the message is kept; the returned object still carries every field and
                // sample set before the failing line.
                wave_2.status = e.Message;
            }
            // Returned on both the success and the failure path; callers tell them apart by
            // status.
            return wave_2;
        }
    }
}
