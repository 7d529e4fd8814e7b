/*
 * Looks up descriptive text in database tables through the object's transaction `this.transobj`.
 * `uf_get_code_desc` reads one description for a type and code pair. `uf_get_addr_txt` builds a
 * one-line address from three chained singleton selects: the address row gives a street number,
 * the street row gives a locality counter, and the locality row gives the name and postcode.
 * `uf_get_ci_alias_details` opens a cursor over alias rows and copies each fetched row into a
 * details list under four column labels. Each method reads the transaction's SQLCode, or a fetched
 * value, right after its statement, before the next statement can overwrite it.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
	using u_string = System.String;
	using u_long = System.Int32;
	using u_char = System.Char;
	using u_integer = System.Int16;
	using u_longlong = System.Int64;
	using u_decimal = System.Decimal;
	using u_boolean = System.Boolean;
	using u_time = System.TimeSpan;
	using u_date = System.DateTime;
	using u_datetime = System.DateTime;
	using u_double = System.Double;
	using u_real = System.Single;
	using u_blob = System.Byte[];

	public partial class c__u_nvo_ci_portal : PBNonVisualObject {

		/// <summary>
		/// Runs one singleton select and returns the fetched description, with a null value turned
		/// into an empty string.
		/// </summary>
		[PBFunction("uf_get_code_desc", PBModifier.None, PBFunctionType.Function)]
		public virtual PBString uf_get_code_desc(PBString a_type, PBString a_code) {

			PBString ls_desc = PBString.DefaultValue;
			PBString ls_ret = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_code = PBString.DefaultValue;


			ls_type = a_type;
			ls_code = a_code;
			ls_ret = (PBString)"";
			// Select writes the fetched column into this array rather than into `ls_desc`, so the
			// value has to be read back from slot 0 afterwards.
			IPBValue[] cursor1_args = new IPBValue[1] { ls_desc };
			// The three text fragments surround two bound inputs: the type goes after the first
			// fragment and the code after the second, matching the order of the input array passed
			// to Select.
			DBStatement stmt1 = new DBStatement(new DBStatement(new string[3] {
				"select description     from nucdescriptor (NOLOCK)   where descriptor_type = ",
				"    and descriptor_value = ",
				"    "
			}, new IPBValue[2] { ls_type, ls_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt1, new IPBValue[2] { ls_type, ls_code }, cursor1_args, new PBDataType[1] { PBDataType.String }, this.transobj);
			ls_desc = (PBString)cursor1_args[0];
			// A null description is normalised to an empty string, so callers get text rather than
			// a null.
			if (PBSystemFunctions.IsNull((PBAny)ls_desc).Value) {
				ls_desc = (PBString)"";
			}

			ls_ret = ls_desc;
			return ls_ret;
		}

		/// <summary>
		/// Returns an empty string as soon as any of the three lookups sets a nonzero SQLCode, so a
		/// partly found address is never returned.
		/// </summary>
		[PBFunction("uf_get_addr_txt", PBModifier.None, PBFunctionType.Function)]
		public virtual PBString uf_get_addr_txt(PBLong a_addr_id) {

			PBLong li_sqlcode = PBLong.DefaultValue;
			PBLong li_addr_id = PBLong.DefaultValue;
			PBLong li_street_no = PBLong.DefaultValue;
			PBLong li_house_no = PBLong.DefaultValue;
			PBLong li_unit_no = PBLong.DefaultValue;
			PBLong li_locality_ctr = PBLong.DefaultValue;
			PBString ls_ret_str = PBString.DefaultValue;
			PBString ls_ret_text = PBString.DefaultValue;
			PBString ls_house_no_suffix = PBString.DefaultValue;
			PBString ls_unit_desc = PBString.DefaultValue;
			PBString ls_unit_no_suffix = PBString.DefaultValue;
			PBString ls_street_name = PBString.DefaultValue;
			PBString ls_locality_name = PBString.DefaultValue;
			PBString ls_postcode = PBString.DefaultValue;


			li_addr_id = a_addr_id;
			ls_ret_text = (PBString)"";
			// Slots must follow the column order of the select and the six data types given to
			// Select, because results are copied back by position.
			IPBValue[] cursor2_args = new IPBValue[6] {
				li_street_no,
				li_house_no,
				ls_house_no_suffix,
				ls_unit_desc,
				li_unit_no,
				ls_unit_no_suffix
			};
			IPBValue[] cursor3_args, cursor4_args;

			DBStatement stmt2 = new DBStatement(new DBStatement(new string[2] {
				"select street_no,house_no,house_no_suffix,unit_desc,unit_no,unit_no_suffix     from nucAddress (NOLOCK)   Where address_ctr = ",
				"    "
			}, new IPBValue[1] { li_addr_id }), new DBOutputVarInfo[6] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt2, new IPBValue[1] { li_addr_id }, cursor2_args, new PBDataType[6] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String }, this.transobj);
			li_street_no = (PBLong)cursor2_args[0];
			li_house_no = (PBLong)cursor2_args[1];
			ls_house_no_suffix = (PBString)cursor2_args[2];
			ls_unit_desc = (PBString)cursor2_args[3];
			li_unit_no = (PBLong)cursor2_args[4];
			ls_unit_no_suffix = (PBString)cursor2_args[5];
			// SQLCode is captured right after the select; a nonzero value, whether no row or an
			// error, returns `ls_ret_text`, which is still "" at this point.
			li_sqlcode = transobj.SQLCode;
			if (li_sqlcode != (PBInt)0) {

				return ls_ret_text;
			}
			// `li_street_no` from the address row is the key for the street lookup, and its
			// `locality_ctr` in turn keys the locality lookup.
			cursor3_args = new IPBValue[2] {
				ls_street_name,
				li_locality_ctr
			};
			DBStatement stmt3 = new DBStatement(new DBStatement(new string[2] {
				"select street_name,locality_ctr     from nucStreet (NOLOCK)   Where street_no = ",
				"    "
			}, new IPBValue[1] { li_street_no }), new DBOutputVarInfo[2] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt3, new IPBValue[1] { li_street_no }, cursor3_args, new PBDataType[2] { PBDataType.String, PBDataType.Long }, this.transobj);
			ls_street_name = (PBString)cursor3_args[0];
			li_locality_ctr = (PBLong)cursor3_args[1];
			li_sqlcode = transobj.SQLCode;
			if (li_sqlcode != (PBInt)0) {

				return ls_ret_text;
			}
			cursor4_args = new IPBValue[2] {
				ls_locality_name,
				ls_postcode
			};
			DBStatement stmt4 = new DBStatement(new DBStatement(new string[2] {
				"select locality_name,postcode     from nucLocality (NOLOCK)   Where locality_ctr = ",
				"    "
			}, new IPBValue[1] { li_locality_ctr }), new DBOutputVarInfo[2] {
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)
			});
			PBSQL.Select(PBSession.CurrentSession.rtthis, stmt4, new IPBValue[1] { li_locality_ctr }, cursor4_args, new PBDataType[2] { PBDataType.String, PBDataType.String }, this.transobj);
			ls_locality_name = (PBString)cursor4_args[0];
			ls_postcode = (PBString)cursor4_args[1];
			li_sqlcode = transobj.SQLCode;
			if (li_sqlcode != (PBInt)0) {

				return ls_ret_text;
			}
			// Parts are appended in this order, each with a leading space: house number, house
			// suffix, unit part, street, locality and postcode. For example, house 12, suffix "A",
			// unit 0, street "High St", locality "Town" and postcode "3000" give "12 A High St
			// Town 3000". Null or empty parts are skipped.
			if (!PBSystemFunctions.IsNull((PBAny)li_house_no).Value) {
				ls_ret_text = PBSystemFunctions.String((PBAny)li_house_no);
			}
			if (!(PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix) || ls_house_no_suffix == "")) {
				ls_ret_text = ls_ret_text + " " + ls_house_no_suffix;
			}
			// The unit part is added only when the unit number is neither null nor zero; in that
			// case the unit description and suffix are each optional.
			if (!(PBSystemFunctions.IsNull((PBAny)li_unit_no) || li_unit_no == (PBInt)0)) {
				if (!(PBSystemFunctions.IsNull((PBAny)ls_unit_desc) || ls_unit_desc == "")) {
					ls_ret_text = ls_ret_text + " " + ls_unit_desc;
				}
				ls_ret_text = ls_ret_text + " " + PBSystemFunctions.String((PBAny)li_unit_no);
				if (!(PBSystemFunctions.IsNull((PBAny)ls_unit_no_suffix) || ls_unit_no_suffix == "")) {
					ls_ret_text = ls_ret_text + " " + ls_unit_no_suffix;
				}
			}
			if (!(PBSystemFunctions.IsNull((PBAny)ls_street_name) || ls_street_name == "")) {
				ls_ret_text = ls_ret_text + " " + ls_street_name;
			}
			if (!(PBSystemFunctions.IsNull((PBAny)ls_locality_name) || ls_locality_name == "")) {
				ls_ret_text = ls_ret_text + " " + ls_locality_name;
			}
			if (!(PBSystemFunctions.IsNull((PBAny)ls_postcode) || ls_postcode == "")) {
				ls_ret_text = ls_ret_text + " " + ls_postcode;
			}
			// Trim removes the leading space left when the house number is null. For example, "
			// High St Town" becomes "High St Town".
			ls_ret_str = PBSystemFunctions.Trim(ls_ret_text);
			return ls_ret_str;
		}

		/// <summary>
		/// Returns a newly created details list: four column labels in `field_txt`, then one
		/// `assoc_details` entry per alias row whose fields `data1` to `data4` hold the alias
		/// counter, type, description and alias.
		/// </summary>
		[PBFunction("uf_get_ci_alias_details", PBModifier.None, PBFunctionType.Function)]
		public virtual c__pr_assoc_details_list uf_get_ci_alias_details(c__pr_assoc_details_input a_params) {

			PBLong li_i = PBLong.DefaultValue;
			PBLong li_jj = PBLong.DefaultValue;
			PBLong li_cnt = PBLong.DefaultValue;
			PBLong li_type_code = PBLong.DefaultValue;
			PBLong li_line_ret = PBLong.DefaultValue;
			PBLong li_alias_ctr = PBLong.DefaultValue;
			PBLong li_addr_ctr = PBLong.DefaultValue;
			PBString ls_property_no = PBString.DefaultValue;
			PBString ls_type_text = PBString.DefaultValue;
			PBString ls_type_desc = PBString.DefaultValue;
			PBString ls_key_name = PBString.DefaultValue;
			PBString ls_form_name = PBString.DefaultValue;
			PBString ls_type_key = PBString.DefaultValue;
			PBString ls_alias = PBString.DefaultValue;
			PBString ls_alias_desc = PBString.DefaultValue;
			PBString ls_alias_type = PBString.DefaultValue;
			PBDate ld_null = PBDate.DefaultValue;
			// The result object is created through the current session, not with `new`.
			c__pr_assoc_details_list ds_details = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
			DBCursor cursor5 = null;


			ld_null.SetNull();
			ls_type_text = a_params.type_text;
			ls_type_desc = a_params.type_desc;
			li_cnt = a_params.type_cnt;
			ls_type_key = a_params.type_key;
			li_type_code = a_params.type_code;
			ls_form_name = a_params.form_name;
			ls_key_name = a_params.key_name;
			ls_property_no = a_params.property_no;
			li_addr_ctr = a_params.addr_ctr;
			li_jj = (PBInt)0;
			// `li_jj` counts appended rows and serves as the 1-based index of each new
			// `assoc_details` entry.
			li_i = (PBInt)0;
			((PBArray)ds_details.field_txt)[ds_details.field_txt.Extend((PBInt)1)] = (PBString)"Alias Ctr";
			((PBArray)ds_details.field_txt)[ds_details.field_txt.Extend((PBInt)2)] = (PBString)"Alias Type";
			((PBArray)ds_details.field_txt)[ds_details.field_txt.Extend((PBInt)3)] = (PBString)"Description";
			((PBArray)ds_details.field_txt)[ds_details.field_txt.Extend((PBInt)4)] = (PBString)"Alias";
			// Selects aliases whose control row relates to 'Pr' or 'Addr'. The property number is
			// bound as `table_no` and the type text as `alias_type`, in that order.
			cursor5 = new DBCursor(@"__DBVARPrefix_c1", new string[3] {
				"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias    From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    Where (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ",
				"    and nucAlias.alias_type = ",
				"    "
			}, new IPBValue[2] { ls_property_no, ls_type_text }, this.transobj);
			if (cursor5 == null) {
				cursor5 = new DBCursor(@"__DBVARPrefix_c1", new string[3] {
					"   Select nucAlias.alias_ctr,nucAlias.alias_type,nucAliasControl.description,nucAlias.alias    From nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    Where (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ",
					"    and nucAlias.alias_type = ",
					"    "
				}, new IPBValue[2] { ls_property_no, ls_type_text }, this.transobj);
			}
			// The cursor must be opened before the first fetch and is closed after the loop ends.
			PBSQL.Open(PBSession.CurrentSession.rtthis, cursor5);
			li_line_ret = (PBInt)0;
			// The loop continues while the last fetch set SQLCode to 0. The fetch that runs past
			// the last row, or fails, ends the loop without adding an entry. For example, two
			// matching rows take three fetches and leave `li_jj` at 2.
			while (li_line_ret == (PBInt)0) {
				IPBValue[] lc_args = new IPBValue[4] { li_alias_ctr, ls_alias_type, ls_alias_desc, ls_alias };
				// The fetch writes its four columns into `lc_args` by position. The array is
				// rebuilt on every pass from the variables holding the previous row's values.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor5, new DBStatement(new DBOutputVarInfo[4] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[4] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, lc_args);
				li_alias_ctr = (PBLong)lc_args[0];
				ls_alias_type = (PBString)lc_args[1];
				ls_alias_desc = (PBString)lc_args[2];
				ls_alias = (PBString)lc_args[3];
				li_line_ret = transobj.SQLCode;

				// Only a successful fetch adds an entry. The alias counter is stored as text in
				// `data1`, and the same index `li_jj` is used for all four fields.
				if (li_line_ret == (PBInt)0) {
					li_jj = li_jj + (PBInt)1;
					((c__pr_assoc_details)((PBArray)ds_details.assoc_details)[ds_details.assoc_details.Extend((int)li_jj)]).data1 = PBSystemFunctions.String((PBAny)li_alias_ctr);
					((c__pr_assoc_details)((PBArray)ds_details.assoc_details)[ds_details.assoc_details.Extend((int)li_jj)]).data2 = ls_alias_type;
					((c__pr_assoc_details)((PBArray)ds_details.assoc_details)[ds_details.assoc_details.Extend((int)li_jj)]).data3 = ls_alias_desc;
					((c__pr_assoc_details)((PBArray)ds_details.assoc_details)[ds_details.assoc_details.Extend((int)li_jj)]).data4 = ls_alias;
				}
			}
			// The list is returned even when no rows matched; it then holds only the four labels.
			PBSQL.Close(PBSession.CurrentSession.rtthis, cursor5);
			return ds_details;
		}
	}
