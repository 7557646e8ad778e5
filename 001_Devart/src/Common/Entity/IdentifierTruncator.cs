namespace Devart.Common.Entity
{
  /// <summary>
  /// Shortens a name to a length limit: the start of the name, which holds its prefix, and a hash
  /// of the whole name, so that two long names that start alike stay apart.
  /// </summary>
  internal static class IdentifierTruncator
  {
    internal static string Truncate(string prefix, string name, int maxLength)
    {
      string hash = FnvHasher.ComputeHash(name).ToString("X8");
      if (maxLength <= prefix.Length + hash.Length + 1 || name.Length <= maxLength)
        return name;
      return name.Substring(0, maxLength - hash.Length - 1) + "_" + hash;
    }
  }
}
