/*
 * Unwraps EF spatial values for the provider: a DbGeometry or DbGeography yields its ProviderValue
 * or its CoordinateSystemId.
 */
using System.Data.Common;
using System.Data.Entity.Spatial;

namespace Devart.Common.Entity
{
  internal static class SpatialProviderValues
  {
    /// <summary>
    /// Null passes through unchanged. Any non-null value that is not a DbGeometry is cast to
    /// DbGeography, so other types throw InvalidCastException.
    /// </summary>
    internal static object ToProviderValue(object value)
    {
      if (value != null)
      {
        var dbGeometry = value as DbGeometry;
        if (dbGeometry != null)
          value = dbGeometry.ProviderValue;
        else
          value = ((DbGeography)value).ProviderValue;
      }
      return value;
    }

    internal static int GetCoordinateSystemId(object value)
    {
      if (value == null)
        return 0;
      var dbGeometry = value as DbGeometry;
      if (dbGeometry != null)
        return dbGeometry.CoordinateSystemId;
      return ((DbGeography)value).CoordinateSystemId;
    }
  }
}
