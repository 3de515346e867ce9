// Stands in for the Jalberen drilling gateway (POST /, GET /{id}, GET /checkAuth,
// POST|PUT /{id}/holes, PUT /{id}/deleteHoles, and the testing host's jalberen-add-if-new.php)
// and for the vibration services (api.blastplanner.example/melbemex/post and the
// vibration monitor's WCF GenericPost with ReadItems/InsertItems).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public partial class Server
    {
        #region Jalberen gateway

        Reply Gateway(Call call)
        {
            GatewayUser user = store.Users.jalberen.FirstOrDefault(x => x.username == call.Header("api-username") && x.tenant == call.Header("api-tenant"));
            if (user == null || call.Header("x-api-key") == "")
            {
                return new Reply { Status = 401, ContentType = "application/json", Body = Encoding.UTF8.GetBytes("{\"message\":\"Invalid credentials\"}") };
            }
            string[] parts = call.Path.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 && call.Method == "POST")
            {
                JObject field = JObject.Parse(call.Body);
                string id = Guid.NewGuid().ToString();
                field["jalbeRenFieldId"] = id;
                field["tenant"] = user.tenant;
                JArray holes = field["holes"] as JArray ?? new JArray();
                field["holes"] = new JArray();
                AddGatewayHoles(field, holes);
                S.GatewayFields[id] = field;
                return Reply.Json(field.ToString(Formatting.None));
            }
            if (parts.Length == 1 && parts[0] == "checkAuth" && call.Method == "GET")
            {
                return Reply.Json(JsonConvert.SerializeObject(new { username = user.username, tenant = user.tenant }));
            }
            if (parts.Length == 0 || !S.GatewayFields.TryGetValue(parts[0], out JObject stored) || (string)stored["tenant"] != user.tenant)
            {
                return new Reply { Status = 404, ContentType = "application/json", Body = Encoding.UTF8.GetBytes("{\"message\":\"Field not found\"}") };
            }
            if (parts.Length == 1 && call.Method == "GET")
            {
                return Reply.Json(stored.ToString(Formatting.None));
            }
            if (parts.Length == 2 && parts[1] == "holes" && (call.Method == "POST" || call.Method == "PUT"))
            {
                JArray posted = JArray.Parse(call.Body);
                if (call.Method == "POST")
                {
                    AddGatewayHoles(stored, posted);
                }
                else
                {
                    // An update replaces the hole of the same holeId, keeping the gateway's own id and status.
                    foreach (JObject hole in posted.OfType<JObject>())
                    {
                        JObject old = ((JArray)stored["holes"]).OfType<JObject>().FirstOrDefault(x => (string)x["holeId"] == (string)hole["holeId"]);
                        if (old == null) continue;
                        foreach (JProperty property in hole.Properties()) old[property.Name] = property.Value;
                    }
                }
                return Reply.Json(stored.ToString(Formatting.None));
            }
            if (parts.Length == 2 && parts[1] == "deleteHoles" && call.Method == "PUT")
            {
                var ids = JArray.Parse(call.Body).Select(x => (string)x["holeId"]).ToList();
                foreach (JObject hole in ((JArray)stored["holes"]).OfType<JObject>().Where(x => ids.Contains((string)x["holeId"])))
                {
                    hole["status"] = "deleted";
                }
                return Reply.Json(stored.ToString(Formatting.None));
            }
            return Reply.NotFound("{\"message\":\"Unknown request\"}");
        }

        /// <summary>Adds holes to a field as the gateway does: each gets its own id, an active status and may be moved and connected.</summary>
        static void AddGatewayHoles(JObject field, JArray holes)
        {
            JArray list = (JArray)field["holes"];
            foreach (JObject hole in holes.OfType<JObject>())
            {
                hole["jalbeRenHoleId"] = Guid.NewGuid().ToString();
                if (hole["status"] == null) hole["status"] = "active";
                if (hole["movable"] == null) hole["movable"] = true;
                if (hole["connectable"] == null) hole["connectable"] = true;
                list.Add(hole);
            }
        }

        /// <summary>The testing host's jalberen-add-if-new.php: adds to the field named by the jalberen-id header the posted holes it lacks.</summary>
        Reply GatewayAddIfNew(Call call)
        {
            if (!S.GatewayFields.TryGetValue(call.Header("jalberen-id"), out JObject stored))
            {
                return Reply.Text("error");
            }
            JArray posted = JObject.Parse(call.Body)["holes"] as JArray ?? new JArray();
            var known = ((JArray)stored["holes"]).Select(x => (string)x["holeId"]).ToList();
            AddGatewayHoles(stored, new JArray(posted.Where(x => !known.Contains((string)x["holeId"]))));
            return Reply.Json(stored.ToString(Formatting.None));
        }

        #endregion

        #region Vibration services

        /// <summary>The user and password of a Basic authorization header.</summary>
        static string[] BasicCredentials(Call call)
        {
            string header = call.Header("Authorization");
            if (!header.StartsWith("Basic ")) return new[] { "", "" };
            string text = Encoding.Default.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            int colon = text.IndexOf(':');
            return colon < 0 ? new[] { text, "" } : new[] { text.Substring(0, colon), text.Substring(colon + 1) };
        }

        /// <summary>api.blastplanner.example/melbemex/post: the signed-in user's projects with their vibration-monitor link.</summary>
        Reply MelbemexPost(Call call)
        {
            string[] credentials = BasicCredentials(call);
            UserEntry user = store.User(credentials[0]);
            if (user == null || !Store.Same(user.password, credentials[1]))
            {
                return Reply.Json(JsonConvert.SerializeObject(new { status = "error", message = "Invalid credentials" }));
            }
            JObject asked = JObject.Parse(call.Body);
            if ((string)asked["command"] != "select" || ((string)asked["type"] != "projects" && (string)asked["type"] != "projectsMerge"))
            {
                return Reply.Json(JsonConvert.SerializeObject(new { status = "error", message = "Unknown request" }));
            }
            var projects = S.Projects.Where(x => CanSee(x, user.login) && ((string)asked["type"] == "projects" || x.MelbemexId == 0));
            return Reply.Json(JsonConvert.SerializeObject(new
            {
                status = "ok",
                message = "",
                data = projects.Select(x => new { Id = x.Id, MelbemexID = x.MelbemexId, Name = x.Name, Creation = x.CreationData, owner = x.Owner })
            }));
        }

        /// <summary>The vibration monitor's GenericPost: ReadItems and InsertItems over items kept by type.</summary>
        Reply VibrationMonitor(Call call)
        {
            string[] credentials = BasicCredentials(call);
            if (!store.Users.melbemex.Any(x => x.login == credentials[0] && x.password == credentials[1]))
            {
                return Reply.Json(JsonConvert.SerializeObject(new { command = "error", type = "Invalid credentials" }));
            }
            JObject asked = JObject.Parse(call.Body);
            string type = (string)asked["type"] ?? "";
            string key = type.ToLowerInvariant();
            if (!S.VibrationItems.ContainsKey(key)) S.VibrationItems[key] = new List<JObject>();
            List<JObject> items = S.VibrationItems[key];
            List<JObject> features = (asked["features"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            switch ((string)asked["command"])
            {
                case "ReadItems":
                    {
                        JObject filter = features.FirstOrDefault() ?? new JObject();
                        var found = items.Where(item => filter.Properties().All(p => Matches(item, p))).ToList();
                        return Reply.Json(new JObject { ["command"] = "ReadItems", ["type"] = type, ["status"] = "ok", ["features"] = new JArray(found) }.ToString(Formatting.None));
                    }
                case "InsertItems":
                    {
                        var saved = new JArray();
                        foreach (JObject feature in features)
                        {
                            int id = (int?)feature["Id"] ?? 0;
                            JObject old = id > 0 ? items.FirstOrDefault(x => (int?)x["Id"] == id) : null;
                            if (old != null) items.Remove(old);
                            if (id <= 0) feature["Id"] = store.NewId();
                            items.Add(feature);
                            saved.Add(feature);
                        }
                        return Reply.Json(new JObject { ["command"] = "InsertItems", ["type"] = type, ["status"] = "ok", ["features"] = saved }.ToString(Formatting.None));
                    }
            }
            return Reply.Json(JsonConvert.SerializeObject(new { command = "error", type = "Unknown command" }));
        }

        /// <summary>A ReadItems filter: ProjectId matches the item's project, any other ...Id its own Id.</summary>
        static bool Matches(JObject item, JProperty filter)
        {
            string wanted = filter.Value.ToString();
            if (filter.Name == "ProjectId") return (item["PrjId"] ?? item["ProjectId"])?.ToString() == wanted;
            if (filter.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase)) return item["Id"]?.ToString() == wanted;
            return item[filter.Name]?.ToString() == wanted;
        }

        #endregion
    }
}
