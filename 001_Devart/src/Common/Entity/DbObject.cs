/*
 * Models a schema object with its columns, keys and indexes, and the columns themselves, as plain
 * mutable data holders. DbObject carries the column list, key, foreign key and index lists, names
 * and a comment; DbColumn carries per-column flags and text attributes. Both have protected
 * constructors plus an obsolete static Create, so subclasses such as a provider column type can
 * extend them. Building a DbObject reads the shared DbConfiguration2 settings, which triggers that
 * class's static initialization if it has not yet run.
 */
using System;
using System.Collections.Generic;

namespace Devart.Common.Entity
{
  internal class DbObject : NamedObject, IDbNamedObject
  {
    private List<DbColumn> fColumns;
    private PrimaryKeyDefinition fPrimaryKey;
    private List<ForeignKey2> fForeignKeys;
    private List<TableDefinition> fIndexes;
    private string fUnquotedSchemaName;
    private string fSchemaName;
    private string fUnquotedObjectName;
    private string fComment;

    protected DbObject()
    {
      // Columns is the only list set here and has a private setter, so it is never null;
      // ForeignKeys, Indexes and PrimaryKey stay null until a caller assigns them.
      Columns = new List<DbColumn>();
      // The default comment is the Name of the shared schema options at construction time; later
      // changes to that Name do not reach objects already built.
      Comment = DbConfiguration2.DatabaseScript.SchemaOptions.Name;
    }

    /// <summary>
    /// Marked obsolete, so every direct call produces a compiler warning; it always returns a plain
    /// DbObject, never a subclass.
    /// </summary>
    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static DbObject Create()
    {
      return new DbObject();
    }

    public List<DbColumn> Columns
    {
      get
      {
        return fColumns;
      }
      private set
      {
        fColumns = value;
      }
    }

    public PrimaryKeyDefinition PrimaryKey
    {
      get
      {
        return fPrimaryKey;
      }
      set
      {
        fPrimaryKey = value;
      }
    }

    public List<ForeignKey2> ForeignKeys
    {
      get
      {
        return fForeignKeys;
      }
      set
      {
        fForeignKeys = value;
      }
    }

    public List<TableDefinition> Indexes
    {
      get
      {
        return fIndexes;
      }
      set
      {
        fIndexes = value;
      }
    }

    public string UnquotedSchemaName
    {
      get
      {
        return fUnquotedSchemaName;
      }
      set
      {
        fUnquotedSchemaName = value;
      }
    }

    /// <summary>
    /// The explicit IDbNamedObject members forward to the public properties, so both views read and
    /// write the same fields.
    /// </summary>
    string IDbNamedObject.UnquotedSchemaName
    {
      get
      {
        return UnquotedSchemaName;
      }
      set
      {
        UnquotedSchemaName = value;
      }
    }

    public string SchemaName
    {
      get
      {
        return fSchemaName;
      }
      set
      {
        fSchemaName = value;
      }
    }

    string IDbNamedObject.SchemaName
    {
      get
      {
        return SchemaName;
      }
      set
      {
        SchemaName = value;
      }
    }

    public string UnquotedObjectName
    {
      get
      {
        return fUnquotedObjectName;
      }
      set
      {
        fUnquotedObjectName = value;
      }
    }

    string IDbNamedObject.UnquotedObjectName
    {
      get
      {
        return UnquotedObjectName;
      }
      set
      {
        UnquotedObjectName = value;
      }
    }

    public string Comment
    {
      get
      {
        return fComment;
      }
      set
      {
        fComment = value;
      }
    }
  }

  /// <summary>
  /// Holds column metadata only; every flag starts false and every string null, since the
  /// constructor sets nothing.
  /// </summary>
  internal class DbColumn : NamedObject
  {
    private bool fIsPrimaryKey;
    private bool fIsUnique;
    private bool fIsIdentity;
    private bool fIsNullable;
    private string fDataType;
    private string fDefaultValue;
    private string fCollation;
    private string fComment;
    private string fExpression;
    private string fDescription;

    protected DbColumn()
    {
    }

    /// <summary>
    /// Obsolete like DbObject.Create; subclasses such as SQLiteColumn are built through their own
    /// constructors.
    /// </summary>
    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static DbColumn Create()
    {
      return new DbColumn();
    }

    public bool IsPrimaryKey
    {
      get
      {
        return fIsPrimaryKey;
      }
      set
      {
        fIsPrimaryKey = value;
      }
    }

    public bool IsUnique
    {
      get
      {
        return fIsUnique;
      }
      set
      {
        fIsUnique = value;
      }
    }

    public bool IsIdentity
    {
      get
      {
        return fIsIdentity;
      }
      set
      {
        fIsIdentity = value;
      }
    }

    public bool IsNullable
    {
      get
      {
        return fIsNullable;
      }
      set
      {
        fIsNullable = value;
      }
    }

    public string DataType
    {
      get
      {
        return fDataType;
      }
      set
      {
        fDataType = value;
      }
    }

    public string DefaultValue
    {
      get
      {
        return fDefaultValue;
      }
      set
      {
        fDefaultValue = value;
      }
    }

    public string Collation
    {
      get
      {
        return fCollation;
      }
      set
      {
        fCollation = value;
      }
    }

    public string Comment
    {
      get
      {
        return fComment;
      }
      set
      {
        fComment = value;
      }
    }

    public string Expression
    {
      get
      {
        return fExpression;
      }
      set
      {
        fExpression = value;
      }
    }

    public string Description
    {
      get
      {
        return fDescription;
      }
      set
      {
        fDescription = value;
      }
    }
  }
}
