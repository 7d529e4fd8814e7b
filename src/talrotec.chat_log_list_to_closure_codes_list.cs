/*
 * Mirrors three PowerBuilder structures (a chat log list, a closure code detail and a closure code
 * list) as PBStructure classes, each paired with two flat interop structs, one ANSI and one
 * Unicode. Each class can be built from a PBAny in two ways. If the PBAny holds an unbounded
 * array, fields are read from it by position. Otherwise its value is cast straight to the class.
 * ToUnboundedAnyArray writes the fields back in the same positional order, so the operator and
 * that method must change together. Nested array fields have no counterpart in the interop structs
 * and are lost when converting to them.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroupAttribute("chat_log_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public  class c__chat_log_list : PBStructure
{
	public override object Clone()
	{
		c__chat_log_list clone = (c__chat_log_list)base.Clone();
		clone.ws_message = this.ws_message;
		clone.ws_status = this.ws_status;
		// The nested array is given its own Clone call instead of being assigned, so the copy
		// holds what that Clone returns rather than the original's array reference; the scalar
		// fields are plain assignments.
		clone.chat_log_dets = (Sybase.PowerBuilder.PBUnboundedArray)this.chat_log_dets.Clone();
		clone.from_officer_status = this.from_officer_status;
		return clone;
	}
	static public explicit operator c__chat_log_list(PBAny v)
	{
		// An unbounded array is treated as the positional form of this structure; any other value
		// must already be a c__chat_log_list, or the cast below throws InvalidCastException, while
		// a null Value yields null.
		if (v.Value is PBUnboundedArray) 
		{
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__chat_log_list ret = new c__chat_log_list();
			// Positions 1 through 4 match, in order, the four values ToUnboundedAnyArray adds:
			// message, status, detail array, officer status; a shorter or reordered array breaks
			// this mapping.
			ret.ws_message = (PBString)(PBAny) arr[1];
			ret.ws_status = (PBLong)(PBAny) arr[2];
			// The element goes through PBArray before narrowing to PBUnboundedArray, so it must
			// hold an unbounded array of details, not a bounded one.
			ret.chat_log_dets = (PBUnboundedArray)(PBArray)(PBAny) arr[3];
			ret.from_officer_status = (PBString)(PBAny) arr[4];
			return ret;
		}
		else 
		{
			return (c__chat_log_list)v.Value;
		}
	}
	/// <summary>
	/// Produces the positional form read by the explicit operator above, so adding or reordering a
	/// field means editing both places in the same order.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{	
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.chat_log_dets));
		ret.Add(new PBAny(this.from_officer_status));
		return ret;
	}
	public	Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	public	Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// The attribute records the element type of the nested array, matching the type passed to its
	/// constructor on the next line.
	/// </summary>
	[PBArrayAttribute(typeof(c__chat_log_details))]
	public	Sybase.PowerBuilder.PBUnboundedArray chat_log_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__chat_log_details));
	public	Sybase.PowerBuilder.PBString from_officer_status = PBString.DefaultValue;
}

/// <summary>
/// Sequential layout with Pack=1 and no CharSet, which C# takes as ANSI, so strings marshal as ANSI
/// and fields sit back to back without padding.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__chat_log_list_ansi
{
	/// <summary>
	/// Field order fixes the native memory layout, so it must stay message, status, officer status
	/// to match the native side; the detail array has no slot here.
	/// </summary>
	public string ws_message;
	public int ws_status;
	public string from_officer_status;
	/// <summary>
	/// Unwraps each PB value to its CLR type; chat_log_dets is skipped, so its details are lost on
	/// this conversion.
	/// </summary>
	public static implicit operator c__chat_log_list_ansi(c__chat_log_list other)
	{
		return new c__chat_log_list_ansi() 
		{
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			from_officer_status = (string)other.from_officer_status,
		};

	}

	/// <summary>
	/// The result's chat_log_dets keeps the empty array from its field initializer, so a round trip
	/// through this struct comes back with no details.
	/// </summary>
	public static implicit operator c__chat_log_list(c__chat_log_list_ansi other)
	{
		c__chat_log_list ret = new c__chat_log_list();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		ret.from_officer_status = (PBString) other.from_officer_status;
		return ret;
	} 
}

/// <summary>
/// Same fields and conversions as the ANSI struct, but CharSet.Unicode makes the strings marshal as
/// UTF-16.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__chat_log_list_unicode
{
	public string ws_message;
	public int ws_status;
	public string from_officer_status;
	public static implicit operator c__chat_log_list_unicode(c__chat_log_list other)
	{
		return new c__chat_log_list_unicode() 
		{
			ws_message = (string)other.ws_message,
			ws_status = (int)other.ws_status,
			from_officer_status = (string)other.from_officer_status,
		};

	}

	public static implicit operator c__chat_log_list(c__chat_log_list_unicode other)
	{
		c__chat_log_list ret = new c__chat_log_list();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		ret.from_officer_status = (PBString) other.from_officer_status;
		return ret;
	} 
}

[PBGroupAttribute("closure_codes_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public  class c__closure_codes_details : PBStructure
{
	public override object Clone()
	{
		c__closure_codes_details clone = (c__closure_codes_details)base.Clone();
		clone.order_no = this.order_no;
		clone.quick_description = this.quick_description;
		clone.service_code = this.service_code;
		clone.request_code = this.request_code;
		clone.function_code = this.function_code;
		return clone;
	}
	/// <summary>
	/// Same two-way reading as the chat log list: an unbounded array is read positionally, and any
	/// other value is cast directly.
	/// </summary>
	static public explicit operator c__closure_codes_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray) 
		{
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__closure_codes_details ret = new c__closure_codes_details();
			// Positions 1 through 5 match the order used by ToUnboundedAnyArray: order number,
			// quick description, service, request and function codes.
			ret.order_no = (PBLong)(PBAny) arr[1];
			ret.quick_description = (PBString)(PBAny) arr[2];
			ret.service_code = (PBString)(PBAny) arr[3];
			ret.request_code = (PBString)(PBAny) arr[4];
			ret.function_code = (PBString)(PBAny) arr[5];
			return ret;
		}
		else 
		{
			return (c__closure_codes_details)v.Value;
		}
	}
	/// <summary>
	/// Must add values in exactly the order the explicit operator reads them, or a round trip puts
	/// values into the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{	
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.order_no));
		ret.Add(new PBAny(this.quick_description));
		ret.Add(new PBAny(this.service_code));
		ret.Add(new PBAny(this.request_code));
		ret.Add(new PBAny(this.function_code));
		return ret;
	}
	public	Sybase.PowerBuilder.PBLong order_no = PBLong.DefaultValue;
	public	Sybase.PowerBuilder.PBString quick_description = PBString.DefaultValue;
	public	Sybase.PowerBuilder.PBString service_code = PBString.DefaultValue;
	public	Sybase.PowerBuilder.PBString request_code = PBString.DefaultValue;
	public	Sybase.PowerBuilder.PBString function_code = PBString.DefaultValue;
}

[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__closure_codes_details_ansi
{
	/// <summary>
	/// order_no comes first as a 32-bit int, followed by four strings, mirroring the class's field
	/// order.
	/// </summary>
	public int order_no;
	public string quick_description;
	public string service_code;
	public string request_code;
	public string function_code;
	/// <summary>
	/// Every field has a counterpart here, so unlike the two list structures nothing is dropped in
	/// this conversion.
	/// </summary>
	public static implicit operator c__closure_codes_details_ansi(c__closure_codes_details other)
	{
		return new c__closure_codes_details_ansi() 
		{
			order_no = (int)other.order_no,
			quick_description = (string)other.quick_description,
			service_code = (string)other.service_code,
			request_code = (string)other.request_code,
			function_code = (string)other.function_code,
		};

	}

	public static implicit operator c__closure_codes_details(c__closure_codes_details_ansi other)
	{
		c__closure_codes_details ret = new c__closure_codes_details();
		ret.order_no = (PBLong) other.order_no;
		ret.quick_description = (PBString) other.quick_description;
		ret.service_code = (PBString) other.service_code;
		ret.request_code = (PBString) other.request_code;
		ret.function_code = (PBString) other.function_code;
		return ret;
	} 
}

/// <summary>
/// Unicode twin of the ANSI detail struct; only string marshaling differs.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__closure_codes_details_unicode
{
	public int order_no;
	public string quick_description;
	public string service_code;
	public string request_code;
	public string function_code;
	public static implicit operator c__closure_codes_details_unicode(c__closure_codes_details other)
	{
		return new c__closure_codes_details_unicode() 
		{
			order_no = (int)other.order_no,
			quick_description = (string)other.quick_description,
			service_code = (string)other.service_code,
			request_code = (string)other.request_code,
			function_code = (string)other.function_code,
		};

	}

	public static implicit operator c__closure_codes_details(c__closure_codes_details_unicode other)
	{
		c__closure_codes_details ret = new c__closure_codes_details();
		ret.order_no = (PBLong) other.order_no;
		ret.quick_description = (PBString) other.quick_description;
		ret.service_code = (PBString) other.service_code;
		ret.request_code = (PBString) other.request_code;
		ret.function_code = (PBString) other.function_code;
		return ret;
	} 
}

[PBGroupAttribute("closure_codes_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public  class c__closure_codes_list : PBStructure
{
	public override object Clone()
	{
		c__closure_codes_list clone = (c__closure_codes_list)base.Clone();
		clone.ws_status = this.ws_status;
		clone.ws_message = this.ws_message;
		clone.closure_code_dets = (Sybase.PowerBuilder.PBUnboundedArray)this.closure_code_dets.Clone();
		return clone;
	}
	/// <summary>
	/// Here status comes before message, the reverse of the chat log list, so positional arrays for
	/// the two structures are not interchangeable.
	/// </summary>
	static public explicit operator c__closure_codes_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray) 
		{
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__closure_codes_list ret = new c__closure_codes_list();
			ret.ws_status = (PBLong)(PBAny) arr[1];
			ret.ws_message = (PBString)(PBAny) arr[2];
			// Element 3 must be an unbounded array of closure code details for this double cast to
			// succeed.
			ret.closure_code_dets = (PBUnboundedArray)(PBArray)(PBAny) arr[3];
			return ret;
		}
		else 
		{
			return (c__closure_codes_list)v.Value;
		}
	}
	/// <summary>
	/// Emits status, message, then the detail array, the order the explicit operator reads.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{	
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
		ret.Add(new PBAny(this.ws_status));
		ret.Add(new PBAny(this.ws_message));
		ret.Add(new PBAny(this.closure_code_dets));
		return ret;
	}
	public	Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public	Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	[PBArrayAttribute(typeof(c__closure_codes_details))]
	public	Sybase.PowerBuilder.PBUnboundedArray closure_code_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__closure_codes_details));
}

/// <summary>
/// Only status and message cross into this struct; closure_code_dets has no field here.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__closure_codes_list_ansi
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__closure_codes_list_ansi(c__closure_codes_list other)
	{
		return new c__closure_codes_list_ansi() 
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message,
		};

	}

	/// <summary>
	/// The closure_code_dets of the result is the fresh empty array from its initializer, so
	/// details do not survive a trip through this struct.
	/// </summary>
	public static implicit operator c__closure_codes_list(c__closure_codes_list_ansi other)
	{
		c__closure_codes_list ret = new c__closure_codes_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	} 
}

/// <summary>
/// Unicode version of the ANSI list struct; it drops the detail array in the same way.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]
public struct c__closure_codes_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__closure_codes_list_unicode(c__closure_codes_list other)
	{
		return new c__closure_codes_list_unicode() 
		{
			ws_status = (int)other.ws_status,
			ws_message = (string)other.ws_message,
		};

	}

	public static implicit operator c__closure_codes_list(c__closure_codes_list_unicode other)
	{
		c__closure_codes_list ret = new c__closure_codes_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	} 
}
