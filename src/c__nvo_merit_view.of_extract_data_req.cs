public partial class c__nvo_merit_view	:Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Request level counterpart of of_extract_data_req_act, called by of_process_output. With
	/// ib_only_act_com true that method already adds one layout row per
	/// request and never reads dw_act_udf; its other action-only parts need action columns and '02'
	/// fields, which a request level view (see of_get_filter_cnt) does not have.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("of_extract_data_req",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual void of_extract_data_req(Sybase.PowerBuilder.PBLong a_max)
	{
		ib_only_act_com = new Sybase.PowerBuilder.PBBoolean(true);
		of_extract_data_req_act(a_max);
	}
}
