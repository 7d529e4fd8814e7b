/*
 * Writes a request id into a document's revlong1 column. The text document id becomes a long, and
 * query_mode picks one of two parameterized updates, each of which touches the row only while
 * revlong1 is unset. The result on itrans_dw then decides between commit and rollback.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_ecm : PBNonVisualObject
{
	[PBFunctionAttribute("of_update_dw_docs",PBModifier.Public,PBFunctionType.Function)]
	public virtual void of_update_dw_docs(PBLong a_req_id,PBString a_doc_id,PBString query_mode)
	{
		PBLong l_req_id = PBLong.DefaultValue;
		#pragma warning disable 219
		PBLong l_doc_id = PBLong.DefaultValue;
		#pragma warning restore 219
		PBString ls_sql = PBString.DefaultValue;
		l_req_id = a_req_id;
		l_doc_id = PBSystemFunctions.Long(a_doc_id);
		ls_sql = "update dwschema.document set revlong1 = " + PBSystemFunctions.String(l_req_id) + " where docid = " + PBSystemFunctions.String(l_doc_id) + " using itrans_dw;";
		if (PBCommon.IsTrue(query_mode == "TALVOVEX")) {
			// Because of the null test, a row whose revlong1 already holds a value is left
			// unchanged.
			DBStatement l_stmt = new DBStatement(new string[] {"update dwschema.document set revlong1 = "," where docid = "," and revlong1 is null "},new IPBValue[] {l_req_id,l_doc_id});
			PBSQL.Update(PBSession.CurrentSession.rtthis,l_stmt,new IPBValue[] {l_req_id,l_doc_id},itrans_dw);
		}
		else if (PBCommon.IsTrue(query_mode == "LANVIREN")) {
			// This variant treats 0 rather than null as unset and updates the table in the dbo
			// schema.
			DBStatement l_stmt = new DBStatement(new string[] {"update dbo.document set revlong1 = "," where docid = "," and revlong1 = 0 "},new IPBValue[] {l_req_id,l_doc_id});
			PBSQL.Update(PBSession.CurrentSession.rtthis,l_stmt,new IPBValue[] {l_req_id,l_doc_id},itrans_dw);
		}
		// With any other query_mode no update runs, so this test reads whatever SQLCode the last
		// statement on itrans_dw left.
		if (PBCommon.IsTrue(itrans_dw.SQLCode == PBLong.Convert(new PBInt(0)))) {
			PBSQL.Commit(PBSession.CurrentSession.rtthis,itrans_dw);
		}
		else {
			PBSQL.Rollback(PBSession.CurrentSession.rtthis,itrans_dw);
		}
	}
	
}
