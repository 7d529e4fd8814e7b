-- rpt_organisation_report: the Organisation report of the requests received between two dates.
-- Arguments: ?1 start date, ?2 end date (both whole days), ?3 report type (the report's own name,
-- handed back in column parm1), ?4 count_only ('' or A all, 'Y' count-only requests, 'N' referred
-- ones), ?5 division, ?6 department, ?7 officer (responsible code), ?8 service, ?9 request,
-- ?10 function: '' or ALL means all, else a name or a code.
-- Rows: the grand totals of every request found, then one row per division, department,
-- service, request, function and officer. Counted as the request summaries (sr_sum_*) count:
-- referred = count_only not 'Y', closed = finalised_ind 'Y', in time = in_time_ind 'Y',
-- escalated = escalated_ind 'Y'.
with req as (
  select ifnull(dv.div_name, r.div_code) as division_name, ifnull(dp.dep_name, r.dep_code) as department_name,
         ifnull(s.service_name, r.service_code) as service_name, ifnull(t.request_name, r.request_code) as request_name,
         ifnull(f.function_name, r.function_code) as function_name, r.responsible_code,
         trim(ifnull(o.given_names, '') || ' ' || ifnull(o.surname, '')) as officer_name,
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
    left outer join sr_responsible o on o.responsible_code = r.responsible_code
   where r.request_date >= ?1 and r.request_date < dateadd(dd, 1, ?2)
     and (ifnull(?4, '') in ('', 'A') or ifnull(r.count_only, 'N') = ?4)
     and (ifnull(?5, '') in ('', 'ALL') or r.div_code = ?5 or dv.div_name = ?5)
     and (ifnull(?6, '') in ('', 'ALL') or r.dep_code = ?6 or dp.dep_name = ?6)
     and (ifnull(?7, '') in ('', 'ALL') or r.responsible_code = ?7)
     and (ifnull(?8, '') in ('', 'ALL') or r.service_code = ?8 or s.service_name = ?8)
     and (ifnull(?9, '') in ('', 'ALL') or r.request_code = ?9 or t.request_name = ?9)
     and (ifnull(?10, '') in ('', 'ALL') or r.function_code = ?10 or f.function_name = ?10)
)
select division_name, department_name, row_name, total_div, total_refer, total_count, total_open, total_closed,
       total_intimeopen, total_intimeclosed, total_outtimeopen, total_outtimeclosed, total_escalated,
       parm1, service_name, request_name, function_name, officer_name
  from (
  select 0 as row_kind, '' as division_name, '' as department_name, 'Total' as row_name, count(*) as total_div,
         count(*) - ifnull(sum(count_ind), 0) as total_refer, ifnull(sum(count_ind), 0) as total_count,
         count(*) - ifnull(sum(closed_ind), 0) as total_open, ifnull(sum(closed_ind), 0) as total_closed,
         ifnull(sum((1 - closed_ind) * in_time_ind), 0) as total_intimeopen, ifnull(sum(closed_ind * in_time_ind), 0) as total_intimeclosed,
         ifnull(sum((1 - closed_ind) * (1 - in_time_ind)), 0) as total_outtimeopen, ifnull(sum(closed_ind * (1 - in_time_ind)), 0) as total_outtimeclosed,
         ifnull(sum(escalated_ind), 0) as total_escalated,
         ifnull(?3, '') as parm1, '' as service_name, '' as request_name, '' as function_name, '' as officer_name
    from req
  union all
  select 1, division_name, department_name, officer_name, count(*),
         count(*) - sum(count_ind), sum(count_ind),
         count(*) - sum(closed_ind), sum(closed_ind),
         sum((1 - closed_ind) * in_time_ind), sum(closed_ind * in_time_ind),
         sum((1 - closed_ind) * (1 - in_time_ind)), sum(closed_ind * (1 - in_time_ind)),
         sum(escalated_ind),
         ifnull(?3, ''), service_name, request_name, function_name, officer_name
    from req
   group by division_name, department_name, service_name, request_name, function_name, responsible_code, officer_name
  ) rows_found
 order by row_kind, division_name, department_name, service_name, request_name, function_name, officer_name
