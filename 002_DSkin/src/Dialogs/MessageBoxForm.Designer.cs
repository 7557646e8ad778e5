using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;

namespace Dialogs
{
	internal partial class MessageBoxForm : DSkinForm
	{
		protected override void OnThemeChanged(EventArgs e)
		{
			base.OnThemeChanged(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (e.KeyChar == '\u0003')
			{
				e.Handled = true;
				Clipboard.SetDataObject(this.Title + Environment.NewLine + Environment.NewLine + this.MessageText, true);
			}
			base.OnKeyPress(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.MessageLabel = new DSkinLabel();
			this.pictureBox_Icon = new DSkinPictureBox();
			this.SuspendLayout();
			this.MessageLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.MessageLabel.AutoSize = false;
			this.MessageLabel.BackgroundImageLayout = ImageLayout.None;
			this.MessageLabel.Borders.AllWidth = 1;
			this.MessageLabel.Location = new Point(10, 37);
			this.MessageLabel.Name = "dSkinLabel1";
			this.MessageLabel.Size = new Size(223, 51);
			this.MessageLabel.TabIndex = 0;
			this.MessageLabel.Text = "dSkinLabel1";
			this.MessageLabel.TextAlign = ContentAlignment.TopCenter;
			this.pictureBox_Icon.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox_Icon.Borders.AllWidth = 1;
			this.pictureBox_Icon.Image = null;
			this.pictureBox_Icon.Images = null;
			this.pictureBox_Icon.Interval = 100;
			this.pictureBox_Icon.Location = new Point(15, 40);
			this.pictureBox_Icon.Name = "dSkinPictureBox1";
			this.pictureBox_Icon.Size = new Size(48, 48);
			this.pictureBox_Icon.TabIndex = 1;
			this.pictureBox_Icon.Text = "dSkinPictureBox1";
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CanResize = false;
			base.ClientSize = new Size(240, 135);
			base.Controls.Add(this.pictureBox_Icon);
			base.Controls.Add(this.MessageLabel);
			base.DoubleClickMaximized = false;
			this.DragChangeBackImage = false;
			base.FormBorderStyle = FormBorderStyle.None;
			base.InheritTheme = true;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "DSkinMessageBoxForm";
			base.ShowInTaskbar = false;
			base.ShowShadow = true;
			this.Text = "";
			this.Load += new EventHandler(this.MessageBoxForm_Load);
			this.ResumeLayout(false);
		}

		private IContainer components;

		private DSkinButton[] m_Buttons;

		private DSkinPictureBox pictureBox_Icon;

		public DSkinLabel MessageLabel;

		private MessageBoxIcon m_Icon;
	}
}
