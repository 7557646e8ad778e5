using System.ComponentModel;

namespace DSkin.Skin
{
    /// <summary>
    /// Any skin; IButtonSkin and ILabelSkin build on it.
    /// </summary>
    public interface IBaseSkin
    {
    }

    /// <summary>
    /// The base of the skins: a component, so that it knows when it is in a designer, that can be
    /// disabled.
    /// </summary>
    public class BaseSkin : Component, IBaseSkin
    {
        public BaseSkin()
        {
            Enabled = true;
        }

        [DefaultValue(true)]
        public bool Enabled { get; set; }
    }
}
