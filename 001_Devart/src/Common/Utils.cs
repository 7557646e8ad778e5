namespace Devart.Common {

  internal static class Utils {

    /// <summary>
    /// Reads the decimal digits that start at pos and moves pos past them; gives 0 when none stand
    /// there.
    /// </summary>
    internal static int TryParseInt(string text, ref int pos) {
      int result = 0;
      while (pos < text.Length && text[pos] >= '0' && text[pos] <= '9') {
        result = result * 10 + (text[pos] - '0');
        pos++;
      }
      return result;
    }
  }
}
