/*
 * Holds a PowerBuilder structure of 32 string fields and converts it between three forms. The
 * forms are the managed PBStructure used by PowerBuilder code, a positional any-array (built by
 * ToUnboundedAnyArray and read by the PBAny conversion), and two flat structs laid out for native
 * calls. Every conversion moves the fields one by one in data1 to data32 order, and the array
 * forms depend on that position alone. Adding, removing or reordering a field therefore means
 * changing the class, both array conversions and both structs together. The two structs differ
 * only in character set, and each converts to and from the class implicitly.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute registers this class with the PowerBuilder runtime as the structure
/// pr_assoc_details. That registered name, not the C# class name, is what the runtime uses.
/// </summary>
[PBGroup("pr_assoc_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
public class c__pr_assoc_details:PBStructure {
/// <summary>
/// All 32 fields start at PBString.DefaultValue, so a new instance holds defaults rather than nulls
/// until a conversion or caller sets them.
/// </summary>
public PBString data1 = PBString.DefaultValue;
public PBString data2 = PBString.DefaultValue;
public PBString data3 = PBString.DefaultValue;
public PBString data4 = PBString.DefaultValue;
public PBString data5 = PBString.DefaultValue;
public PBString data6 = PBString.DefaultValue;
public PBString data7 = PBString.DefaultValue;
public PBString data8 = PBString.DefaultValue;
public PBString data9 = PBString.DefaultValue;
public PBString data10 = PBString.DefaultValue;
public PBString data11 = PBString.DefaultValue;
public PBString data12 = PBString.DefaultValue;
public PBString data13 = PBString.DefaultValue;
public PBString data14 = PBString.DefaultValue;
public PBString data15 = PBString.DefaultValue;
public PBString data16 = PBString.DefaultValue;
public PBString data17 = PBString.DefaultValue;
public PBString data18 = PBString.DefaultValue;
public PBString data19 = PBString.DefaultValue;
public PBString data20 = PBString.DefaultValue;
public PBString data21 = PBString.DefaultValue;
public PBString data22 = PBString.DefaultValue;
public PBString data23 = PBString.DefaultValue;
public PBString data24 = PBString.DefaultValue;
public PBString data25 = PBString.DefaultValue;
public PBString data26 = PBString.DefaultValue;
public PBString data27 = PBString.DefaultValue;
public PBString data28 = PBString.DefaultValue;
public PBString data29 = PBString.DefaultValue;
public PBString data30 = PBString.DefaultValue;
public PBString data31 = PBString.DefaultValue;
public PBString data32 = PBString.DefaultValue;

/// <summary>
/// Builds the clone in two steps: base.Clone supplies an object of this runtime type, then each of
/// the 32 fields is assigned from this instance onto it.
/// </summary>
public override object Clone() {
	// The cast is valid because base.Clone is called on this instance, so the object it returns
	// has this class's runtime type.
	c__pr_assoc_details temp = (c__pr_assoc_details) base.Clone();
	// Each field is assigned separately. A field added to the class but left out of this list
	// would keep whatever base.Clone gave it instead of this instance's value.
	temp.data1 = data1;
	temp.data2 = data2;
	temp.data3 = data3;
	temp.data4 = data4;
	temp.data5 = data5;
	temp.data6 = data6;
	temp.data7 = data7;
	temp.data8 = data8;
	temp.data9 = data9;
	temp.data10 = data10;
	temp.data11 = data11;
	temp.data12 = data12;
	temp.data13 = data13;
	temp.data14 = data14;
	temp.data15 = data15;
	temp.data16 = data16;
	temp.data17 = data17;
	temp.data18 = data18;
	temp.data19 = data19;
	temp.data20 = data20;
	temp.data21 = data21;
	temp.data22 = data22;
	temp.data23 = data23;
	temp.data24 = data24;
	temp.data25 = data25;
	temp.data26 = data26;
	temp.data27 = data27;
	temp.data28 = data28;
	temp.data29 = data29;
	temp.data30 = data30;
	temp.data31 = data31;
	temp.data32 = data32;

	return temp;
}

/// <summary>
/// Accepts two shapes of PBAny. One is an unbounded array holding the fields by position; the other
/// is an already-built structure stored directly in the any.
/// </summary>
public static explicit operator c__pr_assoc_details(PBAny v) {
	// The array shape is checked first; any value that is not a PBUnboundedArray falls through to
	// a direct cast of v.Value to this class.
	if (v.Value is PBUnboundedArray) {
		// The double cast goes through PBArray, using the library's conversion from PBAny, before
		// narrowing to PBUnboundedArray.
		PBUnboundedArray arr = (PBUnboundedArray)(PBArray) v;
		c__pr_assoc_details temp = new c__pr_assoc_details();
		// PowerBuilder arrays start at index 1, so arr[1] fills data1 and arr[32] fills data32.
		// For example, an array built by ToUnboundedAnyArray from an instance whose data3 is "X"
		// puts "X" back into data3 here.
		temp.data1 = (PBString)(PBAny)arr[1];
		temp.data2 = (PBString)(PBAny)arr[2];
		temp.data3 = (PBString)(PBAny)arr[3];
		temp.data4 = (PBString)(PBAny)arr[4];
		temp.data5 = (PBString)(PBAny)arr[5];
		temp.data6 = (PBString)(PBAny)arr[6];
		temp.data7 = (PBString)(PBAny)arr[7];
		temp.data8 = (PBString)(PBAny)arr[8];
		temp.data9 = (PBString)(PBAny)arr[9];
		temp.data10 = (PBString)(PBAny)arr[10];
		temp.data11 = (PBString)(PBAny)arr[11];
		temp.data12 = (PBString)(PBAny)arr[12];
		temp.data13 = (PBString)(PBAny)arr[13];
		temp.data14 = (PBString)(PBAny)arr[14];
		temp.data15 = (PBString)(PBAny)arr[15];
		temp.data16 = (PBString)(PBAny)arr[16];
		temp.data17 = (PBString)(PBAny)arr[17];
		temp.data18 = (PBString)(PBAny)arr[18];
		temp.data19 = (PBString)(PBAny)arr[19];
		temp.data20 = (PBString)(PBAny)arr[20];
		temp.data21 = (PBString)(PBAny)arr[21];
		temp.data22 = (PBString)(PBAny)arr[22];
		temp.data23 = (PBString)(PBAny)arr[23];
		temp.data24 = (PBString)(PBAny)arr[24];
		temp.data25 = (PBString)(PBAny)arr[25];
		temp.data26 = (PBString)(PBAny)arr[26];
		temp.data27 = (PBString)(PBAny)arr[27];
		temp.data28 = (PBString)(PBAny)arr[28];
		temp.data29 = (PBString)(PBAny)arr[29];
		temp.data30 = (PBString)(PBAny)arr[30];
		temp.data31 = (PBString)(PBAny)arr[31];
		temp.data32 = (PBString)(PBAny)arr[32];

		return temp;
	}
	else	return (c__pr_assoc_details) v.Value;
}

/// <summary>
/// Packs the structure into a positional any-array: each field is wrapped in a PBAny and appended
/// in declaration order. That order is what lets the PBAny conversion above read data1 from index 1
/// through data32 from index 32.
/// </summary>
public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
	Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
	// The first Add becomes element 1 of the PowerBuilder array. Inserting a field anywhere but
	// the end would shift every later index and break the positional read in the PBAny conversion.
	temp.Add(new PBAny(data1));
	temp.Add(new PBAny(data2));
	temp.Add(new PBAny(data3));
	temp.Add(new PBAny(data4));
	temp.Add(new PBAny(data5));
	temp.Add(new PBAny(data6));
	temp.Add(new PBAny(data7));
	temp.Add(new PBAny(data8));
	temp.Add(new PBAny(data9));
	temp.Add(new PBAny(data10));
	temp.Add(new PBAny(data11));
	temp.Add(new PBAny(data12));
	temp.Add(new PBAny(data13));
	temp.Add(new PBAny(data14));
	temp.Add(new PBAny(data15));
	temp.Add(new PBAny(data16));
	temp.Add(new PBAny(data17));
	temp.Add(new PBAny(data18));
	temp.Add(new PBAny(data19));
	temp.Add(new PBAny(data20));
	temp.Add(new PBAny(data21));
	temp.Add(new PBAny(data22));
	temp.Add(new PBAny(data23));
	temp.Add(new PBAny(data24));
	temp.Add(new PBAny(data25));
	temp.Add(new PBAny(data26));
	temp.Add(new PBAny(data27));
	temp.Add(new PBAny(data28));
	temp.Add(new PBAny(data29));
	temp.Add(new PBAny(data30));
	temp.Add(new PBAny(data31));
	temp.Add(new PBAny(data32));

	return temp;
}

}

/// <summary>
/// With no CharSet given, the layout uses the Ansi default, so the marshaler passes these string
/// fields to native code as single-byte character strings. Sequential layout with Pack=1 keeps the
/// fields in declaration order with no padding between them, so the order must match the native
/// structure exactly.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)] 
public struct c__pr_assoc_details_ansi {
	/// <summary>
	/// Declared as a plain string so the interop marshaler can convert it; PBString is not used in
	/// this struct.
	/// </summary>
	public string data1;

	public string data2;

	public string data3;

	public string data4;

	public string data5;

	public string data6;

	public string data7;

	public string data8;

	public string data9;

	public string data10;

	public string data11;

	public string data12;

	public string data13;

	public string data14;

	public string data15;

	public string data16;

	public string data17;

	public string data18;

	public string data19;

	public string data20;

	public string data21;

	public string data22;

	public string data23;

	public string data24;

	public string data25;

	public string data26;

	public string data27;

	public string data28;

	public string data29;

	public string data30;

	public string data31;

	public string data32;

	/// <summary>
	/// Lets a c__pr_assoc_details be passed where this struct is expected, for example to a native
	/// call declared with the Ansi struct. The managed object is not changed by the conversion.
	/// </summary>
	public static implicit operator c__pr_assoc_details_ansi(c__pr_assoc_details other) {
		c__pr_assoc_details_ansi temp = new c__pr_assoc_details_ansi();
		// Each assignment relies on the library's conversion from PBString to string.
		temp.data1 = other.data1;
		temp.data2 = other.data2;
		temp.data3 = other.data3;
		temp.data4 = other.data4;
		temp.data5 = other.data5;
		temp.data6 = other.data6;
		temp.data7 = other.data7;
		temp.data8 = other.data8;
		temp.data9 = other.data9;
		temp.data10 = other.data10;
		temp.data11 = other.data11;
		temp.data12 = other.data12;
		temp.data13 = other.data13;
		temp.data14 = other.data14;
		temp.data15 = other.data15;
		temp.data16 = other.data16;
		temp.data17 = other.data17;
		temp.data18 = other.data18;
		temp.data19 = other.data19;
		temp.data20 = other.data20;
		temp.data21 = other.data21;
		temp.data22 = other.data22;
		temp.data23 = other.data23;
		temp.data24 = other.data24;
		temp.data25 = other.data25;
		temp.data26 = other.data26;
		temp.data27 = other.data27;
		temp.data28 = other.data28;
		temp.data29 = other.data29;
		temp.data30 = other.data30;
		temp.data31 = other.data31;
		temp.data32 = other.data32;
		return temp;
	}
	/// <summary>
	/// Converts the other way, building a new c__pr_assoc_details from the struct. This is how
	/// values the native side filled in reach PowerBuilder code; the original class instance is not
	/// updated.
	/// </summary>
	public static implicit operator c__pr_assoc_details(c__pr_assoc_details_ansi other) {
		c__pr_assoc_details temp = new c__pr_assoc_details();
		// Each assignment relies on the library's conversion from string to PBString.
		temp.data1 = other.data1;
		temp.data2 = other.data2;
		temp.data3 = other.data3;
		temp.data4 = other.data4;
		temp.data5 = other.data5;
		temp.data6 = other.data6;
		temp.data7 = other.data7;
		temp.data8 = other.data8;
		temp.data9 = other.data9;
		temp.data10 = other.data10;
		temp.data11 = other.data11;
		temp.data12 = other.data12;
		temp.data13 = other.data13;
		temp.data14 = other.data14;
		temp.data15 = other.data15;
		temp.data16 = other.data16;
		temp.data17 = other.data17;
		temp.data18 = other.data18;
		temp.data19 = other.data19;
		temp.data20 = other.data20;
		temp.data21 = other.data21;
		temp.data22 = other.data22;
		temp.data23 = other.data23;
		temp.data24 = other.data24;
		temp.data25 = other.data25;
		temp.data26 = other.data26;
		temp.data27 = other.data27;
		temp.data28 = other.data28;
		temp.data29 = other.data29;
		temp.data30 = other.data30;
		temp.data31 = other.data31;
		temp.data32 = other.data32;
		return temp;
	}
}

/// <summary>
/// Same field order and packing as the Ansi struct, but CharSet.Unicode makes the marshaler pass
/// each string as UTF-16 wide characters. Choose this struct or the Ansi one according to the
/// character set the native function expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__pr_assoc_details_unicode {
	/// <summary>
	/// The field names and order match c__pr_assoc_details and the Ansi struct, and the conversion
	/// operators below pair the fields by name.
	/// </summary>
	public string data1;

	public string data2;

	public string data3;

	public string data4;

	public string data5;

	public string data6;

	public string data7;

	public string data8;

	public string data9;

	public string data10;

	public string data11;

	public string data12;

	public string data13;

	public string data14;

	public string data15;

	public string data16;

	public string data17;

	public string data18;

	public string data19;

	public string data20;

	public string data21;

	public string data22;

	public string data23;

	public string data24;

	public string data25;

	public string data26;

	public string data27;

	public string data28;

	public string data29;

	public string data30;

	public string data31;

	public string data32;

	/// <summary>
	/// Copies the 32 fields from the class into a new struct ready for marshaling; the source
	/// instance is left unchanged.
	/// </summary>
	public static implicit operator c__pr_assoc_details_unicode(c__pr_assoc_details other) {
		c__pr_assoc_details_unicode temp = new c__pr_assoc_details_unicode();
		temp.data1 = other.data1;
		temp.data2 = other.data2;
		temp.data3 = other.data3;
		temp.data4 = other.data4;
		temp.data5 = other.data5;
		temp.data6 = other.data6;
		temp.data7 = other.data7;
		temp.data8 = other.data8;
		temp.data9 = other.data9;
		temp.data10 = other.data10;
		temp.data11 = other.data11;
		temp.data12 = other.data12;
		temp.data13 = other.data13;
		temp.data14 = other.data14;
		temp.data15 = other.data15;
		temp.data16 = other.data16;
		temp.data17 = other.data17;
		temp.data18 = other.data18;
		temp.data19 = other.data19;
		temp.data20 = other.data20;
		temp.data21 = other.data21;
		temp.data22 = other.data22;
		temp.data23 = other.data23;
		temp.data24 = other.data24;
		temp.data25 = other.data25;
		temp.data26 = other.data26;
		temp.data27 = other.data27;
		temp.data28 = other.data28;
		temp.data29 = other.data29;
		temp.data30 = other.data30;
		temp.data31 = other.data31;
		// data32 is the last field both here and in the class. A field added to the class must
		// also be added to this struct, to the Ansi struct, and to all four operators, or it will
		// be dropped on the way to native code.
		temp.data32 = other.data32;
		return temp;
	}
	/// <summary>
	/// Builds a fresh class instance from the Unicode struct, typically after a native call has
	/// filled it. Callers must use this result, because the earlier class instance is not modified.
	/// </summary>
	public static implicit operator c__pr_assoc_details(c__pr_assoc_details_unicode other) {
		c__pr_assoc_details temp = new c__pr_assoc_details();
		// Unlike Clone, nothing here comes from base.Clone. Each field is set only by these
		// assignments, so any field left out would keep PBString.DefaultValue.
		temp.data1 = other.data1;
		temp.data2 = other.data2;
		temp.data3 = other.data3;
		temp.data4 = other.data4;
		temp.data5 = other.data5;
		temp.data6 = other.data6;
		temp.data7 = other.data7;
		temp.data8 = other.data8;
		temp.data9 = other.data9;
		temp.data10 = other.data10;
		temp.data11 = other.data11;
		temp.data12 = other.data12;
		temp.data13 = other.data13;
		temp.data14 = other.data14;
		temp.data15 = other.data15;
		temp.data16 = other.data16;
		temp.data17 = other.data17;
		temp.data18 = other.data18;
		temp.data19 = other.data19;
		temp.data20 = other.data20;
		temp.data21 = other.data21;
		temp.data22 = other.data22;
		temp.data23 = other.data23;
		temp.data24 = other.data24;
		temp.data25 = other.data25;
		temp.data26 = other.data26;
		temp.data27 = other.data27;
		temp.data28 = other.data28;
		temp.data29 = other.data29;
		temp.data30 = other.data30;
		temp.data31 = other.data31;
		temp.data32 = other.data32;
		return temp;
	}
}
