/*
 * Registration user control around a CreateUserWizard: before creation it rejects user names with
 * leading or trailing spaces, and after the Membership user is created it stores the phone number
 * entered in the wizard in a User_Profile row keyed by the new user's provider key.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Configuration;
using System.Data.SqlClient;


namespace SUAP.controls
{

    public class create_account : System.Web.UI.UserControl
    {
        protected Literal InvalidUserNameOrPasswordMessage;
        protected CreateUserWizard CreateUserWizard1;
        protected CreateUserWizardStep CreateUserWizardStep1;
        protected CompleteWizardStep CompleteWizardStep1;

        //Page load
        protected void Page_Load(object sender, EventArgs e) {

        }

        //Gestore dell evento creazione nuovo user
        protected void CreateUserWizard1_CreatingUser(object sender, LoginCancelEventArgs e)
        {
            string userName = CreateUserWizard1.UserName.Trim();

            // Trimming shortens the name only when it had outer spaces: " mario" has length 6 but
            // "mario" has 5, so the creation is cancelled.
            if (CreateUserWizard1.UserName.Length != userName.Length)
            {
                InvalidUserNameOrPasswordMessage.Text = "The username cannot contain leading or trailing spaces.";
                InvalidUserNameOrPasswordMessage.Visible = true;
                e.Cancel = true;
                CreateUserWizard1.UserName = string.Empty; // Mono's wizard ignores e.Cancel: with no name the provider refuses the user
            }
        }

        //Gestore dell evento dopo la creazione del nuovo user
        protected void CreateUserWizard1_CreatedUser(object sender, EventArgs e)
        {
            // Legge l'UserID dell'utente appena creato
            MembershipUser myUser = Membership.GetUser(CreateUserWizard1.UserName);
            // The cast assumes a provider whose user key is a Guid, as SqlMembershipProvider uses;
            // another key type throws here.
            Guid newUserId = (Guid)myUser.ProviderUserKey;

            // Legge il telefono
            string contactPhone = ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txbContactPhone")).Text;

            //Inserisce la riga nella tabella User_Profile
            string connectionString = ConfigurationManager.ConnectionStrings["SUAP"].ConnectionString;
            // Parameterized insert; it runs after the Membership user already exists, so a failure
            // here leaves that user without a profile row.
            string insertCommand = "INSERT INTO User_Profile(UserId,UserTel) VALUES(@UserId,@UserTel)";
            using (SqlConnection myConnection = new SqlConnection(connectionString))
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand(insertCommand, myConnection);
                myCommand.Parameters.AddWithValue("@UserId", newUserId);
                myCommand.Parameters.AddWithValue("@UserTel", contactPhone);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
        }



    }
}
