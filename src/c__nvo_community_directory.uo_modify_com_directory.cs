/*
 * Creates a pending copy of an existing community directory listing. It finds the row in
 * sr_cd_list_det by the guid passed in and reads all forty of its columns into local variables. If
 * that lookup succeeds, it inserts the same values, in the same column order, into sr_cd_raw_det,
 * setting cd_status to "PENDING" and finalised_ind to "N". The insert is committed if it succeeds
 * and rolled back if it fails. Every statement runs on the application's shared sqlca transaction,
 * so SQLCode is checked right after each one, before any later statement can replace it.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_community_directory : PBNonVisualObject
{
	#region Functions
	/// <summary>
	/// Returns a c__ws_result whose ws_status is 0 on success, or -1 with ws_message set when the
	/// listing is not found or the insert fails.
	/// </summary>
	[PBFunction("uo_modify_com_directory")]
	public virtual c__ws_result uo_modify_com_directory(PBString com_dir_guid)
	{
		// This holds the service_amt column, the only decimal among the forty values, at index 27
		// of the output and value arrays.
		PBDecimal l__rank = new PBDecimal(new decimal(0),2);
		PBString l__finalised_ind = PBString.DefaultValue;
		PBString l__free_ind = PBString.DefaultValue;
		PBString l__cd_ldet_guid = PBString.DefaultValue;
		PBString l__list_desc = PBString.DefaultValue;
		PBString l__hrs_of_op = PBString.DefaultValue;
		PBString l__org_name = PBString.DefaultValue;
		PBString l__service_name = PBString.DefaultValue;
		PBString l__organise_type = PBString.DefaultValue;
		PBString l__audience_type = PBString.DefaultValue;
		PBString l__loc_addr_txt = PBString.DefaultValue;
		PBString l__loc_loc_code = PBString.DefaultValue;
		PBString l__po_addr_ind = PBString.DefaultValue;
		PBString l__po_addr_txt = PBString.DefaultValue;
		PBString l__meet_addr_ind = PBString.DefaultValue;
		PBString l__meet_addr_txt = PBString.DefaultValue;
		PBString l__contact_name = PBString.DefaultValue;
		PBString l__position_txt = PBString.DefaultValue;
		PBString l__email_addr = PBString.DefaultValue;
		PBString l__phone_no = PBString.DefaultValue;
		PBString l__mobile_no = PBString.DefaultValue;
		PBString l__fax_no = PBString.DefaultValue;
		PBString l__service_area = PBString.DefaultValue;
		PBString l__website_txt = PBString.DefaultValue;
		PBString l__facebook_txt = PBString.DefaultValue;
		PBString l__twitter_txt = PBString.DefaultValue;
		PBString l__portal_id = PBString.DefaultValue;
		PBString l__service_cost_desc = PBString.DefaultValue;
		PBString l__referral_desc = PBString.DefaultValue;
		PBString l__eligibility_desc = PBString.DefaultValue;
		PBString l__waiting_list_ind = PBString.DefaultValue;
		PBString l__volunteer_op_ind = PBString.DefaultValue;
		PBString l__wchair_acc_ind = PBString.DefaultValue;
		PBString l__pub_tran_acc_ind = PBString.DefaultValue;
		PBString l__affiliate_txt = PBString.DefaultValue;
		PBString l__agm_desc = PBString.DefaultValue;
		PBString l__more_info_desc = PBString.DefaultValue;
		PBString l__comment_txt = PBString.DefaultValue;
		PBString l__involvement = PBString.DefaultValue;
		PBString l__status = PBString.DefaultValue;
		PBString l__rtn = PBString.DefaultValue;
		c__ws_result lnvo_result;
		// The result object comes from the session rather than from new, and every branch below
		// sets ws_status on it before it is returned.
		lnvo_result = (c__ws_result) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		
		// modifies an approved community directory listing.
		
		// set the initial status 
		l__status = "PENDING";
		// The select below overwrites these values from the stored row, and they are set again
		// just before the insert.
		l__finalised_ind = "N";
		//
		// check to see if the guid exist
		//
		
		IPBValue[] l__outputs = new IPBValue[] { l__cd_ldet_guid, l__org_name, l__service_name, l__organise_type, l__audience_type, l__list_desc, 
			l__hrs_of_op, l__loc_addr_txt, l__loc_loc_code, l__po_addr_ind, l__po_addr_txt, l__meet_addr_ind, l__meet_addr_txt, 
			l__status, l__finalised_ind, l__website_txt, l__facebook_txt, l__twitter_txt, l__portal_id, l__contact_name, l__position_txt, 
			l__email_addr, l__phone_no, l__mobile_no, l__fax_no, l__service_area, l__free_ind, l__rank, l__service_cost_desc, 
			l__referral_desc, l__eligibility_desc, l__waiting_list_ind, l__volunteer_op_ind, l__wchair_acc_ind, l__pub_tran_acc_ind, 
			l__affiliate_txt, l__agm_desc, l__more_info_desc, l__comment_txt, l__involvement };
		
		// The count of 40 must equal the number of entries in l__outputs and in the select list,
		// or values would land in the wrong variables.
		DBOutputVarInfo[] l__output_info = new DBOutputVarInfo[40];
		PBDataType[] l__output_types = new PBDataType[40];
		for (int l__idx = 0; l__idx < 40; l__idx++)
		{
			l__output_info[l__idx] = new DBOutputVarInfo(false);
			l__output_types[l__idx] = PBDataType.String;
		}
		// Index 27 lines up with service_amt in the select list, so that slot is declared Decimal
		// to match l__rank. All the other slots are strings.
		l__output_types[27] = PBDataType.Decimal;
		
		// The statement text is split into two parts, with com_dir_guid bound between them. The
		// guid is sent as a bound value instead of being joined into the SQL text.
		DBStatement l__select = new DBStatement(
			new string[] { @"select cd_ldet_guid,   organise_name,   service_name,   organise_type,   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement     from sr_cd_list_det    where cd_ldet_guid = ", " " },
			new IPBValue[] { com_dir_guid });
		// The fetched values are written into l__outputs, and the result of the query is left in
		// the shared sqlca's SQLCode.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(l__select, l__output_info), new IPBValue[] { com_dir_guid }, 
			l__outputs, l__output_types, c__traveller.GetCurrentApplication().sqlca);
		
		// The values are read back from the array by position, in the same order as the select
		// list, so that each variable holds its fetched column.
		l__cd_ldet_guid = (PBString)l__outputs[0];
		l__org_name = (PBString)l__outputs[1];
		l__service_name = (PBString)l__outputs[2];
		l__organise_type = (PBString)l__outputs[3];
		l__audience_type = (PBString)l__outputs[4];
		l__list_desc = (PBString)l__outputs[5];
		l__hrs_of_op = (PBString)l__outputs[6];
		l__loc_addr_txt = (PBString)l__outputs[7];
		l__loc_loc_code = (PBString)l__outputs[8];
		l__po_addr_ind = (PBString)l__outputs[9];
		l__po_addr_txt = (PBString)l__outputs[10];
		l__meet_addr_ind = (PBString)l__outputs[11];
		l__meet_addr_txt = (PBString)l__outputs[12];
		l__status = (PBString)l__outputs[13];
		l__finalised_ind = (PBString)l__outputs[14];
		l__website_txt = (PBString)l__outputs[15];
		l__facebook_txt = (PBString)l__outputs[16];
		l__twitter_txt = (PBString)l__outputs[17];
		l__portal_id = (PBString)l__outputs[18];
		l__contact_name = (PBString)l__outputs[19];
		l__position_txt = (PBString)l__outputs[20];
		l__email_addr = (PBString)l__outputs[21];
		l__phone_no = (PBString)l__outputs[22];
		l__mobile_no = (PBString)l__outputs[23];
		l__fax_no = (PBString)l__outputs[24];
		l__service_area = (PBString)l__outputs[25];
		l__free_ind = (PBString)l__outputs[26];
		l__rank = (PBDecimal)l__outputs[27];
		l__service_cost_desc = (PBString)l__outputs[28];
		l__referral_desc = (PBString)l__outputs[29];
		l__eligibility_desc = (PBString)l__outputs[30];
		l__waiting_list_ind = (PBString)l__outputs[31];
		l__volunteer_op_ind = (PBString)l__outputs[32];
		l__wchair_acc_ind = (PBString)l__outputs[33];
		l__pub_tran_acc_ind = (PBString)l__outputs[34];
		l__affiliate_txt = (PBString)l__outputs[35];
		l__agm_desc = (PBString)l__outputs[36];
		l__more_info_desc = (PBString)l__outputs[37];
		l__comment_txt = (PBString)l__outputs[38];
		l__involvement = (PBString)l__outputs[39];
		
		// A SQLCode of 0 means the row was fetched. Any other code, whether for no row or for an
		// error, goes to the else branch and nothing is inserted.
		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
		{
			
			//
			// insert the record given.
			//
			string[] l__insert_parts = new string[41];
			// The 41 parts wrap the 40 bound values: this opening text, then 39 comma separators,
			// then a closing parenthesis. For example, the text is built as parts[0] + v0 +
			// parts[1] + v1 and so on, up to v39 + parts[40].
			l__insert_parts[0] = @"insert into sr_cd_raw_det (cd_ldet_guid,   organise_name,   service_name,   organise_type,   audience_type,   list_desc,   hrs_of_op,   loc_addr_txt,   loc_loc_code,   po_addr_ind,   po_addr_txt,   meet_addr_ind,   meet_addr_txt,   cd_status,   finalised_ind,   website_txt,   facebook_txt,   twitter_txt,   portal_id,   contact_name,   position_txt,   email_addr,   phone_no,   mobile_no,   fax_no,   service_area,   free_ind,   service_amt,   service_cost_desc,   referral_desc,   eligibility_desc,   waiting_list_ind,   volunteer_op_ind,   wchair_acc_ind,   pub_tran_acc_ind,   affiliate_txt,   agm_desc,   more_info_desc,   comment_txt,   involvement)   values (";
			for (int l__idx = 1; l__idx < 40; l__idx++)
			{
				l__insert_parts[l__idx] = ",   ";
			}
			l__insert_parts[40] = ")";
			
			// Same values and order as the fetch, so the pending row copies the listing field for
			// field, except cd_status and finalised_ind, which take the initial pending values.
			l__status = "PENDING";
			l__finalised_ind = "N";
			// The order of these values must match the insert column list exactly, because they
			// are bound by position.
			IPBValue[] l__values = new IPBValue[] { l__cd_ldet_guid, l__org_name, l__service_name, l__organise_type, l__audience_type, l__list_desc, 
				l__hrs_of_op, l__loc_addr_txt, l__loc_loc_code, l__po_addr_ind, l__po_addr_txt, l__meet_addr_ind, l__meet_addr_txt, 
				l__status, l__finalised_ind, l__website_txt, l__facebook_txt, l__twitter_txt, l__portal_id, l__contact_name, l__position_txt, 
				l__email_addr, l__phone_no, l__mobile_no, l__fax_no, l__service_area, l__free_ind, l__rank, l__service_cost_desc, 
				l__referral_desc, l__eligibility_desc, l__waiting_list_ind, l__volunteer_op_ind, l__wchair_acc_ind, l__pub_tran_acc_ind, 
				l__affiliate_txt, l__agm_desc, l__more_info_desc, l__comment_txt, l__involvement };
			
			// l__values is passed both to build the statement and as its bound inputs, so the same
			// list supplies every value.
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(l__insert_parts, l__values), l__values, 
				c__traveller.GetCurrentApplication().sqlca);
			
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				// The commit happens only after the insert has reported success, so a failed
				// insert is never committed.
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lnvo_result.ws_status = (PBLong)new PBInt(0);
			}
			else
			{
				// The error text is saved before Rollback, because Rollback runs on the same sqlca
				// and can replace its error details.
				l__rtn = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lnvo_result.ws_status = (PBLong)new PBInt(-1);
				lnvo_result.ws_message = l__rtn;
			}
			
		}
		else
		{
			// When the lookup fails, the method reports that the listing does not exist and makes
			// no insert, commit or rollback.
			lnvo_result.ws_status = (PBLong)new PBInt(-1);
			lnvo_result.ws_message = new PBString("Error - Community Directory Listing doesn\'t exist");
		}
		
		
		// ws_message is set only on failure. On success the caller can rely on ws_status alone.
		return lnvo_result;
	}
	#endregion
}
