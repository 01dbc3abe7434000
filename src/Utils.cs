/*
 * Static database helpers that each open their own ODBC connection from the "MySQL" connection
 * string and close it in a finally block, plus an MD5 hashing helper. One method reports whether a
 * connection can be opened, returning a status string instead of throwing. Three run parameterized
 * COUNT queries and pass any failure on to the caller. The methods share no state, so they can be
 * called in any order.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Principal;
using SUAP.Library.Security;

using System.Data;
using System.Data.Odbc;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Net.Mail;

namespace SUAP {
    public class Utils {
        public Utils() {

        }

        /// <summary>
        /// Connection failures never throw: any exception, including a missing "MySQL" entry,
        /// becomes its message text, so callers must compare the result with "ok".
        /// </summary>
        public static string VerifiyDatabaseConnection() {
            OdbcConnection dbconn = null;

            try {
                dbconn = new OdbcConnection(
                    ConfigurationManager.ConnectionStrings["MySQL"].ConnectionString);
                dbconn.Open();

                return "ok";
            } catch (Exception ex) {
                return ex.Message;
            } finally {
                // The null-conditional close covers the case where construction failed before
                // dbconn was assigned.
                dbconn?.Close();
            }

        }

        /// <summary>
        /// check if Username  exists in tab_utente
        /// </summary>
        /// <param name="username"></param>
        /// <returns>number of matching rows</returns>
        public static int CheckIfUserNameExists(string username) {
            // ODBC binds ? placeholders by position, so the parameter name below is not matched to
            // the SQL; only the order of Add calls matters.
            string sql = "SELECT Count(user_name) FROM tab_utente WHERE user_name = ?";
            OdbcConnection dbconn = null;
            int result = 0;

            try {
                dbconn = new OdbcConnection(
                    ConfigurationManager.ConnectionStrings["MySQL"].ConnectionString);
                dbconn.Open();
                OdbcCommand dbcmd = new OdbcCommand(sql, dbconn);
                dbcmd.Parameters.Add("@user_name", username);
                // ExecuteScalar returns the count as an object, which Convert.ToInt32 turns into
                // the result; it is 0 when no row has that user name.
                result = Convert.ToInt32(dbcmd.ExecuteScalar());
                dbcmd.Dispose();

            } catch (Exception) {
                // Rethrowing keeps the original stack trace, and the finally block still closes
                // the connection.
                throw;
            } finally {
                dbconn?.Close();
            }

            return result;
        }

        public static int CheckIfUserNameExistsAnagrafica(string username) {
            string sql = "SELECT Count(user_name) FROM tab_anagrafica WHERE user_name = ?";
            OdbcConnection dbconn = null;
            int result = 0;

            try {
                dbconn = new OdbcConnection(
                    ConfigurationManager.ConnectionStrings["MySQL"].ConnectionString);
                dbconn.Open();
                OdbcCommand dbcmd = new OdbcCommand(sql, dbconn);
                dbcmd.Parameters.Add("@user_name", username);
                result = Convert.ToInt32(dbcmd.ExecuteScalar());
                dbcmd.Dispose();

            } catch (Exception) {
                throw;
            } finally {
                dbconn?.Close();
            }

            return result;
        }

        public static int CheckIfComuneExistsModalitaServizi(string username, string comune) {
            // Parameters must be added in placeholder order: comune first, then username for
            // gestore_name.
            string sql = "SELECT Count(Comune) FROM tab_modalita_servizi WHERE Comune=? AND gestore_name = ?";
            OdbcConnection dbconn = null;
            int result = 0;

            try {
                dbconn = new OdbcConnection(
                    ConfigurationManager.ConnectionStrings["MySQL"].ConnectionString);
                dbconn.Open();
                OdbcCommand dbcmd = new OdbcCommand(sql, dbconn);
                dbcmd.Parameters.AddWithValue("@comune", comune);
                dbcmd.Parameters.AddWithValue("@user_name", username);
                result = Convert.ToInt32(dbcmd.ExecuteScalar());
                dbcmd.Dispose();

            } catch (Exception) {
                throw;
            } finally {
                dbconn?.Close();
            }

            return result;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and writes each of the 16 digest bytes as two lowercase
        /// hex digits, so the result has 32 characters; a byte 0x0A becomes "0a". Any failure, such
        /// as null input, is rethrown as a plain Exception carrying the original message.
        /// </summary>
        public static string encodePass(string sData) { // Encode
            try {
                MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(sData);
                bs = x.ComputeHash(bs);
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (byte b in bs) {
                    s.Append(b.ToString("x2").ToLower());
                }
                return s.ToString();
            } catch (Exception ea) {
                throw new Exception("Error in base64Encode" + ea.Message);
            }
        }
    }
}
