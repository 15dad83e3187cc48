/*
 * Copies last week's weekly plan rows from the product-cloud database into the local one, skipping
 * ids already present and replacing visitor contact ids with names.
 */
using System;
using System.Linq;
using HH.Project.Data;
using HH.Project.Utils.Date;

namespace Ralrolix.GetLastWeekTrace
{
    partial class Program
    {
        static void SyncDataFromProductCloud()
        {
            // Monday of the previous week: on a Wednesday, (3+6)%7 gives 2, so this is nine days
            // back; nextMonday is the exclusive end.
            var monday = DateHelper.GetMondayDate(DateTime.Now).AddDays(-7);
            var nextMonday = monday.AddDays(7);
            using (var cloud = new SqlSugarContext(SqlSugarContext.ProductCloudConnectionString).DbContext)
            using (var db = new SqlSugarContext().DbContext)
            {
                // Ids already stored locally, so a rerun inserts nothing twice.
                var ids = db.Queryable<LastWeeklyPlanListModel>().ToList().Select(s => s.id).ToList();
                var list = cloud.Queryable<LastWeeklyPlanListModel>().Where(w => Convert.ToDateTime(w.date) >= monday && Convert.ToDateTime(w.date) < nextMonday && !ids.Contains(w.id)).ToList();
                // This runs before the insert, so a visitor value that makes getContactsNameStr
                // throw stops the whole batch.
                list.ForEach(f => f.visitor = getContactsNameStr(f.visitor));
                db.Insertable(list).ExecuteCommand();
            }
        }
    }
}
