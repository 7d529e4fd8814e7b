// Stand-in for the PowerBuilder runtime: the web flavour of the system functions. It inherits every
// function of Sybase.PowerBuilder.PBSystemFunctions. `using static` does not bring in inherited
// members, so the two functions that code calls through `using static Sybase.PowerBuilder.Web.
// PBSystemFunctions` are declared here again and hand over to the base.
namespace Sybase.PowerBuilder.Web
{
    public class PBSystemFunctions : Sybase.PowerBuilder.PBSystemFunctions
    {
        protected PBSystemFunctions() { }

        public static new PBString ProfileString(PBString file, PBString section, PBString key, PBString defaultValue)
            => Sybase.PowerBuilder.PBSystemFunctions.ProfileString(file, section, key, defaultValue);

        public static new PBInt SetProfileString(PBString file, PBString section, PBString key, PBString value)
            => Sybase.PowerBuilder.PBSystemFunctions.SetProfileString(file, section, key, value);
    }
}
