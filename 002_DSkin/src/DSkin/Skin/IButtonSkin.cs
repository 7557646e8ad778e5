/*
 * Skin property contract for buttons that extends the label skin with settings for three states:
 * normal, hover and pressed. Each state has an image and a brush, and hover and pressed also have
 * a color. Border color, pen, width and visibility, corner radius, image placement and sizing, and
 * the sudoku drawing switch with its padding make up the rest. All members are plain get/set
 * properties, and nothing here fixes how they combine when a button is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Skin
{
	/// <summary>
	/// ILabelSkin already extends IBaseSkin, so naming IBaseSkin again adds no members.
	/// </summary>
	public interface IButtonSkin : ILabelSkin, IBaseSkin
	{
		bool AdaptImage
		{
			get;
			set;
		}

		Color BaseColor
		{
			get;
			set;
		}

		Color ButtonBorderColor
		{
			get;
			set;
		}

		DSkin.Controls.DSkinPen ButtonBorderPen
		{
			get;
			set;
		}

		int ButtonBorderWidth
		{
			get;
			set;
		}

		DSkin.DirectUI.ButtonStyles ButtonStyle
		{
			get;
			set;
		}

		bool DrawButtonSudoku
		{
			get;
			set;
		}

		Padding DrawButtonSudokuPadding
		{
			get;
			set;
		}

		DSkin.Controls.DSkinBrush HoverBrush
		{
			get;
			set;
		}

		Color HoverColor
		{
			get;
			set;
		}

		Image HoverImage
		{
			get;
			set;
		}

		Image Image
		{
			get;
			set;
		}

		ContentAlignment ImageAlign
		{
			get;
			set;
		}

		Point ImageOffset
		{
			get;
			set;
		}

		Size ImageSize
		{
			get;
			set;
		}

		bool IsPureColor
		{
			get;
			set;
		}

		DSkin.Controls.DSkinBrush NormalBrush
		{
			get;
			set;
		}

		Image NormalImage
		{
			get;
			set;
		}

		Color PressColor
		{
			get;
			set;
		}

		DSkin.Controls.DSkinBrush PressedBrush
		{
			get;
			set;
		}

		Image PressedImage
		{
			get;
			set;
		}

		int Radius
		{
			get;
			set;
		}

		bool ShowButtonBorder
		{
			get;
			set;
		}
	}
}
