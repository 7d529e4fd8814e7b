	/*
	 * Defines a three-field PowerBuilder structure holding a message string, a status long and an
	 * indicator string, plus two fixed-layout structs that mirror it for native calls. Values
	 * reach the class in two ways: by unpacking a PBAny, which may carry either the structure
	 * itself or the positional array built by ToUnboundedAnyArray, or by implicit conversion from
	 * the ANSI or Unicode struct. They leave it the same two ways in reverse.
	 */
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using PB = Sybase.PowerBuilder;

	[PB.PBGroup("srf_workflow", PB.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__srf_workflow : PB.PBStructure {
		public PB.PBString ws_message = PB.PBString.DefaultValue;
		public PB.PBLong ws_status = PB.PBLong.DefaultValue;
		public PB.PBString workflow_ind = PB.PBString.DefaultValue;

		/// <summary>
		/// Starts from the base copy and then reassigns the three fields so the clone carries this
		/// instance's values; a field added to the class must also be added here, or the clone
		/// keeps its default.
		/// </summary>
		public override object Clone() {
			c__srf_workflow val = (c__srf_workflow)base.Clone();
			val.ws_message = this.ws_message;
			val.ws_status = this.ws_status;
			val.workflow_ind = this.workflow_ind;
			return val;
		}

		/// <summary>
		/// Accepts either form a PBAny can hold for this structure, so callers can unpack values
		/// whether they were stored as the object or flattened to an array.
		/// </summary>
		public static explicit operator c__srf_workflow (PB.PBAny v) {
			// The array branch reads positions 1 to 3 in the same order ToUnboundedAnyArray adds
			// them, so ws_status must sit at position 2; a shorter array or a different order
			// breaks the unpacking.
			if (v.Value is PB.PBUnboundedArray) {
				PB.PBUnboundedArray arr = (PB.PBUnboundedArray)v;
				c__srf_workflow val = new c__srf_workflow();
				val.ws_message = (PB.PBString)(PB.PBAny)arr[1];
				val.ws_status = (PB.PBLong)(PB.PBAny)arr[2];
				val.workflow_ind = (PB.PBString)(PB.PBAny)arr[3];
				return val;
			} else {
				// Any other payload is cast directly, so a wrapped object of another class throws
				// InvalidCastException while a null payload comes back as null.
				return (c__srf_workflow)v.Value;
			}
		}

		/// <summary>
		/// Field order here is the contract the explicit operator reads back from, so reordering or
		/// adding a field means changing both methods.
		/// </summary>
		public override PB.PBUnboundedAnyArray ToUnboundedAnyArray() {
			PB.PBUnboundedAnyArray arr = new PB.PBUnboundedAnyArray();
			arr.Add(new PB.PBAny(this.ws_message));
			arr.Add(new PB.PBAny(this.ws_status));
			arr.Add(new PB.PBAny(this.workflow_ind));
			return arr;
		}
	}

	/// <summary>
	/// Sequential layout with Pack=1 keeps the fields in declaration order with no padding, and the
	/// default character set marshals both strings as ANSI; ws_status is a 32-bit int matching
	/// PBLong.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct c__srf_workflow_ansi {
		public string ws_message;
		public int ws_status;
		public string workflow_ind;

		/// <summary>
		/// Both conversions copy field by field, so passing a c__srf_workflow where this struct is
		/// expected, or the reverse, builds a new value each time.
		/// </summary>
		public static implicit operator c__srf_workflow_ansi (c__srf_workflow other) {
			c__srf_workflow_ansi val = new c__srf_workflow_ansi();
			val.ws_message = (string)other.ws_message;
			val.ws_status = (int)other.ws_status;
			val.workflow_ind = (string)other.workflow_ind;
			return val;
		}

		public static implicit operator c__srf_workflow (c__srf_workflow_ansi other) {
			c__srf_workflow val = new c__srf_workflow();
			val.ws_message = (PB.PBString)other.ws_message;
			val.ws_status = (PB.PBLong)other.ws_status;
			val.workflow_ind = (PB.PBString)other.workflow_ind;
			return val;
		}
	}

	/// <summary>
	/// Same layout as the ANSI struct, but CharSet.Unicode marshals ws_message and workflow_ind as
	/// UTF-16 strings; the native signature decides which of the two is used.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__srf_workflow_unicode {
		public string ws_message;
		public int ws_status;
		public string workflow_ind;

		public static implicit operator c__srf_workflow_unicode (c__srf_workflow other) {
			c__srf_workflow_unicode val = new c__srf_workflow_unicode();
			val.ws_message = (string)other.ws_message;
			val.ws_status = (int)other.ws_status;
			val.workflow_ind = (string)other.workflow_ind;
			return val;
		}

		public static implicit operator c__srf_workflow (c__srf_workflow_unicode other) {
			c__srf_workflow val = new c__srf_workflow();
			val.ws_message = (PB.PBString)other.ws_message;
			val.ws_status = (PB.PBLong)other.ws_status;
			val.workflow_ind = (PB.PBString)other.workflow_ind;
			return val;
		}
	}
