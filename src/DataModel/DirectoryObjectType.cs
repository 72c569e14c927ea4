/*
 * Names the three kinds of directory entry, reusing the DirectoryType values so the two enums
 * convert by casting.
 */
namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum DirectoryObjectType : byte
    {
        Application     = (byte)DirectoryType.Application,
        Asset           = (byte)DirectoryType.Asset,
        User            = (byte)DirectoryType.User
    }
}
