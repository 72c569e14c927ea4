using System;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;

namespace Melretro.Newsfeed.Shared
{
    /// <summary>
    /// Will be stored in CallContext and be transferred with an request.
    /// </summary>
    [Serializable]
    public class LogicalCallContextData : ILogicalThreadAffinative
    {
        /// <summary>
        /// This principal is serialized together with this object, so it must be serializable
        /// itself.
        /// </summary>
        public IPrincipal Principal { get; private set; }

        private LogicalCallContextData() { }

        public LogicalCallContextData(IPrincipal principal)
        {
            Principal = principal;
        }
    }
}
