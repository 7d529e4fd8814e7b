/*
 * Holds the per-object state of c__nvo_workflow, a nonvisual object built on the
 * Sybase.PowerBuilder runtime. It has four kinds of state: long scalars and unbounded long arrays,
 * a large set of PBInt scalars, strings and unbounded string arrays, and OLE object references.
 * Every value starts empty: zero, "", false, null, or an array with no elements. The constructor
 * only calls _init, and it does so after all of these initializers have run. Any code on this
 * object reads and writes these fields directly, so a value set by one call stays for the next
 * call on the same object.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_workflow : PBNonVisualObject
{
	/// <summary>
	/// Every field is marked VariableTypeKind.Instance, so each c__nvo_workflow object holds its own
	/// copy and nothing is shared between objects.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_request = 0;

	/// <summary>
	/// PBUnboundedLongArray starts with no elements. Under PowerBuilder rules an unbounded array is
	/// indexed from 1 and grows when a value is assigned past its current upper bound. Here it is
	/// created with new rather than left null, so it can be read or extended at once.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_level = new PBUnboundedLongArray();

	/// <summary>
	/// A PBLong scalar paired by name with il_level. Nothing here links the two, so any bound
	/// between them is kept only by whatever code assigns both.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_lev_sub = 0;

	/// <summary>
	/// Unlike the prefixed families below, il_all_ord_no has no companion arrays with the same
	/// suffix.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_all_ord_no = new PBUnboundedLongArray();

	/// <summary>
	/// First member of the a family. The long arrays are il_a_ord_no, il_a_act_id, il_a_aft_no,
	/// il_a_aft_id, il_a_fkey and il_a_fpar, and the string arrays are istr_a_reqd, istr_a_offr,
	/// istr_a_final, istr_a_genflow_arr and istr_a_officer_notified. None of these sizes are tied
	/// together, so a maintainer adding or removing an element must update every member that the
	/// calling code expects to stay in step.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_ord_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_act_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_aft_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_aft_id = new PBUnboundedLongArray();

	/// <summary>
	/// il_a_fkey and il_a_fpar have no counterparts in the w, m or j families. Those two suffixes
	/// appear only with the a prefix.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_fkey = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_a_fpar = new PBUnboundedLongArray();

	/// <summary>
	/// The w family has four long arrays (ord_no, act_id, aft_no, aft_id) plus the string arrays
	/// istr_w_reqd and istr_w_offr.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_w_ord_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_w_act_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_w_aft_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_w_aft_id = new PBUnboundedLongArray();

	/// <summary>
	/// The m family has the same four long suffixes as w, plus the string arrays istr_m_reqd and
	/// istr_m_offr, and nothing else.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_m_ord_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_m_act_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_m_aft_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_m_aft_id = new PBUnboundedLongArray();

	/// <summary>
	/// The j family is the largest. It has the four common long suffixes, il_j_level and
	/// il_j_layer, and the string arrays reqd, offr, final, genflow_arr and officer_notified.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_ord_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_act_id = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_aft_no = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_aft_id = new PBUnboundedLongArray();

	/// <summary>
	/// il_j_level and il_j_layer exist only in the j family. Code that copies a j entry into
	/// another family has no field there to receive these two values.
	/// </summary>
	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_level = new PBUnboundedLongArray();

	[PBArray(typeof(PBLong))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedLongArray il_j_layer = new PBUnboundedLongArray();

	/// <summary>
	/// The scalar PBLong fields from here on are plain 32-bit values that start at 0. They keep
	/// their values between calls on the same object.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_l_sub = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_new_level = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_cur_level = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_act_id = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_this_act_id = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_ord_no = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_action_id = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_select_handle = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_fsub = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_fparent = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_r = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_g = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_b = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_unproc = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_hcolour = 0;

	/// <summary>
	/// il_oit, il_cit, il_dit, il_eit and il_sit end in "it". They share the stems o, c, d, e and s
	/// with il_oic through il_sic and with the PBInt groups below.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_oit = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_cit = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_dit = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_eit = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_sit = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_oic = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_cic = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_dic = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_eic = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_sic = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBLong il_after_pos_no = 0;

	/// <summary>
	/// The PBInt fields are 16-bit in PowerBuilder, holding -32768 to 32767, unlike the 32-bit
	/// PBLong fields above. A value such as 40000 overflows here but fits in a PBLong. There are
	/// sixty of them, in twenty r/g/b triplets over the stems oa, ca, da, ea, sa, oat, cat, dat,
	/// eat, sat, or, cr, dr, er, sr, ort, crt, drt, ert and srt.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oar = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oag = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oab = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_car = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_cag = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_cab = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_dar = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_dag = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_dab = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ear = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_eag = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_eab = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_sar = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_sag = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_sab = 0;

	/// <summary>
	/// Second group of five triplets, on the stems oat, cat, dat, eat and sat. Each stem has the
	/// same r, g and b endings as the group above.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oatr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oatg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_oatb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_catr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_catg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_catb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_datr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_datg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_datb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_eatr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_eatg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_eatb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_satr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_satg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_satb = 0;

	/// <summary>
	/// Third group of five triplets, on the stems or, cr, dr, er and sr.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_orr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_org = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_orb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_err = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_erg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_erb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srb = 0;

	/// <summary>
	/// Fourth and last PBInt group, on the stems ort, crt, drt, ert and srt. It completes the set
	/// of sixty PBInt fields.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ortr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ortg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ortb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crtr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crtg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_crtb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drtr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drtg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_drtb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ertr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ertg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_ertb = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srtr = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srtg = 0;

	[PBVariable(VariableTypeKind.Instance)]
	public PBInt ii_srtb = 0;

	/// <summary>
	/// Every scalar string starts as "" rather than null. Comparisons and concatenations against an
	/// unassigned field therefore work on an empty value.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_type_code = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_type_text = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_actn_reqd = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_officer = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_oride = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_from_sum = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_finalised = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_json = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_service = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_request = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_function = "";

	/// <summary>
	/// istr_stk_type is a string array with no prefixed family companions.
	/// </summary>
	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_stk_type = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_a_reqd = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_w_reqd = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_m_reqd = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_j_reqd = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_a_offr = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_w_offr = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_m_offr = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_j_offr = new PBUnboundedStringArray();

	/// <summary>
	/// istr_a_final and istr_j_final are the only final arrays; the w and m families have none.
	/// </summary>
	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_a_final = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_j_final = new PBUnboundedStringArray();

	/// <summary>
	/// istr_line1 through istr_line7 are seven separate scalar strings, not an array. Code cannot
	/// loop over them by index, so each one must be named to be read or set.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line1 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line2 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line3 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line4 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line5 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line6 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_line7 = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_off_code = "";

	[PBVariable(VariableTypeKind.Instance)]
	public PBString istr_flow_sum = "";

	/// <summary>
	/// genflow_arr and officer_notified string arrays exist only for the a and j prefixes.
	/// </summary>
	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_a_genflow_arr = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_j_genflow_arr = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_a_officer_notified = new PBUnboundedStringArray();

	[PBArray(typeof(PBString))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedStringArray istr_j_officer_notified = new PBUnboundedStringArray();

	/// <summary>
	/// Both boolean fields start false.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBBoolean ib_oride_ind = false;

	[PBVariable(VariableTypeKind.Instance)]
	public PBBoolean ib_udf = false;

	/// <summary>
	/// flowchart and layout start null. Any call through them before they are assigned meets a null
	/// reference.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBOleObject flowchart = null;

	[PBVariable(VariableTypeKind.Instance)]
	public PBOleObject layout = null;

	/// <summary>
	/// otab and oarr are built with PBUnboundedArray and typeof(PBOleObject), the generic array
	/// type given its element type. The long and string arrays above use their own typed array
	/// classes instead. Both arrays start empty, like the others.
	/// </summary>
	[PBArray(typeof(PBOleObject))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedArray otab = new PBUnboundedArray(typeof(PBOleObject));

	[PBArray(typeof(PBOleObject))]
	[PBVariable(VariableTypeKind.Instance)]
	public PBUnboundedArray oarr = new PBUnboundedArray(typeof(PBOleObject));

	/// <summary>
	/// ofont is a single OLE reference that starts null, like flowchart and layout.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance)]
	public PBOleObject ofont = null;

	/// <summary>
	/// The constructor takes no arguments.
	/// </summary>
	public c__nvo_workflow()
	{
		// _init runs only after every field initializer in this class has completed. Any values it
		// assigns therefore override the defaults declared above.
		_init();
	}
}
