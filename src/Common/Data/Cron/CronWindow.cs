/*
 * Edits a CronEntry in a fixed dialog that holds two editor panels, simple and adv, created once
 * in the constructor, and swaps which one sits in panelCronProperties. Setting Cron pushes the
 * entry into both panels and the relative check box, whose change handler passes the flag on to
 * both; reading Cron asks only the panel currently shown. ShowDialog reports OK only when Apply
 * closed the form, and Cancel for any other close.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DefaultResources = Landevik.Common.Resources.Default.Properties;

namespace Landevik.Common.Data.Cron
{
    public class CronWindow : Form
    {
        #region Designer

        private System.ComponentModel.IContainer components = null;

        private Landevik.Common.UI.BitmapButton btApply;
        private Landevik.Common.UI.BitmapButton btCancel;
        private CheckBox ckRelative;
        private Panel panelCronProperties;
        private Button btSimple;
        private Button btAdvanced;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // One of the two panels is always detached from the form, so both are disposed here.
            if (disposing)
            {
                simple.Dispose();
                adv.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btApply = new Landevik.Common.UI.BitmapButton();
            this.btCancel = new Landevik.Common.UI.BitmapButton();
            this.ckRelative = new System.Windows.Forms.CheckBox();
            this.panelCronProperties = new System.Windows.Forms.Panel();
            this.btSimple = new System.Windows.Forms.Button();
            this.btAdvanced = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btApply
            // 
            this.btApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btApply.ButtonizedText = "btApply";
            this.btApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btApply.Location = new System.Drawing.Point(360, 222);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 23);
            this.btApply.TabIndex = 5;
            this.btApply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btCancel.ButtonizedText = "btCancel";
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.Location = new System.Drawing.Point(279, 222);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // ckRelative
            // 
            this.ckRelative.AutoSize = true;
            this.ckRelative.Location = new System.Drawing.Point(12, 226);
            this.ckRelative.Name = "ckRelative";
            this.ckRelative.Size = new System.Drawing.Size(77, 17);
            this.ckRelative.TabIndex = 6;
            this.ckRelative.Text = "ckRelative";
            this.ckRelative.UseVisualStyleBackColor = true;
            this.ckRelative.CheckedChanged += new System.EventHandler(this.ckRelative_CheckedChanged);
            // 
            // panelCronProperties
            // 
            this.panelCronProperties.Location = new System.Drawing.Point(12, 46);
            this.panelCronProperties.Name = "panelCronProperties";
            this.panelCronProperties.Size = new System.Drawing.Size(423, 170);
            this.panelCronProperties.TabIndex = 0;
            // 
            // btSimple
            // 
            this.btSimple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSimple.Location = new System.Drawing.Point(14, 12);
            this.btSimple.Name = "btSimple";
            this.btSimple.Size = new System.Drawing.Size(101, 23);
            this.btSimple.TabIndex = 7;
            this.btSimple.Text = "btSimple";
            this.btSimple.UseVisualStyleBackColor = true;
            this.btSimple.Click += new System.EventHandler(this.btSimple_Click);
            // 
            // btAdvanced
            // 
            this.btAdvanced.BackColor = System.Drawing.SystemColors.Control;
            this.btAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdvanced.Location = new System.Drawing.Point(141, 12);
            this.btAdvanced.Name = "btAdvanced";
            this.btAdvanced.Size = new System.Drawing.Size(110, 23);
            this.btAdvanced.TabIndex = 8;
            this.btAdvanced.Text = "btAdvanced";
            this.btAdvanced.UseVisualStyleBackColor = false;
            this.btAdvanced.Click += new System.EventHandler(this.btAdvanced_Click);
            // 
            // CronWindow
            // 
            this.AcceptButton = this.btApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(447, 257);
            this.Controls.Add(this.btAdvanced);
            this.Controls.Add(this.btSimple);
            this.Controls.Add(this.panelCronProperties);
            this.Controls.Add(this.ckRelative);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CronWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CronManager";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public CronEntry Cron
        {
            get
            {
                // The switch handlers clear the panel before adding, so it holds exactly one
                // control and index 0 is the shown editor; that control must implement
                // ICronProperties or the cast throws.
                return ((ICronProperties)panelCronProperties.Controls[0]).Cron;
            }
            set
            {
                simple.Cron = value;
                adv.Cron = value;

                // CheckedChanged fires only when the state actually changes, and that handler is
                // what calls SetAsRelative on both panels.
                ckRelative.Checked = value.Relative;
            }
        }

        #region Actions

        /// <summary>
        /// Starts as Cancel; only btApply_Click sets it to OK, and ShowDialog returns it in place
        /// of the form's own result.
        /// </summary>
        private DialogResult ReturnValue = DialogResult.Cancel;

        #endregion

        #region Business logic

        public CronWindow()
        {
            InitializeComponent();

            simple = new CronSimple();
            adv = new CronAdvanced();

            ReloadBitmaps();
            ReloadString();
            

            // Selects the simple editor at startup; the handler does not use its arguments.
            btSimple_Click(null, null);
        }
        
        private void ReloadString()
        {
            Text = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_CronManager_Title");
            ckRelative.Text = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_CronManager_Relative");
            btSimple.Text = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_CronManager_Simple");
            btAdvanced.Text = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced");

            btApply.ButtonizedText = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Button_Set");
            btCancel.ButtonizedText = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
        }

        private void ReloadBitmaps()
        {
            btApply.BackgroundImage = DefaultResources.bt_go;
            btCancel.BackgroundImage = DefaultResources.bt_cancel;
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            ReturnValue = DialogResult.OK;

            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }



        /// <summary>
        /// Hides Form.ShowDialog(IWin32Window) with new, so this result logic runs only through a
        /// CronWindow reference. The base result is discarded: Escape or btCancel yields Cancel
        /// from ReturnValue.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            base.ShowDialog(owner);

            return ReturnValue;
        }

        #endregion

        private void ckRelative_CheckedChanged(object sender, EventArgs e)
        {
            // Both panels follow the check box, so either one returns the schedule it shows.
            simple.SetAsRelative(ckRelative.Checked);
            adv.SetAsRelative(ckRelative.Checked);
        }

        #region Simple / Advanced switching

        CronSimple simple;
        CronAdvanced adv;

        private void btSimple_Click(object sender, EventArgs e)
        {
            btAdvanced.BackColor = System.Drawing.SystemColors.Control;
            btSimple.BackColor = System.Drawing.SystemColors.Window;
            // Clear detaches the advanced panel without disposing it, so it keeps its state for
            // the next switch.
            panelCronProperties.Controls.Clear();
            panelCronProperties.Controls.Add(simple);
        }

        private void btAdvanced_Click(object sender, EventArgs e)
        {

            btSimple.BackColor = System.Drawing.SystemColors.Control;
            btAdvanced.BackColor = System.Drawing.SystemColors.Window;
            panelCronProperties.Controls.Clear();
            panelCronProperties.Controls.Add(adv);
        }

        #endregion
    }
}
