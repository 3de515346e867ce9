/*
 * Writes records into a local SQL Server Compact database file through static helper methods that
 * share no state except that file. Every method funnels its SQL through one of the two execute
 * overloads, and each call opens and closes its own connection from getConnectionString. Free text
 * such as names is passed as @p0, @p1… parameters, while numbers are formatted by doubleToDatabase
 * and spliced into the statement text as dot-decimal strings. Several methods delete rows before
 * inserting to keep a single current row, and the minimumOf methods seed default rows when a type
 * is missing. Most methods catch every exception and either return false or return nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.Database
{
    /// <summary>
    /// Simple pair that links a borehole type to a color, with no behaviour of its own.
    /// </summary>
    public class typeOfBoreholeAndColorOfStemming
    {
        public Borehole.typeOfBorehole type { get; set; }
        public Microsoft.Xna.Framework.Color color { get; set; }
    }
    public class DatabaseInserction
    {
        /// <summary>
        /// Builds the path under the user's LocalApplicationData folder and returns a new, unopened
        /// connection on every call, so each caller owns its connection and must open and close it
        /// itself.
        /// </summary>
        private static SqlCeConnection getConnectionString()
        {
            string userDataAddress = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return new SqlCeConnection(@"Data Source = " + userDataAddress + @"\O-jalnetra\database.sdf; Password=<DATABASE_PASSWORD>");
        }

        /// <summary>
        /// Runs a statement that takes no parameters on a fresh connection. Exceptions from Open or
        /// ExecuteNonQuery propagate to the caller; the insert methods below wrap their calls in
        /// try/catch.
        /// </summary>
        public static void execute(string sql)
        {
            SqlCeConnection conn = getConnectionString();
            conn.Open();
            new SqlCeCommand(sql, conn).ExecuteNonQuery();
            conn.Close();
        }

        private static void execute(string sql, params object[] values)
        {
            SqlCeConnection conn = getConnectionString();
            conn.Open();
            SqlCeCommand command = new SqlCeCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // A null value is bound as an empty string rather than as DBNull, so null text
                // ends up stored as an empty string.
                command.Parameters.AddWithValue("@p" + i.ToString(), values[i] ?? "");
            }
            command.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Stores one error entry with its updated flag set to 0. It returns true when the insert
        /// ran and false on any exception, so error logging never throws back into the caller.
        /// </summary>
        public static bool addRowTableErrorControl(Error Error)
        {
            try
            {
                // Apostrophes in the message are turned into hyphens before storing, so the stored
                // text differs from the original wherever it contained a quote.
                Error.Mensage= Error.Mensage.Replace("'", "-");
                DatabaseInserction.execute("insert into ErrorControl([loginUser],[message],[class],[method],[localDate],[updated]) values (@p0,@p1,@p2,@p3,'"+Error.localDate+"',0)", Error.User, Error.Mensage, Error.Class, Error.Method);
                return true;
            }
            catch
            {
                return false;
            }

        }

        public static bool addNewUser(Usuario usuario)
        {
            try
            {
                // Every existing row is removed first, so after a successful call the table holds
                // only this user. If the insert that follows fails, the table is left empty and
                // false is returned.
                DatabaseInserction.execute("delete from UserControl");
                DatabaseInserction.execute("insert into UserControl([name],[login],[password],[originalPassword],[validUser],[qtyOff],[idServer],[typeOf],[dataInitial],[dataFinal],[university], [company],[server]) values (@p0,@p1,@p2,@p3," + usuario.ValidUser.ToString() + ",0," + usuario.Id.ToString() + "," + usuario.Type.ToString() + ",'" + usuario.DataInitial + "','" + usuario.DataFinal + "'," + usuario.University.ToString() + ",@p4,@p5)", usuario.Name, usuario.Login, usuario.OriginalPassword, usuario.OriginalPassword, usuario.Company, (usuario.ServerAddress==null? "" : usuario.ServerAddress));
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool addNewStructure(Structure structure, Main Main)
        {
            try
            {
                // Rejects a structure whose offset position (X+Cx, Y+Cy) lies closer than one unit
                // to that of any stored structure. Example: a stored point at (10,20) and a new
                // one at (10.5,20.5) are about 0.707 apart, so the method returns false without
                // inserting.
                if (DatabaseExtraction.getAllStructures(Main).Any(x => Math.Sqrt((Math.Pow(x.X + x.Cx - structure.X- structure.Cx, 2) + (Math.Pow(x.Y + x.Cy - structure.Y- structure.Cy, 2)))) < 1))
                {
                    return false;
                }
                // The coordinates and the Cx/Cy offsets are kept to 3 decimals, latitude and
                // longitude to 6, and PPV to 1. V1 is rounded to a whole number with no quotes,
                // and the based-G flag is stored as 1 or 0.
                DatabaseInserction.execute("insert into structure([name],[x],[y],[lat],[lgt],[ppv],[color],[valid],[fk],[v1],[ace],[freq],[cx],[cy],[basedg]) values (@p0,'" + doubleToDatabase(structure.X, 3) + "','" + doubleToDatabase(structure.Y, 3) + "','" + doubleToDatabase(structure.Latitude, 6) + "','" + doubleToDatabase(structure.Logitude, 6) + "','" + doubleToDatabase(structure.Ppv, 1) + "','" + generalFunctions.colorToString(structure.Color) + "',1,'" + doubleToDatabase(structure.PpvFinlandCalculator.Fk, 2) +"',"+string.Format("{0:0}", structure.PpvFinlandCalculator.V1) + ",'" + doubleToDatabase(structure.PpvFinlandCalculator.Ace, 2) + "','" + doubleToDatabase(structure.PpvFinlandCalculator.Freq, 2) + "','"+ doubleToDatabase(structure.Cx, 3) + "','" + doubleToDatabase(structure.Cy, 3) + "','" + (structure.PpvFinlandCalculator.UseValueBasedG ? 1 : 0).ToString() + "')", structure.Name);
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Replaces the stored machine identifiers with the current MAC addresses and CPU entries,
        /// one row each, tagged with 'MAC' or 'CPU'.
        /// </summary>
        public static bool updateMacAndCPU()
        {
            try
            {
                // The old rows are deleted before any insert, and nothing undoes this. If a later
                // insert throws, the table keeps only the rows written so far and the method
                // returns false.
                DatabaseInserction.execute("delete from ValidateMacAndCPU");
                List<string> adress = generalFunctions.GetAllMacAddress();
                List<string> cpus = generalFunctions.getCPUinfo();
                for (int i = 0; i < adress.Count; i++)
                {
                    DatabaseInserction.execute("insert into ValidateMacAndCPU([typeOf],[code]) values ('MAC',@p0)", adress[i]);
                }
                for (int i = 0; i < cpus.Count; i++)
                {
                    DatabaseInserction.execute("insert into ValidateMacAndCPU([typeOf],[code]) values ('CPU',@p0)", cpus[i]);
                }
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Logs a session length in seconds against the current system user's login, stamped with
        /// today's date. Any failure, including a failed user lookup, is silently ignored.
        /// </summary>
        public static void insertNewAccessControl(int seconds)
        {
            DateTime dt = System.DateTime.Now;
            try
            {
                DatabaseInserction.execute("insert into AccessControl([usuario],[localData],[tempo]) values (@p0,'" + String.Format("{0:dd/MM/yyyy}", dt)+ "'," + seconds.ToString() + ")", DatabaseExtraction.getSystemUser().Login);
            }
            catch { }

        }
        /// <summary>
        /// Saves one charge rule under the given rule name. The explosive's properties are copied
        /// into the row, so the row holds its own copy of them.
        /// </summary>
        public static void insertNewChargeRule(ChargeRule cRule,string name)
        {
            try
            {
                string typeOfExplosive = "";
                // Maps the explosive type to its lowercase column text. A value outside the three
                // cases leaves expType as an empty string.
                switch (cRule.Explosive.TypeExplosive)
                {
                    case Elements_Class.Explosives.typeOfExplosive.booster:
                        typeOfExplosive = "booster";
                        break;
                    case Elements_Class.Explosives.typeOfExplosive.bulk:
                        typeOfExplosive = "bulk";
                        break;
                    case Elements_Class.Explosives.typeOfExplosive.cartridge:
                        typeOfExplosive = "cartridge";
                        break;
                }
                // Metric is stored as an integer through Convert.ToInt32, IsFit as 1 or 0. The
                // accessories list is serialized to JSON with Newtonsoft and bound as @p2, so
                // whatever reads it back must deserialize the same shape.
                DatabaseInserction.execute("insert into chargeRule([chargeRuleName],[code],[deckNumber],[metric],[qty],[expType],[expName],[expDensity],[expLength],[expWeigth],[expWidth],[rws],[expCrushing],[expVod], [expEnergy],[fit],[accessories]) values (@p0,"+cRule.Code.ToString()+"," + cRule.DeckNumber.ToString() + "," + Convert.ToInt32(cRule.Metric).ToString() + ",'" + doubleToDatabase(cRule.Qty, 3) + "','" + typeOfExplosive + "',@p1,'" + doubleToDatabase(cRule.Explosive.Density, 3) + "','" + doubleToDatabase(cRule.Explosive.Length, 3) + "','" + doubleToDatabase(cRule.Explosive.Weight, 3) + "','" + doubleToDatabase(cRule.Explosive.Width, 3) + "','" + doubleToDatabase(cRule.Explosive.Rws, 3) + "','" + doubleToDatabase(cRule.Explosive.Crushing, 3) + "','" + doubleToDatabase(cRule.Explosive.VoD, 3) + "','" + doubleToDatabase(cRule.Explosive.EffectiveEnergy, 3) + "'," + (cRule.IsFit ? "1" : "0") + ",@p2)", name, cRule.Explosive.ExplosiveName, JsonConvert.SerializeObject(cRule.GalrevelAccessories));
            }
            catch { }

        }
        /// <summary>
        /// Adds a detonator and reports success as a bool, returning false on any exception.
        /// </summary>
        public static bool tryInsertNewDetonator(Detonator d)
        {
            try
            {
                string typeOfDetonator = "";
                // Translates the enum into the text stored in the type column. An unmatched type
                // stores an empty string.
                switch (d.TypeDetonator)
                {
                    case Detonator.typeOfDetonator.DualDelay:
                        typeOfDetonator = "DualDelay";
                        break;
                    case Detonator.typeOfDetonator.InHoleDelay:
                        typeOfDetonator = "inHoleDelay";
                        break;
                    case Detonator.typeOfDetonator.SurfaceConnector:
                        typeOfDetonator ="SurfaceConnector";
                        break;
                    case Detonator.typeOfDetonator.Electronic:
                        typeOfDetonator = "ElectronicDetonator";
                        break;
                    case Detonator.typeOfDetonator.Cord:
                        typeOfDetonator = "Cord";
                        break;

                }
                // Encodes the color as nine digits, three per channel and zero-padded. For
                // example, R=255, G=0, B=12 becomes "255000012".
                string color = string.Format("{0:000}", d.Color.R) + string.Format("{0:000}", d.Color.G) + string.Format("{0:000}", d.Color.B);
                // The stored price is Price divided by (1 - Descount/100), while the discount
                // itself is stored separately with one decimal.
                DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name], [price], [descount],[gramature]) values ('" + typeOfDetonator+"','"+ doubleToDatabase(d.TimeSurface, 2)+"','"+doubleToDatabase(d.TimeInhole,2)+"','"+ doubleToDatabase(d.Scatter,2) + "','" + doubleToDatabase(d.Length,3) + "','" + color+"',@p0,'" + doubleToDatabase(d.Price / (1- d.Descount / 100), 3) + "','" + doubleToDatabase(d.Descount, 1) + "','" + doubleToDatabase(d.Gramature, 1)+"')", d.Name);
                return true; ;
            }
            catch { return false; }
        }

        /// <summary>
        /// Adds an explosive row, mapping its type to "booster", "bulk" or "cartridge". As with
        /// detonators, the price is divided by one minus the discount fraction before storing.
        /// </summary>
        public static bool tryInsertNewExplosive(Explosives d)
        {
            try
            {
                string typeOfDetonator = "";
                switch (d.TypeExplosive)
                {
                    case Explosives.typeOfExplosive.booster:
                        typeOfDetonator = "booster";
                        break;
                    case Explosives.typeOfExplosive.bulk:
                        typeOfDetonator = "bulk";
                        break;
                    case Explosives.typeOfExplosive.cartridge:
                        typeOfDetonator = "cartridge";
                        break;

                }
                DatabaseInserction.execute("insert into Explosives([explosiveType],[density],[length] ,[weight],[width],[explosiveName], [price], [rws],[descount],[crushing],[VoD], [energy]) values ('" + typeOfDetonator + "','" + doubleToDatabase(d.Density, 3) + "','" + doubleToDatabase(d.Length, 3) + "','" + doubleToDatabase(d.Weight, 3) + "','" + doubleToDatabase(d.Width, 3) + "',@p0,'" + doubleToDatabase(d.Price / (1 - d.Descount / 100), 3) + "','" + doubleToDatabase(d.Rws, 3) + "','" + doubleToDatabase(d.Descount, 1) + "','" + doubleToDatabase(d.Crushing, 1) + "','" + doubleToDatabase(d.VoD, 1) + "','" + doubleToDatabase(d.EffectiveEnergy, 1) +"')", d.ExplosiveName);
                return true; ;
            }
            catch { return false; }
        }

        /// <summary>
        /// Stores an attenuation law: K to one decimal, and alpha and beta to three decimals each.
        /// </summary>
        public static bool tryInsertNewAttenuation(PpvClass p)
        {
            try
            {
                DatabaseInserction.execute("insert into attenuationLaw([name],[k],[alpha] ,[beta]) values (@p0,'" + doubleToDatabase(p.K, 1) + "','" + doubleToDatabase(p.Alpha, 3) + "','" + doubleToDatabase(p.Beta, 3) + "')", p.Name);
                return true; ;
            }
            catch { return false; }
        }
        /// <summary>
        /// Diameter goes in through ToString with no decimal formatting, while cost is fixed to
        /// three dot-decimals.
        /// </summary>
        public static bool tryInsertNewDrilling(Drilling d)
        {
            try
            {
                DatabaseInserction.execute("insert into drilling([diameter],[cost],[name]) values (" + d.Diameter.ToString() + ",'" + doubleToDatabase(d.Price, 3) + "',@p0)", d.Name);
                return true; ;
            }
            catch { return false; }
        }
        /// <summary>
        /// Stores a laser import code as a Configurations row with configName 'laserCodes'. The
        /// description goes in stringValue, the code in intValue, and floatValue is set to an empty
        /// string.
        /// </summary>
        public static void tryInsertNewLaserImportationCode(string description, int code)
        {
            try
            {
                DatabaseInserction.execute("insert into Configurations([configName], [stringValue], [floatValue], [intValue]) values ('laserCodes',@p0,'',"+code.ToString()+")", description);
            }
            catch { }
        }
        /// <summary>
        /// Records an opened file in the recent documents list and then rebuilds that list through
        /// RecentDocuments.mountRecentDocuments.
        /// </summary>
        public static void tryInsertRecentDocument(RecentDocuments rd, Main Main)
        {
            try
            {
                // Deleting any row with the same name and address before inserting means a
                // reopened file gets a fresh row instead of a second one.
                DatabaseInserction.execute("delete from recentDocuments where [fileName] = @p0 and [fileAddress] = @p1", rd.fileName, rd.fileAddress);
                DatabaseInserction.execute("insert into recentDocuments ([fileName],[fileAddress],[fileDate],[fileHour]) values (@p0,@p1,'"+rd.fileDate+"','"+rd.fileHour+"')", rd.fileName, rd.fileAddress);
                // Trims the table to the rows whose ids are among the 40 largest. This runs after
                // the insert so that the newly added row is counted in the trim.
                DatabaseInserction.execute("delete from recentDocuments where id NOT IN (select TOP 40 id from recentDocuments order by id desc)");
                RecentDocuments.mountRecentDocuments(Main);
            }
            catch { }
        }
        /// <summary>
        /// Compressive and Young are written with ToString and left unquoted, while the other rock
        /// values are formatted to three dot-decimals.
        /// </summary>
        public static bool tryInsertNewRockPropertie(RockProperties d)
        {
            try
            {
                DatabaseInserction.execute("insert into geomechanical([name],[density],[compressive] ,[young],[rockFactor],[compressiveStrength],[confined],[tensile],[poisson]) values (@p0,'" + doubleToDatabase(d.Density, 3) + "'," + d.Compressive.ToString() + "," + d.Young.ToString() + ",'" + doubleToDatabase(d.RockFactor, 3) + "','" + doubleToDatabase(d.DynamicCompresive, 3) + "','" + doubleToDatabase(d.DynamicConfined, 3) + "','" + doubleToDatabase(d.DynamicTensile, 3) + "','" + doubleToDatabase(d.PoissonsRatios, 3) + "')", d.RockName);
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Deletes any invitation with the same idServer before inserting, so a repeated invitation
        /// replaces the earlier one instead of adding a second row.
        /// </summary>
        public static bool tryInsertNewServerMessageInvitation(WebMessagesInvitation invitation)
        {
            try
            {
                DatabaseInserction.execute("delete from serverInvitations where idServer = " + invitation.idServer.ToString());
                DatabaseInserction.execute("insert into serverInvitations([idServer],[projectName],[projectOwner], [creation]) values (" + invitation.idServer.ToString() + ",@p0,@p1,'" + invitation.InviteDate + "')", invitation.ProjectName, invitation.Owner);
                return true;
            }
            catch { return false; }

        }
        /// <summary>
        /// The Use flag is converted to an integer and stored in isused, while cost is fixed to
        /// three decimals.
        /// </summary>
        public static bool tryInsertNewExtraCost(ExtraCosts extra)
        {
            try
            {
                DatabaseInserction.execute("insert into extracosts([description],[cost], [qty],[isused]) values (@p0,'"+doubleToDatabase(extra.Price,3)+"'," + extra.Qty.ToString() + "," + Convert.ToInt32(extra.Use).ToString() + ")", extra.Description);
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Ensures the detonator table has at least one row for each of the five detonator types by
        /// inserting a fixed default for every type that is absent. The existing list is read once
        /// before any insert. If that read throws, nothing is inserted and the exception is
        /// swallowed.
        /// </summary>
        public static void minimumOfDetonators()
        {
            try
            {
                List<Detonator> detonators = DatabaseExtraction.getDetonators();
                if (!detonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.DualDelay))
                {
                    // The seed colors use the same nine-digit, three-per-channel layout that
                    // tryInsertNewDetonator produces.
                    DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name],[price],[descount],[gramature]) values ('DualDelay','67','500','0','10','000000000','Dual Delay 67 x 500','0','0','0')");
                }
                if (!detonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay))
                {
                    DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name],[price],[descount],[gramature]) values ('InHoleDelay','0','500','0','10','255165000','In-hole Detonator 500','0','0','0')");
                }
                if (!detonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector))
                {
                    DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name],[price],[descount],[gramature]) values ('SurfaceConnector','17','500','0','10','255255000','Surface Connector 17','0','0','0')");
                }
                if (!detonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                {
                    DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name],[price],[descount],[gramature]) values ('ElectronicDetonator','0','0','0','10','255255255','Electronic Detonator','0','0','0')");
                }
                if (!detonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord))
                {
                    DatabaseInserction.execute("insert into Detonators([type],[surface],[inhole] ,[scatter],[length],[color],[name],[price],[descount],[gramature]) values ('Cord','0','0','0','10','255255255','Detonating Cord 5','0','0','5')");
                }
            }
            catch { }
        }
        /// <summary>
        /// Same seeding rule for the three explosive types, again reading the stored list only
        /// once.
        /// </summary>
        public static void minimumOfExplosives()
        {
            try
            {
                List<Explosives> Explosives = DatabaseExtraction.getExplosives();
                if (!Explosives.Any(x => x.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.booster))
                {
                    // The booster seed leaves out the VoD and energy columns, unlike the bulk and
                    // cartridge seeds, so those two columns get whatever the table supplies when a
                    // value is omitted.
                    DatabaseInserction.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount],[crushing]) values ('Booster 450','1.1','booster','0.23','0.45','0.2','0','100','0','0')");
                }
                if (!Explosives.Any(x => x.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.bulk))
                {
                    DatabaseInserction.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount],[crushing],[VoD],[energy]) values ('Anfo 0,8','0.8','bulk','0.5','3','1','0','100','0','0','3000','2200')");
                }
                if (!Explosives.Any(x => x.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.cartridge))
                {
                    DatabaseInserction.execute("insert into Explosives([explosiveName],[density],[explosiveType],[length],[weight],[width],[price],[rws],[descount],[crushing],[VoD],[energy]) values ('Cartridge 3Kg','1.2','cartridge','0.5','3','0.3','0','100','0','0','3000','2200')");
                }
               
            }
            catch { }
        }

        /// <summary>
        /// Formats a number with exactly the given count of decimals and always uses a dot as the
        /// separator. For decimals=3 the pattern becomes "{0:0.000}", so 1.5 becomes "1.500". For
        /// decimals=0 it becomes "{0:0}", rounding to a whole number.
        /// </summary>
        public static string doubleToDatabase(double value, int decimals)
        {
            string min = "";
            for (int i = 0; i < decimals; i++)
            {
                if (i == 0) { min = min + ".0"; }
                else min = min + "0";
            }

            // The pattern has no group separator, so any comma can only come from a culture whose
            // decimal mark is a comma. Swapping it for a dot keeps the value readable the same way
            // on every culture.
            return String.Format("{0:0" + min + "}", value).Replace(",",".");
        }

    }
}
