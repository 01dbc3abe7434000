/*
 * Registers users through the site, then checks the stores directly: the membership users in the
 * SQLite file under src/App_Data, and the profile table through the SUAP connection string.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using Mono.Data.Sqlite;
using Xunit;

namespace SUAP.Tests
{
    public class RegisterTests
    {
        static object MembershipValue(string sql, string name)
        {
            using (var db = new SqliteConnection("Data Source=../../../../../src/App_Data/aspnetdb.sqlite"))
            using (var cmd = new SqliteCommand(sql, db))
            {
                db.Open();
                cmd.Parameters.AddWithValue("@name", name);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void RegisteredUserLogsInAndHasAProfileWithThePhone()
        {
            string name = Site.NewName();
            // The phone holds an inner space and must be stored unchanged.
            new Site().Register(name, "secret1", name + "@example.org", "0123 456789");
            var site = new Site();
            site.Login(name, "secret1");
            Assert.EndsWith("/Attivita.aspx", site.Url);

            // The membership user's pId is the key of its User_Profile row.
            var userId = (Guid)MembershipValue("SELECT pId FROM Users WHERE Username = @name", name);
            using (var db = new SqlConnection(ConfigurationManager.ConnectionStrings["SUAP"].ConnectionString))
            using (var cmd = new SqlCommand("SELECT UserTel FROM User_Profile WHERE UserId = @id", db))
            {
                db.Open();
                cmd.Parameters.AddWithValue("@id", userId);
                Assert.Equal("0123 456789", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void UserNameWithOuterSpacesIsRefused()
        {
            string name = Site.NewName();
            var site = new Site();
            site.Register(" " + name, "secret1", name + "@example.org", "1");
            Assert.Contains("The username cannot contain leading or trailing spaces.", site.Html);
            // trim() lets the count find the name even if it were stored with its leading space,
            // so zero means no user was made.
            Assert.Equal(0L, MembershipValue("SELECT count(*) FROM Users WHERE trim(Username) = @name", name));
        }
    }
}
