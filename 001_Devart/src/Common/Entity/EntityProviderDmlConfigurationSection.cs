/*
 * Binds configuration file elements to the provider's global DML options in both directions.
 * Before an element is read, the configuration system resets it, and Reset then seeds it from the
 * live options, so attributes absent from the file keep their current runtime values. After the
 * attributes are read, PostDeserialize copies the element's values back into the live options. The
 * batch update element follows the same two steps against the batch update group of those options,
 * with its own pair of copy methods.
 */
using System.ComponentModel;
using System.Configuration;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Configuration for DML options.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EntityProviderDmlConfigurationSection : ConfigurationElement
  {
    public EntityProviderDmlConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the DML options, so attributes missing from the file keep the runtime values.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.DmlOptions, this);
    }

    /// <summary>
    /// Runs once the attributes are read, so values from the file, laid over the seeded ones,
    /// become the live DML options.
    /// </summary>
    protected override void PostDeserialize()
    {
      CopyValues(this, DbConfiguration2.DmlOptions);
    }

    /// <summary>
    /// Element to live options through the options' setters; the argument order picks the
    /// direction, and the overload below runs the other way.
    /// </summary>
    private static void CopyValues(EntityProviderDmlConfigurationSection entityConfig, SqlGenerationOptions clientConfig)
    {
      clientConfig.SetParametersAsLiterals(entityConfig.ParametersAsLiterals);
      clientConfig.SetInsertNullBehaviour(entityConfig.InsertNullBehaviour);
      clientConfig.SetReuseParameters(entityConfig.ReuseParameters);
    }

    /// <summary>
    /// Live options to element, used by Reset to seed the element before the file is read.
    /// </summary>
    private static void CopyValues(SqlGenerationOptions clientConfig, EntityProviderDmlConfigurationSection entityConfig)
    {
      entityConfig.ParametersAsLiterals = clientConfig.GetParametersAsLiterals();
      entityConfig.InsertNullBehaviour = clientConfig.GetInsertNullBehaviour();
      entityConfig.ReuseParameters = clientConfig.GetReuseParameters();
    }

    /// <summary>
    /// Each property keeps its value in the element's property bag under its attribute name, so the
    /// indexer key string must match the ConfigurationProperty name exactly.
    /// </summary>
    [ConfigurationProperty("ParametersAsLiterals")]
    public bool ParametersAsLiterals
    {
      get { return (bool)this["ParametersAsLiterals"]; }
      set { this["ParametersAsLiterals"] = value; }
    }

    [ConfigurationProperty("InsertNullBehaviour")]
    public InsertNullBehaviour InsertNullBehaviour
    {
      get { return (InsertNullBehaviour)this["InsertNullBehaviour"]; }
      set { this["InsertNullBehaviour"] = value; }
    }

    [ConfigurationProperty("ReuseParameters")]
    public bool ReuseParameters
    {
      get { return (bool)this["ReuseParameters"]; }
      set { this["ReuseParameters"] = value; }
    }

    /// <summary>
    /// Holds the nested batch update element in the same property bag, under the key BatchUpdates.
    /// </summary>
    public EntityProviderCommonBatchUpdateConfigurationSection BatchUpdates
    {
      get { return (EntityProviderCommonBatchUpdateConfigurationSection)this["BatchUpdates"]; }
      set { this["BatchUpdates"] = value; }
    }
  }

  /// <summary>
  /// Configuration for batch updates.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EntityProviderCommonBatchUpdateConfigurationSection : ConfigurationElement
  {
    public EntityProviderCommonBatchUpdateConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.DmlOptions.GetBatchUpdates(), this);
    }

    /// <summary>
    /// After reading, the file's batch settings replace those of the live batch update group.
    /// </summary>
    protected override void PostDeserialize()
    {
      CopyValues(this, DbConfiguration2.DmlOptions.GetBatchUpdates());
    }

    /// <summary>
    /// Element to live batch options; the next overload copies the live options into the element
    /// for seeding.
    /// </summary>
    private static void CopyValues(EntityProviderCommonBatchUpdateConfigurationSection entityConfig, SqlOptions clientConfig)
    {
      clientConfig.Enabled = entityConfig.Enabled;
      clientConfig.BatchSize = entityConfig.BatchSize;
      clientConfig.AsynchronousBatch = entityConfig.AsynchronousBatch;
    }

    private static void CopyValues(SqlOptions clientConfig, EntityProviderCommonBatchUpdateConfigurationSection entityConfig)
    {
      entityConfig.Enabled = clientConfig.Enabled;
      entityConfig.BatchSize = clientConfig.BatchSize;
      entityConfig.AsynchronousBatch = clientConfig.AsynchronousBatch;
    }

    [ConfigurationProperty("Enabled")]
    public bool Enabled
    {
      get { return (bool)this["Enabled"]; }
      set { this["Enabled"] = value; }
    }

    [ConfigurationProperty("BatchSize")]
    public int BatchSize
    {
      get { return (int)this["BatchSize"]; }
      set { this["BatchSize"] = value; }
    }

    [ConfigurationProperty("AsynchronousBatch")]
    public bool AsynchronousBatch
    {
      get { return (bool)this["AsynchronousBatch"]; }
      set { this["AsynchronousBatch"] = value; }
    }
  }
}
