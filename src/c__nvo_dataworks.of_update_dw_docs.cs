/*
 * Stamps a request id into the revlong1 column of one document row, choosing one of two update
 * statements by a mode string, then commits or rolls back on the instance transaction itrans_dw.
 * Objects come from the constructor or the explicit cast from a PBAny, and the create and destroy
 * events forward to the constructor and destructor events. itrans_dw starts null and must be
 * assigned before of_update_dw_docs runs.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_dataworks : PBNonVisualObject
{
#region   PB Instance Variables
	[ PBVariableAttribute(VariableTypeKind.Instance,
               "il_cnt")]
	public PBLong il_cnt =        PBLong.DefaultValue;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "il_name_id")]
	public PBLong il_name_id =        PBLong.DefaultValue;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "istr_mt")]
	[ PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_mt =        new PBUnboundedStringArray();

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "istr_md")]
	[ PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray istr_md =        new PBUnboundedStringArray();

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "istr_header")]
	public PBString istr_header =        PBString.DefaultValue;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "istr_part1")]
	public PBString istr_part1 =        PBString.DefaultValue;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "istr_part2")]
	public PBString istr_part2 =        PBString.DefaultValue;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "ib_connected")]
	public PBBoolean ib_connected =        new PBBoolean(false);

	/// <summary>
	/// Every update, commit and rollback in of_update_dw_docs goes through this transaction object.
	/// </summary>
	[ PBVariableAttribute(VariableTypeKind.Instance,
               "itrans_dw")]
	public PBTransaction itrans_dw = null;

	[ PBVariableAttribute(VariableTypeKind.Instance,
               "proptransobj")]
	public PBTransaction proptransobj = null;
#endregion

#region Constructor
	public c__nvo_dataworks () : base()
	{
		_init();
	}


#endregion

#region Casting Operator

	public static explicit operator c__nvo_dataworks(PBAny v)
	{		
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray values = (PBUnboundedAnyArray)v.Value;
			c__nvo_dataworks result = new c__nvo_dataworks();
			// A result above zero means the array's values were loaded into the new object;
			// otherwise the cast yields null rather than a partly filled object.
			if (result.FromUnboundedAnyArray(values) > 0)
				return result;
			else
				return null;
		}
		else
			return (c__nvo_dataworks)v.Value;
	}
#endregion

#region Functions


	[PBFunctionAttribute("of_update_dw_docs",PBModifier.None,PBFunctionType.Function)]
	public virtual void of_update_dw_docs(PBLong a_req_id, PBString a_doc_id, PBString query_mode)
	{
		PBLong ll_req_id = PBLong.DefaultValue;
		PBLong ll_doc_id = PBLong.DefaultValue;
		ll_req_id = a_req_id;
		// The document id arrives as text and is converted to a long, so "1234" becomes 1234 for
		// the where clause.
		ll_doc_id = PBSystemFunctions.Long(a_doc_id);
		// The first mode updates dwschema.document only where revlong1 is still null, so an
		// already stamped row keeps its request id; the second updates dbo.document and treats 0
		// as unset.
		if (PBOperations.IsTrue(query_mode == new PBString("TALVOVEX")))
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{ "update dwschema.document set revlong1 = ", " where docid = ", " and revlong1 is null " }, new IPBValue[]{ ll_req_id, ll_doc_id }), new IPBValue[]{ ll_req_id, ll_doc_id }, itrans_dw);
		else
		if (PBOperations.IsTrue(query_mode == new PBString("LANVIREN")))
			PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{ "update dbo.document set revlong1 = ", " where docid = ", " and revlong1 = 0 " }, new IPBValue[]{ ll_req_id, ll_doc_id }), new IPBValue[]{ ll_req_id, ll_doc_id }, itrans_dw);
		// When the mode matches neither value, no update runs, and the commit or rollback follows
		// whatever SQLCode the transaction already holds.
		if (PBOperations.IsTrue(itrans_dw.SQLCode == (PBLong)new PBInt(0)))
			PBSQL.Commit(PBSession.CurrentSession.rtthis, itrans_dw);
		else
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, itrans_dw);
	}

	[PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		// The constructor event fires only after base creation finishes, so its handlers see a
		// fully created object.
		this.TriggerEvent(new PBString("constructor"));
	}

	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		// The destructor event runs before base teardown, while the object is still intact.
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

#endregion
}
