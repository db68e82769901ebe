// Stands in for MySQLDriverCS (MySQLConnectionString, MySQLConnection, MySQLCommand, MySQLDataReader): hands on to MySqlConnector.
// Like the original driver, a reader holds its whole result, so the connection is free for the next command while it is open.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace MySQLDriverCS
{
    public class MySQLConnectionString
    {
        public MySQLConnectionString(string server, string database, string login, string pass)
        {
            AsString = new MySqlConnectionStringBuilder { Server = server, Database = database, UserID = login, Password = pass }.ConnectionString;
        }
        public string AsString { get; }
    }

    public class MySQLConnection : IDisposable
    {
        public MySQLConnection(string connectionString) { Connection = new MySqlConnection(connectionString); }
        public MySqlConnection Connection { get; }
        public ConnectionState State => Connection.State;
        public void Open() => Connection.Open();
        public void Close() => Connection.Close();
        public void Dispose() => Connection.Dispose();
    }

    public class MySQLCommand : IDisposable
    {
        readonly MySqlCommand cmd;
        public MySQLCommand(string sql, MySQLConnection connection) { cmd = new MySqlCommand(sql, connection.Connection); }
        public int ExecuteNonQuery() => cmd.ExecuteNonQuery();
        public object ExecuteScalar() => cmd.ExecuteScalar();
        public DbDataReader ExecuteReader()
        {
            var t = new DataTable();
            new DataSet { EnforceConstraints = false }.Tables.Add(t);
            using (var rd = cmd.ExecuteReader()) t.Load(rd);
            return new MySQLDataReader(t.CreateDataReader());
        }
        public void Dispose() => cmd.Dispose();
    }

    public class MySQLDataReader : DbDataReader
    {
        readonly DbDataReader r;
        public MySQLDataReader(DbDataReader reader) { r = reader; }
        public override object this[int i] => r[i];
        public override object this[string name] => r[name];
        public override int Depth => r.Depth;
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => r.HasRows;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => r.RecordsAffected;
        public override bool GetBoolean(int i) => r.GetBoolean(i);
        public override byte GetByte(int i) => r.GetByte(i);
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) => r.GetBytes(i, o, b, bo, l);
        public override char GetChar(int i) => r.GetChar(i);
        public override long GetChars(int i, long o, char[] b, int bo, int l) => r.GetChars(i, o, b, bo, l);
        public override string GetDataTypeName(int i) => r.GetDataTypeName(i);
        public override DateTime GetDateTime(int i) => r.GetDateTime(i);
        public override decimal GetDecimal(int i) => r.GetDecimal(i);
        public override double GetDouble(int i) => r.GetDouble(i);
        public override IEnumerator GetEnumerator() => ((IEnumerable)r).GetEnumerator();
        public override Type GetFieldType(int i) => r.GetFieldType(i);
        public override float GetFloat(int i) => r.GetFloat(i);
        public override Guid GetGuid(int i) => r.GetGuid(i);
        public override short GetInt16(int i) => r.GetInt16(i);
        public override int GetInt32(int i) => r.GetInt32(i);
        public override long GetInt64(int i) => r.GetInt64(i);
        public override string GetName(int i) => r.GetName(i);
        public override int GetOrdinal(string name) => r.GetOrdinal(name);
        public override string GetString(int i) => r.GetString(i);
        public override object GetValue(int i) => r.GetValue(i);
        public override int GetValues(object[] values) => r.GetValues(values);
        public override bool IsDBNull(int i) => r.IsDBNull(i);
        public override bool NextResult() => r.NextResult();
        public override bool Read() => r.Read();
        public override void Close() => r.Close();
    }
}
