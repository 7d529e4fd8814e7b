-- usp_GetResultsByFuzzyAddress: the addresses (sr_new_address) whose full address holds the
-- words of the text typed, in that order, with anything between them ("12 main" finds
-- "12 Main Street Northcote 3070"), case-insensitive.
-- Argument: ?1 the address text.
-- Rows: full address, property number, address counter, house number, house suffix, extra 1,
-- street name, street type, locality, postcode, extra 2 (the extras are not recorded here and
-- come back null).
select distinct full_address, property_no, address_ctr, house_number, house_no_suffix, null as extra1,
       street_name, type_name, locality_name, postcode, null as extra2
  from (
  select trim(ifnull(a.house_number, '') || ifnull(a.house_no_suffix, '') || ' ' || ifnull(a.street_name, '') || ' ' ||
              ifnull(a.type_name, '') || ' ' || ifnull(a.locality_name, '') || ' ' || ifnull(a.postcode, '')) as full_address,
         a.property_no, a.address_ctr, a.house_number, a.house_no_suffix, a.street_name, a.type_name, a.locality_name, a.postcode
    from sr_new_address a
  ) addresses
 where full_address like '%' || replace(trim(ifnull(?1, '')), ' ', '%') || '%'
 order by street_name, type_name, locality_name, house_number, house_no_suffix
