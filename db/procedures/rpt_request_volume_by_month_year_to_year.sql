-- rpt_request_volume_by_month_year_to_year: the Request Volume report, the year asked for beside
-- the year before it, counted month by month.
-- Arguments: ?1 the first day after the year asked for, ?2 officer (responsible code),
-- ?3 service, ?4 request, ?5 function, ?6 division, ?7 department: '' or ALL means all, else a
-- name or a code; ?8 'A' counts the actions allocated (sr_assigned_to, by allocation date and
-- the action's officer), anything else the requests received (by request date and the
-- request's officer); ?9 count_only ('' or A all, 'Y' count-only requests, 'N' referred ones).
-- Rows: one per year, officer, service, request and function, oldest year first: the year, the
-- count of each month January to December, the year's total, the officer's code, the service,
-- request and function names, the officer's surname and given names.
with item as (
  select r.request_date as item_date, r.responsible_code, r.service_code, r.request_code, r.function_code,
         r.div_code, r.dep_code, r.count_only
    from sr_requests r
   where ifnull(?8, 'R') <> 'A'
  union all
  select a.assign_date, a.responsible_code, r.service_code, r.request_code, r.function_code,
         a.div_code, a.dep_code, r.count_only
    from sr_assigned_to a join sr_requests r on r.request_id = a.request_id
   where ?8 = 'A'
),
req as (
  select year(i.item_date) as item_year, month(i.item_date) as item_month, i.responsible_code,
         ifnull(s.service_name, i.service_code) as service_name, ifnull(t.request_name, i.request_code) as request_name,
         ifnull(f.function_name, i.function_code) as function_name, o.surname, o.given_names
    from item i
    left outer join sr_div_codes dv on dv.div_code = i.div_code
    left outer join sr_dep_codes dp on dp.div_code = i.div_code and dp.dep_code = i.dep_code
    left outer join sr_service_types s on s.service_code = i.service_code
    left outer join sr_request_types t on t.service_code = i.service_code and t.request_code = i.request_code
    left outer join sr_request_fncts f on f.service_code = i.service_code and f.request_code = i.request_code and f.function_code = i.function_code
    left outer join sr_responsible o on o.responsible_code = i.responsible_code
   where i.item_date >= dateadd(yy, -2, ?1) and i.item_date < ?1
     and (ifnull(?9, '') in ('', 'A') or ifnull(i.count_only, 'N') = ?9)
     and (ifnull(?2, '') in ('', 'ALL') or i.responsible_code = ?2)
     and (ifnull(?3, '') in ('', 'ALL') or i.service_code = ?3 or s.service_name = ?3)
     and (ifnull(?4, '') in ('', 'ALL') or i.request_code = ?4 or t.request_name = ?4)
     and (ifnull(?5, '') in ('', 'ALL') or i.function_code = ?5 or f.function_name = ?5)
     and (ifnull(?6, '') in ('', 'ALL') or i.div_code = ?6 or dv.div_name = ?6)
     and (ifnull(?7, '') in ('', 'ALL') or i.dep_code = ?7 or dp.dep_name = ?7)
)
select item_year,
       sum(item_month = 1), sum(item_month = 2), sum(item_month = 3), sum(item_month = 4), sum(item_month = 5), sum(item_month = 6),
       sum(item_month = 7), sum(item_month = 8), sum(item_month = 9), sum(item_month = 10), sum(item_month = 11), sum(item_month = 12),
       count(*), responsible_code, service_name, request_name, function_name, surname, given_names
  from req
 group by item_year, responsible_code, service_name, request_name, function_name
 order by item_year, responsible_code, service_name, request_name, function_name
