/*
 * Turns a table of strings, header row first, into validated hole measurement rows. The header is
 * scanned once to map known column names to positions, then each data row is checked field by
 * field and kept only if every check passes. One getRobit overload returns robit objects; the
 * other returns each accepted row as strings in a fixed column order. isRobit looks only at the
 * header and counts recognised names, so it can accept a header that the parsers then reject row
 * by row. The methods are static and share no state: each call builds its own index map and
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    /// <summary>
    /// One row of a hole measurement table. The GPS fields stay 0 when their columns are absent.
    /// </summary>
    public class robit
    {
        /// <summary>
        /// Set by the parsers only from a non-empty name cell, and a row with an empty name is
        /// never returned.
        /// </summary>
        private string holeName;
        /// <summary>
        /// On accepted rows an empty X, Y or Z cell becomes 0, so a 0 here does not tell an empty
        /// cell apart from a written zero.
        /// </summary>
        private double holePositionX;
        private double holePositionY;
        private double holePositionZ;
        /// <summary>
        /// Initialised to 0, the same as a double's default. The parsers also assign 0 when the
        /// matching column is absent from the header.
        /// </summary>
        private double holeGPSNorthing = 0;
        private double holeGPSEasting = 0;
        private double holeGPSElevation = 0;
        /// <summary>
        /// Azimuth, inclination and position have no fallback in the parsers, so on every returned
        /// row each of them comes from a cell that parsed.
        /// </summary>
        private double measurementAzimuth;
        private double measurementInclination;
        private double measurementPosition;
        /// <summary>
        /// An empty string when the header has no holeuuid column. Otherwise it is the cell text,
        /// which may itself be empty.
        /// </summary>
        private string holeUuid;

        /// <summary>
        /// The properties read and write the fields directly with no checks, so code outside the
        /// parsers can store any value.
        /// </summary>
        public string HoleName { get => holeName; set => holeName = value; }
        public double HolePositionX { get => holePositionX; set => holePositionX = value; }
        public double HolePositionY { get => holePositionY; set => holePositionY = value; }
        public double HolePositionZ { get => holePositionZ; set => holePositionZ = value; }
        public double MeasurementAzimuth { get => measurementAzimuth; set => measurementAzimuth = value; }
        public double MeasurementInclination { get => measurementInclination; set => measurementInclination = value; }
        public double MeasurementPosition { get => measurementPosition; set => measurementPosition = value; }
        public string HoleUuid { get => holeUuid; set => holeUuid = value; }
        public double HoleGPSNorthing { get => holeGPSNorthing; set => holeGPSNorthing = value; }
        public double HoleGPSEasting { get => holeGPSEasting; set => holeGPSEasting = value; }
        public double HoleGPSElevation { get => holeGPSElevation; set => holeGPSElevation = value; }

        /// <summary>
        /// The first row is the header. Columns are matched by name, ignoring case, in any order. A
        /// row that fails any check is dropped without notice. If a required column is missing from
        /// the header (name, X, Y, Z, azimuth, inclination or position), its index stays -1 and the
        /// first data row throws. A row too short for the matched columns is dropped. The catch then returns whatever was
        /// accepted before that point. An empty table throws on First() and yields an empty list.
        /// </summary>
        public static List<robit> getRobit(List<List<string>> data)
        {
            // Declared outside the try so that the return after the catch can still reach it,
            // whatever stage the parse failed at.
            List<robit> list = new List<robit>();
            try
            {
                // -1 marks a column not found in the header. The optional uuid and GPS indexes are
                // tested for -1 before use; the others are used as they are.
                int indexHoleName = -1;
                int indexHolePositionX = -1;
                int indexHolePositionY = -1;
                int indexHolePositionZ = -1;
                int indexMeasurementAzimuth = -1;
                int indexMeasurementInclination = -1;
                int indexMeasurementPosition = -1;
                int indexHoleUuid = -1;
                int indexHoleGPSNorthing = -1;
                int indexHoleGPSEasting = -1;
                int indexHoleGPSElevation = -1;
                // Each known name sets its index to the cell's position. Unknown header cells are
                // ignored and change no index.
                for (int i = 0; i < data.First().Count; i++)
                {
                    // If a name appears twice in the header, the later column wins.
                    switch (data.First()[i].ToLower())
                    {
                        case "holename":
                            indexHoleName = i;
                            break;
                        case "holepositionx":
                            indexHolePositionX = i;
                            break;
                        case "holepositiony":
                            indexHolePositionY = i;
                            break;
                        case "holepositionz":
                            indexHolePositionZ = i;
                            break;
                        case "measurementazimuth":
                            indexMeasurementAzimuth = i;
                            break;
                        case "measurementinclination":
                            indexMeasurementInclination = i;
                            break;
                        case "measurementposition":
                            indexMeasurementPosition = i;
                            break;
                        case "holeuuid":
                            indexHoleUuid = i;
                            break;
                        case "holegpsnorthing":
                            indexHoleGPSNorthing = i;
                            break;
                        case "holegpseasting":
                            indexHoleGPSEasting = i;
                            break;
                        case "holegpselevation":
                            indexHoleGPSElevation = i;
                            break;
                        default:
                            break;
                    }
                }
                // The largest matched index is the last column a row must have. Example: name, X,
                // Y, Z, azimuth, inclination and position in columns 0 to 6, with no optional
                // columns, give lastIndex 6, so a row needs at least 7 cells. If nothing matched,
                // the result is -1 and no row is skipped by length.
                int lastIndex = new[] { indexHoleName, indexHolePositionX, indexHolePositionY, indexHolePositionZ, indexMeasurementAzimuth, indexMeasurementInclination, indexMeasurementPosition, indexHoleUuid, indexHoleGPSNorthing, indexHoleGPSEasting, indexHoleGPSElevation }.Max();
                // Starting at 1 skips the header. A table that holds only a header yields an empty
                // list without error.
                for (int i = 1; i < data.Count; i++)
                {
                    // A Count equal to lastIndex is still one cell short, because indexes start at
                    // 0. For example, a row of 6 cells against lastIndex 6 is skipped.
                    if (data[i].Count <= lastIndex)
                    {
                        continue;
                    }
                    // Each check can only clear this flag and nothing sets it back, so the order
                    // of the checks does not change the outcome.
                    bool allValidator = true;
                    // A new object is created for each row, so values from a rejected row never
                    // carry into the next one.
                    robit tempRobit = new robit();
                    string ax = data[i][indexHoleName];
                    // An empty name rejects the row, but the remaining fields are still read.
                    if (ax == "")
                    {
                        allValidator = false;
                    }
                    else
                    {
                        tempRobit.holeName = ax;
                    }

                    // The uuid is optional and is copied as text without any check.
                    if (indexHoleUuid != -1)
                    {

                        tempRobit.HoleUuid = data[i][indexHoleUuid];
                    }
                    else
                    {
                        // An empty string rather than null, so the string overload always has a
                        // uuid value to write.
                        tempRobit.HoleUuid = "";
                    }

                    double a;
                    // TryParse with the current culture only decides whether the text is accepted.
                    // The stored value comes from DotComaSelection on the same text. With a
                    // dot-decimal culture, "12,5" passes because the comma is read as a thousands
                    // separator. Empty X, Y or Z becomes 0 instead of rejecting the row.
                    if (double.TryParse(data[i][indexHolePositionX], out a))
                    {
                        // Example with a dot-decimal culture: "105.25" passes TryParse and is then
                        // converted by DotComaSelection. "abc" fails TryParse and is not "", so
                        // the row is rejected.
                        tempRobit.holePositionX = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionX]);
                    }
                    else if (data[i][indexHolePositionX] == "")
                    {
                        tempRobit.holePositionX = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexHolePositionY], out a))
                    {
                        tempRobit.holePositionY = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionY]);
                    }
                    else if (data[i][indexHolePositionY] == "")
                    {
                        tempRobit.holePositionY = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexHolePositionZ], out a))
                    {
                        tempRobit.holePositionZ = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionZ]);
                    }
                    else if (data[i][indexHolePositionZ] == "")
                    {
                        tempRobit.holePositionZ = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    // Azimuth, inclination and position have no empty fallback, so a blank cell
                    // rejects the row.
                    if (double.TryParse(data[i][indexMeasurementAzimuth], out a))
                    {
                        tempRobit.MeasurementAzimuth = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementAzimuth]);
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexMeasurementInclination], out a))
                    {
                        tempRobit.MeasurementInclination = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementInclination]);
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexMeasurementPosition], out a))
                    {
                        tempRobit.MeasurementPosition = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementPosition]);
                    }
                    else
                    {
                        allValidator = false;
                    }






                    // GPS columns are optional as a whole. Once a column is present, every row
                    // needs a parsable value there, and a blank cell rejects the row, unlike X, Y
                    // and Z.
                    if (indexHoleGPSNorthing != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSNorthing], out a))
                        {
                            tempRobit.HoleGPSNorthing = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSNorthing]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSNorthing = 0;
                    }

                    // Each GPS column is checked on its own, so a header may carry northing
                    // without easting or elevation, and the missing ones stay 0.
                    if (indexHoleGPSEasting != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSEasting], out a))
                        {
                            tempRobit.HoleGPSEasting = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSEasting]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSEasting = 0;
                    }

                    if (indexHoleGPSElevation != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSElevation], out a))
                        {
                            tempRobit.HoleGPSElevation = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSElevation]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSElevation = 0;
                    }

                    // Only rows that passed every check are added.
                    if (allValidator)
                    {
                        // The list receives a separate robit built by getCopy, with the same field
                        // values as the checked row.
                        list.Add(tempRobit.getCopy());
                    }
                }
            }
            catch
            { }
            // Accepted rows keep their input order, and the header and rejected rows are left out.
            return list;
        }


        /// <summary>
        /// A header counts as this table when at least 5 of its cells match known column names,
        /// ignoring case. A repeated name counts each time. This does not prove that the required
        /// columns exist. For example, holename, holepositionx, holepositiony, holepositionz and
        /// measurementazimuth give 5 and return true, yet getRobit then rejects every row because
        /// inclination and position are missing. An empty or null input returns false.
        /// </summary>
        public static bool isRobit(List<string>[] data)
        {
            // The try turns any exception, such as a null array, a null first row or a null header
            // cell, into a false result.
            try
            {
                // These two checks let an empty array or an empty header return false before any
                // names are compared.
                if (data.Length == 0)
                {
                    return false;
                }

                if (data[0].Count == 0)
                {
                    return false;
                }


                // The names are lower case because each header cell is lower-cased before the
                // lookup. They are the same eleven names the parsers match.
                List<string> vs = new List<string>() { "holename", "holepositionx", "holepositiony", "holepositionz", "measurementazimuth", "measurementinclination", "measurementposition", "holeuuid", "holegpsnorthing", "holegpseasting", "holegpselevation" };
                int value = 0;
                // Only the first row is inspected. Data rows are neither counted nor checked here.
                for (int i = 0; i < data[0].Count; i++)
                {
                    if (vs.Contains(data[0][i].ToLower()))
                    {
                        value += 1;
                    }
                }


                // Another example: holeuuid, the three GPS names and holename also make 5 and
                // return true. getRobit then reaches the missing X column on the first row long
                // enough to pass the length check, throws, and returns an empty result.
                if (value >= 5)
                {
                    return true;
                }
                // Four or fewer matches return false, whatever the other cells hold.
                return false;
            }
            catch
            {

            }

            return false;
        }


        /// <summary>
        /// This applies the same header matching and row checks as the list overload. Each accepted
        /// row is written back as strings, and the header row is not included in the result.
        /// </summary>
        public static List<string>[] getRobit(List<string>[] data, bool arrayListString)
        {
            // Rows are collected as lists and turned into an array only after the catch, so a
            // failed parse still returns the rows gathered so far.
            List<List<string>> list = new List<List<string>>();
            try
            {
                int indexHoleName = -1;
                int indexHolePositionX = -1;
                int indexHolePositionY = -1;
                int indexHolePositionZ = -1;
                int indexMeasurementAzimuth = -1;
                int indexMeasurementInclination = -1;
                int indexMeasurementPosition = -1;
                int indexHoleUuid = -1;
                int indexHoleGPSNorthing = -1;
                int indexHoleGPSEasting = -1;
                int indexHoleGPSElevation = -1;
                // data.First() on an empty array throws here, and the catch leads to an empty
                // array being returned.
                for (int i = 0; i < data.First().Count; i++)
                {
                    switch (data.First()[i].ToLower())
                    {
                        case "holename":
                            indexHoleName = i;
                            break;
                        case "holepositionx":
                            indexHolePositionX = i;
                            break;
                        case "holepositiony":
                            indexHolePositionY = i;
                            break;
                        case "holepositionz":
                            indexHolePositionZ = i;
                            break;
                        case "measurementazimuth":
                            indexMeasurementAzimuth = i;
                            break;
                        case "measurementinclination":
                            indexMeasurementInclination = i;
                            break;
                        case "measurementposition":
                            indexMeasurementPosition = i;
                            break;
                        case "holeuuid":
                            indexHoleUuid = i;
                            break;
                        case "holegpsnorthing":
                            indexHoleGPSNorthing = i;
                            break;
                        case "holegpseasting":
                            indexHoleGPSEasting = i;
                            break;
                        case "holegpselevation":
                            indexHoleGPSElevation = i;
                            break;
                        default:
                            break;
                    }
                }
                // The same failure rules apply here. A missing required column throws, and only the
                // rows already accepted are returned. A row too short for the matched columns is dropped.
                int lastIndex = new[] { indexHoleName, indexHolePositionX, indexHolePositionY, indexHolePositionZ, indexMeasurementAzimuth, indexMeasurementInclination, indexMeasurementPosition, indexHoleUuid, indexHoleGPSNorthing, indexHoleGPSEasting, indexHoleGPSElevation }.Max();
                // data.Length is used because the table is an array of rows. Index 0 is still the
                // header and is skipped.
                for (int i = 1; i < data.Length; i++)
                {
                    if (data[i].Count <= lastIndex)
                    {
                        continue;
                    }
                    bool allValidator = true;
                    robit tempRobit = new robit();
                    string ax = data[i][indexHoleName];
                    if (ax == "")
                    {
                        allValidator = false;
                    }
                    else
                    {
                        tempRobit.holeName = ax;
                    }

                    if (indexHoleUuid != -1)
                    {

                        tempRobit.HoleUuid = data[i][indexHoleUuid];
                    }
                    else
                    {
                        tempRobit.HoleUuid = "";
                    }

                    double a;
                    if (double.TryParse(data[i][indexHolePositionX], out a))
                    {
                        // The output text for each number is later produced by ToString from this
                        // stored double, not copied from the input cell.
                        tempRobit.holePositionX = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionX]);
                    }
                    else if (data[i][indexHolePositionX] == "")
                    {
                        tempRobit.holePositionX = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexHolePositionY], out a))
                    {
                        tempRobit.holePositionY = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionY]);
                    }
                    else if (data[i][indexHolePositionY] == "")
                    {
                        tempRobit.holePositionY = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexHolePositionZ], out a))
                    {
                        tempRobit.holePositionZ = NumberComaDotChoose.DotComaSelection(data[i][indexHolePositionZ]);
                    }
                    else if (data[i][indexHolePositionZ] == "")
                    {
                        tempRobit.holePositionZ = 0;
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexMeasurementAzimuth], out a))
                    {
                        tempRobit.MeasurementAzimuth = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementAzimuth]);
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexMeasurementInclination], out a))
                    {
                        tempRobit.MeasurementInclination = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementInclination]);
                    }
                    else
                    {
                        allValidator = false;
                    }

                    if (double.TryParse(data[i][indexMeasurementPosition], out a))
                    {
                        tempRobit.MeasurementPosition = NumberComaDotChoose.DotComaSelection(data[i][indexMeasurementPosition]);
                    }
                    else
                    {
                        allValidator = false;
                    }






                    if (indexHoleGPSNorthing != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSNorthing], out a))
                        {
                            tempRobit.HoleGPSNorthing = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSNorthing]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSNorthing = 0;
                    }

                    if (indexHoleGPSEasting != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSEasting], out a))
                        {
                            tempRobit.HoleGPSEasting = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSEasting]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSEasting = 0;
                    }

                    if (indexHoleGPSElevation != -1)
                    {

                        if (double.TryParse(data[i][indexHoleGPSElevation], out a))
                        {
                            tempRobit.HoleGPSElevation = NumberComaDotChoose.DotComaSelection(data[i][indexHoleGPSElevation]);
                        }
                        else
                        {
                            allValidator = false;
                        }




                    }
                    else
                    {
                        tempRobit.HoleGPSElevation = 0;
                    }

                    // A rejected row adds nothing, so the result can be shorter than the input
                    // without its header, and positions in it do not match input rows.
                    if (allValidator)
                    {
                        // The output order is fixed, whatever the input column order: GPS easting,
                        // GPS elevation, GPS northing, name, X, Y, Z, uuid, azimuth, inclination,
                        // position. Callers read the values by position. Numbers are written with
                        // the current culture's ToString.
                        list.Add(new List<string>() {
                            tempRobit.HoleGPSEasting.ToString(),
                            tempRobit.HoleGPSElevation.ToString(),
                            tempRobit.HoleGPSNorthing.ToString(),
                            tempRobit.HoleName,
                            tempRobit.HolePositionX.ToString(),
                            tempRobit.HolePositionY.ToString(),
                            tempRobit.HolePositionZ.ToString(),
                            tempRobit.HoleUuid,
                            tempRobit.MeasurementAzimuth.ToString(),
                            tempRobit.MeasurementInclination.ToString(),
                            tempRobit.MeasurementPosition.ToString()


                        });
                    }
                }
            }
            catch (Exception)
            {

            }
            // When nothing passed, or the header failed, this is an empty array rather than null.
            return list.ToArray();
        }

        /// <summary>
        /// Copies every field into a new instance. The string fields refer to the same immutable
        /// strings.
        /// </summary>
        public robit getCopy()
        {
            // holeName is set through the field and the other values through their properties.
            // Both reach the same fields, so the copy matches the source on all eleven values.
            return new robit()
            {
                holeName = this.holeName,
                HolePositionX = this.HolePositionX,
                HolePositionY = this.HolePositionY,
                HolePositionZ = this.HolePositionZ,
                MeasurementAzimuth = this.MeasurementAzimuth,
                MeasurementInclination = this.MeasurementInclination,
                MeasurementPosition = this.MeasurementPosition,
                HoleUuid = this.HoleUuid,
                HoleGPSEasting = this.HoleGPSEasting,
                HoleGPSElevation = this.HoleGPSElevation,
                HoleGPSNorthing = this.HoleGPSNorthing,
            };
        }
    }
}
