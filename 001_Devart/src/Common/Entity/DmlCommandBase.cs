using System.Collections.Generic;

namespace Devart.Common.Entity
{
  /// <summary>
  /// A source bound to the variable name that the command's expressions use for it.
  /// </summary>
  internal class ExpressionBinding
  {
    public ExpressionBinding(SqlExpression expression, string variableName)
    {
      Expression = expression;
      VariableName = variableName;
    }

    public SqlExpression Expression { get; private set; }

    public string VariableName { get; private set; }
  }

  internal class EntityPropertyInfo
  {
    public EntityPropertyInfo(string propertyName)
    {
      PropertyName = propertyName;
    }

    public string PropertyName { get; private set; }
  }

  /// <summary>
  /// A value assigned to a property of the target: a set clause of an INSERT or UPDATE.
  /// </summary>
  internal class CommandParameter
  {
    public CommandParameter(object property, SqlExpression value)
    {
      Property = property;
      Value = value;
    }

    public object Property { get; private set; }

    public SqlExpression Value { get; private set; }
  }

  /// <summary>
  /// An INSERT, UPDATE or DELETE on the table of its target; Returning, when set, lists the columns
  /// the statement gives back.
  /// </summary>
  internal abstract class DmlCommandBase : CommandTreeBase
  {
    private readonly ExpressionBinding target;

    protected DmlCommandBase(ExpressionBinding target, QueryExpression returning)
    {
      this.target = target;
      Returning = returning;
    }

    public ExpressionBinding GetTarget()
    {
      return target;
    }

    public QueryExpression Returning { get; private set; }

    public override bool IsModifying()
    {
      return true;
    }
  }

  internal class InsertCommand : DmlCommandBase
  {
    private readonly List<CommandParameter> setClauses;

    public InsertCommand(ExpressionBinding target, List<CommandParameter> setClauses, QueryExpression returning)
      : base(target, returning)
    {
      this.setClauses = setClauses;
    }

    public List<CommandParameter> GetSetClauses()
    {
      return setClauses;
    }

    public override DbCommandTreeKind GetTreeKind()
    {
      return DbCommandTreeKind.Insert;
    }
  }

  internal class UpdateCommand : DmlCommandBase
  {
    public UpdateCommand(ExpressionBinding target, SqlExpression predicate, List<CommandParameter> setClauses, QueryExpression returning)
      : base(target, returning)
    {
      Predicate = predicate;
      SetClauses = setClauses;
    }

    public SqlExpression Predicate { get; private set; }

    public List<CommandParameter> SetClauses { get; private set; }

    public override DbCommandTreeKind GetTreeKind()
    {
      return DbCommandTreeKind.Update;
    }
  }

  internal class DeleteCommand : DmlCommandBase
  {
    private readonly SqlExpression predicate;

    public DeleteCommand(ExpressionBinding target, SqlExpression predicate)
      : base(target, null)
    {
      this.predicate = predicate;
    }

    public SqlExpression GetPredicate()
    {
      return predicate;
    }

    public override DbCommandTreeKind GetTreeKind()
    {
      return DbCommandTreeKind.Delete;
    }
  }

  /// <summary>
  /// A call of a function import, with the type of its result.
  /// </summary>
  internal class FunctionCommand : CommandTreeBase
  {
    public FunctionCommand(FunctionExpression function, TypeUsage resultType)
    {
      Function = function;
      ResultType = resultType;
    }

    public FunctionExpression Function { get; private set; }

    public TypeUsage ResultType { get; private set; }

    public override DbCommandTreeKind GetTreeKind()
    {
      return DbCommandTreeKind.Function;
    }
  }

  /// <summary>
  /// Something that takes the values of a command's condition.
  /// </summary>
  internal abstract class ParameterBindable
  {
    internal abstract void BindPredicate(SqlExpression predicate);
  }

  /// <summary>
  /// The text of a modification command, and the values its condition compares columns with, by
  /// column name in the order they stand.
  /// </summary>
  internal class CommandBuilderResult : ParameterBindable
  {
    private readonly Dictionary<string, ConstantExpression> values = new Dictionary<string, ConstantExpression>();

    public Dictionary<string, ConstantExpression> GetValues()
    {
      return values;
    }

    internal override void BindPredicate(SqlExpression predicate)
    {
      OperatorExpression operation = predicate as OperatorExpression;
      if (operation == null)
        return;
      if (operation.Operator == SqlOperator.And)
      {
        foreach (SqlExpression operand in operation.Operands)
          BindPredicate(operand);
      }
      else if (operation.Operator == SqlOperator.Equals && operation.Operands[0] is ColumnExpression && operation.Operands[1] is ConstantExpression)
      {
        values[((ColumnExpression)operation.Operands[0]).ColumnName] = (ConstantExpression)operation.Operands[1];
      }
    }
  }
}
