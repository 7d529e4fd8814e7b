/*
 * Defines two public static integer constants, 1 for success and -1 for failure, plus an explicit
 * conversion from PBAny that rebuilds the object from an unbounded any-array or casts the wrapped
 * value.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_workflow : PBNonVisualObject
{
	[PBConstantAttribute()]
	[PBVariableAttribute(VariableTypeKind.Instance, "success", null, "nvo_workflow", 1, typeof(PBInt), PBModifier.Public, "success = 1")]
	public static PBInt success = new PBInt(1);
	
	[PBConstantAttribute()]
	[PBVariableAttribute(VariableTypeKind.Instance, "failure", null, "nvo_workflow", -1, typeof(PBInt), PBModifier.Public, "failure = - 1")]
	public static PBInt failure = new PBInt(-1);

	public static explicit operator c__nvo_workflow(PBAny obj)
	{
		if (obj.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray array = (PBUnboundedAnyArray)obj.Value;
			c__nvo_workflow casted = new c__nvo_workflow();
			// A result of zero or less from FromUnboundedAnyArray makes the conversion return
			// null.
			if (casted.FromUnboundedAnyArray(array) > 0)
				return casted;
			else
				return null;
		}
		else
		{
			// A value of another non-array type throws InvalidCastException here.
			return (c__nvo_workflow)obj.Value;
		}
	}
}
