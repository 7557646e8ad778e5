using System.Collections.Generic;

namespace Devart.Common.Entity
{
  /// <summary>
  /// A SELECT statement. With no From it selects one row of its columns.
  /// </summary>
  internal class QueryExpression : SqlExpression
  {
    public QueryExpression()
    {
      Columns = new List<SelectColumn>();
      GroupBy = new List<SqlExpression>();
      OrderBy = new List<OrderItem>();
    }

    public bool Distinct { get; set; }

    public List<SelectColumn> Columns { get; private set; }

    public FromItem From { get; set; }

    public SqlExpression Where { get; set; }

    public List<SqlExpression> GroupBy { get; private set; }

    public List<OrderItem> OrderBy { get; private set; }

    public SqlExpression Limit { get; set; }

    public SqlExpression Offset { get; set; }
  }

  internal class SelectColumn
  {
    public SelectColumn(SqlExpression expression, string alias)
    {
      Expression = expression;
      Alias = alias;
    }

    public SqlExpression Expression { get; private set; }

    public string Alias { get; private set; }
  }

  internal class OrderItem
  {
    public OrderItem(SqlExpression expression, bool descending)
    {
      Expression = expression;
      Descending = descending;
    }

    public SqlExpression Expression { get; private set; }

    public bool Descending { get; private set; }
  }

  /// <summary>
  /// A source of rows in a FROM clause: a table, a subquery or a join, with its alias.
  /// </summary>
  internal class FromItem
  {
    public FromItem(SqlExpression source, string alias)
    {
      Source = source;
      Alias = alias;
    }

    public SqlExpression Source { get; private set; }

    public string Alias { get; private set; }
  }

  /// <summary>
  /// Two sources joined; a null condition makes a cross join.
  /// </summary>
  internal class JoinExpression : SqlExpression
  {
    public JoinExpression(FromItem left, string joinKind, FromItem right, SqlExpression condition)
    {
      Left = left;
      JoinKind = joinKind;
      Right = right;
      Condition = condition;
    }

    public FromItem Left { get; private set; }

    public string JoinKind { get; private set; }

    public FromItem Right { get; private set; }

    public SqlExpression Condition { get; private set; }
  }

  /// <summary>
  /// UNION ALL, INTERSECT or EXCEPT of two queries.
  /// </summary>
  internal class SetOperationExpression : SqlExpression
  {
    public SetOperationExpression(QueryExpression left, string setOperator, QueryExpression right)
    {
      Left = left;
      SetOperator = setOperator;
      Right = right;
    }

    public QueryExpression Left { get; private set; }

    public string SetOperator { get; private set; }

    public QueryExpression Right { get; private set; }
  }
}
