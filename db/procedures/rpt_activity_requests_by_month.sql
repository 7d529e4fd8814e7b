-- rpt_activity_requests_by_month: the Historical Trend report, the requests received in the
-- twelve months up to and including the end date, month by month.
-- Arguments: ?1 end date (a whole day), ?2 officer (responsible code), ?3 service, ?4 request,
-- ?5 function, ?6 division, ?7 department: '' or ALL means all, else a name or a code; ?8 report type
-- (the report's own name, not a filter).
-- Rows: one per month, service, request, function, officer, division and department, oldest
-- first: the first day of the month, the month's name, the year, then the requests referred
-- (count_only not 'Y'), count-only, all, open, closed (finalised_ind 'Y'), in time
-- (in_time_ind 'Y'), out of time, escalated (escalated_ind 'Y'), the percentage in time (text,
-- two decimals), and the service, request and function names, the officer's code, the division
-- and department names.
with req as (
  select strftime('%Y-%m-01 00:00:00.000', r.request_date) as month_start,
         ifnull(s.service_name, r.service_code) as service_name, ifnull(t.request_name, r.request_code) as request_name,
         ifnull(f.function_name, r.function_code) as function_name, r.responsible_code,
         ifnull(dv.div_name, r.div_code) as division_name, ifnull(dp.dep_name, r.dep_code) as department_name,
         case when r.count_only = 'Y' then 1 else 0 end as count_ind,
         case when r.finalised_ind = 'Y' then 1 else 0 end as closed_ind,
         case when r.in_time_ind = 'Y' then 1 else 0 end as in_time_ind,
         case when r.escalated_ind = 'Y' then 1 else 0 end as escalated_ind
    from sr_requests r
    left outer join sr_div_codes dv on dv.div_code = r.div_code
    left outer join sr_dep_codes dp on dp.div_code = r.div_code and dp.dep_code = r.dep_code
    left outer join sr_service_types s on s.service_code = r.service_code
    left outer join sr_request_types t on t.service_code = r.service_code and t.request_code = r.request_code
    left outer join sr_request_fncts f on f.service_code = r.service_code and f.request_code = r.request_code and f.function_code = r.function_code
   where r.request_date >= strftime('%Y-%m-01 00:00:00.000', ?1, '-11 months') and r.request_date < dateadd(dd, 1, ?1)
     and (ifnull(?2, '') in ('', 'ALL') or r.responsible_code = ?2)
     and (ifnull(?3, '') in ('', 'ALL') or r.service_code = ?3 or s.service_name = ?3)
     and (ifnull(?4, '') in ('', 'ALL') or r.request_code = ?4 or t.request_name = ?4)
     and (ifnull(?5, '') in ('', 'ALL') or r.function_code = ?5 or f.function_name = ?5)
     and (ifnull(?6, '') in ('', 'ALL') or r.div_code = ?6 or dv.div_name = ?6)
     and (ifnull(?7, '') in ('', 'ALL') or r.dep_code = ?7 or dp.dep_name = ?7)
)
select month_start, datename(month, month_start), year(month_start),
       count(*) - sum(count_ind), sum(count_ind), count(*), count(*) - sum(closed_ind), sum(closed_ind),
       sum(in_time_ind), count(*) - sum(in_time_ind), sum(escalated_ind),
       printf('%.2f', 100.0 * sum(in_time_ind) / count(*)),
       service_name, request_name, function_name, responsible_code, division_name, department_name
  from req
 group by month_start, service_name, request_name, function_name, responsible_code, division_name, department_name
 order by month_start, service_name, request_name, function_name, responsible_code, division_name, department_name
