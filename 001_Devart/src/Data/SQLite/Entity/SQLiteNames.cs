/*
 * Static helpers for SQLite object names and column type names; type names are folded into a
 * smaller set of lower-case forms.
 */
using System;
using Devart.Common.Entity;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity
{
  internal static class SQLiteNames
  {
    /// <summary>
    /// With DisableQuoting set, the name is returned exactly as given. Otherwise quoting is left to
    /// SQLiteUtils, which quotes only when needed.
    /// </summary>
    public static string QuoteName(string objectName)
    {
      if (DbConfiguration2.Workarounds.DisableQuoting)
        return objectName;
      else
        return SQLiteUtils.QuoteIfNeed(objectName);
    }

    public static string UnquoteName(string objectName)
    {
      return SQLiteUtils.UnQuoteName(objectName);
    }

    /// <summary>
    /// Matching ignores case by lowering with the current culture. Known synonyms map to one name,
    /// so BIGINT or Int64 become integer and Float becomes double, and anything else, such as
    /// VARCHAR, comes back lowered as varchar. A null argument throws.
    /// </summary>
    public static string NormalizeTypeName(string oldType)
    {
      switch (oldType.ToLower())
      {
        case "bit":
        case "yesno":
        case "logical":
        case "bool":
          return "boolean";

        case "bigint":
        case "integer":
        case "autoincrement":
        case "identity":
        case "int64":
        case "long":
          return "integer";

        case "float":
          return "double";

        case "uniqueidentifier":
          return "guid";

        default:
          return oldType.ToLower();
      }
    }
  }
}
