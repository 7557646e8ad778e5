namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for DML options.
  /// </summary>
  public class SQLiteEntityProviderDmlConfig
  {
    /// <summary>
    /// Gets batch update options
    /// </summary>
    public SQLiteEntityProviderBatchUpdateConfig BatchUpdates { get; private set; }

    internal SQLiteEntityProviderDmlConfig()
    {
      // Created once here, and the setter is private, so BatchUpdates is never null.
      BatchUpdates = new SQLiteEntityProviderBatchUpdateConfig();
    }

    /// <summary>
    /// Specifies whether literals should be used instead of all parameters.
    /// </summary>
    public bool ParametersAsLiterals
    {
      get { return Devart.Common.Entity.DbConfiguration2.DmlOptions.GetParametersAsLiterals(); }
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.SetParametersAsLiterals(value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether NULL value should be omitted from INSERT statement if other values are not NULL
    /// </summary>
    public InsertNullBehaviour InsertNullBehaviour
    {
      get { return (InsertNullBehaviour)Devart.Common.Entity.DbConfiguration2.DmlOptions.GetInsertNullBehaviour(); }
      // Cast by numeric value to the common enum, so the members must stay aligned.
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.SetInsertNullBehaviour((global::Devart.Common.Entity.InsertNullBehaviour)value); }
    }

    /// <summary>
    /// Specifies whether parameter is reused when the same value is encountered multiple times.
    /// </summary>
    public bool ReuseParameters
    {
      get { return Devart.Common.Entity.DbConfiguration2.DmlOptions.GetReuseParameters(); }
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.SetReuseParameters(value); }
    }
  }
}
