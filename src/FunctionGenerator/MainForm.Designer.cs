namespace FunctionGenerator
{
    partial class MainForm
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
            this.modeLabel = new System.Windows.Forms.Label();
            this.startFreqLabel = new System.Windows.Forms.Label();
            this.stopFreqLabel = new System.Windows.Forms.Label();
            this.sweepDurationLabel = new System.Windows.Forms.Label();
            this.outputLevelLabel = new System.Windows.Forms.Label();
            this.outputDeviceLabel = new System.Windows.Forms.Label();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            this.startFreqUpDown = new System.Windows.Forms.NumericUpDown();
            this.stopFreqUpDown = new System.Windows.Forms.NumericUpDown();
            this.sweepDurationUpDown = new System.Windows.Forms.NumericUpDown();
            this.outputLevelUpDown = new System.Windows.Forms.NumericUpDown();
            this.outputDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.playButton = new System.Windows.Forms.Button();
            this.eulaButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.startFreqUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopFreqUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sweepDurationUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLevelUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(12, 15);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Text = "Mode:";
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.Items.AddRange(new object[] {
            "Sine",
            "Sweep",
            "Two tone"});
            this.modeComboBox.Location = new System.Drawing.Point(150, 12);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new System.Drawing.Size(180, 20);
            this.modeComboBox.TabIndex = 1;
            // 
            // startFreqLabel
            // 
            this.startFreqLabel.AutoSize = true;
            this.startFreqLabel.Location = new System.Drawing.Point(12, 45);
            this.startFreqLabel.Name = "startFreqLabel";
            this.startFreqLabel.Text = "Start frequency (Hz):";
            // 
            // startFreqUpDown
            // 
            this.startFreqUpDown.Location = new System.Drawing.Point(150, 42);
            this.startFreqUpDown.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.startFreqUpDown.Name = "startFreqUpDown";
            this.startFreqUpDown.Size = new System.Drawing.Size(180, 20);
            this.startFreqUpDown.TabIndex = 3;
            // 
            // stopFreqLabel
            // 
            this.stopFreqLabel.AutoSize = true;
            this.stopFreqLabel.Location = new System.Drawing.Point(12, 75);
            this.stopFreqLabel.Name = "stopFreqLabel";
            this.stopFreqLabel.Text = "Stop frequency (Hz):";
            // 
            // stopFreqUpDown
            // 
            this.stopFreqUpDown.Location = new System.Drawing.Point(150, 72);
            this.stopFreqUpDown.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.stopFreqUpDown.Name = "stopFreqUpDown";
            this.stopFreqUpDown.Size = new System.Drawing.Size(180, 20);
            this.stopFreqUpDown.TabIndex = 5;
            // 
            // sweepDurationLabel
            // 
            this.sweepDurationLabel.AutoSize = true;
            this.sweepDurationLabel.Location = new System.Drawing.Point(12, 105);
            this.sweepDurationLabel.Name = "sweepDurationLabel";
            this.sweepDurationLabel.Text = "Sweep duration (s):";
            // 
            // sweepDurationUpDown
            // 
            this.sweepDurationUpDown.Location = new System.Drawing.Point(150, 102);
            this.sweepDurationUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.sweepDurationUpDown.Name = "sweepDurationUpDown";
            this.sweepDurationUpDown.Size = new System.Drawing.Size(180, 20);
            this.sweepDurationUpDown.TabIndex = 7;
            // 
            // outputLevelLabel
            // 
            this.outputLevelLabel.AutoSize = true;
            this.outputLevelLabel.Location = new System.Drawing.Point(12, 135);
            this.outputLevelLabel.Name = "outputLevelLabel";
            this.outputLevelLabel.Text = "Output level (%):";
            // 
            // outputLevelUpDown
            // 
            this.outputLevelUpDown.Location = new System.Drawing.Point(150, 132);
            this.outputLevelUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.outputLevelUpDown.Name = "outputLevelUpDown";
            this.outputLevelUpDown.Size = new System.Drawing.Size(180, 20);
            this.outputLevelUpDown.TabIndex = 9;
            // 
            // outputDeviceLabel
            // 
            this.outputDeviceLabel.AutoSize = true;
            this.outputDeviceLabel.Location = new System.Drawing.Point(12, 165);
            this.outputDeviceLabel.Name = "outputDeviceLabel";
            this.outputDeviceLabel.Text = "Output device:";
            // 
            // outputDeviceComboBox
            // 
            this.outputDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputDeviceComboBox.Location = new System.Drawing.Point(150, 162);
            this.outputDeviceComboBox.Name = "outputDeviceComboBox";
            this.outputDeviceComboBox.Size = new System.Drawing.Size(180, 20);
            this.outputDeviceComboBox.TabIndex = 11;
            // 
            // playButton
            // 
            this.playButton.Location = new System.Drawing.Point(12, 195);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.TabIndex = 12;
            this.playButton.Text = "Play";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // eulaButton
            // 
            this.eulaButton.Location = new System.Drawing.Point(255, 195);
            this.eulaButton.Name = "eulaButton";
            this.eulaButton.Size = new System.Drawing.Size(75, 23);
            this.eulaButton.TabIndex = 13;
            this.eulaButton.Text = "EULA";
            this.eulaButton.UseVisualStyleBackColor = true;
            this.eulaButton.Click += new System.EventHandler(this.eulaButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 230);
            this.Controls.Add(this.eulaButton);
            this.Controls.Add(this.playButton);
            this.Controls.Add(this.outputDeviceComboBox);
            this.Controls.Add(this.outputDeviceLabel);
            this.Controls.Add(this.outputLevelUpDown);
            this.Controls.Add(this.outputLevelLabel);
            this.Controls.Add(this.sweepDurationUpDown);
            this.Controls.Add(this.sweepDurationLabel);
            this.Controls.Add(this.stopFreqUpDown);
            this.Controls.Add(this.stopFreqLabel);
            this.Controls.Add(this.startFreqUpDown);
            this.Controls.Add(this.startFreqLabel);
            this.Controls.Add(this.modeComboBox);
            this.Controls.Add(this.modeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Function Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.startFreqUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopFreqUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sweepDurationUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLevelUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.ComboBox modeComboBox;
        private System.Windows.Forms.Label startFreqLabel;
        private System.Windows.Forms.NumericUpDown startFreqUpDown;
        private System.Windows.Forms.Label stopFreqLabel;
        private System.Windows.Forms.NumericUpDown stopFreqUpDown;
        private System.Windows.Forms.Label sweepDurationLabel;
        private System.Windows.Forms.NumericUpDown sweepDurationUpDown;
        private System.Windows.Forms.Label outputLevelLabel;
        private System.Windows.Forms.NumericUpDown outputLevelUpDown;
        private System.Windows.Forms.Label outputDeviceLabel;
        private System.Windows.Forms.ComboBox outputDeviceComboBox;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.Button eulaButton;
    }
}
