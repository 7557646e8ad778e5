/*
 * Provides one shared SQLite action factory that adds nothing to the base factory's behaviour.
 */
using Devart.Data.SQLite;
using Devart.Common.Entity;
using System.Data.Common;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteActionFactory : DbActionFactoryBase
  {
    private SQLiteActionFactory()
    {
    }

    internal static SQLiteActionFactory Instance = new SQLiteActionFactory();
  }
}
