/*
 * Builds JSON text in the instance string istr_json one node at a time. Each uo_insert_json_data
 * call appends one object with the node's key, parent key and item fields, all written as quoted
 * strings. Free text passes through uo_json_text first, so its quotes and line breaks cannot end a
 * value early. No brackets around the objects are written here.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__nvo_workflow : PBNonVisualObject
{
	#region Functions

	[PBFunction("uo_insert_json_data", PBModifier.None,PBFunctionType.Other)]
	public virtual void uo_insert_json_data(PBLong key, PBLong parent_key, PBString title_1,PBString title_2, PBString title_3, PBString title_4, PBString status, PBInt count, PBString action_format, PBString overdue, PBString date_info)
	{
		// Text shorter than 20 characters counts as holding no object yet, so no comma is written
		// before it; for example, an empty istr_json and key 5 start with { "key":"5".
		if(PBSystemFunctions.Len(istr_json) < new PBInt(20))
		{
		    istr_json = istr_json + new PBString("{ \"key\":\"") + PBSystemFunctions.String(key) + new PBString("\"");
		}
		else
		{
		    istr_json = istr_json + new PBString(",{ \"key\":\"") + PBSystemFunctions.String(key) + new PBString("\"");
		}
		    
		istr_json = istr_json + new PBString(", \"parent\":\"") + PBSystemFunctions.String(parent_key) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title\":\"") + uo_json_text(title_1) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title2\":\"") + uo_json_text(title_2) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title3\":\"") + uo_json_text(title_3) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_title4\":\"") + uo_json_text(title_4) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_status\":\"") + uo_json_text(status) + new PBString("\"");
		// The count is quoted like key and parent, so readers get a string, not a JSON number.
		istr_json = istr_json + new PBString(", \"item_count\":\"") + PBSystemFunctions.String(count) + new PBString("\"");
		
		
		istr_json = istr_json + new PBString(", \"item_type\":\"") + uo_json_text(action_format) + new PBString("\"");
		istr_json = istr_json + new PBString(", \"item_overdue\":\"") + uo_json_text(overdue) + new PBString("\"");
	    istr_json = istr_json + new PBString(", \"item_date\":\"") + uo_json_text(date_info) + new PBString("\"");
	    
	    istr_json = istr_json + new PBString(" }");
	}

	/// <summary>
	/// The text with its backslashes, double quotes, carriage returns and line feeds escaped, so it
	/// stays one JSON string; a null text stays null.
	/// </summary>
	private static PBString uo_json_text(PBString text)
	{
		// Backslashes are escaped first; otherwise the backslash added for a quote, as in a"b
		// becoming a\"b, would itself be doubled into a\\"b.
		text = c__f_global_replace.f_global_replace(text, new PBString("\\"), new PBString("\\\\"));
		text = c__f_global_replace.f_global_replace(text, new PBString("\""), new PBString("\\\""));
		text = c__f_global_replace.f_global_replace(text, new PBString("\r"), new PBString("\\r"));
		return c__f_global_replace.f_global_replace(text, new PBString("\n"), new PBString("\\n"));
	}
	#endregion

}
