/*
 * Creates Application, Asset and User objects through one interface so callers can get plain or
 * extended variants. The default factory returns base types and reports IsExtended false. The Ex
 * factory returns ApplicationEx, AssetEx and UserEx under the base return types and reports true,
 * so callers check IsExtended before casting.
 */
namespace Melretro.Newsfeed.Shared.DataModel
{
	public interface IDirectoryObjectFactory
	{
		Application NewApplication();

		Asset NewAsset();

		User NewUser();

		/// <summary>
		/// Lets callers know whether casting the created objects to the Ex types will succeed.
		/// </summary>
		bool IsExtended { get; }
	}

    public class DefaultDirectoryObjectFactory : IDirectoryObjectFactory
    {
        #region IDirectoryObjectFactory Members

        public virtual Application NewApplication()
        {
            return new Application();
        }

        public virtual Asset NewAsset()
        {
            return new Asset();
        }

        public virtual User NewUser()
        {
            return new User();
        }

        public virtual bool IsExtended
        {
            get { return false; }
        }

        #endregion
    }

    public class DefaultDirectoryObjectFactoryEx : IDirectoryObjectFactory
    {
        #region IDirectoryObjectFactory Members

        public virtual Application NewApplication()
        {
            return new ApplicationEx();
        }

        public virtual Asset NewAsset()
        {
            return new AssetEx();
        }

        public virtual User NewUser()
        {
            return new UserEx();
        }

        public virtual bool IsExtended
        {
            get { return true; }
        }

        #endregion
    }
}
