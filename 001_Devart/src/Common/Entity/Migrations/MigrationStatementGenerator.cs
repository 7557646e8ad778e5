/*
 * Turns Entity Framework migration operations into MigrationStatement objects. A derived class
 * supplies an operation generator and a script builder for the provider version; operations become
 * DbActionBase blocks, the script builder turns them into statements, and each statement is
 * wrapped with its terminator and transaction flag. The generator keeps LastGenerated between
 * calls and advances it on every call, so the header decision depends on the previous call. The
 * extension methods only retype operations, and the template classes hold strings seeded from
 * MigrationHistoryConfig.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Linq;

namespace Devart.Common.Entity.Migrations
{
  internal static partial class MigrationOperationExtensions
  {
    /// <summary>
    /// Each overload returns the same instance typed as its base operation class, so create and
    /// drop forms can share one code path.
    /// </summary>
    public static IndexOperation ToIndexOperation(this CreateIndexOperation operation)
    {
      return operation;
    } 
    
    public static IndexOperation ToIndexOperation(this DropIndexOperation operation)
    {
      return operation;
    } 

    public static PrimaryKeyOperation ToPrimaryKeyOperation(this AddPrimaryKeyOperation operation)
    {
      return operation;
    }

    public static PrimaryKeyOperation ToPrimaryKeyOperation(this DropPrimaryKeyOperation operation)
    {
      return operation;
    }

    public static ForeignKeyOperation ToForeignKeyOperation(this AddForeignKeyOperation operation)
    {
      return operation;
    }

    public static ForeignKeyOperation ToForeignKeyOperation(this DropForeignKeyOperation operation)
    {
      return operation;
    }
  }

  internal class DefaultMigrationTemplates: MigrationTemplateBase
  {
    public DefaultMigrationTemplates()
    {
    }
  }

  internal abstract class MigrationTemplateBase
  {
    /// <summary>
    /// Preamble, Postamble and Separator stay null until a caller sets them.
    /// </summary>
    protected MigrationTemplateBase()
    {
      BeginStatement = MigrationHistoryConfig.MigrationIdColumn;
      EndStatement = MigrationHistoryConfig.CreatedOnColumn;
      Terminator = MigrationHistoryConfig.ContextKeyColumn;
    }

    public string Preamble { get; set; }

    public string Postamble { get; set; }

    public string Separator { get; set; }

    public string BeginStatement { get; set; }

    public string EndStatement { get; set; }

    public string Terminator { get; set; }
  }

  internal class ExtendedMigrationTemplates: MigrationTemplateBase
  {
    /// <summary>
    /// Adds two more MigrationHistoryConfig values on top of the base constructor's three;
    /// Fingerprint and Header start as null.
    /// </summary>
    public ExtendedMigrationTemplates()
    {
      Footer = MigrationHistoryConfig.ModelColumn;
      Trailer = MigrationHistoryConfig.ProductVersionColumn;
    }

    public byte[] Fingerprint { get; set; }

    public string Header { get; set; }

    public string Footer { get; set; }

    public string Trailer { get; set; }
  }

  internal abstract class MigrationStatementGenerator
  {
    protected abstract MigrationOperationGenerator CreateOperationGenerator(ProviderVersionInfo providerVersion);
    
    protected abstract ScriptBuilder CreateScriptBuilder(ProviderVersionInfo providerVersion);

    /// <summary>
    /// Seeds the reference time for the first call's gap measurement.
    /// </summary>
    internal MigrationStatementGenerator(DateTime migrationId)
    {
      LastGenerated = migrationId;
    }

    public IEnumerable<MigrationStatement> GenerateStatements(IEnumerable<MigrationOperation> migrationOperations, ProviderVersionInfo providerVersion)
    {
      // Throws before any generator is created, so LastGenerated stays unchanged on null input.
      if (migrationOperations == null)
        throw new ArgumentNullException("migrationOperations");

      MigrationOperationGenerator sqlGenerationHelper = CreateOperationGenerator(providerVersion);
      List<DbActionBase> blocks = sqlGenerationHelper.Generate(migrationOperations);

      ScriptGenerator sender = CreateScriptBuilder(providerVersion).Init(blocks);
      
      // Example: LastGenerated 10:00:00 and TargetDate 10:00:09 give a delta of 9 seconds, and the
      // next call measures from 10:00:09.
      TimeSpan delta = sqlGenerationHelper.TargetDate - LastGenerated;
      LastGenerated = sqlGenerationHelper.TargetDate;

      // True only under a Visual Studio host with "ScriptUpdateRunner" on the current call stack;
      // the terminator is then appended to the SQL text instead of being set as BatchTerminator.
      bool presetBatchTerminator = false;
      if (HostDetector.CurrentHost() == ExecutionMode.VisualStudio)
      {
        presetBatchTerminator = Environment.StackTrace.Contains("ScriptUpdateRunner");
      }
      // Eight seconds or more; a TargetDate earlier than LastGenerated gives a negative delta and
      // false.
      bool alterDatabase = delta >= new TimeSpan(0, 0, 8);

      List<MigrationStatement> migrationStatements = CreateMigrationStatementList(sender.Statements.Count);
      foreach (ScriptStatement writer in sender.Statements)
      {
        MigrationStatement migrationStatement = new MigrationStatement();
        migrationStatement.Sql = writer.Text;
        if (presetBatchTerminator)
        {
          // The header goes onto the first statement only, and only in the preset-terminator mode;
          // clearing the flag stops repeats.
          if (alterDatabase)
          {
            migrationStatement.Sql = sender.GetHeader() + migrationStatement.Sql;
            alterDatabase = false;
          }
          migrationStatement.Sql += sender.StatementTerminator;
        }
        else
        {
          migrationStatement.BatchTerminator = sender.StatementTerminator;
        }
        // A statement runs inside the migration transaction unless its operation asked otherwise.
        migrationStatement.SuppressTransaction = writer.SuppressTransaction;

        AddMigrationStatement(migrationStatements, migrationStatement);
      }

      return GenerateMigrationStatementList(migrationStatements);
    }

    internal DateTime LastGenerated { get; private set; }

    protected object ProviderToken { get; private set; }

    protected object ConnectionHandle { get; private set; }

    protected object CommandHandle { get; private set; }

    private List<MigrationStatement> CreateMigrationStatementList(int capacity)
    {
      return new List<MigrationStatement>(capacity);
    }

    private void AddMigrationStatement(List<MigrationStatement> list, MigrationStatement migrationStatement)
    {
      list.Add(migrationStatement);
    }

    /// <summary>
    /// Returns the very list that was filled, in generation order.
    /// </summary>
    private IEnumerable<MigrationStatement> GenerateMigrationStatementList(List<MigrationStatement> list)
    {
      return list;
    }
  }
}
