namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum EmailFormat
    {
        /// <summary>
        /// Html is 0, so it is the default value.
        /// </summary>
        Html,
        Text,
    }
}
