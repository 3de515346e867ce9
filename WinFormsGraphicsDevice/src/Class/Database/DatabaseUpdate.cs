/*
 * Persists the application's settings and catalogue records (configurations, JSON blobs, print
 * layouts, charge rules, detonators, explosives, attenuation laws, rock properties, drillings,
 * extra costs and user/access rows) into a local SQL Server Compact database. Every write goes
 * through execute, which opens a fresh connection for each single statement, so a method that
 * issues several statements is never atomic. The Configurations table works as a key/value store
 * whose rows carry a configName plus stringValue, floatValue and intValue columns. Replacing a
 * value is done by deleting and then inserting. Methods that only run UPDATE leave the database
 * unchanged when no row with that name exists. Public methods wrap their work in try/catch and
 * either swallow the failure, report it to ErrorManagement, or return false, and numbers written
 * into SQL text pass through doubleToDatabase so they always use a dot as the decimal separator.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;

using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System;
using WinFormsGraphicsDevice.Class.Error_Class;
using System.Reflection;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System.IO;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Class.Database
{
    /// <summary>
    /// Static class with no fields: each method depends only on its arguments, the database file
    /// and the rows read back through DatabaseExtraction.
    /// </summary>
    public class DatabaseUpdate
    {
        /// <summary>
        /// Builds a new, unopened connection to the database file; the caller owns it and must open
        /// and close it, as execute does.
        /// </summary>
        private static SqlCeConnection getConnectionString()
        {
            // The folder is the per-user local application data directory plus a fixed subfolder,
            // and the database file is expected to sit directly inside it.
            string myDocumentslWELDETIXFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra";
            string dataSource = myDocumentslWELDETIXFolder + "\\database.sdf";
            // The connection string carries only the data source and the password; it is rebuilt
            // on every call, so nothing is cached between statements.
            String conString = "Data Source = " + dataSource + "; Password=<DATABASE_PASSWORD>";


            // The connection is returned closed; opening it is left to the caller so that its
            // lifetime matches one command.
            return new SqlCeConnection(conString);
        }

        /// <summary>
        /// Execute a simple command in the sql database.
        /// </summary>
        /// <param name="sql">The sql command.</param>
        /// <param name="parameters">The values for the parameters @p0, @p1, ... of the command.</param>
        private static void execute(string sql, params object[] parameters)
        {
            // One connection per call means consecutive calls never share a transaction; if a
            // later statement in a sequence fails, the earlier ones stay applied.
            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            // Parameters bind by position: the first extra argument becomes @p0, the second @p1,
            // and so on, so the placeholders in the SQL text must follow that numbering. For
            // example, execute("... @p0 ... @p1", "a", "b") binds "a" to @p0 and "b" to @p1.
            for (int i = 0; i < parameters.Length; i++)
            {
                // A null argument is bound as an empty string, so callers passing null store ""
                // rather than a database NULL.
                SqlCeParameter parameter = cmd.Parameters.AddWithValue("@p" + i.ToString(), parameters[i] ?? "");
                string text = parameters[i] as string;
                // SQL Server Compact caps nvarchar at 4000 characters, so longer strings, such as
                // large JSON documents, are retyped as NText to be stored whole.
                if (text != null && text.Length > 4000)
                {
                    parameter.SqlDbType = System.Data.SqlDbType.NText;
                }
            }
            // Any database error propagates from here to the caller; execute itself catches
            // nothing.
            cmd.ExecuteNonQuery();
            // The connection is closed only after the statement has run.
            conn.Close();
        }

        /// <summary>
        /// Ensures the stored borehole diameter is at least 0.001, so later code never sees a zero
        /// or negative diameter from the database.
        /// </summary>
        public static void checkMainConfigs()
        {
            try
            {

                // First throws when no diameterBorehole row exists; the empty catch then turns
                // that case into a no-op. Example: a stored 0 is below 0.001, so it gets
                // rewritten.
                if (DatabaseExtraction.getAllConfigurations().First(x => x.configName == "diameterBorehole").floatValue < 0.001)
                {
                    // updateConfiguration replaces the whole row, so intValue becomes 0 and
                    // stringValue becomes "" along with the new float.
                    DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", 0.001f);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies one configuration change handed over through a text file, and consumes that
        /// file.
        /// </summary>
        public static void verifyConfigsChanges()
        {
            try
            {
                // The file is read from a subfolder of the local application data directory that
                // is different from the one holding the database.
                string myDocumentslWELDETIXFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Weldetix";
                string dataSource = myDocumentslWELDETIXFolder + "\\fileConfig.txt";
                // Without the file there is nothing to apply, and this is the normal case.
                if (!File.Exists(dataSource))
                {
                    return;
                }
                List<string> lines = new List<string>();
                // Read as UTF-8, so non-ASCII configuration names and strings survive.
                lines = File.ReadAllLines(dataSource, System.Text.Encoding.UTF8).ToList();
                // The file is deleted before its content is validated, so each file is processed
                // at most once, even when it turns out to be malformed.
                File.Delete(dataSource);
                if (lines.Count > 0)
                {
                    // The file is accepted only when it has exactly five lines and its first line
                    // matches a fixed marker; anything else is discarded silently.
                    if (lines[0] != "robinsampleriverton" || lines.Count != 5)
                    {
                        return;
                    }
                    // Lines two to five map to name, intValue, stringValue and floatValue. The
                    // numbers are parsed with the current culture, and a malformed number throws
                    // into the empty catch after the file is already gone.
                    DatabaseUpdate.updateConfiguration(lines[1], Convert.ToInt32(lines[2]), lines[3], (float)Convert.ToDouble(lines[4]));
                }
            }
            catch
            {
            }
        }

        public static void updateErrorStatusServer(Error error)
        {
            // Marks one ErrorControl row as updated by its id; an id with no row changes nothing,
            // and errors propagate to the caller because there is no try here.
            execute("update ErrorControl set [updated] = 1 where [id] = " + error.Id.ToString());
        }
        /// <summary>
        /// Rewrites the deck configuration as one Configurations row per detonator and connector.
        /// </summary>
        public static void updateDeckConfiguration(List<Detonator> detonators, List<Detonator> connectors)
        {
            try
            {
                // All earlier deckConfig rows are cleared first, so the stored set always mirrors
                // exactly the two lists passed in.
                execute("delete from Configurations where [configName] = 'deckConfig'");
                for (int i = 0; i < detonators.Count; i++)
                {
                    // Each detonator row stores its Name in stringValue with intValue 0, which
                    // tells detonators apart from connectors.
                    execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('deckConfig',@p0,'0',0)", detonators[i].Name);
                }
                for (int i = 0; i < connectors.Count; i++)
                {
                    // Connectors get intValue 1. Example: two detonators and one connector produce
                    // three deckConfig rows, with intValues 0, 0 and 1.
                    execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('deckConfig',@p0,'0',1)", connectors[i].Name);
                }
            }
            catch
            {

            }
        }

        public static void deleteDeckConfiguration()
        {
            try
            {
                // Removes every deckConfig row; a later read finds no deck configuration at all.
                execute("delete from Configurations where [configName] = 'deckConfig'");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Upserts a configuration by name, leaving a single row with the given values.
        /// </summary>
        public static void updateConfiguration(string configName, int intvalue, string stringvalue = "", float floatvalue = 0)
        {
            try
            {
                // The existence check ignores case and reloads every configuration row on each
                // call.
                if (DatabaseExtraction.getAllConfigurations().Any(x => x.configName.ToLower() == configName.ToLower()))
                {
                    //update configuration
                    DatabaseUpdate.execute("delete from Configurations where [configName] = @p0", configName);
                    // After the delete, this second call normally finds no match and takes the
                    // insert branch. So calling with ("x", 5) when two "x" rows exist ends with
                    // one row whose intValue is 5, and floatvalue is rounded to 3 decimals by
                    // doubleToDatabase.
                    updateConfiguration(configName, intvalue, stringvalue, floatvalue);
                }
                else
                {
                    //insert configuration
                    DatabaseUpdate.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values (@p0,@p1,'" + DatabaseUpdate.doubleToDatabase(floatvalue, 3) + "'," + intvalue.ToString() + ")", configName, stringvalue);
                }
            }
            catch (Exception e)
            {

            }
        }


        /// <summary>
        /// Upserts a JSON blob by name in the json table, following the same delete-then-recurse
        /// pattern as updateConfiguration.
        /// </summary>
        public static void updateJson(string configName, string stringvalue)
        {
            try
            {
                // The name comparison ignores case and reads every stored JSON entry.
                if (DatabaseExtraction.getAllJson().Any(x => x.configName.ToLower() == configName.ToLower()))
                {
                    //update configuration
                    DatabaseUpdate.execute("delete from json where [name] = @p0", configName);
                    // The recursive call normally lands in the insert branch once the old rows are
                    // gone; strings over 4000 characters are stored as NText by execute.
                    updateJson(configName, stringvalue);
                }
                else
                {
                    //insert configuration
                    DatabaseUpdate.execute("insert into json([name], [json]) values (@p0,@p1)", configName, stringvalue);
                }
            }
            catch (Exception e)
            {

            }
        }


        public static void deleteJson(string configName)
        {
            try
            {
                // Deletes every json row with this name; a missing name is not an error.
                DatabaseUpdate.execute("delete from json where [name] = @p0", configName);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Replaces a print configuration: the delete runs first, so the name ends up with exactly
        /// one row.
        /// </summary>
        public static void saveNewPrintConfiguration(string configName, string json)
        {
            try
            {
                DatabaseUpdate.execute("delete from printconfig where [name] = @p0", configName);
                // If this insert fails after the delete succeeded, the name is left with no print
                // configuration, because the two statements run on separate connections.
                DatabaseUpdate.execute("insert into printconfig ([name],[json]) values (@p0,@p1)", configName, json);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Same replace as updateJson but without the existence lookup: the delete always runs,
        /// which avoids reloading every JSON entry.
        /// </summary>
        public static void saveNewJson(string configName, string json)
        {
            try
            {
                DatabaseUpdate.execute("delete from json where [name] = @p0", configName);
                DatabaseUpdate.execute("insert into json ([name],[json]) values (@p0,@p1)", configName, json);
            }
            catch (Exception e)
            {

            }
        }
        public static void deletePrintConfiguration(string configName)
        {
            try
            {
                // Removes all print configurations with this name.
                DatabaseUpdate.execute("delete from printconfig where [name] = @p0", configName);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Adds a row without touching existing rows with the same name, so several rows can share
        /// one configName, which suits list-like settings.
        /// </summary>
        public static void updateConfigurationWithoutReplace(string configName, int intvalue, string stringvalue, float floatvalue)
        {
            try
            {

                // floatvalue is inlined with 3 decimals through doubleToDatabase, while the name
                // and string go through parameters.
                DatabaseUpdate.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values (@p0,@p1,'" + DatabaseUpdate.doubleToDatabase(floatvalue, 3) + "'," + intvalue.ToString() + ")", configName, stringvalue);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Writes the values of one stored row in place, found by its id, so it keeps its place
        /// among the other rows.
        /// </summary>
        public static void updateConfigurationById(int id, int intvalue, string stringvalue, float floatvalue)
        {
            try
            {
                // Only the row with this id changes. The float is widened to double before
                // binding, a null stringvalue becomes "", and an unknown id updates nothing
                // without raising an error.
                DatabaseUpdate.execute("update Configurations set [intValue] = @p0, [stringValue] = @p1, [floatValue] = @p2 where [id] = @p3", intvalue, stringvalue, (double)floatvalue, id);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Deletes the first stored borehole info entry whose leading ';'-separated field equals
        /// stringvalue.
        /// </summary>
        public static void deleteConfigurationByString(string configName, string stringvalue)
        {
            try
            {
                // The entire Configurations table is loaded and filtered in memory.
                List<DatabaseDefaultConfiguration> list = DatabaseExtraction.getAllConfigurations();
                // Candidates always come from boreholeInfoConfig rows, while the DELETE below
                // filters on the configName argument.
                if (list.Any(x => x.configName == "boreholeInfoConfig"))
                {
                    list = list.Where(x => x.configName == "boreholeInfoConfig").ToList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Only the text before the first ';' is compared. Example: a stored
                        // "Depth;1;0" matches a stringvalue of "Depth".
                        if (list[i].stringValue.Split(';').ToList()[0] == stringvalue)
                        {
                            // The full stored stringValue is used in the WHERE clause, so
                            // identical duplicate rows would all be removed by this single
                            // statement.
                            DatabaseUpdate.execute("delete from Configurations where [configName] = @p0 and [stringValue] = @p1", configName, list[i].stringValue);

                            // The loop stops at the first match; later entries with the same
                            // leading field stay.
                            break;
                        }
                    }

                }
            }
            catch (Exception e)
            {

            }
        }

        public static void deleteConfigurationByConfigName(string configName)
        {
            try
            {
                // Removes every row with this exact name, including all entries of a multi-row
                // setting.
                DatabaseUpdate.execute("delete from Configurations where [configName] = @p0", configName);

            }
            catch (Exception e)
            {

            }
        }

        public static void updateAttenuationLawSelected(string attenuationName)
        {
            // Replaces the attenuationLaw row with one whose stringValue holds the selected law
            // name; the delete precedes the insert so only one selection remains.
            try
            {

                //update configuration
                DatabaseUpdate.execute("delete from Configurations where [configName] = 'attenuationLaw'");

                //insert configuration
                DatabaseUpdate.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('attenuationLaw',@p0,'0',0)", attenuationName);

            }
            catch
            {
            }
        }

        public static void updateGoogleAPI(string stringvalue)
        {
            // Replaces the apigoogle row the same way, storing the value in stringValue with zero
            // float and int.
            try
            {

                //update configuration
                DatabaseUpdate.execute("delete from Configurations where [configName] = 'apigoogle'");

                //insert configuration
                DatabaseUpdate.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('apigoogle',@p0,'0',0)", stringvalue);

            }
            catch
            {
            }
        }

        //
        // ### Canvas config ###
        //
        public static void updateColorTerrainUpAndDown(Color ColorBottom, Color ColorUp)
        {
            try
            {
                // Each channel (0–255) goes into a row of its own, and only rows that already
                // exist are updated. The upper colour uses the stored names
                // terrainColorColarR/G/B.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorBottom.R.ToString() + " where [configName] = 'terrainColorBottomR'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorBottom.G.ToString() + " where [configName] = 'terrainColorBottomG'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorBottom.B.ToString() + " where [configName] = 'terrainColorBottomB'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorUp.R.ToString() + " where [configName] = 'terrainColorColarR'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorUp.G.ToString() + " where [configName] = 'terrainColorColarG'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + ColorUp.B.ToString() + " where [configName] = 'terrainColorColarB'");
            }
            catch (Exception e)
            {
                // Unlike the silent catches elsewhere, failures here are reported to
                // ErrorManagement together with the current method.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        /// <summary>
        /// Stores charge limit bands as rows whose stringValue is the colour and whose floatValue
        /// is the charge rounded to an integer.
        /// </summary>
        public static void updateChargelimits(List<double> charge, List<string> color)
        {
            try
            {
                // All old bands are removed first, so the stored list always equals the new one.
                DatabaseUpdate.execute("delete from Configurations where [configName] = 'chargelimits'");

                // color must have at least as many entries as charge. Otherwise the loop throws at
                // the first missing colour into the empty catch, leaving only the bands inserted
                // up to that point.
                for (int i = 0; i < charge.Count; i++)
                {
                    // Example: a charge of 12.6 is stored as '13' in floatValue, and color[i] is
                    // bound as @p0.
                    DatabaseUpdate.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('chargelimits',@p0,'" + (int)Math.Round(charge[i]) + "',0)", color[i]);
                }


            }
            catch
            {
            }

        }

        public static void updateSkyColor(Color skyColor)
        {
            try
            {

                // Three update-only rows, one per channel; a missing row simply stays missing.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + skyColor.R.ToString() + " where [configName] = 'skyColorR'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + skyColor.G.ToString() + " where [configName] = 'skyColorG'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + skyColor.B.ToString() + " where [configName] = 'skyColorB'");
            }
            catch (Exception e)
            {
                // Errors are reported through ErrorManagement rather than ignored.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }


        }

        public static void updateBenchColor(Color benchColor)
        {
            try
            {

                // Same per-channel update as the sky colour, against the benchColorR/G/B rows.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + benchColor.R.ToString() + " where [configName] = 'benchColorR'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + benchColor.G.ToString() + " where [configName] = 'benchColorG'");
                DatabaseUpdate.execute("update Configurations set [intValue] = " + benchColor.B.ToString() + " where [configName] = 'benchColorB'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }
        public static void updateBenchSolidTriangulation(bool solid)
        {
            try
            {
                // Convert.ToInt32 turns true into 1 and false into 0 in intValue.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + Convert.ToInt32(solid).ToString() + " where [configName] = 'benchSolidTriangulation'");
            }
            catch
            {

            }
        }

        public static void updateShowWire(bool show)
        {
            try
            {

                // Stored as 1 or 0 in the existing showWire row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + Convert.ToInt32(show).ToString() + " where [configName] = 'showWire'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }

        public static void updateShowPoints(bool show)
        {
            try
            {
                // Stored as 1 or 0 in the existing showPoints row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + Convert.ToInt32(show).ToString() + " where [configName] = 'showPoints'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }

        public static void updateZoomBoreholeDiameter(int zoom)
        {
            try
            {
                // The integer is written verbatim into the existing row; no range is enforced
                // here.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + zoom.ToString() + " where [configName] = 'zoomBoreholeDiameter'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateSimulationVelocity(int velocity)
        {
            try
            {
                // The value is stored as given, with no bounds check.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + velocity.ToString() + " where [configName] = 'simulationVelocity'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateNominalDelaySize(int nominalDelaySize)
        {
            try
            {
                // The integer is stored as given in nominalDelaySize.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + nominalDelaySize.ToString() + " where [configName] = 'nominalDelaySize'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateCumulativeDelaySize(int cumulativeDelaySize)
        {
            try
            {
                // The integer is stored as given in cumulativeDelaySize.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + cumulativeDelaySize.ToString() + " where [configName] = 'cumulativeDelaySize'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateNominalDelayColor(Color nominalDelayColor)
        {
            // Each channel is padded to three digits, so the colour is always nine characters.
            // Example: R=5, G=128, B=255 gives "005128255".
            string colorString = "" + string.Format("{0:000}", nominalDelayColor.R) + string.Format("{0:000}", nominalDelayColor.G) + string.Format("{0:000}", nominalDelayColor.B);
            try
            {
                // The nine-digit string is inlined as a quoted literal into stringValue of an
                // existing row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'nominalDelayColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateCumulativeDelayColor(Color cumulativeDelayColor)
        {
            // Same nine-digit encoding as the nominal delay colour.
            string colorString = "" + string.Format("{0:000}", cumulativeDelayColor.R) + string.Format("{0:000}", cumulativeDelayColor.G) + string.Format("{0:000}", cumulativeDelayColor.B);
            try
            {
                // Updates only an existing cumulativeDelayColor row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'cumulativeDelayColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateSizeOfConnectors(int sizeOfConnectors)
        {
            try
            {
                // Stored as given in the existing sizeOfConnectors row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + sizeOfConnectors.ToString() + " where [configName] = 'sizeOfConnectors'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }




        public static void updateHoleInfoSize(int holeInfoSize)
        {
            try
            {
                // Stored as given in the existing holeInfoSize row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + holeInfoSize.ToString() + " where [configName] = 'holeInfoSize'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateProductionBlastHoleColor(Color ProductionBlastHoleColor)
        {
            // Nine-digit RGB encoding, three zero-padded digits per channel.
            string colorString = "" + string.Format("{0:000}", ProductionBlastHoleColor.R) + string.Format("{0:000}", ProductionBlastHoleColor.G) + string.Format("{0:000}", ProductionBlastHoleColor.B);
            try
            {
                // The row updated is the one named stemmingProductionColor.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'stemmingProductionColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }
        public static void updateStemmingBufferColor(Color stemmingBufferColor)
        {
            // Nine-digit RGB encoding for the buffer stemming colour.
            string colorString = "" + string.Format("{0:000}", stemmingBufferColor.R) + string.Format("{0:000}", stemmingBufferColor.G) + string.Format("{0:000}", stemmingBufferColor.B);
            try
            {
                // Updates only an existing stemmingBufferColor row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'stemmingBufferColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateStemmingContourColor(Color stemmingContourColor)
        {
            // Nine-digit RGB encoding for the contour stemming colour.
            string colorString = "" + string.Format("{0:000}", stemmingContourColor.R) + string.Format("{0:000}", stemmingContourColor.G) + string.Format("{0:000}", stemmingContourColor.B);
            try
            {
                // Updates only an existing stemmingContourColor row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'stemmingContourColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }

        public static void updateStemmingGhostColor(Color stemmingGhostColor)
        {
            // Nine-digit RGB encoding for the ghost stemming colour.
            string colorString = "" + string.Format("{0:000}", stemmingGhostColor.R) + string.Format("{0:000}", stemmingGhostColor.G) + string.Format("{0:000}", stemmingGhostColor.B);
            try
            {
                // Updates only an existing stemmingGhostColor row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'stemmingGhostColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }
        public static void updateStemmingFirstRowColor(Color stemmingGhostColor)
        {
            // Nine-digit RGB encoding; the parameter name stemmingGhostColor is reused here, but
            // the value goes to the first-row setting.
            string colorString = "" + string.Format("{0:000}", stemmingGhostColor.R) + string.Format("{0:000}", stemmingGhostColor.G) + string.Format("{0:000}", stemmingGhostColor.B);
            try
            {
                // The row updated is the one named firstrowstemmingcolor.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'firstrowstemmingcolor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }
        public static void updateChargeColumnColor(Color chargeColumnColor)
        {
            // Nine-digit RGB encoding for the charge column colour.
            string colorString = "" + string.Format("{0:000}", chargeColumnColor.R) + string.Format("{0:000}", chargeColumnColor.G) + string.Format("{0:000}", chargeColumnColor.B);
            try
            {
                // Updates only an existing chargeColumnColor row.
                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + colorString + "' where [configName] = 'chargeColumnColor'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }

        public static void updateUserQty(int qty)
        {
            try
            {
                // There is no WHERE clause, so qtyOff changes on every UserControl row.
                DatabaseUpdate.execute("update UserControl set [qtyOff] = " + qty.ToString());
            }
            catch
            {
            }

        }
        public static void updateValidUser(int valid)
        {
            try
            {
                // There is no WHERE clause, so validUser changes on every UserControl row.
                DatabaseUpdate.execute("update UserControl set [validUser] = " + valid.ToString());
            }
            catch
            {
            }

        }

        public static void updateControlAccess(int index)
        {
            try
            {
                // Despite its name, this deletes the AccessControl row whose id equals index.
                DatabaseUpdate.execute("Delete from AccessControl where [id] = " + index.ToString());
            }
            catch
            {
            }

        }
        public static void updateUserClearAll()
        {
            try
            {
                // Empties the UserControl table completely.
                DatabaseUpdate.execute("Delete from UserControl");
            }
            catch
            {
            }

        }

        /// <summary>
        /// Update the selection of the LaunchMenu configuration into the database.
        /// </summary>
        /// <param name="code">The selection.</param>
        public static void updateProfileSelection(int code)
        {
            try
            {
                // The selection code is stored as given in the existing profileSelection row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + code.ToString() + " where [configName] = 'profileSelection'");
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }

        }
        //
        // ### Charge Rule##
        //
        public static bool updateChargeRule(List<ChargeRule> cRule, string name)
        {
            // Saves a whole charge rule under name, using a temporary name so that the old version
            // survives until the new rows are all written.
            try
            {
                // Each ChargeRule entry becomes one row under name + "TEMP", with no statement
                // touching the live rule yet.
                for (int i = 0; i < cRule.Count; i++)
                {
                    string exp = "";
                    // Explosive types not listed here leave expType as an empty string.
                    switch (cRule[i].Explosive.TypeExplosive)
                    {
                        case Elements_Class.Explosives.typeOfExplosive.booster:
                            exp = "booster";
                            break;
                        case Elements_Class.Explosives.typeOfExplosive.bulk:
                            exp = "bulk";
                            break;
                        case Elements_Class.Explosives.typeOfExplosive.cartridge:
                            exp = "cartridge";
                            break;
                    }

                    // Code and DeckNumber are inlined as integers and Metric is converted to an
                    // int. Qty and the explosive figures are quoted with 3 decimals, and IsFit
                    // becomes 1 or 0. The explosive name goes in @p1 and the accessories are
                    // serialised to JSON with Json.NET into @p2.
                    DatabaseUpdate.execute("insert into chargeRule([chargeRuleName],[code],[deckNumber],[metric],[qty],[expType],[expName],[expDensity],[expLength],[expWeigth],[expWidth],[rws],[expVod],[expEnergy],[fit],[accessories]) values " +
                        "(@p0," + cRule[i].Code.ToString() + "," + cRule[i].DeckNumber.ToString() + "," + Convert.ToInt32(cRule[i].Metric).ToString() + ",'" + DatabaseUpdate.doubleToDatabase(cRule[i].Qty, 3)
                        + "','" + exp + "',@p1,'"
                        + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.Density, 3) + "','" + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.Length, 3) + "','"
                        + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.Weight, 3) + "','" + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.Width, 3) + "','"
                        + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.Rws, 3) + "','" + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.VoD, 3) + "','"
                        + DatabaseUpdate.doubleToDatabase(cRule[i].Explosive.EffectiveEnergy, 3) + "'," + (cRule[i].IsFit ? "1" : "0")
                        + ",@p2)", name + "TEMP", cRule[i].Explosive.ExplosiveName, JsonConvert.SerializeObject(cRule[i].GalrevelAccessories));
                }

                // The old rows are deleted only after every TEMP row was inserted, so an insert
                // failure leaves the previous rule untouched; the rename on the next line then
                // promotes the new rows.
                DatabaseUpdate.execute("delete from chargeRule where [chargeRuleName] = @p0", name);
                //Update the charge Rule name
                DatabaseUpdate.execute("update chargeRule set [chargeRuleName] = @p0 where [chargeRuleName] = @p1", name, name + "TEMP");
                // true means the delete and the rename both ran without an exception.
                return true;
            }
            catch
            {
                // Partial TEMP rows are removed so they cannot leak into the next save. This
                // cleanup is outside any try, so if it fails the exception propagates.
                DatabaseUpdate.execute("delete from chargeRule where [chargeRuleName] = @p0", name + "TEMP");
                // The caller learns that the rule was not saved; the previous version is intact
                // only if the failure happened before the delete.
                return false;
            }
        }

        public static bool eliminateChargeRule(string name)
        {
            try
            {
                // Removes every deck row of the rule in one statement; an unknown name still
                // returns true.
                DatabaseUpdate.execute("delete from chargeRule where [chargeRuleName] = @p0", name);
                return true;
            }
            catch
            {
                return false;
            }
        }
        //
        // (((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((; Detonators ))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))
        //

        /// <summary>
        /// Update a Detonator.
        /// </summary>
        /// <param name="d">The updated detonator.</param>
        /// <param name="oldName">The old detonator name.</param>
        /// <returns>True if successful.</returns>
        public static bool tryUpdateDetonator(Detonator d, string oldName)
        {
            try
            {
                string type = "";

                // Types not listed here leave type as "". InHoleDelay is stored as "inHoleDelay"
                // with a lowercase first letter, while the other types keep their capitalisation.
                switch (d.TypeDetonator)
                {
                    case Detonator.typeOfDetonator.DualDelay:
                        type = "DualDelay";
                        break;
                    case Detonator.typeOfDetonator.InHoleDelay:
                        type = "inHoleDelay";
                        break;
                    case Detonator.typeOfDetonator.SurfaceConnector:
                        type = "SurfaceConnector";
                        break;
                    case Detonator.typeOfDetonator.Electronic:
                        type = "ElectronicDetonator";
                        break;
                    case Detonator.typeOfDetonator.Cord:
                        type = "Cord";
                        break;
                }

                // Nine-digit RGB string, three zero-padded digits per channel.
                string color = string.Format("{0:000}", d.Color.R) + string.Format("{0:000}", d.Color.G) + string.Format("{0:000}", d.Color.B);
                // The row is found by oldName, so the name itself can change. Times and scatter
                // use 2 decimals and length 3. Price is stored as d.Price / (1 - d.Descount /
                // 100), and Descount and Gramature use 1 decimal.
                DatabaseUpdate.execute("update Detonators set [type] = '" + type + "',[surface] = '" + DatabaseUpdate.doubleToDatabase(d.TimeSurface, 2)
                    + "',[inhole]='" + DatabaseUpdate.doubleToDatabase(d.TimeInhole, 2) + "' ,[scatter]='" + DatabaseUpdate.doubleToDatabase(d.Scatter, 2)
                    + "',[length]='" + DatabaseUpdate.doubleToDatabase(d.Length, 3) + "',[color]='" + color + "',[name]=@p0, [price] = '" + DatabaseUpdate.doubleToDatabase(d.Price / (1 - d.Descount / 100), 3)
                    + "', [descount] = '" + DatabaseUpdate.doubleToDatabase(d.Descount, 1) + "' " +
                    "  , [gramature] = '" + DatabaseUpdate.doubleToDatabase(d.Gramature, 1) + "' where [name] = @p1", d.Name, oldName);

                // true also when no row had oldName, because an UPDATE matching zero rows raises
                // no error.
                return true;
            }
            catch
            {
                return false;
            }

        }
        //
        // ((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((;;Structure))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))
        //
        public static void updateStructureCorrection(Structure Structure)
        {
            try
            {
                // Writes the cx and cy corrections with 3 decimals to the structure row with this
                // Id.
                DatabaseUpdate.execute("update structure set cx = '" + DatabaseUpdate.doubleToDatabase(Structure.Cx, 3) + "', cy = '" + DatabaseUpdate.doubleToDatabase(Structure.Cy, 3) + "' where id = " + Structure.Id.ToString());
            }
            catch
            {
            }
        }

        public static void tryDeleteStructure(Structure Structure)
        {

            try
            {
                // Deletes by Id; an unknown Id deletes nothing and raises nothing.
                DatabaseUpdate.execute("delete from structure where id = " + Structure.Id.ToString());
            }
            catch
            {
            }

        }
        /// <summary>
        /// Delete a Detonator.
        /// </summary>
        /// <param name="detonatorName">The detonator name to delete.</param>
        /// <returns>True if successful.</returns>
        public static bool tryDeleteDetonator(string detonatorName)
        {
            try
            {
                // Deletes every detonator with this exact name and returns true even when none
                // existed.
                DatabaseUpdate.execute("delete from Detonators where [name] = @p0", detonatorName);

                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Update a Explosive.
        /// </summary>
        /// <param name="d">The updated explosive.</param>
        /// <param name="oldName">The old explosive name.</param>
        /// <returns>True if successful.</returns>
        public static bool tryUpdateExplosive(Explosives d, string oldName)
        {
            try
            {
                string type = "";

                // Unlisted explosive types leave type as "".
                switch (d.TypeExplosive)
                {
                    case Explosives.typeOfExplosive.booster:
                        type = "booster";
                        break;
                    case Explosives.typeOfExplosive.bulk:
                        type = "bulk";
                        break;
                    case Explosives.typeOfExplosive.cartridge:
                        type = "cartridge";
                        break;
                }
                // The row is found by oldName. Density, length, weight, width and rws use 3
                // decimals; Descount, crushing, VoD and energy use 1. Price is stored as d.Price /
                // (1 - d.Descount / 100).
                DatabaseUpdate.execute("update Explosives set [explosiveType] = '" + type + "',[density] = '"
                    + DatabaseUpdate.doubleToDatabase(d.Density, 3) + "',[length]='" + DatabaseUpdate.doubleToDatabase(d.Length, 3) + "' ,[weight]='"
                    + DatabaseUpdate.doubleToDatabase(d.Weight, 3) + "',[width]='" + DatabaseUpdate.doubleToDatabase(d.Width, 3) + "',[explosiveName]=@p0,[price]='" +
                    DatabaseUpdate.doubleToDatabase(d.Price / (1 - d.Descount / 100), 3) + "', [rws]='" + DatabaseUpdate.doubleToDatabase(d.Rws, 3) + "',[descount] = '" + DatabaseUpdate.doubleToDatabase(d.Descount, 1) + "', crushing = '" + DatabaseUpdate.doubleToDatabase(d.Crushing, 1) + "', VoD = '" + DatabaseUpdate.doubleToDatabase(d.VoD, 1) + "', energy = '" + DatabaseUpdate.doubleToDatabase(d.EffectiveEnergy, 1) + "' where [explosiveName] = @p1", d.ExplosiveName, oldName);

                // Copies the new explosive data into every charge rule row still naming oldName,
                // so the rules keep matching the renamed explosive; a failure here is ignored.
                try
                {
                    DatabaseUpdate.execute("update chargeRule set [expType] = '" + type + "',[expDensity] = '"
                        + DatabaseUpdate.doubleToDatabase(d.Density, 3) + "',[expLength]='" + DatabaseUpdate.doubleToDatabase(d.Length, 3) + "' ,[expWeigth]='"
                        + DatabaseUpdate.doubleToDatabase(d.Weight, 3) + "',[expWidth]='" + DatabaseUpdate.doubleToDatabase(d.Width, 3) + "',[expName]=@p0,[rws]='" +
                        DatabaseUpdate.doubleToDatabase(d.Rws, 3) + "', expCrushing = '" + DatabaseUpdate.doubleToDatabase(d.Crushing, 1) + "', expVod = '" + DatabaseUpdate.doubleToDatabase(d.VoD, 1) + "', expEnergy = '" + DatabaseUpdate.doubleToDatabase(d.EffectiveEnergy, 1) + "' where [expName] = @p1", d.ExplosiveName, oldName);
                }
                catch
                {
                }
                // The result reflects only the Explosives update, not the charge rule propagation.
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Update a Attenuation.
        /// </summary>
        /// <param name="a">The updated attenuation.</param>
        /// <param name="oldName">The old attenuation name.</param>
        /// <returns>True if successful.</returns>
        public static bool tryUpdateAttenuation(PpvClass a, string oldName)
        {
            try
            {

                // The row is found by oldName. K is stored with 1 decimal, and alpha and beta with
                // 3.
                DatabaseUpdate.execute("update attenuationLaw set [name] = @p0,[k] = '" + DatabaseUpdate.doubleToDatabase(a.K, 1) + "',[alpha]='" + DatabaseUpdate.doubleToDatabase(a.Alpha, 3) + "' ,[beta]='" + DatabaseUpdate.doubleToDatabase(a.Beta, 3) + "' where [name] = @p1", a.Name, oldName);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Delete a Explosive.
        /// </summary>
        /// <param name="explosiveName">The explosive name to delete.</param>
        /// <returns>True if successful.</returns>
        public static bool tryDeleteExplosive(string explosiveName)
        {
            try
            {
                // The explosive is removed first; its charge rules are cleaned up afterwards from
                // the chargeRule table, which still holds them.
                DatabaseUpdate.execute("delete from Explosives where [explosiveName] = @p0", explosiveName);

                //remove cRules
                List<ChargeRule> cr = DatabaseExtraction.getChargeRules();
                try
                {
                    //verify exist
                    if (cr.Any(x => x.Explosive.ExplosiveName == explosiveName))
                    {
                        cr = cr.Where(x => x.Explosive.ExplosiveName == explosiveName).ToList();
                        //get the names
                        List<string> names = cr.Select(x => x.RuleName).ToList().Distinct().ToList();
                        for (int i = 0; i < names.Count; i++)
                        {
                            // The boolean result is ignored, so a rule that fails to delete is
                            // skipped silently.
                            eliminateChargeRule(names[i]);
                        }
                    }
                }
                catch
                {
                    //Não foi possivel eliminar a rule
                }
                // true once the explosive itself is deleted, even if the rule cleanup failed.
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Delete a Attenuation Law.
        /// </summary>
        /// <param name="attenuationName">The attenuation name to delete.</param>
        /// <returns>True if successful.</returns>
        public static bool tryDeleteAttenuationLaw(string attenuationName)
        {
            try
            {
                // Deletes every attenuation law with this name; an unknown name still returns
                // true.
                DatabaseUpdate.execute("delete from attenuationLaw where [name] = @p0", attenuationName);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Delete a Rock Property.
        /// </summary>
        /// <param name="rockName">The rock name to delete.</param>
        /// <returns>True if successful.</returns>
        public static bool tryDeleteRockPropertie(string rockName)
        {
            try
            {
                // Deletes the geomechanical row(s) with this rock name.
                DatabaseUpdate.execute("delete from geomechanical where [name] = @p0", rockName);

                return true;
            }
            catch
            {
                return false;
            }
        }
        //
        // ### Drillings ###
        //
        public static bool tryDeleteDrilling(string name)
        {
            try
            {
                // Deletes the drilling row(s) with this name.
                DatabaseUpdate.execute("delete from drilling where [name] = @p0", name);

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Update the configuration for the length for the borehole imported from laser.
        /// </summary>
        /// <param name="i">The new configuration attribute.</param>
        public static void tryChangeConfirmLengthBoreholesLaser(int i)
        {
            try
            {
                // Stored as given in the existing ConfirmLengthBoreholesLaser row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + i.ToString() + " where [configName] = 'ConfirmLengthBoreholesLaser'");
            }
            catch
            {
                //erro a atualizar
            }
        }

        /// <summary>
        /// Update the configuration for the length for the borehole imported from csv.
        /// </summary>
        /// <param name="i">The new configuration attribute.</param>
        public static void tryChangeConfirmLengthBoreholes(int i)
        {
            try
            {
                // Stored as given in the existing ConfirmLengthBoreholes row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + i.ToString() + " where [configName] = 'ConfirmLengthBoreholes'");
            }
            catch
            {
                //erro a atualizar
            }
        }

        /// <summary>
        /// Update the configuration for the diameter unit imported from csv.
        /// </summary>
        /// <param name="i">The new configuration attribute.</param>
        public static void tryUpdateDiameterImportUnity(int i)
        {
            try
            {
                // The unit choice is kept in the DiameterChoose row.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + i.ToString() + " where [configName] = 'DiameterChoose'");
            }
            catch
            {
                //erro a atualizar
            }
        }

        /// <summary>
        /// Update the configuration for the sidebar info.
        /// </summary>
        /// <param name="text">The new text.</param>
        public static void tryUpdateSideBarInfo(string text)
        {

            try
            {
                // Bound as a parameter, so any text is accepted; text over 4000 characters is
                // typed NText by execute.
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'sideBarInfo'", text);
            }
            catch
            {
                //erro a atualizar
            }
        }

        /// <summary>
        /// Delete the inexisting recent documents.
        /// </summary>
        /// <param name="rd">The list of all recent documents.</param>
        public static void tryDeleteRecentDocumentsInexistents(List<RecentDocuments> rd)
        {
            try
            {

                // Each entry is checked against the file system, and an exception stops the loop
                // for the remaining entries.
                for (int i = 0; i < rd.Count; i++)
                {
                    // Doubled backslashes are collapsed before the check. Example: a stored
                    // C:\\docs\\a.txt is tested as C:\docs\a.txt.
                    if (!File.Exists(rd[i].fileAddress.Replace(@"\\", @"\")))
                    {
                        // The delete matches on the stored, uncollapsed address, so the row is
                        // found exactly as it was saved.
                        DatabaseUpdate.execute("delete from recentDocuments where [fileAddress] = @p0", rd[i].fileAddress);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public static void updateBoreholeInfoRadioAngles(double radio, double vAngle, double hAngle)
        {
            try
            {
                // Radius and the two angles are each written with 3 decimals into floatValue of
                // their own existing row.
                DatabaseUpdate.execute("update Configurations set [floatValue] = '" + DatabaseUpdate.doubleToDatabase(radio, 3) + "' where [configName] = 'boreholeInfoRadio'");
                DatabaseUpdate.execute("update Configurations set [floatValue] = '" + DatabaseUpdate.doubleToDatabase(vAngle, 3) + "' where [configName] = 'boreholeInfoVAngle'");
                DatabaseUpdate.execute("update Configurations set [floatValue] = '" + DatabaseUpdate.doubleToDatabase(hAngle, 3) + "' where [configName] = 'boreholeInfoHAngle'");
            }
            catch
            {

            }
        }

        public static void updateChargeRuleName(string oldName, string newName)
        {
            try
            {
                // Renames every deck row of the rule at once; a newName already in use would merge
                // the two rules' rows.
                DatabaseUpdate.execute("update chargeRule set [chargeRuleName] =@p0 where [chargeRuleName] =@p1", newName, oldName);
            }
            catch
            {

            }
        }

        public static void updateBlastInformation(BlastInformation bi)
        {
            try
            {
                // Five update-only rows hold the last blast information, each bound as a parameter
                // in stringValue.
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'lastSiteName'", bi.SiteName);
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'lastCountry'", bi.Country);
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'lastLocation'", bi.Location);
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'lastDBResponsible'", bi.DbResponsible);
                DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'lastShotfirer'", bi.Shotfirer);
            }
            catch
            {

            }
        }

        public static void updateRockProperties(RockProperties rp)
        {
            try
            {
                // Only the density of the rock is remembered, with 3 decimals.
                DatabaseUpdate.execute("update Configurations set [floatValue] = '" + DatabaseUpdate.doubleToDatabase(rp.Density, 3) + "' where [configName] = 'lastRockDensity'");
            }
            catch
            {

            }
        }
        public static void updateLaserCodeDelete(int code)
        {
            try
            {
                // Deletes the laserCodes row(s) whose intValue equals code.
                DatabaseUpdate.execute("delete from Configurations where [configName] = 'laserCodes' and [intValue]= " + code.ToString());
            }
            catch
            {
            }
        }
        public static void updateGridInformation(Main Main)
        {
            try
            {
                // The grid colour is read from the main form's configuration and encoded as nine
                // digits.
                string gridColor = "" + string.Format("{0:000}", Main.getConfiguration().GridColor.R) + string.Format("{0:000}", Main.getConfiguration().GridColor.G) + string.Format("{0:000}", Main.getConfiguration().GridColor.B);

                DatabaseUpdate.execute("update Configurations set [stringValue] = '" + gridColor + "' where [configName] = 'colorGrid'");
                // ShowGrid is stored as 1 or 0.
                DatabaseUpdate.execute("update Configurations set [intValue] = " + Convert.ToInt32(Main.getConfiguration().ShowGrid).ToString() + " where [configName] = 'showGrid'");

            }
            catch
            {
            }
        }
        public static void updateCompanyLogoAddress(string address)
        {
            try
            {
                // Addresses of 255 characters or more are silently not saved.
                if (address.Length < 255)
                {
                    DatabaseUpdate.execute("update Configurations set [stringValue] = @p0 where [configName] = 'companyLogoAddress'", address);
                }
            }
            catch
            {
            }
        }

        public static bool tryUpdateRockPropertie(RockProperties r, string oldName)
        {
            try
            {
                // Found by oldName. Compressive and Young are inlined with ToString, while the
                // other figures go through doubleToDatabase with 3 decimals.
                DatabaseUpdate.execute("update geomechanical set [name] = @p0,[density] = '" + DatabaseUpdate.doubleToDatabase(r.Density, 3) + "',[compressive]=" + r.Compressive.ToString()
                    + " ,[young]=" + r.Young.ToString() + ",[rockFactor]='" + DatabaseUpdate.doubleToDatabase(r.RockFactor, 3) + "', [compressiveStrength] = '" + DatabaseUpdate.doubleToDatabase(r.DynamicCompresive, 3) + "', [confined] = '" + DatabaseUpdate.doubleToDatabase(r.DynamicConfined, 3) + "', [tensile] = '" + DatabaseUpdate.doubleToDatabase(r.DynamicTensile, 3) + "', [poisson] = '" + DatabaseUpdate.doubleToDatabase(r.PoissonsRatios, 3) + "' where [name] = @p1", r.RockName, oldName);

                return true;
            }
            catch
            {
                return false;
            }

        }
        public static bool tryUpdateDrilling(Drilling r, string oldName)
        {
            try
            {
                // Cost is quoted with 3 decimals, diameter is inlined with ToString, and the row
                // is found by oldName.
                DatabaseUpdate.execute("update drilling set [cost] = '" + DatabaseUpdate.doubleToDatabase(r.Price, 3) + "', diameter = " + r.Diameter.ToString() + ", [name] = @p0 where [name] = @p1", r.Name, oldName);

                return true;
            }
            catch
            {
                return false;
            }

        }
        public static bool tryUpdateExtraCost(ExtraCosts extra)
        {
            try
            {
                // Cost is inlined unquoted with a dot decimal separator, Use is stored as 1 or 0,
                // and the row is found by Id.
                DatabaseUpdate.execute("update extracosts set [description] = @p0, cost = " + DatabaseUpdate.doubleToDatabase(extra.Price, 3) + ", [qty] = " + extra.Qty.ToString() + ", [isused] = " + Convert.ToInt32(extra.Use).ToString() + " where [id] = " + extra.Id.ToString(), extra.Description);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool deleteExtraCost(int id)
        {
            try
            {
                // Deletes the extra cost row by id and returns true even if the id was unknown.
                DatabaseUpdate.execute("Delete from extracosts where [id] = " + id.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void deleteMessageInvitation(int serverId)
        {
            try
            {
                // Deletes the invitation(s) carrying this server id.
                DatabaseUpdate.execute("Delete from serverInvitations where [idServer] = " + serverId.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Format the double to save into the database.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="decimals">The decimals.</param>
        /// <returns></returns>
        public static string doubleToDatabase(double value, int decimals)
        {
            // Builds the fractional part of a custom format: ".0" for the first decimal, then one
            // extra "0" for each further one.
            string dec = "";
            for (int i = 0; i < decimals; i++)
            {
                // Example: decimals 3 gives ".0", then "0", then "0", which is ".000"; decimals 0
                // leaves dec empty.
                if (i == 0)
                {
                    dec += ".0";
                }
                else
                {
                    dec += "0";
                }
            }
            // Example: "{0:0.000}" formats 2.5 as "2.500", and "{0:0}" rounds 2.7 to "3". A
            // culture with a comma separator gives "2,500", and the Replace turns it into "2.500".
            return string.Format("{0:0" + dec + "}", value).Replace(",", ".");
        }
    }
}
