/*
 * Static fields shared across the application: the message box caption, whether closing the login
 * window asks to quit, and the data sets kept for a request that waits on a new login.
 */
using System;
using System.Data;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 全局变量
	/// </summary>
	public class StaticVariable
	{
		// 消息框标题
		public static string MessageBoxTitle = "新世纪/ERP.net-系统管理";
		// 关闭登陆窗体时是否询问退出程序
		public static bool LoginApplicationExit = false;
		// 重新登陆时待执行的请求及其结果
		public static DataSet sinDataSet = null;
		public static DataSet soutDataSet = null;
		public static bool bReturnValue = false;

		/// <summary>
		/// 界面状态
		/// </summary>
		public enum enumView
		{
			View
		}
	}
}
