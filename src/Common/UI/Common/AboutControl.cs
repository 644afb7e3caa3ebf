using System;
using System.Reflection;
using System.Windows.Forms;

using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.Common.Win32;

namespace Landevik.Common.UI.Common
{
    /// <summary>
    /// About page of the options dialog: logo, plug-in name, version and build date, about and
    /// history texts.
    /// </summary>
    public partial class AboutControl : UserControl
    {
        /// <summary>
        /// Bitmaps and strings load on Load, when the control has been created.
        /// </summary>
        public AboutControl()
        {
            InitializeComponent();
            this.Load += new EventHandler(AboutControl_Load);
        }

        private void AboutControl_Load(object sender, EventArgs e)
        {
            ReloadBitmaps();
            ReloadStrings();
        }

        private void ReloadBitmaps()
        {
            picLogo.Image = Landevik.Common.Resources.Default.Properties.wmp_plugin_logo;
        }

        private void ReloadStrings()
        {
            lblName.Text = LocalizationManager.GetInstance().GetString(Singleton<AbstractDotNetPlugin>.GetInstance().PLUGIN_BASENAME + "_Plugin_Name");
            lblVersion.Text = String.Format(LocalizationManager.GetInstance().GetString("Common_Options_About_Version"), Assembly.GetExecutingAssembly().GetName().Version, CSharpCompilation.CompilationDate());
            lblAbout.Text = LocalizationManager.GetInstance().GetString("Common_Options_About_Description");
            lblHistory.Text = LocalizationManager.GetInstance().GetString("Common_Options_About_History");
            txtAbout.Text = Landevik.Common.Resources.Default.Properties.wmp_alarm_about;
            txtHistory.Text = Landevik.Common.Resources.Default.Properties.wmp_alarm_history;
        }
    }
}
