/*
 * Serializable link between an application and an asset, keyed by AppId and PulseId, carrying the
 * asset name and a Permission value.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [System.Serializable]
    public class ApplicationAsset
    {
        public ApplicationAsset() { }

        #region properties

        public int AppId { get; set; }
        public int PulseId { get; set; }
        public string AssetName { get; set; }
        /// <summary>
        /// Nullable, so it stays null unless assigned.
        /// </summary>
        public int? AppAssetId { get; set; }
        public Permission Rights { get; set; }

        #endregion properties
    }
}
