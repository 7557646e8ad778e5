using System;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Query optimizations; the values are those of the common provider options, which it is cast to.
  /// </summary>
  [Flags]
  public enum QueryOptimizations
  {
    None = 0
  }
}
