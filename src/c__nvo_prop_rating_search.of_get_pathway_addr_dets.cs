/*
 * Gathers the properties linked to one name, whose key is held in il_name_ctr, by running a
 * four-part UNION query on proptransobj and reading it row by row through a cursor. Each fetched
 * row has its null address fields blanked and a unit/house string built. Rows whose status is
 * neither C nor P are skipped. For the rest, the street text is split by of_divide_parts, read
 * back from istr_part1 and istr_part2, and each part is word-capitalised.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_prop_rating_search : PBNonVisualObject 
{
   [
    PBFunction("of_get_pathway_addr_dets", PBModifier.Public, PBFunctionType.Function)
   ]
   public virtual void of_get_pathway_addr_dets() 
   {
      PBLong ll_rtn = PBLong.DefaultValue;
      PBString lstr_part = PBString.DefaultValue;
      PBString lstr_add_string = PBString.DefaultValue;
      PBString lstr_unit = PBString.DefaultValue;
      PBString lstr_house = PBString.DefaultValue;
      PBString lstr_address = PBString.DefaultValue;
      PBString lstr_street = PBString.DefaultValue;
      PBString lstr_suburb = PBString.DefaultValue;
      PBString lstr_locality = PBString.DefaultValue;
      PBString lstr_postcode = PBString.DefaultValue;
      PBString lstr_status = PBString.DefaultValue;
      PBString lstr_pkey = PBString.DefaultValue;
      DBCursor _ldbc_c1 = null;
      // One output descriptor for each of the eight selected columns, in SELECT order; the count
      // must match the column list and the fetch array below.
      DBOutputVarInfo[] _odbv_0 = new DBOutputVarInfo[]
      {
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false),
         new DBOutputVarInfo(false)
      };
      DBStatement _odbs_0 = new DBStatement(_odbv_0);
      // The same name key, il_name_ctr, is placed after each trailing "Name_Key = " fragment. The
      // branches cover LPA roles 0, 1 and 6; LRA role 0 through rate_assessment; LRA role 3
      // through rate_beneficiary_facts; and LAP through application locations. UNION drops rows
      // that match in all eight columns, so a property reached by several routes appears once.
      // Rows come back ordered by street, suburb, then property id.
      _ldbc_c1 = new DBCursor("__DBVARPrefix_c1", new string[] {
         "   SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role in (0,1,6)and    Infodbo.Names_Applications.Application in ('LPA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.property.TPKLPAPROP and    Infodbo.Names.Name_Key = ", 
         "    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM infodbo.Names,infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 0 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = Infodbo.rate_assessment.TFKLRAASSM and    infodbo.property.TPKLPAPROP = Infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ", 
         "    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.rate_assessment,infodbo.rate_beneficiary_facts    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.role = 3 and    Infodbo.Names_Applications.Application in ('LRA')and    Infodbo.Names_Applications.TFKAPPL = infodbo.rate_beneficiary_facts.TFKLRABENF and    infodbo.rate_assessment.assessment_key = infodbo.rate_beneficiary_facts.assessment_key and    infodbo.property.TPKLPAPROP = infodbo.rate_assessment.TFKLPAPROP and    Infodbo.Names.Name_Key = ", 
         "    union    SELECT distinct infodbo.property.TPKLPAPROP,infodbo.property.unit,infodbo.property.house,infodbo.property.street,infodbo.property.suburb,   infodbo.property.postcode,infodbo.property.property_key,infodbo.property.status    FROM Infodbo.Names,Infodbo.Names_Applications,infodbo.property,infodbo.application_facts,infodbo.application_Locations    WHERE Infodbo.Names.Name_Key = Infodbo.Names_Applications.Name_Key and    Infodbo.Names_Applications.Application in ('LAP')and    Infodbo.Names_Applications.TFKAPPL = infodbo.application_facts.TPKLAPAPPL and    Infodbo.application_Locations.application_facts_key = infodbo.application_facts.application_facts_key and    Infodbo.property.property_key = infodbo.application_Locations.property_key and    Infodbo.Names.Name_Key = ", 
         "    order by infodbo.property.street,infodbo.property.suburb,infodbo.property.TPKLPAPROP    "
      }, new IPBValue[] {
         il_name_ctr,
         il_name_ctr,
         il_name_ctr,
         il_name_ctr
      }, proptransobj);
      PBSQL.Open(PBSession.CurrentSession.rtthis, _ldbc_c1);
      // Starting at 0 makes the loop run at least once. After that, each fetch's SQLCode decides
      // whether the loop goes on.
      ll_rtn = new PBLong(0);
      while (ll_rtn == new PBInt(0))
      {
         // The fetch fills this array's slots, not the locals, so the values are copied back out
         // just below.
         IPBValue[] _odbi_0 = new IPBValue[]
         {
            lstr_part,
            lstr_unit,
            lstr_house,
            lstr_street,
            lstr_suburb,
            lstr_postcode,
            lstr_pkey,
            lstr_status
         };
         PBSQL.Fetch(PBSession.CurrentSession.rtthis, _ldbc_c1, _odbs_0, new PBDataType[] {
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String,
            PBDataType.String
         }, _odbi_0);
         lstr_part = (PBString)_odbi_0[0];
         lstr_unit = (PBString)_odbi_0[1];
         lstr_house = (PBString)_odbi_0[2];
         lstr_street = (PBString)_odbi_0[3];
         lstr_suburb = (PBString)_odbi_0[4];
         lstr_postcode = (PBString)_odbi_0[5];
         lstr_pkey = (PBString)_odbi_0[6];
         lstr_status = (PBString)_odbi_0[7];
         // Any nonzero code ends the loop, whether it is 100 when no rows are left or -1 on an
         // error.
         ll_rtn = proptransobj.SQLCode;
         if (ll_rtn == new PBInt(0))
         {
            // Null columns become empty strings so the concatenation and the text calls below get
            // usable values. Status is not blanked here.
            if (PBSystemFunctions.IsNull(lstr_unit))
            {
               lstr_unit = new PBString("");
            }
            if (PBSystemFunctions.IsNull(lstr_house))
            {
               lstr_house = new PBString("");
            }
            if (PBSystemFunctions.IsNull(lstr_postcode))
            {
               lstr_postcode = new PBString("");
            }
            if (PBSystemFunctions.IsNull(lstr_street))
            {
               lstr_street = new PBString("");
            }
            if (PBSystemFunctions.IsNull(lstr_suburb))
            {
               lstr_suburb = new PBString("");
            }
            // A unit of "0" counts as no unit. For example, unit "3" and house "12" give "3/12",
            // while unit "0" or "" with house "12" gives "12".
            if (lstr_unit != new PBString("") & lstr_unit != new PBString("0"))
            {
               lstr_add_string = lstr_unit + new PBString("/") + lstr_house;
            }
            else
            {
               lstr_add_string = lstr_house;
            }
            // continue goes straight back to the while test. ll_rtn is still 0, so the next row is
            // fetched.
            if (lstr_status != new PBString("C") & lstr_status != new PBString("P"))
            {
               continue;
            }
            lstr_address = lstr_street;
            // The raw street column is split here. istr_part1 and istr_part2 are read right after
            // this call, before any other call can change them.
            of_divide_parts(lstr_address);
            lstr_street = istr_part1;
            lstr_street = PBSystemFunctions.WordCap(lstr_street);
            // The second part of the split street becomes the locality. Suburb stays as the
            // separate column.
            lstr_locality = istr_part2;
            lstr_locality = PBSystemFunctions.WordCap(lstr_locality);
            lstr_suburb = PBSystemFunctions.WordCap(lstr_suburb);
         }
      }
      // Runs once the loop stops on a nonzero SQLCode, whether at the end of the rows or on an
      // error.
      PBSQL.Close(PBSession.CurrentSession.rtthis, _ldbc_c1);
   }
}
