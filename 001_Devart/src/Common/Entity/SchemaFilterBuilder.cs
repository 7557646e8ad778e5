/*
 * Collects schema names and, for each schema, table names, then turns them into a SQL WHERE
 * condition on schema and table name columns. Callers register schemas through AddSchemas,
 * UseCurrentSchema or AddSchemaFilter, then call BuildWhereClause with the column names to test.
 * Each literal has its case adjusted and its quotes doubled before it is embedded. Subclasses
 * supply the current-schema expression and may turn off the schema comparison or change the case
 * preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.Common.Entity
{
  internal abstract class SchemaFilterBuilder
  {
    /// <summary>
    /// Sentinel key compared by equality in BuildWhereClause; when it is present, the schema column
    /// is compared to SchemaPrefix instead of a quoted literal.
    /// </summary>
    public static string CurrentSchemaKey = "Current SCHEMA {C353AD3D-7207-416E-A4C4-7FE3BEE0E887}";

    /// <summary>
    /// Maps each schema to its table names; an empty list means every table of that schema.
    /// </summary>
    private Dictionary<string, List<string>> _schemaColumnListDictionary = new Dictionary<string, List<string>>();
    /// <summary>
    /// When false, no schema comparison is written and each group holds only its table condition.
    /// </summary>
    protected bool qualifySchema = true;
    private bool _isInitialized;

    protected SchemaFilterBuilder()
    {
      IsInitialized = true;
    }

    internal abstract string SchemaPrefix { get; }

    /// <summary>
    /// Dictionary.Add throws ArgumentException for a schema already present, so a repeated name, a
    /// second UseCurrentSchema call or a schema already added by AddSchemaFilter makes this fail.
    /// </summary>
    public void AddSchemas(List<string> schemaList)
    {
      IsInitialized = false;

      // Each schema gets a list of its own, so a table filter added to one schema stays its own.
      foreach (var scheme in schemaList)
        _schemaColumnListDictionary.Add(scheme, new List<string>());
    }

    public void AddSchemaFilter(string schema, string columnName)
    {
      IsInitialized = false;

      // At design time with DisableQuoting set, the history table name is stored as the history
      // table prefix instead.
      if (DbConfiguration2.Workarounds.DisableQuoting && MigrationHistoryConfig.IsDesignTime && columnName == MigrationHistoryConfig.HistoryTableName)
        columnName = MigrationHistoryConfig.HistoryTablePrefix;

      if (!_schemaColumnListDictionary.Keys.Contains(schema))
        _schemaColumnListDictionary.Add(schema, new List<string>());

      var columnNameList = _schemaColumnListDictionary[schema];

      // Duplicate table names are ignored, so adding the same pair twice leaves one entry.
      if (!columnNameList.Contains(columnName))
        columnNameList.Add(columnName);
    }

    public void UseCurrentSchema()
    {
      AddSchemas(new List<string> { CurrentSchemaKey });
    }

    public string BuildWhereClause(string schemaColumnName)
    {
      return BuildWhereClause(schemaColumnName, null);
    }

    /// <summary>
    /// Example, with qualifySchema true and DisableQuoting off: columns s and t, schema main
    /// holding tables a and b, and schema temp holding none. The result is ((s = 'main' AND t IN
    /// ('a', the ParameterSeparator, 'b')), then a newline and OR, then (s = 'temp')). With no
    /// schemas registered it returns an empty string.
    /// </summary>
    public string BuildWhereClause(string schemaColumnName, string tableColumnName)
    {
      var stringBuilder = new StringBuilder();

      bool firsSchemaColumn = true;
      var schemaList = _schemaColumnListDictionary.Keys.ToList();
      // Outer parentheses are added only when two or more schemas are joined by OR, so the
      // alternatives stay grouped when a caller appends further conditions.
      bool useBracket = schemaList.Count > 1;

      if (useBracket)
        stringBuilder.Append("(");

      foreach (string schema in schemaList)
      {
        if (firsSchemaColumn)
          firsSchemaColumn = false;
        else
          stringBuilder.Append("\n    OR ");

        stringBuilder.Append("(");

        // A schema added without tables takes all of its tables, so it gets no table condition.
        bool filterTables = tableColumnName != null && _schemaColumnListDictionary[schema].Count > 0;

        if (qualifySchema)
        {
          if (schema == CurrentSchemaKey)
            stringBuilder.AppendFormat("{0} = {1}", schemaColumnName, SchemaPrefix);
          else
          {
            string schemaTyped = EscapeLiteral(GetStringTyped(schema));
            stringBuilder.AppendFormat("{0} = '{1}'", schemaColumnName, schemaTyped);
          }
          if (filterTables)
            stringBuilder.Append(" AND ");
        }

        if (filterTables)
        {
          var columnNameList = _schemaColumnListDictionary[schema];

          // A single table yields an equality test; two or more yield an IN list joined by
          // SqlFormatting.ParameterSeparator.
          if (columnNameList.Count == 1)
          {
            var columnName = columnNameList[0];
            string tableNamesTyped = EscapeLiteral(GetStringTyped(columnName));

            stringBuilder.AppendFormat("{0} = '{1}'", tableColumnName, tableNamesTyped);
          }
          else
          {
            stringBuilder.AppendFormat("{0} IN (", tableColumnName);

            bool firstTable = true;

            foreach (string columnName in columnNameList)
            {
              string tableNamesTyped = EscapeLiteral(GetStringTyped(columnName));

              if (firstTable)
                firstTable = false;
              else
                stringBuilder.Append(DbConfiguration2.SqlFormatting.ParameterSeparator);

              stringBuilder.AppendFormat("'{0}'", tableNamesTyped);
            }

            stringBuilder.Append(")");
          }
        }

        stringBuilder.Append(")");
      }

      if (useBracket)
        stringBuilder.Append(")");

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Doubles each single quote, so a name like it's becomes it''s inside the literal; null passes
    /// through unchanged.
    /// </summary>
    private static string EscapeLiteral(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// The checks run in a fixed order. Upper case wins if it is preferred. Without DisableQuoting
    /// the name is kept as given. Otherwise it is lowered when lower case is preferred, and raised
    /// to upper case if not.
    /// </summary>
    private string GetStringTyped(string value)
    {
      if (PreferUpperCase)
        return value.ToUpperInvariant();

      if (!DbConfiguration2.Workarounds.DisableQuoting)
        return value;

      if (PreferLowerCase)
        return value.ToLowerInvariant();

      return value.ToUpperInvariant();
    }

    /// <summary>
    /// With these defaults and DisableQuoting set, names are lowered, so Main becomes main.
    /// </summary>
    protected virtual bool PreferLowerCase
    {
      get
      {
        return true;
      }
    }

    protected virtual bool PreferUpperCase
    {
      get
      {
        return false;
      }
    }

    public bool IsInitialized
    {
      get
      {
        return _isInitialized;
      }
      private set
      {
        _isInitialized = value;
      }
    }
  }
}
