/*
 * EF provider services for SQLite. The manifest token is the Name of the storage version that
 * SQLiteManifestResolver picks for a connection, and GetDbProviderManifest maps a token back to a
 * storage to build a SQLiteEntityProviderManifest. Commands come from converting an EF command
 * tree with CommandTreeConverter and building a DbCommand for the manifest's version info.
 * Database creation, deletion and existence checks go through SQLiteDatabaseCreator.
 */
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Runtime.CompilerServices;
using Devart.Common.Entity;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Use as plugins (see <a href="http://msdn2.microsoft.com/en-us/library/system.data.common.dbproviderservices.aspx">DbProviderServices</a> MSDN-reference).
  /// </summary>
  public sealed class SQLiteEntityProviderServices : DbEntityProviderServices
  {
    /// <summary>
    /// A shared instance; the configuration's CreateProviderServices builds a separate one of its
    /// own.
    /// </summary>
    public static readonly SQLiteEntityProviderServices Instance = new SQLiteEntityProviderServices();

    /// <summary>
    /// Static field initializers run before this body, so Instance above already exists when the
    /// config singleton is touched.
    /// </summary>
    static SQLiteEntityProviderServices()
    {
      SQLiteEntityProviderConfig config = SQLiteEntityProviderConfig.Instance; // force configuration code path to be initialized
    }

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
    {
      if (providerManifest == null)
        throw new ArgumentNullException("DbProviderManifest");

      // Only SQLite manifests are accepted, because CreateCommandFor casts to
      // SQLiteEntityProviderManifest.
      if (!(providerManifest is SQLiteEntityProviderManifest))
        throw new ArgumentException(string.Format("DbProviderManifest argument: Waiting for SQLiteEntityProviderManifest, but {0} found.", providerManifest.GetType().FullName));

      // The built DbCommand serves as a prototype, and the base CreateCommandDefinition wraps it
      // in the returned definition.
      DbCommand prototype = CreateCommandFor((DbProviderManifestAdapter)providerManifest, commandTree);
      return CreateCommandDefinition(prototype);
    }

    private DbCommand CreateCommandFor(DbProviderManifestAdapter manifest, DbCommandTree tree)
    {
      SQLiteEntityProviderManifest sqlManifest = (SQLiteEntityProviderManifest)manifest;
      CommandTreeConverter converter = new CommandTreeConverter(sqlManifest);
      CommandDefinitionBuilder translator = new CommandDefinitionBuilder(converter.Translate(tree), sqlManifest.GetVersionInfo());
      return translator.BuildCommand();
    }

    /// <summary>
    /// Rejects null and any connection that is not a SQLiteConnection. The token is the resolved
    /// storage's Name, the same string GetDbProviderManifest accepts back.
    /// </summary>
    protected override string GetDbProviderManifestToken(DbConnection baseConnection)
    {
      if (baseConnection == null)
        throw new ArgumentNullException("connection");

      SQLiteConnection connection = baseConnection as SQLiteConnection;
      if (connection == null)
      {
        throw new ArgumentException("Mapping_Provider_WrongConnectionType(typeof(SQLiteConnection))");
      }

      return SQLiteManifestResolver.Instance.GetStorageForConnection(connection).Name;
    }

    /// <summary>
    /// Each call builds a new manifest from the storage that the resolver returns for the token.
    /// </summary>
    protected override DbProviderManifest GetDbProviderManifest(string versionHint)
    {
      return new SQLiteEntityProviderManifest(SQLiteManifestResolver.Instance.GetStorageForManifestToken(versionHint));
    }

    /// <summary>
    /// These connection-based operations get their manifest from the connection's own token, so
    /// they need a SQLiteConnection.
    /// </summary>
    protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
      SQLiteDatabaseCreator generator = new SQLiteDatabaseCreator(storeItemCollection, connection, commandTimeout, GetManifestForConnection(connection));
      generator.CreateDatabase();
    }

    /// <summary>
    /// Script generation uses only the token and never touches a connection.
    /// </summary>
    protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
    {
      SQLiteDatabaseCreator generator = new SQLiteDatabaseCreator(storeItemCollection, GetManifest(providerManifestToken));
      return generator.CreateDatabaseScript();
    }

    protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
      SQLiteDatabaseCreator generator = new SQLiteDatabaseCreator(storeItemCollection, connection, commandTimeout, GetManifestForConnection(connection));
      generator.DeleteDatabase();
    }

    protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
    {
      SQLiteDatabaseCreator generator = new SQLiteDatabaseCreator(storeItemCollection, connection, commandTimeout, GetManifestForConnection(connection));
      return generator.DatabaseExists();
    }


    /// <summary>
    /// A public method rather than an EF override; it is the delete counterpart of
    /// DbCreateDatabaseScript and also works from the token alone.
    /// </summary>
    public string DeleteDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
    {
      SQLiteDatabaseCreator generator = new SQLiteDatabaseCreator(storeItemCollection, GetManifest(providerManifestToken));
      return generator.DeleteDatabaseScript();
    }
  }
}
