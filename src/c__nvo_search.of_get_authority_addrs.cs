/*
 * Builds address search results from the property system for the current search terms. A dynamic
 * SQL query over av_prop_address, built from the trimmed term parts, collects matching parcel
 * numbers through a cursor on proptransobj. Each parcel's address row is then read, and parcels
 * already present in sr_new_address (checked through sqlca) are skipped. The rest become
 * search_details entries appended to ist_search_list.search_dets. The fields istr_property_sys,
 * istr_part1 to istr_part4, il_limit, proptransobj and ist_search_list are shared with the rest of
 * the class and must be set before the call.
 */
using System;


using System.Linq;


using Sybase.PowerBuilder;

using Sybase.PowerBuilder.Web;

using Sybase.PowerBuilder.DB;




    [PBGroup("nvo_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]

    public partial class c__nvo_search : PBNonVisualObject

    {




		#region Class Functions

		[PBFunction("of_get_authority_addrs")]
		public virtual void of_get_authority_addrs()
		{
			// Function of_get_authority_addrs():Return Type - void , Access Modifier - PUBLIC
			
			// Local Variables

			// Numeric Variables
			PBLong ll_row_count = PBLong.DefaultValue;
			PBLong ll_row_no = PBLong.DefaultValue;
			PBLong ll_sqlcode = PBLong.DefaultValue;
			PBLong ll_prop_no = PBLong.DefaultValue;
			PBUnboundedLongArray lla_prop_nos = new  PBUnboundedLongArray();
			PBLong ll_array_count = PBLong.DefaultValue;
			PBLong ll_prop_property_no = PBLong.DefaultValue;
			PBLong ll_prop_house_no = PBLong.DefaultValue;
			PBLong ll_new_prop_count = PBLong.DefaultValue;

			// String Variables
			PBString ls_result_type = PBString.DefaultValue;
			PBString ls_part1 = PBString.DefaultValue;
			PBString ls_part2 = PBString.DefaultValue;
			PBString ls_search = PBString.DefaultValue;
			PBString ls_property_no = PBString.DefaultValue;
			PBString ls_suffix = PBString.DefaultValue;
			PBString ls_part3 = PBString.DefaultValue;
			PBString ls_part4 = PBString.DefaultValue;
			PBString ls_prop_formatted_house_no = PBString.DefaultValue;
			PBString ls_prop_house_no = PBString.DefaultValue;
			PBString ls_prop_street_name = PBString.DefaultValue;
			PBString ls_prop_street_type_desc = PBString.DefaultValue;
			PBString ls_prop_suburb = PBString.DefaultValue;
			PBString ls_prop_postcode = PBString.DefaultValue;
			PBString ls_prop_desc = PBString.DefaultValue;

			// User-defined Variables
			c__search_details lstr_prop_search = (c__search_details) Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__search_details));


			// PowerScript
			// ==================================
			// nvo_search.of_get_authority_addrs()
			// ==================================
			DBCursor lc_mycursor = null;
			// Only the property system coded "V" is searched; any other value returns at once and
			// leaves the result list unchanged.
			if((bool)(istr_property_sys != new PBString("V")))
			{
				return;
			}
			// Every entry appended by this method carries this result type label.
			ls_result_type = new PBString("Property&Rating(Parcel) Address");
			ls_part1 = PBSystemFunctions.Trim(istr_part1);
			ls_part2 = PBSystemFunctions.Trim(istr_part2);
			ls_part3 = PBSystemFunctions.Trim(istr_part3);
			ls_part4 = PBSystemFunctions.Trim(istr_part4);
			ll_prop_no = PBSystemFunctions.Long(ls_part1);
			ls_search = PBSystemFunctions.Trim(PBSystemFunctions.Trim(ls_part2) + PBSystemFunctions.Trim(ls_part3));
			// The clause opened with "(" here is closed after both branches. For parts "12" and
			// "main" the final text is: where (parcel_number > 0 and (house_number = 12 or
			// house_end_number = 12) and Upper(street_name) like '%MAIN%').
			ls_search = new PBString("Select av_prop_address.parcel_number from av_prop_address where (");
			// A numeric first part is read as a house number and may be matched against either end
			// of a house range. Otherwise the first part alone is matched as a street name
			// fragment, and the second part is ignored.
			if((bool)PBSystemFunctions.IsNumber(ls_part1))
			{
				ls_search = ls_search  + new PBString("av_prop_address.parcel_number > 0 and (av_prop_address.house_number = ")  + ls_part1  + new PBString(" or av_prop_address.house_end_number = ")  + ls_part1  + new PBString(")");
				if((bool)(ls_part2 != new PBString("")))
				{
					// of_escape_quotes is applied before the value goes inside the quoted like
					// pattern, and Upper on both sides makes the match case-insensitive.
					ls_search = ls_search  + new PBString(" and Upper(av_prop_address.street_name) like '%")  + PBSystemFunctions.Upper(of_escape_quotes(ls_part2))  + new PBString("%'");
				}
			}
			else
			{
				ls_search = ls_search  + new PBString("av_prop_address.parcel_number > 0 and Upper(av_prop_address.street_name) like '%")  + PBSystemFunctions.Upper(of_escape_quotes(ls_part1))  + new PBString("%'") ;
			}

			ls_search += new PBString(")");
			
			// The statement is prepared on sqlsa against proptransobj, not sqlca, so the cursor
			// reads from the property database.
			lc_mycursor = new  Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis , c__traveller.GetCurrentApplication().sqlsa , ls_search.Value , proptransobj);
			if(lc_mycursor == null)
			{
				lc_mycursor = new  Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_lc_mycursor", c__traveller.GetCurrentApplication().sqlsa);
			}

			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis , lc_mycursor , new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_lc_mycursor"), null);
			ll_row_count = new PBInt(0);
			ll_sqlcode = new PBInt(0);
			// SQLCode 0 means a row was fetched; 100 (end of rows) or an error ends the loop. So
			// does the code 1 set when the limit is passed.
			while ((bool)(ll_sqlcode == new PBInt(0)))
			{

                Sybase.PowerBuilder.IPBValue[] __pbvar_param_list = new Sybase.PowerBuilder.IPBValue[1];
                __pbvar_param_list[0] = ll_prop_no;
                // Each fetch puts one parcel number into the parameter slot, which is then copied
                // back into ll_prop_no.
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), 
                    new PBDataType[] { PBDataType.Long }, 
                    __pbvar_param_list);
                ll_prop_no = (PBLong) __pbvar_param_list[0];
                ll_sqlcode = proptransobj.SQLCode;
				if((bool)(ll_sqlcode == new PBInt(0)))
				{
					ll_row_count += new PBInt(1);
					// The row that passes the limit is still stored before the loop stops. With
					// il_limit at 50, up to 51 parcel numbers are kept.
					if((bool)(ll_row_count > this.il_limit ))
					{
						ll_sqlcode = new PBInt(1);
					}

					((PBArray)lla_prop_nos)[lla_prop_nos.Extend((int) ll_row_count)] = ll_prop_no;
				}

			}

			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_mycursor);
			// UpperBound is 0 when nothing was fetched, so the second loop does not run.
			ll_array_count = PBSystemFunctions.UpperBound(lla_prop_nos);
			ll_row_no = new PBInt(0);
			while ((bool)(ll_row_no < ll_array_count))
			{
				// The counter is raised before use, because PowerBuilder arrays start at 1.
				ll_row_no = ll_row_no  + new PBInt(1);
				ll_prop_property_no = lla_prop_nos[ll_row_no];
				ls_prop_formatted_house_no = new PBString("");
				ls_prop_house_no = new PBString("");
			
                // The output slots follow the select's column order: house_number,
                // formatted_house_number, parcel_number, street_name, street_type_desc, suburb,
                // postcode.
                Sybase.PowerBuilder.IPBValue[] __pbvar_param_list = new Sybase.PowerBuilder.IPBValue[7];
                __pbvar_param_list[0] = ll_prop_house_no;
				__pbvar_param_list[1] = ls_prop_formatted_house_no;
				__pbvar_param_list[2] = ll_prop_property_no;
				__pbvar_param_list[3] = ls_prop_street_name;
				__pbvar_param_list[4] = ls_prop_street_type_desc;
				__pbvar_param_list[5] = ls_prop_suburb;
				__pbvar_param_list[6] = ls_prop_postcode;
                // A singleton select on proptransobj reads the address row for one parcel number.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select house_number,formatted_house_number,parcel_number,street_name,street_type_desc,suburb,postcode " +
                    "    from av_prop_address   " +
                    " where parcel_number = "," " }, new Sybase.PowerBuilder.IPBValue[] { ll_prop_property_no, }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { ll_prop_property_no, }, __pbvar_param_list, 
                    new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);
                ll_prop_house_no = (PBLong) __pbvar_param_list[0];
				ls_prop_formatted_house_no = (PBString) __pbvar_param_list[1];
				ll_prop_property_no = (PBLong) __pbvar_param_list[2];
				ls_prop_street_name = (PBString) __pbvar_param_list[3];
				ls_prop_street_type_desc = (PBString) __pbvar_param_list[4];
				ls_prop_suburb = (PBString) __pbvar_param_list[5];
				ls_prop_postcode = (PBString) __pbvar_param_list[6];
				ll_sqlcode = proptransobj.SQLCode;
				// Any nonzero code here ends the whole method. Entries already appended stay, and
				// later parcels are not processed.
				if((bool)(ll_sqlcode != new PBInt(0)))
				{
					return;
				}

				// The parcel number as a string is the key for the sr_new_address check. A null is
				// turned into an empty string.
				ls_suffix = PBSystemFunctions.String(ll_prop_property_no);
				if((bool)PBSystemFunctions.IsNull(ls_suffix))
				{
					ls_suffix = new PBString("");
				}

				
                Sybase.PowerBuilder.IPBValue[] __pbvar_param_list2 = new Sybase.PowerBuilder.IPBValue[1];
                __pbvar_param_list2[0] = ls_property_no;
                // This lookup runs on sqlca, the application's main transaction, not on the
                // property connection.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select property_no " +
                    "    from sr_new_address   " +
                    " where property_no = ","    " }, new Sybase.PowerBuilder.IPBValue[] { ls_suffix, }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_suffix, }, __pbvar_param_list2, 
                    new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                ls_property_no = (PBString) __pbvar_param_list2[0];
				ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// A row found in sr_new_address means the parcel is already known there, so it is
				// left out of the results.
				if((bool)(ll_sqlcode == new PBInt(0)))
				{
					continue;
				}

				// Each nullable address part is set to an empty string, because concatenating a
				// null would make the whole description null.
				ls_prop_house_no = PBSystemFunctions.String(ll_prop_house_no);
				if((bool)PBSystemFunctions.IsNull(ls_prop_house_no))
				{
					ls_prop_house_no = new PBString("");
				}

				if((bool)PBSystemFunctions.IsNull(ls_prop_formatted_house_no))
				{
					ls_prop_formatted_house_no = new PBString("");
				}

				// The formatted house number is cut to its first 25 characters before it is
				// compared with the plain house number.
				ls_prop_formatted_house_no = PBSystemFunctions.Mid(ls_prop_formatted_house_no, new PBInt(1), new PBInt(25));
				if((bool)PBSystemFunctions.IsNull(ls_prop_street_name))
				{
					ls_prop_street_name = new PBString("");
				}

				if((bool)PBSystemFunctions.IsNull(ls_prop_suburb))
				{
					ls_prop_suburb = new PBString("");
				}

				if((bool)PBSystemFunctions.IsNull(ls_prop_street_type_desc))
				{
					ls_prop_street_type_desc = new PBString("");
				}

				if((bool)PBSystemFunctions.IsNull(ls_prop_postcode))
				{
					ls_prop_postcode = new PBString("");
				}

				lstr_prop_search.key_id = PBSystemFunctions.String(ll_prop_property_no);
				lstr_prop_search.result_type = ls_result_type;
				lstr_prop_search.result_code = new PBString("praddress");
				// If the two house numbers match, either can be used. Otherwise a non-empty
				// formatted number is preferred. For example, house 12 formatted "12A" gives
				// "12A", and house 12 formatted "" gives "12".
				if((bool)(ls_prop_house_no == ls_prop_formatted_house_no))
				{
					ls_prop_desc = ls_prop_house_no;
				}
				else
				{
					if((bool)(ls_prop_formatted_house_no != new PBString("")))
					{
						ls_prop_desc = ls_prop_formatted_house_no;
					}
					else
					{
						ls_prop_desc = ls_prop_house_no;
					}

				}

				// The parts are joined with spaces and trimmed at each step, so empty parts add no
				// gaps. House "12", street "MAIN", type "" and suburb "TOWN" give "12 MAIN TOWN".
				// The postcode is not part of the description.
				ls_prop_desc = PBSystemFunctions.Trim(ls_prop_desc + new PBString(" ") + ls_prop_street_name);
				ls_prop_desc = PBSystemFunctions.Trim(ls_prop_desc + new PBString(" ") + ls_prop_street_type_desc);
				ls_prop_desc = PBSystemFunctions.Trim(ls_prop_desc + new PBString(" ") + ls_prop_suburb);
				// ll_sqlcode is reused here to hold the description length, which is capped at 100
				// characters.
				ll_sqlcode = PBSystemFunctions.Len(ls_prop_desc);
				if((bool)(ll_sqlcode > new PBInt(100)))
				{
					ls_prop_desc = PBSystemFunctions.Mid(ls_prop_desc, new PBInt(1), new PBInt(100));
				}

				// The description is stored base64-encoded by f_encode_base64_string.
				lstr_prop_search.description = c__f_encode_base64_string.f_encode_base64_string(ls_prop_desc);
				// The new entry goes one slot past the list's current upper bound, so results from
				// other searches already in the list are kept.
				ll_new_prop_count = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
				ll_new_prop_count += new PBInt(1);
				((PBArray)ist_search_list.search_dets)[ist_search_list.search_dets.Extend((int) ll_new_prop_count)] = PBSystemFunctions.PBClone(lstr_prop_search);
			}

		}

		#endregion

	}

