/*
 * Holds one text label and one long total, and converts between that pair and PowerBuilder Any
 * values. ToUnboundedAnyArray packs the fields in declaration order, and the explicit cast unpacks
 * them from the same 1-based positions.
 */
using Sybase.PowerBuilder;

[PBGroup("homescrn_cal_detail", PBGroupType.Structure, "c:\\devt\\merit\\belnenor\\talrotec.pbl")]
public class c__homescrn_cal_detail : PBStructure
{
    #region Constructors

    public c__homescrn_cal_detail()
    {
    }

    #endregion
    #region Methods

    public override object Clone()
    {
        c__homescrn_cal_detail varCloned = (c__homescrn_cal_detail)(base.Clone());
        varCloned.total_type = this.total_type;
        varCloned.total = this.total;
        return varCloned;
    }

    /// <summary>
    /// An array-shaped Any is read by position, so slot 1 (0+1) must hold total_type and slot 2
    /// total, which is the order ToUnboundedAnyArray writes them in; any other value is cast
    /// straight to this type.
    /// </summary>
    public static explicit operator c__homescrn_cal_detail(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
          PBUnboundedArray arrCast = (PBUnboundedArray)(PBArray)v;
          c__homescrn_cal_detail structCast = new c__homescrn_cal_detail();
          structCast.total_type = (PBString)(PBAny)arrCast[(0+1)];
          structCast.total = (PBLong)(PBAny)arrCast[(1+1)];
          return structCast;
        }
        else {
          return (c__homescrn_cal_detail)(v.Value);
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(this.total_type));
        arr.Add(new PBAny(this.total));

        return arr;
    }
    #endregion

    #region Properties

    public PBString total_type = PBString.DefaultValue;
    public PBLong total = PBLong.DefaultValue;
    #endregion
}
