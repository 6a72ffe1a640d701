using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.Server.ApplicationServices;

namespace RIA.Web
{
    /// <summary>
    /// Authentication service that exposes the User type to clients.
    /// </summary>
    [EnableClientAccess]
    public class AuthenticationService : AuthenticationBase<User> 
    {
    }
}
