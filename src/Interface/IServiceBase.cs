/*
 * Base contract for remote services, under which each implementation reports a version string.
 */
namespace Melretro.Newsfeed.Shared.Interface
{
    public interface IServiceBase
    {
        string GetVersion();
    }
}
