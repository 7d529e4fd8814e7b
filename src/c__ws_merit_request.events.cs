public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject {
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override void  create()
	{
		// create()
		base.create();
		// Fires the constructor event only after base creation, so script handlers run on an
		// already created object.
		this.TriggerEvent ((Sybase.PowerBuilder.PBString) "constructor");
		// return
		return;
	}
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override void  destroy()
	{
		// destroy()
		this.TriggerEvent ((Sybase.PowerBuilder.PBString) "destructor");
		// The destructor event fires before base teardown, while the object is still intact.
		base.destroy();
		// return
		return;
	}
	public c__ws_merit_request()
	{
		_init();
	}
	/// <summary>
	/// Converts a script return value: a value that is not an unbounded any array is cast directly,
	/// and an array is unpacked into a new instance.
	/// </summary>
	public static  explicit operator c__ws_merit_request(Sybase.PowerBuilder.PBAny returnValueVariableFromPBScript)
	{
		c__ws_merit_request request;
		Sybase.PowerBuilder.PBUnboundedAnyArray values;
		if (!(returnValueVariableFromPBScript.Value is Sybase.PowerBuilder.PBUnboundedAnyArray))
		{
			return (c__ws_merit_request) returnValueVariableFromPBScript.Value;
		}
		values = (Sybase.PowerBuilder.PBUnboundedAnyArray) returnValueVariableFromPBScript.Value;
		request = new c__ws_merit_request();
		// A fill result of zero or below discards the new instance and yields null.
		if (request.FromUnboundedAnyArray( values) <= 0)
		{
			return null;
		}
		return request;
	}
}
