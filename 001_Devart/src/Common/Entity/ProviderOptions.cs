using System;

namespace Devart.Common.Entity
{
  [Flags]
  internal enum ProviderOptions
  {
    d = 0
  }
}
