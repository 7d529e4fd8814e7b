/*
 * Looks up property and address records with embedded SQL run through PowerBuilder's PBSQL.Select
 * and returns one value per call. of_chk_address_exists searches sr_new_address on the
 * application's sqlca transaction and returns a matching address_id. of_get_assess_no and
 * of_get_proclaim_legal_desc both query through the proptransobj transaction. Only
 * of_get_assess_no calls of_connect_prop_sys first, so of_get_proclaim_legal_desc relies on
 * proptransobj already being usable when it is called. In every query the values array lists the
 * parameters in the same order as the gaps between the SQL fragments, and the single fetched
 * column comes back through the first slot of l_outputs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns the address_id of the first sr_new_address row whose house number matches exactly
	/// and whose suffix, street, type and locality match ignoring case. Which key column is used
	/// depends on a_prop_sys.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_chk_address_exists", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBLong of_chk_address_exists(Sybase.PowerBuilder.PBString a_house_no, Sybase.PowerBuilder.PBString a_suffix, Sybase.PowerBuilder.PBString a_street, Sybase.PowerBuilder.PBString a_type, Sybase.PowerBuilder.PBString a_locality, Sybase.PowerBuilder.PBString a_propno, Sybase.PowerBuilder.PBLong a_address_ctr, Sybase.PowerBuilder.PBString a_prop_sys)
	{
		Sybase.PowerBuilder.PBLong l_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_street = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_propno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_prop_sys = Sybase.PowerBuilder.PBString.DefaultValue;
		l_house_no = a_house_no;
		l_suffix = a_suffix;
		l_street = a_street;
		l_type = a_type;
		l_locality = a_locality;
		l_propno = a_propno;
		l_address_id = a_address_ctr;
		l_prop_sys = a_prop_sys;
		l_ret = 0;
		// This comparison is case-sensitive, unlike the Upper call in of_get_assess_no. Only "P"
		// keys the search on address_ctr. Any other code, including "p", falls through to the
		// property_no branch.
		if ((bool)(l_prop_sys == new Sybase.PowerBuilder.PBString("P")))
		{
			// l_outputs is seeded with l_ret, which is 0 at this point. The fetched address_id is
			// written into this slot and read back once the select has run.
			Sybase.PowerBuilder.IPBValue[] l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_ret };
			Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select top 1 address_id     from sr_new_address    where address_ctr = ", "    and house_number = ", "    and upper (house_no_suffix)= upper (", ")   and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" },
					new Sybase.PowerBuilder.IPBValue[] { l_address_id, l_house_no, l_suffix, l_street, l_type, l_locality }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
			// This query runs on the application's sqlca rather than proptransobj. There are seven
			// fragments and six values: address_ctr, house number, suffix, street, type and
			// locality, in that order.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, new Sybase.PowerBuilder.IPBValue[] { l_address_id, l_house_no, l_suffix, l_street, l_type, l_locality }, l_outputs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			l_ret = (Sybase.PowerBuilder.PBLong)l_outputs[0];
		}
		else
		{
			// This branch is the same search, but keyed on the property_no string. a_address_ctr
			// is not used here.
			Sybase.PowerBuilder.IPBValue[] l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_ret };
			Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(
				new Sybase.PowerBuilder.DB.DBStatement(
					new string[] { "select top 1 address_id     from sr_new_address    where property_no = ", "    and house_number = ", "    and upper (house_no_suffix)= upper (", ")   and upper (street_name)= upper (", ")   and upper (type_name)= upper (", ")   and upper (locality_name)= upper (", ")" },
					new Sybase.PowerBuilder.IPBValue[] { l_propno, l_house_no, l_suffix, l_street, l_type, l_locality }),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, new Sybase.PowerBuilder.IPBValue[] { l_propno, l_house_no, l_suffix, l_street, l_type, l_locality }, l_outputs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
			l_ret = (Sybase.PowerBuilder.PBLong)l_outputs[0];
		}
		return l_ret;
	}

	/// <summary>
	/// Returns an assessment number as text for a property number in one of two property systems.
	/// It connects through of_connect_prop_sys before any query runs.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_assess_no", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_get_assess_no(Sybase.PowerBuilder.PBString property_no, Sybase.PowerBuilder.PBString property_system)
	{
		Sybase.PowerBuilder.PBLong l_ret = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_Pclid = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_assess = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString _assess = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_prop_sys_U = Sybase.PowerBuilder.PBString.DefaultValue;
		c__db_connection_result l_db_results = (c__db_connection_result)((PBSessionBase.GetCurrentSession() as IPBSession).CreateInstance(typeof(c__db_connection_result)));
		// When the cloned connection result has a nonzero ws_status, no query runs and _assess is
		// returned with its default value.
		l_db_results = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_connect_prop_sys());
		l_ret = l_db_results.ws_status;
		if ((bool)(l_ret == (Sybase.PowerBuilder.PBLong)0))
		{
			// Upper lets "p" and "v" select a branch. Any other code leaves _assess at its
			// default.
			l_prop_sys_U = Sybase.PowerBuilder.PBSystemFunctions.Upper(property_system);
			if ((bool)(l_prop_sys_U == new Sybase.PowerBuilder.PBString("P")))
			{
				Sybase.PowerBuilder.IPBValue[] l_outputs = new Sybase.PowerBuilder.IPBValue[] { _assess };
				Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(
						new string[] { "select assessment_no     from nucproperty    WHERE property_no = ", " " },
						new Sybase.PowerBuilder.IPBValue[] { property_no }),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, new Sybase.PowerBuilder.IPBValue[] { property_no }, l_outputs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, proptransobj);
				_assess = (Sybase.PowerBuilder.PBString)l_outputs[0];
				// A nonzero SQLCode covers both an error and the no-row case (100). Either way the
				// result becomes an empty string rather than a stale output.
				if ((bool)(proptransobj.SQLCode != (Sybase.PowerBuilder.PBLong)0))
				{
					_assess = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(_assess))
				{
					_assess = new Sybase.PowerBuilder.PBString("");
				}
			}
			else if ((bool)(l_prop_sys_U == new Sybase.PowerBuilder.PBString("V")))
			{
				// The "V" system keys auprparc by a numeric pcl_num, so property_no must parse as
				// a number. For example "12A" returns early with the default _assess and never
				// queries.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNumber(property_no))
				{
					l_Pclid = Sybase.PowerBuilder.PBSystemFunctions.Long(property_no);
				}
				else
				{
					return _assess;
				}
				Sybase.PowerBuilder.IPBValue[] l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_assess };
				Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(
						new string[] { "select ass_num     from auprparc    WHERE pcl_num = ", " " },
						new Sybase.PowerBuilder.IPBValue[] { l_Pclid }),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, new Sybase.PowerBuilder.IPBValue[] { l_Pclid }, l_outputs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.Long }, proptransobj);
				l_assess = (Sybase.PowerBuilder.PBLong)l_outputs[0];
				if ((bool)(proptransobj.SQLCode != (Sybase.PowerBuilder.PBLong)0))
				{
					l_assess = 0;
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_assess))
				{
					l_assess = 0;
				}
				// Only a positive number is converted. For example ass_num 4521 gives "4521",
				// while 0 or a negative value gives "".
				if ((bool)(l_assess > (0)))
				{
					_assess = Sybase.PowerBuilder.PBSystemFunctions.String(l_assess);
				}
				else
				{
					_assess = new Sybase.PowerBuilder.PBString("");
				}
			}
		}
		return _assess;
	}

	/// <summary>
	/// Fetches a legal description for a property by calling the database function
	/// dbo.funnucPropLegalDesc on proptransobj.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_get_proclaim_legal_desc", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString of_get_proclaim_legal_desc(Sybase.PowerBuilder.PBString a_property_no)
	{
		Sybase.PowerBuilder.PBInt l_count = Sybase.PowerBuilder.PBInt.DefaultValue;
		Sybase.PowerBuilder.PBString l_list = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_legal_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime l_now = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		l_property_no = a_property_no;
		// The function always receives a count of 1, the list string "~" and the current timestamp
		// alongside the property number. These are passed in that parameter order.
		l_count = 1;
		l_list = "~";
		// Today's date and the current time are combined into one DateTime, so the function gets a
		// full timestamp rather than a date alone.
		l_now = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
		Sybase.PowerBuilder.IPBValue[] l_outputs = new Sybase.PowerBuilder.IPBValue[] { l_legal_desc };
		// The scalar function is selected from dbo.sysfiles filtered to fileid 1. This yields a
		// single row, so the function is evaluated once and the select fills one output value.
		Sybase.PowerBuilder.DB.DBStatement l_statement = new Sybase.PowerBuilder.DB.DBStatement(
			new Sybase.PowerBuilder.DB.DBStatement(
				new string[] { "select dbo.funnucPropLegalDesc (", ",", ",", ",", ")    from dbo.sysfiles (nolock)   where fileid = 1    " },
				new Sybase.PowerBuilder.IPBValue[] { l_property_no, l_count, l_list, l_now }),
			new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) });
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_statement, new Sybase.PowerBuilder.IPBValue[] { l_property_no, l_count, l_list, l_now }, l_outputs, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, proptransobj);
		l_legal_desc = (Sybase.PowerBuilder.PBString)l_outputs[0];
		// A null result is returned as an empty string. Unlike of_get_assess_no, SQLCode is not
		// checked here.
		if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_legal_desc))
		{
			l_legal_desc = new Sybase.PowerBuilder.PBString("");
		}
		return l_legal_desc;
	}
}
