/*
 * Holds a count, two unbounded string arrays and a header string, and wraps the base create and
 * destroy with the constructor and destructor events. An explicit cast from PBAny rebuilds the
 * object from an unbounded any array, or otherwise casts the held value directly.
 */
using Sybase.PowerBuilder;

[PBGroup("nvo_dorsarix", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__nvo_dorsarix : PBNonVisualObject {

public PBLong il_cnt = PBLong.DefaultValue;
[PBArray(typeof(PBString))]
public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
[PBArray(typeof(PBString))]
public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
public PBString istr_header = PBString.DefaultValue;

[PBEvent("create")]
public override void create() {
  base.create();
  // The constructor event fires only after base creation has finished.
  TriggerEvent(new PBString("constructor"));
}

[PBEvent("destroy")]
public override void destroy() {
  // The destructor event runs before base teardown, while the object is still intact.
  TriggerEvent(new PBString("destructor"));
  base.destroy();
}

public c__nvo_dorsarix() {
  _init();
}

public static explicit operator c__nvo_dorsarix(PBAny v) {
  if (v.Value is PBUnboundedAnyArray) {
    PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
    c__nvo_dorsarix rslt = new c__nvo_dorsarix();
    // A result of zero or less makes the cast yield null instead of a partly filled object.
    if (rslt.FromUnboundedAnyArray(arr) > 0) {
      return rslt;
    } else {
      return null;
    }
  } else {
    // A non-null value of any other type throws InvalidCastException here.
    return (c__nvo_dorsarix)v.Value;
  }
}
}
