/*
 * Lists the kinds of migration action: table, column, index, key, constraint and sequence changes,
 * plus raw SQL.
 */
namespace Devart.Common.Entity
{
  internal enum ActionKind
  {
    CreateTable,
    DropTable,
    RenameTable,
    SetSchema,
    CreateColumn,
    AlterColumn,
    AlterNullable,
    DropColumn,
    RenameColumn,
    CreateIndex,
    DropIndex,
    RenameIndex,
    AddPrimaryKey,
    AddForeignKey,
    DropForeignKey,
    AddUnique,
    AddCheck,
    CreateSequence,
    Sql
  }
}
