/*
 * Extends the twenty-field record of c__udf_details with act_udfs, an unbounded array of
 * c__udf_details placed between action_required_code and showtext_inline, and moves it between
 * typed and positional PBAny form. ToUnboundedAnyArray emits twenty-one entries, with the whole
 * nested array as a single entry at position 19. The explicit conversion from PBAny reads it back
 * from that same slot, so showtext_inline and show_text sit one position higher than in
 * c__udf_details. Clone assigns each scalar field and gives the copy the result of the array's own
 * Clone.
 */
using Sybase.PowerBuilder;

	/// <summary>
	/// The attribute ties this class to the structure name udf_details_v5, separate from the
	/// udf_details name that c__udf_details uses.
	/// </summary>
	[PBGroup("udf_details_v5",PBGroupType.Structure,@"c:\devt\merit\belnenor\talrotec.pbl")]
	public class c__udf_details_v5 : PBStructure
	{
		public PBLong udf_number = PBLong.DefaultValue;
		public PBLong udf_order = PBLong.DefaultValue;
		public PBString udf_name = PBString.DefaultValue;
		public PBString udf_type = PBString.DefaultValue;
		public PBString udf_looktype = PBString.DefaultValue;
		public PBLong udf_depends = PBLong.DefaultValue;
		public PBString udf_op_code = PBString.DefaultValue;
		public PBString udf_dep_value = PBString.DefaultValue;
		public PBLong udf_fld_size = PBLong.DefaultValue;
		public PBString udf_mandatory_ind = PBString.DefaultValue;
		public PBString udf_active_ind = PBString.DefaultValue;
		public PBString udf_action_reqd = PBString.DefaultValue;
		public PBString udf_action_comp = PBString.DefaultValue;
		public PBLong udf_action_id = PBLong.DefaultValue;
		public PBString udf_data = PBString.DefaultValue;
		public PBString udf_level = PBString.DefaultValue;
		public PBString action_required = PBString.DefaultValue;
		public PBString action_required_code = PBString.DefaultValue;
		/// <summary>
		/// PBArray records the element type for the framework. The initializer gives every new
		/// instance an empty array of c__udf_details, so the field is not null before a conversion
		/// or Clone replaces it.
		/// </summary>
		[PBArray(typeof(c__udf_details))]
		public PBUnboundedArray act_udfs = new PBUnboundedArray(typeof(c__udf_details));
		public PBString showtext_inline = PBString.DefaultValue;
		public PBString show_text = PBString.DefaultValue;

		public c__udf_details_v5 ()
		{
		}

		/// <summary>
		/// After base.Clone builds the copy, the scalar fields are assigned straight across; only
		/// act_udfs is treated differently.
		/// </summary>
		public override object Clone ()
		{
			c__udf_details_v5 result = (c__udf_details_v5) base.Clone ();
			result.udf_number = this.udf_number;
			result.udf_order = this.udf_order;
			result.udf_name = this.udf_name;
			result.udf_type = this.udf_type;
			result.udf_looktype = this.udf_looktype;
			result.udf_depends = this.udf_depends;
			result.udf_op_code = this.udf_op_code;
			result.udf_dep_value = this.udf_dep_value;
			result.udf_fld_size = this.udf_fld_size;
			result.udf_mandatory_ind = this.udf_mandatory_ind;
			result.udf_active_ind = this.udf_active_ind;
			result.udf_action_reqd = this.udf_action_reqd;
			result.udf_action_comp = this.udf_action_comp;
			result.udf_action_id = this.udf_action_id;
			result.udf_data = this.udf_data;
			result.udf_level = this.udf_level;
			result.action_required = this.action_required;
			result.action_required_code = this.action_required_code;
			// Uses the array's own Clone instead of assigning the field, so the copy receives
			// whatever that method returns rather than this instance's array reference.
			result.act_udfs = (PBUnboundedArray) (this.act_udfs).Clone();
			result.showtext_inline = this.showtext_inline;
			result.show_text = this.show_text;
			return result;
		}

		/// <summary>
		/// A PBAny that holds an unbounded array is read positionally with 1-based indices 1 to 21.
		/// Any other content is cast straight to c__udf_details_v5.
		/// </summary>
		public static explicit operator c__udf_details_v5 (PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray) (PBArray) v;
				c__udf_details_v5 item = new c__udf_details_v5();
				item.udf_number = (PBLong) (PBAny) array[1];
				item.udf_order = (PBLong) (PBAny) array[2];
				item.udf_name = (PBString) (PBAny) array[3];
				item.udf_type = (PBString) (PBAny) array[4];
				item.udf_looktype = (PBString) (PBAny) array[5];
				item.udf_depends = (PBLong) (PBAny) array[6];
				item.udf_op_code = (PBString) (PBAny) array[7];
				item.udf_dep_value = (PBString) (PBAny) array[8];
				item.udf_fld_size = (PBLong) (PBAny) array[9];
				item.udf_mandatory_ind = (PBString) (PBAny) array[10];
				item.udf_active_ind = (PBString) (PBAny) array[11];
				item.udf_action_reqd = (PBString) (PBAny) array[12];
				item.udf_action_comp = (PBString) (PBAny) array[13];
				item.udf_action_id = (PBLong) (PBAny) array[14];
				item.udf_data = (PBString) (PBAny) array[15];
				item.udf_level = (PBString) (PBAny) array[16];
				item.action_required = (PBString) (PBAny) array[17];
				item.action_required_code = (PBString) (PBAny) array[18];
				// Slot 19 holds the nested array as one value, so it is unwrapped through PBAny
				// and PBArray into PBUnboundedArray. The rows are taken as stored and are not
				// converted one by one here.
				item.act_udfs = (PBUnboundedArray) (PBArray) (PBAny) array[19];
				// Because of the act_udfs slot, showtext_inline and show_text are at 20 and 21
				// here, one later than in c__udf_details.
				item.showtext_inline = (PBString) (PBAny) array[20];
				item.show_text = (PBString) (PBAny) array[21];
				return item;
			}
			else
				return (c__udf_details_v5) v.Value;
		}

		/// <summary>
		/// Emits twenty-one entries in declaration order. act_udfs is wrapped whole as the entry at
		/// position 19, not flattened, which is the shape the conversion from PBAny expects.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray ()
		{
			PBUnboundedAnyArray result = new PBUnboundedAnyArray ();
			result.Add (new PBAny (this.udf_number));
			result.Add (new PBAny (this.udf_order));
			result.Add (new PBAny (this.udf_name));
			result.Add (new PBAny (this.udf_type));
			result.Add (new PBAny (this.udf_looktype));
			result.Add (new PBAny (this.udf_depends));
			result.Add (new PBAny (this.udf_op_code));
			result.Add (new PBAny (this.udf_dep_value));
			result.Add (new PBAny (this.udf_fld_size));
			result.Add (new PBAny (this.udf_mandatory_ind));
			result.Add (new PBAny (this.udf_active_ind));
			result.Add (new PBAny (this.udf_action_reqd));
			result.Add (new PBAny (this.udf_action_comp));
			result.Add (new PBAny (this.udf_action_id));
			result.Add (new PBAny (this.udf_data));
			result.Add (new PBAny (this.udf_level));
			result.Add (new PBAny (this.action_required));
			result.Add (new PBAny (this.action_required_code));
			result.Add (new PBAny (this.act_udfs));
			result.Add (new PBAny (this.showtext_inline));
			result.Add (new PBAny (this.show_text));
			return result;
		}

	}
