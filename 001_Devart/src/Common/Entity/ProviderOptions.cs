/*
 * Declares a flags enum of provider options whose only member is None.
 */
using System;

namespace Devart.Common.Entity
{
  [Flags]
  internal enum ProviderOptions
  {
    None = 0
  }
}
