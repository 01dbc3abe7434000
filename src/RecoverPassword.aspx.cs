/*
 * Resets a Membership password in two steps. ButtonInvia_OnClick finds the user by email or
 * username and calls SendMail without a password, which makes generateconfirmlink store a random
 * token mapped to the user name in the application-wide HttpRuntime.Cache for one hour and mail
 * the link. Opening that link runs Page_Load, which removes the token, resets the password to one
 * from generatenewpw and mails it through SendMail. Every outcome is reported through the master
 * page's errorDiv, successDiv, lblError and lblSuccess controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.Security;
using System.Net.Mail;
using System.Web;
using System.Web.Caching;

namespace SUAP
{
    //Pagina di recupero password
    public class RecoverPassword : System.Web.UI.Page
    {
        protected DropDownList DropDownListType;
        protected TextBox TextBoxInput;
        protected Button ButtonInvia;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Link di conferma ricevuto per email: si procede al reset password
            if (!IsPostBack && Request.QueryString["token"] != null)
            {
                // Cache.Remove returns the stored user name and deletes the entry in one step, so
                // a token works once; an unknown, reused or expired token gives null.
                string username = HttpRuntime.Cache.Remove("RecoverPassword:" + Request.QueryString["token"]) as string;
                // A null name skips the lookup, and an unknown user also ends in the error message
                // below.
                MembershipUser User = username == null ? null : Membership.GetUser(username);
                if (User == null)
                {
                    ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                    ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                    ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore! Link di conferma non valido o scaduto.";
                    return;
                }
                // The password is generated first so the value set below is the one mailed; if the
                // mail then fails, the password is already changed and SendMail shows its own
                // error.
                string genNewPW = generatenewpw();
                try
                {
                    //Uso tmppassword per fare il reset password e genero una password random che invio per email
                    string tmpPass = User.ResetPassword();
                    // ChangePassword needs the current password, which the temporary one from
                    // ResetPassword supplies; exceptions from either call, such as provider rules,
                    // are shown with their message.
                    User.ChangePassword(tmpPass, genNewPW);
                }
                catch (Exception ex)
                {
                    ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                    ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                    ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore durante il reset della password, contattare un amministratore. " + ex.Message;
                    return;
                }

                //invio email con nuovi dati di accesso
                if (SendMail(User.Email, User.UserName, genNewPW))
                {
                    ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = false;
                    ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = true;
                    ((System.Web.UI.WebControls.Label)Master.FindControl("lblSuccess")).Text = "Una email con i nuovi dati di accesso è stata mandata a questo indirizzo: " + User.Email + ".\nLa preghiamo di controllare la casella di posta.";
                }
            }
        }

        protected void ButtonInvia_OnClick(object sender, EventArgs e)
        {
            // Only an exactly empty field is rejected; whitespace goes on to the lookup.
            if (TextBoxInput.Text == string.Empty)
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "La preghiamo di compilare tutti i campi.";
                return;
            }

            // Handles only the values "Email" and "Username"; any other selection shows nothing.
            switch (DropDownListType.SelectedValue)
            {
                // GetUserNameByEmail gives null or empty when no user has this email, which the
                // check below treats as not found.
                case "Email":
                    //Mail inserita
                    string username = Membership.GetUserNameByEmail(TextBoxInput.Text);

                    //Se username esiste si invia il link per confermare il reset password
                    if (!string.IsNullOrEmpty(username))
                    {
                        //invio email con il link di conferma
                        if (SendMail(TextBoxInput.Text, username, null))
                        {
                            ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = false;
                            ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = true;
                            ((System.Web.UI.WebControls.Label)Master.FindControl("lblSuccess")).Text = "Una email con il link per confermare il reset della password è stata mandata a questo indirizzo: " + TextBoxInput.Text + ".\nLa preghiamo di controllare la casella di posta.";
                        }
                    }
                    else
                    {
                        ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                        ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                        ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore! Email non trovata.";
                        break;
                    }

                    break;
                case "Username":

                    //Username inserito
                    MembershipUser User = Membership.GetUser(TextBoxInput.Text);
                    // The null-conditional gives null for an unknown user name, so a missing user
                    // and a user with no email both get the not-found message.
                    string email = User?.Email;

                    //Se username esiste si invia il link per confermare il reset password
                    if (!string.IsNullOrEmpty(email))
                    {
                        //invio email con il link di conferma
                        if (SendMail(email, TextBoxInput.Text, null))
                        {
                            ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = false;
                            ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = true;
                            ((System.Web.UI.WebControls.Label)Master.FindControl("lblSuccess")).Text = "Una email con il link per confermare il reset della password è stata mandata a questo indirizzo: " + email + ".\nLa preghiamo di controllare la casella di posta.";
                        }
                    }
                    else
                    {
                        ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                        ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                        ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore! Username non trovato.";
                    }
                    break;
            }
        }

        //Metodo per generare una password random di 6 caratteri
        protected string generatenewpw()
        {            
            // 36 allowed characters: 26 lowercase letters and 10 digits.
            string _allowedChars = "abcdefghijklmnopqrstuvwxyz1234567890";
            StringBuilder rs = new StringBuilder();
            int length = 6;

            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                // The post-decrement runs the body six times, for length 6 down to 1.
                while (length-- > 0)
                {
                    rand.GetBytes(buffer);
                    // Each four random bytes become an unsigned integer reduced modulo 36 to pick
                    // a character; for example 4000000000 % 36 = 4, which selects 'e'.
                    rs.Append(_allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)_allowedChars.Length)]);
                }
            }

            return rs.ToString();
        }

        //Metodo per generare il link, valido un'ora e una sola volta, che conferma il reset password dell'utente
        protected string generateconfirmlink(string username)
        {
            // 16 random bytes give a 128-bit token.
            byte[] buffer = new byte[16];
            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                rand.GetBytes(buffer);
            }
            // UrlTokenEncode gives URL-safe base64 without padding, plus a digit for the padding
            // count, so the 16 bytes become 23 characters usable in a query string without
            // escaping.
            string token = HttpServerUtility.UrlTokenEncode(buffer);
            // Absolute one-hour expiry with no sliding; the key prefix must match the one
            // Page_Load removes, and the entry is lost if the application restarts or the cache
            // trims memory.
            HttpRuntime.Cache.Insert("RecoverPassword:" + token, username, null, DateTime.Now.AddHours(1), Cache.NoSlidingExpiration);
            // GetLeftPart keeps the scheme, host, port and path of this request and drops its
            // query string, so the link points back to this page with only the token.
            return Request.Url.GetLeftPart(UriPartial.Path) + "?token=" + token;
        }

        //Metodo per inviare email con nuovi dati di accesso, o senza password (newpw null) con il link
        //valido un'ora che conferma il reset; restituisce false, mostrando l'errore, se l'invio fallisce
        protected bool SendMail(string to, string username, string newpw)
        {
            // The message and client are created outside the try so the finally block can dispose
            // both whatever happens.
            MailMessage msg = new MailMessage();
            SmtpClient client = new SmtpClient();
            try
            {
                //preparo email
                string subject = "SUAP - Reset Password";
                string body;
                // The link branch also creates and caches a fresh token, so each request mails a
                // new link while older tokens stay valid until they expire.
                if (newpw == null)
                {
                    body = "Abbiamo ricevuto una richiesta di reset della password per l'utente " + username + ". Per confermarla apra questo link: \n \n";
                    body += generateconfirmlink(username) + " \n \n";
                    body += "Se non ha richiesto il reset, ignori questa email: la sua password resta invariata.\n \n \n";
                }
                else
                {
                    body = "Come da richiesta la sua password ha subito un reset, di seguito i suoi nuovi dati di accesso: \n \n";
                    body = body + "Email: " + to + " \n";
                    body = body + "Username: " + username + " \n";
                    body = body + "Password: " + newpw + " \n \n";

                    body += "La invitiamo ad eseguire il login con questi dati.\n \n \n";
                }
                body += "Cordiali saluti, \n";
                body += "SUAP Staff";

                //creo email
                msg.Subject = subject;
                msg.Body = body;
                msg.From = new MailAddress("noreply@mailer.example");
                // An invalid address throws here and is reported by the catch below.
                msg.To.Add(to);

                //proprietà mail (server, porta, SSL, credenziali) da system.net/mailSettings del Web.config
                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                //invio email
                client.Send(msg);
                return true;
            }
            catch (Exception ex)
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore durante la fase di invio email, contattare un amministratore. " + ex.Message;
                // Callers show their success message only on true; on false the error text set
                // here stays visible.
                return false;
            }
            finally
            {
                msg.Dispose();
                client.Dispose();
            }
        }
    }
}
