// Stands in for the cloud servers' database: the state the stand-in keeps of what it is sent
// (projects, blasts, invitations, shared libraries, gateway fields, vibration items), saved as
// JSON in the data folder with the uploaded files beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public class UserEntry
    {
        public int id;
        public string login;
        public string password;
        public string name;
        public int validate;
        public string data_initial;
        public string data_final;
        public int type_of;
        public int autenticated;
        public int university;
        public string company;
        public string serverAddress;
        /// <summary>What verifyacademic answers: a number of machines allowed, or a refusal text.</summary>
        public string academic;
    }

    public class GatewayUser
    {
        public string username;
        public string tenant;
    }

    public class VibrationUser
    {
        public string login;
        public string password;
    }

    /// <summary>The data file: who may sign in to each service.</summary>
    public class UsersFile
    {
        public string version = "";
        public List<string> compatibleVersions = new List<string>();
        public List<UserEntry> users = new List<UserEntry>();
        public List<GatewayUser> jalberen = new List<GatewayUser>();
        public List<VibrationUser> melbemex = new List<VibrationUser>();
        public string Version => version;
    }

    public class ProjectRecord
    {
        public int Id;
        public string Name;
        public string Owner;
        public string CreationData;
        public int MelbemexId;
        public List<string> Members = new List<string>();
        public List<string> MelbemexEmails = new List<string>();
        public List<JToken> Vibrations = new List<JToken>();
    }

    public class BlastRecord
    {
        public int Id;
        public int ProjectId;
        public string Name;
        public string Owner;
        public string CreationData;
        public int Closed;
        public string File = "";
        public string Pdf = "";
        public bool Hololens;
        /// <summary>Every value posted with the last insert or update of the blast.</summary>
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
    }

    public class InviteRecord
    {
        public int Id;
        public string Owner;
        public string Invited;
        public string Project;
        public string Date;
        /// <summary>pending, accepted or denied.</summary>
        public string Status = "pending";
        public bool Sent;
        public bool Reported;
    }

    public class MessageRecord
    {
        public string Login;
        public string Text;
        public bool Delivered;
    }

    public class State
    {
        public int NextId = 1;
        public List<ProjectRecord> Projects = new List<ProjectRecord>();
        public List<BlastRecord> Blasts = new List<BlastRecord>();
        public List<InviteRecord> Invites = new List<InviteRecord>();
        public List<MessageRecord> Messages = new List<MessageRecord>();
        /// <summary>login -> library kind -> posted JSON.</summary>
        public Dictionary<string, Dictionary<string, string>> Libraries = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, string> ShareCodes = new Dictionary<string, string>();
        public Dictionary<string, string> Logos = new Dictionary<string, string>();
        public Dictionary<string, List<string>> AcademicMachines = new Dictionary<string, List<string>>();
        public List<string> Authenticated = new List<string>();
        public Dictionary<string, JObject> MelbemexCredentials = new Dictionary<string, JObject>();
        public List<JObject> Accesses = new List<JObject>();
        public List<JObject> Errors = new List<JObject>();
        public List<JObject> Outbox = new List<JObject>();
        public List<JObject> Tickets = new List<JObject>();
        /// <summary>Jalberen fields by id, as the gateway keeps them.</summary>
        public Dictionary<string, JObject> GatewayFields = new Dictionary<string, JObject>();
        /// <summary>Vibration-monitor items by type (Projects, Measurementpoints, Blasts...).</summary>
        public Dictionary<string, List<JObject>> VibrationItems = new Dictionary<string, List<JObject>>();
    }

    public class Store
    {
        readonly string stateFile;
        public readonly string FilesFolder;
        public readonly UsersFile Users;
        public readonly State State;

        public Store(string dataFolder, string usersFile)
        {
            Directory.CreateDirectory(dataFolder);
            FilesFolder = Path.Combine(dataFolder, "Files");
            Directory.CreateDirectory(FilesFolder);
            stateFile = Path.Combine(dataFolder, "state.json");
            Users = JsonConvert.DeserializeObject<UsersFile>(File.ReadAllText(usersFile));
            State = File.Exists(stateFile) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(stateFile)) : new State();
        }

        public int NewId() => State.NextId++;

        public void Save()
        {
            string temporary = stateFile + ".tmp";
            File.WriteAllText(temporary, JsonConvert.SerializeObject(State, Formatting.Indented));
            if (File.Exists(stateFile)) File.Delete(stateFile);
            File.Move(temporary, stateFile);
        }

        /// <summary>Keeps an uploaded file under a new unique name and returns that name.</summary>
        public string KeepFile(string originalName, byte[] content)
        {
            string name = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(originalName ?? "file").Replace(" ", "_");
            File.WriteAllBytes(Path.Combine(FilesFolder, name), content);
            return name;
        }

        public string CopyFile(string name)
        {
            if (string.IsNullOrEmpty(name) || !File.Exists(Path.Combine(FilesFolder, name))) return "";
            return KeepFile(name.Substring(name.IndexOf('_') + 1), File.ReadAllBytes(Path.Combine(FilesFolder, name)));
        }

        public UserEntry User(string login) => Users.users.FirstOrDefault(x => Same(x.login, login));

        public ProjectRecord Project(string name, string owner) => State.Projects.FirstOrDefault(x => Same(x.Name, name) && Same(x.Owner, owner));

        public BlastRecord Blast(ProjectRecord project, string name) => project == null ? null : State.Blasts.FirstOrDefault(x => x.ProjectId == project.Id && Same(x.Name, name));

        public BlastRecord Blast(string id) => State.Blasts.FirstOrDefault(x => x.Id.ToString() == (id ?? "").Trim());

        public static bool Same(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        public static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
