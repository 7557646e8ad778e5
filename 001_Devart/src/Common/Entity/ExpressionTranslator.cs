namespace Devart.Common.Entity
{
  /// <summary>
  /// Writes the names and literals of the command tree as SQL text.
  /// </summary>
  internal class ExpressionTranslator
  {
    /// <summary>
    /// Writes a string as a SQL literal: in single quotes, with each quote doubled.
    /// </summary>
    internal static string QuoteString(string value)
    {
      return "'" + value.Replace("'", "''") + "'";
    }

    /// <summary>
    /// The name of a table as SQL text: its schema, unless the naming options drop it, and its name.
    /// At design time, with the history table prefix on, the migration history table takes the
    /// prefixed name.
    /// </summary>
    internal virtual string GetTableName(ScanExpression scan)
    {
      string schema = scan.SchemaName;
      string table = scan.TableName;
      if (DbConfiguration2.Workarounds.IgnoreSchemaName || (DbConfiguration2.Workarounds.IgnoreDboSchemaName && schema == MigrationHistoryConfig.DefaultSchema))
        schema = null;
      if (DbConfiguration2.Workarounds.DisableQuoting && MigrationHistoryConfig.IsDesignTime && table == MigrationHistoryConfig.HistoryTableName)
        table = MigrationHistoryConfig.HistoryTablePrefix;
      string name = QuoteIdentifier(table);
      return string.IsNullOrEmpty(schema) ? name : QuoteIdentifier(schema) + "." + name;
    }

    protected virtual string QuoteIdentifier(string name)
    {
      return name;
    }
  }
}
