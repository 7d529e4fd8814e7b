-- The outside property/records system (Authority, Proclaim, Pathway, Aquarate ... schemas) that the
-- code reaches through a second transaction: it can't be had, so its stand-in is this second SQLite
-- database, made from this file, which the property sections of visiondb.ini point at.

CREATE TABLE animaster (
  animal_class TEXT COLLATE NOCASE,
  animal_ctr INTEGER,
  animal_name TEXT COLLATE NOCASE,
  animal_type TEXT COLLATE NOCASE,
  breed_desc TEXT COLLATE NOCASE,
  chip_no TEXT COLLATE NOCASE,
  colour_desc TEXT COLLATE NOCASE,
  date_first_licenced DATETIME,
  date_of_birth DATETIME,
  description TEXT COLLATE NOCASE,
  desexed TEXT COLLATE NOCASE,
  disposal_desc TEXT COLLATE NOCASE,
  gender TEXT COLLATE NOCASE,
  licence_expiry_date TEXT COLLATE NOCASE,
  licence_no TEXT COLLATE NOCASE
);

CREATE TABLE application_facts (
  application_facts_key INTEGER,
  tpklapappl TEXT COLLATE NOCASE
);

CREATE TABLE application_locations (
  application_facts_key INTEGER,
  property_key INTEGER
);

CREATE TABLE auprparc (
  ass_num NUMERIC,
  fmt_ttl TEXT COLLATE NOCASE,
  pcl_flg TEXT COLLATE NOCASE,
  pcl_num INTEGER
);

CREATE TABLE auprstad (
  end_alp TEXT COLLATE NOCASE,
  hou_alp TEXT COLLATE NOCASE,
  hou_end INTEGER,
  hou_num INTEGER,
  pcl_num INTEGER,
  pcl_unt INTEGER,
  sbr_nme TEXT COLLATE NOCASE,
  str_nme TEXT COLLATE NOCASE,
  str_typ TEXT COLLATE NOCASE,
  unt_alp TEXT COLLATE NOCASE
);

CREATE TABLE ausrsubr (
  pst_cde TEXT COLLATE NOCASE,
  sbr_nme TEXT COLLATE NOCASE
);

CREATE TABLE av_prop_address (
  formatted_house_number TEXT COLLATE NOCASE,
  house_end_number INTEGER,
  house_number INTEGER,
  parcel_number INTEGER,
  postcode TEXT COLLATE NOCASE,
  street_name TEXT COLLATE NOCASE,
  street_type_desc TEXT COLLATE NOCASE,
  suburb TEXT COLLATE NOCASE
);

CREATE TABLE av_property (
  assessment INTEGER,
  house_alpha TEXT COLLATE NOCASE,
  house_end_alpha TEXT COLLATE NOCASE,
  house_end_number INTEGER,
  house_number INTEGER,
  owner_nar INTEGER,
  parcel_number INTEGER,
  postcode TEXT COLLATE NOCASE,
  street_name TEXT COLLATE NOCASE,
  street_type_desc TEXT COLLATE NOCASE,
  suburb TEXT COLLATE NOCASE,
  unit_number INTEGER
);

CREATE TABLE clients (
  bagboxno TEXT COLLATE NOCASE,
  client INTEGER,
  companyname TEXT COLLATE NOCASE,
  email TEXT COLLATE NOCASE,
  fax TEXT COLLATE NOCASE,
  locality TEXT COLLATE NOCASE,
  mailingtype TEXT COLLATE NOCASE,
  name1 TEXT COLLATE NOCASE,
  name2 TEXT COLLATE NOCASE,
  phoneah TEXT COLLATE NOCASE,
  phonebh TEXT COLLATE NOCASE,
  phonemobile TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  streetname TEXT COLLATE NOCASE,
  streetnofrom TEXT COLLATE NOCASE,
  streetnoto TEXT COLLATE NOCASE,
  streettype INTEGER,
  surname TEXT COLLATE NOCASE,
  title INTEGER,
  unitno TEXT COLLATE NOCASE
);

CREATE TABLE cnaaddr (
  component1 TEXT COLLATE NOCASE,
  component2 TEXT COLLATE NOCASE,
  component5 TEXT COLLATE NOCASE,
  houseid TEXT COLLATE NOCASE,
  prefix2adr TEXT COLLATE NOCASE,
  tpkcnaaddr TEXT COLLATE NOCASE
);

CREATE TABLE cnaadrl (
  tfkcnaaddr TEXT COLLATE NOCASE,
  tfkcnacomp TEXT COLLATE NOCASE
);

CREATE TABLE cnaccom (
  descr TEXT COLLATE NOCASE,
  tfkcnacomt TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER,
  tpkcnaccom TEXT COLLATE NOCASE
);

CREATE TABLE cnacomp (
  descr TEXT COLLATE NOCASE,
  tfkcnacmpt INTEGER,
  tfkcnaqual TEXT COLLATE NOCASE,
  tpkcnacomp TEXT COLLATE NOCASE
);

CREATE TABLE cnacomt (
  commtype TEXT COLLATE NOCASE,
  tpkcnacomt TEXT COLLATE NOCASE
);

CREATE TABLE cnacpny (
  compname TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER
);

CREATE TABLE cnaidta (
  dateeffect DATETIME,
  tfkcnaaddr TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER
);

CREATE TABLE cnaidty (
  tpkcnaidty INTEGER
);

CREATE TABLE cnapcom (
  descr TEXT COLLATE NOCASE,
  tfkcnacomt TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER,
  tpkcnapcom TEXT COLLATE NOCASE
);

CREATE TABLE cnapers (
  givenname TEXT COLLATE NOCASE,
  initials TEXT COLLATE NOCASE,
  isprivate TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER,
  tfkcnatitl TEXT COLLATE NOCASE
);

CREATE TABLE cnaqual (
  descr TEXT COLLATE NOCASE,
  tpkcnaqual TEXT COLLATE NOCASE
);

CREATE TABLE cnarole (
  fkcnarolta TEXT COLLATE NOCASE,
  fkcnaroltn INTEGER,
  status TEXT COLLATE NOCASE,
  tfkappl TEXT COLLATE NOCASE,
  tfkcnaidty INTEGER
);

CREATE TABLE cnatitl (
  title TEXT COLLATE NOCASE,
  tpkcnatitl TEXT COLLATE NOCASE
);

CREATE TABLE debaccount (
  credit_limit NUMERIC,
  credit_status TEXT COLLATE NOCASE,
  current_balance NUMERIC,
  debtor_ctr INTEGER,
  debtor_no TEXT COLLATE NOCASE,
  debtor_type TEXT COLLATE NOCASE,
  terms_in_days INTEGER
);

CREATE TABLE ev_name (
  bus_fax TEXT COLLATE NOCASE,
  bus_phn TEXT COLLATE NOCASE,
  email_adr TEXT COLLATE NOCASE,
  given_name TEXT COLLATE NOCASE,
  home_1_phn TEXT COLLATE NOCASE,
  middle_name TEXT COLLATE NOCASE,
  mobile_phn TEXT COLLATE NOCASE,
  name_num INTEGER,
  surname TEXT COLLATE NOCASE,
  title TEXT COLLATE NOCASE
);

CREATE TABLE infheader (
  infringement_number TEXT COLLATE NOCASE,
  reference_no TEXT COLLATE NOCASE
);

CREATE TABLE localities (
  council INTEGER,
  id INTEGER,
  locality TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE
);

CREATE TABLE lpaaddr (
  addrtype TEXT COLLATE NOCASE,
  endhousnum INTEGER,
  strhousnum INTEGER,
  strhoussfx TEXT COLLATE NOCASE,
  strunitnum INTEGER,
  tfklpastrt TEXT COLLATE NOCASE,
  tfklpasubr TEXT COLLATE NOCASE,
  tpklpaaddr INTEGER
);

CREATE TABLE lpaadpr (
  issystem TEXT COLLATE NOCASE,
  tfklpaaddr INTEGER,
  tfklpaprop TEXT COLLATE NOCASE
);

CREATE TABLE lpaprop (
  descr TEXT COLLATE NOCASE,
  fmtaddress TEXT COLLATE NOCASE,
  status TEXT COLLATE NOCASE,
  tfklpaward TEXT COLLATE NOCASE,
  tpklpaprop TEXT COLLATE NOCASE
);

CREATE TABLE lpaprti (
  tfklpaprop INTEGER,
  tfklpatitl TEXT COLLATE NOCASE
);

CREATE TABLE lpasbpc (
  tfkcnacomp TEXT COLLATE NOCASE,
  tfklpasubr TEXT COLLATE NOCASE
);

CREATE TABLE lpastrt (
  streetname TEXT COLLATE NOCASE,
  tfkcnacomp TEXT COLLATE NOCASE,
  tpklpastrt TEXT COLLATE NOCASE
);

CREATE TABLE lpasubr (
  suburbname TEXT COLLATE NOCASE,
  tpklpasubr TEXT COLLATE NOCASE
);

CREATE TABLE lpaward (
  tpklpaward TEXT COLLATE NOCASE
);

CREATE TABLE mailtype (
  abbrev TEXT COLLATE NOCASE,
  id INTEGER
);

CREATE TABLE merit_name_associations (
  assessment_id INTEGER,
  entity_name_address_id INTEGER
);

CREATE TABLE merit_names (
  ena_given_names TEXT COLLATE NOCASE,
  ena_house_number TEXT COLLATE NOCASE,
  ena_locality TEXT COLLATE NOCASE,
  ena_postcode TEXT COLLATE NOCASE,
  ena_street_name TEXT COLLATE NOCASE,
  ena_street_type TEXT COLLATE NOCASE,
  ena_surname TEXT COLLATE NOCASE,
  ena_title TEXT COLLATE NOCASE,
  entity_email_address TEXT COLLATE NOCASE,
  entity_fax_number TEXT COLLATE NOCASE,
  entity_name_address_id INTEGER,
  entity_phone_number_business TEXT COLLATE NOCASE,
  entity_phone_number_mobile TEXT COLLATE NOCASE,
  entity_phone_number_private TEXT COLLATE NOCASE
);

CREATE TABLE merit_properties (
  house TEXT COLLATE NOCASE,
  lot_no TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  prefix TEXT COLLATE NOCASE,
  property_no TEXT COLLATE NOCASE,
  property_title TEXT COLLATE NOCASE,
  street TEXT COLLATE NOCASE,
  street_type TEXT COLLATE NOCASE,
  suburb TEXT COLLATE NOCASE,
  suffix TEXT COLLATE NOCASE,
  unit TEXT COLLATE NOCASE
);

CREATE TABLE merit_property_addresses (
  addr_house_number TEXT COLLATE NOCASE,
  addr_house_number_1 INTEGER,
  assess_number NUMERIC,
  assessment_id INTEGER,
  locality_name TEXT COLLATE NOCASE,
  locality_postcode INTEGER,
  street_namex TEXT COLLATE NOCASE,
  street_type_abbreviation TEXT COLLATE NOCASE,
  street_type_name TEXT COLLATE NOCASE
);

CREATE TABLE na_address (
  addressid INTEGER,
  addressline1 TEXT COLLATE NOCASE,
  addressline2 TEXT COLLATE NOCASE,
  suburbid INTEGER
);

CREATE TABLE na_associate (
  associateid INTEGER,
  companyname TEXT COLLATE NOCASE,
  firstname TEXT COLLATE NOCASE,
  lastname TEXT COLLATE NOCASE,
  title TEXT COLLATE NOCASE
);

CREATE TABLE na_associateaddressmap (
  addressid INTEGER,
  associateid INTEGER
);

CREATE TABLE na_association (
  associateid INTEGER,
  entityid INTEGER
);

CREATE TABLE na_communicationtype (
  communicationtypeid INTEGER,
  name TEXT COLLATE NOCASE
);

CREATE TABLE na_suburb (
  name TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  suburbid INTEGER
);

CREATE TABLE names (
  email TEXT COLLATE NOCASE,
  fax TEXT COLLATE NOCASE,
  given_name TEXT COLLATE NOCASE,
  is_company TEXT COLLATE NOCASE,
  name_key INTEGER,
  phone_h TEXT COLLATE NOCASE,
  phone_m TEXT COLLATE NOCASE,
  phone_w TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  title TEXT COLLATE NOCASE
);

CREATE TABLE names_applications (
  application TEXT COLLATE NOCASE,
  name_key INTEGER,
  role INTEGER,
  tfkappl TEXT COLLATE NOCASE
);

CREATE TABLE notnoticeheader (
  application_desc TEXT COLLATE NOCASE,
  date_printed DATETIME,
  header_ctr INTEGER,
  name_ctr INTEGER,
  notice_code TEXT COLLATE NOCASE,
  table_no INTEGER
);

CREATE TABLE nucaddress (
  address_ctr INTEGER,
  address_detail TEXT COLLATE NOCASE,
  floor_desc TEXT COLLATE NOCASE,
  floor_no INTEGER,
  floor_no_to INTEGER,
  floor_suffix TEXT COLLATE NOCASE,
  floor_suffix_to TEXT COLLATE NOCASE,
  floor_to_desc TEXT COLLATE NOCASE,
  house_no INTEGER,
  house_no_suffix TEXT COLLATE NOCASE,
  house_no_to INTEGER,
  house_no_to_suffix TEXT COLLATE NOCASE,
  locality_name TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  property_name TEXT COLLATE NOCASE,
  property_no INTEGER,
  street_no INTEGER,
  unit_desc TEXT COLLATE NOCASE,
  unit_no INTEGER,
  unit_no_suffix TEXT COLLATE NOCASE,
  unit_no_to INTEGER,
  unit_no_to_suffix TEXT COLLATE NOCASE
);

CREATE TABLE nucalias (
  alias TEXT COLLATE NOCASE,
  alias_ctr INTEGER,
  alias_type TEXT COLLATE NOCASE,
  table_no TEXT COLLATE NOCASE
);

CREATE TABLE nucaliascontrol (
  alias_type TEXT COLLATE NOCASE,
  description TEXT COLLATE NOCASE,
  related_table TEXT COLLATE NOCASE
);

CREATE TABLE nucassociation (
  association_type TEXT COLLATE NOCASE,
  date_effective DATETIME,
  date_ended DATETIME,
  key1 TEXT COLLATE NOCASE,
  key2 TEXT COLLATE NOCASE
);

CREATE TABLE nucassociationcontrol (
  association_type TEXT COLLATE NOCASE,
  identity1_description TEXT COLLATE NOCASE,
  identity1_form TEXT COLLATE NOCASE,
  identity1_keyname TEXT COLLATE NOCASE,
  identity2_description TEXT COLLATE NOCASE,
  identity2_form TEXT COLLATE NOCASE,
  identity2_keyname TEXT COLLATE NOCASE,
  related_table1 TEXT COLLATE NOCASE,
  related_table2 TEXT COLLATE NOCASE
);

CREATE TABLE nucattribute (
  attribute_ctr INTEGER,
  attribute_type TEXT COLLATE NOCASE,
  date1 DATETIME,
  date10 DATETIME,
  date2 DATETIME,
  date3 DATETIME,
  date4 DATETIME,
  date5 DATETIME,
  date6 DATETIME,
  date7 DATETIME,
  date8 DATETIME,
  date9 DATETIME,
  date_created DATETIME,
  status TEXT COLLATE NOCASE,
  table_no TEXT COLLATE NOCASE,
  text1 TEXT COLLATE NOCASE,
  text10 TEXT COLLATE NOCASE,
  text2 TEXT COLLATE NOCASE,
  text3 TEXT COLLATE NOCASE,
  text4 TEXT COLLATE NOCASE,
  text5 TEXT COLLATE NOCASE,
  text6 TEXT COLLATE NOCASE,
  text7 TEXT COLLATE NOCASE,
  text8 TEXT COLLATE NOCASE,
  text9 TEXT COLLATE NOCASE,
  value1 NUMERIC,
  value10 NUMERIC,
  value2 NUMERIC,
  value3 NUMERIC,
  value4 NUMERIC,
  value5 NUMERIC,
  value6 NUMERIC,
  value7 NUMERIC,
  value8 NUMERIC,
  value9 NUMERIC
);

CREATE TABLE nucattributecontrol (
  attribute_type TEXT COLLATE NOCASE,
  date10_label TEXT COLLATE NOCASE,
  date1_label TEXT COLLATE NOCASE,
  date2_label TEXT COLLATE NOCASE,
  date3_label TEXT COLLATE NOCASE,
  date4_label TEXT COLLATE NOCASE,
  date5_label TEXT COLLATE NOCASE,
  date6_label TEXT COLLATE NOCASE,
  date7_label TEXT COLLATE NOCASE,
  date8_label TEXT COLLATE NOCASE,
  date9_label TEXT COLLATE NOCASE,
  description TEXT COLLATE NOCASE,
  related_table TEXT COLLATE NOCASE,
  text10_desc_type TEXT COLLATE NOCASE,
  text10_label TEXT COLLATE NOCASE,
  text1_desc_type TEXT COLLATE NOCASE,
  text1_label TEXT COLLATE NOCASE,
  text2_desc_type TEXT COLLATE NOCASE,
  text2_label TEXT COLLATE NOCASE,
  text3_desc_type TEXT COLLATE NOCASE,
  text3_label TEXT COLLATE NOCASE,
  text4_desc_type TEXT COLLATE NOCASE,
  text4_label TEXT COLLATE NOCASE,
  text5_desc_type TEXT COLLATE NOCASE,
  text5_label TEXT COLLATE NOCASE,
  text6_desc_type TEXT COLLATE NOCASE,
  text6_label TEXT COLLATE NOCASE,
  text7_desc_type TEXT COLLATE NOCASE,
  text7_label TEXT COLLATE NOCASE,
  text8_desc_type TEXT COLLATE NOCASE,
  text8_label TEXT COLLATE NOCASE,
  text9_desc_type TEXT COLLATE NOCASE,
  text9_label TEXT COLLATE NOCASE,
  value10_label TEXT COLLATE NOCASE,
  value1_label TEXT COLLATE NOCASE,
  value2_label TEXT COLLATE NOCASE,
  value3_label TEXT COLLATE NOCASE,
  value4_label TEXT COLLATE NOCASE,
  value5_label TEXT COLLATE NOCASE,
  value6_label TEXT COLLATE NOCASE,
  value7_label TEXT COLLATE NOCASE,
  value8_label TEXT COLLATE NOCASE,
  value9_label TEXT COLLATE NOCASE
);

CREATE TABLE nucdescriptor (
  description TEXT COLLATE NOCASE,
  descriptor_type TEXT COLLATE NOCASE,
  descriptor_value TEXT COLLATE NOCASE
);

CREATE TABLE nucland (
  folio TEXT COLLATE NOCASE,
  land_no INTEGER,
  lot TEXT COLLATE NOCASE,
  part_lot TEXT COLLATE NOCASE,
  plan_desc TEXT COLLATE NOCASE,
  plan_no TEXT COLLATE NOCASE,
  section_for_lot TEXT COLLATE NOCASE,
  status TEXT COLLATE NOCASE,
  vol INTEGER
);

CREATE TABLE nuclocality (
  locality_ctr INTEGER,
  locality_name TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE
);

CREATE TABLE nucmemo (
  date1 DATETIME,
  date10 DATETIME,
  date2 DATETIME,
  date3 DATETIME,
  date4 DATETIME,
  date5 DATETIME,
  date6 DATETIME,
  date7 DATETIME,
  date8 DATETIME,
  date9 DATETIME,
  date_created DATETIME,
  memo_ctr INTEGER,
  memo_type TEXT COLLATE NOCASE,
  notes TEXT COLLATE NOCASE,
  status TEXT COLLATE NOCASE,
  table_no TEXT COLLATE NOCASE,
  text1 TEXT COLLATE NOCASE,
  text10 TEXT COLLATE NOCASE,
  text2 TEXT COLLATE NOCASE,
  text3 TEXT COLLATE NOCASE,
  text4 TEXT COLLATE NOCASE,
  text5 TEXT COLLATE NOCASE,
  text6 TEXT COLLATE NOCASE,
  text7 TEXT COLLATE NOCASE,
  text8 TEXT COLLATE NOCASE,
  text9 TEXT COLLATE NOCASE,
  value1 TEXT COLLATE NOCASE,
  value10 TEXT COLLATE NOCASE,
  value2 TEXT COLLATE NOCASE,
  value3 TEXT COLLATE NOCASE,
  value4 TEXT COLLATE NOCASE,
  value5 TEXT COLLATE NOCASE,
  value6 TEXT COLLATE NOCASE,
  value7 TEXT COLLATE NOCASE,
  value8 TEXT COLLATE NOCASE,
  value9 TEXT COLLATE NOCASE
);

CREATE TABLE nucmemocontrol (
  date10_label DATETIME,
  date1_label DATETIME,
  date2_label DATETIME,
  date3_label DATETIME,
  date4_label DATETIME,
  date5_label DATETIME,
  date6_label DATETIME,
  date7_label DATETIME,
  date8_label DATETIME,
  date9_label DATETIME,
  description TEXT COLLATE NOCASE,
  memo_type TEXT COLLATE NOCASE,
  related_table TEXT COLLATE NOCASE,
  text10_desc_type TEXT COLLATE NOCASE,
  text10_label TEXT COLLATE NOCASE,
  text1_desc_type TEXT COLLATE NOCASE,
  text1_label TEXT COLLATE NOCASE,
  text2_desc_type TEXT COLLATE NOCASE,
  text2_label TEXT COLLATE NOCASE,
  text3_desc_type TEXT COLLATE NOCASE,
  text3_label TEXT COLLATE NOCASE,
  text4_desc_type TEXT COLLATE NOCASE,
  text4_label TEXT COLLATE NOCASE,
  text5_desc_type TEXT COLLATE NOCASE,
  text5_label TEXT COLLATE NOCASE,
  text6_desc_type TEXT COLLATE NOCASE,
  text6_label TEXT COLLATE NOCASE,
  text7_desc_type TEXT COLLATE NOCASE,
  text7_label TEXT COLLATE NOCASE,
  text8_desc_type TEXT COLLATE NOCASE,
  text8_label TEXT COLLATE NOCASE,
  text9_desc_type TEXT COLLATE NOCASE,
  text9_label TEXT COLLATE NOCASE,
  value10_label TEXT COLLATE NOCASE,
  value1_label TEXT COLLATE NOCASE,
  value2_label TEXT COLLATE NOCASE,
  value3_label TEXT COLLATE NOCASE,
  value4_label TEXT COLLATE NOCASE,
  value5_label TEXT COLLATE NOCASE,
  value6_label TEXT COLLATE NOCASE,
  value7_label TEXT COLLATE NOCASE,
  value8_label TEXT COLLATE NOCASE,
  value9_label TEXT COLLATE NOCASE
);

CREATE TABLE nucname (
  email_address TEXT COLLATE NOCASE,
  fax_phone TEXT COLLATE NOCASE,
  gender TEXT COLLATE NOCASE,
  given_names TEXT COLLATE NOCASE,
  home_phone TEXT COLLATE NOCASE,
  mobile_phone TEXT COLLATE NOCASE,
  name TEXT COLLATE NOCASE,
  name_ctr INTEGER,
  name_type_desc TEXT COLLATE NOCASE,
  title_desc TEXT COLLATE NOCASE,
  work_phone TEXT COLLATE NOCASE
);

CREATE TABLE nucproperty (
  additional_description TEXT COLLATE NOCASE,
  assessment_no TEXT COLLATE NOCASE,
  bank_reference_no INTEGER,
  charge_balance TEXT COLLATE NOCASE,
  override_legal_description TEXT COLLATE NOCASE,
  property_no INTEGER,
  property_type_desc TEXT COLLATE NOCASE,
  rate_analysis_desc TEXT COLLATE NOCASE,
  rate_notice_desc TEXT COLLATE NOCASE,
  rate_recovery_desc TEXT COLLATE NOCASE,
  status TEXT COLLATE NOCASE
);

CREATE TABLE nucstreet (
  locality_ctr INTEGER,
  street_name TEXT COLLATE NOCASE,
  street_no INTEGER
);

CREATE TABLE nuctheme (
  status TEXT COLLATE NOCASE,
  synopsis TEXT COLLATE NOCASE,
  theme_ctr INTEGER,
  theme_desc TEXT COLLATE NOCASE,
  theme_no INTEGER,
  theme_type TEXT COLLATE NOCASE
);

CREATE TABLE pr_assessment (
  address_id INTEGER,
  ass_internal_id INTEGER,
  assessment_id TEXT COLLATE NOCASE,
  house_no_suffix TEXT COLLATE NOCASE,
  house_number INTEGER,
  land_use_id TEXT COLLATE NOCASE,
  street_id INTEGER
);

CREATE TABLE pr_locality (
  locality_desc TEXT COLLATE NOCASE,
  locality_id INTEGER,
  postcode TEXT COLLATE NOCASE
);

CREATE TABLE pr_property (
  ass_internal_id INTEGER,
  isdefunct INTEGER,
  propertyid INTEGER,
  propertyname TEXT COLLATE NOCASE,
  property_no TEXT COLLATE NOCASE,
  propertynumber INTEGER,
  streetid INTEGER,
  streetnumber TEXT COLLATE NOCASE,
  suburbid INTEGER,
  titleparticulars TEXT COLLATE NOCASE,
  unitnumber INTEGER
);

CREATE TABLE pr_street (
  description TEXT COLLATE NOCASE,
  locality_id INTEGER,
  name TEXT COLLATE NOCASE,
  street TEXT COLLATE NOCASE,
  street_id TEXT COLLATE NOCASE,
  streetid INTEGER
);

CREATE TABLE pr_suburb (
  name TEXT COLLATE NOCASE,
  suburbid INTEGER
);

CREATE TABLE property (
  address TEXT COLLATE NOCASE,
  assessment TEXT COLLATE NOCASE,
  house INTEGER,
  house_end INTEGER,
  housesfx TEXT COLLATE NOCASE,
  lot TEXT COLLATE NOCASE,
  lots TEXT COLLATE NOCASE,
  postcode TEXT COLLATE NOCASE,
  property_key INTEGER,
  status TEXT COLLATE NOCASE,
  street TEXT COLLATE NOCASE,
  suburb TEXT COLLATE NOCASE,
  tpklpaprop TEXT COLLATE NOCASE,
  unit INTEGER
);

CREATE TABLE propertyclient (
  client INTEGER,
  ended TEXT COLLATE NOCASE,
  property INTEGER
);

CREATE TABLE propertys (
  lot TEXT COLLATE NOCASE,
  property INTEGER,
  streetid INTEGER,
  streetnofrom TEXT COLLATE NOCASE,
  streetnoto TEXT COLLATE NOCASE,
  unitno INTEGER
);

CREATE TABLE ra_view_merit (
  assessment_id INTEGER,
  house_no TEXT COLLATE NOCASE,
  house_numeric INTEGER,
  location TEXT COLLATE NOCASE,
  property_id INTEGER,
  street_address_1 TEXT COLLATE NOCASE,
  street_address_2 TEXT COLLATE NOCASE,
  street_postcode TEXT COLLATE NOCASE
);

CREATE TABLE ramapplicationprocess (
  decision TEXT COLLATE NOCASE,
  ram_id TEXT COLLATE NOCASE,
  ram_number INTEGER,
  ram_parent_ctr INTEGER,
  ram_primary_category TEXT COLLATE NOCASE,
  ram_primary_group TEXT COLLATE NOCASE,
  ram_process_ctr INTEGER,
  ram_year INTEGER,
  status TEXT COLLATE NOCASE
);

CREATE TABLE rate_assessment (
  assessment_key INTEGER,
  tfklpaprop TEXT COLLATE NOCASE,
  tfklraassm TEXT COLLATE NOCASE
);

CREATE TABLE rate_beneficiary_facts (
  assessment_key INTEGER,
  tfklrabenf TEXT COLLATE NOCASE
);

CREATE TABLE street_type (
  street_type_abbreviation TEXT COLLATE NOCASE,
  street_type_name TEXT COLLATE NOCASE
);

CREATE TABLE streets (
  id INTEGER,
  locality INTEGER,
  name TEXT COLLATE NOCASE,
  type INTEGER
);

CREATE TABLE streettype (
  id INTEGER,
  type TEXT COLLATE NOCASE
);

CREATE TABLE sysfiles (
  fileid INTEGER
);

CREATE TABLE types (
  tname TEXT COLLATE NOCASE,
  type TEXT COLLATE NOCASE
);

CREATE TABLE ut_address (
  address_id INTEGER,
  house_number INTEGER
);

CREATE TABLE vn_view_merit_customers (
  customer_id INTEGER,
  email TEXT COLLATE NOCASE,
  first_name TEXT COLLATE NOCASE,
  mobile_phone TEXT COLLATE NOCASE,
  name_type TEXT COLLATE NOCASE,
  name_type_detail TEXT COLLATE NOCASE,
  phone TEXT COLLATE NOCASE,
  postal_address_1 TEXT COLLATE NOCASE,
  postal_address_2 TEXT COLLATE NOCASE,
  postal_address_3 TEXT COLLATE NOCASE,
  postal_address_4 TEXT COLLATE NOCASE,
  postal_address_postcode TEXT COLLATE NOCASE,
  street_address_1 TEXT COLLATE NOCASE,
  street_address_2 TEXT COLLATE NOCASE,
  street_address_3 TEXT COLLATE NOCASE,
  street_address_4 TEXT COLLATE NOCASE,
  street_address_postcode TEXT COLLATE NOCASE,
  surname TEXT COLLATE NOCASE,
  title TEXT COLLATE NOCASE,
  work_phone TEXT COLLATE NOCASE
);
