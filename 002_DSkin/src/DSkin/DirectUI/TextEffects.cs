namespace DSkin.DirectUI
{
    /// <summary>
    /// The effect drawn with a text; None draws the text alone.
    /// </summary>
    public enum TextEffects
    {
        None
    }

    /// <summary>
    /// The style a button is drawn in.
    /// </summary>
    public enum ButtonStyles
    {
        None
    }
}
