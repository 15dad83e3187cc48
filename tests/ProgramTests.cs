/*
 * Tests contact-name lookup in process, and tests the sync end to end by running the built program
 * twice against temporary SQLite databases made from schema.sql plus per-test inserts.
 */
using System;
using System.Diagnostics;
using System.IO;
using Dapper;
using HH.Project.Data;
using Microsoft.Data.Sqlite;
using Ralrolix.GetLastWeekTrace;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Each call makes a fresh temp-file database; the schema script and the extra SQL run as one
    /// batch sharing the same parameters.
    /// </summary>
    private static string NewDatabase(string sql, object values = null)
    {
        var connectionString = $"Data Source={Path.GetTempFileName()}";
        using (var connection = new SqliteConnection(connectionString))
        {
            connection.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + sql, values);
        }
        return connectionString;
    }

    private const string Contacts = "INSERT INTO CUS_Contacts VALUES (3, 'A'), (7, 'B');";

    [Fact]
    public void ContactIdsBecomeNames()
    {
        // This is a static field, so it redirects every default-constructed SqlSugarContext in
        // this test process from here on.
        SqlSugarContext.ConnectionString = NewDatabase(Contacts);
        // The test expects full-width and ASCII commas to both separate ids, 9 to be dropped for
        // lacking a contact, and names to be joined with the ideographic comma.
        Assert.Equal("A、B", Program.getContactsNameStr("3，7,9"));
        Assert.Throws<FormatException>(() => Program.getContactsNameStr(""));
    }

    [Fact]
    public void SyncCopiesLastWeekOnce()
    {
        var system = NewDatabase(Contacts);
        // Row 1 dates from seven days ago, always inside last week's window; row 2 is today, past
        // nextMonday, so only row 1 qualifies.
        var cloud = NewDatabase("INSERT INTO LastWeeklyPlanListModel (id, date, visitor) VALUES (1, @lastWeek, '3，7'), (2, @today, '3');",
            new { lastWeek = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd"), today = DateTime.Now.ToString("yyyy-MM-dd") });
        // The second run must find id 1 already present and insert nothing.
        for (var run = 0; run < 2; run++)
        {
            var start = new ProcessStartInfo("dotnet", "Ralrolix.GetLastWeekTrace.dll") { WorkingDirectory = AppContext.BaseDirectory };
            // The child process reads these into SqlSugarContext's static connection strings.
            start.Environment["HH_DB"] = system;
            start.Environment["PRODUCT_CLOUD_DB"] = cloud;
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
        using (var connection = new SqliteConnection(system))
        {
            // Exactly one row is expected, with visitor ids 3 and 7 turned into names.
            Assert.Equal(new[] { "1 A、B" }, connection.Query<string>("SELECT id || ' ' || visitor FROM LastWeeklyPlanListModel"));
        }
    }
}
