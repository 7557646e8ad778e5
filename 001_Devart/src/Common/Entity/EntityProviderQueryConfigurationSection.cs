using System.ComponentModel;
using System.Configuration;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Configuration for query options.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EntityProviderQueryConfigurationSection : ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EntityProviderQueryConfigurationSection"/> class.
    /// </summary>
    public EntityProviderQueryConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the query options. Only these two flags round-trip through the config file.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.QueryOptions, this);
    }

    protected override void PostDeserialize()
    {
      CopyValues(this, DbConfiguration2.QueryOptions);
    }

    private static void CopyValues(EntityProviderQueryConfigurationSection entityConfig, ProviderFlags clientConfig)
    {
      clientConfig.NoEscapeLike = entityConfig.NoEscapeLike;
      clientConfig.UseCSharpNullComparisonBehavior = entityConfig.UseCSharpNullComparisonBehavior;
    }
    
    private static void CopyValues(ProviderFlags clientConfig, EntityProviderQueryConfigurationSection entityConfig)
    {
      entityConfig.NoEscapeLike = clientConfig.NoEscapeLike;
      entityConfig.UseCSharpNullComparisonBehavior = clientConfig.UseCSharpNullComparisonBehavior;
    }

    /// <summary>
    /// Specifies the NoEscapeLike.
    /// </summary>
    [ConfigurationProperty("NoEscapeLike")]
    public bool NoEscapeLike
    {
      get { return (bool)this["NoEscapeLike"]; }
      set { this["NoEscapeLike"] = value; }
    }

    /// <summary>
    /// Specifies whether to use the C# language null comparison behavior.
    /// </summary>
    [ConfigurationProperty("UseCSharpNullComparisonBehavior")]
    public bool UseCSharpNullComparisonBehavior
    {
      get { return (bool)this["UseCSharpNullComparisonBehavior"]; }
      set { this["UseCSharpNullComparisonBehavior"] = value; }
    }
  }
}
