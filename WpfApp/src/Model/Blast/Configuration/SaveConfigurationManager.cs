/*
 * Stores settings objects as JSON strings in a dictionary keyed by the manager's runtime type's
 * full name. Loading reads the stored JSON, copies each matching member onto the target's public
 * properties by reflection, and then writes the target's full current state back under the same
 * key. Saving only replaces that entry with fresh JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace WpfApp.Model.Blast.Configuration
{
    public abstract class SaveConfigurationManager
    {
        protected SaveConfigurationManager() { }

        public abstract void LoadConfiguration();

        public void LoadConfigurationToDictionary(Dictionary<string, string> dictionaryConfigurations, object objectBeforeJson)
        {
            string dataString;

            // With no stored entry, "{}" is used, so no property matches and every default stays
            // in place. The key comes from this, while the properties come from objectBeforeJson.
            dataString = dictionaryConfigurations.TryGetValue(this.GetType().FullName ?? "", out var value) ? value : "{}";

            JObject json = JsonConvert.DeserializeObject<JObject>(dataString);

            var properties = objectBeforeJson.GetType().GetProperties();

            foreach (var property in properties)
            {
                var jsonProperty = json[property.Name];

                if (jsonProperty != null)
                {
                    var propertyValue= jsonProperty.ToObject(property.PropertyType);

                    // Null conversions are skipped, so a JSON null leaves the property's existing
                    // value.
                    if (propertyValue != null)
                    {
                        property.SetValue(objectBeforeJson, propertyValue);
                    }
                }
            }
            
            // The entry is removed before it is added, because Dictionary.Add throws on an
            // existing key.
            if(dictionaryConfigurations?.ContainsKey(this.GetType().FullName ?? "") ?? false)
            {
                dictionaryConfigurations?.Remove(this.GetType().FullName ?? "");
            }

            // Writing back stores a merged result. Stored {"ShowLabel":false} leaves ShowLabel
            // false, all other properties keep their defaults, and the entry then holds the full
            // object.
            dictionaryConfigurations?.Add(this.GetType().FullName ?? "", JsonConvert.SerializeObject(objectBeforeJson));
        }

        public void SaveConfigurationToDictionary(Dictionary<string, string> dictionaryConfigurations, object objectBeforeJson)
        {
            if (dictionaryConfigurations?.ContainsKey(this.GetType().FullName ?? "") ?? false)
            {
                dictionaryConfigurations?.Remove(this.GetType().FullName ?? "");
            }

            dictionaryConfigurations?.Add(this.GetType().FullName ?? "", JsonConvert.SerializeObject(objectBeforeJson));
        }
    }
}
