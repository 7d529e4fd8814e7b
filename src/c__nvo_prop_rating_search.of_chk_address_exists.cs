/*
 * Looks up property details through proptransobj. of_chk_address_exists returns 0 without reading
 * its arguments. of_get_assess_no first calls of_connect_prop_sys and only queries when its status
 * is 0. It then branches on the system code "P" or "V" to read an assessment number, and returns
 * text either way. of_get_proclaim_legal_desc does not connect first, so it relies on
 * proptransobj's current connection state.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{

	[PBFunction("of_chk_address_exists", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong of_chk_address_exists(PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_propno, PBLong a_address_ctr, PBString a_prop_sys)
	{
		// Every argument is ignored; callers always get 0.
		return new PBInt(0);
	}

	[PBFunction("of_get_assess_no", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_assess_no(PBString property_no, PBString property_system)
	{
		PBString pBString = PBString.DefaultValue;
		PBString pBString2 = PBString.DefaultValue;
		PBLong pBLong = PBLong.DefaultValue;
		PBLong pBLong2 = PBLong.DefaultValue;
		PBLong pBLong3 = PBLong.DefaultValue;
		c__db_connection_result c__db_connection_result = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		// The freshly created instance is replaced by a clone of the connection result, and only
		// its ws_status is used below.
		c__db_connection_result = PBSystemFunctions.PBClone(this.of_connect_prop_sys());
		pBLong = c__db_connection_result.ws_status;
		// Any nonzero status skips both queries and returns pBString unchanged from its default
		// value.
		if ((bool)(pBLong == new PBInt(0)))
		{
			// Upper-casing lets "p" and "v" select the same branches as "P" and "V".
			pBString2 = PBSystemFunctions.Upper(property_system);
			if ((bool)(pBString2 == "P"))
			{
				IPBValue[] array = new IPBValue[1];
				array[0] = pBString;
				DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[1];
				outputInfo[0] = new DBOutputVarInfo(false);
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
				{
					"select assessment_no     from nucproperty    WHERE property_no = ",
					" "
				}, new IPBValue[]
				{
					property_no
				}), outputInfo), new IPBValue[]
				{
					property_no
				}, array, new PBDataType[]
				{
					PBDataType.String
				}, proptransobj);
				pBString = (PBString)array[0];
				// Any nonzero SQLCode, such as no matching row, yields an empty string rather than
				// the value left in the output slot.
				if ((bool)(proptransobj.SQLCode != new PBInt(0)))
				{
					pBString = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull(pBString))
				{
					pBString = new PBString("");
				}
			}
			else
			{
				if ((bool)(pBString2 == "V"))
				{
					// A non-numeric number such as "12A" returns early with pBString still at its
					// default, before any query runs.
					if ((bool)PBSystemFunctions.IsNumber(property_no))
					{
						pBLong3 = PBSystemFunctions.Long(property_no);
					}
					else
					{
						return pBString;
					}
					IPBValue[] array = new IPBValue[1];
					array[0] = pBLong2;
					DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[1];
					outputInfo[0] = new DBOutputVarInfo(false);
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
					{
						"select ass_num     from auprparc    WHERE pcl_num = ",
						" "
					}, new IPBValue[]
					{
						pBLong3
					}), outputInfo), new IPBValue[]
					{
						pBLong3
					}, array, new PBDataType[]
					{
						PBDataType.Long
					}, proptransobj);
					pBLong2 = (PBLong)array[0];
					if ((bool)(proptransobj.SQLCode != new PBInt(0)))
					{
						pBLong2 = new PBInt(0);
					}
					if ((bool)PBSystemFunctions.IsNull(pBLong2))
					{
						pBLong2 = new PBInt(0);
					}
					// Zero, whether from a failed or null fetch, means no assessment number: 5678
					// becomes "5678", while 0 becomes "".
					if ((bool)(pBLong2 > new PBInt(0)))
					{
						pBString = PBSystemFunctions.String(pBLong2);
					}
					else
					{
						pBString = new PBString("");
					}
				}
			}
		}
		// System codes other than P and V also reach here with pBString unchanged.
		return pBString;
	}

	[PBFunction("of_get_proclaim_legal_desc", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_proclaim_legal_desc(PBString a_property_no)
	{
		PBInt pBInt = PBInt.DefaultValue;
		PBString pBString = PBString.DefaultValue;
		PBString pBString2 = PBString.DefaultValue;
		PBString pBString3 = PBString.DefaultValue;
		PBDateTime pBDateTime = PBDateTime.DefaultValue;
		pBString2 = a_property_no;
		pBInt = new PBInt(1);
		pBString = new PBString("~");
		pBDateTime = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
		IPBValue[] array = new IPBValue[1];
		array[0] = pBString3;
		DBOutputVarInfo[] outputInfo = new DBOutputVarInfo[1];
		outputInfo[0] = new DBOutputVarInfo(false);
		// Selecting from sysfiles where fileid = 1 supplies one row, so the scalar function's
		// result comes back as a single value.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new String[]
		{
			"select dbo.funnucPropLegalDesc (",
			",",
			",",
			",",
			")    from dbo.sysfiles (nolock)   where fileid = 1    "
		}, new IPBValue[]
		{
			pBString2,
			pBInt,
			pBString,
			pBDateTime
		}), outputInfo), new IPBValue[]
		{
			pBString2,
			pBInt,
			pBString,
			pBDateTime
		}, array, new PBDataType[]
		{
			PBDataType.String
		}, proptransobj);
		pBString3 = (PBString)array[0];
		// SQLCode is not checked here; only a null result is mapped to an empty string.
		if ((bool)PBSystemFunctions.IsNull(pBString3))
		{
			pBString3 = new PBString("");
		}
		return pBString3;
	}
}
