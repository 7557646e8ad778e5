/*
 * A base control for tree-node templates that holds the node it shows, which only code in its own
 * assembly can set, and an auto-offset flag that starts out true.
 */
using DSkin.Drawing;

using System.ComponentModel;

namespace DSkin.DirectUI
{
	/// <summary>
	/// TreeView节点模板基类
	/// </summary>
	public class DuiTreeViewNodeTemplate : DuiBaseControl
	{
		#region Props

		DuiTreeViewNode _node;

		/// <summary>
		/// 节点对象
		/// </summary>
		public DuiTreeViewNode Node
		{
			get { return _node; }
			internal set
			{
				_node = value;
			}
		}

		/// <summary>
		/// Starts true to match the DefaultValue attribute, so the designer writes this property
		/// out only when it is false.
		/// </summary>
		bool _autoOffset = true;
		/// <summary>
		/// 自动偏移位置
		/// </summary>
		[Description("自动偏移")]
		[DefaultValue(true)]
		public bool AutoOffset
		{
			get { return _autoOffset; }
			set
			{
				_autoOffset = value;
			}
		}
		#endregion

		public DuiTreeViewNodeTemplate()
		{
		}
	}
}
