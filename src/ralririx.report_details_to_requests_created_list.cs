/*
 * Holds PowerBuilder structure types for report lists, created-request lists and request actions.
 * Each is a PBStructure class, and most come with Ansi and Unicode fixed-layout structs that carry
 * the same fields to native code. A structure arrives either as itself or as a PBAny wrapping a
 * PBUnboundedArray, which the explicit PBAny operator unpacks by 1-based position.
 * ToUnboundedAnyArray packs the fields in that same order, so the two must change together. The
 * struct conversions copy field by field, and the list structs carry only status and message,
 * never the nested details array.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Sybase.PowerBuilder;
	/// <summary>
	/// Sequential layout with Pack=1 places fields back to back with no padding, and
	/// CharSet.Unicode makes each ByValTStr character two bytes. The struct is therefore 4 + 2 ×
	/// 5069 = 10142 bytes: the int plus the character counts 2000, 255, 255, 200, 20, 20, 2000, 32,
	/// 32 and 255. Changing any SizeConst or the field order changes the native layout the other
	/// side must match.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]public struct c__report_details_unicode
	{
		
		/// <summary>
		/// The int marshals as four bytes at offset 0, ahead of the first text buffer.
		/// </summary>
		public int report_no;
		/// <summary>
		/// ByValTStr embeds the string as an inline buffer of SizeConst characters rather than a
		/// pointer, and a longer managed string is cut to fit when the struct is marshaled.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=2000)]
		public string report_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string report_type;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string access_type;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=200)]
		public string next_scheduled_report;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=20)]
		public string report_type_code;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=20)]
		public string description;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=2000)]
		public string report_data;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
		public string date_range_type;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
		public string date_range_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string access_for;

		/// <summary>
		/// Builds the struct by assigning the eleven fields by name. A field added to either type
		/// but not listed here is left at the struct default of zero or null.
		/// </summary>
		public static implicit operator c__report_details_unicode(c__report_details other)
		{
			c__report_details_unicode ret_val = new c__report_details_unicode();
			 ret_val.report_no = other.report_no; 
			 ret_val.report_name = other.report_name; 
			 ret_val.report_type = other.report_type; 
			 ret_val.access_type = other.access_type; 
			 ret_val.next_scheduled_report = other.next_scheduled_report; 
			 ret_val.report_type_code = other.report_type_code; 
			 ret_val.description = other.description; 
			 ret_val.report_data = other.report_data; 
			 ret_val.date_range_type = other.date_range_type; 
			 ret_val.date_range_name = other.date_range_name; 
			 ret_val.access_for = other.access_for; 
			return ret_val;
		}

		/// <summary>
		/// Reverse direction: a new c__report_details receives the eleven struct fields. Any field
		/// of that class not named here keeps what its constructor set.
		/// </summary>
		public static implicit operator c__report_details(c__report_details_unicode other)
		{
			c__report_details ret_val = new c__report_details();
			 ret_val.report_no = other.report_no; 
			 ret_val.report_name = other.report_name; 
			 ret_val.report_type = other.report_type; 
			 ret_val.access_type = other.access_type; 
			 ret_val.next_scheduled_report = other.next_scheduled_report; 
			 ret_val.report_type_code = other.report_type_code; 
			 ret_val.description = other.description; 
			 ret_val.report_data = other.report_data; 
			 ret_val.date_range_type = other.date_range_type; 
			 ret_val.date_range_name = other.date_range_name; 
			 ret_val.access_for = other.access_for; 
			return ret_val;
		}
	}

	/// <summary>
	/// Binds this class to the PowerBuilder structure named report_list as a Structure group.
	/// </summary>
	[Sybase.PowerBuilder.PBGroupAttribute("report_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__report_list : PBStructure
	{
		/// <summary>
		/// Starts from base.Clone and then sets each field explicitly. The details array gets its
		/// own Clone result rather than the original reference, while status and message are
		/// assigned directly.
		/// </summary>
		public override object Clone()
		{
			c__report_list c__report_list_copy = (c__report_list)base.Clone();
			c__report_list_copy.ws_status = ws_status;
			c__report_list_copy.ws_message = ws_message;
			c__report_list_copy.report_dets = (PBUnboundedArray) report_dets.Clone();
			return c__report_list_copy;
		}

		public c__report_list()
		{
		}

		/// <summary>
		/// Accepts a PBAny holding either a packed PBUnboundedArray or an actual c__report_list. In
		/// the packed case, slots are read by 1-based index: [1] status as PBLong, [2] message as
		/// PBString and [3] the details array, matching the Add order in ToUnboundedAnyArray. A
		/// slot holding a different type fails at its cast.
		/// </summary>
		public static explicit operator c__report_list (PBAny v)
		{
			if (v.Value is PBUnboundedArray ) 
			{
				// The test looks at v.Value, but the conversion here is applied to the PBAny
				// itself.
				PBUnboundedArray un_array = (PBUnboundedArray) v;
				c__report_list p = new c__report_list ();
				p.ws_status = (PBLong) ((PBAny)un_array[1]);
				p.ws_message = (PBString) ((PBAny)un_array[2]);
				// Slot 3 goes from PBAny to PBArray and then to PBUnboundedArray, replacing the
				// fresh array the field initializer created.
				p.report_dets = (PBUnboundedArray) ((PBArray)((PBAny)un_array[3]));
				return p;
			}
			else
			{
				// When the value is not packed, it is cast straight to c__report_list, so a PBAny
				// wrapping any other non-null type fails here.
				return (c__report_list)v.Value;
			}
		}

		public PBLong ws_status = PBLong.DefaultValue;	

		public PBString ws_message = PBString.DefaultValue;	

		/// <summary>
		/// Records c__report_details as the element type of the unbounded array; the initializer
		/// below passes the same type and the two must agree.
		/// </summary>
		[PBArrayAttribute(typeof(c__report_details))]
		public PBUnboundedArray report_dets = new PBUnboundedArray(typeof(c__report_details));	
		/// <summary>
		/// Flattens the structure into three PBAny entries where position is the only key: entry 1
		/// is status, 2 is message and 3 is the whole details array as one entry. This is exactly
		/// what the explicit PBAny operator reads back.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray a = new PBUnboundedAnyArray();
			
			a.Add( new PBAny(ws_status));
			a.Add( new PBAny(ws_message));
			a.Add( new PBAny(report_dets));
			return a;
		}

	}

	/// <summary>
	/// Ansi counterpart of report_list at one byte per character, so 4 + 255 = 259 bytes with
	/// Pack=1. It has no field for report_dets, so details never cross the native boundary through
	/// this struct.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack=1)]public struct c__report_list_ansi
	{
		
		public int ws_status;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string ws_message;

		public static implicit operator c__report_list_ansi(c__report_list other)
		{
			c__report_list_ansi ret_val = new c__report_list_ansi();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}

		/// <summary>
		/// The returned c__report_list keeps report_dets as the array from its field initializer,
		/// so a round trip through this struct preserves status and message but not the details.
		/// </summary>
		public static implicit operator c__report_list(c__report_list_ansi other)
		{
			c__report_list ret_val = new c__report_list();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}
	}

	/// <summary>
	/// Same two fields as the Ansi struct, but the 255-character message takes 510 bytes here,
	/// making 514 in all.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]public struct c__report_list_unicode
	{
		
		public int ws_status;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string ws_message;

		public static implicit operator c__report_list_unicode(c__report_list other)
		{
			c__report_list_unicode ret_val = new c__report_list_unicode();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}

		/// <summary>
		/// As with the Ansi version, the returned list's details array is only the one its
		/// initializer created.
		/// </summary>
		public static implicit operator c__report_list(c__report_list_unicode other)
		{
			c__report_list ret_val = new c__report_list();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}
	}

	/// <summary>
	/// Binds this class to the PowerBuilder structure requests_created_details, which is the
	/// element type of requests_created_dets in c__requests_created_list.
	/// </summary>
	[Sybase.PowerBuilder.PBGroupAttribute("requests_created_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__requests_created_details : PBStructure
	{
		/// <summary>
		/// All eight fields are reassigned after base.Clone; none is an array, so there is no
		/// nested Clone call.
		/// </summary>
		public override object Clone()
		{
			c__requests_created_details c__requests_created_details_copy = (c__requests_created_details)base.Clone();
			c__requests_created_details_copy.request_id = request_id;
			c__requests_created_details_copy.service_name = service_name;
			c__requests_created_details_copy.request_name = request_name;
			c__requests_created_details_copy.function_name = function_name;
			c__requests_created_details_copy.location_address = location_address;
			c__requests_created_details_copy.customer_name = customer_name;
			c__requests_created_details_copy.count_only = count_only;
			c__requests_created_details_copy.facility_name = facility_name;
			return c__requests_created_details_copy;
		}

		public c__requests_created_details()
		{
		}

		/// <summary>
		/// Unpacks eight 1-based slots in declaration order: slot 1 is the PBLong request_id and
		/// slots 2 to 8 are PBString values. A wrapped value that is not a PBUnboundedArray must
		/// already be a c__requests_created_details.
		/// </summary>
		public static explicit operator c__requests_created_details (PBAny v)
		{
			if (v.Value is PBUnboundedArray ) 
			{
				PBUnboundedArray un_array = (PBUnboundedArray) v;
				c__requests_created_details p = new c__requests_created_details ();
				p.request_id = (PBLong) ((PBAny)un_array[1]);
				p.service_name = (PBString) ((PBAny)un_array[2]);
				p.request_name = (PBString) ((PBAny)un_array[3]);
				p.function_name = (PBString) ((PBAny)un_array[4]);
				p.location_address = (PBString) ((PBAny)un_array[5]);
				p.customer_name = (PBString) ((PBAny)un_array[6]);
				p.count_only = (PBString) ((PBAny)un_array[7]);
				p.facility_name = (PBString) ((PBAny)un_array[8]);
				return p;
			}
			else
			{
				return (c__requests_created_details)v.Value;
			}
		}

		public PBLong request_id = PBLong.DefaultValue;	

		public PBString service_name = PBString.DefaultValue;	

		public PBString request_name = PBString.DefaultValue;	

		public PBString function_name = PBString.DefaultValue;	

		public PBString location_address = PBString.DefaultValue;	

		public PBString customer_name = PBString.DefaultValue;	

		public PBString count_only = PBString.DefaultValue;	

		public PBString facility_name = PBString.DefaultValue;	
		/// <summary>
		/// Emits the eight fields in the order the explicit operator reads them. Inserting a field
		/// in the middle shifts every later slot index on both sides.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray a = new PBUnboundedAnyArray();
			
			a.Add( new PBAny(request_id));
			a.Add( new PBAny(service_name));
			a.Add( new PBAny(request_name));
			a.Add( new PBAny(function_name));
			a.Add( new PBAny(location_address));
			a.Add( new PBAny(customer_name));
			a.Add( new PBAny(count_only));
			a.Add( new PBAny(facility_name));
			return a;
		}

	}

	/// <summary>
	/// Ansi layout is 4 bytes for request_id plus 32 + 255 + 30 + 256 + 255 + 1 + 255 = 1084
	/// single-byte characters, 1088 bytes in all with Pack=1.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack=1)]public struct c__requests_created_details_ansi
	{
		
		public int request_id;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
		public string service_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string request_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
		public string function_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=256)]
		public string location_address;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string customer_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
		public string count_only;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string facility_name;

		/// <summary>
		/// Converts field by field into the int and string members. Text longer than a field's
		/// SizeConst is cut only when the struct is marshaled, not by this assignment.
		/// </summary>
		public static implicit operator c__requests_created_details_ansi(c__requests_created_details other)
		{
			c__requests_created_details_ansi ret_val = new c__requests_created_details_ansi();
			 ret_val.request_id = other.request_id; 
			 ret_val.service_name = other.service_name; 
			 ret_val.request_name = other.request_name; 
			 ret_val.function_name = other.function_name; 
			 ret_val.location_address = other.location_address; 
			 ret_val.customer_name = other.customer_name; 
			 ret_val.count_only = other.count_only; 
			 ret_val.facility_name = other.facility_name; 
			return ret_val;
		}

		/// <summary>
		/// The result is a new class instance holding the eight struct values; its remaining state
		/// is whatever its constructor set.
		/// </summary>
		public static implicit operator c__requests_created_details(c__requests_created_details_ansi other)
		{
			c__requests_created_details ret_val = new c__requests_created_details();
			 ret_val.request_id = other.request_id; 
			 ret_val.service_name = other.service_name; 
			 ret_val.request_name = other.request_name; 
			 ret_val.function_name = other.function_name; 
			 ret_val.location_address = other.location_address; 
			 ret_val.customer_name = other.customer_name; 
			 ret_val.count_only = other.count_only; 
			 ret_val.facility_name = other.facility_name; 
			return ret_val;
		}
	}

	/// <summary>
	/// Same fields and character counts as the Ansi struct at two bytes per character: 4 + 2 × 1084
	/// = 2172 bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]public struct c__requests_created_details_unicode
	{
		
		public int request_id;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
		public string service_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string request_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=30)]
		public string function_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=256)]
		public string location_address;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string customer_name;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=1)]
		public string count_only;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string facility_name;

		public static implicit operator c__requests_created_details_unicode(c__requests_created_details other)
		{
			c__requests_created_details_unicode ret_val = new c__requests_created_details_unicode();
			 ret_val.request_id = other.request_id; 
			 ret_val.service_name = other.service_name; 
			 ret_val.request_name = other.request_name; 
			 ret_val.function_name = other.function_name; 
			 ret_val.location_address = other.location_address; 
			 ret_val.customer_name = other.customer_name; 
			 ret_val.count_only = other.count_only; 
			 ret_val.facility_name = other.facility_name; 
			return ret_val;
		}

		public static implicit operator c__requests_created_details(c__requests_created_details_unicode other)
		{
			c__requests_created_details ret_val = new c__requests_created_details();
			 ret_val.request_id = other.request_id; 
			 ret_val.service_name = other.service_name; 
			 ret_val.request_name = other.request_name; 
			 ret_val.function_name = other.function_name; 
			 ret_val.location_address = other.location_address; 
			 ret_val.customer_name = other.customer_name; 
			 ret_val.count_only = other.count_only; 
			 ret_val.facility_name = other.facility_name; 
			return ret_val;
		}
	}

	/// <summary>
	/// Binds this class to the PowerBuilder structure requests_created_list, which holds a status,
	/// a message and an unbounded array of c__requests_created_details.
	/// </summary>
	[Sybase.PowerBuilder.PBGroupAttribute("requests_created_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__requests_created_list : PBStructure
	{
		public override object Clone()
		{
			c__requests_created_list c__requests_created_list_copy = (c__requests_created_list)base.Clone();
			c__requests_created_list_copy.ws_status = ws_status;
			c__requests_created_list_copy.ws_message = ws_message;
			// The nested array gets its own Clone result instead of the original reference, the
			// same pattern as c__report_list.Clone.
			c__requests_created_list_copy.requests_created_dets = (PBUnboundedArray) requests_created_dets.Clone();
			return c__requests_created_list_copy;
		}

		public c__requests_created_list()
		{
		}

		/// <summary>
		/// The packed form has three slots: [1] status, [2] message and [3] the requests array
		/// converted through PBArray. Any other wrapped value must already be a
		/// c__requests_created_list.
		/// </summary>
		public static explicit operator c__requests_created_list (PBAny v)
		{
			if (v.Value is PBUnboundedArray ) 
			{
				PBUnboundedArray un_array = (PBUnboundedArray) v;
				c__requests_created_list p = new c__requests_created_list ();
				p.ws_status = (PBLong) ((PBAny)un_array[1]);
				p.ws_message = (PBString) ((PBAny)un_array[2]);
				p.requests_created_dets = (PBUnboundedArray) ((PBArray)((PBAny)un_array[3]));
				return p;
			}
			else
			{
				return (c__requests_created_list)v.Value;
			}
		}

		public PBLong ws_status = PBLong.DefaultValue;	

		public PBString ws_message = PBString.DefaultValue;	

		/// <summary>
		/// Declares c__requests_created_details as the element type, matching the constructor
		/// argument on the next line.
		/// </summary>
		[PBArrayAttribute(typeof(c__requests_created_details))]
		public PBUnboundedArray requests_created_dets = new PBUnboundedArray(typeof(c__requests_created_details));	
		/// <summary>
		/// Produces three PBAny entries in the order the explicit operator expects. The array goes
		/// in as a single entry and is not expanded per element.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray a = new PBUnboundedAnyArray();
			
			a.Add( new PBAny(ws_status));
			a.Add( new PBAny(ws_message));
			a.Add( new PBAny(requests_created_dets));
			return a;
		}

	}

	/// <summary>
	/// Carries only status and message, 259 bytes with Pack=1; requests_created_dets has no field
	/// here.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack=1)]public struct c__requests_created_list_ansi
	{
		
		public int ws_status;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string ws_message;

		public static implicit operator c__requests_created_list_ansi(c__requests_created_list other)
		{
			c__requests_created_list_ansi ret_val = new c__requests_created_list_ansi();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}

		/// <summary>
		/// The list built here takes only status and message from the struct; its requests array is
		/// the one from the field initializer.
		/// </summary>
		public static implicit operator c__requests_created_list(c__requests_created_list_ansi other)
		{
			c__requests_created_list ret_val = new c__requests_created_list();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}
	}

	/// <summary>
	/// Unicode form of the same two fields, 4 + 2 × 255 = 514 bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode, Pack=1)]public struct c__requests_created_list_unicode
	{
		
		public int ws_status;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=255)]
		public string ws_message;

		public static implicit operator c__requests_created_list_unicode(c__requests_created_list other)
		{
			c__requests_created_list_unicode ret_val = new c__requests_created_list_unicode();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}

		public static implicit operator c__requests_created_list(c__requests_created_list_unicode other)
		{
			c__requests_created_list ret_val = new c__requests_created_list();
			 ret_val.ws_status = other.ws_status; 
			 ret_val.ws_message = other.ws_message; 
			return ret_val;
		}
	}

	/// <summary>
	/// Binds this class to the PowerBuilder structure request_actions_details. Its twenty fields
	/// are one PBLong id, fifteen PBString text and flag values, and four PBDateTime values.
	/// </summary>
	[Sybase.PowerBuilder.PBGroupAttribute("request_actions_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__request_actions_details : PBStructure
	{
		/// <summary>
		/// Each of the twenty fields is reassigned after base.Clone; none is an array, so there is
		/// no nested Clone.
		/// </summary>
		public override object Clone()
		{
			c__request_actions_details c__request_actions_details_copy = (c__request_actions_details)base.Clone();
			c__request_actions_details_copy.action_id = action_id;
			c__request_actions_details_copy.action_officer = action_officer;
			c__request_actions_details_copy.action_required = action_required;
			c__request_actions_details_copy.action_completed = action_completed;
			c__request_actions_details_copy.priority = priority;
			c__request_actions_details_copy.action_type = action_type;
			c__request_actions_details_copy.finalised_ind = finalised_ind;
			c__request_actions_details_copy.in_time_ind = in_time_ind;
			c__request_actions_details_copy.escalated_ind = escalated_ind;
			c__request_actions_details_copy.assign_time = assign_time;
			c__request_actions_details_copy.outcome_time = outcome_time;
			c__request_actions_details_copy.due_time = due_time;
			c__request_actions_details_copy.comments = comments;
			c__request_actions_details_copy.status = status;
			c__request_actions_details_copy.status_code = status_code;
			c__request_actions_details_copy.outcome = outcome;
			c__request_actions_details_copy.can_modify_act_due = can_modify_act_due;
			c__request_actions_details_copy.escalation_officer = escalation_officer;
			c__request_actions_details_copy.escalation_datetime = escalation_datetime;
			c__request_actions_details_copy.act_intime = act_intime;
			return c__request_actions_details_copy;
		}

		public c__request_actions_details()
		{
		}

		/// <summary>
		/// Reads twenty 1-based slots, and each cast must match what ToUnboundedAnyArray stored
		/// there. For example, slots 10, 11, 12 and 19 are PBDateTime and slot 20 is PBString, so
		/// reordering fields on only one side makes a cast fail or puts a value in the wrong field.
		/// </summary>
		public static explicit operator c__request_actions_details (PBAny v)
		{
			if (v.Value is PBUnboundedArray ) 
			{
				PBUnboundedArray un_array = (PBUnboundedArray) v;
				c__request_actions_details p = new c__request_actions_details ();
				p.action_id = (PBLong) ((PBAny)un_array[1]);
				p.action_officer = (PBString) ((PBAny)un_array[2]);
				p.action_required = (PBString) ((PBAny)un_array[3]);
				p.action_completed = (PBString) ((PBAny)un_array[4]);
				p.priority = (PBString) ((PBAny)un_array[5]);
				p.action_type = (PBString) ((PBAny)un_array[6]);
				p.finalised_ind = (PBString) ((PBAny)un_array[7]);
				p.in_time_ind = (PBString) ((PBAny)un_array[8]);
				p.escalated_ind = (PBString) ((PBAny)un_array[9]);
				p.assign_time = (PBDateTime) ((PBAny)un_array[10]);
				p.outcome_time = (PBDateTime) ((PBAny)un_array[11]);
				p.due_time = (PBDateTime) ((PBAny)un_array[12]);
				p.comments = (PBString) ((PBAny)un_array[13]);
				p.status = (PBString) ((PBAny)un_array[14]);
				p.status_code = (PBString) ((PBAny)un_array[15]);
				p.outcome = (PBString) ((PBAny)un_array[16]);
				p.can_modify_act_due = (PBString) ((PBAny)un_array[17]);
				p.escalation_officer = (PBString) ((PBAny)un_array[18]);
				p.escalation_datetime = (PBDateTime) ((PBAny)un_array[19]);
				p.act_intime = (PBString) ((PBAny)un_array[20]);
				return p;
			}
			else
			{
				// When the value is not packed, the wrapped value is cast directly, so it must
				// already be a c__request_actions_details.
				return (c__request_actions_details)v.Value;
			}
		}

		public PBLong action_id = PBLong.DefaultValue;	

		public PBString action_officer = PBString.DefaultValue;	

		public PBString action_required = PBString.DefaultValue;	

		public PBString action_completed = PBString.DefaultValue;	

		public PBString priority = PBString.DefaultValue;	

		public PBString action_type = PBString.DefaultValue;	

		public PBString finalised_ind = PBString.DefaultValue;	

		public PBString in_time_ind = PBString.DefaultValue;	

		public PBString escalated_ind = PBString.DefaultValue;	

		public PBDateTime assign_time = PBDateTime.DefaultValue;	

		public PBDateTime outcome_time = PBDateTime.DefaultValue;	

		public PBDateTime due_time = PBDateTime.DefaultValue;	

		public PBString comments = PBString.DefaultValue;	

		public PBString status = PBString.DefaultValue;	

		public PBString status_code = PBString.DefaultValue;	

		public PBString outcome = PBString.DefaultValue;	

		public PBString can_modify_act_due = PBString.DefaultValue;	

		public PBString escalation_officer = PBString.DefaultValue;	

		public PBDateTime escalation_datetime = PBDateTime.DefaultValue;	

		public PBString act_intime = PBString.DefaultValue;	
		/// <summary>
		/// Packs all twenty fields as PBAny entries in declaration order, so entry n here is slot n
		/// in the explicit PBAny operator. For example, due_time is the twelfth Add and is read
		/// back from un_array[12].
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray a = new PBUnboundedAnyArray();
			
			a.Add( new PBAny(action_id));
			a.Add( new PBAny(action_officer));
			a.Add( new PBAny(action_required));
			a.Add( new PBAny(action_completed));
			a.Add( new PBAny(priority));
			a.Add( new PBAny(action_type));
			a.Add( new PBAny(finalised_ind));
			a.Add( new PBAny(in_time_ind));
			a.Add( new PBAny(escalated_ind));
			a.Add( new PBAny(assign_time));
			a.Add( new PBAny(outcome_time));
			a.Add( new PBAny(due_time));
			a.Add( new PBAny(comments));
			a.Add( new PBAny(status));
			a.Add( new PBAny(status_code));
			a.Add( new PBAny(outcome));
			a.Add( new PBAny(can_modify_act_due));
			a.Add( new PBAny(escalation_officer));
			a.Add( new PBAny(escalation_datetime));
			a.Add( new PBAny(act_intime));
			return a;
		}

	}

