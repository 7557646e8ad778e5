/*
 * Root configuration section for the SQLite entity provider, exposing six child elements through
 * the base indexer. The SqlFormatting, QueryOptions and CodeFirstOptions elements copy their
 * values from the shared DbConfiguration2 options in Reset and back in PostDeserialize, so reading
 * the section updates runtime settings.
 */
using System.ComponentModel;
using System.Configuration;
using System.Data.Entity;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderConfigurationSection : global::Devart.Common.Entity.EntityProviderConfigurationSection
  {
    /// <summary>
    /// Private, so no outside code can create the section with new.
    /// </summary>
    private SQLiteEntityProviderConfigurationSection()
    {
    }

    /// <summary>
    /// Defined SqlFormatting configuration section.
    /// </summary>
    [ConfigurationProperty("SqlFormatting")]
    public global::Devart.Common.Entity.EntityProviderSqlFormattingConfigurationSection SqlFormatting
    {
      // The indexer key must match the ConfigurationProperty name, since the base class looks the
      // value up by that string.
      get { return (global::Devart.Common.Entity.EntityProviderSqlFormattingConfigurationSection)this["SqlFormatting"]; }
      set { this["SqlFormatting"] = value; }
    }

    /// <summary>
    /// Defined QueryOptions configuration section.
    /// </summary>
    [ConfigurationProperty("QueryOptions")]
    public global::Devart.Common.Entity.EntityProviderQueryConfigurationSection QueryOptions
    {
      get { return (global::Devart.Common.Entity.EntityProviderQueryConfigurationSection)this["QueryOptions"]; }
      set { this["QueryOptions"] = value; }
    }

    /// <summary>
    /// Defined DmlOptions configuration section.
    /// </summary>
    [ConfigurationProperty("DmlOptions")]
    public SQLiteEntityProviderDmlConfigurationSection DmlOptions
    {
      // Typed as the SQLite subclass, whose BatchUpdates hides the base property with new.
      get { return (SQLiteEntityProviderDmlConfigurationSection)this["DmlOptions"]; }
      set { this["DmlOptions"] = value; }
    }
    
    /// <summary>
    /// Defined CodeFirstOptions configuration section.
    /// </summary>
    [ConfigurationProperty("CodeFirstOptions")]
    public global::Devart.Common.Entity.EntityProviderCodeFirstConfigurationSection CodeFirstOptions
    {
      get { return (global::Devart.Common.Entity.EntityProviderCodeFirstConfigurationSection)this["CodeFirstOptions"]; }
      set { this["CodeFirstOptions"] = value; }
    }

    /// <summary>
    /// Defined Workarounds configuration section.
    /// </summary>
    [ConfigurationProperty("Workarounds")]
    public SQLiteEntityProviderWorkaroundConfigurationSection Workarounds
    {
      get { return (SQLiteEntityProviderWorkaroundConfigurationSection)this["Workarounds"]; }
      set { this["Workarounds"] = value; }
    }
    
    /// <summary>
    /// Defined DatabaseScript configuration section.
    /// </summary>
    [ConfigurationProperty("DatabaseScript")]
    public SQLiteEntityProviderDatabaseScriptConfigurationSection DatabaseScript
    {
      // Nests Schema, Column and ForeignKey; Column syncs with SQLiteEntityProviderConfig.Instance
      // rather than DbConfiguration2.
      get { return (SQLiteEntityProviderDatabaseScriptConfigurationSection)this["DatabaseScript"]; }
      set { this["DatabaseScript"] = value; }
    }
  }
}
