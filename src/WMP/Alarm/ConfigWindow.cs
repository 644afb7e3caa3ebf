using System.Windows.Forms;
using Landevik.Common.Data;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.Common.UI.Windows;

namespace Landevik.WMP.Alarm
{
    /// <summary>
    /// The alarm list: adds, edits and deletes the tasks of the TaskManager through TaskConfig.
    /// </summary>
    public class ConfigWindow
    {
        /// <summary>
        /// The tasks are disarmed while the window is open. Apply saves the list and each task;
        /// either way the tasks are then read back from what was saved and armed again while the
        /// plug-in is active, so Cancel drops the edits.
        /// </summary>
        public static void Show(IWin32Window owner)
        {
            Singleton<TaskManager>.GetInstance().Disable();

            ListConfiguration<Task> dlg = new ListConfiguration<Task>();
            dlg.Title = LocalizationManager.GetInstance().GetString("Alarm_List_Title");
            dlg.Description = LocalizationManager.GetInstance().GetString("Alarm_List_Description");
            dlg.OnAdd = EditTask;
            dlg.OnEdit = EditTask;
            dlg.OnDelete = DeleteTask;
            dlg.Data = Singleton<TaskManager>.GetInstance().Tasks;

            if (dlg.ShowDialog(owner) == DialogResult.OK)
                Singleton<TaskManager>.GetInstance().SaveAs(TaskManager.TaskListFile);

            TaskManager.Load(TaskManager.TaskListFile);
            if (Singleton<AbstractDotNetPlugin>.GetInstance().IsEnabled)
                Singleton<TaskManager>.GetInstance().Enable();
        }

        /// <summary>
        /// Opens the task editor on the selected task, or on a new one when item is null; the
        /// task comes back keyed by its id, which is also its file name.
        /// </summary>
        private static Pair<string, Task> EditTask(Pair<string, Task> item)
        {
            TaskConfig config = new TaskConfig();
            config.Task = item == null ? new Task() : item.Value;
            if (config.ShowDialog(null) != DialogResult.OK)
                return null;

            return new Pair<string, Task>(config.Task.Properties.Get<string>("id", ""), config.Task);
        }

        private static bool DeleteTask(Pair<string, Task> item)
        {
            return true;
        }
    }
}
