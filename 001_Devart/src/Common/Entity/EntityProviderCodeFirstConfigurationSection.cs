using System.Configuration;
using System.Data.Entity;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Configuration for code first.
  /// </summary>
  [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
  public class EntityProviderCodeFirstConfigurationSection : global::System.Configuration.ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EntityProviderCodeFirstConfigurationSection"/> class.
    /// </summary>
    public EntityProviderCodeFirstConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the Code First options, so attributes missing from the file keep the runtime values.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.CodeFirstOptions, this);
    }

    protected override void PostDeserialize()
    {
      CopyValues(this, DbConfiguration2.CodeFirstOptions);
    }

    private static void CopyValues(EntityProviderCodeFirstConfigurationSection entityConfig, GenerationOptions clientConfig)
    {
      clientConfig.AddTableNameInDefaultIndexName = entityConfig.AddTableNameInDefaultIndexName;
      clientConfig.DisableIndexQuoting = entityConfig.DisableIndexQuoting;
      clientConfig.RemoveSchemaFromDefaultConstraintName = entityConfig.RemoveSchemaFromDefaultConstraintName;
    }
    
    private static void CopyValues(GenerationOptions clientConfig, EntityProviderCodeFirstConfigurationSection entityConfig)
    {
      entityConfig.AddTableNameInDefaultIndexName = clientConfig.AddTableNameInDefaultIndexName;
      entityConfig.DisableIndexQuoting = clientConfig.DisableIndexQuoting;
      entityConfig.RemoveSchemaFromDefaultConstraintName = clientConfig.RemoveSchemaFromDefaultConstraintName;
    }
    
    /// <summary>
    /// Specifies whether table name should be used in default unique index name.
    /// </summary>
    [ConfigurationProperty("AddTableNameInDefaultIndexName")]
    public bool AddTableNameInDefaultIndexName
    {
      get { return (bool)this["AddTableNameInDefaultIndexName"]; }
      set { this["AddTableNameInDefaultIndexName"] = value; }
    }

    /// <summary>
    /// Specifies whether default unique index names should not be quoted in migrations.
    /// </summary>
    [ConfigurationProperty("DisableIndexQuoting")]
    public bool DisableIndexQuoting
    {
      get { return (bool)this["DisableIndexQuoting"]; }
      set { this["DisableIndexQuoting"] = value; }
    }

    /// <summary>
    /// Specifies whether schema should be removed from default constraint name.
    /// </summary>
    [ConfigurationProperty("RemoveSchemaFromDefaultConstraintName")]
    public bool RemoveSchemaFromDefaultConstraintName
    {
      get { return (bool)this["RemoveSchemaFromDefaultConstraintName"]; }
      set { this["RemoveSchemaFromDefaultConstraintName"] = value; }
    }
  }
}
