/*
 * Maps an ECultureType to its culture identifiers: a lowercase culture name, a Windows LCID and a
 * language code with the region in capitals. Only Portuguese_Brazil is handled. Any other value
 * trips Debug.Assert in debug builds and then falls through to null or 0. Adding a culture
 * therefore means adding a case to every method here.
 */
using System.Diagnostics;
using Calvobex.GoogleMap.Cultures;

namespace Calvobex.GoogleMap
{
    internal static class CultureConventions
    {
        internal static string GetCultureName(ECultureType cultureType)
        {
            switch(cultureType)
            {
                case ECultureType.Portuguese_Brazil:
                    return "pt-br";
            }
            Debug.Assert(false, "You have to implement code for culture " + cultureType);
            return null;
        }

        private static int GetLcid(ECultureType cultureType)
        {
            switch (cultureType)
            {
                case ECultureType.Portuguese_Brazil:
                    // 1046 is the Windows locale identifier for Portuguese (Brazil).
                    return 1046;
            }
            Debug.Assert(false, "You have to implement code for culture " + cultureType);
            return 0;
        }

        /// <summary>
        /// Returns the language code, with the region in capitals, for the culture.
        /// </summary>
        internal static string GetLanguageCode(ECultureType cultureType)
        {
            switch (cultureType)
            {
                case ECultureType.Portuguese_Brazil:
                    return "pt-BR";
            }
            Debug.Assert(false, "You have to implement code for culture " + cultureType);
            return null;
        }
    }
}
