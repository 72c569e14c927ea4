/*
 * Classifies processing failures into serializable categories; Unknown comes first and so is the
 * default value.
 */
#region namespace
using Melretro.Newsfeed.Shared.Interface;
using System;

#endregion

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public enum ProcessExceptionType
    {
        Unknown,
        InvalidOperation,
        DuplicateKey,
        ObjectDisabled,
        ObjectDeleted,
    }

}
