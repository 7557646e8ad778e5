/*
 * Translates Entity Framework command trees into the provider's own tree. For a query, callers run
 * TranslateQuery and then FinishQuery. For a modification, TranslateTarget must run before the set
 * clause, predicate and returning translators, because it binds the variable their expressions
 * refer to. VisitRelation builds a Select for each relational node, and Visit turns scalar nodes
 * into SqlExpression values or Row values. Both share the variable map, the parameter list and an
 * alias counter that names FROM items t0, t1 and so on. Flatten writes row values out as named
 * columns, and Rebind points those columns at an outer alias.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using EdmTypeUsage = System.Data.Entity.Core.Metadata.Edm.TypeUsage;
using EdmPrimitiveTypeKind = System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind;
using EdmParameterMode = System.Data.Entity.Core.Metadata.Edm.ParameterMode;

namespace Devart.Common.Entity
{
  /// <summary>
  /// The context of one translation from an Entity Framework command tree into the provider's
  /// command tree. Each relational expression becomes a SELECT; an operation is added to the SELECT
  /// of its input where the SQL clause order allows it, else that SELECT becomes a subquery. A row
  /// value (an entity or a record) is kept as its members until it is written out as columns.
  /// </summary>
  internal class TranslationContext
  {
    /// <summary>
    /// Maps each bound variable name to its value: a Row of columns for a table or subquery, or one
    /// expression. Binding the same name again overwrites the earlier value.
    /// </summary>
    private readonly Dictionary<string, object> variables = new Dictionary<string, object>();
    /// <summary>
    /// Parameters met during translation, each name once, in the order of first reference.
    /// </summary>
    private readonly List<FunctionParameter> parameters = new List<FunctionParameter>();
    private DbCommandTreeKind treeKind;
    private QueryExpression query;
    /// <summary>
    /// The outermost Select of the last query; FinishQuery reads its output to write the final
    /// column list.
    /// </summary>
    private Select top;
    /// <summary>
    /// Feeds NextAlias and is never reset, so every alias in one context is distinct.
    /// </summary>
    private int aliasCount;

    internal DbCommandTreeKind TreeKind
    {
      get { return treeKind; }
    }

    /// <summary>
    /// Only stored for TreeKind to report; nothing in the translation branches on it.
    /// </summary>
    internal void SetTreeKind(DbCommandTreeKind kind)
    {
      treeKind = kind;
    }

    /// <summary>
    /// Translates the root expression of a query.
    /// </summary>
    internal QueryExpression TranslateQuery(DbExpression root)
    {
      // Both the Select and its query are kept, so FinishQuery works only after this call.
      top = VisitRelation(root);
      query = top.Query;
      return query;
    }

    /// <summary>
    /// The parameters that the translated expressions refer to.
    /// </summary>
    internal List<FunctionParameter> GetParameters()
    {
      return parameters;
    }

    /// <summary>
    /// Finishes the query: its columns are written out in the order of the result's members.
    /// </summary>
    internal void FinishQuery()
    {
      // Columns are written only when none exist yet, so a second call adds nothing. A scalar
      // output becomes one column named C1, and a row output takes its member names.
      if (query.Columns.Count == 0)
        Flatten(top.Output, query.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
    }

    internal QueryExpression GetQuery()
    {
      return query;
    }

    /// <summary>
    /// The target table of a modification; its columns are referred to by name alone.
    /// </summary>
    internal ExpressionBinding TranslateTarget(DbExpressionBinding target)
    {
      // Only a plain table can be modified; any other target expression raises
      // NotSupportedException naming its kind.
      DbScanExpression scan = target.Expression as DbScanExpression;
      if (scan == null)
        throw new NotSupportedException(string.Format("The target of a modification must be a table, but '{0}' found.", target.Expression.ExpressionKind));
      // A null alias leaves every column of the target unqualified, so its columns are referred to
      // by name alone.
      variables[target.VariableName] = RowOf(scan.Target.ElementType, null);
      return new ExpressionBinding(ToScan(scan.Target), target.VariableName);
    }

    internal List<CommandParameter> TranslateSetClauses(IList<DbModificationClause> clauses)
    {
      List<CommandParameter> result = new List<CommandParameter>();
      // Each clause is cast to DbSetClause and its property to DbPropertyExpression. The value
      // must reduce to one scalar, or Scalar throws.
      foreach (DbSetClause clause in clauses)
      {
        DbPropertyExpression property = (DbPropertyExpression)clause.Property;
        result.Add(new CommandParameter(new EntityPropertyInfo(property.Property.Name), Scalar(clause.Value)));
      }
      return result;
    }

    internal SqlExpression TranslatePredicate(DbExpression predicate)
    {
      return Scalar(predicate);
    }

    /// <summary>
    /// The columns that a modification gives back.
    /// </summary>
    internal QueryExpression TranslateReturning(DbExpression returning)
    {
      // The returned value is flattened into a SELECT with no FROM: C1 for a scalar, or the member
      // names for a row.
      QueryExpression result = new QueryExpression();
      Flatten(Visit(returning), result.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
      return result;
    }

    internal FunctionExpression TranslateFunction(EdmFunction function)
    {
      // The store function name wins over the model name. The argument list stays empty and the
      // kind None; only the declared parameters are filled in, each with its mapped mode and kind.
      FunctionExpression result = new FunctionExpression(function.NamespaceName, function.StoreFunctionNameAttribute ?? function.Name,
        new List<SqlExpression>(), PrimitiveTypeKind.None);
      result.CommandText = function.CommandTextAttribute;
      result.IsNiladic = function.NiladicFunctionAttribute;
      foreach (FunctionParameter parameter in function.Parameters.Select(p => new FunctionParameter(p.Name, ToMode(p.Mode), KindOf(p.TypeUsage))))
        result.Parameters.GetItems().Add(parameter);
      return result;
    }

    internal TypeUsage TranslateType(EdmTypeUsage type)
    {
      return new TypeUsage { PrimitiveTypeKind = KindOf(type) };
    }

    /// <summary>
    /// An enum maps through its underlying type, and a non-primitive type gives None. Every other
    /// kind is shifted up by one: Entity Framework's Binary at 0 becomes the provider's Binary at
    /// 1, Boolean at 1 becomes 2.
    /// </summary>
    internal static PrimitiveTypeKind KindOf(EdmTypeUsage type)
    {
      EdmType edmType = type.EdmType;
      EnumType enumType = edmType as EnumType;
      if (enumType != null)
        edmType = enumType.UnderlyingType;
      PrimitiveType primitive = edmType as PrimitiveType;
      return primitive == null ? PrimitiveTypeKind.None : (PrimitiveTypeKind)((int)primitive.PrimitiveTypeKind + 1);
    }

    private static ParameterMode ToMode(EdmParameterMode mode)
    {
      switch (mode)
      {
        case EdmParameterMode.Out:
          return ParameterMode.Out;
        case EdmParameterMode.InOut:
          return ParameterMode.InOut;
        case EdmParameterMode.ReturnValue:
          return ParameterMode.ReturnValue;
        default:
          // In, and any mode not matched above, map to In.
          return ParameterMode.In;
      }
    }

    #region Relations

    /// <summary>
    /// A SELECT being built: Element is a row of its source over the FROM aliases, Projection the
    /// row it gives once its columns are chosen.
    /// </summary>
    private class Select
    {
      public QueryExpression Query = new QueryExpression();
      public object Element;
      public object Projection;

      /// <summary>
      /// Once a projection is set, it hides the source element from any operation built on top.
      /// </summary>
      public object Output
      {
        get { return Projection ?? Element; }
      }

      public bool IsPlain
      {
        // True while another clause can be added without changing the SELECT's meaning: no
        // projection, DISTINCT, grouping, ordering, limit or offset yet.
        get
        {
          return Projection == null && !Query.Distinct && Query.GroupBy.Count == 0 && Query.OrderBy.Count == 0
            && Query.Limit == null && Query.Offset == null;
        }
      }
    }

    /// <summary>
    /// A row value: its members by name, in order.
    /// </summary>
    private class Row : List<KeyValuePair<string, object>>
    {
      public object this[string name]
      {
        get
        {
          // Linear, case-sensitive search by member name; the first match wins, and a missing name
          // throws. The integer indexer of List still reads members by position.
          foreach (KeyValuePair<string, object> member in this)
            if (member.Key == name)
              return member.Value;
          throw new InvalidOperationException(string.Format("The row has no member '{0}'.", name));
        }
      }
    }

    private string NextAlias()
    {
      // Yields t0, t1, t2 and so on, in order of calls.
      return "t" + aliasCount++;
    }

    private Select VisitRelation(DbExpression expression)
    {
      // Sort and Skip share VisitSort, with Skip passing its count as the offset. Inner, left and
      // full joins pass their two inputs and condition, and a cross join passes all its inputs
      // without a condition.
      switch (expression.ExpressionKind)
      {
        case DbExpressionKind.Scan:
          return FromScan((DbScanExpression)expression);
        case DbExpressionKind.Filter:
          return VisitFilter((DbFilterExpression)expression);
        case DbExpressionKind.Project:
          return VisitProject((DbProjectExpression)expression);
        case DbExpressionKind.Sort:
          DbSortExpression sort = (DbSortExpression)expression;
          return VisitSort(sort.Input, sort.SortOrder, null);
        case DbExpressionKind.Skip:
          DbSkipExpression skip = (DbSkipExpression)expression;
          return VisitSort(skip.Input, skip.SortOrder, skip.Count);
        case DbExpressionKind.Limit:
          return VisitLimit((DbLimitExpression)expression);
        case DbExpressionKind.Distinct:
          return VisitDistinct((DbDistinctExpression)expression);
        case DbExpressionKind.GroupBy:
          return VisitGroupBy((DbGroupByExpression)expression);
        case DbExpressionKind.InnerJoin:
        case DbExpressionKind.LeftOuterJoin:
        case DbExpressionKind.FullOuterJoin:
          DbJoinExpression join = (DbJoinExpression)expression;
          return VisitJoin(new[] { join.Left, join.Right }, expression.ExpressionKind, join.JoinCondition);
        case DbExpressionKind.CrossJoin:
          return VisitJoin(((DbCrossJoinExpression)expression).Inputs.ToArray(), expression.ExpressionKind, null);
        case DbExpressionKind.UnionAll:
          return VisitSetOperation((DbBinaryExpression)expression, "UNION ALL");
        case DbExpressionKind.Intersect:
          return VisitSetOperation((DbBinaryExpression)expression, "INTERSECT");
        case DbExpressionKind.Except:
          return VisitSetOperation((DbBinaryExpression)expression, "EXCEPT");
        case DbExpressionKind.NewInstance:
          return VisitCollection((DbNewInstanceExpression)expression);
        default:
          throw new NotSupportedException(string.Format("The expression kind '{0}' is not supported by SQLite.", expression.ExpressionKind));
      }
    }

    private Select FromScan(DbScanExpression scan)
    {
      Select select = new Select();
      string alias = NextAlias();
      // The element's columns are qualified with the fresh alias, e.g. t0.Name for member Name.
      select.Query.From = new FromItem(ToScan(scan.Target), alias);
      select.Element = RowOf(scan.Target.ElementType, alias);
      return select;
    }

    private static ScanExpression ToScan(EntitySetBase set)
    {
      if (!string.IsNullOrEmpty(set.DefiningQuery))
        throw new NotSupportedException(string.Format("The entity set '{0}' has a defining query, which SQLite does not support.", set.Name));
      // An explicit table name overrides the set name; the schema is passed on as given, null
      // included.
      return new ScanExpression(set.Schema, set.Table ?? set.Name);
    }

    private static Row RowOf(EntityTypeBase type, string alias)
    {
      Row row = new Row();
      // One column per member, in declaration order, each named after its member.
      foreach (EdmMember member in type.Members)
        row.Add(new KeyValuePair<string, object>(member.Name, new ColumnExpression(alias, member.Name, KindOf(member.TypeUsage))));
      return row;
    }

    /// <summary>
    /// The SELECT of an input, bound to the input's variable; wrapped as a subquery unless the
    /// operation can join it.
    /// </summary>
    private Select Bind(DbExpressionBinding binding, bool mergeable)
    {
      // Bound after any wrap, so references to the variable resolve to the wrapper's alias and not
      // the inner one.
      Select select = VisitRelation(binding.Expression);
      if (!mergeable)
        select = Wrap(select);
      variables[binding.VariableName] = select.Output;
      return select;
    }

    private Select Wrap(Select inner)
    {
      Select select = new Select();
      string alias = NextAlias();
      // When the inner query has no columns yet, its output is written out as columns; when it has
      // some, the shape is computed by the same naming without adding any. With inner output {Id:
      // t0.Id, Name: t0.Name} and alias t1, the outer element becomes {Id: t1.Id, Name: t1.Name}.
      object shape = Flatten(inner.Output, inner.Query.Columns.Count == 0 ? inner.Query.Columns : null, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
      select.Query.From = new FromItem(inner.Query, alias);
      select.Element = Rebind(shape, alias);
      return select;
    }

    private Select VisitFilter(DbFilterExpression filter)
    {
      // Filtering a scan, filter or join adds to that SELECT's WHERE; any other input, such as a
      // projection or sort, becomes a subquery first.
      Select select = Bind(filter.Input, IsPlain(filter.Input.Expression));
      SqlExpression predicate = Scalar(filter.Predicate);
      // A second filter on the same SELECT is ANDed with the existing condition, not put in place
      // of it.
      select.Query.Where = select.Query.Where == null ? predicate : new OperatorExpression(SqlOperator.And, PrimitiveTypeKind.Boolean, select.Query.Where, predicate);
      return select;
    }

    private Select VisitProject(DbProjectExpression project)
    {
      Select select = VisitRelation(project.Input.Expression);
      // A projection can sit on a sorted or limited SELECT. A previous projection, DISTINCT or
      // grouping forces a subquery, so the new projection reads their output.
      if (select.Projection != null || select.Query.Distinct || select.Query.GroupBy.Count > 0)
        select = Wrap(select);
      variables[project.Input.VariableName] = select.Output;
      // Visited after the binding above, because the projection refers to its input through that
      // variable.
      select.Projection = Visit(project.Projection);
      return select;
    }

    private Select VisitSort(DbExpressionBinding input, IList<DbSortClause> keys, DbExpression offset)
    {
      Select select = VisitRelation(input.Expression);
      // Sorting needs a plain SELECT; an earlier projection, ordering, limit or grouping is
      // wrapped, so the new ORDER BY applies on top of it.
      if (!select.IsPlain)
        select = Wrap(select);
      variables[input.VariableName] = select.Output;
      foreach (DbSortClause key in keys)
        select.Query.OrderBy.Add(new OrderItem(Scalar(key.Expression), !key.Ascending));
      // For Skip, the count becomes the OFFSET of the same SELECT that holds its ORDER BY.
      if (offset != null)
        select.Query.Offset = Scalar(offset);
      return select;
    }

    private Select VisitLimit(DbLimitExpression limit)
    {
      Select select = VisitRelation(limit.Argument);
      // Only an earlier limit forces a subquery, so a limit on a sorted or skipped SELECT joins
      // its ORDER BY and OFFSET. A limit has no variable binding, so none is set here.
      if (select.Query.Limit != null)
        select = Wrap(select);
      select.Query.Limit = Scalar(limit.Limit);
      return select;
    }

    private Select VisitDistinct(DbDistinctExpression distinct)
    {
      Select select = VisitRelation(distinct.Argument);
      // SQL applies DISTINCT before ORDER BY, LIMIT and OFFSET, so a SELECT that already has any
      // of them is wrapped to keep its rows as they were chosen.
      if (select.Query.Limit != null || select.Query.Offset != null || select.Query.OrderBy.Count > 0)
        select = Wrap(select);
      select.Query.Distinct = true;
      return select;
    }

    private Select VisitGroupBy(DbGroupByExpression groupBy)
    {
      Select select = VisitRelation(groupBy.Input.Expression);
      if (!select.IsPlain)
        select = Wrap(select);
      // The input variable and the group variable both resolve to the same output, because key and
      // aggregate expressions read the input's columns directly.
      variables[groupBy.Input.VariableName] = select.Output;
      variables[groupBy.Input.GroupVariableName] = select.Output;
      // The result row type lists the keys first, then the aggregates; index walks both lists.
      // With one key and two aggregates, the properties at 0, 1 and 2 name them in that order.
      RowType rowType = (RowType)((CollectionType)groupBy.ResultType.EdmType).TypeUsage.EdmType;
      Row row = new Row();
      int index = 0;
      foreach (DbExpression key in groupBy.Keys)
      {
        SqlExpression value = Scalar(key);
        select.Query.GroupBy.Add(value);
        row.Add(new KeyValuePair<string, object>(rowType.Properties[index++].Name, value));
      }
      foreach (DbAggregate aggregate in groupBy.Aggregates)
        row.Add(new KeyValuePair<string, object>(rowType.Properties[index++].Name, VisitAggregate(aggregate)));
      // A grouping by no key still gives one row.
      select.Projection = row;
      return select;
    }

    private SqlExpression VisitAggregate(DbAggregate aggregate)
    {
      // Only function aggregates are supported. The call keeps the store name, its DISTINCT flag
      // and the aggregate's result kind.
      DbFunctionAggregate functionAggregate = aggregate as DbFunctionAggregate;
      if (functionAggregate == null)
        throw new NotSupportedException("Group aggregates are not supported by SQLite.");
      FunctionExpression function = new FunctionExpression(functionAggregate.Function.NamespaceName,
        functionAggregate.Function.StoreFunctionNameAttribute ?? functionAggregate.Function.Name,
        functionAggregate.Arguments.Select(Scalar).ToList(), KindOf(aggregate.ResultType));
      function.IsAggregate = true;
      function.Distinct = functionAggregate.Distinct;
      return function;
    }

    private Select VisitJoin(IList<DbExpressionBinding> inputs, DbExpressionKind kind, DbExpression condition)
    {
      Select select = new Select();
      Row row = new Row();
      FromItem from = null;
      // Inputs are chained left to right: A, B and C give (A JOIN B) JOIN C, with the condition,
      // if any, only on the last join. The element row holds each input's value under its variable
      // name.
      for (int i = 0; i < inputs.Count; i++)
      {
        FromItem item = JoinInput(inputs[i], row);
        if (from == null)
          from = item;
        else
          from = new FromItem(new JoinExpression(from, JoinKeyword(kind), item,
            i == inputs.Count - 1 && condition != null ? Scalar(condition) : null), null);
      }
      select.Query.From = from;
      select.Element = row;
      return select;
    }

    private FromItem JoinInput(DbExpressionBinding input, Row row)
    {
      Select inner = VisitRelation(input.Expression);
      FromItem item;
      object value;
      // A scan joins directly under its own alias; any other input is wrapped as a subquery, so
      // that it has an alias and named columns.
      if (input.Expression.ExpressionKind == DbExpressionKind.Scan)
      {
        item = inner.Query.From;
        value = inner.Element;
      }
      else
      {
        Select wrapped = Wrap(inner);
        item = wrapped.Query.From;
        value = wrapped.Element;
      }
      variables[input.VariableName] = value;
      row.Add(new KeyValuePair<string, object>(input.VariableName, value));
      return item;
    }

    private static string JoinKeyword(DbExpressionKind kind)
    {
      switch (kind)
      {
        case DbExpressionKind.LeftOuterJoin:
          return "LEFT OUTER JOIN";
        case DbExpressionKind.FullOuterJoin:
          return "FULL OUTER JOIN";
        case DbExpressionKind.CrossJoin:
          return "CROSS JOIN";
        default:
          return "INNER JOIN";
      }
    }

    private Select VisitSetOperation(DbBinaryExpression expression, string setOperator)
    {
      Select left = VisitRelation(expression.Left);
      Select right = VisitRelation(expression.Right);
      // The left side fixes the column names and the shape that the outer element reads; the right
      // side is flattened on its own, so both list their columns in member order. A side that
      // already has columns keeps them.
      object shape = Flatten(left.Output, left.Query.Columns.Count == 0 ? left.Query.Columns : null, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
      if (right.Query.Columns.Count == 0)
        Flatten(right.Output, right.Query.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
      Select select = new Select();
      string alias = NextAlias();
      select.Query.From = new FromItem(new SetOperationExpression(left.Query, setOperator, right.Query), alias);
      select.Element = Rebind(shape, alias);
      return select;
    }

    /// <summary>
    /// A collection written out element by element: one SELECT without FROM for each, joined by
    /// UNION ALL.
    /// </summary>
    private Select VisitCollection(DbNewInstanceExpression collection)
    {
      // Anything other than a non-empty collection is rejected.
      if (!(collection.ResultType.EdmType is CollectionType) || collection.Arguments.Count == 0)
        throw new NotSupportedException("Only a collection of values can stand as a source.");
      QueryExpression result = null;
      object shape = null;
      foreach (DbExpression element in collection.Arguments)
      {
        QueryExpression single = new QueryExpression();
        object elementShape = Flatten(Visit(element), single.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
        if (result == null)
        {
          result = single;
          shape = elementShape;
        }
        else
        {
          // Each further element wraps the previous result: elements a, b and c give a SELECT over
          // (a UNION ALL b) UNION ALL c, nested one level per element. The columns are re-selected
          // by the first element's names.
          QueryExpression union = new QueryExpression();
          union.From = new FromItem(new SetOperationExpression(result, "UNION ALL", single), NextAlias());
          Flatten(Rebind(shape, union.From.Alias), union.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
          result = union;
        }
      }
      Select select = new Select();
      string alias = NextAlias();
      select.Query.From = new FromItem(result, alias);
      select.Element = Rebind(shape, alias);
      return select;
    }

    private static bool IsPlain(DbExpression input)
    {
      // Unlike Select.IsPlain, this looks at the expression kind: scans, filters and joins are the
      // inputs whose SELECT can take a WHERE directly.
      return input.ExpressionKind == DbExpressionKind.Scan || input.ExpressionKind == DbExpressionKind.Filter
        || input.ExpressionKind == DbExpressionKind.InnerJoin || input.ExpressionKind == DbExpressionKind.LeftOuterJoin
        || input.ExpressionKind == DbExpressionKind.FullOuterJoin || input.ExpressionKind == DbExpressionKind.CrossJoin;
    }

    /// <summary>
    /// Writes a value out as columns of a SELECT (when a column list is given) and gives its shape:
    /// the same value with each column as a column of the SELECT, by name.
    /// </summary>
    private static object Flatten(object value, List<SelectColumn> columns, HashSet<string> names, string name)
    {
      // A row recurses member by member, passing each member name down. Names are unique without
      // regard to case within one set: Id, id and ID become Id, id1 and ID2.
      Row row = value as Row;
      if (row != null)
      {
        Row shape = new Row();
        foreach (KeyValuePair<string, object> member in row)
          shape.Add(new KeyValuePair<string, object>(member.Key, Flatten(member.Value, columns, names, member.Key)));
        return shape;
      }
      SqlExpression expression = (SqlExpression)value;
      string columnName = name;
      for (int i = 1; !names.Add(columnName); i++)
        columnName = name + i;
      if (columns != null)
        columns.Add(new SelectColumn(expression, columnName));
      // The shape's column has no alias; Rebind attaches one when an outer SELECT reads it.
      return new ColumnExpression(null, columnName, expression.PrimitiveTypeKind);
    }

    private static object Rebind(object shape, string alias)
    {
      // A shape holds only rows and columns, so each leaf is cast to ColumnExpression and copied
      // with the new alias.
      Row row = shape as Row;
      if (row == null)
      {
        ColumnExpression column = (ColumnExpression)shape;
        return new ColumnExpression(alias, column.ColumnName, column.PrimitiveTypeKind);
      }
      Row result = new Row();
      foreach (KeyValuePair<string, object> member in row)
        result.Add(new KeyValuePair<string, object>(member.Key, Rebind(member.Value, alias)));
      return result;
    }

    #endregion

    #region Values

    private SqlExpression Scalar(DbExpression expression)
    {
      object value = Visit(expression);
      SqlExpression scalar = value as SqlExpression;
      // A row value, such as an entity, cannot stand where SQL needs one value.
      if (scalar == null)
        throw new NotSupportedException(string.Format("A row value stands where SQLite needs a single value ({0}).", expression.ExpressionKind));
      return scalar;
    }

    private object Visit(DbExpression expression)
    {
      // Computed once for every node and used by whichever case builds a new expression.
      PrimitiveTypeKind kind = KindOf(expression.ResultType);
      switch (expression.ExpressionKind)
      {
        case DbExpressionKind.Constant:
          return new ConstantExpression(((DbConstantExpression)expression).Value, kind, 0);
        case DbExpressionKind.Null:
          return new ConstantExpression(null, kind, 0);
        case DbExpressionKind.ParameterReference:
          string name = ((DbParameterReferenceExpression)expression).ParameterName;
          // A parameter is recorded once, with the kind of its first reference; later references
          // reuse that entry.
          if (!parameters.Any(p => p.ParameterName == name))
            parameters.Add(new FunctionParameter(name, ParameterMode.In, kind));
          return new ParameterReference(name, kind);
        case DbExpressionKind.VariableReference:
          object variable;
          if (!variables.TryGetValue(((DbVariableReferenceExpression)expression).VariableName, out variable))
            throw new InvalidOperationException(string.Format("The variable '{0}' is not bound.", ((DbVariableReferenceExpression)expression).VariableName));
          return variable;
        case DbExpressionKind.Property:
          DbPropertyExpression property = (DbPropertyExpression)expression;
          // Reads a member from a row; a chain of properties walks one Row level per step.
          Row instance = Visit(property.Instance) as Row;
          if (instance == null)
            throw new NotSupportedException(string.Format("The property '{0}' is read from a value that is not a row.", property.Property.Name));
          return instance[property.Property.Name];
        case DbExpressionKind.NewInstance:
          return VisitNewInstance((DbNewInstanceExpression)expression);
        case DbExpressionKind.Function:
          DbFunctionExpression function = (DbFunctionExpression)expression;
          FunctionExpression call = new FunctionExpression(function.Function.NamespaceName,
            function.Function.StoreFunctionNameAttribute ?? function.Function.Name, function.Arguments.Select(Scalar).ToList(), kind);
          call.IsNiladic = function.Function.NiladicFunctionAttribute;
          return call;
        case DbExpressionKind.Equals:
          return Binary(SqlOperator.Equals, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.NotEquals:
          return Binary(SqlOperator.NotEquals, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.LessThan:
          return Binary(SqlOperator.LessThan, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.LessThanOrEquals:
          return Binary(SqlOperator.LessThanOrEquals, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.GreaterThan:
          return Binary(SqlOperator.GreaterThan, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.GreaterThanOrEquals:
          return Binary(SqlOperator.GreaterThanOrEquals, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.And:
          return Binary(SqlOperator.And, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.Or:
          return Binary(SqlOperator.Or, (DbBinaryExpression)expression, kind);
        case DbExpressionKind.Not:
          return new OperatorExpression(SqlOperator.Not, kind, Scalar(((DbNotExpression)expression).Argument));
        case DbExpressionKind.IsNull:
          return new OperatorExpression(SqlOperator.IsNull, kind, Scalar(((DbIsNullExpression)expression).Argument));
        case DbExpressionKind.IsEmpty:
          Select empty = VisitRelation(((DbIsEmptyExpression)expression).Argument);
          // The subquery gets its columns before it goes under NOT EXISTS, since a SELECT needs a
          // column list.
          if (empty.Query.Columns.Count == 0)
            Flatten(empty.Output, empty.Query.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
          return new OperatorExpression(SqlOperator.NotExists, kind, empty.Query);
        case DbExpressionKind.Element:
          Select element = VisitRelation(((DbElementExpression)expression).Argument);
          // Accepts a scalar output or a row of exactly one scalar member. The subquery then takes
          // the kind of the element, so it can stand as a value.
          if (!(element.Output is SqlExpression) && !(element.Output is Row && ((Row)element.Output).Count == 1 && ((Row)element.Output)[0].Value is SqlExpression))
            throw new NotSupportedException("SQLite supports a single value only as the element of a subquery.");
          if (element.Query.Columns.Count == 0)
            Flatten(element.Output, element.Query.Columns, new HashSet<string>(StringComparer.OrdinalIgnoreCase), "C1");
          element.Query.PrimitiveTypeKind = kind;
          return element.Query;
        case DbExpressionKind.Like:
          DbLikeExpression like = (DbLikeExpression)expression;
          // The escape operand is added only when the escape is not a null literal.
          return like.Escape.ExpressionKind == DbExpressionKind.Null
            ? new OperatorExpression(SqlOperator.Like, kind, Scalar(like.Argument), Scalar(like.Pattern))
            : new OperatorExpression(SqlOperator.Like, kind, Scalar(like.Argument), Scalar(like.Pattern), Scalar(like.Escape));
        case DbExpressionKind.In:
          DbInExpression inExpression = (DbInExpression)expression;
          // The item comes first, then the list: x IN (1, 2) gives the operands x, 1 and 2.
          return new OperatorExpression(SqlOperator.In, kind, new[] { Scalar(inExpression.Item) }.Concat(inExpression.List.Select(Scalar)).ToArray());
        case DbExpressionKind.Case:
          DbCaseExpression caseExpression = (DbCaseExpression)expression;
          List<SqlExpression> operands = new List<SqlExpression>();
          // When and then alternate, with else last: two branches give w1, t1, w2, t2 and the else
          // value.
          for (int i = 0; i < caseExpression.When.Count; i++)
          {
            operands.Add(Scalar(caseExpression.When[i]));
            operands.Add(Scalar(caseExpression.Then[i]));
          }
          operands.Add(Scalar(caseExpression.Else));
          return new OperatorExpression(SqlOperator.Case, kind, operands.ToArray());
        case DbExpressionKind.Cast:
          return new OperatorExpression(SqlOperator.Cast, kind, Scalar(((DbCastExpression)expression).Argument));
        case DbExpressionKind.Plus:
          return Arithmetic(SqlOperator.Plus, (DbArithmeticExpression)expression, kind);
        case DbExpressionKind.Minus:
          return Arithmetic(SqlOperator.Minus, (DbArithmeticExpression)expression, kind);
        case DbExpressionKind.Multiply:
          return Arithmetic(SqlOperator.Multiply, (DbArithmeticExpression)expression, kind);
        case DbExpressionKind.Divide:
          return Arithmetic(SqlOperator.Divide, (DbArithmeticExpression)expression, kind);
        case DbExpressionKind.Modulo:
          return Arithmetic(SqlOperator.Modulo, (DbArithmeticExpression)expression, kind);
        case DbExpressionKind.UnaryMinus:
          // Negation takes its single argument through the same arithmetic path as the binary
          // operators.
          return Arithmetic(SqlOperator.Negate, (DbArithmeticExpression)expression, kind);
        default:
          throw new NotSupportedException(string.Format("The expression kind '{0}' is not supported by SQLite.", expression.ExpressionKind));
      }
    }

    private object VisitNewInstance(DbNewInstanceExpression expression)
    {
      // Builds a row whose member names come from the structural type, pairing arguments with
      // members by position. A collection result throws here; only VisitCollection takes one, as a
      // source of rows.
      StructuralType type = expression.ResultType.EdmType as StructuralType;
      if (type == null)
        throw new NotSupportedException("SQLite supports a collection only as a source of rows.");
      Row row = new Row();
      for (int i = 0; i < expression.Arguments.Count; i++)
        row.Add(new KeyValuePair<string, object>(type.Members[i].Name, Visit(expression.Arguments[i])));
      return row;
    }

    private OperatorExpression Binary(SqlOperator op, DbBinaryExpression expression, PrimitiveTypeKind kind)
    {
      // Both sides must be scalars, so comparing two row values throws.
      return new OperatorExpression(op, kind, Scalar(expression.Left), Scalar(expression.Right));
    }

    private OperatorExpression Arithmetic(SqlOperator op, DbArithmeticExpression expression, PrimitiveTypeKind kind)
    {
      return new OperatorExpression(op, kind, expression.Arguments.Select(Scalar).ToArray());
    }

    #endregion
  }
}
