using System.Text;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Writes a modification command as SQLite SQL into the given text.
  /// </summary>
  internal class SQLiteInsertBulkDefaultGenerator : CommandBuilderResult
  {
    public SQLiteInsertBulkDefaultGenerator(StringBuilder builder, DmlCommandBase command, bool includeParameters, SQLiteVersionInfo versionInfo)
    {
      builder.Append(new CommandDefinitionBuilder(command, versionInfo).BuildCommand().CommandText);
    }
  }
}
