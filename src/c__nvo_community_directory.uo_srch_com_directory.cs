/*
 * Searches the community directory by turning the optional fields of srch_params into a
 * parameterised WHERE clause. It runs a distinct query over list entries joined to their
 * categories and keywords through a cursor, and copies each fetched row into com_dir_dets of a new
 * c__com_directory_srch_list. For every fetched row, a second single-row select reads list_desc
 * over a local transaction built from the application sqlca connection settings. That transaction
 * is started before the search and stopped after the cursor closes. The explicit operator converts
 * a PBAny into this object.
 */
using Sybase.PowerBuilder;
using PBWeb = Sybase.PowerBuilder.Web;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_community_directory : PBNonVisualObject
{
	#region "Instance Variables"
	[Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Instance,"istr_cd_guid",null,"nvo_community_directory",null,null,Sybase.PowerBuilder.PBModifier.None,"")]
	public PBString istr_cd_guid = PBString.DefaultValue;
	#endregion
	#region "Events"
	#region "Create Event"
	[Sybase.PowerBuilder.PBEventAttribute("create")]
	public override  void create() {
		base.create();
		TriggerEvent("constructor");
	}
	#endregion
	#region "Destroy Event"
	[Sybase.PowerBuilder.PBEventAttribute("destroy")]
	public override  void destroy() {
		TriggerEvent("destructor");
		base.destroy();
	}
	#endregion
	#endregion
	#region "Functions"
	#region "uo_srch_com_directory Function"
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_srch_com_directory",Sybase.PowerBuilder.PBModifier.None,Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual  c__com_directory_srch_list uo_srch_com_directory(c__com_directory_srch_input srch_params) {
		c__com_directory_srch_list lstr_results = (c__com_directory_srch_list)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__com_directory_srch_list));
		PBLong ll_count=PBLong.DefaultValue;
		PBString lstr_act_nm=PBString.DefaultValue,lstr_dist_code=PBString.DefaultValue,
			lstr_category=PBString.DefaultValue,lstr_keyword=PBString.DefaultValue,lstr_audience_type=PBString.DefaultValue,
			lstr_Where=PBString.DefaultValue,lstr_sql=PBString.DefaultValue,lstr_cd_guid=PBString.DefaultValue,
			lstr_organisation_name=PBString.DefaultValue,lstr_cd_status=PBString.DefaultValue,lstr_list_desc=PBString.DefaultValue;
		Sybase.PowerBuilder.PBTransaction lnv_sqlca = null;
		DBCursor c1 = null;
		System.Collections.Generic.List<IPBValue> lnv_params = new System.Collections.Generic.List<IPBValue>();
		#region "local transaction"
		// The local transaction copies DBMS, Database, ServerName and DBParm from the application
		// sqlca and is connected by PBSQL.Start; it serves only the per-row list_desc lookup and
		// is stopped just before returning.
		lnv_sqlca = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(PBTransaction));
		lnv_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		lnv_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		lnv_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		lnv_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBWeb.PBSession.CurrentSession.rtthis, lnv_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
		#endregion
		lstr_act_nm=srch_params.community_name;
		lstr_dist_code=srch_params.suburb;
		lstr_category=srch_params.community_category;
		lstr_keyword=srch_params.community_keyword;
		lstr_audience_type=srch_params.audience_type;
		// A filter is skipped when its value is null, empty or ALL. Every clause added starts with
		// "and ", and each ? placeholder gets its value appended to lnv_params in the same order,
		// so a clause and its parameter must always be added together.
		lstr_Where=(PBString)"";
		if(((PBBoolean)!((bool)IsNull(ref lstr_act_nm)||lstr_act_nm==(PBString)""||lstr_act_nm=="ALL")))
		{
			// Name matching is a case-insensitive substring test: the column is upper-cased and
			// the value is upper-cased and wrapped in %, so park becomes %PARK%.
			lstr_Where+=(PBString)"and upper(sr_cd_list_det.organise_name) like ? ";
			lnv_params.Add((PBString)"%"+PBSystemFunctions.Upper(lstr_act_nm)+"%");
		}
		if(((PBBoolean)!((bool)IsNull(ref lstr_dist_code)||lstr_dist_code==(PBString)""||lstr_dist_code=="ALL")))
		{
			lstr_Where+=(PBString)"and loc_loc_code = ? ";
			lnv_params.Add(lstr_dist_code);
		}
		if(((PBBoolean)!((bool)IsNull(ref lstr_audience_type)||lstr_audience_type==(PBString)""||lstr_audience_type=="ALL")))
		{
			lstr_Where+=(PBString)"and audience_type = ? ";
			lnv_params.Add(lstr_audience_type);
		}
		if(((PBBoolean)!((bool)IsNull(ref lstr_category)||lstr_category==(PBString)""||lstr_category=="ALL")))
		{
			lstr_Where+=(PBString)"and sr_cd_category.category_code = ? ";
			lnv_params.Add(lstr_category);
		}
		if(((PBBoolean)!((bool)IsNull(ref lstr_keyword)||lstr_keyword==(PBString)""||lstr_keyword=="ALL")))
		{
			lstr_Where+=(PBString)"and upper(sr_cd_keywords.keyword) like ? ";
			lnv_params.Add((PBString)"%"+PBSystemFunctions.Upper(lstr_keyword)+"%");
		}
		if(((lstr_Where!=(PBString)"")))
		{
			// Mid from position 4 drops the leading "and" of the first clause, so for a
			// suburb-only search "and loc_loc_code = ? " becomes "Where  loc_loc_code = ? ". With
			// no filters the query has no WHERE and returns every entry.
			lstr_Where=(PBString)"Where "+PBSystemFunctions.Mid(lstr_Where,new PBInt(4));
		}
		// The left joins can yield one row per matching category and keyword, so distinct
		// collapses them back to one row per list entry. Entries with no category or keyword still
		// appear when those filters are not used.
		lstr_sql=(PBString)"select distinct sr_cd_list_det.cd_ldet_guid, organise_name, cd_status "+
"from sr_cd_list_det "+
"left join sr_cd_category on sr_cd_list_det.cd_ldet_guid = sr_cd_category.cd_ldet_guid "+
"left join sr_cd_kword_det on sr_cd_list_det.cd_ldet_guid = sr_cd_kword_det.cd_ldet_guid "+
"left join sr_cd_keywords on sr_cd_kword_det.cdkword_guid = sr_cd_keywords.cdkword_guid ";
		lstr_sql+=lstr_Where;
		c1=new DBCursor("__DBVARPrefix_c1",c__traveller.GetCurrentApplication().sqlsa);
		PBSQL.Prepare(PBWeb.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, lstr_sql.Value, c__traveller.GetCurrentApplication().sqlca);
		if(((PBBoolean)(c1==null)))
		{
			c1=new DBCursor("__DBVARPrefix_c1",c__traveller.GetCurrentApplication().sqlsa);
		}
		// When no filter was added, null is passed instead of an empty parameter array.
		PBSQL.OpenDynamically3(PBWeb.PBSession.CurrentSession.rtthis, c1, new DBStatement("__DBVARPrefix_c1"), lnv_params.Count > 0 ? lnv_params.ToArray() : null);
		// Fetching repeats until the application sqlca SQLCode is non-zero, which covers both end
		// of data and an error. The fetch that ends the loop is never added, because the append
		// below also requires SQLCode 0.
		do
		{
			IPBValue[] values2 = new IPBValue[3];
			values2[(PBInt)0]=new PBString();
			values2[(PBInt)1]=new PBString();
			values2[(PBInt)2]=new PBString();
			PBSQL.Fetch(PBWeb.PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false)  
					}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
						Sybase.PowerBuilder.PBDataType.String, 
						Sybase.PowerBuilder.PBDataType.String, 
						Sybase.PowerBuilder.PBDataType.String }, values2);
			lstr_cd_guid=(PBString)(values2[(PBInt)0]);
			lstr_organisation_name=(PBString)(values2[(PBInt)1]);
			lstr_cd_status=(PBString)(values2[(PBInt)2]);
			if(((c__traveller.GetCurrentApplication().sqlca.SQLCode==new PBInt(0))))
			{
				// ll_count is raised before the writes, so results fill positions 1, 2, 3 and so
				// on, and every field write for the current row passes that same ll_count to
				// Extend.
				ll_count++;
				((c__com_directory_details)((Sybase.PowerBuilder.PBArray)lstr_results.com_dir_dets)[lstr_results.com_dir_dets.Extend((int)ll_count)]).com_dir_guid=lstr_cd_guid;
				((c__com_directory_details)((Sybase.PowerBuilder.PBArray)lstr_results.com_dir_dets)[lstr_results.com_dir_dets.Extend((int)ll_count)]).organisation_name=lstr_organisation_name;
				((c__com_directory_details)((Sybase.PowerBuilder.PBArray)lstr_results.com_dir_dets)[lstr_results.com_dir_dets.Extend((int)ll_count)]).cd_status=lstr_cd_status;
				// list description
				IPBValue[] values3 = new IPBValue[1];
				values3[(PBInt)0]=new PBString();
				// The description lookup binds lstr_cd_guid as its only parameter and runs on
				// lnv_sqlca, while the loop test keeps reading the application sqlca.
				PBSQL.Select(PBWeb.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select list_desc     from sr_cd_list_det    where cd_ldet_guid = ", " "},new IPBValue[] {lstr_cd_guid}), new DBOutputVarInfo[] {
		new DBOutputVarInfo(false)}), new IPBValue[] {lstr_cd_guid}, values3, new Sybase.PowerBuilder.PBDataType[] {
						Sybase.PowerBuilder.PBDataType.String }, lnv_sqlca);
				lstr_list_desc=(PBString)(values3[(PBInt)0]);
				// A null description is stored as an empty string so every result carries a
				// non-null list_desc.
				if(IsNull(ref lstr_list_desc))
				{
					lstr_list_desc=(PBString)"";
				}
				((c__com_directory_details)((Sybase.PowerBuilder.PBArray)lstr_results.com_dir_dets)[lstr_results.com_dir_dets.Extend((int)ll_count)]).list_desc=lstr_list_desc;
			}
		}
		while(!(((c__traveller.GetCurrentApplication().sqlca.SQLCode!=new PBInt(0)))));
		// The cursor is closed before the local transaction is stopped. The list is returned even
		// when the loop ended on a database error, holding whatever rows were fetched before it.
		PBSQL.Close(PBWeb.PBSession.CurrentSession.rtthis, c1);
		PBSQL.Stop(PBWeb.PBSession.CurrentSession.rtthis, lnv_sqlca);
		return lstr_results;
	}
	#endregion
	#endregion
	#region "Constructor"
	public c__nvo_community_directory() {
		_init();
	}
	/// <summary>
	/// An unbounded any array is loaded into a new instance, giving null when FromUnboundedAnyArray
	/// returns zero or less; any other value is cast directly, so a value of another type raises an
	/// invalid cast.
	/// </summary>
	public static explicit operator c__nvo_community_directory(PBAny v) {
		if(v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
			c__nvo_community_directory ds = new c__nvo_community_directory();
			if(ds.FromUnboundedAnyArray(array) > 0) {
				return ds;
			}
			else {
				return null;
			}
		}
		else {
			return (c__nvo_community_directory)v.Value;
		}
	}
	#endregion
}
