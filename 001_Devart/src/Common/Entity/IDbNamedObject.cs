namespace Devart.Common.Entity
{
  /// <summary>
  /// A schema object whose name parts are recorded: the quoted schema, the schema as written and
  /// the object name as written.
  /// </summary>
  internal interface IDbNamedObject
  {
    string SchemaName { get; set; }

    string UnquotedSchemaName { get; set; }

    string UnquotedObjectName { get; set; }
  }
}
