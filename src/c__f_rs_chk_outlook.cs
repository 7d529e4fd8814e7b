/*
 * Answers whether an operation is permitted by reading one Y/N flag, chosen by the function and
 * operation codes in the passed structure. It copies the structure, pulls the flags and codes into
 * locals, and walks a chain of function/operation pairs. The first matching pair returns true when
 * its flag is exactly Y and false otherwise. A pair that matches no branch falls through and
 * returns false.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_outlook", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_chk_outlook : PBFunction_Object
{
	[PBFunction("f_rs_chk_outlook")]
	public static PBBoolean f_rs_chk_outlook(c__st_rs_set_ret a_param)
	{
		PBString vs_sys = PBString.DefaultValue;
		PBString vs_funct = PBString.DefaultValue;
		PBString vs_op = PBString.DefaultValue;
		PBString vs_avail_ind = PBString.DefaultValue;
		PBString vs_add_ind = PBString.DefaultValue;
		PBString vs_modify_ind = PBString.DefaultValue;
		PBString vs_delete_ind = PBString.DefaultValue;
		PBString vs_other1_ind = PBString.DefaultValue;
		PBString vs_other2_ind = PBString.DefaultValue;
		PBString vs_other3_ind = PBString.DefaultValue;
		PBString vs_other4_ind = PBString.DefaultValue;
		PBString vs_other5_ind = PBString.DefaultValue;
		PBBoolean vb_allow_update = PBBoolean.DefaultValue;
		c__st_rs_set_ret lst_set_ret = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		// Works on a clone, so the caller's structure is only read; the instance created just
		// above is replaced by the clone.
		lst_set_ret = PBSystemFunctions.PBClone(a_param);
		vs_avail_ind = lst_set_ret.s_avail_ind;
		vs_add_ind = lst_set_ret.s_add_ind;
		vs_modify_ind = lst_set_ret.s_modify_ind;
		vs_delete_ind = lst_set_ret.s_delete_ind;
		vs_other1_ind = lst_set_ret.s_other1_ind;
		vs_other2_ind = lst_set_ret.s_other2_ind;
		vs_other3_ind = lst_set_ret.s_other3_ind;
		vs_other4_ind = lst_set_ret.s_other4_ind;
		vs_other5_ind = lst_set_ret.s_other5_ind;
		vs_sys = lst_set_ret.s_sys;
		vs_funct = lst_set_ret.s_funct;
		vs_op = lst_set_ret.s_op;
		// Default result for any function/operation pair not listed below.
		vb_allow_update = new PBBoolean(false);
		// MTAB operations use the nine flags in order: VIEW avail, HOME add, NREQ modify, REF
		// delete, RPTS other1, CTASK other2, CREQS other3, WDONE other4, SRCH other5.
		if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("VIEW")))
		{
			// Only the exact value Y grants the operation; N or any other string gives false.
			if ((bool)(vs_avail_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("HOME")))
		{
			if ((bool)(vs_add_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("NREQ")))
		{
			if ((bool)(vs_modify_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("REF")))
		{
			if ((bool)(vs_delete_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("RPTS")))
		{
			if ((bool)(vs_other1_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("CTASK")))
		{
			if ((bool)(vs_other2_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("CREQS")))
		{
			if ((bool)(vs_other3_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("WDONE")))
		{
			if ((bool)(vs_other4_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("MTAB") & vs_op == new PBString("SRCH")))
		{
			if ((bool)(vs_other5_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("BSRCH")))
		{
			if ((bool)(vs_avail_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("ASRCH")))
		{
			if ((bool)(vs_add_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("APOLL")))
		{
			if ((bool)(vs_modify_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("RECV")))
		{
			if ((bool)(vs_delete_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("SENT")))
		{
			if ((bool)(vs_other1_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("CAL")))
		{
			if ((bool)(vs_other2_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		else if ((bool)(vs_funct == new PBString("OTHER2") & vs_op == new PBString("CMAP")))
		{
			if ((bool)(vs_other3_ind == new PBString("Y")))
				return new PBBoolean(true);
			return new PBBoolean(false);
		}
		// Reached only when the pair matches no listed function and operation, so this returns the
		// false set above.
		return vb_allow_update;
	}
}
