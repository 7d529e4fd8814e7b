/*
 * Builds a one-line contact label for a customer id. It reads surname, first name, title, three
 * phone fields and email through the object's transaction and replaces null values with empty
 * strings. It then keeps the first non-empty phone, checking main, then work, then mobile. It
 * joins title, first name, surname and that phone into one trimmed string of at most 500
 * characters. The seven query results come back through an array of value slots and are copied
 * into locals by index after the select.
 */
using System;
using System.ComponentModel;
using PB = global::Sybase.PowerBuilder;
using PBWEB = global::Sybase.PowerBuilder.Web;
using System.Security.Cryptography;
using Sybase.PowerBuilder;


[PB.PBGroup("nvo_search", PB.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_search : PB.PBNonVisualObject
{

/// <summary>
/// Returns a label such as "Mr John Smith (Telephone: 555 1234)", or just the name part when all
/// three phone fields are empty or null.
/// </summary>
[PB.PBFunction("of_get_magiq_phone_no", PB.PBModifier.None, PB.PBFunctionType.Function)]
	public virtual PB.PBString of_get_magiq_phone_no(PB.PBLong a_key_id)
	{
		PB.PBLong local_a = PB.PBLong.DefaultValue;
		PB.PBLong local_rtl = PB.PBLong.DefaultValue;
		PB.PBString local_return = PB.PBString.DefaultValue;
		PB.PBString local_details = PB.PBString.DefaultValue;
		PB.PBString local_email = PB.PBString.DefaultValue;
		PB.PBString local_num = PB.PBString.DefaultValue;
		PB.PBString local_work = PB.PBString.DefaultValue;
		PB.PBString local_mobile = PB.PBString.DefaultValue;
		PB.PBString local_text = PB.PBString.DefaultValue;
		PB.PBString local_fname = PB.PBString.DefaultValue;
		PB.PBString local_surname = PB.PBString.DefaultValue;
		PB.PBString local_title = PB.PBString.DefaultValue;
		PB.PBString local_msg = PB.PBString.DefaultValue;
		PB.PBString local_ref = PB.PBString.DefaultValue;
		PB.PBBoolean local_got_num = PB.PBBoolean.DefaultValue;

		local_a = a_key_id;
        PB.IPBValue[] inp_param_vals = new PB.IPBValue[7]
                                           {
                                           	local_surname,
											local_fname,
											local_title,
											local_num,
											local_work,
											local_mobile,
											local_email
                                           };
		IntPtr rtthis = PB.Web.PBSession.CurrentSession.rtthis;
		// The statement text is split around the customer id, which is passed as a bound parameter
		// and not spliced into the SQL text.
		string[] select_str = new string[2]
		{
			"select surname,first_name,title,phone,work_phone,mobile_phone,email     from vn_view_merit_customers    where customer_id = ",
			"    "
		};
		PB.IPBValue[] sel_param_vals = new PB.IPBValue[1]
					   {
						  local_a
					   };
		PB.DB.DBStatement dBStatement = new PB.DB.DBStatement(select_str, sel_param_vals);
		PB.DB.DBStatement dBStatement2 = new PB.DB.DBStatement(dBStatement, new PB.DB.DBOutputVarInfo[7]
			{
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false),
				new PB.DB.DBOutputVarInfo(false)
			});
		PB.IPBValue[] parameters = new PB.IPBValue[1]
			  {
				 local_a
			  };
		PB.IPBValue[] inp_var_vals = inp_param_vals;
		PB.PBDataType[] out_var_types = new PB.PBDataType[7]
										{
											PB.PBDataType.String,
											PB.PBDataType.String,
											PB.PBDataType.String,
											PB.PBDataType.String,
											PB.PBDataType.String,
											PB.PBDataType.String,
											PB.PBDataType.String
										};
		// After the call, the fetched columns are read from inp_param_vals, so the locals are
		// rebound from that array below.
		PB.DB.PBSQL.Select(rtthis, dBStatement2, parameters, inp_var_vals, out_var_types, this.proptransobj);
		local_surname = (PB.PBString) inp_param_vals[0];
		local_fname = (PB.PBString) inp_param_vals[1];
		local_title = (PB.PBString) inp_param_vals[2];
		local_num = (PB.PBString) inp_param_vals[3];
		local_work = (PB.PBString) inp_param_vals[4];
		local_mobile = (PB.PBString) inp_param_vals[5];
		local_email = (PB.PBString) inp_param_vals[6];
		local_rtl = this.proptransobj.SQLCode;
		// Only surname and first name are trimmed. Title and phone values keep their inner and
		// edge spacing, apart from the final Trim of the whole label.
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_surname))
		{
			local_surname = new PB.PBString("");
		}
		else
		{
			local_surname = PB.PBSystemFunctions.Trim(local_surname);
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_fname))
		{
			local_fname = new PB.PBString("");
		}
		else
		{
			local_fname = PB.PBSystemFunctions.Trim(local_fname);
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_num))
		{
			local_num = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_work))
		{
			local_work = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_mobile))
		{
			local_mobile = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_details))
		{
			local_details = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_text))
		{
			local_text = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_email))
		{
			local_email = new PB.PBString("");
		}
		if ((bool) PB.PBSystemFunctions.IsNull((PB.PBAny) local_title))
		{
			local_title = new PB.PBString("");
		}
		local_got_num = new PB.PBBoolean(false);
		// Only one phone is shown, chosen in a fixed order. For example, with an empty main
		// number, work "0200" and mobile "0400", the got-num flag stays false here, the work
		// branch sets msg to " (Work Phone: 0200)", and the mobile branch is skipped.
		if ((bool) (local_num != new PB.PBString("")))
		{
			local_msg = new PB.PBString(" (Telephone: ") + local_num + new PB.PBString(")");
			local_got_num = new PB.PBBoolean(true);
		}
		if ((bool) (local_got_num == new PB.PBBoolean(false)))
		{
			if ((bool) (local_work != new PB.PBString("")))
			{
				local_msg = new PB.PBString(" (Work Phone: ") + local_work + new PB.PBString(")");
				local_got_num = new PB.PBBoolean(true);
			}
		}
		if ((bool) (local_got_num == new PB.PBBoolean(false)))
		{
			if ((bool) (local_mobile != new PB.PBString("")))
			{
				local_msg = new PB.PBString(" (Mobile: ") + local_mobile + new PB.PBString(")");
				local_got_num = new PB.PBBoolean(true);
			}
		}
		local_return = new PB.PBString("");
		// Trim removes only the edge spaces left by empty parts. An empty title gives "John
		// Smith", but an empty first name still leaves a double space, as in "Mr  Smith".
		local_ref = PB.PBSystemFunctions.Trim(local_title + new PB.PBString(" ") + local_fname + new PB.PBString(" ") + local_surname + local_msg);
		local_return += local_ref;
		local_rtl = PB.PBSystemFunctions.Len(local_return);
		// Mid counts from position 1, so a 620-character label keeps characters 1 to 500 and may
		// cut through the phone text.
		if ((bool) (local_rtl > (PB.PBLong) 500))
		{
			local_return = PB.PBSystemFunctions.Mid(local_return, (PB.PBLong) 1, (PB.PBLong) 500);
		}
		return local_return;
	}



}
