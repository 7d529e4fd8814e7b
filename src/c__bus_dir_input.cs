/*
 * Carries ten text fields of a PowerBuilder structure and converts them between three forms: the
 * PBStructure class used by the runtime, a positional array of PBAny values, and two flat structs
 * laid out for native calls with ANSI or wide strings. ToUnboundedAnyArray writes the array form
 * and the PBAny conversion reads it back by position, so both must keep the same field order. The
 * two native structs convert to and from the class field by field, through PBString's conversions
 * to and from string.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroup(
		"bus_dir_input",
		PBGroupType.Structure,
		"c:\\devt\\merit\\belnenor\\talrotec.pbl",
		null
	)]
	public class c__bus_dir_input : PBStructure
	{
		/// <summary>
		/// All ten fields start at PBString.DefaultValue, so a new instance has every field set
		/// before anything assigns to it. Their declaration order is the order that the array form
		/// and the native structs both use.
		/// </summary>
		public PBString bus_name = PBString.DefaultValue;
		public PBString bus_house_no = PBString.DefaultValue;
		public PBString bus_street_name = PBString.DefaultValue;
		public PBString bus_street_type = PBString.DefaultValue;
		public PBString bus_postcode = PBString.DefaultValue;
		public PBString bus_heard = PBString.DefaultValue;
		public PBString bus_suburb = PBString.DefaultValue;
		public PBString bus_telephone = PBString.DefaultValue;
		public PBString bus_mobile = PBString.DefaultValue;
		public PBString bus_work = PBString.DefaultValue;
		#region Constructor
		
		public c__bus_dir_input() { }
		#endregion
		/// <summary>
		/// Starts from the base class copy, then assigns all ten fields from this instance. A field
		/// added to the class must also be added here, or the copy keeps whatever value the base
		/// copy gave it.
		/// </summary>
		public override object Clone()
		{
			var newVar=(c__bus_dir_input)base.Clone();
			newVar.bus_name = this.bus_name;
			newVar.bus_house_no = this.bus_house_no;
			newVar.bus_street_name = this.bus_street_name;
			newVar.bus_street_type = this.bus_street_type;
			newVar.bus_postcode = this.bus_postcode;
			newVar.bus_heard = this.bus_heard;
			newVar.bus_suburb = this.bus_suburb;
			newVar.bus_telephone = this.bus_telephone;
			newVar.bus_mobile = this.bus_mobile;
			newVar.bus_work = this.bus_work;
			return newVar;
		}
		
		/// <summary>
		/// Accepts either the array form or a boxed instance. An array is read by position into a
		/// new instance, with each element cast through PBAny to PBString, so slot 1 becomes
		/// bus_name and slot 10 becomes bus_work.
		/// </summary>
		public static explicit operator c__bus_dir_input (PBAny v)
		{
			if(v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__bus_dir_input newVar=new c__bus_dir_input();
				newVar.bus_name = (PBString)(PBAny)array[1];
				newVar.bus_house_no = (PBString)(PBAny)array[2];
				newVar.bus_street_name = (PBString)(PBAny)array[3];
				newVar.bus_street_type = (PBString)(PBAny)array[4];
				newVar.bus_postcode = (PBString)(PBAny)array[5];
				newVar.bus_heard = (PBString)(PBAny)array[6];
				newVar.bus_suburb = (PBString)(PBAny)array[7];
				newVar.bus_telephone = (PBString)(PBAny)array[8];
				newVar.bus_mobile = (PBString)(PBAny)array[9];
				newVar.bus_work = (PBString)(PBAny)array[10];
				return newVar;
			}
			else
			{
				// Any other value is cast directly to this class: a null Value yields null, and a
				// value of an unrelated type throws InvalidCastException.
				return (c__bus_dir_input)v.Value;
			}
			
		}
		
		/// <summary>
		/// Builds the array that the PBAny conversion reads back. The first Add is the element that
		/// conversion reads as position 1, so adding, removing or reordering a field here needs the
		/// same change there.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr=new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.bus_name));
			arr.Add(new PBAny(this.bus_house_no));
			arr.Add(new PBAny(this.bus_street_name));
			arr.Add(new PBAny(this.bus_street_type));
			arr.Add(new PBAny(this.bus_postcode));
			arr.Add(new PBAny(this.bus_heard));
			arr.Add(new PBAny(this.bus_suburb));
			arr.Add(new PBAny(this.bus_telephone));
			arr.Add(new PBAny(this.bus_mobile));
			arr.Add(new PBAny(this.bus_work));
			return arr;
		}
	}
	/// <summary>
	/// Native view of the same ten fields. Sequential layout with Pack=1 keeps the fields in
	/// declaration order with no padding between them. LPStr marshals each field as a pointer to a
	/// null-terminated ANSI string, so the field order here is the memory layout the native side
	/// reads.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct c__bus_dir_input_ansi
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_name;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_house_no;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_street_name;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_street_type;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_postcode;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_heard;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_suburb;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_telephone;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_mobile;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bus_work;
		
		/// <summary>
		/// Converts each PBString to a plain string for marshalling, pairing the fields one to one
		/// by name.
		/// </summary>
		public static implicit operator c__bus_dir_input_ansi(c__bus_dir_input other)
		{
			return new c__bus_dir_input_ansi()
			{
				bus_name=(string)other.bus_name,
				bus_house_no=(string)other.bus_house_no,
				bus_street_name=(string)other.bus_street_name,
				bus_street_type=(string)other.bus_street_type,
				bus_postcode=(string)other.bus_postcode,
				bus_heard=(string)other.bus_heard,
				bus_suburb=(string)other.bus_suburb,
				bus_telephone=(string)other.bus_telephone,
				bus_mobile=(string)other.bus_mobile,
				bus_work=(string)other.bus_work,
			};
		}
		/// <summary>
		/// Creates a fresh class instance and wraps each native string back into a PBString,
		/// covering the same ten fields.
		/// </summary>
		public static implicit operator c__bus_dir_input(c__bus_dir_input_ansi other)
		{
			c__bus_dir_input newVar = new c__bus_dir_input();
			newVar.bus_name =(PBString)other.bus_name;
			newVar.bus_house_no =(PBString)other.bus_house_no;
			newVar.bus_street_name =(PBString)other.bus_street_name;
			newVar.bus_street_type =(PBString)other.bus_street_type;
			newVar.bus_postcode =(PBString)other.bus_postcode;
			newVar.bus_heard =(PBString)other.bus_heard;
			newVar.bus_suburb =(PBString)other.bus_suburb;
			newVar.bus_telephone =(PBString)other.bus_telephone;
			newVar.bus_mobile =(PBString)other.bus_mobile;
			newVar.bus_work =(PBString)other.bus_work;
			return newVar;
		}
	}
	
	/// <summary>
	/// Same field order and packing as the ANSI struct, but LPWStr marshals each field as a pointer
	/// to a null-terminated UTF-16 string.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Unicode)]
	public struct c__bus_dir_input_unicode
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_name;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_house_no;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_street_name;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_street_type;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_postcode;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_heard;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_suburb;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_telephone;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_mobile;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bus_work;
		
		/// <summary>
		/// Mirrors the ANSI conversion: each PBString becomes a plain string, and marshalling then
		/// applies the wide encoding.
		/// </summary>
		public static implicit operator c__bus_dir_input_unicode(c__bus_dir_input other)
		{
			return new c__bus_dir_input_unicode()
			{
				bus_name=(string)other.bus_name,
				bus_house_no=(string)other.bus_house_no,
				bus_street_name=(string)other.bus_street_name,
				bus_street_type=(string)other.bus_street_type,
				bus_postcode=(string)other.bus_postcode,
				bus_heard=(string)other.bus_heard,
				bus_suburb=(string)other.bus_suburb,
				bus_telephone=(string)other.bus_telephone,
				bus_mobile=(string)other.bus_mobile,
				bus_work=(string)other.bus_work,
			};
		}
		/// <summary>
		/// Builds a new class instance from the wide strings, wrapping each one in a PBString.
		/// </summary>
		public static implicit operator c__bus_dir_input(c__bus_dir_input_unicode other)
		{
			c__bus_dir_input newVar = new c__bus_dir_input();
			newVar.bus_name =(PBString)other.bus_name;
			newVar.bus_house_no =(PBString)other.bus_house_no;
			newVar.bus_street_name =(PBString)other.bus_street_name;
			newVar.bus_street_type =(PBString)other.bus_street_type;
			newVar.bus_postcode =(PBString)other.bus_postcode;
			newVar.bus_heard =(PBString)other.bus_heard;
			newVar.bus_suburb =(PBString)other.bus_suburb;
			newVar.bus_telephone =(PBString)other.bus_telephone;
			newVar.bus_mobile =(PBString)other.bus_mobile;
			newVar.bus_work =(PBString)other.bus_work;
			return newVar;
		}
	}
