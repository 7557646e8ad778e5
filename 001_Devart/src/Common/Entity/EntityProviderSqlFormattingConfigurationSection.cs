using System;
using System.ComponentModel;
using System.Configuration;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Configuration for SqlFormatting.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EntityProviderSqlFormattingConfigurationSection : ConfigurationElement
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EntityProviderSqlFormattingConfigurationSection"/> class.
    /// </summary>
    public EntityProviderSqlFormattingConfigurationSection()
    {
    }

    protected override void Reset(ConfigurationElement parentElement)
    {
      base.Reset(parentElement);
      // Seeds from the current ModelOptions, so attributes missing from the file keep the runtime
      // values.
      // Seeding here, after the reset that precedes reading the file, keeps the values.
      CopyValues(DbConfiguration2.SqlFormatting, this);
    }

    protected override void PostDeserialize()
    {
      // Pushes the four file values into the shared ModelOptions once reading finishes.
      CopyValues(this, DbConfiguration2.SqlFormatting);
    }

    /// <summary>
    /// Copies from the element to the runtime options. The overload is chosen by argument order.
    /// </summary>
    private static void CopyValues(EntityProviderSqlFormattingConfigurationSection entityConfig, global::ModelOptions clientConfig)
    {
      clientConfig.ColumnListStacking = entityConfig.ColumnListStacking;
      clientConfig.ExtraSpaces = entityConfig.ExtraSpaces;
      clientConfig.Indenting = entityConfig.Indenting || entityConfig.Identation;
      clientConfig.MultilineStatements = entityConfig.MultilineStatements;
    }
    
    private static void CopyValues(global::ModelOptions clientConfig, EntityProviderSqlFormattingConfigurationSection entityConfig)
    {
      entityConfig.ColumnListStacking = clientConfig.ColumnListStacking;
      entityConfig.ExtraSpaces = clientConfig.ExtraSpaces;
      entityConfig.Indenting = clientConfig.Indenting;
      entityConfig.MultilineStatements = clientConfig.MultilineStatements;
    }

    /// <summary>
    /// Indicates whether the extra spaces should be used in the SQL
    /// </summary>
    [ConfigurationProperty("ExtraSpaces")]
    public bool ExtraSpaces
    {
      get { return (bool)this["ExtraSpaces"]; }
      set { this["ExtraSpaces"] = value; }
    }

    /// <summary>
    /// Indicates whether the SQL statements should have multiple lines
    /// </summary>
    [ConfigurationProperty("MultilineStatements")]
    public bool MultilineStatements
    {
      get { return (bool)this["MultilineStatements"]; }
      set { this["MultilineStatements"] = value; }
    }
    
    /// <summary>
    /// Indicates whether the expressions in the SQL should be indented
    /// </summary>
    [ConfigurationProperty("Indenting")]
    public bool Indenting
    {
      get { return (bool)this["Indenting"]; }
      set { this["Indenting"] = value; }
    }
    
    /// <summary>
    /// Indicates whether the expressions in the SQL should be indented
    /// </summary>
    [Obsolete("Use 'Indenting' option.")]
    [ConfigurationProperty("Identation")]
    public bool Identation
    {
      get { return (bool)this["Identation"]; }
      set { this["Identation"] = value; }
    }

    /// <summary>
    /// Indicates whether columns in the SQL select list should be arranged one column per line
    /// </summary>
    [ConfigurationProperty("ColumnListStacking")]
    public bool ColumnListStacking
    {
      get { return (bool)this["ColumnListStacking"]; }
      set { this["ColumnListStacking"] = value; }
    }
  }
}
