/*
 * Tests Utils' database helpers through ODBC on the MySQL connection string. It checks the
 * connection test, which must report and not throw when there is no configuration. It also checks
 * the name and comune lookups against rows inserted here, and the password hash.
 */
using System;
using System.Configuration;
using System.Data.Odbc;
using Xunit;

namespace SUAP.Tests
{
    public class UtilsTests
    {
        static void Insert(string sql, params string[] values)
        {
            using (var db = new OdbcConnection(ConfigurationManager.ConnectionStrings["MySQL"].ConnectionString))
            using (var cmd = new OdbcCommand(sql, db))
            {
                db.Open();
                foreach (string value in values)
                    cmd.Parameters.AddWithValue("@p", value);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void DatabaseConnectionIsOk()
        {
            Assert.Equal("ok", Utils.VerifiyDatabaseConnection());
        }

        static void VerifyWithoutConfiguration()
        {
            AppDomain.CurrentDomain.SetData("result", Utils.VerifiyDatabaseConnection());
        }

        [Fact]
        public void MissingConnectionStringIsReportedNotThrown()
        {
            // A separate AppDomain whose config file doesn't exist leaves Utils without connection
            // strings. The callback runs inside that domain, so its result comes back through the
            // domain's data.
            AppDomain domain = AppDomain.CreateDomain("NoConfiguration", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = "none.config" });
            domain.DoCallBack(VerifyWithoutConfiguration);
            Assert.NotEqual("ok", domain.GetData("result"));
            AppDomain.Unload(domain);
        }

        [Fact]
        public void UserNameChecksCountPresentNamesOnly()
        {
            string utente = Site.NewName(), anagrafica = Site.NewName();
            Insert("INSERT INTO tab_utente (user_name) VALUES (?)", utente);
            Insert("INSERT INTO tab_anagrafica (user_name) VALUES (?)", anagrafica);
            Assert.Equal(1, Utils.CheckIfUserNameExists(utente));
            // A name inserted only in tab_anagrafica must not count for tab_utente, and the checks
            // below test the reverse.
            Assert.Equal(0, Utils.CheckIfUserNameExists(anagrafica));
            Assert.Equal(1, Utils.CheckIfUserNameExistsAnagrafica(anagrafica));
            Assert.Equal(0, Utils.CheckIfUserNameExistsAnagrafica(utente));
        }

        [Fact]
        public void ComuneCheckMatchesComuneAndGestore()
        {
            string gestore = Site.NewName();
            Insert("INSERT INTO tab_modalita_servizi (Comune, gestore_name) VALUES (?, ?)", "Pavia", gestore);
            Assert.Equal(1, Utils.CheckIfComuneExistsModalitaServizi(gestore, "Pavia"));
            Assert.Equal(0, Utils.CheckIfComuneExistsModalitaServizi(gestore, "Lodi"));
            Assert.Equal(0, Utils.CheckIfComuneExistsModalitaServizi(Site.NewName(), "Pavia"));
        }

        [Fact]
        public void EncodePassIsLowercaseMd5Hex()
        {
            // The MD5 digest of "abc" is the well-known test vector, written in lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Utils.encodePass("abc"));
        }
    }
}
