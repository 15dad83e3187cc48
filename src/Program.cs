/*
 * Runs a one-shot console sync: Main writes a timestamped start entry to the console and the log,
 * runs the sync routine, logs the end and exits with code 0. getContactsNameStr turns a
 * comma-separated list of contact ids into one joined name string. The nested classes are plain
 * property bags for weekly plan, leave and date-type rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HH.Project.Data;
using HH.Project.Utils.Date;
using HH.Project.Dtos.世达;
using System.Linq.Expressions;
using HH.Project.Utils.Log;

namespace Ralrolix.GetLastWeekTrace
{
    partial class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步开始");

            SyncDataFromProductCloud();
            

            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步结束");
            Console.WriteLine("同步完成");
            // Exiting explicitly ends the process with status 0 once the end entry has been
            // written.
            Environment.Exit(0);
        }

        /// <summary>
        /// Opens its own database context on each call and disposes it when the method returns.
        /// </summary>
        public static string getContactsNameStr(string idContactsStr)
        {
            var context = new SqlSugarContext();
            using (var db = context.DbContext)
            {
                // Full-width commas become ASCII ones first so both separators split, e.g. "3，5,7"
                // gives ["3","5","7"].
                var list = idContactsStr.Replace("，", ",").Split(',');
                var tempList = new List<string>();
                foreach (var t in list)
                {
                    // decimal.Parse throws on any piece that is not a number, such as the empty
                    // piece a trailing comma leaves.
                    var id = decimal.Parse(t);
                    var name = db.Queryable<CUS_Contacts>().First(w => w.Id == id)?.Name ?? "";
                    // Ids with no matching contact, or a contact with an empty name, yield "" and
                    // are dropped, so the result can be shorter than the id list or empty.
                    if (name != "")
                    {
                        tempList.Add(name);
                    }
                }
                // Names are joined with "、", e.g. two names A and B give "A、B".
                return string.Join("、", tempList);
            }
        }

        /// <summary>
        /// Row shape for a weekly plan export; the Monday and Sunday dates are strings, while
        /// createDate stays a DateTime.
        /// </summary>
        public class WeeklyPlanExportModel
        {
            public decimal id { get; set; }
            public decimal idCreater { get; set; }
            public string number { get; set; }
            public string mondayDate { get; set; }
            public string sundayDate { get; set; }
            public DateTime createDate { get; set; }
            public string name { get; set; }
            public string position { get; set; }
            public string dept { get; set; }
            public decimal buId { get; set; }

            public string monthPD { get; set; }
            public string YTDPD { get; set; }
            public string YTDRate { get; set; }
            public string monthPlan { get; set; }
            public string monthRate { get; set; }
        }
        class dateTypeModel
        {
            public string date { get; set; }
            public decimal type { get; set; }
        }
        public class leaveModel
        {
            public DateTime date { get; set; }
            public string type { get; set; }
            public string reason { get; set; }
        }
        /// <summary>
        /// Row shape for one plan entry, holding customer, city and BU ids next to forecast and
        /// actual order amounts.
        /// </summary>
        public class LastWeeklyPlanListModel
        {
            public decimal id { get; set; }
            public string planType { get; set; }
            public string date { get; set; }
            public string time { get; set; }
            public string city { get; set; }
            public decimal buId { get; set; }
            public decimal idCustomer { get; set; }
            public string visitor { get; set; }
            public string visitingStage { get; set; }
            public decimal orderForecast { get; set; }
            public decimal orderAmount { get; set; }
            public string plannedDeviation { get; set; }
            public string workSummary { get; set; }
            public string specialMemo { get; set; }
            public decimal idCity { get; set; }
        }
    }

}
