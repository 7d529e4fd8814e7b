/*
 * Loads a series of code/name lookup lists from the database into paired instance arrays on this
 * object, one SELECT per list. Each list follows the same pattern. The code resets a row counter,
 * builds and opens a cursor on the application's sqlca transaction, fetches until SQLCode turns
 * non-zero, stores each good row at the same index in a code array and a name array, then closes
 * the cursor. The two person lists build display names from surname and given_names, blanking
 * nulls first. When ib_crr is true, three further lists are loaded, one of them filtered by a
 * village code read from sr_parameters beforehand.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_merit_view : Sybase.PowerBuilder.PBNonVisualObject
{
	
	/// <summary>
	/// Fills the lookup arrays and returns nothing, so callers read the results from the instance
	/// arrays afterwards. The arrays come in parallel pairs that share indexes: istr_prov_no[i] and
	/// istr_prov_name[i] come from the same database row. A maintainer adding a list must write
	/// both arrays under the same counter value to keep that pairing.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_lookup_codes", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
	public virtual void of_get_lookup_codes()
	{		
		// Running count of rows stored for the current list. It is reset to 0 before each cursor,
		// so the first stored row of every list goes to index 1 and the final value equals that
		// list's row count.
		Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the numeric name_id column for the councillor list. It is the only fetch target
		// in this method declared as a Long instead of a String.
		Sybase.PowerBuilder.PBLong ll_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// lstr_code and lstr_desc are reused as fetch targets by every two-column cursor, so after
		// one list ends they still hold whatever the last fetch left. Only values from a fetch
		// with SQLCode 0 are ever stored, which keeps those leftovers out of the arrays.
		Sybase.PowerBuilder.PBString lstr_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString lstr_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		// lstr_surname and lstr_initials are shared by the responsible-person and councillor
		// cursors. The third fetched column, given_names, lands in lstr_initials.
		Sybase.PowerBuilder.PBString lstr_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString lstr_initials = Sybase.PowerBuilder.PBString.DefaultValue;
		// Filled by the single-row select on sr_parameters and then passed as the only parameter
		// of the councillor cursor.
		Sybase.PowerBuilder.PBString lstr_village_code = Sybase.PowerBuilder.PBString.DefaultValue;
		// Each constant names one cursor and is passed as the first argument when that cursor is
		// built. The paired DBCursor variable holds the cursor object.
		const string lds_providers = "__DBVARPrefix_c1";
		Sybase.PowerBuilder.DB.DBCursor lds_providers__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_surname = "__DBVARPrefix_c2";
		Sybase.PowerBuilder.DB.DBCursor lds_surname__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_priority = "__DBVARPrefix_c3";
		Sybase.PowerBuilder.DB.DBCursor lds_priority__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_how_rec = "__DBVARPrefix_c4";
		Sybase.PowerBuilder.DB.DBCursor lds_how_rec__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_centre_type = "__DBVARPrefix_c5";
		Sybase.PowerBuilder.DB.DBCursor lds_centre_type__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_div_code = "__DBVARPrefix_c6";
		Sybase.PowerBuilder.DB.DBCursor lds_div_code__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_status_types = "__DBVARPrefix_c7";
		Sybase.PowerBuilder.DB.DBCursor lds_status_types__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_assign_actn_v = "__DBVARPrefix_c8";
		Sybase.PowerBuilder.DB.DBCursor lds_assign_actn_v__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_compl_actn_v = "__DBVARPrefix_c9";
		Sybase.PowerBuilder.DB.DBCursor lds_compl_actn_v__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_service_type = "__DBVARPrefix_c10";
		Sybase.PowerBuilder.DB.DBCursor lds_service_type__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_area_type = "__DBVARPrefix_c11";
		Sybase.PowerBuilder.DB.DBCursor lds_area_type__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_req_type = "__DBVARPrefix_c12";
		Sybase.PowerBuilder.DB.DBCursor lds_req_type__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_root = "__DBVARPrefix_c13";
		Sybase.PowerBuilder.DB.DBCursor lds_root__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_crr_status = "__DBVARPrefix_c14";
		Sybase.PowerBuilder.DB.DBCursor lds_crr_status__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_councillor_code = "__DBVARPrefix_c15";
		Sybase.PowerBuilder.DB.DBCursor lds_councillor_code__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		const string lds_instruc = "__DBVARPrefix_c16";
		Sybase.PowerBuilder.DB.DBCursor lds_instruc__Cursor = default(Sybase.PowerBuilder.DB.DBCursor);
		// Start the provider list at 0 so that the first fetched provider is stored at index 1.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// The SQL has no ORDER BY, so provider order in the arrays is whatever order the database
		// returns.
		lds_providers__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_providers, new string[]{"select provider_no,provider_name from sr_providers "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_providers__Cursor == null)
		{
			lds_providers__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_providers, new string[]{"select provider_no,provider_name from sr_providers "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		// The cursor must be opened before the first Fetch below, and it stays open until the
		// matching Close after the loop.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_providers__Cursor);
		// Because this is a do-while, one Fetch always runs. With an empty table that first fetch
		// leaves SQLCode non-zero, so nothing is appended and the loop ends after one pass.
		do
		{
			// The current values are packed into a value array that Fetch writes into. They are
			// read back by position right after the call.
			Sybase.PowerBuilder.IPBValue[] pbtmp0 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			// Fetches the next row into two String outputs, in SELECT column order: provider_no
			// then provider_name.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_providers__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp0);
			// Positions 0 and 1 follow the SELECT's column order. Changing the column list
			// therefore means changing the output-info array, the type array and these reads
			// together.
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp0[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp0[1];
			// SQLCode 0 means a row came back. Any other value, whether end of data or an error,
			// skips the append and then ends the loop through the while test.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// The counter is raised before storing so that it always equals the last index
				// written. After three providers, ll_row is 3 and both arrays hold entries 1 to 3.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_prov_no)[this.istr_prov_no.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_prov_name)[this.istr_prov_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the provider cursor before the next one opens. Each list uses its own cursor, but
		// all of them run on the same transaction object.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_providers__Cursor);
		// Reset the counter so the responsible-person list also starts at index 1, regardless of
		// how many providers were loaded.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// Rows come back sorted by surname, then given_names, and that order carries into all
		// three responsible arrays.
		lds_surname__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_surname, new string[]{"select responsible_code,surname,given_names from sr_responsible order by surname,given_names "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_surname__Cursor == null)
		{
			lds_surname__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_surname, new string[]{"select responsible_code,surname,given_names from sr_responsible order by surname,given_names "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_surname__Cursor);
		do
		{
			// This fetch has three targets: the code, the surname and the given_names value, which
			// goes into lstr_initials.
			Sybase.PowerBuilder.IPBValue[] pbtmp1 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_surname,lstr_initials};
			// The three String outputs must match the three SELECT columns one for one.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_surname__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp1);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp1[0];
			lstr_surname = (Sybase.PowerBuilder.PBString) pbtmp1[1];
			// The given_names column is kept in lstr_initials; the variable is used under that
			// name throughout.
			lstr_initials = (Sybase.PowerBuilder.PBString) pbtmp1[2];
			// The name handling below runs only for a successfully fetched row, so blanking nulls
			// never affects the loop test.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// The counter goes up before the null checks. All three responsible arrays are
				// written at this one index.
				ll_row++;

				// A null surname is replaced by an empty string because in PowerBuilder a
				// concatenation with a null operand gives null, which would blank the whole
				// display name.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_surname))
				{
					lstr_surname = new Sybase.PowerBuilder.PBString("");
				}
				// The same guard applies to given_names. Both name arrays are then built and
				// trimmed. Given names J and surname Smith give "J Smith" in istr_resp_name and
				// "Smith J" in istr_resp_name2. With null given names, " Smith" and "Smith " are
				// both trimmed to "Smith".
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_initials))
				{
					lstr_initials = new Sybase.PowerBuilder.PBString("");
				}
				((Sybase.PowerBuilder.PBArray) this.istr_resp_code)[this.istr_resp_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_resp_name)[this.istr_resp_name.Extend((int) ll_row)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_initials + new Sybase.PowerBuilder.PBString(" ") + lstr_surname);
				((Sybase.PowerBuilder.PBArray) this.istr_resp_name2)[this.istr_resp_name2.Extend((int) ll_row)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_surname + new Sybase.PowerBuilder.PBString(" ") + lstr_initials);
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the responsible cursor. The code column has no null guard, so istr_resp_code
		// stores the code exactly as fetched.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_surname__Cursor);
		// Reset the counter for the priority list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// Priority codes and names come from sr_priority_codes, again in database order since
		// there is no ORDER BY.
		lds_priority__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_priority, new string[]{"select priority_code,priority_name from sr_priority_codes "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_priority__Cursor == null)
		{
			lds_priority__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_priority, new string[]{"select priority_code,priority_name from sr_priority_codes "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		// Open the priority cursor. The loop below has the same shape as the provider loop: two
		// String columns read into lstr_code and lstr_desc.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_priority__Cursor);
		// The loop exits on the first non-zero SQLCode. If a fetch fails part way through, the
		// rows already stored stay in the arrays and the remaining rows are not read.
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp2 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			// Nothing between this Fetch and the loop test issues SQL, which is why the while
			// condition sees this fetch's SQLCode. Adding a database call inside the loop would
			// change what the test reads.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_priority__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp2);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp2[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp2[1];
			// Only a successful fetch appends to istr_priority and istr_priority_name.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_priority)[this.istr_priority.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_priority_name)[this.istr_priority_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the priority cursor before the how-received cursor is opened.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_priority__Cursor);
		// Reset the counter for the how-received list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// received_code and received_name from sr_how_received fill istr_how and istr_how_name.
		lds_how_rec__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_how_rec, new string[]{"select received_code,received_name from sr_how_received "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_how_rec__Cursor == null)
		{
			lds_how_rec__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_how_rec, new string[]{"select received_code,received_name from sr_how_received "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_how_rec__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp3 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_how_rec__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp3);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp3[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp3[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Both how-received arrays are written at this index in the same step, which keeps
				// the code and the name for a row aligned.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_how)[this.istr_how.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_how_name)[this.istr_how_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close before moving on to centre types.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_how_rec__Cursor);
		// Reset the counter for the centre-type list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// centre_code and centre_name from sr_centre_type go into istr_centre_code and
		// istr_centre_name.
		lds_centre_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_centre_type, new string[]{"select centre_code,centre_name from sr_centre_type "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_centre_type__Cursor == null)
		{
			lds_centre_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_centre_type, new string[]{"select centre_code,centre_name from sr_centre_type "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_centre_type__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp4 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_centre_type__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp4);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp4[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp4[1];
			// As in every list, SQLCode is read from the same sqlca object the cursor was built
			// on.
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_centre_code)[this.istr_centre_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_centre_name)[this.istr_centre_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the centre-type cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_centre_type__Cursor);
		// Reset the counter for the division list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// div_code and div_name from sr_div_codes go into istr_div_code and istr_div_name, in
		// database order.
		lds_div_code__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_div_code, new string[]{"select div_code,div_name from sr_div_codes "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_div_code__Cursor == null)
		{
			lds_div_code__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_div_code, new string[]{"select div_code,div_name from sr_div_codes "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_div_code__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp5 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_div_code__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp5);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp5[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp5[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Division code and name are stored at the same index.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_div_code)[this.istr_div_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_div_name)[this.istr_div_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the division cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_div_code__Cursor);
		// Reset the counter for the status-type list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// This list is loaded on every call, unlike the CRR status list further down, which is
		// read only when ib_crr is true.
		lds_status_types__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_status_types, new string[]{"select status_code,status_name from sr_status_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_status_types__Cursor == null)
		{
			lds_status_types__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_status_types, new string[]{"select status_code,status_name from sr_status_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_status_types__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp6 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_status_types__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp6);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp6[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp6[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Status code and name share this index in istr_status_code and istr_status_name.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_status_code)[this.istr_status_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_status_name)[this.istr_status_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the status-type cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_status_types__Cursor);
		// Reset the counter for the list read from view_sr_actn_reqd.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// This list reads from the view view_sr_actn_reqd rather than a table, storing assign_code
		// and assign_name in istr_assign_code and istr_assign_name.
		lds_assign_actn_v__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_assign_actn_v, new string[]{"select assign_code,assign_name from view_sr_actn_reqd "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_assign_actn_v__Cursor == null)
		{
			lds_assign_actn_v__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_assign_actn_v, new string[]{"select assign_code,assign_name from view_sr_actn_reqd "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_assign_actn_v__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp7 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_assign_actn_v__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp7);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp7[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp7[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// The assign code and name are stored together at this index.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_assign_code)[this.istr_assign_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_assign_name)[this.istr_assign_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the view_sr_actn_reqd cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_assign_actn_v__Cursor);
		// Reset the counter for the list read from view_sr_actn_comp.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// This list comes from the view view_sr_actn_comp, with action_code and action_name stored
		// in istr_comp_code and istr_comp_name.
		lds_compl_actn_v__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_compl_actn_v, new string[]{"select action_code,action_name from view_sr_actn_comp "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_compl_actn_v__Cursor == null)
		{
			lds_compl_actn_v__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_compl_actn_v, new string[]{"select action_code,action_name from view_sr_actn_comp "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_compl_actn_v__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp8 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_compl_actn_v__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp8);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp8[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp8[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// The action code and name are stored together at this index.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_comp_code)[this.istr_comp_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_comp_name)[this.istr_comp_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the view_sr_actn_comp cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_compl_actn_v__Cursor);
		// Reset the counter for the service-type list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// service_code and service_name from sr_service_types go into istr_service_code and
		// istr_service_name.
		lds_service_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_service_type, new string[]{"select service_code,service_name from sr_service_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_service_type__Cursor == null)
		{
			lds_service_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_service_type, new string[]{"select service_code,service_name from sr_service_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_service_type__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp9 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_service_type__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp9);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp9[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp9[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Service code and name share this index.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_service_code)[this.istr_service_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_service_name)[this.istr_service_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the service-type cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_service_type__Cursor);
		// Reset the counter for the area-type list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// area_code and area_name from sr_area_types go into istr_area_code and istr_area_name.
		lds_area_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_area_type, new string[]{"select area_code,area_name from sr_area_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_area_type__Cursor == null)
		{
			lds_area_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_area_type, new string[]{"select area_code,area_name from sr_area_types "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_area_type__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp10 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_area_type__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp10);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp10[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp10[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Area code and name share this index.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_area_code)[this.istr_area_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_area_name)[this.istr_area_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the area-type cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_area_type__Cursor);
		// Reset the counter for the lds_req_type list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// The cursor named lds_req_type selects language_code and language_name from sr_language.
		// Its rows are stored in istr_req_type_code and istr_req_type_desc.
		lds_req_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_req_type, new string[]{"select language_code,language_name from sr_language "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_req_type__Cursor == null)
		{
			lds_req_type__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_req_type, new string[]{"select language_code,language_name from sr_language "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_req_type__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp11 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_req_type__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp11);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp11[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp11[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				// Each language row lands at the same index in both istr_req_type arrays.
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_req_type_code)[this.istr_req_type_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_req_type_desc)[this.istr_req_type_desc.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// Close the lds_req_type cursor.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_req_type__Cursor);
		// Reset the counter for the root list.
		ll_row = new Sybase.PowerBuilder.PBLong(0);
		// root_code and root_name from sr_root_cause go into istr_root_code and istr_root_name.
		// This is the last list loaded on every call.
		lds_root__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_root, new string[]{"select root_code,root_name from sr_root_cause "}, null, c__traveller.GetCurrentApplication().sqlca);
		if (lds_root__Cursor == null)
		{
			lds_root__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_root, new string[]{"select root_code,root_name from sr_root_cause "}, null, c__traveller.GetCurrentApplication().sqlca);
		}
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_root__Cursor);
		do
		{
			Sybase.PowerBuilder.IPBValue[] pbtmp12 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_root__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp12);
			lstr_code = (Sybase.PowerBuilder.PBString) pbtmp12[0];
			lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp12[1];
			if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
			{
				ll_row++;
				((Sybase.PowerBuilder.PBArray) this.istr_root_code)[this.istr_root_code.Extend((int) ll_row)] = lstr_code;
				((Sybase.PowerBuilder.PBArray) this.istr_root_name)[this.istr_root_name.Extend((int) ll_row)] = lstr_desc;
			}
		}
		while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
		// After this close, every remaining list depends on ib_crr.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_root__Cursor);
		// The CRR status, councillor and instruction lists are loaded only when ib_crr is true;
		// otherwise this method does not touch their arrays.
		if (this.ib_crr == new Sybase.PowerBuilder.PBBoolean(true))
		{
			// Reset the counter for the CRR status list.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			// Only rows whose status_type is 'C' are read from sr_crr_status_codes. The filter is
			// a literal in the SQL, not a bound parameter.
			lds_crr_status__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_crr_status, new string[]{"select status_code,status_name from sr_crr_status_codes where status_type = 'C' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lds_crr_status__Cursor == null)
			{
				lds_crr_status__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_crr_status, new string[]{"select status_code,status_name from sr_crr_status_codes where status_type = 'C' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_crr_status__Cursor);
			do
			{
				Sybase.PowerBuilder.IPBValue[] pbtmp13 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_crr_status__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp13);
				lstr_code = (Sybase.PowerBuilder.PBString) pbtmp13[0];
				lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp13[1];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
				{
					// The status code and name are stored at the same index in the crr arrays.
					ll_row++;
					((Sybase.PowerBuilder.PBArray) this.istr_crr_status_code)[this.istr_crr_status_code.Extend((int) ll_row)] = lstr_code;
					((Sybase.PowerBuilder.PBArray) this.istr_crr_status_name)[this.istr_crr_status_name.Extend((int) ll_row)] = lstr_desc;
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
			// This cursor is closed before the single-row select below runs on the same sqlca.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_crr_status__Cursor);
			// A one-element value array for the single-row select; Select writes the village_code
			// column into position 0.
			Sybase.PowerBuilder.IPBValue[] pbtmp14 = new Sybase.PowerBuilder.IPBValue[]{lstr_village_code};
			// Reads village_code from sr_parameters into one String output. The value read here
			// becomes the filter for the councillor cursor.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select village_code     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, pbtmp14, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			// Copy the selected value out. It must be in lstr_village_code before the councillor
			// cursor is built, because it is passed to that cursor's constructor.
			lstr_village_code = (Sybase.PowerBuilder.PBString) pbtmp14[0];
			// Reset the counter for the councillor list.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			// The SQL is given as two fragments with lstr_village_code supplied between them. It
			// joins sr_name_assocs to sr_new_name on name_id for that one village.
			lds_councillor_code__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_councillor_code, new string[]{"select n.name_id,n.surname,n.given_names from sr_name_assocs a,sr_new_name n    where a.village_code = ", " and a.name_id = n.name_id "}, new Sybase.PowerBuilder.IPBValue[]{lstr_village_code}, c__traveller.GetCurrentApplication().sqlca);
			if (lds_councillor_code__Cursor == null)
			{
				lds_councillor_code__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_councillor_code, new string[]{"select n.name_id,n.surname,n.given_names from sr_name_assocs a,sr_new_name n    where a.village_code = ", " and a.name_id = n.name_id "}, new Sybase.PowerBuilder.IPBValue[]{lstr_village_code}, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor opens after the village code is known. The join yields name_id, surname
			// and given_names for each matching association.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_councillor_code__Cursor);
			do
			{
				// name_id goes into the Long variable, and the two name columns go into the shared
				// string variables.
				Sybase.PowerBuilder.IPBValue[] pbtmp15 = new Sybase.PowerBuilder.IPBValue[]{ll_name_id,lstr_surname,lstr_initials};
				// The output types are Long, String, String, matching name_id, surname and
				// given_names in that order.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_councillor_code__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp15);
				ll_name_id = (Sybase.PowerBuilder.PBLong) pbtmp15[0];
				lstr_surname = (Sybase.PowerBuilder.PBString) pbtmp15[1];
				lstr_initials = (Sybase.PowerBuilder.PBString) pbtmp15[2];
				// Only a successful fetch adds a councillor.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
				{

					// These are the same null guards as in the responsible list, for the same
					// reason: a null part would make the concatenated name null.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_surname))
					{
						lstr_surname = new Sybase.PowerBuilder.PBString("");
					}
					// The councillor name has only the given-names-first form. Given names Ann and
					// surname Lee give "Ann Lee", and a null surname with given names Ann gives
					// "Ann " trimmed to "Ann".
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lstr_initials))
					{
						lstr_initials = new Sybase.PowerBuilder.PBString("");
					}
					// Unlike the responsible list, the counter is raised after the null checks.
					// Either order leaves both councillor arrays written at the same index.
					ll_row++;
					((Sybase.PowerBuilder.PBArray) this.il_councillor_code)[this.il_councillor_code.Extend((int) ll_row)] = ll_name_id;
					((Sybase.PowerBuilder.PBArray) this.istr_councillor_name)[this.istr_councillor_name.Extend((int) ll_row)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(lstr_initials + new Sybase.PowerBuilder.PBString(" ") + lstr_surname);
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
			// Close the councillor cursor.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_councillor_code__Cursor);
			// Reset the counter for the instruction list.
			ll_row = new Sybase.PowerBuilder.PBLong(0);
			// Instruction codes come from sr_common_codes filtered on code_type '45', which is a
			// literal in the SQL.
			lds_instruc__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_instruc, new string[]{"select code_code,code_desc from sr_common_codes    where code_type = '45' "}, null, c__traveller.GetCurrentApplication().sqlca);
			if (lds_instruc__Cursor == null)
			{
				lds_instruc__Cursor = new Sybase.PowerBuilder.DB.DBCursor(lds_instruc, new string[]{"select code_code,code_desc from sr_common_codes    where code_type = '45' "}, null, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_instruc__Cursor);
			do
			{
				Sybase.PowerBuilder.IPBValue[] pbtmp16 = new Sybase.PowerBuilder.IPBValue[]{lstr_code,lstr_desc};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_instruc__Cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, pbtmp16);
				lstr_code = (Sybase.PowerBuilder.PBString) pbtmp16[0];
				lstr_desc = (Sybase.PowerBuilder.PBString) pbtmp16[1];
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))
				{
					// Here the name array is written before the code array. Both use the same
					// index, so the pair stays aligned.
					ll_row++;
					((Sybase.PowerBuilder.PBArray) this.istr_instruc_name)[this.istr_instruc_name.Extend((int) ll_row)] = lstr_desc;
					((Sybase.PowerBuilder.PBArray) this.istr_instruc_code)[this.istr_instruc_code.Extend((int) ll_row)] = lstr_code;
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
			// Close the instruction cursor, which is the last database call of the method.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_instruc__Cursor);
		}
	}
}
