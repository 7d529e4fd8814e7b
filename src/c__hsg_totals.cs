using Sybase.PowerBuilder;

/// <summary>
/// The action and request counts (received, due, completed) of one day or hour of the home screen
/// graph, an element of c__homescrn_graph.tot_dayofmonth and tot_hrofday.
/// </summary>
[PBGroup("hsg_totals", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl", null)]
public class c__hsg_totals : PBStructure {
	public PBLong act_rcvd_cnt = PBLong.DefaultValue;

	public PBLong act_due_cnt = PBLong.DefaultValue;

	public PBLong act_comp_cnt = PBLong.DefaultValue;

	public PBLong req_rcvd_cnt = PBLong.DefaultValue;

	public PBLong req_due_cnt = PBLong.DefaultValue;

	public PBLong req_comp_cnt = PBLong.DefaultValue;

	public PBDateTime yaxis_date = PBDateTime.DefaultValue;

	public c__hsg_totals() {
	}

	public override object Clone() {
		c__hsg_totals o = (c__hsg_totals)base.Clone();
		o.act_rcvd_cnt = this.act_rcvd_cnt;
		o.act_due_cnt = this.act_due_cnt;
		o.act_comp_cnt = this.act_comp_cnt;
		o.req_rcvd_cnt = this.req_rcvd_cnt;
		o.req_due_cnt = this.req_due_cnt;
		o.req_comp_cnt = this.req_comp_cnt;
		o.yaxis_date = this.yaxis_date;
		return o;
	}

	public static explicit operator c__hsg_totals(PBAny v) {
		// A bare array is read back by position, in the order ToUnboundedAnyArray writes it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray o = (PBUnboundedArray)(PBArray)v;
			c__hsg_totals r = new c__hsg_totals();
			r.act_rcvd_cnt = (PBLong)(PBAny)o[1];
			r.act_due_cnt = (PBLong)(PBAny)o[2];
			r.act_comp_cnt = (PBLong)(PBAny)o[3];
			r.req_rcvd_cnt = (PBLong)(PBAny)o[4];
			r.req_due_cnt = (PBLong)(PBAny)o[5];
			r.req_comp_cnt = (PBLong)(PBAny)o[6];
			r.yaxis_date = (PBDateTime)(PBAny)o[7];
			return r;
		}
		else
			return (c__hsg_totals)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(act_rcvd_cnt));
		arr.Add(new PBAny(act_due_cnt));
		arr.Add(new PBAny(act_comp_cnt));
		arr.Add(new PBAny(req_rcvd_cnt));
		arr.Add(new PBAny(req_due_cnt));
		arr.Add(new PBAny(req_comp_cnt));
		arr.Add(new PBAny(yaxis_date));
		return arr;
	}
}
