/*
 * Names the kind of command tree: query, insert, update, delete or function call.
 */
namespace Devart.Common.Entity
{
  internal enum DbCommandTreeKind
  {
    Query,
    Update,
    Insert,
    Delete,
    Function
  }
}
