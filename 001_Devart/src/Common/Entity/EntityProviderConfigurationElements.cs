using System.ComponentModel;
using System.Configuration;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EntityProviderForeignKeyConfigurationElement : ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EntityProviderForeignKeyConfigurationElement"/> class.
    /// </summary>
    public EntityProviderForeignKeyConfigurationElement()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the shared ForeignKey options, so attributes absent from the file keep the
      // current runtime values.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.DatabaseScript.ForeignKey, this);
    }

    protected override void PostDeserialize()
    {
      // Pushes the deserialized values into the shared options.
      CopyValues(this, DbConfiguration2.DatabaseScript.ForeignKey);
    }

    private static void CopyValues(EntityProviderForeignKeyConfigurationElement entityConfig, ExecutionOptions clientConfig)
    {
      clientConfig.Enabled = entityConfig.Enabled;
      clientConfig.IndexCreation = entityConfig.IndexCreation;
    }
    
    private static void CopyValues(ExecutionOptions clientConfig, EntityProviderForeignKeyConfigurationElement entityConfig)
    {
      entityConfig.Enabled = clientConfig.Enabled;
      entityConfig.IndexCreation = clientConfig.IndexCreation;
    }

    /// <summary>
    /// Indicates whether SQLite foreign key constraint enforcement is enabled.
    /// </summary>
    [ConfigurationProperty("Enabled")]
    public bool Enabled
    {
      get { return (bool)this["Enabled"]; }
      set { this["Enabled"] = value; }
    }

    /// <summary>
    /// Indicates whether an index should be created for the foreign key columns.
    /// </summary>
    [ConfigurationProperty("IndexCreation")]
    public bool IndexCreation
    {
      get { return (bool)this["IndexCreation"]; }
      set { this["IndexCreation"] = value; }
    }
  }

  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class EntityProviderCommonSchemaConfigurationElement : ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EntityProviderCommonSchemaConfigurationElement"/> class.
    /// </summary>
    public EntityProviderCommonSchemaConfigurationElement()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the shared Schema options, so a file without DeleteDatabaseBehaviour keeps the
      // runtime value.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.DatabaseScript.DeleteDatabase, this);
    }

    protected override void PostDeserialize()
    {
      // Writes the file value into the shared Schema.Behaviour.
      CopyValues(this, DbConfiguration2.DatabaseScript.DeleteDatabase);
    }

    private static void CopyValues(EntityProviderCommonSchemaConfigurationElement entityConfig, DatabaseDeleteConfig clientConfig)
    {
      clientConfig.Behaviour = entityConfig.DeleteDatabaseBehaviour;
    }
    
    private static void CopyValues(DatabaseDeleteConfig clientConfig, EntityProviderCommonSchemaConfigurationElement entityConfig)
    {
      entityConfig.DeleteDatabaseBehaviour = clientConfig.Behaviour;
    }

    /// <summary>
    /// Gets or sets the DeleteDatabaseBehaviour.
    /// </summary>
    /// <value>The DeleteDatabaseBehaviour.</value>
    public DeleteDatabaseBehaviour DeleteDatabaseBehaviour
    {
      get { return (DeleteDatabaseBehaviour)this["DeleteDatabaseBehaviour"]; }
      set { this["DeleteDatabaseBehaviour"] = (global::Devart.Common.Entity.DeleteDatabaseBehaviour)value; }
    }
  }
}
