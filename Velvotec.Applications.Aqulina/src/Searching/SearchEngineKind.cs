/*
 * Values selecting the search method: wildcard, Google or regular expression.
 */
namespace Velvotec.Applications.Aqulina.Searching
{
    public enum SearchEngineKind
    {
        WildCard,
        Google,
        RegularExpression
    }
}
