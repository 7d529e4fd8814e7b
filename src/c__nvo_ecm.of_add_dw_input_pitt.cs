using Sybase.PowerBuilder;

public partial class c__nvo_ecm : PBNonVisualObject
{
	/// <summary>
	/// The of_add_dw_input used by of_get_allocation_list_pitt: the request is built the same way
	/// from the document, its property number and its customer number.
	/// </summary>
	[PBFunction("of_add_dw_input_pitt", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__web_input_list of_add_dw_input_pitt(PBLong doc_id, PBString doc_title, PBDateTime doc_datetime, PBLong property_no, PBLong customer_no, PBString asset_id, PBString user_id)
	{
		return of_add_dw_input(doc_id, doc_title, doc_datetime, property_no, customer_no, asset_id, user_id);
	}
}
