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
using System.Net;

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

        }

        protected void ButtonInvia_OnClick(object sender, EventArgs e)
        {
            if (TextBoxInput.Text == string.Empty)
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "La preghiamo di compilare tutti i campi.";
                return;
            }

            switch (DropDownListType.SelectedValue)
            {
                case "Email":
                    //Mail inserita
                    string username = Membership.GetUserNameByEmail(TextBoxInput.Text);
                    MembershipUser myUser = string.IsNullOrEmpty(username) ? null : Membership.GetUser(username);
                    string genNewPW = generatenewpw();

                    //Se username esiste si procede al reset password
                    if (!string.IsNullOrEmpty(username))
                    {
                        //invio email con nuovi dati di accesso
                        SendMail(TextBoxInput.Text, username, genNewPW);

                        ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = false;
                        ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = true;
                        ((System.Web.UI.WebControls.Label)Master.FindControl("lblSuccess")).Text = "Una email con i nuovi dati di accesso è stata mandata a questo indirizzo: " + TextBoxInput.Text + ".\nLa preghiamo di controllare la casella di posta.";

                        //Effettua il reset password e ne genera una random come inviato per email
                        string tmpPass = myUser.ResetPassword();
                        myUser.ChangePassword(tmpPass, genNewPW);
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
                    string email = User?.Email;
                    string genNewPW2 = generatenewpw();

                    //Se username esiste si procede al resetpassword
                    if (!string.IsNullOrEmpty(email))
                    {
                        ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = false;
                        ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = true;
                        ((System.Web.UI.WebControls.Label)Master.FindControl("lblSuccess")).Text = "Una email con i nuovi dati di accesso è stata mandata a questo indirizzo: " + email + ".\nLa preghiamo di controllare la casella di posta.";

                        //invio email con nuovi dati di accesso
                        SendMail(email, TextBoxInput.Text, genNewPW2);

                        //Uso tmppassword per fare il reset password e genero una password random che invio per email
                        string tmpPass = User.ResetPassword();
                        User.ChangePassword(tmpPass, genNewPW2);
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
            string _allowedChars = "abcdefghijklmnopqrstuvwxyz1234567890";
            StringBuilder rs = new StringBuilder();
            int length = 6;

            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                while (length-- > 0)
                {
                    rand.GetBytes(buffer);
                    rs.Append(_allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)_allowedChars.Length)]);
                }
            }

            return rs.ToString();
        }


        //Metodo per inviare email con nuovi dati di accesso
        protected void SendMail(string to, string username, string newpw)
        {
            MailMessage msg = new MailMessage();
            SmtpClient client = new SmtpClient();
            try
            {
                //preparo email
                string recipients = to;
                string subject = "SUAP - Reset Password";
                string body = "Come da richiesta la sua password ha subito un reset, di seguito i suoi nuovi dati di accesso: \n \n";
                body = body + "Email: " + to + " \n";
                body = body + "Username: " + username + " \n";
                body = body + "Password: " + newpw + " \n \n";

                body += "La invitiamo ad eseguire il login con questi dati.\n \n \n";
                body += "Cordiali saluti, \n";
                body += "SUAP Staff";

                //creo email
                msg.Subject = subject;
                msg.Body = body;
                msg.From = new MailAddress("noreply@mailer.example");
                msg.To.Add(to);

                //proprietà mail (server, porta, SSL, credenziali) da system.net/mailSettings del Web.config
                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                //invio email
                client.Send(msg);
            }
            catch (Exception ex)
            {
                ((HtmlGenericControl)Master.FindControl("errorDiv")).Visible = true;
                ((HtmlGenericControl)Master.FindControl("successDiv")).Visible = false;
                ((System.Web.UI.WebControls.Label)Master.FindControl("lblError")).Text = "Errore durante la fase di invio email, contattare un amministratore. " + ex.Message;
            }
        }
    }
}
