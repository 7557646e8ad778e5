/*
 * Declares an internal options class that has no members or behaviour.
 */
namespace Devart.Common.Entity
{
  internal class CacheOptions
  {
  }
}
