/*
 * Holds the instance state of a PowerBuilder non-visual user object: long and string scalars,
 * unbounded long and string arrays, two flags, a helper object, two transaction references and
 * several datastore references, plus two shared integer constants. Each field carries a PBVariable
 * attribute naming its script variable and owning group, which lets the runtime map the C# field
 * back to its PowerBuilder variable. Scalars start at their PB type defaults and arrays start
 * empty. The helper object is created while the instance is built, while the transaction and
 * datastore references start null. An explicit conversion turns a PBAny holding either an instance
 * or an unbounded any array into this type.
 */
using Sybase.PowerBuilder;

[PBGroup( "nvo_name_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null )]
public partial class c__nvo_name_search : PBNonVisualObject {

	#region Scripts
	/// <summary>
	/// The PBArray attribute records the element type, and unbounded arrays start empty, so no size
	/// has to be fixed when the object is created.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "il_com_type_id", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	[PBArray( typeof( PBLong ) )]
	public PBUnboundedLongArray il_com_type_id = new PBUnboundedLongArray();
	[PBVariable( VariableTypeKind.Instance, "il_prop_connect", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBLong il_prop_connect = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_o_other_id", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBLong il_o_other_id = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_name_ctr", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBLong il_name_ctr = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_name_id", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBLong il_name_id = PBLong.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "il_tctl", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	[PBArray( typeof( PBLong ) )]
	public PBUnboundedLongArray il_tctl = new PBUnboundedLongArray();
	[PBVariable( VariableTypeKind.Instance, "il_m_address_ctr", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	[PBArray( typeof( PBLong ) )]
	public PBUnboundedLongArray il_m_address_ctr = new PBUnboundedLongArray();
	[PBVariable( VariableTypeKind.Instance, "il_srch_limit", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBLong il_srch_limit = PBLong.DefaultValue;
	/// <summary>
	/// String scalars, like the long ones, begin at their type's default value rather than null.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "istr_addr_type", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_addr_type = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_prop_type", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_prop_type = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_site", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_site = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_showcustadd_only", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_showcustadd_only = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_prop_sys_name", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_prop_sys_name = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_com_type_id", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_com_type_id = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_part1", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_part1 = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_part2", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_part2 = PBString.DefaultValue;
	/// <summary>
	/// These two string arrays are unbounded like the long arrays above and likewise start with no
	/// elements.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "istr_ra_desc", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	[PBArray( typeof( PBString ) )]
	public PBUnboundedStringArray istr_ra_desc = new PBUnboundedStringArray();
	[PBVariable( VariableTypeKind.Instance, "istr_pt_desc", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	[PBArray( typeof( PBString ) )]
	public PBUnboundedStringArray istr_pt_desc = new PBUnboundedStringArray();
	[PBVariable( VariableTypeKind.Instance, "istr_db_error", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_db_error = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_surname", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_surname = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_given", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_given = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_inits", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_inits = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_title", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_title = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_company", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_company = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_phone", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_phone = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_email", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_email = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_mobile", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_mobile = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_o_work_phone", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_o_work_phone = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_cloud_enabled", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_cloud_enabled = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_cloud_url", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_cloud_url = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_ra_data", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_ra_data = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_pt_data", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_pt_data = PBString.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "istr_cm_com_id", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBString istr_cm_com_id = PBString.DefaultValue;
	/// <summary>
	/// Both flags begin at the PBBoolean default, which is false in PowerBuilder.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "ib_oracle", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBBoolean ib_oracle = PBBoolean.DefaultValue;
	[PBVariable( VariableTypeKind.Instance, "ib_db_error", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBBoolean ib_db_error = PBBoolean.DefaultValue;
	/// <summary>
	/// This initializer asks the current PowerBuilder session to create the helper, so a session
	/// must exist when this object is constructed, and the helper is built before the constructor
	/// body runs.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "ist_chk_name", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__name_search ist_chk_name = ( c__name_search ) ( ( IPBSession ) PBSessionBase.GetCurrentSession() ).CreateInstance( typeof( c__name_search ) );
	/// <summary>
	/// Both transaction references start null and must be given a connected transaction before any
	/// database work that uses them.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "proptransobj", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBTransaction proptransobj = null;
	[PBVariable( VariableTypeKind.Instance, "proptransobj2", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public PBTransaction proptransobj2 = null;
	/// <summary>
	/// Datastore references start null, and none of the field initializers creates them, so each
	/// one must be assigned before use.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "dw_comp_list", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__nvo_datastore dw_comp_list = null;
	[PBVariable( VariableTypeKind.Instance, "dw_list", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__nvo_datastore dw_list = null;
	[PBVariable( VariableTypeKind.Instance, "dw_list2", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__nvo_datastore dw_list2 = null;
	[PBVariable( VariableTypeKind.Instance, "dw_addr_list", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__nvo_datastore dw_addr_list = null;
	/// <summary>
	/// Like the datastores, this reference starts null and must be set before it is called.
	/// </summary>
	[PBVariable( VariableTypeKind.Instance, "invo_zenlebex", null, "nvo_name_search", null, null, PBModifier.None, "" )]
	public c__nvo_zenlebex invo_zenlebex = null;

	/// <summary>
	/// C# runs every field initializer above, including the session call that creates the helper,
	/// before this constructor calls _init.
	/// </summary>
	public c__nvo_name_search() {
		_init();
	}

	/// <summary>
	/// A PBAny arrives either as a packed unbounded any array or as a value that should already be
	/// an instance of this type, and the two cases take different paths.
	/// </summary>
	public static explicit operator c__nvo_name_search( PBAny v ) {
		if ( v.Value is PBUnboundedAnyArray ) {
			PBUnboundedAnyArray values = ( PBUnboundedAnyArray ) v.Value;
			c__nvo_name_search result = new c__nvo_name_search();
			// FromUnboundedAnyArray fills a fresh instance from the packed values, and only a
			// positive result counts as success. On any other result the new instance, with the
			// helper it already created, is dropped and null is returned.
			if ( result.FromUnboundedAnyArray( values ) > 0 )
				return result;
			return null;
		}
		// This is a plain reference cast, so a null value yields null and a value of any other
		// type fails the cast.
		return ( c__nvo_name_search ) v.Value;
	}

	/// <summary>
	/// These constants are static, so all instances share them. The attribute keeps the
	/// PowerBuilder declaration text and the value 1 alongside the C# value.
	/// </summary>
	[PBConstant, PBVariable( VariableTypeKind.Instance, "success", null, "nvo_name_search", 1, typeof( PBInt ), PBModifier.None, "success = 1" )]
	public static PBInt success = new PBInt( 1 );
	/// <summary>
	/// The attribute's source text "failure = - 1" and its stored value -1 both match the PBInt
	/// created here.
	/// </summary>
	[PBConstant, PBVariable( VariableTypeKind.Instance, "failure", null, "nvo_name_search", -1, typeof( PBInt ), PBModifier.None, "failure = - 1" )]
	public static PBInt failure = new PBInt( -1 );
	#endregion
}
