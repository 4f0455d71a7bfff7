namespace torveZa
{
    partial class frmRptRemoteRegistration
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
            this.gRoster = new System.Windows.Forms.DataGridView();
            this.colLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStudentId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemoteId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateRegistered1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemoteId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateRegistered2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemoteId3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateRegistered3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gRoster)).BeginInit();
            this.SuspendLayout();
            // 
            // gRoster
            // 
            this.gRoster.AllowUserToAddRows = false;
            this.gRoster.AllowUserToDeleteRows = false;
            this.gRoster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gRoster.BackgroundColor = System.Drawing.Color.OldLace;
            this.gRoster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLastName,
            this.colFirstName,
            this.colStudentId,
            this.colEmail,
            this.colRemoteId1,
            this.colDateRegistered1,
            this.colRemoteId2,
            this.colDateRegistered2,
            this.colRemoteId3,
            this.colDateRegistered3});
            this.gRoster.Location = new System.Drawing.Point(12, 12);
            this.gRoster.Name = "gRoster";
            this.gRoster.ReadOnly = true;
            this.gRoster.RowHeadersVisible = false;
            this.gRoster.Size = new System.Drawing.Size(876, 361);
            this.gRoster.TabIndex = 0;
            // 
            // colLastName
            // 
            this.colLastName.HeaderText = "Last Name";
            this.colLastName.Name = "colLastName";
            this.colLastName.ReadOnly = true;
            this.colLastName.Width = 110;
            // 
            // colFirstName
            // 
            this.colFirstName.HeaderText = "First Name";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.ReadOnly = true;
            this.colFirstName.Width = 110;
            // 
            // colStudentId
            // 
            this.colStudentId.HeaderText = "Student ID";
            this.colStudentId.Name = "colStudentId";
            this.colStudentId.ReadOnly = true;
            this.colStudentId.Width = 100;
            // 
            // colEmail
            // 
            this.colEmail.HeaderText = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            this.colEmail.Width = 170;
            // 
            // colRemoteId1
            // 
            this.colRemoteId1.HeaderText = "Remote ID 1";
            this.colRemoteId1.Name = "colRemoteId1";
            this.colRemoteId1.ReadOnly = true;
            this.colRemoteId1.Width = 90;
            // 
            // colDateRegistered1
            // 
            this.colDateRegistered1.HeaderText = "Date Registered 1";
            this.colDateRegistered1.Name = "colDateRegistered1";
            this.colDateRegistered1.ReadOnly = true;
            this.colDateRegistered1.Width = 130;
            // 
            // colRemoteId2
            // 
            this.colRemoteId2.HeaderText = "Remote ID 2";
            this.colRemoteId2.Name = "colRemoteId2";
            this.colRemoteId2.ReadOnly = true;
            this.colRemoteId2.Width = 90;
            // 
            // colDateRegistered2
            // 
            this.colDateRegistered2.HeaderText = "Date Registered 2";
            this.colDateRegistered2.Name = "colDateRegistered2";
            this.colDateRegistered2.ReadOnly = true;
            this.colDateRegistered2.Width = 130;
            // 
            // colRemoteId3
            // 
            this.colRemoteId3.HeaderText = "Remote ID 3";
            this.colRemoteId3.Name = "colRemoteId3";
            this.colRemoteId3.ReadOnly = true;
            this.colRemoteId3.Width = 90;
            // 
            // colDateRegistered3
            // 
            this.colDateRegistered3.HeaderText = "Date Registered 3";
            this.colDateRegistered3.Name = "colDateRegistered3";
            this.colDateRegistered3.ReadOnly = true;
            this.colDateRegistered3.Width = 130;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.AutoSize = true;
            this.cmdClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdClose.Location = new System.Drawing.Point(812, 382);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(70, 29);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            // 
            // frmRptRemoteRegistration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.gRoster);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "frmRptRemoteRegistration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "i>clicker Registration Report";
            ((System.ComponentModel.ISupportInitialize)(this.gRoster)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.DataGridView gRoster;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStudentId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemoteId1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateRegistered1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemoteId2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateRegistered2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemoteId3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateRegistered3;
        private System.Windows.Forms.Button cmdClose;
    }
}
