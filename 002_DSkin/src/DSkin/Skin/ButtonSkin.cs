using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace DSkin.Skin
{
    /// <summary>
    /// The appearance of a button: a label's text settings, and its colours, brushes, images and
    /// border in each state.
    /// </summary>
    public class ButtonSkin : LabelSkin, IButtonSkin
    {
        public bool AdaptImage { get; set; }

        /// <summary>
        /// BaseColor and Radius are virtual, so a derived skin can override them. The other members
        /// here are plain stored properties.
        /// </summary>
        public virtual Color BaseColor { get; set; }

        public Color ButtonBorderColor { get; set; }

        public DSkinPen ButtonBorderPen { get; set; }

        public int ButtonBorderWidth { get; set; }

        public ButtonStyles ButtonStyle { get; set; }

        public bool DrawButtonSudoku { get; set; }

        public Padding DrawButtonSudokuPadding { get; set; }

        public DSkinBrush HoverBrush { get; set; }

        public Color HoverColor { get; set; }

        public Image HoverImage { get; set; }

        public Image Image { get; set; }

        public ContentAlignment ImageAlign { get; set; }

        public Point ImageOffset { get; set; }

        public Size ImageSize { get; set; }

        public bool IsPureColor { get; set; }

        public DSkinBrush NormalBrush { get; set; }

        public Image NormalImage { get; set; }

        public Color PressColor { get; set; }

        public DSkinBrush PressedBrush { get; set; }

        public Image PressedImage { get; set; }

        public virtual int Radius { get; set; }

        public bool ShowButtonBorder { get; set; }
    }
}
