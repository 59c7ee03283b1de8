using System;
using System.Windows.Forms;

namespace Belnotix.Chrono.Versioning
{
    /// <summary>
    /// Notification de l'installation : "Installer" ferme la fenêtre avec OK, le lien "Plus tard"
    /// la ferme sans installer.
    /// </summary>
    public partial class frmNotification : Form
    {
        public frmNotification()
        {
            InitializeComponent();
        }

        private void linkPlusTard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
