/*
 * Checks whether a property number is still referenced by data in other tables. It opens a
 * connection with uf_connect_sys("CI") and runs its queries only when the returned status is 0. It
 * first reads the property's address counter, then counts matching rows in alias, association,
 * attribute, memo, notice and theme tables, in a fixed order. Each count overwrites ll_stubcount,
 * and every later query is guarded by ll_stubcount == 0, so the first nonzero count ends the
 * checks. Every query runs through the instance's transobj.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
	public partial class c__u_nvo_ci_portal : PBNonVisualObject
	{

		/// <summary>
		/// Returns the first nonzero count found across the reference checks, or 0 when none found
		/// any rows. It also returns 0 when the connection status is nonzero, because ll_stubcount
		/// starts at 0 and no query runs.
		/// </summary>
		[PBFunctionAttribute(@"uf_chk_prop_data_addr", PBModifier.None, PBFunctionType.Function)]
		public virtual PBLong uf_chk_prop_data_addr(PBLong property_no)
		{
			//******************************************************************
			//  Object     : uf_chk_prop_data_addr
			//  Description: Check for property and address table data
			//******************************************************************
			PBLong ll_stubcount=0;
			// Receives ws_status from the connection result; only 0 lets the queries run.
			PBLong ll_sqlcode=0;
			// Filled from nucaddress by the first query and used as the key for the 'Addr' side of
			// the association checks.
			PBLong ll_address_ctr=0;
			// The property number as a string, bound where association keys are compared on the
			// 'Pr' side.
			PBString ls_property_no=null;
			// The three status codes C, F and P are bound together in the attribute and memo
			// checks, so a row with any of them counts.
			PBString ls_status_c=null;
			PBString ls_status_f=null;
			PBString ls_status_p=null;
			// Set to null before use and bound twice into each date_ended filter. Because the
			// bound value is null, the trailing "is null" test holds for every row, so those
			// filters let all rows through.
			PBDate ld_effDateNull=null;
			IPBValue[] lv_result;
			c__db_connection_result lstr_properties=(c__db_connection_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)));
			// The clone of the connection result is what ws_status is read from on the next line.
			lstr_properties = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("CI")));
			ll_sqlcode = lstr_properties.ws_status;
			ls_status_c = new PBString("C");
			ls_status_f = new PBString("F");
			ls_status_p = new PBString("P");
			if ((bool)(ll_sqlcode == 0))
			{
				// Select Statement
				lv_result = new IPBValue[1]{ll_address_ctr};
				// Reads the property's address counter into the single output slot, which is cast
				// back to ll_address_ctr on the next line.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select address_ctr     from nucaddress    where property_no = ", @" "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
				ll_address_ctr = (PBLong)lv_result[0];
				ls_property_no = PBSystemFunctions.String(property_no);
				// Must run before the association queries bind ld_effDateNull, so that they
				// receive a null date.
				ld_effDateNull.SetNull();
				// Select Statement
				lv_result = new IPBValue[1]{ll_stubcount};
				// Counts aliases whose control type relates to 'Pr' or 'Addr', matched by table_no
				// equal to the property number. The address counter is not used here.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)on nucAlias.alias_type = nucAliasControl.alias_type    where (nucAliasControl.related_table = 'Pr' or nucAliasControl.related_table = 'Addr')   and nucAlias.table_no = ", @"    "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
				ll_stubcount = (PBLong)lv_result[0];
				// Each guarded block below repeats this pattern. For example, if this alias count
				// is 3, every later guard fails and 3 is returned unchanged.
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts associations whose first side is 'Pr' with key1 equal to the property
					// string, or 'Addr' with key1 equal to the address counter. Because of the
					// null date binding, ended associations are counted as well.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ", @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ", @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ", @" or ", @" is null)   "}, new IPBValue[4]{ls_property_no, ll_address_ctr, ld_effDateNull, ld_effDateNull}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[4]{ls_property_no, ll_address_ctr, ld_effDateNull, ld_effDateNull}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Same first-side match as the previous check, but counts only associations
					// whose date_effective is later than the server's current date.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ", @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ", @"))   and nucAssociation.date_effective > getdate ()   "}, new IPBValue[2]{ls_property_no, ll_address_ctr}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[2]{ls_property_no, ll_address_ctr}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Same as the key1 check, but on the second side (related_table2 and key2).
					// The GROUP BY produces one count per group rather than a single total, and
					// produces no row at all when nothing matches.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ", @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ", @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ", @" or ", @" is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}, new IPBValue[4]{ls_property_no, ll_address_ctr, ld_effDateNull, ld_effDateNull}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[4]{ls_property_no, ll_address_ctr, ld_effDateNull, ld_effDateNull}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Second-side match again, limited to associations whose date_effective is
					// later than the server's current date.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ", @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ", @"))   and nucAssociation.date_effective > getdate ()   "}, new IPBValue[2]{ls_property_no, ll_address_ctr}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[2]{ls_property_no, ll_address_ctr}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts attributes linked to 'Pr' or 'Addr' by table_no equal to the property
					// number, with status C, F or P.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAttribute (NOLOCK)   join nucAttributeControl (NOLOCK)on nucAttribute.attribute_type = nucAttributeControl.attribute_type    where (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr')   and nucAttribute.table_no = ", @"    and (nucAttribute.status = ", @" or nucAttribute.status = ", @" or nucAttribute.status = ", @")   "}, new IPBValue[4]{property_no, ls_status_c, ls_status_f, ls_status_p}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[4]{property_no, ls_status_c, ls_status_f, ls_status_p}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts memos with status C, F or P on the property. Only 'Pr' memo types
					// qualify here, not 'Addr'. The tables are joined in the WHERE clause rather
					// than with JOIN.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucMemo,nucMemoControl (NOLOCK)   Where nucMemo.memo_type = nucMemoControl.memo_type    and nucMemoControl.related_table = 'Pr'    and nucMemo.table_no = ", @"    and (nucMemo.status = ", @" or nucMemo.status = ", @" or nucMemo.status = ", @")   "}, new IPBValue[4]{property_no, ls_status_c, ls_status_f, ls_status_p}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[4]{property_no, ls_status_c, ls_status_f, ls_status_p}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts 'Rates' notice headers for the property. count(notice_code) skips
					// rows where notice_code is null.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select count (notice_code)    from notNoticeHeader (NOLOCK)   where notNoticeHeader.application_desc = 'Rates'    and notNoticeHeader.table_no = ", @" "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts 'nuctheme' associations whose key1 is the numeric property number and
					// which have no end date or an end date after the current date. The filters
					// sit in the inner join's ON clause, which has the same effect as placing them
					// in WHERE.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    and nucAssociationControl.related_table1 = 'nuctheme'    and nucAssociation.key1 = ", @"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Same nuctheme key1 match, limited to associations that take effect after the
					// current date.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    and nucAssociationControl.related_table1 = 'nuctheme'    and nucAssociation.key1 = ", @"    and nucAssociation.date_effective > getdate ()   "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Counts 'nuctheme' associations on the second side, where key2 is the
					// property number, that have not yet ended by the current date.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'nuctheme'    and nucAssociation.key2 = ", @"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
				if ((bool)(ll_stubcount == 0))
				{
					// Select Statement
					lv_result = new IPBValue[1]{ll_stubcount};
					// Last check: second-side nuctheme associations whose date_effective lies
					// after the current date.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'nuctheme'    and nucAssociation.key2 = ", @"    and nucAssociation.date_effective > getdate ()   "}, new IPBValue[1]{property_no}), new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}), new IPBValue[1]{property_no}, lv_result, new PBDataType[1]{PBDataType.Long}, transobj);
					ll_stubcount = (PBLong)lv_result[0];
				}
			}
			// Either the first nonzero count found or 0. Callers can treat 0 as "no referencing
			// data found".
			return ll_stubcount;
		}
	}
