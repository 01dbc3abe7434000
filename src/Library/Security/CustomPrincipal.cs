/*
 * Principal holding a user name, a numeric id and role names, with a GenericIdentity built from
 * the name and role checks done against the stored array.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Security.Principal;
using System.Web.Security;
using SUAP.Helpers;

namespace SUAP.Library.Security
{
    /* Classe che implementa interfaccia CustomPrincipal */
    public class CustomPrincipal : ICustomPrincipal, IPrincipal
    {
        public IIdentity Identity { get; private set; }

        //Controlla se utente fa parte di un certo ruolo
        public bool IsInRole(string role)
        {
            // Matching ignores case by lower-casing both sides, so "Admin" matches "admin"; an
            // empty Roles array gives false.
            if (Roles.Any(r => r.ToLower() == role.ToLower()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string[] Roles { get; private set; }

        /// <summary>
        /// Leaves Identity and Roles null; their setters are private, so only the other constructor
        /// fills them.
        /// </summary>
        public CustomPrincipal() { }

        public CustomPrincipal(string userName, int id, params string[] roles)
        {
            this.UserName = userName;
            this.Identity = new GenericIdentity(userName);
            this.Roles = roles;
            this.UserId = id;
        }

        public int UserId { get; set; }

        public string UserName { get; set; }
    }
}
