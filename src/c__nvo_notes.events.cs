[Sybase.PowerBuilder.PBGroupAttribute("nvo_notes",Sybase.PowerBuilder.PBGroupType.UserObject,@"c:\devt\merit\belnenor\velsavik.pbl",null)]
public partial class c__nvo_notes : Sybase.PowerBuilder.PBNonVisualObject
{

	[Sybase.PowerBuilder.PBEvent("create")]
	public override void create()
	{
		// Base creation runs first so the constructor event sees an initialised object.
		base.create();
		this.TriggerEvent("constructor");
	}

	[Sybase.PowerBuilder.PBEvent("destroy")]
	public override void destroy()
	{
		// The destructor event fires before base teardown, while the object is still usable.
		this.TriggerEvent("destructor");
		base.destroy();
	}


  	public c__nvo_notes()
	{
		this. _init();
	}

	
	public static explicit operator c__nvo_notes(Sybase.PowerBuilder.PBAny v) {
		
		// An unbounded any array is copied into a fresh instance rather than cast.
		if(v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray)
		{
			Sybase.PowerBuilder.PBUnboundedAnyArray uv = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value;
			
			c__nvo_notes cv = new c__nvo_notes();

			// A result of zero or less means population failed, so null is returned.
			if(cv.FromUnboundedAnyArray(uv) > 0)
            {
				return cv;
            }
			else
            {
				return null;
            }
		}
		else
			return (c__nvo_notes)v.Value;
	}

}
