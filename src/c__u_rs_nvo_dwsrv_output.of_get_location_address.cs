/*
 * Builds display text for a service-request output object from database data held by a
 * PowerBuilder non-visual object. One method retrieves a location's address row into a shared
 * datastore, copies its columns into instance string fields and joins them into a single line. The
 * other walks the actions assigned to a request, newest first, and returns the most recent usable
 * comment it finds. Both methods read from and write to instance state and the application's
 * shared SQL connection, so their fields hold the last location looked up until the next call.
 */
using System;
using PB = Sybase.PowerBuilder;
using SD = System.Drawing;

using IPBValue  = Sybase.PowerBuilder.IPBValue;
using PBNonVisualObject = Sybase.PowerBuilder.PBNonVisualObject;

using VariableTypeKind  = Sybase.PowerBuilder.VariableTypeKind;
using DBFetchDirection  = Sybase.PowerBuilder.DB.DBFetchDirection;
using DBStatement  = Sybase.PowerBuilder.DB.DBStatement;
using DBCursor  = Sybase.PowerBuilder.DB.DBCursor;
using DBOutputVarInfo  = Sybase.PowerBuilder.DB.DBOutputVarInfo;
using PBDataType  = Sybase.PowerBuilder.PBDataType;
using PBSQL  = Sybase.PowerBuilder.DB.PBSQL;
using PBUnboundedLongArray  = Sybase.PowerBuilder.PBUnboundedLongArray;
using PBEventAttribute  = Sybase.PowerBuilder.PBEventAttribute;
using PBModifier  = Sybase.PowerBuilder.PBModifier;
using PBVariableAttribute  = Sybase.PowerBuilder.PBVariableAttribute;
using PBFunctionAttribute  = Sybase.PowerBuilder.PBFunctionAttribute;
using PBFunctionType  = Sybase.PowerBuilder.PBFunctionType;
using PBDataWindow  = Sybase.PowerBuilder.PBDataWindow;
using PBDecimal  = Sybase.PowerBuilder.PBDecimal;
using PBDateTime  = Sybase.PowerBuilder.PBDateTime;
using PBDate  = Sybase.PowerBuilder.PBDate;
using PBDataStore  = Sybase.PowerBuilder.PBDataStore;
using PBDouble  = Sybase.PowerBuilder.PBDouble;
using PBLong  = Sybase.PowerBuilder.PBLong;
using PBString  = Sybase.PowerBuilder.PBString;
using PBBoolean  = Sybase.PowerBuilder.PBBoolean;
using PBBlob  = Sybase.PowerBuilder.PBBlob;
using PBObject  = Sybase.PowerBuilder.PBObject;
using PBUnboundedArray  = Sybase.PowerBuilder.PBUnboundedArray;

	#region Application object $pbexportheader$u_rs_nvo_dwsrv_output.sru
	#line 1 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"
	using System;

		public partial class c__u_rs_nvo_dwsrv_output:PBNonVisualObject
		{
			#region User-Defined Functions

			/// <summary>
			/// Returns one address line for a location id and, as a side effect, leaves the parts
			/// of the address in the istr_loc_* fields.
			/// </summary>
			[PBFunction("of_get_location_address", PBModifier.Public)]
			#line 1 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"
			public virtual PBString of_get_location_address (PBLong a_location_id) {
			#line 2

			#line 3
			PBLong ll_row = PBLong.DefaultValue;
			#line 1
			PBLong ll_ret = PBLong.DefaultValue;
			#line 5

			#line 6
			PBString ls_bracket = PBString.DefaultValue;
			#line 1
			PBString ls_fbracket = PBString.DefaultValue;
			#line 1
			PBString full_addr = PBString.DefaultValue;
			#line 8

			#line 9
			// The location id is the retrieval argument passed to the datastore.
			ll_row = a_location_id;
			#line 10
			// Retrieve returns the number of rows fetched; zero means no match and a negative
			// value means failure, and in both cases the fields below stay empty.
			ll_ret = i_ds_addr_details.Retrieve(ll_row);
			#line 11
			// Every field is cleared first so that values from a previous location never carry
			// over when this one has no row.
			istr_loc_house_no = "";
			#line 12
			istr_loc_house_suffix = "";
			#line 13
			istr_loc_street = "";
			#line 14
			istr_loc_street_type = "";
			#line 15
			istr_loc_locality = "";
			#line 16
			istr_loc_propno = "";
			#line 17
			istr_loc_postcode = "";
			#line 18
			istr_loc_addr_desc = "";
			#line 19
			istr_loc_district = "";
			#line 20
			istr_loc_melway_map = "";
			#line 21
			istr_loc_melway_ref = "";
			#line 22
			// Only the first retrieved row is read, even if the retrieve returns more.
			if((PBBoolean)(ll_ret>0)){
			#line 23
				istr_loc_house_no = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("house_number"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 24
				istr_loc_house_suffix = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("house_no_suffix"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 25
				istr_loc_street = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("street_name"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 26
				istr_loc_street_type = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("type_name"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 27
				istr_loc_locality = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("locality_name"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 28
				istr_loc_propno = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("property_no"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 29
				istr_loc_postcode = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("postcode"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 30
				istr_loc_melway_map = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("melway_map"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 31
				istr_loc_melway_ref = (PBString)((PB.PBExtObject)i_ds_addr_details.Object)[new PBString("melway_ref"), new PB.PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)new PB.PBInt(1) }), PBBoolean.True];
			#line 32
				}
			#line 34
			// A column read from the database can be null, and a null would make the concatenation
			// below null, so each null field becomes an empty string.
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_house_no))){
			#line 35
			} else {
			#line 36
				istr_loc_house_no = "";
			#line 37
				}
			#line 39
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_house_suffix))){
			#line 40
			} else {
			#line 41
				istr_loc_house_suffix = "";
			#line 42
				}
			#line 44
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_street))){
			#line 45
			} else {
			#line 46
				istr_loc_street = "";
			#line 47
				}
			#line 49
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_street_type))){
			#line 50
			} else {
			#line 51
				istr_loc_street_type = "";
			#line 52
				}
			#line 54
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_locality))){
			#line 55
			} else {
			#line 56
				istr_loc_locality = "";
			#line 57
				}
			#line 59
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_melway_map))){
			#line 60
			} else {
			#line 61
				istr_loc_melway_map = "";
			#line 62
				}
			#line 64
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_melway_ref))){
			#line 65
			} else {
			#line 66
				istr_loc_melway_ref = "";
			#line 67
				}
			#line 69
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_postcode))){
			#line 70
			} else {
			#line 71
				istr_loc_postcode = "";
			#line 72
				}
			#line 74
			if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_propno))){
			#line 75
			} else {
			#line 76
				istr_loc_propno = "";
			#line 77
				}
			#line 79
			// The brackets are dropped only when both melway_map and melway_ref are empty.
			// Otherwise they wrap the pair.
			if((PBBoolean)(istr_loc_melway_map==""&istr_loc_melway_ref=="")){
			#line 80
				ls_bracket = "";
			#line 81
				ls_fbracket = "";
			#line 82
			} else {
			#line 83
				ls_bracket = "(";
			#line 84
				ls_fbracket = ")";
			#line 85
				}
			#line 87
			// The assessment text is built only when istr_prop_sys is "V" and a property number
			// was found. A non-empty istr_loc_assess_no then gets the "Assess No: " prefix, and a
			// null or empty one becomes "".
			if((PBBoolean)(istr_prop_sys=="V"&istr_loc_propno!="")){
			#line 88
				if((PBBoolean)!(PBSystemFunctions.IsNull(istr_loc_assess_no)|istr_loc_assess_no=="")){
			#line 89
					istr_loc_assess_no = "Assess No: " + istr_loc_assess_no;
			#line 90
				} else {
			#line 91
					istr_loc_assess_no = "";
			#line 92
					}
			#line 93
			}
			#line 95
			// If there is no suffix the house number leads the line. If there is one, the suffix
			// takes that first position and the house number is left out.
			if((PBBoolean)(istr_loc_house_suffix == "")){
			#line 96
				// With "12", "Main", "St", "Town", map "45" and ref "B6" this gives "12 Main St
				// Town(45 B6)", with no space before the bracket. With an empty map and ref it
				// gives "12 Main St Town " with a trailing space.
				full_addr = PBSystemFunctions.Trim(istr_loc_house_no) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + ls_bracket + PBSystemFunctions.Trim(istr_loc_melway_map) + " " + PBSystemFunctions.Trim(istr_loc_melway_ref) + ls_fbracket;
			#line 97
			} else {
			#line 98
				full_addr = PBSystemFunctions.Trim(istr_loc_house_suffix) + " " + PBSystemFunctions.Trim(istr_loc_street) + " " + PBSystemFunctions.Trim(istr_loc_street_type) + " " + PBSystemFunctions.Trim(istr_loc_locality) + ls_bracket + PBSystemFunctions.Trim(istr_loc_melway_map) + " " + PBSystemFunctions.Trim(istr_loc_melway_ref) + ls_fbracket;
			#line 99
				}
			#line 101
			return full_addr;
			#line 2
			}
			#line 1 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"

			/// <summary>
			/// Returns the newest usable comment across a request's actions: it checks actions from
			/// the most recently assigned backwards and stops at the first one with a real comment.
			/// </summary>
			[PBFunction("of_get_latest_actn_note", PBModifier.Public)]
			#line 103 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"
			public virtual PBString of_get_latest_actn_note (PBLong a_request_id) {
			#line 104

			#line 105
			// j counts the fetched action ids and then serves as the 1-based index into the array.
			PBLong ll_request_id = PBLong.DefaultValue;
			#line 1
			DBCursor cur_req_action = null;
			#line 2
			PBLong ll_action_id = PBLong.DefaultValue;
			#line 1
			PBUnboundedLongArray array = new PBUnboundedLongArray();
			#line 1
			PBLong j = PBLong.DefaultValue;
			#line 3
			DBCursor cur_action_comment = null;
			#line 2
			PBString cc = PBString.DefaultValue;
			#line 2
			PBString ls_action_id = PBString.DefaultValue;
			IPBValue[] lv_fetch;
			#line 107

			#line 108
			ll_request_id = a_request_id;
			#line 109
			// cc starts as a single space, so a request with no assigned actions returns " ".
			cc = " ";
			// The first cursor lists the request's action ids in descending assign_time order, so
			// the first element of the array is the latest assignment.
			cur_req_action = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id from sr_assigned_to where request_id = ", " order by assign_time desc " }, new IPBValue[] { (IPBValue)(object)ll_request_id }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_req_action);
			#line 113
			// Fetching stops at the first SQLCode other than 0, which covers both the end of the
			// rows and a database error.
			while(true){
			#line 114
				lv_fetch = new IPBValue[] { (IPBValue)(object)ll_action_id };
				// Each fetch writes into lv_fetch, and the value is copied back into ll_action_id
				// after the call returns.
				PBSQL.Fetch(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_req_action, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, lv_fetch);
				ll_action_id = (PBLong)(object)lv_fetch[0];
			#line 115
				if((PBBoolean)(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)){
			#line 2
					// j grows from 0, so ids are stored at positions 1, 2, 3 and onward, extending
					// the array by one each time.
					j = j+1;
			#line 118
					((PB.PBArray)array)[array.Extend((int)j)] = ll_action_id;
			#line 119
				} else {
			#line 116
					break;
			#line 117
					}
			#line 120
				}
			// The cursor is closed once the ids are buffered, before the second cursor is opened
			// on the same connection.
			PBSQL.Close(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_req_action);
			#line 123
			// An empty array skips the comment search, and cc keeps its initial value.
			if((PBBoolean)(PBSystemFunctions.UpperBound(array)>0)){
			#line 124
				j = 1;
			#line 1
				while(j <= PBSystemFunctions.UpperBound(array)){
			#line 125
					ll_action_id = (PBLong)((PB.PBArray)array)[j];
			#line 126
					ls_action_id = PBSystemFunctions.String(ll_action_id);
					// A new comment cursor is opened for each action. The action id is bound as a
					// string, only key classes 'A' and 'Y' are included, and rows come newest
					// key_time first.
					cur_action_comment = new DBCursor("__DBVARPrefix_c2", new string[] { "select comment_txt from sr_comments where key_code = ", " and key_class in ('A','Y')order by key_time desc " }, new IPBValue[] { (IPBValue)(object)ls_action_id }, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_action_comment);
			#line 129
					// Only one fetch is made, so each action contributes at most its latest
					// matching comment.
					lv_fetch = new IPBValue[] { (IPBValue)(object)cc };
					PBSQL.Fetch(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_action_comment, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_fetch);
					cc = (PBString)(object)lv_fetch[0];
			#line 130
					// The cursor is closed before the test so that it is not left open when the
					// loop exits early.
					PBSQL.Close(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).rtthis, cur_action_comment);
			#line 131
					// A null, empty or single-space comment counts as no comment, and the search
					// moves on to the next older action.
					if((PBBoolean)(!(PBSystemFunctions.IsNull(cc)|cc==""|cc==" "))){
			#line 132
						break;
			#line 133
						}
			#line 2
					// If no action gives a usable comment, the loop ends after the last action and
					// returns whatever cc holds at that point.
					j = j+1;
			#line 133
					}
			#line 134
				}
			#line 136
			return cc;
			#line 137
			}
			#line 1 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"
			#endregion
		}
	#line 139 "C:\DEVT\MERIT\BELNENOR\$pbexport$\u_rs_nvo_dwsrv_output.sru"
	#endregion

