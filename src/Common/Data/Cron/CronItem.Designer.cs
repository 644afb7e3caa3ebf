namespace Landevik.Common.Data.Cron
{
    partial class CronItem
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.listCronItem = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.numCronValue = new System.Windows.Forms.NumericUpDown();
            this.listCronValue = new System.Windows.Forms.ComboBox();
            this.lblAt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numCronValue)).BeginInit();
            this.SuspendLayout();
            // 
            // listCronItem
            // 
            this.listCronItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listCronItem.FormattingEnabled = true;
            this.listCronItem.Location = new System.Drawing.Point(4, 4);
            this.listCronItem.Name = "listCronItem";
            this.listCronItem.Size = new System.Drawing.Size(163, 21);
            this.listCronItem.TabIndex = 0;
            this.listCronItem.SelectedIndexChanged += new System.EventHandler(this.listCronItem_SelectedIndexChanged);
            // 
            // lblItem
            // 
            this.lblItem.Location = new System.Drawing.Point(313, 7);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(86, 18);
            this.lblItem.TabIndex = 2;
            this.lblItem.Text = "lblItem";
            // 
            // numCronValue
            // 
            this.numCronValue.Location = new System.Drawing.Point(173, 5);
            this.numCronValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCronValue.Name = "numCronValue";
            this.numCronValue.Size = new System.Drawing.Size(104, 20);
            this.numCronValue.TabIndex = 3;
            this.numCronValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // listCronValue
            // 
            this.listCronValue.FormattingEnabled = true;
            this.listCronValue.Location = new System.Drawing.Point(173, 4);
            this.listCronValue.Name = "listCronValue";
            this.listCronValue.Size = new System.Drawing.Size(134, 21);
            this.listCronValue.TabIndex = 1;
            // 
            // lblAt
            // 
            this.lblAt.Location = new System.Drawing.Point(3, 7);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(86, 18);
            this.lblAt.TabIndex = 2;
            this.lblAt.Text = "lblAt";
            // 
            // CronItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listCronValue);
            this.Controls.Add(this.numCronValue);
            this.Controls.Add(this.lblAt);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.listCronItem);
            this.Name = "CronItem";
            this.Size = new System.Drawing.Size(402, 32);
            ((System.ComponentModel.ISupportInitialize)(this.numCronValue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox listCronItem;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.NumericUpDown numCronValue;
        private System.Windows.Forms.ComboBox listCronValue;
        private System.Windows.Forms.Label lblAt;

    }
}
