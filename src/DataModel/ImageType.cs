/*
 * Declares image file formats and size codes; the three middle sizes share the values 20 to 22
 * with the DirectoryType image entries.
 */
namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum ImageType : byte
    {
        Png = 0,
        Jpg = 1,
        Gif = 2,
        Bmp = 3,
    }

    public enum ImageSize : byte
    {
        Smallest = 0,
        Small = 20,
        Medium = 21,
        Large = 22,
        Largest = 0xff
    }
}
