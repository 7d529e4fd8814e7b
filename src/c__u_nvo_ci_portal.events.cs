/*
 * A PowerBuilder nonvisual object holding a public transaction and an association summary list,
 * raising constructor and destructor events around the base lifecycle calls.
 */
using Sybase.PowerBuilder;

[PBGroup("u_nvo_ci_portal", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__u_nvo_ci_portal : PBNonVisualObject {
  
  [PBEvent("create")]
  public override void create() {
    base.create();
    // Fired after base creation so handlers see a fully created object.
    TriggerEvent(new PBString("constructor"));
  }
  [PBEvent("destroy")]
  public override void destroy() {
    // Fired before base teardown so handlers still run on a live object.
    TriggerEvent(new PBString("destructor"));
    base.destroy();
  }
  [PBVariable(VariableTypeKind.Instance, "transobj", null, "u_nvo_ci_portal", null, null, PBModifier.Public, "")]
  public PBTransaction transobj = null;
  [PBVariable(VariableTypeKind.Instance, "ist_assoc_list", null, "u_nvo_ci_portal", null, null, PBModifier.Public, "")]
  public c__assoc_sum_list ist_assoc_list = (c__assoc_sum_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_list));
  public c__u_nvo_ci_portal() {
    _init();
  }
  public static explicit operator c__u_nvo_ci_portal(PBAny v) {
    if (v.Value is PBUnboundedAnyArray) {
      PBUnboundedAnyArray arr = (PBUnboundedAnyArray) v.Value;
      c__u_nvo_ci_portal obj = new c__u_nvo_ci_portal();
      // The filled object is returned only on a positive result; otherwise null.
      if (obj.FromUnboundedAnyArray(arr) > 0) {
        return obj;
      }
      return null;
    } else return (c__u_nvo_ci_portal) v.Value;
  }
}
