namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for batch updates.
  /// </summary>
  public class SQLiteEntityProviderBatchUpdateConfig
  {
    internal SQLiteEntityProviderBatchUpdateConfig()
    {
    }

    /// <summary>
    /// Specifies whether batch updates are enabled.
    /// </summary>
    public bool Enabled
    {
      get { return Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().Enabled; }
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().Enabled = value; }
    }

    /// <summary>
    /// Specifies the batch size.
    /// </summary>
    public int BatchSize
    {
      get { return Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().BatchSize; }
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().BatchSize = value; }
    }

    /// <summary>
    /// Specifies whether batches are executed asynchronously.
    /// </summary>
    public bool AsynchronousBatch
    {
      get { return Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().AsynchronousBatch; }
      set { Devart.Common.Entity.DbConfiguration2.DmlOptions.GetBatchUpdates().AsynchronousBatch = value; }
    }
  }
}
