using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{

	/// <summary>
	/// Validates the login first and only touches the business directory when it succeeds. Returns
	/// the login's status and message on failure, -1 'Invalid NameID supplied!' when a portal user
	/// updates a business not linked to them, or the directory object's result otherwise.
	/// </summary>
	[PBFunctionAttribute("ws_maint_business_directory", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result ws_maint_business_directory(PBString user_id, PBString password, c__bus_dir_input bus_dir_input, PBString mode, PBString act_type, c__business_details bus_dets)

	{
		PBLong ws_status;
		PBLong ll_pos;
		PBLong ll_name_id;
		PBString ls_portal_status;
		PBString ws_message;
		PBString ls_user_type;
		PBString ls_portal_id;
		PBBoolean lb_validated;
		c__portal_login lstr_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__nvo_business_directory lnv_bus_directory;
		lstr_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = lstr_login.s_validated;
		ws_status = lstr_login.ws_status;
		ws_message = lstr_login.ws_message;
		ls_user_type = lstr_login.s_user_type;
		ls_portal_id = lstr_login.s_portal_id;
		ll_name_id = (PBLong)lstr_login.s_name_id;
		// On a failed login the result carries the login's own status and message, and no
		// directory object is created.
		if (lb_validated == false)
		{
			lstr_result.ws_message = ws_message;
			lstr_result.ws_status = ws_status;
		}
		else
		{
			// new directory entry maintennace
			lnv_bus_directory = (c__nvo_business_directory)this.CreateInstance(typeof(c__nvo_business_directory));
			// act_type is upper-cased before comparing, so "new", "New" and "NEW" all match. Any
			// value other than NEW or UPDATE leaves the result at its defaults.
			if (PBSystemFunctions.Upper(act_type) == "NEW")
			{
				lstr_result = PBSystemFunctions.PBClone(lnv_bus_directory.uo_new_bus_directory(bus_dir_input, ls_portal_id, ll_name_id, mode));
			}

			// update existing directory entry
			else if (PBSystemFunctions.Upper(act_type) == "UPDATE")
			{
				// A portal user updates only a business linked to their portal id; officers any.
				if (c__f_chk_portal_link.f_chk_portal_link(ls_user_type, ls_portal_id, "BUSINESS", bus_dets.name_id) == true)
				{
					// The update call receives the caller's user id and the portal user's stored
					// password (an officer, who has none there, keeps the fixed string).
					bus_dets.user_id = user_id;
					IPBValue[] lv_password = new IPBValue[1] { (PBString)"PASSWORD" };
					Sybase.PowerBuilder.DB.PBSQL.Select(PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[2] { "select password     from sr_portal_user    where portal_id = ", " " }, new IPBValue[1] { ls_portal_id }), new[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new IPBValue[1] { ls_portal_id }, lv_password, new[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					bus_dets.password = (PBString)lv_password[0];
					lstr_result = PBSystemFunctions.PBClone(lnv_bus_directory.uo_modify_bus_directory(bus_dets, "SUBMIT"));
				}
				else
				{
					lstr_result.ws_message = "Invalid NameID supplied!";
					lstr_result.ws_status = -1;
				}
			}
			else if (PBSystemFunctions.Upper(act_type) == "MODIFY")
			{
			}

		}

		// Checks only the login message, not the directory result's message. Pos returns 0 when
		// "database" is absent, so any nonzero position stops the application's transaction
		// object.
		ll_pos = PBSystemFunctions.Pos(ws_message, "database");
		if (ll_pos != 0)
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		return lstr_result;
	}

	[PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		TriggerEvent("constructor");
	}

	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		TriggerEvent("destructor");
		base.destroy();
	}

	public c__ws_portal() : base()
	{
		_init();
	}

	/// <summary>
	/// A PBAny holding an unbounded array is rebuilt field by field, and null comes back when
	/// FromUnboundedAnyArray reports no success. Any other value is cast directly.
	/// </summary>
	public static explicit operator c__ws_portal(PBAny v)
	{
		PBUnboundedAnyArray arr;
		c__ws_portal obj;
		if (v.Value is PBUnboundedAnyArray)
		{
			arr = (PBUnboundedAnyArray)v.Value;
			obj = new c__ws_portal();
			if (obj.FromUnboundedAnyArray(arr) > 0)
			{
				return obj;
			}
			else
			{
				return null;
			}
		}
		else
		{
			return (c__ws_portal)v.Value;
		}
	}
}
