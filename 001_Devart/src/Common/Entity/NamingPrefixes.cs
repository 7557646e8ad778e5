/*
 * Prefixes and suffixes for generated key, sequence, trigger and index names. The fields are
 * public and writable, so a change made anywhere applies to every later reader.
 */
namespace Devart.Common.Entity
{
  internal static class NamingPrefixes
  {
    public static string PrimaryKeyPrefix = "PK_";
    public static string ForeignKeyPrefix = "FK_";

    public static string ForeignKeySuffix = "_FK";
    public static string SequencePrefix = "SEQ_";
    public static string SequenceSuffix = "_SEQ";
    public static string TriggerPrefix = "TRG_";
    public static string TriggerSuffix = "_TRG";
    public static string InsertTriggerSuffix = "_INS_TRG";
    public static string IndexPrefix = "IX_";
  }
}
