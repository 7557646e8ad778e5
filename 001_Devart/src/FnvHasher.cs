/// <summary>
/// Hashes a string with FNV-1a over its UTF-16 chars; null hashes to 0.
/// </summary>
internal sealed class FnvHasher {
  internal static uint ComputeHash(string value) {
    uint hash = 0;
    if (value != null) {
      hash = 2166136261u;
      for (int i = 0; i < value.Length; i++)
        hash = (value[i] ^ hash) * 16777619u;
    }
    return hash;
  }
}
