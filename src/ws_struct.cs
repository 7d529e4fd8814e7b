/*
 * Defines two PowerBuilder structure types as .NET classes, each with flat, byte-packed struct
 * mirrors for passing to native code. Each class turns itself into an untyped PBUnboundedAnyArray
 * by field position, and the explicit PBAny conversion reads that same order back starting at
 * index 1, so the two lists must stay in step. Clone copies every field and gives array fields
 * their own clones. The _ansi and _unicode structs carry only the scalar fields and convert
 * implicitly both ways, so array fields come back empty after a round trip through a struct.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	/// <summary>
	/// The PBGroup attribute records the PowerBuilder structure name and library this class belongs
	/// to, marking it as a Structure group.
	/// </summary>
	[PBGroup("kbase_det_input", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__kbase_det_input : PBStructure
	{
		/// <summary>
		/// Scalar fields start from PBString.DefaultValue, PBDecimal zero or PBLong.DefaultValue
		/// rather than being left unset.
		/// </summary>
		public PBString s_operation = PBString.DefaultValue;

		public PBString s_mode = PBString.DefaultValue;

		public PBDecimal s_picked_step = new PBDecimal(0);

		public PBDecimal s_array_cnt = new PBDecimal(0);

		/// <summary>
		/// The PBArray attribute names the element type of each unbounded array. Every array field
		/// starts as a new empty array, and it still holds that empty array after a conversion from
		/// either marshaling struct, because those structs hold no arrays.
		/// </summary>
		[PBArray(typeof (PBDecimal))]
		public PBUnboundedDecimalArray s_selected_steps = new PBUnboundedDecimalArray();

		[PBArray(typeof (PBDecimal))]
		public PBUnboundedDecimalArray s_called_from = new PBUnboundedDecimalArray();

		/// <summary>
		/// The strings from here through s_cur_doc appear in the marshaling structs in this same
		/// order, after s_picked_step and s_array_cnt.
		/// </summary>
		public PBString s_head_txt = PBString.DefaultValue;

		public PBString s_cur_name = PBString.DefaultValue;

		public PBString s_top_txt = PBString.DefaultValue;

		public PBString s_bottom_txt = PBString.DefaultValue;

		public PBString s_back_ind = PBString.DefaultValue;

		public PBString s_next_ind = PBString.DefaultValue;

		public PBString s_cur_scode = PBString.DefaultValue;

		public PBString s_cur_rcode = PBString.DefaultValue;

		public PBString s_cur_fcode = PBString.DefaultValue;

		public PBString s_cur_url = PBString.DefaultValue;

		public PBString s_cur_doc = PBString.DefaultValue;

		[PBArray(typeof (PBDecimal))]
		public PBUnboundedDecimalArray s_opt_step = new PBUnboundedDecimalArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_opt_txt = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_opt_url = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_opt_doc = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_s_code = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_r_code = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_f_code = new PBUnboundedStringArray();

		/// <summary>
		/// s_cur_step, ws_status and s_prev_step are PBLong here but int in the marshaling structs,
		/// while the PBDecimal fields become decimal there.
		/// </summary>
		public PBLong s_cur_step = PBLong.DefaultValue;

		public PBString ws_message = PBString.DefaultValue;

		public PBLong ws_status = PBLong.DefaultValue;

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_s_name = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_r_name = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_f_name = new PBUnboundedStringArray();

		[PBArray(typeof (PBString))]
		public PBUnboundedStringArray s_opt_next_ind = new PBUnboundedStringArray();

		public PBLong s_prev_step = PBLong.DefaultValue;

		/// <summary>
		/// Starts from base.Clone and then reassigns each field in declaration order. The thirteen
		/// array fields are cloned, so edits to one copy's arrays do not appear in the other, while
		/// scalar fields are assigned as they are. A field added to the class must also be added
		/// here, or the copy relies on base.Clone alone for it.
		/// </summary>
		public override object Clone()
		{
			var ins = (c__kbase_det_input)base.Clone();
			ins.s_operation = s_operation;
			ins.s_mode = s_mode;
			ins.s_picked_step = s_picked_step;
			ins.s_array_cnt = s_array_cnt;
			ins.s_selected_steps = (PBUnboundedDecimalArray)(s_selected_steps).Clone();
			ins.s_called_from = (PBUnboundedDecimalArray)(s_called_from).Clone();
			ins.s_head_txt = s_head_txt;
			ins.s_cur_name = s_cur_name;
			ins.s_top_txt = s_top_txt;
			ins.s_bottom_txt = s_bottom_txt;
			ins.s_back_ind = s_back_ind;
			ins.s_next_ind = s_next_ind;
			ins.s_cur_scode = s_cur_scode;
			ins.s_cur_rcode = s_cur_rcode;
			ins.s_cur_fcode = s_cur_fcode;
			ins.s_cur_url = s_cur_url;
			ins.s_cur_doc = s_cur_doc;
			ins.s_opt_step = (PBUnboundedDecimalArray)(s_opt_step).Clone();
			ins.s_opt_txt = (PBUnboundedStringArray)(s_opt_txt).Clone();
			ins.s_opt_url = (PBUnboundedStringArray)(s_opt_url).Clone();
			ins.s_opt_doc = (PBUnboundedStringArray)(s_opt_doc).Clone();
			ins.s_s_code = (PBUnboundedStringArray)(s_s_code).Clone();
			ins.s_r_code = (PBUnboundedStringArray)(s_r_code).Clone();
			ins.s_f_code = (PBUnboundedStringArray)(s_f_code).Clone();
			ins.s_cur_step = s_cur_step;
			ins.ws_message = ws_message;
			ins.ws_status = ws_status;
			ins.s_s_name = (PBUnboundedStringArray)(s_s_name).Clone();
			ins.s_r_name = (PBUnboundedStringArray)(s_r_name).Clone();
			ins.s_f_name = (PBUnboundedStringArray)(s_f_name).Clone();
			ins.s_opt_next_ind = (PBUnboundedStringArray)(s_opt_next_ind).Clone();
			ins.s_prev_step = s_prev_step;
			return ins;
		}

		/// <summary>
		/// Accepts either the positional array produced by ToUnboundedAnyArray or a PBAny that
		/// already wraps this class. Positions are 1-based: arr[1] is s_operation and arr[32] is
		/// s_prev_step, in the same order ToUnboundedAnyArray adds them. Reordering either list
		/// swaps values between fields or makes a cast fail.
		/// </summary>
		public static explicit operator c__kbase_det_input (PBAny v)
		{
			// Any value that is not an unbounded array is cast straight to the class in the else
			// branch, so a PBAny holding an unrelated type fails that cast.
			if(v.Value is PBUnboundedArray)
			{
				var arr = (PBUnboundedArray)(PBArray)v;
				return new c__kbase_det_input()
				{
					s_operation = (PBString)(PBAny)arr[1],
					s_mode = (PBString)(PBAny)arr[2],
					s_picked_step = (PBDecimal)(PBAny)arr[3],
					s_array_cnt = (PBDecimal)(PBAny)arr[4],
					s_selected_steps = (PBUnboundedDecimalArray)(PBArray)(PBAny)arr[5],
					s_called_from = (PBUnboundedDecimalArray)(PBArray)(PBAny)arr[6],
					s_head_txt = (PBString)(PBAny)arr[7],
					s_cur_name = (PBString)(PBAny)arr[8],
					s_top_txt = (PBString)(PBAny)arr[9],
					s_bottom_txt = (PBString)(PBAny)arr[10],
					s_back_ind = (PBString)(PBAny)arr[11],
					s_next_ind = (PBString)(PBAny)arr[12],
					s_cur_scode = (PBString)(PBAny)arr[13],
					s_cur_rcode = (PBString)(PBAny)arr[14],
					s_cur_fcode = (PBString)(PBAny)arr[15],
					s_cur_url = (PBString)(PBAny)arr[16],
					s_cur_doc = (PBString)(PBAny)arr[17],
					s_opt_step = (PBUnboundedDecimalArray)(PBArray)(PBAny)arr[18],
					s_opt_txt = (PBUnboundedStringArray)(PBArray)(PBAny)arr[19],
					s_opt_url = (PBUnboundedStringArray)(PBArray)(PBAny)arr[20],
					s_opt_doc = (PBUnboundedStringArray)(PBArray)(PBAny)arr[21],
					s_s_code = (PBUnboundedStringArray)(PBArray)(PBAny)arr[22],
					s_r_code = (PBUnboundedStringArray)(PBArray)(PBAny)arr[23],
					s_f_code = (PBUnboundedStringArray)(PBArray)(PBAny)arr[24],
					s_cur_step = (PBLong)(PBAny)arr[25],
					ws_message = (PBString)(PBAny)arr[26],
					ws_status = (PBLong)(PBAny)arr[27],
					s_s_name = (PBUnboundedStringArray)(PBArray)(PBAny)arr[28],
					s_r_name = (PBUnboundedStringArray)(PBArray)(PBAny)arr[29],
					s_f_name = (PBUnboundedStringArray)(PBArray)(PBAny)arr[30],
					s_opt_next_ind = (PBUnboundedStringArray)(PBArray)(PBAny)arr[31],
					s_prev_step = (PBLong)(PBAny)arr[32],
				};
			}
			else
				return (c__kbase_det_input)v.Value;
		}

		/// <summary>
		/// Builds the positional form that the explicit PBAny conversion reads back. Each of the 32
		/// fields is wrapped in a PBAny and appended in declaration order, with arrays added as
		/// single whole elements, so the result has 32 entries and the first is read back as
		/// arr[1].
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			var arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(s_operation));
			arr.Add(new PBAny(s_mode));
			arr.Add(new PBAny(s_picked_step));
			arr.Add(new PBAny(s_array_cnt));
			arr.Add(new PBAny(s_selected_steps));
			arr.Add(new PBAny(s_called_from));
			arr.Add(new PBAny(s_head_txt));
			arr.Add(new PBAny(s_cur_name));
			arr.Add(new PBAny(s_top_txt));
			arr.Add(new PBAny(s_bottom_txt));
			arr.Add(new PBAny(s_back_ind));
			arr.Add(new PBAny(s_next_ind));
			arr.Add(new PBAny(s_cur_scode));
			arr.Add(new PBAny(s_cur_rcode));
			arr.Add(new PBAny(s_cur_fcode));
			arr.Add(new PBAny(s_cur_url));
			arr.Add(new PBAny(s_cur_doc));
			arr.Add(new PBAny(s_opt_step));
			arr.Add(new PBAny(s_opt_txt));
			arr.Add(new PBAny(s_opt_url));
			arr.Add(new PBAny(s_opt_doc));
			arr.Add(new PBAny(s_s_code));
			arr.Add(new PBAny(s_r_code));
			arr.Add(new PBAny(s_f_code));
			arr.Add(new PBAny(s_cur_step));
			arr.Add(new PBAny(ws_message));
			arr.Add(new PBAny(ws_status));
			arr.Add(new PBAny(s_s_name));
			arr.Add(new PBAny(s_r_name));
			arr.Add(new PBAny(s_f_name));
			arr.Add(new PBAny(s_opt_next_ind));
			arr.Add(new PBAny(s_prev_step));
			return arr;
		}
	}

	/// <summary>
	/// Sequential layout with Pack = 1 places the fields in declared order without padding between
	/// them, and CharSet.Ansi marshals each string as single-byte ANSI text. Only the 19 scalar
	/// fields appear, in the class's order with the arrays left out.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	public struct c__kbase_det_input_ansi
	{
		public string s_operation;

		public string s_mode;

		public decimal s_picked_step;

		public decimal s_array_cnt;

		public string s_head_txt;

		public string s_cur_name;

		public string s_top_txt;

		public string s_bottom_txt;

		public string s_back_ind;

		public string s_next_ind;

		public string s_cur_scode;

		public string s_cur_rcode;

		public string s_cur_fcode;

		public string s_cur_url;

		public string s_cur_doc;

		public int s_cur_step;

		public string ws_message;

		public int ws_status;

		public int s_prev_step;

		/// <summary>
		/// Converts field by field through the explicit string, decimal and int conversions. The
		/// source's array fields are never read, so whatever they hold is not carried into the
		/// struct.
		/// </summary>
		public static implicit operator c__kbase_det_input_ansi (c__kbase_det_input other)
		{
			return new c__kbase_det_input_ansi()
			{
				s_operation = (string)other.s_operation,
				s_mode = (string)other.s_mode,
				s_picked_step = (decimal)other.s_picked_step,
				s_array_cnt = (decimal)other.s_array_cnt,
				s_head_txt = (string)other.s_head_txt,
				s_cur_name = (string)other.s_cur_name,
				s_top_txt = (string)other.s_top_txt,
				s_bottom_txt = (string)other.s_bottom_txt,
				s_back_ind = (string)other.s_back_ind,
				s_next_ind = (string)other.s_next_ind,
				s_cur_scode = (string)other.s_cur_scode,
				s_cur_rcode = (string)other.s_cur_rcode,
				s_cur_fcode = (string)other.s_cur_fcode,
				s_cur_url = (string)other.s_cur_url,
				s_cur_doc = (string)other.s_cur_doc,
				s_cur_step = (int)other.s_cur_step,
				ws_message = (string)other.ws_message,
				ws_status = (int)other.ws_status,
				s_prev_step = (int)other.s_prev_step
			};
		}

		/// <summary>
		/// Builds a fresh class instance from the struct's 19 values. The object initializer runs
		/// after the field initializers, so all 13 array fields come back as new empty arrays. For
		/// example, a structure with three entries in s_opt_txt that goes to the struct and back
		/// returns with s_opt_txt empty.
		/// </summary>
		public static implicit operator c__kbase_det_input (c__kbase_det_input_ansi other)
		{
			return new c__kbase_det_input()
			{
				s_operation = (PBString)other.s_operation,
				s_mode = (PBString)other.s_mode,
				s_picked_step = (PBDecimal)other.s_picked_step,
				s_array_cnt = (PBDecimal)other.s_array_cnt,
				s_head_txt = (PBString)other.s_head_txt,
				s_cur_name = (PBString)other.s_cur_name,
				s_top_txt = (PBString)other.s_top_txt,
				s_bottom_txt = (PBString)other.s_bottom_txt,
				s_back_ind = (PBString)other.s_back_ind,
				s_next_ind = (PBString)other.s_next_ind,
				s_cur_scode = (PBString)other.s_cur_scode,
				s_cur_rcode = (PBString)other.s_cur_rcode,
				s_cur_fcode = (PBString)other.s_cur_fcode,
				s_cur_url = (PBString)other.s_cur_url,
				s_cur_doc = (PBString)other.s_cur_doc,
				s_cur_step = (PBLong)other.s_cur_step,
				ws_message = (PBString)other.ws_message,
				ws_status = (PBLong)other.ws_status,
				s_prev_step = (PBLong)other.s_prev_step
			};
		}
	}

	/// <summary>
	/// Has the same fields and order as the ANSI struct; the only difference is CharSet.Unicode,
	/// under which string fields marshal as UTF-16 text.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__kbase_det_input_unicode
	{
		public string s_operation;

		public string s_mode;

		public decimal s_picked_step;

		public decimal s_array_cnt;

		public string s_head_txt;

		public string s_cur_name;

		public string s_top_txt;

		public string s_bottom_txt;

		public string s_back_ind;

		public string s_next_ind;

		public string s_cur_scode;

		public string s_cur_rcode;

		public string s_cur_fcode;

		public string s_cur_url;

		public string s_cur_doc;

		public int s_cur_step;

		public string ws_message;

		public int ws_status;

		public int s_prev_step;

		/// <summary>
		/// Mirrors the ANSI conversion, so both must be changed together whenever a scalar field is
		/// added, removed or retyped in the class.
		/// </summary>
		public static implicit operator c__kbase_det_input_unicode (c__kbase_det_input other)
		{
			return new c__kbase_det_input_unicode()
			{
				s_operation = (string)other.s_operation,
				s_mode = (string)other.s_mode,
				s_picked_step = (decimal)other.s_picked_step,
				s_array_cnt = (decimal)other.s_array_cnt,
				s_head_txt = (string)other.s_head_txt,
				s_cur_name = (string)other.s_cur_name,
				s_top_txt = (string)other.s_top_txt,
				s_bottom_txt = (string)other.s_bottom_txt,
				s_back_ind = (string)other.s_back_ind,
				s_next_ind = (string)other.s_next_ind,
				s_cur_scode = (string)other.s_cur_scode,
				s_cur_rcode = (string)other.s_cur_rcode,
				s_cur_fcode = (string)other.s_cur_fcode,
				s_cur_url = (string)other.s_cur_url,
				s_cur_doc = (string)other.s_cur_doc,
				s_cur_step = (int)other.s_cur_step,
				ws_message = (string)other.ws_message,
				ws_status = (int)other.ws_status,
				s_prev_step = (int)other.s_prev_step
			};
		}

		/// <summary>
		/// As with the ANSI struct, the class comes back with the scalar fields copied from the
		/// struct and empty array fields.
		/// </summary>
		public static implicit operator c__kbase_det_input (c__kbase_det_input_unicode other)
		{
			return new c__kbase_det_input()
			{
				s_operation = (PBString)other.s_operation,
				s_mode = (PBString)other.s_mode,
				s_picked_step = (PBDecimal)other.s_picked_step,
				s_array_cnt = (PBDecimal)other.s_array_cnt,
				s_head_txt = (PBString)other.s_head_txt,
				s_cur_name = (PBString)other.s_cur_name,
				s_top_txt = (PBString)other.s_top_txt,
				s_bottom_txt = (PBString)other.s_bottom_txt,
				s_back_ind = (PBString)other.s_back_ind,
				s_next_ind = (PBString)other.s_next_ind,
				s_cur_scode = (PBString)other.s_cur_scode,
				s_cur_rcode = (PBString)other.s_cur_rcode,
				s_cur_fcode = (PBString)other.s_cur_fcode,
				s_cur_url = (PBString)other.s_cur_url,
				s_cur_doc = (PBString)other.s_cur_doc,
				s_cur_step = (PBLong)other.s_cur_step,
				ws_message = (PBString)other.ws_message,
				ws_status = (PBLong)other.ws_status,
				s_prev_step = (PBLong)other.s_prev_step
			};
		}
	}

	/// <summary>
	/// A one-field structure holding a single PBString, following the same positional and
	/// marshaling pattern as the larger structure above.
	/// </summary>
	[PBGroup("keyword_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__keyword_details : PBStructure
	{
		public PBString keyword = PBString.DefaultValue;

		/// <summary>
		/// keyword is assigned directly; there are no array fields to clone.
		/// </summary>
		public override object Clone()
		{
			var ins = (c__keyword_details)base.Clone();
			ins.keyword = keyword;
			return ins;
		}

		/// <summary>
		/// The array form is read from position 1 only, matching the single entry
		/// ToUnboundedAnyArray writes; any other value is cast directly to c__keyword_details.
		/// </summary>
		public static explicit operator c__keyword_details (PBAny v)
		{
			if(v.Value is PBUnboundedArray)
			{
				var arr = (PBUnboundedArray)(PBArray)v;
				return new c__keyword_details()
				{
					keyword = (PBString)(PBAny)arr[1]
				};
			}
			else
				return (c__keyword_details)v.Value;
		}

		/// <summary>
		/// Returns a one-entry array, so arr[1] in the explicit conversion is keyword.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			var arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(keyword));
			return arr;
		}
	}

	/// <summary>
	/// A sequential, byte-packed ANSI mirror with the one string field. Its two conversions copy
	/// keyword across through the explicit string and PBString conversions.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	public struct c__keyword_details_ansi
	{
		public string keyword;

		public static implicit operator c__keyword_details_ansi (c__keyword_details other)
		{
			return new c__keyword_details_ansi()
			{
				keyword = (string)other.keyword
			};
		}

		public static implicit operator c__keyword_details (c__keyword_details_ansi other)
		{
			return new c__keyword_details()
			{
				keyword = (PBString)other.keyword
			};
		}
	}

