using System;
using System.Text;
using System.Windows.Forms;

using Landevik.Common.Resources;

namespace Landevik.Common.UI.Common
{
    public partial class LanguageControl : UserControl
    {
        public LanguageControl()
        {
            InitializeComponent();
        }

        private void LanguageControl_Load(object sender, EventArgs e)
        {
            ReloadLanguageList();
            ReloadBitmaps();
            ReloadStrings();
        }

        private void ReloadStrings()
        {
            boxUILanguage.Text = LocalizationManager.GetInstance().GetString("Common_Options_Language_Box");
            lblUILanguage.Text = LocalizationManager.GetInstance().GetString("Common_Options_Language_Label");
            lblUILanguageAuthor.Text = String.Format(LocalizationManager.GetInstance().GetString("Common_Options_Language_Author"), Resources.LocalizationManager.GetInstance().CurrentLocale.Author);
            lblUILanguageLink.Text = LocalizationManager.GetInstance().CurrentLocale.ContactLink;
            lblUILanguageCopyright.Text = LocalizationManager.GetInstance().CurrentLocale.Copyright;
        }

        private void ReloadBitmaps()
        {
            btUILanguageLink.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_net_go;
        }

        public void ReloadLanguageList()
        {
            listUILanguage.Items.Clear();
            string[] languages = Landevik.Common.Resources.LocalizationManager.GetInstance().GetLanguages(false);
            foreach (string l in languages)
            {
                try
                {
                    // If reading CurrentLocale fails after this Add, the count already covers this
                    // language and the catch adds nothing.
                    listUILanguage.Items.Add(Landevik.Common.Resources.LocalizationManager.GetInstance().GetLocalization(l).Name);
                    if (Landevik.Common.Resources.LocalizationManager.GetInstance().CurrentLocale.Code == l)
                        listUILanguage.SelectedIndex = listUILanguage.Items.Count - 1;
                }
                catch (Exception)
                {
                    // A language whose entry can't be built is listed by its code, so that every
                    // position still matches the array.
                    if (listUILanguage.Items.Count == Array.IndexOf(languages, l))
                        listUILanguage.Items.Add(l);
                }
            }
        }

        private void listUILanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] languages = Landevik.Common.Resources.LocalizationManager.GetInstance().GetLanguages(false);

            try
            {
                // A SelectedIndex of -1 makes this index throw, which the catch swallows.
                Landevik.Common.Data.PropertyManager.GetInstance().Properties.Set<string>("Language", languages[listUILanguage.SelectedIndex]);
                // Only a code that SetAsDefaultLocalization accepts reloads the texts; the
                // PropertyPage is taken three parents up, and any other nesting makes the cast
                // throw into the catch.
                if (Landevik.Common.Resources.LocalizationManager.GetInstance().SetAsDefaultLocalization(Landevik.Common.Data.PropertyManager.GetInstance().Properties.Get<string>("Language")))
                {
                    // reload strings
                    ReloadStrings();

                    // notify parent of changes
                    ((UI.PropertyPage)Parent.Parent.Parent).OnNewLanguage();
                }
            }
            catch (Exception) { }
        }

        private void btUILanguageLink_Click(object sender, EventArgs e)
        {
            // Both the icon button and the link label are wired to this handler.
            Landevik.Common.Net.Link.Open(Resources.LocalizationManager.GetInstance().CurrentLocale.ContactLink);
        }
    }
}
