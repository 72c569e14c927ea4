/*
 * Serializable choice between Windows and SQL authentication; Windows, being declared first, is
 * the default value.
 */
namespace Melretro.Newsfeed.Shared.Security
{
    [System.Serializable]
    public enum SQLdmAuthType
    {
        Windows,
        Sql
    }
}
