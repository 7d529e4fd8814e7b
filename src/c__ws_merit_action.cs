/*
 * Joins the two string arguments of ws_test with a single space and returns the combined string.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("ws_merit_action", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_action_ws.pbl", null)]
public partial class c__ws_merit_action:PBNonVisualObject {
	[PBFunctionAttribute("ws_test", PBModifier.None, PBFunctionType.Function)]
	public virtual PBString ws_test(PBString user, PBString pass) {
		// For example, user "a" and pass "b" give "a b".
		return user + new PBString(" ") + pass;
	}
}
