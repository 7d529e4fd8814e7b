/*
 * Carries a service-standard report between PowerBuilder code and native calls: a status code, a
 * message, an array of detail rows and a set of closed, open, overdue and escalated counts, day
 * totals and percentages. The class holds the data as PowerBuilder values. Two flat structs with
 * the same scalar fields give it an ANSI and a Unicode layout for marshalling, and implicit
 * operators copy values each way. The class can also be flattened into a positional any-array and
 * rebuilt from one, so ToUnboundedAnyArray and the explicit PBAny operator must keep the same
 * field order. Neither struct has a field for the detail array.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 lays fields out in declaration order with no padding, and the
/// Ansi charset marshals ws_message as a single-byte string; field order here must match the native
/// side, not the class.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__rpt_service_standard_list_ansi
{
	public int ws_status;
	
	public string ws_message;
	
	public int grand_total_cnt;
	
	public int total_intime_closed;
	
	public int total_outtime_closed;
	
	public int total_overdue_less5_closed;
	
	public int total_overdue_less30_closed;
	
	public int total_overdue_greater30_closed;
	
	public int total_intime_open_cnt;
	
	public int total_outtime_open_cnt;
	
	public int total_overdue_less5_open;
	
	public int total_overdue_less30_open;
	
	public int total_overdue_greater30_open;
	
	public int total_escalated;
	
	public decimal total_percent_insideclosed;
	
	public decimal total_percent_outsideclosed;
	
	public int total_daysto_complete;
	
	public int total_avg_daysto_complete;
	
	public decimal total_percent_insideopen;
	
	public decimal total_percent_outsideopen;
	
	
	/// <summary>
	/// Unwraps each PowerBuilder value with an explicit cast to its CLR type (PBLong to int,
	/// PBString to string, PBDecimal to decimal); the class's rpt_service_standard_dets array has
	/// no slot here, so it is not carried across.
	/// </summary>
	public static implicit operator c__rpt_service_standard_list_ansi(c__rpt_service_standard_list other)
	{
		c__rpt_service_standard_list_ansi ret = new c__rpt_service_standard_list_ansi();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.grand_total_cnt = (int)other.grand_total_cnt;
		ret.total_intime_closed = (int)other.total_intime_closed;
		ret.total_outtime_closed = (int)other.total_outtime_closed;
		ret.total_overdue_less5_closed = (int)other.total_overdue_less5_closed;
		ret.total_overdue_less30_closed = (int)other.total_overdue_less30_closed;
		ret.total_overdue_greater30_closed = (int)other.total_overdue_greater30_closed;
		ret.total_intime_open_cnt = (int)other.total_intime_open_cnt;
		ret.total_outtime_open_cnt = (int)other.total_outtime_open_cnt;
		ret.total_overdue_less5_open = (int)other.total_overdue_less5_open;
		ret.total_overdue_less30_open = (int)other.total_overdue_less30_open;
		ret.total_overdue_greater30_open = (int)other.total_overdue_greater30_open;
		ret.total_escalated = (int)other.total_escalated;
		ret.total_percent_insideclosed = (decimal)other.total_percent_insideclosed;
		ret.total_percent_outsideclosed = (decimal)other.total_percent_outsideclosed;
		ret.total_daysto_complete = (int)other.total_daysto_complete;
		ret.total_avg_daysto_complete = (int)other.total_avg_daysto_complete;
		ret.total_percent_insideopen = (decimal)other.total_percent_insideopen;
		ret.total_percent_outsideopen = (decimal)other.total_percent_outsideopen;
		return ret;
	}
	
	/// <summary>
	/// Builds a new class instance and wraps each CLR value back into PBLong, PBString or
	/// PBDecimal; rpt_service_standard_dets is not set, so the result keeps the new array from the
	/// field initializer rather than any detail rows.
	/// </summary>
	public static implicit operator c__rpt_service_standard_list(c__rpt_service_standard_list_ansi other)
	{
		c__rpt_service_standard_list ret = new c__rpt_service_standard_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.grand_total_cnt = (PBLong)other.grand_total_cnt;
		ret.total_intime_closed = (PBLong)other.total_intime_closed;
		ret.total_outtime_closed = (PBLong)other.total_outtime_closed;
		ret.total_overdue_less5_closed = (PBLong)other.total_overdue_less5_closed;
		ret.total_overdue_less30_closed = (PBLong)other.total_overdue_less30_closed;
		ret.total_overdue_greater30_closed = (PBLong)other.total_overdue_greater30_closed;
		ret.total_intime_open_cnt = (PBLong)other.total_intime_open_cnt;
		ret.total_outtime_open_cnt = (PBLong)other.total_outtime_open_cnt;
		ret.total_overdue_less5_open = (PBLong)other.total_overdue_less5_open;
		ret.total_overdue_less30_open = (PBLong)other.total_overdue_less30_open;
		ret.total_overdue_greater30_open = (PBLong)other.total_overdue_greater30_open;
		ret.total_escalated = (PBLong)other.total_escalated;
		ret.total_percent_insideclosed = (PBDecimal)other.total_percent_insideclosed;
		ret.total_percent_outsideclosed = (PBDecimal)other.total_percent_outsideclosed;
		ret.total_daysto_complete = (PBLong)other.total_daysto_complete;
		ret.total_avg_daysto_complete = (PBLong)other.total_avg_daysto_complete;
		ret.total_percent_insideopen = (PBDecimal)other.total_percent_insideopen;
		ret.total_percent_outsideopen = (PBDecimal)other.total_percent_outsideopen;
		return ret;
	}
}

/// <summary>
/// Same fields and conversions as the ANSI struct; only CharSet differs, so ws_message marshals as
/// a UTF-16 string. A field added to the class must be added to both structs and all four operators
/// to stay in step.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet= System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__rpt_service_standard_list_unicode
{
	public int ws_status;
	
	public string ws_message;
	
	public int grand_total_cnt;
	
	public int total_intime_closed;
	
	public int total_outtime_closed;
	
	public int total_overdue_less5_closed;
	
	public int total_overdue_less30_closed;
	
	public int total_overdue_greater30_closed;
	
	public int total_intime_open_cnt;
	
	public int total_outtime_open_cnt;
	
	public int total_overdue_less5_open;
	
	public int total_overdue_less30_open;
	
	public int total_overdue_greater30_open;
	
	public int total_escalated;
	
	public decimal total_percent_insideclosed;
	
	public decimal total_percent_outsideclosed;
	
	public int total_daysto_complete;
	
	public int total_avg_daysto_complete;
	
	public decimal total_percent_insideopen;
	
	public decimal total_percent_outsideopen;
	
	
	/// <summary>
	/// Field-by-field unwrap from the class, as in the ANSI struct; the detail array is not
	/// included.
	/// </summary>
	public static implicit operator c__rpt_service_standard_list_unicode(c__rpt_service_standard_list other)
	{
		c__rpt_service_standard_list_unicode ret = new c__rpt_service_standard_list_unicode();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.grand_total_cnt = (int)other.grand_total_cnt;
		ret.total_intime_closed = (int)other.total_intime_closed;
		ret.total_outtime_closed = (int)other.total_outtime_closed;
		ret.total_overdue_less5_closed = (int)other.total_overdue_less5_closed;
		ret.total_overdue_less30_closed = (int)other.total_overdue_less30_closed;
		ret.total_overdue_greater30_closed = (int)other.total_overdue_greater30_closed;
		ret.total_intime_open_cnt = (int)other.total_intime_open_cnt;
		ret.total_outtime_open_cnt = (int)other.total_outtime_open_cnt;
		ret.total_overdue_less5_open = (int)other.total_overdue_less5_open;
		ret.total_overdue_less30_open = (int)other.total_overdue_less30_open;
		ret.total_overdue_greater30_open = (int)other.total_overdue_greater30_open;
		ret.total_escalated = (int)other.total_escalated;
		ret.total_percent_insideclosed = (decimal)other.total_percent_insideclosed;
		ret.total_percent_outsideclosed = (decimal)other.total_percent_outsideclosed;
		ret.total_daysto_complete = (int)other.total_daysto_complete;
		ret.total_avg_daysto_complete = (int)other.total_avg_daysto_complete;
		ret.total_percent_insideopen = (decimal)other.total_percent_insideopen;
		ret.total_percent_outsideopen = (decimal)other.total_percent_outsideopen;
		return ret;
	}
	
	/// <summary>
	/// Rebuilds the class from this struct; the detail array keeps the fresh one from the class's
	/// field initializer.
	/// </summary>
	public static implicit operator c__rpt_service_standard_list(c__rpt_service_standard_list_unicode other)
	{
		c__rpt_service_standard_list ret = new c__rpt_service_standard_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.grand_total_cnt = (PBLong)other.grand_total_cnt;
		ret.total_intime_closed = (PBLong)other.total_intime_closed;
		ret.total_outtime_closed = (PBLong)other.total_outtime_closed;
		ret.total_overdue_less5_closed = (PBLong)other.total_overdue_less5_closed;
		ret.total_overdue_less30_closed = (PBLong)other.total_overdue_less30_closed;
		ret.total_overdue_greater30_closed = (PBLong)other.total_overdue_greater30_closed;
		ret.total_intime_open_cnt = (PBLong)other.total_intime_open_cnt;
		ret.total_outtime_open_cnt = (PBLong)other.total_outtime_open_cnt;
		ret.total_overdue_less5_open = (PBLong)other.total_overdue_less5_open;
		ret.total_overdue_less30_open = (PBLong)other.total_overdue_less30_open;
		ret.total_overdue_greater30_open = (PBLong)other.total_overdue_greater30_open;
		ret.total_escalated = (PBLong)other.total_escalated;
		ret.total_percent_insideclosed = (PBDecimal)other.total_percent_insideclosed;
		ret.total_percent_outsideclosed = (PBDecimal)other.total_percent_outsideclosed;
		ret.total_daysto_complete = (PBLong)other.total_daysto_complete;
		ret.total_avg_daysto_complete = (PBLong)other.total_avg_daysto_complete;
		ret.total_percent_insideopen = (PBDecimal)other.total_percent_insideopen;
		ret.total_percent_outsideopen = (PBDecimal)other.total_percent_outsideopen;
		return ret;
	}
}

/// <summary>
/// PBGroup binds this class to the PowerBuilder structure named rpt_service_standard_list, so the
/// runtime can map between that structure and these fields.
/// </summary>
[PBGroup("rpt_service_standard_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__rpt_service_standard_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	
	public PBString ws_message = PBString.DefaultValue;
	
	/// <summary>
	/// The attribute gives the element type of the unbounded array, and the initializer gives each
	/// new instance its own empty array of detail records.
	/// </summary>
	[PBArray( typeof( c__rpt_service_standard_details))]
			
	public PBUnboundedArray rpt_service_standard_dets = new PBUnboundedArray(typeof( c__rpt_service_standard_details));
	
	public PBLong grand_total_cnt = PBLong.DefaultValue;
	
	public PBLong total_intime_closed = PBLong.DefaultValue;
	
	public PBLong total_outtime_closed = PBLong.DefaultValue;
	
	public PBLong total_overdue_less5_closed = PBLong.DefaultValue;
	
	public PBLong total_overdue_less30_closed = PBLong.DefaultValue;
	
	public PBLong total_overdue_greater30_closed = PBLong.DefaultValue;
	
	public PBLong total_intime_open_cnt = PBLong.DefaultValue;
	
	public PBLong total_outtime_open_cnt = PBLong.DefaultValue;
	
	public PBLong total_overdue_less5_open = PBLong.DefaultValue;
	
	public PBLong total_overdue_less30_open = PBLong.DefaultValue;
	
	public PBLong total_overdue_greater30_open = PBLong.DefaultValue;
	
	public PBLong total_escalated = PBLong.DefaultValue;
	
	/// <summary>
	/// The decimal totals start from a PBDecimal built from 0m and 0, whereas the long fields start
	/// from PBLong.DefaultValue.
	/// </summary>
	public PBDecimal total_percent_insideclosed = new PBDecimal(0m, 0);
	
	public PBDecimal total_percent_outsideclosed = new PBDecimal(0m, 0);
	
	public PBLong total_daysto_complete = PBLong.DefaultValue;
	
	public PBLong total_avg_daysto_complete = PBLong.DefaultValue;
	
	public PBDecimal total_percent_insideopen = new PBDecimal(0m, 0);
	
	public PBDecimal total_percent_outsideopen = new PBDecimal(0m, 0);
	
	
	
	/// <summary>
	/// Starts from the base class's clone, then reassigns every field from this instance onto the
	/// copy.
	/// </summary>
	public override object Clone()
	{
		var ret = (c__rpt_service_standard_list)base.Clone();
		ret.ws_status = ws_status;
		ret.ws_message = ws_message;
		// The detail array is the only field run through its own Clone; the other fields are
		// assigned as they are.
		ret.rpt_service_standard_dets = (PBUnboundedArray)this.rpt_service_standard_dets.Clone();
		ret.grand_total_cnt = grand_total_cnt;
		ret.total_intime_closed = total_intime_closed;
		ret.total_outtime_closed = total_outtime_closed;
		ret.total_overdue_less5_closed = total_overdue_less5_closed;
		ret.total_overdue_less30_closed = total_overdue_less30_closed;
		ret.total_overdue_greater30_closed = total_overdue_greater30_closed;
		ret.total_intime_open_cnt = total_intime_open_cnt;
		ret.total_outtime_open_cnt = total_outtime_open_cnt;
		ret.total_overdue_less5_open = total_overdue_less5_open;
		ret.total_overdue_less30_open = total_overdue_less30_open;
		ret.total_overdue_greater30_open = total_overdue_greater30_open;
		ret.total_escalated = total_escalated;
		ret.total_percent_insideclosed = total_percent_insideclosed;
		ret.total_percent_outsideclosed = total_percent_outsideclosed;
		ret.total_daysto_complete = total_daysto_complete;
		ret.total_avg_daysto_complete = total_avg_daysto_complete;
		ret.total_percent_insideopen = total_percent_insideopen;
		ret.total_percent_outsideopen = total_percent_outsideopen;
		return ret;
	}
	/// <summary>
	/// Accepts either a flattened positional array or a PBAny that already holds this structure. In
	/// the array case, position k maps to the k-th value that ToUnboundedAnyArray adds: ws_status
	/// is at 1, the detail array at 3, total_escalated at 15 and total_percent_outsideopen at 21.
	/// </summary>
	public static explicit operator c__rpt_service_standard_list(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			// Indexes start at 1, not 0, so arr[1] is the first field.
			var arr = (PBUnboundedArray)(PBArray)v;
			var x = new c__rpt_service_standard_list();
			x.ws_status = (PBLong)(PBAny)arr[1];
			x.ws_message = (PBString)(PBAny)arr[2];
			// Position 3 holds the nested detail array, so it is cast through PBArray to
			// PBUnboundedArray rather than to a scalar type.
			x.rpt_service_standard_dets = (PBUnboundedArray)(PBArray)(PBAny)arr[3];
			x.grand_total_cnt = (PBLong)(PBAny)arr[4];
			x.total_intime_closed = (PBLong)(PBAny)arr[5];
			x.total_outtime_closed = (PBLong)(PBAny)arr[6];
			x.total_overdue_less5_closed = (PBLong)(PBAny)arr[7];
			x.total_overdue_less30_closed = (PBLong)(PBAny)arr[8];
			x.total_overdue_greater30_closed = (PBLong)(PBAny)arr[9];
			x.total_intime_open_cnt = (PBLong)(PBAny)arr[10];
			x.total_outtime_open_cnt = (PBLong)(PBAny)arr[11];
			x.total_overdue_less5_open = (PBLong)(PBAny)arr[12];
			x.total_overdue_less30_open = (PBLong)(PBAny)arr[13];
			x.total_overdue_greater30_open = (PBLong)(PBAny)arr[14];
			x.total_escalated = (PBLong)(PBAny)arr[15];
			// Positions 16, 17, 20 and 21 are the four PBDecimal percentages; the rest from 4 to
			// 19 are PBLong counts.
			x.total_percent_insideclosed = (PBDecimal)(PBAny)arr[16];
			x.total_percent_outsideclosed = (PBDecimal)(PBAny)arr[17];
			x.total_daysto_complete = (PBLong)(PBAny)arr[18];
			x.total_avg_daysto_complete = (PBLong)(PBAny)arr[19];
			x.total_percent_insideopen = (PBDecimal)(PBAny)arr[20];
			x.total_percent_outsideopen = (PBDecimal)(PBAny)arr[21];
			
			return x;
		}
		else
			return (c__rpt_service_standard_list)v.Value;
	}

	/// <summary>
	/// Flattens the structure into 21 PBAny entries in declaration order, including the detail
	/// array as one entry. The explicit PBAny operator reads them back by that position, so
	/// inserting a field here shifts every later index there. For example, a new field after
	/// ws_message would move the detail array from 3 to 4.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		var ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(ws_status));
		ret.Add(new PBAny(ws_message));
		// The whole detail array goes in as a single entry, not one entry per row.
		ret.Add(new PBAny(rpt_service_standard_dets));
		ret.Add(new PBAny(grand_total_cnt));
		ret.Add(new PBAny(total_intime_closed));
		ret.Add(new PBAny(total_outtime_closed));
		ret.Add(new PBAny(total_overdue_less5_closed));
		ret.Add(new PBAny(total_overdue_less30_closed));
		ret.Add(new PBAny(total_overdue_greater30_closed));
		ret.Add(new PBAny(total_intime_open_cnt));
		ret.Add(new PBAny(total_outtime_open_cnt));
		ret.Add(new PBAny(total_overdue_less5_open));
		ret.Add(new PBAny(total_overdue_less30_open));
		ret.Add(new PBAny(total_overdue_greater30_open));
		ret.Add(new PBAny(total_escalated));
		ret.Add(new PBAny(total_percent_insideclosed));
		ret.Add(new PBAny(total_percent_outsideclosed));
		ret.Add(new PBAny(total_daysto_complete));
		ret.Add(new PBAny(total_avg_daysto_complete));
		ret.Add(new PBAny(total_percent_insideopen));
		ret.Add(new PBAny(total_percent_outsideopen));
		return ret;
	}
}
