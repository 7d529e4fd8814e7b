// Stand-in for the PowerBuilder runtime: the embedded-SQL statement objects the generated code
// builds. A statement's text comes as pieces with a host variable between each two
// (`new DBStatement(new string[]{"select a from t where x = ", " and y = ", ""}, new IPBValue[]{v1, v2})`),
// or as one text with `?` markers; cursors and procedures keep their rows for Fetch (PBSQL.cs).
using System;
using System.Collections.Generic;

namespace Sybase.PowerBuilder.DB
{
    /// <summary>The one FETCH NEXT that embedded SQL does.</summary>
    public enum DBFetchDirection
    {
        Next = 1
    }

    public class DBOutputVarInfo
    {
        public bool AllowNull { get; set; }
        public DBOutputVarInfo() { }
        public DBOutputVarInfo(bool allowNull) { AllowNull = allowNull; }
    }

    public class DBStatement
    {
        public string[] Pieces = new string[0];
        public IPBValue[] Inputs;
        /// <summary>A cursor name, or a whole statement text.</summary>
        public string Name;

        public DBStatement(string text) { Name = text; Pieces = new[] { text }; }
        public DBStatement(string[] pieces) { Pieces = pieces; }
        public DBStatement(string[] pieces, params IPBValue[] inputs) { Pieces = pieces; Inputs = inputs; }
        public DBStatement(string[] pieces, IPBValue[] inputs, params DBOutputVarInfo[] outputs) { Pieces = pieces; Inputs = inputs; }
        public DBStatement(string[] pieces, IPBValue[] inputs, params bool[] flags) { Pieces = pieces; Inputs = inputs; }
        public DBStatement(DBStatement statement, params DBOutputVarInfo[] outputs)
        {
            Pieces = statement.Pieces; Inputs = statement.Inputs; Name = statement.Name;
        }
        public DBStatement(params DBOutputVarInfo[] outputs) { }
        public DBStatement(DBOutputVarInfo[] outputs, DBFetchDirection direction) { }
        public DBStatement(DBOutputVarInfo o1, DBOutputVarInfo o2, DBOutputVarInfo o3, DBOutputVarInfo o4, DBFetchDirection direction)
            : this(new[] { o1, o2, o3, o4 }, direction) { }
        public DBStatement(DBOutputVarInfo o1, DBOutputVarInfo o2, DBOutputVarInfo o3, DBOutputVarInfo o4, DBOutputVarInfo o5, DBOutputVarInfo o6, DBFetchDirection direction)
            : this(new[] { o1, o2, o3, o4, o5, o6 }, direction) { }
    }

    public class DBUnknownStatement : DBStatement
    {
        public DBUnknownStatement(string[] pieces, IPBValue[] inputs) : base(pieces, inputs) { }
    }

    public class DBSelectStatement : DBStatement
    {
        public DBSelectStatement(DBStatement statement, DBOutputVarInfo[] outputs) : base(statement, outputs) { }
    }

    public class DBFetchStatement : DBStatement
    {
        public DBFetchStatement(DBOutputVarInfo[] outputs, DBFetchDirection direction) : base(outputs, direction) { }
    }

    /// <summary>A declared cursor or procedure: its statement, its transaction and, once opened,
    /// the rows still to fetch.</summary>
    public class DBDeclaration
    {
        public string Name;
        public string[] Pieces;
        public IPBValue[] Inputs;
        internal IPBTransaction Transaction;
        internal List<object[]> Rows;
        internal int Position;
        internal object[] LastRow;
    }

    public class DBCursor : DBDeclaration
    {
        /// <summary>The staging area of a dynamic cursor (DECLARE c DYNAMIC CURSOR FOR SQLSA).</summary>
        public PBDynamicStagingArea StagingArea;

        public DBCursor(string name, string[] pieces, IPBValue[] inputs, IPBTransaction transaction)
        {
            Name = name; Pieces = pieces; Inputs = inputs; Transaction = transaction;
        }
        public DBCursor(string name, PBDynamicStagingArea sqlsa) { Name = name; StagingArea = sqlsa; }
        /// <summary>A cursor on the default transaction, its text with `?` markers.</summary>
        public DBCursor(string name, string sql, params IPBValue[] inputs) { Name = name; Pieces = new[] { sql }; Inputs = inputs; }

        public void Open(object rtthis) { PBSQL.Open(rtthis, this); }
        public void Close(object rtthis) { PBSQL.Close(rtthis, this); }

        public void Fetch<T1, T2, T3>(out T1 v1, out T2 v2, out T3 v3) where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue
        {
            IPBValue[] v = FetchRow(typeof(T1), typeof(T2), typeof(T3));
            v1 = (T1)v[0]; v2 = (T2)v[1]; v3 = (T3)v[2];
        }

        public void Fetch<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(out T1 v1, out T2 v2, out T3 v3, out T4 v4, out T5 v5, out T6 v6, out T7 v7, out T8 v8, out T9 v9, out T10 v10, out T11 v11, out T12 v12, out T13 v13, out T14 v14)
            where T1 : IPBValue where T2 : IPBValue where T3 : IPBValue where T4 : IPBValue where T5 : IPBValue where T6 : IPBValue where T7 : IPBValue
            where T8 : IPBValue where T9 : IPBValue where T10 : IPBValue where T11 : IPBValue where T12 : IPBValue where T13 : IPBValue where T14 : IPBValue
        {
            IPBValue[] v = FetchRow(typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10), typeof(T11), typeof(T12), typeof(T13), typeof(T14));
            v1 = (T1)v[0]; v2 = (T2)v[1]; v3 = (T3)v[2]; v4 = (T4)v[3]; v5 = (T5)v[4]; v6 = (T6)v[5]; v7 = (T7)v[6];
            v8 = (T8)v[7]; v9 = (T9)v[8]; v10 = (T10)v[9]; v11 = (T11)v[10]; v12 = (T12)v[11]; v13 = (T13)v[12]; v14 = (T14)v[13];
        }

        /// <summary>FETCH into out variables: past the end they get the last row fetched again (the
        /// values they already hold), or null before any row.</summary>
        IPBValue[] FetchRow(params Type[] types)
        {
            IPBValue[] values = new IPBValue[types.Length];
            PBSQL.FetchInto(this, types, values);
            for (int i = 0; i < types.Length; i++)
                if (values[i] == null) values[i] = PBValue.FromNative(types[i], LastRow != null && i < LastRow.Length ? LastRow[i] : null);
            return values;
        }
    }

    /// <summary>A stored procedure (DECLARE p PROCEDURE FOR name :args); Execute runs it and Fetch
    /// reads its result rows.</summary>
    public class DBProc : DBDeclaration
    {
        public DBProc(string name, string[] pieces, IPBValue[] inputs, IPBTransaction transaction)
        {
            Name = name; Pieces = pieces; Inputs = inputs; Transaction = transaction;
        }
    }
}
