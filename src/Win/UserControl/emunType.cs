using System;

namespace ZENLEREX.Win.UserControl
{
	/// <summary>
	/// 控件使用的枚举
	/// </summary>
	public class emunType
	{
		/// <summary>
		/// 按钮形状
		/// </summary>
		public enum BtnShape
		{
			長方形,
			Rectangle,
			Ellipse,
			Style1
		}

		/// <summary>
		/// 按钮风格
		/// </summary>
		public enum XPStyle
		{
			滑鼠移過時彩現,
			Default,
			Office2003
		}

		/// <summary>
		/// 输入框数据类型
		/// </summary>
		public enum TextDataType
		{
			String
		}

		/// <summary>
		/// 输入框操作状态
		/// </summary>
		public enum InputOperationState
		{
			Add
		}
	}
}
