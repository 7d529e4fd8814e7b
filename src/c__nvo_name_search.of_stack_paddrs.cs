using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Fills il_tctl with the Proclaim address counters of contact il_name_ctr. The search is the
	/// one of nvo_prop_rating_search, run on this object's name and transaction.
	/// </summary>
	[PBFunction("of_stack_paddrs", PBModifier.None, PBFunctionType.Other)]
	public virtual void of_stack_paddrs()
	{
		c__nvo_prop_rating_search lnv_search = (c__nvo_prop_rating_search)CreateInstance(typeof(c__nvo_prop_rating_search));
		lnv_search.il_name_ctr = il_name_ctr;
		lnv_search.proptransobj = proptransobj;
		lnv_search.of_stack_paddrs();
		il_tctl.AssignFrom(lnv_search.il_tctl);
	}
}
