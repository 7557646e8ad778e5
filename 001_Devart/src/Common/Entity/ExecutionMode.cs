namespace Devart.Common.Entity
{
  /// <summary>
  /// The kind of process the provider runs in, as HostDetector finds it.
  /// </summary>
  internal enum ExecutionMode
  {
    NotDetected,
    Unknown,
    DesignTime,
    VisualStudio,
    EdmGen,
    Migrations,
    Runtime
  }
}
