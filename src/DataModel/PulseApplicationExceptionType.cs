/*
 * Classifies application exceptions by the service or mechanism they came from; it is
 * serializable, and Unknown is the default value.
 */
#region namespace
using Melretro.Newsfeed.Shared.Interface;
using System;

#endregion

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public enum PulseApplicationExceptionType
    {
        Unknown,
        CollectionServiceException,
        ManagementServiceException,
        Win32Exception,
        RemotingException,
        RequestedServiceNotFound
    }
}
