using System.ComponentModel;
using System.Configuration;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderDatabaseScriptConfigurationSection : System.Configuration.ConfigurationElement
  {
    /// <summary>
    /// The constructor is private, so instances only come from the configuration system's own
    /// creation of elements.
    /// </summary>
    private SQLiteEntityProviderDatabaseScriptConfigurationSection()
    {
    }

    /// <summary>
    /// Defined Schema configuration section.
    /// </summary>
    [ConfigurationProperty("Schema")]
    public SQLiteEntityProviderSchemaConfigurationElement Schema
    {
      get { return (SQLiteEntityProviderSchemaConfigurationElement)this["Schema"]; }
      set { this["Schema"] = value; }
    }

    /// <summary>
    /// Defined Column configuration section.
    /// </summary>
    [ConfigurationProperty("Column")]
    public SQLiteEntityProviderColumnConfigurationElement Column
    {
      get { return (SQLiteEntityProviderColumnConfigurationElement)this["Column"]; }
      set { this["Column"] = value; }
    }

    /// <summary>
    /// Defined ForeignKey configuration section.
    /// </summary>
    [ConfigurationProperty("ForeignKey")]
    public global::Devart.Common.Entity.EntityProviderForeignKeyConfigurationElement ForeignKey
    {
      get { return (global::Devart.Common.Entity.EntityProviderForeignKeyConfigurationElement)this["ForeignKey"]; }
      set { this["ForeignKey"] = value; }
    }
  }

  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderSchemaConfigurationElement : global::Devart.Common.Entity.EntityProviderCommonSchemaConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SQLiteEntityProviderSchemaConfigurationElement"/> class.
    /// </summary>
    public SQLiteEntityProviderSchemaConfigurationElement()
    {
    }

    /// <summary>
    /// Gets or sets the DeleteDatabaseBehaviour.
    /// </summary>
    /// <value>The DeleteDatabaseBehaviour.</value>
    [ConfigurationProperty("DeleteDatabaseBehaviour")]
    public new DeleteDatabaseBehaviour DeleteDatabaseBehaviour
    {
      // Delegates to the base property and converts between the SQLite enum and the common one by
      // numeric value.
      get { return (DeleteDatabaseBehaviour)base.DeleteDatabaseBehaviour; }
      set { base.DeleteDatabaseBehaviour = (Devart.Common.Entity.DeleteDatabaseBehaviour)value; }
    }
  }

  /// <summary>
  /// Configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class SQLiteEntityProviderColumnConfigurationElement : System.Configuration.ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SQLiteEntityProviderColumnConfigurationElement"/> class.
    /// </summary>
    public SQLiteEntityProviderColumnConfigurationElement()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds the element from the current runtime settings. Attributes missing from the config
      // file then keep the runtime values instead of falling back to type defaults.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(SQLiteEntityProviderConfig.Instance.DatabaseScript.Column, this);
    }

    protected override void PostDeserialize()
    {
      // Runs after the file's attributes are read. Copying back here pushes the file values into
      // the runtime Column settings.
      base.PostDeserialize();

      CopyValues(this, SQLiteEntityProviderConfig.Instance.DatabaseScript.Column);
    }

    /// <summary>
    /// Copies from the config element to the runtime settings. The argument order selects the
    /// direction, so swapping arguments reverses the copy.
    /// </summary>
    private static void CopyValues(SQLiteEntityProviderColumnConfigurationElement entityConfig, SQLiteEntityProviderColumnConfig clientConfig)
    {
      clientConfig.StringColumnCollation = entityConfig.StringColumnCollation;
      clientConfig.StringColumnCustomCollationName = entityConfig.StringColumnCustomCollationName;
    }
    
    /// <summary>
    /// Copies from the runtime settings to the config element, for use before deserialization.
    /// </summary>
    private static void CopyValues(SQLiteEntityProviderColumnConfig clientConfig, SQLiteEntityProviderColumnConfigurationElement entityConfig)
    {
      entityConfig.StringColumnCollation = clientConfig.StringColumnCollation;
      entityConfig.StringColumnCustomCollationName = clientConfig.StringColumnCustomCollationName;
    }

    /// <summary>
    /// Indicates whether SQLiteCollation option is used
    /// </summary>
    [ConfigurationProperty("StringColumnCollation")]
    public SQLiteCollation StringColumnCollation
    {
      get { return (SQLiteCollation)this["StringColumnCollation"]; }
      set { this["StringColumnCollation"] = value; }
    }
    
    /// <summary>
    /// Indicates whether SQLiteCustomCollationName option is used
    /// </summary>
    [ConfigurationProperty("StringColumnCustomCollationName")]
    public string StringColumnCustomCollationName
    {
      get { return (string)this["StringColumnCustomCollationName"]; }
      set { this["StringColumnCustomCollationName"] = value; }
    }
  }
}
