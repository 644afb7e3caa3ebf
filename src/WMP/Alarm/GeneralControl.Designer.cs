namespace Landevik.WMP.Alarm
{
    partial class GeneralControl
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
            this.ckSaveSettings = new System.Windows.Forms.CheckBox();
            this.lblConfig = new System.Windows.Forms.LinkLabel();
            this.lblConfigDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckSaveSettings
            // 
            this.ckSaveSettings.Location = new System.Drawing.Point(10, 10);
            this.ckSaveSettings.Name = "ckSaveSettings";
            this.ckSaveSettings.Size = new System.Drawing.Size(366, 20);
            this.ckSaveSettings.TabIndex = 0;
            this.ckSaveSettings.Text = "ckSaveSettings";
            this.ckSaveSettings.UseVisualStyleBackColor = true;
            this.ckSaveSettings.CheckedChanged += new System.EventHandler(this.ckSaveSettings_CheckedChanged);
            // 
            // lblConfig
            // 
            this.lblConfig.Location = new System.Drawing.Point(9, 152);
            this.lblConfig.Name = "lblConfig";
            this.lblConfig.Size = new System.Drawing.Size(101, 19);
            this.lblConfig.TabIndex = 1;
            this.lblConfig.TabStop = true;
            this.lblConfig.Text = "lblConfig";
            this.lblConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblConfig_LinkClicked);
            // 
            // lblConfigDescription
            // 
            this.lblConfigDescription.Location = new System.Drawing.Point(9, 172);
            this.lblConfigDescription.Name = "lblConfigDescription";
            this.lblConfigDescription.Size = new System.Drawing.Size(367, 49);
            this.lblConfigDescription.TabIndex = 2;
            this.lblConfigDescription.Text = "lblConfigDescription";
            // 
            // GeneralControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblConfigDescription);
            this.Controls.Add(this.lblConfig);
            this.Controls.Add(this.ckSaveSettings);
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(389, 253);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox ckSaveSettings;
        private System.Windows.Forms.LinkLabel lblConfig;
        private System.Windows.Forms.Label lblConfigDescription;
    }
}
