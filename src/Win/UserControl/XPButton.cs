/*
 * A Button that stores designer shape, style and state settings. Before each paint, it drops an
 * ImageIndex that lies beyond its ImageList.
 */
using System;
using System.Windows.Forms;

namespace ZENLEREX.Win.UserControl
{
	/// <summary>
	/// XP风格按钮
	/// </summary>
	public class XPButton : Button
	{
		// 设计器设置的属性
		public emunType.BtnShape BtnShape { get; set; }
		public emunType.XPStyle BtnStyle { get; set; }
		public ZENLEREX.Win.Common.StaticVariable.enumView OperationState { get; set; }
		public bool StateAdd { get; set; }
		public bool StateBrowse { get; set; }
		public bool StateUpdate { get; set; }

		/// <summary>
		/// Resetting to -1 changes the property permanently, so the old index stays lost even after
		/// images are added to the list.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// 图像序号超出图像列表时不画图像
			if (this.ImageList != null && this.ImageIndex >= this.ImageList.Images.Count)
				this.ImageIndex = -1;
			base.OnPaint(e);
		}
	}
}
