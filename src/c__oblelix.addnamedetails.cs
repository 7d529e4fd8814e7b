/*
 * Appends one person's contact details as a new row across parallel instance arrays, all written
 * at one past the upper bound of istr_surname. Before storing, the supplied name type is checked
 * against sr_name_type: a description is swapped for its code, a known code is kept, and anything
 * else falls back to istr_def_ntype.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


			#region PowerBuilder Component Definition

			public  partial class c__oblelix : PBNonVisualObject
			{
			#endregion
			#region PowerBuilder instance variables
			#endregion
			#region PowerBuilder Properties
			#endregion

			#region PowerBuilder methods

			#region addnamedetails ( blank )
		[PBFunctionAttribute("addnamedetails", PBModifier.None, PBFunctionType.Subroutine)]
		public virtual void addnamedetails (PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_company, PBString a_email, PBString a_name_type, PBString a_fax, PBLong a_name_ctr, PBLong a_name_id, PBString a_responsible_code)
		{
			#region Locals
			PBLong ll_number = PBLong.DefaultValue;
			PBBoolean lb_found = PBBoolean.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;

			#endregion

			// Nothing is stored when every name and contact field is empty; fax, name type, ids
			// and responsible code are not tested, so a row holding only those is dropped.
			if ((bool)((a_surname==new PBString("") & a_given==new PBString("") & a_initials==new PBString("") & a_title==new PBString("") & a_phone==new PBString("") & a_work==new PBString("") & a_mobile==new PBString("") & a_company==new PBString("") & a_email==new PBString(""))))
			{
				return;
			}
			else
			{
				// The new row goes one past the surname array's upper bound, e.g. three stored
				// names give index 4; the other arrays are extended to that same index, keeping
				// them aligned.
				ll_number = PBSystemFunctions.UpperBound(istr_surname)+new PBInt(1);
				ls_desc = a_name_type;
			// An empty name type skips both lookups and is stored empty, not replaced by the
			// default.
			if (!(bool)(ls_desc!=new PBString("")))
			{
			}
			else
			{
				lb_found = new PBBoolean(false);
				IPBValue[] lv_type = new IPBValue[1];
				lv_type[0] = ls_type;
				// Treats the value as a description and fetches its code; SQLCode 0 means a match,
				// and that code replaces ls_desc.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select name_type     from sr_name_type    where type_desc = ",@" " }, new IPBValue[] {ls_desc}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {ls_desc}, lv_type, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_type = (PBString)lv_type[0];
			if (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0)))
			{
			}
			else
			{
				ls_desc = ls_type;
				lb_found = new PBBoolean(true);
			}
			if (!(bool)(lb_found==new PBBoolean(false)))
			{
			}
			else
			{
				IPBValue[] uArg2 = new IPBValue[1];
				uArg2[0] = ls_type;
				// Otherwise checks the value as a code; on success ls_desc keeps the caller's
				// value, since only the fetched description goes into ls_type.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select type_desc     from sr_name_type    where name_type = ",@" " }, new IPBValue[] {ls_desc}), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] {ls_desc}, uArg2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_type = (PBString)uArg2[0];
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode!=new PBInt(0)))
			{
				// Neither a description nor a code matched, so the default type is stored.
				ls_desc = istr_def_ntype;
			}
			}
			}
			((PBArray)istr_surname)[istr_surname.Extend(ll_number)] = a_surname;
			((PBArray)istr_given)[istr_given.Extend(ll_number)] = a_given;
			((PBArray)istr_init)[istr_init.Extend(ll_number)] = a_initials;
			((PBArray)istr_title)[istr_title.Extend(ll_number)] = a_title;
			((PBArray)istr_phone)[istr_phone.Extend(ll_number)] = a_phone;
			((PBArray)istr_work)[istr_work.Extend(ll_number)] = a_work;
			((PBArray)istr_mobile)[istr_mobile.Extend(ll_number)] = a_mobile;
			((PBArray)istr_company)[istr_company.Extend(ll_number)] = a_company;
			((PBArray)istr_email)[istr_email.Extend(ll_number)] = a_email;
			((PBArray)istr_name_type)[istr_name_type.Extend(ll_number)] = ls_desc;
			((PBArray)istr_fax)[istr_fax.Extend(ll_number)] = a_fax;
			((PBArray)il_name_id)[il_name_id.Extend(ll_number)] = a_name_id;
			((PBArray)il_name_ctr)[il_name_ctr.Extend(ll_number)] = a_name_ctr;
			((PBArray)istr_off_code)[istr_off_code.Extend(ll_number)] = a_responsible_code;
			return;
			}
		}

			#endregion

	#endregion
}
