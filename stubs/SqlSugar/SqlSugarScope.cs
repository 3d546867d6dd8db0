// Stand-in for the SqlSugar ORM (not served here): only the members that the collector calls,
// storing for real in a SQLite file through Microsoft.Data.Sqlite. One table a class, a column a
// public property; every value goes in as a parameter. Reads load the table and filter and order
// it in memory with the compiled expressions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    /// <summary>
    /// Only the key and identity flags exist here. SqlSugar's own attribute also carries settings
    /// such as column names and ignored properties, so in this stub every public property becomes a
    /// column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }

    public enum OrderByType
    {
        Asc,
        Desc
    }

    public class SqlSugarScope
    {
        private readonly string connectionString;

        /// <summary>
        /// This takes a bare connection string and always talks to SQLite, whereas SqlSugar's own
        /// scope is built from a ConnectionConfig that names the database type.
        /// </summary>
        public SqlSugarScope(string connectionString)
        {
            this.connectionString = connectionString;
            CodeFirst = new CodeFirst(this);
        }

        public CodeFirst CodeFirst { get; }

        public Queryable<T> Queryable<T>() where T : new() => new Queryable<T>(this);

        /// <summary>
        /// Inserts a row of T, taking each column from the same-named property of the given object.
        /// </summary>
        public Command Insertable<T>(object item)
        {
            var columns = Table.Columns(typeof(T)).Where(p => !Table.IsIdentity(p)).ToList();
            var values = columns.Select(c => item.GetType().GetProperty(c.Name)?.GetValue(item)).ToArray();
            string sql = $"INSERT INTO \"{typeof(T).Name}\" ({string.Join(", ", columns.Select(c => $"\"{c.Name}\""))}) "
                + $"VALUES ({string.Join(", ", columns.Select((c, i) => "@p" + i))})";
            return new Command(this, sql, new List<object[]> { values });
        }

        public Command Updateable<T>(T item) where T : class => Updateable(new List<T> { item });

        /// <summary>
        /// Writes every column of each item to the row with its primary key.
        /// </summary>
        public Command Updateable<T>(List<T> items)
        {
            if (items.Count == 0)
            {
                throw new InvalidOperationException("Nothing to update.");
            }
            PropertyInfo key = Table.Key(typeof(T));
            var columns = Table.Columns(typeof(T)).Where(p => p != key).ToList();
            string sql = $"UPDATE \"{typeof(T).Name}\" SET {string.Join(", ", columns.Select((c, i) => $"\"{c.Name}\" = @p{i}"))} "
                + $"WHERE \"{key.Name}\" = @p{columns.Count}";
            var rows = items.Select(item => columns.Append(key).Select(c => c.GetValue(item)).ToArray()).ToList();
            return new Command(this, sql, rows);
        }

        public Deleteable<T> Deleteable<T>() => new Deleteable<T>(this);

        internal SqliteConnection Open()
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs the statement once for each row of values (@p0, @p1, ...) in one transaction and
        /// gives the number of rows it changed.
        /// </summary>
        internal int Execute(string sql, List<object[]> rows)
        {
            using var connection = Open();
            using var transaction = connection.BeginTransaction();
            int count = 0;
            foreach (var values in rows)
            {
                using var command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                count += command.ExecuteNonQuery();
            }
            transaction.Commit();
            return count;
        }

        internal List<T> Read<T>() where T : new()
        {
            using var connection = Open();
            using var command = connection.CreateCommand();
            command.CommandText = $"SELECT * FROM \"{typeof(T).Name}\"";
            using var reader = command.ExecuteReader();
            var list = new List<T>();
            while (reader.Read())
            {
                var item = new T();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                    if (property == null || reader.IsDBNull(i))
                    {
                        continue;
                    }
                    property.SetValue(item, property.PropertyType == typeof(DateTime)
                        ? reader.GetDateTime(i)
                        : Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                }
                list.Add(item);
            }
            return list;
        }
    }

    public class Command
    {
        private readonly SqlSugarScope db;
        private readonly string sql;
        private readonly List<object[]> rows;

        internal Command(SqlSugarScope db, string sql, List<object[]> rows)
        {
            this.db = db;
            this.sql = sql;
            this.rows = rows;
        }

        public int ExecuteCommand() => db.Execute(sql, rows);
    }

    public class Queryable<T> where T : new()
    {
        private readonly SqlSugarScope db;
        private readonly List<Func<T, bool>> filters = new List<Func<T, bool>>();
        private Func<T, object> order;
        private OrderByType orderType;

        internal Queryable(SqlSugarScope db)
        {
            this.db = db;
        }

        public Queryable<T> Where(Expression<Func<T, bool>> expression)
        {
            filters.Add(expression.Compile());
            return this;
        }

        public Queryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc)
        {
            order = expression.Compile();
            orderType = type;
            return this;
        }

        public List<T> ToList()
        {
            IEnumerable<T> rows = db.Read<T>();
            foreach (var filter in filters)
            {
                rows = rows.Where(filter);
            }
            if (order != null)
            {
                rows = orderType == OrderByType.Desc ? rows.OrderByDescending(order) : rows.OrderBy(order);
            }
            return rows.ToList();
        }

        /// <summary>
        /// The first row that matches, or null (the default) when none does.
        /// </summary>
        public T First() => ToList().FirstOrDefault();
    }

    public class Deleteable<T>
    {
        private readonly SqlSugarScope db;

        internal Deleteable(SqlSugarScope db)
        {
            this.db = db;
        }

        /// <summary>
        /// Deletes the rows whose column, named by the selector, holds the value.
        /// </summary>
        public Command In(Expression<Func<T, object>> column, object value)
        {
            Expression body = column.Body is UnaryExpression unary ? unary.Operand : column.Body;
            string name = ((MemberExpression)body).Member.Name;
            return new Command(db, $"DELETE FROM \"{typeof(T).Name}\" WHERE \"{name}\" = @p0", new List<object[]> { new[] { value } });
        }
    }

    public class CodeFirst
    {
        private readonly SqlSugarScope db;

        internal CodeFirst(SqlSugarScope db)
        {
            this.db = db;
        }

        /// <summary>
        /// Creates a table for each class that has none yet; an identity key is generated by SQLite.
        /// </summary>
        public void InitTables(params Type[] types)
        {
            foreach (var type in types)
            {
                var columns = Table.Columns(type).Select(p => $"\"{p.Name}\" " + (Table.IsIdentity(p)
                    ? "INTEGER PRIMARY KEY AUTOINCREMENT"
                    : p.PropertyType == typeof(int) ? "INTEGER" : "TEXT"));
                // CREATE TABLE IF NOT EXISTS leaves an existing table as it is. SqlSugar's
                // InitTables also adds columns that a class has gained, so here a property added
                // later gets no column in an existing file.
                db.Execute($"CREATE TABLE IF NOT EXISTS \"{type.Name}\" ({string.Join(", ", columns)})", new List<object[]> { new object[0] });
            }
        }
    }

    internal static class Table
    {
        public static IEnumerable<PropertyInfo> Columns(Type type) => type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

        public static bool IsIdentity(PropertyInfo property) => property.GetCustomAttribute<SugarColumn>()?.IsIdentity == true;

        public static PropertyInfo Key(Type type) =>
            Columns(type).FirstOrDefault(p => p.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true)
            ?? throw new InvalidOperationException(type.Name + " has no primary key.");
    }
}
