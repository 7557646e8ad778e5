/*
 * Cell template that shows a label and swaps it for an editing text box on double-click. The text
 * box sits inside a separate node, and that node is placed into the grid view's own control
 * collection. It is pre-filled with the label text, selected, positioned at the label's left edge
 * and focused, and the label is hidden.
 */
using System;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
	public class EditableTemplate : DSkinGridListCellTemplate
    {

        private DuiLabel label;    //单元格标签以显示文本
        private DuiBaseControl editNode;//需要编辑时显示的节点
        private DuiTextBox editBox;//需要编辑时显示的节点

        public EditableTemplate()
        {
            label = new DuiLabel();
            label.AutoSize = true;
            // The double-click is forwarded to OnMouseDoubleClick, and that override is what
            // starts editing.
            label.MouseDoubleClick += new DuiMouseEventHandler(label_MouseDoubleClick);
            AddDuiControl(label);   //所有的控件都必须调用DCX的添加控件函数

            editNode = new DuiBaseControl();
            editNode.Width = 120;
            editNode.Height = 20;

            editBox = new DuiTextBox();
            editBox.Width = editNode.Width;
            editBox.Height = editNode.Height;
            editBox.BorderStyle = BorderStyle.None;
            // The text box is a child of editNode, so showing or moving editNode carries the box
            // with it.
            editNode.Dc.AddDuiControl(editBox);

            editBox.LostFocus += new EventHandler(editNode_LostFocus);

           
        }

        //编辑状态下的文本框失去焦点时发生
        void editNode_LostFocus(object sender, EventArgs e)
        {
        }

        //标签双击发生
        void label_MouseDoubleClick(object sender, DuiMouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }

        //当绑定数据发生时发生
        protected override void OnLoad(EventArgs e)
        {
        }

        protected override void OnMouseDoubleClick(DuiMouseEventArgs e)
        {
            // The node is added to the grid view's collection rather than this cell's, and this
            // runs again on every double-click.
            this.DataGridListView.Dc.AddDuiControl(editNode);
            editBox.Text = label.Text;
            editBox.SelectAll();
            // Only Left is copied from the label; editNode keeps its existing Top.
            editNode.Left = label.Left;
            editNode.Visible = true;
            editNode.Focus();

            // editBox is focused after editNode so that typing ends up in the text box.
            editBox.Focus();

            label.Visible = false;
        }
        protected override void OnValueChanged(EventArgs e)
        {
        }
    }
}
