/*
 * Serializable type holding only an overridable integer Id.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class StatusSource
    {
        public virtual int Id { get; set; }
    }
}
