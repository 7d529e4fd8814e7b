using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("web_input_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__web_input_list : PBStructure
{
 	[PBArray(typeof(c__web_input_details))]
 	public PBUnboundedArray web_input_det = new PBUnboundedArray(typeof(c__web_input_details));
 	public PBLong ws_status = PBLong.DefaultValue;
 	public PBString ws_message = PBString.DefaultValue;

	[PBGenerated()]
   public override Object Clone()
   {
       // base.Clone makes the copy, and the following lines overwrite each field on it so that the
       // copy does not keep this instance's array object.
       c__web_input_list val = (c__web_input_list)base.Clone();
       // The detail array is cloned on its own, so the copy gets a separate array object instead
       // of a reference to this one.
       val.web_input_det = (PBUnboundedArray) this.web_input_det.Clone();
       // The status and message fields are assigned as they stand, without a Clone call.
       val.ws_status = this.ws_status;
       val.ws_message = this.ws_message;
       return val;
    }

	/// <summary>
	/// Turns a PBAny into this structure in one of two ways: a PBUnboundedArray value is unpacked
	/// by position, and any other value is cast straight to the class.
	/// </summary>
	[PBGenerated()]
   public static explicit operator c__web_input_list (PBAny v)
   {
         // The positional form is the flattened shape that ToUnboundedAnyArray builds, so the two
         // methods must agree on field order.
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__web_input_list tmp_0 = new c__web_input_list();
            // Positions start at 1 and follow the order of the Add calls below: 1 is the detail
            // array, 2 the status and 3 the message. If one method is reordered without the other,
            // the round trip breaks.
            tmp_0.web_input_det = (PBUnboundedArray)(PBArray)(PBAny)arr_0[1];
            tmp_0.ws_status = (PBLong)(PBAny)arr_0[2];
            tmp_0.ws_message = (PBString)(PBAny)arr_0[3];
            return tmp_0;
         }
         else
         {
            // Any other Value must already be a c__web_input_list, because this C# cast throws
            // InvalidCastException for a different type.
            return (c__web_input_list)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      // Builds a generic array of three PBAny values, with the array first, then the status, then
      // the message, which is the order the PBAny operator above reads back.
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      arr_0.Add(new PBAny(this.web_input_det));
      arr_0.Add(new PBAny(this.ws_status));
      arr_0.Add(new PBAny(this.ws_message));
      return arr_0;
   }
}

/// <summary>
/// Sequential layout with Pack=1 places the fields in declared order with no padding. Without a
/// CharSet, the string field is marshaled with the default ANSI character set.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__web_input_list_ansi
{
	/// <summary>
	/// Only the status and message have fields here, because the detail array has no counterpart in
	/// this struct.
	/// </summary>
	public  int ws_status;
	
	public  string ws_message;

	/// <summary>
	/// Copies the two scalar fields using the PB types' own conversions to int and string. A null
	/// argument throws NullReferenceException when its fields are read.
	/// </summary>
	[PBGenerated()]
	public static implicit operator c__web_input_list_ansi (c__web_input_list other)
	{
		return new c__web_input_list_ansi{
		ws_status=other.ws_status,
		ws_message=other.ws_message};
	}

	[PBGenerated()]
	public static implicit operator c__web_input_list (c__web_input_list_ansi other)
	{
		// The result is a new structure whose web_input_det is the empty array from the field
		// initializer, so detail rows do not survive a trip through this struct.
		c__web_input_list result;
		result = new c__web_input_list();
		result.ws_status =other.ws_status;
		result.ws_message =other.ws_message;
		return result;
	}
}

/// <summary>
/// Same fields and packing as the ANSI struct, but CharSet.Unicode marshals ws_message as a UTF-16
/// string.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__web_input_list_unicode
{
	public  int ws_status;
	
	public  string ws_message;

	[PBGenerated()]
	public static implicit operator c__web_input_list_unicode (c__web_input_list other)
	{
		return new c__web_input_list_unicode{
		ws_status=other.ws_status,
		ws_message=other.ws_message};
	}

	[PBGenerated()]
	public static implicit operator c__web_input_list (c__web_input_list_unicode other)
	{
		c__web_input_list result;
		// As with the ANSI struct, the new object keeps an empty detail array, and only status and
		// message are filled in.
		result = new c__web_input_list();
		result.ws_status =other.ws_status;
		result.ws_message =other.ws_message;
		return result;
	}
}

[PBGroup("web_template", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__web_template : PBStructure
{
 	/// <summary>
 	/// Here the message comes before the status, the reverse of c__web_input_list. The PBAny
 	/// operator and ToUnboundedAnyArray both depend on this order.
 	/// </summary>
 	public PBString ws_message = PBString.DefaultValue;
 	public PBLong ws_status = PBLong.DefaultValue;
 	public PBString web_template_data = PBString.DefaultValue;

	[PBGenerated()]
   public override Object Clone()
   {
       // All three fields are single values with no array, so the copy only reassigns them after
       // base.Clone.
       c__web_template val = (c__web_template)base.Clone();
       val.ws_message = this.ws_message;
       val.ws_status = this.ws_status;
       val.web_template_data = this.web_template_data;
       return val;
    }

	[PBGenerated()]
   public static explicit operator c__web_template (PBAny v)
   {
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__web_template tmp_0 = new c__web_template();
            // Position 1 holds the message and position 2 the status, matching the Add order in
            // ToUnboundedAnyArray below, not the order used by c__web_input_list.
            tmp_0.ws_message = (PBString)(PBAny)arr_0[1];
            tmp_0.ws_status = (PBLong)(PBAny)arr_0[2];
            tmp_0.web_template_data = (PBString)(PBAny)arr_0[3];
            return tmp_0;
         }
         else
         {
            // A Value that is neither an unbounded array nor a c__web_template makes this cast
            // throw InvalidCastException.
            return (c__web_template)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      // The order is message, status, then template data. Changing this order needs the same
      // change in the operator above.
      arr_0.Add(new PBAny(this.ws_message));
      arr_0.Add(new PBAny(this.ws_status));
      arr_0.Add(new PBAny(this.web_template_data));
      return arr_0;
   }
}

/// <summary>
/// The three fields are laid out as message, status, data with no padding. Every class field has a
/// counterpart here, so a round trip through this struct keeps all of them.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__web_template_ansi
{
	public  string ws_message;
	public  int ws_status;
	
	public  string web_template_data;

	[PBGenerated()]
	public static implicit operator c__web_template_ansi (c__web_template other)
	{
		// Each field is copied one-to-one. A null argument throws NullReferenceException.
		return new c__web_template_ansi{
		ws_message=other.ws_message,
		ws_status=other.ws_status,
		web_template_data=other.web_template_data};
	}

	[PBGenerated()]
	public static implicit operator c__web_template (c__web_template_ansi other)
	{
		c__web_template result;
		// A fresh structure is created rather than changing an existing one, so the struct value
		// and the result share no object.
		result = new c__web_template();
		result.ws_message =other.ws_message;
		result.ws_status =other.ws_status;
		result.web_template_data =other.web_template_data;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI struct, but with both strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__web_template_unicode
{
	public  string ws_message;
	public  int ws_status;
	
	public  string web_template_data;

	[PBGenerated()]
	public static implicit operator c__web_template_unicode (c__web_template other)
	{
		return new c__web_template_unicode{
		ws_message=other.ws_message,
		ws_status=other.ws_status,
		web_template_data=other.web_template_data};
	}

	[PBGenerated()]
	public static implicit operator c__web_template (c__web_template_unicode other)
	{
		c__web_template result;
		result = new c__web_template();
		result.ws_message =other.ws_message;
		result.ws_status =other.ws_status;
		result.web_template_data =other.web_template_data;
		return result;
	}
}

[PBGroup("web_template_bm_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__web_template_bm_details : PBStructure
{
 	/// <summary>
 	/// All four fields are strings, and the field order here sets the positions used by the PBAny
 	/// operator and ToUnboundedAnyArray.
 	/// </summary>
 	public PBString field_code = PBString.DefaultValue;
 	public PBString field_type = PBString.DefaultValue;
 	public PBString field_desc = PBString.DefaultValue;
 	public PBString field_data = PBString.DefaultValue;

	[PBGenerated()]
   public override Object Clone()
   {
       // All four fields are strings with no array, so the copy reassigns each one after
       // base.Clone.
       c__web_template_bm_details val = (c__web_template_bm_details)base.Clone();
       val.field_code = this.field_code;
       val.field_type = this.field_type;
       val.field_desc = this.field_desc;
       val.field_data = this.field_data;
       return val;
    }

	[PBGenerated()]
   public static explicit operator c__web_template_bm_details (PBAny v)
   {
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__web_template_bm_details tmp_0 = new c__web_template_bm_details();
            // An array holding values at positions 1 to 4 fills field_code, field_type, field_desc
            // and field_data in that order, mirroring the four Add calls below.
            tmp_0.field_code = (PBString)(PBAny)arr_0[1];
            tmp_0.field_type = (PBString)(PBAny)arr_0[2];
            tmp_0.field_desc = (PBString)(PBAny)arr_0[3];
            tmp_0.field_data = (PBString)(PBAny)arr_0[4];
            return tmp_0;
         }
         else
         {
            // Any other Value must already be this class, otherwise the cast throws
            // InvalidCastException.
            return (c__web_template_bm_details)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      // Produces four PBAny entries in declared field order, which the PBAny operator reads back
      // as positions 1 to 4.
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      arr_0.Add(new PBAny(this.field_code));
      arr_0.Add(new PBAny(this.field_type));
      arr_0.Add(new PBAny(this.field_desc));
      arr_0.Add(new PBAny(this.field_data));
      return arr_0;
   }
}

/// <summary>
/// Four strings with no padding between them. Because the class has no array field, every field
/// crosses in both directions.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__web_template_bm_details_ansi
{
	public  string field_code;
	
	public  string field_type;
	
	public  string field_desc;
	
	public  string field_data;

	[PBGenerated()]
	public static implicit operator c__web_template_bm_details_ansi (c__web_template_bm_details other)
	{
		// A null argument throws NullReferenceException when its first field is read.
		return new c__web_template_bm_details_ansi{
		field_code=other.field_code,
		field_type=other.field_type,
		field_desc=other.field_desc,
		field_data=other.field_data};
	}

	[PBGenerated()]
	public static implicit operator c__web_template_bm_details (c__web_template_bm_details_ansi other)
	{
		c__web_template_bm_details result;
		result = new c__web_template_bm_details();
		result.field_code =other.field_code;
		result.field_type =other.field_type;
		result.field_desc =other.field_desc;
		result.field_data =other.field_data;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI form, with all four strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__web_template_bm_details_unicode
{
	public  string field_code;
	
	public  string field_type;
	
	public  string field_desc;
	
	public  string field_data;

	[PBGenerated()]
	public static implicit operator c__web_template_bm_details_unicode (c__web_template_bm_details other)
	{
		return new c__web_template_bm_details_unicode{
		field_code=other.field_code,
		field_type=other.field_type,
		field_desc=other.field_desc,
		field_data=other.field_data};
	}

	[PBGenerated()]
	public static implicit operator c__web_template_bm_details (c__web_template_bm_details_unicode other)
	{
		c__web_template_bm_details result;
		result = new c__web_template_bm_details();
		result.field_code =other.field_code;
		result.field_type =other.field_type;
		result.field_desc =other.field_desc;
		result.field_data =other.field_data;
		return result;
	}
}

[PBGroup("web_template_bm_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__web_template_bm_list : PBStructure
{
 	/// <summary>
 	/// Unlike the other two list structures, the message and status come first and the detail array
 	/// comes last.
 	/// </summary>
 	public PBString ws_message = PBString.DefaultValue;
 	public PBLong ws_status = PBLong.DefaultValue;
 	/// <summary>
 	/// The attribute records c__web_template_bm_details as the element type, and the initializer
 	/// gives each instance its own empty array.
 	/// </summary>
 	[PBArray(typeof(c__web_template_bm_details))]
 	public PBUnboundedArray web_template_bm_dets = new PBUnboundedArray(typeof(c__web_template_bm_details));

	[PBGenerated()]
   public override Object Clone()
   {
       c__web_template_bm_list val = (c__web_template_bm_list)base.Clone();
       val.ws_message = this.ws_message;
       val.ws_status = this.ws_status;
       // Cloning the array gives the copy its own array object, while the message and status are
       // reassigned as they stand.
       val.web_template_bm_dets = (PBUnboundedArray) this.web_template_bm_dets.Clone();
       return val;
    }

	[PBGenerated()]
   public static explicit operator c__web_template_bm_list (PBAny v)
   {
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__web_template_bm_list tmp_0 = new c__web_template_bm_list();
            // Positions 1 and 2 are the message and status, and position 3 is the detail array,
            // the same order as the Add calls in ToUnboundedAnyArray.
            tmp_0.ws_message = (PBString)(PBAny)arr_0[1];
            tmp_0.ws_status = (PBLong)(PBAny)arr_0[2];
            tmp_0.web_template_bm_dets = (PBUnboundedArray)(PBArray)(PBAny)arr_0[3];
            return tmp_0;
         }
         else
         {
            // A Value of any other type makes this cast throw InvalidCastException.
            return (c__web_template_bm_list)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      arr_0.Add(new PBAny(this.ws_message));
      arr_0.Add(new PBAny(this.ws_status));
      // The array goes in last, wrapped in a PBAny, so the operator above unpacks it from position
      // 3.
      arr_0.Add(new PBAny(this.web_template_bm_dets));
      return arr_0;
   }
}

/// <summary>
/// Holds only the message and status. web_template_bm_dets has no field here.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__web_template_bm_list_ansi
{
	public  string ws_message;
	public  int ws_status;

	[PBGenerated()]
	public static implicit operator c__web_template_bm_list_ansi (c__web_template_bm_list other)
	{
		return new c__web_template_bm_list_ansi{
		ws_message=other.ws_message,
		ws_status=other.ws_status};
	}

	[PBGenerated()]
	public static implicit operator c__web_template_bm_list (c__web_template_bm_list_ansi other)
	{
		c__web_template_bm_list result;
		// The new object's web_template_bm_dets stays at its empty initial array, so detail rows
		// are lost on a trip through this struct.
		result = new c__web_template_bm_list();
		result.ws_message =other.ws_message;
		result.ws_status =other.ws_status;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI form, with ws_message marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__web_template_bm_list_unicode
{
	public  string ws_message;
	public  int ws_status;

	[PBGenerated()]
	public static implicit operator c__web_template_bm_list_unicode (c__web_template_bm_list other)
	{
		return new c__web_template_bm_list_unicode{
		ws_message=other.ws_message,
		ws_status=other.ws_status};
	}

	[PBGenerated()]
	public static implicit operator c__web_template_bm_list (c__web_template_bm_list_unicode other)
	{
		c__web_template_bm_list result;
		result = new c__web_template_bm_list();
		result.ws_message =other.ws_message;
		result.ws_status =other.ws_status;
		return result;
	}
}

[PBGroup("window_types_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__window_types_details : PBStructure
{
 	/// <summary>
 	/// Two strings, whose declared order sets positions 1 and 2 in the PBAny operator and
 	/// ToUnboundedAnyArray.
 	/// </summary>
 	public PBString window_type = PBString.DefaultValue;
 	public PBString description = PBString.DefaultValue;

	[PBGenerated()]
   public override Object Clone()
   {
       // Both fields are strings, so the copy reassigns them after base.Clone.
       c__window_types_details val = (c__window_types_details)base.Clone();
       val.window_type = this.window_type;
       val.description = this.description;
       return val;
    }

	[PBGenerated()]
   public static explicit operator c__window_types_details (PBAny v)
   {
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__window_types_details tmp_0 = new c__window_types_details();
            // Position 1 is window_type and position 2 is description, mirroring the two Add calls
            // below.
            tmp_0.window_type = (PBString)(PBAny)arr_0[1];
            tmp_0.description = (PBString)(PBAny)arr_0[2];
            return tmp_0;
         }
         else
         {
            // Any other Value must already be a c__window_types_details, otherwise the cast throws
            // InvalidCastException.
            return (c__window_types_details)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      arr_0.Add(new PBAny(this.window_type));
      arr_0.Add(new PBAny(this.description));
      return arr_0;
   }
}

/// <summary>
/// Both strings are laid out in declared order with no padding, and both fields cross in each
/// direction.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__window_types_details_ansi
{
	public  string window_type;
	
	public  string description;

	[PBGenerated()]
	public static implicit operator c__window_types_details_ansi (c__window_types_details other)
	{
		// A null argument throws NullReferenceException.
		return new c__window_types_details_ansi{
		window_type=other.window_type,
		description=other.description};
	}

	[PBGenerated()]
	public static implicit operator c__window_types_details (c__window_types_details_ansi other)
	{
		c__window_types_details result;
		result = new c__window_types_details();
		result.window_type =other.window_type;
		result.description =other.description;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI struct, with both strings marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__window_types_details_unicode
{
	public  string window_type;
	
	public  string description;

	[PBGenerated()]
	public static implicit operator c__window_types_details_unicode (c__window_types_details other)
	{
		return new c__window_types_details_unicode{
		window_type=other.window_type,
		description=other.description};
	}

	[PBGenerated()]
	public static implicit operator c__window_types_details (c__window_types_details_unicode other)
	{
		c__window_types_details result;
		result = new c__window_types_details();
		result.window_type =other.window_type;
		result.description =other.description;
		return result;
	}
}

[PBGroup("window_types_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__window_types_list : PBStructure
{
 	/// <summary>
 	/// The detail array comes first, then status, then message, the same shape as
 	/// c__web_input_list, but the element type is c__window_types_details.
 	/// </summary>
 	[PBArray(typeof(c__window_types_details))]
 	public PBUnboundedArray window_types_dets = new PBUnboundedArray(typeof(c__window_types_details));
 	public PBLong ws_status = PBLong.DefaultValue;
 	public PBString ws_message = PBString.DefaultValue;

	[PBGenerated()]
   public override Object Clone()
   {
       c__window_types_list val = (c__window_types_list)base.Clone();
       // The copy gets its own array object, and the status and message are reassigned as they
       // stand.
       val.window_types_dets = (PBUnboundedArray) this.window_types_dets.Clone();
       val.ws_status = this.ws_status;
       val.ws_message = this.ws_message;
       return val;
    }

	[PBGenerated()]
   public static explicit operator c__window_types_list (PBAny v)
   {
         if (v.Value is PBUnboundedArray)
         {
            PBUnboundedArray arr_0 = (PBUnboundedArray)(PBArray)v;
            c__window_types_list tmp_0 = new c__window_types_list();
            // Position 1 is the detail array, 2 the status and 3 the message, matching the Add
            // order below.
            tmp_0.window_types_dets = (PBUnboundedArray)(PBArray)(PBAny)arr_0[1];
            tmp_0.ws_status = (PBLong)(PBAny)arr_0[2];
            tmp_0.ws_message = (PBString)(PBAny)arr_0[3];
            return tmp_0;
         }
         else
         {
            // A Value of any other type makes this cast throw InvalidCastException.
            return (c__window_types_list)v.Value;
         }
   }

	[PBGenerated()]
   public override PBUnboundedAnyArray ToUnboundedAnyArray()
   {
      PBUnboundedAnyArray arr_0 = new PBUnboundedAnyArray();
      // The array is added first, so it lands at position 1 for the PBAny operator.
      arr_0.Add(new PBAny(this.window_types_dets));
      arr_0.Add(new PBAny(this.ws_status));
      arr_0.Add(new PBAny(this.ws_message));
      return arr_0;
   }
}

/// <summary>
/// Carries only the status and message, because window_types_dets has no counterpart here.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public struct c__window_types_list_ansi
{
	public  int ws_status;
	
	public  string ws_message;

	[PBGenerated()]
	public static implicit operator c__window_types_list_ansi (c__window_types_list other)
	{
		return new c__window_types_list_ansi{
		ws_status=other.ws_status,
		ws_message=other.ws_message};
	}

	[PBGenerated()]
	public static implicit operator c__window_types_list (c__window_types_list_ansi other)
	{
		c__window_types_list result;
		// The new object keeps the empty array from the field initializer, so window type rows do
		// not come back through this struct.
		result = new c__window_types_list();
		result.ws_status =other.ws_status;
		result.ws_message =other.ws_message;
		return result;
	}
}

/// <summary>
/// Same layout as the ANSI struct, but ws_message is marshaled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode,Pack=1)]
public struct c__window_types_list_unicode
{
	public  int ws_status;
	
	public  string ws_message;

	[PBGenerated()]
	public static implicit operator c__window_types_list_unicode (c__window_types_list other)
	{
		return new c__window_types_list_unicode{
		ws_status=other.ws_status,
		ws_message=other.ws_message};
	}

	[PBGenerated()]
	public static implicit operator c__window_types_list (c__window_types_list_unicode other)
	{
		c__window_types_list result;
		// Like the ANSI conversion, only the status and message are filled in, and
		// window_types_dets stays empty.
		result = new c__window_types_list();
		result.ws_status =other.ws_status;
		result.ws_message =other.ws_message;
		return result;
	}
}
