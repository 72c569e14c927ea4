using System.ComponentModel;

namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// Unique Options for Server Application Types
    /// </summary>
    public enum AssetType : byte
    {
        /// <summary>
        /// Equals DirectoryType.SqlServer, 50. Description holds the display text.
        /// </summary>
        [Description(@"SQL Server")]SQLServer     = (byte)DirectoryType.SqlServer,
    }
}
