/*
 * Possible outcomes of looking for recommended database settings.
 */
namespace SolnoRia
{
    public enum RecommendedDatabaseSettingsResults
    {
        NOT_POSSIBLE,
        FOUND_WORKING_INSTANCE,
        MUST_UPDATE_DATABASE,
        MUST_INSTALL_SQL_SERVER,
        MUST_INSTALL_DATABASE
    }
}
