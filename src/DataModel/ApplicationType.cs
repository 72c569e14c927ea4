namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// Unique Options for Server Application Types
    /// </summary>
    public enum ApplicationType : byte
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown.
        /// </summary>
        Unknown     = 0x00,
        SQLdm       = 0x01    // Always one.
    }
}
