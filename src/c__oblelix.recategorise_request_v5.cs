/*
 * Part of the c__oblelix class. It recategorises a service request: it validates the input, reads
 * the request's current codes, archives its existing actions and writes the new codes, reporting
 * failure through a result object. It also checks service, request and function codes against the
 * request-type tables and booking limits, putting any failure text in errormessage. It loads cloud
 * settings into instance fields. It appends one address to a set of parallel instance arrays.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__oblelix : PBNonVisualObject
{
	/// <summary>
	/// Steps run in a fixed order: input check, read the old codes, archive actions under those old
	/// codes, then update to the new codes. Any failure returns at once with ws_status -1 and a
	/// message. On success the result is returned with ws_status and ws_message as CreateInstance
	/// left them.
	/// </summary>
	[PBFunctionAttribute("recategorise_request_v5", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__request_recategorise recategorise_request_v5(PBLong a_request_id, PBString new_service, PBString new_request, PBString new_function, PBString comment_text, PBString officer_code, PBString email_act_officers, PBString email_resp_officer) {
		PBLong rtn = PBLong.DefaultValue;
		PBString holdmessage = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		var result = (c__request_recategorise)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_recategorise));
		holdmessage = this.of_check_input_v5(a_request_id, new_service, new_request, new_function, comment_text);
		// Any non-empty text from of_check_input_v5 counts as a validation failure, and the method
		// stops before touching the database.
		if ((bool)(holdmessage != new PBString(""))) {
			result.ws_status = (PBLong)new PBInt(-1);
			result.ws_message = holdmessage;
			return result;
		}
		IPBValue[] args_1 = new IPBValue[3];
		args_1[0] = (IPBValue)(object)ls_service;
		args_1[1] = (IPBValue)(object)ls_request;
		args_1[2] = (IPBValue)(object)ls_function;
		IntPtr session_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement statement_1 = new DBStatement(
			new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = ", " "},
			new IPBValue[]{(IPBValue)(object)a_request_id});
		statement_1 = new DBStatement(statement_1,
			new DBOutputVarInfo[]{new DBOutputVarInfo(false),
				new DBOutputVarInfo(false),
				new DBOutputVarInfo(false)});
		PBSQL.Select(session_1, statement_1, 
			new IPBValue[]{(IPBValue)(object)a_request_id}, 
			args_1, 
			new PBDataType[]{PBDataType.String, 
				PBDataType.String, 
				PBDataType.String}, 
			c__traveller.GetCurrentApplication().sqlca);
		ls_service = (PBString)(object)args_1[0];
		ls_request = (PBString)(object)args_1[1];
		ls_function = (PBString)(object)args_1[2];
		// The old service, request and function codes go to of_delete_actions so the archived
		// actions are recorded under the categorisation they belonged to. Any non-zero return,
		// positive or negative, aborts.
		rtn = (PBLong)this.of_delete_actions(a_request_id, email_act_officers, officer_code, ls_service, ls_request, ls_function, comment_text);
		if ((bool)(rtn != (PBLong)new PBInt(0))) {
			result.ws_status = (PBLong)new PBInt(-1);
			result.ws_message = new PBString("Error achiving existing actions");
			return result;
		}
		// Unlike the archive step, only a negative return counts as failure here, so zero or any
		// positive value falls through to success.
		rtn = (PBLong)this.of_update_request(a_request_id, new_service, new_request, new_function, officer_code, comment_text, email_resp_officer);
		if ((bool)(rtn < (PBLong)new PBInt(0))) {
			result.ws_status = (PBLong)new PBInt(-1);
			result.ws_message = new PBString("Error recategorising Request");
			return result;
		}
		return result;
	}
	/// <summary>
	/// Returns true when the codes pass every check. Otherwise it returns false and sets
	/// errormessage. Checks run in order: service present, request present, request type exists,
	/// function required or known, then booking capacity when a due date is set.
	/// </summary>
	[PBFunctionAttribute("of_check_basics_allocate", PBModifier.Private, PBFunctionType.Function)]
	private PBBoolean of_check_basics_allocate(ref PBString a_service_code, PBString a_request_code, PBString a_function_code) {
		PBBoolean rtn = PBBoolean.DefaultValue;
		PBString okfunction = PBString.DefaultValue;
		PBString holdstring = PBString.DefaultValue;
		PBString holddate = PBString.DefaultValue;
		PBString overridestring = PBString.DefaultValue;
		PBBoolean holdbool = PBBoolean.DefaultValue;
		
		rtn = new PBBoolean(true);
		overridestring = new PBString("N");
		
		if ((bool)(PBSystemFunctions.IsNull(a_service_code) | a_service_code == new PBString(""))) {
			errormessage = new PBString("Invalid/Missing service");
			return new PBBoolean(false);
		}
		
		if ((bool)(PBSystemFunctions.IsNull(a_request_code) | a_request_code == new PBString(""))) {
			errormessage = new PBString("Invalid/Missing request");
			return new PBBoolean(false);
		}
		
		IPBValue[] args_1 = new IPBValue[1];
		args_1[0] = (IPBValue)(object)okfunction;
		IntPtr session_1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement statement_1 = new DBStatement(
			new string[]{"select need_function     from sr_request_types    where service_code = ", "    and request_code = ", " "},
			new IPBValue[]{(IPBValue)(object)a_service_code, (IPBValue)(object)a_request_code});
		statement_1 = new DBStatement(statement_1, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
		PBSQL.Select(session_1, statement_1, 
			new IPBValue[]{(IPBValue)(object)a_service_code, (IPBValue)(object)a_request_code}, 
			args_1, 
			new PBDataType[]{PBDataType.String}, 
			c__traveller.GetCurrentApplication().sqlca);
		okfunction = (PBString)(object)args_1[0];
		
		// Any non-zero SQLCode, whether no matching row or a database error, is reported as a
		// missing request, because the pair must exist in sr_request_types.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
			errormessage = new PBString("Invalid/Missing request");
			return new PBBoolean(false);
		}
		
		// A blank function is allowed unless need_function is exactly "Y". A null or "N" flag lets
		// it through, and overridestring then stays "N".
		if ((bool)(PBSystemFunctions.IsNull(a_function_code) | PBSystemFunctions.Trim(a_function_code) == new PBString(""))) {
			
			if ((bool)(okfunction == new PBString("Y"))) {
				errormessage = new PBString("Invalid/Missing function");
				return new PBBoolean(false);
			}
			
		} else {
			
			IPBValue[] args_2 = new IPBValue[1];
			args_2[0] = (IPBValue)(object)holdstring;
			IntPtr session_2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
			DBStatement statement_2 = new DBStatement(
				new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "},
				new IPBValue[]{(IPBValue)(object)a_service_code, (IPBValue)(object)a_request_code, (IPBValue)(object)a_function_code});
			statement_2 = new DBStatement(statement_2, new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
			PBSQL.Select(session_2, statement_2, 
				new IPBValue[]{(IPBValue)(object)a_service_code, (IPBValue)(object)a_request_code, (IPBValue)(object)a_function_code}, 
				args_2, 
				new PBDataType[]{PBDataType.String}, 
				c__traveller.GetCurrentApplication().sqlca);
			holdstring = (PBString)(object)args_2[0];
			
			// The override indicator of the matched function replaces the "N" default. It is the
			// only value from this lookup used later, as the last argument to f_rs_chk_book_max.
			overridestring = holdstring;
			
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
				errormessage = new PBString("Invalid/Missing function");
				return new PBBoolean(false);
			}
			
		}
		
		// due_date is an instance field. Null, empty and "1900-01-01" all mean no date, and the
		// booking check is skipped.
		holddate = due_date;
		if (!(bool)(PBSystemFunctions.IsNull(holddate) | holddate == new PBString("") | holddate == new PBString("1900-01-01")))			{
			// The booking checks read the instance fields istr_service/istr_request/istr_function
			// and servicecode/requestcode/functioncode, not this method's parameters. A true from
			// f_rs_chk_book_max is treated as the service being full on that date.
			holdstring = c__f_rs_chk_book_ind.f_rs_chk_book_ind(istr_service, istr_request, istr_function);
			if ((bool)(holdstring == new PBString("Y"))) {
				holdbool = c__f_rs_chk_book_max.f_rs_chk_book_max(servicecode, requestcode, new PBString(""), PBSystemFunctions.Date(holddate), functioncode, overridestring);
				if ((bool)(holdbool == new PBBoolean(true))) {
					errormessage = new PBString("Service is at maximum bookings for ") + holddate;
					return new PBBoolean(false);
				}
			}
		}
		return rtn;
	}
	/// <summary>
	/// The settings instance created first is replaced by a clone of what f_get_zenlebex_settings
	/// returns. Only cloud_enabled and cloud_url are kept, in istr_cloud_enabled and
	/// istr_cloud_url.
	/// </summary>
	[PBFunctionAttribute("of_check_cloud_settings", PBModifier.Public, PBFunctionType.Function)]
	public virtual void of_check_cloud_settings() {
		var cloud_settings = (c__zenlebex_settings)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__zenlebex_settings));
		cloud_settings = PBSystemFunctions.PBClone(c__f_get_zenlebex_settings.f_get_zenlebex_settings());
		istr_cloud_enabled = cloud_settings.cloud_enabled;
		istr_cloud_url = cloud_settings.cloud_url;
	}
	/// <summary>
	/// Every call grows all the parallel istr_/il_ arrays by one entry at the same index, so one
	/// index describes one address across them all. The index is taken from istr_house_no's upper
	/// bound; with three addresses stored, orec is 4.
	/// </summary>
	[PBFunctionAttribute("addaddressdetails", PBModifier.Public, PBFunctionType.Function)]
	public virtual void addaddressdetails(PBString a_house_no, PBString a_house_suffix, PBString a_street_name, PBString a_street_type, PBString a_locality, PBString a_postcode, PBString a_addr_desc, PBString a_addr_type, PBString a_x_coord, PBString a_y_coord, PBLong a_facility, PBLong a_address_id, PBLong a_address_ctr, PBString a_property_no) {
		PBLong orec = PBLong.DefaultValue;
		// When every text field is empty and the facility is 0, a placeholder row is stored. Text
		// is empty and ids are zero; the coordinates, address id, counter and property number
		// passed in are ignored, but the address type is kept.
		if ((bool)(a_house_no == new PBString("") & a_house_suffix == new PBString("") & a_street_name == new PBString("") & a_street_type == new PBString("") & a_locality == new PBString("") & a_postcode == new PBString("") & a_addr_desc == new PBString("") & a_facility == (PBLong)new PBInt(0))) {
			orec = PBSystemFunctions.UpperBound(istr_house_no) + (PBLong)new PBInt(1);
			istr_house_no[istr_house_no.Extend((int)orec)] = new PBString("");
			istr_house_suff[istr_house_suff.Extend((int)orec)] = new PBString("");
			istr_street[istr_street.Extend((int)orec)] = new PBString("");
			istr_street_type[istr_street_type.Extend((int)orec)] = new PBString("");
			istr_locality[istr_locality.Extend((int)orec)] = new PBString("");
			istr_pcode[istr_pcode.Extend((int)orec)] = new PBString("");
			istr_addr_desc[istr_addr_desc.Extend((int)orec)] = new PBString("");
			istr_addr_type[istr_addr_type.Extend((int)orec)] = a_addr_type;
			// "Customer" maps to the default istr_def_atype in both branches. "Location" is mapped
			// to istr_def_ltype only for non-blank addresses.
			if ((bool)(a_addr_type == new PBString("Customer"))) {
				istr_addr_type[istr_addr_type.Extend((int)orec)] = istr_def_atype;
			}
			istr_x[istr_x.Extend((int)orec)] = new PBString("");
			istr_y[istr_y.Extend((int)orec)] = new PBString("");
			il_facility_id[il_facility_id.Extend((int)orec)] = (PBLong)new PBInt(0);
			il_address_id[il_address_id.Extend((int)orec)] = (PBLong)new PBInt(0);
			il_street_id[il_street_id.Extend((int)orec)] = (PBLong)new PBInt(0);
			il_address_ctr[il_address_ctr.Extend((int)orec)] = (PBLong)new PBInt(0);
			istr_prop_no[istr_prop_no.Extend((int)orec)] = new PBString("");
		} else {
			orec = PBSystemFunctions.UpperBound(istr_house_no) + (PBLong)new PBInt(1);
			// Numeric house numbers are passed through of_get_house_number before storing, while
			// values such as "12A" are stored as given.
			if ((bool)PBSystemFunctions.IsNumber(a_house_no)) {
				istr_house_no[istr_house_no.Extend((int)orec)] = of_get_house_number(a_house_no);
			} else {
				istr_house_no[istr_house_no.Extend((int)orec)] = a_house_no;
			}
			istr_house_suff[istr_house_suff.Extend((int)orec)] = a_house_suffix;
			istr_street[istr_street.Extend((int)orec)] = a_street_name;
			istr_street_type[istr_street_type.Extend((int)orec)] = a_street_type;
			istr_locality[istr_locality.Extend((int)orec)] = a_locality;
			istr_pcode[istr_pcode.Extend((int)orec)] = a_postcode;
			istr_addr_desc[istr_addr_desc.Extend((int)orec)] = a_addr_desc;
			istr_addr_type[istr_addr_type.Extend((int)orec)] = a_addr_type;
			if ((bool)(a_addr_type == new PBString("Customer"))) {
				istr_addr_type[istr_addr_type.Extend((int)orec)] = istr_def_atype;
			}
			if ((bool)(a_addr_type == new PBString("Location"))) {
				istr_addr_type[istr_addr_type.Extend((int)orec)] = istr_def_ltype;
			}
			istr_x[istr_x.Extend((int)orec)] = a_x_coord;
			istr_y[istr_y.Extend((int)orec)] = a_y_coord;
			il_facility_id[il_facility_id.Extend((int)orec)] = a_facility;
			if ((bool)(a_address_id != (PBLong)new PBInt(0))) {
				il_address_id[il_address_id.Extend((int)orec)] = a_address_id;
			} else {
				il_address_id[il_address_id.Extend((int)orec)] = (PBLong)new PBInt(0);
			}
			// The street id is always stored as zero here, whatever was passed.
			il_street_id[il_street_id.Extend((int)orec)] = (PBLong)new PBInt(0);
			il_address_ctr[il_address_ctr.Extend((int)orec)] = a_address_ctr;
			istr_prop_no[istr_prop_no.Extend((int)orec)] = a_property_no;
		}
	}
}
