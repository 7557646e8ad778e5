using System;
using System.ComponentModel;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Represents the SQL generation settings
  /// </summary>
  public class SQLiteEntityProviderSqlFormattingConfig
  {
    internal SQLiteEntityProviderSqlFormattingConfig()
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether the extra spaces should be used in the SQL
    /// </summary>
    public bool ExtraSpaces
    {
      // Each property reads and writes the process-wide ModelOptions, so a change affects every
      // context in the process.
      get { return Devart.Common.Entity.DbConfiguration2.SqlFormatting.ExtraSpaces; }
      set { Devart.Common.Entity.DbConfiguration2.SqlFormatting.ExtraSpaces = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the SQL statements should have multiple lines
    /// </summary>
    public bool MultilineStatements
    {
      get { return Devart.Common.Entity.DbConfiguration2.SqlFormatting.MultilineStatements; }
      set { Devart.Common.Entity.DbConfiguration2.SqlFormatting.MultilineStatements = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the expressions in the SQL should be indented
    /// </summary>
    public bool Indenting
    {
      get { return Devart.Common.Entity.DbConfiguration2.SqlFormatting.Indenting; }
      set { Devart.Common.Entity.DbConfiguration2.SqlFormatting.Indenting = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the expressions in the SQL should be indented
    /// </summary>
    [Obsolete("Use 'Indenting' option.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool Identation
    {
      get { return this.Indenting; }
      set { this.Indenting = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether columns in the SQL select list should be arranged one column per line
    /// </summary>
    public bool ColumnListStacking
    {
      get { return Devart.Common.Entity.DbConfiguration2.SqlFormatting.ColumnListStacking; }
      set { Devart.Common.Entity.DbConfiguration2.SqlFormatting.ColumnListStacking = value; }
    }

    /// <summary>
    /// Turns on the SQL generation settings
    /// </summary>
    public void Enable()
    {
      // Enable and Disable act on the shared ModelOptions and cover all formatting settings
      // together.
      Devart.Common.Entity.DbConfiguration2.SqlFormatting.Enable();
    }

    /// <summary>
    /// Turns off the SQL generation settings
    /// </summary>
    public void Disable()
    {
      Devart.Common.Entity.DbConfiguration2.SqlFormatting.Disable();
    }
  }
}
