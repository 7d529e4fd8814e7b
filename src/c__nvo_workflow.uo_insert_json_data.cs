using System;
using Sybase.PowerBuilder;

public partial class c__nvo_workflow : PBNonVisualObject
{
	#region Functions

	/// <summary>
	/// Appends one item object to istr_json per call, so items appear in call order and the text
	/// only grows.
	/// </summary>
	[PBFunction("uo_insert_json_data", PBModifier.None,PBFunctionType.Other)]
	public virtual void uo_insert_json_data(PBLong key, PBLong parent_key, PBString title_1,PBString title_2, PBString title_3, PBString title_4, PBString status, PBInt count, PBString action_format, PBString overdue, PBString date_info)
	{
		// A length under 20 counts as "no item written yet", so the first object gets no leading
		// comma and every later one is comma-separated.
		if(PBSystemFunctions.Len(istr_json) < new PBInt(20))
		{
		    istr_json = istr_json + new PBString("{ \"key\":\"") + PBSystemFunctions.String(key) + new PBString("\"");
		}
		else
		{
		    istr_json = istr_json + new PBString(",{ \"key\":\"") + PBSystemFunctions.String(key) + new PBString("\"");
		}
		    
		istr_json = istr_json + new PBString(", \"parent\":\"") + PBSystemFunctions.String(parent_key) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title\":\"") + title_1 + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title2\":\"") + title_2 + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title3\":\"") + title_3 + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title4\":\"") + title_4 + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_status\":\"") + status + new PBString("\"");
		// Count is written as quoted text, like the key and parent, so a reader sees "5", not 5.
		istr_json = istr_json + new PBString(", \"item_count\":\"") + PBSystemFunctions.String(count) + new PBString("\"");
		
		
		istr_json = istr_json + new PBString(", \"item_type\":\"") + action_format + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_overdue\":\"") + overdue + new PBString("\"");
	    istr_json = istr_json + new PBString(", \"item_date\":\"") + date_info + new PBString("\"");
	    
	    // Closes this item's object; the list around the items is not closed here.
	    istr_json = istr_json + new PBString(" }");
	}
	#endregion

}
