/*
 * Turns the time-clock records (departments, users and punches) into query results and filled
 * Excel workbooks. Each query method cleans its arguments with SqlNumber and SqlDate, builds SQL
 * text for the Access or the SQL Server branch, and hands back a DataTable only when it has rows,
 * or null otherwise. ExportFile and MsExportFile first list the employees who punched in the
 * period. They then run one query per employee per day and write the times into copies of a
 * template in one of four layouts chosen by TemplateFile. They return the employee count, or -1
 * when anything inside throws, and Week supplies the day-name text for their date labels.
 */
using Connection;
using DBAccess;
using DataAccess;
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;


namespace DataAccess
{
    /// <summary>
    /// Static helpers that read the time-clock tables and fill Excel templates. The database branch
    /// is picked from DBAccess.DBAccess.UsingDataBase on each call.
    /// </summary>
    public class ExcelPaper
    {
        /// <summary>
        /// Picks the sheet layout in ExportFile and MsExportFile. tep1 and tep2 open and save one
        /// workbook per employee, while tep3 and tep4 put every employee into a single workbook. A
        /// value outside these four matches no branch, so no workbook is written, but the employee
        /// count is still returned.
        /// </summary>
        public enum TemplateFile
        {
            /// <summary>
            /// tep1 writes each day's punches into separate cells by punch type, tep2 writes one
            /// cell per day holding in-out pairs, tep3 gives each employee a column of day cells,
            /// and tep4 places employees two to a band of rows.
            /// </summary>
            tep1 = 1,
            tep2 = 2,
            tep3 = 3,
            tep4 = 4
        }

        /// <summary>
        /// 取得部門名單
        /// </summary>
        /// <returns></returns>
        public static DataTable Gedrp()
        {
            // The MySqlDB and OracleDB branches leave this empty table in place, and it then goes
            // through the same DtHasRows check as a query result.
            DataTable dt = new DataTable();
            // Only the Access and SQL Server branches run a query. Both select DEPTNAME and DEPTID
            // in that column order, so callers can rely on the same two columns from either
            // branch.
            switch (DBAccess.DBAccess.UsingDataBase)
            {
                case DataBaseSelect.AccessDB:
                    // Acsql.Accconnect takes the SQL text and its result is assigned to dt. The
                    // Access text wraps the table name in brackets.
                    DBAccess.Acsql acs = new DBAccess.Acsql();
                    dt = acs.Accconnect("select DEPTNAME,DEPTID from [DEPARTMENTS]");
                    break;
                case DataBaseSelect.MsSqlDb:
                    // This MsSql constructor is given the query text, and the result is read back
                    // from its Dt property.
                    DBAccess.MsSql ms = new MsSql("select  DEPTNAME,DEPTID  from DEPARTMENTS ");
                    dt = ms.Dt;
                    break;
                case DataBaseSelect.MySqlDB:
                    break;
                case DataBaseSelect.OracleDB:
                    break;                
            }
            // The table is returned only when CustomExtension.DtHasRows accepts it; otherwise the
            // caller gets null and must check for it.
            if (CustomExtension.DtHasRows(dt))
                return dt;
            else
                return null;
        }

        /// <summary>
        /// 取得員工名單
        /// </summary>
        /// <returns></returns>
        public static DataTable GeUser()
        {
            DataTable dt = new DataTable();
            // Uses the same branch pattern as Gedrp and returns USERID and Name for every USERINFO
            // row. The MySqlDB and OracleDB cases leave dt as a new empty table, so the method
            // gives null for them.
            switch (DBAccess.DBAccess.UsingDataBase)
            {
                case DataBaseSelect.AccessDB:
                    DBAccess.Acsql acs = new DBAccess.Acsql();
                    dt = acs.Accconnect("select USERID,Name from [USERINFO]");
                    break;
                case DataBaseSelect.MsSqlDb:
                    DBAccess.MsSql ms = new MsSql("select  USERID,Name  from USERINFO ");
                    dt = ms.Dt;
                    break;
                case DataBaseSelect.MySqlDB:
                    break;
                case DataBaseSelect.OracleDB:
                    break;
            }
            if (CustomExtension.DtHasRows(dt))
                return dt;
            else
                return null;
        }

        /// <summary>
        /// 條件查詢
        /// </summary>
        /// <param name="dep"></param>
        /// <param name="User"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static DataTable GetCheckInOut(string dep, string User, string starttime, string endtime)
        {
            DataTable dt = new DataTable();
            // dep and User become plain integer text, or "0" when they are not numeric, because
            // both are pasted into the SQL without quotes. An empty User stays empty, and the User
            // == "" tests below then drop the user condition.
            dep = SqlNumber(dep);
            User = SqlNumber(User);
            // The times keep their text but lose every ' and # character, because they sit inside
            // a #...# literal in the Access query and a '...' literal in the SQL Server query.
            starttime = SqlDate(starttime);
            endtime = SqlDate(endtime);
            switch (DBAccess.DBAccess.UsingDataBase)
            {
                case DataBaseSelect.AccessDB:
                    DBAccess.Acsql acs = new DBAccess.Acsql();
                    // Joins each user to its default department and to its punches, then keeps one
                    // department, one user when User is given, and the punches whose CHECKTIME
                    // lies between the two bounds, both ends included. The selected columns are
                    // renamed to Chinese headings through bracket aliases.
                    dt = acs.Accconnect(@"select 
Badgenumber         as  [員工ID號]     ,
CardNo              as  [卡號]         ,
SSN                 as  [考勤號碼]     ,
Name                as  [員工姓名]     ,
CHECKTIME           as  [打卡時間]     ,
CHECKTYPE           as  [打卡狀態]     ,
CHECKINOUT.VERIFYCODE   as  [打卡型態]     ,
SENSORID            as  [機器號]
from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID)
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                         + @"  and CHECKINOUT.CHECKTIME >= #" + starttime +
                         "#  and CHECKINOUT.CHECKTIME <= #" + endtime +
                         "#");
                    break;
                case DataBaseSelect.MsSqlDb:
                        // The SQL Server text matches the Access one except that the aliases are
                        // quoted with single quotes and the bounds go through CONVERT(DateTime,
                        // '...'). starttime and endtime must therefore be text that SQL Server can
                        // convert to a date and time.
                        dt = new DBAccess.MsSql(@"select 
Badgenumber         as  '員工ID號'     ,
CardNo              as  '卡號'         ,
SSN                 as  '考勤號碼'     ,
Name                as  '員工姓名'     ,
CHECKTIME           as  '打卡時間'   ,
CHECKTYPE           as  '打卡狀態'     ,
CHECKINOUT.VERIFYCODE   as  '打卡型態'     ,
SENSORID            as  '機器號'
from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                           + @"  and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime +
                           "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime +
                           "')").Dt;
                    break;
                case DataBaseSelect.MySqlDB:
                    break;
                case DataBaseSelect.OracleDB:
                    break;
            }
            if (CustomExtension.DtHasRows(dt))
                return dt;
            else
                return null;
        }

        /// <summary>
        /// 客製化條件查詢
        /// </summary>
        /// <param name="dep"></param>
        /// <param name="User"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static DataTable GetCheckInOutSort(string dep, string User, string starttime, string endtime)
        {
            DataTable dt = new DataTable();
            // Arguments are cleaned exactly as in GetCheckInOut before any SQL is built.
            dep = SqlNumber(dep);
            User = SqlNumber(User);
            starttime = SqlDate(starttime);
            endtime = SqlDate(endtime);
            switch (DBAccess.DBAccess.UsingDataBase)
            {
                case DataBaseSelect.AccessDB:
                    DBAccess.Acsql acs = new DBAccess.Acsql();
                    // CusSort is read through Scsql, a connection separate from the Access data
                    // queried through acs. Its rows, taken in id order, name the columns to show.
                    DBAccess.Scsql scs = new Scsql();
                    DataTable tmptable = scs.Accconnect("select * from CusSort order by id");
                    string select = "";
                    // When CusSort has rows, each one adds "<columns> as [<columns>|<id>] ," to
                    // the select list, so every alias carries the CusSort id after a '|'. For rows
                    // (1, Name) and (2, CHECKTIME) the list becomes "Name as [Name|1] ,CHECKTIME
                    // as [CHECKTIME|2] ,".
                    if (CustomExtension.DtHasRows(tmptable))
                    {
                        for (int i = 0; i < tmptable.Rows.Count; i++)
                        {
                            // VERIFYCODE is the one column given a table prefix, CHECKINOUT, which
                            // matches how GetCheckInOut selects it. Every other name goes in bare.
                            if (tmptable.Rows[i]["columns"].ToString() == "VERIFYCODE")
                                select += "CHECKINOUT." + tmptable.Rows[i]["columns"].ToString() + @" as [" + tmptable.Rows[i]["columns"].ToString() + "|" + tmptable.Rows[i]["id"].ToString() + "] ,";
                            else
                                select += tmptable.Rows[i]["columns"].ToString() + @" as [" + tmptable.Rows[i]["columns"].ToString() + "|" + tmptable.Rows[i]["id"].ToString() + "] ,";

                        }
                        // Substring drops the final comma of the list. The DtHasRows check above
                        // guarantees at least one entry, so the string is never empty here.
                        dt = acs.Accconnect(@"select 
                                         " + select.Substring(0, select.Length - 1) +
                                      @"  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                                 + @"  and CHECKINOUT.CHECKTIME >= #" + starttime + "#  and CHECKINOUT.CHECKTIME <= #" + endtime + "#");
                    }else
                    {
                        // With no CusSort rows, select * returns every column of the three joined
                        // tables under their own names, with the same department, user and time
                        // filter.
                        dt = acs.Accconnect(@"select *  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                                 + @"  and CHECKINOUT.CHECKTIME >= #" + starttime + "#  and CHECKINOUT.CHECKTIME <= #" + endtime + "#");
                    }
                    break;
                case DataBaseSelect.MsSqlDb:
                    // The SQL Server branch also reads CusSort through Scsql, even though the data
                    // query goes to SQL Server. Here no column gets a table prefix.
                    DBAccess.Scsql scsq = new Scsql();
                    string str = "";
                    DataTable data = scsq.Accconnect("select * from CusSort order by id");
                    if (CustomExtension.DtHasRows(data))
                    {
                        for (int i = 0; i < data.Rows.Count; i++)
                        {
                            str += data.Rows[i]["columns"].ToString() + @" as [" + data.Rows[i]["columns"].ToString() + "|" + data.Rows[i]["id"].ToString() + "] ,";
                        }
                        // Uses the same aliased select list and department/user filter as the
                        // Access branch, with both time bounds passed through CONVERT(DateTime,
                        // '...').
                        dt = new DBAccess.MsSql(@"select 
                                         " + str.Substring(0, str.Length - 1) +
                                @"  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                                + @"   and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime +
                                 "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime + "')").Dt;

                    }else
                    {
                        // Without CusSort rows the SQL Server query falls back to select * with
                        // the same filter.
                        dt = new DBAccess.MsSql(@"select * from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where DEPARTMENTS.DEPTID = " + dep + (User == "" ? " " : " and CHECKINOUT.USERID = " + User)
                               + @"   and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime +
                               "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime + "')").Dt;
                    }
                    break;
                case DataBaseSelect.MySqlDB:
                    break;
                case DataBaseSelect.OracleDB:
                    break;
            }
            if (CustomExtension.DtHasRows(dt))
                return dt;
            else
                return null;
        }

        /// <summary>
        /// 條件查詢
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static DataTable TimerUser(string starttime, string endtime)
        {
            DataTable dt = new DataTable();
            // Only the two times are cleaned. This query has no department or user condition and
            // covers every employee's punches between the bounds, inclusive.
            starttime = SqlDate(starttime);
            endtime = SqlDate(endtime);
            switch (DBAccess.DBAccess.UsingDataBase)
            {
                case DataBaseSelect.AccessDB:
                    DBAccess.Acsql acs = new DBAccess.Acsql();
                    DBAccess.Scsql scs = new Scsql();
                    // The CusSort select list is built as in GetCheckInOutSort: one "<columns> as
                    // [<columns>|<id>]" entry per row in id order, with the last comma cut off
                    // before use.
                    DataTable tmptable = scs.Accconnect("select * from CusSort order by id");
                    string select = "";
                    if (CustomExtension.DtHasRows(tmptable))
                    {
                        for (int i = 0; i < tmptable.Rows.Count; i++)
                        {
                            select += tmptable.Rows[i]["columns"].ToString() + @" as [" + tmptable.Rows[i]["columns"].ToString() + "|" + tmptable.Rows[i]["id"].ToString() + "] ,";
                        }
                        // The time filter is the whole WHERE clause here, so the result spans all
                        // departments and users in the period.
                        dt = acs.Accconnect(@"select 
                                         " + select.Substring(0, select.Length - 1) +
                                      @"  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where CHECKINOUT.CHECKTIME >= #" + starttime + "#  and CHECKINOUT.CHECKTIME <= #" + endtime + "#");
                    }
                    else
                    {
                        // An empty CusSort gives select * over the joined tables.
                        dt = acs.Accconnect(@"select *  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where CHECKINOUT.CHECKTIME >= #" + starttime + "#  and CHECKINOUT.CHECKTIME <= #" + endtime + "#");
                    }
                    break;
                case DataBaseSelect.MsSqlDb:
                    DBAccess.Scsql scsq = new Scsql();
                    string str = "";
                    // CusSort is again read through Scsql before the SQL Server query is built.
                    DataTable data = scsq.Accconnect("select * from CusSort order by id");
                    if (CustomExtension.DtHasRows(data))
                    {
                        for (int i = 0; i < data.Rows.Count; i++)
                        {
                            str += data.Rows[i]["columns"].ToString() + @" as [" + data.Rows[i]["columns"].ToString() + "|" + data.Rows[i]["id"].ToString() + "] ,";
                        }
                        // Uses the same aliased list and time-only filter, with SQL Server
                        // CONVERT(DateTime, '...') bounds.
                        dt = new DBAccess.MsSql(@"select 
                                         " + str.Substring(0, str.Length - 1) +
                                @"  from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime + "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime + "')").Dt;

                    }
                    else
                    {
                        for (int i = 0; i < data.Rows.Count; i++)
                        {
                            str += data.Rows[i]["columns"].ToString() + @" as [" + data.Rows[i]["columns"].ToString() + "|" + data.Rows[i]["id"].ToString() + "] ,";
                        }
                        // This query selects every column, so the text in str is not part of it.
                        dt = new DBAccess.MsSql(@"select* from
((USERINFO   inner join DEPARTMENTS  on   USERINFO.DEFAULTDEPTID  = DEPARTMENTS.DEPTID )
inner join CHECKINOUT on CHECKINOUT.USERID = USERINFO.USERID )
where CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime + "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime + "')").Dt;
                    }
                    break;
                case DataBaseSelect.MySqlDB:
                    break;
                case DataBaseSelect.OracleDB:
                    break;
            }
            if (CustomExtension.DtHasRows(dt))
                return dt;
            else
                return null;
        }

        /// <summary>
        /// 匯出excel
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="Org"></param>
        /// <param name="User"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="FilePath"></param>
        /// <param name="SavePath"></param>
        /// <returns></returns>
        public static Int32 ExportFile(TemplateFile tf, string Org, string User, string starttime, string endtime, string FilePath, string SavePath)
        {
            // num becomes the number of employees found, and that is what the caller receives
            // unless an exception turns it into -1.
            Int32 num = 0;
            // Org and User are reduced to integer text because they are spliced, unquoted, into
            // every query below. Many of those queries repeat the same department and user
            // subquery.
            Org = SqlNumber(Org);
            User = SqlNumber(User);
            starttime = SqlDate(starttime);
            endtime = SqlDate(endtime);
            // Everything from here on runs in one try block. A badly shaped date, a missing
            // department row, a failed query or an Excel error all end in -1, and nothing saved
            // before the failure is removed.
            try
            {
                #region 基本

                string StartTime_st = starttime;
                // starttime must look like "yyyy/MM/dd HH:mm:ss": a date split on '/' as year,
                // month, day, then a space, then a time split on ':'. Any other shape throws and
                // the method returns -1.
                // Only its date is kept: the days are counted and read from midnight, and the
                // start's time of day bounds the period in each query's outer filter.
                DateTime StartTime_dt = new DateTime(CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[0]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[1]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[2]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[0]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[1]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[2]), 0).Date;

                string EndTime_st = endtime;
                // The end keeps its time of day. The span from the start's midnight to this moment
                // decides how many days are drawn.
                DateTime EndTime_dt = new DateTime(CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[0]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[1]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[2]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[0]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[1]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[2]), 0);


                // TotalDays is truncated to an int, and every day loop runs day_count + 1 times. A
                // start at 08:00 and an end at 17:30 two days later give 2 days 17.5 hours, so
                // day_count is 2 and three days are drawn. An end later on the start's own day
                // gives 0 and one day.
                TimeSpan ControlTime = EndTime_dt - StartTime_dt;
                int day_count = (int)ControlTime.TotalDays;

                //取得員工名單
                DataTable rtable = new DataTable();
                // This method does not consult UsingDataBase. Every query in it goes through Acsql
                // and uses Access #...# date literals.
                DBAccess.Acsql acs = new DBAccess.Acsql();
                // The inner query takes the punches of the department's users, and of User alone
                // when it is given, inside the period. Grouping by Name, USERID and USERNUM, the
                // badge number, leaves one row per employee who punched at least once. An employee
                // with no punch in the period gets no row and no sheet.
                rtable = acs.Accconnect(@"select  Name,USERID,USERNUM from  (select USERINFO.Name,USERINFO.Badgenumber as USERNUM, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                            + " and CHECKINOUT.CHECKTIME >= #" + starttime
                                            + "#    and CHECKINOUT.CHECKTIME <= #" + endtime
                                            + "# ) as b group by  Name,USERID,USERNUM "
                                            );
                // The count is taken before any workbook is written, so it is returned even when
                // tf matches none of the templates.
                num = rtable.Rows.Count;

                #endregion

                #region 月份
                // tep1 opens a fresh copy of the template for each employee and saves it under the
                // employee's Name followed by 出缺勤紀錄. Employees who share a Name get the same
                // SaveAsName.
                if (tf == TemplateFile.tep1)
                {
                    //開啟excel

                    foreach (DataRow dr in rtable.Rows)
                    {
                        ExcelTools ET = new ExcelTools(FilePath);
                        ET.SavePath = SavePath;
                        ET.SaveAsName = dr["Name"].ToString() + "出缺勤紀錄";
                        // row and date_row both start at 4 and advance once per day, so each day's
                        // label in column 1 and its punches share one sheet row. col 2 is the
                        // first punch column.
                        int row = 4, col = 2, date_row = 4;

                        //寫入蹦頭
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + "   " + dr["Name"].ToString() + "   出勤表");


                        // There is one pass per day from the start's date. newdate is at midnight
                        // because StartTime_dt was cut to its date.
                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.Acsql acs1 = new DBAccess.Acsql();
                            DataTable wtable = new DataTable();
                            // The per-day query repeats the whole period filter and adds this
                            // employee and a window for newdate. The lower bound is the first 15
                            // characters of CustomExtension.ToDateTime(newdate), and the upper
                            // bound is its first 10 followed by 23:59:59, so both depend on that
                            // method's text layout. Because the period filter stays, punches
                            // before the start time on the first day and after the end time on the
                            // last day are left out. Rows come back sorted by CHECKTYPE.
                            wtable = acs1.Accconnect(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                            + " and CHECKINOUT.CHECKTIME >= #" + starttime
                                            + "#    and CHECKINOUT.CHECKTIME <= #" + endtime
                                            + "# ) as b where USERID = " + dr["USERID"].ToString()
                                            + " and CHECKTIME >= #" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                            + "#and CHECKTIME <= #" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59#  order by CHECKTYPE");
                            // The label is the month and day followed by Week's day name. In a
                            // custom format, the '/' in "MM/dd" is replaced by the current
                            // culture's date separator.
                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            foreach (DataRow dr1 in wtable.Rows)
                            {
                                if (dr1["CHECKTYPE"].ToString() == "I")
                                {

                                    // The shown time is the first five characters after the space
                                    // in CustomExtension.ToDateTime's text of the parsed
                                    // CHECKTIME. DateTime.Parse uses the current culture, so the
                                    // database value's text must parse in it.
                                    ET.Write(row, col, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                    ET.Write(row, col + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "O")
                                {
                                    ET.Write(row, col + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                    ET.Write(row, col + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "i")
                                {
                                    ET.Write(row, col + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "o")
                                {
                                    ET.Write(row, col + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }

                            }
                            // row advances even on a day with no punches, which keeps every later
                            // day on its own line next to its label.
                            row++;
                        }
                        // Each workbook is finished with GetExcelFile and then Save, in that
                        // order, before the next employee's copy is opened.
                        ET.GetExcelFile();
                        ET.Save();

                    }
                }
                #endregion

                #region 週期
                else if (tf == TemplateFile.tep2)
                {
                    foreach (DataRow dr in rtable.Rows)
                    {
                        // As in tep1, there is one workbook per employee, but the layout starts at
                        // row 2 and each day takes a single cell in column 2.
                        ExcelTools ET = new ExcelTools(FilePath);
                        ET.SavePath = SavePath;
                        ET.SaveAsName = dr["Name"].ToString() + "出缺勤紀錄";
                        // row and date_row advance together once per day, so the label in column 1
                        // and the day's cell in column 2 stay on the same row.
                        int row = 2, col = 2, date_row = 2;

                        //寫入蹦頭
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + "   " + dr["Name"].ToString() + "   出勤表");

                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.Acsql acs1 = new DBAccess.Acsql();
                            DataTable wtable = new DataTable();
                            // This is the same per-day query as in tep1, but sorted by time
                            // instead of by punch type.
                            wtable = acs1.Accconnect(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                           + " and CHECKINOUT.CHECKTIME >= #" + starttime
                                           + "#    and CHECKINOUT.CHECKTIME <= #" + endtime
                                           + "# ) as b where USERID = " + dr["USERID"].ToString()
                                           + " and CHECKTIME >= #" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                           + "#and CHECKTIME <= #" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59#  order by CHECKTIME");
                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            // On a day without punches only row advances, and nothing is written
                            // to that day's cell.
                            if (CustomExtension.DtHasRows(wtable))
                            {
                                string str = "";
                                foreach (DataRow dr1 in wtable.Rows)
                                {
                                    if (dr1["CHECKTYPE"].ToString() == "I")
                                    {
                                        // An in-punch ends with "-" and an out-punch ends with a
                                        // line break. For example, I 08:00 and O 17:00 give
                                        // "08:00-17:00" followed by a new line. The query orders
                                        // by CHECKTIME, so each in-punch meets its own out-punch.
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "-";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "O")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "" + Environment.NewLine;
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "i")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "-";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "o")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "" + Environment.NewLine;
                                    }
                                }
                                // The whole day goes into one cell. A day that ends on an
                                // out-punch leaves a trailing line break, and one that ends on an
                                // in-punch ends with "-".
                                ET.Write(row, col, str);
                                row++;
                            }
                            else
                            { row++; }
                        }
                        // GetExcelFile and then Save close out this employee's workbook before the
                        // loop moves on.
                        ET.GetExcelFile();
                        ET.Save();
                    }
                }
                #endregion

                #region 群組
                else if (tf == TemplateFile.tep3)
                {
                    // All employees share one workbook named 出勤表. row2 is the column the current
                    // employee fills, starting at column 2 (B), while column 1 holds the date
                    // labels.
                    int row2 = 2;
                    ExcelTools ET = new ExcelTools(FilePath);
                    ET.SavePath = SavePath;
                    ET.SaveAsName = "出勤表";

                    foreach (DataRow dr in rtable.Rows)
                    {
                        // Each employee restarts at row 3, so the date labels in column 1 are
                        // rewritten with the same values for every employee.
                        int row_num = 3, date_row = 3;

                        //合併儲存格
                        ET.ws.get_Range("A1", "K1").MergeCells = true;
                        // The title row A1:K1 is merged, sized and written again for every
                        // employee with the same values each time. ColumnWidth 14 applies to
                        // columns A through K.
                        ET.ws.get_Range("A1", "K1").ColumnWidth = 14;
                        ET.ws.get_Range("A1", "K1").RowHeight = 50;
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + @"     出勤表");

                        DBAccess.Acsql acs1 = new DBAccess.Acsql();
                        DataTable wtable1 = new DataTable();
                        // Rows[0] of the department lookup is read without a row check. An Org
                        // with no DEPARTMENTS row throws here, and the method returns -1.
                        wtable1 = acs1.Accconnect("select * from DEPARTMENTS where DEPTID = " + Org);
                        string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                        // Row 2 of the employee's column gets the department name, badge number
                        // (USERNUM) and name on three lines.
                        ET.Write(2, row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());

                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.Acsql acs2 = new DBAccess.Acsql();
                            DataTable wtable2 = new DataTable();
                            // This is the same per-day query as the other layouts, sorted by
                            // CHECKTIME.
                            wtable2 = acs2.Accconnect(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                         + " and CHECKINOUT.CHECKTIME >= #" + starttime
                                         + "#    and CHECKINOUT.CHECKTIME <= #" + endtime
                                         + "# ) as b where USERID = " + dr["USERID"].ToString()
                                         + " and CHECKTIME >= #" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                         + "#and CHECKTIME <= #" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59#  order by CHECKTIME ");
                            // Here the day name goes on a second line under the month and day.
                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            if (CustomExtension.DtHasRows(wtable2))
                            {
                                string str = "";
                                foreach (DataRow dr1 in wtable2.Rows)
                                {
                                    // In-punches end with "|" and out-punches with "_", and the
                                    // markers are swapped for their final text when the cell is
                                    // written.
                                    if (dr1["CHECKTYPE"].ToString() == "I")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "|";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "O")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "_";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "i")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "|";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "o")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "_";
                                    }
                                }
                                // The markers become "-" and a line break. I 08:00, O 12:00, I
                                // 13:00 and O 17:00 build 08:00|12:00_13:00|17:00_, which is
                                // written as 08:00-12:00 and 13:00-17:00 on two lines followed by
                                // a trailing break.
                                ET.Write(row_num, row2, str.Replace("_", Environment.NewLine).Replace("|", "-"));
                                row_num++;
                            }
                            else
                            { row_num++; }
                        }
                        row_num++; 
                        date_row++;
                        // Moving to the next column puts the next employee beside this one. The
                        // row counters are reset at the top of the next pass.
                        row2++;
                    }

                    // The shared workbook is finished and saved once, after every employee has
                    // been written.
                    ET.GetExcelFile();
                    ET.Save();
                }
                #endregion

                #region 群組日輪
                else if (tf == TemplateFile.tep4)
                {
                    // Two employees share each band of rows. side picks the left half (columns A
                    // to G) or the right half (columns H to N), and band counts the bands.
                    int row = 2, row2 = 1;
                    // One workbook named 出勤表 holds every employee. In this layout row is a column
                    // index: 2 is the first punch column of the left half, and row + 7 = 9 of the
                    // right half. row2 is the header column, 1 on the left and row2 + 7 = 8 on the
                    // right.
                    ExcelTools ET = new ExcelTools(FilePath);
                    ET.SavePath = SavePath;
                    ET.SaveAsName = "出勤表";
                    // date_row and row_num are set again from band before each employee's days, so
                    // these starting values are not the ones used.
                    int side = 0, band = 0, date_row = 3, row_num = 3;

                    foreach (DataRow dr in rtable.Rows)
                    {
                        #region 班表
                        // The first employee of a band writes the band header on the left. Band 0
                        // uses fixed rows 2 and 3; band k starts at row 2 + k * (day_count + 4),
                        // the day_count + 4 rows that a band takes.
                        if (side == 0)
                        {
                            // Only the very first employee writes the title row A1:N1 and sets its
                            // column width and height. Later bands write just their own header and
                            // label rows.
                            if (band == 0)
                            {
                                //合併儲存格
                                ET.ws.get_Range("A1", "N1").MergeCells = true;
                                ET.ws.get_Range("A1", "N1").ColumnWidth = 10;
                                ET.ws.get_Range("A1", "N1").RowHeight = 50;
                                ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + @"     出勤表");

                                //合併儲存格
                                ET.ws.get_Range("A2", "G2").MergeCells = true;
                                ET.ws.get_Range("A2", "G2").RowHeight = 55;
                                // Row 3 under the left header labels the six punch columns B to G.
                                // These are the same columns that I, O, i and o fill below: B and
                                // C for I, D and E for O, F for i, and G for o.
                                ET.Write(3, 2, "上午");
                                ET.Write(3, 3, "上午");
                                ET.Write(3, 4, "下午");
                                ET.Write(3, 5, "下午");
                                ET.Write(3, 6, "20:00");
                                ET.Write(3, 7, "22:00");

                                // The department row is fetched again for every employee. An Org
                                // with no matching row throws on Rows[0] and ends in -1.
                                DBAccess.Acsql acs1 = new DBAccess.Acsql();
                                DataTable wtable1 = new DataTable();
                                wtable1 = acs1.Accconnect("select * from DEPARTMENTS where DEPTID = " + Org);
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                // (row, row2) is (2, 1), the left cell of the merged A2:G2 header.
                                ET.Write(row, row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                            else
                            {
                                //合併儲存格
                                ET.ws.get_Range("A" + (band * (day_count + 4) + 2).ToString(), "G" + (band * (day_count + 4) + 2).ToString()).MergeCells = true;
                                // For band k the left header sits at row 2 + k * (day_count + 4).
                                // With day_count 2 (three days), band 1 uses row 8 for the header
                                // and row 9 for the labels. Band 0 had header 2, labels 3 and days
                                // 4 to 6, leaving row 7 blank.
                                ET.ws.get_Range("A" + (band * (day_count + 4) + 2).ToString(), "G" + (band * (day_count + 4) + 2).ToString()).RowHeight = 55;
                                ET.Write(band * (day_count + 4) + 3, 2, "上午");
                                ET.Write(band * (day_count + 4) + 3, 3, "上午");
                                ET.Write(band * (day_count + 4) + 3, 4, "下午");
                                ET.Write(band * (day_count + 4) + 3, 5, "下午");
                                ET.Write(band * (day_count + 4) + 3, 6, "20:00");
                                ET.Write(band * (day_count + 4) + 3, 7, "22:00");

                                DBAccess.Acsql acs1 = new DBAccess.Acsql();
                                DataTable wtable1 = new DataTable();
                                wtable1 = acs1.Accconnect("select * from DEPARTMENTS where DEPTID = " + Org);
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                // 2 + k * (day_count + 4) is the same row as the merged header.
                                ET.Write(2 + band * (day_count + 4), row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                        }

                        // The second employee of a band writes the same header into the right
                        // half, H to N, with labels in columns 9 to 14 and the header text at
                        // column row2 + 7 = 8.
                        if (side == 1)
                        {
                            if (band == 0)
                            {
                                //合併儲存格
                                ET.ws.get_Range("H2", "N2").MergeCells = true;
                                ET.ws.get_Range("H2", "N2").RowHeight = 55;
                                ET.Write(3, 9, "上午");
                                ET.Write(3, 10, "上午");
                                ET.Write(3, 11, "下午");
                                ET.Write(3, 12, "下午");
                                ET.Write(3, 13, "20:00");
                                ET.Write(3, 14, "22:00");

                                DBAccess.Acsql acs1 = new DBAccess.Acsql();
                                DataTable wtable1 = new DataTable();
                                wtable1 = acs1.Accconnect("select * from DEPARTMENTS where DEPTID = " + Org);
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(2, row2 + 7, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                            else
                            {
                                //合併儲存格
                                ET.ws.get_Range("H" + (band * (day_count + 4) + 2).ToString(), "N" + (band * (day_count + 4) + 2).ToString()).MergeCells = true;
                                ET.ws.get_Range("H" + (band * (day_count + 4) + 2).ToString(), "N" + (band * (day_count + 4) + 2).ToString()).RowHeight = 55;
                                ET.Write(band * (day_count + 4) + 3, 9, "上午");
                                ET.Write(band * (day_count + 4) + 3, 10, "上午");
                                ET.Write(band * (day_count + 4) + 3, 11, "下午");
                                ET.Write(band * (day_count + 4) + 3, 12, "下午");
                                ET.Write(band * (day_count + 4) + 3, 13, "20:00");
                                ET.Write(band * (day_count + 4) + 3, 14, "22:00");

                                DBAccess.Acsql acs1 = new DBAccess.Acsql();
                                DataTable wtable1 = new DataTable();
                                wtable1 = acs1.Accconnect("select * from DEPARTMENTS where DEPTID = " + Org);
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(2 + band * (day_count + 4), row2 + 7, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                        }
                        #endregion

                        // Day rows start two below the band's header: row 4 for band 0, and 4 +
                        // band * (day_count + 4) after that. The else formula would also give 4
                        // for band 0.
                        if (band == 0)
                        {
                            date_row = 4;
                            row_num = 4;
                        }
                        else
                        {
                            date_row = 4 + band * (day_count + 4);
                            row_num = 4 + band * (day_count + 4);
                        }

                        // Both halves of a band use the same day rows, so the left and right
                        // employees' days line up row for row.
                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.Acsql acs2 = new DBAccess.Acsql();
                            DataTable wtable2 = new DataTable();
                            // This is the same per-day query and CHECKTIME order as the other
                            // layouts, limited to this employee.
                            wtable2 = acs2.Accconnect(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                         + " and CHECKINOUT.CHECKTIME >= #" + starttime
                                         + "#    and CHECKINOUT.CHECKTIME <= #" + endtime
                                         + "# ) as b where USERID = " + dr["USERID"].ToString()
                                         + " and CHECKTIME >= #" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                         + "#and CHECKTIME <= #" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59#  order by CHECKTIME ");

                            if (side == 0)
                            {
                                // On the left half the date label goes in column 1, and I, O, i
                                // and o go to columns 2-3, 4-5, 6 and 7, since row is 2.
                                ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                                if (CustomExtension.DtHasRows(wtable2))
                                {
                                    foreach (DataRow dr1 in wtable2.Rows)
                                    {
                                        if (dr1["CHECKTYPE"].ToString() == "I")
                                        {
                                            ET.Write(row_num, row, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "O")
                                        {
                                            ET.Write(row_num, row + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "i")
                                        {
                                            ET.Write(row_num, row + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "o")
                                        {
                                            ET.Write(row_num, row + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                    }
                                }
                            }
                            if (side == 1)
                            {
                                // On the right half the date label goes in column 8 and the
                                // punches in columns 9 to 14, seven columns to the right of their
                                // left-half counterparts.
                                ET.Write(date_row, 8, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                                if (CustomExtension.DtHasRows(wtable2))
                                {
                                    foreach (DataRow dr1 in wtable2.Rows)
                                    {
                                        if (dr1["CHECKTYPE"].ToString() == "I")
                                        {
                                            ET.Write(row_num, row + 7, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 7 + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "O")
                                        {
                                            ET.Write(row_num, row + 7 + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 7 + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "i")
                                        {
                                            ET.Write(row_num, row + 7 + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "o")
                                        {
                                            ET.Write(row_num, row + 7 + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                    }
                                }
                            }
                            // Both counters advance even on a day with no punches.
                            date_row++;
                            row_num++;
                        }
                        // After the right-hand employee, side is set to -1 so the increment
                        // below returns it to 0, and the band count advances. After a left-hand
                        // employee, side simply becomes 1.
                        if (side != 0)
                        {
                            side = -1;
                            band++;
                        }
                        
                        // With three employees, the first fills the left of band 0, the second the
                        // right of band 0, and the third the left of band 1, leaving band 1's
                        // right half empty.
                        side++;
                    }
                    // The shared workbook is finished and saved once, after the last employee.
                    ET.GetExcelFile();
                    ET.Save();
                }
                #endregion
            }
            catch
            {
                // Any exception anywhere above lands here, and the caller sees -1 instead of the
                // employee count.
                num = -1;
            }
            return num;
        }

        /// <summary>
        /// 匯出excel
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="Org"></param>
        /// <param name="User"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="FilePath"></param>
        /// <param name="SavePath"></param>
        /// <returns></returns>
        public static Int32 MsExportFile(TemplateFile tf, string Org, string User, string starttime, string endtime, string FilePath, string SavePath)
        {
            // Produces the same four layouts with the same cell positions as ExportFile, but every
            // query here goes through MsSql regardless of UsingDataBase, and the time bounds are
            // passed through CONVERT(DateTime, '...').
            Int32 num = 0;
            Org = SqlNumber(Org);
            User = SqlNumber(User);
            starttime = SqlDate(starttime);
            // The cleaned times are both parsed below and pasted into the SQL Server literals.
            endtime = SqlDate(endtime);
            try
            {
                #region 基本

                string StartTime_st = starttime;
                // Parsing follows ExportFile exactly, so the same text shape is required and any
                // mismatch returns -1.
                DateTime StartTime_dt = new DateTime(CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[0]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[1]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[0].Split('/')[2]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[0]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[1]),
                                                      CustomExtension.ToInt32(StartTime_st.Split(' ')[1].Split(':')[2]), 0).Date;

                string EndTime_st = endtime;
                DateTime EndTime_dt = new DateTime(CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[0]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[1]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[0].Split('/')[2]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[0]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[1]),
                                                     CustomExtension.ToInt32(EndTime_st.Split(' ')[1].Split(':')[2]), 0);


                TimeSpan ControlTime = EndTime_dt - StartTime_dt;
                // day_count is the number of whole days, truncated, from the start's midnight to
                // the end, and each day loop runs one more time than that.
                int day_count = (int)ControlTime.TotalDays;

                //取得員工名單
                DataTable rtable = new DataTable();
                // Here MsSql is created empty and the query is run by GetData, with the result
                // read from Dt afterwards.
                DBAccess.MsSql ms = new DBAccess.MsSql();
                // The employee list keeps the bracketed [DEPARTMENTS] name, which SQL Server also
                // accepts, and the grouping leaves one row per employee with punches in the
                // period.
                ms.GetData(@"select 
Name,USERID,USERNUM from  (select USERINFO.Name,
USERINFO.Badgenumber as USERNUM, 
CHECKINOUT.*  from CHECKINOUT  
inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID 
where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " ) " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")" +
                           @" and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime +
                            "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime +
                            "') ) as b group by  Name,USERID,USERNUM ");

                rtable = ms.Dt;
                // The count is fixed before any sheet is written, exactly as in the Access
                // version.
                num = rtable.Rows.Count;

                #endregion

                #region 月份
                if (tf == TemplateFile.tep1)
                {
                    //開啟excel

                    foreach (DataRow dr in rtable.Rows)
                    {
                        // In the tep1 layout every employee gets a separate copy of the template,
                        // saved under the employee's Name followed by 出缺勤紀錄.
                        ExcelTools ET = new ExcelTools(FilePath);
                        ET.SavePath = SavePath;
                        ET.SaveAsName = dr["Name"].ToString() + "出缺勤紀錄";
                        int row = 4, col = 2, date_row = 4;

                        //寫入蹦頭
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + "   " + dr["Name"].ToString() + "   出勤表");


                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.MsSql ms1 = new DBAccess.MsSql();
                            // The day window compares CHECKTIME with CONVERT(DateTime, ...) of the
                            // same ToDateTime text pieces that the Access version uses, so that
                            // text must be convertible by SQL Server. Rows are sorted by punch
                            // type.
                            ms1.GetData(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                            + @" and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime
                                            + "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime
                                            + "') ) as b where USERID = " + dr["USERID"].ToString()
                                            + " and CHECKTIME >= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                            + "')and CHECKTIME <= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59') order by CHECKTYPE");

                            DataTable wtable = new DataTable();
                            // The query result is read from Dt only after GetData has run.
                            wtable = ms1.Dt;
                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            foreach (DataRow dr1 in wtable.Rows)
                            {
                                if (dr1["CHECKTYPE"].ToString() == "I")
                                {

                                    ET.Write(row, col, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                    ET.Write(row, col + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "O")
                                {
                                    ET.Write(row, col + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                    ET.Write(row, col + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "i")
                                {
                                    ET.Write(row, col + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }
                                if (dr1["CHECKTYPE"].ToString() == "o")
                                {
                                    ET.Write(row, col + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                }

                            }
                            // row moves on once per day whether or not the day had punches.
                            row++;
                        }
                        // GetExcelFile and then Save finish this employee's copy.
                        ET.GetExcelFile();
                        ET.Save();

                    }
                }
                #endregion

                #region 週期
                else if (tf == TemplateFile.tep2)
                {
                    foreach (DataRow dr in rtable.Rows)
                    {
                        // In the tep2 layout each day takes one cell in column 2, starting at row
                        // 2, with its label in column 1.
                        ExcelTools ET = new ExcelTools(FilePath);
                        ET.SavePath = SavePath;
                        ET.SaveAsName = dr["Name"].ToString() + "出缺勤紀錄";
                        int row = 2, col = 2, date_row = 2;

                        //寫入蹦頭
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + "   " + dr["Name"].ToString() + "   出勤表");

                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.MsSql ms1 = new DBAccess.MsSql();
                            // The per-day query here is sorted by CHECKTIME.
                            ms1.GetData(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                            + @" and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime
                                            + "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime
                                            + "') ) as b where USERID = " + dr["USERID"].ToString()
                                            + " and CHECKTIME >= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                            + "')and CHECKTIME <= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59')  order by CHECKTIME");

                            DataTable wtable = new DataTable();
                            wtable = ms1.Dt;
                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            if (CustomExtension.DtHasRows(wtable))
                            {
                                string str = "";
                                foreach (DataRow dr1 in wtable.Rows)
                                {
                                    if (dr1["CHECKTYPE"].ToString() == "I")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "-";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "O")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "" + Environment.NewLine;
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "i")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "-";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "o")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "" + Environment.NewLine;
                                    }
                                }
                                // The whole day's text goes into one cell, and the row advances
                                // whether or not anything was written.
                                ET.Write(row, col, str);
                                row++;
                            }
                            else
                            { row++; }
                        }
                        ET.GetExcelFile();
                        ET.Save();
                    }
                }
                #endregion

                #region 群組
                else if (tf == TemplateFile.tep3)
                {
                    int row2 = 2;
                    // The tep3 layout uses one shared workbook with one column per employee,
                    // starting at column B.
                    ExcelTools ET = new ExcelTools(FilePath);
                    ET.SavePath = SavePath;
                    ET.SaveAsName = "出勤表";

                    foreach (DataRow dr in rtable.Rows)
                    {
                        int row_num = 3, date_row = 3;

                        //合併儲存格
                        ET.ws.get_Range("A1", "K1").MergeCells = true;
                        ET.ws.get_Range("A1", "K1").ColumnWidth = 14;
                        ET.ws.get_Range("A1", "K1").RowHeight = 50;
                        ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + @"     出勤表");

                        DBAccess.MsSql ms1 = new DBAccess.MsSql();
                        // The department lookup runs for every employee. Rows[0] on an empty
                        // result throws, and the method returns -1.
                        ms1.GetData("select * from DEPARTMENTS where DEPTID = " + Org);
                        DataTable wtable1 = ms1.Dt;
                        string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                        // The employee's column header in row 2 holds the department name, badge
                        // number and name on three lines.
                        ET.Write(2, row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());

                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.MsSql ms2 = new DBAccess.MsSql();
                            // This is the same per-day query as in the other layouts, in time
                            // order.
                            ms2.GetData(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                        + @" and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime
                                        + "')   and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime
                                        + "') ) as b where USERID = " + dr["USERID"].ToString()
                                        + " and CHECKTIME >=CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                        + "')and CHECKTIME <= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59')  order by CHECKTIME ");
                            DataTable wtable2 = new DataTable();
                            wtable2 = ms2.Dt;

                            ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                            date_row++;
                            if (CustomExtension.DtHasRows(wtable2))
                            {
                                string str = "";
                                foreach (DataRow dr1 in wtable2.Rows)
                                {
                                    if (dr1["CHECKTYPE"].ToString() == "I")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "|";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "O")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "_";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "i")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "|";
                                    }
                                    if (dr1["CHECKTYPE"].ToString() == "o")
                                    {
                                        str += CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5) + "_";
                                    }
                                }
                                // The "|" and "_" markers become "-" and line breaks, so each
                                // in-out pair ends up on its own line.
                                ET.Write(row_num, row2, str.Replace("_", Environment.NewLine).Replace("|", "-"));
                                row_num++;
                            }
                            else
                            { row_num++; }
                        }
                        row_num++;
                        date_row++;
                        // The next employee moves one column to the right, and the row counters
                        // restart at 3.
                        row2++;
                    }

                    // The shared workbook is saved once at the end.
                    ET.GetExcelFile();
                    ET.Save();
                }
                #endregion

                #region 群組日輪
                else if (tf == TemplateFile.tep4)
                {
                    // row is the left punch-column base (2) and row2 the left header column (1).
                    // The right half adds 7 to both.
                    int row = 2, row2 = 1;
                    ExcelTools ET = new ExcelTools(FilePath);
                    ET.SavePath = SavePath;
                    ET.SaveAsName = "出勤表";
                    int side = 0, band = 0, date_row = 3, row_num = 3;

                    foreach (DataRow dr in rtable.Rows)
                    {
                        #region 班表

                        // This is the same band layout as ExportFile's tep4: band k's header at
                        // row 2 + k * (day_count + 4), its labels one row below, and its days
                        // starting two rows below.
                        if (side == 0)
                        {
                            if (band == 0)
                            {
                                //合併儲存格
                                ET.ws.get_Range("A1", "N1").MergeCells = true;
                                ET.ws.get_Range("A1", "N1").ColumnWidth = 10;
                                ET.ws.get_Range("A1", "N1").RowHeight = 50;
                                ET.Write(1, 1, starttime.Substring(0, 10) + " - " + endtime.Substring(0, 10) + @"     出勤表");

                                //合併儲存格
                                ET.ws.get_Range("A2", "G2").MergeCells = true;
                                ET.ws.get_Range("A2", "G2").RowHeight = 55;
                                ET.Write(3, 2, "上午");
                                ET.Write(3, 3, "上午");
                                ET.Write(3, 4, "下午");
                                ET.Write(3, 5, "下午");
                                ET.Write(3, 6, "20:00");
                                ET.Write(3, 7, "22:00");
                                // The department row is looked up for every employee, and an empty
                                // result throws into the catch.
                                DBAccess.MsSql ms1 = new DBAccess.MsSql();
                                ms1.GetData("select * from DEPARTMENTS where DEPTID = " + Org);
                                DataTable wtable1 = ms1.Dt;
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(row, row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                            else
                            {
                                //合併儲存格
                                ET.ws.get_Range("A" + (band * (day_count + 4) + 2).ToString(), "G" + (band * (day_count + 4) + 2).ToString()).MergeCells = true;
                                ET.ws.get_Range("A" + (band * (day_count + 4) + 2).ToString(), "G" + (band * (day_count + 4) + 2).ToString()).RowHeight = 55;
                                ET.Write(band * (day_count + 4) + 3, 2, "上午");
                                ET.Write(band * (day_count + 4) + 3, 3, "上午");
                                ET.Write(band * (day_count + 4) + 3, 4, "下午");
                                ET.Write(band * (day_count + 4) + 3, 5, "下午");
                                ET.Write(band * (day_count + 4) + 3, 6, "20:00");
                                ET.Write(band * (day_count + 4) + 3, 7, "22:00");

                                DBAccess.MsSql ms1 = new DBAccess.MsSql();
                                ms1.GetData("select * from DEPARTMENTS where DEPTID = " + Org);
                                DataTable wtable1 = ms1.Dt;
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(2 + band * (day_count + 4), row2, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                        }

                        if (side == 1)
                        {
                            if (band == 0)
                            {
                                //合併儲存格
                                ET.ws.get_Range("H2", "N2").MergeCells = true;
                                ET.ws.get_Range("H2", "N2").RowHeight = 55;
                                ET.Write(3, 9, "上午");
                                ET.Write(3, 10, "上午");
                                ET.Write(3, 11, "下午");
                                ET.Write(3, 12, "下午");
                                ET.Write(3, 13, "20:00");
                                ET.Write(3, 14, "22:00");

                                DBAccess.MsSql ms1 = new DBAccess.MsSql();
                                ms1.GetData("select * from DEPARTMENTS where DEPTID = " + Org);
                                DataTable wtable1 = ms1.Dt;
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(2, row2 + 7, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                            else
                            {
                                //合併儲存格
                                ET.ws.get_Range("H" + (band * (day_count + 4) + 2).ToString(), "N" + (band * (day_count + 4) + 2).ToString()).MergeCells = true;
                                ET.ws.get_Range("H" + (band * (day_count + 4) + 2).ToString(), "N" + (band * (day_count + 4) + 2).ToString()).RowHeight = 55;
                                ET.Write(band * (day_count + 4) + 3, 9, "上午");
                                ET.Write(band * (day_count + 4) + 3, 10, "上午");
                                ET.Write(band * (day_count + 4) + 3, 11, "下午");
                                ET.Write(band * (day_count + 4) + 3, 12, "下午");
                                ET.Write(band * (day_count + 4) + 3, 13, "20:00");
                                ET.Write(band * (day_count + 4) + 3, 14, "22:00");

                                DBAccess.MsSql ms1 = new DBAccess.MsSql();
                                ms1.GetData("select * from DEPARTMENTS where DEPTID = " + Org);
                                DataTable wtable1 = ms1.Dt;
                                string Depname = wtable1.Rows[0]["DEPTNAME"].ToString();
                                ET.Write(2 + band * (day_count + 4), row2 + 7, Depname + Environment.NewLine + dr["USERNUM"].ToString() + Environment.NewLine + dr["Name"].ToString());
                            }
                        }
                        #endregion

                        // The first day row of the band comes from the same formula used for its
                        // header, offset by two rows.
                        if (band == 0)
                        {
                            date_row = 4;
                            row_num = 4;
                        }
                        else
                        {
                            date_row = 4 + band * (day_count + 4);
                            row_num = 4 + band * (day_count + 4);
                        }

                        for (int i = 0; i < day_count + 1; i++)
                        {
                            DateTime newdate = StartTime_dt.AddDays(i);
                            DBAccess.MsSql ms2 = new DBAccess.MsSql();
                            ms2.GetData(@"select * from  (select USERINFO.Name, CHECKINOUT.*  from CHECKINOUT  inner join USERINFO on CHECKINOUT.USERID=USERINFO.USERID where CHECKINOUT.USERID in( select  USERID  from  USERINFO where  DEFAULTDEPTID in (SELECT  DEPTID FROM [DEPARTMENTS] WHERE  DEPTID = " + Org + " )   " + (User == "" ? " " : " and CHECKINOUT.USERID = " + User) + ")"
                                         + @" and CHECKINOUT.CHECKTIME >= CONVERT(DateTime,'" + starttime
                                         + "')    and CHECKINOUT.CHECKTIME <= CONVERT(DateTime,'" + endtime
                                         + "') ) as b where USERID = " + dr["USERID"].ToString()
                                         + " and CHECKTIME >= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 15)
                                         + "')and CHECKTIME <= CONVERT(DateTime,'" + CustomExtension.ToDateTime(newdate).Substring(0, 10) + " 23:59:59') order by CHECKTIME ");
                            DataTable wtable2 = new DataTable();
                            wtable2 = ms2.Dt;

                            // The left half writes the label to column 1 and the punches to
                            // columns 2 through 7.
                            if (side == 0)
                            {
                                ET.Write(date_row, 1, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                                if (CustomExtension.DtHasRows(wtable2))
                                {
                                    foreach (DataRow dr1 in wtable2.Rows)
                                    {
                                        if (dr1["CHECKTYPE"].ToString() == "I")
                                        {
                                            ET.Write(row_num, row, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "O")
                                        {
                                            ET.Write(row_num, row + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "i")
                                        {
                                            ET.Write(row_num, row + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "o")
                                        {
                                            ET.Write(row_num, row + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                    }
                                }
                            }
                            // The right half writes the label to column 8 and the punches to
                            // columns 9 through 14.
                            if (side == 1)
                            {
                                ET.Write(date_row, 8, newdate.Date.ToString("MM/dd") + Environment.NewLine + Week(newdate.DayOfWeek.ToString()));
                                if (CustomExtension.DtHasRows(wtable2))
                                {
                                    foreach (DataRow dr1 in wtable2.Rows)
                                    {
                                        if (dr1["CHECKTYPE"].ToString() == "I")
                                        {
                                            ET.Write(row_num, row + 7, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 7 + 1, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "O")
                                        {
                                            ET.Write(row_num, row + 7 + 2, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                            ET.Write(row_num, row + 7 + 3, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "i")
                                        {
                                            ET.Write(row_num, row + 7 + 4, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                        if (dr1["CHECKTYPE"].ToString() == "o")
                                        {
                                            ET.Write(row_num, row + 7 + 5, CustomExtension.ToDateTime(DateTime.Parse(dr1["CHECKTIME"].ToString())).Split(' ')[1].Substring(0, 5));
                                        }
                                    }
                                }
                            }
                            date_row++;
                            row_num++;
                        }
                        // This is the same toggle as in ExportFile: after a right-hand employee,
                        // side drops to -1 and then back to 0, and band advances.
                        if (side != 0)
                        {
                            side = -1;
                            band++;
                        }

                        side++;
                    }
                    ET.GetExcelFile();
                    ET.Save();
                }
                #endregion
            }
            catch
            {
                // Any failure in the block reports -1 instead of the count.
                num = -1;
            }
            return num;
        }

        /// <summary>
        /// 星期轉換
        /// </summary>
        /// <param name="wk"></param>
        /// <returns></returns>
        public static string Week(string wk)
        {
            // Any text that is not one of the seven English day names returns an empty string, so
            // a caller gets no day name instead of an error.
            string week = "";
            // The switch matches exact English names, which DayOfWeek.ToString() produces whatever
            // the current culture is. Matching is case-sensitive, so "monday" gives an empty
            // string.
            switch (wk)
            {
                case "Sunday":
                    week = "星期日";
                    break;
                case "Monday":
                    week = "星期一";
                    break;
                case "Tuesday":
                    week = "星期二";
                    break;
                case "Wednesday":
                    week = "星期三";
                    break;
                case "Thursday":
                    week = "星期四";
                    break;
                case "Friday":
                    week = "星期五";
                    break;
                case "Saturday":
                    week = "星期六";
                    break;
            }
            return week;
        }

        /// <summary>
        /// 過濾數字參數
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // null and empty pass through unchanged. The queries rely on an unchanged empty User
            // to drop the user condition.
            if (string.IsNullOrEmpty(value))
                return value;
            long number;
            // long.TryParse with its default style accepts a leading sign and surrounding spaces,
            // and a parsed value is written back in canonical form. " 042 " becomes "42" and "-3"
            // stays "-3", while "12a" or a value beyond the long range becomes "0".
            return long.TryParse(value.Trim(), out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// 過濾日期參數
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlDate(string value)
        {
            // null and empty are returned as they are.
            if (string.IsNullOrEmpty(value))
                return value;
            // Only ' and # are removed, and the rest of the text, including its layout, is kept.
            // The date shape that ExportFile parses must therefore already be right. For example,
            // 08:00'# becomes 08:00.
            return value.Replace("'", "").Replace("#", "");
        }

        /// <summary>
        /// Builds an empty table of ten string columns, including the USERID, CHECKTIME, CHECKTYPE,
        /// VERIFYCODE and SENSORID names that the queries read from CHECKINOUT, plus Name. No rows
        /// are added.
        /// </summary>
        private static DataTable CreateNewTb()
        {
            DataTable _Table = new DataTable();
            DataColumn _USERID = new DataColumn("USERID", typeof(string));
            DataColumn _CHECKTIME = new DataColumn("CHECKTIME", typeof(string));
            DataColumn _CHECKTYPE = new DataColumn("CHECKTYPE", typeof(string));
            DataColumn _VERIFYCODE = new DataColumn("VERIFYCODE", typeof(string));
            DataColumn _SENSORID = new DataColumn("SENSORID", typeof(string));
            DataColumn _Memoinfo = new DataColumn("Memoinfo", typeof(string));
            DataColumn _WorkCode = new DataColumn("WorkCode", typeof(string));
            DataColumn _sn = new DataColumn("sn", typeof(string));
            DataColumn _UserExtFmt = new DataColumn("UserExtFmt", typeof(string));
            DataColumn _Name = new DataColumn("Name", typeof(string));
            // Columns are added in declaration order, which fixes their index positions in the
            // table.
            _Table.Columns.Add(_USERID);
            _Table.Columns.Add(_CHECKTIME);
            _Table.Columns.Add(_CHECKTYPE);
            _Table.Columns.Add(_VERIFYCODE);
            _Table.Columns.Add(_SENSORID);
            _Table.Columns.Add(_Memoinfo);
            _Table.Columns.Add(_WorkCode);
            _Table.Columns.Add(_sn);
            _Table.Columns.Add(_UserExtFmt);
            _Table.Columns.Add(_Name);
            return _Table;
        }

        /// <summary>
        /// Holds one record as ten strings whose names match CreateNewTb's columns one for one.
        /// </summary>
        private struct DataTb
        {
            public string USERID;
            public string CHECKTIME;
            public string CHECKTYPE;
            public string VERIFYCODE;
            public string SENSORID;
            public string Memoinfo;
            public string WorkCode;
            public string sn;
            public string UserExtFmt;
            public string Name;
        }
    }
}
