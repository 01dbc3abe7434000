/*
 * Finds the lowest VisId in the Visualizza table that has no successor and returns one more,
 * opening a new connection from the SUAP connection string for each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SUAP.DAL
{
    public class VisualizzaRepository
    {
        public static string tableName = "Visualizza";
        
        public VisualizzaRepository()
        {
            
        }
 
        /* Prossimo ID nella tabella Visualizza */
        public int GetNextUniqueVisId()
        {
            int retValue = 0;
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SUAP"].ConnectionString))
            {
                // The self-join keeps rows whose VisId+1 is missing, and ascending order puts the
                // lowest gap first: VisIds 1,2,3,5 give 3 and 5 as candidates, so 4 is returned.
                var query = @"SELECT TOP 1 t1.VisId+1 
                                 FROM {table} t1
                                 WHERE NOT EXISTS(SELECT * FROM {table} t2 WHERE t2.VisId = t1.VisId + 1) ORDER BY t1.VisId";
                query = query.Replace("{table}", new SqlCommandBuilder().QuoteIdentifier(tableName));

                SqlCommand dbCommand = new SqlCommand(query, connection);
                dbCommand.CommandType = CommandType.Text;
                connection.Open();
                object returnValue = dbCommand.ExecuteScalar();
                // An empty table returns no row, so ExecuteScalar yields null and the first id is
                // 1.
                retValue = returnValue == null ? 1 : (int)returnValue;
            }
            return retValue;
        }
    }
}
