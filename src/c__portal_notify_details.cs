/*
 * Defines the PB-typed structure for one notification entry, plus ANSI and Unicode native-layout
 * mirrors. The class holds nine scalar fields and two unbounded string arrays. Clone gives the
 * copy its own array objects by cloning each array. The PBAny conversion either reads an unbounded
 * array in field order or casts a boxed instance, and ToUnboundedAnyArray writes the same eleven
 * positions. The mirrors carry only the nine scalar fields, so converting to a mirror drops
 * doc_path and attach_desc, and converting back yields the arrays that the field initialisers
 * create.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroupAttribute("portal_notify_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_notify_details : PBStructure
	{
		#region auto attributes
		/// <summary>
		/// Times are held as PBDateTime here and as System.DateTime in the mirrors.
		/// </summary>
		public PBDateTime note_datetime = PBDateTime.DefaultValue;
		public PBString in_out = PBString.DefaultValue;
		public PBString description = PBString.DefaultValue;
		public PBString comment_txt = PBString.DefaultValue;
		public PBLong key_id = PBLong.DefaultValue;
		public PBString notify_type = PBString.DefaultValue;
		public PBString sender = PBString.DefaultValue;
		public PBString reason = PBString.DefaultValue;
		public PBString created_from = PBString.DefaultValue;
		/// <summary>
		/// Each new object starts with its own array instance from this initialiser.
		/// </summary>
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray doc_path = new PBUnboundedStringArray();
		[PBArray(typeof(PBString))]
		public PBUnboundedStringArray attach_desc = new PBUnboundedStringArray();
		#endregion

		#region constructor
		public c__portal_notify_details()
		{
		}
		#endregion

		#region public functions

		/// <summary>
		/// Scalar fields are reassigned from this object. Each array is replaced by its own Clone,
		/// so the copy holds a separate array object rather than the original's reference.
		/// </summary>
		public override object Clone()
		{
			c__portal_notify_details other = (c__portal_notify_details)base.Clone();
			other.note_datetime = this.note_datetime;
			other.in_out = this.in_out;
			other.description = this.description;
			other.comment_txt = this.comment_txt;
			other.key_id = this.key_id;
			other.notify_type = this.notify_type;
			other.sender = this.sender;
			other.reason = this.reason;
			other.created_from = this.created_from;
			other.doc_path = (PBUnboundedStringArray)doc_path.Clone();
			other.attach_desc = (PBUnboundedStringArray)attach_desc.Clone();
			return other;
		}

		/// <summary>
		/// Positions 1 to 9 map to the scalar fields and positions 10 and 11 to the arrays. The
		/// arrays need a PBArray step before the cast to PBUnboundedStringArray. Input that is not
		/// an array is cast straight to this type, which throws InvalidCastException if it is
		/// neither this type nor null.
		/// </summary>
		public static explicit operator  c__portal_notify_details(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__portal_notify_details structure = new c__portal_notify_details();
				structure.note_datetime = (PBDateTime)(PBAny)array[1];
				structure.in_out = (PBString)(PBAny)array[2];
				structure.description = (PBString)(PBAny)array[3];
				structure.comment_txt = (PBString)(PBAny)array[4];
				structure.key_id = (PBLong)(PBAny)array[5];
				structure.notify_type = (PBString)(PBAny)array[6];
				structure.sender = (PBString)(PBAny)array[7];
				structure.reason = (PBString)(PBAny)array[8];
				structure.created_from = (PBString)(PBAny)array[9];
				structure.doc_path = (PBUnboundedStringArray)(PBArray)(PBAny)array[10];
				structure.attach_desc = (PBUnboundedStringArray)(PBArray)(PBAny)array[11];
				return structure;
			}
			else
				return (c__portal_notify_details)v.Value;
		}
		/// <summary>
		/// Writes eleven entries in the order the PBAny conversion reads them, each array boxed
		/// whole as a single entry.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.note_datetime));
			arr.Add(new PBAny(this.in_out));
			arr.Add(new PBAny(this.description));
			arr.Add(new PBAny(this.comment_txt));
			arr.Add(new PBAny(this.key_id));
			arr.Add(new PBAny(this.notify_type));
			arr.Add(new PBAny(this.sender));
			arr.Add(new PBAny(this.reason));
			arr.Add(new PBAny(this.created_from));
			arr.Add(new PBAny(this.doc_path));
			arr.Add(new PBAny(this.attach_desc));
			return arr;
		}
		#endregion
	}

	/// <summary>
	/// Mirror with the default ANSI charset, packed to one byte. It has no fields for doc_path or
	/// attach_desc.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__portal_notify_details_ansi
	{
		public DateTime note_datetime;
		public string in_out;
		public string description;
		public string comment_txt;
		/// <summary>
		/// key_id travels as a 32-bit int.
		/// </summary>
		public int key_id;
		public string notify_type;
		public string sender;
		public string reason;
		public string created_from;
		/// <summary>
		/// Copies the scalar fields only; whatever doc_path and attach_desc hold is not carried
		/// across.
		/// </summary>
		public static implicit operator c__portal_notify_details_ansi(c__portal_notify_details other)
		{
			return new c__portal_notify_details_ansi(){note_datetime = (DateTime) other.note_datetime
							, in_out = (string) other.in_out
							, description = (string) other.description
							, comment_txt = (string) other.comment_txt
							, key_id = (int) other.key_id
							, notify_type = (string) other.notify_type
							, sender = (string) other.sender
							, reason = (string) other.reason
							, created_from = (string) other.created_from
							};
		}
		
		/// <summary>
		/// The new structure's arrays stay as its initialisers made them, so a round trip through
		/// this struct loses any document paths and attachment descriptions.
		/// </summary>
		public static implicit operator c__portal_notify_details(c__portal_notify_details_ansi other)
		{
			c__portal_notify_details a = new c__portal_notify_details();
			a.note_datetime = (PBDateTime) other.note_datetime;
			a.in_out = (PBString) other.in_out;
			a.description = (PBString) other.description;
			a.comment_txt = (PBString) other.comment_txt;
			a.key_id = (PBLong) other.key_id;
			a.notify_type = (PBString) other.notify_type;
			a.sender = (PBString) other.sender;
			a.reason = (PBString) other.reason;
			a.created_from = (PBString) other.created_from;
			return a;
		}
	}

	/// <summary>
	/// Unicode counterpart with the same nine fields, with strings marshalled as UTF-16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct c__portal_notify_details_unicode
	{
		public DateTime note_datetime;
		public string in_out;
		public string description;
		public string comment_txt;
		public int key_id;
		public string notify_type;
		public string sender;
		public string reason;
		public string created_from;
		public static implicit operator c__portal_notify_details_unicode(c__portal_notify_details other)
		{
			return new c__portal_notify_details_unicode(){note_datetime = (DateTime) other.note_datetime
							, in_out = (string) other.in_out
							, description = (string) other.description
							, comment_txt = (string) other.comment_txt
							, key_id = (int) other.key_id
							, notify_type = (string) other.notify_type
							, sender = (string) other.sender
							, reason = (string) other.reason
							, created_from = (string) other.created_from
							};
		}
		
		/// <summary>
		/// Like the ANSI conversion, the result has arrays from its own initialisers rather than
		/// any from the native side.
		/// </summary>
		public static implicit operator c__portal_notify_details(c__portal_notify_details_unicode other)
		{
			c__portal_notify_details a = new c__portal_notify_details();
			a.note_datetime = (PBDateTime) other.note_datetime;
			a.in_out = (PBString) other.in_out;
			a.description = (PBString) other.description;
			a.comment_txt = (PBString) other.comment_txt;
			a.key_id = (PBLong) other.key_id;
			a.notify_type = (PBString) other.notify_type;
			a.sender = (PBString) other.sender;
			a.reason = (PBString) other.reason;
			a.created_from = (PBString) other.created_from;
			return a;
		}
	}
