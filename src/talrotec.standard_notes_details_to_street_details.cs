	/// <summary>
	/// Defines PowerBuilder structure classes, each paired with two sequential-layout structs that
	/// act as flat ANSI and Unicode counterparts. Every structure class can copy itself with Clone
	/// and can flatten its fields, in declaration order, into an any-array with
	/// ToUnboundedAnyArray. It can also be rebuilt from a PBAny, either by reading that same order
	/// back by position or by casting an instance the PBAny already holds. The companion structs
	/// convert both ways through implicit operators that cast each field between PowerBuilder
	/// string and long wrappers and plain string and int. The flat list structs carry only the
	/// status and message fields, so nested arrays do not survive a round trip through them.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__standard_notes_details_ansi
	{
		/// <summary>
		/// Field order matters: with Sequential layout and Pack=1 this is the marshalled memory
		/// order with no padding, and because no CharSet is given the default ANSI string
		/// marshalling applies.
		/// </summary>
		public string note_name;
		public string service_code;
		public string request_code;
		public string function_code;
		public int note_no;
		public string note_text;

		/// <summary>
		/// Builds the flat struct by casting each PowerBuilder value of the notes detail structure
		/// to its plain .NET type, so all six values carry over, with note_no becoming an int.
		/// </summary>
		public static implicit operator c__standard_notes_details_ansi(global::c__standard_notes_details other)
		{
			c__standard_notes_details_ansi ret = new c__standard_notes_details_ansi();
			ret.note_name = (string)other.note_name;
			ret.service_code = (string)other.service_code;
			ret.request_code = (string)other.request_code;
			ret.function_code = (string)other.function_code;
			ret.note_no = (int)other.note_no;
			ret.note_text = (string)other.note_text;
			return ret;
		}
		/// <summary>
		/// Works in the reverse direction, wrapping each plain value back into a PowerBuilder
		/// string or long on a newly constructed structure rather than updating an existing one.
		/// </summary>
		public static implicit operator global::c__standard_notes_details(c__standard_notes_details_ansi other)
		{
			global::c__standard_notes_details ret = new global::c__standard_notes_details();
			ret.note_name = (Sybase.PowerBuilder.PBString) other.note_name;
			ret.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
			ret.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
			ret.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
			ret.note_no = (Sybase.PowerBuilder.PBLong) other.note_no;
			ret.note_text = (Sybase.PowerBuilder.PBString) other.note_text;
			return ret;
		}
	
	}

	/// <summary>
	/// Has the same fields and conversions as the ANSI struct above; CharSet.Unicode makes the
	/// interop marshaller pass the string fields as wide-character text instead.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__standard_notes_details_unicode
	{
		public string note_name;
		public string service_code;
		public string request_code;
		public string function_code;
		public int note_no;
		public string note_text;

		/// <summary>
		/// Copies all six fields, casting each one in the same way as the ANSI version, so the two
		/// structs always carry identical values for the same source.
		/// </summary>
		public static implicit operator c__standard_notes_details_unicode(global::c__standard_notes_details other)
		{
			c__standard_notes_details_unicode ret = new c__standard_notes_details_unicode();
			ret.note_name = (string)other.note_name;
			ret.service_code = (string)other.service_code;
			ret.request_code = (string)other.request_code;
			ret.function_code = (string)other.function_code;
			ret.note_no = (int)other.note_no;
			ret.note_text = (string)other.note_text;
			return ret;
		}
		/// <summary>
		/// Produces a new notes detail structure from the Unicode fields; note_no goes back through
		/// the PowerBuilder long wrapper.
		/// </summary>
		public static implicit operator global::c__standard_notes_details(c__standard_notes_details_unicode other)
		{
			global::c__standard_notes_details ret = new global::c__standard_notes_details();
			ret.note_name = (Sybase.PowerBuilder.PBString) other.note_name;
			ret.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
			ret.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
			ret.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
			ret.note_no = (Sybase.PowerBuilder.PBLong) other.note_no;
			ret.note_text = (Sybase.PowerBuilder.PBString) other.note_text;
			return ret;
		}
	}

	/// <summary>
	/// Holds a status value, a message and an unbounded array whose element type is the notes
	/// detail structure; the attribute ties the class to the structure name given as its first
	/// argument.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("standard_notes_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__standard_notes_list : Sybase.PowerBuilder.PBStructure
	{
		public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

		/// <summary>
		/// The PBArray attribute and the constructor argument both name the element type, and they
		/// have to agree for the array to hold notes detail structures.
		/// </summary>
		[Sybase.PowerBuilder.PBArray(typeof(global::c__standard_notes_details))]
		public Sybase.PowerBuilder.PBUnboundedArray standard_notes_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(global::c__standard_notes_details));
		/// <summary>
		/// Calls base.Clone and then reassigns every field: the two scalar wrappers are assigned as
		/// they are, while the array gets the result of its own Clone rather than the reference
		/// held here.
		/// </summary>
		public override object Clone()
		{
			global::c__standard_notes_list clone = (global::c__standard_notes_list) base.Clone();
			clone.ws_status = this.ws_status;
			clone.ws_message = this.ws_message;
			clone.standard_notes_dets = (Sybase.PowerBuilder.PBUnboundedArray) this.standard_notes_dets.Clone();
			return clone;
		}

		/// <summary>
		/// Accepts two shapes: a PBAny wrapping an unbounded array, which is read by position, or a
		/// PBAny wrapping an instance of this class, which is cast directly. A null Value fails the
		/// is test and the cast then yields null, while any other held type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public static explicit operator c__standard_notes_list(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__standard_notes_list newValue = new global::c__standard_notes_list();
				// Positions 1, 2 and 3 match the order in which ToUnboundedAnyArray adds
				// ws_status, ws_message and standard_notes_dets, so a structure flattened by that
				// method comes back with each field in its place.
				newValue.ws_status = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)array[1]);
				newValue.ws_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
				newValue.standard_notes_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)array[3];
				return newValue;
			}
			else
			{
				// This is the path taken when the PBAny wraps a structure instance instead of its
				// flattened array form.
				return (global::c__standard_notes_list) v.Value;
			}
		}

		/// <summary>
		/// Packs the three fields into a new any-array in declaration order. The explicit operator
		/// above depends on this order, so reordering here without changing its indices would swap
		/// fields on a round trip.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
			array.Add(new Sybase.PowerBuilder.PBAny(this.standard_notes_dets));
			return array;
		}
	}

	/// <summary>
	/// This flat counterpart of the list structure has no field for the nested array, so only
	/// ws_status and ws_message cross through it.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__standard_notes_list_ansi
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// Converting from the structure leaves standard_notes_dets behind, because the struct has
		/// nowhere to put it.
		/// </summary>
		public static implicit operator c__standard_notes_list_ansi(global::c__standard_notes_list other)
		{
			c__standard_notes_list_ansi ret = new c__standard_notes_list_ansi();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// The returned structure takes its status and message from this struct, while
		/// standard_notes_dets keeps the freshly constructed array from its field initializer. A
		/// list converted to this struct and back therefore loses its notes.
		/// </summary>
		public static implicit operator global::c__standard_notes_list(c__standard_notes_list_ansi other)
		{
			global::c__standard_notes_list ret = new global::c__standard_notes_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	
	}

	/// <summary>
	/// Has the same two fields as the ANSI list struct, with strings marshalled as Unicode; like
	/// that struct, it has no slot for the notes array.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__standard_notes_list_unicode
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// Copies only the status and message; the nested notes array is not carried.
		/// </summary>
		public static implicit operator c__standard_notes_list_unicode(global::c__standard_notes_list other)
		{
			c__standard_notes_list_unicode ret = new c__standard_notes_list_unicode();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// Builds a new list structure whose notes array is whatever the field initializer created,
		/// not any array from an earlier structure.
		/// </summary>
		public static implicit operator global::c__standard_notes_list(c__standard_notes_list_unicode other)
		{
			global::c__standard_notes_list ret = new global::c__standard_notes_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	}

	/// <summary>
	/// Holds six PowerBuilder string fields for one status type, so the positional and struct
	/// conversions below cast all six the same way.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("status_types_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__status_types_details : Sybase.PowerBuilder.PBStructure
	{
		public Sybase.PowerBuilder.PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString status_name = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString letter_code = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString log_letter = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString resubmit_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		/// <summary>
		/// After base.Clone, all six string wrappers are reassigned from this instance; there is no
		/// array here, so no nested Clone call is needed.
		/// </summary>
		public override object Clone()
		{
			global::c__status_types_details clone = (global::c__status_types_details) base.Clone();
			clone.status_code = this.status_code;
			clone.status_name = this.status_name;
			clone.finalised_ind = this.finalised_ind;
			clone.letter_code = this.letter_code;
			clone.log_letter = this.log_letter;
			clone.resubmit_ind = this.resubmit_ind;
			return clone;
		}

		/// <summary>
		/// Handles the same two shapes as the other structures: a flattened array is read by
		/// position, and a held instance is cast directly, with null returned for a null Value.
		/// </summary>
		public static explicit operator c__status_types_details(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__status_types_details newValue = new global::c__status_types_details();
				// Reads positions 1 through 6 in declaration order. For example, an array
				// flattened from this class holds status_code in slot 1 and resubmit_ind in slot
				// 6, and those values return to the same fields here.
				newValue.status_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
				newValue.status_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
				newValue.finalised_ind = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
				newValue.letter_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[4]);
				newValue.log_letter = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[5]);
				newValue.resubmit_ind = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[6]);
				return newValue;
			}
			else
			{
				return (global::c__status_types_details) v.Value;
			}
		}

		/// <summary>
		/// Adds the six strings in the order status_code, status_name, finalised_ind, letter_code,
		/// log_letter and resubmit_ind, which gives the slot numbers the explicit operator reads.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.status_code));
			array.Add(new Sybase.PowerBuilder.PBAny(this.status_name));
			array.Add(new Sybase.PowerBuilder.PBAny(this.finalised_ind));
			array.Add(new Sybase.PowerBuilder.PBAny(this.letter_code));
			array.Add(new Sybase.PowerBuilder.PBAny(this.log_letter));
			array.Add(new Sybase.PowerBuilder.PBAny(this.resubmit_ind));
			return array;
		}
	}

	/// <summary>
	/// Every field is a string, so with the default ANSI marshalling the struct is a packed
	/// sequence of six string fields.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__status_types_details_ansi
	{
		public string status_code;
		public string status_name;
		public string finalised_ind;
		public string letter_code;
		public string log_letter;
		public string resubmit_ind;

		/// <summary>
		/// Casts each PowerBuilder string to a .NET string one field at a time, keeping all six
		/// values.
		/// </summary>
		public static implicit operator c__status_types_details_ansi(global::c__status_types_details other)
		{
			c__status_types_details_ansi ret = new c__status_types_details_ansi();
			ret.status_code = (string)other.status_code;
			ret.status_name = (string)other.status_name;
			ret.finalised_ind = (string)other.finalised_ind;
			ret.letter_code = (string)other.letter_code;
			ret.log_letter = (string)other.log_letter;
			ret.resubmit_ind = (string)other.resubmit_ind;
			return ret;
		}
		/// <summary>
		/// Wraps each plain string back into a PowerBuilder string on a new status type structure.
		/// </summary>
		public static implicit operator global::c__status_types_details(c__status_types_details_ansi other)
		{
			global::c__status_types_details ret = new global::c__status_types_details();
			ret.status_code = (Sybase.PowerBuilder.PBString) other.status_code;
			ret.status_name = (Sybase.PowerBuilder.PBString) other.status_name;
			ret.finalised_ind = (Sybase.PowerBuilder.PBString) other.finalised_ind;
			ret.letter_code = (Sybase.PowerBuilder.PBString) other.letter_code;
			ret.log_letter = (Sybase.PowerBuilder.PBString) other.log_letter;
			ret.resubmit_ind = (Sybase.PowerBuilder.PBString) other.resubmit_ind;
			return ret;
		}
	
	}

	/// <summary>
	/// This is the Unicode twin of the ANSI struct above; only the string marshalling differs.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__status_types_details_unicode
	{
		public string status_code;
		public string status_name;
		public string finalised_ind;
		public string letter_code;
		public string log_letter;
		public string resubmit_ind;

		/// <summary>
		/// Copies the same six fields as the ANSI conversion, so the choice of struct affects only
		/// how strings are marshalled.
		/// </summary>
		public static implicit operator c__status_types_details_unicode(global::c__status_types_details other)
		{
			c__status_types_details_unicode ret = new c__status_types_details_unicode();
			ret.status_code = (string)other.status_code;
			ret.status_name = (string)other.status_name;
			ret.finalised_ind = (string)other.finalised_ind;
			ret.letter_code = (string)other.letter_code;
			ret.log_letter = (string)other.log_letter;
			ret.resubmit_ind = (string)other.resubmit_ind;
			return ret;
		}
		/// <summary>
		/// Rebuilds a status type structure from the Unicode fields, with each one wrapped as a
		/// PowerBuilder string.
		/// </summary>
		public static implicit operator global::c__status_types_details(c__status_types_details_unicode other)
		{
			global::c__status_types_details ret = new global::c__status_types_details();
			ret.status_code = (Sybase.PowerBuilder.PBString) other.status_code;
			ret.status_name = (Sybase.PowerBuilder.PBString) other.status_name;
			ret.finalised_ind = (Sybase.PowerBuilder.PBString) other.finalised_ind;
			ret.letter_code = (Sybase.PowerBuilder.PBString) other.letter_code;
			ret.log_letter = (Sybase.PowerBuilder.PBString) other.log_letter;
			ret.resubmit_ind = (Sybase.PowerBuilder.PBString) other.resubmit_ind;
			return ret;
		}
	}

	/// <summary>
	/// Here the nested array is the first field, ahead of ws_status and ws_message, unlike the
	/// other two list structures in this file. Every positional step below follows this order.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("status_types_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__status_types_list : Sybase.PowerBuilder.PBStructure
	{
		/// <summary>
		/// This array holds status type structures, as named by both the attribute and the
		/// constructor argument.
		/// </summary>
		[Sybase.PowerBuilder.PBArray(typeof(global::c__status_types_details))]
		public Sybase.PowerBuilder.PBUnboundedArray status_types_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(global::c__status_types_details));

		public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		/// <summary>
		/// Clones the nested array so that the copy gets the array's own Clone result, then
		/// reassigns the two scalar wrappers.
		/// </summary>
		public override object Clone()
		{
			global::c__status_types_list clone = (global::c__status_types_list) base.Clone();
			clone.status_types_det = (Sybase.PowerBuilder.PBUnboundedArray) this.status_types_det.Clone();
			clone.ws_status = this.ws_status;
			clone.ws_message = this.ws_message;
			return clone;
		}

		/// <summary>
		/// Shows the same two-shape behaviour as the other structures, but with its own slot order
		/// for the flattened form.
		/// </summary>
		public static explicit operator c__status_types_list(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__status_types_list newValue = new global::c__status_types_list();
				// Position 1 holds the nested array, and positions 2 and 3 hold the status and
				// message. An any-array laid out like the other list structures, with the status
				// first, does not match this mapping.
				newValue.status_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)array[1];
				newValue.ws_status = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)array[2]);
				newValue.ws_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[3]);
				return newValue;
			}
			else
			{
				return (global::c__status_types_list) v.Value;
			}
		}

		/// <summary>
		/// Adds the nested array first, which gives the slots status_types_det, ws_status and
		/// ws_message in the order the explicit operator reads them back.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.status_types_det));
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
			return array;
		}
	}

	/// <summary>
	/// Has no field for status_types_det, so only ws_status and ws_message pass through this flat
	/// struct.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__status_types_list_ansi
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// The status types array is not copied into the struct.
		/// </summary>
		public static implicit operator c__status_types_list_ansi(global::c__status_types_list other)
		{
			c__status_types_list_ansi ret = new c__status_types_list_ansi();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// The new list structure keeps the array created by its field initializer, so status types
		/// held before the round trip are not restored.
		/// </summary>
		public static implicit operator global::c__status_types_list(c__status_types_list_ansi other)
		{
			global::c__status_types_list ret = new global::c__status_types_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	
	}

	/// <summary>
	/// This is the Unicode variant of the status types list struct, and it also leaves out the
	/// nested array.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__status_types_list_unicode
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// Copies only the status and message into the Unicode struct.
		/// </summary>
		public static implicit operator c__status_types_list_unicode(global::c__status_types_list other)
		{
			c__status_types_list_unicode ret = new c__status_types_list_unicode();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// Returns a new list structure whose status_types_det is the initializer's array, not one
		/// taken from this struct.
		/// </summary>
		public static implicit operator global::c__status_types_list(c__status_types_list_unicode other)
		{
			global::c__status_types_list ret = new global::c__status_types_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	}

	/// <summary>
	/// Pairs a document title with a document path; this is the element type of the letters list
	/// structure below.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("std_letters", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__std_letters : Sybase.PowerBuilder.PBStructure
	{
		public Sybase.PowerBuilder.PBString document_title = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString document_path = Sybase.PowerBuilder.PBString.DefaultValue;
		/// <summary>
		/// Both fields are string wrappers, so Clone only reassigns them after base.Clone.
		/// </summary>
		public override object Clone()
		{
			global::c__std_letters clone = (global::c__std_letters) base.Clone();
			clone.document_title = this.document_title;
			clone.document_path = this.document_path;
			return clone;
		}

		/// <summary>
		/// Reads a flattened two-slot array or casts a held instance; a null Value returns null
		/// through the cast.
		/// </summary>
		public static explicit operator c__std_letters(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__std_letters newValue = new global::c__std_letters();
				// Slot 1 is the title and slot 2 the path, matching the order in which
				// ToUnboundedAnyArray adds them.
				newValue.document_title = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
				newValue.document_path = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
				return newValue;
			}
			else
			{
				return (global::c__std_letters) v.Value;
			}
		}

		/// <summary>
		/// Adds document_title and then document_path, so the title lands in slot 1 and the path in
		/// slot 2.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.document_title));
			array.Add(new Sybase.PowerBuilder.PBAny(this.document_path));
			return array;
		}
	}

	/// <summary>
	/// Holds both strings under the default ANSI marshalling with Pack=1.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__std_letters_ansi
	{
		public string document_title;
		public string document_path;

		/// <summary>
		/// Copies the title and path as plain .NET strings.
		/// </summary>
		public static implicit operator c__std_letters_ansi(global::c__std_letters other)
		{
			c__std_letters_ansi ret = new c__std_letters_ansi();
			ret.document_title = (string)other.document_title;
			ret.document_path = (string)other.document_path;
			return ret;
		}
		/// <summary>
		/// Wraps the title and path back into PowerBuilder strings on a new letters structure.
		/// </summary>
		public static implicit operator global::c__std_letters(c__std_letters_ansi other)
		{
			global::c__std_letters ret = new global::c__std_letters();
			ret.document_title = (Sybase.PowerBuilder.PBString) other.document_title;
			ret.document_path = (Sybase.PowerBuilder.PBString) other.document_path;
			return ret;
		}
	
	}

	/// <summary>
	/// This is the Unicode twin of the letters struct; the fields and conversions are the same.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__std_letters_unicode
	{
		public string document_title;
		public string document_path;

		/// <summary>
		/// Copies both fields, so the two struct variants differ only in string encoding.
		/// </summary>
		public static implicit operator c__std_letters_unicode(global::c__std_letters other)
		{
			c__std_letters_unicode ret = new c__std_letters_unicode();
			ret.document_title = (string)other.document_title;
			ret.document_path = (string)other.document_path;
			return ret;
		}
		/// <summary>
		/// Rebuilds a letters structure from the two Unicode string fields.
		/// </summary>
		public static implicit operator global::c__std_letters(c__std_letters_unicode other)
		{
			global::c__std_letters ret = new global::c__std_letters();
			ret.document_title = (Sybase.PowerBuilder.PBString) other.document_title;
			ret.document_path = (Sybase.PowerBuilder.PBString) other.document_path;
			return ret;
		}
	}

	/// <summary>
	/// Holds a status, a message and an array named list whose elements are the letters structure;
	/// it is flattened in that order.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("std_letters_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__std_letters_list : Sybase.PowerBuilder.PBStructure
	{
		public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;

		public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

		/// <summary>
		/// The element type named here and in the constructor argument must stay the same for the
		/// array to hold letters structures.
		/// </summary>
		[Sybase.PowerBuilder.PBArray(typeof(global::c__std_letters))]
		public Sybase.PowerBuilder.PBUnboundedArray list = new Sybase.PowerBuilder.PBUnboundedArray(typeof(global::c__std_letters));
		/// <summary>
		/// Clones list so that the copy holds the array's own Clone result, while the status and
		/// message wrappers are reassigned as they are.
		/// </summary>
		public override object Clone()
		{
			global::c__std_letters_list clone = (global::c__std_letters_list) base.Clone();
			clone.ws_status = this.ws_status;
			clone.ws_message = this.ws_message;
			clone.list = (Sybase.PowerBuilder.PBUnboundedArray) this.list.Clone();
			return clone;
		}

		/// <summary>
		/// Reads the flattened form by position or casts a held instance, using the same null and
		/// type rules as the other structures.
		/// </summary>
		public static explicit operator c__std_letters_list(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__std_letters_list newValue = new global::c__std_letters_list();
				// Slots 1 and 2 are ws_status and ws_message and slot 3 is the letters array,
				// matching ToUnboundedAnyArray below.
				newValue.ws_status = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBAny)array[1]);
				newValue.ws_message = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
				newValue.list = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBAny)array[3];
				return newValue;
			}
			else
			{
				return (global::c__std_letters_list) v.Value;
			}
		}

		/// <summary>
		/// Writes the status, the message and then the list, giving the three-slot layout that the
		/// explicit operator expects.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
			array.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
			array.Add(new Sybase.PowerBuilder.PBAny(this.list));
			return array;
		}
	}

	/// <summary>
	/// This flat counterpart has no field for list, so letters do not pass through it.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__std_letters_list_ansi
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// Only the status and message are copied, and the letters array is left behind.
		/// </summary>
		public static implicit operator c__std_letters_list_ansi(global::c__std_letters_list other)
		{
			c__std_letters_list_ansi ret = new c__std_letters_list_ansi();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// The new structure's list is the array created by its field initializer, so letters held
		/// before conversion are not restored.
		/// </summary>
		public static implicit operator global::c__std_letters_list(c__std_letters_list_ansi other)
		{
			global::c__std_letters_list ret = new global::c__std_letters_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	
	}

	/// <summary>
	/// This is the Unicode variant of the letters list struct and likewise omits the nested array.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__std_letters_list_unicode
	{
		public int ws_status;
		public string ws_message;

		/// <summary>
		/// Copies the status and message only.
		/// </summary>
		public static implicit operator c__std_letters_list_unicode(global::c__std_letters_list other)
		{
			c__std_letters_list_unicode ret = new c__std_letters_list_unicode();
			ret.ws_status = (int)other.ws_status;
			ret.ws_message = (string)other.ws_message;
			return ret;
		}
		/// <summary>
		/// Returns a new letters list structure whose list comes from its own initializer.
		/// </summary>
		public static implicit operator global::c__std_letters_list(c__std_letters_list_unicode other)
		{
			global::c__std_letters_list ret = new global::c__std_letters_list();
			ret.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
			ret.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
			return ret;
		}
	}

	/// <summary>
	/// Pairs a street code with a street name, both held as PowerBuilder strings.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("street_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__street_details : Sybase.PowerBuilder.PBStructure
	{
		public Sybase.PowerBuilder.PBString street_code = Sybase.PowerBuilder.PBString.DefaultValue;

		public Sybase.PowerBuilder.PBString street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		/// <summary>
		/// Both fields are string wrappers, so Clone reassigns them directly after base.Clone.
		/// </summary>
		public override object Clone()
		{
			global::c__street_details clone = (global::c__street_details) base.Clone();
			clone.street_code = this.street_code;
			clone.street_name = this.street_name;
			return clone;
		}

		/// <summary>
		/// Reads a two-slot flattened array or casts a held instance; a non-array Value of another
		/// type makes the cast throw.
		/// </summary>
		public static explicit operator c__street_details(Sybase.PowerBuilder.PBAny v)
		{
			if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
			{
				Sybase.PowerBuilder.PBUnboundedArray array = (Sybase.PowerBuilder.PBUnboundedArray) v;
				global::c__street_details newValue = new global::c__street_details();
				// Slot 1 is street_code and slot 2 is street_name, the order in which
				// ToUnboundedAnyArray writes them.
				newValue.street_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[1]);
				newValue.street_name = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBAny)array[2]);
				return newValue;
			}
			else
			{
				// This is the direct cast path for a PBAny that already holds a street structure.
				return (global::c__street_details) v.Value;
			}
		}

		/// <summary>
		/// Adds the code and then the name, so the resulting any-array has exactly two slots in
		/// that order.
		/// </summary>
		public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
			array.Add(new Sybase.PowerBuilder.PBAny(this.street_code));
			array.Add(new Sybase.PowerBuilder.PBAny(this.street_name));
			return array;
		}
	}

	/// <summary>
	/// Holds both strings under the default ANSI marshalling and sequential packed layout.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
	public struct c__street_details_ansi
	{
		public string street_code;
		public string street_name;

		/// <summary>
		/// Copies the code and name as plain .NET strings.
		/// </summary>
		public static implicit operator c__street_details_ansi(global::c__street_details other)
		{
			c__street_details_ansi ret = new c__street_details_ansi();
			ret.street_code = (string)other.street_code;
			ret.street_name = (string)other.street_name;
			return ret;
		}
		/// <summary>
		/// Wraps both values back into PowerBuilder strings on a new street structure.
		/// </summary>
		public static implicit operator global::c__street_details(c__street_details_ansi other)
		{
			global::c__street_details ret = new global::c__street_details();
			ret.street_code = (Sybase.PowerBuilder.PBString) other.street_code;
			ret.street_name = (Sybase.PowerBuilder.PBString) other.street_name;
			return ret;
		}
	
	}

	/// <summary>
	/// This is the Unicode twin of the street struct; only the string marshalling differs.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
	public struct c__street_details_unicode
	{
		public string street_code;
		public string street_name;

		/// <summary>
		/// Copies both street fields for Unicode marshalling.
		/// </summary>
		public static implicit operator c__street_details_unicode(global::c__street_details other)
		{
			c__street_details_unicode ret = new c__street_details_unicode();
			ret.street_code = (string)other.street_code;
			ret.street_name = (string)other.street_name;
			return ret;
		}
		/// <summary>
		/// Rebuilds a street structure from the two Unicode string fields.
		/// </summary>
		public static implicit operator global::c__street_details(c__street_details_unicode other)
		{
			global::c__street_details ret = new global::c__street_details();
			ret.street_code = (Sybase.PowerBuilder.PBString) other.street_code;
			ret.street_name = (Sybase.PowerBuilder.PBString) other.street_name;
			return ret;
		}
	}
