	/*
	 * Defines a six-field PowerBuilder structure for a note record: four strings that name and
	 * code it, a long note number and the note text. It can be cloned, unpacked from a PBAny
	 * holding either the object or a positional array, and flattened back to such an array. Unlike
	 * the other structures here, it has no fixed-layout interop struct.
	 */
	using System.ComponentModel;
	using PB = Sybase.PowerBuilder;

	[PB.PBGroup("standard_notes_details", PB.PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__standard_notes_details : PB.PBStructure {
		public PB.PBString note_name = PB.PBString.DefaultValue;
		public PB.PBString service_code = PB.PBString.DefaultValue;
		public PB.PBString request_code = PB.PBString.DefaultValue;
		public PB.PBString function_code = PB.PBString.DefaultValue;
		public PB.PBLong note_no = PB.PBLong.DefaultValue;
		public PB.PBString note_text = PB.PBString.DefaultValue;

		/// <summary>
		/// Reassigns each of the six fields after the base copy; a new field left out here keeps
		/// its default in the clone.
		/// </summary>
		public override object Clone() {
			c__standard_notes_details val = (c__standard_notes_details)base.Clone();
			val.note_name = this.note_name;
			val.service_code = this.service_code;
			val.request_code = this.request_code;
			val.function_code = this.function_code;
			val.note_no = this.note_no;
			val.note_text = this.note_text;
			return val;
		}

		public static explicit operator c__standard_notes_details (PB.PBAny v) {
			// Array payloads are read from positions 1 to 6 in the order ToUnboundedAnyArray
			// writes them, so note_no is expected at position 5 as a long and note_text at
			// position 6.
			if (v.Value is PB.PBUnboundedArray) {
				PB.PBUnboundedArray arr = (PB.PBUnboundedArray)v;
				c__standard_notes_details val = new c__standard_notes_details();
				val.note_name = (PB.PBString)(PB.PBAny)arr[1];
				val.service_code = (PB.PBString)(PB.PBAny)arr[2];
				val.request_code = (PB.PBString)(PB.PBAny)arr[3];
				val.function_code = (PB.PBString)(PB.PBAny)arr[4];
				val.note_no = (PB.PBLong)(PB.PBAny)arr[5];
				val.note_text = (PB.PBString)(PB.PBAny)arr[6];
				return val;
			} else {
				// Otherwise the payload is cast straight to this class, which throws
				// InvalidCastException for a different type and yields null for a null payload.
				return (c__standard_notes_details)v.Value;
			}
		}

		/// <summary>
		/// Writes the fields in declaration order; keep this order in step with the explicit
		/// operator.
		/// </summary>
		public override PB.PBUnboundedAnyArray ToUnboundedAnyArray() {
			PB.PBUnboundedAnyArray arr = new PB.PBUnboundedAnyArray();
			arr.Add(new PB.PBAny(this.note_name));
			arr.Add(new PB.PBAny(this.service_code));
			arr.Add(new PB.PBAny(this.request_code));
			arr.Add(new PB.PBAny(this.function_code));
			arr.Add(new PB.PBAny(this.note_no));
			arr.Add(new PB.PBAny(this.note_text));
			return arr;
		}
	}
