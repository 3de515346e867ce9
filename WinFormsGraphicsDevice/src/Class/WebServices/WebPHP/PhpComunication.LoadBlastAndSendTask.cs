/*
 * Connects the desktop program to the PHP web server and a helpdesk endpoint over HTTP. The
 * reading methods build GET queries from the configured "serverAddress" and escapeQueryValue.
 * loadBlastFromServer downloads a blast's terrain file and JSON into fields the class shares with
 * its other parts: PointsTerrain, index, LayerConfiguration, layerIndex, layerPoints, MainPHP and
 * initialPosition. It reports the outcome as a text in WebServices.resultLoadBlastFromServer
 * rather than throwing. The sending methods fill a NameValueCollection and a list of UploadFile
 * parts, and UploadFiles posts them as hand-written multipart/form-data; most store the reply text
 * in a WebServices field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Markup;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        /// <summary>
        /// function to get the version of a blast saved on the server
        /// </summary>
        /// <param name="WebProject"></param>
        /// <param name="blastName"></param>
        /// <param name="blastOwner"></param>
        public string updateHolesFromServer(WebProject WebProject, string blastName, string blastOwner)
        {

            // Stays "" when any step fails, because the catch below swallows every exception, so
            // callers must treat an empty string as "no version known".
            string result = "";

            try
            {
                //change the & for "and" (websystem problem)
                blastName = blastName.Replace("&", "and");
                // This rewrites the caller's WebProject object itself, so the name keeps "and" in
                // place of "&" after this call returns.
                WebProject.Name = WebProject.Name.Replace("&", "and");

                WebClient client = new WebClient();
                // The server's "getOpitVersion" reply is returned unparsed. First throws when no
                // "serverAddress" configuration exists, and that also ends in the silent catch.
                result = client.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIBlasts.php?p=getOpitVersion&project=" + escapeQueryValue(WebProject.Name) + "&owner=" + escapeQueryValue(WebProject.Owner) + "&blast=" + escapeQueryValue(blastName) + "&blastOwner=" + escapeQueryValue(blastOwner)));
            }
            catch { }

            return result;
        }

        /// <summary>
        /// function to load blasts from server
        /// </summary>
        /// <param name="WebProject"></param>
        /// <param name="blastName"></param>
        /// <param name="blastOwner"></param>
        public void loadBlastFromServer(WebProject WebProject, string blastName, string blastOwner)
        {

            // Anything that fails before the inner try (configuration lookup, the two first
            // requests) becomes "Problems connecting with the server...".
            try
            {
                WebClient client = new WebClient();

                //change the & for "and" (websystem problem)
                blastName = blastName.Replace("&", "and");
                // As in updateHolesFromServer, the project's name is changed on the caller's
                // object and stays changed.
                WebProject.Name = WebProject.Name.Replace("&", "and");

                //get the addresses
                string result = client.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIBlasts.php?p=address&project=" + escapeQueryValue(WebProject.Name) + "&owner=" + escapeQueryValue(WebProject.Owner) + "&blast=" + escapeQueryValue(blastName)));
                // The version reply is split on dots, e.g. "1.3.40" gives ["1","3","40"]. Unlike
                // the address request, this one also sends blastOwner.
                List<string> resultInformation = client.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIBlasts.php?p=getOpitVersion&project=" + escapeQueryValue(WebProject.Name) + "&owner=" + escapeQueryValue(WebProject.Owner) + "&blast=" + escapeQueryValue(blastName) + "&blastOwner=" + escapeQueryValue(blastOwner))).Split('.').ToList();
                //check if the blast is null (doesn't have any header data)
                if (result == "This blast was not found...")
                {
                    // The server's "not found" text is handed to the caller word for word, and
                    // nothing is downloaded or changed.
                    this.WebServices.resultLoadBlastFromServer = result;
                    return;
                }

                // From here on, any uncaught failure (download, the last terrain format, a null
                // blastGeneralInformation) is reported as "Problems with the server...".
                try
                {
                    //open the file from the server
                    WebClient client2 = new WebClient();
                    string fileAddress = "";
                    //create a temp folder
                    string FilesFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\tempTerrainFolder";

                    // The folder must exist before GetFiles and DownloadFile below, or both would
                    // throw on a first run.
                    if (!Directory.Exists(FilesFolder))
                    {
                        Directory.CreateDirectory(FilesFolder);
                    }

                    //create a temp name file
                    fileAddress = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\tempTerrainFolder\" + Guid.NewGuid().ToString();

                    //get all files present on folder
                    DirectoryInfo TempFolder = new DirectoryInfo(FilesFolder);

                    //Delete all files on the tempTerrainFolder folder
                    foreach (System.IO.FileInfo file in TempFolder.GetFiles())
                    {
                        // Each delete is guarded on its own, so a file held open elsewhere is left
                        // in place without stopping the others or the load.
                        try
                        {
                            file.Delete();
                        }
                        catch { }
                    }

                    //if the file exists, delete it
                    if (File.Exists(fileAddress))
                    {
                        // The name is a fresh GUID, so this only removes a file that already had
                        // exactly that name.
                        File.Delete(fileAddress);
                    }


                    //download the file
                    client2.DownloadFile(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/Files/" + result, fileAddress);

                    //save 2 aditional files for old versions
                    var fileAddress2 = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\tempTerrainFolder\" + Guid.NewGuid().ToString();
                    // Each of the three terrain formats tried below opens its own copy, so every
                    // attempt reads an untouched file from its first byte.
                    var fileAddress3 = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\tempTerrainFolder\" + Guid.NewGuid().ToString();
                    File.Copy(fileAddress, fileAddress2); //only terrain
                    File.Copy(fileAddress, fileAddress3); //terrain and layers



                    //***************************************************************
                    // READ THE FILE FROM THE SERVER
                    //***************************************************************
                    index = new List<List<int>>();

                    if (Convert.ToInt32(resultInformation[0]) <= 1 && Convert.ToInt32(resultInformation[1]) <= 3 && Convert.ToInt32(resultInformation[1]) >= 3 && Convert.ToInt32(resultInformation[2]) > 36)
                    {
                    }

                    // The terrain format is found by trial. The file is read first as a bare point
                    // list, then as PHPTerrain, then as PHPTerrainAndLayers, and the first one
                    // that deserializes and casts is used.
                    try
                    {
                        //files with the terrain points only
                        FileStream stream = new FileStream(fileAddress, FileMode.Open);
                        List<PHPVector3> PointsTerrainProv = new List<PHPVector3>();

                        //convert this stream to 
                        BinaryFormatter formatter = new BinaryFormatter { Binder = new SaveFilesBinder() };
                        // The cast throws InvalidCastException when the file holds one of the
                        // other two types, which sends control to the next format.
                        PointsTerrainProv = (List<PHPVector3>)formatter.Deserialize(stream);

                        // Server points are doubles; they are narrowed to float for the XNA
                        // Vector3 the scene uses.
                        PointsTerrain = PointsTerrainProv.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();

                        stream.Close();
                    }
                    catch
                    {
                        //files with the terrain points and index
                        try
                        {
                            // Second format: points plus triangle index lists.
                            FileStream stream = new FileStream(fileAddress2, FileMode.Open);

                            //save in the blast
                            PHPTerrain dados = new PHPTerrain();

                            //convert this stream to 
                            BinaryFormatter formatter = new BinaryFormatter { Binder = new SaveFilesBinder() };
                            // If this cast or read fails too, the third format below is the last
                            // chance; its failure falls to the catch that reports "Problems with
                            // the server...".
                            dados = (PHPTerrain)formatter.Deserialize(stream);

                            //save the information to create the download
                            PointsTerrain = dados.points.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                            // With the first format, index stays the empty list set just before
                            // the attempts, so only points are known.
                            index = dados.index.ToList();


                            stream.Close();
                        }
                        catch
                        {
                            //files with the terrain and the layers
                            FileStream stream = new FileStream(fileAddress3, FileMode.Open);

                            //save in the blast
                            PHPTerrainAndLayers dados = new PHPTerrainAndLayers();

                            //convert this stream to 
                            BinaryFormatter formatter = new BinaryFormatter { Binder = new SaveFilesBinder() };
                            dados = (PHPTerrainAndLayers)formatter.Deserialize(stream);

                            //save the information to create the download
                            PointsTerrain = dados.points.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                            index = dados.index.ToList();
                            // The layer fields are only set by this third format; after the other
                            // two they keep whatever they held before this call.
                            LayerConfiguration = dados.LayerConfiguration;
                            layerIndex = dados.indexLayer;
                            // Each layer's point list is converted on its own, so layerPoints[i]
                            // keeps the same layer order as LayerConfiguration.
                            layerPoints = dados.pointsLayer.Select(x => x.Select(p => new Vector3((float)p.X, (float)p.Y, (float)p.Z)).ToList()).ToList();
                            stream.Close();
                        }
                    }

                    //***************************************************************
                    // READ THE BLAST
                    //***************************************************************
                    string link = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=getBlastJson&project=" + escapeQueryValue(WebProject.Name) + "&owner=" + escapeQueryValue(WebProject.Owner) + "&blast=" + escapeQueryValue(blastName);
                    WebClient wc = new WebClient();
                    // The blast itself is read as JSON from "getBlastJson". This query uses the
                    // project, owner and blast only, without blastOwner.
                    string BlastJSON = wc.DownloadString(link);


                    //check if has connection with the json
                    if (BlastJSON == "Problems with the server...")
                    {
                        // The server's error text is passed on; the else branch is skipped, so
                        // MainPHP and the flags keep their earlier values.
                        this.WebServices.resultLoadBlastFromServer = BlastJSON;
                    }
                    else
                    {

                        //read the blast information
                        try
                        {
                            // Fields missing from the JSON keep their initializers in
                            // PHPMainClass, e.g. empty lists and zoneInfo "[]".
                            MainPHP = JsonConvert.DeserializeObject<PHPMainClass>(BlastJSON);
                        }
                        catch
                        {
                            this.WebServices.resultLoadBlastFromServer = "Problems opening geometrical information...";
                            // The terrain fields set above stay loaded even though the blast JSON
                            // is rejected here.
                            return;
                        }

                        //check if this is an allowed version
                        if (generalFunctions.versionIsOlder(MainPHP.blastGeneralInformation.version))
                        {
                            // A blast saved by a newer program version is refused.
                            // UseInfoFromServer is not set, so callers do not use MainPHP.
                            this.WebServices.resultLoadBlastFromServer = "You must update your O-Jalnetra system...";
                            return;
                        }

                        //save a copy to the main class
                        try
                        {
                            // The blast's origin is kept in X, Y, Z order as a three-item list.
                            initialPosition = new List<double>() { MainPHP.blastGeneralInformation.InitialX, MainPHP.blastGeneralInformation.InitialY, MainPHP.blastGeneralInformation.InitialZ };



                            //***************************************************************
                            // END
                            //***************************************************************
                            this.WebServices.UseInfoFromServer = true;
                            // "ok" is the only success text. UseInfoFromServer is set first, so
                            // any caller that sees "ok" also sees the flag.
                            this.WebServices.resultLoadBlastFromServer = "ok";
                        }
                        catch (Exception ex)
                        {
                            // Any other failure while copying the origin is reported with the
                            // exception's own message.
                            this.WebServices.resultLoadBlastFromServer = ex.Message;
                        }

                    }

                }
                catch (Exception)
                {
                    // Any failure inside the inner try is reported with this fixed text.
                    this.WebServices.resultLoadBlastFromServer = "Problems with the server...";
                }
            }
            catch
            {
                // Reached only by failures before the inner try, such as the lookup or the first
                // two requests.
                this.WebServices.resultLoadBlastFromServer = "Problems connecting with the server...";
            }

        }



        /// <summary>
        /// function to send a new task
        /// </summary>
        /// <param name="taskTitle"></param>
        /// <param name="taskComment"></param>
        /// <param name="taskPic1"></param>
        /// <param name="taskPic2"></param>
        /// <param name="taskPic3"></param>
        /// <param name="taskPic4"></param>
        /// <param name="taskPic5"></param>
        public void sendNewTask(string taskTitle, string taskComment, string taskPic1, string taskPic2, string taskPic3, string taskPic4, string taskPic5)
        {
            // The whole task send is guarded; on any failure sendTaskResult keeps its previous
            // value and the caller gets no signal.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["title"] = taskTitle;
                values["message"] = taskComment;
                // The logged-in user's login is sent in the "email" field.
                values["email"] = Main.getUsuario().Login;


                //get the local folder
                string LocalFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                // The whole local database file is attached to the task when it can be opened.
                string DBAdress = LocalFolder + @"\O-jalnetra\database.sdf"; //adress of the database

                //create the files to upload
                var files = new List<UploadFile>();

                //save the file uploaded stream to close this variable
                FileStream filePic1 = null;
                FileStream filePic2 = null;
                FileStream filePic3 = null;
                FileStream filePic4 = null;
                FileStream filePic5 = null;
                FileStream fileAutoSave = null;
                // These streams are kept so they can still be reached after the upload, when the
                // parts are closed.
                FileStream fileDB = null;


                //create a temp file to use as upload information
                string TempFolder = LocalFolder + @"\O-jalnetra\tempPicsTask";

                if (!Directory.Exists(TempFolder))
                {
                    // The temp folder is cleared just below; a delete failing there aborts the
                    // whole send through the outer catch.
                    Directory.CreateDirectory(TempFolder);
                }

                //get all files from this folder
                DirectoryInfo Temp_Folder = new DirectoryInfo(TempFolder);

                //Delete all files on the tempPicsTask folder
                foreach (System.IO.FileInfo file in Temp_Folder.GetFiles()) file.Delete();



                //create the autosave
                try
                {
                    //get the autosave
                    saveFiles autosaveFile = new saveFiles(Main, false);
                    // A snapshot of the current Main state is written to disk first, then reopened
                    // for reading, because UploadFile parts carry streams, not paths.
                    FileStream autosaveStreal = new FileStream(TempFolder + @"\" + "autosave.opit", FileMode.Create);

                    //convert this stream to 
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(autosaveStreal, autosaveFile);
                    // Closing flushes the written bytes so the reopened stream reads the complete
                    // file.
                    autosaveStreal.Close();

                    //save the the stream autosaved
                    fileAutoSave = File.Open(TempFolder + @"\" + "autosave.opit", FileMode.Open);

                    // The autosave part is only added when the serialization succeeded; otherwise
                    // the task goes without it.
                    files.Add(new UploadFile
                    {
                        Name = "autosave",
                        Filename = Path.GetFileName(TempFolder + @"\" + "autosave.opit"),
                        ContentType = "application/octet-stream",
                        Stream = fileAutoSave
                    });

                }
                catch { }


                //open the database file
                try
                {
                    //get the database
                    fileDB = new FileStream(DBAdress, FileMode.Open);

                    // If the database cannot be opened (missing or in use), the catch drops this
                    // part and the task is still sent.
                    files.Add(new UploadFile
                    {
                        Name = "database",
                        Filename = Path.GetFileName(DBAdress),
                        ContentType = "application/octet-stream",
                        Stream = fileDB
                    });
                }
                catch { }



                //create the pics to post
                if (taskPic1 != "")
                {
                    // An empty string means "no picture". The copy throws when two pictures share
                    // a file name, and the outer catch then ends the send without a result.
                    File.Copy(taskPic1, TempFolder + @"\" + Path.GetFileName(taskPic1));

                    filePic1 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic1), FileMode.Open);
                    // Parts are named pic1 to pic5 by their argument position, not by how many
                    // pictures were given.
                    files.Add(new UploadFile
                    {
                        Name = "pic1",
                        Filename = Path.GetFileName(taskPic1),
                        ContentType = getTypeImage(taskPic1),
                        Stream = filePic1
                    });
                }

                if (taskPic2 != "")
                {
                    File.Copy(taskPic2, TempFolder + @"\" + Path.GetFileName(taskPic2));

                    filePic2 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic2), FileMode.Open);
                    files.Add(new UploadFile
                    {
                        Name = "pic2",
                        Filename = Path.GetFileName(taskPic2),
                        ContentType = getTypeImage(taskPic2),
                        Stream = filePic2
                    });
                }

                if (taskPic3 != "")
                {
                    File.Copy(taskPic3, TempFolder + @"\" + Path.GetFileName(taskPic3));

                    filePic3 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic3), FileMode.Open);
                    files.Add(new UploadFile
                    {
                        Name = "pic3",
                        Filename = Path.GetFileName(taskPic3),
                        ContentType = getTypeImage(taskPic3),
                        Stream = filePic3
                    });
                }

                if (taskPic4 != "")
                {
                    File.Copy(taskPic4, TempFolder + @"\" + Path.GetFileName(taskPic4));

                    filePic4 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic4), FileMode.Open);
                    files.Add(new UploadFile
                    {
                        Name = "pic4",
                        Filename = Path.GetFileName(taskPic4),
                        ContentType = getTypeImage(taskPic4),
                        Stream = filePic4
                    });
                }

                if (taskPic5 != "")
                {
                    File.Copy(taskPic5, TempFolder + @"\" + Path.GetFileName(taskPic5));

                    filePic5 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic5), FileMode.Open);
                    files.Add(new UploadFile
                    {
                        Name = "pic5",
                        Filename = Path.GetFileName(taskPic5),
                        ContentType = getTypeImage(taskPic5),
                        Stream = filePic5
                    });
                }


                //sent all to the server
                var address = @"https://helpdesk.example/v1/helpdesk/ticket/add.php";
                // The task goes to a fixed helpdesk address, not the configured server. Its reply
                // is read as ASCII JSON, and only its "result" field is kept.
                var result = UploadFiles(address, files.ToArray(), values);

                //close temporary files
                foreach (var file in files) file.Stream.Close();


                //read the information obtained
                this.WebServices.sendTaskResult = JsonConvert.DeserializeObject<sendTaskResul>(Encoding.ASCII.GetString(result)).result;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// function to send the cloud products
        /// </summary>
        public void sendCloudProducts(string json)
        {
            // Failures store "Error uploading data" in resultUploadProductsForCloud instead of
            // throwing.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                // The whole catalogue travels as one "json" form field.
                values["json"] = json;
                // The list stays empty, so the body carries only the json field and the closing
                // boundary.
                var files = new List<UploadFile>();

                // The action is chosen by "p" and the user by "login", which is appended without
                // escaping.
                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudProducts&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // The server's reply is stored as raw text; no success check is made here.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }


        /// <summary>
        /// function to send the cloud chargeRule
        /// </summary>
        public void sendCloudChargeRule(string json)
        {
            // Same pattern as sendCloudProducts, with the "updateCloudChargeRule" action.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["json"] = json;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudChargeRule&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // Writes the same field as the products upload, so the last upload to finish
                // decides what the caller reads.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }


        /// <summary>
        /// function to send the cloud accessories
        /// </summary>
        public void sendCloudGalrevelAccessories(string json)
        {
            // Same pattern, with the "updateCloudAccessories" action.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["json"] = json;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudAccessories&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // Shares resultUploadProductsForCloud with the other cloud uploads.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }


        /// <summary>
        /// function to send the cloud Dynamic pressure
        /// </summary>
        public void sendCloudDynamicPressure(string json)
        {
            // Same pattern, with the "updateCloudDynamicPressure" action.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["json"] = json;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudDynamicPressure&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // Shares resultUploadProductsForCloud with the other cloud uploads.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }


        /// <summary>
        /// function to send the cloud detonators
        /// </summary>
        public void sendCloudDetonators(string json)
        {
            // Same pattern, with the "updateCloudDetonators" action.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["json"] = json;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudDetonators&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // Shares resultUploadProductsForCloud with the other cloud uploads.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }



        /// <summary>
        /// function to send the cloud drillers
        /// </summary>
        public void sendCloudDrillers(string json)
        {
            // Same pattern, with the "updateCloudDrillers" action.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["json"] = json;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateCloudDrillers&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // Shares resultUploadProductsForCloud with the other cloud uploads.
                this.WebServices.resultUploadProductsForCloud = Encoding.ASCII.GetString(result);
            }
            catch (Exception) { this.WebServices.resultUploadProductsForCloud = "Error uploading data"; }
        }


        /// <summary>
        /// function to send the melbemex credentials to the cloud
        /// </summary>
        /// <returns></returns>
        public string sendMelbemexCredentials(string vipLogin, string vipPassword, string newUrl)
        {
            // Unlike the cloud uploads, this returns the reply directly, and any failure becomes
            // the string "error".
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                values["vipLogin"] = vipLogin;
                values["vipPassword"] = vipPassword;
                // The three values are sent as plain form fields in the multipart body.
                values["url"] = newUrl;
                var files = new List<UploadFile>();

                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=setMelbemexCredentials&login=" + Main.getUsuario().Login;
                var result = UploadFiles(address, files.ToArray(), values);

                // The reply bytes are decoded as ASCII, so non-ASCII characters in the answer
                // become '?'.
                return Encoding.ASCII.GetString(result);
            }
            catch (Exception) { return "error"; }
        }


        /// <summary>
        /// function to post the new logo to transform some reports
        /// </summary>
        /// <param name="taskPic1"></param>
        public void sendNewLogo(string taskPic1, WebServices WS)
        {
            // The result goes to the WebServices instance passed in, not this.WebServices, so the
            // caller chooses where to read it.
            try
            {
                //add all the task post values
                var values = new NameValueCollection();
                var files = new List<UploadFile>();

                //save the file uploaded stream to close this variable
                FileStream filePic1 = null;

                //create a temp file to use as upload information
                string TempFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\tempPicsTask";

                // The same temp folder as sendNewTask is used and cleared, so the two sends must
                // not overlap.
                if (!Directory.Exists(TempFolder))
                {
                    Directory.CreateDirectory(TempFolder);
                }

                //get all files from this folder
                DirectoryInfo Temp_Folder = new DirectoryInfo(TempFolder);

                //Delete all files on the tempPicsTask folder
                foreach (System.IO.FileInfo file in Temp_Folder.GetFiles()) file.Delete();


                //create the pics to post
                if (taskPic1 != "")
                {
                    // The picture is copied into the temp folder and uploaded from the copy under
                    // the part name "logo".
                    File.Copy(taskPic1, TempFolder + @"\" + Path.GetFileName(taskPic1));

                    filePic1 = File.Open(TempFolder + @"\" + Path.GetFileName(taskPic1), FileMode.Open);
                    files.Add(new UploadFile
                    {
                        Name = "logo",
                        Filename = Path.GetFileName(taskPic1),
                        ContentType = getTypeImage(taskPic1),
                        Stream = filePic1
                    });
                }

                //sent all to the server
                var address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=updateLogo&login=" + Main.getUsuario().Login;
                // With an empty path no part is added, so the post carries only the closing
                // boundary.
                var result = UploadFiles(address, files.ToArray(), values);

                //close temporary files
                if (filePic1 != null) filePic1.Close();

                //read the information obtained
                WS.resultLogoOnline = Encoding.ASCII.GetString(result);
            }
            catch (Exception ex) { WS.resultLogoOnline = "Error: " + ex.Message; }
        }

        /// <summary>
        /// function to encode a value used in a query string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeQueryValue(object value)
        {
            // Convert.ToString(null) gives "", and the ?? also covers a ToString that returns
            // null. Example: "A B&C" becomes "A%20B%26C", so "&" can no longer split the query.
            return Uri.EscapeDataString(Convert.ToString(value) ?? "");
        }

        /// <summary>
        /// function to return the image type
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private string getTypeImage(string address)
        {
            try
            {
                // The extension is lower-cased, so ".PNG" gives "image/png". Anything not listed,
                // or a path without an extension, falls back to "image/jpeg".
                switch (Path.GetExtension(address).ToLower())
                {
                    case ".jpg":
                        return "image/jpeg";
                    case ".jpeg":
                        return "image/jpeg";
                    case ".png":
                        return "image/png";
                    case ".bmp":
                        return "image/bmp";
                    default:
                        return "image/jpeg";
                }
            }
            catch
            {
                // If Path.GetExtension throws on the path, the same fallback type is used.
                return "image/jpeg";
            }
        }


        /// <summary>
        /// function to create a http content post (avoid problems with new net framework)
        /// </summary>
        /// <param name="address"></param>
        /// <param name="files"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public byte[] UploadFiles(string address, IEnumerable<UploadFile> files, NameValueCollection values)
        {
            WebRequest request = WebRequest.Create(address);
            request.Method = "POST";
            // The boundary is a run of dashes followed by the current tick count in lowercase hex.
            // It is written with the invariant culture, so it uses only ASCII hex digits.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x", System.Globalization.NumberFormatInfo.InvariantInfo);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // The header carries the bare boundary; each part in the body is opened with "--" plus
            // it, as multipart/form-data requires.
            boundary = "--" + boundary;

            // The body is written straight into the request stream. Leaving the using block ends
            // the body before the response is asked for.
            using (var requestStream = request.GetRequestStream())
            {
                // Write the values
                foreach (string name in values.Keys)
                {
                    var buffer = Encoding.ASCII.GetBytes(boundary + Environment.NewLine);
                    requestStream.Write(buffer, 0, buffer.Length);
                    // Header lines are ASCII; the value line below is UTF-8, so text values keep
                    // non-ASCII characters.
                    buffer = Encoding.ASCII.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"{1}{1}", name, Environment.NewLine));
                    requestStream.Write(buffer, 0, buffer.Length);
                    // Environment.NewLine, "\r\n" on Windows, ends each value as the multipart
                    // format expects.
                    buffer = Encoding.UTF8.GetBytes(values[name] + Environment.NewLine);
                    requestStream.Write(buffer, 0, buffer.Length);
                }

                // Write the files
                if (files != null)
                {
                    foreach (var file in files)
                    {
                        var buffer = Encoding.ASCII.GetBytes(boundary + Environment.NewLine);
                        requestStream.Write(buffer, 0, buffer.Length);
                        // The file part header adds filename to the field name; both are inserted
                        // without quoting.
                        buffer = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"{2}", file.Name, file.Filename, Environment.NewLine));
                        requestStream.Write(buffer, 0, buffer.Length);
                        buffer = Encoding.ASCII.GetBytes(string.Format("Content-Type: {0}{1}{1}", file.ContentType, Environment.NewLine));
                        requestStream.Write(buffer, 0, buffer.Length);
                        // The part is copied from the stream's current position, so callers pass
                        // freshly opened streams. Closing them stays with the caller.
                        file.Stream.CopyTo(requestStream);
                        buffer = Encoding.ASCII.GetBytes(Environment.NewLine);
                        requestStream.Write(buffer, 0, buffer.Length);
                    }
                }

                // The closing delimiter is the part boundary plus "--" and marks the end of all
                // parts.
                var boundaryBuffer = Encoding.ASCII.GetBytes(boundary + "--");
                requestStream.Write(boundaryBuffer, 0, boundaryBuffer.Length);
            }

            // Connection and HTTP errors from GetResponse are not caught here; each calling method
            // handles them in its own catch.
            using (var response = request.GetResponse())
            using (var responseStream = response.GetResponseStream())
            using (var stream = new MemoryStream())
            {
                responseStream.CopyTo(stream);
                // The whole reply is returned as bytes, and callers decode it themselves, mostly
                // as ASCII.
                return stream.ToArray();
            }
        }
    }
}
