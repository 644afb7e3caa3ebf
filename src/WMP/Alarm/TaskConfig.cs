/*
 * Dialog that edits one alarm Task: its name, its enabled flag, the event that triggers it and the
 * action it runs. Apply writes these back into the same Task object. The event and action combo
 * boxes hold localized entries, and dictionaries map each id to its list index so that
 * ReloadSettings can select the stored ids. Selection handlers show or hide the time, recovery,
 * file and shutdown panels. Two cron entries are kept in fields while the cron dialogs edit them.
 * Callers set Task, call ShowDialog and read OK or Cancel from its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Landevik.Common.Data;
using Landevik.Common.Data.Cron;
using Landevik.Common.Data.Types;
using Landevik.Common.Resources;
using Landevik.Common.Resources.Default;

namespace Landevik.WMP.Alarm
{
	public class TaskConfig : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Landevik.Common.UI.BitmapButton btApply;
		private Landevik.Common.UI.BitmapButton btCancel;
		private System.Windows.Forms.GroupBox groupEvent;
		private System.Windows.Forms.GroupBox groupAction;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.ComboBox listActions;
		private System.Windows.Forms.PictureBox picGreen;
		private System.Windows.Forms.Label lblEvent;
		private System.Windows.Forms.ComboBox listEvents;
		private System.Windows.Forms.Panel panelTimeSelector;
		private System.Windows.Forms.Panel panelGreen;
		private System.Windows.Forms.Label lblGreen;
		private System.Windows.Forms.Panel panelRecover;
		private System.Windows.Forms.CheckBox ckRecover;
		private System.Windows.Forms.CheckBox ckPlay;
		private System.Windows.Forms.Panel panelFileSelect;
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.TextBox txtBrowse;
		private System.Windows.Forms.CheckBox ckEnable;
		private System.Windows.Forms.LinkLabel lblCronEvent;
		private System.Windows.Forms.LinkLabel lblCronRecover;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.CheckBox ckRecurrentEvent;

		/// <summary>
		/// The task being edited. SaveSettings writes into this same instance, so a caller that
		/// holds it sees the changes after Apply.
		/// </summary>
		private Task task;

		protected override void Dispose( bool disposing )
		{	if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		#region fonctions rédigées par le concepteur windows
		private void InitializeComponent()
		{
			this.btApply = new Landevik.Common.UI.BitmapButton();
			this.btCancel = new Landevik.Common.UI.BitmapButton();
			this.groupEvent = new System.Windows.Forms.GroupBox();
			this.panelTimeSelector = new System.Windows.Forms.Panel();
			this.lblCronEvent = new System.Windows.Forms.LinkLabel();
			this.lblEvent = new System.Windows.Forms.Label();
			this.listEvents = new System.Windows.Forms.ComboBox();
			this.groupAction = new System.Windows.Forms.GroupBox();
			this.panelRecover = new System.Windows.Forms.Panel();
			this.lblCronRecover = new System.Windows.Forms.LinkLabel();
			this.ckPlay = new System.Windows.Forms.CheckBox();
			this.ckRecover = new System.Windows.Forms.CheckBox();
			this.panelFileSelect = new System.Windows.Forms.Panel();
			this.txtBrowse = new System.Windows.Forms.TextBox();
			this.btBrowse = new System.Windows.Forms.Button();
			this.listActions = new System.Windows.Forms.ComboBox();
			this.lblAction = new System.Windows.Forms.Label();
			this.picGreen = new System.Windows.Forms.PictureBox();
			this.panelGreen = new System.Windows.Forms.Panel();
			this.lblGreen = new System.Windows.Forms.Label();
			this.ckEnable = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.ckRecurrentEvent = new System.Windows.Forms.CheckBox();
			this.groupEvent.SuspendLayout();
			this.panelTimeSelector.SuspendLayout();
			this.groupAction.SuspendLayout();
			this.panelRecover.SuspendLayout();
			this.panelFileSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picGreen)).BeginInit();
			this.panelGreen.SuspendLayout();
			this.SuspendLayout();
			// 
			// btApply
			// 
			this.btApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btApply.ButtonizedText = "btApply";
			this.btApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btApply.Location = new System.Drawing.Point(445, 218);
			this.btApply.Name = "btApply";
			this.btApply.Size = new System.Drawing.Size(75, 23);
			this.btApply.TabIndex = 7;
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
			this.btCancel.Location = new System.Drawing.Point(526, 218);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 8;
			this.btCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// groupEvent
			// 
			this.groupEvent.Controls.Add(this.panelTimeSelector);
			this.groupEvent.Controls.Add(this.ckRecurrentEvent);
			this.groupEvent.Controls.Add(this.lblEvent);
			this.groupEvent.Controls.Add(this.listEvents);
			this.groupEvent.Location = new System.Drawing.Point(12, 43);
			this.groupEvent.Name = "groupEvent";
			this.groupEvent.Size = new System.Drawing.Size(589, 63);
			this.groupEvent.TabIndex = 1;
			this.groupEvent.TabStop = false;
			this.groupEvent.Text = "groupEvent";
			// 
			// panelTimeSelector
			// 
			this.panelTimeSelector.Controls.Add(this.lblCronEvent);
			this.panelTimeSelector.Location = new System.Drawing.Point(393, 13);
			this.panelTimeSelector.Name = "panelTimeSelector";
			this.panelTimeSelector.Size = new System.Drawing.Size(193, 37);
			this.panelTimeSelector.TabIndex = 2;
			// 
			// lblCronEvent
			// 
			this.lblCronEvent.AutoSize = true;
			this.lblCronEvent.Location = new System.Drawing.Point(3, 9);
			this.lblCronEvent.Name = "lblCronEvent";
			this.lblCronEvent.Size = new System.Drawing.Size(67, 13);
			this.lblCronEvent.TabIndex = 0;
			this.lblCronEvent.TabStop = true;
			this.lblCronEvent.Text = "lblCronEvent";
			this.lblCronEvent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblCronEvent_LinkClicked);
			// 
			// lblEvent
			// 
			this.lblEvent.Location = new System.Drawing.Point(6, 22);
			this.lblEvent.Name = "lblEvent";
			this.lblEvent.Size = new System.Drawing.Size(130, 16);
			this.lblEvent.TabIndex = 0;
			this.lblEvent.Text = "lblEvent";
			// 
			// listEvents
			// 
			this.listEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listEvents.FormattingEnabled = true;
			this.listEvents.Location = new System.Drawing.Point(142, 19);
			this.listEvents.Name = "listEvents";
			this.listEvents.Size = new System.Drawing.Size(245, 21);
			this.listEvents.TabIndex = 1;
			// 
			// groupAction
			// 
			this.groupAction.Controls.Add(this.panelRecover);
			this.groupAction.Controls.Add(this.panelFileSelect);
			this.groupAction.Controls.Add(this.listActions);
			this.groupAction.Controls.Add(this.lblAction);
			this.groupAction.Location = new System.Drawing.Point(12, 112);
			this.groupAction.Name = "groupAction";
			this.groupAction.Size = new System.Drawing.Size(589, 100);
			this.groupAction.TabIndex = 1;
			this.groupAction.TabStop = false;
			this.groupAction.Text = "groupAction";
			// 
			// panelRecover
			// 
			this.panelRecover.Controls.Add(this.lblCronRecover);
			this.panelRecover.Controls.Add(this.ckPlay);
			this.panelRecover.Controls.Add(this.ckRecover);
			this.panelRecover.Location = new System.Drawing.Point(9, 45);
			this.panelRecover.Name = "panelRecover";
			this.panelRecover.Size = new System.Drawing.Size(478, 49);
			this.panelRecover.TabIndex = 2;
			// 
			// lblCronRecover
			// 
			this.lblCronRecover.AutoSize = true;
			this.lblCronRecover.Location = new System.Drawing.Point(387, 9);
			this.lblCronRecover.Name = "lblCronRecover";
			this.lblCronRecover.Size = new System.Drawing.Size(80, 13);
			this.lblCronRecover.TabIndex = 0;
			this.lblCronRecover.TabStop = true;
			this.lblCronRecover.Text = "lblCronRecover";
			this.lblCronRecover.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblCronRecover_LinkClicked);
			// 
			// ckPlay
			// 
			this.ckPlay.Location = new System.Drawing.Point(5, 26);
			this.ckPlay.Name = "ckPlay";
			this.ckPlay.Size = new System.Drawing.Size(376, 20);
			this.ckPlay.TabIndex = 6;
			this.ckPlay.Text = "ckPlay";
			this.ckPlay.UseVisualStyleBackColor = true;
			this.ckPlay.CheckedChanged += new System.EventHandler(this.ckRecover_CheckedChanged);
			// 
			// ckRecover
			// 
			this.ckRecover.Location = new System.Drawing.Point(5, 6);
			this.ckRecover.Name = "ckRecover";
			this.ckRecover.Size = new System.Drawing.Size(376, 20);
			this.ckRecover.TabIndex = 4;
			this.ckRecover.Text = "ckRecover";
			this.ckRecover.UseVisualStyleBackColor = true;
			this.ckRecover.CheckedChanged += new System.EventHandler(this.ckRecover_CheckedChanged);
			// 
			// panelFileSelect
			// 
			this.panelFileSelect.Controls.Add(this.txtBrowse);
			this.panelFileSelect.Controls.Add(this.btBrowse);
			this.panelFileSelect.Location = new System.Drawing.Point(36, 45);
			this.panelFileSelect.Name = "panelFileSelect";
			this.panelFileSelect.Size = new System.Drawing.Size(535, 48);
			this.panelFileSelect.TabIndex = 4;
			// 
			// txtBrowse
			// 
			this.txtBrowse.Location = new System.Drawing.Point(6, 11);
			this.txtBrowse.Name = "txtBrowse";
			this.txtBrowse.Size = new System.Drawing.Size(444, 20);
			this.txtBrowse.TabIndex = 1;
			// 
			// btBrowse
			// 
			this.btBrowse.Location = new System.Drawing.Point(457, 11);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(75, 23);
			this.btBrowse.TabIndex = 0;
			this.btBrowse.Text = "btBrowse";
			this.btBrowse.UseVisualStyleBackColor = true;
			this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
			// 
			// listActions
			// 
			this.listActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.listActions.FormattingEnabled = true;
			this.listActions.Location = new System.Drawing.Point(142, 16);
			this.listActions.Name = "listActions";
			this.listActions.Size = new System.Drawing.Size(245, 21);
			this.listActions.TabIndex = 3;
			// 
			// lblAction
			// 
			this.lblAction.Location = new System.Drawing.Point(6, 16);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(130, 16);
			this.lblAction.TabIndex = 0;
			this.lblAction.Text = "lblAction";
			// 
			// picGreen
			// 
			this.picGreen.Location = new System.Drawing.Point(3, 3);
			this.picGreen.Name = "picGreen";
			this.picGreen.Size = new System.Drawing.Size(24, 23);
			this.picGreen.TabIndex = 2;
			this.picGreen.TabStop = false;
			// 
			// panelGreen
			// 
			this.panelGreen.Controls.Add(this.picGreen);
			this.panelGreen.Controls.Add(this.lblGreen);
			this.panelGreen.Location = new System.Drawing.Point(12, 218);
			this.panelGreen.Name = "panelGreen";
			this.panelGreen.Size = new System.Drawing.Size(379, 32);
			this.panelGreen.TabIndex = 3;
			// 
			// lblGreen
			// 
			this.lblGreen.Location = new System.Drawing.Point(33, 7);
			this.lblGreen.Name = "lblGreen";
			this.lblGreen.Size = new System.Drawing.Size(343, 16);
			this.lblGreen.TabIndex = 0;
			this.lblGreen.Text = "lblGreen";
			// 
			// ckEnable
			// 
			this.ckEnable.AutoSize = true;
			this.ckEnable.Location = new System.Drawing.Point(12, 13);
			this.ckEnable.Name = "ckEnable";
			this.ckEnable.Size = new System.Drawing.Size(71, 17);
			this.ckEnable.TabIndex = 9;
			this.ckEnable.Text = "ckEnable";
			this.ckEnable.UseVisualStyleBackColor = true;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(154, 11);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(421, 20);
			this.txtName.TabIndex = 10;
			// 
			// ckRecurrentEvent
			// 
			this.ckRecurrentEvent.AutoSize = true;
			this.ckRecurrentEvent.Location = new System.Drawing.Point(9, 41);
			this.ckRecurrentEvent.Name = "ckRecurrentEvent";
			this.ckRecurrentEvent.Size = new System.Drawing.Size(113, 17);
			this.ckRecurrentEvent.TabIndex = 9;
			this.ckRecurrentEvent.Text = "ckRecurrentEvent";
			this.ckRecurrentEvent.UseVisualStyleBackColor = true;
			// 
			// TaskConfig
			// 
			this.AcceptButton = this.btApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(613, 254);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.ckEnable);
			this.Controls.Add(this.panelGreen);
			this.Controls.Add(this.groupAction);
			this.Controls.Add(this.groupEvent);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskConfig";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "AlarmConfig";
			this.TopMost = true;
			this.groupEvent.ResumeLayout(false);
			this.groupEvent.PerformLayout();
			this.panelTimeSelector.ResumeLayout(false);
			this.panelTimeSelector.PerformLayout();
			this.groupAction.ResumeLayout(false);
			this.panelRecover.ResumeLayout(false);
			this.panelRecover.PerformLayout();
			this.panelFileSelect.ResumeLayout(false);
			this.panelFileSelect.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picGreen)).EndInit();
			this.panelGreen.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region My functions

		/// <summary>
		/// Assigning a task refreshes every control from it.
		/// </summary>
		public Task Task
		{
			get { return task; }
			set 
			{ 
				task = value; 
				ReloadSettings(); 
			}
		}

		/// <summary>
		/// The order matters. ReloadStrings fills both lists and their id-to-index dictionaries,
		/// which ReloadSettings needs in order to select the stored ids. The selection handlers are
		/// attached last, so ReloadSettings calls them directly to set panel visibility.
		/// </summary>
		public TaskConfig()
		{
			InitializeComponent();
			task = new Task();

			//Bitmaps
			ReloadBitmap();

			//Texts
			ReloadStrings();

			//Settings
			ReloadSettings();

			listEvents.SelectedIndexChanged += new EventHandler(listEvents_SelectedIndexChanged);
			listActions.SelectedIndexChanged += new EventHandler(listActions_SelectedIndexChanged);
		}

		/// <summary>
		/// Only the at-time event needs a schedule, so the cron link panel is shown only for
		/// "attime"; any other id leaves it as it is.
		/// </summary>
		void listEvents_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listEvents.SelectedItem == null)
				return;

			switch ((listEvents.SelectedItem as Pair<string, string>).ID)
			{
				case "nothing":
				case "onstop":
					panelTimeSelector.Visible = false;
					break;
				case "attime":
					panelTimeSelector.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Each action shows its own panel. "hibernate" and "play" leave ckPlay unchanged, while
		/// the other three clear it, and SaveSettings stores that cleared value.
		/// </summary>
		void listActions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listActions.SelectedItem == null)
				return;

			switch ((listActions.SelectedItem as Pair<string, string>).ID)
			{
				case "nothing":
					panelGreen.Visible = false;
					panelRecover.Visible = false;
					ckPlay.Checked = false;
					panelFileSelect.Visible = false;
					break;
				case "shutdown":
					panelGreen.Visible = true;
					panelRecover.Visible = false;
					ckPlay.Checked = false;
					panelFileSelect.Visible = false;
					break;
				case "reboot":
					panelGreen.Visible = false;
					panelRecover.Visible = false;
					ckPlay.Checked = false;
					panelFileSelect.Visible = false;
					break;
				case "hibernate":
					panelGreen.Visible = false;
					panelRecover.Visible = true;
					panelFileSelect.Visible = false;
					break;
				case "play":
					panelGreen.Visible = false;
					panelRecover.Visible = false;
					panelFileSelect.Visible = true;
					break;
			}
		}

		private void ReloadBitmap()
		{
			btApply.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_add;
			btCancel.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_cancel;
			picGreen.Image = Landevik.Common.Resources.Default.Properties.logo_green;
		}
		
		//dico retenant l'ordre dans la liste
		private Dictionary<string, int> events = new Dictionary<string, int>();
		/// <summary>
		/// Like events, maps each id to its position in the combo box. AddEvent and AddAction
		/// record Items.Count before adding, so with the fill order below "attime" maps to 2 and
		/// "hibernate" maps to 4.
		/// </summary>
		private Dictionary<string, int> actions = new Dictionary<string, int>();

		/// <summary>
		/// Each item is a Pair holding the id and its label, looked up under "Alarm_Config_Event_"
		/// plus the id. The handlers and SaveSettings read the id back through Pair.ID.
		/// </summary>
		private void AddEvent(string id)
		{
			events.Add(id, listEvents.Items.Count);
			listEvents.Items.Add(new Pair<string, string>(id, LocalizationManager.GetInstance().GetString("Alarm_Config_Event_" + id)));
		}

		private void AddAction(string id)
		{
			actions.Add(id, listActions.Items.Count);
			listActions.Items.Add(new Pair<string, string>(id, LocalizationManager.GetInstance().GetString("Alarm_Config_Action_" + id)));
		}

		private void FillEventList()
		{
			listEvents.Items.Clear();

			AddEvent("nothing");
			AddEvent("onstop");
			AddEvent("attime");

			// Starts on "nothing" so the list has a selection before any stored setting is
			// applied.
			listEvents.SelectedIndex = 0;
		}

		private void FillActionList()
		{
			listActions.Items.Clear();

			AddAction("nothing");
			AddAction("play");
			AddAction("shutdown");
			AddAction("reboot");
			AddAction("hibernate");

			listActions.SelectedIndex = 0;
		}

		/// <summary>
		/// Sets every caption from LocalizationManager, then refills both lists, which resets each
		/// selection to its first entry.
		/// </summary>
		private void ReloadStrings()
		{
			this.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Title");

			btApply.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Apply");
			btCancel.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
			ckEnable.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Enable");

			groupEvent.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Event");
			groupAction.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Action");

			lblAction.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Action_Description");
			lblEvent.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Event_Description");
			ckRecurrentEvent.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Event_Recurrent");

			ckRecover.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_AllowRecovery");

			lblCronRecover.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Action_CronRecover");

			ckPlay.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_ForcePlay");
			lblGreen.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Green");

			btBrowse.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Browse");

			lblCronEvent.Text = LocalizationManager.GetInstance().GetString("Alarm_Config_Event_Cron");

			FillActionList();
			FillEventList();
		}

		/// <summary>
		/// Working copies of the event schedule and the recovery schedule. The cron link dialogs
		/// replace them on OK, and SaveSettings stores them.
		/// </summary>
		CronEntry cronEvent = new CronEntry();
		CronEntry cronRecover = new CronEntry();

		/// <summary>
		/// An event or action id that is not in the dictionaries leaves the current selection in
		/// place. The three handlers are called at the end because setting SelectedIndex to its
		/// current value raises no change event, and in the constructor the handlers are not
		/// attached yet.
		/// </summary>
		private void ReloadSettings()
		{
			txtName.Text = task.Properties.Get<string>("name", "");
			ckEnable.Checked = task.Properties.Get<SerializableBoolean>("enabled").Value;

			//Event
			if (events.ContainsKey(task.EventProperties.Get<string>("event", "")))
			{
				listEvents.SelectedIndex = events[task.EventProperties.Get<string>("event", "")];
			}

			ckRecurrentEvent.Checked = task.EventProperties.Get<SerializableBoolean>("event_recurrent").Value;

			cronEvent = task.EventProperties.Get<CronEntry>("event_cron");

			//Action
			if (actions.ContainsKey(task.ActionProperties.Get<string>("action", "")))
			{
				listActions.SelectedIndex = actions[task.ActionProperties.Get<string>("action", "")];
			}

			ckPlay.Checked = task.ActionProperties.Get<SerializableBoolean>("action_forceplay").Value;
			ckRecover.Checked = task.ActionProperties.Get<SerializableBoolean>("action_recover").Value;
			cronRecover = task.ActionProperties.Get<CronEntry>("action_recovercron");
			txtBrowse.Text = task.ActionProperties.Get<string>("action_media", "");

			listEvents_SelectedIndexChanged(null, null);
			listActions_SelectedIndexChanged(null, null);
			ckRecover_CheckedChanged(null, null);
		}

		private void SaveSettings()
		{
			// The event and action settings are cleared first, so keys this pass does not write,
			// such as event_cron for a non-time event, do not survive. Properties is not cleared,
			// so its other keys remain.
			task.EventProperties.Clear();
			task.ActionProperties.Clear();

			//name & enabled
			task.Properties.Set("name", txtName.Text);
			task.Properties.Set("enabled", new SerializableBoolean(ckEnable.Checked));

			//Event
			task.EventProperties.Set("event", (listEvents.SelectedItem as Pair<string, string>).ID);
			task.EventProperties.Set("event_recurrent", new SerializableBoolean(ckRecurrentEvent.Checked));

			// AtTimeEvent.SetProperties reads this "event_cron" key as its schedule.
			if ((listEvents.SelectedItem as Pair<string, string>).ID.Equals("attime"))
				task.EventProperties.Set("event_cron", cronEvent);

			//Action
			task.ActionProperties.Set("action", (listActions.SelectedItem as Pair<string, string>).ID);
			task.ActionProperties.Set("action_recover", new SerializableBoolean(ckRecover.Checked));
			task.ActionProperties.Set("action_forceplay", new SerializableBoolean(ckPlay.Checked));
			task.ActionProperties.Set("action_recovercron", cronRecover);
			task.ActionProperties.Set("action_media", txtBrowse.Text);
		}

		
		/// <summary>
		/// Set by the two button handlers and returned by ShowDialog. Closing the window by its
		/// frame leaves the earlier value, which is DialogResult.None on a new form.
		/// </summary>
		private DialogResult ReturnValue;

		private void btCancel_Click(object sender, EventArgs e)
		{
			ReturnValue = DialogResult.Cancel;
			Close();
		}

		private void btApply_Click(object sender, EventArgs e)
		{
			SaveSettings();
			
			ReturnValue = DialogResult.OK;
			Close();
		}
		#endregion

		/// <summary>
		/// Shared by ckRecover and ckPlay, but only ckRecover's state enables the recovery schedule
		/// link.
		/// </summary>
		private void ckRecover_CheckedChanged(object sender, EventArgs e)
		{
			lblCronRecover.Enabled = ckRecover.Checked;
		}

		private void btBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlgBrowser = new OpenFileDialog();
			dlgBrowser.CheckFileExists = true;
			dlgBrowser.CheckPathExists = true;
			// The filter pairs each localized label with its patterns, separated by '|': media
			// files first, then all files.
			dlgBrowser.Filter = LocalizationManager.GetInstance().GetString("Alarm_Config_Browse_MMFilter") + "|*.mp3;*.wma;*.ogg" +
								"|" + LocalizationManager.GetInstance().GetString("Alarm_Config_Browse_AllFilter") + "|*.*";
			dlgBrowser.Title = LocalizationManager.GetInstance().GetString("Alarm_Config_Browse_Title");

			if (dlgBrowser.ShowDialog(this) != DialogResult.OK)
				return;

			txtBrowse.Text = dlgBrowser.FileName;
		}

		private void lblCronEvent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			CronWindow dlg = new CronWindow();
			// The dialog starts from the current entry, and cronEvent is replaced only if the user
			// confirms with OK.
			dlg.Cron = cronEvent;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				cronEvent = dlg.Cron;
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			dlg.Dispose();
		}

		private void lblCronRecover_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			CronWindow dlg = new CronWindow();
			dlg.Cron = cronRecover;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				cronRecover = dlg.Cron;
			dlg.Dispose();
		}

		/// <summary>
		/// Hides Form.ShowDialog, so it applies only when called through a TaskConfig reference.
		/// The base result is ignored because btApply closes the form with Close(), which a modal
		/// form reports as Cancel; ReturnValue is what tells OK from Cancel.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			base.ShowDialog(owner);

			return ReturnValue;
		}
	}
}
