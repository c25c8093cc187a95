namespace PSTConverterWizard
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bodyTextBox = new System.Windows.Forms.TextBox();
            this.normalizeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bodyTextBox
            // 
            this.bodyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodyTextBox.Multiline = true;
            this.bodyTextBox.Name = "bodyTextBox";
            this.bodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.bodyTextBox.TabIndex = 0;
            // 
            // normalizeButton
            // 
            this.normalizeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.normalizeButton.Name = "normalizeButton";
            this.normalizeButton.TabIndex = 1;
            this.normalizeButton.Text = "Normalize";
            this.normalizeButton.UseVisualStyleBackColor = true;
            this.normalizeButton.Click += new System.EventHandler(this.normalizeButton_Click);
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.bodyTextBox);
            this.Controls.Add(this.normalizeButton);
            this.Name = "MainWindow";
            this.Text = "MBOX Converter Toolkit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox bodyTextBox;
        private System.Windows.Forms.Button normalizeButton;
    }
}
