/*
 * Holds PowerBuilder structure types as plain C# classes: a status-and-message list of detail
 * records, a name-to-address link record, a list of such links, and a name record. Each class can
 * be copied with Clone, flattened into a positional any-array with ToUnboundedAnyArray, and
 * rebuilt from a PBAny holding either that array or an instance of the class. The unpacking reads
 * indexes 1 upward in the same order the flattening adds fields, so the two must change together.
 * Paired _ansi and _unicode structs carry only the scalar fields, for sequential native
 * marshalling.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// Structure with a numeric status, a text message and an unbounded array whose elements are
/// declared as c__message_details.
/// </summary>
[PBGroup("message_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__message_list : PBStructure
{
   /// <summary>
   /// base.Clone supplies the new instance. Each field is then assigned again, and the array gets
   /// its own Clone result rather than the reference base.Clone produced, so the copy and the
   /// original do not hold the same array object.
   /// </summary>
   public override Object Clone() {
      c__message_list val = (c__message_list)base.Clone();
      val.ws_status = this.ws_status;
      val.ws_message = this.ws_message;
      val.message_dets = (PBUnboundedArray)(this.message_dets).Clone();
      return val;
   }

   /// <summary>
   /// Accepts two shapes. One is a PBAny wrapping a PBUnboundedArray, which is taken as the
   /// flattened form from ToUnboundedAnyArray and read by position starting at 1 (status, message,
   /// details). The other is a PBAny whose Value is already a c__message_list, which is returned by
   /// a direct cast.
   /// </summary>
   public static explicit operator c__message_list(PBAny v) {
      if (v.Value is PBUnboundedArray) {
         PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
         c__message_list val = new c__message_list();
         val.ws_status = (PBLong)(PBAny)((PBArray)arr)[1];
         val.ws_message = (PBString)(PBAny)((PBArray)arr)[2];
         // Element 3 is itself an array, so it is unwrapped from its PBAny and cast back to
         // PBUnboundedArray instead of to a scalar type.
         val.message_dets = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[3]);
         return val;
      } else {
         // A Value that is neither a PBUnboundedArray nor this structure type makes this cast fail
         // at run time.
         return (c__message_list)v.Value;
      }
   }

   /// <summary>
   /// Adds ws_status, ws_message, then message_dets, which puts them at positions 1, 2 and 3 for
   /// the explicit operator above. Reordering these Adds without changing the operator would swap
   /// the fields on a round trip.
   /// </summary>
   public override PBUnboundedAnyArray ToUnboundedAnyArray() {
      PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
      arr.Add(new PBAny(this.ws_status));
      arr.Add(new PBAny(this.ws_message));
      arr.Add(new PBAny(this.message_dets));
      return arr;
   }

   public PBLong ws_status = PBLong.DefaultValue;
   public PBString ws_message = PBString.DefaultValue;
   /// <summary>
   /// The PBArray attribute and the constructor argument both name the element type. A new
   /// structure therefore starts with an empty array of c__message_details rather than null.
   /// </summary>
   [PBArray(typeof(c__message_details))]
   public PBUnboundedArray message_dets = new PBUnboundedArray(typeof(c__message_details));

   public c__message_list() {
   }
}

/// <summary>
/// Sequential layout with Pack=1 puts no padding between fields. The Ansi character set marshals
/// each string as single-byte characters. Only the int and string fields appear here, so
/// message_dets has no native counterpart.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__message_list_ansi
{
   /// <summary>
   /// Converts to native form by casting the status to int and the message to string; the detail
   /// array is dropped.
   /// </summary>
   public static implicit operator c__message_list_ansi(c__message_list other) {
      return new c__message_list_ansi() {
         ws_status = (int)other.ws_status, 
         ws_message = (string)other.ws_message, 
         };
   }

   /// <summary>
   /// Builds a fresh c__message_list from the native values. Its message_dets stays the empty array
   /// from the field initializer, so a managed-to-native-to-managed trip loses all detail records.
   /// </summary>
   public static implicit operator c__message_list(c__message_list_ansi other) {
      c__message_list val = new c__message_list();
      val.ws_status = (PBLong)other.ws_status;
      val.ws_message = (PBString)other.ws_message;
      return val;
   }

	public int ws_status;
	public string ws_message;
}

/// <summary>
/// Same fields and conversions as the Ansi variant, but strings are marshalled as UTF-16 because of
/// CharSet.Unicode.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__message_list_unicode
{
   public static implicit operator c__message_list_unicode(c__message_list other) {
      return new c__message_list_unicode() {
         ws_status = (int)other.ws_status, 
         ws_message = (string)other.ws_message, 
         };
   }

   public static implicit operator c__message_list(c__message_list_unicode other) {
      c__message_list val = new c__message_list();
      val.ws_status = (PBLong)other.ws_status;
      val.ws_message = (PBString)other.ws_message;
      return val;
   }

	public int ws_status;
	public string ws_message;
}

/// <summary>
/// Flat record of four long ids and counters plus four strings. With no array members, every field
/// survives the native struct conversions below.
/// </summary>
[PBGroup("name_addr_link_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__name_addr_link_details : PBStructure
{
   public override Object Clone() {
      c__name_addr_link_details val = (c__name_addr_link_details)base.Clone();
      val.address_id = this.address_id;
      val.address_ctr = this.address_ctr;
      val.name_id = this.name_id;
      val.name_ctr = this.name_ctr;
      val.sys_name = this.sys_name;
      val.mode = this.mode;
      val.link_desc = this.link_desc;
      val.property_no = this.property_no;
      return val;
   }

   /// <summary>
   /// Positions 1 to 4 are read as PBLong and 5 to 8 as PBString, in exactly the order
   /// ToUnboundedAnyArray adds them. A flattened array built with a different order would fail on
   /// the casts or fill the wrong fields.
   /// </summary>
   public static explicit operator c__name_addr_link_details(PBAny v) {
      if (v.Value is PBUnboundedArray) {
         PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
         c__name_addr_link_details val = new c__name_addr_link_details();
         val.address_id = (PBLong)(PBAny)((PBArray)arr)[1];
         val.address_ctr = (PBLong)(PBAny)((PBArray)arr)[2];
         val.name_id = (PBLong)(PBAny)((PBArray)arr)[3];
         val.name_ctr = (PBLong)(PBAny)((PBArray)arr)[4];
         val.sys_name = (PBString)(PBAny)((PBArray)arr)[5];
         val.mode = (PBString)(PBAny)((PBArray)arr)[6];
         val.link_desc = (PBString)(PBAny)((PBArray)arr)[7];
         val.property_no = (PBString)(PBAny)((PBArray)arr)[8];
         return val;
      } else {
         return (c__name_addr_link_details)v.Value;
      }
   }

   /// <summary>
   /// Produces an eight-element any-array: address_id, address_ctr, name_id, name_ctr, sys_name,
   /// mode, link_desc, property_no.
   /// </summary>
   public override PBUnboundedAnyArray ToUnboundedAnyArray() {
      PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
      arr.Add(new PBAny(this.address_id));
      arr.Add(new PBAny(this.address_ctr));
      arr.Add(new PBAny(this.name_id));
      arr.Add(new PBAny(this.name_ctr));
      arr.Add(new PBAny(this.sys_name));
      arr.Add(new PBAny(this.mode));
      arr.Add(new PBAny(this.link_desc));
      arr.Add(new PBAny(this.property_no));
      return arr;
   }

   public PBLong address_id = PBLong.DefaultValue;
   public PBLong address_ctr = PBLong.DefaultValue;
   public PBLong name_id = PBLong.DefaultValue;
   public PBLong name_ctr = PBLong.DefaultValue;
   public PBString sys_name = PBString.DefaultValue;
   public PBString mode = PBString.DefaultValue;
   public PBString link_desc = PBString.DefaultValue;
   public PBString property_no = PBString.DefaultValue;

   public c__name_addr_link_details() {
   }
}

/// <summary>
/// Ansi, byte-packed native image of the link record. The field order matches the managed class,
/// and sequential layout makes that order the native memory order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__name_addr_link_details_ansi
{
   public static implicit operator c__name_addr_link_details_ansi(c__name_addr_link_details other) {
      return new c__name_addr_link_details_ansi() {
         address_id = (int)other.address_id, 
         address_ctr = (int)other.address_ctr, 
         name_id = (int)other.name_id, 
         name_ctr = (int)other.name_ctr, 
         sys_name = (string)other.sys_name, 
         mode = (string)other.mode, 
         link_desc = (string)other.link_desc, 
         property_no = (string)other.property_no, 
         };
   }

   public static implicit operator c__name_addr_link_details(c__name_addr_link_details_ansi other) {
      c__name_addr_link_details val = new c__name_addr_link_details();
      val.address_id = (PBLong)other.address_id;
      val.address_ctr = (PBLong)other.address_ctr;
      val.name_id = (PBLong)other.name_id;
      val.name_ctr = (PBLong)other.name_ctr;
      val.sys_name = (PBString)other.sys_name;
      val.mode = (PBString)other.mode;
      val.link_desc = (PBString)other.link_desc;
      val.property_no = (PBString)other.property_no;
      return val;
   }

	public int address_id;
	public int address_ctr;
	public int name_id;
	public int name_ctr;
	public string sys_name;
	public string mode;
	public string link_desc;
	public string property_no;
}

/// <summary>
/// UTF-16 counterpart of the Ansi link struct, with identical field order and conversions.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_addr_link_details_unicode
{
   public static implicit operator c__name_addr_link_details_unicode(c__name_addr_link_details other) {
      return new c__name_addr_link_details_unicode() {
         address_id = (int)other.address_id, 
         address_ctr = (int)other.address_ctr, 
         name_id = (int)other.name_id, 
         name_ctr = (int)other.name_ctr, 
         sys_name = (string)other.sys_name, 
         mode = (string)other.mode, 
         link_desc = (string)other.link_desc, 
         property_no = (string)other.property_no, 
         };
   }

   public static implicit operator c__name_addr_link_details(c__name_addr_link_details_unicode other) {
      c__name_addr_link_details val = new c__name_addr_link_details();
      val.address_id = (PBLong)other.address_id;
      val.address_ctr = (PBLong)other.address_ctr;
      val.name_id = (PBLong)other.name_id;
      val.name_ctr = (PBLong)other.name_ctr;
      val.sys_name = (PBString)other.sys_name;
      val.mode = (PBString)other.mode;
      val.link_desc = (PBString)other.link_desc;
      val.property_no = (PBString)other.property_no;
      return val;
   }

	public int address_id;
	public int address_ctr;
	public int name_id;
	public int name_ctr;
	public string sys_name;
	public string mode;
	public string link_desc;
	public string property_no;
}

/// <summary>
/// Holds a message, a status and two arrays of link records.
/// </summary>
[PBGroup("name_addr_link_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__name_addr_link_list : PBStructure
{
   public override Object Clone() {
      c__name_addr_link_list val = (c__name_addr_link_list)base.Clone();
      val.ws_message = this.ws_message;
      val.ws_status = this.ws_status;
      val.addr_links = (PBUnboundedArray)(this.addr_links).Clone();
      val.name_links = (PBUnboundedArray)(this.name_links).Clone();
      return val;
   }

   /// <summary>
   /// Unlike c__message_list, this structure puts the message at position 1 and the status at
   /// position 2. Flattened arrays from the two types are not interchangeable even though they
   /// share field names.
   /// </summary>
   public static explicit operator c__name_addr_link_list(PBAny v) {
      if (v.Value is PBUnboundedArray) {
         PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
         c__name_addr_link_list val = new c__name_addr_link_list();
         val.ws_message = (PBString)(PBAny)((PBArray)arr)[1];
         val.ws_status = (PBLong)(PBAny)((PBArray)arr)[2];
         val.addr_links = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[3]);
         val.name_links = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[4]);
         return val;
      } else {
         return (c__name_addr_link_list)v.Value;
      }
   }

   public override PBUnboundedAnyArray ToUnboundedAnyArray() {
      PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
      arr.Add(new PBAny(this.ws_message));
      arr.Add(new PBAny(this.ws_status));
      arr.Add(new PBAny(this.addr_links));
      arr.Add(new PBAny(this.name_links));
      return arr;
   }

   public PBString ws_message = PBString.DefaultValue;
   public PBLong ws_status = PBLong.DefaultValue;
   /// <summary>
   /// addr_links and name_links share the element type c__name_addr_link_details. Only their
   /// position (3 versus 4) in the flattened form tells them apart.
   /// </summary>
   [PBArray(typeof(c__name_addr_link_details))]
   public PBUnboundedArray addr_links = new PBUnboundedArray(typeof(c__name_addr_link_details));
   [PBArray(typeof(c__name_addr_link_details))]
   public PBUnboundedArray name_links = new PBUnboundedArray(typeof(c__name_addr_link_details));

   public c__name_addr_link_list() {
   }
}

/// <summary>
/// Carries only ws_message and ws_status. Converting back to the managed class leaves both link
/// arrays empty.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__name_addr_link_list_ansi
{
   public static implicit operator c__name_addr_link_list_ansi(c__name_addr_link_list other) {
      return new c__name_addr_link_list_ansi() {
         ws_message = (string)other.ws_message, 
         ws_status = (int)other.ws_status, 
         };
   }

   public static implicit operator c__name_addr_link_list(c__name_addr_link_list_ansi other) {
      c__name_addr_link_list val = new c__name_addr_link_list();
      val.ws_message = (PBString)other.ws_message;
      val.ws_status = (PBLong)other.ws_status;
      return val;
   }

	public string ws_message;
	public int ws_status;
}

/// <summary>
/// UTF-16 variant of the list struct, with the same two scalar fields in the same order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__name_addr_link_list_unicode
{
   public static implicit operator c__name_addr_link_list_unicode(c__name_addr_link_list other) {
      return new c__name_addr_link_list_unicode() {
         ws_message = (string)other.ws_message, 
         ws_status = (int)other.ws_status, 
         };
   }

   public static implicit operator c__name_addr_link_list(c__name_addr_link_list_unicode other) {
      c__name_addr_link_list val = new c__name_addr_link_list();
      val.ws_message = (PBString)other.ws_message;
      val.ws_status = (PBLong)other.ws_status;
      return val;
   }

	public string ws_message;
	public int ws_status;
}

/// <summary>
/// Name record with an id, a set of contact strings, a decimal counter, a status and message, four
/// arrays of nested detail structures and a trailing type string.
/// </summary>
[PBGroup("name_details", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl", null)]
public class c__name_details : PBStructure
{
   public override Object Clone() {
      c__name_details val = (c__name_details)base.Clone();
      val.name_id = this.name_id;
      val.surname = this.surname;
      val.given_names = this.given_names;
      val.initials = this.initials;
      val.pref_title = this.pref_title;
      val.telephone = this.telephone;
      val.work_phone = this.work_phone;
      val.mobile_no = this.mobile_no;
      val.fax_no = this.fax_no;
      val.email_address = this.email_address;
      val.company_name = this.company_name;
      val.name_ctr = this.name_ctr;
      val.ws_status = this.ws_status;
      val.ws_message = this.ws_message;
      // All four array fields are replaced with their own Clone results. A new array member added
      // to this class needs the same treatment here.
      val.address_det = (PBUnboundedArray)(this.address_det).Clone();
      val.req_dets = (PBUnboundedArray)(this.req_dets).Clone();
      val.animal_dets = (PBUnboundedArray)(this.animal_dets).Clone();
      val.audit_dets = (PBUnboundedArray)(this.audit_dets).Clone();
      val.name_type = this.name_type;
      return val;
   }

   /// <summary>
   /// Reads 19 positions. 1 is a PBLong, 2 to 11 are strings, 12 is a PBDecimal, 13 is a PBLong, 14
   /// is a string, 15 to 18 are arrays and 19 is name_type. These must line up one-for-one with the
   /// Adds in ToUnboundedAnyArray.
   /// </summary>
   public static explicit operator c__name_details(PBAny v) {
      if (v.Value is PBUnboundedArray) {
         PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
         c__name_details val = new c__name_details();
         val.name_id = (PBLong)(PBAny)((PBArray)arr)[1];
         val.surname = (PBString)(PBAny)((PBArray)arr)[2];
         val.given_names = (PBString)(PBAny)((PBArray)arr)[3];
         val.initials = (PBString)(PBAny)((PBArray)arr)[4];
         val.pref_title = (PBString)(PBAny)((PBArray)arr)[5];
         val.telephone = (PBString)(PBAny)((PBArray)arr)[6];
         val.work_phone = (PBString)(PBAny)((PBArray)arr)[7];
         val.mobile_no = (PBString)(PBAny)((PBArray)arr)[8];
         val.fax_no = (PBString)(PBAny)((PBArray)arr)[9];
         val.email_address = (PBString)(PBAny)((PBArray)arr)[10];
         val.company_name = (PBString)(PBAny)((PBArray)arr)[11];
         // name_ctr is cast to PBDecimal here, whereas the other structures in this file read
         // their name_ctr as PBLong.
         val.name_ctr = (PBDecimal)(PBAny)((PBArray)arr)[12];
         val.ws_status = (PBLong)(PBAny)((PBArray)arr)[13];
         val.ws_message = (PBString)(PBAny)((PBArray)arr)[14];
         val.address_det = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[15]);
         val.req_dets = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[16]);
         val.animal_dets = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[17]);
         val.audit_dets = (PBUnboundedArray)(PBArray)((PBAny)((PBArray)arr)[18]);
         // name_type comes after the four arrays at position 19, following the order of the field
         // declarations rather than grouping it with the other strings.
         val.name_type = (PBString)(PBAny)((PBArray)arr)[19];
         return val;
      } else {
         return (c__name_details)v.Value;
      }
   }

   /// <summary>
   /// Adds the fields in declaration order, so name_type ends up as the 19th element. An array
   /// passed to the explicit operator must contain at least that many entries.
   /// </summary>
   public override PBUnboundedAnyArray ToUnboundedAnyArray() {
      PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
      arr.Add(new PBAny(this.name_id));
      arr.Add(new PBAny(this.surname));
      arr.Add(new PBAny(this.given_names));
      arr.Add(new PBAny(this.initials));
      arr.Add(new PBAny(this.pref_title));
      arr.Add(new PBAny(this.telephone));
      arr.Add(new PBAny(this.work_phone));
      arr.Add(new PBAny(this.mobile_no));
      arr.Add(new PBAny(this.fax_no));
      arr.Add(new PBAny(this.email_address));
      arr.Add(new PBAny(this.company_name));
      arr.Add(new PBAny(this.name_ctr));
      arr.Add(new PBAny(this.ws_status));
      arr.Add(new PBAny(this.ws_message));
      arr.Add(new PBAny(this.address_det));
      arr.Add(new PBAny(this.req_dets));
      arr.Add(new PBAny(this.animal_dets));
      arr.Add(new PBAny(this.audit_dets));
      arr.Add(new PBAny(this.name_type));
      return arr;
   }

   public PBLong name_id = PBLong.DefaultValue;
   public PBString surname = PBString.DefaultValue;
   public PBString given_names = PBString.DefaultValue;
   public PBString initials = PBString.DefaultValue;
   public PBString pref_title = PBString.DefaultValue;
   public PBString telephone = PBString.DefaultValue;
   public PBString work_phone = PBString.DefaultValue;
   public PBString mobile_no = PBString.DefaultValue;
   public PBString fax_no = PBString.DefaultValue;
   public PBString email_address = PBString.DefaultValue;
   public PBString company_name = PBString.DefaultValue;
   /// <summary>
   /// Unlike the other fields, this one is initialized with an explicit new PBDecimal(0) rather
   /// than a DefaultValue.
   /// </summary>
   public PBDecimal name_ctr = new PBDecimal(0);
   public PBLong ws_status = PBLong.DefaultValue;
   public PBString ws_message = PBString.DefaultValue;
   [PBArray(typeof(c__address_details))]
   public PBUnboundedArray address_det = new PBUnboundedArray(typeof(c__address_details));
   [PBArray(typeof(c__request_details))]
   public PBUnboundedArray req_dets = new PBUnboundedArray(typeof(c__request_details));
   [PBArray(typeof(c__animal_details))]
   public PBUnboundedArray animal_dets = new PBUnboundedArray(typeof(c__animal_details));
   [PBArray(typeof(c__audit_details))]
   public PBUnboundedArray audit_dets = new PBUnboundedArray(typeof(c__audit_details));
   public PBString name_type = PBString.DefaultValue;

   public c__name_details() {
   }
}

/// <summary>
/// Ansi native form of the name record. It keeps the 15 scalar fields and drops address_det,
/// req_dets, animal_dets and audit_dets.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
public struct c__name_details_ansi
{
   /// <summary>
   /// name_ctr becomes a System.Decimal through an explicit cast. The rest become int or string as
   /// in the other structs.
   /// </summary>
   public static implicit operator c__name_details_ansi(c__name_details other) {
      return new c__name_details_ansi() {
         name_id = (int)other.name_id, 
         surname = (string)other.surname, 
         given_names = (string)other.given_names, 
         initials = (string)other.initials, 
         pref_title = (string)other.pref_title, 
         telephone = (string)other.telephone, 
         work_phone = (string)other.work_phone, 
         mobile_no = (string)other.mobile_no, 
         fax_no = (string)other.fax_no, 
         email_address = (string)other.email_address, 
         company_name = (string)other.company_name, 
         name_ctr = (decimal)other.name_ctr, 
         ws_status = (int)other.ws_status, 
         ws_message = (string)other.ws_message, 
         name_type = (string)other.name_type, 
         };
   }

   /// <summary>
   /// Rebuilds a managed record from native fields. The four detail arrays are left as the empty
   /// arrays created by the field initializers, not filled from the struct.
   /// </summary>
   public static implicit operator c__name_details(c__name_details_ansi other) {
      c__name_details val = new c__name_details();
      val.name_id = (PBLong)other.name_id;
      val.surname = (PBString)other.surname;
      val.given_names = (PBString)other.given_names;
      val.initials = (PBString)other.initials;
      val.pref_title = (PBString)other.pref_title;
      val.telephone = (PBString)other.telephone;
      val.work_phone = (PBString)other.work_phone;
      val.mobile_no = (PBString)other.mobile_no;
      val.fax_no = (PBString)other.fax_no;
      val.email_address = (PBString)other.email_address;
      val.company_name = (PBString)other.company_name;
      val.name_ctr = (PBDecimal)other.name_ctr;
      val.ws_status = (PBLong)other.ws_status;
      val.ws_message = (PBString)other.ws_message;
      val.name_type = (PBString)other.name_type;
      return val;
   }

	public int name_id;
	public string surname;
	public string given_names;
	public string initials;
	public string pref_title;
	public string telephone;
	public string work_phone;
	public string mobile_no;
	public string fax_no;
	public string email_address;
	public string company_name;
	/// <summary>
	/// Sequential layout places this decimal between the contact strings and ws_status, so its
	/// position in native memory follows this declaration order.
	/// </summary>
	public decimal name_ctr;
	public int ws_status;
	public string ws_message;
	public string name_type;
}
