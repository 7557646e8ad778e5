namespace Devart.Data.SQLite {
  using System;

  /// <summary>
  /// A date and time with its offset from UTC, as stored by SQLite's date and time functions.
  /// </summary>
  public struct SQLiteDateTime {
    private readonly DateTime value;
    private readonly TimeSpan offset;

    public SQLiteDateTime(DateTime value, TimeSpan offset) {
      this.value = value;
      this.offset = offset;
    }

    internal DateTimeOffset ToDateTimeOffset() {
      return new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), offset);
    }
  }
}
