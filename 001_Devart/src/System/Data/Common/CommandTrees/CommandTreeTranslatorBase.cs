/*
 * Base translator from EF command trees to the provider's own command objects. Translate
 * dispatches on the tree's runtime type to a query, insert, update, delete or function path. Each
 * path creates a fresh TranslationContext through the derived CreateContext, marks its tree kind,
 * and translates the tree's parts through that context. Derived classes supply the context and may
 * override query translation and the creation of QueryCommandTree.
 */
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees;
using Devart.Common.Entity;
using System.Collections.Generic;

namespace System.Data.Common.CommandTrees
{
  abstract class CommandTreeTranslatorBase
  {

    protected abstract TranslationContext CreateContext();

    /// <summary>
    /// The manifest is kept for derived translators through ProviderManifest.
    /// </summary>
    public CommandTreeTranslatorBase(DbProviderManifestAdapter manifest)
    {
      ProviderManifest = manifest;
    }

    internal DbProviderManifestAdapter ProviderManifest
    {
      get;
      private set;
    }

    public CommandTreeBase Translate(DbCommandTree tree)
    {
      return ConvertCommandTree(tree);
    }

    private CommandTreeBase ConvertCommandTree(DbCommandTree tree)
    {
      // Null throws ArgumentNullException. Any tree type outside the five handled ones throws
      // NotSupportedException naming that type.
      if (tree == null)
        throw new ArgumentNullException("tree");

      if (tree is DbQueryCommandTree)
        return TranslateQuery((DbQueryCommandTree)tree);
      else
        if (tree is DbInsertCommandTree)
          return ConvertInsertTree((DbInsertCommandTree)tree);
        else
          if (tree is DbUpdateCommandTree)
            return ConvertUpdateTree((DbUpdateCommandTree)tree);
          else
            if (tree is DbDeleteCommandTree)
              return ConvertDeleteTree((DbDeleteCommandTree)tree);
            else
              if (tree is DbFunctionCommandTree)
                return ConvertFunctionTree((DbFunctionCommandTree)tree);
              else
                throw new NotSupportedException(string.Format("Unexpected command tree type {0}.", tree.GetType().FullName));
    }

    /// <summary>
    /// Discards the context; derived classes that need it call TranslateQueryParts directly.
    /// </summary>
    protected virtual CommandTreeBase TranslateQuery(DbQueryCommandTree tree)
    {
      TranslationContext context;
      QueryCommandTree result;
      TranslateQueryParts(tree, out result, out context);
      return result;
    }

    protected void TranslateQueryParts(DbQueryCommandTree tree, out QueryCommandTree result, out TranslationContext context)
    {
      context = CreateContext();
      context.SetTreeKind(Devart.Common.Entity.DbCommandTreeKind.Query);
      // Arguments evaluate left to right, so GetParameters runs only after the whole query has
      // been translated in this context.
      result = CreateCommand(context.TranslateQuery(tree.Query), context.GetParameters());
      // FinishQuery runs after the command exists and before GetQuery, whose expression is then
      // set on the command through SetQueryExpression.
      context.FinishQuery();
      result.SetQueryExpression(context.GetQuery());
    }

    private CommandTreeBase ConvertInsertTree(DbInsertCommandTree tree)
    {
      TranslationContext context = CreateContext();
      context.SetTreeKind(Devart.Common.Entity.DbCommandTreeKind.Insert);
      // Returning is translated only when present; otherwise null is passed on.
      return new InsertCommand(
        context.TranslateTarget(tree.Target),
        context.TranslateSetClauses(tree.SetClauses),
        tree.Returning == null ? null : context.TranslateReturning(tree.Returning));
    }

    private CommandTreeBase ConvertUpdateTree(DbUpdateCommandTree tree)
    {
      TranslationContext context = CreateContext();
      context.SetTreeKind(Devart.Common.Entity.DbCommandTreeKind.Update);
      // Target, predicate and set clauses are translated in that order, all in the same context.
      return new UpdateCommand(
        context.TranslateTarget(tree.Target),
        context.TranslatePredicate(tree.Predicate),
        context.TranslateSetClauses(tree.SetClauses),
        tree.Returning == null ? null : context.TranslateReturning(tree.Returning));
    }

    private CommandTreeBase ConvertDeleteTree(DbDeleteCommandTree tree)
    {
      TranslationContext context = CreateContext();
      context.SetTreeKind(Devart.Common.Entity.DbCommandTreeKind.Delete);
      return new DeleteCommand(
        context.TranslateTarget(tree.Target),
        context.TranslatePredicate(tree.Predicate));
    }

    private CommandTreeBase ConvertFunctionTree(DbFunctionCommandTree tree)
    {
      TranslationContext context = CreateContext();
      context.SetTreeKind(Devart.Common.Entity.DbCommandTreeKind.Function);
      // A null ResultType is passed on as null rather than translated.
      return new FunctionCommand(
        context.TranslateFunction(tree.EdmFunction),
        tree.ResultType == null ? null : context.TranslateType(tree.ResultType));
    }

    /// <summary>
    /// A hook that lets derived translators return a subclass of QueryCommandTree.
    /// </summary>
    protected virtual QueryCommandTree CreateCommand(QueryExpression rootExpression, List<FunctionParameter> parameters)
    {
      return new QueryCommandTree(rootExpression, parameters);
    }

  }
}
