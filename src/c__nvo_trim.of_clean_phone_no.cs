/*
 * Cleans phone-number strings down to their digits inside a PowerBuilder non-visual object, and
 * lets a PBAny value become that object either by a direct cast or by filling a new instance from
 * an array. The create and destroy events bracket the object's lifetime by raising its constructor
 * and destructor events. The instance variables hold state that of_clean_phone_no neither reads
 * nor writes.
 */
using System;
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroup(@"nvo_trim", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_trim : PBNonVisualObject
{
	#region Variables
		[PBVariable(VariableTypeKind.Instance, @"il_cnt", null, @"nvo_trim", null, null, PBModifier.None, @"")]
		public PBLong il_cnt = PBLong.DefaultValue;

		[PBVariable(VariableTypeKind.Instance, @"istr_mt", null, @"nvo_trim", null, null, PBModifier.None, @"")]
		[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
		public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();

		[PBVariable(VariableTypeKind.Instance, @"istr_md", null, @"nvo_trim", null, null, PBModifier.None, @"")]
		[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
		public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();

		[PBVariable(VariableTypeKind.Instance, @"istr_header", null, @"nvo_trim", null, null, PBModifier.None, @"")]
		public PBString istr_header = PBString.DefaultValue;

		[PBVariable(VariableTypeKind.Instance, @"ib_connected", null, @"nvo_trim", false, typeof(Sybase.PowerBuilder.PBBoolean), PBModifier.None, @"ib_connected = false")]
		public PBBoolean ib_connected = new PBBoolean(false);

		[PBVariable(VariableTypeKind.Instance, @"gobj_trim", null, @"nvo_trim", null, null, PBModifier.None, @"")]
		public PBOleObject gobj_trim = null;

	#endregion

	public c__nvo_trim()
	{
		_init();
	}

	public static explicit operator c__nvo_trim(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray arg;
			c__nvo_trim val;

			arg = (PBUnboundedAnyArray)v.Value;
			val = new c__nvo_trim();
			// A positive result from FromUnboundedAnyArray counts as a successful fill; otherwise
			// the conversion yields null instead of a partly filled object.
			if (val.FromUnboundedAnyArray(arg) > 0)
			{
				return val;
			}
			else
			{
				return null;
			}
		}
		else
		{
			// Any value that is not an unbounded array is cast directly to this type.
			return (c__nvo_trim)v.Value;
		}
	}

	#region User Events

	#endregion

	#region User Functions

		[PBFunction("of_clean_phone_no", PBModifier.None, PBFunctionType.Function)]
		public virtual PBString of_clean_phone_no(PBString a_phone)
		{
			PBLong pos = PBLong.DefaultValue;
			PBLong ln_count = PBLong.DefaultValue;
			PBLong asc_currentChar = PBLong.DefaultValue;
			PBString ls_phone_new = PBString.DefaultValue;
			PBString ls_phone_old = PBString.DefaultValue;
			PBString ls_char = PBString.DefaultValue;
			PBString ls_return_value = PBString.DefaultValue;

			ls_phone_old = PBSystemFunctions.Trim(a_phone);

			// A trimmed value that IsNumber accepts is returned as is, skipping the digit filter
			// below.
			if (PBSystemFunctions.IsNumber(ls_phone_old))
			{
				ls_return_value = ls_phone_old;
			}
			else
			{
				// Null or empty input skips the loop, so ls_phone_new is returned still holding
				// its default value.
				if (PBSystemFunctions.IsNull(ls_phone_old) || ls_phone_old == new PBString(""))
				{
					ls_phone_old = new PBString("");
				}
				else
				{
					ln_count = PBSystemFunctions.Len(ls_phone_old);
					for (pos = 1; pos <= ln_count; pos += 1)
					{
						ls_char = PBSystemFunctions.Mid(ls_phone_old, pos, 1);
						asc_currentChar = PBSystemFunctions.Asc(ls_char);
						// Character codes 48 to 57 are the ASCII digits 0 to 9, and every other
						// character is dropped, so "(555) 123-4567" becomes "5551234567".
						if (asc_currentChar >= 48 && asc_currentChar <= 57)
						{
							ls_phone_new = ls_phone_new + ls_char;
						}
					}
				}

				ls_return_value = ls_phone_new;
			}

			return ls_return_value;
		}

	#endregion

	#region Events
		[Sybase.PowerBuilder.PBEvent(@"create")]
		public override void create() 
		{
			base.create();
			// The constructor event runs only after the base create has finished.
			this.TriggerEvent("constructor");
		}

		[Sybase.PowerBuilder.PBEvent(@"destroy")]
		public override void destroy() 
		{
			// The destructor event runs before the base destroy tears the object down.
			this.TriggerEvent("destructor");
			base.destroy();
		}
	#endregion

	#region Local Function Wrappers

	#endregion


}
