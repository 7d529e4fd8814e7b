using Sybase.PowerBuilder;

[PBGroupAttribute("f_rs_proclaimci_link" , PBGroupType.UserObject , "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_proclaimci_link : Sybase.PowerBuilder.PBFunction_Object
{
	[PBFunctionAttribute("f_rs_proclaimci_link" , PBModifier.Public , PBFunctionType.Function)]
	public static PBString f_rs_proclaimci_link(PBString a_function, PBString a_key)
	{
		PBString dbpath = PBString.DefaultValue;
		PBString dbname = PBString.DefaultValue;
		PBString inparm1 = PBString.DefaultValue;
		PBString inparm2 = PBString.DefaultValue;
		PBString link = PBString.DefaultValue;

		inparm1 = a_function;
		inparm2 = a_key;
		// An empty name returns early, so the path is read only once a name is present.
		dbname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString ("Proclaim"), new PBString ("DBName"), new PBString (""));
		if ((bool)(dbname == new PBString ("")))
		{
			// Errors come back as ordinary strings, so callers can tell them from a link only by
			// content.
			return new PBString ("Error - The Proclaim Ci Database Name setting is not valid - Unable to launch Proclaim Ci,  please contact your system Administrator");
		}
		else
		{
			dbpath = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString ("Proclaim"), new PBString ("DBPath"), new PBString (""));
			if ((bool)(dbpath == new PBString ("")))
			{
				return new PBString ("The Proclaim Ci configuration setting is not valid - Unable to launch Proclaim Ci, please contact your system Administrator");
			}
			else
			{
				link = new PBString ("cilink://") + dbname + new PBString ("/&d=") + dbpath + new PBString ("&action=sfun&f=") + inparm1 + new PBString ("&fhk=") + inparm2;
				return link;
			}
		}
	}

	public c__f_rs_proclaimci_link()
	{
	}
}
