/*
 * Converts between a string and a blob through an OLE automation object. When the type argument
 * starts with D it decodes the string into the blob; otherwise it encodes the blob into the
 * string. The string, blob and error message are passed by reference and carry the results back.
 * On success it returns 1; after a failed connection or a trapped runtime error it nulls both
 * buffers, builds a user message from an ini lookup and returns -1.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_base64_converter", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_base64_converter : PBFunction_Object {
    [PBFunctionAttribute("f_rs_base64_converter", PBModifier.None, PBFunctionType.Function)]
    public static PBLong f_rs_base64_converter(PBString as_type, ref PBString as_string, ref PBBlob ab_blob, ref PBString err_msg) {
        // ll_obj first holds the connect result and then serves as the return code, where 1 means
        // success and any other value leads to the failure path at the end.
        PBLong ll_obj = PBLong.DefaultValue;
        PBOleObject lole_base64 = null;
        PBString ls_error = PBString.DefaultValue;
        PBString ls_gov = PBString.DefaultValue;

        // Exception trapping variables
        PBDivideByZeroError _PBDivideByZeroError = null;
        PBNullObjectError _PBNullObjectError = null;
        PBDWRuntimeError _PBDWRuntimeError = null;
        PBOLERuntimeError _PBOLERuntimeError = null;
        PBCORBASystemException _PBCORBASystemException = null;

        // Cleared up front so that a successful call hands back an empty message instead of
        // whatever the caller passed in.
        err_msg = new PBString("");
        try {
            try {
                lole_base64 = (PBOleObject)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(PBOleObject));
                ll_obj = (PBLong)lole_base64.connectToNewObject(new PBString("Base64Lib.Base64" ));
                // connectToNewObject returns 0 on success; any other code skips the conversion,
                // nulls both buffers in the else branch and ends in the -1 path.
                if ((bool)(ll_obj == (PBLong)(new PBInt(0)))) {
                    // Only the first character is tested, after upper-casing, so "decode", "D" and
                    // "d" all decode, while any other value, including an empty one, encodes.
                    if ((bool)(PBSystemFunctions.Upper(PBSystemFunctions.Left(as_type, (PBLong)(new PBInt(1)))) == new PBString("D")))
                    {
                        ab_blob.AssignFrom((PBBlob)(lole_base64.__invoke_method(new PBString("decodearr"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[]{as_string}), PBBoolean.True)));
                    }
                    else {
                        as_string = (PBString)(lole_base64.__invoke_method(new PBString("encodearr"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[]{ab_blob}), PBBoolean.True));
                    }
                    // Set only after the invoke has returned, so an exception raised inside the
                    // OLE call leaves ll_obj at 0 and the function reports failure.
                    ll_obj = (PBLong)(new PBInt(1));
                    lole_base64.disconnectObject();
                }
                else {
                    ab_blob.SetNull();
                    as_string.SetNull();
                }
            }
            catch (DivideByZeroException ) {
                // Each inner catch turns a .NET exception into the matching PowerBuilder runtime
                // error, which one of the outer catches below then traps.
                PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
                throw new Exception();
            }
            catch (NullReferenceException ) {
                PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
                throw new Exception();
            }
            catch (IndexOutOfRangeException ) {
                PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                throw new Exception();
            }
        }
        catch (PBDivideByZeroErrorE error_var_1) {
            // Each outer catch builds the same text from the error's message, object name, routine
            // name and line number, with CR LF between the parts.
            _PBDivideByZeroError = error_var_1.E;
            ls_error = new PBString("Msg= ") + _PBDivideByZeroError.GetMessage();
            ls_error = ls_error + new PBString("\r\n object name=") + _PBDivideByZeroError.ObjectName;
            ls_error = ls_error + new PBString("\r\n routine name=") + _PBDivideByZeroError.RoutineName;
            ls_error = ls_error + new PBString("\r\n line=") + PBSystemFunctions.String(_PBDivideByZeroError.Line);
        }
        catch (PBNullObjectErrorE error_var_2) {
            _PBNullObjectError = error_var_2.E;
            ls_error = new PBString("Msg= ") + _PBNullObjectError.GetMessage();
            ls_error = ls_error + new PBString("\r\n object name=") + _PBNullObjectError.ObjectName;
            ls_error = ls_error + new PBString("\r\n routine name=") + _PBNullObjectError.RoutineName;
            ls_error = ls_error + new PBString("\r\n line=") + PBSystemFunctions.String(_PBNullObjectError.Line);
        }
        catch (PBDWRuntimeErrorE error_var_3) {
            _PBDWRuntimeError = error_var_3.E;
            ls_error = new PBString("Msg= ") + _PBDWRuntimeError.GetMessage();
            ls_error = ls_error + new PBString("\r\n object name=") + _PBDWRuntimeError.ObjectName;
            ls_error = ls_error + new PBString("\r\n routine name=") + _PBDWRuntimeError.RoutineName;
            ls_error = ls_error + new PBString("\r\n line=") + PBSystemFunctions.String(_PBDWRuntimeError.Line);
        }
        catch (PBOLERuntimeErrorE error_var_4) {
            _PBOLERuntimeError = error_var_4.E;
            ls_error = new PBString("Msg= ") + _PBOLERuntimeError.GetMessage();
            ls_error = ls_error + new PBString("\r\n object name=") + _PBOLERuntimeError.ObjectName;
            ls_error = ls_error + new PBString("\r\n routine name=") + _PBOLERuntimeError.RoutineName;
            ls_error = ls_error + new PBString("\r\n line=") + PBSystemFunctions.String(_PBOLERuntimeError.Line);
        }
        catch (PBCORBASystemExceptionE error_var_5) {
            _PBCORBASystemException = error_var_5.E;
            ls_error = new PBString("Msg= ") + _PBCORBASystemException.GetMessage();
            ls_error = ls_error + new PBString("\r\n object name=") + _PBCORBASystemException.ObjectName;
            ls_error = ls_error + new PBString("\r\n routine name=") + _PBCORBASystemException.RoutineName;
            ls_error = ls_error + new PBString("\r\n line=") + PBSystemFunctions.String(_PBCORBASystemException.Line);
        }
        finally {
            // Runs on every path, including after a trapped error, so the OLE instance is
            // destroyed even when disconnectObject was never reached.
            if ((bool)(PBSystemFunctions.IsValid(lole_base64))) {
                ((IPBSession)PBSession.CurrentSession).DestroyObject(lole_base64);
            }
        }
        // An early return on success keeps the converted buffer and the empty err_msg.
        if ((bool)(ll_obj == (PBLong)(new PBInt(1)))) {
            return ll_obj;
        }
        if ((bool)PBSystemFunctions.IsNull(ls_error)) {
            ls_error = new PBString("");
        }
        // Reads DocMgmt/System from the ini with "None" as the default; a real value such as X is
        // spliced in to give "...saving this document to X."
        ls_gov = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));
        if ((bool)(ls_gov == new PBString("None"))) {
            err_msg = new PBString("Merit is having difficulty saving this document.\r\nPlease ensure the document is closed before trying again");
        }
        else {
            err_msg = new PBString("Merit is having difficulty saving this document to ") + ls_gov + new PBString(".\r\nPlease ensure the document is closed before trying again");
        }
        // On failure both by-reference buffers are nulled, so the caller is left with no partial
        // output.
        ll_obj = (PBLong)(new PBInt(-1));
        as_string.SetNull();
        ab_blob.SetNull();
        return ll_obj;
    }
}
