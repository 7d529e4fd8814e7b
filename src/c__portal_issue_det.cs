/*
 * Defines an issue detail record and the ways it moves between representations. The PowerBuilder
 * structure class can be cloned, rebuilt from a PBAny, and flattened back to a positional
 * any-array. The PBAny may hold either a positional any-array or an instance. In the array form,
 * each field's position is its declaration order. Two value structs mirror the same twelve fields
 * for native marshalling, one with UTF-16 and one with ANSI strings, and convert implicitly both
 * ways. A field added, removed or reordered must change in the class, both array conversions and
 * both structs together, or positions and layouts stop matching.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	[PBGroup("portal_issue_det", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__portal_issue_det : PBStructure {

		public PBDateTime input_date = PBDateTime.DefaultValue;
		public PBDate due_date = PBDate.DefaultValue;
		public PBDate completed_date = PBDate.DefaultValue;
		public PBString category_desc = PBString.DefaultValue;
		public PBString description_txt = PBString.DefaultValue;
		public PBString location_txt = PBString.DefaultValue;
		/// <summary>
		/// Starts as a zero decimal built explicitly, unlike the other fields, which take their
		/// type's DefaultValue.
		/// </summary>
		public PBDecimal request_id = new PBDecimal(0m);
		public PBString reopen = PBString.DefaultValue;
		public PBString finalised_ind = PBString.DefaultValue;
		public PBString can_comment = PBString.DefaultValue;
		public PBString status_txt = PBString.DefaultValue;
		public PBLong total_comments = PBLong.DefaultValue;

		/// <summary>
		/// Starts from base.Clone() and then assigns each of the twelve fields from this instance,
		/// so the copy holds the same field values as the original.
		/// </summary>
		public override object Clone() {
			 
			c__portal_issue_det cloned = (c__portal_issue_det)base.Clone();
			cloned.input_date = this.input_date;
			cloned.due_date = this.due_date;
			cloned.completed_date = this.completed_date;
			cloned.category_desc = this.category_desc;
			cloned.description_txt = this.description_txt;
			cloned.location_txt = this.location_txt;
			cloned.request_id = this.request_id;
			cloned.reopen = this.reopen;
			cloned.finalised_ind = this.finalised_ind;
			cloned.can_comment = this.can_comment;
			cloned.status_txt = this.status_txt;
			cloned.total_comments = this.total_comments;
			return cloned;
		}
		/// <summary>
		/// Accepts two shapes. A PBAny wrapping an unbounded array is read positionally, indexes 1
		/// to 12 in field order, which is the order ToUnboundedAnyArray writes. Anything else is
		/// cast straight to this class, so a null value yields null and a value of another type
		/// throws InvalidCastException.
		/// </summary>
		public static explicit operator c__portal_issue_det(PBAny v) {
		 	 if (v.Value is PBUnboundedArray) {
			 	 // PowerBuilder arrays are 1-based, so array[1] is the first value
			 	 // ToUnboundedAnyArray added, here input_date.
			 	 PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				 c__portal_issue_det result = new c__portal_issue_det();
		 		 // Each element is cast to its field's type, so an array holding a different type
		 		 // at a position fails at that cast.
		 		 result.input_date = (PBDateTime)array[1];
		 		 result.due_date = (PBDate)array[2];
		 		 result.completed_date = (PBDate)array[3];
		 		 result.category_desc = (PBString)array[4];
		 		 result.description_txt = (PBString)array[5];
		 		 result.location_txt = (PBString)array[6];
		 		 result.request_id = (PBDecimal)array[7];
		 		 result.reopen = (PBString)array[8];
		 		 result.finalised_ind = (PBString)array[9];
		 		 result.can_comment = (PBString)array[10];
		 		 result.status_txt = (PBString)array[11];
		 		 result.total_comments = (PBLong)array[12];
				 return result;
			 } else 
				 return (c__portal_issue_det)v.Value; 
		}
		/// <summary>
		/// Wraps each field in a PBAny in declaration order, giving a twelve-element array that the
		/// explicit operator above reads back by position; for example, element 7 is request_id.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(input_date));
			ret.Add(new PBAny(due_date));
			ret.Add(new PBAny(completed_date));
			ret.Add(new PBAny(category_desc));
			ret.Add(new PBAny(description_txt));
			ret.Add(new PBAny(location_txt));
			ret.Add(new PBAny(request_id));
			ret.Add(new PBAny(reopen));
			ret.Add(new PBAny(finalised_ind));
			ret.Add(new PBAny(can_comment));
			ret.Add(new PBAny(status_txt));
			ret.Add(new PBAny(total_comments));
			return ret;
		}

	}
	
	/// <summary>
	/// Sequential, byte-packed layout that keeps the dates, the decimal and the integer inline and
	/// holds the text fields as UTF-16 string pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_issue_det_unicode {

		public DateTime input_date;
		public DateTime due_date;
		public DateTime completed_date;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string category_desc;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string description_txt;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string location_txt;
		public decimal request_id;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string reopen;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string finalised_ind;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string can_comment;
			[MarshalAs(UnmanagedType.LPWStr)]
		public string status_txt;
		public Int32 total_comments;
		/// <summary>
		/// Casts each PowerBuilder value to its .NET counterpart; the two PBDate fields become
		/// DateTime values like input_date.
		/// </summary>
		public static implicit operator c__portal_issue_det_unicode(c__portal_issue_det other) {
			return new c__portal_issue_det_unicode() { input_date = (DateTime)other.input_date, due_date = (DateTime)other.due_date, completed_date = (DateTime)other.completed_date, category_desc = (string)other.category_desc, description_txt = (string)other.description_txt, location_txt = (string)other.location_txt, request_id = (decimal)other.request_id, reopen = (string)other.reopen, finalised_ind = (string)other.finalised_ind, can_comment = (string)other.can_comment, status_txt = (string)other.status_txt, total_comments = (Int32)other.total_comments};
		}
		/// <summary>
		/// Rebuilds the class field by field. The DateTime fields go back to PBDateTime for
		/// input_date and to PBDate for due_date and completed_date, and the integer goes back to
		/// PBLong.
		/// </summary>
		public static implicit operator c__portal_issue_det(c__portal_issue_det_unicode other) {
            c__portal_issue_det result = new c__portal_issue_det();
            result.input_date = (Sybase.PowerBuilder.PBDateTime)other.input_date;
            result.due_date = (Sybase.PowerBuilder.PBDate)other.due_date;
            result.completed_date = (Sybase.PowerBuilder.PBDate)other.completed_date;
            result.category_desc = (Sybase.PowerBuilder.PBString)other.category_desc;
            result.description_txt = (Sybase.PowerBuilder.PBString)other.description_txt;
            result.location_txt = (Sybase.PowerBuilder.PBString)other.location_txt;
            result.request_id = (Sybase.PowerBuilder.PBDecimal)other.request_id;
            result.reopen = (Sybase.PowerBuilder.PBString)other.reopen;
            result.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
            result.can_comment = (Sybase.PowerBuilder.PBString)other.can_comment;
            result.status_txt = (Sybase.PowerBuilder.PBString)other.status_txt;
            result.total_comments = (Sybase.PowerBuilder.PBLong)other.total_comments;
            return result;
		}
	}
	
	/// <summary>
	/// Same fields and order as the Unicode struct; under CharSet.Ansi the unattributed strings
	/// marshal as ANSI string pointers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_issue_det_ansi {
		public DateTime input_date;
		public DateTime due_date;
		public DateTime completed_date;
		public string category_desc;
		public string description_txt;
		public string location_txt;
		public decimal request_id;
		public string reopen;
		public string finalised_ind;
		public string can_comment;
		public string status_txt;
		public Int32 total_comments;
		
		public static implicit operator c__portal_issue_det_ansi(c__portal_issue_det other) {
			return new c__portal_issue_det_ansi() { input_date = (DateTime)other.input_date, due_date = (DateTime)other.due_date, completed_date = (DateTime)other.completed_date, category_desc = (string)other.category_desc, description_txt = (string)other.description_txt, location_txt = (string)other.location_txt, request_id = (decimal)other.request_id, reopen = (string)other.reopen, finalised_ind = (string)other.finalised_ind, can_comment = (string)other.can_comment, status_txt = (string)other.status_txt, total_comments = (Int32)other.total_comments};
		}

		/// <summary>
		/// Same mapping as the Unicode reverse conversion, written as a single object initializer.
		/// </summary>
		public static implicit operator c__portal_issue_det(c__portal_issue_det_ansi other) {
            return new c__portal_issue_det() {input_date = (Sybase.PowerBuilder.PBDateTime)other.input_date, due_date = (Sybase.PowerBuilder.PBDate)other.due_date, completed_date = (Sybase.PowerBuilder.PBDate)other.completed_date, category_desc = (Sybase.PowerBuilder.PBString)other.category_desc, description_txt = (Sybase.PowerBuilder.PBString)other.description_txt, location_txt = (Sybase.PowerBuilder.PBString)other.location_txt, request_id = (Sybase.PowerBuilder.PBDecimal)other.request_id, reopen = (Sybase.PowerBuilder.PBString)other.reopen, finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind, can_comment = (Sybase.PowerBuilder.PBString)other.can_comment, status_txt = (Sybase.PowerBuilder.PBString)other.status_txt, total_comments = (Sybase.PowerBuilder.PBLong)other.total_comments};
		}
	}
