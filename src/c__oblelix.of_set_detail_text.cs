/*
 * Stores a request's free-text detail as numbered 250-character rows and works out which
 * responsible code should own a request. The text method trims the input, cuts it into consecutive
 * slices and inserts each slice into sr_req_det_texts under the request id. It clears the shared
 * ib_db_save flag whenever an insert reports a nonzero SQLCode. The responsible method reads
 * candidate codes from several parameter tables and picks one by a fixed precedence. It then
 * follows the forwarding chain in sr_responsible past terminated or inactive codes, falling back
 * to the officer passed in when the chain breaks.
 */
using System;
using System.Web;
using System.Resources;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

	public partial  class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject
	{	 


#region Methods
#line 1 "c__oblelix.inv"

#line  1 "c__oblelix_methods.inv"
	/// <summary>
	/// Takes the request id and raw text and writes the text as one row per slice; it returns
	/// nothing, so callers learn of failures only through ib_db_save.
	/// </summary>
	[PBFunctionAttribute("of_set_detail_text",global::Sybase.PowerBuilder.PBModifier.Private,global::Sybase.PowerBuilder.PBFunctionType.Event)]
	private void of_set_detail_text(Sybase.PowerBuilder.PBLong a_req_id,Sybase.PowerBuilder.PBString a_text) {
		Sybase.PowerBuilder.PBLong ll_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_reqid = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBInt li_len = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_parts = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_pos = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBInt li_end = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_more = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_part = Sybase.PowerBuilder.PBString.DefaultValue;
		DBStatement lst_insert;

// of_set_detail_text()

ls_text = a_text;
ll_reqid = a_req_id;
// Slicing works on the trimmed copy, so leading and trailing blanks are never stored and count
// toward neither the length nor the part numbers.
ls_data = PBSystemFunctions.Trim ( ls_text );
li_len = (PBInt)PBSystemFunctions.Len ( ls_data );

// Blank, all-space or null text stores no rows and leaves ib_db_save untouched.
if ((bool)((PBLong)li_len < (PBLong)new PBInt(1) | PBSystemFunctions.IsNull ( (PBAny)ls_text ))) return;

// li_pos is the 1-based start of the next slice and li_parts the part number of the last slice
// written; ls_more turns "N" once the final slice has been taken.
li_parts = new PBInt(0);
li_pos = new PBInt(1);
ls_more = new PBString("Y");


while ((bool)(ls_more == new PBString("Y"))) {
// li_end first holds the last character a full slice would reach; either branch then turns it into
// a slice length for Mid.
li_end = (PBInt)((PBLong)li_pos + (PBLong)new PBInt(249));
if ((bool)((PBLong)li_end > (PBLong)li_len)) {
// For a 600-character text the passes start at 1, 251 and 501; the third finds 750 > 600 and takes
// 600 - 501 + 1 = 100 characters.
li_end = (PBInt)((PBLong)li_len - (PBLong)li_pos + (PBLong)new PBInt(1));
ls_more = new PBString("N");
} else {
li_end = new PBInt(250);
}

// Mid takes li_end characters, so each stored part_text is at most 250 characters long.
ls_part = PBSystemFunctions.Mid ( ls_data, (PBLong)li_pos, (PBLong)li_end );

li_parts = (PBInt)((PBLong)li_parts + (PBLong)new PBInt(1));

li_pos = (PBInt)((PBLong)li_pos + (PBLong)li_end);

// Part numbers count up from 1 in text order, so the text is rebuilt by concatenating part_text
// ordered by part_no for one request_id.
lst_insert = new DBStatement(
	new string[] { "insert INTO sr_req_det_texts    (request_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")" },
	new IPBValue[] { ll_reqid, li_parts, ls_part });
PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis, lst_insert,
	new IPBValue[] { ll_reqid, li_parts, ls_part },
	c__traveller.GetCurrentApplication().sqlca);

ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
// A failed insert only clears ib_db_save; the loop goes on inserting the remaining slices.
if ((bool)(ll_sqlcode != (PBLong)new PBInt(0))) {
ib_db_save = new PBBoolean(false);
}

}



return;
	}
// end of function of_set_detail_text
#endregion



#region Methods
#line 1 "c__oblelix.inv"

#line  2 "c__oblelix_methods.inv"
	[PBFunctionAttribute("of_set_responsible",global::Sybase.PowerBuilder.PBModifier.Private,global::Sybase.PowerBuilder.PBFunctionType.Event)]
	private Sybase.PowerBuilder.PBString of_set_responsible(Sybase.PowerBuilder.PBString a_officer,Sybase.PowerBuilder.PBString a_service,Sybase.PowerBuilder.PBString a_request,Sybase.PowerBuilder.PBString a_function,Sybase.PowerBuilder.PBString a_area,Sybase.PowerBuilder.PBString a_subarea,Sybase.PowerBuilder.PBString a_prov) {
		// Chooses a responsible code from the service, request, function, area, subarea and
		// provider keys and returns it; the officer passed in is the fallback whenever nothing
		// usable is found.
		Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString ls_request = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_officer = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sysparm = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_office = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sub = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_other = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_down = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_terms = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_end = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_continue = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
		IPBValue[] lv_out;
		DBStatement lst_select;

// of_set_responsible()

ls_officer = a_officer;

// The system-wide default code comes from sr_parameters with no key and no SQLCode check, so it is
// the last resort before the officer.
lv_out = new IPBValue[] { ls_sysparm };
lst_select = new DBStatement(new string[] { "select responsible_code     from sr_parameters " }, (IPBValue[])null);
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
	(IPBValue[])null, lv_out,
	new PBDataType[] { PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_sysparm = (PBString)lv_out[0];

// The provider-level and subarea-level codes are read next; a lookup that fails leaves an empty
// string so the precedence checks below skip it.
lv_out = new IPBValue[] { ls_office };
lst_select = new DBStatement(
	new string[] { "select responsible_code     from sr_serv_a_prov    where service_code = ", "    and area_code = ", "    and provider_no = ", " " },
	new IPBValue[] { a_service, a_area, a_prov });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
	new IPBValue[] { a_service, a_area, a_prov }, lv_out,
	new PBDataType[] { PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_office = (PBString)lv_out[0];
if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
ls_office = new PBString("");
}

lv_out = new IPBValue[] { ls_sub };
lst_select = new DBStatement(
	new string[] { "select responsible_code     from sr_serv_provis    where service_code = ", "    and area_code = ", "    and subarea_code = ", " " },
	new IPBValue[] { a_service, a_area, a_subarea });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
	new IPBValue[] { a_service, a_area, a_subarea }, lv_out,
	new PBDataType[] { PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_sub = (PBString)lv_out[0];
if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
ls_sub = new PBString("");
}

// Both indicators start as "N" so a missing function row behaves as non-internal with no override.
ls_type = new PBString("N");
ls_request = new PBString("N");
lv_out = new IPBValue[] { ls_responsible, ls_type, ls_request };
lst_select = new DBStatement(
	new string[] { "select responsible_code,internal_ind,oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " " },
	new IPBValue[] { a_service, a_request, a_function });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
	new IPBValue[] { a_service, a_request, a_function }, lv_out,
	new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_responsible = (PBString)lv_out[0];
ls_type = (PBString)lv_out[1];
ls_request = (PBString)lv_out[2];
if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
ls_responsible = new PBString("");
ls_type = new PBString("N");
}

// Unless the function row's oride_ind holds some other non-empty value, the request-type row
// replaces the function row's code and internal indicator.
if ((bool)(PBSystemFunctions.IsNull ( (PBAny)ls_request ) | ls_request == new PBString("N") | ls_request == new PBString(""))) {
lv_out = new IPBValue[] { ls_responsible, ls_type };
lst_select = new DBStatement(
	new string[] { "select responsible_code,internal_ind     from sr_request_types    where service_code = ", "    and request_code = ", " " },
	new IPBValue[] { a_service, a_request });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
	new IPBValue[] { a_service, a_request }, lv_out,
	new PBDataType[] { PBDataType.String, PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_responsible = (PBString)lv_out[0];
ls_type = (PBString)lv_out[1];
if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
ls_responsible = new PBString("");
ls_type = new PBString("N");
}
}

// A null internal_ind is treated as "N".
if ((bool)PBSystemFunctions.IsNull ( (PBAny)ls_type )) ls_type = new PBString("N");

// Precedence: internal ("I") requests go straight to the officer; otherwise the first non-blank of
// function or request-type code, subarea code, provider code and system default wins, then the
// officer.
if ((bool)(ls_type == new PBString("I"))) {
ls_responsible = new PBString("");
ls_down = ls_officer;
} else if (!(bool)(PBSystemFunctions.IsNull ( (PBAny)ls_responsible ) | ls_responsible == new PBString(""))) {
ls_down = ls_responsible;
} else if (!(bool)(PBSystemFunctions.IsNull ( (PBAny)ls_sub ) | ls_sub == new PBString(""))) {
ls_down = ls_sub;
} else if (!(bool)(PBSystemFunctions.IsNull ( (PBAny)ls_office ) | ls_office == new PBString(""))) {
ls_down = ls_office;
} else if (!(bool)(PBSystemFunctions.IsNull ( (PBAny)ls_sysparm ) | ls_sysparm == new PBString(""))) {
ls_down = ls_sysparm;
} else {
ls_down = ls_officer;
}

// Checks the chosen code itself; a code with no row here is replaced by the officer.
lv_out = new IPBValue[] { ls_terms, ls_other, ls_status };
lst_select = new DBStatement(
	new string[] { "select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = ", " " },
	new IPBValue[] { ls_down });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
	new IPBValue[] { ls_down }, lv_out,
	new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_terms = (PBString)lv_out[0];
ls_other = (PBString)lv_out[1];
ls_status = (PBString)lv_out[2];
ls_end = new PBString("Y");
if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0))) {
ls_end = new PBString("N");
ls_down = ls_officer;
} else if ((bool)(ls_terms == new PBString("Y") | ls_status == new PBString("N"))) {
// A terminated ("Y") or inactive ("N" status) code forwards to other_officer; with no forward
// target the officer is used.
if ((bool)(PBSystemFunctions.IsNull ( (PBAny)ls_other ) | ls_other == new PBString(""))) {
ls_end = new PBString("N");
ls_down = ls_officer;
} else {
ls_down = ls_other;
}
} else {
// An active code is kept as is and no chain walk is needed.
ls_end = new PBString("N");
}

// ls_end is "Y" only when the chosen code was forwarded, so the forward target must itself be
// checked.
if ((bool)(ls_end == new PBString("Y"))) {
ls_continue = new PBString("Y");
// ll_count caps the walk so a forwarding cycle such as A to B to A still ends.
ll_count = (PBLong)new PBInt(0);

while ((bool)(ls_continue == new PBString("Y"))) {
lv_out = new IPBValue[] { ls_terms, ls_other, ls_status };
lst_select = new DBStatement(
	new string[] { "select terminate_ind,other_officer,status_ind     from sr_responsible    where responsible_code = ", " " },
	new IPBValue[] { ls_down });
PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
	new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
	new IPBValue[] { ls_down }, lv_out,
	new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
	c__traveller.GetCurrentApplication().sqlca);
ls_terms = (PBString)lv_out[0];
ls_other = (PBString)lv_out[1];
ls_status = (PBString)lv_out[2];
ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
ll_count += (PBLong)new PBInt(1);
// The tenth lookup in the loop ends the walk with the officer even if it succeeds, as does any
// lookup that finds no row.
if ((bool)(ll_sqlcode != (PBLong)new PBInt(0) | ll_count > (PBLong)new PBInt(9))) {
ls_continue = new PBString("N");
ls_down = ls_officer;
} else if ((bool)(ls_terms == new PBString("Y") | ls_status == new PBString("N"))) {
// Same forwarding rule as the first check: follow other_officer, or fall back to the officer when
// it is blank.
if ((bool)(PBSystemFunctions.IsNull ( (PBAny)ls_other ) | ls_other == new PBString(""))) {
ls_continue = new PBString("N");
ls_down = ls_officer;
} else {
ls_down = ls_other;
}
} else {
// Reaching an active code stops the walk and keeps it as the result.
ls_continue = new PBString("N");
}
}
}

// The result is always a code from the tables or the officer argument; blank table values never
// reach it by the precedence chain.
ls_return = ls_down;
return ls_return;
	}
// end of function of_set_responsible
#endregion

	}
