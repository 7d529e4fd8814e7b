/*
 * Defines a list result that holds an array of issue detail records together with a message string
 * and a status number. The class clones its array separately and converts to and from a
 * three-element positional any-array. The two marshalling structs carry only the message and the
 * status.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;
	[PBGroup("portal_issue_list", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__portal_issue_list : PBStructure {

		/// <summary>
		/// The element type is fixed to c__portal_issue_det both by the attribute and by the
		/// constructor argument.
		/// </summary>
		[PBArray(typeof(c__portal_issue_det))]
		public PBUnboundedArray issues = new PBUnboundedArray(typeof(c__portal_issue_det));
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;

		public override object Clone() {
			 
			c__portal_issue_list cloned = (c__portal_issue_list)base.Clone();
			// The array is cloned through its own Clone rather than assigned, so the copy does not
			// share the original's array object, and adding or removing issues on one leaves the
			// other unchanged.
			cloned.issues = (PBUnboundedArray)this.issues.Clone();
			cloned.ws_message = this.ws_message;
			cloned.ws_status = this.ws_status;
			return cloned;
		}
		public static explicit operator c__portal_issue_list(PBAny v) {
		 	 if (v.Value is PBUnboundedArray) {
			 	 PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				 c__portal_issue_list result = new c__portal_issue_list();
		 		 // Position 1 holds the whole nested issue array as a single element; it is taken
		 		 // as one array, not converted element by element.
		 		 result.issues = (PBUnboundedArray)(PBArray)array[1];
		 		 result.ws_message = (PBString)array[2];
		 		 result.ws_status = (PBLong)array[3];
				 return result;
			 } else 
				 return (c__portal_issue_list)v.Value; 
		}
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(issues));
			ret.Add(new PBAny(ws_message));
			ret.Add(new PBAny(ws_status));
			return ret;
		}

	}
	
	/// <summary>
	/// Has no field for issues. Converting a list to this struct drops them, and converting back
	/// yields a list holding only the issues array its field initializer creates.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__portal_issue_list_unicode {
			[MarshalAs(UnmanagedType.LPWStr)]
		public string ws_message;
		public Int32 ws_status;
		public static implicit operator c__portal_issue_list_unicode(c__portal_issue_list other) {
			return new c__portal_issue_list_unicode() { ws_message = (string)other.ws_message, ws_status = (Int32)other.ws_status};
		}
		public static implicit operator c__portal_issue_list(c__portal_issue_list_unicode other) {
            c__portal_issue_list result = new c__portal_issue_list();
            result.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
            result.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
            return result;
		}
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
	public struct c__portal_issue_list_ansi {
		public string ws_message;
		public Int32 ws_status;
		
		public static implicit operator c__portal_issue_list_ansi(c__portal_issue_list other) {
			return new c__portal_issue_list_ansi() { ws_message = (string)other.ws_message, ws_status = (Int32)other.ws_status};
		}

		public static implicit operator c__portal_issue_list(c__portal_issue_list_ansi other) {
            return new c__portal_issue_list() {ws_message = (Sybase.PowerBuilder.PBString)other.ws_message, ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status};
		}
	}
