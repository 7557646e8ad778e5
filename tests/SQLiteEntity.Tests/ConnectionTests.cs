using System;
using System.IO;
using Devart.Data.SQLite;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class ConnectionTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, and SQLite opens a zero-length file as a new,
        /// empty database.
        /// </summary>
        readonly string file = Path.GetTempFileName();

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets and deletes its own file.
        /// </summary>
        public void Dispose()
        {
            File.Delete(file);
        }

        static object Scalar(SQLiteConnection connection, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void ParametersRoundTripAndCloneKeepsConnectionString()
        {
            var id = Guid.NewGuid();
            // The 250 ms part checks that milliseconds survive the round trip, since the
            // comparison is exact.
            var when = new DateTime(2024, 5, 6, 7, 8, 9, 250);
            // BinaryGUID=True stores GUIDs as blobs, which the typeof check below confirms. The
            // same string must come back from Clone.
            var connectionString = "Data Source=" + file + ";BinaryGUID=True";
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                Scalar(connection, "create table t (i integer, s text, g guid, d datetime)");
                using (var insert = connection.CreateCommand())
                {
                    insert.CommandText = "insert into t values ($1, $2, $3, $4)";
                    // Only the first parameter gets an explicit type. The others take theirs from
                    // the .NET value.
                    insert.Parameters.Add(new SQLiteParameter("$1", 42) { SQLiteType = SQLiteType.Int32 });
                    insert.Parameters.Add(new SQLiteParameter("$2", "text"));
                    insert.Parameters.Add(new SQLiteParameter("$3", id));
                    insert.Parameters.Add(new SQLiteParameter("$4", when));
                    Assert.Equal(1, insert.ExecuteNonQuery());
                }
                using (var select = connection.CreateCommand())
                {
                    select.CommandText = "select i, s, g, d from t";
                    using (var reader = select.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal(42, reader.GetInt32(0));
                        Assert.Equal("text", reader.GetString(1));
                        Assert.Equal(id, reader.GetGuid(2));
                        Assert.Equal(when, reader.GetDateTime(3));
                    }
                }
                Assert.Equal("blob", Scalar(connection, "select typeof(g) from t"));

                // The clone keeps the exact connection string, BinaryGUID included, and opens its
                // own connection to the same file.
                using (var clone = (SQLiteConnection)connection.Clone())
                {
                    Assert.Equal(connectionString, clone.ConnectionString);
                    clone.Open();
                    // SQLite's count(*) comes back as a boxed Int64, so an int 1 would not equal
                    // it.
                    Assert.Equal(1L, Scalar(clone, "select count(*) from t"));
                }
            }
        }

        [Fact]
        public void GuidsBindAsTextWhenNotBinary()
        {
            // An in-memory database is enough, because typeof($g) tests the bound type without any
            // table.
            using (var connection = new SQLiteConnection("Data Source=:memory:;BinaryGUID=false"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "select typeof($g)";
                    command.Parameters.Add(new SQLiteParameter("$g", Guid.NewGuid()));
                    Assert.Equal("text", command.ExecuteScalar());
                }
            }
        }
    }
}
