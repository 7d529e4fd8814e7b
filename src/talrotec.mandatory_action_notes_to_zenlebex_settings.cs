/*
 * Defines four PowerBuilder structure types (mandatory action notes, zenlebex settings, ini
 * details, and an ini list that holds an array of ini details), each with ANSI and Unicode
 * value-type twins for passing it to native code. Each structure class can be built from a PBAny
 * in two ways: by unpacking an unbounded array whose slots start at index 1 and follow field
 * order, or by casting the wrapped object. ToUnboundedAnyArray packs the fields back in that same
 * order, so the two methods must stay in step. The ansi and unicode structs convert implicitly in
 * both directions, field by field, and differ only in how their strings are marshalled.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Registers the class as the PowerBuilder structure named mandatory_action_notes; the field order
/// below is the slot order that the array conversion reads and ToUnboundedAnyArray writes.
/// </summary>
[PBGroup("mandatory_action_notes", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__mandatory_action_notes : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString mandatory_ind = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public c__mandatory_action_notes () { }
	/// <summary>
	/// Assigns each field onto the object returned by base.Clone, so any field added to the class
	/// must also be listed here.
	/// </summary>
	public override object Clone() { c__mandatory_action_notes obj = (c__mandatory_action_notes)base.Clone (); obj.mandatory_ind = mandatory_ind; obj.ws_message = ws_message; obj.ws_status = ws_status; return obj; }
	/// <summary>
	/// Accepts two shapes: an unbounded array read at indexes 1 to 3, or a wrapped instance
	/// returned by a plain cast. For example, an array holding "Y", "note text", 0 gives
	/// mandatory_ind "Y", ws_message "note text" and ws_status 0. A wrapped value of any other type
	/// fails the cast.
	/// </summary>
	public static explicit operator c__mandatory_action_notes(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr_obj = (PBUnboundedArray)(PBArray)v;
			c__mandatory_action_notes obj = new c__mandatory_action_notes();
			obj.mandatory_ind = (PBString)(PBAny)arr_obj[1];
			obj.ws_message = (PBString)(PBAny)arr_obj[2];
			obj.ws_status = (PBLong)(PBAny)arr_obj[3];
			return obj;
		}
		else
			return (c__mandatory_action_notes)v.Value;
	}

	/// <summary>
	/// Packs the fields in the order the PBAny conversion reads them, so an array produced here
	/// converts back field for field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(mandatory_ind));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		return arr;
	}
}

/// <summary>
/// Sequential layout with Pack=1 fixes native offsets by declaration order with no padding: two
/// string pointers, then a 4-byte int. That puts ws_status at offset 8 in a 32-bit process and at
/// 16 in a 64-bit one, and reordering the fields changes what native code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__mandatory_action_notes_ansi
{
	[MarshalAs(UnmanagedType.LPStr)]
	public string mandatory_ind;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// Every field of ext is assigned before return, which C# requires for an unassigned local
	/// struct, so a field added to the struct must be set here.
	/// </summary>
	public static implicit operator c__mandatory_action_notes_ansi (c__mandatory_action_notes other)
	{
		c__mandatory_action_notes_ansi ext;
		ext.mandatory_ind = (string)other.mandatory_ind;
		ext.ws_message = (string)other.ws_message;
		ext.ws_status = (int)other.ws_status;
		return ext;
	}
	/// <summary>
	/// Builds a new structure class from the native copy, wrapping each string and the int back
	/// into PowerBuilder types.
	/// </summary>
	public static implicit operator c__mandatory_action_notes (c__mandatory_action_notes_ansi other)
	{
		c__mandatory_action_notes ret = new c__mandatory_action_notes ();
		ret.mandatory_ind = (PBString)other.mandatory_ind; 
		ret.ws_message = (PBString)other.ws_message; 
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}
/// <summary>
/// Same field order and packing as the ANSI form, but the strings are marshalled as pointers to
/// UTF-16 text rather than to ANSI code-page text.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__mandatory_action_notes_unicode
{
	[MarshalAs(UnmanagedType.LPWStr)]
	public string mandatory_ind;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public int ws_status;
	public static implicit operator c__mandatory_action_notes_unicode (c__mandatory_action_notes other)
	{
		c__mandatory_action_notes_unicode ext;
		ext.mandatory_ind = (string)other.mandatory_ind;
		ext.ws_message = (string)other.ws_message;
		ext.ws_status = (int)other.ws_status;
		return ext;
	}
	public static implicit operator c__mandatory_action_notes (c__mandatory_action_notes_unicode other)
	{
		c__mandatory_action_notes ret = new c__mandatory_action_notes ();
		ret.mandatory_ind = (PBString)other.mandatory_ind; 
		ret.ws_message = (PBString)other.ws_message; 
		ret.ws_status = (PBLong)other.ws_status;
		return ret;
	}
}

/// <summary>
/// Two-slot structure: the array conversion reads index 1 as cloud_enabled and index 2 as
/// cloud_url, and ToUnboundedAnyArray writes them in that order.
/// </summary>
[PBGroup("zenlebex_settings", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__zenlebex_settings : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString cloud_enabled = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString cloud_url = PBString.DefaultValue;
	public c__zenlebex_settings () { }
	public override object Clone() { c__zenlebex_settings obj = (c__zenlebex_settings)base.Clone (); obj.cloud_enabled = cloud_enabled; obj.cloud_url = cloud_url; return obj; }
	public static explicit operator c__zenlebex_settings(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr_obj = (PBUnboundedArray)(PBArray)v;
			c__zenlebex_settings obj = new c__zenlebex_settings();
			obj.cloud_enabled = (PBString)(PBAny)arr_obj[1];
			obj.cloud_url = (PBString)(PBAny)arr_obj[2];
			return obj;
		}
		else
			return (c__zenlebex_settings)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(cloud_enabled));
		arr.Add(new PBAny(cloud_url));
		return arr;
	}
}

/// <summary>
/// Holds only two string pointers; with Pack=1, cloud_url follows cloud_enabled at offset 4 or 8,
/// depending on pointer size.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__zenlebex_settings_ansi
{
	[MarshalAs(UnmanagedType.LPStr)]
	public string cloud_enabled;
	[MarshalAs(UnmanagedType.LPStr)]
	public string cloud_url;
	public static implicit operator c__zenlebex_settings_ansi (c__zenlebex_settings other)
	{
		c__zenlebex_settings_ansi ext;
		ext.cloud_enabled = (string)other.cloud_enabled;
		ext.cloud_url = (string)other.cloud_url;
		return ext;
	}
	public static implicit operator c__zenlebex_settings (c__zenlebex_settings_ansi other)
	{
		c__zenlebex_settings ret = new c__zenlebex_settings ();
		ret.cloud_enabled = (PBString)other.cloud_enabled; 
		ret.cloud_url = (PBString)other.cloud_url;
		return ret;
	}
}
/// <summary>
/// Unicode counterpart of the settings struct, with the same two-pointer layout and UTF-16 strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__zenlebex_settings_unicode
{
	[MarshalAs(UnmanagedType.LPWStr)]
	public string cloud_enabled;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string cloud_url;
	public static implicit operator c__zenlebex_settings_unicode (c__zenlebex_settings other)
	{
		c__zenlebex_settings_unicode ext;
		ext.cloud_enabled = (string)other.cloud_enabled;
		ext.cloud_url = (string)other.cloud_url;
		return ext;
	}
	public static implicit operator c__zenlebex_settings (c__zenlebex_settings_unicode other)
	{
		c__zenlebex_settings ret = new c__zenlebex_settings ();
		ret.cloud_enabled = (PBString)other.cloud_enabled; 
		ret.cloud_url = (PBString)other.cloud_url;
		return ret;
	}
}

/// <summary>
/// Holds one ini_group, ini_name and ini_data triple; c__merit_ini_list keeps an array of these.
/// </summary>
[PBGroup("merit_ini_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__merit_ini_details : Sybase.PowerBuilder.PBStructure
{
	public Sybase.PowerBuilder.PBString ini_group = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString ini_name = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString ini_data = PBString.DefaultValue;
	public c__merit_ini_details () { }
	public override object Clone() { c__merit_ini_details obj = (c__merit_ini_details)base.Clone (); obj.ini_group = ini_group; obj.ini_name = ini_name; obj.ini_data = ini_data; return obj; }
	/// <summary>
	/// Array slots 1, 2 and 3 map to ini_group, ini_name and ini_data; any other wrapped value is
	/// cast directly.
	/// </summary>
	public static explicit operator c__merit_ini_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr_obj = (PBUnboundedArray)(PBArray)v;
			c__merit_ini_details obj = new c__merit_ini_details();
			obj.ini_group = (PBString)(PBAny)arr_obj[1];
			obj.ini_name = (PBString)(PBAny)arr_obj[2];
			obj.ini_data = (PBString)(PBAny)arr_obj[3];
			return obj;
		}
		else
			return (c__merit_ini_details)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ini_group));
		arr.Add(new PBAny(ini_name));
		arr.Add(new PBAny(ini_data));
		return arr;
	}
}

/// <summary>
/// Three string pointers only, so every field of the structure class crosses the native boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__merit_ini_details_ansi
{
	[MarshalAs(UnmanagedType.LPStr)]
	public string ini_group;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ini_name;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ini_data;
	public static implicit operator c__merit_ini_details_ansi (c__merit_ini_details other)
	{
		c__merit_ini_details_ansi ext;
		ext.ini_group = (string)other.ini_group;
		ext.ini_name = (string)other.ini_name;
		ext.ini_data = (string)other.ini_data;
		return ext;
	}
	public static implicit operator c__merit_ini_details (c__merit_ini_details_ansi other)
	{
		c__merit_ini_details ret = new c__merit_ini_details ();
		ret.ini_group = (PBString)other.ini_group; 
		ret.ini_name = (PBString)other.ini_name; 
		ret.ini_data = (PBString)other.ini_data;
		return ret;
	}
}
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__merit_ini_details_unicode
{
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ini_group;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ini_name;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ini_data;
	public static implicit operator c__merit_ini_details_unicode (c__merit_ini_details other)
	{
		c__merit_ini_details_unicode ext;
		ext.ini_group = (string)other.ini_group;
		ext.ini_name = (string)other.ini_name;
		ext.ini_data = (string)other.ini_data;
		return ext;
	}
	public static implicit operator c__merit_ini_details (c__merit_ini_details_unicode other)
	{
		c__merit_ini_details ret = new c__merit_ini_details ();
		ret.ini_group = (PBString)other.ini_group; 
		ret.ini_name = (PBString)other.ini_name; 
		ret.ini_data = (PBString)other.ini_data;
		return ret;
	}
}

/// <summary>
/// Structure whose first slot is itself an unbounded array of c__merit_ini_details, followed by a
/// status and a message.
/// </summary>
[PBGroup("merit_ini_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__merit_ini_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The PBArray attribute and the typed constructor both name c__merit_ini_details as the
	/// element type, and a new instance starts with an empty array.
	/// </summary>
	[Sybase.PowerBuilder.PBArray(typeof(c__merit_ini_details))]
	public Sybase.PowerBuilder.PBUnboundedArray merit_ini_det = new PBUnboundedArray (typeof(c__merit_ini_details));
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	public c__merit_ini_list () { }
	/// <summary>
	/// Unlike the scalar fields, the detail array is passed through its own Clone call rather than
	/// assigned directly.
	/// </summary>
	public override object Clone() { c__merit_ini_list obj = (c__merit_ini_list)base.Clone (); obj.merit_ini_det = (PBUnboundedArray)(merit_ini_det).Clone (); obj.ws_status = ws_status; obj.ws_message = ws_message; return obj; }
	public static explicit operator c__merit_ini_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr_obj = (PBUnboundedArray)(PBArray)v;
			c__merit_ini_list obj = new c__merit_ini_list();
			// Slot 1 must hold an array; it goes through PBAny and PBArray casts before it is
			// treated as an unbounded array.
			obj.merit_ini_det = (PBUnboundedArray)(PBArray)(PBAny)arr_obj[1];
			obj.ws_status = (PBLong)(PBAny)arr_obj[2];
			obj.ws_message = (PBString)(PBAny)arr_obj[3];
			return obj;
		}
		else
			return (c__merit_ini_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The whole detail array goes into one slot, so the result always has three elements,
		// however many details it holds.
		arr.Add(new PBAny(merit_ini_det));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		return arr;
	}
}

/// <summary>
/// Only ws_status and ws_message exist in the native forms; merit_ini_det is not carried.
/// Converting to this struct and back therefore yields a list whose detail array is the empty one a
/// new instance starts with. Pack=1 places the string pointer straight after the int, at offset 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct c__merit_ini_list_ansi
{
	public int ws_status;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;
	public static implicit operator c__merit_ini_list_ansi (c__merit_ini_list other)
	{
		c__merit_ini_list_ansi ext;
		ext.ws_status = (int)other.ws_status;
		ext.ws_message = (string)other.ws_message;
		return ext;
	}
	/// <summary>
	/// Sets only status and message, leaving the new list's detail array as constructed.
	/// </summary>
	public static implicit operator c__merit_ini_list (c__merit_ini_list_ansi other)
	{
		c__merit_ini_list ret = new c__merit_ini_list ();
		ret.ws_status = (PBLong)other.ws_status; 
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}
/// <summary>
/// Unicode counterpart with the same int-then-pointer order; the detail array is likewise not
/// carried.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
public struct c__merit_ini_list_unicode
{
	public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;
	public static implicit operator c__merit_ini_list_unicode (c__merit_ini_list other)
	{
		c__merit_ini_list_unicode ext;
		ext.ws_status = (int)other.ws_status;
		ext.ws_message = (string)other.ws_message;
		return ext;
	}
	/// <summary>
	/// Sets only status and message on a fresh list, so its detail array stays empty.
	/// </summary>
	public static implicit operator c__merit_ini_list (c__merit_ini_list_unicode other)
	{
		c__merit_ini_list ret = new c__merit_ini_list ();
		ret.ws_status = (PBLong)other.ws_status; 
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}
