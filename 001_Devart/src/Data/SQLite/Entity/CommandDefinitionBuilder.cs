/*
 * Turns a command tree into a SQLiteCommand by appending SQL text to one shared StringBuilder as
 * the tree is walked. BuildCommand picks a statement writer by tree kind (query, insert, update,
 * delete or a function's own text). Those writers pass each operand to WriteExpression, which
 * routes columns, constants, parameters, functions, operators and subqueries to their own writers.
 * Canonical Edm functions are spelled out with SQLite built-ins such as strftime, julianday,
 * substr and instr. Constants become literals or parameters held in the parameter builder, and
 * those parameters join the command only after all text is written. Nothing resets the buffer or
 * the builder between BuildCommand calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Writes a converted command tree as a SQLite command: the SQL text, its parameters, and the
  /// types of the columns it returns.
  /// </summary>
  internal class CommandDefinitionBuilder
  {
    /// <summary>
    /// BuildCommand reads this tree's kind to choose the statement writer, so the tree fixes the
    /// statement shape.
    /// </summary>
    private readonly CommandTreeBase tree;
    /// <summary>
    /// Holds the parameters made while the text is written; BuildCommand copies all of them into
    /// the command once the text is complete.
    /// </summary>
    private readonly SQLiteParameterBuilder parameterBuilder = new SQLiteParameterBuilder();
    private readonly SQLiteLiteralFormatter literalFormatter;
    private readonly SQLiteDbExpressionBuilder names;
    /// <summary>
    /// The single output buffer: every writer appends in call order, so the order of calls is the
    /// order of the SQL text.
    /// </summary>
    private readonly StringBuilder sql = new StringBuilder();
    /// <summary>
    /// Nesting depth of subqueries, raised and lowered by WriteSubquery; with indenting on, NewLine
    /// writes two spaces per level, so depth 2 gives four spaces.
    /// </summary>
    private int indent;

    public CommandDefinitionBuilder(CommandTreeBase tree, SQLiteVersionInfo versionInfo)
    {
      this.tree = tree;
      literalFormatter = new SQLiteLiteralFormatter(versionInfo);
      names = new SQLiteDbExpressionBuilder(versionInfo);
    }

    internal SQLiteCommand BuildCommand()
    {
      SQLiteCommand command = new SQLiteCommand();
      List<SelectColumn> resultColumns = null;
      // A tree kind with no case here appends no statement text.
      switch (tree.GetTreeKind())
      {
        case DbCommandTreeKind.Query:
          // Each projection of the query goes to CreateFunctionParameter before any SELECT text is
          // written.
          QueryCommandTree query = (QueryCommandTree)tree;
          foreach (FunctionParameter parameter in query.GetProjections())
            parameterBuilder.CreateFunctionParameter(parameter);
          WriteQuery(query.GetQueryExpression());
          // Result types later follow this SELECT list, one per column, in the same order.
          resultColumns = query.GetQueryExpression().Columns;
          break;
        case DbCommandTreeKind.Insert:
          WriteInsert((InsertCommand)tree);
          break;
        case DbCommandTreeKind.Update:
          WriteUpdate((UpdateCommand)tree);
          break;
        case DbCommandTreeKind.Delete:
          DeleteCommand delete = (DeleteCommand)tree;
          // The target must be a ScanExpression; any other kind fails the cast with
          // InvalidCastException.
          sql.Append("DELETE FROM ").Append(names.GetTableName((ScanExpression)delete.GetTarget().Expression));
          WriteWhere(delete.GetPredicate());
          break;
        case DbCommandTreeKind.Function:
          FunctionExpression function = ((FunctionCommand)tree).Function;
          // The function's text is used as written, and its own parameters are added to the
          // command here, ahead of those gathered by the parameter builder.
          if (function.CommandText == null)
            throw new NotSupportedException(string.Format("SQLite has no stored procedures: the function '{0}' needs a command text.", function.Name));
          sql.Append(function.CommandText);
          command.Parameters.AddRange(parameterBuilder.CreateParameters(function.Parameters).ToArray());
          break;
      }
      // RETURNING goes after the whole statement, WHERE included, and its columns then set the
      // result types in place of any set earlier.
      DmlCommandBase modification = tree as DmlCommandBase;
      if (modification != null && modification.Returning != null)
      {
        sql.Append(" RETURNING ");
        WriteList(modification.Returning.Columns, column => WriteExpression(column.Expression));
        resultColumns = modification.Returning.Columns;
      }
      // Added only now, so every constant that WriteConstant turned into a parameter anywhere in
      // the text is present.
      command.Parameters.AddRange(parameterBuilder.GetParameters().ToArray());
      command.CommandText = sql.ToString();
      if (resultColumns != null)
        command.ResultTypes = resultColumns.Select(column => ClrType(column.Expression.PrimitiveTypeKind)).ToArray();
      return command;
    }

    #region Statements

    /// <summary>
    /// Clauses are appended in the order SQLite requires: SELECT, FROM, WHERE, GROUP BY, ORDER BY,
    /// then LIMIT and OFFSET.
    /// </summary>
    private void WriteQuery(QueryExpression query)
    {
      sql.Append("SELECT ");
      if (query.Distinct)
        sql.Append("DISTINCT ");
      WriteList(query.Columns, column =>
      {
        // The test is by reference against the first column, so with stacking on each later column
        // starts on a new line.
        if (DbConfiguration2.SqlFormatting.ColumnListStacking && column != query.Columns[0])
          NewLine();
        WriteExpression(column.Expression);
        // Every column is written with an alias, passed through QuoteName.
        sql.Append(" AS ").Append(SQLiteNames.QuoteName(column.Alias));
      });
      if (query.From != null)
      {
        Clause("FROM ");
        WriteFrom(query.From);
      }
      if (query.Where != null)
      {
        Clause("WHERE ");
        WriteExpression(query.Where);
      }
      if (query.GroupBy.Count > 0)
      {
        Clause("GROUP BY ");
        WriteList(query.GroupBy, WriteExpression);
      }
      if (query.OrderBy.Count > 0)
      {
        Clause("ORDER BY ");
        WriteList(query.OrderBy, item =>
        {
          WriteExpression(item.Expression);
          sql.Append(item.Descending ? " DESC" : " ASC");
        });
      }
      // SQLite takes OFFSET only after a LIMIT, so an offset alone writes LIMIT -1, meaning no
      // upper bound; Offset 10 alone gives LIMIT -1 OFFSET 10.
      if (query.Limit != null || query.Offset != null)
      {
        Clause("LIMIT ");
        if (query.Limit != null)
          WriteExpression(query.Limit);
        else
          sql.Append("-1");
        if (query.Offset != null)
        {
          sql.Append(" OFFSET ");
          WriteExpression(query.Offset);
        }
      }
    }

    /// <summary>
    /// Walks a join tree depth first: left side, then the join kind's string form, then right side
    /// and its ON condition; only leaf sources get an AS alias, never the join itself.
    /// </summary>
    private void WriteFrom(FromItem item)
    {
      JoinExpression join = item.Source as JoinExpression;
      if (join != null)
      {
        WriteFrom(join.Left);
        Clause(join.JoinKind + " ");
        WriteFrom(join.Right);
        if (join.Condition != null)
        {
          sql.Append(" ON ");
          WriteExpression(join.Condition);
        }
        return;
      }
      // A source that is neither a join nor a table scan is written as a parenthesized subquery.
      ScanExpression scan = item.Source as ScanExpression;
      if (scan != null)
        sql.Append(names.GetTableName(scan));
      else
        WriteSubquery(item.Source);
      sql.Append(" AS ").Append(SQLiteNames.QuoteName(item.Alias));
    }

    /// <summary>
    /// Wraps a subquery in parentheses and raises the indent inside it, restoring it before the
    /// closing parenthesis so text after it is back at the outer depth.
    /// </summary>
    private void WriteSubquery(SqlExpression source)
    {
      Open();
      indent++;
      if (DbConfiguration2.SqlFormatting.MultilineStatements)
        NewLine();
      // A set operation writes both parts with the operator's string form between them; any other
      // source must be a QueryExpression or the cast fails.
      SetOperationExpression setOperation = source as SetOperationExpression;
      if (setOperation != null)
      {
        WriteCompoundPart(setOperation.Left);
        Clause(setOperation.SetOperator + " ");
        WriteCompoundPart(setOperation.Right);
      }
      else
      {
        WriteQuery((QueryExpression)source);
      }
      indent--;
      Close();
    }

    /// <summary>
    /// A part of a compound SELECT may not be ordered or limited itself, so such a part is read
    /// from a subquery.
    /// </summary>
    private void WriteCompoundPart(QueryExpression query)
    {
      // For example, a part with ORDER BY is written as SELECT * FROM (SELECT ... ORDER BY ...),
      // so the compound stays valid.
      if (query.OrderBy.Count > 0 || query.Limit != null || query.Offset != null)
      {
        sql.Append("SELECT * FROM ");
        WriteSubquery(query);
      }
      else
      {
        WriteQuery(query);
      }
    }

    private void WriteInsert(InsertCommand insert)
    {
      // The target must be a ScanExpression, as in DELETE and UPDATE.
      sql.Append("INSERT INTO ").Append(names.GetTableName((ScanExpression)insert.GetTarget().Expression));
      List<CommandParameter> values = insert.GetSetClauses();
      // With Omit, a null value leaves its column to the column's default.
      if (DbConfiguration2.DmlOptions.GetInsertNullBehaviour() == Devart.Common.Entity.InsertNullBehaviour.Omit)
        values = values.Where(value => !(value.Value is ConstantExpression && ((ConstantExpression)value.Value).Value == null)).ToList();
      // When every value was dropped, or there were none, the statement becomes INSERT INTO table
      // DEFAULT VALUES.
      if (values.Count == 0)
      {
        sql.Append(" DEFAULT VALUES");
        return;
      }
      sql.Append(" (");
      // The same filtered list feeds the column list and the VALUES list, so names and values stay
      // paired by position.
      WriteList(values, value => sql.Append(SQLiteNames.QuoteName(((EntityPropertyInfo)value.Property).PropertyName)));
      sql.Append(")");
      Clause("VALUES (");
      WriteList(values, value => WriteExpression(value.Value));
      sql.Append(")");
    }

    /// <summary>
    /// SET comes before WHERE; the target must be a ScanExpression.
    /// </summary>
    private void WriteUpdate(UpdateCommand update)
    {
      sql.Append("UPDATE ").Append(names.GetTableName((ScanExpression)update.GetTarget().Expression));
      Clause("SET ");
      // An update that only reads back computed values still needs one assignment.
      if (update.SetClauses.Count == 0)
        sql.Append("rowid = rowid");
      // With no set clauses WriteList appends nothing, so only the rowid assignment stands and no
      // stray comma appears.
      WriteList(update.SetClauses, clause =>
      {
        sql.Append(SQLiteNames.QuoteName(((EntityPropertyInfo)clause.Property).PropertyName)).Append(" = ");
        WriteExpression(clause.Value);
      });
      // With a null predicate WriteWhere appends nothing, and the UPDATE has no WHERE clause.
      WriteWhere(update.Predicate);
    }

    private void WriteWhere(SqlExpression predicate)
    {
      if (predicate == null)
        return;
      Clause("WHERE ");
      WriteExpression(predicate);
    }

    #endregion

    #region Expressions

    /// <summary>
    /// Tests node types in a fixed order and the first match writes the node; a type matching none
    /// of them throws NotSupportedException.
    /// </summary>
    private void WriteExpression(SqlExpression expression)
    {
      ColumnExpression column = expression as ColumnExpression;
      if (column != null)
      {
        // With a source alias the column is written as alias, dot, column name, each passed
        // through QuoteName.
        if (column.SourceAlias != null)
          sql.Append(SQLiteNames.QuoteName(column.SourceAlias)).Append('.');
        sql.Append(SQLiteNames.QuoteName(column.ColumnName));
        return;
      }
      ConstantExpression constant = expression as ConstantExpression;
      if (constant != null)
      {
        WriteConstant(constant);
        return;
      }
      ParameterReference parameter = expression as ParameterReference;
      if (parameter != null)
      {
        // Written with the $ prefix, one of SQLite's named parameter forms.
        sql.Append('$').Append(parameter.ParameterName);
        return;
      }
      FunctionExpression function = expression as FunctionExpression;
      if (function != null)
      {
        WriteFunction(function);
        return;
      }
      OperatorExpression operation = expression as OperatorExpression;
      if (operation != null)
      {
        WriteOperator(operation);
        return;
      }
      // A query used as a value is written as a parenthesized scalar subquery.
      QueryExpression query = expression as QueryExpression;
      if (query != null)
      {
        WriteSubquery(query);
        return;
      }
      throw new NotSupportedException(string.Format("Unexpected expression '{0}'.", expression.GetType().Name));
    }

    /// <summary>
    /// A constant is written as a literal when parameters are taken as literals, else it becomes a
    /// parameter of the command.
    /// </summary>
    private void WriteConstant(ConstantExpression constant)
    {
      // Null is always the NULL keyword, whatever the literal option says; other values become
      // either literal text or the name of a new parameter held by parameterBuilder.
      if (constant.Value == null)
        sql.Append("NULL");
      else if (DbConfiguration2.DmlOptions.GetParametersAsLiterals())
        sql.Append(literalFormatter.FormatConstant(constant));
      else
        sql.Append(parameterBuilder.CreateConstantParameter(constant).ParameterName);
    }

    private void WriteOperator(OperatorExpression operation)
    {
      List<SqlExpression> operands = operation.Operands;
      // Most forms are wrapped in parentheses so SQLite's precedence cannot regroup the tree; And
      // over a, b, c gives (a AND b AND c).
      switch (operation.Operator)
      {
        case SqlOperator.And:
          Infix(" AND ", operands);
          return;
        case SqlOperator.Or:
          Infix(" OR ", operands);
          return;
        case SqlOperator.Not:
          Write("(NOT ", operands[0], ")");
          return;
        case SqlOperator.Equals:
          // IS and IS NOT treat two NULLs as equal, as C# does, while = and <> give NULL when
          // either side is NULL.
          Comparison(DbConfiguration2.QueryOptions.UseCSharpNullComparisonBehavior ? " IS " : " = ", operands);
          return;
        case SqlOperator.NotEquals:
          Comparison(DbConfiguration2.QueryOptions.UseCSharpNullComparisonBehavior ? " IS NOT " : " <> ", operands);
          return;
        case SqlOperator.LessThan:
          Comparison(" < ", operands);
          return;
        case SqlOperator.LessThanOrEquals:
          Comparison(" <= ", operands);
          return;
        case SqlOperator.GreaterThan:
          Comparison(" > ", operands);
          return;
        case SqlOperator.GreaterThanOrEquals:
          Comparison(" >= ", operands);
          return;
        case SqlOperator.Plus:
          Infix(" + ", operands);
          return;
        case SqlOperator.Minus:
          Infix(" - ", operands);
          return;
        case SqlOperator.Multiply:
          Infix(" * ", operands);
          return;
        case SqlOperator.Divide:
          Infix(" / ", operands);
          return;
        case SqlOperator.Modulo:
          Infix(" % ", operands);
          return;
        case SqlOperator.Negate:
          Write("(-", operands[0], ")");
          return;
        case SqlOperator.IsNull:
          Write("(", operands[0], " IS NULL)");
          return;
        case SqlOperator.Like:
          WriteLike(operands);
          return;
        case SqlOperator.In:
          // The first operand is tested and the rest form the list: operands x, 1, 2, 3 give (x IN
          // (1, 2, 3)).
          Write("(", operands[0], " IN (");
          WriteList(operands.Skip(1), WriteExpression);
          sql.Append("))");
          return;
        // Operands are WHEN/THEN pairs followed by a final ELSE; five operands o0..o4 give CASE
        // WHEN o0 THEN o1 WHEN o2 THEN o3 ELSE o4 END.
        case SqlOperator.Case:
          sql.Append("CASE");
          for (int i = 0; i + 1 < operands.Count; i += 2)
          {
            Write(" WHEN ", operands[i], " THEN ");
            WriteExpression(operands[i + 1]);
          }
          Write(" ELSE ", operands[operands.Count - 1], " END");
          return;
        case SqlOperator.Cast:
          // The target type is the operation's own type kind, not the operand's.
          WriteCast(operands[0], operation.PrimitiveTypeKind);
          return;
        case SqlOperator.NotExists:
          sql.Append("(NOT EXISTS ");
          // WriteSubquery supplies the parentheses around the subquery.
          WriteSubquery(operands[0]);
          sql.Append(")");
          return;
      }
    }

    /// <summary>
    /// Compares two values; strings compare without regard to case when the query options ask for
    /// it.
    /// </summary>
    private void Comparison(string op, List<SqlExpression> operands)
    {
      // A test of a boolean store function against true is the function itself, which SQLite
      // needs for MATCH.
      ConstantExpression constant = operands[1] as ConstantExpression;
      // Applies only when the operator text is exactly " = ", so when IS is chosen for equality
      // the comparison is written in full; match(x, y) = true becomes just (x MATCH y).
      if (op == " = " && operands[0] is FunctionExpression && constant != null && true.Equals(constant.Value))
      {
        WriteExpression(operands[0]);
        return;
      }
      sql.Append("(");
      WriteExpression(operands[0]);
      sql.Append(op);
      WriteExpression(operands[1]);
      // COLLATE NOCASE after the right operand governs this comparison, and is added only when
      // both operands are strings.
      if (DbConfiguration2.QueryOptions.CaseInsensitiveComparison && operands[0].PrimitiveTypeKind == Devart.Common.Entity.PrimitiveTypeKind.String
          && operands[1].PrimitiveTypeKind == Devart.Common.Entity.PrimitiveTypeKind.String)
        sql.Append(" COLLATE NOCASE");
      sql.Append(")");
    }

    /// <summary>
    /// LIKE compares without regard to case of any letter, not only ASCII ones, when the query
    /// options ask for it.
    /// </summary>
    private void WriteLike(List<SqlExpression> operands)
    {
      bool caseInsensitive = DbConfiguration2.QueryOptions.CaseInsensitiveLike;
      sql.Append("(");
      // With the option on, both sides go through lower(): (lower(name) LIKE lower($p)).
      Write(caseInsensitive ? "lower(" : "", operands[0], caseInsensitive ? ")" : "");
      Write(caseInsensitive ? " LIKE lower(" : " LIKE ", operands[1], caseInsensitive ? ")" : "");
      // An ESCAPE clause is written only when a third operand is present.
      if (operands.Count > 2)
        Write(" ESCAPE ", operands[2], "");
      sql.Append(")");
    }

    /// <summary>
    /// Boolean and integer kinds become INTEGER, floating and decimal kinds REAL, strings TEXT,
    /// binary BLOB.
    /// </summary>
    private void WriteCast(SqlExpression operand, Devart.Common.Entity.PrimitiveTypeKind kind)
    {
      string type;
      switch (kind)
      {
        case Devart.Common.Entity.PrimitiveTypeKind.Boolean:
        case Devart.Common.Entity.PrimitiveTypeKind.Byte:
        case Devart.Common.Entity.PrimitiveTypeKind.SByte:
        case Devart.Common.Entity.PrimitiveTypeKind.Int16:
        case Devart.Common.Entity.PrimitiveTypeKind.Int32:
        case Devart.Common.Entity.PrimitiveTypeKind.Int64:
          type = "INTEGER";
          break;
        case Devart.Common.Entity.PrimitiveTypeKind.Single:
        case Devart.Common.Entity.PrimitiveTypeKind.Double:
        case Devart.Common.Entity.PrimitiveTypeKind.Decimal:
          type = "REAL";
          break;
        case Devart.Common.Entity.PrimitiveTypeKind.String:
          type = "TEXT";
          break;
        case Devart.Common.Entity.PrimitiveTypeKind.Binary:
          type = "BLOB";
          break;
        default:
          // Dates, times and GUIDs keep their stored form.
          WriteExpression(operand);
          return;
      }
      // For example, Int32 on column c gives CAST(c AS INTEGER).
      Write("CAST(", operand, " AS " + type + ")");
    }

    private void WriteFunction(FunctionExpression function)
    {
      // Functions in the Edm namespace are canonical and rewritten; all others are store functions
      // written under their own name.
      if (function.NamespaceName == "Edm")
      {
        WriteCanonicalFunction(function);
        return;
      }
      List<SqlExpression> arguments = function.Arguments;
      // SQLite's like(X, Y) and match(X, Y) test Y against X, so the operators are written out.
      if (function.Name == "like")
      {
        WriteLike(arguments);
        return;
      }
      if (function.Name == "match")
      {
        Write("(", arguments[0], " MATCH ");
        Write("", arguments[1], ")");
        return;
      }
      sql.Append(function.Name);
      // A niladic function is written as its bare name, with no parentheses.
      if (function.IsNiladic)
        return;
      Call(function.Distinct ? "(DISTINCT " : "(", arguments);
    }

    private void WriteCanonicalFunction(FunctionExpression function)
    {
      // Arguments are used by position, and one written twice in the SQL is passed to
      // WriteExpression twice, so a constant argument goes through WriteConstant once per
      // occurrence.
      List<SqlExpression> a = function.Arguments;
      switch (function.Name)
      {
        // Both counts become count; DISTINCT goes inside the parentheses when asked for.
        case "Count":
        case "BigCount":
          sql.Append("count");
          Call(function.Distinct ? "(DISTINCT " : "(", a);
          return;
        case "Sum":
        case "Avg":
        case "Min":
        case "Max":
          sql.Append(function.Name.ToLowerInvariant());
          Call(function.Distinct ? "(DISTINCT " : "(", a);
          return;
        case "Concat":
          Infix(" || ", a);
          return;
        case "Contains":
          // instr gives a 1-based position or 0 when absent: instr('abc', 'b') is 2, so the test
          // is true.
          Write("(instr(", a[0], ", ");
          Write("", a[1], ") > 0)");
          return;
        case "StartsWith":
          // Takes as many leading characters as the pattern has and compares them with it.
          Write("(substr(", a[0], ", 1, length(");
          Write("", a[1], ")) = ");
          Write("", a[1], ")");
          return;
        case "EndsWith":
          // An empty suffix passes through the length test; otherwise the negative start takes the
          // last length(a1) characters, as substr('hello', -2) is 'lo'.
          Write("(length(", a[1], ") = 0 OR substr(");
          Write("", a[0], ", -length(");
          Write("", a[1], ")) = ");
          Write("", a[1], ")");
          return;
        case "IndexOf":
          // instr takes its arguments in the other order, so the second argument is searched
          // within.
          Write("instr(", a[1], ", ");
          Write("", a[0], ")");
          return;
        case "Left":
          Write("substr(", a[0], ", 1, ");
          Write("", a[1], ")");
          return;
        case "Right":
          // Start is max(length - n + 1, 1): 'hello' with 2 gives start 4 and 'lo'; a count past
          // the length gives start 1 and the whole string.
          Write("substr(", a[0], ", max(length(");
          Write("", a[0], ") - ");
          Write("", a[1], " + 1, 1))");
          return;
        case "Substring":
          // Arguments pass straight to substr, so the start stays 1-based, as SQLite's is.
          StoreCall("substr", a);
          return;
        case "Length":
        case "Replace":
        case "Trim":
        case "LTrim":
        case "RTrim":
        case "Abs":
        case "Round":
          // These names match SQLite functions once lowercased, such as Length to length.
          StoreCall(function.Name.ToLowerInvariant(), a);
          return;
        case "ToLower":
          StoreCall("lower", a);
          return;
        case "ToUpper":
          StoreCall("upper", a);
          return;
        case "Year":
          // strftime returns text, so the cast turns '03' into 3.
          DatePart("%Y", a[0]);
          return;
        case "Month":
          DatePart("%m", a[0]);
          return;
        case "Day":
          DatePart("%d", a[0]);
          return;
        case "Hour":
          DatePart("%H", a[0]);
          return;
        case "Minute":
          DatePart("%M", a[0]);
          return;
        case "Second":
          DatePart("%S", a[0]);
          return;
        case "DayOfYear":
          DatePart("%j", a[0]);
          return;
        case "Millisecond":
          // %f gives seconds as SS.SSS; substr from 4 keeps the three fraction digits, so '07.125'
          // gives 125.
          Write("CAST(substr(strftime('%f', ", a[0], "), 4) AS INTEGER)");
          return;
        case "CurrentDateTime":
          // SQLite's 'now' is UTC; the localtime modifier shifts it to local time.
          sql.Append("strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')");
          return;
        case "CurrentUtcDateTime":
          sql.Append("strftime('%Y-%m-%d %H:%M:%f', 'now')");
          return;
        case "TruncateTime":
          // Keeps the date part and writes 00:00:00 as the time.
          Write("strftime('%Y-%m-%d 00:00:00', ", a[0], ")");
          return;
        case "AddYears":
          AddToDate(a, " years");
          return;
        case "AddMonths":
          AddToDate(a, " months");
          return;
        case "AddDays":
          AddToDate(a, " days");
          return;
        case "AddHours":
          AddToDate(a, " hours");
          return;
        case "AddMinutes":
          AddToDate(a, " minutes");
          return;
        case "AddSeconds":
          AddToDate(a, " seconds");
          return;
        case "AddMilliseconds":
          Write("strftime('%Y-%m-%d %H:%M:%f', ", a[0], ", ");
          // Milliseconds become fractional seconds for the modifier: 1500 gives '1.5 seconds'.
          Write("((", a[1], ") / 1000.0) || ' seconds')");
          return;
        case "DiffYears":
          // Whole months are an integer, so / 12 is integer division: 25 months give 2 years.
          sql.Append("(");
          MonthsBetween(a[0], a[1]);
          sql.Append(" / 12)");
          return;
        case "DiffMonths":
          MonthsBetween(a[0], a[1]);
          return;
        case "DiffDays":
          // The cast truncates the day difference toward zero: 1.75 days give 1.
          Write("CAST(julianday(", a[1], ") - julianday(");
          Write("", a[0], ") AS INTEGER)");
          return;
        case "DiffHours":
          MillisecondsBetween(a, " / 3600000");
          return;
        case "DiffMinutes":
          MillisecondsBetween(a, " / 60000");
          return;
        case "DiffSeconds":
          MillisecondsBetween(a, " / 1000");
          return;
        case "DiffMilliseconds":
          MillisecondsBetween(a, "");
          return;
        case "CreateDateTime":
          // Arguments fill the pattern in order, zero padded, with seconds to three decimals: 7.5
          // seconds give 07.500.
          Call("printf('%04d-%02d-%02d %02d:%02d:%06.3f', ", a);
          return;
        case "CreateTime":
          Call("printf('%02d:%02d:%06.3f', ", a);
          return;
        case "Truncate":
          // Scales by 10^n through CAST('1e' || n AS REAL), drops the fraction with the integer
          // cast, then scales back: 3.14159 with 2 gives 314 and then 3.14.
          Write("(CAST((", a[0], ") * CAST('1e' || (");
          Write("", a[1], ") AS REAL) AS INTEGER) / CAST('1e' || (");
          Write("", a[1], ") AS REAL))");
          return;
        case "Floor":
          // The cast truncates toward zero, and the comparison yields 1 or 0: -2.5 gives -2 - 1 =
          // -3, while 2.5 gives 2 - 0 = 2.
          Write("(CAST(", a[0], " AS INTEGER) - (");
          Write("", a[0], " < CAST(");
          Write("", a[0], " AS INTEGER)))");
          return;
        case "Ceiling":
          // 2.5 gives 2 + 1 = 3; -2.5 gives -2 + 0 = -2.
          Write("(CAST(", a[0], " AS INTEGER) + (");
          Write("", a[0], " > CAST(");
          Write("", a[0], " AS INTEGER)))");
          return;
        case "BitwiseAnd":
          Infix(" & ", a);
          return;
        case "BitwiseOr":
          Infix(" | ", a);
          return;
        case "BitwiseNot":
          Write("(~", a[0], ")");
          return;
        case "BitwiseXor":
          // SQLite has no XOR operator, so it is (a | b) - (a & b): 6 and 3 give 7 - 2 = 5.
          Write("((", a[0], " | ");
          Write("", a[1], ") - (");
          Write("", a[0], " & ");
          Write("", a[1], "))");
          return;
        case "NewGuid":
          // Sixteen random bytes, returned as a blob.
          sql.Append("randomblob(16)");
          return;
        default:
          throw new NotSupportedException(string.Format("The canonical function '{0}' is not supported by SQLite.", function.Name));
      }
    }

    private void DatePart(string format, SqlExpression date)
    {
      Write("CAST(strftime('" + format + "', ", date, ") AS INTEGER)");
    }

    /// <summary>
    /// The modifier is the number joined to the unit: AddDays with 3 gives the modifier '3 days'.
    /// </summary>
    private void AddToDate(List<SqlExpression> arguments, string unit)
    {
      Write("strftime('%Y-%m-%d %H:%M:%f', ", arguments[0], ", ");
      Write("(", arguments[1], ") || '" + unit + "')");
    }

    /// <summary>
    /// The whole milliseconds from the first date to the second, divided into the unit asked for.
    /// </summary>
    private void MillisecondsBetween(List<SqlExpression> arguments, string divisor)
    {
      // The day difference times 86400000, rounded and cast, gives whole milliseconds; 1.5 hours
      // is 0.0625 days, 5400000 ms, and / 3600000 gives 1.
      Write("(CAST(round((julianday(", arguments[1], ") - julianday(");
      Write("", arguments[0], ")) * 86400000) AS INTEGER)" + divisor + ")");
    }

    /// <summary>
    /// The whole months from one date to another: the months between their years and months, less
    /// one where the later date's day and time have not reached the earlier one's.
    /// </summary>
    private void MonthsBetween(SqlExpression start, SqlExpression end)
    {
      // Calendar months are written three times: one is taken off when positive and the end's day
      // and time text is below the start's, and one added back in the mirrored negative case;
      // months Jan 31 to Mar 15 give 2 - 1 = 1.
      sql.Append("(");
      CalendarMonths(start, end);
      sql.Append(" - (");
      CalendarMonths(start, end);
      // The fixed-width strftime text makes a plain string comparison order days and times
      // correctly.
      Write(" > 0 AND strftime('%d %H:%M:%f', ", end, ") < ");
      Write("strftime('%d %H:%M:%f', ", start, ")) + (");
      CalendarMonths(start, end);
      Write(" < 0 AND strftime('%d %H:%M:%f', ", end, ") > ");
      Write("strftime('%d %H:%M:%f', ", start, ")))");
    }

    /// <summary>
    /// Gives (endYear - startYear) * 12 + endMonth - startMonth, ignoring days and times.
    /// </summary>
    private void CalendarMonths(SqlExpression start, SqlExpression end)
    {
      sql.Append("((");
      DatePart("%Y", end);
      sql.Append(" - ");
      DatePart("%Y", start);
      sql.Append(") * 12 + ");
      DatePart("%m", end);
      sql.Append(" - ");
      DatePart("%m", start);
      sql.Append(")");
    }

    private void StoreCall(string name, List<SqlExpression> arguments)
    {
      sql.Append(name);
      Call("(", arguments);
    }

    /// <summary>
    /// The open text already holds the opening parenthesis, and Close ends it; ExtraSpaces adds a
    /// space inside each side.
    /// </summary>
    private void Call(string open, List<SqlExpression> arguments)
    {
      sql.Append(open);
      if (DbConfiguration2.SqlFormatting.ExtraSpaces)
        sql.Append(' ');
      WriteList(arguments, WriteExpression);
      Close();
    }

    /// <summary>
    /// Joins operands with the operator inside one pair of parentheses: a, b, c with " + " give (a
    /// + b + c).
    /// </summary>
    private void Infix(string op, List<SqlExpression> operands)
    {
      sql.Append("(");
      for (int i = 0; i < operands.Count; i++)
      {
        if (i > 0)
          sql.Append(op);
        WriteExpression(operands[i]);
      }
      sql.Append(")");
    }

    private void Write(string before, SqlExpression expression, string after)
    {
      sql.Append(before);
      WriteExpression(expression);
      sql.Append(after);
    }

    #endregion

    #region Layout

    /// <summary>
    /// Writes ", " only between items, so an empty sequence appends nothing.
    /// </summary>
    private void WriteList<T>(IEnumerable<T> items, Action<T> write)
    {
      bool first = true;
      foreach (T item in items)
      {
        if (!first)
          sql.Append(", ");
        first = false;
        write(item);
      }
    }

    /// <summary>
    /// Starts a clause: on a new line when statements are written on several lines, else after a
    /// space.
    /// </summary>
    private void Clause(string keyword)
    {
      // A clause starts on its own line in multiline mode, at the current indent when indenting is
      // on.
      if (DbConfiguration2.SqlFormatting.MultilineStatements)
        NewLine();
      else
        sql.Append(' ');
      sql.Append(keyword);
    }

    private void NewLine()
    {
      sql.AppendLine();
      if (DbConfiguration2.SqlFormatting.Indenting)
        sql.Append(' ', indent * 2);
    }

    private void Open()
    {
      sql.Append(DbConfiguration2.SqlFormatting.ExtraSpaces ? "( " : "(");
    }

    private void Close()
    {
      sql.Append(DbConfiguration2.SqlFormatting.ExtraSpaces ? " )" : ")");
    }

    #endregion

    /// <summary>
    /// Maps a primitive kind to the CLR type used for a result column; kinds with no case give
    /// object.
    /// </summary>
    private static Type ClrType(Devart.Common.Entity.PrimitiveTypeKind kind)
    {
      switch (kind)
      {
        case Devart.Common.Entity.PrimitiveTypeKind.Binary:
          return typeof(byte[]);
        case Devart.Common.Entity.PrimitiveTypeKind.Boolean:
          return typeof(bool);
        case Devart.Common.Entity.PrimitiveTypeKind.Byte:
          return typeof(byte);
        case Devart.Common.Entity.PrimitiveTypeKind.DateTime:
          return typeof(DateTime);
        case Devart.Common.Entity.PrimitiveTypeKind.Decimal:
          return typeof(decimal);
        case Devart.Common.Entity.PrimitiveTypeKind.Double:
          return typeof(double);
        case Devart.Common.Entity.PrimitiveTypeKind.Guid:
          return typeof(Guid);
        case Devart.Common.Entity.PrimitiveTypeKind.Single:
          return typeof(float);
        case Devart.Common.Entity.PrimitiveTypeKind.SByte:
          return typeof(sbyte);
        case Devart.Common.Entity.PrimitiveTypeKind.Int16:
          return typeof(short);
        case Devart.Common.Entity.PrimitiveTypeKind.Int32:
          return typeof(int);
        case Devart.Common.Entity.PrimitiveTypeKind.Int64:
          return typeof(long);
        case Devart.Common.Entity.PrimitiveTypeKind.String:
          return typeof(string);
        case Devart.Common.Entity.PrimitiveTypeKind.Time:
          return typeof(TimeSpan);
        case Devart.Common.Entity.PrimitiveTypeKind.DateTimeOffset:
          return typeof(DateTimeOffset);
        default:
          return typeof(object);
      }
    }
  }
}
