/*
 * Defines the entities and the context that the query and manifest tests share, plus helpers that
 * reset provider settings and name temporary database files. The context is bound to the SQLite
 * provider's configuration and never initializes its own database, so each test creates the tables
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.IO;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using Devart.Data.SQLite.Entity.Configuration;

namespace SQLiteEntity.Tests
{
    public class Customer
    {
        public int Id { get; set; }
        /// <summary>
        /// ConcurrencyCheck puts the old Name into the WHERE of each update, which the concurrency
        /// test relies on.
        /// </summary>
        [ConcurrencyCheck]
        public string Name { get; set; }
        public DateTime Joined { get; set; }
        public Guid Code { get; set; }
        public List<Order> Orders { get; set; }
    }

    public class Order
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public Customer Customer { get; set; }
        public decimal Total { get; set; }
        public bool Paid { get; set; }
    }

    public class Note
    {
        [Column("rowid")]
        public long Id { get; set; }
        public string Body { get; set; }
    }

    [DbConfigurationType(typeof(SQLiteEntityProviderServicesConfiguration))]
    public class ShopContext : DbContext
    {
        static ShopContext()
        {
            // A null initializer keeps Entity Framework from creating or checking the database.
            Database.SetInitializer<ShopContext>(null);
            TestDefaults.Apply();
        }

        /// <summary>
        /// Passing true hands the connection to the context, which disposes it along with itself.
        /// </summary>
        public ShopContext(string connectionString) : base(new SQLiteConnection(connectionString), true) { }

        public DbSet<Customer> Customers { get; set; }
        public DbSet<Order> Orders { get; set; }
        public DbSet<Note> Notes { get; set; }
    }

    /// <summary>
    /// The test app.config turns quoting off; the tests run with the provider's defaults.
    /// </summary>
    static class TestDefaults
    {
        static TestDefaults()
        {
            // This runs once, the first time any member of the class is used.
            SQLiteEntityProviderConfig.Instance.Workarounds.DisableQuoting = false;
        }

        /// <summary>
        /// The method has no body; calling it only makes sure the static constructor has run.
        /// </summary>
        public static void Apply() { }

        public static string NewFile()
        {
            // A new Guid gives each call its own file in the temp directory.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        }
    }
}
