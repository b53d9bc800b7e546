// The request a command answers: its query values, and answer builders that run SQL with every query value bound
// by name (@NAME). A name the SQL uses but the URL lacks binds as NULL. JSON kinds follow the stored types.
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Server;

sealed class Req
{
    readonly Db db;
    readonly Dictionary<string, string> values;

    internal Req(Db db, Dictionary<string, string> values) { this.db = db; this.values = values; }

    /// <summary>True once a JSON builder made the answer (sets the content type).</summary>
    internal bool IsJson { get; private set; }

    /// <summary>A query value, or null when the URL lacks it. Setting it changes what @NAME binds.</summary>
    public string this[string name]
    {
        get => values.TryGetValue(name, out var v) ? v : null;
        set => values[name] = value;
    }

    /// <summary>First column of the first row as plain text; "" when there is none (or it is NULL).</summary>
    public string Text(string sql, params (string Name, object Value)[] extra) =>
        Query(sql, extra, r => r.Read() && !r.IsDBNull(0) ? Convert.ToString(r.GetValue(0), System.Globalization.CultureInfo.InvariantCulture) : "");

    /// <summary>First row as a JSON array; [] when there is none.</summary>
    public string Row(string sql, params (string Name, object Value)[] extra) =>
        Json(sql, extra, (r, w) => { w.WriteStartArray(); if (r.Read()) WriteCells(r, w); w.WriteEndArray(); });

    /// <summary>First column of every row as a JSON array.</summary>
    public string Column(string sql, params (string Name, object Value)[] extra) =>
        Json(sql, extra, (r, w) => { w.WriteStartArray(); while (r.Read()) WriteValue(r.GetValue(0), w); w.WriteEndArray(); });

    /// <summary>Every row as a JSON array of arrays.</summary>
    public string Rows(string sql, params (string Name, object Value)[] extra) =>
        Json(sql, extra, (r, w) => { w.WriteStartArray(); while (r.Read()) { w.WriteStartArray(); WriteCells(r, w); w.WriteEndArray(); } w.WriteEndArray(); });

    /// <summary>Every row as a JSON object {"column":value,..}, in column order.</summary>
    public string Objects(string sql, params (string Name, object Value)[] extra) =>
        Json(sql, extra, (r, w) =>
        {
            w.WriteStartArray();
            while (r.Read())
            {
                w.WriteStartObject();
                for (int i = 0; i < r.FieldCount; i++) { w.WritePropertyName(r.GetName(i)); WriteValue(r.GetValue(i), w); }
                w.WriteEndObject();
            }
            w.WriteEndArray();
        });

    /// <summary>{"fieldNames":[..],"rows":[[..],..]}.</summary>
    public string Fields(string sql, params (string Name, object Value)[] extra) =>
        Json(sql, extra, (r, w) =>
        {
            w.WriteStartObject();
            w.WriteStartArray("fieldNames");
            for (int i = 0; i < r.FieldCount; i++) w.WriteStringValue(r.GetName(i));
            w.WriteEndArray();
            w.WriteStartArray("rows");
            while (r.Read()) { w.WriteStartArray(); WriteCells(r, w); w.WriteEndArray(); }
            w.WriteEndArray();
            w.WriteEndObject();
        });

    /// <summary>Runs one or more statements in one transaction; answers "OK".</summary>
    public string Exec(string sql, params (string Name, object Value)[] extra)
    {
        using var c = db.Open();
        using var tx = c.BeginTransaction();
        using var cmd = Command(c, sql, extra);
        cmd.Transaction = tx;
        cmd.ExecuteNonQuery();
        tx.Commit();
        return "OK";
    }

    /// <summary>First column of the first row (long, double, string, byte[] or null), for logic in C#.</summary>
    public object Scalar(string sql, params (string Name, object Value)[] extra)
    {
        using var c = db.Open();
        using var cmd = Command(c, sql, extra);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    /// <summary>Drops the N of SQL Server's N'..' literals (outside quotes), which SQLite lacks. The builders do it
    /// to every SQL text they run; call it on a fragment you handle yourself.</summary>
    public static string NoN(string sql)
    {
        if (string.IsNullOrEmpty(sql)) return sql;
        var sb = new StringBuilder(sql.Length);
        bool inQuote = false;
        for (int i = 0; i < sql.Length; i++)
        {
            char ch = sql[i];
            if (ch == '\'') inQuote = !inQuote;
            else if (!inQuote && (ch == 'N' || ch == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''
                     && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
                continue;
            sb.Append(ch);
        }
        return sb.ToString();
    }

    static readonly Regex ParamName = new(@"[@$:]([\p{L}\p{N}_]+)", RegexOptions.Compiled);

    SqliteCommand Command(SqliteConnection c, string sql, (string Name, object Value)[] extra)
    {
        sql = NoN(sql);
        var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        var bound = new Dictionary<string, object>();
        foreach (var kv in values) bound[kv.Key] = kv.Value;
        if (extra != null) foreach (var (n, v) in extra) bound[n.TrimStart('@', '$', ':')] = v;
        foreach (Match m in ParamName.Matches(sql))
            bound.TryAdd(m.Groups[1].Value, null);
        foreach (var kv in bound)
            cmd.Parameters.AddWithValue("@" + kv.Key, kv.Value ?? DBNull.Value);
        return cmd;
    }

    T Query<T>(string sql, (string Name, object Value)[] extra, Func<SqliteDataReader, T> read)
    {
        using var c = db.Open();
        using var cmd = Command(c, sql, extra);
        using var r = cmd.ExecuteReader();
        return read(r);
    }

    string Json(string sql, (string Name, object Value)[] extra, Action<SqliteDataReader, Utf8JsonWriter> write)
    {
        IsJson = true;
        return Query(sql, extra, r =>
        {
            using var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                write(r, w);
            return Encoding.UTF8.GetString(ms.ToArray());
        });
    }

    static void WriteCells(SqliteDataReader r, Utf8JsonWriter w)
    {
        for (int i = 0; i < r.FieldCount; i++) WriteValue(r.GetValue(i), w);
    }

    static void WriteValue(object v, Utf8JsonWriter w)
    {
        switch (v)
        {
            case null: case DBNull: w.WriteNullValue(); break;
            case long l: w.WriteNumberValue(l); break;
            case int i: w.WriteNumberValue(i); break;
            case double d: w.WriteNumberValue(d); break;
            case byte[] b: w.WriteStringValue(Convert.ToBase64String(b)); break;
            default: w.WriteStringValue(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); break;
        }
    }
}
