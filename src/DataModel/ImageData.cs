/*
 * Serializable image record holding an id, an ImageType value and the raw image bytes.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class ImageData
    {
        public ImageData()
        {
        }

        public int ImageId { get; set; }
        public ImageType ImageType { get; set; }
        public byte[] Data { get; set; }
    }
}
