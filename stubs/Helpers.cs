// Stand-in for the PowerBuilder runtime: small helper classes that some generated files call.
using System;

namespace Sybase.PowerBuilder
{
    /// <summary>PBObject.Create&lt;T&gt;() creates through the session (create event runs);
    /// IsTrue tests a condition as PowerBuilder does (null is not true).</summary>
    public static class PBObject
    {
        public static T Create<T>() => (T)PBSessionBase.GetCurrentSession().CreateInstance(typeof(T));
        public static bool IsTrue(PBBoolean condition) => condition;
    }
}

namespace Sybase.PowerBuilder
{
    /// <summary>Condition tests of other generated files: true only when the PowerBuilder boolean
    /// is true (null is not true).</summary>
    public static class SS { public static bool CheckCondition(PBBoolean condition) => condition; }
    public static class PBCont { public static bool cb(PBBoolean condition) => condition; }
    public static class PBOperations { public static bool IsTrue(PBBoolean condition) => condition; }

    public static class PBCommon
    {
        public static bool IsTrue(PBBoolean condition) => condition;
        public const PBDataType Char = PBDataType.String;
    }

    public static class Conversions
    {
        public static PBBoolean ToPBBoolean(PBBoolean value) => value;
        public static PBString ToPBString(PBString value) => value;
    }

    /// <summary>Array assignment: the target takes the source's elements.</summary>
    public static class PBCopyHelper
    {
        public static void Copy(PBArray source, PBArray target) => target.AssignFrom(source);
    }
}

namespace Sybase.PowerBuilder
{
    /// <summary>Embedded SQL of one more generated spelling: a select without host variables
    /// whose results go into the variables passed, and CONNECT.</summary>
    public static class PBUni
    {
        public static void Select(object rtthis, string sql, IPBValue[] outputs, PBDataType[] types, IPBTransaction transaction)
        {
            IPBValue[] values = (IPBValue[])outputs.Clone();
            DB.PBSQL.Select(rtthis, new DB.DBStatement(sql), new IPBValue[0], values, types, transaction);
            PBValue.AssignEach(outputs, values);
        }

        public static void Start(IPBTransaction transaction, bool freeDBLibraries) => DB.PBSQL.Start(IntPtr.Zero, transaction, freeDBLibraries);
    }
}
