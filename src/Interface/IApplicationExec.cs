/*
 * Contract for running a named service for an identity, with untyped arguments and result.
 */
using System.Security.Principal;

namespace Melretro.Newsfeed.Shared.Interface
{
    public interface IApplicationExec 
   {
       object Execute(IIdentity identity, string service, params object[] args);
   }
}
