/*
 * Capitalizes the first letter of each space-separated word and returns the rebuilt string. It
 * scans one character at a time. A flag set at the start and by every space marks the next
 * non-space character as a word start. That character is uppercased in place while the string
 * keeps its length.
 */
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroup("f_wordcap",Sybase.PowerBuilder.PBGroupType.Function,"c:\\devt\\merit\\belnenor\\velsavik.pbl",null)]
public class c__f_wordcap : PBFunction_Object
{
	[PBFunction("f_wordcap",PBModifier.Public,PBFunctionType.GlobalFunction)]
	public static PBString f_wordcap(PBString a_string)
	{
		PBInt 		ll_pos = PBInt.DefaultValue;
	PBInt 		ll_pos2 = PBInt.DefaultValue;
	PBBoolean 		lb_ok = PBBoolean.DefaultValue;
	PBString 		ls_string = PBString.DefaultValue;
	PBString 		ls_char = PBString.DefaultValue;
	PBString 		ls_output = PBString.DefaultValue;
	ls_string = a_string;
	// Starting true makes the first non-space character count as a word start.
	lb_ok = new PBBoolean(true);
	ll_pos2 = new PBInt(0);
	ll_pos = (PBInt)PBSystemFunctions.Len(ls_string);
	// A one-character string is simply uppercased; an empty one skips both branches and comes back
	// unchanged.
	if((bool)(ll_pos == new PBInt(1)))
	{
		ls_string = PBSystemFunctions.Upper(ls_string);
	}
	else if((bool)(ll_pos > new PBInt(1)))
	{
		do
		{
			ll_pos2 = (ll_pos2 + new PBInt(1));
			ls_char = PBSystemFunctions.Mid(ls_string, (PBLong)ll_pos2, (PBLong)new PBInt(1));
			if((bool)(ls_char == new PBString(" ")))
			{
				lb_ok = new PBBoolean(true);
			}
			else if((bool)(lb_ok == new PBBoolean(true)))
			{
				lb_ok = new PBBoolean(false);
				if((bool)(ll_pos2 == new PBInt(1)))
				{
					// Only this branch lowercases anything: "hELLO wORLD" becomes "Hello world"
					// here, and the later word start at position 7 then gives "Hello World".
					ls_output = PBSystemFunctions.Upper(ls_char) + PBSystemFunctions.Lower(PBSystemFunctions.Mid(ls_string, (PBLong)new PBInt(2), (PBLong)ll_pos - (PBLong)new PBInt(1)));
				}
				else if((bool)(ll_pos2 == ll_pos))
				{
					ls_output = PBSystemFunctions.Mid(ls_string, (PBLong)new PBInt(1), (PBLong)ll_pos - (PBLong)new PBInt(1)) + PBSystemFunctions.Upper(ls_char);
				}
				else
				{
					ls_output = PBSystemFunctions.Mid(ls_string, (PBLong)new PBInt(1), (PBLong)ll_pos2 - (PBLong)new PBInt(1)) + PBSystemFunctions.Upper(ls_char) + PBSystemFunctions.Mid(ls_string, (PBLong)ll_pos2 + (PBLong)new PBInt(1), (PBLong)ll_pos - (PBLong)ll_pos2);
				}
				ls_string = ls_output;
			}
		}
		while((bool)(ll_pos2 <= ll_pos));
	}
	return ls_string;
	}
	public c__f_wordcap()
	{
	}
}
