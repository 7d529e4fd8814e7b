/*
 * Stores a setting in sr_merit_ini under a group and a name, always writing a_default as its
 * value. A select first checks whether the row exists: a zero SQLCode leads to an update, and any
 * other code leads to an insert. Each branch turns autocommit off, runs its statement, commits,
 * and turns autocommit back on.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("f_rs_set_ini_value", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_set_ini_value : PBFunction_Object
{
	[PBFunction("f_rs_set_ini_value", PBModifier.Private, PBFunctionType.Function)]
	public static void f_rs_set_ini_value(PBString a_group, PBString a_name, PBString a_default)
	{
		
		
		
		PBLong ll_count = PBLong.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		
		PBString ls_group = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_default = PBString.DefaultValue;
		
		
		
		// Group and name are upper-cased, and the queries compare them against Upper of the
		// columns. Lookup therefore ignores case, and rows inserted here are stored upper-case.
		ls_group = PBSystemFunctions.Upper(a_group);
		ls_name = PBSystemFunctions.Upper(a_name);
		ls_default = a_default;
		
		IPBValue[] __outputs__1 = new IPBValue[]{ls_value};
		DBStatement __statement__1 = new DBStatement(new System.String[]{ "select ini_data \t   from sr_merit_ini\t  WHERE Upper (ini_group)= " , "\t  and Upper (ini_name)= " , " " }, new IPBValue[]{ls_group, ls_name});
		DBStatement __statement__2 = new DBStatement(__statement__1, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		PBSQL.Select(PBSession.CurrentSession.rtthis, __statement__2, new IPBValue[]{ls_group, ls_name}, __outputs__1, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_value = (PBString)(__outputs__1[0]);
		ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		
		// SQLCode 0 means the select found a row; not found (100) and error codes both take the
		// insert branch. For example, group "Print", name "Copies" and default "2" insert PRINT,
		// COPIES, 2 when no row exists, and otherwise set ini_data to "2".
		if ((bool)( ll_count != new PBInt(0) ))
		{
			// The value read by the select is discarded; the default is what gets written.
			ls_value = ls_default;
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			
			DBStatement __statement__3 = new DBStatement(new System.String[]{ "insert INTO sr_merit_ini\t(ini_group,\t ini_name,\t ini_data) \t VALUES (" , ",\t " , ",\t " , ")" }, new IPBValue[]{ls_group, ls_name, ls_value});
			PBSQL.Insert(PBSession.CurrentSession.rtthis, __statement__3, new IPBValue[]{ls_group, ls_name, ls_value}, c__traveller.GetCurrentApplication().sqlca);
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			
		}
		else
		{
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			
			// The update sets ini_data on every row whose upper-cased group and name match, not on
			// one chosen row.
			DBStatement __statement__4 = new DBStatement(new System.String[]{ "update sr_merit_ini\t  SET ini_data = " , "\t   WHERE Upper (ini_group)= " , "\t  and Upper (ini_name)= " , " " }, new IPBValue[]{ls_default, ls_group, ls_name});
			PBSQL.Update(PBSession.CurrentSession.rtthis, __statement__4, new IPBValue[]{ls_default, ls_group, ls_name}, c__traveller.GetCurrentApplication().sqlca);
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			ll_count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			
		}
	}
	
	public c__f_rs_set_ini_value()
	{
	}
}
