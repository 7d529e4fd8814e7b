/*
 * Defines a login record of fifteen string fields plus a status number, a validated flag and a
 * decimal id. Clone copies all eighteen fields after the base clone. The explicit PBAny conversion
 * and ToUnboundedAnyArray map the fields to and from a positional any-array in declaration order.
 * A change to the field list must be mirrored in both methods and in Clone.
 */
using Sybase.PowerBuilder;
	[PBGroup("portal_login", PBGroupType.Structure, @"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__portal_login : PBStructure {

		public PBString s_user_id = PBString.DefaultValue;
		public PBString s_password = PBString.DefaultValue;
		public PBString s_portal_id = PBString.DefaultValue;
		public PBString s_responsible_code = PBString.DefaultValue;
		public PBString s_247_url = PBString.DefaultValue;
		public PBString s_posi_url = PBString.DefaultValue;
		public PBString s_user_name = PBString.DefaultValue;
		public PBString ws_message = PBString.DefaultValue;
		public PBLong ws_status = PBLong.DefaultValue;
		public PBString s_user_type = PBString.DefaultValue;
		/// <summary>
		/// Despite the s_ prefix this is a PBBoolean; it sits at position 11 of the any-array and
		/// is read back with a PBBoolean cast.
		/// </summary>
		public PBBoolean s_validated = PBBoolean.DefaultValue;
		public PBString s_title = PBString.DefaultValue;
		public PBString s_mobile = PBString.DefaultValue;
		public PBString s_telephone = PBString.DefaultValue;
		public PBString s_customer_address = PBString.DefaultValue;
		/// <summary>
		/// Held as text here, unlike the Int32 security_question in the details input structs.
		/// </summary>
		public PBString s_security_question = PBString.DefaultValue;
		public PBString s_sec_quest_answer = PBString.DefaultValue;
		/// <summary>
		/// Starts as a zero decimal built with the two-argument constructor rather than
		/// DefaultValue; it is position 18, the last in the any-array.
		/// </summary>
		public PBDecimal s_name_id = new PBDecimal(0m, 0);

		public override object Clone() {
			 
			c__portal_login cloned = (c__portal_login)base.Clone();
			cloned.s_user_id = this.s_user_id;
			cloned.s_password = this.s_password;
			cloned.s_portal_id = this.s_portal_id;
			cloned.s_responsible_code = this.s_responsible_code;
			cloned.s_247_url = this.s_247_url;
			cloned.s_posi_url = this.s_posi_url;
			cloned.s_user_name = this.s_user_name;
			cloned.ws_message = this.ws_message;
			cloned.ws_status = this.ws_status;
			cloned.s_user_type = this.s_user_type;
			cloned.s_validated = this.s_validated;
			cloned.s_title = this.s_title;
			cloned.s_mobile = this.s_mobile;
			cloned.s_telephone = this.s_telephone;
			cloned.s_customer_address = this.s_customer_address;
			cloned.s_security_question = this.s_security_question;
			cloned.s_sec_quest_answer = this.s_sec_quest_answer;
			cloned.s_name_id = this.s_name_id;
			return cloned;
		}
		/// <summary>
		/// A PBAny wrapping an unbounded array is read by 1-based position, 1 to 18 in declaration
		/// order. Any other value is cast directly to this class, giving null for null and
		/// InvalidCastException for a different type.
		/// </summary>
		public static explicit operator c__portal_login(PBAny v) {
		 	 if (v.Value is PBUnboundedArray) {
			 	 PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				 c__portal_login result = new c__portal_login();
		 		 result.s_user_id = (PBString)array[1];
		 		 result.s_password = (PBString)array[2];
		 		 result.s_portal_id = (PBString)array[3];
		 		 result.s_responsible_code = (PBString)array[4];
		 		 result.s_247_url = (PBString)array[5];
		 		 result.s_posi_url = (PBString)array[6];
		 		 result.s_user_name = (PBString)array[7];
		 		 result.ws_message = (PBString)array[8];
		 		 // Position 9 is read with a PBLong cast, so an array holding another type there
		 		 // fails at this line.
		 		 result.ws_status = (PBLong)array[9];
		 		 result.s_user_type = (PBString)array[10];
		 		 result.s_validated = (PBBoolean)array[11];
		 		 result.s_title = (PBString)array[12];
		 		 result.s_mobile = (PBString)array[13];
		 		 result.s_telephone = (PBString)array[14];
		 		 result.s_customer_address = (PBString)array[15];
		 		 result.s_security_question = (PBString)array[16];
		 		 result.s_sec_quest_answer = (PBString)array[17];
		 		 result.s_name_id = (PBDecimal)array[18];
				 return result;
			 } else 
				 return (c__portal_login)v.Value; 
		}
		/// <summary>
		/// Appends the eighteen fields in declaration order, so index n here matches array[n] in
		/// the explicit conversion; for example, index 9 is ws_status and index 18 is s_name_id.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray() {
			PBUnboundedAnyArray ret = new PBUnboundedAnyArray();
			ret.Add(new PBAny(s_user_id));
			ret.Add(new PBAny(s_password));
			ret.Add(new PBAny(s_portal_id));
			ret.Add(new PBAny(s_responsible_code));
			ret.Add(new PBAny(s_247_url));
			ret.Add(new PBAny(s_posi_url));
			ret.Add(new PBAny(s_user_name));
			ret.Add(new PBAny(ws_message));
			ret.Add(new PBAny(ws_status));
			ret.Add(new PBAny(s_user_type));
			ret.Add(new PBAny(s_validated));
			ret.Add(new PBAny(s_title));
			ret.Add(new PBAny(s_mobile));
			ret.Add(new PBAny(s_telephone));
			ret.Add(new PBAny(s_customer_address));
			ret.Add(new PBAny(s_security_question));
			ret.Add(new PBAny(s_sec_quest_answer));
			ret.Add(new PBAny(s_name_id));
			return ret;
		}

	}
