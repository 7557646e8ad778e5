/*
 * Supplies default instances of table, column, key and other schema definitions through virtual
 * methods. A provider-specific subclass can override only the ones it needs and inherit the rest.
 */
using System.Data.Common;

namespace Devart.Common.Entity
{
  internal abstract class EntityFactoryBase
  {
    /// <summary>
    /// Shared Obsolete-attribute text for definition classes such as ForeignKey2, pointing callers
    /// at the factory.
    /// </summary>
    internal const string ConstructorMessage = "Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.";

    protected EntityFactoryBase()
    {
    }

    internal virtual DbObject CreateTableDefinition()
    {
      return DbObject.Create();
    }

    internal virtual DbColumn CreateColumnDefinition()
    {
      return DbColumn.Create();
    }

    internal virtual PrimaryKeyDefinition CreateSchemaDefinition()
    {
      return PrimaryKeyDefinition.Create();
    }

    internal virtual ForeignKey2 CreateForeignKeyDefinition()
    {
      return ForeignKey2.CreateInstance();
    }

    internal virtual TableDefinition CreateIndexDefinition()
    {
      return TableDefinition.Create();
    }

    internal virtual ColumnSpecification CreateSequenceDefinition()
    {
      return ColumnSpecification.Create();
    }

    internal virtual SequenceDefinition CreateTriggerDefinition()
    {
      return SequenceDefinition.Create();
    }
  }
}
