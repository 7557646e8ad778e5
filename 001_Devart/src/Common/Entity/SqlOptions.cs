namespace Devart.Common.Entity
{
  /// <summary>
  /// The batch update group of the DML options.
  /// </summary>
  internal class SqlOptions
  {
    public bool Enabled { get; set; }

    public int BatchSize { get; set; }

    public bool AsynchronousBatch { get; set; }
  }
}
