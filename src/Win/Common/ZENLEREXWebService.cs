using System;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// Web服务连接设置
	/// </summary>
	public class ZENLEREXWebService
	{
		// 连接方式：1 仿真WebService，其它 SOAP
		public static int ConnectType = 0;
	}
}
