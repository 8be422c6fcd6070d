using System;
using System.Data;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 请求结果集
	/// </summary>
	public class AccessDataSet
	{
		/// <summary>
		/// 创建请求结果集，命令名即结果集名
		/// </summary>
		public DataSet CreatInDataSet(string sCommand)
		{
			return new DataSet(sCommand);
		}
	}
}
