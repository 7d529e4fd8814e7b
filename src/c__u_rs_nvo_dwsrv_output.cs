/*
 * Builds display text from database values: a comma-separated list of the other names on a
 * request, a one-line client address, and a state abbreviation taken from a postcode. The names
 * come from a cursor fetched row by row, and the address from a datastore, both on the current
 * application's sqlca transaction. The address method stores each part in instance fields, and
 * also reads istr_prop_sys and istr_assess_no, which it never assigns, so those must be set on the
 * object beforehand. The postcode method is pure string logic with no database access.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("u_rs_nvo_dwsrv_output", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]

public partial class c__u_rs_nvo_dwsrv_output : PBNonVisualObject {

#region variable declarations

#endregion variable declarations

#region function declarations

	/// <summary>
	/// Joins each matching name as "title given surname", separated by ", ", and returns "" when
	/// the cursor yields no rows.
	/// </summary>
	[PBFunction("of_get_other_names", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_other_names(PBLong a_request_id, PBLong a_def_name_id) {

		PBLong li_names = default(PBLong);
		PBLong li_name_id = default(PBLong);
		PBLong i = default(PBLong);
		PBString ls_surname = default(PBString);
		PBString ls_first_name = default(PBString);
		PBString ls_title = default(PBString);
		PBString ls_names = default(PBString);

		DBCursor c1 = null;

		// a_request_id goes into li_name_id and a_def_name_id into li_names; they bind to the
		// first and second cursor placeholders in that order, filtering on request_id and
		// excluding that name_id.
		li_name_id = a_request_id;
		li_names = a_def_name_id;
		ls_names = new PBString("");

		
        c1 = new DBCursor("__DBVARPrefix_c1", new[] { 
    "select sr_new_name.surname,sr_new_name.given_names,sr_new_name.pref_title" + 
    "    from sr_req_names,sr_new_name" + 
    "    where sr_req_names.name_id = sr_new_name.name_id" + 
    "    and sr_req_names.request_id = ", 
    "    and sr_req_names.name_id <> ", 
    " " }, new IPBValue[] {
li_name_id // Parameter number: 1, Name: "li_name_id", Type: Long, Out: False
, li_names // Parameter number: 2, Name: "li_names", Type: Long, Out: False
}, c__traveller.GetCurrentApplication().sqlca);
        if (c1 == null) {
            c1 = new DBCursor("__DBVARPrefix_c1", new[] { 
        "select sr_new_name.surname,sr_new_name.given_names,sr_new_name.pref_title" + 
        "    from sr_req_names,sr_new_name" + 
        "    where sr_req_names.name_id = sr_new_name.name_id" + 
        "    and sr_req_names.request_id = ", 
        "    and sr_req_names.name_id <> ", 
        " " }, new IPBValue[] {
    li_name_id // Parameter number: 1, Name: "li_name_id", Type: Long, Out: False
    , li_names // Parameter number: 2, Name: "li_names", Type: Long, Out: False
    }, c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
        // Fetching happens before the test, so the loop runs once more after the last row and
        // exits when SQLCode stops being 0.
        do {
            IPBValue[] fetched = new IPBValue[]{ls_surname,ls_first_name,ls_title};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new[]{
    new DBOutputVarInfo(false), // Name: ls_surname
    new DBOutputVarInfo(false), // Name: ls_first_name
    new DBOutputVarInfo(false), // Name: ls_title
    }, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, fetched);
            ls_surname = (PBString)fetched[0];
            ls_first_name = (PBString)fetched[1];
            ls_title = (PBString)fetched[2];
						// Only a successful fetch adds a name, so the end-of-data or error pass
						// appends nothing.
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) {
							if (PBSystemFunctions.IsNull(ls_surname)) {
								ls_surname = "";
							}
							if (PBSystemFunctions.IsNull(ls_first_name)) {
								ls_first_name = "";
							}

							if (PBSystemFunctions.IsNull(ls_title)) {
								ls_title = "";
							}

							// The counter decides whether a separator is needed: rows
							// "Mr","John","Smith" then "","Jane","Doe" give "Mr John Smith, Jane
							// Doe", with Trim removing the leading space left by the empty title.
							i = i + 1;
							if (i == 1) {
								ls_names = PBSystemFunctions.Trim( ls_title + " " + ls_first_name + " " + ls_surname);
							}
							 else {
								ls_names = ls_names + ", " + PBSystemFunctions.Trim( ls_title + " " + ls_first_name + " " + ls_surname);
							}

						}

					} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
// The cursor is closed on every path out of the loop, including when the first fetch fails.
PBSQL.Close(PBSession.CurrentSession.rtthis, c1);

					return ls_names;
	}

	/// <summary>
	/// Retrieves the address row for a_address_id, stores its parts in instance fields, and returns
	/// the assembled address, which is also kept in istr_addr.
	/// </summary>
	[PBFunction("of_get_client_address", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_client_address(PBLong a_address_id) {

		PBString ls_start_bracket = default(PBString);
		PBString ls_end_bracket = default(PBString);
		PBLong ll_rc = default(PBLong);
		PBLong ll_address_id = default(PBLong);

		ll_address_id = a_address_id;

		// A fresh datastore is created and bound to sqlca on each call, replacing whatever
		// i_ds_addr_details held.
		i_ds_addr_details = (PBDataStore)CreateInstance(typeof(PBDataStore));
		i_ds_addr_details.DataObject = "d_rs_addr_details";

		i_ds_addr_details.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

		ll_rc = i_ds_addr_details.Retrieve((PBAny)ll_address_id);

		// All parts are blanked first, so a failed or empty retrieve still yields a string built
		// from empty parts. istr_addr_desc and istr_district are cleared here but never filled
		// below.
		istr_house_no = new PBString("");
		istr_house_suffix = new PBString("");
		istr_street = new PBString("");
		istr_street_type = new PBString("");
		istr_locality = new PBString("");
		istr_prop_no = new PBString("");
		istr_postcode = new PBString("");
		istr_melway_map = new PBString("");
		istr_melway_ref = new PBString("");
		istr_addr_desc = new PBString("");
		istr_district = new PBString("");

		// Only row 1 is read; an rc of zero or less leaves the blanks.
		if (ll_rc > 0) {

			istr_house_no = (PBString)i_ds_addr_details.Object["house_number", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_house_suffix = (PBString)i_ds_addr_details.Object["house_no_suffix", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_street = (PBString)i_ds_addr_details.Object["street_name", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_street_type = (PBString)i_ds_addr_details.Object["type_name", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_locality = (PBString)i_ds_addr_details.Object["locality_name", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_prop_no = (PBString)i_ds_addr_details.Object["property_no", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_postcode = (PBString)i_ds_addr_details.Object["postcode", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_melway_map = (PBString)i_ds_addr_details.Object["melway_map", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];
			istr_melway_ref = (PBString)i_ds_addr_details.Object["melway_ref", (PBUInt)(1), new PBUnboundedLongArray(1L), PBBoolean.True];

		}

		// Nulls become "" because a null operand would make the whole concatenated address null.
		if (PBSystemFunctions.IsNull(istr_house_no)) {
			istr_house_no = "";
		}

		if (PBSystemFunctions.IsNull(istr_house_suffix)) {
			istr_house_suffix = "";
		}

		if (PBSystemFunctions.IsNull(istr_street)) {
			istr_street = "";
		}

		if (PBSystemFunctions.IsNull(istr_street_type)) {
			istr_street_type = "";
		}

		if (PBSystemFunctions.IsNull(istr_locality)) {
			istr_locality = "";
		}

		if (PBSystemFunctions.IsNull(istr_melway_map)) {
			istr_melway_map = "";
		}

		if (PBSystemFunctions.IsNull(istr_melway_ref)) {
			istr_melway_ref = "";
		}

		if (PBSystemFunctions.IsNull(istr_postcode)) {
			istr_postcode = "";
		}

		if (PBSystemFunctions.IsNull(istr_prop_no)) {
			istr_prop_no = "";
		}

		// Brackets are added only when map or ref has text: map "12" and ref "A3" give
		// "...Locality(12 A3)", with no space before the bracket.
		if (istr_melway_map == "" && istr_melway_ref == "") {
			ls_start_bracket = "";
			ls_end_bracket = "";
		}
		 else {
			ls_start_bracket = "(";
			ls_end_bracket = ")";
		}

		// Only for system "V" with a property number is istr_assess_no rewritten, prefixed with
		// "Assess No: " or cleared. It is not part of istr_addr and is left for callers that read
		// the field.
		if (istr_prop_sys == "V" && istr_prop_no != "") {
			if (!(PBSystemFunctions.IsNull(istr_assess_no) || istr_assess_no == "")) {
				istr_assess_no = "Assess No: " + istr_assess_no;
			}
			 else {
				istr_assess_no = "";
			}

		}

		// A non-empty suffix takes the place of the house number rather than being appended to it.
		// When map and ref are both empty, the space between them still remains, so the result
		// ends in "Locality ".
		if ((istr_house_suffix == "")) {
			istr_addr = PBSystemFunctions.Trim( istr_house_no) + " " + PBSystemFunctions.Trim( istr_street) + " " + PBSystemFunctions.Trim( istr_street_type) + " " + PBSystemFunctions.Trim( istr_locality) + ls_start_bracket + PBSystemFunctions.Trim( istr_melway_map) + " " + PBSystemFunctions.Trim( istr_melway_ref) + ls_end_bracket;
		}
		 else {
			istr_addr = PBSystemFunctions.Trim( istr_house_suffix) + " " + PBSystemFunctions.Trim( istr_street) + " " + PBSystemFunctions.Trim( istr_street_type) + " " + PBSystemFunctions.Trim( istr_locality) + ls_start_bracket + PBSystemFunctions.Trim( istr_melway_map) + " " + PBSystemFunctions.Trim( istr_melway_ref) + ls_end_bracket;
		}


		return istr_addr;
	}

	/// <summary>
	/// Chooses a state abbreviation from the postcode's first character, checking four-digit ranges
	/// where one leading digit covers two states.
	/// </summary>
	[PBFunction("of_get_state", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_state(PBString a_postcode) {

		PBInt li_region = default(PBInt);
		PBString ls_state = default(PBString);
		PBString ls_postcode = default(PBString);

		ls_postcode = a_postcode;

		if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "1") {
			ls_state = "NSW";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "2") {
			// The first four characters are read as a number: "2605" gives 2605, which is ACT,
			// while "2000" gives NSW.
			li_region = PBSystemFunctions.Integer( PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(4)));
			if (li_region >= 2600 && li_region <= 2619 || li_region >= 2900 && li_region <= 2920) {
				ls_state = "ACT";
			}
			 else {
				ls_state = "NSW";
			}

		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "3" || PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "8") {
			ls_state = "VIC";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "4" || PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "9") {
			ls_state = "QLD";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "5") {
			ls_state = "SA";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "6") {
			ls_state = "WA";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "7") {
			ls_state = "TAS";
		}
		 else if (PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(1)) == "0") {
			// "0810" reads as 810, which is NT; "0200" reads as 200, which is ACT.
			li_region = PBSystemFunctions.Integer( PBSystemFunctions.Mid(ls_postcode, (PBLong)(1), (PBLong)(4)));
			if (li_region >= 200 && li_region <= 299) {
				ls_state = "ACT";
			}
			 else if (li_region >= 800 && li_region <= 999) {
				ls_state = "NT";
			}

		}

		// A value starting with "0" outside both ranges, or starting with any character not tested
		// above, skips every assignment, so ls_state is returned with its default value.
		return ls_state;
	}

#endregion function declarations

}
