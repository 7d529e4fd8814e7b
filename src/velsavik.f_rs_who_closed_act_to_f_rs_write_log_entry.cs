/*
 * Four static functions that read from and write to the database through the shared sqlca
 * transaction returned by c__traveller.GetCurrentApplication(). f_rs_who_closed_act opens a cursor
 * on sr_event_det and returns the responsible_code of the newest 'Details Completed' detail event
 * for a key, or an empty string. f_rs_write_audit_entry and f_rs_write_log_entry each insert one
 * pb_audit row stamped with the current date and time. Both turn sqlca.AutoCommit off around the
 * insert and the explicit commit, then set it back to true. f_rs_write_error_log appends a
 * timestamped line to a text file and does nothing if the file cannot be opened. The functions do
 * not call one another; they share only the sqlca connection and, for the two writers, the
 * pb_audit table.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using DB = Sybase.PowerBuilder.DB;
[PBGroupAttribute("f_rs_who_closed_act", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_who_closed_act : PBFunction_Object
{
	#region PBFunction 
	/// <summary>
	/// Returns one responsible_code for key a_param, the code on the first row of a cursor ordered
	/// by event_datetime descending, so the most recent completion wins. For example, if key 42 was
	/// completed by code 'AB' and later by 'CD', the result is 'CD'. A missing row, a fetch error
	/// or a null code all yield '' rather than null.
	/// </summary>
	[PBFunctionAttribute(@"f_rs_who_closed_act", PBModifier.Public, PBFunctionType.Other)]
	public static PBString f_rs_who_closed_act(PBLong a_param)
	{
		PBLong ll_action; 
		PBLong ll_rtn = 0; 
		PBString lvc_return_string = ""; 
		PBString ls_rtn = ""; 
		PBString lvc_error_string = ""; 
		DB.DBCursor db_action = null;

		#region \{FuncBody()}
		#region \{Pre-Body code}
		// lvc_return_string, PBString
		// lvc_error_string, PBString
		#endregion //lBlocked PreBodyCodeRegion ~Pre-Body code~ 

		#region \{Body}
		ll_action = a_param; 
		ls_rtn = new PBString(""); 

		// The value array fills the key_id placeholder between the two SQL fragments with
		// ll_action; key_class 'A' and the event filters are fixed text.
		db_action = new DB.DBCursor( 
			@"__DBVARPrefix_c9", 
			new string[] {
			  "   select responsible_code    from sr_event_det    where key_id = "
			  , @"    and key_class = 'A'    and event_type = 'Detail'    and event_desc = 'Details Completed'    order by event_datetime desc "
			}, 
			new IPBValue[] {
			    ll_action
			}, 
			c__traveller.GetCurrentApplication().sqlca
		); 
		
		if ( db_action == null )
		{
			db_action = new DB.DBCursor( 
			 @"__DBVARPrefix_c9", 
			 new string[] {
			   "   select responsible_code    from sr_event_det    where key_id = "
			   , @"    and key_class = 'A'    and event_type = 'Detail'    and event_desc = 'Details Completed'    order by event_datetime desc "
			 }, 
			 new IPBValue[] {
			     ll_action
			 }, 
			 c__traveller.GetCurrentApplication().sqlca
			); 
			
		}; 
		
		// The cursor must be opened before the fetch and is closed only after the fetch result and
		// SQLCode have been read.
		PBSQL.Open( PBSession.CurrentSession.rtthis, db_action); 

		// Fetch writes its result into this array, so the fetched value is read back from slot 0
		// afterwards and not from the variable used to build the array.
		IPBValue[] lva_fetch_values = new IPBValue[] {
		     lvc_return_string
		}; 
		 PBSQL.Fetch(
               PBSession.CurrentSession.rtthis	
		, db_action	, new DB.DBStatement( new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo( false )} 
					, DB.DBFetchDirection.Next)
		, new PBDataType[] {
		     PBDataType.String
		}, lva_fetch_values); 
		lvc_return_string = (PBString)lva_fetch_values[0]; 
		// SQLCode 0 means a row was fetched; 100 (no rows) and negative error codes both take the
		// empty-string branch.
		ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
		if (ll_rtn == 0 )
		{
			lvc_error_string = lvc_return_string; 
		}
		else
		{
			lvc_error_string = new PBString(""); 
		}; 
		
		// SQLCode is captured before this call because Close runs its own statement through the
		// same sqlca and resets its status.
		PBSQL.Close( PBSession.CurrentSession.rtthis, db_action); 
		
		// A null or empty fetched code both become '', so callers can test for an empty string
		// alone.
		if ( PBSystemFunctions.IsNull(lvc_error_string) || lvc_error_string == @"")
		{
			ls_rtn = new PBString(""); 
		}
		else
		{
			ls_rtn = lvc_error_string; 
		}; 
		
		return ls_rtn;
		#endregion //lBlocked BodyRegion ~Body~   

		#region \{Post-Body code}
		#endregion //lBlocked PostBodyCodeRegion ~Post-Body code~ 

		#endregion //lBlocked \{FuncBody()} 
	}
	#endregion //lBlocked PBFunction
} // end of class

[PBGroupAttribute("f_rs_write_audit_entry", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_write_audit_entry : PBFunction_Object
{
	#region PBFunction 
	/// <summary>
	/// Inserts one pb_audit row describing a change made by a_officer. a_officer is taken by ref
	/// but only read. Old and new values are cut to 1000 characters.
	/// </summary>
	[PBFunctionAttribute(@"f_rs_write_audit_entry", PBModifier.Public, PBFunctionType.Other)]
	public static void f_rs_write_audit_entry(ref PBString a_officer, PBString a_entity, PBString a_sub_entity, PBString a_field, PBString a_operation, PBString a_key, PBString a_old, PBString a_new)
	{
		PBLong error_return; 
		PBInt count; 
		PBString operation; 
		PBString key; 
		PBString change_field; 
		PBString entity; 
		PBString newdata; 
		PBString olddata; 
		PBString officer; 
		PBString sub_entity; 
		PBString lvc_return_string = ""; 
		PBString retry; 
		PBDate ld_date; 
		PBTime lt_time; 
		PBDateTime ldt_date_time; 

		#region \{FuncBody()}
		#region \{Pre-Body code}
		// lvc_return_string, PBString
		// retry, PBString
		// ld_date, PBDate
		// lt_time, PBTime
		// ldt_date_time, PBDateTime
		#endregion //lBlocked PreBodyCodeRegion ~Pre-Body code~ 

		#region \{Body}
		officer = a_officer; 
		entity = a_entity; 
		sub_entity = a_sub_entity; 
		change_field = a_field; 
		operation = a_operation; 
		key = a_key; 
		// Left keeps at most the first 1000 characters: a 1500-character value is stored as its
		// first 1000, and shorter values pass unchanged.
		olddata = PBSystemFunctions.Left(a_old, 1000); 
		newdata = PBSystemFunctions.Left(a_new, 1000); 
		
		//Insert row into audit table 
		ld_date = PBSystemFunctions.Today(); 
		lt_time = PBSystemFunctions.Now(); 
		ldt_date_time = PBSystemFunctions.DateTime(ld_date, lt_time); 
		
		// rel_no numbers rows that share a date_time_stamp and user_id. The loop probes rel_no 0,
		// 1, 2 and so on until a select finds no row, and the insert uses that first free number.
		// If rows 0 and 1 already exist for this timestamp and officer, the loop runs three times
		// and the new row gets rel_no 2.
		count = 0; 
		retry = "Y"; 
		while( retry == "Y" )
		{
		IPBValue[] lva_select_values = new IPBValue[] {
		    lvc_return_string
		}; 
		PBSQL.Select( 
		PBSession.CurrentSession.rtthis
		, new DB.DBStatement( 
		new DB.DBStatement( 
		new string[] {
		    "select entity     from pb_audit    where date_time_stamp = "
		    , @"    and rel_no = "
		    , @"    and user_id = "
		    , @" "
		}, new IPBValue[] {
		    ldt_date_time
		    , count
		    , officer
		})
		, new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo( false )})
		, new IPBValue[] {
		    ldt_date_time
		    , count
		    , officer
		}, lva_select_values
		, new PBDataType[] {
		    PBDataType.String
		}
		, c__traveller.GetCurrentApplication().sqlca); 
		lvc_return_string = (PBString)lva_select_values[0]; 
		
		// Any non-zero SQLCode ends the loop, including a database error as well as 100 for no
		// row, and the insert then uses the current count.
		if ( c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 )
		{
			count = count + 1; 
		}
		else
		{
			retry = "N"; 
		}; 
		}; 
		
		
		// With AutoCommit off, the insert becomes durable only through the explicit Commit below.
		// AutoCommit is then set to true, whatever it was on entry.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false; 
		// The value array follows the column list: timestamp, rel_no from the probe loop, officer
		// as user_id, then the caller's fields, with old and new data truncated.
		PBSQL.Insert( PBSession.CurrentSession.rtthis, 
		new DB.DBStatement( 
		new string[] {
		    "insert INTO pb_audit    (date_time_stamp,   rel_no,   user_id,   entity,   sub_entity,   change_field,   operation,   record_key,   old_data,   new_data)   VALUES ("
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @")"
		}, new IPBValue[] {
		    ldt_date_time
		    , count
		    , officer
		    , entity
		    , sub_entity
		    , change_field
		    , operation
		    , key
		    , olddata
		    , newdata
		})
		, new IPBValue[] {
		    ldt_date_time
		    , count
		    , officer
		    , entity
		    , sub_entity
		    , change_field
		    , operation
		    , key
		    , olddata
		    , newdata
		}, c__traveller.GetCurrentApplication().sqlca); 

		
		error_return = c__traveller.GetCurrentApplication().sqlca.SQLCode; 

		PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 

		error_return = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
		
		
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true; 
		#endregion //lBlocked BodyRegion ~Body~   

		#region \{Post-Body code}
		#endregion //lBlocked PostBodyCodeRegion ~Post-Body code~ 

		#endregion //lBlocked \{FuncBody()} 
	}
	#endregion //lBlocked PBFunction
} // end of class

[PBGroupAttribute("f_rs_write_error_log", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_write_error_log : PBFunction_Object
{
	#region PBFunction 
	/// <summary>
	/// Builds '[date time] message' and appends it as a single line to a fixed log file, opened in
	/// line mode with a shared lock and append write mode.
	/// </summary>
	[PBFunctionAttribute(@"f_rs_write_error_log", PBModifier.Public, PBFunctionType.Other)]
	public static void f_rs_write_error_log(PBString error_message)
	{
		PBInt ll_filenumber; 
		PBInt ll_byteswritten; 
		PBString msg; 

		#region \{FuncBody()}
		#region \{Pre-Body code}
		// msg, PBString
		#endregion //lBlocked PreBodyCodeRegion ~Pre-Body code~ 

		#region \{Body}
		msg = new PBString("[") + PBSystemFunctions.String(PBSystemFunctions.Today()) + new PBString(" ") + PBSystemFunctions.String(PBSystemFunctions.Now()) + new PBString("] ") + error_message; 

		//Write a line to an external error logging file 
		ll_filenumber = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(new PBString(@"c:\ralririx.log"), new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Append)); 
		// FileOpen returns -1 when the file cannot be opened; the message is then dropped and the
		// caller is not told.
		if ( ll_filenumber == -1 )
		{
		}
		else
		{
			// In line mode FileWrite ends the text with a line terminator. The file is closed
			// straight away, so every call opens and releases it on its own.
			ll_byteswritten = Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(ll_filenumber, msg); 
			ll_byteswritten = Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(ll_filenumber); 
		}; 
		#endregion //lBlocked BodyRegion ~Body~   

		#region \{Post-Body code}
		#endregion //lBlocked PostBodyCodeRegion ~Post-Body code~ 

		#endregion //lBlocked \{FuncBody()} 
	}
	#endregion //lBlocked PBFunction
} // end of class

[PBGroupAttribute("f_rs_write_log_entry", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_write_log_entry : PBFunction_Object
{
	#region PBFunction 
	/// <summary>
	/// Records a 'log-in' event in pb_audit for a_user_id. It looks up the user's responsible_code
	/// and names in sr_responsible, then inserts a row with entity 'TRAVELLER', that code as
	/// record_key and the formatted name as new_data.
	/// </summary>
	[PBFunctionAttribute(@"f_rs_write_log_entry", PBModifier.Public, PBFunctionType.Other)]
	public static void f_rs_write_log_entry(PBString a_user_id)
	{
		PBInt name; 
		PBString operation; 
		PBString key; 
		PBString entity; 
		PBString change_field; 
		PBString lvc_rel_no = ""; 
		PBString user_id; 
		PBString newdata; 
		PBString olddata; 
		PBString surname = ""; 
		PBString givennames = ""; 
		PBLong error_return; 
		PBDate ld_date; 
		PBTime lt_time; 
		PBDateTime ldt_date_time; 

		#region \{FuncBody()}
		#region \{Pre-Body code}
		// ld_date, PBDate
		// lt_time, PBTime
		// ldt_date_time, PBDateTime
		#endregion //lBlocked PreBodyCodeRegion ~Pre-Body code~ 

		#region \{Body}
		//WRITES A 'LOG-IN' ENTRY TO THE pb_audit TABLE 
		
		user_id = a_user_id; 
		
		ld_date = PBSystemFunctions.Today(); 
		lt_time = PBSystemFunctions.Now(); 
		ldt_date_time = PBSystemFunctions.DateTime(ld_date, lt_time); 
		
		// Get the rel_no 
		IPBValue[] lva_select_values = new IPBValue[] {
		    lvc_rel_no
		    , surname
		    , givennames
		}; 
		PBSQL.Select( 
		PBSession.CurrentSession.rtthis
		, new DB.DBStatement( 
		new DB.DBStatement( 
		new string[] {
		    "select responsible_code,surname,given_names     from sr_responsible    where user_id = "
		    , @" "
		}, new IPBValue[] {
		    user_id
		})
		, new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo( false ),  new DB.DBOutputVarInfo( false ),  new DB.DBOutputVarInfo( false )})
		, new IPBValue[] {
		    user_id
		}, lva_select_values
		, new PBDataType[] {
		    PBDataType.String
		    , PBDataType.String
		    , PBDataType.String
		}
		, c__traveller.GetCurrentApplication().sqlca); 
		lvc_rel_no = (PBString)lva_select_values[0]; 
		surname = (PBString)lva_select_values[1]; 
		givennames = (PBString)lva_select_values[2]; 
		
		
		error_return = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
		
		// rel_no is fixed at 0 here, whereas f_rs_write_audit_entry probes for the next free
		// number.
		name = 0; 
		operation = new PBString("log-in"); 
		key = lvc_rel_no; 
		entity = new PBString("TRAVELLER"); 
		change_field = new PBString(""); 
		// For surname S and given names G, new_data becomes 'S, G'.
		newdata = surname + new PBString(", ") + givennames; 
		olddata = new PBString(""); 
		
		// As in f_rs_write_audit_entry, the insert is made with AutoCommit off and committed
		// explicitly.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = false; 
		// sub_entity is written as an empty string, and user_id is the caller's login id, not the
		// looked-up code.
		PBSQL.Insert( PBSession.CurrentSession.rtthis, 
		new DB.DBStatement( 
		new string[] {
		    "insert INTO pb_audit    (date_time_stamp,   rel_no,   user_id,   entity,   sub_entity,   change_field,   operation,   record_key,   old_data,   new_data)   VALUES ("
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @",   "
		    , @")"
		}, new IPBValue[] {
		    ldt_date_time
		    , name
		    , user_id
		    , entity
		    , new PBString("")
		    , change_field
		    , operation
		    , key
		    , olddata
		    , newdata
		})
		, new IPBValue[] {
		    ldt_date_time
		    , name
		    , user_id
		    , entity
		    , new PBString("")
		    , change_field
		    , operation
		    , key
		    , olddata
		    , newdata
		}, c__traveller.GetCurrentApplication().sqlca); 

		
		error_return = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
		
		PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); 
		
		
		error_return = c__traveller.GetCurrentApplication().sqlca.SQLCode; 
		
		// AutoCommit is set back to true after the commit, whatever it was on entry.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = true; 
		#endregion //lBlocked BodyRegion ~Body~   

		#region \{Post-Body code}
		#endregion //lBlocked PostBodyCodeRegion ~Post-Body code~ 

		#endregion //lBlocked \{FuncBody()} 
	}
	#endregion //lBlocked PBFunction
} // end of class
