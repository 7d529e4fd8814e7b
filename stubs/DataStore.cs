// Stand-in for the PowerBuilder runtime: the DataStore (PBDataStore, IPBDataStore, the
// `.Object` item access PBDWObject, PBDataWindow and the values of its events). Setting
// DataObject loads the named definition (DataStoreSyntax.cs); Create builds one from the source
// SyntaxFromSQL writes. Retrieve runs the select on the transaction's SQLite connection with the
// retrieve arguments bound as parameters, through the SQL Server to SQLite translator. Rows are
// 1-based and held in three buffers: primary (RowCount), filter (FilteredCount) and delete.
// A bad row or column gives a null value from GetItem and -1 from SetItem.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Sybase.PowerBuilder.DB;

namespace Sybase.PowerBuilder
{
    public interface IPBDataStore
    {
        PBInt SetTransObject(PBTransaction transaction);
        PBInt SetSQLSelect(PBString sql);
        PBLong Retrieve(params object[] args);
        PBLong RowCount();
        PBString GetItemString(PBLong row, PBString column);
        PBDecimal GetItemNumber(PBLong row, PBString column);
    }

    /// <summary>The buffer argument of the dberror event (a retrieve fails in the primary buffer).</summary>
    public class PBDWBufferValue
    {
        public static readonly PBDWBufferValue Primary = new PBDWBufferValue();
    }

    /// <summary>The action argument of the error event. ExceptionFail, its initial value, raises
    /// the error after the event; a script that sets another action gets returnvalue instead.</summary>
    public class PBExceptionActionValue
    {
        public static readonly PBExceptionActionValue ExceptionFail = new PBExceptionActionValue();
    }

    /// <summary>A DataWindow control held in a structure field; the service code never shows one.</summary>
    public class PBDataWindow : PBPowerObject
    {
    }

    public class PBDataStore : PBNonVisualObject, IPBDataStore
    {
        /// <summary>Folder of the DataWindow object files (d_x.dw): the environment variable
        /// PB_DATAWINDOWS, else db/datawindows under the drive root.</summary>
        public static string DefinitionFolder
        {
            get { return DefinitionFolderPath; }
        }

        internal static string DefinitionFolderPath =>
            Environment.GetEnvironmentVariable("PB_DATAWINDOWS") ?? Path.Combine(PBDrive.Root, "db", "datawindows");

        PBString dataObject = new PBString("");
        DWSyntax syntax;
        PBTransactionBase transaction;
        string filterText = "", sortText = "";
        List<object[]> primary = new List<object[]>(), filtered = new List<object[]>(), deleted = new List<object[]>();

        public PBDataStore()
        {
            // Initial property values the generated class declares, e.g. its default DataObject.
            foreach (PBFieldInfoCollectionAttribute a in GetType().GetCustomAttributes(typeof(PBFieldInfoCollectionAttribute), true))
                for (int i = 0; i + 1 < a.Fields.Length; i += 3)
                    if ((a.Fields[i] as string) == "DataObject") DataObject = new PBString(a.Fields[i + 1] as string);
        }

        // ---- events ----

        public virtual PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row) => new PBLong(0);

        public virtual void error(PBUInt errornumber, PBString errortext, PBString errorwindowmenu, PBString errorobject, PBString errorscript, PBUInt errorline, ref PBExceptionActionValue action, ref PBAny returnvalue) { }

        // ---- definition ----

        /// <summary>The DataWindow object: setting it loads its definition and empties the buffers.</summary>
        public PBString DataObject
        {
            get { return dataObject; }
            set
            {
                dataObject = value ?? new PBString("");
                string name = PBValue.IsNullRef(dataObject) ? "" : dataObject.Value.Trim();
                syntax = name == "" ? null : DWSyntax.Load(name);
                ResetBuffers();
                for (int i = 0; syntax != null && i < syntax.StoredRows; i++) primary.Add(NewRow());
            }
        }

        public PBInt Create(PBString source, ref PBString error)
        {
            try
            {
                syntax = DWSyntax.FromSource(PBValue.IsNullRef(source) ? "" : source.Value);
                dataObject = new PBString("");
                filterText = sortText = "";
                ResetBuffers();
                error = new PBString("");
                return new PBInt(1);
            }
            catch (FormatException e)
            {
                error = new PBString(e.Message);
                return new PBInt(-1);
            }
        }

        public PBInt SetTransObject(PBTransaction transaction)
        {
            this.transaction = transaction;
            return new PBInt(1);
        }

        public PBInt SetSQLSelect(PBString sql)
        {
            if (syntax == null || PBValue.IsNullRef(sql)) return new PBInt(-1);
            syntax.Select = sql.Value;
            return new PBInt(1);
        }

        // ---- retrieve ----

        /// <summary>Runs the select with the arguments (a trailing PBAny[] holds the rest of them;
        /// an array argument becomes a list of values) and returns the rows now in the primary
        /// buffer, or -1 after the dberror event.</summary>
        public PBLong Retrieve(params object[] args)
        {
            if (syntax == null || transaction == null) return new PBLong(-1);
            var values = new List<object>();
            foreach (object a in args ?? new object[0])
                if (a is PBAny[] more) values.AddRange(more);
                else values.Add(a);
            string sql = "";
            try
            {
                if (transaction.Connection == null) throw new InvalidOperationException("Transaction not connected");
                using (SqliteCommand cmd = transaction.Connection.CreateCommand())
                {
                    sql = BindArguments(cmd, values);
                    ResetBuffers();
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            object[] row = NewRow();
                            for (int i = 0; i < row.Length && i < r.FieldCount; i++)
                                row[i] = r.IsDBNull(i) ? null : Convert(i, r.GetValue(i));
                            primary.Add(row);
                        }
                }
            }
            catch (Exception e) when (e is SqliteException || e is InvalidOperationException || e is ArgumentException)
            {
                dberror(new PBLong(e is SqliteException se ? (int)se.ErrorCode : -1), new PBString(PBSQL.Message(e)), new PBString(sql), PBDWBufferValue.Primary, new PBLong(0));
                return new PBLong(-1);
            }
            if (filterText != "") Filter();
            if (sortText != "") Sort();
            return new PBLong(primary.Count);
        }

        /// <summary>Puts a parameter where the select names a retrieve argument (:name) and
        /// translates the text to SQLite.</summary>
        string BindArguments(SqliteCommand cmd, List<object> values)
        {
            var textParams = new HashSet<string>();
            string sql = Regex.Replace(syntax.Select, @"'(?:[^']|'')*'|:([A-Za-z_][A-Za-z0-9_]*)", m =>
            {
                if (!m.Groups[1].Success) return m.Value;
                int k = syntax.Arguments.FindIndex(a => string.Equals(a.Key, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                if (k < 0) return m.Value;
                object v = k < values.Count ? values[k] : null;
                string type = syntax.Arguments[k].Value;
                var items = PBValue.Native(v) is PBArray list ? Enumerable.Range(list.LowerBound(), list.UpperBound() - list.LowerBound() + 1).Select(i => list[i]).ToList() : new List<object> { v };
                var names = new List<string>();
                foreach (object item in items)
                {
                    string name = "@p" + cmd.Parameters.Count;
                    object native = PBValue.Native(PBValue.FromNative(DWColumn.ClassOf(type.TrimEnd('[', ']')), item));
                    if (native is string) textParams.Add(name);
                    cmd.Parameters.Add(new SqliteParameter(name, SqlServerToSqlite.ToDb(native) ?? DBNull.Value));
                    names.Add(name);
                }
                return names.Count == 0 ? "NULL" : string.Join(", ", names);
            });
            cmd.CommandText = SqlServerToSqlite.Translate(sql, textParams);
            return sql;
        }

        // ---- rows ----

        object[] NewRow() => new object[syntax.Columns.Count];

        /// <summary>A value converted to the column's type, as its .NET value.</summary>
        object Convert(int column, object value) => PBValue.Native(PBValue.FromNative(syntax.Columns[column].PBType, value));

        void ResetBuffers()
        {
            primary = new List<object[]>();
            filtered = new List<object[]>();
            deleted = new List<object[]>();
        }

        internal int ColumnIndex(string name) => syntax == null || name == null ? -1 : syntax.ColumnIndex(name.Trim());

        internal bool Valid(long row, int column) => row >= 1 && row <= primary.Count && column >= 0 && column < syntax.Columns.Count;

        IPBValue Item(long row, int column, Type type)
        {
            if (!Valid(row, column)) return PBValue.NullOf(type);
            return PBValue.FromNative(type, primary[(int)row - 1][column]);
        }

        /// <summary>The item (of a valid row and column) as a value of its column's type.</summary>
        internal IPBValue Item(long row, int column) => Item(row, column, syntax.Columns[column].PBType);

        internal bool SetItemValue(long row, int column, object value)
        {
            if (!Valid(row, column)) return false;
            primary[(int)row - 1][column] = Convert(column, value);
            return true;
        }

        public PBLong RowCount() => new PBLong(primary.Count);

        public PBLong FilteredCount() => new PBLong(filtered.Count);

        public PBString GetItemString(PBLong row, PBString column) => GetItemString(row, ColumnIndex(column));
        public PBString GetItemString(PBLong row, PBInt column) => GetItemString(row, (int)column.Value - 1);

        PBString GetItemString(PBLong row, int column)
        {
            if (PBValue.IsNullRef(row) || !Valid(row.Value, column)) return (PBString)PBValue.NullOf(typeof(PBString));
            IPBValue v = Item(row.Value, column);
            return v is PBString s ? s : PBSystemFunctions.String(v);
        }

        public PBDecimal GetItemNumber(PBLong row, PBString column) => (PBDecimal)Item(PBValue.IsNullRef(row) ? 0 : row.Value, ColumnIndex(column), typeof(PBDecimal));
        public PBDecimal GetItemNumber(PBLong row, PBInt column) => (PBDecimal)Item(PBValue.IsNullRef(row) ? 0 : row.Value, (int)column.Value - 1, typeof(PBDecimal));

        public PBDateTime GetItemDateTime(PBLong row, PBString column) => (PBDateTime)Item(PBValue.IsNullRef(row) ? 0 : row.Value, ColumnIndex(column), typeof(PBDateTime));

        public PBInt SetItem(PBLong row, PBString column, object value) =>
            new PBInt(!PBValue.IsNullRef(row) && SetItemValue(row.Value, ColumnIndex(column), value) ? 1 : -1);

        /// <summary>A new row of nulls before the given row (0: at the end); its number, or -1.</summary>
        public PBLong InsertRow(PBLong row)
        {
            long at = PBValue.IsNullRef(row) ? -1 : row.Value;
            if (syntax == null || at < 0 || at > primary.Count + 1) return new PBLong(-1);
            if (at == 0) at = primary.Count + 1;
            primary.Insert((int)at - 1, NewRow());
            return new PBLong((int)at);
        }

        /// <summary>Moves the row to the delete buffer.</summary>
        public PBInt DeleteRow(PBLong row)
        {
            long at = PBValue.IsNullRef(row) ? -1 : row.Value;
            if (at == 0 && primary.Count > 0) at = 1;
            if (at < 1 || at > primary.Count) return new PBInt(-1);
            deleted.Add(primary[(int)at - 1]);
            primary.RemoveAt((int)at - 1);
            return new PBInt(1);
        }

        public PBInt Reset()
        {
            ResetBuffers();
            return new PBInt(1);
        }

        /// <summary>The rows count as retrieved: the delete buffer is emptied.</summary>
        public PBInt ResetUpdate()
        {
            deleted = new List<object[]>();
            return new PBInt(1);
        }

        // ---- filter, sort, find ----

        public PBInt SetFilter(PBString expression)
        {
            string text = PBValue.IsNullRef(expression) ? "" : expression.Value.Trim();
            if (syntax == null || (text != "" && DWExpression.Compile(text, ColumnIndex) == null)) return new PBInt(-1);
            filterText = text;
            return new PBInt(1);
        }

        /// <summary>Rows that do not meet the filter go to the filter buffer; filtered rows that
        /// meet it come back at the end of the primary buffer.</summary>
        public PBInt Filter()
        {
            if (syntax == null) return new PBInt(-1);
            var test = filterText == "" ? null : DWExpression.Compile(filterText, ColumnIndex);
            var all = primary.Concat(filtered).ToList();
            primary = all.FindAll(r => test == null || DWExpression.IsTrue(test(r)));
            filtered = all.FindAll(r => test != null && !DWExpression.IsTrue(test(r)));
            return new PBInt(1);
        }

        public PBInt SetSort(PBString format)
        {
            string text = PBValue.IsNullRef(format) ? "" : format.Value.Trim();
            if (syntax == null || DWExpression.SortKeys(text, ColumnIndex) == null) return new PBInt(-1);
            sortText = text;
            return new PBInt(1);
        }

        /// <summary>Sorts the primary buffer by the sort list; nulls come first, equal rows keep
        /// their order.</summary>
        public PBInt Sort()
        {
            if (syntax == null) return new PBInt(-1);
            var keys = DWExpression.SortKeys(sortText, ColumnIndex);
            var order = Enumerable.Range(0, primary.Count).ToList();
            order.Sort((a, b) =>
            {
                foreach (var k in keys)
                {
                    object x = primary[a][k.Key], y = primary[b][k.Key];
                    int c = x == null ? (y == null ? 0 : -1) : y == null ? 1 : DWExpression.Compare(x, y);
                    if (c != 0) return k.Value ? c : -c;
                }
                return a.CompareTo(b);
            });
            primary = order.ConvertAll(i => primary[i]);
            return new PBInt(1);
        }

        /// <summary>The first row from start to end (backwards when end is before start) that meets
        /// the expression: its number, 0 when none, -1 for a bad expression.</summary>
        public PBLong Find(PBString expression, PBLong start, PBLong end)
        {
            var test = syntax == null || PBValue.IsNullRef(expression) ? null : DWExpression.Compile(expression.Value, ColumnIndex);
            if (test == null || PBValue.IsNullRef(start) || PBValue.IsNullRef(end)) return new PBLong(-1);
            long from = Math.Max(start.Value, 1), to = Math.Min(end.Value, primary.Count);
            if (end.Value < start.Value)
            {
                for (long r = Math.Min(start.Value, primary.Count); r >= Math.Max(end.Value, 1); r--)
                    if (DWExpression.IsTrue(test(primary[(int)r - 1]))) return new PBLong((int)r);
                return new PBLong(0);
            }
            for (long r = from; r <= to; r++)
                if (DWExpression.IsTrue(test(primary[(int)r - 1]))) return new PBLong((int)r);
            return new PBLong(0);
        }

        // ---- Describe and Modify ----

        readonly Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Each space-separated request gives one line: DataWindow.Column.Count,
        /// #n.Name / name.Name, #n.ID / name.ID, #n.ColType / name.ColType, or a property set by
        /// Modify; "!" for what is unknown.</summary>
        public PBString Describe(PBString requests)
        {
            if (PBValue.IsNullRef(requests)) return (PBString)PBValue.NullOf(typeof(PBString));
            var answers = new List<string>();
            foreach (string q in requests.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                answers.Add(DescribeOne(q));
            return new PBString(string.Join("\n", answers));
        }

        string DescribeOne(string q)
        {
            if (syntax == null) return "!";
            if (string.Equals(q, "DataWindow.Column.Count", StringComparison.OrdinalIgnoreCase)) return syntax.Columns.Count.ToString();
            if (properties.TryGetValue(q, out string v)) return v;
            int dot = q.LastIndexOf('.');
            int col = dot > 0 ? ColumnIndex(q.Substring(0, dot)) : -1;
            if (col < 0) return "!";
            switch (q.Substring(dot + 1).ToLowerInvariant())
            {
                case "name": return syntax.Columns[col].Name;
                case "id": return (col + 1).ToString();
                case "coltype": return syntax.Columns[col].Type;
                default: return "?";
            }
        }

        /// <summary>Statements `object.property = value` (value quoted with ' or ", or a bare
        /// word); "" when all applied, else the error text.</summary>
        public PBString Modify(PBString modifications)
        {
            if (syntax == null || PBValue.IsNullRef(modifications)) return new PBString("DataWindow object not defined");
            var m = Regex.Matches(modifications.Value, @"\G\s*([A-Za-z0-9_#.]+)\s*=\s*('(?:[^'~]|~.)*'|""(?:[^""~]|~.)*""|[^\s'""]+)\s*");
            int end = m.Count == 0 ? 0 : m[m.Count - 1].Index + m[m.Count - 1].Length;
            if (m.Count == 0 || end != modifications.Value.Length) return new PBString("Line 1 Column " + (end + 1) + ": incorrect syntax.");
            foreach (Match s in m)
            {
                string value = s.Groups[2].Value;
                if (value[0] == '\'' || value[0] == '"') value = Regex.Replace(value.Substring(1, value.Length - 2), "~(.)", "$1");
                properties[s.Groups[1].Value] = value;
            }
            return new PBString("");
        }

        // ---- full state ----

        /// <summary>The definition and every buffer's rows in a blob; its length.</summary>
        public PBLong GetFullState(ref PBBlob state)
        {
            if (syntax == null) return new PBLong(-1);
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream, Encoding.UTF8))
            {
                w.Write(syntax.Text());
                foreach (List<object[]> buffer in new[] { primary, filtered, deleted })
                {
                    w.Write(buffer.Count);
                    foreach (object[] row in buffer)
                        foreach (object v in row)
                        {
                            w.Write(v != null);
                            if (v != null) w.Write(v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fffffff") : DWExpression.Text(v));
                        }
                }
            }
            state = new PBBlob(stream.ToArray());
            return new PBLong(state.Value.Length);
        }

        public PBLong SetFullState(PBBlob state)
        {
            if (PBValue.IsNullRef(state)) return new PBLong(-1);
            try
            {
                using (var r = new BinaryReader(new MemoryStream(state.Value), Encoding.UTF8))
                {
                    syntax = DWSyntax.Parse(r.ReadString());
                    var buffers = new List<List<object[]>>();
                    for (int b = 0; b < 3; b++)
                    {
                        var rows = new List<object[]>();
                        for (int n = r.ReadInt32(); n > 0; n--)
                        {
                            object[] row = NewRow();
                            for (int i = 0; i < row.Length; i++) row[i] = r.ReadBoolean() ? Convert(i, r.ReadString()) : null;
                            rows.Add(row);
                        }
                        buffers.Add(rows);
                    }
                    primary = buffers[0];
                    filtered = buffers[1];
                    deleted = buffers[2];
                }
                dataObject = new PBString("");
                return new PBLong(1);
            }
            catch (Exception e) when (e is IOException || e is FormatException)
            {
                return new PBLong(-1);
            }
        }

        /// <summary>Rows from an array whose elements are arrays of column values; the count.</summary>
        public new PBLong FromUnboundedAnyArray(PBUnboundedAnyArray rows)
        {
            if (syntax == null || rows == null) return new PBLong(-1);
            ResetBuffers();
            for (int i = rows.LowerBound(); i <= rows.UpperBound(); i++)
            {
                if (!(PBValue.Native(rows[i]) is PBArray values)) continue;
                object[] row = NewRow();
                for (int c = 0; c < row.Length && values.LowerBound() + c <= values.UpperBound(); c++)
                    row[c] = Convert(c, values[values.LowerBound() + c]);
                primary.Add(row);
            }
            return new PBLong(primary.Count);
        }

        // ---- dot notation ----

        /// <summary>ds.Object: items addressed as [column, 1, rows] (the primary buffer).</summary>
        public PBDWObject Object => new PBDWObject(this);

        /// <summary>The error event for a bad item reference; its action decides the outcome.</summary>
        internal object ItemError(string column, long row)
        {
            var action = PBExceptionActionValue.ExceptionFail;
            var result = new PBAny(null);
            string text = "Invalid DataWindow row/column specified";
            error(new PBUInt(39), new PBString(text), new PBString(""), new PBString(GetType().Name), new PBString(column + "[" + row + "]"), new PBUInt(0), ref action, ref result);
            if (action == PBExceptionActionValue.ExceptionFail)
                throw new PBRuntimeErrorE(new PBDWRuntimeError { Number = new PBInt(39), Text = new PBString(text), ObjectName = new PBString(GetType().Name) });
            return result.Value;
        }
    }

    /// <summary>The `.Object` of a DataStore: [column, buffer, rows(, last)] reads or writes the
    /// item of the first row given (buffer 1 is the primary buffer, the only one the code names).
    /// With last = false it gives that row, whose [column] is the item.</summary>
    public class PBDWObject : PBExtObject
    {
        readonly PBDataStore ds;
        readonly long row;

        internal PBDWObject(PBDataStore ds, long row = 0)
        {
            this.ds = ds;
            this.row = row;
        }

        static long First(PBUnboundedLongArray rows) => rows == null || rows.UpperBound() < 1 || PBValue.IsNullRef(rows[1]) ? 0 : rows[1].Value;

        PBAny Get(string column, long at)
        {
            int c = ds.ColumnIndex(column);
            return new PBAny(ds.Valid(at, c) ? ds.Item(at, c) : ds.ItemError(column, at));
        }

        void Set(string column, long at, PBAny value)
        {
            // A write to the row after the last appends a row (Object.col[RowCount() + 1] = x).
            if (at == ds.RowCount().Value + 1) ds.InsertRow(new PBLong(0));
            if (!ds.SetItemValue(at, ds.ColumnIndex(column), value)) ds.ItemError(column, at);
        }

        public override PBAny this[PBString name, PBUInt buffer, PBUnboundedLongArray rows]
        {
            get { return Get(name, First(rows)); }
            set { Set(name, First(rows), value); }
        }

        public override PBAny this[PBString name, PBUInt buffer, PBUnboundedLongArray rows, PBBoolean last]
        {
            get { return last ? Get(name, First(rows)) : new PBAny(new PBDWObject(ds, First(rows))); }
            set { Set(name, First(rows), value); }
        }

        public override PBAny this[PBString name]
        {
            get { return Get(name, row); }
            set { Set(name, row, value); }
        }

        public override PBAny this[PBString name, PBBoolean last]
        {
            get { return Get(name, row); }
            set { Set(name, row, value); }
        }
    }
}
