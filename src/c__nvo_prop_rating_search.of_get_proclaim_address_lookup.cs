/*
 * Resolves a text input into a structured property address by querying the property, address,
 * street and locality tables through proptransobj. The input is first tried as an assessment
 * number, then as a property number after conversion to a long. The property number found keys the
 * address row, and that row's street number keys the street and locality row. After each query the
 * transaction's SQLCode is checked; a failure shows a message box and returns the result structure
 * without setting any of its fields. TCR properties stop after the address row, while others have
 * their street name split into a name and a street type before the result is filled in.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_prop_rating_search : Sybase.PowerBuilder.PBNonVisualObject
{

    [PBFunction("of_get_proclaim_address_lookup", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__st_rs_assno_addr of_get_proclaim_address_lookup(Sybase.PowerBuilder.PBString a_input, Sybase.PowerBuilder.PBLong a_req_id)
    {
      // Short aliases for the column types, pointer and icon used in the query and message calls
      // below.
      const Sybase.PowerBuilder.PBDataType StringColumn = Sybase.PowerBuilder.PBDataType.String;
      const Sybase.PowerBuilder.PBDataType LongColumn = Sybase.PowerBuilder.PBDataType.Long;
      const Sybase.PowerBuilder.PBPointer BusyPointer = Sybase.PowerBuilder.PBPointer.HourGlass;
      const Sybase.PowerBuilder.PBIcon AlertIcon = Sybase.PowerBuilder.PBIcon.Exclamation;

      Sybase.PowerBuilder.PBString remainingName = PBString.DefaultValue;
      Sybase.PowerBuilder.PBUnboundedStringArray streetTokens = new Sybase.PowerBuilder.PBUnboundedStringArray();
      Sybase.PowerBuilder.PBString token = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString streetType = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString propertyNo = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString inputValue = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString unitDesc = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString assessmentNo = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseNo = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseFull = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseNoText = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseNoSuffixText = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseNoSuffix = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString houseNoToSuffix = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString unitNoSuffix = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString unitNoToSuffix = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString streetName = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString localityName = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString postcode = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString street = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString typeDesc = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString locality = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString streetSuffix = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString addrDesc = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString legalDesc = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString propertyTypeDesc = PBString.DefaultValue;
      Sybase.PowerBuilder.PBString addressDetail = PBString.DefaultValue;
      Sybase.PowerBuilder.PBLong streetNo = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong houseNoFrom = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong houseNoTo = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong unitNo = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong unitNoTo = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong streetId = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong addressId = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong propertyNumber = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong addressCtr = PBLong.DefaultValue;
      Sybase.PowerBuilder.PBInt tokenCount = PBInt.DefaultValue;
      Sybase.PowerBuilder.PBBoolean moreTokens = PBBoolean.DefaultValue;
      Sybase.PowerBuilder.PBLong tokenTotal;
      Sybase.PowerBuilder.PBString lastToken;
      // The result structure is created up front so that every early return hands back a valid
      // instance; only the TCR path and the final path assign its fields.
      c__st_rs_assno_addr result = (c__st_rs_assno_addr)((Sybase.PowerBuilder.IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));

      // Shows the hourglass pointer while the three or four database round trips run.
      Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new Sybase.PowerBuilder.PBPointerValue(BusyPointer));
      inputValue = a_input;
      propertyNumber = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)inputValue);

      // Look the input up as an assessment number first.
      Sybase.PowerBuilder.IPBValue[] propertyOutputs = new Sybase.PowerBuilder.IPBValue[] { propertyNo, propertyTypeDesc };
      // Each select takes the current PowerBuilder session handle along with the statement, its
      // bound values, the output buffer, the column types and the transaction object.
      IntPtr session = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      // The SQL text is split around the bound value: the input is inserted between the two string
      // pieces as the assessment_no comparand.
      DBStatement byAssessment = new DBStatement(
        new string[] { "select property_no,property_type_desc     from nucproperty    WHERE assessment_no = ", " " },
        new Sybase.PowerBuilder.IPBValue[] { inputValue });
      // Wraps the statement with one output descriptor per selected column. There are two here,
      // matching property_no and property_type_desc.
      byAssessment = new DBStatement(byAssessment, new DBOutputVarInfo[]
      {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
      });
      // The output array and the type array must follow the select list's column order, because
      // the columns are matched by position.
      PBSQL.Select(session, byAssessment,
        new Sybase.PowerBuilder.IPBValue[] { inputValue },
        propertyOutputs,
        new Sybase.PowerBuilder.PBDataType[] { StringColumn, StringColumn },
        proptransobj);
      // Reads the fetched columns back from the output array into the locals used below.
      propertyNo = (Sybase.PowerBuilder.PBString)propertyOutputs[0];
      propertyTypeDesc = (Sybase.PowerBuilder.PBString)propertyOutputs[1];

      // SQLCode zero means a row was fetched. Any other code, whether no row or a database error,
      // falls through to the property-number attempt.
      if ((bool)(proptransobj.SQLCode == new Sybase.PowerBuilder.PBLong(0)))
      {
        assessmentNo = inputValue;
        // Converts the fetched property_no to a long because the address query binds a long key.
        propertyNumber = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)propertyNo);
      }
      else
      {
        // Not an assessment number, so try it as a property number.
        Sybase.PowerBuilder.IPBValue[] byPropertyOutputs = new Sybase.PowerBuilder.IPBValue[] { propertyNo, assessmentNo, propertyTypeDesc };
        IntPtr propertySession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
        // Same pattern as the assessment lookup, but this select is keyed by the numeric input and
        // also fetches assessment_no.
        DBStatement byProperty = new DBStatement(
          new string[] { "select property_no,assessment_no,property_type_desc     from nucproperty    WHERE property_no = ", " " },
          new Sybase.PowerBuilder.IPBValue[] { propertyNumber });
        byProperty = new DBStatement(byProperty, new DBOutputVarInfo[]
        {
          new DBOutputVarInfo(false),
          new DBOutputVarInfo(false),
          new DBOutputVarInfo(false)
        });
        PBSQL.Select(propertySession, byProperty,
          new Sybase.PowerBuilder.IPBValue[] { propertyNumber },
          byPropertyOutputs,
          new Sybase.PowerBuilder.PBDataType[] { StringColumn, StringColumn, StringColumn },
          proptransobj);
        propertyNo = (Sybase.PowerBuilder.PBString)byPropertyOutputs[0];
        assessmentNo = (Sybase.PowerBuilder.PBString)byPropertyOutputs[1];
        propertyTypeDesc = (Sybase.PowerBuilder.PBString)byPropertyOutputs[2];

        // Reaching this check means the input was not an assessment number; a zero code here means
        // it matched a property number instead.
        if ((bool)(proptransobj.SQLCode == new Sybase.PowerBuilder.PBLong(0)))
        {
          propertyNumber = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)propertyNo);
          // A property found this way may have no assessment number. A null is replaced with an
          // empty string so the result always carries a string value.
          if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)assessmentNo) == new Sybase.PowerBuilder.PBBoolean(true)))
          {
            assessmentNo = new Sybase.PowerBuilder.PBString("");
          }
        }
        else
        {
          // Neither lookup matched, so the user is told and the empty result is returned. No
          // address or street query runs.
          Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Proclaim Address Input"), new Sybase.PowerBuilder.PBString("No matching address found for ") + inputValue, new Sybase.PowerBuilder.PBIconValue(AlertIcon));
          return result;
        }
      }

      // Read the address of the property.
      Sybase.PowerBuilder.IPBValue[] addressOutputs = new Sybase.PowerBuilder.IPBValue[]
      {
        addressCtr, streetNo, houseNoFrom, houseNoSuffix, houseNoTo, houseNoToSuffix,
        unitDesc, unitNo, unitNoSuffix, unitNoTo, unitNoToSuffix, addressDetail
      };
      // Fetches the address row for the resolved property number; its street_no links to the
      // street table.
      IntPtr addressSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      DBStatement addressQuery = new DBStatement(
        new string[] { "select address_ctr,street_no,house_no,house_no_suffix,house_no_to,house_no_to_suffix,   unit_desc,unit_no,unit_no_suffix,unit_no_to,unit_no_to_suffix,address_detail     from nucaddress    WHERE property_no = ", " " },
        new Sybase.PowerBuilder.IPBValue[] { propertyNumber });
      // The twelve output descriptors must match the twelve columns in the select list.
      DBOutputVarInfo[] addressColumns = new DBOutputVarInfo[12];
      for (int column = 0; column < addressColumns.Length; column++)
      {
        addressColumns[column] = new DBOutputVarInfo(false);
      }
      addressQuery = new DBStatement(addressQuery, addressColumns);
      // Numbers and counters are fetched as longs, and suffixes and descriptions as strings,
      // position by position against the select list.
      PBSQL.Select(addressSession, addressQuery,
        new Sybase.PowerBuilder.IPBValue[] { propertyNumber },
        addressOutputs,
        new Sybase.PowerBuilder.PBDataType[]
        {
          LongColumn, LongColumn, LongColumn, StringColumn, LongColumn, StringColumn,
          StringColumn, LongColumn, StringColumn, LongColumn, StringColumn, StringColumn
        },
        proptransobj);
      addressCtr = (Sybase.PowerBuilder.PBLong)addressOutputs[0];
      streetNo = (Sybase.PowerBuilder.PBLong)addressOutputs[1];
      houseNoFrom = (Sybase.PowerBuilder.PBLong)addressOutputs[2];
      houseNoSuffix = (Sybase.PowerBuilder.PBString)addressOutputs[3];
      houseNoTo = (Sybase.PowerBuilder.PBLong)addressOutputs[4];
      houseNoToSuffix = (Sybase.PowerBuilder.PBString)addressOutputs[5];
      unitDesc = (Sybase.PowerBuilder.PBString)addressOutputs[6];
      unitNo = (Sybase.PowerBuilder.PBLong)addressOutputs[7];
      unitNoSuffix = (Sybase.PowerBuilder.PBString)addressOutputs[8];
      unitNoTo = (Sybase.PowerBuilder.PBLong)addressOutputs[9];
      unitNoToSuffix = (Sybase.PowerBuilder.PBString)addressOutputs[10];
      addressDetail = (Sybase.PowerBuilder.PBString)addressOutputs[11];

      // The property exists but has no readable address row. This is reported as a data error and
      // the result is returned unfilled.
      if ((bool)(proptransobj.SQLCode != new Sybase.PowerBuilder.PBLong(0)))
      {
        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Proclaim Address Input"), new Sybase.PowerBuilder.PBString("Error decoding Proclaim address. Unable to locate nucaddress entry - contact your system administrator"), new Sybase.PowerBuilder.PBIconValue(AlertIcon));
        return result;
      }
      // Nulls in the optional address columns are replaced with zero or empty strings so the
      // comparisons and concatenations below work on real values.
      if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)addressDetail) == new Sybase.PowerBuilder.PBBoolean(true)))
      {
        addressDetail = new Sybase.PowerBuilder.PBString("");
      }
      if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)houseNoFrom) == new Sybase.PowerBuilder.PBBoolean(true)))
      {
        houseNoFrom = new Sybase.PowerBuilder.PBLong(0);
      }
      if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)houseNoSuffix))
      {
        houseNoSuffix = new Sybase.PowerBuilder.PBString("");
      }
      if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)houseNoToSuffix))
      {
        houseNoToSuffix = new Sybase.PowerBuilder.PBString("");
      }
      if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)unitNoSuffix))
      {
        unitNoSuffix = new Sybase.PowerBuilder.PBString("");
      }
      if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)unitNoToSuffix))
      {
        unitNoToSuffix = new Sybase.PowerBuilder.PBString("");
      }
      if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)unitDesc))
      {
        unitDesc = new Sybase.PowerBuilder.PBString("");
      }
      // The result's street suffix field is taken from the house number suffix.
      streetSuffix = houseNoSuffix;

      // For TCR properties only the address detail text and property number are returned. No
      // street lookup or name splitting is done.
      if ((bool)(propertyTypeDesc == new Sybase.PowerBuilder.PBString("TCR")))
      {
        result.s_addr_desc = addressDetail;
        result.s_property_no = propertyNo;
        return result;
      }

      // Read the street and locality of the address.
      Sybase.PowerBuilder.IPBValue[] streetOutputs = new Sybase.PowerBuilder.IPBValue[] { streetName, localityName, postcode };
      // Street name and locality are fetched by joining the street row to its locality through
      // locality_ctr, keyed by the address row's street number.
      IntPtr streetSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
      DBStatement streetQuery = new DBStatement(
        new string[] { "select nucstreet.street_name,nuclocality.locality_name,nuclocality.postcode     from nucstreet,nuclocality    WHERE nucstreet.street_no = ", " and nucstreet.locality_ctr = nucLocality.locality_ctr    " },
        new Sybase.PowerBuilder.IPBValue[] { streetNo });
      streetQuery = new DBStatement(streetQuery, new DBOutputVarInfo[]
      {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
      });
      PBSQL.Select(streetSession, streetQuery,
        new Sybase.PowerBuilder.IPBValue[] { streetNo },
        streetOutputs,
        new Sybase.PowerBuilder.PBDataType[] { StringColumn, StringColumn, StringColumn },
        proptransobj);
      streetName = (Sybase.PowerBuilder.PBString)streetOutputs[0];
      localityName = (Sybase.PowerBuilder.PBString)streetOutputs[1];
      postcode = (Sybase.PowerBuilder.PBString)streetOutputs[2];

      // A missing street or locality row is reported as a data error, and the result is returned
      // without any fields set.
      if ((bool)(proptransobj.SQLCode != new Sybase.PowerBuilder.PBLong(0)))
      {
        Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Proclaim Address Input"), new Sybase.PowerBuilder.PBString("Error decoding Proclaim address. Unable to locate nucstreet entry - contact your system administrator"), new Sybase.PowerBuilder.PBIconValue(AlertIcon));
        return result;
      }

      // Split the street name into words.
      moreTokens = new Sybase.PowerBuilder.PBBoolean(true);
      // The token count starts at zero and is incremented before each store, so streetTokens is
      // filled from index 1.
      tokenCount = new Sybase.PowerBuilder.PBInt(0);
      // The tokenizer receives remainingName by reference, which leaves streetName itself
      // untouched by the loop.
      remainingName = streetName;
      while ((bool)(moreTokens == new Sybase.PowerBuilder.PBBoolean(true)))
      {
        // The loop stops at the first empty token returned for the space delimiter.
        token = c__f_get_token.f_get_token(ref remainingName, new Sybase.PowerBuilder.PBString(" "));
        if ((bool)(token == new Sybase.PowerBuilder.PBString("")))
        {
          moreTokens = new Sybase.PowerBuilder.PBBoolean(false);
        }
        else
        {
          // Grows the array to the new count and stores the token at that index. For example,
          // "Smith Street" gives [1]="Smith" and [2]="Street".
          tokenCount++;
          ((Sybase.PowerBuilder.PBArray)streetTokens)[streetTokens.Extend((int)(Sybase.PowerBuilder.PBLong)tokenCount)] = token;
        }
      }

      // Reads a 1-based token as a string, so the branches below can address words by position.
      Func<int, Sybase.PowerBuilder.PBString> tokenAt = index => (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)streetTokens)[new Sybase.PowerBuilder.PBLong(index)];
      Sybase.PowerBuilder.PBString space = new Sybase.PowerBuilder.PBString(" ");

      // Separate the street type (and any direction) from the street name.
      tokenTotal = Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)streetTokens);
      // A single word has no separate type, so "-" stands in as the street type.
      if ((bool)(tokenTotal == new Sybase.PowerBuilder.PBLong(1)))
      {
        streetName = tokenAt(1);
        streetType = new Sybase.PowerBuilder.PBString("-");
      }
      else if ((bool)(tokenTotal == new Sybase.PowerBuilder.PBLong(2)))
      {
        // A leading "THE" (compared case-insensitively) keeps every word in the name with type
        // "-". For example, "The Avenue" stays whole.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(tokenAt(1)) == new Sybase.PowerBuilder.PBString("THE")))
        {
          streetName = tokenAt(1) + space + tokenAt(2);
          streetType = new Sybase.PowerBuilder.PBString("-");
        }
        else
        {
          // Two words split into a name and a type: "Smith Street" gives name "Smith" and type
          // "Street".
          streetName = tokenAt(1);
          streetType = tokenAt(2);
        }
      }
      else if ((bool)(tokenTotal == new Sybase.PowerBuilder.PBLong(3)))
      {
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(tokenAt(1)) == new Sybase.PowerBuilder.PBString("THE")))
        {
          streetName = tokenAt(1) + space + tokenAt(2) + space + tokenAt(3);
          streetType = new Sybase.PowerBuilder.PBString("-");
        }
        else
        {
          // With three words, a trailing compass direction is grouped with the type. For example,
          // "High Street North" gives name "High" and type "Street North".
          lastToken = Sybase.PowerBuilder.PBSystemFunctions.Upper(tokenAt(3));
          PBBoolean isDirection;
          isDirection = lastToken == new Sybase.PowerBuilder.PBString("EAST");
          // Each further direction check runs only while no earlier one has matched, so the result
          // is true when the last word is any of the four directions.
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("WEST");
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("NORTH");
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("SOUTH");
          if ((bool)isDirection)
          {
            streetName = tokenAt(1);
            streetType = tokenAt(2) + space + tokenAt(3);
          }
          else
          {
            // With no direction, the last word alone is the type. For example, "Old Mill Road"
            // gives name "Old Mill" and type "Road".
            streetName = tokenAt(1) + space + tokenAt(2);
            streetType = tokenAt(3);
          }
        }
      }
      else if ((bool)(tokenTotal == new Sybase.PowerBuilder.PBLong(4)))
      {
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Upper(tokenAt(1)) == new Sybase.PowerBuilder.PBString("THE")))
        {
          streetName = tokenAt(1) + space + tokenAt(2) + space + tokenAt(3) + space + tokenAt(4);
          streetType = new Sybase.PowerBuilder.PBString("-");
        }
        else
        {
          // With four words the same rule applies one position later. For example, "Upper Mill
          // Road East" gives name "Upper Mill" and type "Road East".
          lastToken = Sybase.PowerBuilder.PBSystemFunctions.Upper(tokenAt(4));
          PBBoolean isDirection;
          isDirection = lastToken == new Sybase.PowerBuilder.PBString("EAST");
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("WEST");
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("NORTH");
          if (!(bool)isDirection) isDirection = isDirection | lastToken == new Sybase.PowerBuilder.PBString("SOUTH");
          if ((bool)isDirection)
          {
            streetName = tokenAt(1) + space + tokenAt(2);
            streetType = tokenAt(3) + space + tokenAt(4);
          }
          else
          {
            streetName = tokenAt(1) + space + tokenAt(2) + space + tokenAt(3);
            streetType = tokenAt(4);
          }
        }
      }

      // The house number text is set only for a positive number. A null or zero number leaves
      // houseNoText at its default.
      if ((bool)(houseNoFrom > new Sybase.PowerBuilder.PBLong(0)))
      {
        houseNoText = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)houseNoFrom);
      }
      houseNoSuffixText = houseNoSuffix;
      houseNo = houseNoText;
      // Trim removes the joining space when either part is blank. For example, 12 with "A" gives
      // "12 A", 12 with "" gives "12", and no number with "B" gives "B".
      houseFull = Sybase.PowerBuilder.PBSystemFunctions.Trim(houseNoText + new Sybase.PowerBuilder.PBString(" ") + houseNoSuffixText);
      result.s_house_no = houseNo;
      result.s_house_full = houseFull;
      result.s_street = street;
      result.s_type = typeDesc;
      result.s_locality = locality;
      result.s_pcode = postcode;
      result.s_property_no = propertyNo;
      result.s_assess_no = assessmentNo;
      result.s_street_id = streetId;
      result.s_address_id = addressId;
      result.s_addr_desc = addrDesc;
      result.s_legal_desc = legalDesc;
      result.s_street_name = streetName;
      result.s_street_type = streetType;
      result.s_locality_name = localityName;
      result.s_address_ctr = addressCtr;
      // Only a positive unit number is written as text; in every other case the unit field is set
      // to an empty string.
      if ((bool)(unitNo > new Sybase.PowerBuilder.PBLong(0)))
      {
        result.s_unit_no = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)unitNo);
      }
      else
      {
        result.s_unit_no = new Sybase.PowerBuilder.PBString("");
      }
      result.s_street_suffix = streetSuffix;
      return result;
    }
}
