/*
 * Decides whether a requested operation is permitted. It copies the passed structure, reads a
 * function code, an operation code and nine indicator strings from the copy, and picks the one
 * indicator that the (function, operation) pair maps to. It returns true only when that indicator
 * equals "Y". The pairs are tested in a flat chain of if blocks, and no two blocks accept the same
 * pair, so at most one block can match and it returns at once. Any pair not listed returns false.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("f_rs_chk_correspond", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_chk_correspond : PBFunction_Object
{
	#region Constructors

	/// <summary>
	/// The check is static and keeps no state, so callers never need an instance.
	/// </summary>
	public c__f_rs_chk_correspond()
	{
	}

	#endregion

	#region Functions

	/// <summary>
	/// For the lookup codes, the generic indicators follow the operation: ALLOW reads avail, EDIT
	/// reads modify, NEW reads add and DELETE reads delete. NOTIFGRP, STDFORM, UDFFORM, MSEND,
	/// MRECV and MESSAGE reuse those same slots and the numbered ones for operations of their own.
	/// </summary>
	[PBFunction("f_rs_chk_correspond", PBModifier.None, PBFunctionType.Other)]
	public static PBBoolean f_rs_chk_correspond(c__st_rs_set_ret a_param)
	{
		PBString s_sys = PBString.DefaultValue;
		PBString s_funct = PBString.DefaultValue;
		PBString s_op = PBString.DefaultValue;
		PBString s_avail_ind = PBString.DefaultValue;
		PBString s_add_ind = PBString.DefaultValue;
		PBString s_modify_ind = PBString.DefaultValue;
		PBString s_delete_ind = PBString.DefaultValue;
		PBString s_other1_ind = PBString.DefaultValue;
		PBString s_other2_ind = PBString.DefaultValue;
		PBString s_other3_ind = PBString.DefaultValue;
		PBString s_other4_ind = PBString.DefaultValue;
		PBString s_other5_ind = PBString.DefaultValue;
		PBBoolean ib_ret = PBBoolean.DefaultValue;
		c__st_rs_set_ret lst_rs_set_ret = (c__st_rs_set_ret) PBSession.GetCurrentSession().CreateInstance(typeof(c__st_rs_set_ret));

		// Every later read comes from this clone, not from a_param. Nothing is written back to
		// either, so the caller's structure keeps its values.
		lst_rs_set_ret = PBSystemFunctions.PBClone(a_param);

		// Each block below consults exactly one of these indicators.
		s_avail_ind = lst_rs_set_ret.s_avail_ind;
		s_add_ind = lst_rs_set_ret.s_add_ind;
		s_modify_ind = lst_rs_set_ret.s_modify_ind;
		s_delete_ind = lst_rs_set_ret.s_delete_ind;
		s_other1_ind = lst_rs_set_ret.s_other1_ind;
		s_other2_ind = lst_rs_set_ret.s_other2_ind;
		s_other3_ind = lst_rs_set_ret.s_other3_ind;
		s_other4_ind = lst_rs_set_ret.s_other4_ind;
		s_other5_ind = lst_rs_set_ret.s_other5_ind;
		// Together, s_funct and s_op choose the block. A pair that matches none of the literal
		// codes below falls through to the final return.
		s_sys = lst_rs_set_ret.s_sys;
		s_funct = lst_rs_set_ret.s_funct;
		s_op = lst_rs_set_ret.s_op;

		//edit all existed expert function/op
		ib_ret = new PBBoolean(false);
		// The non-short-circuit & and | evaluate every comparison, but the result is still the
		// operation test ANDed with an OR over the code list. ENOTIFY and CAHELP appear here and
		// in the ALLOW list but not in the NEW or DELETE lists. So NEW or DELETE with those codes
		// matches no block and returns false.
		if ((bool)(s_op == new PBString("EDIT") & (s_funct == new PBString("FAULTTYPE") | s_funct == new PBString("PRIORITY") |
			s_funct == new PBString("HOWRECV") | s_funct == new PBString("ATTACH") | s_funct == new PBString("ACKNOW") |
			s_funct == new PBString("ENOTIFY") | s_funct == new PBString("WICODE") | s_funct == new PBString("CSTAT") |
			s_funct == new PBString("CASST") | s_funct == new PBString("NSTXT") | s_funct == new PBString("CAHELP") |
			s_funct == new PBString("CSTYP"))))
		{
			// Only "Y" grants. Every other value falls to the else and returns false.
			if ((bool)(s_modify_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			// Returning here means none of the later blocks is evaluated for this pair.
			return ib_ret;
		}

		//add new expert function/op
		if ((bool)(s_op == new PBString("NEW") & (s_funct == new PBString("FAULTTYPE") | s_funct == new PBString("PRIORITY") |
			s_funct == new PBString("HOWRECV") | s_funct == new PBString("ATTACH") | s_funct == new PBString("ACKNOW") |
			s_funct == new PBString("WICODE") | s_funct == new PBString("CSTAT") | s_funct == new PBString("CASST") |
			s_funct == new PBString("NSTXT") | s_funct == new PBString("CSTYP"))))
		{
			// Example: s_op "NEW", s_funct "PRIORITY" and s_add_ind "Y" reach this test and return
			// true. With s_add_ind "N" the same pair returns false.
			if ((bool)(s_add_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//delete expert function/op
		if ((bool)(s_op == new PBString("DELETE") & (s_funct == new PBString("FAULTTYPE") | s_funct == new PBString("PRIORITY") |
			s_funct == new PBString("HOWRECV") | s_funct == new PBString("ATTACH") | s_funct == new PBString("ACKNOW") |
			s_funct == new PBString("WICODE") | s_funct == new PBString("CSTAT") | s_funct == new PBString("CASST") |
			s_funct == new PBString("NSTXT") | s_funct == new PBString("CSTYP"))))
		{
			// DELETE covers the same ten codes as NEW and reads s_delete_ind.
			if ((bool)(s_delete_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//allow access functions
		if ((bool)(s_op == new PBString("ALLOW") & (s_funct == new PBString("FAULTTYPE") | s_funct == new PBString("PRIORITY") |
			s_funct == new PBString("HOWRECV") | s_funct == new PBString("ATTACH") | s_funct == new PBString("ACKNOW") |
			s_funct == new PBString("ENOTIFY") | s_funct == new PBString("WICODE") | s_funct == new PBString("CSTAT") |
			s_funct == new PBString("CASST") | s_funct == new PBString("NSTXT") | s_funct == new PBString("CAHELP") |
			s_funct == new PBString("CSTYP"))))
		{
			// ALLOW covers the same twelve codes as EDIT and reads the availability indicator.
			if ((bool)(s_avail_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//allow notif group & standard & user defined form functions
		if ((bool)(s_op == new PBString("ALLOW") & (s_funct == new PBString("NOTIFGRP") | s_funct == new PBString("STDFORM") |
			s_funct == new PBString("UDFFORM"))))
		{
			// NOTIFGRP, STDFORM and UDFFORM share the four generic indicators with the lookup
			// codes. This block and the next three read avail, modify, add and delete in turn.
			if ((bool)(s_avail_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//edit notif group & standard & user defined form functions
		if ((bool)(s_op == new PBString("EDIT") & (s_funct == new PBString("NOTIFGRP") | s_funct == new PBString("STDFORM") |
			s_funct == new PBString("UDFFORM"))))
		{
			if ((bool)(s_modify_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//add new notif group & std.& user defined functions
		if ((bool)(s_op == new PBString("NEW") & (s_funct == new PBString("NOTIFGRP") | s_funct == new PBString("STDFORM") |
			s_funct == new PBString("UDFFORM"))))
		{
			if ((bool)(s_add_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//delete notif group & std.& user defined form functions
		if ((bool)(s_op == new PBString("DELETE") & (s_funct == new PBString("NOTIFGRP") | s_funct == new PBString("STDFORM") |
			s_funct == new PBString("UDFFORM"))))
		{
			if ((bool)(s_delete_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//notif group implement functions
		//notif group help
		if ((bool)(s_funct == new PBString("NOTIFGRP") & s_op == new PBString("HELP")))
		{
			// NOTIFGRP's own operations map to the numbered indicators: HELP to other1, REQUEST to
			// other2, ORDER to other3 and PERIOD to other4.
			if ((bool)(s_other1_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//notif group request
		if ((bool)(s_funct == new PBString("NOTIFGRP") & s_op == new PBString("REQUEST")))
		{
			if ((bool)(s_other2_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//notif group order
		if ((bool)(s_funct == new PBString("NOTIFGRP") & s_op == new PBString("ORDER")))
		{
			if ((bool)(s_other3_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//notif group period
		if ((bool)(s_funct == new PBString("NOTIFGRP") & s_op == new PBString("PERIOD")))
		{
			if ((bool)(s_other4_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//standard & user defined form function
		if ((bool)(s_op == new PBString("FILTER") & (s_funct == new PBString("STDFORM") | s_funct == new PBString("UDFFORM"))))
		{
			// For STDFORM and UDFFORM the numbered indicators map differently: FILTER to other1,
			// RESET to other2 and HELP to other3. HELP for NOTIFGRP is caught earlier by its own
			// test, so the two never collide.
			if ((bool)(s_other1_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_op == new PBString("RESET") & (s_funct == new PBString("STDFORM") | s_funct == new PBString("UDFFORM"))))
		{
			if ((bool)(s_other2_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_op == new PBString("HELP") & (s_funct == new PBString("STDFORM") | s_funct == new PBString("UDFFORM"))))
		{
			if ((bool)(s_other3_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//mailbox function
		//******ms_send**********
		if ((bool)(s_funct == new PBString("MSEND") & s_op == new PBString("PERS")))
		{
			// Mailbox send options reuse the generic slots: PERS to avail, ROLE to modify, ALL to
			// add, BROAD to delete and ACTIVE to other1.
			if ((bool)(s_avail_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MSEND") & s_op == new PBString("ROLE")))
		{
			if ((bool)(s_modify_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		// Example: s_funct "MSEND", s_op "ALL" and s_add_ind "Y" pass every earlier test without
		// matching and return true here.
		if ((bool)(s_funct == new PBString("MSEND") & s_op == new PBString("ALL")))
		{
			if ((bool)(s_add_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MSEND") & s_op == new PBString("BROAD")))
		{
			if ((bool)(s_delete_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MSEND") & s_op == new PBString("ACTIVE")))
		{
			if ((bool)(s_other1_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//******ms_recve**********
		if ((bool)(s_funct == new PBString("MRECV") & s_op == new PBString("PERS")))
		{
			// MRECV uses the same operation-to-indicator mapping as MSEND. Both are therefore set
			// through identical slots of the structure.
			if ((bool)(s_avail_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MRECV") & s_op == new PBString("ROLE")))
		{
			if ((bool)(s_modify_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MRECV") & s_op == new PBString("ALL")))
		{
			if ((bool)(s_add_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MRECV") & s_op == new PBString("BROAD")))
		{
			if ((bool)(s_delete_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MRECV") & s_op == new PBString("ACTIVE")))
		{
			if ((bool)(s_other1_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		//******message function********
		if ((bool)(s_funct == new PBString("MESSAGE") & s_op == new PBString("ICON")))
		{
			// MESSAGE maps ICON to avail, ALLOW to add, DELETE to delete and REPLY to modify. Its
			// ALLOW reads s_add_ind, unlike ALLOW for the lookup codes. The earlier ALLOW block
			// cannot catch it because MESSAGE is not in that list.
			if ((bool)(s_avail_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MESSAGE") & s_op == new PBString("ALLOW")))
		{
			if ((bool)(s_add_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MESSAGE") & s_op == new PBString("DELETE")))
		{
			if ((bool)(s_delete_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		if ((bool)(s_funct == new PBString("MESSAGE") & s_op == new PBString("REPLY")))
		{
			if ((bool)(s_modify_ind == new PBString("Y")))
				ib_ret = new PBBoolean(true);
			else
				ib_ret = new PBBoolean(false);
			return ib_ret;
		}

		// This line is reached only when no block matched. ib_ret still holds the false set before
		// the first test, so an unlisted pair such as NEW with ENOTIFY is denied.
		return ib_ret;
	}

	#endregion
}
