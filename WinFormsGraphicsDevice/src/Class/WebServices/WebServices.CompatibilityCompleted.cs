/*
 * Runs when the background compatibility check finishes: it parses the shared json field and, only
 * when the server reports success and "updated" is false, stores the returned compatibilities
 * object in the database under "compatibilityVersion". Each failed check returns silently, so
 * nothing is written unless every condition passes.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        private void BackgroundWorkerCompatibility_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (json == null || json == "")
                {
                    return;
                }

                dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(json);

                if (obj["result"] == null)
                {
                    return;
                }

                if (!bool.TryParse((string)obj["result"], out bool result))
                {
                    return;
                }
                if (!result)
                {
                    return;
                }
                if (obj["updated"] == null)
                {
                    return;
                }
                if (!bool.TryParse((string)obj["updated"], out bool updated))
                {
                    return;
                }
                // updated being true means there is nothing new to store.
                if (updated)
                {
                    return;
                }

                if (obj["compatibilities"] == null)
                {
                    return;
                }

                dynamic compatibilities = obj["compatibilities"];

                if (compatibilities["local"] == null)
                {
                    return;
                }
                if (compatibilities["online"] == null)
                {
                    return;
                }

                List<object> listLocal = new List<object>();
                List<object> listOnline = new List<object>();

                // The JArray cast throws if "local" or "online" is not an array; the catch below
                // absorbs that.
                listLocal = ((Newtonsoft.Json.Linq.JArray)compatibilities["local"]).ToObject<List<object>>();
                listOnline = ((Newtonsoft.Json.Linq.JArray)compatibilities["online"]).ToObject<List<object>>();

                // Both lists must hold at least one entry; an empty side is treated as a response
                // not worth storing.
                if (listLocal.Count == 0 || listOnline.Count == 0)
                {
                    return;
                }

                // The whole compatibilities object is serialized again, so any keys besides local
                // and online are stored too.
                Class.Database.DatabaseUpdate.updateJson("compatibilityVersion", Newtonsoft.Json.JsonConvert.SerializeObject(compatibilities));
            }
            catch (Exception)
            {

            }
        }
    }
}
