/*
 * Looks up one address row by its counter in nucaddress through the proptransobj transaction and
 * renders its floor, unit and house-number parts as one display string. A failed select or a row
 * without a positive property number gives an empty string. Otherwise null text columns are
 * blanked, and up to three sections are appended in floor, unit, house order, each only when the
 * street number is positive. The result is then trimmed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_search : PBNonVisualObject {
	[PBFunction("of_build_pro_suffix", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_build_pro_suffix(PBLong a_param) {
		#region Local Variables
		PBLong sqlcode = 0;
		PBLong propertyno = 0;
		PBLong a_param_Renamed = 0;
		PBLong houseno = 0;
		PBLong houseno_to = 0;
		PBLong unitno = 0;
		PBLong unitno_to = 0;
		PBLong floorno = 0;
		PBLong floorno_to = 0;
		PBLong streetno = 0;
		PBString houseno_suffix = "";
		PBString houseno_to_suffix = "";
		PBString unitno_desc = "";
		PBString unitno_suffix = "";
		PBString unitno_to_suffix = "";
		PBString floorno_desc = "";
		PBString floorno_suffix = "";
		PBString floorno_to_desc = "";
		PBString floorno_suffix_to = "";
		PBString lrs_suffix = "";
		#endregion

		a_param_Renamed = a_param;
		lrs_suffix = "";
		// Positions here must match the select column list and the PBDataType array one for one;
		// the fetched values are read back from this array below, not from the locals it was built
		// from.
		IPBValue[] outputs = new IPBValue[] {propertyno, houseno, houseno_suffix, houseno_to, houseno_to_suffix, unitno_desc, unitno, unitno_suffix, unitno_to, unitno_to_suffix, floorno_desc, floorno, floorno_suffix, floorno_to_desc, floorno_to, floorno_suffix_to, streetno};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select property_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,unit_desc,unit_no,unit_no_suffix,   unit_no_to,unit_no_to_suffix,floor_desc,floor_no,floor_suffix,floor_to_desc,floor_no_to,floor_suffix_to,street_no     from nucaddress    where address_ctr = ", "    "}, new IPBValue[] {a_param_Renamed}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {a_param_Renamed}, outputs, new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long}, proptransobj);
		propertyno = (PBLong) outputs[0];
		houseno = (PBLong) outputs[1];
		houseno_suffix = (PBString) outputs[2];
		houseno_to = (PBLong) outputs[3];
		houseno_to_suffix = (PBString) outputs[4];
		unitno_desc = (PBString) outputs[5];
		unitno = (PBLong) outputs[6];
		unitno_suffix = (PBString) outputs[7];
		unitno_to = (PBLong) outputs[8];
		unitno_to_suffix = (PBString) outputs[9];
		floorno_desc = (PBString) outputs[10];
		floorno = (PBLong) outputs[11];
		floorno_suffix = (PBString) outputs[12];
		floorno_to_desc = (PBString) outputs[13];
		floorno_to = (PBLong) outputs[14];
		floorno_suffix_to = (PBString) outputs[15];
		streetno = (PBLong) outputs[16];
		// Any nonzero code returns the empty string, so a row that is not found is treated the
		// same as a database error.
		sqlcode = proptransobj.SQLCode;
		if(sqlcode != 0) 
			{
			return lrs_suffix;

			}
		// The non-short-circuit `|` is harmless here; a null, zero or negative property number
		// means there is no usable address, so the result is empty.
		if(PBSystemFunctions.IsNull(propertyno) | propertyno < 1) 
			{
			return lrs_suffix;

			}
		// Null text columns are set to empty so the `!= ""` and `== ""` tests below see empty text
		// rather than null.
		if(PBSystemFunctions.IsNull(floorno_suffix)) 
			{
			floorno_suffix = "";

			}
		if(PBSystemFunctions.IsNull(floorno_suffix_to)) 
			{
			floorno_suffix_to = "";

			}
		if(PBSystemFunctions.IsNull(floorno_to_desc)) 
			{
			floorno_to_desc = "";

			}
		if(PBSystemFunctions.IsNull(floorno_desc)) 
			{
			floorno_desc = "";

			}
		if(PBSystemFunctions.IsNull(unitno_desc)) 
			{
			unitno_desc = "";

			}
		if(PBSystemFunctions.IsNull(unitno_suffix)) 
			{
			unitno_suffix = "";

			}
		if(PBSystemFunctions.IsNull(unitno_to_suffix)) 
			{
			unitno_to_suffix = "";

			}
		if(PBSystemFunctions.IsNull(houseno_suffix)) 
			{
			houseno_suffix = "";

			}
		if(PBSystemFunctions.IsNull(houseno_to_suffix)) 
			{
			houseno_to_suffix = "";

			}
		// A floor of zero means no floor, but a negative floor still prints. With an empty
		// description, floor 3, suffix "A", floor_to 5 and to-description "Level", this builds
		// "Floor 3A to Level 5 ".
		if(streetno > 0 & floorno != 0) 
			{
			if(floorno_desc == "") 
				{
				lrs_suffix += "Floor";

				}
			else
				{
				lrs_suffix += floorno_desc;

				}
			lrs_suffix += " " + PBSystemFunctions.String(floorno);
			if(floorno_suffix != "") 
				{
				lrs_suffix += floorno_suffix;
				}
			if(floorno_to != 0) 
				{
				lrs_suffix += " to ";
				if(floorno_to_desc != "") 
					{
					lrs_suffix += floorno_to_desc + " ";
					}
				lrs_suffix += PBSystemFunctions.String(floorno_to);
				if(floorno_suffix_to != "") 
					{
					lrs_suffix += floorno_suffix_to;
					}

				}

			lrs_suffix += " ";
			}
		// The unit section also runs for a suffix-only unit. The "Unit " label is used only when
		// there is no description and the number is positive. Unit 5, suffix "A", unit_to 7 gives
		// "Unit 5A-7 "; unit 0 with suffix "B" gives just "B ".
		if(streetno > 0 & (unitno != 0 | unitno_suffix != "")) 
			{
			if(unitno_desc != "") 
				{
				lrs_suffix += unitno_desc + " ";
				}
			else
				{
				if(unitno > 0) 
					{
					lrs_suffix += "Unit ";

					}

				}
			if(unitno > 0) 
				{
				lrs_suffix += PBSystemFunctions.String(unitno);

				}
			if(unitno_suffix != "") 
				{
				lrs_suffix += unitno_suffix;

				}
			// A dash is added when either the unit_to number or the unit_to suffix is present, so
			// a range made only of a suffix still shows as a range.
			if(unitno_to > 0 | unitno_to_suffix != "") 
				{
				lrs_suffix += "-";

				}
			if(unitno_to > 0) 
				{
				lrs_suffix += PBSystemFunctions.String(unitno_to);

				}
			if(unitno_to_suffix != "") 
				{
				lrs_suffix += unitno_to_suffix;

				}
			lrs_suffix += " ";

			}
		// House 12 with house_to 14 gives "12-14 ". The house_to suffix is appended even when
		// house_to is zero, so house 12 with to-suffix "B" gives "12B ".
		if(streetno > 0 & houseno != 0) 
			{
			lrs_suffix += PBSystemFunctions.String(houseno);
			if(houseno_suffix != "") 
				{
				lrs_suffix += houseno_suffix;
				}
			if(houseno_to != 0) 
				{
				lrs_suffix += "-" + PBSystemFunctions.String(houseno_to);
				}
			if(houseno_to_suffix != "") 
				{
				lrs_suffix += houseno_to_suffix;
				}
			lrs_suffix += " ";

			}
		// Trailing spaces left by the floor, unit and house sections are removed, so "Unit 5A-7 12-14 "
		// comes back as "Unit 5A-7 12-14".
		lrs_suffix = PBSystemFunctions.Trim(lrs_suffix);
		return lrs_suffix;

	}
}
