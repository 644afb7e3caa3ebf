/*
 * Shows a fixed-size settings dialog with a tree of option IDs on the left and, on the right, the
 * control of the selected option. Callers add PropertyItem nodes under OptionTreeRoot before the
 * form loads. On load, the language and about items are appended, the tree is rebuilt from the
 * root's children, and node texts are localized by node name. Apply saves the property manager to
 * its property file and closes; cancel only closes.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Landevik.Common.Data;
using PropertyManager = Landevik.Common.Data.PropertyManager;
using Landevik.Common.Log;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.Common.Win32;
using Landevik.Common.UI.Common;

namespace Landevik.Common.UI
{
	public class PropertyPage : Form
	{
		#region Variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer dualContainter;
		private System.Windows.Forms.TreeView optionTree;
		private Landevik.Common.UI.BitmapButton btApply;
		private Landevik.Common.UI.BitmapButton btCancel;


		/// <summary>
		/// Set after the first Load, so a later Load does not append the two footer items a second
		/// time.
		/// </summary>
		private bool                  hasAlreadyAddedFooter = false;
		/// <summary>
		/// Source for building the tree and for finding the selected item's control. It stays null
		/// until the first Load points it at userroot.
		/// </summary>
		private PropertyItem          root                  = null;
		/// <summary>
		/// Created in the constructor and handed out by OptionTreeRoot, so items callers add here
		/// are the ones shown.
		/// </summary>
		private PropertyItem          userroot              = null;
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			this.dualContainter = new System.Windows.Forms.SplitContainer();
			this.optionTree = new System.Windows.Forms.TreeView();
			this.btApply = new Landevik.Common.UI.BitmapButton();
			this.btCancel = new Landevik.Common.UI.BitmapButton();
			this.dualContainter.Panel1.SuspendLayout();
			this.dualContainter.SuspendLayout();
			this.SuspendLayout();
			// 
			// dualContainter
			// 
			this.dualContainter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dualContainter.IsSplitterFixed = true;
			this.dualContainter.Location = new System.Drawing.Point(12, 12);
			this.dualContainter.Name = "dualContainter";
			// 
			// dualContainter.Panel1
			// 
			this.dualContainter.Panel1.Controls.Add(this.optionTree);
			this.dualContainter.Size = new System.Drawing.Size(568, 253);
			this.dualContainter.SplitterDistance = 174;
			this.dualContainter.TabIndex = 1;
			// 
			// optionTree
			// 
			this.optionTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.optionTree.FullRowSelect = true;
			this.optionTree.Location = new System.Drawing.Point(4, 4);
			this.optionTree.Name = "optionTree";
			this.optionTree.Size = new System.Drawing.Size(168, 243);
			this.optionTree.TabIndex = 0;
			// 
			// btApply
			// 
			this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btApply.ButtonizedText = "btApply";
			this.btApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btApply.Location = new System.Drawing.Point(418, 279);
			this.btApply.Name = "btApply";
			this.btApply.Size = new System.Drawing.Size(75, 23);
			this.btApply.TabIndex = 2;
			this.btApply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btApply.UseVisualStyleBackColor = true;
			this.btApply.Click += new System.EventHandler(this.btApply_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btCancel.ButtonizedText = "btCancel";
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCancel.Location = new System.Drawing.Point(499, 279);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 2;
			this.btCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// PropertyPage
			// 
			this.AcceptButton = this.btApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(586, 314);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btApply);
			this.Controls.Add(this.dualContainter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyPage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "PropertyPage";
			this.dualContainter.Panel1.ResumeLayout(false);
			this.dualContainter.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Properties
		/// <summary>
		/// Gets the option tree root for adding your options (use reference).
		/// </summary>
		public PropertyItem OptionTreeRoot
		{
			get
			{
				// The same instance is returned each time. The tree is rebuilt only during Load,
				// so items added after the form has loaded do not appear until the next Load.
				return userroot;
			}
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Instanciate a new PropertyPage
		/// </summary>
		public PropertyPage()
		{
			InitializeComponent();
			// The root's own ID never becomes a node, because ReloadOptionTree adds only its
			// children as top-level nodes.
			userroot = new PropertyItem("Common_Options_Root");
			optionTree.AfterSelect += OnPropertyOptionChange;
			Load +=new EventHandler(PropertyPage_Load);
		}
		#endregion

		#region PropertyPage_Load
		/// <summary>
		/// Gets called on dialog ready.
		/// </summary>
		/// <returns>void</returns>
		public void PropertyPage_Load(object sender, EventArgs e)
		{
			if(!hasAlreadyAddedFooter)
			{
				// The footer items go after whatever the caller already added, so they end up last
				// in the tree.
				root = userroot;
				// Fills the footer options
				root.AddChild(new PropertyItem("Common_Options_Languages", new Landevik.Common.UI.Common.LanguageControl()));
				root.AddChild(new PropertyItem("Common_Options_About", new Landevik.Common.UI.Common.AboutControl()));
			}
			hasAlreadyAddedFooter = true;
			// The tree must be built before ReloadStrings, because ReloadTreeStrings only relabels
			// nodes that already exist.
			ReloadOptionTree();
			ReloadBitmaps();
			ReloadStrings();
		}
		#endregion
		#region OnShown
		/// <summary>
		/// Gets called on dialog show.
		/// </summary>
		/// <returns>void</returns>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Load has already added at least the two footer items, so Nodes[0] exists here. The
			// first top-level option's control is shown even though no node is selected yet.
			optionTree.ExpandAll();
			OnPropertyOptionChange(null, new TreeViewEventArgs(optionTree.Nodes[0]));
		}
		#endregion

		#region ConstructTreeNode
		/// <summary>
		/// Construct a tree node from a PropertyItem
		/// </summary>
		/// <param name="item">the parent item</param>
		/// <returns>the constructed tree node</returns>
		private TreeNode ConstructTreeNode(PropertyItem item)
		{
			TreeNode node = new TreeNode();
			// Text is only a placeholder that ReloadTreeStrings replaces. Name keeps the raw ID
			// for both the control lookup and the localization key.
			node.Text = item.ID;
			node.Name = item.ID;
			int siz = item.Children.Count;
			for (int i = 0; i < siz; i++)
			{
			    // Recurses depth-first, so a node gets all of its descendants before it is
			    // returned.
			    node.Nodes.Add(ConstructTreeNode(item.Children[i]));
			}
			return node;
		}
		#endregion
		#region ReloadOptionTree
		/// <summary>
		/// Reloads the option tree
		/// </summary>
		/// <returns>void</returns>
		private void ReloadOptionTree()
		{
			// Cleared first so that rebuilding does not duplicate nodes.
			optionTree.Nodes.Clear();
			int siz = root.Children.Count;
			for(int i = 0; i < siz; i++)
			{
				optionTree.Nodes.Add(ConstructTreeNode(root.Children[i]));
			}
		}
		#endregion
		#region ReloadBMP
		/// <summary>
		/// Reloads the bitmaps of controls
		/// </summary>
		/// <returns>void</returns>
		private void ReloadBitmaps()
		{
			btApply.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_go;
			btCancel.BackgroundImage = Landevik.Common.Resources.Default.Properties.bt_cancel;
		}
		#endregion
		#region OnPropertyOptionChange
		/// <summary>
		/// Gets called when an option is selected in the option tree
		/// </summary>
		/// <returns>void</returns>
		private void OnPropertyOptionChange(object sender, TreeViewEventArgs e)
		{
			
			try
			{
				// Clear removes the previous option's control without disposing it, so the same
				// control can be shown again when that node is reselected.
				dualContainter.Panel2.Controls.Clear();
				// Get checks the root itself and then searches children depth-first in insertion
				// order. With duplicate IDs, the first match wins: selecting Common_Options_About
				// matches nothing in the caller's items and finds the footer item.
				PropertyItem item = this.root.Get(e.Node.Name);
				if(item != null)
					dualContainter.Panel2.Controls.Add(item.Control);
			}
			catch(Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("ProperyPage::OnPropertyOptionChange", ex.ToString());
			}
		}
		#endregion
		#region ReloadTreeStrings
		/// <summary>
		/// Reloads node strings of the tree with localization manager indexes
		/// </summary>
		/// <param name="coll">the node collection to begin with</param>
		/// <returns>void</returns>
		private void ReloadTreeStrings(TreeNodeCollection coll)
		{
			int siz = coll.Count;
			for (int i = 0; i < siz; i++)
			{
				// Each node's Name is used as the localization key. For example, a node named
				// Common_Options_About gets whatever string the localization manager returns for
				// that key.
				coll[i].Text = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString(coll[i].Name);
				ReloadTreeStrings(coll[i].Nodes);
			}
		}
		#endregion
		#region ReloadStrings
		/// <summary>
		/// Reloads strings of controls
		/// </summary>
		/// <returns>void</returns>
		private void ReloadStrings()
		{
			this.Text                = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Options_Title");
			// When logging is not NOLOG, the localized debug text is appended to the title, for
			// example "Title - Debug".
			if (LogManager.VERBOSE_LEVEL != LogManager.NOLOG)
				this.Text               += " - " + Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Text_Debug");
			CSharpCompilation.SetAsBetaSoftware(this, 17, 264);
			btApply.ButtonizedText   = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Button_Apply");
			btCancel.ButtonizedText  = Landevik.Common.Resources.LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
			ReloadTreeStrings(optionTree.Nodes);
		}
		#endregion

		#region OnNewLanguage
		/// <summary>
		/// Reloads controls when a new language is applied
		/// </summary>
		/// <returns>void</returns>
		public void OnNewLanguage()
		{
			// Only texts are refreshed. The tree structure and the bitmaps stay as they are.
			ReloadStrings();
		}
		#endregion

		#region btApply_Click
		/// <summary>
		/// Applies the new settings
		/// </summary>
		/// <returns>void</returns>
		private void btApply_Click(object sender, EventArgs e)
		{
			// Saves the property manager's current state to PropertyManager.PropertyFile before
			// the dialog closes.
			PropertyManager.GetInstance().SaveAs(PropertyManager.PropertyFile);
			Close();
		}
		#endregion
		#region btCancel_Click
		/// <summary>
		/// Closes the dialog
		/// </summary>
		/// <returns>void</returns>
		private void btCancel_Click(object sender, EventArgs e)
		{
			// Closes without writing the property file.
			Close();
		}
		#endregion
	}
}
