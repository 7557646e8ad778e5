using Devart.Data;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Static holder for the shared option groups. The private constructor prevents instances.
  /// </summary>
  internal class DbConfiguration2
  {
    private static ModelOptions _modelOptions;
    private static ProviderFlags _providerOptions;
    private static SqlGenerationOptions _viewOptions;
    private static DbConfigurationSet _configOptions;
    private static TableOptions _namingOptions;
    private static GenerationOptions _traceOptions;
    private static CacheOptions _cacheOptions;

    private DbConfiguration2()
    {
    }

    /// <summary>
    /// Every group exists before any member is read, because the static constructor runs on first
    /// access to the type.
    /// </summary>
    static DbConfiguration2()
    {
      ModelOptions = new ModelOptions();
      ProviderOptions = new ProviderFlags();
      ViewOptions = new SqlGenerationOptions();
      ConfigOptions = new DbConfigurationSet();
      NamingOptions = new TableOptions();
      TraceOptions = new GenerationOptions();
      CacheOptions = new CacheOptions();
      // AllowDefault is copied once, at type initialization. Later changes to
      // MigrationHistoryConfig.IsInitialized are not seen here.
      NamingOptions.AllowDefault = MigrationHistoryConfig.IsInitialized;
    }

    public static ModelOptions ModelOptions
    {
      get
      {
        return _modelOptions;
      }
      private set
      {
        _modelOptions = value;
      }
    }

    public static ProviderFlags ProviderOptions
    {
      get
      {
        return _providerOptions;
      }
      private set
      {
        _providerOptions = value;
      }
    }

    public static SqlGenerationOptions ViewOptions
    {
      get
      {
        return _viewOptions;
      }
      private set
      {
        _viewOptions = value;
      }
    }

    public static DbConfigurationSet ConfigOptions
    {
      get
      {
        return _configOptions;
      }
      private set
      {
        _configOptions = value;
      }
    }

    public static TableOptions NamingOptions
    {
      get
      {
        return _namingOptions;
      }
      private set
      {
        _namingOptions = value;
      }
    }

    public static GenerationOptions TraceOptions
    {
      get
      {
        return _traceOptions;
      }
      private set
      {
        _traceOptions = value;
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
