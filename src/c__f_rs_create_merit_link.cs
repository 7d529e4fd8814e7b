/*
 * Writes a small link file named MeritLink.mrt and returns its full path. The request and action
 * ids pick a start mode, and the file gets a [MeritCRM] header followed by RequestID, ActionID and
 * Start lines. Any earlier file at that path is deleted first, so each call leaves only this
 * call's four lines.
 */
using System;
using System.Web;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
   
[PBGroup("f_rs_create_merit_link", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_create_merit_link : Sybase.PowerBuilder.PBFunction_Object
{
	[PBFunction("f_rs_create_merit_link", PBModifier.Public, PBFunctionType.Function)]
	public static PBString f_rs_create_merit_link (PBString a_param, PBLong a_req_id, PBLong a_act_id)
	{
		PBLong l_ll_req_id=PBLong.DefaultValue;
		PBLong l_ll_act_id=PBLong.DefaultValue;
		PBInt l_li_writecount=PBInt.DefaultValue;
		PBInt fileHandle=PBInt.DefaultValue;
		PBUnboundedStringArray l_astr_logon_id=new PBUnboundedStringArray();
		PBString l_ls_destpath=PBString.DefaultValue;
		PBString l_ls_destfilename=PBString.DefaultValue;
		PBString l_ls_txt=PBString.DefaultValue;
		PBString l_ls_mode=PBString.DefaultValue;
		PBString l_ls_merit_link_path=PBString.DefaultValue;
		PBString l_ls_file=PBString.DefaultValue;
    PBString l_ls_area=PBString.DefaultValue;
		PBString l_ls_summary_flag=PBString.DefaultValue;

    l_ls_area = a_param;

    l_ll_req_id = a_req_id;

    l_ll_act_id = a_act_id;

    // An action id of 0, or a summary flag of "Y", gives ReqSummary, and any other case gives
    // ActSummary. For example, act id 0 gives ReqSummary, while act id 7 gives ActSummary as long
    // as the flag is not "Y".
    if ((bool)(l_ll_act_id == (PBLong)new PBInt(0) | l_ls_summary_flag == new PBString("Y")))
    {
      l_ls_mode = new PBString("ReqSummary");
    }
    else
    {
      l_ls_mode = new PBString("ActSummary");
    }

    // A non-empty first logon entry becomes the target folder, with a backslash appended;
    // otherwise, and while the array is empty (nothing here fills it), the file goes to the root
    // of drive C.
    if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((PBAny)l_astr_logon_id) > (PBLong)new PBInt(0)) && (bool)((PBString)((PBArray)l_astr_logon_id)[(PBLong)new PBInt(1)] != new PBString("")))
    {
      l_ls_destpath = ((PBString)((PBArray)l_astr_logon_id)[(PBLong)new PBInt(1)]) + new PBString("\\");
    }
    else
    {
      l_ls_destpath = new PBString("c:\\");
    }

    l_ls_destfilename = new PBString("MeritLink.mrt");

    // With the default folder the full path becomes c:\MeritLink.mrt, and this same string is both
    // the file that is written and the value that is returned.
    l_ls_destpath += l_ls_destfilename;

l_ls_merit_link_path = l_ls_destpath;


    l_ls_file = l_ls_merit_link_path;

    l_ls_txt = l_ls_destfilename;

    // The file is opened in Append mode, so without this delete the new lines would be added after
    // whatever an earlier call left in the file.
    if ((bool)(Sybase.PowerBuilder.Web.PBSystemFunctions.FileExists(l_ls_file) == new PBBoolean(true)))
    {
      Sybase.PowerBuilder.Web.PBSystemFunctions.FileDelete(l_ls_file);
    }

    fileHandle = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(l_ls_file, new PBFileModeValue(PBFileMode.LineMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Append));

    // With req id 42 and act id 7, the file holds [MeritCRM], RequestID=42, ActionID=7 and
    // Start=ActSummary, one per line and in that order.
    l_li_writecount = Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(fileHandle, new PBString("[MeritCRM]"));

    l_li_writecount = Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(fileHandle, new PBString("RequestID=") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)l_ll_req_id));

    l_li_writecount = Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(fileHandle, new PBString("ActionID=") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)l_ll_act_id));

    l_li_writecount = Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(fileHandle, new PBString("Start=") + l_ls_mode);

    l_li_writecount = Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(fileHandle);

    return l_ls_destpath;

	}
}
