// Stand-in for the PowerBuilder runtime: embedded SQL (CONNECT, DISCONNECT, SELECT INTO, INSERT,
// UPDATE, DELETE, COMMIT, ROLLBACK, cursors, dynamic cursors, procedures, SELECTBLOB/UPDATEBLOB)
// run against SQLite through Mono.Data.Sqlite. The SQL Server text is turned into SQLite's by
// SqlServerToSqlite; host variables are bound as parameters (@p0, @p1 ...), never spliced in.
// SQLCode: 0 ok, 100 no row (also an UPDATE/DELETE that touched none), -1 error with SQLErrText
// and SQLDBCode. Cursors and procedures read all their rows when opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Sybase.PowerBuilder.DB
{
    public class SQLReturnCode
    {
        public int Code;
        public SQLReturnCode(int code) { Code = code; }
    }

    public static class PBSQL
    {
        class Prepared { public string Sql; public IPBTransaction Transaction; }
        static readonly ConditionalWeakTable<PBDynamicStagingArea, Prepared> prepared = new ConditionalWeakTable<PBDynamicStagingArea, Prepared>();

        static PBTransactionBase Trans(IPBTransaction transaction) => (transaction as PBTransactionBase) ?? PBTransactionBase.Default;

        static string Text(PBString s) => s == null || s.IsNull() ? "" : (s.Value ?? "").Trim();

        // ---- connection and transaction ----

        /// <summary>CONNECT: the transaction's Database is the SQLite file (a Windows path is mapped
        /// by PBDrive), else the Database of the ODBC connect string in DBParm
        /// (ConnectString='...;Database={file};...'); a missing file is an error, never a new empty
        /// database.</summary>
        public static void Start(object rtthis, IPBTransaction transaction, object freeDBLibraries)
        {
            PBTransactionBase t = Trans(transaction);
            if (t.Connection != null) { Ok(t, 0, 0); return; }
            if (Text(t.DBMS) == "") { Fail(t, -1, 0, "DBMS is not set: no database interface to connect with"); return; }
            string database = Text(t.Database) != "" ? Text(t.Database) : ConnectStringDatabase(Text(t.DBParm));
            if (database == "") { Fail(t, -1, 0, "Database is not set"); return; }
            string path = PBDrive.Map(database);
            SqlServerToSqlite.Register();
            var builder = new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true };
            var c = new SqliteConnection(builder.ConnectionString);
            try
            {
                c.Open();
                SqlServerToSqlite.Learn(c, path);
            }
            catch (Exception e)
            {
                c.Dispose();
                Fail(t, e, " (" + path + ")");
                return;
            }
            t.Connection = c;
            t.InTransaction = false;
            Ok(t, 0, 0);
        }

        /// <summary>The Database of DBParm's ConnectString='...' (ODBC syntax: a value may stand in
        /// braces), or "".</summary>
        static string ConnectStringDatabase(string dbParm)
        {
            string connect = Regex.Match(dbParm, @"\bConnectString\s*=\s*'([^']*)'", RegexOptions.IgnoreCase).Groups[1].Value;
            Match d = Regex.Match(connect, @"(?:^|;)\s*Database\s*=\s*(?:\{([^}]*)\}|([^;]*))", RegexOptions.IgnoreCase);
            return (d.Groups[1].Value + d.Groups[2].Value).Trim();
        }

        /// <summary>DISCONNECT commits what is pending, then closes.</summary>
        public static void Stop(object rtthis, IPBTransaction transaction)
        {
            PBTransactionBase t = Trans(transaction);
            if (!Connected(t)) return;
            EndTransaction(t, "COMMIT");
            t.Connection.Dispose();
            t.Connection = null;
            t.InTransaction = false;
        }

        public static void Commit(object rtthis) => Commit(rtthis, null);
        public static void Commit(object rtthis, IPBTransaction transaction)
        {
            PBTransactionBase t = Trans(transaction);
            if (Connected(t)) EndTransaction(t, "COMMIT");
        }

        public static void Rollback(object rtthis) => Rollback(rtthis, null);
        public static void Rollback(object rtthis, IPBTransaction transaction)
        {
            PBTransactionBase t = Trans(transaction);
            if (Connected(t)) EndTransaction(t, "ROLLBACK");
        }

        internal static void EndTransaction(PBTransactionBase t, string sql)
        {
            if (!t.InTransaction) { Ok(t, 0, 0); return; }
            try
            {
                Run(t, sql);
                t.InTransaction = false;
                Ok(t, 0, 0);
            }
            catch (Exception e)
            {
                if (sql == "ROLLBACK") t.InTransaction = false;
                Fail(t, e, "");
            }
        }

        static void Run(PBTransactionBase t, string sql)
        {
            using (SqliteCommand cmd = t.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        // ---- singleton select and changes ----

        /// <summary>SELECT INTO on the default transaction. This form hands no array back, so the
        /// variables themselves take the values.</summary>
        public static void Select(object rtthis, DBStatement statement, IPBValue[] inputs, IPBValue[] outputs)
        {
            IPBValue[] values = (IPBValue[])outputs.Clone();
            Select(rtthis, statement, inputs, values, null, null);
            PBValue.AssignEach(outputs, values);
        }

        /// <summary>SELECT ... INTO: one row fills outputs (each a value of the class of the element
        /// passed in, else of its PBDataType); no row gives 100, more than one row -1.</summary>
        public static void Select(object rtthis, DBStatement statement, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, IPBTransaction transaction)
        {
            // the array slots take new values: the variables put in the array may be shared with
            // structure fields (list rows), so they are not changed in place
            SelectRow(Trans(transaction), statement.Pieces, inputs ?? statement.Inputs, outputs, types, null);
        }

        /// <summary>SELECTBLOB: the one column goes into outputs[0] as a blob.</summary>
        public static void SelectBlob(object rtthis, DBStatement statement, IPBValue[] inputs, IPBValue[] outputs, IPBTransaction transaction)
        {
            string[] pieces = (string[])statement.Pieces.Clone();
            pieces[0] = Regex.Replace(pieces[0], @"^\s*selectblob\b", "select", RegexOptions.IgnoreCase);
            SelectRow(Trans(transaction), pieces, inputs ?? statement.Inputs, outputs, null, new[] { typeof(PBBlob) });
        }

        static void SelectRow(PBTransactionBase t, string[] pieces, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, Type[] classes)
        {
            Unwrap(outputs);
            List<object[]> rows = Query(t, pieces, inputs);
            if (rows == null) return;
            if (rows.Count == 0) { Ok(t, 100, 0); return; }
            if (rows.Count > 1) { Fail(t, -1, 0, "Select returned more than one row"); return; }
            Fill(rows[0], outputs, types, classes);
            Ok(t, 0, 1);
        }

        public static void Insert(object rtthis, DBStatement statement, IPBValue[] inputs) => Change(null, statement.Pieces, inputs ?? statement.Inputs);
        public static void Insert(object rtthis, DBStatement statement, IPBValue[] inputs, IPBTransaction transaction) => Change(transaction, statement.Pieces, inputs ?? statement.Inputs);
        public static void Update(object rtthis, DBStatement statement, IPBValue[] inputs) => Change(null, statement.Pieces, inputs ?? statement.Inputs);
        public static void Update(object rtthis, DBStatement statement, IPBValue[] inputs, IPBTransaction transaction) => Change(transaction, statement.Pieces, inputs ?? statement.Inputs);
        public static void Delete(object rtthis, DBStatement statement, IPBValue[] inputs, IPBTransaction transaction) => Change(transaction, statement.Pieces, inputs ?? statement.Inputs);

        /// <summary>UPDATEBLOB: the blob is the first host variable of the statement.</summary>
        public static void UpdateBlob(object rtthis, DBStatement statement, IPBValue[] inputs, IPBValue blob, IPBTransaction transaction)
        {
            string[] pieces = (string[])statement.Pieces.Clone();
            pieces[0] = Regex.Replace(pieces[0], @"^\s*updateblob\b", "update", RegexOptions.IgnoreCase);
            Change(transaction, pieces, inputs ?? statement.Inputs);
        }

        /// <summary>Statements given as one text with the values already in it.</summary>
        public static SQLReturnCode Insert(object rtthis, string sql, IPBTransaction transaction) => Change(transaction, new[] { sql }, null);
        public static SQLReturnCode Update(object rtthis, string sql, IPBTransaction transaction) => Change(transaction, new[] { sql }, null);

        public static SQLReturnCode Select<T1>(object rtthis, string sql, out T1 v1, IPBTransaction transaction) where T1 : IPBValue
        {
            IPBValue[] v = SelectText(sql, transaction, typeof(T1));
            v1 = (T1)v[0];
            return new SQLReturnCode((int)Trans(transaction).SQLCode.Value);
        }

        public static SQLReturnCode Select<T1, T2, T3>(object rtthis, string sql, out T1 v1, out T2 v2, out T3 v3, IPBTransaction transaction)
            where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue
        {
            IPBValue[] v = SelectText(sql, transaction, typeof(T1), typeof(T2), typeof(T3));
            v1 = (T1)v[0]; v2 = (T2)v[1]; v3 = (T3)v[2];
            return new SQLReturnCode((int)Trans(transaction).SQLCode.Value);
        }

        public static SQLReturnCode Select<T1, T2, T3, T4, T5, T6>(object rtthis, string sql, out T1 v1, out T2 v2, out T3 v3, out T4 v4, out T5 v5, out T6 v6, IPBTransaction transaction)
            where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue where T4 : IPBValue where T5 : IPBValue where T6 : IPBValue
        {
            IPBValue[] v = SelectText(sql, transaction, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));
            v1 = (T1)v[0]; v2 = (T2)v[1]; v3 = (T3)v[2]; v4 = (T4)v[3]; v5 = (T5)v[4]; v6 = (T6)v[5];
            return new SQLReturnCode((int)Trans(transaction).SQLCode.Value);
        }

        /// <summary>Out variables get null when no row is found.</summary>
        static IPBValue[] SelectText(string sql, IPBTransaction transaction, params Type[] classes)
        {
            IPBValue[] values = new IPBValue[classes.Length];
            SelectRow(Trans(transaction), new[] { sql }, null, values, null, classes);
            for (int i = 0; i < classes.Length; i++) if (values[i] == null) values[i] = PBValue.NullOf(classes[i]);
            return values;
        }

        static SQLReturnCode Change(IPBTransaction transaction, string[] pieces, IPBValue[] inputs)
        {
            PBTransactionBase t = Trans(transaction);
            if (!Connected(t)) return new SQLReturnCode(-1);
            try
            {
                if (!t.IsAutoCommit && !t.InTransaction) { Run(t, "BEGIN"); t.InTransaction = true; }
                using (SqliteCommand cmd = Command(t, pieces, inputs))
                {
                    int n = cmd.ExecuteNonQuery();
                    Ok(t, n == 0 ? 100 : 0, n);
                }
            }
            catch (Exception e) { Fail(t, e, ""); }
            return new SQLReturnCode((int)t.SQLCode.Value);
        }

        // ---- cursors, dynamic SQL and procedures ----

        /// <summary>OPEN: static cursors run their declared text; a dynamic cursor runs what was
        /// prepared on its staging area.</summary>
        public static void Open(object rtthis, DBDeclaration cursor)
        {
            DBCursor c = cursor as DBCursor;
            if (c != null && c.StagingArea != null) OpenDynamically3(rtthis, c, null, null);
            else Load(cursor, cursor.Pieces, cursor.Inputs, cursor.Transaction);
        }

        /// <summary>PREPARE SQLSA FROM :text USING transaction.</summary>
        public static void Prepare(object rtthis, PBDynamicStagingArea sqlsa, string sql, IPBTransaction transaction)
        {
            prepared.Remove(sqlsa);
            prepared.Add(sqlsa, new Prepared { Sql = sql, Transaction = transaction });
            Ok(Trans(transaction), 0, 0);
        }

        /// <summary>OPEN DYNAMIC cursor USING :inputs (bound to the `?` markers of the prepared text).</summary>
        public static void OpenDynamically3(object rtthis, DBCursor cursor, DBStatement statement, IPBValue[] inputs)
        {
            Prepared p;
            if (cursor.StagingArea == null || !prepared.TryGetValue(cursor.StagingArea, out p))
            {
                Fail(Trans(cursor.Transaction), -1, 0, "Dynamic cursor " + cursor.Name + " has no prepared statement");
                return;
            }
            Load(cursor, new[] { p.Sql }, inputs, p.Transaction);
        }

        /// <summary>Folder of the stored procedure files (name.sql): the environment variable
        /// PB_PROCEDURES, else db/procedures under the drive root.</summary>
        public static string ProceduresFolder
        {
            get { return Environment.GetEnvironmentVariable("PB_PROCEDURES") ?? Path.Combine(PBDrive.Root, "db", "procedures"); }
        }

        /// <summary>EXECUTE of a declared procedure. The procedures are this product's own logic: each
        /// is a file &lt;name&gt;.sql in ProceduresFolder, one select whose `?` or `?1`..`?n`
        /// markers take the arguments; Fetch then reads its rows.</summary>
        public static void Execute(object rtthis, DBProc proc)
        {
            PBTransactionBase t = Trans(proc.Transaction);
            if (!Connected(t)) return;
            Match m = Regex.Match(proc.Pieces[0], @"^\s*exec(?:ute)?\s+(?:dbo\.)?([\w#$@]+)", RegexOptions.IgnoreCase);
            string name = m.Success ? m.Groups[1].Value : proc.Name;
            string file = Path.Combine(ProceduresFolder, name + ".sql");
            if (!File.Exists(file)) { Fail(t, -1, 0, "Stored procedure " + name + " is not available: " + file + " not found"); return; }
            Load(proc, new[] { File.ReadAllText(file) }, proc.Inputs, t);
        }

        static void Load(DBDeclaration d, string[] pieces, IPBValue[] inputs, IPBTransaction transaction)
        {
            PBTransactionBase t = Trans(transaction);
            d.Transaction = t;
            d.Rows = null;
            d.LastRow = null;
            d.Position = 0;
            List<object[]> rows = Query(t, pieces, inputs);
            if (rows == null) return;
            d.Rows = rows;
            Ok(t, 0, 0);
        }

        /// <summary>FETCH NEXT: fills outputs and gives 0, or 100 past the last row.</summary>
        public static void Fetch(object rtthis, DBDeclaration cursor, DBStatement statement, PBDataType[] types, IPBValue[] outputs)
        {
            FetchCore(cursor, outputs, types, null);
        }

        internal static void FetchInto(DBDeclaration cursor, Type[] classes, IPBValue[] outputs) => FetchCore(cursor, outputs, null, classes);

        static void FetchCore(DBDeclaration d, IPBValue[] outputs, PBDataType[] types, Type[] classes)
        {
            PBTransactionBase t = Trans(d.Transaction);
            Unwrap(outputs);
            if (d.Rows == null) { Fail(t, -1, 0, "Cursor " + d.Name + " is not open"); return; }
            if (d.Position >= d.Rows.Count) { Ok(t, 100, 0); return; }
            object[] row = d.Rows[d.Position++];
            d.LastRow = row;
            Fill(row, outputs, types, classes);
            Ok(t, 0, 1);
        }

        public static void Close(object rtthis, DBDeclaration cursor)
        {
            if (cursor.Rows == null) return;
            cursor.Rows = null;
            Ok(Trans(cursor.Transaction), 0, 0);
        }

        // ---- running a statement ----

        /// <summary>All rows of a query as .NET values (null for DB null); null after an error.</summary>
        static List<object[]> Query(PBTransactionBase t, string[] pieces, IPBValue[] inputs)
        {
            if (!Connected(t)) return null;
            try
            {
                var rows = new List<object[]>();
                using (SqliteCommand cmd = Command(t, pieces, inputs))
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = Value(r, i);
                        rows.Add(row);
                    }
                return rows;
            }
            catch (Exception e)
            {
                Fail(t, e, "");
                return null;
            }
        }

        static object Value(SqliteDataReader r, int i)
        {
            if (r.IsDBNull(i)) return null;
            try { return r.GetValue(i); }
            catch (FormatException) { return r.GetString(i); }
        }

        /// <summary>The pieces joined with a parameter between each two, or one text whose `?`
        /// markers take the inputs; then translated to SQLite.</summary>
        static SqliteCommand Command(PBTransactionBase t, string[] pieces, IPBValue[] inputs)
        {
            SqliteCommand cmd = t.Connection.CreateCommand();
            var sql = new StringBuilder(pieces[0]);
            for (int i = 1; i < pieces.Length; i++) sql.Append("@p" + (i - 1)).Append(pieces[i]);
            var textParams = new HashSet<string>();
            int count = Math.Max(pieces.Length - 1, inputs == null ? 0 : inputs.Length);
            for (int i = 0; i < count; i++)
            {
                IPBValue v = inputs != null && i < inputs.Length ? inputs[i] : null;
                object native = PBValue.Native(v);
                if (native is string || native is char) textParams.Add("@p" + i);
                cmd.Parameters.Add(new SqliteParameter("@p" + i, SqlServerToSqlite.ToDb(native) ?? DBNull.Value));
            }
            cmd.CommandText = SqlServerToSqlite.Translate(sql.ToString(), textParams);
            return cmd;
        }

        /// <summary>A slot that wraps the variable in a PBAny stands for the variable: the code reads
        /// the slot back as the variable's own type, with or without a row.</summary>
        static void Unwrap(IPBValue[] outputs)
        {
            if (outputs == null) return;
            for (int i = 0; i < outputs.Length; i++) if (outputs[i] is PBAny a) outputs[i] = a.Value as IPBValue;
        }

        /// <summary>Each output becomes a value of the class the caller's element has, else of its
        /// PBDataType.</summary>
        static void Fill(object[] row, IPBValue[] outputs, PBDataType[] types, Type[] classes)
        {
            if (outputs == null) return;
            for (int i = 0; i < outputs.Length && i < row.Length; i++)
            {
                IPBValue current = outputs[i];
                Type typed = types != null && i < types.Length ? PBValue.TypeFor(types[i]) : null;
                if (classes != null) outputs[i] = PBValue.FromNative(classes[Math.Min(i, classes.Length - 1)], row[i]);
                else if (current != null && current.GetType() != typeof(PBValue)) outputs[i] = PBValue.FromNative(current.GetType(), row[i]);
                else outputs[i] = PBValue.FromNative(typed ?? ClassOf(row[i]), row[i]);
            }
        }

        static Type ClassOf(object v)
        {
            if (v is long || v is int) return typeof(PBLong);
            if (v is double || v is float) return typeof(PBDouble);
            if (v is decimal) return typeof(PBDecimal);
            if (v is DateTime) return typeof(PBDateTime);
            if (v is byte[]) return typeof(PBBlob);
            return typeof(PBString);
        }

        // ---- outcome ----

        static bool Connected(PBTransactionBase t)
        {
            if (t.Connection != null) return true;
            Fail(t, -1, 0, "Transaction not connected");
            return false;
        }

        static void Ok(PBTransactionBase t, int code, int rows)
        {
            t.SQLCode = new PBLong(code);
            t.SQLNRows = new PBLong(rows);
            t.SQLDBCode = new PBLong(0);
            t.SQLErrText = new PBString("");
        }

        static void Fail(PBTransactionBase t, int code, int dbCode, string text)
        {
            t.SQLCode = new PBLong(code);
            t.SQLNRows = new PBLong(0);
            t.SQLDBCode = new PBLong(dbCode);
            t.SQLErrText = new PBString(text);
        }

        static void Fail(PBTransactionBase t, Exception e, string suffix)
        {
            Fail(t, -1, e is SqliteException se ? (int)se.ErrorCode : 0, Message(e) + suffix);
        }

        /// <summary>The database's own message, without the provider's "SQLite error" line.</summary>
        public static string Message(Exception e)
        {
            string m = e.Message.Replace("\r", "");
            int nl = m.IndexOf('\n');
            return nl >= 0 && nl < m.Length - 1 ? m.Substring(nl + 1).Replace('\n', ' ') : m;
        }
    }
}

namespace Sybase.PowerBuilder
{
    /// <summary>Values written into SQL text as literals ('' doubled inside strings; NULL for null).</summary>
    public static class PBDatabaseFunctions
    {
        public static string SQLSanitizeString(PBString value, IPBTransaction transaction) =>
            value == null || value.IsNull() ? "NULL" : "'" + value.Value.Replace("'", "''") + "'";

        public static string SQLSanitizeLongVariable(PBLong value, IPBTransaction transaction) =>
            value == null || value.IsNull() ? "NULL" : value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static string SQLSanitizeDateTimeParm(PBDateTime value, IPBTransaction transaction) =>
            value == null || value.IsNull() ? "NULL" : "'" + DB.SqlServerToSqlite.ToDb(value.Value) + "'";
    }
}
