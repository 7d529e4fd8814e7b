/*
 * Defines the PB-typed structure for a property record, which nests a c__pr_assoc_details_list,
 * and an ANSI native-layout mirror of it. The class holds eight scalar fields plus the nested
 * list. Clone copies the scalars and clones the list. The PBAny conversion either reads an
 * unbounded array in field order or casts a boxed instance, and ToUnboundedAnyArray writes the
 * same nine positions. The mirror converts the nested list through c__pr_assoc_details_list_ansi
 * in both directions.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

	[PBGroupAttribute("portal_property_details", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
	public class c__portal_property_details : PBStructure
	{
		#region auto attributes
		public PBLong address_id = PBLong.DefaultValue;
		public PBLong address_ctr = PBLong.DefaultValue;
		public PBString address_txt = PBString.DefaultValue;
		public PBString active_ind = PBString.DefaultValue;
		public PBString property_no = PBString.DefaultValue;
		public PBString cd_guid = PBString.DefaultValue;
		public PBString cd_desc = PBString.DefaultValue;
		public PBString cd_status = PBString.DefaultValue;
		/// <summary>
		/// The nested list is created through the current session's CreateInstance whenever this
		/// class is constructed. That includes inside the PBAny conversion and the mirror
		/// conversion, where it is then replaced.
		/// </summary>
		public c__pr_assoc_details_list pr_assoc_details = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
		#endregion

		#region constructor
		public c__portal_property_details()
		{
		}
		#endregion

		#region public functions

		/// <summary>
		/// The nested list is cloned rather than reassigned, so the copy does not hold the
		/// original's list reference.
		/// </summary>
		public override object Clone()
		{
			c__portal_property_details other = (c__portal_property_details)base.Clone();
			other.address_id = this.address_id;
			other.address_ctr = this.address_ctr;
			other.address_txt = this.address_txt;
			other.active_ind = this.active_ind;
			other.property_no = this.property_no;
			other.cd_guid = this.cd_guid;
			other.cd_desc = this.cd_desc;
			other.cd_status = this.cd_status;
			other.pr_assoc_details = (c__pr_assoc_details_list)pr_assoc_details.Clone();
			return other;
		}

		/// <summary>
		/// Position 9 holds the nested list and is cast from PBAny to c__pr_assoc_details_list. A
		/// structure built here first gets a list from the session, then has it overwritten with
		/// this one. Input that is not an array is cast straight to this type, which throws
		/// InvalidCastException if it is neither this type nor null.
		/// </summary>
		public static explicit operator  c__portal_property_details(PBAny v)
		{
			if (v.Value is PBUnboundedArray)
			{
				PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
				c__portal_property_details structure = new c__portal_property_details();
				structure.address_id = (PBLong)(PBAny)array[1];
				structure.address_ctr = (PBLong)(PBAny)array[2];
				structure.address_txt = (PBString)(PBAny)array[3];
				structure.active_ind = (PBString)(PBAny)array[4];
				structure.property_no = (PBString)(PBAny)array[5];
				structure.cd_guid = (PBString)(PBAny)array[6];
				structure.cd_desc = (PBString)(PBAny)array[7];
				structure.cd_status = (PBString)(PBAny)array[8];
				structure.pr_assoc_details = (c__pr_assoc_details_list)(PBAny)array[9];
				return structure;
			}
			else
				return (c__portal_property_details)v.Value;
		}
		/// <summary>
		/// Writes nine entries in field order, with the nested list boxed as a single entry,
		/// matching what the PBAny conversion reads.
		/// </summary>
		public override PBUnboundedAnyArray ToUnboundedAnyArray()
		{
			PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
			arr.Add(new PBAny(this.address_id));
			arr.Add(new PBAny(this.address_ctr));
			arr.Add(new PBAny(this.address_txt));
			arr.Add(new PBAny(this.active_ind));
			arr.Add(new PBAny(this.property_no));
			arr.Add(new PBAny(this.cd_guid));
			arr.Add(new PBAny(this.cd_desc));
			arr.Add(new PBAny(this.cd_status));
			arr.Add(new PBAny(this.pr_assoc_details));
			return arr;
		}

		#endregion
	}

	/// <summary>
	/// Mirror with the default charset, packed to one byte. The nested list is embedded as its ANSI
	/// struct, so its fields sit inline in this layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct c__portal_property_details_ansi
	{
		public int address_id;
		public int address_ctr;
		public string address_txt;
		public string active_ind;
		public string property_no;
		public string cd_guid;
		public string cd_desc;
		public string cd_status;
		public c__pr_assoc_details_list_ansi pr_assoc_details;
		/// <summary>
		/// The nested list goes through an explicit cast to c__pr_assoc_details_list_ansi, so its
		/// mapping is whatever that conversion defines.
		/// </summary>
		public static implicit operator c__portal_property_details_ansi(c__portal_property_details other)
		{
			return new c__portal_property_details_ansi(){address_id = (int) other.address_id
							, address_ctr = (int) other.address_ctr
							, address_txt = (string) other.address_txt
							, active_ind = (string) other.active_ind
							, property_no = (string) other.property_no
							, cd_guid = (string) other.cd_guid
							, cd_desc = (string) other.cd_desc
							, cd_status = (string) other.cd_status
							, pr_assoc_details = (c__pr_assoc_details_list_ansi) other.pr_assoc_details
							};
		}
		
		/// <summary>
		/// Builds a new structure, whose session-created list is replaced by the one converted back
		/// from the nested ANSI struct.
		/// </summary>
		public static implicit operator c__portal_property_details(c__portal_property_details_ansi other)
		{
			c__portal_property_details a = new c__portal_property_details();
			a.address_id = (PBLong) other.address_id;
			a.address_ctr = (PBLong) other.address_ctr;
			a.address_txt = (PBString) other.address_txt;
			a.active_ind = (PBString) other.active_ind;
			a.property_no = (PBString) other.property_no;
			a.cd_guid = (PBString) other.cd_guid;
			a.cd_desc = (PBString) other.cd_desc;
			a.cd_status = (PBString) other.cd_status;
			a.pr_assoc_details = (c__pr_assoc_details_list) other.pr_assoc_details;
			return a;
		}
	}
