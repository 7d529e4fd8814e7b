/*
 * Builds a document title by filling a template, read from the ini setting DocMgmt/EDMSDocTitle,
 * with values taken from the request passed in. When the caller supplies no address or customer
 * name and the matching id is positive, the missing value is looked up in sr_new_address or
 * sr_new_name through the application's sqlca transaction. A loop then passes one
 * c__st_rs_enotify_ret back and forth between two helpers. f_rs_get_event_field reports the next
 * field name, and f_rs_get_fld_txt receives that field's data and returns the updated text. An
 * empty template yields an empty result.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("f_rs_get_formatted_doc_title", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_formatted_doc_title : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_get_formatted_doc_title", PBModifier.None, PBFunctionType.Function)]
	public static PBString f_rs_get_formatted_doc_title(c__st_rs_set_ret a_param)
	{
		PBLong ll_request_id = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBString ls_result = PBString.DefaultValue;
		PBString ls_doc_title = PBString.DefaultValue;
		PBString ls_customer_name = PBString.DefaultValue;
		PBString ls_loc_address = PBString.DefaultValue;
		PBString ls_other4 = PBString.DefaultValue;
		PBString ls_template = PBString.DefaultValue;
		PBString ls_done = PBString.DefaultValue;
		PBString ls_field = PBString.DefaultValue;
		PBString ls_field_name = PBString.DefaultValue;
		PBString ls_data = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		c__st_rs_enotify_ret lst_notify = (c__st_rs_enotify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_enotify_ret));
		c__st_rs_set_ret lst_param = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		// Inputs are read from a clone of a_param. s_other1_ind to s_other3_ind carry the title,
		// customer name and address the caller already has.
		lst_param = (c__st_rs_set_ret)(object)PBSystemFunctions.PBClone((PBPowerObject)a_param);
		ll_request_id = (PBLong)lst_param.s_request_id;
		ls_customer_name = lst_param.s_other2_ind;
		ls_doc_title = lst_param.s_other1_ind;
		ls_loc_address = lst_param.s_other3_ind;
		ls_other4 = lst_param.s_other4_ind;
		ll_address_id = (PBLong)lst_param.s_address_id;
		ll_name_id = (PBLong)lst_param.s_name_id;
		ls_service = lst_param.s_service;
		ls_request = lst_param.s_request;
		ls_function = lst_param.s_function;
		// The default is an empty string, so a missing setting leads straight to an empty result
		// below.
		ls_template = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("EDMSDocTitle"), new PBString(""));
		// Only the title is null-guarded here. The customer name and address are only compared
		// against the empty string further down.
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_doc_title))
		{
			ls_doc_title = new PBString("");
		}
		// The request id is set on the notify structure before that structure is handed to the
		// field helpers in the loop.
		lst_notify.s_req_id.AssignFrom((PBDecimal)ll_request_id);
		if ((bool)(ls_template == new PBString("")))
		{
			ls_result = new PBString("");
		}
		else
		{
			// Scanning starts with s_from at 0 and the whole template as the current text. ls_done
			// stays "N" until no further field is found.
			lst_notify.s_from = (PBLong)new PBInt(0);
			ls_done = new PBString("N");
			lst_notify.s_current_txt = ls_template;
			// The address is fetched only when the caller gave none and address_id is positive.
			// ls_locality is filled only by this query, so the "suburb" field gets a looked-up
			// value only along this path.
			if ((bool)(ls_loc_address == new PBString("")))
			{
				if ((bool)(ll_address_id > (PBLong)new PBInt(0)))
				{
					IPBValue[] array = new IPBValue[7]
					{
						(IPBValue)(object)ls_house_number,
						(IPBValue)(object)ls_house_suffix,
						(IPBValue)(object)ls_street_name,
						(IPBValue)(object)ls_type_name,
						(IPBValue)(object)ls_locality,
						(IPBValue)(object)ls_property_no,
						(IPBValue)(object)ls_postcode
					};
					nint rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					string[] array2 = new string[2]
					{
						"select house_number,house_no_suffix,street_name,type_name,locality_name,property_no,postcode     from sr_new_address    where address_id = ",
						" "
					};
					DBStatement stmt = new DBStatement(array2, new IPBValue[1]
					{
						(IPBValue)(object)ll_address_id
					});
					DBStatement stmt2 = new DBStatement(stmt, new DBOutputVarInfo[7]
					{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					});
					IPBValue[] args = new IPBValue[1]
					{
						(IPBValue)(object)ll_address_id
					};
					PBDataType[] valueTypes = new PBDataType[7]
					{
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					};
					// Selects one row into the seven string slots of array. These slots are then
					// copied back by position into the locals.
					PBSQL.Select(rtthis, stmt2, args, array, valueTypes, c__traveller.GetCurrentApplication().sqlca);
					ls_house_number = (PBString)(object)array[0];
					ls_house_suffix = (PBString)(object)array[1];
					ls_street_name = (PBString)(object)array[2];
					ls_type_name = (PBString)(object)array[3];
					ls_locality = (PBString)(object)array[4];
					ls_property_no = (PBString)(object)array[5];
					ls_postcode = (PBString)(object)array[6];
					// Null columns become empty strings, so a single missing column can't make the
					// whole concatenated address null.
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_number))
					{
						ls_house_number = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_suffix))
					{
						ls_house_suffix = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
					{
						ls_street_name = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_type_name))
					{
						ls_type_name = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality))
					{
						ls_locality = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_property_no))
					{
						ls_property_no = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_postcode))
					{
						ls_postcode = new PBString("");
					}
					// A suffix, when present, takes the place of the house number rather than
					// following it. Each part is trimmed separately and joined by single spaces.
					// For example, 12, "", High, St, Northside gives "12 High St Northside". An
					// empty part leaves a doubled or trailing space.
					if ((bool)(ls_house_suffix == new PBString("")))
					{
						ls_loc_address = PBSystemFunctions.Trim(ls_house_number) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_type_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality);
					}
					else
					{
						ls_loc_address = PBSystemFunctions.Trim(ls_house_suffix) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_type_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality);
					}
				}
			}
			// The name is looked up only when the caller gave none and name_id is positive.
			if ((bool)(ls_customer_name == new PBString("")))
			{
				if ((bool)(ll_name_id > (PBLong)new PBInt(0)))
				{
					IPBValue[] array6 = new IPBValue[3]
					{
						(IPBValue)(object)ls_surname,
						(IPBValue)(object)ls_given_names,
						(IPBValue)(object)ls_pref_title
					};
					nint rtthis2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					string[] array7 = new string[2]
					{
						"select surname,given_names,pref_title     from sr_new_name    where name_id = ",
						" "
					};
					DBStatement stmt3 = new DBStatement(array7, new IPBValue[1]
					{
						(IPBValue)(object)ll_name_id
					});
					DBStatement stmt4 = new DBStatement(stmt3, new DBOutputVarInfo[3]
					{
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)
					});
					IPBValue[] args2 = new IPBValue[1]
					{
						(IPBValue)(object)ll_name_id
					};
					PBDataType[] valueTypes2 = new PBDataType[3]
					{
						PBDataType.String,
						PBDataType.String,
						PBDataType.String
					};
					PBSQL.Select(rtthis2, stmt4, args2, array6, valueTypes2, c__traveller.GetCurrentApplication().sqlca);
					ls_surname = (PBString)(object)array6[0];
					ls_given_names = (PBString)(object)array6[1];
					ls_pref_title = (PBString)(object)array6[2];
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
					{
						ls_surname = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
					{
						ls_given_names = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_pref_title))
					{
						ls_pref_title = new PBString("");
					}
					// Parts are joined as title, given names, surname, and the whole is trimmed.
					// So Mr, John, Smith gives "Mr John Smith", and an empty title just drops the
					// leading space. An empty given name still leaves two spaces between title and
					// surname.
					ls_customer_name = PBSystemFunctions.Trim(ls_pref_title + new PBString(" ") + ls_given_names + new PBString(" ") + ls_surname);
				}
			}
			// Each pass asks f_rs_get_event_field for the next field in s_current_txt. The loop
			// ends only when it returns an empty s_fld_name.
			while ((bool)(ls_done == new PBString("N")))
			{
				ls_data = new PBString("");
				// The returned structure is cloned and replaces lst_notify, so the positions and
				// text it sets carry into the rest of this pass and the next one.
				lst_notify = (c__st_rs_enotify_ret)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_get_event_field.f_rs_get_event_field(lst_notify));
				ls_field = lst_notify.s_fld_name;
				// Start and end both 0 is taken as no field located. The new text then falls back
				// to the current text, so it isn't left empty.
				if ((bool)(lst_notify.s_start == (PBLong)new PBInt(0) & lst_notify.s_end == (PBLong)new PBInt(0)))
				{
					lst_notify.s_new_txt = lst_notify.s_current_txt;
				}
				if ((bool)(ls_field == new PBString("")))
				{
					ls_done = new PBString("Y");
				}
				else
				{
					ls_field_name = lst_notify.s_fld_name;
					// Both spellings, "request_id" and "request id", take the request number,
					// converted to a string with String.
					PBBoolean lb_is_request_id = ls_field_name == new PBString("request_id");
					if (!(bool)lb_is_request_id)
					{
						lb_is_request_id = lb_is_request_id | ls_field_name == new PBString("request id");
					}
					if ((bool)lb_is_request_id)
					{
						ls_data = PBSystemFunctions.String((PBAny)ll_request_id);
					}
					else if ((bool)(ls_field_name == new PBString("document title")))
					{
						ls_data = ls_doc_title;
					}
					else if ((bool)(ls_field_name == new PBString("customer name")))
					{
						ls_data = ls_customer_name;
					}
					else if ((bool)(ls_field_name == new PBString("loc address")))
					{
						ls_data = ls_loc_address;
					}
					else if ((bool)(ls_field_name == new PBString("suburb")))
					{
						ls_data = ls_locality;
					}
					else if ((bool)(ls_field_name == new PBString("service")))
					{
						// Service, request and function names come from lookup functions keyed by
						// the caller's codes. A null lookup becomes an empty string, so the field
						// gets empty data.
						ls_data = c__f_rs_get_service_type.f_rs_get_service_type(ls_service);
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data))
						{
							ls_data = new PBString("");
						}
					}
					else if ((bool)(ls_field_name == new PBString("request")))
					{
						ls_data = c__f_rs_get_request_type.f_rs_get_request_type(ls_service, ls_request);
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data))
						{
							ls_data = new PBString("");
						}
					}
					else if ((bool)(ls_field_name == new PBString("function")))
					{
						ls_data = c__f_rs_get_function_type.f_rs_get_function_type(ls_service, ls_request, ls_function);
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_data))
						{
							ls_data = new PBString("");
						}
					}
					else
					{
						// An unrecognised field is given its own name as its data.
						ls_data = ls_field;
					}
					lst_notify.s_data = ls_data;
					// f_rs_get_fld_txt receives the data and returns updated text in s_new_txt.
					// That text becomes the current text that the next search runs over.
					lst_notify = (c__st_rs_enotify_ret)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_rs_get_fld_txt.f_rs_get_fld_txt(lst_notify));
					lst_notify.s_current_txt = lst_notify.s_new_txt;
				}
			}
			// If s_new_txt ends up empty after the loop, the last current text is used as the
			// result instead.
			if ((bool)(lst_notify.s_new_txt == new PBString("")))
			{
				lst_notify.s_new_txt = lst_notify.s_current_txt;
			}
			ls_result = lst_notify.s_new_txt;
		}
		// Returns the empty string when no template is configured, otherwise the text left by the
		// last pass.
		return ls_result;
	}
}
