/*
 * Two search routines turn the stored search string into result entries appended to
 * ist_search_list.search_dets. Each one first reads matching keys through a cursor into a local
 * array, stopping at il_limit, and closes the cursor. It then runs a one-row select for each key,
 * builds a description, cuts it to 100 characters, base64-encodes it and appends a clone of the
 * shared search_item. The bin routine matches bin serial numbers by prefix and describes the
 * linked address. The work routine matches a numeric work order id and describes each batch row by
 * its request id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Fills result entries of type "Address" for bins whose serial number starts with
	/// istr_search_string. Each entry is keyed by the address_id.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute ( "of_get_bin_nos", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function )]
	public virtual void of_get_bin_nos ()
	{
		PBLong result_no = PBLong.DefaultValue;
		PBLong i_work_no = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong max_no = PBLong.DefaultValue;
		PBLong rtn = PBLong.DefaultValue;
		PBUnboundedLongArray working_nos = new PBUnboundedLongArray ();
		PBLong request_no = PBLong.DefaultValue;
		PBString result_type = PBString.DefaultValue;
		PBString desc1 = PBString.DefaultValue;
		PBString conf_text = PBString.DefaultValue;
		PBString search_work_string = PBString.DefaultValue;
		PBString bin_no = PBString.DefaultValue;
		PBUnboundedStringArray bin_nos = new PBUnboundedStringArray ();
		PBString house_number = PBString.DefaultValue;
		PBString house_no_suffix = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString street_type = PBString.DefaultValue;
		PBString suburb_locality = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString conf_ind = PBString.DefaultValue;
		PBString property_no = PBString.DefaultValue;
		c__search_details search_item = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession ()).CreateInstance ( typeof ( c__search_details ) );
		DBCursor DECLARE_bins = null;
		IPBValue[] fetch_values;
		IPBValue[] select_values;

		result_type = new PBString ( "Address" );

		// The trailing % makes the LIKE below a prefix match, so " AB12 " becomes "AB12%" and
		// matches any serial that begins with AB12.
		search_work_string = PBSystemFunctions.Trim ( istr_search_string ) + new PBString ( "%" );

		// The search value is bound between the two SQL fragments. DISTINCT yields one row per
		// address and serial pair across the four joined tables.
		DECLARE_bins = new DBCursor ( @"__DBVARPrefix_c9", new string[]{@"   select distinct sr_new_address.address_id,sr_bin_stock.bin_serial_no " + @"   from sr_new_address,sr_bin_stock,sr_bin_service,sr_bin_share " + @"   where ((sr_bin_stock.bin_id = sr_bin_share.bin_id and sr_bin_share.service_id = sr_bin_service.service_id and sr_bin_service.address_id = sr_new_address.address_id)" + @"   and sr_bin_stock.bin_serial_no like ", @")"}, new IPBValue[]{search_work_string}, c__traveller.GetCurrentApplication ().sqlca );

		PBSQL.Open ( PBSession.CurrentSession.rtthis, DECLARE_bins );

		count = 0;

		rtn = 0;

		// Stops on any nonzero SQLCode, such as the end of the rows, or when the limit check below
		// forces rtn to 1.
		while ( ( rtn == 0 ) )
		{
			// The array is rebuilt on each pass because Fetch writes into it, and the casts below
			// copy the results back into the locals.
			fetch_values = new IPBValue[] {result_no,bin_no};

			PBSQL.Fetch ( PBSession.CurrentSession.rtthis, 
				DECLARE_bins, 
				new DBStatement ( new DBOutputVarInfo[] {new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false )}, DBFetchDirection.Next ), 
				new PBDataType[] {PBDataType.Long,PBDataType.String}, 
				fetch_values );

			result_no = (PBLong)fetch_values[0];
			bin_no = (PBString)fetch_values[1];

			rtn = c__traveller.GetCurrentApplication ().sqlca.SQLCode;
			if ( ( rtn == 0 ) )
			{
				count++;
				// The row that reaches the limit is still stored. With il_limit 3, rows 1 to 3 are
				// kept and then reading stops. A limit of zero or less is never equal to count, so
				// all rows are read.
				if ( ( count == il_limit ) )
				{
					rtn = 1;
				}
				((PBArray)working_nos)[ working_nos.Extend ( (int)count ) ] = result_no;
				((PBArray)bin_nos)[ bin_nos.Extend ( (int)count ) ] = bin_no;
			}
		}

		PBSQL.Close ( PBSession.CurrentSession.rtthis, DECLARE_bins );

		// This is zero when nothing matched, and then the loop below does not run.
		max_no = PBSystemFunctions.UpperBound ( (PBAny)working_nos );

		count = 0;

		for ( ; ( count < max_no ); )
		{
			count++;

			// Both arrays were extended with the same count, so one index pairs an address id with
			// its bin serial.
			i_work_no = (PBLong)((PBArray)working_nos)[ count ];
			bin_no = (PBString)((PBArray)bin_nos)[ count ];

			select_values = new IPBValue[] {house_number,house_no_suffix,street_name,street_type,suburb_locality,postcode,conf_ind,property_no};

			PBSQL.Select ( PBSession.CurrentSession.rtthis, 
				new DBStatement ( new DBStatement ( new string[]{@"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,conf_ind,property_no " + @"    from sr_new_address" + @"    where address_id = ", @" "}, new IPBValue[]{i_work_no} ), new DBOutputVarInfo[]{new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false )} ), 
				new IPBValue[]{i_work_no}, 
				select_values, 
				new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, 
				c__traveller.GetCurrentApplication ().sqlca );

			house_number = (PBString)select_values[0];
			house_no_suffix = (PBString)select_values[1];
			street_name = (PBString)select_values[2];
			street_type = (PBString)select_values[3];
			suburb_locality = (PBString)select_values[4];
			postcode = (PBString)select_values[5];
			conf_ind = (PBString)select_values[6];
			property_no = (PBString)select_values[7];

			rtn = c__traveller.GetCurrentApplication ().sqlca.SQLCode;

			// Any nonzero SQLCode, including no row found, leaves the method at once. Entries
			// already appended stay in the list and later ids are skipped.
			if ( ( rtn == 0 ) )
			{
				// Null fields are set to empty strings because PowerBuilder concatenation with a
				// null gives null, which would blank the whole description.
				if ( PBSystemFunctions.IsNull ( (PBAny)house_number ) )
				{
					house_number = new PBString ( "" );
				}
				if ( PBSystemFunctions.IsNull ( (PBAny)house_no_suffix ) )
				{
					house_no_suffix = new PBString ( "" );
				}
				if ( PBSystemFunctions.IsNull ( (PBAny)street_name ) )
				{
					street_name = new PBString ( "" );
				}
				if ( PBSystemFunctions.IsNull ( (PBAny)street_type ) )
				{
					street_type = new PBString ( "" );
				}
				if ( PBSystemFunctions.IsNull ( (PBAny)suburb_locality ) )
				{
					suburb_locality = new PBString ( "" );
				}
				if ( PBSystemFunctions.IsNull ( (PBAny)postcode ) )
				{
					postcode = new PBString ( "" );
				}
				// A missing or empty indicator counts as not confidential.
				if ( ( PBSystemFunctions.IsNull ( (PBAny)conf_ind ) | ( conf_ind == new PBString ( "" ) ) ) )
				{
					conf_ind = new PBString ( "N" );
				}
				search_item.key_id = PBSystemFunctions.String ( (PBAny)i_work_no );
				search_item.result_type = result_type;
				search_item.result_code = new PBString ( "address" );

				// If no house number or house number suffix just display the street,locality and postcode
				if ( ( house_number == house_no_suffix ) )
				{
					// Both values are the same here, usually both empty, so one copy is enough. If
					// house_number is "12" and the suffix is "A", the else branch gives "12 A".
					desc1 = house_number;
				}
				else
				{
					desc1 = PBSystemFunctions.Trim ( house_number + new PBString ( " " ) + house_no_suffix );
				}

				// Trimming after each join drops the separator when a part is empty. For example,
				// "" + " " + "High" becomes "High".
				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " " ) + street_name );
				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " " ) + street_type );
				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " " ) + suburb_locality );
				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " " ) + postcode );

				// Any value other than "N", such as "Y", adds the confidential marker.
				if ( ( conf_ind != new PBString ( "N" ) ) )
				{
					conf_text = new PBString ( "(Confidential)" );
				}
				else
				{
					conf_text = new PBString ( "" );
				}

				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " " ) + conf_text );

				// The result has the form "12 A High St Town 1234 (Bin No:serial)".
				desc1 = PBSystemFunctions.Trim ( desc1 + new PBString ( " (Bin No:" ) + bin_no + new PBString ( ")" ) );

				// result_no no longer holds the fetched id, so here it is reused to hold the
				// description length.
				result_no = PBSystemFunctions.Len ( desc1 );

				// Text beyond 100 characters is cut off, which can drop the bin suffix or the
				// confidential marker.
				if ( ( result_no > (PBLong)100 ) )
				{
					desc1 = PBSystemFunctions.Mid ( desc1, (PBLong)1, (PBLong)100 );
				}

				search_item.description = c__f_encode_base64_string.f_encode_base64_string ( desc1 );

				// The entry goes one past the current upper bound. It is cloned because
				// search_item is reused on every pass, and appending the instance itself would
				// make all entries share one object.
				request_no = PBSystemFunctions.UpperBound ( (PBAny)ist_search_list.search_dets );
				request_no++;
				((PBArray)ist_search_list.search_dets)[ ist_search_list.search_dets.Extend ( (int)request_no ) ] = PBSystemFunctions.PBClone ( search_item );
			}
			else
			{
				return;
			}
		}
	}

	/// <summary>
	/// Fills result entries of type "WorkOrder" for the batch rows of one work order. The work
	/// order is given by istr_search_string read as a number, and each entry is keyed by rel_no.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute ( "of_get_work_nos", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function )]
	public virtual void of_get_work_nos ()
	{
		PBLong work_no = PBLong.DefaultValue;
		PBLong wor_no = PBLong.DefaultValue;
		PBLong count = PBLong.DefaultValue;
		PBLong max_no = PBLong.DefaultValue;
		PBLong sqlcode = PBLong.DefaultValue;
		PBUnboundedLongArray working_nos = new PBUnboundedLongArray ();
		PBLong request_no = PBLong.DefaultValue;
		PBLong action_id = PBLong.DefaultValue;
		PBString result_type = PBString.DefaultValue;
		PBString desc1 = PBString.DefaultValue;
		PBString service_result = PBString.DefaultValue;
		PBDateTime dt = PBDateTime.DefaultValue;
		c__search_details search_item = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession ()).CreateInstance ( typeof ( c__search_details ) );
		DBCursor DECLARE_work = null;
		IPBValue[] fetch_values;
		IPBValue[] select_values;

		result_type = new PBString ( "WorkOrder" );

		// The cursor compares wko_id against this converted numeric value.
		work_no = PBSystemFunctions.Long ( (PBAny)istr_search_string );

		// Collects the rel_no of each batch row that belongs to the work order.
		DECLARE_work = new DBCursor ( @"__DBVARPrefix_c9", new string[]{@"   select rel_no " + @"   from sr_wor_batch " + @"   where wko_id = ", @" "}, new IPBValue[]{work_no}, c__traveller.GetCurrentApplication ().sqlca );

		PBSQL.Open ( PBSession.CurrentSession.rtthis, DECLARE_work );

		count = 0;

		sqlcode = 0;

		while ( ( sqlcode == 0 ) )
		{
			fetch_values = new IPBValue[] {wor_no};

			PBSQL.Fetch ( PBSession.CurrentSession.rtthis, 
				DECLARE_work, 
				new DBStatement ( new DBOutputVarInfo[] {new DBOutputVarInfo ( false )}, DBFetchDirection.Next ), 
				new PBDataType[] {PBDataType.Long}, 
				fetch_values );

			wor_no = (PBLong)fetch_values[0];

			sqlcode = c__traveller.GetCurrentApplication ().sqlca.SQLCode;

			if ( ( sqlcode == 0 ) )
			{
				count++;
				// The same limit rule applies as in the bin search: the row that reaches il_limit
				// is kept and then reading stops.
				if ( ( count == il_limit ) )
				{
					sqlcode = 1;
				}
				((PBArray)working_nos)[ working_nos.Extend ( (int)count ) ] = wor_no;
			}
		}

		PBSQL.Close ( PBSession.CurrentSession.rtthis, DECLARE_work );

		max_no = PBSystemFunctions.UpperBound ( (PBAny)working_nos );

		count = 0;

		for ( ; ( count < max_no ); )
		{
			count++;

			wor_no = (PBLong)((PBArray)working_nos)[ count ];

			// work_no now receives request_id, so it no longer holds the searched id. The cursor
			// is already closed, so only the description uses the new value.
			select_values = new IPBValue[] {work_no,action_id,dt,service_result};

			PBSQL.Select ( PBSession.CurrentSession.rtthis, 
				new DBStatement ( new DBStatement ( new string[]{@"select request_id,action_id,date_created,finalised_ind " + @"    from sr_wor_batch" + @"    where rel_no = ", @" "}, new IPBValue[]{wor_no} ), new DBOutputVarInfo[]{new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false ),new DBOutputVarInfo ( false )} ), 
				new IPBValue[]{wor_no}, 
				select_values, 
				new PBDataType[] {PBDataType.Long,PBDataType.Long,PBDataType.DateTime,PBDataType.String}, 
				c__traveller.GetCurrentApplication ().sqlca );

			work_no = (PBLong)select_values[0];
			action_id = (PBLong)select_values[1];
			dt = (PBDateTime)select_values[2];
			service_result = (PBString)select_values[3];

			sqlcode = c__traveller.GetCurrentApplication ().sqlca.SQLCode;

			// Entries are built only from rows the select actually found.
			if ( ( sqlcode == 0 ) )
			{
				search_item.key_id = PBSystemFunctions.String ( (PBAny)wor_no );
				search_item.result_type = result_type;
				search_item.result_code = new PBString ( "workorder" );

				// A request id of 4711 gives "For Request 4711".
				desc1 = new PBString ( "For Request " ) + PBSystemFunctions.String ( (PBAny)work_no );

				// sqlcode is reused to hold the length. The next select resets it before it is
				// tested again.
				sqlcode = PBSystemFunctions.Len ( desc1 );

				if ( ( sqlcode > (PBLong)100 ) )
				{
					desc1 = PBSystemFunctions.Mid ( desc1, (PBLong)1, (PBLong)100 );
				}

				// The description is encoded the same way as bin results, so callers decode both
				// alike.
				search_item.description = c__f_encode_base64_string.f_encode_base64_string ( desc1 );

				request_no = PBSystemFunctions.UpperBound ( (PBAny)ist_search_list.search_dets );
				request_no++;
				((PBArray)ist_search_list.search_dets)[ ist_search_list.search_dets.Extend ( (int)request_no ) ] = PBSystemFunctions.PBClone ( search_item );
			}
			else
			{
				// A missing or failed row ends the whole method and keeps only the entries added
				// so far.
				return;
			}
		}
	}

}
