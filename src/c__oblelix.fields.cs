/*
 * Declares the instance state of a PowerBuilder nonvisual user object as one part of a partial
 * class, so members in other parts of c__oblelix read and write these fields directly rather than
 * passing them as arguments. The public fields form a flat set of request, address, contact, code
 * and result values that any caller holding the object can read or write. The protected fields
 * hold scalar settings, identifier values and unbounded arrays that only this class and its
 * subclasses can reach. Most fields carry a PBVariableAttribute recording the PowerBuilder name,
 * instance kind, owning group, access modifier and, where given, an initial value with its script
 * text.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using File = System.IO.File;



[Sybase.PowerBuilder.PBGroupAttribute("oblelix",Sybase.PowerBuilder.PBGroupType.UserObject,"c:\\devt\\merit\\belnenor\\merit_request_ws.pbl",null)]
public partial class c__oblelix : Sybase.PowerBuilder.PBNonVisualObject {
 
	/// <summary>
	/// First of ten public string fields, house_no through y_coord, that together describe one
	/// address. Their attributes pass null as the initial value and an empty script text, so this
	/// declaration supplies no default for any of them. The object therefore starts without a set
	/// value for these fields, and callers must assign them.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"house_no",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString house_no;
		
	/// <summary>
	/// Kept as a separate string from house_no, so a number and its suffix are stored apart. Any
	/// code that builds a full street address has to join the two itself.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"house_suffix",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString house_suffix;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"street_name",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString street_name;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"street_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString street_type;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"locality",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString locality;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"postcode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString postcode;
		
	/// <summary>
	/// A free-text description string stored next to the structured parts above. It is a separate
	/// field, so writing to it changes none of the street, locality or postcode values.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"address_desc",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString address_desc;
		
	/// <summary>
	/// Held as a plain string, not as an enumerated type. The field itself does not limit which
	/// values it accepts, so any check against permitted address types has to happen in code that
	/// reads it.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"addr_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString addr_type;
		
	/// <summary>
	/// The coordinate is stored as a PBString, not as a number. Any arithmetic or comparison by
	/// magnitude needs a conversion first, and that conversion must handle an empty or non-numeric
	/// string. For example, "12.5" compared as text with "9.0" sorts before it, although 12.5 is
	/// the larger number.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"x_coord",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString x_coord;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"y_coord",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString y_coord;
		
	/// <summary>
	/// Starts a second block of ten public string fields, house_no2 through y_coord2. Each one has
	/// the same type and attribute shape as the field of the same name without the 2 in the first
	/// block. Adding, renaming or retyping a field in one block leaves the other unchanged, so
	/// keeping them matched means editing both.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"house_no2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString house_no2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"house_suffix2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString house_suffix2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"street_name2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString street_name2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"street_type2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString street_type2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"locality2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString locality2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"postcode2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString postcode2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"address_desc2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString address_desc2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"addr_type2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString addr_type2;
		
	/// <summary>
	/// Like x_coord, this second-block coordinate is text, and the same conversion rules apply
	/// before any numeric use.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"x_coord2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString x_coord2;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"y_coord2",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString y_coord2;
		
	/// <summary>
	/// A public string with no declared initial value. The declaration puts no limit on its length
	/// or format.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"reference",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString reference;
		
	/// <summary>
	/// First of three public code strings: servicecode, requestcode and functioncode. The protected
	/// scalars istr_service, istr_request and istr_function are declared separately, so assigning
	/// one of the public codes does not update the matching protected field.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"servicecode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString servicecode;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"requestcode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString requestcode;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"functioncode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString functioncode;
		
	/// <summary>
	/// Stored as a string even though the name ends in _id, unlike the PBLong identifier fields
	/// declared below. A numeric value placed here keeps whatever text form it was given. For
	/// example, "0042" and "42" stay as two different values.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"property_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString property_id;
		
	/// <summary>
	/// A public string. The protected istr_name_type array and the istr_def_ntype scalar are
	/// separate storage, so this single value and those fields change independently.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"nametype",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString nametype;
		
	/// <summary>
	/// A public string code with no declared default. The protected istr_centre is a different
	/// field, so writing one does not change the other.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"centrecode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString centrecode;
		
	/// <summary>
	/// A free-text public string. Because it is a plain PBString, the declaration sets no length
	/// limit.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"description",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString description;
		
	/// <summary>
	/// Declared as PBInt, while most public fields around it are strings. Assigning text to it
	/// needs an explicit conversion, and in PowerBuilder an integer is 16-bit signed, so it holds
	/// values from -32768 to 32767.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"status",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBInt status;
		
	/// <summary>
	/// A PBInt, not a boolean, so it can hold more than two states. Its attribute declares no
	/// initial value.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"debugmode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBInt debugmode;
		
	/// <summary>
	/// A public string with no declared initial value. It is independent of the protected officer
	/// fields further down.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"rec_by",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString rec_by;
		
	/// <summary>
	/// Held as a PBString, not as a PBDateTime like idt_assign_time below. Reading it as a date or
	/// time means parsing the text, and the declaration fixes no format for that text.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"date_time",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString date_time;
		
	/// <summary>
	/// First of several public contact strings, from surname through email_address. Each one is a
	/// single value. The protected istr_ arrays with similar names hold a separate, indexable set,
	/// so writing to these scalars does not fill those arrays.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"surname",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString surname;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"given_name",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString given_name;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"initials",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString initials;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"pref_title",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString pref_title;
		
	/// <summary>
	/// First of the four phone strings: phone, mobile_phone, office_phone and fax_no. As text they
	/// keep leading zeros and separators exactly as given, which a numeric type would lose.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"phone",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString phone;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"mobile_phone",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString mobile_phone;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"office_phone",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString office_phone;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"fax_no",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString fax_no;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"company_name",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString company_name;
		
	/// <summary>
	/// A single public string. It is separate from the protected istr_email array and from
	/// istr_email_type.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"email_address",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString email_address;
		
	/// <summary>
	/// A public string. The protected istr_received_via is its own field, so the two can differ.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"received_via",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString received_via;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"instructions",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString instructions;
		
	/// <summary>
	/// Kept as a string. The protected istr_priority and istr_def_priority are separate fields that
	/// this one does not update.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"priority",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString priority;
		
	/// <summary>
	/// A PBLong, which is a 32-bit signed integer in PowerBuilder. It holds values up to
	/// 2,147,483,647, and a larger value cannot be stored. The protected il_req_id is a separate
	/// field with the same type.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"request_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBLong request_id;
		
	/// <summary>
	/// name_ctr and address_ctr are public PBLong scalars. The protected il_name_ctr and
	/// il_address_ctr are unbounded long arrays, so these scalars give no index into those arrays
	/// and set no length for them.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"name_ctr",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBLong name_ctr;
		
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"address_ctr",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBLong address_ctr;
		
	/// <summary>
	/// Pairs with error_status below as the public result fields. The message is a string and the
	/// status is a PBInt, so code that checks for failure can test the number and show or log the
	/// text.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"errormessage",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString errormessage;
		
	/// <summary>
	/// A PBInt, so it has the same -32768 to 32767 range as status. Its attribute declares no
	/// initial value.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"error_status",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBInt error_status;
		
	/// <summary>
	/// Another date held as a string. Like date_time, it must be parsed before any date arithmetic,
	/// and the declaration fixes no text format.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"due_date",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString due_date;
		
	/// <summary>
	/// Unlike most public fields, the attribute gives an initial value of false, the PBBoolean type
	/// and the script text "ib_sms_sent = false", so each new instance starts with the flag
	/// cleared.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ib_sms_sent",null,"oblelix",false,typeof(Sybase.PowerBuilder.PBBoolean),Sybase.PowerBuilder.PBModifier.Public,"ib_sms_sent = false")]
	public Sybase.PowerBuilder.PBBoolean ib_sms_sent;
		
	/// <summary>
	/// Declared the same way as ib_sms_sent, with a recorded initial value of false, so each new
	/// instance starts with this flag cleared as well.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ib_email_sent",null,"oblelix",false,typeof(Sybase.PowerBuilder.PBBoolean),Sybase.PowerBuilder.PBModifier.Public,"ib_email_sent = false")]
	public Sybase.PowerBuilder.PBBoolean ib_email_sent;
		
	/// <summary>
	/// The attribute records an initial value of an empty string and the matching script text. This
	/// field therefore starts as an empty PBString rather than with no declared value.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_sms_msg",null,"oblelix","",typeof(Sybase.PowerBuilder.PBString),Sybase.PowerBuilder.PBModifier.Public,"istr_sms_msg = \"\"")]
	public Sybase.PowerBuilder.PBString istr_sms_msg;
		
	/// <summary>
	/// Declared without a PBVariableAttribute, unlike istr_sms_msg just above it. No PowerBuilder
	/// name, access modifier or initial value is recorded for it here.
	/// </summary>
	public Sybase.PowerBuilder.PBString istr_email_msg;
		
	/// <summary>
	/// A public string. The protected istr_count_only and istr_cnt_only are two more separate
	/// fields, so setting any one of the three leaves the other two unchanged.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"count_only_ind",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString count_only_ind;
		
	/// <summary>
	/// A public string with no declared default, kept as text like the other codes.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"case_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString case_type;
		
	/// <summary>
	/// A single public string. The protected istr_prop_no is an unbounded string array, so this
	/// value is stored apart from any element of that array.
	/// </summary>
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"property_no",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Public,"")]
	public Sybase.PowerBuilder.PBString property_no;

    /// <summary>
    /// First of the protected fields, which only this class and its subclasses can reach. It is a
    /// boolean with no recorded initial value, and no attribute here gives it a default.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ib_db_connection",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBBoolean ib_db_connection;
    /// <summary>
    /// A protected boolean declared like ib_db_connection, with no recorded initial value.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ib_db_save",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBBoolean ib_db_save;
    /// <summary>
    /// First of three protected PBLong scalars: il_req_name_id, il_req_address_id and
    /// il_req_location_id. Each holds one 32-bit value, unlike the il_ arrays below.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_req_name_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBLong il_req_name_id;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_req_address_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBLong il_req_address_id;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_req_location_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBLong il_req_location_id;
    /// <summary>
    /// A protected PBLong scalar. It is distinct from the il_name_id array and from the public
    /// name_ctr, so assigning one leaves the others unchanged.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"name_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBLong name_id;
    /// <summary>
    /// An unbounded long array. In PowerBuilder such an array starts at index 1 and grows when a
    /// value is assigned past its current upper bound. Its length is not tied to
    /// idt_prompttime_date, so code that pairs entries by index must keep both arrays the same
    /// length itself.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_prompttime_pos",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_prompttime_pos;
    /// <summary>
    /// A protected PBLong scalar, separate from the public request_id although it has the same
    /// type. Code that needs them equal has to copy one into the other.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_req_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBLong il_req_id;
    /// <summary>
    /// First of six protected unbounded long arrays: il_address_id, il_street_id, il_name_id,
    /// il_facility_id, il_name_ctr and il_address_ctr. The declarations do not link their lengths,
    /// so any code that reads the same index across them must fill them together.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_address_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_address_id;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_street_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_street_id;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_name_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_name_id;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_facility_id",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_facility_id;
    /// <summary>
    /// An array, while the public name_ctr is a scalar with a similar name. A value written to
    /// name_ctr does not appear in any element here.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_name_ctr",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_name_ctr;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"il_address_ctr",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedLongArray il_address_ctr;
    /// <summary>
    /// First of six protected string scalars, from istr_service to istr_centre. Each is independent
    /// of the public field with a similar name.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_service",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_service;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_request",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_request;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_function",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_function;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_received_via",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_received_via;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_priority",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_priority;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_centre",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_centre;
    /// <summary>
    /// Starts a run of protected unbounded string arrays, from istr_house_no through istr_prop_no,
    /// that cover address, contact and location values. Each array grows on its own as values are
    /// assigned and is indexed from 1, so nothing in these declarations keeps element n of one
    /// array matched to element n of another.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_house_no",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_house_no;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_house_suff",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_house_suff;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_street",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_street;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_street_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_street_type;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_locality",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_locality;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_pcode",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_pcode;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_addr_desc",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_addr_desc;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_addr_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_addr_type;
    /// <summary>
    /// The contact arrays, from istr_surname through istr_name_type, are declared separately from
    /// the public contact scalars. Filling these arrays does not change surname, phone or the other
    /// public fields.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_surname",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_surname;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_given",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_given;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_init",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_init;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_title",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_title;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_phone",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_phone;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_work",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_work;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_mobile",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_mobile;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_fax",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_fax;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_company",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_company;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_email",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_email;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_name_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_name_type;
    /// <summary>
    /// istr_x and istr_y hold coordinates as strings, like the public x_coord and y_coord. Each
    /// element needs a numeric conversion before any calculation.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_x",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_x;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_y",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_y;
    /// <summary>
    /// A second group of coordinate arrays, with istr_point_addr and istr_point_desc declared next
    /// to them. They are still separate arrays, so their lengths can differ.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_point_x",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_point_x;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_point_y",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_point_y;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_point_addr",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_point_addr;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_point_desc",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_point_desc;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_prop_no",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_prop_no;
    /// <summary>
    /// Three protected string scalars: istr_def_ntype, istr_def_atype and istr_def_ltype. None has
    /// a declared initial value, so whatever value they hold must be assigned after construction.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_def_ntype",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_def_ntype;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_def_atype",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_def_atype;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_def_ltype",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_def_ltype;
    /// <summary>
    /// The officer string scalars, istr_inp_officer and istr_resp_officer, are separate from
    /// istr_ins_officer and istr_officer_code further down.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_inp_officer",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_inp_officer;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_resp_officer",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_resp_officer;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_prop_sys",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_prop_sys;
    /// <summary>
    /// One of two protected count-only strings, along with istr_cnt_only at the end of this group.
    /// Both are separate from the public count_only_ind.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_count_only",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_count_only;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_finalised",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_finalised;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_email_type",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_email_type;
    /// <summary>
    /// Declared next to istr_notify_ins_officer, and the two are stored separately. Both are
    /// strings, not booleans, so any flag meaning depends on how other code interprets the text.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_ins_officer",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_ins_officer;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_notify_ins_officer",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_notify_ins_officer;
    /// <summary>
    /// An unbounded string array, while istr_officer_code just below is a single string. Only code
    /// that runs later can relate an element of this array to that scalar.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_off_code",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_off_code;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_officer_code",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_officer_code;
    /// <summary>
    /// Kept apart from istr_priority and from the public priority, so a default written here does
    /// not overwrite either of them.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_def_priority",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_def_priority;
    /// <summary>
    /// First of the protected notification fields, from istr_notify_cust through
    /// istr_cancel_oi_notify. They are all scalar strings except istr_notify_attach, which is an
    /// unbounded array.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_notify_cust",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_notify_cust;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_notify_msg",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_notify_msg;
    /// <summary>
    /// An unbounded string array that grows as elements are assigned. Its upper bound gives the
    /// number of entries that have been set.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_notify_attach",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedStringArray istr_notify_attach;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_notify_sms_msg",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_notify_sms_msg;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_cancel_oi_notify",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_cancel_oi_notify;
    /// <summary>
    /// istr_cloud_enabled and istr_cloud_url are protected strings. The enabled value is text, not
    /// a PBBoolean, so a check on it compares strings.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_cloud_enabled",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_cloud_enabled;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_cloud_url",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_cloud_url;
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_cnt_only",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBString istr_cnt_only;
    /// <summary>
    /// The only PBDateTime scalar in the object. The date-like public fields are strings, so moving
    /// a value between them needs a conversion.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"idt_assign_time",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBDateTime idt_assign_time;
    /// <summary>
    /// An unbounded datetime array that is indexed from 1 and grows on assignment. Its length is
    /// independent of il_prompttime_pos.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"idt_prompttime_date",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedDateTimeArray idt_prompttime_date;
    /// <summary>
    /// Declared as a PBUnboundedArray with no element type in its declaration, unlike the typed
    /// long, string and datetime arrays above.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ist_officer_det",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBUnboundedArray ist_officer_det;
    /// <summary>
    /// A single protected field of type c__st_sr_close_opts, not an array. Its attribute declares
    /// no initial value.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"ist_sr_close_opts",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected c__st_sr_close_opts ist_sr_close_opts;
    /// <summary>
    /// A protected PBTransaction field. Its declaration creates no object and assigns none, so any
    /// code that uses it depends on it being set first.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"proptransobj",null,"oblelix",null,null,Sybase.PowerBuilder.PBModifier.Protected,"")]
    protected Sybase.PowerBuilder.PBTransaction proptransobj;
		
#region event and function definitions


#endregion event and function definitions

#region constructor

#endregion constructor
}
#pragma warning restore 1591
