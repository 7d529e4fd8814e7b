/// <summary>
/// Holds one row of a historical trend report as a PowerBuilder structure of eighteen fields: a
/// timestamp, a month name and year, eight counts, a percentage and six names. The class moves
/// between three shapes. The first is a PBAny holding either the structure itself or a 1-based
/// unbounded array of its fields, read by the explicit operator and written by ToUnboundedAnyArray.
/// The second is a field-by-field Clone, and the third is a pair of flat ansi and unicode structs
/// used for native marshalling. The array form depends on position alone, so the Add order and the
/// indices read back must stay in step. Rows of this type fill the historical_trend_dets array of
/// c__rpt_historical_trend_list.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("rpt_historical_trend_details", Sybase.PowerBuilder.PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__rpt_historical_trend_details : Sybase.PowerBuilder.PBStructure
{
	
	/// <summary>
	/// Starts from base.Clone() and then assigns all eighteen fields one by one, so a field added
	/// to the class must also be listed here to be carried over explicitly.
	/// </summary>
	public override object Clone()
	{
		// The cast relies on base.Clone returning an instance of this class; by C# cast rules any
		// other type throws InvalidCastException here.
		c__rpt_historical_trend_details temp = (c__rpt_historical_trend_details)base.Clone();
		// The class has no array fields, so plain assignment covers every field, unlike the list
		// class, which clones its rows array.
		temp.report_datetime = this.report_datetime;
		temp.month_name = this.month_name;
		temp.date_year = this.date_year;
		temp.service_cnt = this.service_cnt;
		temp.count_cnt = this.count_cnt;
		temp.total_cnt = this.total_cnt;
		temp.open_cnt = this.open_cnt;
		temp.closed_cnt = this.closed_cnt;
		temp.intime_cnt = this.intime_cnt;
		temp.outtime_cnt = this.outtime_cnt;
		temp.escalated_cnt = this.escalated_cnt;
		temp.report_percent = this.report_percent;
		temp.service_name = this.service_name;
		temp.request_name = this.request_name;
		temp.function_name = this.function_name;
		temp.officer_name = this.officer_name;
		temp.division_name = this.division_name;
		temp.department_name = this.department_name;
		return temp;
	}
		
	/// <summary>
	/// Two cases. If the PBAny holds an unbounded array (the form ToUnboundedAnyArray produces), a
	/// new instance is filled from elements 1 to 18. Otherwise the PBAny must already hold an
	/// instance of this class.
	/// </summary>
	public static explicit operator c__rpt_historical_trend_details (Sybase.PowerBuilder.PBAny v)
	{
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			// Indices run 1 through 18, one per field in ToUnboundedAnyArray's Add order, so index
			// 1 is report_datetime and index 18 is department_name.
			Sybase.PowerBuilder.PBUnboundedArray pbUnboundedArray = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__rpt_historical_trend_details temp = new c__rpt_historical_trend_details();
			// Each element is taken as a PBAny and then cast to the type of the field it fills.
			// The position alone decides which cast is applied, so a source array in a different
			// order would put values in the wrong fields.
			temp.report_datetime = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[1];
			temp.month_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[2];
			// date_year is a PBLong like the counts that follow, not a date type; positions 3 to
			// 11 are all read as PBLong.
			temp.date_year = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[3];
			temp.service_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[4];
			temp.count_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[5];
			temp.total_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[6];
			temp.open_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[7];
			temp.closed_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[8];
			temp.intime_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[9];
			temp.outtime_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[10];
			temp.escalated_cnt = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[11];
			// Position 12 is the only decimal and is read as PBDecimal; positions 13 to 18 are the
			// six name strings, read as PBString.
			temp.report_percent = (Sybase.PowerBuilder.PBDecimal)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[12];
			temp.service_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[13];
			temp.request_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[14];
			temp.function_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[15];
			temp.officer_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[16];
			temp.division_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[17];
			temp.department_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)pbUnboundedArray)[18];
			return temp;
		}
		else 
		{
			// Not an array, so the held value is cast straight to this class with no per-field
			// work. By C# cast rules, a value of another class throws InvalidCastException and a
			// null value yields null.
			return (c__rpt_historical_trend_details)v.Value;
		}
	}
	
	/// <summary>
	/// Flattens the structure into a new any-array in declaration order, each field wrapped in its
	/// own PBAny. The explicit operator above reads it back by the same positions, so moving or
	/// inserting an Add shifts every later index there too.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		// A new array is built on each call and then filled with eighteen entries.
		Sybase.PowerBuilder.PBUnboundedAnyArray pbUnboundedArray = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.report_datetime));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.month_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.date_year));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.service_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.count_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.total_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.open_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.closed_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.intime_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.outtime_cnt));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.escalated_cnt));
		// Twelfth entry, which the explicit operator reads back at index 12 as PBDecimal.
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.report_percent));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.service_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.request_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.function_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.officer_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.division_name));
		pbUnboundedArray.Add(new Sybase.PowerBuilder.PBAny(this.department_name));
		return pbUnboundedArray;
	}
	
	/// <summary>
	/// Every field except report_percent starts from its PB type's DefaultValue. That is the state
	/// a fresh instance has before the explicit operator or a flat-struct conversion assigns into
	/// it.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime report_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString month_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong date_year = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong service_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong count_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong total_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong open_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong closed_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong intime_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong outtime_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBLong escalated_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
	/// <summary>
	/// The only field not taken from DefaultValue; it starts as an explicit decimal zero.
	/// </summary>
	public Sybase.PowerBuilder.PBDecimal report_percent = new Sybase.PowerBuilder.PBDecimal(0m);
	public Sybase.PowerBuilder.PBString service_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString request_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString function_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString division_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString department_name = Sybase.PowerBuilder.PBString.DefaultValue;
	/// <summary>
	/// Empty, because all setup lives in the field initializers above, which run whenever the
	/// conversions in this file call new.
	/// </summary>
	public c__rpt_historical_trend_details ()
	{
	}
}

/// <summary>
/// Flat copy of the class for native calls. Sequential with Pack=1 lays the fields out in
/// declaration order with no padding, and with no CharSet given, the strings marshal as ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__rpt_historical_trend_details_ansi
{
	/// <summary>
	/// Declared in the same order as the class fields; this order fixes the native layout.
	/// </summary>
	public System.DateTime report_datetime;
	public string month_name;
	public int date_year;
	public int service_cnt;
	public int count_cnt;
	public int total_cnt;
	public int open_cnt;
	public int closed_cnt;
	public int intime_cnt;
	public int outtime_cnt;
	public int escalated_cnt;
	public decimal report_percent;
	public string service_name;
	public string request_name;
	public string function_name;
	public string officer_name;
	public string division_name;
	public string department_name;
	/// <summary>
	/// Converts each PB field to its CLR type through the PB types' explicit conversions. ret is
	/// never initialised as a whole, so C# requires every field to be assigned before the return,
	/// and a field added to the struct fails to compile until it gets a line here.
	/// </summary>
	public static implicit operator c__rpt_historical_trend_details_ansi(c__rpt_historical_trend_details other)
	{
		c__rpt_historical_trend_details_ansi ret;
		ret.report_datetime = (System.DateTime)other.report_datetime;
		ret.month_name = (string)other.month_name;
		ret.date_year = (int)other.date_year;
		ret.service_cnt = (int)other.service_cnt;
		ret.count_cnt = (int)other.count_cnt;
		ret.total_cnt = (int)other.total_cnt;
		ret.open_cnt = (int)other.open_cnt;
		ret.closed_cnt = (int)other.closed_cnt;
		ret.intime_cnt = (int)other.intime_cnt;
		ret.outtime_cnt = (int)other.outtime_cnt;
		ret.escalated_cnt = (int)other.escalated_cnt;
		// The PBDecimal is turned into a plain decimal, which the struct then holds in place of
		// the wrapper.
		ret.report_percent = (decimal)other.report_percent;
		ret.service_name = (string)other.service_name;
		ret.request_name = (string)other.request_name;
		ret.function_name = (string)other.function_name;
		ret.officer_name = (string)other.officer_name;
		ret.division_name = (string)other.division_name;
		ret.department_name = (string)other.department_name;
		return ret;
	}
	
	/// <summary>
	/// Reverse conversion: creates a fresh class instance, so its field initializers run first,
	/// then wraps each CLR value in its PB type. The result is always a new object.
	/// </summary>
	public static implicit operator c__rpt_historical_trend_details(c__rpt_historical_trend_details_ansi other)
	{
		c__rpt_historical_trend_details ret = new c__rpt_historical_trend_details();
		ret.report_datetime = (Sybase.PowerBuilder.PBDateTime)other.report_datetime;
		ret.month_name = (Sybase.PowerBuilder.PBString)other.month_name;
		ret.date_year = (Sybase.PowerBuilder.PBLong)other.date_year;
		ret.service_cnt = (Sybase.PowerBuilder.PBLong)other.service_cnt;
		ret.count_cnt = (Sybase.PowerBuilder.PBLong)other.count_cnt;
		ret.total_cnt = (Sybase.PowerBuilder.PBLong)other.total_cnt;
		ret.open_cnt = (Sybase.PowerBuilder.PBLong)other.open_cnt;
		ret.closed_cnt = (Sybase.PowerBuilder.PBLong)other.closed_cnt;
		ret.intime_cnt = (Sybase.PowerBuilder.PBLong)other.intime_cnt;
		ret.outtime_cnt = (Sybase.PowerBuilder.PBLong)other.outtime_cnt;
		ret.escalated_cnt = (Sybase.PowerBuilder.PBLong)other.escalated_cnt;
		ret.report_percent = (Sybase.PowerBuilder.PBDecimal)other.report_percent;
		ret.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		ret.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		ret.function_name = (Sybase.PowerBuilder.PBString)other.function_name;
		ret.officer_name = (Sybase.PowerBuilder.PBString)other.officer_name;
		ret.division_name = (Sybase.PowerBuilder.PBString)other.division_name;
		ret.department_name = (Sybase.PowerBuilder.PBString)other.department_name;
		return ret;
	}
}

/// <summary>
/// Same fields and conversions as the ansi struct; CharSet.Unicode makes its strings marshal as
/// UTF-16 wide strings instead.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__rpt_historical_trend_details_unicode
{
	public System.DateTime report_datetime;
	public string month_name;
	public int date_year;
	public int service_cnt;
	public int count_cnt;
	public int total_cnt;
	public int open_cnt;
	public int closed_cnt;
	public int intime_cnt;
	public int outtime_cnt;
	public int escalated_cnt;
	public decimal report_percent;
	public string service_name;
	public string request_name;
	public string function_name;
	public string officer_name;
	public string division_name;
	public string department_name;
	/// <summary>
	/// Same mapping as the ansi conversion. When a field is added, this conversion changes along
	/// with that one, Clone, the explicit operator and ToUnboundedAnyArray.
	/// </summary>
	public static implicit operator c__rpt_historical_trend_details_unicode(c__rpt_historical_trend_details other)
	{
		c__rpt_historical_trend_details_unicode ret;
		ret.report_datetime = (System.DateTime)other.report_datetime;
		ret.month_name = (string)other.month_name;
		ret.date_year = (int)other.date_year;
		ret.service_cnt = (int)other.service_cnt;
		ret.count_cnt = (int)other.count_cnt;
		ret.total_cnt = (int)other.total_cnt;
		ret.open_cnt = (int)other.open_cnt;
		ret.closed_cnt = (int)other.closed_cnt;
		ret.intime_cnt = (int)other.intime_cnt;
		ret.outtime_cnt = (int)other.outtime_cnt;
		ret.escalated_cnt = (int)other.escalated_cnt;
		ret.report_percent = (decimal)other.report_percent;
		ret.service_name = (string)other.service_name;
		ret.request_name = (string)other.request_name;
		ret.function_name = (string)other.function_name;
		ret.officer_name = (string)other.officer_name;
		ret.division_name = (string)other.division_name;
		ret.department_name = (string)other.department_name;
		return ret;
	}
	
	/// <summary>
	/// Same reverse mapping as the ansi struct, again producing a new class instance each time.
	/// </summary>
	public static implicit operator c__rpt_historical_trend_details(c__rpt_historical_trend_details_unicode other)
	{
		c__rpt_historical_trend_details ret = new c__rpt_historical_trend_details();
		ret.report_datetime = (Sybase.PowerBuilder.PBDateTime)other.report_datetime;
		ret.month_name = (Sybase.PowerBuilder.PBString)other.month_name;
		ret.date_year = (Sybase.PowerBuilder.PBLong)other.date_year;
		ret.service_cnt = (Sybase.PowerBuilder.PBLong)other.service_cnt;
		ret.count_cnt = (Sybase.PowerBuilder.PBLong)other.count_cnt;
		ret.total_cnt = (Sybase.PowerBuilder.PBLong)other.total_cnt;
		ret.open_cnt = (Sybase.PowerBuilder.PBLong)other.open_cnt;
		ret.closed_cnt = (Sybase.PowerBuilder.PBLong)other.closed_cnt;
		ret.intime_cnt = (Sybase.PowerBuilder.PBLong)other.intime_cnt;
		ret.outtime_cnt = (Sybase.PowerBuilder.PBLong)other.outtime_cnt;
		ret.escalated_cnt = (Sybase.PowerBuilder.PBLong)other.escalated_cnt;
		ret.report_percent = (Sybase.PowerBuilder.PBDecimal)other.report_percent;
		ret.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		ret.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		ret.function_name = (Sybase.PowerBuilder.PBString)other.function_name;
		ret.officer_name = (Sybase.PowerBuilder.PBString)other.officer_name;
		ret.division_name = (Sybase.PowerBuilder.PBString)other.division_name;
		ret.department_name = (Sybase.PowerBuilder.PBString)other.department_name;
		return ret;
	}
	
}
