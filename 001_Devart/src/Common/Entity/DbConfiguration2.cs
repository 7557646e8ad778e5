/*
 * Holds process-wide provider settings as static properties, one options object per area, all
 * created once by the static constructor before the type is first used. The setters are private
 * and nothing here reassigns them, so every reader shares the same objects and sees changes made
 * through them. Other code, such as DbObject's constructor and the schema filter, reads these
 * objects directly.
 */
using Devart.Data;

namespace Devart.Common.Entity
{
  internal class DbConfiguration2
  {
    private static ModelOptions _sqlFormatting;
    private static ProviderFlags _queryOptions;
    private static SqlGenerationOptions _dmlOptions;
    private static DbConfigurationSet _databaseScript;
    private static TableOptions _workarounds;
    private static GenerationOptions _codeFirstOptions;
    private static CacheOptions _cacheOptions;

    /// <summary>
    /// Private, so the type is used only through its static members.
    /// </summary>
    private DbConfiguration2()
    {
    }

    /// <summary>
    /// Runs once, before the first access to any static member; if an options constructor throws,
    /// the type stays unusable for the rest of the process.
    /// </summary>
    static DbConfiguration2()
    {
      SqlFormatting = new ModelOptions();
      QueryOptions = new ProviderFlags();
      DmlOptions = new SqlGenerationOptions();
      DatabaseScript = new DbConfigurationSet();
      Workarounds = new TableOptions();
      CodeFirstOptions = new GenerationOptions();
      CacheOptions = new CacheOptions();
      // IgnoreDboSchemaName is copied once, at type initialization. Later changes to
      // MigrationHistoryConfig.IsInitialized are not seen here.
      Workarounds.IgnoreDboSchemaName = MigrationHistoryConfig.IsInitialized;
    }

    public static ModelOptions SqlFormatting
    {
      get
      {
        return _sqlFormatting;
      }
      private set
      {
        _sqlFormatting = value;
      }
    }

    public static ProviderFlags QueryOptions
    {
      get
      {
        return _queryOptions;
      }
      private set
      {
        _queryOptions = value;
      }
    }

    public static SqlGenerationOptions DmlOptions
    {
      get
      {
        return _dmlOptions;
      }
      private set
      {
        _dmlOptions = value;
      }
    }

    public static DbConfigurationSet DatabaseScript
    {
      get
      {
        return _databaseScript;
      }
      private set
      {
        _databaseScript = value;
      }
    }

    public static TableOptions Workarounds
    {
      get
      {
        return _workarounds;
      }
      private set
      {
        _workarounds = value;
      }
    }

    public static GenerationOptions CodeFirstOptions
    {
      get
      {
        return _codeFirstOptions;
      }
      private set
      {
        _codeFirstOptions = value;
      }
    }

    public static CacheOptions CacheOptions
    {
      get
      {
        return _cacheOptions;
      }
      private set
      {
        _cacheOptions = value;
      }
    }
  }
}
