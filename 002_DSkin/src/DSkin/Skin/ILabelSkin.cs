/*
 * Text-drawing settings for label-style skins, covering alignment, padding, brush, render hint,
 * ellipsis, and a text effect with its color and integer value.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.Skin
{
	public interface ILabelSkin : IBaseSkin
	{
		bool AutoEllipsis
		{
			get;
			set;
		}

		Color EffectColor
		{
			get;
			set;
		}

		int EffectValue
		{
			get;
			set;
		}

		bool IsDrawText
		{
			get;
			set;
		}

		ContentAlignment TextAlign
		{
			get;
			set;
		}

		DSkin.Controls.DSkinBrush TextBrush
		{
			get;
			set;
		}

		DSkin.DirectUI.TextEffects TextEffect
		{
			get;
			set;
		}

		Padding TextInnerPadding
		{
			get;
			set;
		}

		int TextPadding
		{
			get;
			set;
		}

		/// <summary>
		/// Takes a System.Drawing.Text hint such as AntiAlias or ClearTypeGridFit.
		/// </summary>
		TextRenderingHint TextRenderMode
		{
			get;
			set;
		}
	}
}
