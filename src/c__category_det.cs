/*
 * Describes an eleven-field PowerBuilder structure that nests a c__category_field_options value
 * among its text and PBLong fields. It converts between the runtime class, a positional PBAny
 * array and ANSI or wide native structs. The nested value travels as one element at every step:
 * one array slot, one cast into the matching native struct type, and a Clone call when the record
 * is copied. ToUnboundedAnyArray and the PBAny conversion must keep the same order of positions 1
 * to 11.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroup(
		"category_det",
		PBGroupType.Structure,
		"c:\\devt\\merit\\belnenor\\talrotec.pbl",
		null
	)]
	public class c__category_det : PBStructure
	{
		public PBString category = PBString.DefaultValue;
		public PBString category_id = PBString.DefaultValue;
		public PBString active_ind = PBString.DefaultValue;
		public PBString category_desc = PBString.DefaultValue;
		public PBString category_url = PBString.DefaultValue;
		/// <summary>
		/// The initializer runs on every construction, including inside the conversion operators,
		/// and it asks the current session to create the nested instance. Constructing this class
		/// therefore needs a current session. The conversions replace this instance right
		/// afterwards with the converted one.
		/// </summary>
		public c__category_field_options category_field_opt = (c__category_field_options)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__category_field_options));
		public PBString bypass = PBString.DefaultValue;
		public PBString show_ind = PBString.DefaultValue;
		public PBString category_group = PBString.DefaultValue;
		public PBLong payment_amt = PBLong.DefaultValue;
		public PBLong kbase_id = PBLong.DefaultValue;
		#region Constructor
		
		public c__category_det() { }
		#endregion
		/// <summary>
		/// Copies the scalar fields by assignment but calls Clone on the nested options, so the
		/// copy gets its own nested object rather than the same reference.
		/// </summary>
		public override object Clone()
		{
			var newVar=(c__category_det)base.Clone();
			newVar.category = this.category;
			newVar.category_id = this.category_id;
			newVar.active_ind = this.active_ind;
			newVar.category_desc = this.category_desc;
			newVar.category_url = this.category_url;
			newVar.category_field_opt = (c__category_field_options)(this.category_field_opt).Clone();
			newVar.bypass = this.bypass;
			newVar.show_ind = this.show_ind;
			newVar.category_group = this.category_group;
			newVar.payment_amt = this.payment_amt;
			newVar.kbase_id = this.kbase_id;
			return newVar;
		}
		
		/// <summary>
		/// Reads positions 1 to 11 in declaration order. Slot 6 goes through the PBAny conversion
		/// of c__category_field_options, and slots 10 and 11 are cast to PBLong.
		/// </summary>
		public static explicit operator c__category_det (PBAny v)
		{
			if(v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__category_det newVar=new c__category_det();
				newVar.category = (PBString)(PBAny)array[1];
				newVar.category_id = (PBString)(PBAny)array[2];
				newVar.active_ind = (PBString)(PBAny)array[3];
				newVar.category_desc = (PBString)(PBAny)array[4];
				newVar.category_url = (PBString)(PBAny)array[5];
				// The nested value arrives as a single PBAny element. Its own conversion decides
				// whether that element is an array or an instance.
				newVar.category_field_opt = (c__category_field_options)(PBAny)array[6];
				newVar.bypass = (PBString)(PBAny)array[7];
				newVar.show_ind = (PBString)(PBAny)array[8];
				newVar.category_group = (PBString)(PBAny)array[9];
				newVar.payment_amt = (PBLong)(PBAny)array[10];
				newVar.kbase_id = (PBLong)(PBAny)array[11];
				return newVar;
			}
			else
			{
				// A non-array value is cast straight to this class: null yields null, and an
				// unrelated type throws InvalidCastException.
				return (c__category_det)v.Value;
			}
			
		}
		
		/// <summary>
		/// Adds the nested options as one PBAny element at position 6 instead of spreading its
		/// fields into this array. This matches the single cast that the reader applies to that
		/// slot.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr=new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.category));
			arr.Add(new PBAny(this.category_id));
			arr.Add(new PBAny(this.active_ind));
			arr.Add(new PBAny(this.category_desc));
			arr.Add(new PBAny(this.category_url));
			arr.Add(new PBAny(this.category_field_opt));
			arr.Add(new PBAny(this.bypass));
			arr.Add(new PBAny(this.show_ind));
			arr.Add(new PBAny(this.category_group));
			arr.Add(new PBAny(this.payment_amt));
			arr.Add(new PBAny(this.kbase_id));
			return arr;
		}
	}
	/// <summary>
	/// Native record with Pack=1 and sequential order. The strings are ANSI pointers, and
	/// payment_amt and kbase_id are inline Int32 values at the end. The nested field uses the ANSI
	/// form of the options structure, so the whole record is marshalled with one string encoding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct c__category_det_ansi
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string category;
		[MarshalAs(UnmanagedType.LPStr)]
		public string category_id;
		[MarshalAs(UnmanagedType.LPStr)]
		public string active_ind;
		[MarshalAs(UnmanagedType.LPStr)]
		public string category_desc;
		[MarshalAs(UnmanagedType.LPStr)]
		public string category_url;
		public c__category_field_options_ansi category_field_opt;
		[MarshalAs(UnmanagedType.LPStr)]
		public string bypass;
		[MarshalAs(UnmanagedType.LPStr)]
		public string show_ind;
		[MarshalAs(UnmanagedType.LPStr)]
		public string category_group;
		public Int32 payment_amt;
		public Int32 kbase_id;
		
		/// <summary>
		/// Converts the nested options with a cast to its ANSI struct and converts the remaining
		/// fields to string or Int32 one by one.
		/// </summary>
		public static implicit operator c__category_det_ansi(c__category_det other)
		{
			return new c__category_det_ansi()
			{
				category=(string)other.category,
				category_id=(string)other.category_id,
				active_ind=(string)other.active_ind,
				category_desc=(string)other.category_desc,
				category_url=(string)other.category_url,
				category_field_opt=(c__category_field_options_ansi)other.category_field_opt,
				bypass=(string)other.bypass,
				show_ind=(string)other.show_ind,
				category_group=(string)other.category_group,
				payment_amt=(Int32)other.payment_amt,
				kbase_id=(Int32)other.kbase_id,
			};
		}
		/// <summary>
		/// The new instance first creates a nested object from the session, which the cast from the
		/// native nested struct then replaces.
		/// </summary>
		public static implicit operator c__category_det(c__category_det_ansi other)
		{
			c__category_det newVar = new c__category_det();
			newVar.category =(PBString)other.category;
			newVar.category_id =(PBString)other.category_id;
			newVar.active_ind =(PBString)other.active_ind;
			newVar.category_desc =(PBString)other.category_desc;
			newVar.category_url =(PBString)other.category_url;
			newVar.category_field_opt =(c__category_field_options)other.category_field_opt;
			newVar.bypass =(PBString)other.bypass;
			newVar.show_ind =(PBString)other.show_ind;
			newVar.category_group =(PBString)other.category_group;
			newVar.payment_amt =(PBLong)other.payment_amt;
			newVar.kbase_id =(PBLong)other.kbase_id;
			return newVar;
		}
	}
	
	/// <summary>
	/// Same order and packing as the ANSI record, with LPWStr strings and the Unicode form of the
	/// nested options, so the two encodings are never mixed within one record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,Pack=1,CharSet=CharSet.Unicode)]
	public struct c__category_det_unicode
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category_id;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string active_ind;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category_desc;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category_url;
		public c__category_field_options_unicode category_field_opt;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string bypass;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string show_ind;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string category_group;
		public Int32 payment_amt;
		public Int32 kbase_id;
		
		/// <summary>
		/// Same per-field conversion as the ANSI version, with the nested field cast to its Unicode
		/// struct.
		/// </summary>
		public static implicit operator c__category_det_unicode(c__category_det other)
		{
			return new c__category_det_unicode()
			{
				category=(string)other.category,
				category_id=(string)other.category_id,
				active_ind=(string)other.active_ind,
				category_desc=(string)other.category_desc,
				category_url=(string)other.category_url,
				category_field_opt=(c__category_field_options_unicode)other.category_field_opt,
				bypass=(string)other.bypass,
				show_ind=(string)other.show_ind,
				category_group=(string)other.category_group,
				payment_amt=(Int32)other.payment_amt,
				kbase_id=(Int32)other.kbase_id,
			};
		}
		/// <summary>
		/// Builds the class from the wide record; the nested options come from the cast of its
		/// Unicode struct, which replaces the one created in the constructor.
		/// </summary>
		public static implicit operator c__category_det(c__category_det_unicode other)
		{
			c__category_det newVar = new c__category_det();
			newVar.category =(PBString)other.category;
			newVar.category_id =(PBString)other.category_id;
			newVar.active_ind =(PBString)other.active_ind;
			newVar.category_desc =(PBString)other.category_desc;
			newVar.category_url =(PBString)other.category_url;
			newVar.category_field_opt =(c__category_field_options)other.category_field_opt;
			newVar.bypass =(PBString)other.bypass;
			newVar.show_ind =(PBString)other.show_ind;
			newVar.category_group =(PBString)other.category_group;
			newVar.payment_amt =(PBLong)other.payment_amt;
			newVar.kbase_id =(PBLong)other.kbase_id;
			return newVar;
		}
	}
