/*
 * Keeps five workaround settings in step between the application configuration file and the
 * runtime object SQLiteEntityProviderConfig.Instance.Workarounds, copying them in both directions.
 * Reset first fills the element from the runtime object, and PostDeserialize then writes the
 * element, with whatever the file set, back to it. Both directions go through a pair of static
 * CopyValues overloads that copy the same five properties. The properties keep their values in the
 * element's own property bag, under the attribute names from their ConfigurationProperty
 * attributes.
 */
using System.ComponentModel;
using System.Configuration;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for workarounds.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderWorkaroundConfigurationSection : ConfigurationElement
  {
    public SQLiteEntityProviderWorkaroundConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds the element from the current runtime settings, so attributes missing from the file
      // keep the runtime values.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(SQLiteEntityProviderConfig.Instance.Workarounds, this);
    }

    protected override void PostDeserialize()
    {
      base.PostDeserialize();

      // Runs once all attributes have been read. All five values are written back, including those
      // only seeded in Reset, so a setting the file leaves out is written back unchanged.
      CopyValues(this, SQLiteEntityProviderConfig.Instance.Workarounds);
    }

    /// <summary>
    /// Element to runtime object. Each getter casts the value stored in the element's property bag.
    /// </summary>
    private static void CopyValues(SQLiteEntityProviderWorkaroundConfigurationSection entityConfig, SQLiteEntityProviderWorkaroundConfig clientConfig)
    {
      clientConfig.IgnoreSchemaName = entityConfig.IgnoreSchemaName;
      clientConfig.IgnoreDboSchemaName = entityConfig.IgnoreDboSchemaName;
      clientConfig.DisableQuoting = entityConfig.DisableQuoting;
      clientConfig.UseInvariantProviderManifestToken = entityConfig.UseInvariantProviderManifestToken;
      clientConfig.ProviderManifestToken = entityConfig.ProviderManifestToken;
    }

    /// <summary>
    /// Runtime object to element. A null ProviderManifestToken is stored as null.
    /// </summary>
    private static void CopyValues(SQLiteEntityProviderWorkaroundConfig clientConfig, SQLiteEntityProviderWorkaroundConfigurationSection entityConfig)
    {
      entityConfig.IgnoreSchemaName = clientConfig.IgnoreSchemaName;
      entityConfig.IgnoreDboSchemaName = clientConfig.IgnoreDboSchemaName;
      entityConfig.DisableQuoting = clientConfig.DisableQuoting;
      entityConfig.UseInvariantProviderManifestToken = clientConfig.UseInvariantProviderManifestToken;
      entityConfig.ProviderManifestToken = clientConfig.ProviderManifestToken;
    }

    /// <summary>
    /// The attribute name in the ConfigurationProperty attribute and the indexer key must be the
    /// same string, or the file value and the property would use different entries.
    /// </summary>
    [ConfigurationProperty("IgnoreSchemaName")]
    public bool IgnoreSchemaName
    {
      get { return (bool)this["IgnoreSchemaName"]; }
      set { this["IgnoreSchemaName"] = value; }
    }

    [ConfigurationProperty("IgnoreDboSchemaName")]
    public bool IgnoreDboSchemaName
    {
      get { return (bool)this["IgnoreDboSchemaName"]; }
      set { this["IgnoreDboSchemaName"] = value; }
    }

    [ConfigurationProperty("DisableQuoting")]
    public bool DisableQuoting
    {
      get { return (bool)this["DisableQuoting"]; }
      set { this["DisableQuoting"] = value; }
    }

    [ConfigurationProperty("UseInvariantProviderManifestToken")]
    public bool UseInvariantProviderManifestToken
    {
      get { return (bool)this["UseInvariantProviderManifestToken"]; }
      set { this["UseInvariantProviderManifestToken"] = value; }
    }

    /// <summary>
    /// The only string setting. Its getter returns whatever the bag holds, which may be null.
    /// </summary>
    [ConfigurationProperty("ProviderManifestToken")]
    public string ProviderManifestToken
    {
      get { return (string)this["ProviderManifestToken"]; }
      set { this["ProviderManifestToken"] = value; }
    }
  }
}
