/*
 * A mutable set of provider switches: five boolean flags, a nullable PreferredFlag, and a
 * ProviderOptions bitmask that callers query through HasFlag.
 */
namespace Devart.Common.Entity
{
  internal class ProviderFlags
  {
    private bool noEscapeLike;
    private bool caseInsensitiveLike;
    private bool caseInsensitiveComparison;
    private bool useCSharpNullComparisonBehavior;
    private bool skipVersionCheck;
    private bool? preferredFlag;
    private ProviderOptions optimizations;

    /// <summary>
    /// Resets every boolean to false and Optimizations to None, but never assigns PreferredFlag, so
    /// it starts as null.
    /// </summary>
    public ProviderFlags()
    {
      NoEscapeLike = false;
      CaseInsensitiveLike = false;
      CaseInsensitiveComparison = false;
      SkipVersionCheck = false;
      Optimizations = ProviderOptions.None;
      UseCSharpNullComparisonBehavior = false;
    }

    public bool NoEscapeLike
    {
      get { return noEscapeLike; }
      set { noEscapeLike = value; }
    }

    public bool CaseInsensitiveLike
    {
      get { return caseInsensitiveLike; }
      set { caseInsensitiveLike = value; }
    }

    public bool CaseInsensitiveComparison
    {
      get { return caseInsensitiveComparison; }
      set { caseInsensitiveComparison = value; }
    }

    public bool UseCSharpNullComparisonBehavior
    {
      get { return useCSharpNullComparisonBehavior; }
      set { useCSharpNullComparisonBehavior = value; }
    }

    public bool SkipVersionCheck
    {
      get { return skipVersionCheck; }
      set { skipVersionCheck = value; }
    }

    public bool? PreferredFlag
    {
      get { return preferredFlag; }
      set { preferredFlag = value; }
    }

    public ProviderOptions Optimizations
    {
      get { return optimizations; }
      set { optimizations = value; }
    }

    /// <summary>
    /// Returns true only when every bit of flag is set in Optimizations. For example, with a flag
    /// that combines bits A and B, an Optimizations value holding only A gives false.
    /// </summary>
    public bool HasFlag(ProviderOptions flag)
    {
      return (Optimizations & flag) == flag;
    }
  }
}
