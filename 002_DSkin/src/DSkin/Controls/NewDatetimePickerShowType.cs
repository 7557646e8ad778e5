namespace DSkin.Controls
{
    /// <summary>
    /// What the date picker's drop-down offers: the date and the time, or the date only.
    /// </summary>
    public enum NewDatetimePickerShowType
    {
        All,
        Date
    }
}
