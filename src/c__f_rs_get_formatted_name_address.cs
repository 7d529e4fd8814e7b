/*
 * Builds a one-line display string for either a name or a street address, chosen by a_type. For
 * "name" it reads one sr_new_name row by id and joins title, given names and surname, adding the
 * company in brackets. For "address" it reads one sr_new_address row by the same id. It fills a
 * missing postcode from sr_locality by locality name, derives a state code from the postcode and
 * joins the parts with spaces. Columns read back as null become empty strings before joining, and
 * any other a_type returns an empty string.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("f_rs_get_formatted_name_address", Sybase.PowerBuilder.PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_formatted_name_address : 
					Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// a_id is used as name_id for "name" and as address_id for "address". Each result is built
	/// with Trim, so it has no leading or trailing spaces but can hold double spaces inside where a
	/// middle part is empty.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_rs_get_formatted_name_address", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_formatted_name_address(Sybase.PowerBuilder.PBLong a_id, 
		Sybase.PowerBuilder.PBString a_type)
	{
		Sybase.PowerBuilder.PBLong l_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_name_formatted = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_addr_address_type = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_formatted = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_surname = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_given_names = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_pref_title = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_company_name = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_show_company = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_house_number = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_street_name = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_type_name = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_postcode = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_state = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_check = Sybase.PowerBuilder.PBString.DefaultValue, 
			l_vchar = Sybase.PowerBuilder.PBString.DefaultValue;
		
		
		
		
		l_name_id = a_id;
		l_addr_address_type = a_type;
		
		// The default result stays empty when a_type matches neither branch, so an unknown type
		// gives "" rather than null.
		l_name_formatted = new Sybase.PowerBuilder.PBString("");
		
		//----------------------------------------------------
		// Format a name for display.
		//----------------------------------------------------
		if ((bool)(l_addr_address_type == new Sybase.PowerBuilder.PBString("name")))
		{
				
				l_show_company = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), 
					new Sybase.PowerBuilder.PBString("ShowCompany"), 
					new Sybase.PowerBuilder.PBString("N"));
				
				// The into array holds the four targets in select-list order. The locals are
				// reassigned from the array slots after Select runs, which is where the fetched
				// values are read from.
				Sybase.PowerBuilder.IPBValue[] l_into0 = new Sybase.PowerBuilder.IPBValue[]{
					l_surname,
					l_given_names,
					l_pref_title,
					l_company_name};
				
				System.IntPtr l_rtthis0 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				
				Sybase.PowerBuilder.DB.DBStatement 
					l_statement0 = new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(
					new string[]{
				"select surname,given_names,pref_title,company_name " +
				"    from sr_new_name" +
				"    where name_id = ", " "},
					new Sybase.PowerBuilder.IPBValue[]{l_name_id}),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
				
				// The query runs on the application's transaction object with l_name_id bound into
				// the where clause, and all four columns are fetched as strings.
				Sybase.PowerBuilder.DB.PBSQL.Select(l_rtthis0, l_statement0, 
					new Sybase.PowerBuilder.IPBValue[]{l_name_id}, 
					l_into0, 
					new Sybase.PowerBuilder.PBDataType[]{
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String}, 
					c__traveller.GetCurrentApplication().sqlca);
				
				l_surname = (Sybase.PowerBuilder.PBString)l_into0[0];
				l_given_names = (Sybase.PowerBuilder.PBString)l_into0[1];
				l_pref_title = (Sybase.PowerBuilder.PBString)l_into0[2];
				l_company_name = (Sybase.PowerBuilder.PBString)l_into0[3];
				
				// Nulls become empty strings so the concatenation below cannot turn the whole name
				// null. In PowerBuilder, joining any null string yields null.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_surname))
				{
					l_surname = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_given_names))
				{
					l_given_names = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_pref_title))
				{
					l_pref_title = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_company_name))
				{
					l_company_name = new Sybase.PowerBuilder.PBString("");
				}
				
				// Trim only strips the ends. Title "", given "Ann" and surname "Lee" give "Ann
				// Lee", while title "Dr", given "" and surname "Lee" give "Dr  Lee" with two inner
				// spaces.
				l_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_pref_title + new Sybase.PowerBuilder.PBString(" ") + l_given_names + new Sybase.PowerBuilder.PBString(" ") + l_surname);
				
				// The company goes in brackets, after a slash when a personal name exists. "Ann
				// Lee" with "Widgets" gives "Ann Lee/(Widgets)", and an empty name gives just
				// "(Widgets)". With neither name nor company the result is "".
				if ((bool)(l_company_name != new Sybase.PowerBuilder.PBString("")))
				{
					if ((bool)(l_name != new Sybase.PowerBuilder.PBString("")))
					{
						l_name = l_name + new Sybase.PowerBuilder.PBString("/(") + l_company_name + new Sybase.PowerBuilder.PBString(")");
					}
					else
					{
						l_name = new Sybase.PowerBuilder.PBString("(") + l_company_name + new Sybase.PowerBuilder.PBString(")");
					}
				}
				
				l_name_formatted = l_name;
		}
		else if ((bool)(l_addr_address_type == new Sybase.PowerBuilder.PBString("address")))
		{
				
				// These are six string targets in select-list order, and the same a_id value is
				// bound here as address_id.
				Sybase.PowerBuilder.IPBValue[] l_into1 = new Sybase.PowerBuilder.IPBValue[]{
					l_house_number,
					l_house_no_suffix,
					l_street_name,
					l_type_name,
					l_locality_name,
					l_postcode};
				
				System.IntPtr l_rtthis1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				
				Sybase.PowerBuilder.DB.DBStatement
					l_statement1 = new Sybase.PowerBuilder.DB.DBStatement(
					new Sybase.PowerBuilder.DB.DBStatement(new string[]{
				"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode " +
				"    from sr_new_address" +
				"    where address_id = ", " "},
					new Sybase.PowerBuilder.IPBValue[]{l_name_id}),
					new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
				
				Sybase.PowerBuilder.DB.PBSQL.Select(l_rtthis1, l_statement1, 
					new Sybase.PowerBuilder.IPBValue[]{l_name_id}, 
					l_into1, 
					new Sybase.PowerBuilder.PBDataType[]{
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String,
						Sybase.PowerBuilder.PBDataType.String}, 
					c__traveller.GetCurrentApplication().sqlca);
				
				l_house_number = (Sybase.PowerBuilder.PBString)l_into1[0];
				l_house_no_suffix = (Sybase.PowerBuilder.PBString)l_into1[1];
				l_street_name = (Sybase.PowerBuilder.PBString)l_into1[2];
				l_type_name = (Sybase.PowerBuilder.PBString)l_into1[3];
				l_locality_name = (Sybase.PowerBuilder.PBString)l_into1[4];
				l_postcode = (Sybase.PowerBuilder.PBString)l_into1[5];
				
				// This is the same null-to-empty rule as the name branch, needed because every
				// part is later concatenated into one string.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_house_number))
				{
					l_house_number = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_house_no_suffix))
				{
					l_house_no_suffix = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_street_name))
				{
					l_street_name = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_type_name))
				{
					l_type_name = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_locality_name))
				{
					l_locality_name = new Sybase.PowerBuilder.PBString("");
				}
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_postcode))
				{
					l_postcode = new Sybase.PowerBuilder.PBString("");
				}
				
				// The state starts empty and stays so when the postcode is empty or its first
				// character maps to no state below.
				l_state = new Sybase.PowerBuilder.PBString("");
				// Net effect of these nested cases: a non-empty suffix replaces the house number
				// value, and an empty suffix leaves the house number as read. When both are equal,
				// assigning either gives the same value.
				if ((bool)(l_house_number == l_house_no_suffix))
				{
					l_house_number = l_house_no_suffix;
				}
				else
				{
					if ((bool)(l_house_number != l_house_no_suffix & 
						l_house_no_suffix != new Sybase.PowerBuilder.PBString("")))
					{
						l_house_number = l_house_no_suffix;
					}
					else
					{
						if ((bool)(l_house_number != l_house_no_suffix & 
							l_house_no_suffix == new Sybase.PowerBuilder.PBString("")))
						{
							l_house_number = l_house_number;
						}
					}
				}
				
				// A postcode is looked up from sr_locality only when none is stored but a locality
				// is. The match on locality name ignores case because both sides are upper-cased.
				if ((bool)(l_postcode == new Sybase.PowerBuilder.PBString("") & 
					l_locality_name != new Sybase.PowerBuilder.PBString("")))
				{
					Sybase.PowerBuilder.IPBValue[] l_into2 = new Sybase.PowerBuilder.IPBValue[]{
						l_vchar};
					
					System.IntPtr l_rtthis2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					
					Sybase.PowerBuilder.DB.DBStatement
						l_statement2 = new Sybase.PowerBuilder.DB.DBStatement(
						new Sybase.PowerBuilder.DB.DBStatement(
						new string[]{"select postcode " +
						"    from sr_locality" +
						"    where upper (locality_name)= upper (", ")"},
						new Sybase.PowerBuilder.IPBValue[]{l_locality_name}),
						new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
							new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
					
					Sybase.PowerBuilder.DB.PBSQL.Select(l_rtthis2, l_statement2, 
						new Sybase.PowerBuilder.IPBValue[]{l_locality_name}, 
						l_into2, 
						new Sybase.PowerBuilder.PBDataType[]{
							Sybase.PowerBuilder.PBDataType.String}, 
						c__traveller.GetCurrentApplication().sqlca);
					
					// A null result becomes an empty string, so a failed lookup leaves the
					// postcode empty and the state step below is skipped.
					l_vchar = (Sybase.PowerBuilder.PBString)l_into2[0];
					
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_vchar))
					{
						l_vchar = new Sybase.PowerBuilder.PBString("");
					}
					l_postcode = l_vchar;
				}
				
				// The state comes from the first character of the postcode, and a second pass then
				// overrides it for particular numeric ranges.
				if ((bool)(l_postcode != new Sybase.PowerBuilder.PBString("")))
				{
					l_vchar = new Sybase.PowerBuilder.PBString("");
					l_vchar = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_postcode, (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1), (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1));
					l_check = l_vchar;
					// The first character maps as follows: 1 or 2 gives NSW, 3 or 8 gives VIC, 4
					// or 9 gives QLD, 5 gives SA, 6 gives WA and 7 gives TAS. A 0 or any other
					// character leaves the state empty at this point.
					if ((bool)(l_check == new Sybase.PowerBuilder.PBString("1") | 
						l_check == new Sybase.PowerBuilder.PBString("2")))
					{
						l_state = new Sybase.PowerBuilder.PBString("NSW");
					}
					else
					{
						if ((bool)(l_check == new Sybase.PowerBuilder.PBString("3") | 
							l_check == new Sybase.PowerBuilder.PBString("8")))
						{
							l_state = new Sybase.PowerBuilder.PBString("VIC");
						}
						else
						{
							if ((bool)(l_check == new Sybase.PowerBuilder.PBString("4") | 
								l_check == new Sybase.PowerBuilder.PBString("9")))
							{
								l_state = new Sybase.PowerBuilder.PBString("QLD");
							}
							else
							{
								if ((bool)(l_check == new Sybase.PowerBuilder.PBString("5")))
								{
									l_state = new Sybase.PowerBuilder.PBString("SA");
								}
								else
								{
									if ((bool)(l_check == new Sybase.PowerBuilder.PBString("6")))
									{
										l_state = new Sybase.PowerBuilder.PBString("WA");
									}
									else
									{
										if ((bool)(l_check == new Sybase.PowerBuilder.PBString("7")))
										{
											l_state = new Sybase.PowerBuilder.PBString("TAS");
										}
									}
								}
							}
						}
					}
					
					// The range overrides use the numeric value of the whole postcode, so leading
					// zeros drop out. "0200" becomes 200 and gives ACT, and "0820" becomes 820 and
					// gives NT. The & and | operators do not short-circuit, so every comparison is
					// evaluated.
					if ((bool)(l_check == new Sybase.PowerBuilder.PBString("0") & 
						Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) >= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(200) & 
						Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(299)))
					{
						l_state = new Sybase.PowerBuilder.PBString("ACT");
					}
					else
					{
						if ((bool)(l_check == new Sybase.PowerBuilder.PBString("0") & 
							Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) >= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(800) & 
							Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(999)))
						{
							l_state = new Sybase.PowerBuilder.PBString("NT");
						}
						else
						{
							// A postcode starting with 2 was set to NSW above, and values
							// 2600–2619 or 2900–2920 replace that with ACT. For example, "2601"
							// ends as ACT while "2000" stays NSW. In C#, & binds tighter than |,
							// so each range is tested as its own pair.
							if ((bool)(l_check == new Sybase.PowerBuilder.PBString("2") & 
								(Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) >= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2600) & 
									Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2619) | 
									Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) >= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2900) & 
										Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(l_postcode)) <= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(2920))))
							{
								l_state = new Sybase.PowerBuilder.PBString("ACT");
							}
						}
					}
				}
				
				// Parts are joined with single spaces and only the ends are trimmed. "12", "Main",
				// "Road", "Hillton", "VIC" and "3000" give "12 Main Road Hillton VIC 3000", while
				// an empty state or type leaves a double space inside.
				l_formatted = 
					Sybase.PowerBuilder.PBSystemFunctions.Trim(l_house_number + new Sybase.PowerBuilder.PBString(" ") + l_street_name + new Sybase.PowerBuilder.PBString(" ") + l_type_name + new Sybase.PowerBuilder.PBString(" ") + l_locality_name + new Sybase.PowerBuilder.PBString(" ") + l_state + new Sybase.PowerBuilder.PBString(" ") + l_postcode);
				
				l_name_formatted = l_formatted;
		}
		
		return l_name_formatted;
	}
	
	public c__f_rs_get_formatted_name_address()
	{
	}
}
