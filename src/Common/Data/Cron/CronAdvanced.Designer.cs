namespace Landevik.Common.Data.Cron
{
    partial class CronAdvanced
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.cronItemDays = new Landevik.Common.Data.Cron.CronItem();
            this.cronItemHours = new Landevik.Common.Data.Cron.CronItem();
            this.cronItemMinutes = new Landevik.Common.Data.Cron.CronItem();
            this.lblDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cronItemDays
            // 
            this.cronItemDays.Location = new System.Drawing.Point(3, 55);
            this.cronItemDays.Name = "cronItemDays";
            this.cronItemDays.Size = new System.Drawing.Size(402, 32);
            this.cronItemDays.TabIndex = 0;
            // 
            // cronItemHours
            // 
            this.cronItemHours.Location = new System.Drawing.Point(3, 93);
            this.cronItemHours.Name = "cronItemHours";
            this.cronItemHours.Size = new System.Drawing.Size(402, 32);
            this.cronItemHours.TabIndex = 1;
            // 
            // cronItemMinutes
            // 
            this.cronItemMinutes.Location = new System.Drawing.Point(3, 131);
            this.cronItemMinutes.Name = "cronItemMinutes";
            this.cronItemMinutes.Size = new System.Drawing.Size(402, 32);
            this.cronItemMinutes.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(0, 1);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(414, 51);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "lblDescription";
            // 
            // CronAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.cronItemMinutes);
            this.Controls.Add(this.cronItemHours);
            this.Controls.Add(this.cronItemDays);
            this.Name = "CronAdvanced";
            this.Size = new System.Drawing.Size(423, 170);
            this.ResumeLayout(false);

        }

        #endregion

        private CronItem cronItemDays;
        private CronItem cronItemHours;
        private CronItem cronItemMinutes;
        private System.Windows.Forms.Label lblDescription;
    }
}
