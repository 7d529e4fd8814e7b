/*
 * Decides whether one report function and operation pair is permitted, using the privilege
 * indicators carried in the passed structure. The method copies the structure, reads its indicator
 * strings into locals, then walks a single if/else-if chain keyed on the function and operation
 * codes. Each recognised pair is tied to exactly one indicator, and the result is true only when
 * that indicator equals "Y". Any pair not in the chain falls through to a false result.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("f_rs_chk_report", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_chk_report : PBFunction_Object {
    #region User Object Function

[PBFunction("f_rs_chk_report", PBModifier.None, PBFunctionType.Other)]
public static PBBoolean f_rs_chk_report(c__st_rs_set_ret a_param) {
PBString l_str_sys = PBString.DefaultValue;
PBString l_str_funct = PBString.DefaultValue;
PBString l_str_op = PBString.DefaultValue;
PBString l_str_avail_ind = PBString.DefaultValue;
PBString l_str_add_ind = PBString.DefaultValue;
PBString l_str_modify_ind = PBString.DefaultValue;
PBString l_str_delete_ind = PBString.DefaultValue;
PBString l_str_other1_ind = PBString.DefaultValue;
PBString l_str_other2_ind = PBString.DefaultValue;
PBString l_str_other3_ind = PBString.DefaultValue;
PBString l_str_other4_ind = PBString.DefaultValue;
PBString l_str_other5_ind = PBString.DefaultValue;
PBBoolean l_bol_no_priv = PBBoolean.DefaultValue;
c__st_rs_set_ret lst_r_set_ret;
	
lst_r_set_ret = new c__st_rs_set_ret();
// Works on a PBClone copy of the argument, so reading fields here never touches the caller's
// structure. The empty instance created just above is replaced by this copy.
lst_r_set_ret = PBSystemFunctions.PBClone(a_param);
l_str_avail_ind = lst_r_set_ret.s_avail_ind;
l_str_add_ind = lst_r_set_ret.s_add_ind;
l_str_modify_ind = lst_r_set_ret.s_modify_ind;
l_str_delete_ind = lst_r_set_ret.s_delete_ind;
l_str_other1_ind = lst_r_set_ret.s_other1_ind;
l_str_other2_ind = lst_r_set_ret.s_other2_ind;
l_str_other3_ind = lst_r_set_ret.s_other3_ind;
l_str_other4_ind = lst_r_set_ret.s_other4_ind;
l_str_other5_ind = lst_r_set_ret.s_other5_ind;
l_str_sys = lst_r_set_ret.s_sys;
l_str_funct = lst_r_set_ret.s_funct;
l_str_op = lst_r_set_ret.s_op;
// Fallback result, returned only when no branch below matches the function and operation codes.
l_bol_no_priv = false;
// Each condition joins the two comparisons with the non-short-circuit &, so both are evaluated.
// Only the exact indicator value "Y" grants access; "N", an empty string or any other text denies
// it. The CREATE1 block reads the indicators in this order: avail, modify, add, delete, then
// other1 to other5.
if (l_str_funct == "CREATE1" & l_str_op == "ALLOW") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "ACTIVE") {
	if (l_str_modify_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "AGED") {
	if (l_str_add_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "ASSOC") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "CLOSURE") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "COMPARE") {
	if (l_str_other2_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "CYCLE") {
	if (l_str_other3_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "DIV") {
	if (l_str_other4_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE1" & l_str_op == "ADMIN") {
	if (l_str_other5_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "DUE") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "EXEC") {
	if (l_str_modify_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "TRAFFIC") {
	if (l_str_add_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "HOW") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "INVENT") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "MASTER") {
	if (l_str_other2_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "NATURE") {
	if (l_str_other3_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "PERIOD") {
	if (l_str_other4_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE2" & l_str_op == "PROVIDER") {
	if (l_str_other5_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "ORG") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "RECVD") {
	if (l_str_modify_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "SERVICE") {
	if (l_str_add_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "TIME") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "TOPROV") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "OUTC") {
	if (l_str_other2_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "ACTION") {
	if (l_str_other3_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "MONITORING") {
	if (l_str_other4_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "CREATE3" & l_str_op == "CASE") {
	if (l_str_other5_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "ICON") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "ALLOW") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "VIEW") {
	if (l_str_other2_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "EDIT") {
	if (l_str_modify_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "ADD") {
	if (l_str_add_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "DELETE") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "PRINT") {
	if (l_str_other3_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "PREVIEW") {
	if (l_str_other4_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW" & l_str_op == "ACTIVITY") {
	if (l_str_other5_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "VIEW1" & l_str_op == "SLA") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "STATS" & l_str_op == "ICON") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "STATS" & l_str_op == "ALLOW") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "ICON") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "ALLOW") {
	if (l_str_other1_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "VIEW") {
	if (l_str_other2_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "DELETE") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "PRINT") {
	if (l_str_other3_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "RUN" & l_str_op == "PREVIEW") {
	if (l_str_other4_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "SCHED" & l_str_op == "VIEW") {
	if (l_str_avail_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "SCHED" & l_str_op == "EDIT") {
	if (l_str_modify_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "SCHED" & l_str_op == "ADD") {
	if (l_str_add_ind == "Y") {
		return true;
	} else {
		return false;
	}
} else if (l_str_funct == "SCHED" & l_str_op == "DELETE") {
	if (l_str_delete_ind == "Y") {
		return true;
	} else {
		return false;
	}
}
 
// Reached only when no branch matched, so the result here is always the false set above.
return l_bol_no_priv;
}

public c__f_rs_chk_report() : base() {}
   #endregion User Object Function
}
