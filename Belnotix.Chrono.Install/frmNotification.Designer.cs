namespace Belnotix.Chrono.Versioning
{
    partial class frmNotification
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxExclamation = new System.Windows.Forms.PictureBox();
            this.labelTitre = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonInstaller = new System.Windows.Forms.Button();
            this.linkPlusTard = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclamation)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxExclamation
            // 
            this.pictureBoxExclamation.Image = global::Belnotix.Chrono.Install.Properties.Resources.exclamation_24x24;
            this.pictureBoxExclamation.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxExclamation.Name = "pictureBoxExclamation";
            this.pictureBoxExclamation.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxExclamation.TabIndex = 3;
            this.pictureBoxExclamation.TabStop = false;
            // 
            // labelTitre
            // 
            this.labelTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitre.Location = new System.Drawing.Point(48, 12);
            this.labelTitre.Name = "labelTitre";
            this.labelTitre.Size = new System.Drawing.Size(324, 24);
            this.labelTitre.TabIndex = 2;
            this.labelTitre.Text = "Mise à jour de Chrono";
            this.labelTitre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(48, 44);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(324, 48);
            this.labelMessage.TabIndex = 4;
            this.labelMessage.Text = "Une nouvelle version de Chrono est prête à être installée. Fermez Chrono puis cliquez sur Installer.";
            // 
            // buttonInstaller
            // 
            this.buttonInstaller.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonInstaller.Location = new System.Drawing.Point(297, 100);
            this.buttonInstaller.Name = "buttonInstaller";
            this.buttonInstaller.Size = new System.Drawing.Size(75, 23);
            this.buttonInstaller.TabIndex = 0;
            this.buttonInstaller.Text = "Installer";
            this.buttonInstaller.UseVisualStyleBackColor = true;
            // 
            // linkPlusTard
            // 
            this.linkPlusTard.AutoSize = true;
            this.linkPlusTard.Location = new System.Drawing.Point(48, 105);
            this.linkPlusTard.Name = "linkPlusTard";
            this.linkPlusTard.Size = new System.Drawing.Size(50, 13);
            this.linkPlusTard.TabIndex = 1;
            this.linkPlusTard.TabStop = true;
            this.linkPlusTard.Text = "Plus tard";
            this.linkPlusTard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPlusTard_LinkClicked);
            // 
            // frmNotification
            // 
            this.AcceptButton = this.buttonInstaller;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 135);
            this.Controls.Add(this.linkPlusTard);
            this.Controls.Add(this.buttonInstaller);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelTitre);
            this.Controls.Add(this.pictureBoxExclamation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chrono";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclamation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxExclamation;
        private System.Windows.Forms.Label labelTitre;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonInstaller;
        public System.Windows.Forms.LinkLabel linkPlusTard;
    }
}
