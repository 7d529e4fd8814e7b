/*
 * Holds a ten-field PowerBuilder structure that mixes two PBLong values with text, and moves it
 * between the runtime class, a positional PBAny array and two native-layout structs for ANSI or
 * wide strings. ToUnboundedAnyArray writes the fields in declaration order, and the PBAny
 * conversion reads them back from positions 1 to 10, casting positions 1 and 7 to PBLong and the
 * rest to PBString. The native structs hold the two numbers inline as Int32 and the strings as
 * pointers.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroup(
		"bus_list_dets",
		PBGroupType.Structure,
		"c:\\devt\\merit\\belnenor\\talrotec.pbl",
		null
	)]
	public class c__bus_list_dets : PBStructure
	{
		/// <summary>
		/// ws_status and name_id are the only numeric fields. Their place in the declaration order
		/// decides which array slots must hold PBLong values (1 and 7) and where the Int32 fields
		/// fall in the native layout.
		/// </summary>
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;
		public PBString po_suburb = PBString.DefaultValue;
		public PBString web_url = PBString.DefaultValue;
		public PBString category_1 = PBString.DefaultValue;
		public PBString status_ind = PBString.DefaultValue;
		public PBLong name_id = PBLong.DefaultValue;
		public PBString email_address = PBString.DefaultValue;
		public PBString telephone = PBString.DefaultValue;
		public PBString company_name = PBString.DefaultValue;
		#region Constructor
		
		public c__bus_list_dets() { }
		#endregion
		/// <summary>
		/// Begins with the base class copy, then assigns every field from this instance. A new
		/// field must be listed here as well, or the copy keeps the base copy's value.
		/// </summary>
		public override object Clone()
		{
			var newVar=(c__bus_list_dets)base.Clone();
			newVar.ws_status = this.ws_status;
			newVar.ws_message = this.ws_message;
			newVar.po_suburb = this.po_suburb;
			newVar.web_url = this.web_url;
			newVar.category_1 = this.category_1;
			newVar.status_ind = this.status_ind;
			newVar.name_id = this.name_id;
			newVar.email_address = this.email_address;
			newVar.telephone = this.telephone;
			newVar.company_name = this.company_name;
			return newVar;
		}
		
		/// <summary>
		/// Reads the array form by fixed position. Slots 1 and 7 are cast to PBLong and all the
		/// others to PBString, so an array written in a different order puts values in the wrong
		/// fields or fails on the casts.
		/// </summary>
		public static explicit operator c__bus_list_dets (PBAny v)
		{
			if(v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__bus_list_dets newVar=new c__bus_list_dets();
				newVar.ws_status = (PBLong)(PBAny)array[1];
				newVar.ws_message = (PBString)(PBAny)array[2];
				newVar.po_suburb = (PBString)(PBAny)array[3];
				newVar.web_url = (PBString)(PBAny)array[4];
				newVar.category_1 = (PBString)(PBAny)array[5];
				newVar.status_ind = (PBString)(PBAny)array[6];
				newVar.name_id = (PBLong)(PBAny)array[7];
				newVar.email_address = (PBString)(PBAny)array[8];
				newVar.telephone = (PBString)(PBAny)array[9];
				newVar.company_name = (PBString)(PBAny)array[10];
				return newVar;
			}
			else
			{
				// Values that are not arrays are cast directly to this class: null passes through
				// as null, and an unrelated type throws InvalidCastException.
				return (c__bus_list_dets)v.Value;
			}
			
		}
		
		/// <summary>
		/// Writes the fields in the order the PBAny conversion reads them. Keep ws_status first and
		/// name_id seventh so that the PBLong casts there still match.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr=new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.ws_status));
			arr.Add(new PBAny(this.ws_message));
			arr.Add(new PBAny(this.po_suburb));
			arr.Add(new PBAny(this.web_url));
			arr.Add(new PBAny(this.category_1));
			arr.Add(new PBAny(this.status_ind));
			arr.Add(new PBAny(this.name_id));
			arr.Add(new PBAny(this.email_address));
			arr.Add(new PBAny(this.telephone));
			arr.Add(new PBAny(this.company_name));
			return arr;
		}
	}
	/// <summary>
	/// Pack=1 removes alignment padding, so the offsets follow directly from field sizes. In a
	/// 64-bit process ws_status takes bytes 0 to 3 and ws_message starts at 4, and name_id sits at
	/// 44 after five 8-byte pointers. In a 32-bit process the same field sits at 24.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct c__bus_list_dets_ansi
	{
		public Int32 ws_status;
		[MarshalAs(UnmanagedType.LPStr)]
		public string ws_message;
		[MarshalAs(UnmanagedType.LPStr)]
		public string po_suburb;
		[MarshalAs(UnmanagedType.LPStr)]
		public string web_url;
		[MarshalAs(UnmanagedType.LPStr)]
		public string category_1;
		[MarshalAs(UnmanagedType.LPStr)]
		public string status_ind;
		public Int32 name_id;
		[MarshalAs(UnmanagedType.LPStr)]
		public string email_address;
		[MarshalAs(UnmanagedType.LPStr)]
		public string telephone;
		[MarshalAs(UnmanagedType.LPStr)]
		public string company_name;
		
		/// <summary>
		/// Converts the two PBLong fields with an Int32 cast and the text fields with a string
		/// cast, one field at a time.
		/// </summary>
		public static implicit operator c__bus_list_dets_ansi(c__bus_list_dets other)
		{
			return new c__bus_list_dets_ansi()
			{
				ws_status=(Int32)other.ws_status,
				ws_message=(string)other.ws_message,
				po_suburb=(string)other.po_suburb,
				web_url=(string)other.web_url,
				category_1=(string)other.category_1,
				status_ind=(string)other.status_ind,
				name_id=(Int32)other.name_id,
				email_address=(string)other.email_address,
				telephone=(string)other.telephone,
				company_name=(string)other.company_name,
			};
		}
		/// <summary>
		/// Creates a new class instance and wraps the native ints as PBLong and the strings as
		/// PBString.
		/// </summary>
		public static implicit operator c__bus_list_dets(c__bus_list_dets_ansi other)
		{
			c__bus_list_dets newVar = new c__bus_list_dets();
			newVar.ws_status =(PBLong)other.ws_status;
			newVar.ws_message =(PBString)other.ws_message;
			newVar.po_suburb =(PBString)other.po_suburb;
			newVar.web_url =(PBString)other.web_url;
			newVar.category_1 =(PBString)other.category_1;
			newVar.status_ind =(PBString)other.status_ind;
			newVar.name_id =(PBLong)other.name_id;
			newVar.email_address =(PBString)other.email_address;
			newVar.telephone =(PBString)other.telephone;
			newVar.company_name =(PBString)other.company_name;
			return newVar;
		}
	}
	
	/// <summary>
	/// Same field order and packing as the ANSI struct, so the Int32 offsets are identical. Only
	/// the strings change, marshalled as pointers to null-terminated UTF-16 text.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Unicode)]
	public struct c__bus_list_dets_unicode
	{
		public Int32 ws_status;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string ws_message;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string po_suburb;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string web_url;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category_1;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string status_ind;
		public Int32 name_id;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string email_address;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string telephone;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string company_name;
		
		/// <summary>
		/// Same per-field casts as the ANSI conversion; the wide encoding comes from the LPWStr
		/// attributes during marshalling.
		/// </summary>
		public static implicit operator c__bus_list_dets_unicode(c__bus_list_dets other)
		{
			return new c__bus_list_dets_unicode()
			{
				ws_status=(Int32)other.ws_status,
				ws_message=(string)other.ws_message,
				po_suburb=(string)other.po_suburb,
				web_url=(string)other.web_url,
				category_1=(string)other.category_1,
				status_ind=(string)other.status_ind,
				name_id=(Int32)other.name_id,
				email_address=(string)other.email_address,
				telephone=(string)other.telephone,
				company_name=(string)other.company_name,
			};
		}
		/// <summary>
		/// Rebuilds the class from the wide struct, wrapping each value back into its PowerBuilder
		/// type.
		/// </summary>
		public static implicit operator c__bus_list_dets(c__bus_list_dets_unicode other)
		{
			c__bus_list_dets newVar = new c__bus_list_dets();
			newVar.ws_status =(PBLong)other.ws_status;
			newVar.ws_message =(PBString)other.ws_message;
			newVar.po_suburb =(PBString)other.po_suburb;
			newVar.web_url =(PBString)other.web_url;
			newVar.category_1 =(PBString)other.category_1;
			newVar.status_ind =(PBString)other.status_ind;
			newVar.name_id =(PBLong)other.name_id;
			newVar.email_address =(PBString)other.email_address;
			newVar.telephone =(PBString)other.telephone;
			newVar.company_name =(PBString)other.company_name;
			return newVar;
		}
	}
