using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;

namespace SQLiteEntityExample
{
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>
    /// This attribute ties the context to the Devart SQLite provider services in code, so no
    /// provider entry is needed in the config file.
    /// </summary>
    [DbConfigurationType(typeof(SQLiteEntityProviderServicesConfiguration))]
    public class StoreContext : DbContext
    {
        /// <summary>
        /// Passing true gives the context ownership of the connection, so disposing the context
        /// also disposes the connection.
        /// </summary>
        public StoreContext(string file) : base(new SQLiteConnection("Data Source=" + file), true) { }

        public DbSet<Product> Products { get; set; }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly one argument, the database file, is accepted. Anything else prints usage and
            // exits with code 1.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: SQLiteEntityExample <database file>");
                return 1;
            }
            using (var context = new StoreContext(args[0]))
            {
                context.Database.Create();
                context.Products.AddRange(new List<Product>
                {
                    new Product { Name = "Apple", Price = 0.5m },
                    new Product { Name = "Apricot", Price = 1.25m },
                    new Product { Name = "Banana", Price = 0.25m }
                });
                context.SaveChanges();

                // SQLite's LIKE ignores ASCII case, so "ap%" keeps Apple and Apricot but not
                // Banana. The rows print as Apple first (Length 5, Total 2.00) and then Apricot
                // (Length 7, Total 5.00).
                var rows = context.Products
                    .Where(p => SQLiteFunctions.Like(p.Name, "ap%"))
                    .OrderBy(p => p.Name)
                    .Select(p => new { p.Id, Name = p.Name.ToUpper(), Length = SQLiteFunctions.Length(p.Name), Total = p.Price * 4 })
                    .ToList();
                foreach (var row in rows)
                    Console.WriteLine("{0} {1} {2} {3}", row.Id, row.Name, row.Length, row.Total);

                // This removes what Create made, so a later run on the same file can call Create
                // again.
                context.Database.Delete();
            }
            return 0;
        }
    }
}
