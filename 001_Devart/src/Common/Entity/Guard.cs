/*
 * Argument checks that throw at once on a bad value.
 */
using System;

namespace Devart.Common.Entity
{
  // Arguments checking helpers
  internal static class Guard
  {
    public static void RequireNotNull(object argValue, string argName)
    {
      if (argValue == null)
        throw new ArgumentNullException(argName);
    }

    public static void RequireNotBlank(string argValue, string argName)
    {
      // Whitespace-only text counts as blank here and raises ArgumentNullException, not
      // ArgumentException.
      if (String.IsNullOrWhiteSpace(argValue))
        throw new ArgumentNullException(argName);
    }

    public static void RequireNotEmpty(string argValue, string argName)
    {
      // Null passes; only a zero-length string throws, and whitespace-only text also passes.
      if (argValue != null && argValue.Length == 0)
        throw new ArgumentException(argName);
    }

    /// <summary>
    /// Returns the argument so the check can sit inline in an assignment; a boxed non-nullable
    /// value type is never null, so it never throws.
    /// </summary>
    public static T RequireNotNull<T>(T argValue, string argName)
    {
      RequireNotNull((object)argValue, argName);
      return argValue;
    }
  }
}
