using System.ComponentModel;
using System.Configuration;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Base configuration section.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class EntityProviderConfigurationSection : ConfigurationSection
  {
    protected EntityProviderConfigurationSection()
    {
    }

    /// <summary>
    /// Gets or sets the XML namespace of the section.
    /// </summary>
    [ConfigurationProperty("xmlns")]
    public string Xmlns
    {
      get { return (string)this["xmlns"]; }
      set { this["xmlns"] = value; }
    }
  }
}
