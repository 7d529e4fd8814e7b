/*
 * Defines a PowerBuilder structure that pairs a status long, a message string and a request id
 * with an unbounded array of c__srf_udf_details entries, plus ANSI and Unicode fixed-layout
 * structs for native calls. The class converts to and from PBAny like its element type, with the
 * array carried as a single fourth element. The interop structs carry only the three scalar
 * fields, so converting through them leaves udf_dets behind.
 */
namespace ralririx {
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using PB = Sybase.PowerBuilder;

	[PB.PBGroup("srf_udf_list", PB.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__srf_udf_list : PB.PBStructure {
		public PB.PBLong ws_status = PB.PBLong.DefaultValue;
		public PB.PBString ws_message = PB.PBString.DefaultValue;
		public PB.PBLong request_id = PB.PBLong.DefaultValue;
		/// <summary>
		/// The array is created empty and typed to c__srf_udf_details, so every instance, including
		/// one built by the struct conversions, starts with no entries rather than null.
		/// </summary>
		[PB.PBArray(typeof(ralririx.c__srf_udf_details))]
		public PB.PBUnboundedArray udf_dets = new PB.PBUnboundedArray(typeof(ralririx.c__srf_udf_details));

		public override object Clone() {
			c__srf_udf_list val = (c__srf_udf_list)base.Clone();
			val.ws_status = this.ws_status;
			val.ws_message = this.ws_message;
			val.request_id = this.request_id;
			// The array is cloned rather than shared, so adding or removing entries on the clone
			// leaves the original's udf_dets untouched.
			val.udf_dets = (PB.PBUnboundedArray)this.udf_dets.Clone();
			return val;
		}

		public static explicit operator c__srf_udf_list (PB.PBAny v) {
			if (v.Value is PB.PBUnboundedArray) {
				PB.PBUnboundedArray arr = (PB.PBUnboundedArray)v;
				c__srf_udf_list val = new c__srf_udf_list();
				val.ws_status = (PB.PBLong)(PB.PBAny)arr[1];
				val.ws_message = (PB.PBString)(PB.PBAny)arr[2];
				val.request_id = (PB.PBLong)(PB.PBAny)arr[3];
				// Position 4 holds the whole detail array as one element, which is cast back to an
				// unbounded array rather than unpacked entry by entry.
				val.udf_dets = (PB.PBUnboundedArray)((PB.PBArray)(PB.PBAny)arr[4]);
				return val;
			} else {
				return (c__srf_udf_list)v.Value;
			}
		}

		public override PB.PBUnboundedAnyArray ToUnboundedAnyArray() {
			PB.PBUnboundedAnyArray arr = new PB.PBUnboundedAnyArray();
			arr.Add(new PB.PBAny(this.ws_status));
			arr.Add(new PB.PBAny(this.ws_message));
			arr.Add(new PB.PBAny(this.request_id));
			arr.Add(new PB.PBAny(this.udf_dets));
			return arr;
		}
	}

	/// <summary>
	/// Only the three scalar fields are declared; udf_dets has no counterpart here, so it is never
	/// marshalled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct c__srf_udf_list_ansi {
		public int ws_status;
		public string ws_message;
		public int request_id;

		public static implicit operator c__srf_udf_list_ansi (c__srf_udf_list other) {
			c__srf_udf_list_ansi val = new c__srf_udf_list_ansi();
			val.ws_status = (int)other.ws_status;
			val.ws_message = (string)other.ws_message;
			val.request_id = (int)other.request_id;
			return val;
		}

		/// <summary>
		/// The returned instance keeps the empty udf_dets from its initializer, so a round trip
		/// through this struct loses any detail entries.
		/// </summary>
		public static implicit operator c__srf_udf_list (c__srf_udf_list_ansi other) {
			c__srf_udf_list val = new c__srf_udf_list();
			val.ws_status = (PB.PBLong)other.ws_status;
			val.ws_message = (PB.PBString)other.ws_message;
			val.request_id = (PB.PBLong)other.request_id;
			return val;
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
	public struct c__srf_udf_list_unicode {
		public int ws_status;
		public string ws_message;
		public int request_id;

		public static implicit operator c__srf_udf_list_unicode (c__srf_udf_list other) {
			c__srf_udf_list_unicode val = new c__srf_udf_list_unicode();
			val.ws_status = (int)other.ws_status;
			val.ws_message = (string)other.ws_message;
			val.request_id = (int)other.request_id;
			return val;
		}

		/// <summary>
		/// As on the ANSI path, the result carries an empty udf_dets whatever the source held.
		/// </summary>
		public static implicit operator c__srf_udf_list (c__srf_udf_list_unicode other) {
			c__srf_udf_list val = new c__srf_udf_list();
			val.ws_status = (PB.PBLong)other.ws_status;
			val.ws_message = (PB.PBString)other.ws_message;
			val.request_id = (PB.PBLong)other.request_id;
			return val;
		}
	}
}
