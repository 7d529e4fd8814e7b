/*
 * Reads a repository id and a base URL from the DOCMGMT section of the INI settings, and appends a
 * service-document path to the URL. It sends a GET request of type DOCUMENT through the shared
 * web-service helper. It returns the repository id only when the response contains the
 * "<cmis:repositoryId>" tag immediately followed by that id, and otherwise returns an empty
 * string. An empty URL setting skips the call entirely.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

[PBGroupAttribute("f_rs_ecm_login", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_ecm_login : PBFunction_Object
{
    [PBFunctionAttribute("f_rs_ecm_login", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_ecm_login()
    {
        //********************************************************************
        //  Object     :  f_rs_ecm_login
        //  Description:   Get ECM repository id
        //********************************************************************

        //  Variables

        PBLong		ll_pos = PBLong.DefaultValue;

        PBString		ls_repository = PBString.DefaultValue;
        PBString		ls_url = PBString.DefaultValue;
        PBString		ls_result = PBString.DefaultValue;

        c__st_rs_web_service	lst_parm = ( c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));


        // Read the repository ID settings from the INI file

        ls_repository = c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString("DOCMGMT") , new PBString("ECMCMISREPOSITORY"), new PBString("")) ;
        ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value( new PBString("DOCMGMT") , new PBString("ECMCMISURL"), new PBString("")) ;

        // Exit if the URL entry doesn't exist
        if ((bool)(ls_url == new PBString("")))
        {
            // With no URL there is nothing to query, so the id is cleared even if it was
            // configured.
            ls_repository = new PBString("");
        }
        else
        {
            if ((bool)(ls_repository == new PBString("")))
            {
                // The path is appended directly, so the configured URL must already end with a
                // separator. With no id, the value searched for later is just the bare tag, and
                // the function returns empty whatever the response holds.
                ls_url += new PBString("servicedoc") ;
            } else
            {
                // For example, a base ending in "/" and id R1 become
                // ".../servicedoc?repositoryId=R1".
                ls_url += new PBString("servicedoc?repositoryId=") + ls_repository ;
            } //endif


            // Webservice call
            lst_parm.a_mode = new PBString("GET") ;
            lst_parm.a_url = ls_url ;
            lst_parm.a_arguments = new PBString("") ;
            lst_parm.a_xml = new PBString("") ;
            lst_parm.a_type = new PBString("DOCUMENT") ;
            lst_parm.a_web_service = new PBString("") ;


            ls_result = c__f_rs_web_service_call.f_rs_web_service_call( lst_parm)  ;


            // If webservice doesn't succeed, clear repository

            ll_pos = PBSystemFunctions.Pos( ls_result, new PBString("<cmis:repositoryId>") + ls_repository) ;

            // Pos is 1-based and gives 0 when the tag-plus-id text is absent, so a failed call or
            // a different repository both clear the result.
            if ((bool)(ll_pos == (PBLong)new PBInt(0)))
            {
                ls_repository = new PBString("") ;
            } //end if
        } //endif

        return ls_repository ;

    }


    public c__f_rs_ecm_login() {}
}
