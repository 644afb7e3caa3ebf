/*
 * Helpers that mark a form or text as beta with localized labels, and read the build time from an
 * embedded "timestamp" resource.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Landevik.Common.Resources;
using Landevik.Common.Resources.Default;
using Landevik.Common.Log;

namespace Landevik.Common.Win32
{
    public class CSharpCompilation
    {
        public static void SetAsBetaSoftware(Form f, int xPosition, int yPosition)
        {
            // An x position of 0 skips the large red italic label, and the title suffix is always
            // added.
            if (xPosition != 0)
            {
                Label lbl = new Label();
                lbl.Font = new Font(f.Font.Name, 18, System.Drawing.FontStyle.Italic);
                lbl.ForeColor = Color.Red;
                lbl.Location = new System.Drawing.Point(xPosition, yPosition);
                lbl.Name = "lblBetaSoftware";
                lbl.AutoSize = true;
                lbl.Text = LocalizationManager.GetInstance().GetString("Common_Text_Beta_Full");

                f.Controls.Add(lbl);
            }
            f.Text += " - " + LocalizationManager.GetInstance().GetString("Common_Text_Beta_Light");
        }

        public static string SetAsBetaSoftware(string text)
        {
            return text + " - " + LocalizationManager.GetInstance().GetString("Common_Text_Beta_Light");
        }
            

        public static DateTime CompilationDate()
        {
            DateTime compilationDate = DateTime.Now; 

            // A missing resource, short text or non-digit field throws, and the method then falls
            // back to the current time.
            try
            {
                string timestamp = Encoding.ASCII.GetString(Properties.ResourceManager.GetObject("timestamp") as byte[]);
                timestamp = timestamp.Replace("\r", "");
                timestamp = timestamp.Replace("\n", "");

                // After line breaks are stripped, fields sit at fixed positions: day 0-1, month
                // 3-4, year 6-9, hour 11-12, minute 14-15, second 17-18, milliseconds 20-21.
                // Separator characters are not checked, and two digits such as "47" give 47 ms.
                compilationDate = new DateTime(
                    int.Parse(timestamp.Substring(6, 4)),
                    int.Parse(timestamp.Substring(3, 2)),
                    int.Parse(timestamp.Substring(0, 2)),
                    int.Parse(timestamp.Substring(11, 2)),
                    int.Parse(timestamp.Substring(14, 2)),
                    int.Parse(timestamp.Substring(17, 2)),
                    int.Parse(timestamp.Substring(20, 2)));
            }
            catch (System.Exception)
            {
            }

            return compilationDate;
        }
    }

}
