/*
 * Records, removes and reports per-address uses of annual allowances stored in sr_addr_allow,
 * running embedded SQL through the application's shared sqlca transaction.
 * uf_update_annual_allowance inserts a new use stamped with the current time, or rewrites no_used
 * on an existing row. uf_cancel_annual_allowance deletes the latest use on a given day and writes
 * an audit entry. uf_calc_used sums the uses since the start of the current allowance year, which
 * begins on a configured day and month. uf_get_annual_allowance_history calls uf_calc_used for
 * each active request type and request function, then lists the address's stored uses, all on a
 * private transaction.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[ PBGroup( "nvo_annual_allowance" , PBGroupType.UserObject , "c:\\devt\\merit\\belnenor\\velsavik.pbl" , null )]
public partial class c__nvo_annual_allowance : PBNonVisualObject 
{
	/// <summary>
	/// Finds the most recent sr_addr_allow row on allowance_date for the given codes and address,
	/// deletes it, then audits the deletion. Returns an empty string when the delete succeeds or
	/// when no matching row exists, and an error text only when the delete fails.
	/// </summary>
	[ PBFunction( "uf_cancel_annual_allowance", PBModifier.Public, PBFunctionType.Function )]
	public virtual PBString uf_cancel_annual_allowance ( PBLong address_id, PBLong request_id, PBString service_code, PBString request_code, PBString function_code, PBDate allowance_date, PBString user_id )
	{
		PBString ls_SQLCode = PBString.DefaultValue;
		PBString ls_sqlerrtext = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_msg_string = PBString.DefaultValue;
		PBDateTime ld_date_used = PBDateTime.DefaultValue;
		PBLong ll_fetch_code = PBLong.DefaultValue;
		DBCursor __dbcursor0 = null ;
		IPBValue[] la_fetch = null ;
		// Start as an empty string so the caller can test for an empty result to mean success or
		// nothing to cancel.
		ls_msg_string = new PBString( "" );
		// The day is rendered as dd/mm/yy to match convert(char(8),date_used,3), which is SQL
		// Server style 3 (dd/mm/yy). The time of day is dropped, so every use on that day matches.
		ls_SQLCode = PBSystemFunctions.String( PBSystemFunctions.Date( allowance_date  ),  new PBString( "dd/mm/yy" ) );
		// The rows are ordered by date_used descending and only one fetch is made below, so only
		// the latest use on that day is picked.
		__dbcursor0 = new DBCursor( "__DBVARPrefix_c1",
				new String[] {@"select date_used " +
						@"   from sr_addr_allow " +
						@"   where service_code = ",
						@"    and request_code = ",
						@"    and function_code = ",
						@"    and address_id = ",
						@"    and convert (char (8),date_used,3)= ",
						@"    order by date_used desc "},
			new IPBValue[] {service_code,request_code,function_code,address_id,ls_SQLCode},
			c__traveller.GetCurrentApplication().sqlca  );
		if(__dbcursor0 == null)
		{
			__dbcursor0 = new DBCursor( "__DBVARPrefix_c1",
					new String[] {@"select date_used " +
							@"   from sr_addr_allow " +
							@"   where service_code = ",
							@"    and request_code = ",
							@"    and function_code = ",
							@"    and address_id = ",
							@"    and convert (char (8),date_used,3)= ",
							@"    order by date_used desc "},
				new IPBValue[] {service_code,request_code,function_code,address_id,ls_SQLCode},
				c__traveller.GetCurrentApplication().sqlca  );
		}
		PBSQL.Open( PBSession.CurrentSession.rtthis , __dbcursor0   ) ;
		// The fetch writes into the la_fetch array rather than into the variable itself, so the
		// value is copied back into ld_date_used on the next line.
		la_fetch = new IPBValue[]{ ld_date_used };
		PBSQL.Fetch( PBSession.CurrentSession.rtthis , __dbcursor0  , new DBStatement( new DBOutputVarInfo[]{
			new DBOutputVarInfo( false )}, DBFetchDirection.Next)  ,
			new PBDataType[]{PBDataType.DateTime}, la_fetch	) ;
		ld_date_used = (PBDateTime)la_fetch[0];
		// SQLCode is read before Close, because the Close statement sets SQLCode again. Zero means
		// a row was fetched; any other value, such as no row, skips the delete.
		ll_fetch_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		PBSQL.Close( PBSession.CurrentSession.rtthis , __dbcursor0  ) ;
		if( ll_fetch_code == (PBLong)0 )
		{
			// AutoCommit is turned off on the shared application transaction so the delete stays
			// open until the explicit Commit or Rollback below. The setting is left off when the
			// method returns.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
			// The delete matches the exact date_used that was fetched, including its time, so any
			// other uses on the same day stay in the table.
			PBSQL.Delete( PBSession.CurrentSession.rtthis , new DBStatement( new String[] {@"delete from sr_addr_allow " +
					@"where service_code = ",
					@"    and request_code = ",
					@"    and function_code = ",
					@"    and address_id = ",
					@"    and date_used = ",
					@" "} ,
				new IPBValue[]{service_code,request_code,function_code,address_id,ld_date_used}), new IPBValue[]{
				service_code,request_code,function_code,address_id,ld_date_used}, c__traveller.GetCurrentApplication().sqlca  ) ;
			// The audit entry is only written after the commit, so a rolled-back delete is never
			// audited.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 )
			{
				PBSQL.Commit( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
				// The audit description joins the address text from f_rs_get_address with the
				// removed use's timestamp, formatted down to the minute.
				ls_description = c__f_rs_get_address.f_rs_get_address( address_id )+ new PBString( "/ Date Used: " )+ PBSystemFunctions.String( ld_date_used,  new PBString( "dd-mm-yyyy hh:mm" ) );
				c__f_rs_write_audit_entry.f_rs_write_audit_entry( ref user_id,  new PBString( "REQUEST" ),  new PBString( "Annual Allowance" ),  new PBString( "Annual Allowance" ),  new PBString( "D" ), PBSystemFunctions.String( request_id ), ls_description,  new PBString( "" ) );
			}
			else
			{
				// SQLErrText is saved before Rollback, because the rollback sets the transaction's
				// error fields again.
				ls_sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
				ls_msg_string =  new PBString( "Error -Cancel Annual Allowance - " )+ ls_sqlerrtext;
			}
		}
		// The result is an empty string unless the delete failed.
		return ls_msg_string;
	}
	/// <summary>
	/// Either modifies no_used on an existing use (type_ind "MODIFY", in any case) or inserts a new
	/// use dated now. Failures return ws_status -1 with a message. An address_id of zero or less
	/// skips all database work and returns the result object as created.
	/// </summary>
	[ PBFunction( "uf_update_annual_allowance", PBModifier.Public, PBFunctionType.Function )]
	public virtual c__ws_result uf_update_annual_allowance ( PBLong address_id, PBString service_code, PBString request_code, PBString function_code, PBString property_no, PBString allowance_date, PBLong number_used, PBString type_ind )
	{
		PBString ls_date = PBString.DefaultValue;
		PBDateTime ld_date = PBDateTime.DefaultValue;
		// The result object comes from the session so it can be returned to the caller. Its fields
		// are only set on the error paths below.
		c__ws_result l_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__ws_result ) );
		if( address_id > (PBLong)0 )
		{
			// Upper makes the match case-insensitive. Any other value of type_ind, including null,
			// takes the insert branch.
			if( ( PBSystemFunctions.Upper( type_ind ) == new PBString( "MODIFY" ) ) )
			{
				// A date is required when modifying: allowance_date must be non-null and
				// non-empty, and its first 10 characters must parse as a date. Otherwise the
				// method returns an error without touching the database.
				if( ! ( PBSystemFunctions.IsNull( allowance_date ) | (	allowance_date == new PBString( "" ) | (	! PBSystemFunctions.IsDate( PBSystemFunctions.Left( allowance_date, (PBLong)10 ) ) ) ) ) )
				{
					ls_date =  allowance_date;
					ld_date =  PBSystemFunctions.DateTime( ls_date );
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
					// The row is matched by comparing convert(char,date_used,120), SQL Server's
					// yyyy-mm-dd hh:mi:ss form, with the whole allowance_date string. A value
					// carrying only the date part, or a different layout, therefore updates no
					// rows.
					PBSQL.Update( PBSession.CurrentSession.rtthis , new DBStatement( new String[] {@"update sr_addr_allow " +
							@"   set no_used = ",
							@"    where address_id = ",
							@"    and service_code = ",
							@"    and request_code = ",
							@"    and function_code = ",
							@"    and convert (char,date_used,120)= ",
							@" "} ,
						new IPBValue[]{number_used,address_id,service_code,request_code,function_code,ls_date}), new IPBValue[]{
						number_used,address_id,service_code,request_code,function_code,ls_date}, c__traveller.GetCurrentApplication().sqlca  ) ;
					// An update that matches no rows still reports SQLCode 0 here, so it is
					// committed and reported as a success.
					if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 )
					{
						PBSQL.Commit( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
					}
					else
					{
						// On failure the error text is built before Rollback, while SQLErrText
						// still holds the update's error.
						l_ws_result.ws_status =  (PBLong)(-1) ;
						l_ws_result.ws_message =  new PBString( "Error - Updating annual allowance: " )+ c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
						return l_ws_result;
					}
				}
				else
				{
					l_ws_result.ws_status =  (PBLong)(-1) ;
					l_ws_result.ws_message =  new PBString( "Error - please provide an allowance date to modify" );
					return l_ws_result;
				}
			}
			else
			{
				// As in the cancel method, AutoCommit is turned off on the shared transaction so
				// the insert can be committed or rolled back explicitly.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( false );
				// The new use is stamped with the current date and time, not with allowance_date,
				// which this branch ignores.
				ld_date = PBSystemFunctions.DateTime( PBSystemFunctions.Today(),  PBSystemFunctions.Now() );
				// Null property_no and function_code become empty strings before the insert.
				// uf_calc_used and the available-allowance list query request-type uses with an
				// empty function_code.
				if( PBSystemFunctions.IsNull( property_no ))
				{
					property_no =  new PBString( "" );
				}
				if( PBSystemFunctions.IsNull( function_code ))
				{
					function_code =  new PBString( "" );
				}
				// The seven values are bound in column order: address_id, service_code,
				// request_code, function_code, date_used, property_no, no_used.
				PBSQL.Insert( PBSession.CurrentSession.rtthis , new DBStatement( new String[] {@"insert into sr_addr_allow " +
						@"(address_id, " +
						@"  service_code, " +
						@"  request_code, " +
						@"  function_code, " +
						@"  date_used, " +
						@"  property_no, " +
						@"  no_used) " +
						@"  values (",
						@",   ",
						@",   ",
						@",   ",
						@",   ",
						@",   ",
						@",   ",
						@")"} ,
					new IPBValue[]{address_id,service_code,request_code,function_code,ld_date,property_no,number_used}), new IPBValue[]{
					address_id,service_code,request_code,function_code,ld_date,property_no,number_used}, c__traveller.GetCurrentApplication().sqlca  ) ;
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0 )
				{
					PBSQL.Commit( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
				}
				else
				{
					l_ws_result.ws_status =  (PBLong)(-1) ;
					l_ws_result.ws_message =  new PBString( "Error - inserting annual allowance : " )+ c__traveller.GetCurrentApplication().sqlca.SQLErrText;
					PBSQL.Rollback( PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca   ) ;
					return l_ws_result;
				}
			}
		}
		// Reached on success, or when address_id is not positive, with the result object left as
		// it was created.
		return l_ws_result;
	}
	/// <summary>
	/// Returns the total no_used for the address and codes from the start of the current allowance
	/// year. That year begins on day a_day of month a_mth. Returns 0 when no rows match.
	/// </summary>
	[ PBFunction( "uf_calc_used", PBModifier.Public, PBFunctionType.Function )]
	public virtual PBLong uf_calc_used ( PBString service_code, PBString request_code, PBString function_code, PBLong a_day, PBLong a_mth, PBLong address_id )
	{
		PBLong ll_period_day = PBLong.DefaultValue;
		PBLong ll_period_mth = PBLong.DefaultValue;
		PBLong ll_check_year = PBLong.DefaultValue;
		PBLong ll_allow_used = PBLong.DefaultValue;
		PBLong ll_day = PBLong.DefaultValue;
		PBLong ll_mth = PBLong.DefaultValue;
		PBLong ll_year = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBDate ld_period_date = PBDate.DefaultValue;
		PBDateTime ld_period_datetime = PBDateTime.DefaultValue;
		IPBValue[] la_select = null;
		ls_service_code = service_code;
		ls_request_code = request_code;
		ls_function_code = function_code;
		ll_period_day = a_day;
		ll_period_mth = a_mth;
		// Today's day, month and year are read with three separate Today() calls.
		ll_day = (PBLong)(  PBSystemFunctions.Day(  PBSystemFunctions.Today() ));
		ll_mth = (PBLong)(  PBSystemFunctions.Month(  PBSystemFunctions.Today() ));
		ll_year = (PBLong)(  PBSystemFunctions.Year(  PBSystemFunctions.Today() ));
		// This picks the year of the latest period start on or before today. Example with a_mth 4
		// and a_day 1: in month 2 the year is last year, in month 7 it is this year, and in month
		// 4 the day decides. Day 1 or later gives this year, and an earlier day gives last year.
		if( ll_mth < ll_period_mth )
		{
			ll_check_year = ll_year - (PBLong)1 ;
		}
		else if( ll_mth > ll_period_mth )
		{
			ll_check_year = ll_year;
		}
		else if( ll_day >= ll_period_day )
		{
			ll_check_year = ll_year;
		}
		else
		{
			ll_check_year = ll_year - (PBLong)1 ;
		}
		// The period start is built from the chosen year, a_mth and a_day. An impossible day for
		// the month, such as 31 in month 2, gives an invalid date, so the comparison below may not
		// filter as intended.
		ld_period_date = PBSystemFunctions.Date( (PBInt)ll_check_year,  (PBInt)ll_period_mth,  (PBInt)ll_period_day) ;
		// The start is widened to a datetime at midnight so every use on the start day is counted
		// by date_used >= start.
		ld_period_datetime = PBSystemFunctions.DateTime( ld_period_date );
		ll_allow_used = (PBLong)0 ;
		la_select = new IPBValue[]{ ll_allow_used };
		 // The function_code is matched exactly, so passing an empty string counts only the rows
		 // stored with an empty function_code.
		 PBSQL.Select( PBSession.CurrentSession.rtthis , new DBStatement( new DBStatement( new String[] {@"select Sum (no_used) " +
				@"   from sr_addr_allow " +
				@"   where address_id = ",
				@"    and service_code = ",
				@"    and request_code = ",
				@"    and function_code = ",
				@"    and date_used >= ",
				@" "} ,
			new IPBValue[]{address_id,ls_service_code,ls_request_code,ls_function_code,ld_period_datetime}), new DBOutputVarInfo[]{
			new DBOutputVarInfo( false )})  ,new IPBValue[]{
			address_id,ls_service_code,ls_request_code,ls_function_code,ld_period_datetime}, la_select, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca  ) ;
		ll_allow_used = (PBLong)la_select[0];
		// Sum returns null when no rows match, and that null is turned into 0.
		if( PBSystemFunctions.IsNull( ll_allow_used ))
		{
			ll_allow_used = (PBLong)0 ;
		}
		return ll_allow_used;
	}
	/// <summary>
	/// Builds two lists for an address on a private transaction. available_allowance has one entry
	/// per active request type, then per active request function, that has a positive allow_no.
	/// allowance_history has every stored use, sorted by name and newest first.
	/// </summary>
	[ PBFunction( "uf_get_annual_allowance_history", PBModifier.Public, PBFunctionType.Function )]
	public virtual c__annual_allowance_details uf_get_annual_allowance_history ( PBLong address_id )
	{
		PBLong ll_cnt = PBLong.DefaultValue;
		PBLong ll_allow_no = PBLong.DefaultValue;
		PBLong ll_allow_day = PBLong.DefaultValue;
		PBLong ll_allow_mth = PBLong.DefaultValue;
		PBLong ll_number_used = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_request_code = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_service_name = PBString.DefaultValue;
		PBString ls_request_name = PBString.DefaultValue;
		PBString ls_function_name = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBDateTime ld_date_used = PBDateTime.DefaultValue;
		c__annual_allowance_details l_annual_allowance_details = (c__annual_allowance_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__annual_allowance_details ) );
		PBTransaction sqlca = null;
		DBCursor __dbcursor0 = null ;
		DBCursor __dbcursor1 = null ;
		DBCursor __dbcursor2 = null ;
		IPBValue[] la_fetch = null ;
		// A separate transaction is connected with the application's login settings, so these
		// cursors do not share state with the application transaction. It is disconnected and
		// destroyed after the last cursor closes.
		sqlca = (PBTransaction)CreateInstance( typeof( PBTransaction ) );
		// The private transaction copies the application's connection settings, so it connects to
		// the same database under the same login.
		sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
		sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
		sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Start opens the connection. It must come before the cursors open, and Stop near the end
		// releases it.
		PBSQL.Start( PBSession.CurrentSession.rtthis , sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries   ) ;
		__dbcursor0 = new DBCursor( "__DBVARPrefix_c1",
				new String[] {@"select service_code,request_code,allow_no,allow_day,allow_mth " +
				@"   from sr_request_types " +
				@"   where allow_no > 0 " +
				@"   and active_ind = 'Y' "},
		null ,
			sqlca  );
		if(__dbcursor0 == null)
		{
			__dbcursor0 = new DBCursor( "__DBVARPrefix_c1",
					new String[] {@"select service_code,request_code,allow_no,allow_day,allow_mth " +
					@"   from sr_request_types " +
					@"   where allow_no > 0 " +
					@"   and active_ind = 'Y' "},
			null ,
				sqlca  );
		}
		PBSQL.Open( PBSession.CurrentSession.rtthis , __dbcursor0   ) ;
		// This loop stops on the first non-zero SQLCode, whether it is the end of the rows or an
		// error. No error is reported to the caller, so a failing query just yields a shorter
		// list.
		while( true )
		{
			// The array is rebuilt on each pass so the fetch receives the current variables as its
			// targets.
			la_fetch = new IPBValue[]{ ls_service_code, ls_request_code, ll_allow_no, ll_allow_day, ll_allow_mth };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis , __dbcursor0  , new DBStatement( new DBOutputVarInfo[]{
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false )}, DBFetchDirection.Next)  ,
				new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long}, la_fetch	) ;
			ls_service_code = (PBString)la_fetch[0];
			ls_request_code = (PBString)la_fetch[1];
			ll_allow_no = (PBLong)la_fetch[2];
			ll_allow_day = (PBLong)la_fetch[3];
			ll_allow_mth = (PBLong)la_fetch[4];
			ls_description =  new PBString( "" );
			ll_number_used = (PBLong)0 ;
			// Only a successful fetch adds an entry. The description uses an empty function code
			// because these rows are request types, not functions.
			if( sqlca.SQLCode == 0 )
			{
				ls_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc( ls_service_code, ls_request_code,  new PBString( "" ) );
				ll_number_used = this.uf_calc_used( ls_service_code, ls_request_code,  new PBString( "" ), ll_allow_day, ll_allow_mth, address_id );
				// available_cnt holds the used total from uf_calc_used, or allow_no when that
				// total is 0. For example, a type with allow_no 3 shows 3 when nothing has been
				// used and 1 after one use.
				if( ll_number_used == (PBLong)0 )
				{
					ll_number_used =  ll_allow_no ;
				}
				// The 1-based ll_cnt picks the slot to fill, and Extend grows the array as needed.
				// The counter is not reset before the next loop, so function entries follow the
				// request-type entries.
				ll_cnt ++;
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.available_allowance)[l_annual_allowance_details.available_allowance.Extend( (int)ll_cnt )]).srf_description = ls_description;
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.available_allowance)[l_annual_allowance_details.available_allowance.Extend( (int)ll_cnt )]).available_cnt = PBSystemFunctions.String( ll_number_used ) ;
			}
			if( sqlca.SQLCode != 0 )
			{
				break;
			}
		}
		PBSQL.Close( PBSession.CurrentSession.rtthis , __dbcursor0  ) ;
		// Same pattern as the request-type loop, but for sr_request_fncts rows, passing their
		// function_code to both the description lookup and uf_calc_used.
		__dbcursor1 = new DBCursor( "__DBVARPrefix_c2",
				new String[] {@"select service_code,request_code,function_code,allow_no,allow_day,allow_mth " +
				@"   from sr_request_fncts " +
				@"   where allow_no > 0 " +
				@"   and active_ind = 'Y' "},
		null ,
			sqlca  );
		if(__dbcursor1 == null)
		{
			__dbcursor1 = new DBCursor( "__DBVARPrefix_c2",
					new String[] {@"select service_code,request_code,function_code,allow_no,allow_day,allow_mth " +
					@"   from sr_request_fncts " +
					@"   where allow_no > 0 " +
					@"   and active_ind = 'Y' "},
			null ,
				sqlca  );
		}
		PBSQL.Open( PBSession.CurrentSession.rtthis , __dbcursor1   ) ;
		while( true )
		{
			la_fetch = new IPBValue[]{ ls_service_code, ls_request_code, ls_function_code, ll_allow_no, ll_allow_day, ll_allow_mth };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis , __dbcursor1  , new DBStatement( new DBOutputVarInfo[]{
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false )}, DBFetchDirection.Next)  ,
				new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long}, la_fetch	) ;
			ls_service_code = (PBString)la_fetch[0];
			ls_request_code = (PBString)la_fetch[1];
			ls_function_code = (PBString)la_fetch[2];
			ll_allow_no = (PBLong)la_fetch[3];
			ll_allow_day = (PBLong)la_fetch[4];
			ll_allow_mth = (PBLong)la_fetch[5];
			ls_description =  new PBString( "" );
			ll_number_used = (PBLong)0 ;
			if( sqlca.SQLCode == 0 )
			{
				ls_description = c__f_rs_get_srf_desc.f_rs_get_srf_desc( ls_service_code, ls_request_code, ls_function_code );
				ll_number_used = this.uf_calc_used( ls_service_code, ls_request_code, ls_function_code, ll_allow_day, ll_allow_mth, address_id );
				if( ll_number_used == (PBLong)0 )
				{
					ll_number_used =  ll_allow_no ;
				}
				ll_cnt ++;
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.available_allowance)[l_annual_allowance_details.available_allowance.Extend( (int)ll_cnt )]).srf_description = ls_description;
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.available_allowance)[l_annual_allowance_details.available_allowance.Extend( (int)ll_cnt )]).available_cnt = PBSystemFunctions.String( ll_number_used ) ;
			}
			if( sqlca.SQLCode != 0 )
			{
				break;
			}
		}
		PBSQL.Close( PBSession.CurrentSession.rtthis , __dbcursor1  ) ;
		// The counter is reset because allowance_history is a separate array that is filled from
		// index 1.
		ll_cnt = (PBLong)0 ;
		// Left outer joins keep uses whose codes have no matching name row. Those names come back
		// null and become empty strings below.
		__dbcursor2 = new DBCursor( "__DBVARPrefix_c3",
			new String[] {@"select service_name,request_name,function_name,date_used,no_used " +
					@"   from sr_addr_allow " +
					@"   left outer join sr_service_types on sr_addr_allow.service_code = sr_service_types.service_code " +
					@"   left outer join sr_request_types on sr_addr_allow.service_code = sr_request_types.service_code " +
					@"   and sr_addr_allow.request_code = sr_request_types.request_code " +
					@"   left outer join sr_request_fncts on sr_addr_allow.service_code = sr_request_fncts.service_code " +
					@"   and sr_addr_allow.request_code = sr_request_fncts.request_code " +
					@"   and sr_addr_allow.function_code = sr_request_fncts.function_code " +
					@"   where address_id = ",
					@" " +
					@"order by service_name,request_name,function_name,date_used desc "},
			new IPBValue[] {address_id},
			sqlca  );
		if(__dbcursor2 == null)
		{
			__dbcursor2 = new DBCursor( "__DBVARPrefix_c3",
					new String[] {@"select service_name,request_name,function_name,date_used,no_used " +
							@"   from sr_addr_allow " +
							@"   left outer join sr_service_types on sr_addr_allow.service_code = sr_service_types.service_code " +
							@"   left outer join sr_request_types on sr_addr_allow.service_code = sr_request_types.service_code " +
							@"   and sr_addr_allow.request_code = sr_request_types.request_code " +
							@"   left outer join sr_request_fncts on sr_addr_allow.service_code = sr_request_fncts.service_code " +
							@"   and sr_addr_allow.request_code = sr_request_fncts.request_code " +
							@"   and sr_addr_allow.function_code = sr_request_fncts.function_code " +
							@"   where address_id = ",
							@" " +
							@"order by service_name,request_name,function_name,date_used desc "},
				new IPBValue[] {address_id},
				sqlca  );
		}
		PBSQL.Open( PBSession.CurrentSession.rtthis , __dbcursor2   ) ;
		while( true )
		{
			la_fetch = new IPBValue[]{ ls_service_name, ls_request_name, ls_function_name, ld_date_used, ll_number_used };
			PBSQL.Fetch( PBSession.CurrentSession.rtthis , __dbcursor2  , new DBStatement( new DBOutputVarInfo[]{
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false ),
				new DBOutputVarInfo( false )}, DBFetchDirection.Next)  ,
				new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long}, la_fetch	) ;
			ls_service_name = (PBString)la_fetch[0];
			ls_request_name = (PBString)la_fetch[1];
			ls_function_name = (PBString)la_fetch[2];
			ld_date_used = (PBDateTime)la_fetch[3];
			ll_number_used = (PBLong)la_fetch[4];
			// A failed or finished fetch leaves the cursor; only successful rows fill a history
			// entry.
			if( sqlca.SQLCode == 0 )
			{
				ll_cnt ++;
				if( PBSystemFunctions.IsNull( ls_service_name ))
				{
					ls_service_name =  new PBString( "" );
				}
				if( PBSystemFunctions.IsNull( ls_request_name ))
				{
					ls_request_name =  new PBString( "" );
				}
				if( PBSystemFunctions.IsNull( ls_function_name ))
				{
					ls_function_name =  new PBString( "" );
				}
				// The description is service/request, with /function added only when a function
				// name exists. For example, names A, B and an empty function give "A/B".
				ls_description =  ls_service_name + new PBString( "/" )+ ls_request_name ;
				if( ls_function_name != new PBString( "" ) )
				{
					ls_description +=  new PBString( "/" )+ ls_function_name ;
				}
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.allowance_history)[l_annual_allowance_details.allowance_history.Extend( (int)ll_cnt )]).srf_description = ls_description;
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.allowance_history)[l_annual_allowance_details.allowance_history.Extend( (int)ll_cnt )]).allowance_datetime = PBSystemFunctions.String( PBSystemFunctions.Date( ld_date_used ),  new PBString( "dd/mm/yyyy" ) );
				((c__annual_allowance_history)((PBArray)l_annual_allowance_details.allowance_history)[l_annual_allowance_details.allowance_history.Extend( (int)ll_cnt )]).number_used = PBSystemFunctions.String( ll_number_used ) ;
			}
			if( sqlca.SQLCode != 0 )
			{
				break;
			}
		}
		// The last cursor is closed before Stop, because closing needs the connection that Stop
		// ends.
		PBSQL.Close( PBSession.CurrentSession.rtthis , __dbcursor2  ) ;
		PBSQL.Stop( PBSession.CurrentSession.rtthis , sqlca ) ;
		// The private transaction object is destroyed so each call creates and releases its own.
		// The application's sqlca is never touched.
		this.DestroyObject( sqlca ) ;
		return l_annual_allowance_details;
	}
	/// <summary>
	/// Runs the base creation first, then fires this object's constructor event.
	/// </summary>
	[ PBEvent( "create" )]
	public override void create ()
	{
		base.create();
		TriggerEvent ( new PBString( "constructor" ) ) ;
	}

	/// <summary>
	/// Fires the destructor event before the base teardown, so handlers still see a live object.
	/// </summary>
	[ PBEvent( "destroy" )]
	public override void destroy ()
	{
		TriggerEvent ( new PBString( "destructor" ) ) ;
		base.destroy();
	}

	public c__nvo_annual_allowance()
	{
		_init();
	}

	/// <summary>
	/// Converts a PBAny to this type. A PBUnboundedAnyArray is loaded into a new instance, and any
	/// other value is cast directly.
	/// </summary>
	public static explicit operator c__nvo_annual_allowance( PBAny v )
	{
		if ( v.Value is PBUnboundedAnyArray )
		{
			PBUnboundedAnyArray _pba = (PBUnboundedAnyArray)v.Value;
			c__nvo_annual_allowance _pbv = new c__nvo_annual_allowance();
			// A result of zero or less from FromUnboundedAnyArray means the array could not be
			// loaded, so null is returned instead of a partly filled object.
			if ( _pbv.FromUnboundedAnyArray(_pba) > 0 ) {
				return _pbv ;
			} else {
				return null ;
			}
		}
		else
		{
			// A direct cast, which fails at runtime if the value is of some other type.
			return (c__nvo_annual_allowance)(v.Value);
		}
	}
}
