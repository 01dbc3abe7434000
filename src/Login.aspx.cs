/*
 * Login page: checks that both fields are filled, validates the pair with the configured
 * Membership provider, and on success issues the forms authentication cookie and redirects; every
 * failure is shown through the master's errorDiv, successDiv and lblError controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using SUAP.Library.Security;
using System.Web.Profile;

namespace SUAP
{
    //pagina di login
    public class Login : System.Web.UI.Page
    {
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected Button btnLogin;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        //Metodo per fare il login
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text;
            string password = txtPassword.Text;
            // The user name is checked before the password, so with both fields empty only the
            // user name message appears; whitespace-only input passes these checks.
            if (string.IsNullOrEmpty(userName))
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Immettere il nome utente!";
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Immettere la password!";
                return;
            }

            // Exceptions from the provider, such as a database failure, are caught and their
            // message is shown instead of propagating.
            try
            {
                if (Membership.ValidateUser(userName, password))
                {
                    // Passing true makes the authentication cookie persistent; the redirect goes
                    // to the ReturnUrl query value or to the configured default page.
                    FormsAuthentication.RedirectFromLoginPage(userName, true);
                }
                else
                {
                    ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                    ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                    ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Nome utente o password non valida!";
                    return;
                }
            }
            catch (Exception ex)
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Response.Redirect with false lets the request continue instead of ending it; only 0, 1
        /// and 2 map to pages, and any other value does nothing.
        /// </summary>
        protected void RedirectByUserType(int userType)
        {
            if (userType == 0) { Response.Redirect("~/AdminMainPage.aspx", false); }
            if (userType == 1) { Response.Redirect("~/GestoreMainPage.aspx", false); }
            if (userType == 2) { Response.Redirect("~/ConsorzioMainPage.aspx", false); }
        }
    }
}
