using System;
using System.Windows.Forms;

namespace Belnotix.Chrono.Versioning
{
    /// <summary>
    /// Fenêtre d'information de la mise à jour : Program remplit le titre, le message et les
    /// versions avant de l'afficher.
    /// </summary>
    public partial class frmInfo : Form
    {
        public frmInfo()
        {
            InitializeComponent();
        }
    }
}
