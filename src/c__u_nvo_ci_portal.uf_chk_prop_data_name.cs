/*
 * Counts the rows in several tables that refer to one name_ctr value and stops at the first count
 * that is not zero. uf_chk_prop_data_name gets the "CI" system connection through uf_connect_sys.
 * It then runs up to twelve Count queries through SqlSelect on transobj, one after another. Each
 * query after the first runs only while li_rtn is still zero, so the order of the queries decides
 * which count is returned.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
	#region  functions, events, variables

	/// <summary>
	/// Returns the first count above zero, in query order, of rows that refer to name_ctr, or zero
	/// when every query counts no rows. For example, if the alias count is 0 and the next
	/// association count is 3, it returns 3 and skips all the later queries.
	/// </summary>
	[PBFunction("uf_chk_prop_data_name", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong uf_chk_prop_data_name(PBString name_ctr)
	{

		PBLong la_result =(PBLong) PBValue.CreateInstance(typeof(PBLong));
		// Each SqlSelect writes its count into this variable, and each guard reads it.
		PBLong li_rtn =(PBLong) PBValue.CreateInstance(typeof(PBLong));
		PBString as_name_ctr =(PBString) PBValue.CreateInstance(typeof(PBString));
		PBString as_status_app_name =(PBString) PBValue.CreateInstance(typeof(PBString));
		PBString as_status_cur =(PBString) PBValue.CreateInstance(typeof(PBString));
		PBString as_status_fut =(PBString) PBValue.CreateInstance(typeof(PBString));
		PBString as_status_pro =(PBString) PBValue.CreateInstance(typeof(PBString));
		// Holds a null date that is passed as the @pdt_null bound parameter in the date_ended
		// tests of two association queries.
		PBDate pdt_null =(PBDate) PBValue.CreateInstance(typeof(PBDate));
		// variables and struct
		c__db_connection_result lstr_connect_info =(c__db_connection_result) PBValue.CreateInstance(typeof(c__db_connection_result));

		pdt_null.SetNull();


		// body
		lstr_connect_info = PBSystemFunctions.PBClone(uf_connect_sys((PBString)"CI"));
		la_result = lstr_connect_info.ws_status;

		// These three status codes are bound as parameters in the attribute and memo queries. A
		// row counts only when its status equals one of them.
		as_status_app_name = "C";

		as_status_cur = "F";

		as_status_fut = "P";

		as_name_ctr = name_ctr;


	// Counts alias rows whose control type has related_table 'N' and whose table_no equals
	// name_ctr. This query always runs and sets the first value of li_rtn.
	SqlSelect (this, "select Count (*)    from nucAlias (NOLOCK)   join nucAliasControl (NOLOCK)"+
	"on nucAlias.alias_type = nucAliasControl.alias_type    Where (nucAliasControl.related_table = 'N')   and nucAlias.table_no = "+
	" @" + "name_ctr " +
	"    ", name_ctr, 
	out li_rtn, transobj);

	// Association rows keyed on key1, excluding types matching '%inf%', with date_ended null or
	// compared with @pdt_null.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and "+
		"nucAssociation.key1 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"(nucAssociation.date_ended is null or nucAssociation.date_ended > "+
		" @" + "pdt_null " +
		")   ", name_ctr,
		pdt_null, 
		out li_rtn, transobj);
	}

	// Key1 associations whose date_effective is later than the server's current time.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and "+
		"nucAssociation.key1 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"nucAssociation.date_effective > getdate ()   ", name_ctr, 
		out li_rtn, transobj);
	}

	// The same test as the key1 ended check, applied to key2 and related_table2.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and "+
		"nucAssociation.key2 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"(nucAssociation.date_ended is null or nucAssociation.date_ended > "+
		" @" + "pdt_null " +
		")   ", name_ctr,
		pdt_null, 
		out li_rtn, transobj);
	}

	// Key2 associations that take effect after the server's current time.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and "+
		"nucAssociation.key2 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"nucAssociation.date_effective > getdate ()   ", name_ctr, 
		out li_rtn, transobj);
	}

	// Attribute rows for name_ctr, counted only when their status is one of the three codes set
	// above.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAttribute (NOLOCK)   join nucAttributeControl (NOLOCK)"+
		"on nucAttribute.attribute_type = nucAttributeControl.attribute_type    where nucAttributeControl.related_table = 'N'    and "+
		"nucAttribute.table_no = "+
		" @" + "name_ctr " +
		"    and (nucAttribute.status = "+
		" @" + "as_status_app_name " +
		" or nucAttribute.status = "+
		" @" + "as_status_cur " +
		" or nucAttribute.status = "+
		" @" + "as_status_fut " +
		")   ", name_ctr,
		as_status_app_name,
		as_status_cur,
		as_status_fut, 
		out li_rtn, transobj);
	}

	// Memo rows, filtered with the same table_no and status rule as the attributes.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucMemo (NOLOCK)   join nucMemoControl (NOLOCK)"+
		"on nucMemo.memo_type = nucMemoControl.memo_type    where nucMemoControl.related_table = 'N'    and "+
		"nucMemo.table_no = "+
		" @" + "name_ctr " +
		"    and (nucMemo.status = "+
		" @" + "as_status_app_name " +
		" or nucMemo.status = "+
		" @" + "as_status_cur " +
		" or nucMemo.status = "+
		" @" + "as_status_fut " +
		")   ", name_ctr,
		as_status_app_name,
		as_status_cur,
		as_status_fut, 
		out li_rtn, transobj);
	}

	// Counts non-null notice_code values in notice headers whose application_desc is 'Debtors' and
	// whose name_ctr matches.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select count (notice_code)    from notNoticeHeader (NOLOCK)   where "+
		"notNoticeHeader.application_desc = 'Debtors'    and notNoticeHeader.name_ctr = "+
		" @" + "name_ctr " +
		" ", name_ctr, 
		out li_rtn, transobj);
	}

	// Key1 associations that have no end date or end after getdate(). Here the date is compared on
	// the server rather than with @pdt_null.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and "+
		"nucAssociation.key1 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"(nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   ", name_ctr, 
		out li_rtn, transobj);
	}

	// Repeats the key1 future-effective count. It runs only if every earlier count was zero.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table1 = 'N'    and "+
		"nucAssociation.key1 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"nucAssociation.date_effective > getdate ()   ", name_ctr, 
		out li_rtn, transobj);
	}

	// Key2 associations that have no end date or end after getdate().
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and "+
		"nucAssociation.key2 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"(nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   ", name_ctr, 
		out li_rtn, transobj);
	}

	// The last guarded query, a key2 future-effective count.
	if ((bool)(li_rtn == 0))
	{
		SqlSelect (this, "select Count (*)    from nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)"+
		"on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'N'    and "+
		"nucAssociation.key2 = "+
		" @" + "name_ctr " +
		"    and nucAssociation.association_type not like '%inf%'    and "+
		"nucAssociation.date_effective > getdate ()   ", name_ctr, 
		out li_rtn, transobj);
	}

	// Holds the count from the last query that ran. Because of the guards, that is the first count
	// above zero, or zero.
	return li_rtn;
	

	}

	#endregion
} //end class
