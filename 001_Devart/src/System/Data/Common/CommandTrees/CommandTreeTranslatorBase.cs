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

    protected abstract hf CreateContext();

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
      if (tree == null)
        throw new ArgumentNullException("tree");

      // Order matters only for readability here: each tree type is distinct, and any other kind
      // throws NotSupportedException.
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

    protected virtual CommandTreeBase TranslateQuery(DbQueryCommandTree tree)
    {
      hf context;
      QueryCommandTree result;
      TranslateQueryParts(tree, out result, out context);
      return result;
    }

    protected void TranslateQueryParts(DbQueryCommandTree tree, out QueryCommandTree result, out hf context)
    {
      // A fresh context per tree keeps state from one translation out of the next.
      context = CreateContext();
      // The kind is set before any expression is visited so that translation can depend on the
      // command type.
      context.a(Devart.Common.Entity.DbCommandTreeKind.Query);
      // The parameter list is collected while the query expression is translated, so it is read
      // only after the root expression is built.
      result = CreateCommand(context.a(tree.Query), context.d());
      // This finishing step runs after the command is created and before its remaining part is
      // attached.
      context.i();
      result.SetQueryExpression(context.e());
    }

    private CommandTreeBase ConvertInsertTree(DbInsertCommandTree tree)
    {
      hf context = CreateContext();
      context.a(Devart.Common.Entity.DbCommandTreeKind.Insert);
      return new InsertCommand(
        context.a(tree.Target),
        context.a(tree.SetClauses),
        tree.Returning == null ? null : context.d(tree.Returning));
    }

    private CommandTreeBase ConvertUpdateTree(DbUpdateCommandTree tree)
    {
      hf context = CreateContext();
      context.a(Devart.Common.Entity.DbCommandTreeKind.Update);
      return new UpdateCommand(
        context.a(tree.Target),
        context.c(tree.Predicate),
        context.a(tree.SetClauses),
        tree.Returning == null ? null : context.d(tree.Returning));
    }

    private CommandTreeBase ConvertDeleteTree(DbDeleteCommandTree tree)
    {
      hf context = CreateContext();
      context.a(Devart.Common.Entity.DbCommandTreeKind.Delete);
      return new DeleteCommand(
        context.a(tree.Target),
        context.c(tree.Predicate));
    }

    private CommandTreeBase ConvertFunctionTree(DbFunctionCommandTree tree)
    {
      hf context = CreateContext();
      context.a(Devart.Common.Entity.DbCommandTreeKind.Function);
      return new FunctionCommand(
        context.c(tree.EdmFunction),
        tree.ResultType == null ? null : context.a(tree.ResultType));
    }

    protected virtual QueryCommandTree CreateCommand(QueryExpression rootExpression, List<FunctionParameter> parameters)
    {
      return new QueryCommandTree(rootExpression, parameters);
    }

  }
}
