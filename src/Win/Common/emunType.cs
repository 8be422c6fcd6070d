using System;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 公共枚举
	/// </summary>
	public class emunType
	{
		/// <summary>
		/// 查询连接
		/// </summary>
		public enum QueryConnection
		{
			BR
		}
	}
}
