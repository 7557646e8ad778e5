namespace Devart.Common.Entity
{
  /// <summary>
  /// The provider's primitive type kinds: Entity Framework's kinds in their order, each one higher
  /// than in Entity Framework, with None at zero.
  /// </summary>
  internal enum PrimitiveTypeKind
  {
    None,
    Binary,
    Boolean,
    Byte,
    DateTime,
    Decimal,
    Double,
    Guid,
    Single,
    SByte,
    Int16,
    Int32,
    Int64,
    String,
    Time,
    DateTimeOffset,
    Geometry,
    Geography,
    GeometryPoint,
    GeometryLineString,
    GeometryPolygon,
    GeometryMultiPoint,
    GeometryMultiLineString,
    GeometryMultiPolygon,
    GeometryCollection,
    GeographyPoint,
    GeographyLineString,
    GeographyPolygon,
    GeographyMultiPoint,
    GeographyMultiLineString,
    GeographyMultiPolygon,
    GeographyCollection,
    HierarchyId
  }
}
