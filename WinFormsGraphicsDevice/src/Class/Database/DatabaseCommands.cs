/*
 * Brings the local SQL Server Compact database up to date at start-up by running numbered
 * maintenance steps, each meant to run once. prepareDatabase runs the embedded schema script when
 * the database file is absent and then calls executeCommand, which hands codes 1 to 48 to
 * myCommand in ascending order. myCommand looks for the code in the DatabaseCommands table and
 * skips the step if it finds a row. Otherwise it runs the step's statements and then inserts a row
 * for the code. Every raw statement goes through execute, which opens a new connection from
 * getConnectionString, runs that one statement and closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.Database
{
    /// <summary>
    /// Holds no state: every member is static, and the DatabaseCommands table in the database file
    /// is the only record of which steps have run.
    /// </summary>
    public class DatabaseCommands
    {

        #region Database comands
        /// <summary>
        /// Returns a connection that is not yet open, so each caller must Open it and Close it.
        /// Each call builds a new connection object to the same file.
        /// </summary>
        static SqlCeConnection getConnectionString()
        {
            SqlCeConnection connection;
            string localApplicationPath;

            // The file sits in an O-jalnetra folder under the current user's local application
            // data, so every Windows user has a separate database. prepareDatabase builds the same
            // path with Path.Combine, so both places must change together.
            localApplicationPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\database.sdf";

            //asignamos la cadena de acceso
            connection = new SqlCeConnection("Data Source = " + localApplicationPath + "; Password=<DATABASE_PASSWORD>");
            return connection;
        }
        /// <summary>
        /// Runs one statement that returns no rows, such as DDL, insert, update or delete, on its
        /// own short-lived connection. A step with several statements therefore opens and closes
        /// the connection once per statement, and the statements do not share a transaction.
        /// </summary>
        static void execute(string sql)
        {
            SqlCeConnection connection;
            connection = getConnectionString();
            connection.Open();
            SqlCeCommand cmd = new SqlCeCommand(sql, connection);
            cmd.ExecuteNonQuery();
            connection.Close();

        }
        #endregion
        /// <summary>
        /// Called once at start: creates database.sdf from the schema shipped inside the program
        /// (database.sql, one statement per ';') when the file is missing, then runs the numbered
        /// steps that the DatabaseCommands table does not yet record.
        /// </summary>
        public static void prepareDatabase()
        {
            // The folder and file name here must match the path that getConnectionString builds,
            // or the schema would be checked in one place and used in another.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "O-jalnetra");
            if (!File.Exists(Path.Combine(folder, "database.sdf")))
            {
                // CreateDirectory does nothing when the folder already exists, so this is also
                // correct when only the file is missing.
                Directory.CreateDirectory(folder);
                string schema;
                // Reads the schema from a resource embedded in the assembly, so the script ships
                // inside the program. The resource name must match the script's default namespace
                // and file name exactly.
                using (StreamReader reader = new StreamReader(typeof(DatabaseCommands).Assembly.GetManifestResourceStream("WinFormsGraphicsDevice.Class.Database.database.sql")))
                {
                    schema = reader.ReadToEnd();
                }
                // The script is cut on every ';', so no statement in it may contain a ';' inside a
                // string literal, or that statement would be cut in two and both halves would
                // fail.
                foreach (string statement in schema.Split(';'))
                {
                    // Skips empty or whitespace-only pieces, such as the text after the final ';'
                    // or blank lines between statements.
                    if (statement.Trim() != "")
                    {
                        DatabaseCommands.execute(statement);
                    }
                }
            }
            // Runs on every start, not only after the schema is created, so an existing database
            // also receives any step it has not recorded yet.
            DatabaseCommands.executeCommand();
        }
        /// <summary>
        /// The calls run in ascending order, and later steps depend on that order. For example, on
        /// a new database step 11 inserts importBoreholesColumnes and step 40 then deletes it, so
        /// the setting ends up absent. myCommand swallows its own errors, so a failing step does
        /// not stop the steps after it. To add a step, add a case and a call here with an unused
        /// code. A code that is already recorded is never run again on an existing database.
        /// </summary>
        public static void executeCommand()
        {
            DatabaseCommands.myCommand(1); //update database
            DatabaseCommands.myCommand(2); //electric explosives
            DatabaseCommands.myCommand(3); //configuration table deleting old settings and inserting the new one for windows compatibility
            DatabaseCommands.myCommand(4); //clean chargerule table
            DatabaseCommands.myCommand(5); //clean explosives and add new ones
            DatabaseCommands.myCommand(6); //configuration table for ConfirmLengthBoreholesLaser y ConfirmLengthBoreholes
            DatabaseCommands.myCommand(7); //configuration table for own diameter radius
            DatabaseCommands.myCommand(8); //configuration table for sideBarInfo
            DatabaseCommands.myCommand(9); //configuration table for bench solid triangulation
            DatabaseCommands.myCommand(10);//configuration table for borehole info radio
            DatabaseCommands.myCommand(11);//configuration table for import parameters
            DatabaseCommands.myCommand(12);//configuration table for last values typed
            DatabaseCommands.myCommand(13);//configuration table for the company logo address
            DatabaseCommands.myCommand(14);//configuration table for gridInterval
            DatabaseCommands.myCommand(15);//configuration table for showGrid
            DatabaseCommands.myCommand(16); // default geomechanical rock
            DatabaseCommands.myCommand(17);// run for update some default values
            DatabaseCommands.myCommand(18);
            DatabaseCommands.myCommand(19);// attenuation law with zone
            DatabaseCommands.myCommand(20);
            DatabaseCommands.myCommand(21);
            DatabaseCommands.myCommand(22);
            DatabaseCommands.myCommand(23);
            DatabaseCommands.myCommand(24);
            DatabaseCommands.myCommand(25);
            DatabaseCommands.myCommand(26);
            DatabaseCommands.myCommand(27);
            DatabaseCommands.myCommand(28);
            DatabaseCommands.myCommand(29);
            DatabaseCommands.myCommand(30);
            DatabaseCommands.myCommand(31);
            DatabaseCommands.myCommand(32);
            DatabaseCommands.myCommand(33);
            DatabaseCommands.myCommand(34);
            DatabaseCommands.myCommand(35);
            DatabaseCommands.myCommand(36);
            DatabaseCommands.myCommand(37);
            DatabaseCommands.myCommand(38);
            DatabaseCommands.myCommand(39);
            DatabaseCommands.myCommand(40);
            DatabaseCommands.myCommand(41);
            DatabaseCommands.myCommand(42);
            DatabaseCommands.myCommand(43);
            DatabaseCommands.myCommand(44);
            DatabaseCommands.myCommand(45);
            DatabaseCommands.myCommand(46);
            DatabaseCommands.myCommand(47);
            DatabaseCommands.myCommand(48);


        }
        /// <summary>
        /// Runs step code at most once per database. It reads the DatabaseCommands rows with this
        /// codeCommand, returns at once if any exist, and otherwise runs the matching case. Only
        /// after the case finishes does it insert a (code, 1) row. Any exception is caught, so the
        /// row is not written and the step is tried again on the next start. Statements the step
        /// ran before the failure stay applied, because each execute call commits on its own.
        /// </summary>
        public static void myCommand(Int32 code)
        {
            try
            {
                SqlCeConnection connection;
                connection = getConnectionString();
                connection.Open();
                // The code is an Int32 turned into text, so the query can only contain digits
                // here.
                SqlCeCommand command = new SqlCeCommand("select * from DatabaseCommands where codeCommand = " + code.ToString(), connection);
                SqlCeDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                // Loads the rows into a DataTable only to count them. A code that has been
                // recorded once gives a count of 1 or more.
                dt.Load(reader);
                int rows;
                rows = dt.Rows.Count;

                reader = command.ExecuteReader();

                // Trace for code 5: on the first start no row exists, so rows is 0 and the
                // explosives reset below runs, followed by the insert of (5,1). On every later
                // start rows is 1 and the method returns here.
                if (rows > 0)
                {
                    reader.Close();
                    connection.Close();
                    return;
                }
                reader.Close();
                connection.Close();
                // Clears any row with this code before running the step, so that after a
                // successful run the table holds only the single row inserted at the end.
                DatabaseCommands.execute("delete from DatabaseCommands where codeCommand = " + code.ToString());
                // A code with no matching case, such as 35, runs no statement but is still
                // recorded as done by the insert after the switch.
                switch (code)
                {
                    case 1: //update Database
                    case 2: //electric explosives
                    case 5: //cleaning table and inserting default explosives
                        // Codes 1, 2 and 5 share this body. On a new database it runs three times
                        // in a row, and each run deletes every explosive before inserting the same
                        // four, so the table ends with exactly four rows. Step 31 and the
                        // charge-rule cleanup in step 23 match explosives by name, so these names
                        // matter.
                        DatabaseCommands.execute("delete from Explosives");
                        DatabaseCommands.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount]) values ('Emulsion 1,25','1.25','bulk','0.5','3','1','0','100','0')");
                        DatabaseCommands.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount]) values ('Anfo 0,8','0.8','bulk','0.5','3','1','0','100','0')");
                        DatabaseCommands.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount]) values ('Booster 450','1.1','booster','0.23','0.45','0.05','0','100','0')");
                        DatabaseCommands.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount]) values ('Cartridge 3Kg','1.2','cartridge','0.5','3','0.1','0','100','0')");
                        break;

                    case 3: //configuration table deleting old settings and inserting the new one for windows compatibility
                        // Configuration rows carry their value in one of three columns,
                        // stringValue, floatValue or intValue. Each insert fills the column its
                        // setting uses and leaves the others empty or zero.
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('profileSelection','','',1)");
                        break;
                    case 4: //clean chargerule table
                        DatabaseCommands.execute("delete from chargeRule");
                        break;
                    case 6: //configuration table for ConfirmLengthBoreholesLaser y ConfirmLengthBoreholes
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('ConfirmLengthBoreholesLaser','','',1)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('ConfirmLengthBoreholes','','',1)");
                        break;
                    case 7: //configuration table for own diameter radius
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('DiameterChoose','','',0)");
                        break;
                    case 8: //configuration table for sidebarinfo
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('sideBarInfo','100000111111111111111010011111111111111111111110000','',0)");
                        break;
                    case 9: //configuration table for bench solid triangulation
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('benchSolidTriangulation','','',0)");
                        break;
                    case 10://configuration table for borehole info radio
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('boreholeInfoRadio','','10',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('boreholeInfoVAngle','','90',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('boreholeInfoHAngle','','0',0)");
                        break;
                    case 11://configuration table for import parameters
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('importBoreholesColumnes','00000000000','',0)");
                        break;
                    case 12://configuration table for last values typed
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastSiteName','','',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastCountry','','',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastLocation','','',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastShotfirer','','',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastDBResponsible','','',0)");
                        // lastRockDensity starts with 2.7 in floatValue, while the other
                        // remembered values start with empty text.
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('lastRockDensity','','2.7',0)");
                        break;
                    case 13: //configuration table for the company logo address
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('companyLogoAddress','','',0)");
                        break;
                    case 14: //configuration table for gridInterval()
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('gridInterval','','10',0)");
                        break;
                    case 15: //configuration table for showGrid()
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('showGrid','','0',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('colorGrid','000000000','0',0)");
                        break;
                    case 16: // default geomechanical rock
                        DatabaseCommands.execute("insert into geomechanical([name],[density],[compressive],[young],[rockFactor]) values ('Granite','2.5',150,50,'10')");
                        break;
                    case 17://run for update some default values
                        DatabaseCommands.execute("insert into drilling([diameter],[cost]) values (102,'7')");
                        break;
                    case 18://adding new parameters k alpha beta for the blasting predictor
                        // Inserts one named set of k, alpha and beta values for the attenuationLaw
                        // table.
                        DatabaseCommands.execute("insert into attenuationLaw([name],[k],[alpha],[beta]) values ('Best Fit','1140','0.8','-1.6')");
                        break;
                    case 19: //configuration file for update attenuation law with zone
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('attenuationUseNorth','','',1)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('attenuationZone','','',29)");
                        break;
                    case 20: //configuration file for update stemming 
                        // Inserts two rows that share the configName chargelimits but have
                        // different stringValue and floatValue, so code that reads this setting
                        // must expect more than one row.
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('chargelimits','255255255','10',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('chargelimits','255000000','100',0)");
                        break;
                    case 21: //configuration file for update electronic price
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('electronicprice','','10',0)");
                        break;
                    case 22: //Updating default values for the descount from detonators
                        // Steps 22, 24, 25, 26, 28, 38 and 39 fill in only the cells that are
                        // null, so values that users have already entered are kept.
                        DatabaseCommands.execute("update Detonators set descount = '0.0' where descount is  null");
                        break;
                    case 23: //Removing charge rules with explosives that now does not exist so it does not crash the application
                        // The step has its own try/catch, so an error while reading or removing
                        // rules is ignored and the step is still recorded as done. It is not
                        // retried.
                        try
                        {
                            // Combines three lists: the explosives returned by
                            // getExplosivesWithoutChargeRule, the rules whose Explosive is set,
                            // and the rules whose Explosive is null.
                            List<Class.Elements_Class.Explosives> explosives = DatabaseExtraction.getExplosivesWithoutChargeRule();
                            IEnumerable<ChargeRule> rulesWithExplosive = DatabaseExtraction.getChargeRules().Where(x => x.Explosive != null);
                            IEnumerable<ChargeRule> rules = DatabaseExtraction.getChargeRules().Where(x => x.Explosive == null);

                            if (rulesWithExplosive.Count() > 0)
                            {
                                // For each listed explosive whose name appears in at least one
                                // rule, every rule that uses that name is removed by rule name.
                                // Example: rules A using ExpX and A using ExpY, with ExpX in the
                                // list, lead to the removal of rule A.
                                for (int i = 0; i < explosives.Count; i++)
                                {
                                    string s = explosives[i].ExplosiveName;
                                    if (rulesWithExplosive.Any(x => x.Explosive.ExplosiveName == s))
                                    {
                                        // Only the rules that matched this name are collected here;
                                        // rulesWithExplosive keeps every rule for later loop iterations.
                                        List<ChargeRule> matched = rulesWithExplosive.Where(x => x.Explosive.ExplosiveName == s).ToList();
                                        // Distinct keeps each rule name once, so
                                        // eliminateChargeRule is called once per name even when a
                                        // rule has several rows.
                                        List<string> rulenames = matched.Select(x => x.RuleName).ToList().Distinct().ToList();

                                        for (int j = 0; j < rulenames.Count; j++)
                                        {
                                            DatabaseUpdate.eliminateChargeRule(rulenames[j]);
                                        }
                                    }
                                }
                            }
                            // Rules whose Explosive is null are removed by name too, so no rule is
                            // left without an explosive.
                            if (rules.Count() > 0)
                            {
                                List<string> rulenames = rules.Select(x => x.RuleName).ToList().Distinct().ToList();

                                for (int j = 0; j < rulenames.Count; j++)
                                {
                                    DatabaseUpdate.eliminateChargeRule(rulenames[j]);
                                }
                            }
                        }
                        catch
                        {

                        }
                        break;
                    case 24:
                        // Errors are ignored here as well, so step 24 is recorded as done even if
                        // the update fails.
                        try
                        {
                            DatabaseCommands.execute("update chargeRule set expCrushing = '0.0' where expCrushing is  null");
                        }
                        catch
                        {
                        }
                        break;
                    case 25://Updating default values for the descount from Explosive
                        DatabaseCommands.execute("update Explosives set descount = '0.0' where descount is  null");
                        break;
                    case 26://Updating default values for the crushing from Explosive
                        DatabaseCommands.execute("update Explosives set crushing = '0.0' where crushing is  null");
                        break;
                    case 27: // add column for stemming first color
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('firstrowstemmingcolor','00000000000','',0)");
                        break;
                    case 28://Updating default values for the RWS from Explosive
                        DatabaseCommands.execute("update Explosives set rws = 100 where rws is null");
                        break;
                    case 29: //new configurations for relief offset for burden and tolerances
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('idealBurdenBorehole','','3',0)");
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('toleranceBorehole','','20',0)");
                        break;
                    case 30: //new configurations for crest and toe size tolerances
                        DatabaseCommands.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('crestandtoesize','','0.1',0)");
                        break;
                    case 31: // change DECK name explosive to DECK2 because os forbidden characters
                        // Renames the explosive in both Explosives and chargeRule, so rules that
                        // refer to it by expName still match the explosive after the change.
                        DatabaseCommands.execute("update Explosives set explosiveName = 'DECK2' where explosiveName = 'DECK'");
                        DatabaseCommands.execute("update chargeRule set expName = 'DECK2' where expName = 'DECK'");
                        break;
                    case 32:
                        // Copies each drilling row's diameter into its name column. The statement
                        // has no where clause, so it applies to every row.
                        DatabaseCommands.execute("update drilling set name = [diameter]");
                        break;
                    case 33:
                        DatabaseInserction.updateMacAndCPU();
                        break;
                    case 34:
                        // Sets gramature to 0 on every detonator. Existing values are overwritten
                        // too, because the statement has no null check.
                        DatabaseCommands.execute("update Detonators set gramature = '0'");
                        break;
                    // Steps 36 and 37 run the same delete. When 37 follows 36 it matches no rows,
                    // which has no effect.
                    case 36:
                        DatabaseCommands.execute("delete from json where name = 'printOptions'");
                        break;
                    case 37:
                        DatabaseCommands.execute("delete from json where name = 'printOptions'");
                        break;
                    case 38:
                        DatabaseCommands.execute("update geomechanical set compressiveStrength = '241' where compressiveStrength is null");
                        DatabaseCommands.execute("update geomechanical set confined = '4.2' where confined is null");
                        DatabaseCommands.execute("update geomechanical set tensile = '39.3' where tensile is null");
                        DatabaseCommands.execute("update geomechanical set poisson = '0.25' where poisson is null");
                        break;
                    case 39:
                        DatabaseCommands.execute("update Explosives set VoD = '3000' where VoD is null");
                        break;
                    case 40:
                        // Removes the importBoreholesColumnes setting that step 11 inserts.
                        DatabaseCommands.execute("delete from Configurations where configName = 'importBoreholesColumnes'");
                        break;
                    case 41:
                        // Stores the server address setting through DatabaseUpdate instead of a
                        // raw insert.
                        DatabaseUpdate.updateConfiguration("serverAddress", 0, "https://server.blastdesign.example", 0);
                        break;
                    case 42:
                        DatabaseCommands.execute("delete from ErrorControl");
                        break;
                    case 43: //aspect ratio
                        DatabaseUpdate.updateConfiguration("lineAspect",1,"",0);
                        break;
                    case 44: //api google key
                        DatabaseUpdate.updateConfiguration("apigoogle", 0, "", 0);
                        break;
                    case 45: //update triangulation limit
                        // Reads all configurations and lowers triangulationPoints only when the
                        // setting exists.
                        List<DatabaseDefaultConfiguration> configurations = DatabaseExtraction.getAllConfigurations();
                        if (configurations.Any(x => x.configName == "triangulationPoints"))
                        {
                            DatabaseDefaultConfiguration ddc = configurations.First(x => x.configName == "triangulationPoints");
                            // Example: a stored intValue of 450000 becomes 300000, while 350000 is
                            // left unchanged. If no triangulationPoints row exists, nothing is
                            // written, but the step is still recorded.
                            if(ddc.intValue >= 400000)
                            {
                                DatabaseUpdate.updateConfiguration("triangulationPoints", 300000, "", 0);
                            }
                        }
                        break;
                    case 46:
                        DatabaseUpdate.updateConfiguration("showNominalDelayOnly", 0,"",0);
                        break;
                    case 47:
                        // Steps 47 and 48 clear a credentials value in the application's user
                        // settings, not in the database. Save writes it to the settings store.
                        // Because the record of these steps is kept in the database, a newly
                        // created database runs them again and clears the value again.
                        Settings.Default.MelbemexCredentials = "";
                        Settings.Default.Save();
                        break;
                    case 48:
                        Settings.Default.MelbemexCredentials = "";
                        Settings.Default.Save();
                        break;



                }
                // Reached only when the case finished without throwing. This row is what makes the
                // check at the top of the method skip the step on later starts.
                DatabaseCommands.execute("insert into DatabaseCommands(codeCommand,executed) values(" + code.ToString() + ",1)");

            }
            catch
            {
            }
        }
    }
}
