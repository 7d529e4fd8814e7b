// Stand-in for the PowerBuilder runtime: the transaction object (SQLCA and other PBTransaction
// variables). Its connection is a SQLite database opened by PBSQL.Start (see PBSQL.cs); SQLCode,
// SQLErrText, SQLDBCode and SQLNRows report the outcome of the last embedded SQL statement.
using System;
using Mono.Data.Sqlite;

namespace Sybase.PowerBuilder
{
    /// <summary>The interface spelling of a transaction; every PBSQL call takes this type.</summary>
    public interface IPBTransaction
    {
    }

    public class PBTransactionBase : PBNonVisualObject, IPBTransaction
    {
        PBBoolean autoCommit = new PBBoolean(false);

        public PBString DBMS = new PBString("");
        public PBString Database = new PBString("");
        public PBString ServerName = new PBString("");
        public PBString LogID = new PBString("");
        public PBString LogPass = new PBString("");
        public PBString DBParm = new PBString("");
        public PBLong SQLCode = new PBLong(0);
        public PBLong SQLDBCode = new PBLong(0);
        public PBLong SQLNRows = new PBLong(0);
        public PBString SQLErrText = new PBString("");

        /// <summary>The open SQLite connection (null when not connected); the DataStores run their
        /// SQL on it so that they share this transaction.</summary>
        public SqliteConnection Connection { get; internal set; }
        internal bool InTransaction;

        /// <summary>False: statements run inside a transaction that Commit/Rollback ends. Switching
        /// it on commits an open transaction, as ODBC does.</summary>
        public PBBoolean AutoCommit
        {
            get { return autoCommit; }
            set
            {
                autoCommit = value;
                if (value != null && !value.IsNull() && value.Value && InTransaction) Sybase.PowerBuilder.DB.PBSQL.EndTransaction(this, "COMMIT");
            }
        }

        public bool IsAutoCommit => autoCommit != null && !autoCommit.IsNull() && autoCommit.Value;

        /// <summary>DataWindow source for a select: one column per result column and the SQL as
        /// its retrieve. Columns read `column=(type=char(10) nullable=yes update=yes name=x
        /// dbname="x" )`; problems go to err and give "".</summary>
        public PBString SyntaxFromSQL(PBString sql, PBString style, ref PBString err)
        {
            err = new PBString("");
            if (Connection == null) { err = new PBString("Transaction not connected"); return new PBString(""); }
            try
            {
                using (SqliteCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = Sybase.PowerBuilder.DB.SqlServerToSqlite.Translate(sql.Value);
                    var text = new System.Text.StringBuilder("release 12;\r\ndatawindow(units=0 processing=0 )\r\ntable(");
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        bool row = r.Read();
                        for (int i = 0; i < r.FieldCount; i++)
                            text.Append("column=(type=" + ColumnType(r.GetDataTypeName(i), row ? r.GetValue(i) : null) + " nullable=yes update=yes name=" + r.GetName(i) + " dbname=\"" + r.GetName(i) + "\" )\r\n ");
                    }
                    text.Append("retrieve=\"" + sql.Value.Replace("~", "~~").Replace("\"", "~\"") + "\" )\r\n");
                    return new PBString(text.ToString());
                }
            }
            catch (SqliteException e)
            {
                err = new PBString(Sybase.PowerBuilder.DB.PBSQL.Message(e));
                return new PBString("");
            }
        }

        static string ColumnType(string declared, object value)
        {
            string d = (declared ?? "").ToUpperInvariant();
            if (d.Contains("CHAR") || d.Contains("TEXT") || d.Contains("CLOB")) return d.Contains("(") ? "char" + d.Substring(d.IndexOf('(')) : "char(255)";
            if (d.Contains("DATE") || d.Contains("TIME")) return "datetime";
            if (d.Contains("INT")) return "long";
            if (d.Contains("DEC") || d.Contains("NUM") || d.Contains("MONEY")) return "decimal(2)";
            if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB")) return "number";
            if (value is string s) return "char(" + Math.Max(s.Length, 1) + ")";
            if (value is long || value is int) return "long";
            if (value is double || value is decimal) return "number";
            if (value is DateTime) return "datetime";
            return "char(255)";
        }

        /// <summary>The application's default transaction (its global sqlca), used by the calls
        /// that name none.</summary>
        public static PBTransactionBase Default
        {
            get
            {
                object app = PBApplication.CurrentApplication;
                System.Reflection.FieldInfo f = app?.GetType().GetField("sqlca");
                return f?.GetValue(app) as PBTransactionBase;
            }
        }
    }

    public class PBSqlca : PBTransactionBase
    {
    }

    public class PBTransaction : PBSqlca
    {
        public PBTransaction() { }
    }
}
