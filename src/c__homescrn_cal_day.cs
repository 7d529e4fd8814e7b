/*
 * Defines a record that holds a message string, a status number, one unbounded array of
 * c__homescrn_cal_detail entries for each of day_01 to day_31, and one more array for month_total.
 * It also defines two fixed-layout structs for passing the record to native code. The class can be
 * copied with Clone, flattened into a positional any-array with ToUnboundedAnyArray, and rebuilt
 * from such an array by the explicit PBAny conversion, so those two methods must list the fields
 * in the same order. The Ansi and Unicode structs carry only the message and the status, so a trip
 * through either one returns a record whose day and total arrays are empty.
 */
using Sybase.PowerBuilder;

// PB Global Struct c__homescrn_cal_day type
[PBGroup("homescrn_cal_day", PBGroupType.Structure, @"c:\devt\traveller\belnenor\talrotec.pbl",null)]
public class c__homescrn_cal_day : PBStructure
{
	/// <summary>
	/// Starts at the PowerBuilder string default. It is the first slot in the positional form and
	/// one of the only two fields the native structs carry.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Starts at the PowerBuilder long default. It sits in slot 2 of the positional form and
	/// reaches native code as a 32-bit int.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// Every day_NN field is set to its own new, empty array of c__homescrn_cal_detail. On a fresh
	/// instance none of them is null, and no two instances share an array object through these
	/// initializers.
	/// </summary>
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_01 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_02 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_03 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_04 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_05 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_06 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_07 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_08 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_09 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_10 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_11 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_12 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_13 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_14 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_15 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_16 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_17 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_18 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_19 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_20 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_21 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_22 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_23 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_24 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_25 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_26 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_27 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_28 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_29 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_30 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray day_31 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	/// <summary>
	/// Has the same element type as the day arrays and is the last field in the positional order,
	/// at slot 34.
	/// </summary>
	[PBArray(typeof(c__homescrn_cal_detail))]
	public PBUnboundedArray month_total = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
	
	/// <summary>
	/// Starts from the base class copy and then replaces each of the 32 array fields with that
	/// array's own Clone result. The message and status are assigned as they stand. A new array
	/// field needs its own line here, or the copy keeps whatever reference the base copy gave it.
	/// </summary>
	public override object Clone() 
	{
		c__homescrn_cal_day newInstance = (c__homescrn_cal_day)base.Clone();
		newInstance.ws_message = ws_message;
		newInstance.ws_status = ws_status;
		newInstance.day_01 = (PBUnboundedArray)day_01.Clone();
		newInstance.day_02 = (PBUnboundedArray)day_02.Clone();
		newInstance.day_03 = (PBUnboundedArray)day_03.Clone();
		newInstance.day_04 = (PBUnboundedArray)day_04.Clone();
		newInstance.day_05 = (PBUnboundedArray)day_05.Clone();
		newInstance.day_06 = (PBUnboundedArray)day_06.Clone();
		newInstance.day_07 = (PBUnboundedArray)day_07.Clone();
		newInstance.day_08 = (PBUnboundedArray)day_08.Clone();
		newInstance.day_09 = (PBUnboundedArray)day_09.Clone();
		newInstance.day_10 = (PBUnboundedArray)day_10.Clone();
		newInstance.day_11 = (PBUnboundedArray)day_11.Clone();
		newInstance.day_12 = (PBUnboundedArray)day_12.Clone();
		newInstance.day_13 = (PBUnboundedArray)day_13.Clone();
		newInstance.day_14 = (PBUnboundedArray)day_14.Clone();
		newInstance.day_15 = (PBUnboundedArray)day_15.Clone();
		newInstance.day_16 = (PBUnboundedArray)day_16.Clone();
		newInstance.day_17 = (PBUnboundedArray)day_17.Clone();
		newInstance.day_18 = (PBUnboundedArray)day_18.Clone();
		newInstance.day_19 = (PBUnboundedArray)day_19.Clone();
		newInstance.day_20 = (PBUnboundedArray)day_20.Clone();
		newInstance.day_21 = (PBUnboundedArray)day_21.Clone();
		newInstance.day_22 = (PBUnboundedArray)day_22.Clone();
		newInstance.day_23 = (PBUnboundedArray)day_23.Clone();
		newInstance.day_24 = (PBUnboundedArray)day_24.Clone();
		newInstance.day_25 = (PBUnboundedArray)day_25.Clone();
		newInstance.day_26 = (PBUnboundedArray)day_26.Clone();
		newInstance.day_27 = (PBUnboundedArray)day_27.Clone();
		newInstance.day_28 = (PBUnboundedArray)day_28.Clone();
		newInstance.day_29 = (PBUnboundedArray)day_29.Clone();
		newInstance.day_30 = (PBUnboundedArray)day_30.Clone();
		newInstance.day_31 = (PBUnboundedArray)day_31.Clone();
		newInstance.month_total = (PBUnboundedArray)month_total.Clone();
		return newInstance;
	}
	
	/// <summary>
	/// Accepts either a positional array or a value that already holds this record type. In the
	/// array form, slot 1 is the message and slot 2 is the status. Day N sits at slot N + 2, so
	/// day_01 is at 3, day_15 at 17 and day_31 at 33, and month_total is at 34. This matches the
	/// order in which ToUnboundedAnyArray adds them.
	/// </summary>
	public static explicit operator c__homescrn_cal_day(PBAny v) 
	{
		// Only an array value is unpacked field by field. Any other value goes through a plain
		// object cast in the else branch, so a value of some third type throws
		// InvalidCastException, and a null value comes back as null.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__homescrn_cal_day newInstance = new c__homescrn_cal_day();
			// Indexing here starts at 1, not 0. Each slot is viewed as a PBAny first and then
			// converted to the field's own type.
			newInstance.ws_message = (PBString)(PBAny)(arr)[1];
			newInstance.ws_status = (PBLong)(PBAny)(arr)[2];
			// Each day slot is taken as a whole array and stored as it stands; the entries inside
			// it are not converted one by one.
			newInstance.day_01 = (PBUnboundedArray)(PBAny)(arr)[3];
			newInstance.day_02 = (PBUnboundedArray)(PBAny)(arr)[4];
			newInstance.day_03 = (PBUnboundedArray)(PBAny)(arr)[5];
			newInstance.day_04 = (PBUnboundedArray)(PBAny)(arr)[6];
			newInstance.day_05 = (PBUnboundedArray)(PBAny)(arr)[7];
			newInstance.day_06 = (PBUnboundedArray)(PBAny)(arr)[8];
			newInstance.day_07 = (PBUnboundedArray)(PBAny)(arr)[9];
			newInstance.day_08 = (PBUnboundedArray)(PBAny)(arr)[10];
			newInstance.day_09 = (PBUnboundedArray)(PBAny)(arr)[11];
			newInstance.day_10 = (PBUnboundedArray)(PBAny)(arr)[12];
			newInstance.day_11 = (PBUnboundedArray)(PBAny)(arr)[13];
			newInstance.day_12 = (PBUnboundedArray)(PBAny)(arr)[14];
			newInstance.day_13 = (PBUnboundedArray)(PBAny)(arr)[15];
			newInstance.day_14 = (PBUnboundedArray)(PBAny)(arr)[16];
			newInstance.day_15 = (PBUnboundedArray)(PBAny)(arr)[17];
			newInstance.day_16 = (PBUnboundedArray)(PBAny)(arr)[18];
			newInstance.day_17 = (PBUnboundedArray)(PBAny)(arr)[19];
			newInstance.day_18 = (PBUnboundedArray)(PBAny)(arr)[20];
			newInstance.day_19 = (PBUnboundedArray)(PBAny)(arr)[21];
			newInstance.day_20 = (PBUnboundedArray)(PBAny)(arr)[22];
			newInstance.day_21 = (PBUnboundedArray)(PBAny)(arr)[23];
			newInstance.day_22 = (PBUnboundedArray)(PBAny)(arr)[24];
			newInstance.day_23 = (PBUnboundedArray)(PBAny)(arr)[25];
			newInstance.day_24 = (PBUnboundedArray)(PBAny)(arr)[26];
			newInstance.day_25 = (PBUnboundedArray)(PBAny)(arr)[27];
			newInstance.day_26 = (PBUnboundedArray)(PBAny)(arr)[28];
			newInstance.day_27 = (PBUnboundedArray)(PBAny)(arr)[29];
			newInstance.day_28 = (PBUnboundedArray)(PBAny)(arr)[30];
			newInstance.day_29 = (PBUnboundedArray)(PBAny)(arr)[31];
			newInstance.day_30 = (PBUnboundedArray)(PBAny)(arr)[32];
			newInstance.day_31 = (PBUnboundedArray)(PBAny)(arr)[33];
			// Slot 34 is the last one read, so any slots past it have no effect on the result.
			newInstance.month_total = (PBUnboundedArray)(PBAny)(arr)[34];
			return newInstance;
		} else
			return (c__homescrn_cal_day)v.Value;
	}
	
	/// <summary>
	/// Builds the positional form that the explicit conversion reads back: 34 entries, each field
	/// wrapped in its own PBAny, in declaration order. Adding, removing or reordering a field means
	/// changing this list and the slot numbers in the conversion together, or values will land in
	/// the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		// The message goes in first, so it becomes slot 1 when the conversion reads it back.
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(day_01));
		arr.Add(new PBAny(day_02));
		arr.Add(new PBAny(day_03));
		arr.Add(new PBAny(day_04));
		arr.Add(new PBAny(day_05));
		arr.Add(new PBAny(day_06));
		arr.Add(new PBAny(day_07));
		arr.Add(new PBAny(day_08));
		arr.Add(new PBAny(day_09));
		arr.Add(new PBAny(day_10));
		arr.Add(new PBAny(day_11));
		arr.Add(new PBAny(day_12));
		arr.Add(new PBAny(day_13));
		arr.Add(new PBAny(day_14));
		arr.Add(new PBAny(day_15));
		arr.Add(new PBAny(day_16));
		arr.Add(new PBAny(day_17));
		arr.Add(new PBAny(day_18));
		arr.Add(new PBAny(day_19));
		arr.Add(new PBAny(day_20));
		arr.Add(new PBAny(day_21));
		arr.Add(new PBAny(day_22));
		arr.Add(new PBAny(day_23));
		arr.Add(new PBAny(day_24));
		arr.Add(new PBAny(day_25));
		arr.Add(new PBAny(day_26));
		arr.Add(new PBAny(day_27));
		arr.Add(new PBAny(day_28));
		arr.Add(new PBAny(day_29));
		arr.Add(new PBAny(day_30));
		arr.Add(new PBAny(day_31));
		// month_total goes in last, making it entry 34, which the conversion reads from slot 34.
		arr.Add(new PBAny(month_total));
		return arr;
	}
}

// 32-bit sequential layout Ansi type for struct c__homescrn_cal_day
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1,CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__homescrn_cal_day_ansi
{
	/// <summary>
	/// Fields are laid out in order with no padding (Pack=1), and the string is marshalled as
	/// single-byte Ansi text. Native code therefore sees the string followed directly by a 32-bit
	/// integer, with no array data.
	/// </summary>
	public string ws_message; 
	public int ws_status; 

	/// <summary>
	/// Copies only the two scalar fields across. The day arrays and month_total are left behind
	/// because this struct declares nowhere to hold them.
	/// </summary>
	public static implicit operator c__homescrn_cal_day_ansi(c__homescrn_cal_day other) 
	{
		return new c__homescrn_cal_day_ansi 
			{
				ws_message = (string)other.ws_message,
				ws_status = (int)other.ws_status
			};
	}

	/// <summary>
	/// Builds a fresh record, so its 31 day arrays and month_total are the empty arrays from the
	/// field initializers. Only the message and status come from the struct, which means a round
	/// trip through here drops all detail entries.
	/// </summary>
	public static implicit operator c__homescrn_cal_day(c__homescrn_cal_day_ansi other) 
	{
		c__homescrn_cal_day _ret = new c__homescrn_cal_day();
		_ret.ws_message = (PBString)other.ws_message; 
		_ret.ws_status = (PBLong)other.ws_status; 
		return _ret;
	}
}

// 32-bit sequential layout Unicode type for struct c__homescrn_cal_day
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,Pack=1,CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__homescrn_cal_day_unicode
{
	/// <summary>
	/// Same two fields and packing as the Ansi struct, but the string is marshalled as UTF-16 text.
	/// </summary>
	public string ws_message; 
	public int ws_status; 

	/// <summary>
	/// Like the Ansi conversion, this copies only the message and status; the detail arrays do not
	/// cross into the struct.
	/// </summary>
	public static implicit operator c__homescrn_cal_day_unicode(c__homescrn_cal_day other) 
	{
		return new c__homescrn_cal_day_unicode 
			{
				ws_message = (string)other.ws_message,
				ws_status = (int)other.ws_status
			};
	}

	/// <summary>
	/// Returns a new record with empty day and total arrays, filling in only the message and status
	/// from the struct.
	/// </summary>
	public static implicit operator c__homescrn_cal_day(c__homescrn_cal_day_unicode other) 
	{
		c__homescrn_cal_day _ret = new c__homescrn_cal_day();
		_ret.ws_message = (PBString)other.ws_message; 
		_ret.ws_status = (PBLong)other.ws_status; 
		return _ret;
	}
}
