using System.Collections.Generic;

namespace Devart.Common.Entity
{
  /// <summary>
  /// An expression of the provider's command tree.
  /// </summary>
  internal abstract class SqlExpression : TypeUsage
  {
  }

  /// <summary>
  /// A column of a table or subquery, by the alias of its source and its name.
  /// </summary>
  internal class ColumnExpression : SqlExpression
  {
    public ColumnExpression(string sourceAlias, string columnName, PrimitiveTypeKind kind)
    {
      SourceAlias = sourceAlias;
      ColumnName = columnName;
      PrimitiveTypeKind = kind;
    }

    public string SourceAlias { get; private set; }

    public string ColumnName { get; private set; }
  }

  /// <summary>
  /// A reference to a parameter of the command.
  /// </summary>
  internal class ParameterReference : SqlExpression
  {
    public ParameterReference(string parameterName, PrimitiveTypeKind kind)
    {
      ParameterName = parameterName;
      PrimitiveTypeKind = kind;
    }

    public string ParameterName { get; private set; }
  }

  /// <summary>
  /// A call of a function: a canonical one (namespace "Edm") or a store function of the provider.
  /// </summary>
  internal class FunctionExpression : SqlExpression
  {
    public FunctionExpression(string namespaceName, string name, List<SqlExpression> arguments, PrimitiveTypeKind kind)
    {
      NamespaceName = namespaceName;
      Name = name;
      Arguments = arguments;
      PrimitiveTypeKind = kind;
      Parameters = new FunctionParameterCollection();
    }

    public string NamespaceName { get; private set; }

    public string Name { get; private set; }

    public List<SqlExpression> Arguments { get; private set; }

    public bool IsAggregate { get; set; }

    public bool Distinct { get; set; }

    public bool IsNiladic { get; set; }

    /// <summary>
    /// The SQL text of a function declared with a command text; null for other functions.
    /// </summary>
    public string CommandText { get; set; }

    public FunctionParameterCollection Parameters { get; private set; }
  }

  internal enum SqlOperator
  {
    And,
    Or,
    Not,
    Equals,
    NotEquals,
    LessThan,
    LessThanOrEquals,
    GreaterThan,
    GreaterThanOrEquals,
    Plus,
    Minus,
    Multiply,
    Divide,
    Modulo,
    Negate,
    IsNull,
    Like,
    In,
    Case,
    Cast,
    NotExists
  }

  /// <summary>
  /// An operator applied to its operands. Case takes when/then pairs and an else value; Like takes
  /// the value, the pattern and, optionally, the escape; In takes the value and the list.
  /// </summary>
  internal class OperatorExpression : SqlExpression
  {
    public OperatorExpression(SqlOperator op, PrimitiveTypeKind kind, params SqlExpression[] operands)
    {
      Operator = op;
      PrimitiveTypeKind = kind;
      Operands = new List<SqlExpression>(operands);
    }

    public SqlOperator Operator { get; private set; }

    public List<SqlExpression> Operands { get; private set; }
  }

  /// <summary>
  /// A table of the database, by its name and schema as the model gives them.
  /// </summary>
  internal class ScanExpression : SqlExpression
  {
    public ScanExpression(string schemaName, string tableName)
    {
      SchemaName = schemaName;
      TableName = tableName;
    }

    public string SchemaName { get; private set; }

    public string TableName { get; private set; }
  }
}
