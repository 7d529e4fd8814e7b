/*
 * Groups a status message and code with thirteen growable arrays of detail entries, one per month
 * plus a year total, and moves that whole group in and out of PowerBuilder Any values.
 * ToUnboundedAnyArray flattens the fifteen fields in declaration order, and the explicit cast from
 * Any rebuilds them from the same 1-based slots, so the field order in both methods must stay
 * identical. Clone passes each array through that array's own Clone instead of assigning it.
 */
using Sybase.PowerBuilder;

[PBGroup("homescrn_cal_month", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__homescrn_cal_month : PBStructure
{
    #region Constructors

    public c__homescrn_cal_month()
    {
    }

    #endregion
    #region Methods

    /// <summary>
    /// After the base clone, the two scalars are assigned directly and each of the thirteen arrays
    /// is replaced with the result of its own Clone, cast back to PBUnboundedArray.
    /// </summary>
    public override object Clone()
    {
        c__homescrn_cal_month varCloned = (c__homescrn_cal_month)(base.Clone());
        varCloned.ws_message = this.ws_message;
        varCloned.ws_status = this.ws_status;
        varCloned.month_01 = (PBUnboundedArray)(this.month_01.Clone());
        varCloned.month_02 = (PBUnboundedArray)(this.month_02.Clone());
        varCloned.month_03 = (PBUnboundedArray)(this.month_03.Clone());
        varCloned.month_04 = (PBUnboundedArray)(this.month_04.Clone());
        varCloned.month_05 = (PBUnboundedArray)(this.month_05.Clone());
        varCloned.month_06 = (PBUnboundedArray)(this.month_06.Clone());
        varCloned.month_07 = (PBUnboundedArray)(this.month_07.Clone());
        varCloned.month_08 = (PBUnboundedArray)(this.month_08.Clone());
        varCloned.month_09 = (PBUnboundedArray)(this.month_09.Clone());
        varCloned.month_10 = (PBUnboundedArray)(this.month_10.Clone());
        varCloned.month_11 = (PBUnboundedArray)(this.month_11.Clone());
        varCloned.month_12 = (PBUnboundedArray)(this.month_12.Clone());
        varCloned.year_total = (PBUnboundedArray)(this.year_total.Clone());
        return varCloned;
    }

    /// <summary>
    /// Accepts either a packed array or an existing structure inside an Any. For the array form,
    /// slot n+1 feeds the nth field: slot 1 is ws_message, slot 2 is ws_status, slots 3 to 14 are
    /// month_01 to month_12, and slot 15 is year_total.
    /// </summary>
    public static explicit operator c__homescrn_cal_month(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
          PBUnboundedArray arrCast = (PBUnboundedArray)(PBArray)v;
          c__homescrn_cal_month structCast = new c__homescrn_cal_month();
          structCast.ws_message = (PBString)(PBAny)arrCast[(0+1)];
          structCast.ws_status = (PBLong)(PBAny)arrCast[(1+1)];
          // Each month slot must itself hold an array; the double cast through PBArray turns the
          // Any back into the typed unbounded array.
          structCast.month_01 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(2+1)];
          structCast.month_02 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(3+1)];
          structCast.month_03 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(4+1)];
          structCast.month_04 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(5+1)];
          structCast.month_05 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(6+1)];
          structCast.month_06 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(7+1)];
          structCast.month_07 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(8+1)];
          structCast.month_08 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(9+1)];
          structCast.month_09 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(10+1)];
          structCast.month_10 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(11+1)];
          structCast.month_11 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(12+1)];
          structCast.month_12 = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(13+1)];
          structCast.year_total = (PBUnboundedArray)(PBArray)(PBAny)arrCast[(14+1)];
          return structCast;
        }
        else {
          // Non-array values are cast directly, so a null value yields null and a value of another
          // type throws InvalidCastException.
          return (c__homescrn_cal_month)(v.Value);
        }
    }

    /// <summary>
    /// Produces fifteen entries, each field wrapped in its own Any, in the exact order the explicit
    /// cast reads them back; inserting a field in the middle shifts every later slot.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(this.ws_message));
        arr.Add(new PBAny(this.ws_status));
        arr.Add(new PBAny(this.month_01));
        arr.Add(new PBAny(this.month_02));
        arr.Add(new PBAny(this.month_03));
        arr.Add(new PBAny(this.month_04));
        arr.Add(new PBAny(this.month_05));
        arr.Add(new PBAny(this.month_06));
        arr.Add(new PBAny(this.month_07));
        arr.Add(new PBAny(this.month_08));
        arr.Add(new PBAny(this.month_09));
        arr.Add(new PBAny(this.month_10));
        arr.Add(new PBAny(this.month_11));
        arr.Add(new PBAny(this.month_12));
        arr.Add(new PBAny(this.year_total));

        return arr;
    }
    #endregion

    #region Properties

    public PBString ws_message = PBString.DefaultValue;
    public PBLong ws_status = PBLong.DefaultValue;
    /// <summary>
    /// Each of the thirteen arrays is typed to hold c__homescrn_cal_detail entries and starts as a
    /// separate new instance, so no two fields share an array.
    /// </summary>
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_01 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_02 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_03 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_04 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_05 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_06 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_07 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_08 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_09 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_10 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_11 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray month_12 = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    /// <summary>
    /// Has the same element type as the month arrays; it is the last field packed and is read back
    /// from slot 15.
    /// </summary>
    [PBArray(typeof(c__homescrn_cal_detail))]
    public PBUnboundedArray year_total = new PBUnboundedArray(typeof(c__homescrn_cal_detail));
    #endregion
}
