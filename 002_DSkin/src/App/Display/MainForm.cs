/*
 * Shows a small borderless, top-most window titled DSkin plus a value read from another class, and
 * fades it in. The constructor builds the controls, resets the fade counter and starts the timer,
 * and each tick then raises Opacity until it is full.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Display {
    internal class MainForm : Form {
        /// <summary>
        /// Number of fade ticks so far; FadeTimer_Tick derives Opacity from it.
        /// </summary>
        private int fadeStep;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Timer fadeTimer;

        #region Interface

        public MainForm() {
            InitializeComponent();
            this.TopMost = true;
            this.fadeStep = 0;
            // The timer must start after InitializeComponent, because fadeTimer is only created
            // there.
            this.fadeTimer.Start();
            this.titleLabel.Text = @"DSkin " + DSkin.OtetyCmerIeTQdbBUVl.KIodPdwaxbO;
        }

        #endregion

        #region Event handler

        private void MainForm_Load(Object sender, EventArgs e) {
        }

        private void FadeTimer_Tick(Object sender, EventArgs e) {
            // Each tick raises Opacity by 0.001, up to 1000 * 0.001 = 1, full opacity.
            if (this.fadeStep <= 1000) {
                // For example, step 250 gives Opacity 0.25.
                this.Opacity = this.fadeStep * 0.001;
                this.fadeStep += 1;
            } else {
                // Stopping after the last step keeps later ticks from touching Opacity again.
                this.fadeTimer.Stop();
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposing components also disposes fadeTimer, which was created inside that container.
        /// </summary>
        protected override void Dispose(Boolean disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.messageLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.fadeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Location = new System.Drawing.Point(3, 49);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.messageLabel.Name = "GridBoldTitle";
            this.messageLabel.Size = new System.Drawing.Size(265, 60);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "The customization window displayed just now was randomly popped up during the tria" +
    "l development stage, because the skinning tool can't access the customization wi" +
    "ndow and its parent-window function";
            this.messageLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 16F);
            this.titleLabel.Location = new System.Drawing.Point(8, 8);
            this.titleLabel.Name = "ColTop";
            this.titleLabel.Size = new System.Drawing.Size(252, 30);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "DSkin";
            // 
            // fadeTimer
            // 
            this.fadeTimer.Interval = 1;
            this.fadeTimer.Tick += new System.EventHandler(this.FadeTimer_Tick);
            // 
            // SkinPropertyCustomWindow
            // 
            this.ClientSize = new System.Drawing.Size(268, 112);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.titleLabel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SkinPropertyCustomWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Person information";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
