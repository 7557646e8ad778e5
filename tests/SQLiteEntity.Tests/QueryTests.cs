/*
 * Runs LINQ queries and SaveChanges through ShopContext against a fresh SQLite file per test, and
 * checks the results against values SQLite computes. The constructor creates the tables by hand,
 * including an FTS4 Notes table, then seeds two customers and three orders through the context.
 * Dispose deletes the file. Count reads single scalars over a raw connection to check what the
 * context wrote.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using Devart.Data.SQLite.Entity.Configuration;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class QueryTests : IDisposable
    {
        readonly string file = TestDefaults.NewFile();
        readonly string connectionString;

        public QueryTests()
        {
            connectionString = "Data Source=" + file;
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Notes gets two rows, with rowids 1 and 2.
                    command.CommandText =
                        "CREATE TABLE Customers (Id integer PRIMARY KEY AUTOINCREMENT, Name text, Joined datetime NOT NULL, Code guid NOT NULL);" +
                        "CREATE TABLE Orders (Id integer PRIMARY KEY AUTOINCREMENT, CustomerId int NOT NULL REFERENCES Customers (Id), Total decimal NOT NULL, Paid boolean NOT NULL);" +
                        "CREATE VIRTUAL TABLE Notes USING fts4(Body);" +
                        "INSERT INTO Notes (Body) VALUES ('the quick brown fox'), ('a lazy dog');";
                    command.ExecuteNonQuery();
                }
            }
            using (var context = new ShopContext(connectionString))
            {
                // The tests take Alice as Id 1, with orders of 12.5 (paid) and 7 (unpaid), and Bob
                // as Id 2, with one paid order of 3.
                var alice = new Customer { Name = "Alice", Joined = new DateTime(2020, 5, 6), Code = Guid.NewGuid() };
                var bob = new Customer { Name = "Bob", Joined = new DateTime(2021, 1, 2), Code = Guid.NewGuid() };
                context.Orders.Add(new Order { Customer = alice, Total = 12.5m, Paid = true });
                context.Orders.Add(new Order { Customer = alice, Total = 7m });
                context.Orders.Add(new Order { Customer = bob, Total = 3m, Paid = true });
                context.SaveChanges();
            }
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        long Count(string sql)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // SQLite returns count(*) as a 64-bit integer, so the cast is to long.
                    return (long)command.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void SaveChangesInsertsUpdatesAndDeletesWithConcurrencyChecks()
        {
            using (var context = new ShopContext(connectionString))
            {
                // The milliseconds make the stored date keep a fraction of a second to round-trip.
                var joined = new DateTime(2002, 3, 4, 5, 6, 7, 250);
                var carol = new Customer { Name = "Carol", Joined = joined, Code = Guid.NewGuid() };
                context.Customers.Add(carol);
                context.SaveChanges();
                // Two customers were seeded, so the third gets Id 3.
                Assert.Equal(3, carol.Id);
                Assert.Equal(carol.Code, context.Customers.AsNoTracking().Single(c => c.Id == 3).Code);
                // The stored literal and the query's parameter compare alike.
                Assert.Equal(joined, context.Customers.AsNoTracking().Single(c => c.Joined == joined).Joined);

                carol.Name = "Caroline";
                context.SaveChanges();
                Assert.Equal(1, Count("SELECT count(*) FROM Customers WHERE Name = 'Caroline'"));

                using (var other = new ShopContext(connectionString))
                {
                    // The second context loads the row while its Name is still "Caroline".
                    other.Customers.Single(c => c.Id == 3).Name = "Stale";
                    carol.Name = "Carrie";
                    context.SaveChanges();
                    // The first context has already saved "Carrie", so the stale update's WHERE
                    // Name = 'Caroline' matches no row and Entity Framework raises the concurrency
                    // error.
                    Assert.Throws<DbUpdateConcurrencyException>(() => other.SaveChanges());
                }

                // Deleting the unpaid order of 7 leaves 2 of the 3 orders.
                context.Orders.Remove(context.Orders.Single(o => o.Total == 7m));
                context.SaveChanges();
                Assert.Equal(2, Count("SELECT count(*) FROM Orders"));
            }
        }

        [Fact]
        public void LinqQueriesReturnTheRowsSQLiteComputes()
        {
            using (var context = new ShopContext(connectionString))
            {
                // Only Alice's 12.5 order is both paid and over 5.
                Assert.Equal(new[] { 12.5m }, context.Orders.Where(o => o.Paid && o.Total > 5).Select(o => o.Total).ToArray());
                // Descending totals are 12.5, 7, 3; Skip(1).Take(2) gives 7 and 3.
                Assert.Equal(new[] { 7m, 3m }, context.Orders.OrderByDescending(o => o.Total).Skip(1).Take(2).Select(o => o.Total).ToArray());
                Assert.Equal(new[] { "Alice:12.5", "Bob:3" },
                    (from o in context.Orders join c in context.Customers on o.CustomerId equals c.Id
                     where o.Paid orderby c.Name select new { c.Name, o.Total }).AsEnumerable().Select(r => r.Name + ":" + r.Total).ToArray());
                // Alice's group has two orders summing 12.5 + 7 = 19.5; Bob's has one order of 3.
                var groups = context.Orders.GroupBy(o => o.Customer.Name)
                    .Select(g => new { g.Key, Count = g.Count(), Sum = g.Sum(o => o.Total) }).OrderBy(g => g.Key).ToList();
                Assert.Equal("Alice 2 19.5|Bob 1 3", string.Join("|", groups.Select(g => g.Key + " " + g.Count + " " + g.Sum)));
                // Only "Bob" contains a lowercase o.
                Assert.Equal(new[] { "BOB" }, context.Customers.Where(c => c.Name.Contains("o")).Select(c => c.Name.ToUpper()).ToArray());
                // Alice joined in 2020 and Bob in 2021, so only Bob passes Year > 2020.
                Assert.Equal(new[] { 2021 }, context.Customers.Where(c => c.Joined.Year > 2020).Select(c => c.Joined.Year).ToArray());
            }
        }

        [Fact]
        public void CanonicalDateAndNumberFunctionsAreWritten()
        {
            var start = new DateTime(2019, 8, 15, 10, 0, 0, 125);
            var bobJoined = new DateTime(2021, 1, 2);
            var value = 12.345;
            using (var context = new ShopContext(connectionString))
            {
                // The single row for Bob, joined 2021-01-02, gives each function a known input.
                var row = context.Customers.Where(c => c.Name == "Bob").Select(c => new
                {
                    Hours = DbFunctions.DiffHours(c.Joined, DbFunctions.AddDays(c.Joined, 1)),
                    Later = DbFunctions.AddMilliseconds(c.Joined, 250),
                    Milliseconds = DbFunctions.DiffMilliseconds(c.Joined, DbFunctions.AddMilliseconds(c.Joined, -1250)),
                    Made = DbFunctions.CreateDateTime(1969, 3, 1, 0, 0, 0),
                    Time = DbFunctions.CreateTime(10, 30, 15.5),
                    Years = DbFunctions.DiffYears(start, c.Joined),
                    Months = DbFunctions.DiffMonths(start, c.Joined),
                    BackMonths = DbFunctions.DiffMonths(c.Joined, start),
                    Minutes = DbFunctions.DiffMinutes(c.Joined, start),
                    Seconds = DbFunctions.DiffSeconds(start, c.Joined),
                    Truncated = DbFunctions.Truncate(value, 1)
                }).Single();
                // AddDays(1) followed by DiffHours gives 24.
                Assert.Equal(24, row.Hours);
                Assert.Equal(bobJoined.AddMilliseconds(250), row.Later);
                Assert.Equal(-1250, row.Milliseconds);
                Assert.Equal(new DateTime(1969, 3, 1), row.Made);
                // CreateTime splits 15.5 seconds into 15 s and 500 ms.
                Assert.Equal(new TimeSpan(0, 10, 30, 15, 500), row.Time);
                // From 2019-08-15 10:00 to 2021-01-02 the month numbers differ by 17, but the test
                // expects 16 months and 1 year, so only whole elapsed periods count; swapping the
                // arguments flips the sign.
                Assert.Equal(1, row.Years);
                Assert.Equal(16, row.Months);
                Assert.Equal(-16, row.BackMonths);
                Assert.Equal((int)(start - bobJoined).TotalMinutes, row.Minutes);
                Assert.Equal((int)(bobJoined - start).TotalSeconds, row.Seconds);
                // Truncate cuts 12.345 to one decimal, giving 12.3 without rounding.
                Assert.Equal(12.3, row.Truncated);
            }
        }

        [Fact]
        public void FunctionClassesGiveSQLitesAnswers()
        {
            using (var context = new ShopContext(connectionString))
            {
                Assert.Equal(new[] { "Alice" }, context.Customers.Where(c => SQLiteFunctions.Like(c.Name, "a%")).Select(c => c.Name).ToArray());
                // Alice's orders concatenate as "12.5,7".
                Assert.Equal("12.5,7", context.Orders.Where(o => o.CustomerId == 1).GroupBy(o => o.CustomerId)
                    .Select(g => SQLiteAggregateFunctions.GroupConcat(g.Select(o => o.Total))).Single());
                // Grouping by a constant puts both notes in one group, and their rowids give
                // "1,2".
                Assert.Equal("1,2", context.Notes.GroupBy(n => 1).Select(g => SQLiteAggregateFunctions.GroupConcat(g.Select(n => n.Id))).Single());
                // Julian day 2451545.0 is noon on 2000-01-01, so 18:00 adds a quarter day.
                Assert.Equal(2451545.25, context.Customers.Select(c => SQLiteFunctions.Julianday("2000-01-01 18:00:00")).First());
                // The FTS prefix pattern "laz*" matches only the note containing "lazy".
                Assert.Equal(new[] { "a lazy dog" }, context.Notes.Where(n => SQLiteTextFunctions.Match(n.Body, "laz*")).Select(n => n.Body).ToArray());
            }
        }

        [Fact]
        public void CaseInsensitiveComparisonOptionChangesTheResult()
        {
            var options = SQLiteEntityProviderConfig.Instance.QueryOptions;
            using (var context = new ShopContext(connectionString))
            {
                Assert.Empty(context.Customers.Where(c => c.Name == "ALICE").ToList());
                // The option lives on a shared singleton, so the finally block restores it for the
                // other tests.
                options.CaseInsensitiveComparison = true;
                try
                {
                    Assert.Single(context.Customers.Where(c => c.Name == "aLiCe").ToList());
                }
                finally
                {
                    options.CaseInsensitiveComparison = false;
                }
            }
        }
    }
}
