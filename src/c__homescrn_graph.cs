/*
 * Carries a status message and code, two fixed-size tables of totals, a title, a date string and
 * ten paired long counters, and packs them into and out of PowerBuilder Any values.
 * ToUnboundedAnyArray emits the sixteen fields in declaration order, and the explicit cast from
 * Any reads them back from the same 1-based slots, so both lists must change together. Clone
 * passes the two tables through their own Clone and assigns every other field directly.
 */
using Sybase.PowerBuilder;

[PBGroup("homescrn_graph", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__homescrn_graph : PBStructure
{
    #region Constructors

    public c__homescrn_graph()
    {
    }

    #endregion
    #region Methods

    public override object Clone()
    {
        c__homescrn_graph varCloned = (c__homescrn_graph)(base.Clone());
        varCloned.ws_message = this.ws_message;
        varCloned.ws_status = this.ws_status;
        varCloned.tot_dayofmonth = (PBBoundedArray)(this.tot_dayofmonth.Clone());
        varCloned.tot_hrofday = (PBBoundedArray)(this.tot_hrofday.Clone());
        varCloned.graph_title = this.graph_title;
        varCloned.date_used = this.date_used;
        varCloned.over_my = this.over_my;
        varCloned.over_all = this.over_all;
        varCloned.today_my = this.today_my;
        varCloned.today_all = this.today_all;
        varCloned.tmrw_my = this.tmrw_my;
        varCloned.tmrw_all = this.tmrw_all;
        varCloned.twofive_my = this.twofive_my;
        varCloned.twofive_all = this.twofive_all;
        varCloned.sixplus_my = this.sixplus_my;
        varCloned.sixplus_all = this.sixplus_all;
        return varCloned;
    }

    /// <summary>
    /// Array-shaped input is unpacked by position: slots 3 and 4 hold the two tables, 5 and 6 the
    /// title and date, and 7 through 16 the counters in my/all pairs, ending with sixplus_all at
    /// slot 16 (15+1).
    /// </summary>
    public static explicit operator c__homescrn_graph(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
          PBUnboundedArray arrCast = (PBUnboundedArray)(PBArray)v;
          c__homescrn_graph structCast = new c__homescrn_graph();
          structCast.ws_message = (PBString)(PBAny)arrCast[(0+1)];
          structCast.ws_status = (PBLong)(PBAny)arrCast[(1+1)];
          // The tables are cast to PBBoundedArray, so the packed slot must carry a bounded array
          // rather than an unbounded one.
          structCast.tot_dayofmonth = (PBBoundedArray)(PBArray)(PBAny)arrCast[(2+1)];
          structCast.tot_hrofday = (PBBoundedArray)(PBArray)(PBAny)arrCast[(3+1)];
          structCast.graph_title = (PBString)(PBAny)arrCast[(4+1)];
          structCast.date_used = (PBString)(PBAny)arrCast[(5+1)];
          structCast.over_my = (PBLong)(PBAny)arrCast[(6+1)];
          structCast.over_all = (PBLong)(PBAny)arrCast[(7+1)];
          structCast.today_my = (PBLong)(PBAny)arrCast[(8+1)];
          structCast.today_all = (PBLong)(PBAny)arrCast[(9+1)];
          structCast.tmrw_my = (PBLong)(PBAny)arrCast[(10+1)];
          structCast.tmrw_all = (PBLong)(PBAny)arrCast[(11+1)];
          structCast.twofive_my = (PBLong)(PBAny)arrCast[(12+1)];
          structCast.twofive_all = (PBLong)(PBAny)arrCast[(13+1)];
          structCast.sixplus_my = (PBLong)(PBAny)arrCast[(14+1)];
          structCast.sixplus_all = (PBLong)(PBAny)arrCast[(15+1)];
          return structCast;
        }
        else {
          // Any non-array value is cast directly; a value of another type throws
          // InvalidCastException.
          return (c__homescrn_graph)(v.Value);
        }
    }

    /// <summary>
    /// Writes sixteen entries whose order defines the slot layout that the explicit cast depends
    /// on.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(this.ws_message));
        arr.Add(new PBAny(this.ws_status));
        arr.Add(new PBAny(this.tot_dayofmonth));
        arr.Add(new PBAny(this.tot_hrofday));
        arr.Add(new PBAny(this.graph_title));
        arr.Add(new PBAny(this.date_used));
        arr.Add(new PBAny(this.over_my));
        arr.Add(new PBAny(this.over_all));
        arr.Add(new PBAny(this.today_my));
        arr.Add(new PBAny(this.today_all));
        arr.Add(new PBAny(this.tmrw_my));
        arr.Add(new PBAny(this.tmrw_all));
        arr.Add(new PBAny(this.twofive_my));
        arr.Add(new PBAny(this.twofive_all));
        arr.Add(new PBAny(this.sixplus_my));
        arr.Add(new PBAny(this.sixplus_all));

        return arr;
    }
    #endregion

    #region Properties

    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    /// <summary>
    /// Holds 31 entries indexed 1 to 31, with c__hsg_totals as the element type; the bounds appear
    /// in both the attribute and the initializer, so keep them matching.
    /// </summary>
    [PBArray(typeof(c__hsg_totals), new int[] { 1, 31})]
    public PBBoundedArray tot_dayofmonth = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[]{1, 31}));
    /// <summary>
    /// Holds 24 entries indexed 1 to 24; as with tot_dayofmonth, the attribute bounds and the
    /// initializer bounds must agree.
    /// </summary>
    [PBArray(typeof(c__hsg_totals), new int[] { 1, 24})]
    public PBBoundedArray tot_hrofday = new PBBoundedArray(typeof(c__hsg_totals), new PBArray.ArrayBounds(new int[]{1, 24}));
    public PBString graph_title = PBString.DefaultValue;
    public PBString date_used = PBString.DefaultValue;
    public PBLong over_my = PBLong.DefaultValue;
    public PBLong over_all = PBLong.DefaultValue;
    public PBLong today_my = PBLong.DefaultValue;
    public PBLong today_all = PBLong.DefaultValue;
    public PBLong tmrw_my = PBLong.DefaultValue;
    public PBLong tmrw_all = PBLong.DefaultValue;
    public PBLong twofive_my = PBLong.DefaultValue;
    public PBLong twofive_all = PBLong.DefaultValue;
    public PBLong sixplus_my = PBLong.DefaultValue;
    public PBLong sixplus_all = PBLong.DefaultValue;
    #endregion
}
