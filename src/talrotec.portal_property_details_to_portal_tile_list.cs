/*
 * Defines record types that carry portal property, service, password-reset and tile data between
 * PowerBuilder runtime values and fixed-layout structs for native calls. Each PBStructure class
 * converts in two ways: an explicit cast from PBAny rebuilds it from a positional
 * PBUnboundedArray, and ToUnboundedAnyArray writes the fields back out in the same order. The
 * _ansi and _unicode structs pair with a class through implicit operators that unwrap PBLong and
 * PBString fields into int and string, and wrap them again on the way back. Field order must stay
 * the same in every representation of a record.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	/// <summary>
	/// Sequential layout with Pack=1 fixes the native field order and packs the fields with no
	/// padding, and CharSet=Unicode marshals the string fields as UTF-16, so reordering or retyping
	/// any field changes the layout seen by native code.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_property_details_unicode {
		/// <summary>
		/// The two ints come first, followed by seven strings and then the nested struct; the
		/// conversion operators below assign fields by name, so changing this order only affects
		/// the marshaled layout.
		/// </summary>
		public int address_id;
		public int address_ctr;
		public string address_txt;
		public string active_ind;
		public string property_no;
		public string cd_guid;
		public string cd_desc;
		public string cd_status;
		/// <summary>
		/// A nested struct rather than an array, so the associated details are embedded inline in
		/// this struct's layout and converted through that type's own operators.
		/// </summary>
		public c__pr_assoc_details_list_unicode pr_assoc_details;

		/// <summary>
		/// Copies each field by name, unwrapping PBLong to int and PBString to string through their
		/// explicit conversions, and converts the nested details through the
		/// c__pr_assoc_details_list_unicode cast.
		/// </summary>
		public static implicit operator c__portal_property_details_unicode (c__portal_property_details other) {
			return new c__portal_property_details_unicode {
				address_id = (int) other.address_id,
				address_ctr = (int) other.address_ctr,
				address_txt = (string) other.address_txt,
				active_ind = (string) other.active_ind,
				property_no = (string) other.property_no,
				cd_guid = (string) other.cd_guid,
				cd_desc = (string) other.cd_desc,
				cd_status = (string) other.cd_status,
				pr_assoc_details = (c__pr_assoc_details_list_unicode) other.pr_assoc_details
			};
		}

		/// <summary>
		/// Rebuilds the PowerBuilder record on a newly constructed instance, so any field of
		/// c__portal_property_details not set here keeps the value its own initializer gave it.
		/// </summary>
		public static implicit operator c__portal_property_details (c__portal_property_details_unicode other) {
			c__portal_property_details ls_temp = new c__portal_property_details();
			ls_temp.address_id = (PBLong) other.address_id;
			ls_temp.address_ctr = (PBLong) other.address_ctr;
			ls_temp.address_txt = (PBString) other.address_txt;
			ls_temp.active_ind = (PBString) other.active_ind;
			ls_temp.property_no = (PBString) other.property_no;
			ls_temp.cd_guid = (PBString) other.cd_guid;
			ls_temp.cd_desc = (PBString) other.cd_desc;
			ls_temp.cd_status = (PBString) other.cd_status;
			ls_temp.pr_assoc_details = (c__pr_assoc_details_list) other.pr_assoc_details;
			return ls_temp;
		}
	}

	/// <summary>
	/// Property list record: a status message and code, an unbounded array of property detail
	/// records and a separate total count.
	/// </summary>
	[PBGroup("portal_property_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_property_list : PBStructure {
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;
		[PBArray(typeof(c__portal_property_details))]
		public PBUnboundedArray portal_property_dets = new PBUnboundedArray(typeof(c__portal_property_details));
		/// <summary>
		/// total_property is stored independently of portal_property_dets; nothing in this class
		/// keeps it equal to the array's length.
		/// </summary>
		public PBLong total_property = PBLong.DefaultValue;

		public c__portal_property_list() {
		}

		/// <summary>
		/// After base.Clone, the scalar wrappers are assigned directly, but the detail array is
		/// replaced by the result of its own Clone call, so the copy is not left holding the array
		/// object this instance uses.
		/// </summary>
		public override object Clone() {
			c__portal_property_list ls_obj = (c__portal_property_list) base.Clone();
			ls_obj.ws_message = this.ws_message;
			ls_obj.ws_status = this.ws_status;
			ls_obj.portal_property_dets = (PBUnboundedArray) this.portal_property_dets.Clone();
			ls_obj.total_property = this.total_property;
			return ls_obj;
		}

		/// <summary>
		/// If the PBAny wraps an unbounded array, the record is rebuilt field by field from its
		/// elements; otherwise the wrapped value is cast straight to this class, which throws
		/// InvalidCastException when it is some other non-null type.
		/// </summary>
		public static explicit operator c__portal_property_list (PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray lpbua_array = (PBUnboundedArray) (PBArray) v;
				c__portal_property_list ls_temp = new c__portal_property_list();
				// Positions 1 to 4 follow PowerBuilder's 1-based indexing and match the order
				// ToUnboundedAnyArray adds fields, for example slot 3 holds portal_property_dets
				// and slot 4 total_property; changing either method alone breaks round trips.
				ls_temp.ws_message = (PBString) (PBAny) (lpbua_array)[1];
				ls_temp.ws_status = (PBLong) (PBAny) (lpbua_array)[2];
				ls_temp.portal_property_dets = (PBUnboundedArray) (PBArray) (PBAny) (lpbua_array)[3];
				ls_temp.total_property = (PBLong) (PBAny) (lpbua_array)[4];
				return ls_temp;
			} else
				return (c__portal_property_list) v.Value;
		}

		/// <summary>
		/// Boxes each field in a PBAny and appends it, giving a four-element array whose order is
		/// the one the explicit cast reads back.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray lpbua_array = new PBUnboundedAnyArray();
			lpbua_array.Add(new PBAny(this.ws_message));
			lpbua_array.Add(new PBAny(this.ws_status));
			lpbua_array.Add(new PBAny(this.portal_property_dets));
			lpbua_array.Add(new PBAny(this.total_property));
			return lpbua_array;
		}
	}

	/// <summary>
	/// ANSI counterpart of c__portal_property_list: the strings marshal as single-byte characters,
	/// and the property detail array has no field here.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_property_list_ansi {
		public string ws_message;
		public int ws_status;
		public int total_property;

		/// <summary>
		/// Only the message, status and total survive this conversion; portal_property_dets is not
		/// copied into the struct.
		/// </summary>
		public static implicit operator c__portal_property_list_ansi (c__portal_property_list other) {
			return new c__portal_property_list_ansi {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status,
				total_property = (int) other.total_property
			};
		}

		/// <summary>
		/// The returned list's portal_property_dets is the array created by its field initializer,
		/// because the struct has no array data to restore.
		/// </summary>
		public static implicit operator c__portal_property_list (c__portal_property_list_ansi other) {
			c__portal_property_list ls_temp = new c__portal_property_list();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			ls_temp.total_property = (PBLong) other.total_property;
			return ls_temp;
		}
	}

	/// <summary>
	/// Same three fields as the ANSI struct, but its strings marshal as UTF-16; it likewise carries
	/// no property detail array.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_property_list_unicode {
		public string ws_message;
		public int ws_status;
		public int total_property;

		/// <summary>
		/// Copies message, status and total by name; the detail array is dropped exactly as in the
		/// ANSI conversion.
		/// </summary>
		public static implicit operator c__portal_property_list_unicode (c__portal_property_list other) {
			return new c__portal_property_list_unicode {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status,
				total_property = (int) other.total_property
			};
		}

		/// <summary>
		/// The rebuilt list keeps the detail array created by its field initializer.
		/// </summary>
		public static implicit operator c__portal_property_list (c__portal_property_list_unicode other) {
			c__portal_property_list ls_temp = new c__portal_property_list();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			ls_temp.total_property = (PBLong) other.total_property;
			return ls_temp;
		}
	}

	/// <summary>
	/// Password-reset reply record: a message, a status code and a question string, all scalars, so
	/// it has no array or nested fields to clone.
	/// </summary>
	[PBGroup("portal_pw_reset", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_pw_reset : PBStructure {
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString ws_question = PBString.DefaultValue;

		public c__portal_pw_reset() {
		}

		/// <summary>
		/// Every field is a scalar wrapper, so Clone only reassigns the three values on top of
		/// base.Clone.
		/// </summary>
		public override object Clone() {
			c__portal_pw_reset ls_obj = (c__portal_pw_reset) base.Clone();
			ls_obj.ws_message = this.ws_message;
			ls_obj.ws_status = this.ws_status;
			ls_obj.ws_question = this.ws_question;
			return ls_obj;
		}

		/// <summary>
		/// The positional branch expects three elements ordered message, status, question; any
		/// other PBAny value is cast directly to this class.
		/// </summary>
		public static explicit operator c__portal_pw_reset (PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray lpbua_array = (PBUnboundedArray) (PBArray) v;
				c__portal_pw_reset ls_temp = new c__portal_pw_reset();
				ls_temp.ws_message = (PBString) (PBAny) (lpbua_array)[1];
				ls_temp.ws_status = (PBLong) (PBAny) (lpbua_array)[2];
				ls_temp.ws_question = (PBString) (PBAny) (lpbua_array)[3];
				return ls_temp;
			} else
				return (c__portal_pw_reset) v.Value;
		}

		/// <summary>
		/// Produces the three-element order that the explicit cast reads.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray lpbua_array = new PBUnboundedAnyArray();
			lpbua_array.Add(new PBAny(this.ws_message));
			lpbua_array.Add(new PBAny(this.ws_status));
			lpbua_array.Add(new PBAny(this.ws_question));
			return lpbua_array;
		}
	}

	/// <summary>
	/// ANSI struct mirroring all three fields of c__portal_pw_reset, so conversion in either
	/// direction loses no field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_pw_reset_ansi {
		public string ws_message;
		public int ws_status;
		public string ws_question;

		public static implicit operator c__portal_pw_reset_ansi (c__portal_pw_reset other) {
			return new c__portal_pw_reset_ansi {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status,
				ws_question = (string) other.ws_question
			};
		}

		/// <summary>
		/// Wraps the strings and int back into PBString and PBLong on a new instance.
		/// </summary>
		public static implicit operator c__portal_pw_reset (c__portal_pw_reset_ansi other) {
			c__portal_pw_reset ls_temp = new c__portal_pw_reset();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			ls_temp.ws_question = (PBString) other.ws_question;
			return ls_temp;
		}
	}

	/// <summary>
	/// UTF-16 counterpart of the ANSI password-reset struct with the same field order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_pw_reset_unicode {
		public string ws_message;
		public int ws_status;
		public string ws_question;

		public static implicit operator c__portal_pw_reset_unicode (c__portal_pw_reset other) {
			return new c__portal_pw_reset_unicode {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status,
				ws_question = (string) other.ws_question
			};
		}

		/// <summary>
		/// Same rebuild as the ANSI operator, differing only in how the struct's strings were
		/// marshaled.
		/// </summary>
		public static implicit operator c__portal_pw_reset (c__portal_pw_reset_unicode other) {
			c__portal_pw_reset ls_temp = new c__portal_pw_reset();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			ls_temp.ws_question = (PBString) other.ws_question;
			return ls_temp;
		}
	}

	/// <summary>
	/// Service detail record: four strings, a numeric property type code and a nested association
	/// summary structure.
	/// </summary>
	[PBGroup("portal_services_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_services_details : PBStructure {
		public PBString service_id = PBString.DefaultValue;
		public PBString service_desc = PBString.DefaultValue;
		public PBString ext_id = PBString.DefaultValue;
		public PBString cd_status = PBString.DefaultValue;
		public PBLong prop_type_code = PBLong.DefaultValue;
		/// <summary>
		/// The nested structure is created through the current session's CreateInstance, so every
		/// construction of this class, including those inside the conversion operators below,
		/// depends on a current session being available.
		/// </summary>
		public c__assoc_sum_details assoc_sum_dets = (c__assoc_sum_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_details));

		public c__portal_services_details() {
		}

		public override object Clone() {
			c__portal_services_details ls_obj = (c__portal_services_details) base.Clone();
			ls_obj.service_id = this.service_id;
			ls_obj.service_desc = this.service_desc;
			ls_obj.ext_id = this.ext_id;
			ls_obj.cd_status = this.cd_status;
			ls_obj.prop_type_code = this.prop_type_code;
			// The nested structure is cloned rather than assigned, so the copy gets its own
			// summary object instead of the one this instance holds.
			ls_obj.assoc_sum_dets = (c__assoc_sum_details) this.assoc_sum_dets.Clone();
			return ls_obj;
		}

		/// <summary>
		/// Reads six positional elements when given an array; slot 6 is cast to
		/// c__assoc_sum_details through that type's own PBAny cast.
		/// </summary>
		public static explicit operator c__portal_services_details (PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray lpbua_array = (PBUnboundedArray) (PBArray) v;
				c__portal_services_details ls_temp = new c__portal_services_details();
				ls_temp.service_id = (PBString) (PBAny) (lpbua_array)[1];
				ls_temp.service_desc = (PBString) (PBAny) (lpbua_array)[2];
				ls_temp.ext_id = (PBString) (PBAny) (lpbua_array)[3];
				ls_temp.cd_status = (PBString) (PBAny) (lpbua_array)[4];
				ls_temp.prop_type_code = (PBLong) (PBAny) (lpbua_array)[5];
				// This replaces the instance the field initializer created on construction with
				// the one converted from the array.
				ls_temp.assoc_sum_dets = (c__assoc_sum_details) (PBAny) (lpbua_array)[6];
				return ls_temp;
			} else
				return (c__portal_services_details) v.Value;
		}

		/// <summary>
		/// Adds the six fields in the order service_id, service_desc, ext_id, cd_status,
		/// prop_type_code, assoc_sum_dets, the same order the explicit cast expects.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray lpbua_array = new PBUnboundedAnyArray();
			lpbua_array.Add(new PBAny(this.service_id));
			lpbua_array.Add(new PBAny(this.service_desc));
			lpbua_array.Add(new PBAny(this.ext_id));
			lpbua_array.Add(new PBAny(this.cd_status));
			lpbua_array.Add(new PBAny(this.prop_type_code));
			lpbua_array.Add(new PBAny(this.assoc_sum_dets));
			return lpbua_array;
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_services_details_ansi {
		public string service_id;
		public string service_desc;
		public string ext_id;
		public string cd_status;
		public int prop_type_code;
		/// <summary>
		/// The summary is embedded as its ANSI struct, so this layout includes the summary's fields
		/// inline after prop_type_code.
		/// </summary>
		public c__assoc_sum_details_ansi assoc_sum_dets;

		/// <summary>
		/// The nested summary is converted through c__assoc_sum_details_ansi's operator, so all six
		/// fields, including the nested one, are carried.
		/// </summary>
		public static implicit operator c__portal_services_details_ansi (c__portal_services_details other) {
			return new c__portal_services_details_ansi {
				service_id = (string) other.service_id,
				service_desc = (string) other.service_desc,
				ext_id = (string) other.ext_id,
				cd_status = (string) other.cd_status,
				prop_type_code = (int) other.prop_type_code,
				assoc_sum_dets = (c__assoc_sum_details_ansi) other.assoc_sum_dets
			};
		}

		/// <summary>
		/// The new instance first builds a summary through the session, which is then overwritten
		/// by the converted one.
		/// </summary>
		public static implicit operator c__portal_services_details (c__portal_services_details_ansi other) {
			c__portal_services_details ls_temp = new c__portal_services_details();
			ls_temp.service_id = (PBString) other.service_id;
			ls_temp.service_desc = (PBString) other.service_desc;
			ls_temp.ext_id = (PBString) other.ext_id;
			ls_temp.cd_status = (PBString) other.cd_status;
			ls_temp.prop_type_code = (PBLong) other.prop_type_code;
			ls_temp.assoc_sum_dets = (c__assoc_sum_details) other.assoc_sum_dets;
			return ls_temp;
		}
	}

	/// <summary>
	/// UTF-16 version of the service detail struct, with the nested summary in its unicode form.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_services_details_unicode {
		public string service_id;
		public string service_desc;
		public string ext_id;
		public string cd_status;
		public int prop_type_code;
		public c__assoc_sum_details_unicode assoc_sum_dets;

		public static implicit operator c__portal_services_details_unicode (c__portal_services_details other) {
			return new c__portal_services_details_unicode {
				service_id = (string) other.service_id,
				service_desc = (string) other.service_desc,
				ext_id = (string) other.ext_id,
				cd_status = (string) other.cd_status,
				prop_type_code = (int) other.prop_type_code,
				assoc_sum_dets = (c__assoc_sum_details_unicode) other.assoc_sum_dets
			};
		}

		/// <summary>
		/// Rebuilds all six fields, converting the nested summary back through its own cast.
		/// </summary>
		public static implicit operator c__portal_services_details (c__portal_services_details_unicode other) {
			c__portal_services_details ls_temp = new c__portal_services_details();
			ls_temp.service_id = (PBString) other.service_id;
			ls_temp.service_desc = (PBString) other.service_desc;
			ls_temp.ext_id = (PBString) other.ext_id;
			ls_temp.cd_status = (PBString) other.cd_status;
			ls_temp.prop_type_code = (PBLong) other.prop_type_code;
			ls_temp.assoc_sum_dets = (c__assoc_sum_details) other.assoc_sum_dets;
			return ls_temp;
		}
	}

	/// <summary>
	/// Service list record: a message, a status code and an unbounded array of
	/// c__portal_services_details.
	/// </summary>
	[PBGroup("portal_services_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_services_list : PBStructure {
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;
		[PBArray(typeof(c__portal_services_details))]
		public PBUnboundedArray portal_services_dets = new PBUnboundedArray(typeof(c__portal_services_details));

		public c__portal_services_list() {
		}

		/// <summary>
		/// The services array is replaced by its own Clone result, while message and status are
		/// assigned directly.
		/// </summary>
		public override object Clone() {
			c__portal_services_list ls_obj = (c__portal_services_list) base.Clone();
			ls_obj.ws_message = this.ws_message;
			ls_obj.ws_status = this.ws_status;
			ls_obj.portal_services_dets = (PBUnboundedArray) this.portal_services_dets.Clone();
			return ls_obj;
		}

		/// <summary>
		/// Array input supplies three slots: message, status and the services array; anything else
		/// is cast directly.
		/// </summary>
		public static explicit operator c__portal_services_list (PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray lpbua_array = (PBUnboundedArray) (PBArray) v;
				c__portal_services_list ls_temp = new c__portal_services_list();
				ls_temp.ws_message = (PBString) (PBAny) (lpbua_array)[1];
				ls_temp.ws_status = (PBLong) (PBAny) (lpbua_array)[2];
				ls_temp.portal_services_dets = (PBUnboundedArray) (PBArray) (PBAny) (lpbua_array)[3];
				return ls_temp;
			} else
				return (c__portal_services_list) v.Value;
		}

		/// <summary>
		/// Writes the same three-slot order the explicit cast reads.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray lpbua_array = new PBUnboundedAnyArray();
			lpbua_array.Add(new PBAny(this.ws_message));
			lpbua_array.Add(new PBAny(this.ws_status));
			lpbua_array.Add(new PBAny(this.portal_services_dets));
			return lpbua_array;
		}
	}

	/// <summary>
	/// ANSI struct carrying only message and status; the services array has no field, so it does
	/// not pass through this form.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_services_list_ansi {
		public string ws_message;
		public int ws_status;

		public static implicit operator c__portal_services_list_ansi (c__portal_services_list other) {
			return new c__portal_services_list_ansi {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status
			};
		}

		/// <summary>
		/// The returned list keeps the services array created by its field initializer.
		/// </summary>
		public static implicit operator c__portal_services_list (c__portal_services_list_ansi other) {
			c__portal_services_list ls_temp = new c__portal_services_list();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			return ls_temp;
		}
	}

	/// <summary>
	/// UTF-16 struct with the same two fields and the same loss of the services array.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_services_list_unicode {
		public string ws_message;
		public int ws_status;

		public static implicit operator c__portal_services_list_unicode (c__portal_services_list other) {
			return new c__portal_services_list_unicode {
				ws_message = (string) other.ws_message,
				ws_status = (int) other.ws_status
			};
		}

		public static implicit operator c__portal_services_list (c__portal_services_list_unicode other) {
			c__portal_services_list ls_temp = new c__portal_services_list();
			ls_temp.ws_message = (PBString) other.ws_message;
			ls_temp.ws_status = (PBLong) other.ws_status;
			return ls_temp;
		}
	}

	/// <summary>
	/// Tile list record: five string arrays describing tiles, a tile count, a message, a status and
	/// a string array of category groups; it has no struct counterparts, only the PBAny round trip.
	/// </summary>
	[PBGroup("portal_tile_list", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_tile_list : PBStructure {
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray tile_tip = new PBUnboundedStringArray();
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray tile_source = new PBUnboundedStringArray();
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray tile_icon = new PBUnboundedStringArray();
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray tile_name = new PBUnboundedStringArray();
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray tile_color = new PBUnboundedStringArray();
		/// <summary>
		/// tile_no is kept separately from the string arrays; nothing here ties it to their
		/// lengths.
		/// </summary>
		public PBLong tile_no = PBLong.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray category_group = new PBUnboundedStringArray();

		public c__portal_tile_list() {
		}

		/// <summary>
		/// Each of the six string arrays is replaced by its own Clone result, while tile_no,
		/// ws_message and ws_status are assigned directly.
		/// </summary>
		public override object Clone() {
			c__portal_tile_list ls_obj = (c__portal_tile_list) base.Clone();
			ls_obj.tile_tip = (PBUnboundedStringArray) this.tile_tip.Clone();
			ls_obj.tile_source = (PBUnboundedStringArray) this.tile_source.Clone();
			ls_obj.tile_icon = (PBUnboundedStringArray) this.tile_icon.Clone();
			ls_obj.tile_name = (PBUnboundedStringArray) this.tile_name.Clone();
			ls_obj.tile_color = (PBUnboundedStringArray) this.tile_color.Clone();
			ls_obj.tile_no = this.tile_no;
			ls_obj.ws_message = this.ws_message;
			ls_obj.ws_status = this.ws_status;
			ls_obj.category_group = (PBUnboundedStringArray) this.category_group.Clone();
			return ls_obj;
		}

		/// <summary>
		/// Nine positional slots are read when the PBAny wraps an array; string array slots pass
		/// through PBArray before being cast to PBUnboundedStringArray.
		/// </summary>
		public static explicit operator c__portal_tile_list (PBAny v) {
			if (v.Value is PBUnboundedArray) {
				PBUnboundedArray lpbua_array = (PBUnboundedArray) (PBArray) v;
				c__portal_tile_list ls_temp = new c__portal_tile_list();
				ls_temp.tile_tip = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[1];
				ls_temp.tile_source = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[2];
				ls_temp.tile_icon = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[3];
				ls_temp.tile_name = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[4];
				ls_temp.tile_color = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[5];
				// Scalars sit in the middle of the slot order: slot 6 is tile_no, 7 ws_message and
				// 8 ws_status, with category_group last at 9.
				ls_temp.tile_no = (PBLong) (PBAny) (lpbua_array)[6];
				ls_temp.ws_message = (PBString) (PBAny) (lpbua_array)[7];
				ls_temp.ws_status = (PBLong) (PBAny) (lpbua_array)[8];
				ls_temp.category_group = (PBUnboundedStringArray) (PBArray) (PBAny) (lpbua_array)[9];
				return ls_temp;
			} else
				return (c__portal_tile_list) v.Value;
		}

		/// <summary>
		/// Adds the nine fields in declaration order, which is the slot order the explicit cast
		/// reads; adding a field means appending it in both places at the same position.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray lpbua_array = new PBUnboundedAnyArray();
			lpbua_array.Add(new PBAny(this.tile_tip));
			lpbua_array.Add(new PBAny(this.tile_source));
			lpbua_array.Add(new PBAny(this.tile_icon));
			lpbua_array.Add(new PBAny(this.tile_name));
			lpbua_array.Add(new PBAny(this.tile_color));
			lpbua_array.Add(new PBAny(this.tile_no));
			lpbua_array.Add(new PBAny(this.ws_message));
			lpbua_array.Add(new PBAny(this.ws_status));
			lpbua_array.Add(new PBAny(this.category_group));
			return lpbua_array;
		}
	}
