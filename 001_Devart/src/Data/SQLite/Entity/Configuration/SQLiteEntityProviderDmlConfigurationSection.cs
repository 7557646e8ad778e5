using System.ComponentModel;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for DML options.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderDmlConfigurationSection : global::Devart.Common.Entity.EntityProviderDmlConfigurationSection
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SQLiteEntityProviderDmlConfigurationSection"/> class.
    /// </summary>
    public SQLiteEntityProviderDmlConfigurationSection()
    {
    }

    /// <summary>
    /// Gets batch update options
    /// </summary>
    [global::System.Configuration.ConfigurationPropertyAttribute("BatchUpdates")]
    public new global::Devart.Common.Entity.EntityProviderCommonBatchUpdateConfigurationSection BatchUpdates
    {
      get { return (global::Devart.Common.Entity.EntityProviderCommonBatchUpdateConfigurationSection)this["BatchUpdates"]; }
      set { this["BatchUpdates"] = value; }
    }
  }
}
