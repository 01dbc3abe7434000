/*
 * Wires ASP.NET application events; only AuthenticateRequest has code, rebuilding the request's
 * user from the forms authentication cookie as a CustomPrincipal so later code finds that type in
 * HttpContext.Current.User.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using SUAP.Library.Security;

namespace SUAP
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // The cookie name comes from the forms authentication configuration; with no cookie
            // the handler leaves the user untouched.
            HttpCookie authCookie = Request.Cookies[FormsAuthentication.FormsCookieName];
            if (authCookie != null)
            {
                // Extract the forms authentication cookie; one that can't be decrypted leaves the request anonymous
                FormsAuthenticationTicket authTicket = null;
                try
                {
                    authTicket = FormsAuthentication.Decrypt(authCookie.Value);
                }
                catch (Exception)
                {
                }
                if (authTicket != null)
                {
                    // Only the ticket's name is carried over: the user id is fixed at 0 and the
                    // role list is empty, so IsInRole returns false for every role.
                    CustomPrincipal principal = new CustomPrincipal(authTicket.Name, 0, new string[] { });
                    HttpContext.Current.User = principal;
                }
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
