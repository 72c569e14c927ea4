namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// Has one creation method per directory object kind: application, asset and user.
    /// </summary>
    public interface IDirectoryObjectFactory
    {
        Application NewApplication();
        Asset NewAsset();
        User NewUser();

        bool IsExtended { get; }
    }
}
