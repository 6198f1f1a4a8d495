// Stand-in for the market-data web service's database: an in-memory SQLite copy of schema.sql and
// seed_entities.sql, filled at start with half-hour values for today-7 .. today computed from each
// key, day and period, and running the client's SQL text as sent (SQL Server functions DATEPART and
// MONTH registered; result columns typed as the client unboxes them).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace WebDatabaseServer
{
    internal sealed class MarketData
    {
        private const string ConnectionString = "Data Source=marketdata;Mode=Memory;Cache=Shared";
        private const int TodayPeriods = 48;
        private static readonly Regex _periodColumns = new Regex(@"(\w+)1\.\.48 REAL");
        private static readonly Regex _datePartKeyword = new Regex(@"DATEPART\(\s*([A-Za-z]+)\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex _isoDate = new Regex(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2})?)?$");
        private static readonly Regex _periodName = new Regex(@"^Period\d+$");
        private readonly SqliteConnection _keeper;
        private readonly Dictionary<int, Unit> _units = new Dictionary<int, Unit>();

        private sealed class Unit
        {
            public int Region;
            public bool IsLoad;
            public double? Auxiliary;
            public double? Loss;
            public double? HeatRate;
            public double? CoalQuality;
            public double? Emissions;
        }

        public MarketData(string folder, DateTime today)
        {
            _keeper = Open();
            string schema = _periodColumns.Replace(File.ReadAllText(Path.Combine(folder, "schema.sql")),
                m => string.Join(", ", Enumerable.Range(1, 48).Select(p => $"{m.Groups[1].Value}{p} REAL")));
            Execute(schema);
            Execute(File.ReadAllText(Path.Combine(folder, "seed_entities.sql")));
            Generate(today);
        }

        public DataTable Query(string sql, string[] names, object[] values)
        {
            DataTable table = new DataTable("Table");
            if (string.IsNullOrWhiteSpace(sql))
            {
                return table;
            }
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA query_only = ON";
                command.ExecuteNonQuery();
                command.CommandText = _datePartKeyword.Replace(sql, "DATEPART('$1',");
                for (int i = 0; i < names.Length; i++)
                {
                    command.Parameters.AddWithValue(names[i], values[i]);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataTable schema = reader.GetSchemaTable();
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    for (int c = 0; c < reader.FieldCount; c++)
                    {
                        string name = reader.GetName(c);
                        if (name.Length == 0 || table.Columns.Contains(name))
                        {
                            name = name.Length == 0 ? "Column" + (c + 1) : name + c;
                        }
                        bool isExpression = schema.Rows[c]["BaseColumnName"] is DBNull;
                        Type type = ColumnType(isExpression ? null : (string)schema.Rows[c]["DataTypeName"], name, rows.Select(r => r[c]));
                        DataColumn column = table.Columns.Add(name, type);
                        if (type == typeof(DateTime))
                        {
                            column.DateTimeMode = DataSetDateTime.Unspecified;
                        }
                    }
                    foreach (object[] row in rows)
                    {
                        table.Rows.Add(row.Select((v, c) => Typed(v, table.Columns[c].DataType)).ToArray());
                    }
                }
            }
            table.AcceptChanges();
            return table;
        }

        private static Type ColumnType(string declared, string name, IEnumerable<object> values)
        {
            switch ((declared ?? "").ToUpperInvariant())
            {
                case "INT":
                case "INTEGER":
                case "SMALLINT":
                case "TINYINT":
                    return typeof(int);
                case "BIGINT":
                    return typeof(long);
                case "BOOLEAN":
                case "BIT":
                    return typeof(bool);
                case "DATE":
                case "DATETIME":
                    return typeof(DateTime);
                case "REAL":
                case "FLOAT":
                case "DOUBLE":
                case "NUMERIC":
                case "DECIMAL":
                    return typeof(double);
                case "":
                    List<object> present = values.Where(v => !(v is DBNull)).ToList();
                    if (present.Count == 0)
                    {
                        return _periodName.IsMatch(name) ? typeof(double) : typeof(string);
                    }
                    if (present.All(v => v is string s && _isoDate.IsMatch(s)))
                    {
                        return typeof(DateTime);
                    }
                    return present.All(v => v is long || v is double) ? typeof(double) : typeof(string);
                default:
                    return typeof(string);
            }
        }

        private static object Typed(object value, Type type)
        {
            if (value is DBNull)
            {
                return value;
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(ConnectionString);
            connection.Open();
            connection.CreateFunction<string, string, int?>("DATEPART", (part, date) => date == null ? null : DatePart(part, Day(date)), true);
            connection.CreateFunction<string, int?>("MONTH", date => date == null ? null : Day(date).Month, true);
            return connection;
        }

        private static DateTime Day(string text)
        {
            return DateTime.ParseExact(text.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static int DatePart(string part, DateTime date)
        {
            switch (part.ToLowerInvariant())
            {
                case "weekday":
                case "dw":
                    return (int)date.DayOfWeek + 1;
                case "day":
                case "dd":
                case "d":
                    return date.Day;
                case "month":
                case "mm":
                case "m":
                    return date.Month;
                case "year":
                case "yyyy":
                case "yy":
                    return date.Year;
                default:
                    throw new ArgumentException($"DATEPART {part} is not supported.");
            }
        }

        private void Execute(string sql, params object[] values)
        {
            using (SqliteCommand command = _keeper.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        private List<T> Select<T>(string sql, Func<SqliteDataReader, T> read, string value = null)
        {
            List<T> result = new List<T>();
            using (SqliteCommand command = _keeper.CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue("@p0", (object)value ?? DBNull.Value);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(read(reader));
                    }
                }
            }
            return result;
        }

        private void Generate(DateTime today)
        {
            foreach (var unit in Select("SELECT u.Unit_ID, n.Region_ID, u.[Class-ParticipantType_ID], u.AuxillaryFactor, u.LossFactor, u.HeatRate, u.CoalQuality, "
                + "u.[Average Emissions Factors Tonnes per MWh sent out] FROM Units u JOIN Stations s ON s.Station_ID = u.Station_ID JOIN Nodes n ON n.Node_ID = s.Node_ID",
                r => (Id: r.GetInt32(0), Unit: new Unit
                {
                    Region = r.GetInt32(1),
                    IsLoad = r.GetInt32(2) != 3,
                    Auxiliary = Factor(r, 3),
                    Loss = Factor(r, 4),
                    HeatRate = Factor(r, 5),
                    CoalQuality = Factor(r, 6),
                    Emissions = Factor(r, 7),
                })))
            {
                _units[unit.Id] = unit.Unit;
            }

            Execute("BEGIN");
            Execute("INSERT INTO PublicHolidays VALUES (@p0)", today.AddDays(-3).ToString("yyyy-MM-dd"));
            Execute("INSERT INTO MostRecentDate VALUES (@p0)", today.ToString("yyyy-MM-dd"));
            List<string> tables = Select("SELECT name FROM sqlite_master WHERE type = 'table' AND sql LIKE '%48 REAL%'", r => r.GetString(0));
            foreach (string table in tables)
            {
                var reference = Select($"SELECT \"table\", \"from\" FROM pragma_foreign_key_list(@p0)", r => (Table: r.GetString(0), Key: r.GetString(1)), table).Single();
                List<int> keys = Select($"SELECT {reference.Key} FROM {reference.Table}", r => r.GetInt32(0));
                using (SqliteCommand insert = _keeper.CreateCommand())
                {
                    insert.CommandText = $"INSERT INTO {table} VALUES (@k, @d, {string.Join(", ", Enumerable.Range(1, 48).Select(p => "@v" + p))})";
                    insert.Parameters.Add("@k", SqliteType.Integer);
                    insert.Parameters.Add("@d", SqliteType.Text);
                    for (int p = 1; p <= 48; p++)
                    {
                        insert.Parameters.Add("@v" + p, SqliteType.Real);
                    }
                    foreach (int key in keys)
                    {
                        for (DateTime day = today.AddDays(-7); day <= today; day = day.AddDays(1))
                        {
                            insert.Parameters[0].Value = key;
                            insert.Parameters[1].Value = day.ToString("yyyy-MM-dd");
                            long first = DateOnly.FromDateTime(day).DayNumber * 48L;
                            for (int p = 1; p <= 48; p++)
                            {
                                double? value = day == today && p > TodayPeriods ? null : Value(table, key, first + p - 1);
                                insert.Parameters[p + 1].Value = value.HasValue ? Math.Round(value.Value, 2) : DBNull.Value;
                            }
                            insert.ExecuteNonQuery();
                        }
                    }
                }
            }
            Execute("COMMIT");
        }

        private static double? Factor(SqliteDataReader reader, int column)
        {
            return reader.IsDBNull(column) ? null : reader.GetDouble(column);
        }

        // Value of one table cell: key, and the half hour i counted from 0001-01-01 (i % 48 = period - 1).
        private double? Value(string table, int key, long i)
        {
            double shape = Math.Sin(2 * Math.PI * (i % 48 - 19) / 48.0);
            double noise = Noise(table, key, i);
            double size = 8000.0 / (1 + key);
            switch (table)
            {
                case "Demand":
                case "RegionMeteredDemand":
                    return size * (1 + 0.18 * shape + 0.03 * noise) * (table == "Demand" ? 1 : 0.96);
                case "Avail":
                    return size * (1.4 + 0.03 * noise);
                case "IntermittentGeneration":
                    return size * 0.12 * (Math.Max(0, shape) + 0.4 + 0.1 * noise);
                case "PoolPrice":
                    return Price(key, i);
                case "CumulPrice":
                    return Enumerable.Range(0, 336).Sum(back => Price(key, i - back));
                case "NTransfer":
                    return Transfer(key, i);
                case "NLoss":
                    return 0.03 * Math.Abs(Transfer(key, i));
                case "NImportLimit":
                    return 700 + 60 * shape + 20 * noise;
                case "NExportLimit":
                    return 600 + 25 * noise;
            }
            if (table.EndsWith("Demand"))
            {
                return (60 + 30 * shape + 15 * noise) * (1 + key % 3);
            }
            if (table.StartsWith("Lower") || table.StartsWith("Raise"))
            {
                return Math.Max(0, 4 + 3 * shape + 2 * noise);
            }

            Unit unit = _units[key];
            double capacity = 200 + key * 137 % 5 * 100;
            double avail = (i + key * 53) % 192 < 11 ? 0 : capacity;
            double gen = unit.IsLoad ? (shape < -0.3 ? avail * (0.85 + 0.05 * noise) : 0) : avail * (0.6 + 0.3 * shape + 0.05 * Noise("Gen", key, i));
            switch (table)
            {
                case "UnitAvail":
                    return avail;
                case "UnitGen":
                    return gen;
                case "UnitMeteredGen":
                    return gen * 0.995;
                case "SentOutGeneration":
                    return gen * unit.Auxiliary;
                case "NodalGeneration1":
                    return gen * unit.Auxiliary * unit.Loss;
                case "Revenue":
                    return gen * unit.Loss * Price(unit.Region, i) / 2;
                case "EnergyUse":
                    return gen * unit.HeatRate / 2000;
                case "CoalBurn":
                    return gen * unit.HeatRate / 2000 / unit.CoalQuality;
                case "UnitEmissions":
                    return gen * unit.Auxiliary * unit.Emissions / 2;
                default:
                    throw new InvalidOperationException($"No value formula for table {table}.");
            }
        }

        private static double Price(int region, long i)
        {
            double shape = Math.Sin(2 * Math.PI * (i % 48 - 19) / 48.0);
            double spike = Noise("Spike", region, i) > 0.985 ? 900 : 0;
            return 65 + 8 * region + 35 * shape + 12 * Noise("Price", region, i) + spike;
        }

        private static double Transfer(int link, long i)
        {
            return (250 + 100 * link) * Math.Sin(2 * Math.PI * (i % 48) / 48.0 + i / 48 + link) + 20 * Noise("Transfer", link, i);
        }

        // Deterministic noise in [-1, 1) from a name, a key and a half hour (FNV-1a).
        private static double Noise(string name, int key, long i)
        {
            ulong hash = 14695981039346656037UL;
            foreach (char ch in $"{name}|{key}|{i}")
            {
                hash = (hash ^ ch) * 1099511628211UL;
            }
            hash = (hash ^ (hash >> 33)) * 0xff51afd7ed558ccdUL;
            hash ^= hash >> 33;
            return (hash >> 11) / (double)(1UL << 53) * 2 - 1;
        }
    }
}
