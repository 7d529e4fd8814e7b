/*
 * Converts a PowerBuilder any value to c__ws_traveller, either by filling a new instance from an
 * unbounded any array or by casting the held value directly.
 */
using Sybase.PowerBuilder;

[PBGroup("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
    public static explicit operator c__ws_traveller(PBAny v)
    {
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray a = (PBUnboundedAnyArray)v.Value;
            c__ws_traveller b = new c__ws_traveller();
            // Only a result above zero counts as success; otherwise the new instance is dropped
            // and null is returned.
            if (b.FromUnboundedAnyArray(a) > 0)
            {
                return b;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return (c__ws_traveller)v.Value;
        }
    }
}
