namespace DSkin
{
    /// <summary>
    /// A static readonly field, set once when the type initializes and never reassigned afterwards.
    /// </summary>
    internal static class OtetyCmerIeTQdbBUVl
    {
        internal static readonly string KIodPdwaxbO = string.Empty;
    }
}
