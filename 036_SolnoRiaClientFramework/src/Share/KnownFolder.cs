/*
 * Lists seven user folder kinds as plain enum values numbered from zero.
 */
namespace SolnoRia.ClientFramework.Share
{
    public enum KnownFolder
    {
        Contacts,
        Downloads,
        Favorites,
        Links,
        SavedGames,
        SavedSearches,
        Documents
    }
}
