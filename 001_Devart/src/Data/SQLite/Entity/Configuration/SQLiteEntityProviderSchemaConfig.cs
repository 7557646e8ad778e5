namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for schema.
  /// </summary>
  public class SQLiteEntityProviderSchemaConfig : global::Devart.Common.Entity.DbEntityProviderConfig
  {
    internal SQLiteEntityProviderSchemaConfig()
    {
    }

    /// <summary>
    /// Specifies the DeleteDatabaseBehaviour.
    /// </summary>
    public DeleteDatabaseBehaviour DeleteDatabaseBehaviour
    {
      get { return (DeleteDatabaseBehaviour)global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.DeleteDatabase.Behaviour; }
      set { global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.DeleteDatabase.Behaviour = (global::Devart.Common.Entity.DeleteDatabaseBehaviour)value; }
    }
  }

  /// <summary>
  /// Configuration of foreign keys.
  /// </summary>
  public class SQLiteEntityProviderForeignKeyConfig : global::Devart.Common.Entity.DbEntityProviderConfig
  {
    internal SQLiteEntityProviderForeignKeyConfig()
    {
    }

    /// <summary>
    /// Specifies whether SQLite foreign key constraint enforcement is enabled.
    /// </summary>
    public bool Enabled
    {
      get { return global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.ForeignKey.Enabled; }
      set { global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.ForeignKey.Enabled = value; }
    }

    /// <summary>
    /// Specifies whether an index should be created for the foreign key columns.
    /// </summary>
    public bool IndexCreation
    {
      get { return global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.ForeignKey.IndexCreation; }
      set { global::Devart.Common.Entity.DbConfiguration2.DatabaseScript.ForeignKey.IndexCreation = value; }
    }
  }
}
