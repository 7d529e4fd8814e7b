public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject{

[Sybase.PowerBuilder.PBFunctionAttribute(@"of_set_legal_desc", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]   
    public virtual  Sybase.PowerBuilder.PBString of_set_legal_desc(Sybase.PowerBuilder.PBString a_property_no)
    {
        // The five variables below are the four values passed to the database function plus the
        // single string it returns.
        Sybase.PowerBuilder.PBInt timer_fire_nbr = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBString segment_delimiter = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString property_no = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_legal_description = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBDateTime current_fire_timer = Sybase.PowerBuilder.PBDateTime.DefaultValue;

        property_no =  a_property_no;
        timer_fire_nbr = new Sybase.PowerBuilder.PBInt(1);
        segment_delimiter = new Sybase.PowerBuilder.PBString(@"~");
        current_fire_timer = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
        Sybase.PowerBuilder.IPBValue[] OutputValues = new Sybase.PowerBuilder.IPBValue[] {ls_legal_description};
        // Host values are placed between the text fragments in order: five fragments around four
        // values give funnucPropLegalDesc(property_no, 1, "~", now). The FROM clause on
        // dbo.sysfiles filtered to fileid = 1 only supplies a row to select the scalar result
        // from.
        Sybase.PowerBuilder.DB.DBStatement sql_0_hostvar_0 = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select dbo.funnucPropLegalDesc (", ",", ",", ",", @")    from dbo.sysfiles (nolock)   where fileid = 1    "}, new Sybase.PowerBuilder.IPBValue[] {property_no, timer_fire_nbr, segment_delimiter, current_fire_timer});
        Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
        Sybase.PowerBuilder.DB.DBStatement sql_stmt = new Sybase.PowerBuilder.DB.DBStatement(sql_0_hostvar_0, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {dbiv1});
        // There is one type entry per output column. It must stay in step with OutputValues and
        // the DBOutputVarInfo array, which each also have one entry.
        Sybase.PowerBuilder.PBDataType[] HostVarTypes = new Sybase.PowerBuilder.PBDataType[1];HostVarTypes[0] = Sybase.PowerBuilder.PBDataType.String;
        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_stmt, new Sybase.PowerBuilder.IPBValue[] {property_no,timer_fire_nbr,segment_delimiter,current_fire_timer}, OutputValues, HostVarTypes, this.proptransobj);
        ls_legal_description = (Sybase.PowerBuilder.PBString)OutputValues[0];
        // A null result becomes a single space rather than an empty string, so callers always get
        // a non-null string back.
        if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_legal_description) ){
            ls_legal_description = new Sybase.PowerBuilder.PBString(" ");
        }
        return ls_legal_description;
    }

[Sybase.PowerBuilder.PBFunctionAttribute(@"of_proclaim_get_suffix", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Event)]   
    public virtual  Sybase.PowerBuilder.PBString of_proclaim_get_suffix(Sybase.PowerBuilder.PBString a_property_no )
	{
Sybase.PowerBuilder.PBString SuffixString = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString property_no = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString street = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString street_prefix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString step_up = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString unit_desc = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString s_unit = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString unit_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString s_unit_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString s_unit_prefix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString s_street_prefix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString s_street_suffix = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString unit_no_suffix2 = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBString dash = Sybase.PowerBuilder.PBString.DefaultValue;

Sybase.PowerBuilder.PBLong a_streetno = Sybase.PowerBuilder.PBLong.DefaultValue;

Sybase.PowerBuilder.PBLong a_unit_nbr = Sybase.PowerBuilder.PBLong.DefaultValue;

Sybase.PowerBuilder.PBLong s_unit_nbr = Sybase.PowerBuilder.PBLong.DefaultValue;

Sybase.PowerBuilder.PBLong e_unit_nbr = Sybase.PowerBuilder.PBLong.DefaultValue;

Sybase.PowerBuilder.PBLong ss_unit_nbr = Sybase.PowerBuilder.PBLong.DefaultValue;


// Shows the hourglass pointer while the address query runs. Nothing in this method resets it.
Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new Sybase.PowerBuilder.PBPointerValue(Sybase.PowerBuilder.PBPointer.HourGlass));

property_no =  a_property_no;

// Output slots are filled by position in the SELECT list, not by variable name. Slot 0 gets
// street_no, slot 1 house_no, slot 2 house_no_suffix, slot 3 house_no_to, slot 4
// house_no_to_suffix, slot 6 unit_no and slot 8 unit_no_to. Reordering either the list or this
// array changes which value each variable holds.
Sybase.PowerBuilder.IPBValue[] OutputValues = new Sybase.PowerBuilder.IPBValue[] {s_unit_nbr,a_streetno,street_prefix,e_unit_nbr,step_up,unit_desc,a_unit_nbr,unit_no_suffix,ss_unit_nbr,unit_no_suffix2};
Sybase.PowerBuilder.DB.DBStatement sql_0_hostvar_0 = new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select street_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,   unit_desc,unit_no,unit_no_suffix,unit_no_to,unit_no_to_suffix     from nucaddress    WHERE property_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {property_no});
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv2 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv3 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv4 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv5 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv6 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv7 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv8 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv9 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
Sybase.PowerBuilder.DB.DBOutputVarInfo dbiv10 = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);

Sybase.PowerBuilder.DB.DBStatement sql_stmt = new Sybase.PowerBuilder.DB.DBStatement(sql_0_hostvar_0, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {dbiv1, dbiv2, dbiv3, dbiv4, dbiv5, dbiv6, dbiv7, dbiv8, dbiv9, dbiv10});
// Ten types, one per selected column and in the same order. Long matches the numeric columns and
// String matches the suffix and description columns.
Sybase.PowerBuilder.PBDataType[] HostVarTypes = new Sybase.PowerBuilder.PBDataType[10];HostVarTypes[0] = Sybase.PowerBuilder.PBDataType.Long;HostVarTypes[1] = Sybase.PowerBuilder.PBDataType.Long;HostVarTypes[2] = Sybase.PowerBuilder.PBDataType.String;HostVarTypes[3] = Sybase.PowerBuilder.PBDataType.Long;HostVarTypes[4] = Sybase.PowerBuilder.PBDataType.String;HostVarTypes[5] = Sybase.PowerBuilder.PBDataType.String;HostVarTypes[6] = Sybase.PowerBuilder.PBDataType.Long;HostVarTypes[7] = Sybase.PowerBuilder.PBDataType.String;HostVarTypes[8] = Sybase.PowerBuilder.PBDataType.Long;HostVarTypes[9] = Sybase.PowerBuilder.PBDataType.String;
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sql_stmt, new Sybase.PowerBuilder.IPBValue[] {property_no}, OutputValues, HostVarTypes, this.proptransobj);
s_unit_nbr = (Sybase.PowerBuilder.PBLong)OutputValues[0];
a_streetno = (Sybase.PowerBuilder.PBLong)OutputValues[1];
street_prefix = (Sybase.PowerBuilder.PBString)OutputValues[2];
e_unit_nbr = (Sybase.PowerBuilder.PBLong)OutputValues[3];
step_up = (Sybase.PowerBuilder.PBString)OutputValues[4];
unit_desc = (Sybase.PowerBuilder.PBString)OutputValues[5];
a_unit_nbr = (Sybase.PowerBuilder.PBLong)OutputValues[6];
unit_no_suffix = (Sybase.PowerBuilder.PBString)OutputValues[7];
ss_unit_nbr = (Sybase.PowerBuilder.PBLong)OutputValues[8];
unit_no_suffix2 = (Sybase.PowerBuilder.PBString)OutputValues[9];
// The null suffixes and the description become empty strings, so the later `!= ""` checks and
// concatenations work on real values.
if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(street_prefix) ){
street_prefix = new Sybase.PowerBuilder.PBString(@"");
}
if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(step_up) ){
step_up = new Sybase.PowerBuilder.PBString(@"");
}
if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(unit_no_suffix) ){
unit_no_suffix = new Sybase.PowerBuilder.PBString(@"");
}
if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(unit_no_suffix2) ){
unit_no_suffix2 = new Sybase.PowerBuilder.PBString(@"");
}
if( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(unit_desc) ){
unit_desc = new Sybase.PowerBuilder.PBString(@"");
}
if( (bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull(a_unit_nbr) & a_unit_nbr > new Sybase.PowerBuilder.PBLong(0)) ){
s_unit = Sybase.PowerBuilder.PBSystemFunctions.String(a_unit_nbr);
if( (bool)(unit_desc != new Sybase.PowerBuilder.PBString(@"")) ){
unit_desc += new Sybase.PowerBuilder.PBString(@" ");
}
if( (bool)(unit_no_suffix != new Sybase.PowerBuilder.PBString(@"")) ){
unit_no_suffix += new Sybase.PowerBuilder.PBString(@" ");
}
// A positive unit_no_to makes a range. For example, desc "Unit", unit_no 3, suffix "A", unit_no_to
// 5 and an empty second suffix give "Unit " + "3" + "A " + "-" + "5", which is "Unit 3A -5".
if( (bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ss_unit_nbr) & ss_unit_nbr > new Sybase.PowerBuilder.PBLong(0)) ){
dash = new Sybase.PowerBuilder.PBString(@"-");
s_unit_suffix = Sybase.PowerBuilder.PBSystemFunctions.String(ss_unit_nbr);
if( (bool)(unit_no_suffix2 != new Sybase.PowerBuilder.PBString(@"")) ){
unit_no_suffix2 += new Sybase.PowerBuilder.PBString(@" ");
}
}else{
dash = new Sybase.PowerBuilder.PBString(@"");
}
s_unit_prefix = unit_desc + s_unit + unit_no_suffix + dash + s_unit_suffix + unit_no_suffix2;
}else{
s_unit_prefix = new Sybase.PowerBuilder.PBString(@"");
}
// The house part follows the same rule as the unit part, using house_no, its suffix, house_no_to
// and that suffix. Here the suffix comes after the number. For example, 12, "B" and 14 give "12" +
// "B " + "-" + "14", which is "12B -14".
if( (bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull(a_streetno) & a_streetno > new Sybase.PowerBuilder.PBLong(0)) ){
s_street_suffix = Sybase.PowerBuilder.PBSystemFunctions.String(a_streetno);
if( (bool)(street_prefix != new Sybase.PowerBuilder.PBString(@"")) ){
street_prefix += new Sybase.PowerBuilder.PBString(@" ");
}
// The dash is reassigned in both branches, so the value left over from the unit part never leaks
// into the house part.
if( (bool)(!Sybase.PowerBuilder.PBSystemFunctions.IsNull(e_unit_nbr) & e_unit_nbr > new Sybase.PowerBuilder.PBLong(0)) ){
dash = new Sybase.PowerBuilder.PBString(@"-");
s_street_prefix = Sybase.PowerBuilder.PBSystemFunctions.String(e_unit_nbr);
if( (bool)(step_up != new Sybase.PowerBuilder.PBString(@"")) ){
step_up += new Sybase.PowerBuilder.PBString(@" ");
}
}else{
dash = new Sybase.PowerBuilder.PBString(@"");
}
street = s_street_suffix + street_prefix + dash + s_street_prefix + step_up;
}else{
street = new Sybase.PowerBuilder.PBString(@"");
s_street_suffix = new Sybase.PowerBuilder.PBString(@"0");
}
// The slash separator is used only when both parts are non-empty, as in "Unit 3A -5/12B -14".
// Otherwise, a space is used and Trim removes it along with any trailing suffix spaces. This gives
// just "12B -14", just the unit part, or "" when both are missing.
if( (bool)(s_unit_prefix != new Sybase.PowerBuilder.PBString(@"") & street != new Sybase.PowerBuilder.PBString(@"")) ){
SuffixString = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_unit_prefix + new Sybase.PowerBuilder.PBString(@"/") + street);
}else{
SuffixString = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_unit_prefix + new Sybase.PowerBuilder.PBString(@" ") + street);
}
return SuffixString;
}
}
