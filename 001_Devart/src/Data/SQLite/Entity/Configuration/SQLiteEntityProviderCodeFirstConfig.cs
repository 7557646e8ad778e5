namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration CodeFirst.
  /// </summary>
  public class SQLiteEntityProviderCodeFirstConfig : Devart.Common.Entity.DbEntityProviderConfig
  {
    internal SQLiteEntityProviderCodeFirstConfig()
    {
    }
    /// <summary>
    /// Specifies whether schema should be removed from default constraint name.
    /// </summary>
    public bool RemoveSchemaFromDefaultConstraintName
    {
      get { return Devart.Common.Entity.DbConfiguration2.CodeFirstOptions.RemoveSchemaFromDefaultConstraintName; }
      set { Devart.Common.Entity.DbConfiguration2.CodeFirstOptions.RemoveSchemaFromDefaultConstraintName = value; }
    }

    /// <summary>
    /// Specifies whether table name should be used in default unique index name.
    /// </summary>
    public bool AddTableNameInDefaultIndexName
    {
      get { return Devart.Common.Entity.DbConfiguration2.CodeFirstOptions.AddTableNameInDefaultIndexName; }
      set { Devart.Common.Entity.DbConfiguration2.CodeFirstOptions.AddTableNameInDefaultIndexName = value; }
    }
  }
}
