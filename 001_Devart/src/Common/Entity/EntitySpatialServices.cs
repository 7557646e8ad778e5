using System;
using System.Data;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Spatial value conversion. SQLite has no spatial types, so a spatial value is refused.
  /// </summary>
  internal class EntitySpatialServices
  {
    internal static readonly EntitySpatialServices Default = new EntitySpatialServices();

    internal DbType DbType
    {
      get { return DbType.String; }
    }

    internal object ConvertToDbValue(object providerValue)
    {
      throw new NotSupportedException("SQLite has no spatial types.");
    }
  }
}
