/*
 * Defines two schema-change actions and the named-object hierarchy that a foreign key definition
 * builds on. Each action is obtained from its static CreateInstance and carries one payload
 * object. In Execute it hands itself to an ActionVisitor, so the visitor's overload for the
 * concrete action type runs. Names, table names and column lists live in base classes and are
 * written through Set methods. ForeignKey2 adds the referenced side, the referential actions and
 * the schema naming, and also exposes that naming through IDbNamedObject.
 */
using System;
using System.Collections.Generic;

namespace Devart.Common.Entity
{
  internal class AddForeignKeyAction2 : DbActionBase
  {
    /// <summary>
    /// The foreign key this action adds; it is null until assigned through ForeignKey.
    /// </summary>
    private ForeignKey2 _foreignKey;

    /// <summary>
    /// Protected, so instances come from CreateInstance or from derived classes; the action kind is
    /// fixed to AddForeignKey.
    /// </summary>
    protected AddForeignKeyAction2()
      : base(ActionKind.AddForeignKey)
    {
    }

    /// <summary>
    /// Returns a new action with no foreign key set; the Obsolete attribute flags any direct call.
    /// </summary>
    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AddForeignKeyAction2 CreateInstance()
    {
      return new AddForeignKeyAction2();
    }

    public ForeignKey2 ForeignKey
    {
      get
      {
        return _foreignKey;
      }
      set
      {
        _foreignKey = value;
      }
    }

    /// <summary>
    /// Passing this selects the visitor's Visit overload for AddForeignKeyAction2, so the visitor,
    /// not the action, decides what adding the key does.
    /// </summary>
    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  internal class TableAction2 : DbActionBase
  {
    private DbObject _table;

    /// <summary>
    /// The base is given ActionKind.CreateTable; the table definition is supplied afterwards
    /// through Table.
    /// </summary>
    protected TableAction2()
      : base(ActionKind.CreateTable)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static TableAction2 CreateInstance()
    {
      return new TableAction2();
    }

    public DbObject Table
    {
      get
      {
        return _table;
      }
      set
      {
        _table = value;
      }
    }

    /// <summary>
    /// Dispatches to the visitor's TableAction2 overload, which the identifier validator uses to
    /// check the whole table definition.
    /// </summary>
    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }

  internal class NamedObject
  {
    /// <summary>
    /// Null until SetName is called; Name has no setter, so SetName is the only way to change it.
    /// </summary>
    private string _name;

    public NamedObject()
    {
    }

    public string Name
    {
      get
      {
        return this._name;
      }
    }

    public void SetName(string value)
    {
      this._name = value;
    }
  }

  internal abstract class TableOwnedObject : NamedObject
  {
    private string _tableName;

    public TableOwnedObject()
    {
    }

    public string TableName
    {
      get
      {
        return this._tableName;
      }
    }

    public void SetTableName(string value)
    {
      this._tableName = value;
    }
  }

  internal abstract class ColumnOwnedObject : TableOwnedObject
  {
    /// <summary>
    /// The constructor starts this as an empty list, so Columns is non-null unless SetColumns is
    /// passed null.
    /// </summary>
    private List<string> _columns;

    protected ColumnOwnedObject()
    {
      SetColumns(new List<string>());
    }

    public List<string> Columns
    {
      get
      {
        return this._columns;
      }
    }

    public void SetColumns(List<string> value)
    {
      this._columns = value;
    }
  }

  internal class ForeignKey2 : ColumnOwnedObject, IDbNamedObject
  {
    private string _referencedTableName;
    /// <summary>
    /// Not initialized by the constructor, so it stays null until a caller assigns a list, unlike
    /// the inherited Columns.
    /// </summary>
    private List<string> _referencedColumns;
    private ReferentialAction _onUpdateAction;
    private ReferentialAction _onDeleteAction;

    private string _schemaName;
    private string _unquotedSchemaName;
    private string _unquotedObjectName;

    protected ForeignKey2()
    {
    }

    [Obsolete(EntityFactoryBase.ConstructorMessage)]
    public static ForeignKey2 CreateInstance()
    {
      return new ForeignKey2();
    }

    public string ReferencedTableName
    {
      get
      {
        return _referencedTableName;
      }
      set
      {
        _referencedTableName = value;
      }
    }

    public List<string> ReferencedColumns
    {
      get
      {
        return _referencedColumns;
      }
      set
      {
        _referencedColumns = value;
      }
    }

    public ReferentialAction OnUpdateAction
    {
      get
      {
        return _onUpdateAction;
      }
      set
      {
        this._onUpdateAction = value;
      }
    }

    public ReferentialAction OnDeleteAction
    {
      get
      {
        return _onDeleteAction;
      }
      set
      {
        this._onDeleteAction = value;
      }
    }

    public string SchemaName
    {
      get
      {
        return _schemaName;
      }
      set
      {
        this._schemaName = value;
      }
    }

    /// <summary>
    /// Explicit interface members forward to the public properties, so reading or writing through
    /// IDbNamedObject touches the same fields as direct access.
    /// </summary>
    string IDbNamedObject.SchemaName
    {
      get
      {
        return this.SchemaName;
      }
      set
      {
        this.SchemaName = value;
      }
    }

    public string UnquotedSchemaName
    {
      get
      {
        return this._unquotedSchemaName;
      }
      set
      {
        this._unquotedSchemaName = value;
      }
    }

    string IDbNamedObject.UnquotedSchemaName
    {
      get
      {
        return this.UnquotedSchemaName;
      }
      set
      {
        this.UnquotedSchemaName = value;
      }
    }

    public string UnquotedObjectName
    {
      get
      {
        return this._unquotedObjectName;
      }
      set
      {
        this._unquotedObjectName = value;
      }
    }

    string IDbNamedObject.UnquotedObjectName
    {
      get
      {
        return this.UnquotedObjectName;
      }
      set
      {
        this.UnquotedObjectName = value;
      }
    }
  }
}
