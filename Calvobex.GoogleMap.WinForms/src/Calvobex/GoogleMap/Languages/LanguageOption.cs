/*
 * Languages selectable for the map, in alphabetical order from Arabic at zero to Welsh at
 * twenty-four; numbering is implicit, so inserting a member renumbers every one after it.
 */
namespace Calvobex.GoogleMap.Languages
{
    public enum LanguageOption
    {
        Arabic,
        ChineseSimplified,
        ChineseTraditional,
        Danish,
        EnglishUK,
        EnglishUS,
        Finnish,
        French,
        German,
        Greek,
        Hebrew,
        Hungarian,
        Icelandic,
        Italian,
        Japanese,
        Korean,
        Malay,
        Norwegian,
        Portuguese,
        Russian,
        Spanish,
        Swedish,
        Turkish,
        Vietnamese,
        Welsh,
    }
}
