/*
 * Reads the application's local SQL Server Compact database and turns the rows of its tables into
 * the program's domain objects: configuration values, users, explosives, detonators, charge rules,
 * drilling types, rock properties, structures and more. Each reading method opens its own
 * connection from getConnectionString and runs its SELECT twice. The first result is loaded into a
 * DataTable only to count rows, and the second reader supplies the rows that are mapped, by column
 * ordinal, so each table's column order is part of the contract. The many single-setting getters
 * each reload the whole Configurations table through getAllConfigurations, search it by
 * configName, and most of them log exceptions through ErrorManagement and return a hard-coded
 * default. Some readers first run UPDATE statements through execute to replace NULL columns with
 * default values. Others merge rows with state held by Main and write the merged result back into
 * Main.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using static WinFormsGraphicsDevice.Class.General_Class.AccessControlClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using System.Reflection;

namespace WinFormsGraphicsDevice.Class.Database
{
    /// <summary>
    /// Has only static methods and keeps no state between calls, so every getter goes back to the
    /// database. Nothing is cached, and a caller that asks for several settings reads the
    /// Configurations table once per setting.
    /// </summary>
    public class DatabaseExtraction
    {
        /// <summary>
        /// Returns a new connection that is not yet open, and the caller must open and close it.
        /// The database file is located under the current user's local application data folder, so
        /// each Windows user has a separate database.
        /// </summary>
        static SqlCeConnection getConnectionString()
        {
            String localAppPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\database.sdf";
            return new SqlCeConnection("Data Source = " + localAppPath + "; Password=<DATABASE_PASSWORD>"); 
        }

        /// <summary>
        /// Runs a statement that returns no rows, such as an UPDATE, on a connection of its own. It
        /// has no try block, so a failure to open the connection or a SQL error reaches the caller.
        /// The readers further down use it to fill NULL columns before they map rows with typed
        /// getters.
        /// </summary>
        static public void execute(String sql)
		{
			SqlCeConnection conn = getConnectionString();
			conn.Open();
            SqlCeCommand sqlCmd = new SqlCeCommand(sql, conn);
            sqlCmd.ExecuteNonQuery();
            conn.Close();
		}

        static public List<String> getAllTables()
        {
            List<String> listOfTables = new List<string>();
			SqlCeConnection conn = getConnectionString();
			conn.Open();
			// Filtering out TABLE_TYPE 'VIEW' leaves only base tables in the result.
			SqlCeCommand sqlCmd = new SqlCeCommand("select table_name from information_schema.tables where TABLE_TYPE <> 'VIEW'", conn);
            SqlCeDataReader reader = sqlCmd.ExecuteReader();
			// The DataTable is used only to learn the row count. The command is executed a second
			// time to get a fresh reader, and only that second reader's rows go into the list.
			// Almost every reader below follows this same two-pass pattern.
			DataTable tbl = new DataTable();
			tbl.Load(reader);
            int rows = tbl.Rows.Count;
            reader = sqlCmd.ExecuteReader();
            if (rows > 0)
			{
                while (reader.Read())
				{
                    listOfTables.Add(reader.GetString(0));
                }
            }
            reader.Close();
            conn.Close();
            return listOfTables;
        }

        /// <summary>
        /// Looks up the Configurations row named "electronicprice", ignoring case, and returns its
        /// floatValue. Any failure gives 0, including a missing row: First throws when nothing
        /// matches and the empty catch swallows it. If the table holds the name more than once, the
        /// first row in read order wins.
        /// </summary>
        public static double getElectronicPrice()
        {
            double price = 0;
            try
            {
                price = getAllConfigurations().First(x => x.configName.ToLower() == "electronicprice").floatValue;
            }
            catch
            {
            }
            return price;
        }

        /// <summary>
        /// Maps each Configurations row from its column ordinals: 0 id, 1 configName, 2
        /// stringValue, 3 floatValue, 4 intValue. A NULL in any of these columns makes that row's
        /// typed getter throw. The catch then ends the read and returns only the rows mapped before
        /// the failure, and an empty list if the connection could not be opened.
        /// </summary>
        static public List<DatabaseDefaultConfiguration> getAllConfigurations()
		{
            List<DatabaseDefaultConfiguration> defaultList = new List<DatabaseDefaultConfiguration>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                // There is no ORDER BY, so the list follows whatever row order the engine returns.
                // getColorsTerrain, getSkyColor and getBenchColor read the rows after a match by
                // index, so they depend on that order.
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from Configurations", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        defaultList.Add(new DatabaseDefaultConfiguration()
                        {
                            id = reader.GetInt32(0),
                            configName = reader.GetString(1),
                            stringValue = reader.GetString(2),
                            floatValue = reader.GetDouble(3),
                            intValue = reader.GetInt32(4)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch(Exception)
            { }

			return defaultList;
		}

        /// <summary>
        /// Reads the json table into DatabaseDefaultConfiguration objects, filling only id,
        /// configName and stringValue from columns 0 to 2. floatValue and intValue keep their type
        /// defaults. Any error ends the read, and the rows mapped so far are returned.
        /// </summary>
        static public List<DatabaseDefaultConfiguration> getAllJson()
		{
			List<DatabaseDefaultConfiguration> defaultList = new List<DatabaseDefaultConfiguration>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from json", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        defaultList.Add(new DatabaseDefaultConfiguration()
                        {
                            id = reader.GetInt32(0),
                            configName = reader.GetString(1),
                            stringValue = reader.GetString(2)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            { }

            return defaultList;
        }

        /// <summary>
        /// Each printconfig row stores a serialized printConfigurationInfo in column 2, and that
        /// text is deserialized with Json.NET. If one row's JSON fails to parse, the exception
        /// stops the loop and the list holds only the earlier rows.
        /// </summary>
        static public List<printConfigurationInfo> getAllPrintOptions()
		{
            List<printConfigurationInfo> defaultList = new List<printConfigurationInfo>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from printconfig", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        String json = reader.GetString(2);
                        defaultList.Add(JsonConvert.DeserializeObject<printConfigurationInfo>(json));
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            { }

            return defaultList;
        }

        /// <summary>
        /// Returns the ErrorControl rows whose updated flag is 0, mapped to Error objects from
        /// columns 0 to 5. It has no try block, so database errors, or a NULL in any mapped column,
        /// reach the caller.
        /// </summary>
        static public List<WinFormsGraphicsDevice.Class.Error_Class.Error> getAllErrorsForSend()
        {
            List<WinFormsGraphicsDevice.Class.Error_Class.Error> errors = new List<WinFormsGraphicsDevice.Class.Error_Class.Error>();

            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand sqlCmd = new SqlCeCommand("select * from ErrorControl where updated = 0", conn);
            SqlCeDataReader reader = sqlCmd.ExecuteReader();
            DataTable tbl = new DataTable();
            tbl.Load(reader);
            int rows = tbl.Rows.Count;
            reader = sqlCmd.ExecuteReader();
            if (rows > 0)
            {
                while (reader.Read())
                {
                    errors.Add(new WinFormsGraphicsDevice.Class.Error_Class.Error()
                    {
                        Id = reader.GetInt32(0),
                        User = reader.GetString(1),
                        Mensage = reader.GetString(2),
                        Class = reader.GetString(3),
                        Method = reader.GetString(4),
                        localDate = reader.GetString(5)
                    });
                }
            }
            reader.Close();
            conn.Close();

            return errors;
        }

        /// <summary>
        /// Builds the local user from the first UserControl row. It returns a new Usuario() when
        /// the table is empty or when any error occurs, so callers cannot tell a missing user from
        /// a failed read by the return value alone.
        /// </summary>
        static public Usuario getSystemUser()
        {
            try
            {
                Usuario user = new Usuario();
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from UserControl", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    // Only one Read is done, so any rows after the first are ignored.
                    reader.Read();
                    // Columns 11 (university) and 12 (company) are each read inside their own try.
                    // A NULL or absent column leaves them at 0 and "" instead of failing the whole
                    // user; a NULL in any of columns 1 to 10 still sends control to the outer
                    // catch.
                    int university = 0;
                    try
                    { university = reader.GetInt32(11); }
                    catch
                    { }

                    String companyName = "";
                    try
                    { companyName = reader.GetString(12); }
                    catch
                    { }

                    user = new Usuario()
                    {
                        Name = reader.GetString(1),
                        Login = reader.GetString(2),
                        Password = reader.GetString(3),
                        OriginalPassword = reader.GetString(4),
                        ValidUser = reader.GetInt32(5),
                        QtyOff = reader.GetInt32(6),
                        Id = reader.GetInt32(7),
                        Type = reader.GetInt32(8),
                        DataInitial = reader.GetString(9),
                        DataFinal = reader.GetString(10),
                        University = university,
                        Company = companyName
                    };
                }
                reader.Close();
                conn.Close();
                return user;
            }
            catch
            { return new Usuario(); }
        }

        /// <summary>
        /// Returns true when UserControl has at least one row, judged from the DataTable count. It
        /// returns false when the table is empty and when anything fails, such as a missing
        /// database file.
        /// </summary>
        static public bool hasUserInSystem()
        {
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from UserControl", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                bool ret;
                if (rows > 0)
                { ret = true; }
                else
                { ret = false; }
                reader.Close();
                conn.Close();
                return ret;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Returns two colors built from six consecutive Configurations rows, the first of which is
        /// named "terrainColorBottomR". The next five rows are taken as the remaining channels,
        /// whatever their names. If no row has that name, the list comes back empty rather than
        /// holding the fallback pair.
        /// </summary>
        static public List<Color> getColorsTerrain()
        {
            try
            {
                List<Color> colors = new List<Color>();
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    // Layout example: with rows terrainColorBottomR=211, then 211, 211, 210, 105,
                    // 30 in that read order, the colors are (211,211,211) and (210,105,30). If
                    // fewer than five rows follow the match, an indexer throws and the catch
                    // returns that same pair as the fallback.
                    if (configs[i].configName == "terrainColorBottomR")
                    {
                        colors.Add(new Color(configs[i].intValue, configs[i + 1].intValue, configs[i + 2].intValue));
                        colors.Add(new Color(configs[i + 3].intValue, configs[i + 4].intValue, configs[i + 5].intValue));
                        break;
                    }
                }
                return colors;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return new List<Color> { new Color(211, 211, 211), new Color(210, 105, 30) };
            }
        }

        /// <summary>
        /// Reads the three rows starting at "skyColorR" as R, G, B by position in the list. When no
        /// row has that name it returns the default Color value, with all channels zero, and it
        /// returns (105,105,105) only when an exception occurs.
        /// </summary>
        static public Color getSkyColor()
        {
            try
            {
                Color color = new Color();
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "skyColorR")
                    {
                        color = new Color(configs[i].intValue, configs[i + 1].intValue, configs[i + 2].intValue);
                        break;
                    }
                }
                return color;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return new Color(105, 105, 105);
            }
        }

        /// <summary>
        /// Same positional rule as getSkyColor, starting at "benchColorR". A missing name gives the
        /// default Color value, and (230,230,230) is returned only on an exception.
        /// </summary>
        static public Color getBenchColor()
        {
            try
            {
                Color color = new Color();
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "benchColorR")
                    {
                        color = new Color(configs[i].intValue, configs[i + 1].intValue, configs[i + 2].intValue);
                        break;
                    }
                }
                return color;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return new Color(230, 230, 230);
            }
        }

        /// <summary>
        /// Returns the "showWire" setting, and false when the row is absent or reading fails.
        /// </summary>
        static public bool getShowWire()
        {
            try
            {
                bool wire = false;
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "showWire")
                    {
                        // Convert.ToBoolean on an int is true for any nonzero value, so 1, 2 or -1
                        // all turn the wire on and only 0 turns it off.
                        wire = Convert.ToBoolean(configs[i].intValue);
                        break;
                    }
                }
                return wire;

            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return false;
            }

        }

        /// <summary>
        /// Returns the "showPoints" setting, using the same rule of any nonzero intValue meaning
        /// true and false when the row is absent or an error occurs.
        /// </summary>
        static public bool getShowPoints()
        {
            try
            {
                bool show = false;
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "showPoints")
                    {
                        show = Convert.ToBoolean(configs[i].intValue);
                        break;
                    }
                }
                return show;

            }
            catch (Exception e)
            {
                
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return false;
            }

        }

        /// <summary>
        /// Returns the intValue of "simulationVelocity", or 30 when the row is absent or reading
        /// fails. No range check is applied, so 0 or a negative number stored in the table is
        /// passed on as is.
        /// </summary>
        static public int getSimulationVelocity()
        {
            try
            {
                int velocity = 30;
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "simulationVelocity")
                    {
                        velocity = configs[i].intValue;
                        break;
                    }
                }
                return velocity;

            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 30;
            }

        }

        /// <summary>
        /// Fills a DefaultBoreholeConfig from five named Configurations rows and also stores it in
        /// Main.ConfigBoreholes before returning it. Fields whose rows are missing keep whatever
        /// DefaultBoreholeConfig sets by default. On an exception, a fresh default config is
        /// returned and Main is left unchanged.
        /// </summary>
        static public DefaultBoreholeConfig getDefaultBoreholesConfig(Main Main)
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    // Every row is visited without breaking out of the loop, so if a name appears
                    // twice the later row's value is the one kept. Each floatValue is narrowed
                    // from double to float.
                    switch (configs[i].configName)
                    {
                        case "diameterBorehole":
                            config.Diameter = (float)configs[i].floatValue;
                            break;
                        case "stemmingBorehole":
                            config.Stemming = (float)configs[i].floatValue;
                            break;
                        case "subdrillingBorehole":
                            config.Subdrilling = (float)configs[i].floatValue;
                            break;
                        case "angleBorehole":
                            config.Angle = (float)configs[i].floatValue;
                            break;
                        case "azimuthBorehole":
                            config.Azimuth = (float)configs[i].floatValue;
                            break;
                    }
                }
                Main.ConfigBoreholes = config;
                return config;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return new DefaultBoreholeConfig();
            }
        }

        /// <summary>
        /// Parses the "chargeColumnColor" stringValue as nine digits, three per channel. For
        /// example "000128255" gives R=0, G=128, B=255. A shorter string makes Substring throw,
        /// which is logged before Blue is returned, and a missing row also gives Blue.
        /// </summary>
        static public Color getBoreholeChargeColor()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "chargeColumnColor")
                    {
                        return new Color(Convert.ToInt32(configs[i].stringValue.Substring(0, 3)),
                            Convert.ToInt32(configs[i].stringValue.Substring(3, 3)),
                            Convert.ToInt32(configs[i].stringValue.Substring(6, 3)));
                    }
                }
                return Color.Blue;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return Color.Blue;
            }
        }

        /// <summary>
        /// Returns the intValue of "zoomBoreholeDiameter", or 0 when it is absent or reading fails.
        /// </summary>
        static public int getZoomBoreholeDiameter()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "zoomBoreholeDiameter")
                    {
                        return configs[i].intValue;
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 0;
            }
        }

        /// <summary>
        /// Loads every charge rule, ordered by chargeRuleName, together with its explosive and any
        /// Galrevel accessories. There is no try block, so errors from the UPDATEs, the catalog
        /// read or the mapping all reach the caller.
        /// </summary>
        static public List<ChargeRule> getChargeRules()
        {
            List<ChargeRule> allChargeRules = new List<ChargeRule>();

            // Fills NULL explosive columns in chargeRule with defaults (crushing 0, VoD 3000,
            // energy 2200) so that the GetDouble calls on columns 13 to 15 below can read them.
            // Each UPDATE runs on its own connection through execute.
            DatabaseExtraction.execute("update chargeRule set expCrushing = 0 where expCrushing is null");
            DatabaseExtraction.execute("update chargeRule set expVod = 3000 where expVod is null");
            DatabaseExtraction.execute("update chargeRule set expEnergy = 2200 where expEnergy is null");

            // The current Explosives catalog is read before the rules. Its values are used below
            // to override each rule's stored explosive data.
            List<Explosives> explosives = getExplosivesWithoutChargeRule();

            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand sqlCmd = new SqlCeCommand("select * from chargeRule order by chargeRuleName", conn);
            SqlCeDataReader reader = sqlCmd.ExecuteReader();
            DataTable tbl = new DataTable();
            tbl.Load(reader);
            int rows = tbl.Rows.Count;
            reader = sqlCmd.ExecuteReader();
            if (rows > 0)
            {
                while (reader.Read())
                {
                    Explosives.typeOfExplosive typeExplosive = Explosives.typeOfExplosive.bulk;
                    // The type text in column 6 is compared in lower case, so "Bulk" and "BULK"
                    // both map to bulk. Any other text also falls back to bulk.
                    switch (reader.GetString(6).ToLower())
                    {
                        case "bulk":
                            typeExplosive = Explosives.typeOfExplosive.bulk;
                            break;
                        case "cartridge":
                            typeExplosive = Explosives.typeOfExplosive.cartridge;
                            break;
                        case "booster":
                            typeExplosive = Explosives.typeOfExplosive.booster;
                            break;
                    }

                    // Columns 1 to 15 map in order, and column 16 is not read. Column 17 holds the
                    // accessories as JSON: NULL or "" gives null, and anything else is
                    // deserialized with Json.NET, so malformed JSON throws out of the method.
                    allChargeRules.Add(new ChargeRule()
                    {
                        RuleName = reader.GetString(1),
                        Code = reader.GetInt32(2),
                        DeckNumber = reader.GetInt32(3),
                        Metric = Convert.ToBoolean(reader.GetInt32(4)),
                        Qty = reader.GetDouble(5),
                        Explosive = new Explosives()
                        {
                            TypeExplosive = typeExplosive,
                            ExplosiveName = reader.GetString(7),
                            Density = reader.GetDouble(8),
                            Length = reader.GetDouble(9),
                            Weight = reader.GetDouble(10),
                            Width = reader.GetDouble(11),
                            Rws = reader.GetDouble(12),
                            Crushing = reader.GetDouble(13),
                            VoD = reader.GetDouble(14),
                            EffectiveEnergy = reader.GetDouble(15)
                        },
                        GalrevelAccessories = reader.IsDBNull(17) || reader.GetString(17) == "" ? null : JsonConvert.DeserializeObject<GalrevelAccessories.GalrevelAccessories>(reader.GetString(17))
                    });

                    // Matches each rule's explosive to the catalog by name, ignoring case, and
                    // copies values from the catalog entry. The loop sits inside the row loop, so
                    // after every new row it passes over every rule read so far. Each pass gives
                    // the same values, so the final list does not depend on this.
                    for (int i = 0; i < allChargeRules.Count; i++)
                    {
                        // Price comes only from the catalog, and a rule whose explosive name is
                        // not in Explosives gets price 0.
                        allChargeRules[i].Explosive.Price = explosives.Any(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()) ? explosives.First(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()).Price : 0;
                        // For Rws, VoD and EffectiveEnergy the rule's own stored value is kept
                        // when the catalog has no matching name. For example, a rule for "ANFO"
                        // with VoD 3000 keeps 3000 unless Explosives has an "anfo" row, whose VoD
                        // then replaces it.
                        allChargeRules[i].Explosive.Rws = explosives.Any(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()) ? explosives.First(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()).Rws : allChargeRules[i].Explosive.Rws;
                        allChargeRules[i].Explosive.VoD = explosives.Any(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()) ? explosives.First(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()).VoD : allChargeRules[i].Explosive.VoD;
                        allChargeRules[i].Explosive.EffectiveEnergy = explosives.Any(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()) ? explosives.First(x => x.ExplosiveName.ToLower() == allChargeRules[i].Explosive.ExplosiveName.ToLower()).EffectiveEnergy : allChargeRules[i].Explosive.EffectiveEnergy;
                    }
                }
            }
            reader.Close();
            conn.Close();
            return allChargeRules;
        }

        /// <summary>
        /// Reads all detonators ordered by type and then name. Any error ends the read, and the
        /// detonators mapped so far are returned.
        /// </summary>
        static public List<Detonator> getDetonators()
        {
            List<Detonator> allDetonators = new List<Detonator>();
            try
			{
				SqlCeConnection conn = getConnectionString();
				conn.Open();
				SqlCeCommand sqlCmd = new SqlCeCommand("select * from Detonators order by type, [name]", conn);
				SqlCeDataReader reader = sqlCmd.ExecuteReader();
				DataTable tbl = new DataTable();
				tbl.Load(reader);
				int rows = tbl.Rows.Count;
				reader = sqlCmd.ExecuteReader();
				if (rows > 0)
				{
					while (reader.Read())
					{

                        Detonator.typeOfDetonator typeOfDetonator = Detonator.typeOfDetonator.DualDelay;
						// Lower-cases the type text in column 1. Unrecognised text falls back to
						// DualDelay, and "electronicdetonator" maps to Electronic.
						switch (reader.GetString(1).ToString().ToLower())
						{
							case "dualdelay":
                                typeOfDetonator = Detonator.typeOfDetonator.DualDelay;
								break;
							case "surfaceconnector":
                                typeOfDetonator = Detonator.typeOfDetonator.SurfaceConnector;
								break;
							case "inholedelay":
                                typeOfDetonator = Detonator.typeOfDetonator.InHoleDelay;
                                break;
                            case "electronicdetonator":
                                typeOfDetonator = Detonator.typeOfDetonator.Electronic;
                                break;
                            case "cord":
                                typeOfDetonator = Detonator.typeOfDetonator.Cord;
                                break;
                        }

                        // Electronic detonators get surface and in-hole times of 0 and the color
                        // white, and their columns 2, 3 and 6 are never read. Every other type
                        // parses the nine-digit color in column 6 three digits per channel, so
                        // "255000000" gives red.
                        allDetonators.Add(new Detonator()
                        {
                            TypeDetonator = typeOfDetonator,
                            TimeSurface = typeOfDetonator == Detonator.typeOfDetonator.Electronic ? 0 : reader.GetDouble(2),
                            TimeInhole = typeOfDetonator == Detonator.typeOfDetonator.Electronic ? 0 : reader.GetDouble(3),
                            Scatter = reader.GetDouble(4),
                            Length = reader.GetDouble(5),
                            Color = typeOfDetonator == Detonator.typeOfDetonator.Electronic ? Color.White : new Color(Convert.ToInt32(reader.GetString(6).Substring(0, 3)),
                                Convert.ToInt32(reader.GetString(6).Substring(3, 3)),
                                Convert.ToInt32(reader.GetString(6).Substring(6, 3))),
                            Name = reader.GetString(7),
                            Price = reader.GetDouble(8),
                            Descount = reader.GetDouble(9),
                            Gramature = reader.GetDouble(10)
                        });
					}
				}
				reader.Close();
				conn.Close();
			}
			catch
			{ }
            return allDetonators;
        }

        /// <summary>
        /// Returns the explosive list used for selection. Index 0 is a "DECK" entry with all-zero
        /// values, followed by the Explosives rows ordered by type and name. After those come
        /// explosives that appear only in charge rules. The two backfill UPDATEs run outside the
        /// try, so their failures reach the caller.
        /// </summary>
        static public List<Explosives> getExplosives()
        {
            // Fills NULL VoD and energy values so that GetDouble on columns 11 and 12 does not
            // fail for older rows.
            execute("update Explosives set VoD = '3000' where VoD is null");
            execute("update Explosives set energy = '2200' where energy is null");
            List<Explosives> allExplosives = new List<Explosives>();
			try
			{
                // The zero-valued "DECK" item is added before any database read, so it is present
                // even when the table is empty or the read fails.
                allExplosives.Add(new Explosives()
                {
                    Crushing = 0,
                    Density = 0,
                    Descount = 0,
                    ExplosiveName = "DECK",
                    Length = 0,
                    Price = 0,
                    Rws = 0,
                    TypeExplosive = Explosives.typeOfExplosive.bulk,
                    Weight = 0,
                    Width = 0,
                    VoD = 0,
                    EffectiveEnergy = 0
                });
				SqlCeConnection conn = getConnectionString();
				conn.Open();
				SqlCeCommand sqlCmd = new SqlCeCommand("select * from Explosives order by explosiveType, explosiveName", conn);
				SqlCeDataReader reader = sqlCmd.ExecuteReader();
				DataTable tbl = new DataTable();
				tbl.Load(reader);
				int rows = tbl.Rows.Count;
				reader = sqlCmd.ExecuteReader();
				if (rows > 0)
				{
					while (reader.Read())
					{
						Explosives.typeOfExplosive term = Explosives.typeOfExplosive.bulk;
						// Unlike getChargeRules, this type match is case-sensitive, so "Bulk" or
						// "BOOSTER" falls back to bulk.
						switch (reader.GetString(3))
						{
							case "bulk":
								term = Explosives.typeOfExplosive.bulk;
								break;
							case "cartridge":
								term = Explosives.typeOfExplosive.cartridge;
								break;
							case "booster":
								term = Explosives.typeOfExplosive.booster;
								break;
						}
						allExplosives.Add(new Explosives()
						{
							Density = reader.GetDouble(2),
							ExplosiveName = reader.GetString(1),
							TypeExplosive = term,
							Length = reader.GetDouble(4),
							Weight = reader.GetDouble(5),
							Width = reader.GetDouble(6),
							Price = reader.GetDouble(7),
							Rws = reader.GetDouble(8),
							Descount = reader.GetDouble(9),
							Crushing = reader.GetDouble(10),
							VoD = reader.GetDouble(11),
							EffectiveEnergy = reader.GetDouble(12)
						});
					}
				}
				reader.Close();
				conn.Close();

                // getChargeRules reads the Explosives catalog again on its own and can throw. Such
                // an error is swallowed here, and the list keeps DECK plus the catalog rows.
                List<ChargeRule> rules = getChargeRules();
                // Keeps only the rules whose explosive name, compared exactly and with case, is
                // not already in the list.
                rules = rules.Where(x => !allExplosives.Any(p => p.ExplosiveName == x.Explosive.ExplosiveName)).ToList();
                for (int i = 0; i < rules.Count; i++)
                {
                    // This re-check is needed because rules can share an explosive. For example,
                    // with two rules both using "Emulsion X" and no catalog row for it, only the
                    // first rule's Explosive object is added.
                    if (!allExplosives.Any(x => x.ExplosiveName == rules[i].Explosive.ExplosiveName))
                    {
                        allExplosives.Add(rules[i].Explosive);
                    }
                }
            }
			catch
			{ }
            return allExplosives;
        }

        /// <summary>
        /// Reads the Explosives table with the same column mapping as getExplosives. It adds no
        /// DECK entry, backfills no NULLs and merges nothing from charge rules. It has no try
        /// block, so a NULL VoD or energy value, or any database error, reaches the caller.
        /// </summary>
        public static List<Explosives> getExplosivesWithoutChargeRule()
        {
            List<Explosives> allExplosives = new List<Explosives>();
            
            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand sqlCmd = new SqlCeCommand("select * from Explosives order by explosiveType, explosiveName", conn);
            SqlCeDataReader reader = sqlCmd.ExecuteReader();
            DataTable tbl = new DataTable();
            tbl.Load(reader);
            int rows = tbl.Rows.Count;
            reader = sqlCmd.ExecuteReader();
            if (rows > 0)
            {
                while (reader.Read())
                {
                    Explosives.typeOfExplosive term = Explosives.typeOfExplosive.bulk;
                    switch (reader.GetString(3))
                    {
                        case "bulk":
                            term = Explosives.typeOfExplosive.bulk;
                            break;
                        case "cartridge":
                            term = Explosives.typeOfExplosive.cartridge;
                            break;
                        case "booster":
                            term = Explosives.typeOfExplosive.booster;
                            break;
                    }
                    allExplosives.Add(new Explosives()
                    {
                        Density = reader.GetDouble(2),
                        ExplosiveName = reader.GetString(1),
                        TypeExplosive = term,
                        Length = reader.GetDouble(4),
                        Weight = reader.GetDouble(5),
                        Width = reader.GetDouble(6),
                        Price = reader.GetDouble(7),
                        Rws = reader.GetDouble(8),
                        Descount = reader.GetDouble(9),
                        Crushing = reader.GetDouble(10),
                        VoD = reader.GetDouble(11),
                        EffectiveEnergy = reader.GetDouble(12)
                    });
                }
            }
            reader.Close();
            conn.Close();
            return allExplosives;
        }

        /// <summary>
        /// Returns the intValue of "nominalDelaySize", or 10 when the row is absent or reading
        /// fails.
        /// </summary>
        static public int getNominalDelaySize()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "nominalDelaySize")
                    {
                        return configs[i].intValue;
                    }
                }
                return 10;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 10;
            }
        }

        /// <summary>
        /// Returns the intValue of "cumulativeDelaySize", or 10 when it is absent or reading fails.
        /// </summary>
        static public int getCumulativeDelaySize()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "cumulativeDelaySize")
                    {
                        return configs[i].intValue;
                    }
                }
                return 10;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 10;
            }
        }

        /// <summary>
        /// Parses the "nominalDelayColor" stringValue as three three-digit channels, in the same
        /// way as getBoreholeChargeColor. It returns black when the row is absent or the text
        /// cannot be parsed.
        /// </summary>
        static public Color getNominalDelayColor()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "nominalDelayColor")
                    {
                        return new Color(Convert.ToInt32(configs[i].stringValue.Substring(0, 3)),
                               Convert.ToInt32(configs[i].stringValue.Substring(3, 3)),
                               Convert.ToInt32(configs[i].stringValue.Substring(6, 3)));
                    }
                }
                return Color.Black;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return Color.Black;
            }
        }

        /// <summary>
        /// Uses the same nine-digit color parsing for "cumulativeDelayColor", and returns black
        /// when the row is absent or the text cannot be parsed.
        /// </summary>
        static public Color getCumulativeDelayColor()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "cumulativeDelayColor")
                    {
                        return new Color(Convert.ToInt32(configs[i].stringValue.Substring(0, 3)),
                               Convert.ToInt32(configs[i].stringValue.Substring(3, 3)),
                               Convert.ToInt32(configs[i].stringValue.Substring(6, 3)));
                    }
                }
                return Color.Black;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return Color.Black;
            }
        }

        /// <summary>
        /// Returns the intValue of "sizeOfConnectors", or 5 when it is absent or reading fails.
        /// </summary>
        static public int getSizeOfConnectors()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "sizeOfConnectors")
                    {
                        return configs[i].intValue;
                    }
                }
                return 5;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 5;
            }
        }

        /// <summary>
        /// Returns the intValue of "holeInfoSize", or 5 when it is absent or reading fails.
        /// </summary>
        static public int getholeInfoSize()
        {
            try
            {
                List<DatabaseDefaultConfiguration> configs = getAllConfigurations();
                DefaultBoreholeConfig config = new DefaultBoreholeConfig();
                for (int i = 0; i < configs.Count; i++)
                {
                    if (configs[i].configName == "holeInfoSize")
                    {
                        return configs[i].intValue;
                    }
                }
                return 5;
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
                return 5;
            }
        }

        /// <summary>
        /// Returns one two-element list per ValidateMacAndCPU row, holding columns 1 and 2, and
        /// skips the id column. It has no try block, so database errors or NULL values reach the
        /// caller.
        /// </summary>
        static public List<List<String>> getMacAndCPU()
        {
            List<List<String>> macAndCPU = new List<List<string>>();
            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand sqlCmd = new SqlCeCommand("select * from ValidateMacAndCPU", conn);
            SqlCeDataReader reader = sqlCmd.ExecuteReader();
            DataTable tbl = new DataTable();
            tbl.Load(reader);
            int rows = tbl.Rows.Count;
            reader = sqlCmd.ExecuteReader();
            if (rows > 0)
            {
                while (reader.Read())
                {
                    List<String> content = new List<string>() { reader.GetString(1), reader.GetString(2) };
                    macAndCPU.Add(content);
                }
            }
            reader.Close();
            conn.Close();
            return macAndCPU;
        }

        /// <summary>
        /// Maps AccessControl rows to accessControlStruct from columns 0 to 3. Unlike most readers
        /// here, a failure discards the rows already read and returns an empty list.
        /// </summary>
        static public List<accessControlStruct> getAllAccessConntrol()
        {
            try
            {
                List<accessControlStruct> allControls = new List<accessControlStruct>();
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from AccessControl", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        allControls.Add(new accessControlStruct()
                        {
                            index = reader.GetInt32(0),
                            usuario = reader.GetString(1),
                            localData = reader.GetString(2),
                            tempo = reader.GetInt32(3)
                        });
                    }
                }
                reader.Close();
                conn.Close();
                return allControls;
            }
            catch { return new List<accessControlStruct>(); }
        }

        /// <summary>
        /// Returns the recent-document entries, newest id first. Opening the connection happens
        /// outside the try, so a missing or locked database throws to the caller. A failure after
        /// opening closes the connection and returns the entries gathered so far.
        /// </summary>
        static public List<RecentDocuments> getAllRecentDocuments()
		{
            List<RecentDocuments> allHashRecent = new List<RecentDocuments>();

            SqlCeConnection conn = getConnectionString();
            conn.Open();
            try
            {
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from recentDocuments order by id desc", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        allHashRecent.Add(new RecentDocuments()
                        {
                            fileName = reader.GetString(1),
                            fileAddress = reader.GetString(2),
                            fileDate = reader.GetString(3),
                            fileHour = reader.GetString(4)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
            return allHashRecent;
		}

        /// <summary>
        /// Builds the list of drilling types offered to the user. It loads the drilling table, then
        /// reconciles it with the Drilling of each borehole on Main's current terrain. Types that
        /// exist only on boreholes are added under a unique name, and boreholes that have no type
        /// yet are given one. Any exception stops the work, and the partial list is still filtered
        /// and returned.
        /// </summary>
        static public List<Drilling> getDrillingFromDB(Main Main)
		{
			List<Drilling> drillings = new List<Drilling>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from drilling order by [diameter]", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        drillings.Add(new Drilling()
                        {
                            Diameter = reader.GetInt32(1),
                            Price = reader.GetDouble(2),
                            Name = reader.GetString(3)
                        });
                    }
                }
                reader.Close();
                conn.Close();


                // This loop changes the boreholes themselves: names may be changed and Drilling
                // references replaced, so the terrain is altered as a side effect of this read.
                foreach (Borehole borehole in Main.getTerrain().BoreholesList)
                {
                    // A borehole whose Drilling name is "" is skipped entirely. The name "0" marks
                    // a borehole with no type assigned, which the else branch handles by diameter.
                    if (borehole.Drilling.Name != "" && borehole.Drilling.Name != "0")
                    {
                        // Drilling.areEquals decides whether the borehole's type already exists in
                        // the database list. When no entry matches, the borehole's type is added
                        // under a name no other entry uses.
                        if (!drillings.Any( x => Drilling.areEquals(x, borehole.Drilling)))
                        {
                            String backup = borehole.Drilling.Name;
                            // The suffix counter starts at 2. If "Rig A" is already taken by an
                            // entry with different values, the name becomes "Rig A(2)", then "Rig
                            // A(3)" if that is also taken, and so on.
                            int i = 2;
                            while (drillings.Any(x => x.Name == backup))
                            {
                                backup = borehole.Drilling.Name + "(" + i + ")";
                                i++;
                            }
                            if (backup != "")
                            {
                                borehole.Drilling.Name = backup;
                                // The list receives the borehole's own Drilling instance, so the
                                // borehole keeps the renamed type.
                                drillings.Add(borehole.Drilling);
                            }
                        }
                    }
                    else if(borehole.Drilling.Name == "0")
                    {
                        // Reuses the first database type with a matching diameter. The comparison
                        // scales borehole.Diameter by 1000 and truncates it, as the new-type branch
                        // below does, so both branches treat Diameter in the same units.
                        if(drillings.Any( x => x.Diameter == (int)(borehole.Diameter * 1000)))
                        {
                            borehole.Drilling = drillings.First( x => x.Diameter == (int)(borehole.Diameter * 1000));
                        }
                        else
                        {
                            // With no database type of this diameter, a new type is made with a
                            // truncated millimetre diameter and price 0. For example, a Diameter
                            // of 0.1143 gives 114 and the name "114 mm", or "114 mm(2)" if that
                            // name is already taken.
                            Drilling newDrill = new Drilling()
                            {
                                Diameter = (int)(borehole.Diameter * 1000)
                            };
                            String drillName = ((int)(borehole.Diameter * 1000)).ToString() + " mm";
                            int i = 2;
                            String newName = drillName;
                            while (drillings.Any(x => x.Name == newName))
                            {
                                newName = drillName + "(" + i + ")";
                                i++;
                            }
                            newDrill.Price = 0;
                            newDrill.Name = newName;
                            // The borehole and the list each receive the result of a separate
                            // getCopy call, rather than the same newDrill reference.
                            borehole.Drilling = newDrill.getCopy();
                            drillings.Add(newDrill.getCopy());
                        }
                    }
                }
            }
            catch
            { }

			// Only entries with a positive Diameter are returned, so both database rows and
			// borehole-derived types with a diameter of 0 or less are left out.
			return drillings.Where(x => x.Diameter > 0).ToList();
		}

        /// <summary>
        /// Maps each attenuationLaw row to a PpvClass with Name, K, Alpha and Beta taken from
        /// columns 1 to 4. Errors end the read, and the laws mapped so far are returned.
        /// </summary>
        static public List<PpvClass> getAttenuationLaws(Main Main)
        {
            List<PpvClass> ppvMethods = new List<PpvClass>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from attenuationLaw", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        ppvMethods.Add(new PpvClass()
                        {
                            Name = reader.GetString(1),
                            K = reader.GetDouble(2),
                            Alpha = reader.GetDouble(3),
                            Beta = reader.GetDouble(4)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            { }

            return ppvMethods;
        }

        /// <summary>
        /// Loads the monitored structures. It first backfills NULL ace/freq with 200 and 5 and NULL
        /// cx/cy with 0, so that the typed getters below can read older rows. The two UPDATEs run
        /// outside the try, but the read itself swallows errors and returns the partial list.
        /// </summary>
        static public List<Structure> getAllStructures(Main Main)
        {
            List<Structure> allStructures = new List<Structure>();

            execute("update structure set ace = 200, freq = 5 where ace is null");
            execute("update structure set cx = 0, cy=0 where cx is null");
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from structure", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        // The column order is not the property order: 9 to 12 feed the Finland PPV
                        // calculator, 13 and 14 are Cx and Cy, and 15 is a nonzero flag for
                        // UseValueBasedG. Column 7 is converted to a color by
                        // generalFunctions.stringToColor.
                        allStructures.Add(new Structure(Main)
                        {
                            Id = reader.GetInt32(0),
                            Name = reader.GetString(1),
                            X = reader.GetDouble(2),
                            Y = reader.GetDouble(3),
                            Latitude = reader.GetDouble(4),
                            Logitude = reader.GetDouble(5),
                            Ppv = reader.GetDouble(6),
                            Color = WinFormsGraphicsDevice.Class.General_Class.generalFunctions.stringToColor(reader.GetString(7)),
                            Valid = Convert.ToBoolean(reader.GetInt32(8)),
                            PpvFinlandCalculator = new PPVFinlandCalculator()
                            {
                                Fk = reader.GetDouble(9),
                                V1 = reader.GetInt32(10),
                                Ace = reader.GetDouble(11),
                                Freq = reader.GetDouble(12),
                                UseValueBasedG = reader.GetInt32(15) != 0
                            },
                            Cx = reader.GetDouble(13),
                            Cy = reader.GetDouble(14)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch (Exception)
            { }

            return allStructures;
        }


        /// <summary>
        /// Returns the database rock types merged with Main's in-memory list, and makes sure
        /// Main.RockProperties appears in the result. If no entry matches the current rock, it is
        /// added under a unique name to both the result and Main.ListRockProperties, and
        /// Main.RockProperties may be renamed. Any exception stops the work, and the partial list
        /// is returned.
        /// </summary>
        static public List<RockProperties> getRockProperties(Main Main)
        {
            List<RockProperties> allRockProperties = new List<RockProperties>();
            
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();

                // These backfills run through execute on separate connections while conn is
                // already open, and they fill NULL dynamic-property columns before they are read
                // with GetDouble.
                execute("update geomechanical set compressiveStrength = '241' where compressiveStrength is null");
                execute("update geomechanical set confined = '4.2' where confined is null");
                execute("update geomechanical set tensile = '39.3' where tensile is null");
                execute("update geomechanical set poisson = '0.25' where poisson is null");

                SqlCeCommand sqlCmd = new SqlCeCommand("select * from geomechanical order by [name]", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        allRockProperties.Add(new RockProperties(Main)
                        {
                            RockName = reader.GetString(1),
                            Density = reader.GetDouble(2),
                            Compressive = reader.GetInt32(3),
                            Young = reader.GetInt32(4),
                            RockFactor = reader.GetDouble(5),
                            DynamicCompresive = reader.GetDouble(6),
                            DynamicConfined = reader.GetDouble(7),
                            DynamicTensile = reader.GetDouble(8),
                            PoissonsRatios = reader.GetDouble(9),
                        });
                    }
                }
                reader.Close();
                conn.Close();

                bool exists = false;
                // The merge only happens when none of Main's rocks shares a name with a database
                // rock. If even one name matches, none of Main's other rocks are added.
                if (!Main.ListRockProperties.Any(x => allRockProperties.Any(p => p.RockName == x.RockName)))
                {
                    allRockProperties.AddRange(Main.ListRockProperties.Where(x => !allRockProperties.Any(p => p.RockName == x.RockName)).ToList());
                }

                for (int i = 0; i < allRockProperties.Count; i++)
                {
                    // A match needs the same name, ignoring case, and numeric fields within 0.01
                    // of each other: Compressive, Density, Young, RockFactor, DynamicConfined,
                    // DynamicTensile and PoissonsRatios. DynamicCompresive is not part of this
                    // comparison.
                    if (allRockProperties[i].RockName.ToLower() == Main.RockProperties.RockName.ToLower() && Math.Abs(allRockProperties[i].Compressive - Main.RockProperties.Compressive) < 0.01 && Math.Abs(allRockProperties[i].Density - Main.RockProperties.Density) < 0.01 && Math.Abs(allRockProperties[i].Young - Main.RockProperties.Young) < 0.01 && Math.Abs(allRockProperties[i].RockFactor - Main.RockProperties.RockFactor) < 0.01 && Math.Abs(allRockProperties[i].Compressive - Main.RockProperties.Compressive) < 0.01 && Math.Abs(allRockProperties[i].DynamicConfined - Main.RockProperties.DynamicConfined) < 0.01 && Math.Abs(allRockProperties[i].DynamicTensile - Main.RockProperties.DynamicTensile) < 0.01 && Math.Abs(allRockProperties[i].PoissonsRatios - Main.RockProperties.PoissonsRatios) < 0.01)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // A rock whose name is taken by an entry with different values is renamed with
                    // the first free suffix starting at 2. For example, "Granite" with
                    // "Granite(2)" already present becomes "Granite(3)", and Main.RockProperties
                    // takes that new name.
                    if (allRockProperties.Any(x => x.RockName.ToLower() == Main.RockProperties.RockName.ToLower()))
                    {
                        String name = Main.RockProperties.RockName;
                        int cont = 2;
                        while (allRockProperties.Any(x => x.RockName.ToLower() == name.ToLower() + "(" + cont.ToString() + ")"))
                        {
                            cont++;
                        }
                        name = name + "(" + cont.ToString() + ")";
                        Main.RockProperties.RockName = name;
                    }
                    allRockProperties.Add(new RockProperties(Main)
                    {
                        RockName = Main.RockProperties.RockName,
                        Compressive = Main.RockProperties.Compressive,
                        Density = Main.RockProperties.Density,
                        RockFactor = Main.RockProperties.RockFactor,
                        Young = Main.RockProperties.Young,
                        PoissonsRatios = Main.RockProperties.PoissonsRatios,
                        DynamicTensile = Main.RockProperties.DynamicTensile,
                        DynamicConfined = Main.RockProperties.DynamicConfined,
                        DynamicCompresive = Main.RockProperties.DynamicCompresive
                    });
                    // Adding the same instance to Main.ListRockProperties lets later calls find
                    // this rock through the merge step.
                    Main.ListRockProperties.Add(allRockProperties.Last());
                }
            }
            catch(Exception)
            { }

            // Entries with an empty RockName are dropped from the returned list, although
            // Main.ListRockProperties is not changed.
            if (allRockProperties.Count > 0)
            {
                allRockProperties = allRockProperties.Where(x => x.RockName != "").ToList();
            }

            return allRockProperties;
        }

        /// <summary>
        /// Reads the geomechanical table with the same column mapping as getRockProperties. It has
        /// no NULL backfill, no merge with Main and no change to Main, and it returns the rows read
        /// before any error.
        /// </summary>
        static public List<RockProperties> getRockPropertiesOnlyFromDB(Main Main)
        {
            List<RockProperties> allRockProperties = new List<RockProperties>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from geomechanical order by [name]", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        allRockProperties.Add(new RockProperties(Main)
                        {
                            RockName = reader.GetString(1),
                            Density = reader.GetDouble(2),
                            Compressive = reader.GetInt32(3),
                            Young = reader.GetInt32(4),
                            RockFactor = reader.GetDouble(5),
                            DynamicCompresive = reader.GetDouble(6),
                            DynamicConfined = reader.GetDouble(7),
                            DynamicTensile = reader.GetDouble(8),
                            PoissonsRatios = reader.GetDouble(9),
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            { }

            return allRockProperties;
        }

        /// <summary>
        /// Treats the decimal digits of the user's Type as permission flags indexed from the left.
        /// For example, with Type 1011, position 1 gives false and position 2 gives true. Because
        /// an int drops leading zeros, the first digit is always the first nonzero one. A position
        /// past the last digit, or any error, gives false.
        /// </summary>
        static public bool gerUserPermits(int position)
        {
            try
            {
                if (getSystemUser().Type.ToString().Substring(position, 1) == "1")
                { return true; }
                else
                { return false; }
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Maps serverInvitations rows to WebMessagesInvitation, skipping column 0 and taking
        /// idServer from column 1. Errors end the read, and the invitations mapped so far are
        /// returned.
        /// </summary>
        static public List<WebMessagesInvitation> getAllServerInvitation(Main Main)
        {
            List<WebMessagesInvitation> allServerInvitation = new List<WebMessagesInvitation>();
            try
            {
                SqlCeConnection conn = getConnectionString();
                conn.Open();
                SqlCeCommand sqlCmd = new SqlCeCommand("select * from serverInvitations", conn);
                SqlCeDataReader reader = sqlCmd.ExecuteReader();
                DataTable tbl = new DataTable();
                tbl.Load(reader);
                int rows = tbl.Rows.Count;
                reader = sqlCmd.ExecuteReader();
                if (rows > 0)
                {
                    while (reader.Read())
                    {
                        allServerInvitation.Add(new WebMessagesInvitation()
                        {
                            idServer = reader.GetInt32(1),
                            ProjectName = reader.GetString(2),
                            Owner = reader.GetString(3),
                            InviteDate = reader.GetString(4)
                        });
                    }
                }
                reader.Close();
                conn.Close();
            }
            catch
            { }

            return allServerInvitation;
        }

        /// <summary>
        /// Loads the extra cost items from columns 0 to 3. Every item starts with Use set to false,
        /// so selection is not read from the database. Errors end the read, and the items mapped so
        /// far are returned.
        /// </summary>
        static public List<ExtraCosts> getAllExtraCosts()
		{
			List<ExtraCosts> allExtraCosts = new List<ExtraCosts>();
			try
			{
				SqlCeConnection conn = getConnectionString();
				conn.Open();
				SqlCeCommand sqlCmd = new SqlCeCommand("select * from extracosts", conn);
				SqlCeDataReader reader = sqlCmd.ExecuteReader();
				DataTable tbl = new DataTable();
				tbl.Load(reader);
				int rows = tbl.Rows.Count;
				reader = sqlCmd.ExecuteReader();
				if (rows > 0)
				{
					while (reader.Read())
					{
						allExtraCosts.Add(new ExtraCosts()
						{
							Id = reader.GetInt32(0),
							Description = reader.GetString(1),
							Price = reader.GetDouble(2),
							Qty = reader.GetInt32(3),
                            Use = false
						});
					}
				}
				reader.Close();
				conn.Close();
			}
			catch
			{ }

			return allExtraCosts;
        }
    }
}
