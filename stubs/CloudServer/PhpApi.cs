// Stands in for the PHP server at the serverAddress setting (APIProjects.php, APIBlasts.php,
// APIUsuarios.php, APIInvites.php, APIAcessos.php, APIErrores.php, compatibilityVersions.php)
// and the help-desk host: each answer is made from what the stand-in has been sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public partial class Server
    {
        State S => store.State;

        bool CanSee(ProjectRecord project, string login) => Store.Same(project.Owner, login) || project.Members.Any(x => Store.Same(x, login));

        static string Xml(string text) => SecurityElement.Escape(text ?? "");

        #region APIProjects.php

        Reply Projects(Call call)
        {
            switch (call.Q("p"))
            {
                case "listall":
                    return Reply.Json(JsonConvert.SerializeObject(S.Projects.Where(x => CanSee(x, call.Q("login"))).Select(x => new
                    {
                        ServerId = x.Id,
                        x.Name,
                        x.CreationData,
                        x.Owner,
                        SharedWith = x.Members.Count
                    })));
                case "details":
                    {
                        ProjectRecord project = store.Project(call.Q("project"), call.Q("owner"));
                        if (project == null) return Reply.Json("[]");
                        return Reply.Json(JsonConvert.SerializeObject(S.Invites.Where(x => Store.Same(x.Owner, project.Owner) && Store.Same(x.Project, project.Name) && x.Status != "denied")
                            .Select(x => new { Invited = x.Invited, isAccepted = x.Status == "accepted" })));
                    }
                case "insert":
                    {
                        string name = call.Q("projectsName"), login = call.Q("login");
                        if (name.Trim() == "") return Reply.Text("The project needs a name...");
                        if (store.Project(name, login) != null) return Reply.Text("This project already exists...");
                        S.Projects.Add(new ProjectRecord { Id = store.NewId(), Name = name, Owner = login, CreationData = Store.Now() });
                        return Reply.Text("ok");
                    }
                case "delete":
                    {
                        ProjectRecord project = store.Project(call.Q("projectsName"), call.Q("login"));
                        if (project == null) return Reply.Text("Only the owner can delete this project...");
                        S.Blasts.RemoveAll(x => x.ProjectId == project.Id);
                        S.Invites.RemoveAll(x => Store.Same(x.Owner, project.Owner) && Store.Same(x.Project, project.Name));
                        S.Projects.Remove(project);
                        return Reply.Text("ok");
                    }
                case "changename":
                    {
                        ProjectRecord project = store.Project(call.Q("projectName"), call.Q("projectOwner"));
                        string newName = call.Q("newName");
                        if (project == null || !Store.Same(project.Owner, call.Q("user"))) return Reply.Text("Only the owner can rename this project...");
                        if (newName.Trim() == "" || store.Project(newName, project.Owner) != null) return Reply.Text("This project name is not available...");
                        foreach (InviteRecord invite in S.Invites.Where(x => Store.Same(x.Owner, project.Owner) && Store.Same(x.Project, project.Name))) invite.Project = newName;
                        project.Name = newName;
                        return Reply.Text("ok");
                    }
                case "makeowner":
                    {
                        ProjectRecord project = store.Project(call.Q("projectName"), call.Q("projectOwner"));
                        string invited = call.Q("projectInvited");
                        if (project == null || !project.Members.Any(x => Store.Same(x, invited))) return Reply.Text("This user is not a member of the project...");
                        project.Members.RemoveAll(x => Store.Same(x, invited));
                        project.Members.Add(project.Owner);
                        S.Messages.Add(new MessageRecord { Login = invited, Text = "You are now the owner of the project " + project.Name });
                        project.Owner = invited;
                        return Reply.Text("ok");
                    }
                case "exclude":
                case "leave":
                    {
                        ProjectRecord project = store.Project(call.Q("projectName"), call.Q("projectOwner"));
                        string invited = call.Q("projectInvited");
                        if (project == null || project.Members.RemoveAll(x => Store.Same(x, invited)) == 0) return Reply.Text("This user is not a member of the project...");
                        S.Invites.RemoveAll(x => Store.Same(x.Owner, project.Owner) && Store.Same(x.Project, project.Name) && Store.Same(x.Invited, invited));
                        if (call.Q("p") == "exclude") S.Messages.Add(new MessageRecord { Login = invited, Text = "You were removed from the project " + project.Name });
                        return Reply.Text("ok");
                    }
                case "replaceMelbemexId":
                    {
                        ProjectRecord project = S.Projects.FirstOrDefault(x => x.Id.ToString() == call.Q("idProject") && Store.Same(x.Owner, call.Q("loginOwner")));
                        if (project == null || !int.TryParse(call.Q("idMelbemex"), out int melbemexId)) return Reply.Text("Project not found...");
                        project.MelbemexId = melbemexId;
                        return Reply.Text("ok");
                    }
                case "addMelbemexProjectEmail":
                    {
                        ProjectRecord project = S.Projects.FirstOrDefault(x => x.Id.ToString() == call.Q("projectId") && CanSee(x, call.Q("login")));
                        string email = call.Q("email").Trim();
                        if (project == null) return Reply.Text("Project not found...");
                        if (email == "" || project.MelbemexEmails.Any(x => Store.Same(x, email))) return Reply.Text("This e-mail is already in the list...");
                        project.MelbemexEmails.Add(email);
                        return Reply.Text("ok");
                    }
                case "getMelbemexProjectEmails":
                    return Reply.Json(JsonConvert.SerializeObject(S.Projects.Where(x => CanSee(x, call.Q("login")))
                        .Select(x => new { projectId = x.Id, name = x.Name, emails = x.MelbemexEmails })));
                case "setVibration":
                    {
                        ProjectRecord project = S.Projects.FirstOrDefault(x => x.Id.ToString() == call.F("projectId") && CanSee(x, call.F("user")));
                        if (project == null) return Reply.Text("Project not found...");
                        // The list kept on the server: what getVibrationData gives back.
                        project.Vibrations = JArray.Parse(call.F("json")).ToList();
                        return Reply.Text("ok");
                    }
                case "uploadVibration":
                    {
                        ProjectRecord project = S.Projects.FirstOrDefault(x => x.Id.ToString() == call.F("projectId") && CanSee(x, call.F("user")));
                        if (project == null) return Reply.Text("Project not found...");
                        JToken posted = JToken.Parse(call.F("json"));
                        project.Vibrations.AddRange(posted is JArray array ? array.ToList() : new List<JToken> { posted });
                        return Reply.Text("Vibration data uploaded...");
                    }
                case "getVibrationData":
                    {
                        ProjectRecord project = S.Projects.FirstOrDefault(x => x.Id.ToString() == call.Q("projectId") && CanSee(x, call.Q("user")));
                        return Reply.Json(JsonConvert.SerializeObject(project == null ? new List<JToken>() : project.Vibrations));
                    }
            }
            return Reply.NotFound("Unknown request");
        }

        #endregion

        #region APIBlasts.php

        static readonly string[] BlastJsonStrings = { "electronicPath", "extraCharge", "extraInitiationSystem", "mapAndStructures", "electronicPolyTool", "dragConnectionScheme", "jalberenId" };

        Reply Blasts(Call call)
        {
            switch (call.Q("p"))
            {
                case "listall":
                    {
                        ProjectRecord project = store.Project(call.Q("project"), call.Q("owner"));
                        var blasts = project == null ? new List<BlastRecord>() : S.Blasts.Where(x => x.ProjectId == project.Id).ToList();
                        return Reply.Json(JsonConvert.SerializeObject(blasts.Select(x => new { ServerId = x.Id, x.Name, x.CreationData, x.Owner, x.Closed })));
                    }
                case "insert":
                case "update":
                    return SaveBlast(call, call.Q("p") == "update");
                case "address":
                    {
                        BlastRecord blast = store.Blast(store.Project(call.Q("project"), call.Q("owner")), call.Q("blast"));
                        return Reply.Text(blast == null || blast.File == "" ? "This blast was not found..." : blast.File);
                    }
                case "getOpitVersion":
                    {
                        BlastRecord blast = store.Blast(store.Project(call.Q("project"), call.Q("owner")), call.Q("blast"));
                        return Reply.Text(blast == null ? "" : blast.Fields.TryGetValue("opitversion", out string version) ? version : "");
                    }
                case "getBlastJson":
                    {
                        BlastRecord blast = store.Blast(store.Project(call.Q("project"), call.Q("owner")), call.Q("blast"));
                        if (blast == null || !blast.Fields.ContainsKey("json")) return Reply.Text("Problems with the server...");
                        JObject json = JObject.Parse(blast.Fields["json"]);
                        foreach (string name in BlastJsonStrings)
                        {
                            json[name] = blast.Fields.TryGetValue(name, out string value) ? value : null;
                        }
                        return Reply.Json(json.ToString(Formatting.None));
                    }
                case "delete":
                    {
                        ProjectRecord project = store.Project(call.Q("project"), call.Q("owner"));
                        BlastRecord blast = store.Blast(project, call.Q("blast"));
                        if (blast == null) return Reply.Text("This blast was not found...");
                        if (!CanSee(project, call.Q("user"))) return Reply.Text("You are not a member of this project...");
                        S.Blasts.Remove(blast);
                        return Reply.Text("ok");
                    }
                case "clone":
                    {
                        BlastRecord blast = store.Blast(store.Project(call.Q("project"), call.Q("owner")), call.Q("blast"));
                        ProjectRecord target = store.Project(call.Q("newProject"), call.Q("newOwner"));
                        if (blast == null || blast.File != call.Q("address")) return Reply.Text("This blast was not found...");
                        if (target == null || !CanSee(target, call.Q("user"))) return Reply.Text("The destination project was not found...");
                        if (store.Blast(target, blast.Name) != null) return Reply.Text("This blast already exists in the destination project...");
                        S.Blasts.Add(new BlastRecord
                        {
                            Id = store.NewId(),
                            ProjectId = target.Id,
                            Name = blast.Name,
                            Owner = call.Q("user"),
                            CreationData = Store.Now(),
                            File = store.CopyFile(blast.File),
                            Pdf = store.CopyFile(blast.Pdf),
                            Hololens = blast.Hololens,
                            Fields = new Dictionary<string, string>(blast.Fields)
                        });
                        return Reply.Text("ok");
                    }
                case "closeBlast":
                    {
                        BlastRecord blast = store.Blast(call.Q("idBlast"));
                        if (blast == null) return Reply.Text("This blast was not found...");
                        blast.Closed = call.Q("close") == "1" ? 1 : 0;
                        return Reply.Text("ok");
                    }
                case "report":
                case "reportplan":
                    {
                        BlastRecord blast = store.Blast(call.Q("blastId"));
                        if (blast == null || blast.Pdf == "") return Reply.Json(JsonConvert.SerializeObject(new { result = "This blast has no report..." }));
                        // No mail leaves this machine: the message is kept in the outbox.
                        S.Outbox.Add(JObject.FromObject(new { to = call.Q("user"), kind = call.Q("p"), blastId = blast.Id, attachment = blast.Pdf, date = Store.Now() }));
                        return Reply.Json(JsonConvert.SerializeObject(new { result = "The report was sent to " + call.Q("user") }));
                    }
                case "reportDownload":
                    {
                        BlastRecord blast = store.Blast(call.Q("blastId"));
                        if (blast == null) return Reply.Text("Error");
                        if (Holes(blast).Count == 0) return Reply.Text("No holes");
                        return Reply.Text(blast.Pdf == "" ? "Error" : "Files/" + blast.Pdf);
                    }
                case "setHololensBlast":
                    {
                        BlastRecord blast = store.Blast(call.Q("blastId"));
                        if (blast == null) return Reply.Text("This blast was not found...");
                        if (!blast.Fields.ContainsKey("hololensTerrain")) return Reply.Text("This blast was uploaded without the headset terrain...");
                        blast.Hololens = true;
                        return Reply.Text("ok");
                    }
                case "getboreholesreport":
                    {
                        // The planned columns come from the uploaded holes; no drilled (real)
                        // measurements reach this stand-in, so the *_Real columns stay 0.
                        BlastRecord blast = store.Blast(call.Q("blastId"));
                        var columns = new Dictionary<string, string>
                        {
                            ["Number"] = "Nu", ["Angle"] = "An", ["Azimuth"] = "Az", ["Burden"] = "Bu", ["Spacing"] = "Sp", ["Diameter"] = "Di", ["Length"] = "Le",
                            ["Stemming"] = "St", ["Subdrilling"] = "Sd", ["UTM_X"] = "PX", ["UTM_Y"] = "PY", ["waterColumn"] = "WC", ["Comment"] = "Co", ["Label"] = "La"
                        };
                        var rows = (blast == null ? new JArray() : Holes(blast)).OfType<JObject>().Select(x =>
                        {
                            var row = new JObject { ["Charge_Description"] = "[]" };
                            foreach (var column in columns.Where(c => x[c.Value] != null && x[c.Value].Type != JTokenType.Null)) row[column.Key] = x[column.Value];
                            return row;
                        });
                        return Reply.Json(new JArray(rows).ToString(Formatting.None));
                    }
                case "getRealHolesForBlast":
                    // Drilled holes come from the field devices, which do not reach this stand-in:
                    // the blast has none.
                    return Reply.Json(store.Blast(call.Q("blastID")) == null ? "" : "[]");
                case "getJalberenIdByHoleGlobalId":
                    {
                        string globalId = call.Q("globalId");
                        BlastRecord blast = S.Blasts.LastOrDefault(x => Holes(x).Any(h => Store.Same((string)h["GId"], globalId)));
                        return Reply.Text(blast == null ? "" : blast.Fields.TryGetValue("jalberenId", out string id) ? id : "");
                    }
                case "getJalberenId":
                    {
                        BlastRecord blast = store.Blast(call.Q("blastId"));
                        return Reply.Text(blast == null ? "" : blast.Fields.TryGetValue("jalberenId", out string id) ? id : "");
                    }
                case "getProjectBlastDataFromJalberenId":
                    {
                        string fieldId = call.Q("fid");
                        BlastRecord blast = fieldId == "" ? null : S.Blasts.FirstOrDefault(x => x.Fields.TryGetValue("jalberenId", out string id) && id == fieldId
                            && CanSee(S.Projects.First(p => p.Id == x.ProjectId), call.Q("user")));
                        if (blast == null) return Reply.Text("");
                        ProjectRecord project = S.Projects.First(p => p.Id == blast.ProjectId);
                        return Reply.Json(JsonConvert.SerializeObject(new { projectId = project.Id, projectName = project.Name, projectOwner = project.Owner, blastId = blast.Id, blastName = blast.Name }));
                    }
                case "getLayers":
                    // Layers come from drill logs (MWD), which do not reach this stand-in.
                    return Reply.Text("Problems with the server...");
                case "validateName":
                    {
                        ProjectRecord project = store.Project(call.Q("project"), call.Q("owner"));
                        return Reply.Text(project != null && store.Blast(project, call.Q("blast")) != null ? "exists" : "ok");
                    }
                case "getBlastMic":
                    {
                        JObject asked = JObject.Parse(call.Body == "" ? "{}" : call.Body);
                        var ids = ((string)asked["blasts"] ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToList();
                        var list = S.Blasts.Where(x => ids.Contains(x.Id.ToString()) && x.Fields.ContainsKey("mic"))
                            .Select(x => new { mic = double.Parse(x.Fields["mic"], System.Globalization.CultureInfo.InvariantCulture), blast = x.Id });
                        return Reply.Json(JsonConvert.SerializeObject(new { List = list }));
                    }
            }
            return Reply.NotFound("Unknown request");
        }

        /// <summary>The holes of the blast's last upload (the "boreholes" of its posted json).</summary>
        static JArray Holes(BlastRecord blast)
        {
            if (!blast.Fields.TryGetValue("json", out string json)) return new JArray();
            try
            {
                return JObject.Parse(json)["boreholes"] as JArray ?? new JArray();
            }
            catch (JsonException)
            {
                return new JArray();
            }
        }

        Reply SaveBlast(Call call, bool update)
        {
            ProjectRecord project = store.Project(call.F("project"), call.F("owner"));
            string name = call.F("blast");
            if (project == null) return Reply.Text("This project was not found...");
            if (!CanSee(project, call.F("user"))) return Reply.Text("You are not a member of this project...");
            if (name.Trim() == "") return Reply.Text("The blast needs a name...");
            if (!call.Files.ContainsKey("file") || !call.Form.ContainsKey("json")) return Reply.Text("The blast file was not received...");
            BlastRecord blast = store.Blast(project, name);
            if (blast != null && !update) return Reply.Text("This blast already exists in this project...");
            if (blast != null && blast.Closed == 1) return Reply.Text("This blast is closed...");
            if (blast == null)
            {
                blast = new BlastRecord { Id = store.NewId(), ProjectId = project.Id, Name = name, Owner = call.F("user"), CreationData = Store.Now() };
                S.Blasts.Add(blast);
            }
            blast.Fields = new Dictionary<string, string>(call.Form);
            blast.File = store.KeepFile(call.Files["file"].FileName, call.Files["file"].Content);
            blast.Pdf = call.Files.ContainsKey("filepdf") ? store.KeepFile(call.Files["filepdf"].FileName, call.Files["filepdf"].Content) : "";
            return Reply.Text("ok");
        }

        #endregion

        #region APIUsuarios.php

        static readonly string[] LibraryKinds = { "Products", "ChargeRule", "Accessories", "DynamicPressure", "Detonators", "Drillers" };

        Reply Users(Call call)
        {
            string p = call.Q("p"), login = call.Q("login");
            if (p.StartsWith("updateCloud"))
            {
                string kind = LibraryKinds.FirstOrDefault(x => Store.Same("updateCloud" + x, p));
                if (kind == null || store.User(login) == null) return Reply.Text("Error uploading data");
                if (!S.Libraries.ContainsKey(login.ToLower())) S.Libraries[login.ToLower()] = new Dictionary<string, string>();
                S.Libraries[login.ToLower()][kind] = call.F("json");
                return Reply.Text("Data uploaded to the cloud...");
            }
            if (p.StartsWith("getCloud"))
            {
                string kind = LibraryKinds.FirstOrDefault(x => Store.Same("getCloud" + x + "Shared", p) || Store.Same("getCloud" + x, p));
                string owner = S.ShareCodes.Where(x => x.Value == call.Q("code")).Select(x => x.Key).FirstOrDefault();
                if (kind == null || owner == null || !S.Libraries.ContainsKey(owner) || !S.Libraries[owner].ContainsKey(kind)) return Reply.Text("");
                return Reply.Json(S.Libraries[owner][kind]);
            }
            switch (p)
            {
                case "datos":
                    {
                        UserEntry user = store.User(login);
                        // The client sends login and password in lower case.
                        if (user == null || !Store.Same(user.password, call.Q("password"))) return Reply.Xml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><usuarios></usuarios>");
                        var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><usuarios><usuario>");
                        xml.Append("<id>" + user.id + "</id><validate>" + user.validate + "</validate><name>" + Xml(user.name) + "</name><login>" + Xml(user.login) + "</login>");
                        xml.Append("<password>" + Xml(call.Q("password")) + "</password><data_initial>" + Xml(user.data_initial) + "</data_initial><data_final>" + Xml(user.data_final) + "</data_final>");
                        xml.Append("<type_of>" + user.type_of + "</type_of><autenticated>" + (S.Authenticated.Contains(user.login.ToLower()) ? 1 : user.autenticated) + "</autenticated>");
                        xml.Append("<university>" + user.university + "</university><company>" + Xml(user.company) + "</company><serverAddress>" + Xml(user.serverAddress) + "</serverAddress>");
                        xml.Append("</usuario></usuarios>");
                        return Reply.Xml(xml.ToString());
                    }
                case "autenticated":
                    if (store.User(login) == null) return Reply.Text("User not found...");
                    if (!S.Authenticated.Contains(login.ToLower())) S.Authenticated.Add(login.ToLower());
                    return Reply.Text("ok");
                case "credentials":
                    {
                        UserEntry user = store.User(login);
                        if (user == null) return Reply.Text("User not found...");
                        S.Outbox.Add(JObject.FromObject(new { to = user.login, kind = "credentials", date = Store.Now() }));
                        return Reply.Text("Your credentials were sent to " + user.login);
                    }
                case "verifyacademic":
                    {
                        UserEntry user = store.User(login);
                        if (user == null) return Reply.Text("User not found...");
                        if (!int.TryParse(user.academic, out int allowed)) return Reply.Text(user.academic ?? "");
                        string machine = call.Q("macaddress");
                        if (!S.AcademicMachines.ContainsKey(user.login.ToLower())) S.AcademicMachines[user.login.ToLower()] = new List<string>();
                        List<string> machines = S.AcademicMachines[user.login.ToLower()];
                        if (machines.Contains(machine)) return Reply.Text("ok");
                        if (machines.Count >= allowed) return Reply.Text("limit");
                        machines.Add(machine);
                        return Reply.Text("ok");
                    }
                case "version":
                    return Reply.Text(store.Users.Version);
                case "getLogo":
                    return Reply.Text(S.Logos.TryGetValue(login.ToLower(), out string logo) ? call.BaseAddress + "/Files/" + logo : "");
                case "clearLogo":
                    return Reply.Text(S.Logos.Remove(login.ToLower()) ? "ok" : "There is no logo...");
                case "updateLogo":
                    {
                        UploadedFile file = call.Files.Values.FirstOrDefault();
                        if (file == null || store.User(login) == null) return Reply.Text("Error: no picture received");
                        S.Logos[login.ToLower()] = store.KeepFile(file.FileName, file.Content);
                        return Reply.Text("ok");
                    }
                case "shareCode":
                    {
                        if (store.User(login) == null) return Reply.Text("");
                        if (!S.ShareCodes.ContainsKey(login.ToLower()))
                        {
                            string code;
                            do { code = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(); } while (S.ShareCodes.ContainsValue(code));
                            S.ShareCodes[login.ToLower()] = code;
                        }
                        return Reply.Text(S.ShareCodes[login.ToLower()]);
                    }
                case "getManualOpit":
                    {
                        // Manuals are the files put in the data folder as manual_<language>.pdf.
                        string name = "manual_" + call.Q("language") + ".pdf";
                        return Reply.Text(System.IO.File.Exists(System.IO.Path.Combine(store.FilesFolder, name)) ? call.BaseAddress + "/Files/" + name : "Problems with the server...");
                    }
                case "setMelbemexCredentials":
                    if (store.User(login) == null) return Reply.Text("error");
                    S.MelbemexCredentials[login.ToLower()] = JObject.FromObject(new { vipLogin = call.F("vipLogin"), vipPassword = call.F("vipPassword"), url = call.F("url") });
                    return Reply.Text("ok");
            }
            return Reply.NotFound("Unknown request");
        }

        #endregion

        #region APIInvites.php

        Reply Invites(Call call)
        {
            switch (call.Q("p"))
            {
                case "invite":
                    {
                        ProjectRecord project = store.Project(call.Q("project"), call.Q("owner"));
                        string invited = call.Q("invited").Trim();
                        if (project == null) return Reply.Text("This project was not found...");
                        if (store.User(invited) == null) return Reply.Text("This user does not exist...");
                        if (CanSee(project, invited)) return Reply.Text("This user is already in the project...");
                        if (S.Invites.Any(x => x.Status == "pending" && Store.Same(x.Owner, project.Owner) && Store.Same(x.Project, project.Name) && Store.Same(x.Invited, invited)))
                            return Reply.Text("This user was already invited...");
                        S.Invites.Add(new InviteRecord { Id = store.NewId(), Owner = project.Owner, Invited = invited, Project = project.Name, Date = Store.Now() });
                        return Reply.Text("ok");
                    }
                case "listallbyinvited":
                    return Reply.Xml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><invites>" + string.Concat(S.Invites.Where(x => x.Status == "pending" && !x.Sent && Store.Same(x.Invited, call.Q("invited")))
                        .Select(x => "<invite><id>" + x.Id + "</id><owner>" + Xml(x.Owner) + "</owner><project>" + Xml(x.Project) + "</project><invitationDate>" + Xml(x.Date) + "</invitationDate></invite>")) + "</invites>");
                case "sentchange":
                    {
                        InviteRecord invite = S.Invites.FirstOrDefault(x => x.Id.ToString() == call.Q("idserver"));
                        if (invite == null) return Reply.Text("Invitation not found...");
                        invite.Sent = true;
                        return Reply.Text("ok");
                    }
                case "accept":
                case "deny":
                    {
                        InviteRecord invite = S.Invites.FirstOrDefault(x => x.Id.ToString() == call.Q("idserver") && Store.Same(x.Invited, call.Q("invited")) && x.Status == "pending");
                        if (invite == null) return Reply.Text("Invitation not found...");
                        ProjectRecord project = store.Project(invite.Project, invite.Owner);
                        invite.Status = call.Q("p") == "accept" && project != null ? "accepted" : "denied";
                        if (invite.Status == "accepted") project.Members.Add(invite.Invited);
                        return Reply.Text("ok");
                    }
                case "listaccepteds":
                case "listdenieds":
                    {
                        string status = call.Q("p") == "listaccepteds" ? "accepted" : "denied";
                        List<InviteRecord> answered = S.Invites.Where(x => x.Status == status && !x.Reported && Store.Same(x.Owner, call.Q("owner"))).ToList();
                        answered.ForEach(x => x.Reported = true);
                        return Reply.Xml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><results>" + string.Concat(answered.Select(x => "<result><invited>" + Xml(x.Invited) + "</invited><project>" + Xml(x.Project) + "</project></result>")) + "</results>");
                    }
                case "listmessages":
                    {
                        List<MessageRecord> messages = S.Messages.Where(x => !x.Delivered && Store.Same(x.Login, call.Q("owner"))).ToList();
                        messages.ForEach(x => x.Delivered = true);
                        return Reply.Xml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><messages>" + string.Concat(messages.Select(x => "<message><newmessage>" + Xml(x.Text) + "</newmessage></message>")) + "</messages>");
                    }
            }
            return Reply.NotFound("Unknown request");
        }

        #endregion

        #region APIAcessos.php, APIErrores.php, compatibilityVersions.php, help desk

        Reply Accesses(Call call)
        {
            if (call.Q("p") != "insertar") return Reply.NotFound("Unknown request");
            S.Accesses.Add(JObject.FromObject(new { usuario = call.Q("usuario"), localdata = call.Q("localdata"), tempo = call.Q("tempo") }));
            return Reply.Text("ok");
        }

        Reply Errors(Call call)
        {
            if (call.Q("p") != "insertar") return Reply.NotFound("Unknown request");
            var error = new JObject();
            foreach (string key in call.Query.AllKeys.Where(x => x != null && x != "p")) error[key] = call.Query[key];
            S.Errors.Add(error);
            return Reply.Text("ok");
        }

        Reply Compatibility(Call call)
        {
            // The stand-in holds no compatibility tables: it answers whether the client's version
            // is one the data file lists, and that nothing needs updating.
            bool known = store.Users.compatibleVersions.Any(x => call.Q("clientVersion").StartsWith(x));
            return Reply.Json(JsonConvert.SerializeObject(new { result = known, updated = true }));
        }

        Reply HelpDeskTicket(Call call)
        {
            var ticket = JObject.FromObject(new { title = call.F("title"), message = call.F("message"), email = call.F("email"), date = Store.Now() });
            ticket["files"] = new JArray(call.Files.Values.Select(x => store.KeepFile(x.FileName, x.Content)));
            S.Tickets.Add(ticket);
            return Reply.Json(JsonConvert.SerializeObject(new { result = "Ticket " + S.Tickets.Count + " received" }));
        }

        #endregion
    }
}
