/*
 * Looks up the rating details of one property and returns them in a c__prop_rating_list, where
 * ws_status and ws_message carry any failure, so callers test the status instead of catching
 * exceptions. of_get_proclaim_address_details first checks the result of of_connect_prop_sys2. It
 * then settles on a property key, either the one passed in or one read from nucaddress through the
 * application's sqlca, and finally reads ten columns from nucProperty through proptransobj2. The
 * rest of the class fires the constructor and destructor events around the base create and
 * destroy, holds public instance state, converts a PBAny to this type, and defines success and
 * failure constants.
 */
using System;
using System.Data;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{
	/// <summary>
	/// Looks up rating details for one property and returns them in a new record. A non-empty
	/// property_no is used as given. A null or empty property_no makes address_ctr the key instead.
	/// ws_status is set to -1 only on the failure paths. The success path leaves it as created.
	/// </summary>
	[PBFunction( "of_get_proclaim_address_details", PBModifier.Public, PBFunctionType.Function )]
	public virtual c__prop_rating_list of_get_proclaim_address_details( PBString property_no, PBLong address_ctr )
	{
		PBLong a_address_type = PBLong.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBString assessment_no = PBString.DefaultValue;
		PBString ls_out_array = PBString.DefaultValue;
		PBString ls_in = PBString.DefaultValue;
		PBString ls_out = PBString.DefaultValue;
		PBString ls_additional_desc = PBString.DefaultValue;
		PBString ls_property_type_desc = PBString.DefaultValue;
		PBString ls_propertypetype = PBString.DefaultValue;
		PBString ls_rateannounce = PBString.DefaultValue;
		PBString ls_chargerecov = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		IPBValue[] iArgs;
		DBStatement lds_select;
		DBOutputVarInfo[] lo_outputs;
		// The returned object is made through the session's CreateInstance, and every path below
		// returns this same instance.
		c__prop_rating_list li_result = (c__prop_rating_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__prop_rating_list ) );
		c__db_connection_result li_result1 = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__db_connection_result ) );
		// Only a ws_status of 0 from of_connect_prop_sys2 lets the lookup go ahead. Any other
		// status ends in the outer else branch, which passes the connection result's ws_message
		// through unchanged.
		li_result1 = PBSystemFunctions.PBClone( this.of_connect_prop_sys2() );
		if( li_result1.ws_status == 0 )
		{
			// An empty string means no key. If neither branch below sets it, the later check
			// reports the property as missing.
			ls_property_no = "";
			if( PBSystemFunctions.IsNull( property_no ) | property_no == "" )
			{
				// This is one output slot, seeded with the default ll_address_ctr. PBSQL.Select
				// writes the fetched property_no into it, and the value is read back after the
				// call.
				iArgs = new IPBValue[1];
				iArgs[0] = ll_address_ctr;
				// address_ctr is bound as the parameter between the two SQL text pieces, and the
				// single output column is declared by one DBOutputVarInfo.
				lds_select = new DBStatement( new DBStatement( new string[]{ "select property_no     from nucaddress    where address_ctr = ", " " }, new IPBValue[]{ address_ctr } ), new DBOutputVarInfo[]{ new DBOutputVarInfo( false ) } );
				// This lookup runs on the application's sqlca, not on proptransobj2, and reads
				// property_no as a Long. Its outcome is judged only from the value that comes back
				// in the slot.
				PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_select, new IPBValue[]{ address_ctr }, iArgs, new PBDataType[]{ PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca );
				ll_address_ctr = (PBLong)iArgs[0];
				// ll_address_ctr here holds the fetched property_no. A null or 0 leaves
				// ls_property_no empty. For example, a fetched 1234 becomes the key "1234".
				if( ! ( PBSystemFunctions.IsNull( ll_address_ctr ) | ll_address_ctr == 0 ) )
				{
					ls_property_no = PBSystemFunctions.String( ll_address_ctr );
				}
			}
			else
			{
				ls_property_no = property_no;
			}
			// An empty key, whether from no match or from a null or zero result, goes to the else
			// branch and gets the same message as a missing nucProperty row.
			if( ls_property_no != "" )
			{
				// These are ten output slots in select-list order. PBSQL.Select fills them by
				// position, so iArgs, lo_outputs and the PBDataType list must keep the same length
				// and order.
				iArgs = new IPBValue[10];
				iArgs[0] = assessment_no;
				iArgs[1] = a_address_type;
				iArgs[2] = ls_in;
				iArgs[3] = ls_out_array;
				iArgs[4] = ls_out;
				iArgs[5] = ls_additional_desc;
				iArgs[6] = ls_property_type_desc;
				iArgs[7] = ls_propertypetype;
				iArgs[8] = ls_rateannounce;
				iArgs[9] = ls_chargerecov;
				lo_outputs = new DBOutputVarInfo[10];
				for( int li_col = 0; li_col < lo_outputs.Length; li_col++ )
				{
					lo_outputs[li_col] = new DBOutputVarInfo( false );
				}
				// The key is bound as a string parameter compared with property_no. The second
				// column, bank_reference_no, is the only one read as a Long.
				lds_select = new DBStatement( new DBStatement( new string[]{ "select assessment_no,bank_reference_no,status,charge_balance,override_legal_description,additional_description,   property_type_desc,rate_notice_desc,rate_recovery_desc,rate_analysis_desc     from nucProperty    where property_no = ", " " }, new IPBValue[]{ ls_property_no } ), lo_outputs );
				// This select runs on proptransobj2, whose SQLCode is checked next.
				PBSQL.Select( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds_select, new IPBValue[]{ ls_property_no }, iArgs, new PBDataType[]{PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, this.proptransobj2 );
				// Any nonzero SQLCode returns early with the not-found message and leaves
				// prop_rating_dets untouched. In PowerBuilder that covers both no row (100) and an
				// error (-1).
				if( this.proptransobj2.SQLCode != 0 )
				{
					li_result.ws_status = -1;
					li_result.ws_message = "Error - Property number doesn't exists";
					return li_result;
				}
				// Local names do not follow the columns. Slot 1 (bank_reference_no) lands in
				// a_address_type and goes to bank_ref. Slots 2 to 9 land in ls_in through
				// ls_chargerecov. For instance, slot 7 (rate_notice_desc) passes through
				// ls_propertypetype into rate_notice_desc, and slot 9 (rate_analysis_desc) through
				// ls_chargerecov into rate_analysis_desc.
				assessment_no = (PBString)iArgs[0];
				a_address_type = (PBLong)iArgs[1];
				ls_in = (PBString)iArgs[2];
				ls_out_array = (PBString)iArgs[3];
				ls_out = (PBString)iArgs[4];
				ls_additional_desc = (PBString)iArgs[5];
				ls_property_type_desc = (PBString)iArgs[6];
				ls_propertypetype = (PBString)iArgs[7];
				ls_rateannounce = (PBString)iArgs[8];
				ls_chargerecov = (PBString)iArgs[9];
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).assessment_no = assessment_no;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).bank_ref = a_address_type;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).status = ls_in;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).charge_balance = ls_out_array;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).override_legal_desc = ls_out;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).additional_desc = ls_additional_desc;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).property_type_desc = ls_property_type_desc;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).rate_notice_desc = ls_propertypetype;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).rate_recover_desc = ls_rateannounce;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).rate_analysis_desc = ls_chargerecov;
				( (c__prop_rating_details)li_result.prop_rating_dets[ li_result.prop_rating_dets.Extend( 1 ) ] ).property_no = ls_property_no;
			}
			else
			{
				// This is reached when no usable key was found. The message matches the one used
				// when the nucProperty select fails.
				li_result.ws_status = -1;
				li_result.ws_message = "Error - Property number doesn't exists";
			}
		}
		else
		{
			// On a connection failure the status is forced to -1 and the message is copied from
			// the connection result.
			li_result.ws_status = -1;
			li_result.ws_message = li_result1.ws_message;
		}
		return li_result;
	}

	[PBEvent("create")]
	public override void create()
	{
		// base.create runs before the constructor event fires, so handlers of that event run on an
		// object the base class has already set up.
		base.create();
		TriggerEvent("constructor");
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// The destructor event fires before base.destroy, while the base part of the object is
		// still in place.
		TriggerEvent("destructor");
		base.destroy();
	}

	/// <summary>
	/// of_get_proclaim_address_details reads none of the fields declared from here through
	/// ist_chk_name. The only instance state it uses is proptransobj2.
	/// </summary>
	[PBArray(typeof( PBLong ))]
	[PBVariable( VariableTypeKind.Instance, "il_com_type_id", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBUnboundedLongArray il_com_type_id = new PBUnboundedLongArray();
	[PBVariable( VariableTypeKind.Instance, "il_prop_connect", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBLong il_prop_connect = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_o_other_id", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBLong il_o_other_id = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_name_ctr", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBLong il_name_ctr = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_name_id", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBLong il_name_id = PBLong.DefaultValue;
	[PBArray(typeof( PBLong ))]
	[PBVariable( VariableTypeKind.Instance, "il_tctl", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBUnboundedLongArray il_tctl = new PBUnboundedLongArray();
	[PBArray(typeof( PBLong ))]
	[PBVariable( VariableTypeKind.Instance, "il_m_address_ctr", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBUnboundedLongArray il_m_address_ctr = new PBUnboundedLongArray();
	[PBVariable( VariableTypeKind.Instance, "il_srch_limit", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBLong il_srch_limit = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_addr_type", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_addr_type = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_prop_type", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_prop_type = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_site", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_site = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_showcustadd_only", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_showcustadd_only = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_prop_sys_name", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_prop_sys_name = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_com_type_id", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_com_type_id = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_part1", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_part1 = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_part2", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_part2 = PBString.DefaultValue;
	[PBArray(typeof( PBString ))]
	[PBVariable( VariableTypeKind.Instance, "istr_ra_desc", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBUnboundedStringArray istr_ra_desc = new PBUnboundedStringArray();
	[PBArray(typeof( PBString ))]
	[PBVariable( VariableTypeKind.Instance, "istr_pt_desc", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBUnboundedStringArray istr_pt_desc = new PBUnboundedStringArray();
	[PBVariable( VariableTypeKind.Instance, "istr_db_error", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_db_error = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_surname", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_surname = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_given", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_given = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_inits", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_inits = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_title", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_title = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_company", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_company = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_phone", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_phone = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_email", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_email = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_mobile", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_mobile = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_work_phone", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_o_work_phone = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_cloud_enabled", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_cloud_enabled = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_cloud_url", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBString istr_cloud_url = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "ib_oracle", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBBoolean ib_oracle = PBBoolean.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "ib_db_error", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBBoolean ib_db_error = PBBoolean.DefaultValue;
	/// <summary>
	/// This is created when the instance is constructed, so each object owns its own c__name_search
	/// from the start.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "ist_chk_name", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public c__name_search ist_chk_name = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance( typeof( c__name_search ) );
	[PBVariable( VariableTypeKind.Instance, "proptransobj", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBTransaction proptransobj = null;
	/// <summary>
	/// proptransobj2 starts null. of_get_proclaim_address_details runs its nucProperty select on it
	/// and reads its SQLCode, so it must hold a transaction before that method reaches the select.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "proptransobj2", null, "nvo_prop_rating_search", null, null, PBModifier.Public, "")]
	public PBTransaction proptransobj2 = null;
	public c__nvo_prop_rating_search()
	{
		// Under C# rules the field initializers, including the ist_chk_name instance, run before
		// _init.
		_init();
	}
	/// <summary>
	/// A PBAny holding an unbounded any array is unpacked into a fresh instance, and a
	/// FromUnboundedAnyArray result of 0 or below yields null instead. Any other value is cast
	/// directly, so a value of another type fails the cast, while a null value passes through as
	/// null.
	/// </summary>
	public static explicit operator c__nvo_prop_rating_search(PBAny v)
	{
		if ( v.Value is PBUnboundedAnyArray ) {
			PBUnboundedAnyArray anyArray = (PBUnboundedAnyArray) v.Value;
			c__nvo_prop_rating_search result = new c__nvo_prop_rating_search();
			if ( result.FromUnboundedAnyArray( anyArray ) > 0 ) {
				return result;
			}
			return null;
		} else {
			return (c__nvo_prop_rating_search) v.Value;
		}
	}
	/// <summary>
	/// success and failure are static and shared by every instance. The -1 that
	/// of_get_proclaim_address_details writes to ws_status equals failure's value.
	/// </summary>
	[PBConstant]
	[PBVariable( VariableTypeKind.Instance, "success", null, "nvo_prop_rating_search", 1, typeof( PBInt ), PBModifier.Public, "success = 1")]
	public static PBInt success = new PBInt( 1 );
	[PBConstant]
	[PBVariable( VariableTypeKind.Instance, "failure", null, "nvo_prop_rating_search", -1, typeof( PBInt ), PBModifier.Public, "failure = - 1")]
	public static PBInt failure = new PBInt( -1 );
}
