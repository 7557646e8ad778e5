using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Provides a set of workaround common parameters for configuring the SQLiteEntityProviderServices.
  /// </summary>
  /// <seealso cref="SQLiteEntityProviderConfig.Workaround">SQLiteEntityProviderConfig.Workaround Property</seealso>
  /// <seealso cref="SQLiteEntityProviderWorkaroundConfig"/>
  public class SQLiteEntityProviderWorkaroundConfig
  {
    internal SQLiteEntityProviderWorkaroundConfig()
    {

    }

    /// <summary>
    /// Controls whether to ignore in generated queries schema name prefixes.
    /// </summary>
    /// <value><b>true</b> if generated queries does not contain schema name prefixes; otherwise, <b>false</b>. The default value - <b>false</b>.</value>
    /// <remarks>By default provider generates queries with explicit schema name prefixes. If EF-model contains entities from different schemas, queries with explicit schema names can be executed. However, if EF-model contains entities from single schema and database ltself does not suppoet schemas, queries executiion will fail because of invalid schema names in queries. The <b>IgnoreSchemaName</b> property was introduced to eliminate this problem.If you want to suppress schema name prefixes regardless of the situation (excluding the dbo schema), set this property to <b>true</b></remarks>
    public bool IgnoreSchemaName
    {
      get
      {
        return DbConfiguration2.Workarounds.IgnoreSchemaName;
      }
      set
      {
        DbConfiguration2.Workarounds.IgnoreSchemaName = value;
      }
    }

    /// <summary>
    /// Controls whether to ignore in generated queries <c>dbo</c> schema name prefixes.
    /// </summary>
    /// <value><b>true</b> if generated queries does not contain schema name prefixes <c>dbo</c>; otherwise, <b>false</b>. The default value - <b>false</b>.</value>
    /// <remarks>By default provider generates queries with explicit schema name prefixes. If EF-model contains entities from different schemas, queries with explicit schema names can be executed. However, if EF-model contains entities from single schema and database itself support dbo schema names, queries with explicit <c>dbo</c> schema name will fail because EF do not support any <c>dbo</c> properties. In this case if generated queries would not contain <c>dbo</c> schema name prefixes, queries will be executed successfully. <b>IgnoreDboSchemaName</b> property was introduced to solve this problem. If you want to suppress schema name prefixes only for dbo schema, set this property to <b>true</b></remarks>
    public bool IgnoreDboSchemaName
    {
      get
      {
        return DbConfiguration2.Workarounds.IgnoreDboSchemaName;
      }
      set
      {
        DbConfiguration2.Workarounds.IgnoreDboSchemaName = value;
      }
    }

    /// <summary>
    /// Controls whether to quote objects name in generated queries.
    /// </summary>
    /// <value><b>true</b> if you want to disable quoting; otherwise, <b>false</b>. The default value - <b>false</b>.</value>
    /// <remarks><para>By default provider generates queries with quoted identifiers. In some cases, you may want to disable this behavior. For example, when EF handles stored procedures with parameters without EdmFunction attribute. It doesn't quote parameter names irrespectively of StoreGeneratedPattern. Thus name mismatch can occurs.</para>
    /// <para>You should notice that, in general, disabling quoting is highly not recommended.</para></remarks>
    public bool DisableQuoting
    {
      get
      {
        return DbConfiguration2.Workarounds.DisableQuoting;
      }
      set
      {
        DbConfiguration2.Workarounds.DisableQuoting = value;
      }
    }

    /// <remarks><para>If you share an EntityConnection across different connections with the same database server version, you can use this property to eliminate version hint errors.</para>
    /// <para>SQLiteEntityProviderServices.GetDbProviderManifestToken() returns different provider manifest tokens for different versions. Use this property to force a single provider manifest token. The default value of this property - <b>false</b>.</para></remarks>
    public bool UseInvariantProviderManifestToken
    {
      get
      {
        return DbConfiguration2.Workarounds.UseInvariantProviderManifestToken;
      }
      set
      {
        DbConfiguration2.Workarounds.UseInvariantProviderManifestToken = value;
      }
    }


    /// <summary>
    /// Explicitly assigns a provider manifest to be used.
    /// </summary>
    /// <remarks>Set to non-null value in order to provide a provider manifest to be used instead of determining it using some heuristics.</remarks>
    public string ProviderManifestToken
    {
      // Returns an empty string, never null, when no explicit storage is set.
      get { return ExplicitStorage == null ? string.Empty : ExplicitStorage.Name; }
      set
      {
        // Null or empty clears the explicit storage so the version is found from the connection
        // again.
        if (string.IsNullOrEmpty(value))
          ExplicitStorage = null;
        else if (ExplicitStorage == null || ExplicitStorage.Name != value)
        {
          // Clearing first means that if resolving the new token throws, no stale storage is left
          // in place.
          ExplicitStorage = null;
          ExplicitStorage = SQLiteManifestResolver.Instance.GetStorageForManifestToken(value);
        }
      }
    }

    SQLiteVersionInfo explicitStorage;
    internal SQLiteVersionInfo ExplicitStorage
    {
      get { return explicitStorage; }
      set { explicitStorage = value; }
    }
  } // SQLiteEntityProviderWorkaroundConfig
}
