// Stand-in for SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1 that hands the
// statements of SUAP's SqlClient callers (Entity Framework 6, VisualizzaRepository, create_account) to
// SQLite through Mono.Data.Sqlite, in one database file. It translates only the T-SQL forms they send.
// Usage: SqlServer.exe <port> <database file> <schema file, run when the database is missing>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SUAP.Stubs.SqlServer
{
    /// <summary>
    /// Serves SQL Server's TDS protocol on the loopback address from one SQLite file. Main builds
    /// that file from the schema when it is missing, then gives each accepted connection a
    /// background thread with its own Session. The Session reads request messages, splits and
    /// translates their statements with Statements and Translate, runs them in SQLite and writes
    /// the answers back as TDS tokens.
    /// </summary>
    public static class Program
    {
        internal static string ConnectionString;

        public static void Main(string[] args)
        {
            bool create = !File.Exists(args[1]);
            ConnectionString = "Data Source=" + args[1] + ";Version=3;Default Timeout=10";
            if (create)
            {
                using (var db = new SqliteConnection(ConnectionString))
                using (var cmd = new SqliteCommand(Translate(File.ReadAllText(args[2])), db))
                {
                    db.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client.GetStream()).Run()) { IsBackground = true }.Start();
            }
        }

        /* The T-SQL forms that the callers send, in SQLite's words. */
        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bscope_identity\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"@@ROWCOUNT", "changes()", RegexOptions.IgnoreCase);
            // A fixed number here, where SQL Server reports its own engine edition.
            sql = Regex.Replace(sql, @"serverproperty\('EngineEdition'\)", "3", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^(\s*)DELETE\s+(?!FROM\b)", "$1DELETE FROM ", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^(\s*)INSERT\s+(?!INTO\b)", "$1INSERT INTO ", RegexOptions.IgnoreCase);
            // Only a TOP at the start of a statement becomes a trailing LIMIT; SQL Server also
            // takes TOP in subqueries, UPDATE and DELETE.
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            return sql;
        }

        /* A batch holds one statement a line that starts with a statement's keyword. */
        public static string[] Statements(string batch)
        {
            return Regex.Split(batch.Trim(), @"\n(?=(SELECT|INSERT|UPDATE|DELETE)\b)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
        }
    }

    /* One client connection: TDS packets in, SQLite's answers out as TDS tokens. */
    class Session
    {
        readonly Stream stream;
        readonly SqliteConnection db;
        MemoryStream reply = new MemoryStream();
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public Session(Stream stream)
        {
            this.stream = stream;
            db = new SqliteConnection(Program.ConnectionString);
        }

        public void Run()
        {
            try
            {
                db.Open();
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(message); break;
                        case 0x01: Batch(Encoding.Unicode.GetString(message, SkipHeaders(message), message.Length - SkipHeaders(message)), false, null); break;
                        case 0x03: Rpc(message); break;
                        case 0x0E: Transaction(message); break;
                        // Answers an attention without cancelling anything, unlike SQL Server:
                        // requests are handled one after another, so the batch before it has
                        // already finished.
                        case 0x06: Done(0xFD, 0x20, 0); break;
                    }
                    Send();
                }
            }
            catch (IOException) { }
            finally
            {
                db.Dispose();
                stream.Dispose();
            }
        }

        byte[] ReadMessage(out byte type)
        {
            var data = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(header))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(body))
                    return null;
                data.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return data.ToArray();
        }

        bool ReadExactly(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                    return false;
            return true;
        }

        /* Sends the tokens gathered so far as tabular-result packets. */
        void Send()
        {
            byte[] data = reply.ToArray();
            reply = new MemoryStream();
            int offset = 0, id = 1;
            do
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size >= data.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)id++, 0 }, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
            } while (offset < data.Length);
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off), then their data.
            Put(0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF);
            Put(12, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00);
        }

        /// <summary>
        /// Accepts any login without checking the name or password, unlike SQL Server, and always
        /// reports the database SUAP whatever the client asked for.
        /// </summary>
        void Login(byte[] message)
        {
            string packetSize = BitConverter.ToInt32(message, 8).ToString();
            EnvChange(1, Unicode("SUAP", 1), new byte[] { 0 });
            EnvChange(7, new byte[] { (byte)Collation.Length }.Concat(Collation).ToArray(), new byte[] { 0 });
            EnvChange(4, Unicode(packetSize, 1), Unicode("4096", 1));
            byte[] name = Unicode("Microsoft SQL Server", 1);
            Put(0xAD);
            Short(1 + 4 + name.Length + 4);
            Put(0x01, 0x74, 0x00, 0x00, 0x04);
            Put(name);
            Put(12, 0, 0x10, 0x00);
            Done(0xFD, 0, 0);
        }

        /// <summary>
        /// Any request other than begin (5) or commit (7), such as a savepoint, rolls the SQLite
        /// transaction back here, unlike SQL Server.
        /// </summary>
        void Transaction(byte[] message)
        {
            int request = BitConverter.ToUInt16(message, SkipHeaders(message));
            byte[] descriptor = { 8, 1, 0, 0, 0, 0, 0, 0, 0 };
            if (request == 5)
            {
                Execute("BEGIN");
                EnvChange(8, descriptor, new byte[] { 0 });
            }
            else
            {
                Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                EnvChange((byte)(request == 7 ? 9 : 10), new byte[] { 0 }, descriptor);
            }
            Done(0xFD, 0, 0);
        }

        void Execute(string sql)
        {
            using (var cmd = new SqliteCommand(sql, db))
                cmd.ExecuteNonQuery();
        }

        /* sp_executesql: the statement, the parameters' declaration, then the parameters. */
        void Rpc(byte[] message)
        {
            // Every RPC is read as sp_executesql whatever procedure it names, where SQL Server
            // runs the procedure named: the first parameter is the statement, the second is
            // skipped, and the rest are bound.
            int pos = SkipHeaders(message);
            int nameLength = BitConverter.ToUInt16(message, pos);
            pos += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
            pos += 2;
            string sql = null;
            var parameters = new List<SqliteParameter>();
            for (int i = 0; pos < message.Length; i++)
            {
                string name = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
                pos += 1 + message[pos] * 2 + 1;
                object value = ReadValue(message, ref pos);
                if (i == 0)
                    sql = (string)value;
                else if (i > 1)
                    parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
            }
            Batch(sql, true, parameters);
        }

        object ReadValue(byte[] m, ref int pos)
        {
            byte type = m[pos++];
            switch (type)
            {
                case 0x26: case 0x68: case 0x24: case 0x6D:
                    int length = m[pos + 1];
                    pos += 2;
                    byte[] b = new byte[length];
                    Array.Copy(m, pos, b, 0, length);
                    pos += length;
                    if (length == 0)
                        return null;
                    if (type == 0x68)
                        return b[0] != 0;
                    if (type == 0x24)
                        return new Guid(b);
                    if (type == 0x6D)
                        return length == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0);
                    return length == 8 ? BitConverter.ToInt64(b, 0) : (object)BitConverter.ToInt32(b, 0);
                case 0xE7: case 0xEF:
                    int max = BitConverter.ToUInt16(m, pos);
                    pos += 7;
                    if (max != 0xFFFF)
                    {
                        int size = BitConverter.ToUInt16(m, pos);
                        pos += 2;
                        if (size == 0xFFFF)
                            return null;
                        pos += size;
                        return Encoding.Unicode.GetString(m, pos - size, size);
                    }
                    // PLP: total length, then chunks up to a zero terminator.
                    bool isNull = BitConverter.ToInt64(m, pos) == -1;
                    pos += 8;
                    var text = new MemoryStream();
                    for (int chunk; !isNull && (chunk = BitConverter.ToInt32(m, pos)) != 0; pos += chunk)
                    {
                        pos += 4;
                        text.Write(m, pos, chunk);
                    }
                    pos += isNull ? 0 : 4;
                    return isNull ? null : Encoding.Unicode.GetString(text.ToArray());
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        void Batch(string batch, bool rpc, List<SqliteParameter> parameters)
        {
            try
            {
                foreach (string statement in Program.Statements(batch))
                {
                    using (var cmd = new SqliteCommand(Program.Translate(statement), db))
                    {
                        if (parameters != null)
                            foreach (var p in parameters)
                                if (cmd.CommandText.IndexOf(p.ParameterName, StringComparison.OrdinalIgnoreCase) >= 0)
                                    cmd.Parameters.Add(p);
                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            long count = reader.FieldCount > 0 ? Results(reader) : reader.RecordsAffected;
                            Done((byte)(rpc ? 0xFF : 0xFD), 0x11, count);
                        }
                    }
                }
                if (rpc)
                {
                    Put(0x79, 0, 0, 0, 0);
                    Done(0xFE, 0, 0);
                }
                else
                    Done(0xFD, 0, 0);
            }
            catch (Exception ex)
            {
                // Every failure goes back as error 50000, severity 16, with SQLite's message,
                // where SQL Server sends its own error number and text.
                byte[] text = Unicode(ex.Message, 2);
                Put(0xAA);
                Short(4 + 1 + 1 + text.Length + 1 + 1 + 4);
                Put(BitConverter.GetBytes(50000));
                Put(1, 16);
                Put(text);
                Put(0, 0, 0, 0, 0, 0);
                Done((byte)(rpc ? 0xFE : 0xFD), 0x02, 0);
            }
        }

        /* A result set: the rows are read first, so that each column's TDS type fits all its values. */
        long Results(SqliteDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            Put(0x81);
            Short(reader.FieldCount);
            var types = new byte[reader.FieldCount];
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Type clr = reader.GetFieldType(i);
                foreach (var row in rows)
                    if (row[i] != DBNull.Value)
                        clr = row[i].GetType();
                types[i] = clr == typeof(bool) ? (byte)0x68 : clr == typeof(Guid) ? (byte)0x24
                    : clr == typeof(double) || clr == typeof(float) ? (byte)0x6D : clr == typeof(byte[]) ? (byte)0xA5
                    : clr == typeof(string) || clr == typeof(DateTime) ? (byte)0xE7 : (byte)0x26;
                Put(0, 0, 0, 0, 0x01, 0x00, types[i]);
                if (types[i] == 0xE7 || types[i] == 0xA5)
                {
                    Short(8000);
                    if (types[i] == 0xE7)
                        Put(Collation);
                }
                else
                    Put((byte)(types[i] == 0x68 ? 1 : types[i] == 0x24 ? 16 : types[i] == 0x6D ? 8 : 4));
                Put(Unicode(reader.GetName(i), 1));
            }
            foreach (var row in rows)
            {
                Put(0xD1);
                for (int i = 0; i < row.Length; i++)
                    Value(types[i], row[i]);
            }
            return rows.Count;
        }

        void Value(byte type, object value)
        {
            bool isNull = value == DBNull.Value;
            switch (type)
            {
                case 0xE7:
                case 0xA5:
                    byte[] bytes = isNull ? null : type == 0xA5 ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value));
                    Short(isNull ? 0xFFFF : bytes.Length);
                    if (!isNull)
                        Put(bytes);
                    break;
                default:
                    byte[] data = isNull ? new byte[0] : type == 0x68 ? new[] { (byte)(Convert.ToBoolean(value) ? 1 : 0) }
                        : type == 0x24 ? ((Guid)value).ToByteArray() : type == 0x6D ? BitConverter.GetBytes(Convert.ToDouble(value))
                        : BitConverter.GetBytes(Convert.ToInt32(value));
                    Put((byte)data.Length);
                    Put(data);
                    break;
            }
        }

        static int SkipHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Put(0xE3);
            Short(1 + newValue.Length + oldValue.Length);
            Put(type);
            Put(newValue);
            Put(oldValue);
        }

        void Done(byte token, int status, long count)
        {
            Put(token);
            Short(status);
            Short(0);
            Put(BitConverter.GetBytes(count));
        }

        /* A string with its length in characters before it, in one or two bytes. */
        static byte[] Unicode(string text, int lengthBytes)
        {
            byte[] chars = Encoding.Unicode.GetBytes(text);
            var result = new byte[lengthBytes + chars.Length];
            result[0] = (byte)text.Length;
            if (lengthBytes == 2)
                result[1] = (byte)(text.Length >> 8);
            chars.CopyTo(result, lengthBytes);
            return result;
        }

        void Short(int value)
        {
            Put((byte)value, (byte)(value >> 8));
        }

        void Put(params byte[] bytes)
        {
            reply.Write(bytes, 0, bytes.Length);
        }
    }
}
