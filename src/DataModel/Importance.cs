namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum Importance : byte
    {
        Unknown = 0,
        Good = 1,
        /// <summary>
        /// Info, Warning and Critical are numbered 2, 3 and 4.
        /// </summary>
        Info,
        Warning,
        Critical
    }
}
