/*
 * Extends IPrincipal with a role list plus a settable user id and user name.
 */
using System.Security.Principal;

namespace SUAP.Library.Security
{
    interface ICustomPrincipal : IPrincipal
    {
        string[] Roles { get; }
        int UserId { get; set; }
        string UserName { get; set; }

    }



}
