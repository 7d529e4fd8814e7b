[Sybase.PowerBuilder.PBGroupAttribute("f_rs_kbase_det_v5", c__f_rs_kbase_det_v5.GroupKind, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_kbase_det_v5 : Sybase.PowerBuilder.PBFunction_Object {
    /// <summary>
    /// These three constants feed the attributes on the class and on both overloads, marking the
    /// group as a function with modifier None.
    /// </summary>
    internal const Sybase.PowerBuilder.PBGroupType GroupKind = Sybase.PowerBuilder.PBGroupType.Function;
    internal const Sybase.PowerBuilder.PBModifier FunctionModifier = Sybase.PowerBuilder.PBModifier.None;
    internal const Sybase.PowerBuilder.PBFunctionType FunctionKind = Sybase.PowerBuilder.PBFunctionType.Function;
    /// <summary>
    /// Type tags for the SELECT and FETCH type lists. Each list holds one tag per selected column,
    /// in column order: Long for kb_key and kb_called_by_key, String for the code and text columns.
    /// </summary>
    private const Sybase.PowerBuilder.PBDataType LongColumn = Sybase.PowerBuilder.PBDataType.Long;
    private const Sybase.PowerBuilder.PBDataType StringColumn = Sybase.PowerBuilder.PBDataType.String;
    /// <summary>
    /// Each fetch moves the option cursor forward by one row, so the detail rows are read once
    /// each, in the order the cursor query sorts them.
    /// </summary>
    private const Sybase.PowerBuilder.DB.DBFetchDirection CursorFetchDirection = Sybase.PowerBuilder.DB.DBFetchDirection.Next;

    /// <summary>
    /// Overload that takes the previous result structure itself. The incoming navigation state is
    /// read from a PBClone of a_param, and that same object is filled and returned, so any field
    /// this code never assigns keeps what PBClone produced. Order of work: connect the lookup
    /// transaction, settle mode and the level to show, read the header and its callers, extend the
    /// trail, then collect the options under the header and disconnect.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_kbase_det_v5", FunctionModifier, FunctionKind)]
    public static c__st_rs_kbase_det f_rs_kbase_det_v5(c__st_rs_kbase_det a_param) {
        // SQLCode captured after the header select and after each fetch. It is preset to 0 before
        // the option loop so the loop body runs at least once.
        Sybase.PowerBuilder.PBLong sqlCode = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Number of levels on the trail, used as the 1-based index of the newest entry in
        // selectedSteps and calledFrom. It is stored back as s_array_cnt.
        Sybase.PowerBuilder.PBLong arrayCount = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Step the caller chose. A value of 0 or null means start from the top, and a back move
        // replaces it with an entry from the trail.
        Sybase.PowerBuilder.PBLong pickedStep = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Header key of each level shown so far, with slot i for level i. calledFrom holds the
        // matching kb_called_by_key values in the same slots.
        Sybase.PowerBuilder.PBUnboundedLongArray selectedSteps = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray calledFrom = new Sybase.PowerBuilder.PBUnboundedLongArray();
        // Count of fetched option rows, which is also the slot each option is written to in every
        // option array.
        Sybase.PowerBuilder.PBLong optionCount = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Value the header select compares with kb_called_by_key, and the key the caller lookup
        // starts from. It is 0 after a restart and pickedStep otherwise.
        Sybase.PowerBuilder.PBLong lookupKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong headerCalledBy = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Never written; assigning it to a long array leaves that array with no elements.
        Sybase.PowerBuilder.PBUnboundedLongArray emptyLongs = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray optSteps = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong optKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong headerKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Receives the caller of lookupKey and then that caller's own caller. Only the second
        // value is returned, as s_prev_step.
        Sybase.PowerBuilder.PBLong prevStep = Sybase.PowerBuilder.PBLong.DefaultValue;
        // "C" selects the kb_c_* columns for names, texts, links and docs; any other value selects
        // the kb_o_* columns.
        Sybase.PowerBuilder.PBString mode = Sybase.PowerBuilder.PBString.DefaultValue;
        // "B" asks for one level back along the trail. Any other value is handled as a forward
        // pick or a restart.
        Sybase.PowerBuilder.PBString operation = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString topText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString bottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString headText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString backInd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString nextInd = Sybase.PowerBuilder.PBString.DefaultValue;
        // Codes of the header row; these, along with its url, doc and indicators, are returned as
        // read whatever the mode.
        Sybase.PowerBuilder.PBString curSCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curRCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curFCode = Sybase.PowerBuilder.PBString.DefaultValue;
        // Both variants of the header's name, heading, top text and bottom text are read, and mode
        // decides which set is returned.
        Sybase.PowerBuilder.PBString cName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cHeading = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cTopText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cBottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oHeading = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oTopText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oBottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        // Never written; assigning it to a string array leaves that array with no elements.
        Sybase.PowerBuilder.PBUnboundedStringArray emptyStrings = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // Option arrays filled in parallel from the cursor. Entry i of optTexts, optUrls, optDocs
        // and the code arrays describes the same detail row as optSteps[i].
        Sybase.PowerBuilder.PBUnboundedStringArray optTexts = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optUrls = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optDocs = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optSCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optRCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optFCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // Per-row values from the latest fetch. They are also the bound inputs of the three name
        // lookups for that row.
        Sybase.PowerBuilder.PBString optSCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optRCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optFCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curDoc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCDoc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optOName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optOUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optODoc = Sybase.PowerBuilder.PBString.DefaultValue;
        // Per-option kb_next_ind values, kept at the same index as the other option arrays.
        Sybase.PowerBuilder.PBUnboundedStringArray optNextInds = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString optNextInd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString sName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString rName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString fName = Sybase.PowerBuilder.PBString.DefaultValue;
        // Display names looked up for each option's service, request and function codes, again
        // with one entry per option index.
        Sybase.PowerBuilder.PBUnboundedStringArray sNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray rNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray fNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        c__st_rs_kbase_det result = (c__st_rs_kbase_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_kbase_det));
        // Separate transaction used only for the name lookups inside the option loop, so those
        // selects do not run on sqlca while its cursor is open.
        Sybase.PowerBuilder.PBTransaction lookupTrans = null;
        // Cursor over the 'D' rows of the header found below. It is opened on sqlca and closed
        // after the loop.
        Sybase.PowerBuilder.DB.DBCursor optionCursor = null;
        // All later reads of the navigation fields come from result, and result is the object that
        // gets filled and returned. Any field not assigned below keeps the value PBClone gave it.
        result = (c__st_rs_kbase_det)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)a_param);
        // The lookup transaction is built from the current session, then given sqlca's DBMS,
        // database, login, password and DBParm so that it reaches the same database.
        lookupTrans = (Sybase.PowerBuilder.PBTransaction)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
        lookupTrans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        lookupTrans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        lookupTrans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        lookupTrans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        lookupTrans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Connects the lookup transaction. This must happen before the first lookup in the loop,
        // and the matching Stop at the end disconnects it.
        Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lookupTrans, c__traveller.GetCurrentApplication().FreeDBLibraries);
        // Mode comes straight from a_param, while the other navigation fields below are read from
        // result.
        mode = a_param.s_mode;
        // Null and empty string both fall back to "O", so only an explicit "C" picks the kb_c_*
        // columns.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mode) | mode == new Sybase.PowerBuilder.PBString(""))) {
            mode = new Sybase.PowerBuilder.PBString("O");
        }
        // These read the cloned structure. s_array_cnt and s_picked_step are converted to long
        // here and stored back as decimals at the end.
        operation = result.s_operation;
        arrayCount = (Sybase.PowerBuilder.PBLong)result.s_array_cnt;
        pickedStep = (Sybase.PowerBuilder.PBLong)result.s_picked_step;
        // A null picked step is treated as 0, which sends the code into the restart branch below.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)pickedStep)) {
            pickedStep = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }
        // Working copies of the trail. They are changed locally and assigned back into result
        // before returning.
        calledFrom.AssignFrom(result.s_called_from);
        selectedSteps.AssignFrom(result.s_selected_steps);
        // Back move: drop one level and reuse the header key stored at the new top. For example,
        // arrayCount 3 with selectedSteps [10, 20, 30] becomes 2, and pickedStep becomes 20. When
        // the count falls below 1 (an input of 1 or 0), it is held at 1 and pickedStep keeps its
        // incoming value.
        if ((bool)(operation == new Sybase.PowerBuilder.PBString("B"))) {
            arrayCount -= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            if ((bool)(arrayCount < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
                arrayCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            } else {
                // PowerBuilder arrays start at 1, so arrayCount is used directly as an index. This
                // branch only runs with arrayCount of at least 1.
                pickedStep = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)selectedSteps)[arrayCount];
            }
        }
        // Restart: a zero step empties both trails and resets the count, so the append below
        // writes slot 1 and the header select looks for kb_called_by_key = 0. The zero may have
        // come in directly, may have been a null, or may have been read from the trail on a back
        // move.
        if ((bool)(pickedStep == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            lookupKey = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            arrayCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            selectedSteps.AssignFrom(emptyLongs);
            calledFrom.AssignFrom(emptyLongs);
        } else {
            // Otherwise the chosen step is itself the key whose header row is wanted.
            lookupKey = pickedStep;
        }
        // Receives the 17 header columns. The order here must match the SELECT list, headerOutputs
        // and headerTypes, because values are matched by position and unpacked by index below.
        Sybase.PowerBuilder.IPBValue[] headerValues = new Sybase.PowerBuilder.IPBValue[]{
            headerKey, 
            headerCalledBy, 
            curSCode, 
            curRCode, 
            curFCode, 
            cName, 
            cHeading, 
            cTopText, 
            cBottomText, 
            oName, 
            oHeading, 
            oTopText, 
            oBottomText, 
            backInd, 
            nextInd, 
            curUrl, 
            curDoc
        };
        // Session handle passed to the PBSQL call for this statement.
        nint headerSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Header query: the 'H' row whose kb_called_by_key equals lookupKey, which is bound into
        // the gap between the two text fragments.
        string[] headerSql = new string[]{
            "select kb_key,kb_called_by_key,kb_s_code,kb_r_code,kb_f_code,   kb_c_name,kb_c_heading,kb_c_top_txt,kb_c_bottom_txt,   kb_o_name,kb_o_heading,kb_o_top_txt,kb_o_bottom_txt,   kb_back_ind,kb_next_ind,kb_c_url,kb_c_doc     from sr_kbase_det    where kb_type = 'H'    and kb_called_by_key = ", 
            " "
        };
        // Pairs the SQL fragments with lookupKey as the single input value.
        Sybase.PowerBuilder.DB.DBStatement headerQuery = new Sybase.PowerBuilder.DB.DBStatement(headerSql, new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        });
        // One output descriptor per selected column, 17 in all, matching headerValues.
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] headerOutputs = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        };
        // Combines the parameterised query with its output descriptors into the statement that
        // Select runs.
        Sybase.PowerBuilder.DB.DBStatement headerStatement = new Sybase.PowerBuilder.DB.DBStatement(headerQuery, headerOutputs);
        // Input values for the select, the same lookupKey that was given to headerQuery.
        Sybase.PowerBuilder.IPBValue[] headerInputs = new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        };
        // Long for kb_key and kb_called_by_key, String for the 15 code and text columns that
        // follow.
        Sybase.PowerBuilder.PBDataType[] headerTypes = new Sybase.PowerBuilder.PBDataType[]{
            LongColumn, 
            LongColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn
        };
        // Runs on sqlca, not on the lookup transaction, and its SQLCode is read right after.
        Sybase.PowerBuilder.DB.PBSQL.Select(headerSession, headerStatement, headerInputs, headerValues, headerTypes, c__traveller.GetCurrentApplication().sqlca);
        // Copies each column back out of headerValues by position. headerKey becomes the current
        // step and, further down, the parent key of the options.
        headerKey = (Sybase.PowerBuilder.PBLong)headerValues[0];
        headerCalledBy = (Sybase.PowerBuilder.PBLong)headerValues[1];
        curSCode = (Sybase.PowerBuilder.PBString)headerValues[2];
        curRCode = (Sybase.PowerBuilder.PBString)headerValues[3];
        curFCode = (Sybase.PowerBuilder.PBString)headerValues[4];
        cName = (Sybase.PowerBuilder.PBString)headerValues[5];
        cHeading = (Sybase.PowerBuilder.PBString)headerValues[6];
        cTopText = (Sybase.PowerBuilder.PBString)headerValues[7];
        cBottomText = (Sybase.PowerBuilder.PBString)headerValues[8];
        oName = (Sybase.PowerBuilder.PBString)headerValues[9];
        oHeading = (Sybase.PowerBuilder.PBString)headerValues[10];
        oTopText = (Sybase.PowerBuilder.PBString)headerValues[11];
        oBottomText = (Sybase.PowerBuilder.PBString)headerValues[12];
        backInd = (Sybase.PowerBuilder.PBString)headerValues[13];
        nextInd = (Sybase.PowerBuilder.PBString)headerValues[14];
        curUrl = (Sybase.PowerBuilder.PBString)headerValues[15];
        curDoc = (Sybase.PowerBuilder.PBString)headerValues[16];
        // Read immediately, before the caller lookups below run on sqlca and change it.
        sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Nonzero means the header select returned no row or failed.
        if ((bool)(sqlCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            headText = new Sybase.PowerBuilder.PBString("Missing header level ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)arrayCount);
        }
        // Mode picks which set of header texts becomes the name, heading, top text and bottom
        // text. The other set is read but not returned.
        if ((bool)(mode == new Sybase.PowerBuilder.PBString("C"))) {
            curName = cName;
            headText = cHeading;
            topText = cTopText;
            bottomText = cBottomText;
        } else {
            curName = oName;
            headText = oHeading;
            topText = oTopText;
            bottomText = oBottomText;
        }
        // The header's own kb_key is reported as the current step. It can differ from lookupKey
        // because the header is found by its caller key.
        result.s_cur_step = headerKey;
        // First caller lookup: the kb_called_by_key of the row whose kb_key is lookupKey.
        Sybase.PowerBuilder.IPBValue[] parentValues = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        nint parentSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Both caller lookups use this same single-column query shape, each with a different bound
        // key.
        string[] parentSql = new string[]{
            "select kb_called_by_key     from sr_kbase_det    where kb_key = ", 
            " "
        };
        Sybase.PowerBuilder.DB.DBStatement parentQuery = new Sybase.PowerBuilder.DB.DBStatement(parentSql, new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        });
        Sybase.PowerBuilder.DB.DBStatement parentStatement = new Sybase.PowerBuilder.DB.DBStatement(parentQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        });
        Sybase.PowerBuilder.IPBValue[] parentInputs = new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        };
        // Also runs on sqlca, and its SQLCode is not read.
        Sybase.PowerBuilder.DB.PBSQL.Select(parentSession, parentStatement, parentInputs, parentValues, new Sybase.PowerBuilder.PBDataType[]{ LongColumn }, c__traveller.GetCurrentApplication().sqlca);
        prevStep = (Sybase.PowerBuilder.PBLong)parentValues[0];
        // The second lookup climbs one more level, from that caller to its own caller. For
        // example, if row 50 was called by 40 and row 40 by 30, lookupKey 50 yields prevStep 40
        // and then 30.
        Sybase.PowerBuilder.IPBValue[] grandParentValues = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        nint grandParentSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] grandParentSql = new string[]{
            "select kb_called_by_key     from sr_kbase_det    where kb_key = ", 
            " "
        };
        Sybase.PowerBuilder.DB.DBStatement grandParentQuery = new Sybase.PowerBuilder.DB.DBStatement(grandParentSql, new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        });
        Sybase.PowerBuilder.DB.DBStatement grandParentStatement = new Sybase.PowerBuilder.DB.DBStatement(grandParentQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        });
        Sybase.PowerBuilder.IPBValue[] grandParentInputs = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        // Bound to the prevStep produced by the first lookup, so the two selects must run in this
        // order.
        Sybase.PowerBuilder.DB.PBSQL.Select(grandParentSession, grandParentStatement, grandParentInputs, grandParentValues, new Sybase.PowerBuilder.PBDataType[]{ LongColumn }, c__traveller.GetCurrentApplication().sqlca);
        prevStep = (Sybase.PowerBuilder.PBLong)grandParentValues[0];
        // Only the second-level caller is returned; the first-level value has been overwritten.
        result.s_prev_step = prevStep;
        // Advances to the next trail slot and records the new header and its caller there. A
        // forward pick from 2 levels writes slot 3, and a restart writes slot 1. A back move from
        // 3 levels drops to 2, then writes slot 3 again, replacing what was there.
        arrayCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        ((Sybase.PowerBuilder.PBArray)selectedSteps)[selectedSteps.Extend((int)arrayCount)] = headerKey;
        ((Sybase.PowerBuilder.PBArray)calledFrom)[calledFrom.Extend((int)arrayCount)] = headerCalledBy;
        // All option arrays start empty before the cursor fills them, so the result holds only
        // this header's options.
        optSteps.AssignFrom(emptyLongs);
        optTexts.AssignFrom(emptyStrings);
        optUrls.AssignFrom(emptyStrings);
        optDocs.AssignFrom(emptyStrings);
        optSCodes.AssignFrom(emptyStrings);
        optRCodes.AssignFrom(emptyStrings);
        optFCodes.AssignFrom(emptyStrings);
        sNames.AssignFrom(emptyStrings);
        rNames.AssignFrom(emptyStrings);
        fNames.AssignFrom(emptyStrings);
        optNextInds.AssignFrom(emptyStrings);
        // Reset before the cursor opens so the first kept row goes to slot 1.
        optionCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        string cursorPrefix = "__DBVARPrefix_c9";
        // Option rows are the 'D' rows whose kb_called_by_key is the header just read. They are
        // sorted by kb_order_no, so the option arrays follow that order.
        string[] cursorSql = new string[]{
            "   select kb_key,kb_s_code,kb_r_code,kb_f_code,   kb_c_name,kb_c_url,kb_c_doc,   kb_o_name,kb_o_url,kb_o_doc,kb_next_ind    from sr_kbase_det    where kb_called_by_key = ", 
            "    and kb_type = 'D'    order by kb_order_no "
        };
        // The cursor is keyed on headerKey, the header that was found, not on lookupKey.
        Sybase.PowerBuilder.IPBValue[] cursorInputs = new Sybase.PowerBuilder.IPBValue[]{
            headerKey
        };
        // Declared on sqlca, the same transaction used by the header query.
        optionCursor = new Sybase.PowerBuilder.DB.DBCursor(cursorPrefix, cursorSql, cursorInputs, c__traveller.GetCurrentApplication().sqlca);
        // Opens the cursor; the fetches in the loop then pull rows from it one at a time.
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, optionCursor);
        optionCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // Preset to 0 so the while test passes the first time. After that it holds the SQLCode of
        // the latest fetch.
        sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // Runs until a fetch returns a nonzero SQLCode: 100 when the rows are exhausted, or
        // negative on error. The fetch that ends the loop adds nothing to the arrays.
        while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // Holds the 11 fetched columns in cursor SELECT order: key, the three codes, the
            // kb_c_* name, url and doc, the kb_o_* name, url and doc, and finally kb_next_ind.
            Sybase.PowerBuilder.IPBValue[] optionValues = new Sybase.PowerBuilder.IPBValue[]{
                optKey, 
                optSCode, 
                optRCode, 
                optFCode, 
                optCName, 
                optCUrl, 
                optCDoc, 
                optOName, 
                optOUrl, 
                optODoc, 
                optNextInd
            };
            nint fetchSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            Sybase.PowerBuilder.DB.DBCursor fetchCursor = optionCursor;
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] fetchOutputs = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            };
            // The fetch statement carries only the output descriptors and the direction, because
            // the cursor already holds the query and headerKey.
            Sybase.PowerBuilder.DB.DBStatement fetchStatement = new Sybase.PowerBuilder.DB.DBStatement(fetchOutputs, CursorFetchDirection);
            // Type list aligned with optionValues: Long for kb_key and String for the other ten
            // columns.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(fetchSession, fetchCursor, fetchStatement, new Sybase.PowerBuilder.PBDataType[]{
                LongColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn
            }, optionValues);
            // Unpacks the row by position into the per-row variables used for storage and for the
            // lookups.
            optKey = (Sybase.PowerBuilder.PBLong)optionValues[0];
            optSCode = (Sybase.PowerBuilder.PBString)optionValues[1];
            optRCode = (Sybase.PowerBuilder.PBString)optionValues[2];
            optFCode = (Sybase.PowerBuilder.PBString)optionValues[3];
            optCName = (Sybase.PowerBuilder.PBString)optionValues[4];
            optCUrl = (Sybase.PowerBuilder.PBString)optionValues[5];
            optCDoc = (Sybase.PowerBuilder.PBString)optionValues[6];
            optOName = (Sybase.PowerBuilder.PBString)optionValues[7];
            optOUrl = (Sybase.PowerBuilder.PBString)optionValues[8];
            optODoc = (Sybase.PowerBuilder.PBString)optionValues[9];
            optNextInd = (Sybase.PowerBuilder.PBString)optionValues[10];
            // Read right after the fetch. Only this value decides whether the row is kept and
            // whether the loop continues.
            sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // The count is raised before storing, so the first option goes to slot 1 and every
                // option array stays in step.
                optionCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                // Cleared for each row so the values handed to the three name lookups start empty
                // rather than holding the previous option's names.
                sName = new Sybase.PowerBuilder.PBString("");
                rName = new Sybase.PowerBuilder.PBString("");
                fName = new Sybase.PowerBuilder.PBString("");
                // In "C" mode the option text, link and doc come from the kb_c_* columns. The key,
                // the codes and kb_next_ind are stored the same way in both branches.
                if ((bool)(mode == new Sybase.PowerBuilder.PBString("C"))) {
                    ((Sybase.PowerBuilder.PBArray)optSteps)[optSteps.Extend((int)optionCount)] = optKey;
                    ((Sybase.PowerBuilder.PBArray)optTexts)[optTexts.Extend((int)optionCount)] = optCName;
                    ((Sybase.PowerBuilder.PBArray)optUrls)[optUrls.Extend((int)optionCount)] = optCUrl;
                    ((Sybase.PowerBuilder.PBArray)optDocs)[optDocs.Extend((int)optionCount)] = optCDoc;
                    ((Sybase.PowerBuilder.PBArray)optSCodes)[optSCodes.Extend((int)optionCount)] = optSCode;
                    ((Sybase.PowerBuilder.PBArray)optRCodes)[optRCodes.Extend((int)optionCount)] = optRCode;
                    ((Sybase.PowerBuilder.PBArray)optFCodes)[optFCodes.Extend((int)optionCount)] = optFCode;
                    ((Sybase.PowerBuilder.PBArray)optNextInds)[optNextInds.Extend((int)optionCount)] = optNextInd;
                    // Service name for the option's service code, read from sr_service_types.
                    Sybase.PowerBuilder.IPBValue[] serviceValues = new Sybase.PowerBuilder.IPBValue[]{
                        sName
                    };
                    nint serviceSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] serviceSql = new string[]{
                        "select service_name     from sr_service_types    where service_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement serviceQuery = new Sybase.PowerBuilder.DB.DBStatement(serviceSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement serviceStatement = new Sybase.PowerBuilder.DB.DBStatement(serviceQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] serviceInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    };
                    // Runs on lookupTrans while the option cursor stays open on sqlca. The SQLCode
                    // of these lookups is not examined.
                    Sybase.PowerBuilder.DB.PBSQL.Select(serviceSession, serviceStatement, serviceInputs, serviceValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    sName = (Sybase.PowerBuilder.PBString)serviceValues[0];
                    ((Sybase.PowerBuilder.PBArray)sNames)[sNames.Extend((int)optionCount)] = sName;
                    // Request name, matched on both the service code and the request code in
                    // sr_request_types.
                    Sybase.PowerBuilder.IPBValue[] requestValues = new Sybase.PowerBuilder.IPBValue[]{
                        rName
                    };
                    nint requestSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] requestSql = new string[]{
                        "select request_name     from sr_request_types    where service_code = ", 
                        "    and request_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement requestQuery = new Sybase.PowerBuilder.DB.DBStatement(requestSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement requestStatement = new Sybase.PowerBuilder.DB.DBStatement(requestQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] requestInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    };
                    // Also on lookupTrans, bound to the same optSCode and optRCode stored in the
                    // option arrays above.
                    Sybase.PowerBuilder.DB.PBSQL.Select(requestSession, requestStatement, requestInputs, requestValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    rName = (Sybase.PowerBuilder.PBString)requestValues[0];
                    ((Sybase.PowerBuilder.PBArray)rNames)[rNames.Extend((int)optionCount)] = rName;
                    // Function name, matched on the service, request and function codes together
                    // in sr_request_fncts.
                    Sybase.PowerBuilder.IPBValue[] functionValues = new Sybase.PowerBuilder.IPBValue[]{
                        fName
                    };
                    nint functionSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] functionSql = new string[]{
                        "select function_name     from sr_request_fncts    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement functionQuery = new Sybase.PowerBuilder.DB.DBStatement(functionSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement functionStatement = new Sybase.PowerBuilder.DB.DBStatement(functionQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] functionInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    };
                    // Last of the three lookups for this row. Its result fills the same option
                    // slot as the codes it was matched on.
                    Sybase.PowerBuilder.DB.PBSQL.Select(functionSession, functionStatement, functionInputs, functionValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    fName = (Sybase.PowerBuilder.PBString)functionValues[0];
                    ((Sybase.PowerBuilder.PBArray)fNames)[fNames.Extend((int)optionCount)] = fName;
                } else {
                    ((Sybase.PowerBuilder.PBArray)optSteps)[optSteps.Extend((int)optionCount)] = optKey;
                    ((Sybase.PowerBuilder.PBArray)optTexts)[optTexts.Extend((int)optionCount)] = optOName;
                    ((Sybase.PowerBuilder.PBArray)optUrls)[optUrls.Extend((int)optionCount)] = optOUrl;
                    ((Sybase.PowerBuilder.PBArray)optDocs)[optDocs.Extend((int)optionCount)] = optODoc;
                    ((Sybase.PowerBuilder.PBArray)optSCodes)[optSCodes.Extend((int)optionCount)] = optSCode;
                    ((Sybase.PowerBuilder.PBArray)optRCodes)[optRCodes.Extend((int)optionCount)] = optRCode;
                    ((Sybase.PowerBuilder.PBArray)optFCodes)[optFCodes.Extend((int)optionCount)] = optFCode;
                    ((Sybase.PowerBuilder.PBArray)optNextInds)[optNextInds.Extend((int)optionCount)] = optNextInd;
                    // Same three lookups as in the "C" branch. Only the option text, link and doc
                    // stored above differ, and they come from the kb_o_* columns.
                    Sybase.PowerBuilder.IPBValue[] serviceValues = new Sybase.PowerBuilder.IPBValue[]{
                        sName
                    };
                    nint serviceSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] serviceSql = new string[]{
                        "select service_name     from sr_service_types    where service_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement serviceQuery = new Sybase.PowerBuilder.DB.DBStatement(serviceSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement serviceStatement = new Sybase.PowerBuilder.DB.DBStatement(serviceQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] serviceInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(serviceSession, serviceStatement, serviceInputs, serviceValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    sName = (Sybase.PowerBuilder.PBString)serviceValues[0];
                    ((Sybase.PowerBuilder.PBArray)sNames)[sNames.Extend((int)optionCount)] = sName;
                    Sybase.PowerBuilder.IPBValue[] requestValues = new Sybase.PowerBuilder.IPBValue[]{
                        rName
                    };
                    nint requestSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] requestSql = new string[]{
                        "select request_name     from sr_request_types    where service_code = ", 
                        "    and request_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement requestQuery = new Sybase.PowerBuilder.DB.DBStatement(requestSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement requestStatement = new Sybase.PowerBuilder.DB.DBStatement(requestQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] requestInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(requestSession, requestStatement, requestInputs, requestValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    rName = (Sybase.PowerBuilder.PBString)requestValues[0];
                    ((Sybase.PowerBuilder.PBArray)rNames)[rNames.Extend((int)optionCount)] = rName;
                    Sybase.PowerBuilder.IPBValue[] functionValues = new Sybase.PowerBuilder.IPBValue[]{
                        fName
                    };
                    nint functionSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] functionSql = new string[]{
                        "select function_name     from sr_request_fncts    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement functionQuery = new Sybase.PowerBuilder.DB.DBStatement(functionSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement functionStatement = new Sybase.PowerBuilder.DB.DBStatement(functionQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] functionInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(functionSession, functionStatement, functionInputs, functionValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    fName = (Sybase.PowerBuilder.PBString)functionValues[0];
                    ((Sybase.PowerBuilder.PBArray)fNames)[fNames.Extend((int)optionCount)] = fName;
                }
            }
        }
        // Closes the option cursor once a fetch has returned a nonzero code.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, optionCursor);
        // Disconnects the lookup transaction started at the beginning; sqlca is left connected.
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lookupTrans);
        // Writes the navigation state back, possibly changed, so the returned structure can be
        // passed in as the next call's input.
        result.s_operation = operation;
        result.s_mode = mode;
        // pickedStep, after any back-move substitution, and arrayCount are stored back as decimals
        // in their fields.
        result.s_picked_step.AssignFrom((Sybase.PowerBuilder.PBDecimal)pickedStep);
        result.s_array_cnt.AssignFrom((Sybase.PowerBuilder.PBDecimal)arrayCount);
        // The trails now end with the header just read, at slot arrayCount.
        result.s_selected_steps.AssignFrom(selectedSteps);
        result.s_called_from.AssignFrom(calledFrom);
        // Header texts already chosen by mode.
        result.s_head_txt = headText;
        result.s_cur_name = curName;
        result.s_top_txt = topText;
        result.s_bottom_txt = bottomText;
        // Indicators, codes, url and doc from the header row, returned as read whatever the mode.
        result.s_back_ind = backInd;
        result.s_next_ind = nextInd;
        result.s_cur_scode = curSCode;
        result.s_cur_rcode = curRCode;
        result.s_cur_fcode = curFCode;
        result.s_cur_url = curUrl;
        result.s_cur_doc = curDoc;
        // Parallel option arrays, all written at the same indexes from 1 through optionCount.
        result.s_opt_step.AssignFrom(optSteps);
        result.s_opt_txt.AssignFrom(optTexts);
        result.s_opt_url.AssignFrom(optUrls);
        result.s_opt_doc.AssignFrom(optDocs);
        result.s_s_code.AssignFrom(optSCodes);
        result.s_r_code.AssignFrom(optRCodes);
        result.s_f_code.AssignFrom(optFCodes);
        result.s_s_name.AssignFrom(sNames);
        result.s_r_name.AssignFrom(rNames);
        result.s_f_name.AssignFrom(fNames);
        result.s_opt_next_ind.AssignFrom(optNextInds);
        // Returns the same object that PBClone produced and this code filled.
        return result;
    }
    /// <summary>
    /// Overload that starts from a new c__st_rs_kbase_det and reads the incoming state from a
    /// c__kbase_det_input, then runs the same steps as the overload above. Result fields that this
    /// code does not set keep the values of the new instance.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_kbase_det_v5", FunctionModifier, FunctionKind)]
    public static c__st_rs_kbase_det f_rs_kbase_det_v5(c__kbase_det_input a_param) {
        Sybase.PowerBuilder.PBLong sqlCode = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Trail depth, used as the 1-based index of the newest trail entry and returned as
        // s_array_cnt.
        Sybase.PowerBuilder.PBLong arrayCount = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong pickedStep = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedLongArray selectedSteps = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray calledFrom = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong optionCount = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong lookupKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong headerCalledBy = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Never written; used only to empty long arrays through AssignFrom.
        Sybase.PowerBuilder.PBUnboundedLongArray emptyLongs = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBUnboundedLongArray optSteps = new Sybase.PowerBuilder.PBUnboundedLongArray();
        Sybase.PowerBuilder.PBLong optKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong headerKey = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong prevStep = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString mode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString operation = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString topText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString bottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString headText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString backInd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString nextInd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curSCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curRCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curFCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cHeading = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cTopText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cBottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oHeading = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oTopText = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString oBottomText = Sybase.PowerBuilder.PBString.DefaultValue;
        // Never written; used only to empty string arrays through AssignFrom.
        Sybase.PowerBuilder.PBUnboundedStringArray emptyStrings = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optTexts = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optUrls = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optDocs = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optSCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optRCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray optFCodes = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString optSCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optRCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optFCode = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString curDoc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optCDoc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optOName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optOUrl = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString optODoc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray optNextInds = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBString optNextInd = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString sName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString rName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString fName = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBUnboundedStringArray sNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray rNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray fNames = new Sybase.PowerBuilder.PBUnboundedStringArray();
        // Fresh result object. Unlike the other overload, nothing from the input is cloned into
        // it.
        c__st_rs_kbase_det result = (c__st_rs_kbase_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_kbase_det));
        Sybase.PowerBuilder.PBTransaction lookupTrans = null;
        Sybase.PowerBuilder.DB.DBCursor optionCursor = null;
        // Second transaction, given sqlca's connection settings, for the name lookups done while
        // the option cursor is open on sqlca.
        lookupTrans = (Sybase.PowerBuilder.PBTransaction)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
        lookupTrans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        lookupTrans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        lookupTrans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        lookupTrans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        lookupTrans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        // Connects before the loop's lookups; the Stop after the cursor closes disconnects it.
        Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lookupTrans, c__traveller.GetCurrentApplication().FreeDBLibraries);
        mode = a_param.s_mode;
        // Null or empty mode defaults to "O", so only "C" selects the kb_c_* columns.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)mode) | mode == new Sybase.PowerBuilder.PBString(""))) {
            mode = new Sybase.PowerBuilder.PBString("O");
        }
        // Here every navigation field is read directly from a_param.
        operation = a_param.s_operation;
        arrayCount = (Sybase.PowerBuilder.PBLong)a_param.s_array_cnt;
        pickedStep = (Sybase.PowerBuilder.PBLong)a_param.s_picked_step;
        // Null is treated as 0, which leads into the restart branch.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)pickedStep)) {
            pickedStep = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }
        calledFrom.AssignFrom(a_param.s_called_from);
        selectedSteps.AssignFrom(a_param.s_selected_steps);
        // Back move: with arrayCount 4 and selectedSteps [5, 12, 19, 26], arrayCount becomes 3 and
        // pickedStep becomes 19. An arrayCount of 1 or less is held at 1, and pickedStep is left
        // as passed in.
        if ((bool)(operation == new Sybase.PowerBuilder.PBString("B"))) {
            arrayCount -= (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            if ((bool)(arrayCount < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1))) {
                arrayCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
            } else {
                pickedStep = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)selectedSteps)[arrayCount];
            }
        }
        // Zero step: both trails are cleared, the count is reset to 0, and the header with
        // kb_called_by_key = 0 is looked up.
        if ((bool)(pickedStep == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            lookupKey = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            arrayCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
            selectedSteps.AssignFrom(emptyLongs);
            calledFrom.AssignFrom(emptyLongs);
        } else {
            lookupKey = pickedStep;
        }
        // The 17 header columns by position, aligned with the SELECT list, headerOutputs,
        // headerTypes and the unpacking below.
        Sybase.PowerBuilder.IPBValue[] headerValues = new Sybase.PowerBuilder.IPBValue[]{
            headerKey, 
            headerCalledBy, 
            curSCode, 
            curRCode, 
            curFCode, 
            cName, 
            cHeading, 
            cTopText, 
            cBottomText, 
            oName, 
            oHeading, 
            oTopText, 
            oBottomText, 
            backInd, 
            nextInd, 
            curUrl, 
            curDoc
        };
        nint headerSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // The header is the 'H' row called by lookupKey, which is bound between the fragments.
        string[] headerSql = new string[]{
            "select kb_key,kb_called_by_key,kb_s_code,kb_r_code,kb_f_code,   kb_c_name,kb_c_heading,kb_c_top_txt,kb_c_bottom_txt,   kb_o_name,kb_o_heading,kb_o_top_txt,kb_o_bottom_txt,   kb_back_ind,kb_next_ind,kb_c_url,kb_c_doc     from sr_kbase_det    where kb_type = 'H'    and kb_called_by_key = ", 
            " "
        };
        Sybase.PowerBuilder.DB.DBStatement headerQuery = new Sybase.PowerBuilder.DB.DBStatement(headerSql, new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        });
        Sybase.PowerBuilder.DB.DBOutputVarInfo[] headerOutputs = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        };
        Sybase.PowerBuilder.DB.DBStatement headerStatement = new Sybase.PowerBuilder.DB.DBStatement(headerQuery, headerOutputs);
        Sybase.PowerBuilder.IPBValue[] headerInputs = new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        };
        Sybase.PowerBuilder.PBDataType[] headerTypes = new Sybase.PowerBuilder.PBDataType[]{
            LongColumn, 
            LongColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn, 
            StringColumn
        };
        // Header select on sqlca; its SQLCode is captured next.
        Sybase.PowerBuilder.DB.PBSQL.Select(headerSession, headerStatement, headerInputs, headerValues, headerTypes, c__traveller.GetCurrentApplication().sqlca);
        headerKey = (Sybase.PowerBuilder.PBLong)headerValues[0];
        headerCalledBy = (Sybase.PowerBuilder.PBLong)headerValues[1];
        curSCode = (Sybase.PowerBuilder.PBString)headerValues[2];
        curRCode = (Sybase.PowerBuilder.PBString)headerValues[3];
        curFCode = (Sybase.PowerBuilder.PBString)headerValues[4];
        cName = (Sybase.PowerBuilder.PBString)headerValues[5];
        cHeading = (Sybase.PowerBuilder.PBString)headerValues[6];
        cTopText = (Sybase.PowerBuilder.PBString)headerValues[7];
        cBottomText = (Sybase.PowerBuilder.PBString)headerValues[8];
        oName = (Sybase.PowerBuilder.PBString)headerValues[9];
        oHeading = (Sybase.PowerBuilder.PBString)headerValues[10];
        oTopText = (Sybase.PowerBuilder.PBString)headerValues[11];
        oBottomText = (Sybase.PowerBuilder.PBString)headerValues[12];
        backInd = (Sybase.PowerBuilder.PBString)headerValues[13];
        nextInd = (Sybase.PowerBuilder.PBString)headerValues[14];
        curUrl = (Sybase.PowerBuilder.PBString)headerValues[15];
        curDoc = (Sybase.PowerBuilder.PBString)headerValues[16];
        // Nonzero here means no header row was returned or the select failed.
        sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ((bool)(sqlCode != (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            headText = new Sybase.PowerBuilder.PBString("Missing header level ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)arrayCount);
        }
        // "C" returns the kb_c_* name and texts; anything else returns the kb_o_* ones.
        if ((bool)(mode == new Sybase.PowerBuilder.PBString("C"))) {
            curName = cName;
            headText = cHeading;
            topText = cTopText;
            bottomText = cBottomText;
        } else {
            curName = oName;
            headText = oHeading;
            topText = oTopText;
            bottomText = oBottomText;
        }
        // The current step is the header's kb_key, not lookupKey.
        result.s_cur_step = headerKey;
        Sybase.PowerBuilder.IPBValue[] parentValues = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        nint parentSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] parentSql = new string[]{
            "select kb_called_by_key     from sr_kbase_det    where kb_key = ", 
            " "
        };
        Sybase.PowerBuilder.DB.DBStatement parentQuery = new Sybase.PowerBuilder.DB.DBStatement(parentSql, new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        });
        Sybase.PowerBuilder.DB.DBStatement parentStatement = new Sybase.PowerBuilder.DB.DBStatement(parentQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        });
        Sybase.PowerBuilder.IPBValue[] parentInputs = new Sybase.PowerBuilder.IPBValue[]{
            lookupKey
        };
        // The kb_called_by_key of row lookupKey goes into prevStep.
        Sybase.PowerBuilder.DB.PBSQL.Select(parentSession, parentStatement, parentInputs, parentValues, new Sybase.PowerBuilder.PBDataType[]{ LongColumn }, c__traveller.GetCurrentApplication().sqlca);
        prevStep = (Sybase.PowerBuilder.PBLong)parentValues[0];
        Sybase.PowerBuilder.IPBValue[] grandParentValues = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        nint grandParentSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        string[] grandParentSql = new string[]{
            "select kb_called_by_key     from sr_kbase_det    where kb_key = ", 
            " "
        };
        Sybase.PowerBuilder.DB.DBStatement grandParentQuery = new Sybase.PowerBuilder.DB.DBStatement(grandParentSql, new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        });
        Sybase.PowerBuilder.DB.DBStatement grandParentStatement = new Sybase.PowerBuilder.DB.DBStatement(grandParentQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
            new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
        });
        Sybase.PowerBuilder.IPBValue[] grandParentInputs = new Sybase.PowerBuilder.IPBValue[]{
            prevStep
        };
        // One level further up: prevStep is replaced by its own caller and returned as
        // s_prev_step.
        Sybase.PowerBuilder.DB.PBSQL.Select(grandParentSession, grandParentStatement, grandParentInputs, grandParentValues, new Sybase.PowerBuilder.PBDataType[]{ LongColumn }, c__traveller.GetCurrentApplication().sqlca);
        prevStep = (Sybase.PowerBuilder.PBLong)grandParentValues[0];
        result.s_prev_step = prevStep;
        // Next trail slot. A forward pick from 1 level writes slot 2, and a restart writes slot 1.
        // A back move from 4 levels writes slot 4 with the header found for the step held in slot
        // 3.
        arrayCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        ((Sybase.PowerBuilder.PBArray)selectedSteps)[selectedSteps.Extend((int)arrayCount)] = headerKey;
        ((Sybase.PowerBuilder.PBArray)calledFrom)[calledFrom.Extend((int)arrayCount)] = headerCalledBy;
        // Options start empty so that only this header's rows appear.
        optSteps.AssignFrom(emptyLongs);
        optTexts.AssignFrom(emptyStrings);
        optUrls.AssignFrom(emptyStrings);
        optDocs.AssignFrom(emptyStrings);
        optSCodes.AssignFrom(emptyStrings);
        optRCodes.AssignFrom(emptyStrings);
        optFCodes.AssignFrom(emptyStrings);
        sNames.AssignFrom(emptyStrings);
        rNames.AssignFrom(emptyStrings);
        fNames.AssignFrom(emptyStrings);
        optNextInds.AssignFrom(emptyStrings);
        optionCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        string cursorPrefix = "__DBVARPrefix_c9";
        // Option rows are the 'D' rows under headerKey, ordered by kb_order_no.
        string[] cursorSql = new string[]{
            "   select kb_key,kb_s_code,kb_r_code,kb_f_code,   kb_c_name,kb_c_url,kb_c_doc,   kb_o_name,kb_o_url,kb_o_doc,kb_next_ind    from sr_kbase_det    where kb_called_by_key = ", 
            "    and kb_type = 'D'    order by kb_order_no "
        };
        Sybase.PowerBuilder.IPBValue[] cursorInputs = new Sybase.PowerBuilder.IPBValue[]{
            headerKey
        };
        // Cursor on sqlca, opened just below and closed after the loop.
        optionCursor = new Sybase.PowerBuilder.DB.DBCursor(cursorPrefix, cursorSql, cursorInputs, c__traveller.GetCurrentApplication().sqlca);
        Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, optionCursor);
        optionCount = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        sqlCode = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        // The loop continues while fetches return 0. The fetch with a nonzero code, such as 100 at
        // end of rows, stores nothing.
        while ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            Sybase.PowerBuilder.IPBValue[] optionValues = new Sybase.PowerBuilder.IPBValue[]{
                optKey, 
                optSCode, 
                optRCode, 
                optFCode, 
                optCName, 
                optCUrl, 
                optCDoc, 
                optOName, 
                optOUrl, 
                optODoc, 
                optNextInd
            };
            nint fetchSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            Sybase.PowerBuilder.DB.DBCursor fetchCursor = optionCursor;
            Sybase.PowerBuilder.DB.DBOutputVarInfo[] fetchOutputs = new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
            };
            Sybase.PowerBuilder.DB.DBStatement fetchStatement = new Sybase.PowerBuilder.DB.DBStatement(fetchOutputs, CursorFetchDirection);
            // Fetch types match optionValues: one Long, then ten Strings.
            Sybase.PowerBuilder.DB.PBSQL.Fetch(fetchSession, fetchCursor, fetchStatement, new Sybase.PowerBuilder.PBDataType[]{
                LongColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn, 
                StringColumn
            }, optionValues);
            optKey = (Sybase.PowerBuilder.PBLong)optionValues[0];
            optSCode = (Sybase.PowerBuilder.PBString)optionValues[1];
            optRCode = (Sybase.PowerBuilder.PBString)optionValues[2];
            optFCode = (Sybase.PowerBuilder.PBString)optionValues[3];
            optCName = (Sybase.PowerBuilder.PBString)optionValues[4];
            optCUrl = (Sybase.PowerBuilder.PBString)optionValues[5];
            optCDoc = (Sybase.PowerBuilder.PBString)optionValues[6];
            optOName = (Sybase.PowerBuilder.PBString)optionValues[7];
            optOUrl = (Sybase.PowerBuilder.PBString)optionValues[8];
            optODoc = (Sybase.PowerBuilder.PBString)optionValues[9];
            optNextInd = (Sybase.PowerBuilder.PBString)optionValues[10];
            // The fetch's SQLCode decides both whether this row is stored and whether the loop
            // repeats.
            sqlCode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(sqlCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // Incremented first, so options land in slots 1, 2, 3 and onward across every
                // option array.
                optionCount += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
                // Names are reset per row so the lookup values do not start with the previous
                // option's names.
                sName = new Sybase.PowerBuilder.PBString("");
                rName = new Sybase.PowerBuilder.PBString("");
                fName = new Sybase.PowerBuilder.PBString("");
                // "C" takes the option text, url and doc from the kb_c_* columns; the rest is
                // stored the same way in both branches.
                if ((bool)(mode == new Sybase.PowerBuilder.PBString("C"))) {
                    ((Sybase.PowerBuilder.PBArray)optSteps)[optSteps.Extend((int)optionCount)] = optKey;
                    ((Sybase.PowerBuilder.PBArray)optTexts)[optTexts.Extend((int)optionCount)] = optCName;
                    ((Sybase.PowerBuilder.PBArray)optUrls)[optUrls.Extend((int)optionCount)] = optCUrl;
                    ((Sybase.PowerBuilder.PBArray)optDocs)[optDocs.Extend((int)optionCount)] = optCDoc;
                    ((Sybase.PowerBuilder.PBArray)optSCodes)[optSCodes.Extend((int)optionCount)] = optSCode;
                    ((Sybase.PowerBuilder.PBArray)optRCodes)[optRCodes.Extend((int)optionCount)] = optRCode;
                    ((Sybase.PowerBuilder.PBArray)optFCodes)[optFCodes.Extend((int)optionCount)] = optFCode;
                    ((Sybase.PowerBuilder.PBArray)optNextInds)[optNextInds.Extend((int)optionCount)] = optNextInd;
                    Sybase.PowerBuilder.IPBValue[] serviceValues = new Sybase.PowerBuilder.IPBValue[]{
                        sName
                    };
                    nint serviceSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] serviceSql = new string[]{
                        "select service_name     from sr_service_types    where service_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement serviceQuery = new Sybase.PowerBuilder.DB.DBStatement(serviceSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement serviceStatement = new Sybase.PowerBuilder.DB.DBStatement(serviceQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] serviceInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    };
                    // Service name lookup on lookupTrans, by service code.
                    Sybase.PowerBuilder.DB.PBSQL.Select(serviceSession, serviceStatement, serviceInputs, serviceValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    sName = (Sybase.PowerBuilder.PBString)serviceValues[0];
                    ((Sybase.PowerBuilder.PBArray)sNames)[sNames.Extend((int)optionCount)] = sName;
                    Sybase.PowerBuilder.IPBValue[] requestValues = new Sybase.PowerBuilder.IPBValue[]{
                        rName
                    };
                    nint requestSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] requestSql = new string[]{
                        "select request_name     from sr_request_types    where service_code = ", 
                        "    and request_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement requestQuery = new Sybase.PowerBuilder.DB.DBStatement(requestSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement requestStatement = new Sybase.PowerBuilder.DB.DBStatement(requestQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] requestInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    };
                    // Request name lookup on lookupTrans, by service code and request code.
                    Sybase.PowerBuilder.DB.PBSQL.Select(requestSession, requestStatement, requestInputs, requestValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    rName = (Sybase.PowerBuilder.PBString)requestValues[0];
                    ((Sybase.PowerBuilder.PBArray)rNames)[rNames.Extend((int)optionCount)] = rName;
                    Sybase.PowerBuilder.IPBValue[] functionValues = new Sybase.PowerBuilder.IPBValue[]{
                        fName
                    };
                    nint functionSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] functionSql = new string[]{
                        "select function_name     from sr_request_fncts    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement functionQuery = new Sybase.PowerBuilder.DB.DBStatement(functionSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement functionStatement = new Sybase.PowerBuilder.DB.DBStatement(functionQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] functionInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    };
                    // Function name lookup on lookupTrans, by service, request and function code.
                    // No SQLCode check follows it.
                    Sybase.PowerBuilder.DB.PBSQL.Select(functionSession, functionStatement, functionInputs, functionValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    fName = (Sybase.PowerBuilder.PBString)functionValues[0];
                    ((Sybase.PowerBuilder.PBArray)fNames)[fNames.Extend((int)optionCount)] = fName;
                } else {
                    ((Sybase.PowerBuilder.PBArray)optSteps)[optSteps.Extend((int)optionCount)] = optKey;
                    ((Sybase.PowerBuilder.PBArray)optTexts)[optTexts.Extend((int)optionCount)] = optOName;
                    ((Sybase.PowerBuilder.PBArray)optUrls)[optUrls.Extend((int)optionCount)] = optOUrl;
                    ((Sybase.PowerBuilder.PBArray)optDocs)[optDocs.Extend((int)optionCount)] = optODoc;
                    ((Sybase.PowerBuilder.PBArray)optSCodes)[optSCodes.Extend((int)optionCount)] = optSCode;
                    ((Sybase.PowerBuilder.PBArray)optRCodes)[optRCodes.Extend((int)optionCount)] = optRCode;
                    ((Sybase.PowerBuilder.PBArray)optFCodes)[optFCodes.Extend((int)optionCount)] = optFCode;
                    ((Sybase.PowerBuilder.PBArray)optNextInds)[optNextInds.Extend((int)optionCount)] = optNextInd;
                    // Same lookups as in the "C" branch, run after storing the kb_o_* text, url
                    // and doc.
                    Sybase.PowerBuilder.IPBValue[] serviceValues = new Sybase.PowerBuilder.IPBValue[]{
                        sName
                    };
                    nint serviceSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] serviceSql = new string[]{
                        "select service_name     from sr_service_types    where service_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement serviceQuery = new Sybase.PowerBuilder.DB.DBStatement(serviceSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement serviceStatement = new Sybase.PowerBuilder.DB.DBStatement(serviceQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] serviceInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(serviceSession, serviceStatement, serviceInputs, serviceValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    sName = (Sybase.PowerBuilder.PBString)serviceValues[0];
                    ((Sybase.PowerBuilder.PBArray)sNames)[sNames.Extend((int)optionCount)] = sName;
                    Sybase.PowerBuilder.IPBValue[] requestValues = new Sybase.PowerBuilder.IPBValue[]{
                        rName
                    };
                    nint requestSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] requestSql = new string[]{
                        "select request_name     from sr_request_types    where service_code = ", 
                        "    and request_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement requestQuery = new Sybase.PowerBuilder.DB.DBStatement(requestSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement requestStatement = new Sybase.PowerBuilder.DB.DBStatement(requestQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] requestInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(requestSession, requestStatement, requestInputs, requestValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    rName = (Sybase.PowerBuilder.PBString)requestValues[0];
                    ((Sybase.PowerBuilder.PBArray)rNames)[rNames.Extend((int)optionCount)] = rName;
                    Sybase.PowerBuilder.IPBValue[] functionValues = new Sybase.PowerBuilder.IPBValue[]{
                        fName
                    };
                    nint functionSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                    string[] functionSql = new string[]{
                        "select function_name     from sr_request_fncts    where service_code = ", 
                        "    and request_code = ", 
                        "    and function_code = ", 
                        " "
                    };
                    Sybase.PowerBuilder.DB.DBStatement functionQuery = new Sybase.PowerBuilder.DB.DBStatement(functionSql, new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    });
                    Sybase.PowerBuilder.DB.DBStatement functionStatement = new Sybase.PowerBuilder.DB.DBStatement(functionQuery, new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                        new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
                    });
                    Sybase.PowerBuilder.IPBValue[] functionInputs = new Sybase.PowerBuilder.IPBValue[]{
                        optSCode, 
                        optRCode, 
                        optFCode
                    };
                    Sybase.PowerBuilder.DB.PBSQL.Select(functionSession, functionStatement, functionInputs, functionValues, new Sybase.PowerBuilder.PBDataType[]{ StringColumn }, lookupTrans);
                    fName = (Sybase.PowerBuilder.PBString)functionValues[0];
                    ((Sybase.PowerBuilder.PBArray)fNames)[fNames.Extend((int)optionCount)] = fName;
                }
            }
        }
        // Closes the cursor after the loop.
        Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, optionCursor);
        // Disconnects the lookup transaction; sqlca stays connected.
        Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lookupTrans);
        // Writes the navigation state back for use as the next call's input.
        result.s_operation = operation;
        result.s_mode = mode;
        // The adjusted pickedStep and arrayCount are stored as decimals.
        result.s_picked_step.AssignFrom((Sybase.PowerBuilder.PBDecimal)pickedStep);
        result.s_array_cnt.AssignFrom((Sybase.PowerBuilder.PBDecimal)arrayCount);
        result.s_selected_steps.AssignFrom(selectedSteps);
        result.s_called_from.AssignFrom(calledFrom);
        // Header texts picked by mode, followed by the indicators, codes, url and doc from the
        // header row.
        result.s_head_txt = headText;
        result.s_cur_name = curName;
        result.s_top_txt = topText;
        result.s_bottom_txt = bottomText;
        result.s_back_ind = backInd;
        result.s_next_ind = nextInd;
        result.s_cur_scode = curSCode;
        result.s_cur_rcode = curRCode;
        result.s_cur_fcode = curFCode;
        result.s_cur_url = curUrl;
        result.s_cur_doc = curDoc;
        // Option arrays with matching indexes from 1 through optionCount.
        result.s_opt_step.AssignFrom(optSteps);
        result.s_opt_txt.AssignFrom(optTexts);
        result.s_opt_url.AssignFrom(optUrls);
        result.s_opt_doc.AssignFrom(optDocs);
        result.s_s_code.AssignFrom(optSCodes);
        result.s_r_code.AssignFrom(optRCodes);
        result.s_f_code.AssignFrom(optFCodes);
        result.s_s_name.AssignFrom(sNames);
        result.s_r_name.AssignFrom(rNames);
        result.s_f_name.AssignFrom(fNames);
        result.s_opt_next_ind.AssignFrom(optNextInds);
        // Returns the newly created structure.
        return result;
    }
}
