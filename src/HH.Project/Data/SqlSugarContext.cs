/*
 * Builds database clients from a connection string chosen per instance; by default this is a
 * static string read from an environment variable, with a local file as fallback.
 */
using System;
using SqlSugar;

namespace HH.Project.Data
{
    public class SqlSugarContext
    {
        public static string ConnectionString = Environment.GetEnvironmentVariable("HH_DB") ?? "Data Source=HH.db";
        public static string ProductCloudConnectionString = Environment.GetEnvironmentVariable("PRODUCT_CLOUD_DB") ?? "Data Source=ProductCloud.db";
        private readonly string connectionString;

        /// <summary>
        /// This reads the static field when the object is built, so assigning ConnectionString
        /// later affects only contexts created afterwards.
        /// </summary>
        public SqlSugarContext() : this(ConnectionString)
        {
        }

        public SqlSugarContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Each read creates a new client, so every access needs its own using block.
        /// </summary>
        public SqlSugarClient DbContext => new SqlSugarClient(new ConnectionConfig { ConnectionString = connectionString });
    }
}
