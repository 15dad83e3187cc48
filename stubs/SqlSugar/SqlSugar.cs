// Stand-in for the SqlSugar ORM, which no registry here serves: only the members this program calls, on SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Dapper;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
    }

    public class SqlSugarClient : IDisposable
    {
        private readonly SqliteConnection connection;

        public SqlSugarClient(ConnectionConfig config)
        {
            connection = new SqliteConnection(config.ConnectionString);
        }

        // The table's rows are read at once; the expressions then filter them in memory.
        public SugarQueryable<T> Queryable<T>() => new SugarQueryable<T> { Rows = connection.Query<T>($"SELECT * FROM {typeof(T).Name}").ToList() };

        public SugarInsertable<T> Insertable<T>(List<T> rows) => new SugarInsertable<T> { Connection = connection, Rows = rows };

        public void Dispose() => connection.Dispose();
    }

    public class SugarQueryable<T>
    {
        public List<T> Rows;

        public SugarQueryable<T> Where(Expression<Func<T, bool>> expression) => new SugarQueryable<T> { Rows = Rows.Where(expression.Compile()).ToList() };

        public T First(Expression<Func<T, bool>> expression) => Rows.FirstOrDefault(expression.Compile());

        public List<T> ToList() => Rows;
    }

    public class SugarInsertable<T>
    {
        public SqliteConnection Connection;
        public List<T> Rows;

        /// <summary>
        /// Every public property of T becomes a column here, whatever attributes it carries, unlike
        /// SqlSugar, which leaves out columns marked ignored or identity through SugarColumn.
        /// </summary>
        public int ExecuteCommand()
        {
            var names = typeof(T).GetProperties().Select(p => p.Name).ToList();
            return Connection.Execute($"INSERT INTO {typeof(T).Name} ({string.Join(",", names)}) VALUES (@{string.Join(",@", names)})", Rows);
        }
    }
}
