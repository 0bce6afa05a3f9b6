/*
 * Names eleven standard user folders with implicit values 0 to 10 in declaration order, so
 * reordering members renumbers them.
 */
namespace ElleLix
{
    using LogApp;

    public enum KnownFolder 
    {
        Contacts,
        Desktop,
        Documents,
        Downloads,
        Favorites,
        Links,
        Music,
        Pictures,
        SavedGames,
        SavedSearches,
        Videos
    }
}
