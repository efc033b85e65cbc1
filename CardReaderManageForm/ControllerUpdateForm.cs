using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// Tells the user that a newer program version is published and what it brings. Yes means
    /// "update now": LoginForm then starts the updater and exits.
    /// </summary>
    public partial class ControllerUpdateForm : Form
    {
        public ControllerUpdateForm(string versionName, string updateContent)
        {
            InitializeComponent();
            LanguageSet.SetFormLan(this);
            lblVersion.Text += " " + versionName;
            txtContent.Text = updateContent;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
