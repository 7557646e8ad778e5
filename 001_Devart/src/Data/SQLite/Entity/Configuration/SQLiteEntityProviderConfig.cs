/*
 * Exposes one process-wide SQLite provider configuration through Instance. Its sub-objects for
 * formatting, queries, DML, database scripts, workarounds and Code First are each created once by
 * the private constructor and cannot be replaced from outside.
 */
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity.Configuration
{
  public class SQLiteEntityProviderConfig
  {
    #region Singleton implementation

    /// <summary>
    /// Static field initializers run before this body, so Instance already exists when the host
    /// check runs.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static SQLiteEntityProviderConfig()
    {
      // The configuration section is read outside design time, or at design time while the
      // migrations tool is running.
      if (HostDetector.CurrentHost() != ExecutionMode.DesignTime || MigrationHistoryConfig.IsMigrationsToolRunning())
      {
        var configSection = (SQLiteEntityProviderConfigurationSection)ConfigurationManager.GetSection("Devart.Data.SQLite.Entity");
      }
    }

    private SQLiteEntityProviderConfig()
    {
      SqlFormatting = new SQLiteEntityProviderSqlFormattingConfig();
      QueryOptions = new SQLiteEntityProviderQueryConfig();
      DmlOptions = new SQLiteEntityProviderDmlConfig();
      DatabaseScript = new SQLiteEntityProviderDatabaseScriptConfig();
      Workarounds = new SQLiteEntityProviderWorkaroundConfig();
      CodeFirstOptions = new SQLiteEntityProviderCodeFirstConfig();
    }

    public static SQLiteEntityProviderConfig Instance { get; private set; } = new SQLiteEntityProviderConfig();

    public SQLiteEntityProviderSqlFormattingConfig SqlFormatting { get; private set; }

    public SQLiteEntityProviderQueryConfig QueryOptions { get; private set; }

    public SQLiteEntityProviderDmlConfig DmlOptions { get; private set; }

    public SQLiteEntityProviderDatabaseScriptConfig DatabaseScript { get; private set; }

    public SQLiteEntityProviderWorkaroundConfig Workarounds { get; private set; }

    public SQLiteEntityProviderCodeFirstConfig CodeFirstOptions { get; private set; }
    #endregion
  }
}
