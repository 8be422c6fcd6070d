/*
 * Loads an icon from a resource embedded in the given type's assembly, and gives null when no such
 * resource exists.
 */
using System;
using System.Drawing;
using System.IO;

namespace ZENLEREX.Win.Common
{
	/// <summary>
	/// 公共函数
	/// </summary>
	public class CommonFunction
	{
		/// <summary>
		/// 读取类型所在程序集中的图标资源
		/// </summary>
		public static Icon LoadIcon(Type type, string sName)
		{
			// The name must be the full manifest name, and it is case-sensitive.
			// GetManifestResourceStream returns null when nothing matches.
			Stream stream = type.Assembly.GetManifestResourceStream(sName);
			return stream == null ? null : new Icon(stream);
		}
	}
}
