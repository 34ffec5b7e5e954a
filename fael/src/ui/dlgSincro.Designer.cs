namespace fael.ui
{
    partial class dlgSincro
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkConcepto = new System.Windows.Forms.CheckBox();
            this.chkCliente = new System.Windows.Forms.CheckBox();
            this.btnProcess = new System.Windows.Forms.Button();
            this.pgb = new System.Windows.Forms.ProgressBar();
            this.lblinfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Seleccione los datos que desee sincronizar";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(12, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(448, 2);
            this.label2.TabIndex = 1;
            // 
            // chkConcepto
            // 
            this.chkConcepto.AutoSize = true;
            this.chkConcepto.Checked = true;
            this.chkConcepto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConcepto.Location = new System.Drawing.Point(24, 44);
            this.chkConcepto.Name = "chkConcepto";
            this.chkConcepto.Size = new System.Drawing.Size(77, 17);
            this.chkConcepto.TabIndex = 2;
            this.chkConcepto.Text = "Conceptos";
            this.chkConcepto.UseVisualStyleBackColor = true;
            // 
            // chkCliente
            // 
            this.chkCliente.AutoSize = true;
            this.chkCliente.Checked = true;
            this.chkCliente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCliente.Location = new System.Drawing.Point(24, 77);
            this.chkCliente.Name = "chkCliente";
            this.chkCliente.Size = new System.Drawing.Size(58, 17);
            this.chkCliente.TabIndex = 3;
            this.chkCliente.Text = "Cliente";
            this.chkCliente.UseVisualStyleBackColor = true;
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(185, 184);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(107, 33);
            this.btnProcess.TabIndex = 4;
            this.btnProcess.Text = "Iniciar";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // pgb
            // 
            this.pgb.Location = new System.Drawing.Point(15, 109);
            this.pgb.Name = "pgb";
            this.pgb.Size = new System.Drawing.Size(445, 23);
            this.pgb.TabIndex = 5;
            // 
            // lblinfo
            // 
            this.lblinfo.Location = new System.Drawing.Point(21, 135);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(428, 30);
            this.lblinfo.TabIndex = 6;
            this.lblinfo.Text = "Proceso no iniciado.";
            // 
            // dlgSincro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(477, 225);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.pgb);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.chkCliente);
            this.Controls.Add(this.chkConcepto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSincro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sincronizar datos";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkConcepto;
        private System.Windows.Forms.CheckBox chkCliente;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.ProgressBar pgb;
        private System.Windows.Forms.Label lblinfo;
    }
}
