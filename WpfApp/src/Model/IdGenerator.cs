/*
 * Gives each instance a 32-character hex GUID string the first time Id is read, unless a value was
 * assigned first.
 */
using System;

namespace WpfApp.Model
{
    public class IdGenerator
    {
        private string id;
        public string Id
        {
            // Assigning null makes the next read generate a fresh id.
            get { return id ??= GenerateNewId(); }
            set => id =  value;
        }

        public IdGenerator()
        {
        }

        private static string GenerateNewId()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}
