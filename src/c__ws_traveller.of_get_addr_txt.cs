using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject {
	#region Functions

	/// <summary>
	/// Builds one line of address text for the address counter a_addr_id by chaining three
	/// single-row selects through proptransobj: address, then street, then locality. If any select
	/// sets a nonzero SQLCode, the empty string is returned at once. Otherwise the non-empty parts
	/// are joined with single spaces and the result is trimmed.
	/// </summary>
	[PBFunctionAttribute("of_get_addr_txt", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_addr_txt (PBLong a_addr_id) {
		PBLong l_ctr = new PBLong();
		PBLong l_address_ctr = new PBLong();
		PBLong l_street_no = new PBLong();
		PBLong l_house_no = new PBLong();
		PBLong l_unit_no = new PBLong();
		PBLong l_locality_ctr = new PBLong();
		PBString l_addr_txt = new PBString();
		PBString l_house_no_suffix = new PBString();
		PBString l_unit_desc = new PBString();
		PBString l_unit_no_suffix = new PBString();
		PBString l_street_name = new PBString();
		PBString l_locality_name = new PBString();
		PBString l_postcode = new PBString();
		l_address_ctr = a_addr_id;
		// Starting empty means each early return below hands back "" instead of a partly built
		// text.
		l_addr_txt = new PBString("");
		// select street_no,house_no,house_no_suffix,unit_desc,unit_no,unit_no_suffix
		//      into :l_street_no,:l_house_no,:l_house_no_suffix,:l_unit_desc,:l_unit_no,:l_unit_no_suffix    
		//      from nucAddress
		//     Where address_ctr = :l_address_ctr   ;   
		{
			IPBValue[] temp0 = {l_street_no, l_house_no, l_house_no_suffix, l_unit_desc, l_unit_no, l_unit_no_suffix};
			var temp2_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			// The SQL text is split into fragments around the bound key, and temp3 supplies the
			// value placed between them.
			string[] temp2 = {"select street_no,house_no,house_no_suffix,unit_desc,unit_no,unit_no_suffix     from nucAddress    Where address_ctr = ", "    "};
			IPBValue[] temp3 = {l_address_ctr};
			var temp4 = new DBStatement (temp2, temp3);
			var temp5 = new DBOutputVarInfo [6];
			temp5 [0] = new DBOutputVarInfo (false);
			temp5 [1] = new DBOutputVarInfo (false);
			temp5 [2] = new DBOutputVarInfo (false);
			temp5 [3] = new DBOutputVarInfo (false);
			temp5 [4] = new DBOutputVarInfo (false);
			temp5 [5] = new DBOutputVarInfo (false);
			var temp6 = new DBStatement (temp4, temp5);
			temp3 = new IPBValue[]{l_address_ctr};
			var temp7 = temp3;
			var temp8 = temp0;
			// These types must follow the order of the selected columns. Reordering either list
			// would put values into the wrong variables or fail the cast on the lines below.
			PBDataType[] temp9 = { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String};
			PBSQL.Select (temp2_handle, temp6, temp7, temp8, temp9, proptransobj);
			l_street_no = (PBLong) temp0 [0];
			l_house_no = (PBLong) temp0 [1];
			l_house_no_suffix = (PBString) temp0 [2];
			l_unit_desc = (PBString) temp0 [3];
			l_unit_no = (PBLong) temp0 [4];
			l_unit_no_suffix = (PBString) temp0 [5];
		}
		// Any nonzero SQLCode ends the method with "". In PowerBuilder, 100 means no row was found
		// and a negative value means an error.
		l_ctr = proptransobj.SQLCode;
		if (!(l_ctr != 0)) {
		} else {
                                return l_addr_txt;
		}
		// select street_name,locality_ctr
		//      into :l_street_name,:l_locality_ctr    
		//      from nucStreet
		//     Where street_no = :l_street_no   ;   
		{
			// This select is keyed on l_street_no from the first query, so it depends on that
			// query having run and succeeded first.
			IPBValue[] temp10 = {l_street_name, l_locality_ctr};
			var temp12_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] temp12 = {"select street_name,locality_ctr     from nucStreet    Where street_no = ", "    "};
			IPBValue[] temp13 = {l_street_no};
			var temp14 = new DBStatement (temp12, temp13);
			var temp15 = new DBOutputVarInfo [2];
			temp15 [0] = new DBOutputVarInfo (false);
			temp15 [1] = new DBOutputVarInfo (false);
			var temp16 = new DBStatement (temp14, temp15);
			temp13 = new IPBValue[]{l_street_no};
			var temp17 = temp13;
			var temp18 = temp10;
			PBDataType[] temp19 = { PBDataType.String, PBDataType.Long};
			PBSQL.Select (temp12_handle, temp16, temp17, temp18, temp19, proptransobj);
			l_street_name = (PBString) temp10 [0];
			l_locality_ctr = (PBLong) temp10 [1];
		}
		l_ctr = proptransobj.SQLCode;
		if (!(l_ctr != 0)) {
		} else {
                                return l_addr_txt;
		}
		// select locality_name,postcode
		//      into :l_locality_name,:l_postcode   
		//      from nucLocality
		//     Where locality_ctr = :l_locality_ctr   ;   
		{
			// This select is keyed on l_locality_ctr from the street query, which completes the
			// chain address → street → locality.
			IPBValue[] temp20 = {l_locality_name, l_postcode};
			var temp22_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			string[] temp22 = {"select locality_name,postcode     from nucLocality    Where locality_ctr = ", "    "};
			IPBValue[] temp23 = {l_locality_ctr};
			var temp24 = new DBStatement (temp22, temp23);
			var temp25 = new DBOutputVarInfo [2];
			temp25 [0] = new DBOutputVarInfo (false);
			temp25 [1] = new DBOutputVarInfo (false);
			var temp26 = new DBStatement (temp24, temp25);
			temp23 = new IPBValue[]{l_locality_ctr};
			var temp27 = temp23;
			var temp28 = temp20;
			PBDataType[] temp29 = { PBDataType.String, PBDataType.String};
			PBSQL.Select (temp22_handle, temp26, temp27, temp28, temp29, proptransobj);
			l_locality_name = (PBString) temp20 [0];
			l_postcode = (PBString) temp20 [1];
		}
		l_ctr = proptransobj.SQLCode;
		if (!(l_ctr != 0)) {
		} else {
                                return l_addr_txt;
		}
		// Parts are added in this order: house number, house suffix, unit description, unit
		// number, unit suffix, street, locality, postcode. For example, house 12, suffix "B", unit
		// 3 with description U, street S, locality L and postcode P give "12 B U 3 S L P".
		if (PBSystemFunctions.IsNull (l_house_no)) {
		} else {
			// A null house number leaves the text empty, so the next part added starts with a
			// space. Trim at the end removes that space.
			l_addr_txt = PBSystemFunctions.String (l_house_no);
		}
		// The non-short-circuit `|` evaluates both tests, so a part is skipped whether it is null
		// or empty.
		if (PBSystemFunctions.IsNull (l_house_no_suffix) | l_house_no_suffix == "") {
		} else {
			l_addr_txt = l_addr_txt + new PBString (" ") + l_house_no_suffix;
		}
		// Unit details appear only when the unit number is non-null and nonzero. A unit
		// description or suffix without a unit number is therefore dropped.
		if (PBSystemFunctions.IsNull (l_unit_no) | l_unit_no == 0) {
		} else {
			if (PBSystemFunctions.IsNull (l_unit_desc) | l_unit_desc == "") {
			} else {
				l_addr_txt = l_addr_txt + new PBString (" ") + l_unit_desc;
			}
			l_addr_txt = l_addr_txt + new PBString (" ") + PBSystemFunctions.String (l_unit_no);
			if (PBSystemFunctions.IsNull (l_unit_no_suffix) | l_unit_no_suffix == "") {
			} else {
				l_addr_txt = l_addr_txt + new PBString (" ") + l_unit_no_suffix;
			}
		}
		if (PBSystemFunctions.IsNull (l_street_name) | l_street_name == "") {
		} else {
			l_addr_txt = l_addr_txt + new PBString (" ") + l_street_name;
		}
		if (PBSystemFunctions.IsNull (l_locality_name) | l_locality_name == "") {
		} else {
			l_addr_txt = l_addr_txt + new PBString (" ") + l_locality_name;
		}
		if (PBSystemFunctions.IsNull (l_postcode) | l_postcode == "") {
		} else {
			l_addr_txt = l_addr_txt + new PBString (" ") + l_postcode;
		}
		// Trim removes the leading space left when the first parts are missing. If every part is
		// missing, the result is "".
		return PBSystemFunctions.Trim (l_addr_txt);
	}

	/// <summary>
	/// Checks the caller's login, then fills a list of alias type summaries for address_id. The
	/// returned list always carries address_id. On failure it carries a status and message copied
	/// from the login check or the connection result.
	/// </summary>
	[PBFunctionAttribute("ws_get_addr_alias", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__alias_sum_list ws_get_addr_alias (PBString user_id, PBString password, PBLong address_id) {
		PBLong l_type_cnt = new PBLong();
		PBLong l_type_cnt_count = new PBLong();
		PBLong l_existing = new PBLong();
		PBLong l_ws_status = new PBLong();
		PBLong l_db_status = new PBLong();
		PBLong l_sqlcode = new PBLong();
		PBLong l_pos = new PBLong();
		PBLong l_int = new PBLong();
		PBString l_current_group = new PBString();
		PBString l_alias_type = new PBString();
		PBString l_description = new PBString();
		PBString l_status_ind = new PBString();
		PBString l_last_user = new PBString();
		PBString l_dim = new PBString();
		PBString l_type_key = new PBString();
		PBString l_ws_message = new PBString();
		PBBoolean l_login_validated = new PBBoolean();
		PBBoolean l_able_work_addr = new PBBoolean();
		PBTransaction lx_sqlca = null;
		c__alias_sum_list lstr_alias_list = (c__alias_sum_list)CreateInstance(typeof(c__alias_sum_list));
		c__alias_sum_details lstr_alias_details = (c__alias_sum_details)CreateInstance(typeof(c__alias_sum_details));
		c__login_result lstr_login = (c__login_result)CreateInstance(typeof(c__login_result));
		c__db_connection_result lstr_status = (c__db_connection_result)CreateInstance(typeof(c__db_connection_result));
		DBCursor lds_alias = null;
		// Login outcome, status and message come from f_check_login. The status and message are
		// only copied into the result when validation fails.
		lstr_login = PBSystemFunctions.PBClone (c__f_check_login.f_check_login(user_id, password));
		l_login_validated = lstr_login.validated;
		l_ws_status = lstr_login.ws_status;
		l_ws_message = lstr_login.ws_message;
		// Set before the validation branch so that address_id is present on every return path.
		lstr_alias_list.address_id = address_id;
		if(l_login_validated == false) {
			lstr_alias_list.ws_status = l_ws_status;
			lstr_alias_list.ws_message = l_ws_message;
		} else {
			// A new transaction object takes DBMS, Database, ServerName and DBParm from the
			// application's sqlca and is started with those settings.
			lx_sqlca = (PBTransaction) CreateInstance(typeof(PBTransaction));
			lx_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lx_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lx_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lx_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lx_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			{
				// Matches user_id case-insensitively through upper() on both sides. The first
				// column, security_group, lands in l_last_user, which is the value passed to
				// f_rs_chk_if_able below.
				IPBValue[] temp0 = {l_last_user, l_current_group};
				var temp2_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				string[] temp2 = {"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")"};
				IPBValue[] temp3 = {user_id};
				var temp4 = new DBStatement (temp2, temp3);
				var temp5 = new DBOutputVarInfo [2];
				temp5 [0] = new DBOutputVarInfo (false);
				temp5 [1] = new DBOutputVarInfo (false);
				var temp6 = new DBStatement (temp4, temp5);
				temp3 = new IPBValue[]{user_id};
				var temp7 = temp3;
				var temp8 = temp0;
				PBDataType[] temp9 = { PBDataType.String, PBDataType.String};
				PBSQL.Select (temp2_handle, temp6, temp7, temp8, temp9, c__traveller.GetCurrentApplication().sqlca);
				l_last_user = (PBString) temp0 [0];
				l_current_group = (PBString) temp0 [1];
			}
			l_dim = PBSystemFunctions.String (address_id);
			// The permission check uses fixed arguments. Only a true result goes on to read
			// aliases; otherwise the list keeps just address_id.
			l_able_work_addr = c__f_rs_chk_if_able.f_rs_chk_if_able (new PBString ("ADDRESS"), new PBString ("ADDRSUM5"), new PBString ("ALIAS"), l_last_user);
			if (l_able_work_addr != true) {
			} else {
				{
					// property_no is read into l_status_ind and address_ctr into l_int.
					// l_status_ind is then bound as nucAlias.table_no in the cursor below.
					IPBValue[] temp10 = {l_status_ind, l_int};
					var temp12_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					string[] temp12 = {"select property_no,address_ctr     from sr_new_address    where address_id = ", " "};
					IPBValue[] temp13 = {address_id};
					var temp14 = new DBStatement (temp12, temp13);
					var temp15 = new DBOutputVarInfo [2];
					temp15 [0] = new DBOutputVarInfo (false);
					temp15 [1] = new DBOutputVarInfo (false);
					var temp16 = new DBStatement (temp14, temp15);
					temp13 = new IPBValue[]{address_id};
					var temp17 = temp13;
					var temp18 = temp10;
					PBDataType[] temp19 = { PBDataType.String, PBDataType.Long};
					PBSQL.Select (temp12_handle, temp16, temp17, temp18, temp19, c__traveller.GetCurrentApplication().sqlca);
					l_status_ind = (PBString) temp10 [0];
					l_int = (PBLong) temp10 [1];
				}
				// A nonzero ws_status from ws_connect_prop_sys copies its status and message into
				// the result, and no alias rows are read.
				lstr_status = PBSystemFunctions.PBClone (ws_connect_prop_sys());
				l_db_status = lstr_status.ws_status;

				if (l_db_status != 0) {
					lstr_alias_list.ws_status = lstr_status.ws_status;
					lstr_alias_list.ws_message = lstr_status.ws_message;
				} else {
					// The alias cursor runs only when istr_property_sys equals "P". Any other
					// value returns the list with no detail rows.
					if (istr_property_sys == "P") {
						l_existing = new PBInt (0);

						l_type_cnt = new PBInt (0);
						// Returns one row per alias type for the bound table_no, with its control
						// description and the alias count. Only control rows whose related_table
						// is 'Pr' or 'Addr' are included, and rows are ordered by description.
						string[] temp30 = {"   Select nucAlias.alias_type,nucAliasControl.description,Count (*)   From nucAlias,nucAliasControl    Where nucAlias.alias_type = nucAliasControl.alias_type    and (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", "    GROUP BY nucAlias.alias_type,nucAliasControl.description    ORDER BY nucAliasControl.description    "};
						IPBValue[] temp31 = {l_status_ind};
						lds_alias = new DBCursor ("__DBVARPrefix_c1", temp30, temp31, proptransobj);
						PBSQL.Open (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_alias);
						l_sqlcode = new PBInt (0);
						// Fetching continues until SQLCode turns nonzero, which normally means 100
						// after the last row. Because of the check at 265, that final failed fetch
						// appends nothing.
						while ((bool)(l_sqlcode == 0)) {
							{
								IPBValue[] temp20 = {l_alias_type, l_description, l_type_cnt_count};
								var temp22_handle = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
								var temp25 = new DBOutputVarInfo [3];
								temp25 [0] = new DBOutputVarInfo (false);
								temp25 [1] = new DBOutputVarInfo (false);
								temp25 [2] = new DBOutputVarInfo (false);
								var temp23 = new DBStatement (temp25, DBFetchDirection.Next);
								PBDataType[] temp24 = { PBDataType.String, PBDataType.String, PBDataType.Long};
								PBSQL.Fetch (temp22_handle, lds_alias, temp23, temp24, temp20);
								l_alias_type = (PBString) temp20 [0];
								l_description = (PBString) temp20 [1];
								l_type_cnt_count = (PBLong) temp20 [2];
							}
							l_sqlcode = proptransobj.SQLCode;
							if (l_sqlcode == 0) {
								// lstr_alias_details is reused for every row. Each field is set
								// here before the entry is stored, so no value from a previous row
								// carries over.
								lstr_alias_details.type_txt = l_alias_type;
								lstr_alias_details.type_desc = l_description;
								lstr_alias_details.type_cnt = l_type_cnt_count;
								lstr_alias_details.type_key = l_type_key;
								lstr_alias_details.status_ind = "";
								lstr_alias_details.type_code = new PBInt (1);
								// l_existing counts stored rows from 1. For the third fetched row
								// it becomes 3, and the array is extended to three entries before
								// the details are assigned.
								l_existing += new PBInt (1);
								lstr_alias_list.alias_sum_det [lstr_alias_list.alias_sum_det.Extend((int) l_existing)] = PBSystemFunctions.PBClone (lstr_alias_details);
							}
						}
						// The cursor is closed only on this "P" path, the only path where it was
						// opened.
						PBSQL.Close (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_alias);

					}
				}
			}
			// lx_sqlca is stopped on every path after a validated login, whatever the permission,
			// connection or property-system outcome.
			PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lx_sqlca);
			// Pos returns 0 when "database" does not occur in the login message. Only in that case
			// is the application's sqlca also stopped.
			l_pos = PBSystemFunctions.Pos (l_ws_message, new PBString ("database"));
			if ((bool)(l_pos == 0)) {
				PBSQL.Stop (Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The same list object is returned on all paths. Only its status, message and detail rows
		// differ.
		return lstr_alias_list;
	}
	#endregion Functions

	#region Events
	#endregion Events

	#region ExternalAPIs
	#endregion
}
