namespace WindowsFormsApp1
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStatus = new System.Windows.Forms.Button();
            this.btnPrintBmp = new System.Windows.Forms.Button();
            this.btnPosOpen = new System.Windows.Forms.Button();
            this.btnPosClose = new System.Windows.Forms.Button();
            this.btnPosPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(53, 50);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(158, 39);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "Label Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(53, 108);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(158, 39);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Label Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnStatus
            // 
            this.btnStatus.Location = new System.Drawing.Point(53, 174);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(158, 39);
            this.btnStatus.TabIndex = 2;
            this.btnStatus.Text = "Label  getStatus";
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            // 
            // btnPrintBmp
            // 
            this.btnPrintBmp.Location = new System.Drawing.Point(53, 235);
            this.btnPrintBmp.Name = "btnPrintBmp";
            this.btnPrintBmp.Size = new System.Drawing.Size(158, 39);
            this.btnPrintBmp.TabIndex = 3;
            this.btnPrintBmp.Text = "Label PrintBmp(Test.bmp)";
            this.btnPrintBmp.UseVisualStyleBackColor = true;
            this.btnPrintBmp.Click += new System.EventHandler(this.btnPrintBmp_Click);
            // 
            // btnPosOpen
            // 
            this.btnPosOpen.Location = new System.Drawing.Point(266, 50);
            this.btnPosOpen.Name = "btnPosOpen";
            this.btnPosOpen.Size = new System.Drawing.Size(129, 54);
            this.btnPosOpen.TabIndex = 5;
            this.btnPosOpen.Text = "Pos Open";
            this.btnPosOpen.UseVisualStyleBackColor = true;
            this.btnPosOpen.Click += new System.EventHandler(this.btnPosOpen_Click);
            // 
            // btnPosClose
            // 
            this.btnPosClose.Location = new System.Drawing.Point(266, 134);
            this.btnPosClose.Name = "btnPosClose";
            this.btnPosClose.Size = new System.Drawing.Size(129, 54);
            this.btnPosClose.TabIndex = 6;
            this.btnPosClose.Text = "Pos Close";
            this.btnPosClose.UseVisualStyleBackColor = true;
            this.btnPosClose.Click += new System.EventHandler(this.btnPosClose_Click);
            // 
            // btnPosPrint
            // 
            this.btnPosPrint.Location = new System.Drawing.Point(266, 220);
            this.btnPosPrint.Name = "btnPosPrint";
            this.btnPosPrint.Size = new System.Drawing.Size(129, 54);
            this.btnPosPrint.TabIndex = 7;
            this.btnPosPrint.Text = "Pos Print";
            this.btnPosPrint.UseVisualStyleBackColor = true;
            this.btnPosPrint.Click += new System.EventHandler(this.btnPosPrint_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 306);
            this.Controls.Add(this.btnPosPrint);
            this.Controls.Add(this.btnPosClose);
            this.Controls.Add(this.btnPosOpen);
            this.Controls.Add(this.btnPrintBmp);
            this.Controls.Add(this.btnStatus);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.Button btnPrintBmp;
        private System.Windows.Forms.Button btnPosOpen;
        private System.Windows.Forms.Button btnPosClose;
        private System.Windows.Forms.Button btnPosPrint;
    }
}
