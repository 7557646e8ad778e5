using System.Data.Common.CommandTrees;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Converts Entity Framework command trees into the provider's command tree for SQLite.
  /// </summary>
  internal class CommandTreeConverter : CommandTreeTranslatorBase
  {
    public CommandTreeConverter(DbProviderManifestAdapter manifest)
      : base(manifest)
    {
    }

    protected override TranslationContext CreateContext()
    {
      return new TranslationContext();
    }
  }
}
