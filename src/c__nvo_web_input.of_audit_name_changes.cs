/*
 * Records changes to a person's name and contact details, or to an address, in the pb_audit table,
 * by comparing the values passed in with the row stored in sr_new_name or sr_new_address for the
 * given id. Each method reads the stored row through the application's sqlca transaction, turns
 * null columns into empty strings and builds two display strings: one from the arguments and one
 * from the stored values. When those strings differ ignoring case, it counts matching pb_audit
 * rows for the record key. No match adds an entry through f_rs_write_audit_entry, exactly one
 * match has its new_data overwritten and then committed or rolled back, and more than one match is
 * left alone.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_web_input : Sybase.PowerBuilder.PBNonVisualObject
{

	/// <summary>
	/// Audits changes to the name row for name_id and returns sOldName, which no statement here
	/// assigns, so callers get its default value.
	/// </summary>
	[PBFunction("of_audit_name_changes")]
	public virtual PBString of_audit_name_changes(PBLong name_id,
		PBString a_surname,
		PBString a_given,
		PBString a_title,
		PBString a_telephone,
		PBString a_work_phone,
		PBString a_mobile,
		PBString a_email,
		PBString a_company,
		PBString user_id)
	{
		PBInt iInt;
		PBString sOldName;
		PBString old_surname;
		PBString old_given;
		PBString old_title;
		PBString old_telephone;
		PBString old_work_phone;
		PBString old_mobile;
		PBString old_email;
		PBString old_company;
		PBString NewStr;
		PBString NewNameOldData;
		PBString csql_record_key;
		IPBValue[] outputs;

		iInt = PBInt.DefaultValue;
		sOldName = PBString.DefaultValue;
		old_surname = PBString.DefaultValue;
		old_given = PBString.DefaultValue;
		old_title = PBString.DefaultValue;
		old_telephone = PBString.DefaultValue;
		old_work_phone = PBString.DefaultValue;
		old_mobile = PBString.DefaultValue;
		old_email = PBString.DefaultValue;
		old_company = PBString.DefaultValue;

		// The id as text serves as the pb_audit record_key in both the count query and the write.
		csql_record_key = PBSystemFunctions.String(name_id);

		// An id of zero or less skips every query and write.
		if ((bool)(name_id > new PBInt(0)))
		{
			// Select fills this array in select-list order, so positions 0 to 7 must stay aligned
			// with the eight columns and the eight String types below.
			outputs = new IPBValue[] {old_surname,
				old_given,
				old_title,
				old_telephone,
				old_work_phone,
				old_mobile,
				old_email,
				old_company};

			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(
						new string[] {"select surname,given_names,pref_title,telephone,work_phone,mobile_no,   email_address,company_name     from sr_new_name    where name_id = ",
						" "},
						new IPBValue[] {name_id}),
					new DBOutputVarInfo[] {new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)}),
				new IPBValue[] {name_id},
				outputs,
				new PBDataType[] {PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String},
				c__traveller.GetCurrentApplication().sqlca);

			// The fetched values are read back by position from the array that Select filled.
			old_surname = (PBString)outputs[0];
			old_given = (PBString)outputs[1];
			old_title = (PBString)outputs[2];
			old_telephone = (PBString)outputs[3];
			old_work_phone = (PBString)outputs[4];
			old_mobile = (PBString)outputs[5];
			old_email = (PBString)outputs[6];
			old_company = (PBString)outputs[7];

			// Null columns become empty strings, so a blank argument compared with a null column
			// counts as unchanged.
			if ((bool)PBSystemFunctions.IsNull(old_surname))
			{
				old_surname = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_given))
			{
				old_given = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_title))
			{
				old_title = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_telephone))
			{
				old_telephone = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_work_phone))
			{
				old_work_phone = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_mobile))
			{
				old_mobile = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_email))
			{
				old_email = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_company))
			{
				old_company = new PBString("");
			}

			// The comparison is field by field and case-sensitive, and the non-short-circuit |
			// evaluates all eight tests. Any single difference moves on to building the display
			// strings.
			if ((bool)((old_surname != a_surname) | 
				(old_given != a_given) | 
				(old_title != a_title) | 
				(old_telephone != a_telephone) | 
				(old_work_phone != a_work_phone) | 
				(old_mobile != a_mobile) | 
				(old_email != a_email) | 
				(old_company != a_company)))
			{
				// Trim only strips the ends, so an empty title gives "John Smith", while an empty
				// given name leaves "Mr  Smith" with two inner spaces. Example: Mr, John, Smith,
				// telephone 555 and no other contacts give "Mr John Smith 555(T)".
				NewStr = PBSystemFunctions.Trim(a_title + new PBString(" ") + 
					a_given + new PBString(" ") + 
					a_surname);
				if ((bool)(a_telephone != new PBString("")))
				{
					NewStr += new PBString(" ") + a_telephone + new PBString("(T)");
				}
				if ((bool)(a_work_phone != new PBString("")))
				{
					NewStr += new PBString(" ") + a_work_phone + new PBString("(W)");
				}
				if ((bool)(a_mobile != new PBString("")))
				{
					NewStr += new PBString(" ") + a_mobile + new PBString("(M)");
				}
				if ((bool)(a_email != new PBString("")))
				{
					NewStr += new PBString(" ") + a_email + new PBString("(E)");
				}
				if ((bool)(a_company != new PBString("")))
				{
					NewStr += new PBString(" ") + a_company + new PBString("(Company)");
				}
				// The stored values are laid out exactly like NewStr, so the two strings differ
				// only where the data differs.
				NewNameOldData = PBSystemFunctions.Trim(old_title + new PBString(" ") + 
					old_given + new PBString(" ") + 
					old_surname);
				if ((bool)(old_telephone != new PBString("")))
				{
					NewNameOldData += new PBString(" ") + 
						old_telephone + new PBString("(T)");
				}
				if ((bool)(old_work_phone != new PBString("")))
				{
					NewNameOldData += new PBString(" ") + 
						old_work_phone + new PBString("(W)");
				}
				if ((bool)(old_mobile != new PBString("")))
				{
					NewNameOldData += new PBString(" ") + 
						old_mobile + new PBString("(M)");
				}
				if ((bool)(old_email != new PBString("")))
				{
					NewNameOldData += new PBString(" ") + 
						old_email + new PBString("(E)");
				}
				if ((bool)(old_company != new PBString("")))
				{
					NewNameOldData += new PBString(" ") + 
						old_company + new PBString("(Company)");
				}

				// Upper-casing both strings means a case-only edit is not audited. For example, a
				// stored surname "smith" against "Smith" passes the field check above but gives
				// equal strings here.
				if ((bool)(PBSystemFunctions.Upper(NewStr) != 
					PBSystemFunctions.Upper(NewNameOldData)))
				{
					// Counts existing modification rows for this record. The count query compares
					// upper-cased columns, so stored rows in any letter case are counted.
					outputs = new IPBValue[] {iInt};

					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(
							new DBStatement(
								new string[] {"select count (*)    from pb_audit    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and upper (change_field)= 'NAME'    and upper (operation)= 'M'    and record_key = ",
								" "},
								new IPBValue[] {csql_record_key}),
							new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
						new IPBValue[] {csql_record_key},
						outputs,
						new PBDataType[] {PBDataType.Int},
						c__traveller.GetCurrentApplication().sqlca);

					iInt = (PBInt)outputs[0];

					// With no earlier entry, a new one is written. NewStr, built from the
					// arguments, goes before NewNameOldData, built from the stored values.
					if ((bool)(iInt == new PBInt(0)))
					{
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,
							new PBString("REQUEST"),
							new PBString("ALLOCATION"),
							new PBString("NAME"),
							new PBString("M"),
							csql_record_key,
							NewStr,
							NewNameOldData);
					}
					else
					{
						// Only a count of exactly one is updated. Two or more matching rows lead
						// to no write at all.
						if ((bool)(iInt == new PBInt(1)))
						{
							// AutoCommit is turned off so that the single update can be committed
							// or rolled back as one unit.
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

							// Overwrites new_data with the string built from the stored values.
							// The update matches the literal upper-case column values rather than
							// upper-casing them.
							PBSQL.Update(PBSession.CurrentSession.rtthis,
								new DBStatement(
									new string[] {"update pb_audit    set new_data = ",
									"    where entity = 'REQUEST'    and sub_entity = 'ALLOCATION'    and change_field = 'NAME'    and operation = 'M'    and record_key = ",
									" "},
									new IPBValue[] {NewNameOldData,
										csql_record_key}),
								new IPBValue[] {NewNameOldData,
									csql_record_key},
								c__traveller.GetCurrentApplication().sqlca);

							// SQLCode 0 means the update succeeded and is committed. Any other
							// code rolls it back.
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
				}
			}
		}

		return sOldName;
	}


	/// <summary>
	/// Audits changes to the address row for address_id and always returns an empty string.
	/// </summary>
	[PBFunction("of_audit_address_changes")]
	public virtual PBString of_audit_address_changes(PBLong address_id,
		PBString address_type,
		PBString house_no,
		PBString house_suffix,
		PBString street,
		PBString street_type,
		PBString locality,
		PBString address_desc,
		PBString user_id)
	{
		PBInt iInt;
		PBString change_field;
		PBString old_house_number;
		PBString old_suffix;
		PBString old_street;
		PBString old_type;
		PBString old_locality;
		PBString NewAddr;
		PBString OldAddr;
		PBString csql_record_key;
		IPBValue[] outputs;

		iInt = PBInt.DefaultValue;
		change_field = PBString.DefaultValue;
		old_house_number = PBString.DefaultValue;
		old_suffix = PBString.DefaultValue;
		old_street = PBString.DefaultValue;
		old_type = PBString.DefaultValue;
		old_locality = PBString.DefaultValue;

		// The comparison ignores case. For example, "address" maps to ADDRESS, and any other type,
		// including null or empty, maps to LOCATION.
		if ((bool)(PBSystemFunctions.Upper(address_type) == new PBString("ADDRESS")))
		{
			change_field = new PBString("ADDRESS");
		}
		else
		{
			change_field = new PBString("LOCATION");
		}

		csql_record_key = PBSystemFunctions.String(address_id);

		// An id of zero or less skips every query and write.
		if ((bool)(address_id > new PBInt(0)))
		{
			outputs = new IPBValue[] {old_house_number,
				old_suffix,
				old_street,
				old_type,
				old_locality};

			PBSQL.Select(PBSession.CurrentSession.rtthis,
				new DBStatement(
					new DBStatement(
						new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name     from sr_new_address    where address_id = ",
						" "},
						new IPBValue[] {address_id}),
					new DBOutputVarInfo[] {new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)}),
				new IPBValue[] {address_id},
				outputs,
				new PBDataType[] {PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String,
					PBDataType.String},
				c__traveller.GetCurrentApplication().sqlca);

			old_house_number = (PBString)outputs[0];
			old_suffix = (PBString)outputs[1];
			old_street = (PBString)outputs[2];
			old_type = (PBString)outputs[3];
			old_locality = (PBString)outputs[4];

			// Null columns become empty strings so they compare equal to blank arguments.
			if ((bool)PBSystemFunctions.IsNull(old_house_number))
			{
				old_house_number = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_suffix))
			{
				old_suffix = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_street))
			{
				old_street = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_type))
			{
				old_type = new PBString("");
			}
			if ((bool)PBSystemFunctions.IsNull(old_locality))
			{
				old_locality = new PBString("");
			}

			// house_suffix takes part in this test, but it is not used in either display string
			// below.
			if ((bool)((old_house_number != house_no) | 
				(old_suffix != house_suffix) | 
				(old_street != street) | 
				(old_type != street_type) | 
				(old_locality != locality)))
			{
				// OldAddr is built from the arguments: number, street, type and locality, without
				// the suffix.
				OldAddr = PBSystemFunctions.Trim(
					house_no + new PBString(" ") + 
					street + new PBString(" ") + 
					street_type + new PBString(" ") + 
					locality);
				// From here on, house_no holds the stored number plus the stored suffix, replacing
				// the argument value.
				house_no = old_house_number;
				if ((bool)(old_suffix != new PBString("")))
				{
					house_no = house_no + old_suffix;
				}
				// Example: a stored 12, suffix A, High, St, Town give "12A High St Town".
				// Arguments of 12, suffix B and the same street give OldAddr "12 High St Town", so
				// the two strings differ.
				NewAddr = PBSystemFunctions.Trim(
					house_no + new PBString(" ") + 
					old_street + new PBString(" ") + 
					old_type + new PBString(" ") + 
					old_locality);

				// Case-only differences produce equal upper-cased strings, and nothing is written.
				if ((bool)(PBSystemFunctions.Upper(OldAddr) != 
					PBSystemFunctions.Upper(NewAddr)))
				{
					outputs = new IPBValue[] {iInt};

					// change_field is bound in the query so that ADDRESS and LOCATION entries are
					// counted separately for the same record key.
					PBSQL.Select(PBSession.CurrentSession.rtthis,
						new DBStatement(
							new DBStatement(
								new string[] {"select count (*)    from pb_audit    where upper (entity)= 'REQUEST'    and upper (sub_entity)= 'ALLOCATION'    and upper (change_field)= ",
								"    and upper (operation)= 'M'    and record_key = ",
								" "},
								new IPBValue[] {change_field,
									csql_record_key}),
							new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
						new IPBValue[] {change_field,
							csql_record_key},
						outputs,
						new PBDataType[] {PBDataType.Int},
						c__traveller.GetCurrentApplication().sqlca);

					iInt = (PBInt)outputs[0];

					if ((bool)(iInt == new PBInt(0)))
					{
						// OldAddr, built from the arguments, is passed before NewAddr, built from
						// the stored values.
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,
							new PBString("REQUEST"),
							new PBString("ALLOCATION"),
							change_field,
							new PBString("M"),
							csql_record_key,
							OldAddr,
							NewAddr);
					}
					else
					{
						// Only a single matching row is updated. A higher count writes nothing.
						if ((bool)(iInt == new PBInt(1)))
						{
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

							// Sets new_data to the string built from the stored values, with
							// AutoCommit off so that SQLCode decides between commit and rollback.
							PBSQL.Update(PBSession.CurrentSession.rtthis,
								new DBStatement(
									new string[] {"update pb_audit    set new_data = ",
									"    where entity = 'REQUEST'    and sub_entity = 'ALLOCATION'    and change_field = ",
									"    and operation = 'M'    and record_key = ",
									" "},
									new IPBValue[] {NewAddr,
										change_field,
										csql_record_key}),
								new IPBValue[] {NewAddr,
									change_field,
									csql_record_key},
								c__traveller.GetCurrentApplication().sqlca);

							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
							{
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
							else
							{
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
				}
			}
		}

		return new PBString("");
	}

}
