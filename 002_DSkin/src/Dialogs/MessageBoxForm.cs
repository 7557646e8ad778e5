/*
 * Shows a borderless skinned message box: text goes to the label, the title to the caption, and
 * the icon choice picks a system icon and sound. Buttons are centered on the current form width,
 * so set the icon first.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;

namespace Dialogs
{
	internal partial class MessageBoxForm : DSkinForm
	{
		public MessageBoxForm()
		{
			this.InitializeComponent();
		}

		public string MessageText
		{
			get
			{
				return this.MessageLabel.Text;
			}
			set
			{
				this.MessageLabel.Text = value;
			}
		}

		public string Title
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public DSkinButton[] Buttons
		{
			get
			{
				return this.m_Buttons;
			}
			set
			{
				// Reassigning the same array returns early, so its buttons are not added twice.
				if (this.m_Buttons == value)
				{
					return;
				}
				this.m_Buttons = value;
				if (this.m_Buttons != null)
				{
					// Width 300 with two 75-wide buttons gives spacing 100, centers 100 and 200,
					// lefts 62 and 162.
					int spacing = base.Width / (this.m_Buttons.Length + 1);
					for (int i = 0; i < this.m_Buttons.Length; i++)
					{
						DSkinButton button = this.m_Buttons[i];
						button.Location = new Point(spacing * (i + 1) - button.Width / 2, base.Height - 45);
						base.Controls.Add(button);
						button.BringToFront();
					}
				}
			}
		}

		public new MessageBoxIcon Icon
		{
			get
			{
				return this.m_Icon;
			}
			set
			{
				Icon icon = null;
				switch (value)
				{
					case MessageBoxIcon.None:
						icon = null;
						break;
					case MessageBoxIcon.Hand:
						icon = SystemIcons.Error;
						SystemSounds.Hand.Play();
						break;
					case MessageBoxIcon.Question:
						icon = SystemIcons.Question;
						SystemSounds.Question.Play();
						break;
					case MessageBoxIcon.Exclamation:
						icon = SystemIcons.Exclamation;
						SystemSounds.Exclamation.Play();
						break;
					case MessageBoxIcon.Asterisk:
						icon = SystemIcons.Asterisk;
						SystemSounds.Asterisk.Play();
						break;
				}
				// Moves the label past the 48-pixel icon and widens the form by 58.
				if (icon != null)
				{
					this.pictureBox_Icon.Image = icon.ToBitmap();
					this.MessageLabel.Left = 58;
					base.Width = base.Width + 58;
					this.MessageLabel.Width = 220;
				}
				this.m_Icon = value;
			}
		}

		private void MessageBoxForm_Load(object sender, EventArgs e)
		{
			// Copies the owner's TopMost so the box is not hidden behind it.
			if (base.Owner != null)
			{
				base.TopMost = base.Owner.TopMost;
			}
		}
	}
}
