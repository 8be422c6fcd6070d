/*
 * Passes a message straight to MessageBox.Show and returns the button the user chose.
 */
using System;
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 消息窗口
	/// </summary>
	public class MessageWindow
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}
	}
}
