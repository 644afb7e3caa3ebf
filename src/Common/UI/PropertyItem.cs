using System.Collections.Generic;
using System.Windows.Forms;

namespace Landevik.Common.UI
{
	/// <summary>
	/// A property item holds an option node and its control
	/// </summary>
	public class PropertyItem
	{
		#region Public
		/// <summary>
		/// Gets the list of children.
		/// </summary>
		public List<PropertyItem> Children
		{
			get
			{
				return children;
			}
		}
		/// <summary>
		/// Gets the ID of the item.
		/// </summary>
		public string ID
		{
			get
			{
				return id;
			}
		}
		/// <summary>
		/// Gets the control of the item or null
		/// </summary>
		public Control Control
		{
			get
			{
				return control;
			}
		}
		#endregion
		#region Private
		private string id      = null;
		private Control control   = null;
		/// <summary>
		/// The list is exposed through Children, so callers can change it directly.
		/// </summary>
		private List<PropertyItem> children = new List<PropertyItem>();
		#endregion
		#region Constructor
		/// <summary>
		/// Create a new property item specifying an ID
		/// </summary>
		/// <returns>new property item</returns>
		public PropertyItem(string _id)
		{
			id = _id;
			// An item without a control only groups its children; selecting it leaves the panel
			// empty.
			control = null;
		}
		/// <summary>
		/// Create a new property item specifying an ID and a control
		/// </summary>
		/// <returns>new property item</returns>
		public PropertyItem(string _id,Control _control)
		{
			id = _id;
			control = _control;
		}
		#endregion
		#region Add a child
		/// <summary>
		/// Adds a child to the item
		/// </summary>
		/// <returns>void</returns>
		public void AddChild(PropertyItem item)
		{
			children.Add(item);
		}
		#endregion
		#region Gets a child
		/// <summary>
		/// Gets the first child with this ID or null
		/// </summary>
		/// <returns>child with the id specified. Null if no one</returns>
		public PropertyItem Get(string _id)
		{
			// Checks this item first, then the children depth-first in insertion order, and stops
			// at the first match. The result is null if nothing matches.
			if (this.ID == _id)
				return this;
			PropertyItem s = null;
			for(int i = 0, len = children.Count; (i < len) && (s == null); i++)
				s = children[i].Get(_id);
			return s;
		}
		#endregion
	}
}
