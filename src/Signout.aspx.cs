/*
 * Clears the forms authentication cookie on every load and redirects to the configured login URL,
 * so the page never renders its form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;

namespace SUAP
{
    public class Signout : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            HttpContext.Current.Response.Redirect(FormsAuthentication.LoginUrl);
        }
    }
}
