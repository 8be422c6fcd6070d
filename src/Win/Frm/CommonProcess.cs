/*
 * Walks a form's control tree recursively for two jobs: DataValidity warns about the first empty
 * required MyInputText and focuses it, and GetData gathers returning inputs into one data row.
 * Recursion goes only into controls that are not MyInputText, so an input's own inner text box is
 * never visited.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Frm
{
	/// <summary>
	/// 窗体公共处理：数据检查与取数
	/// </summary>
	public class CommonProcess
	{
		/// <summary>
		/// 检查不允许为空的输入框，为空时提示其名称并返回false
		/// </summary>
		public bool DataValidity(Control form)
		{
			foreach (Control control in form.Controls)
			{
				MyInputText input = control as MyInputText;
				// Text is trimmed first, so an input holding only spaces counts as empty.
				if (input != null && input.NotAllowEmpty && input.Text.Trim() == string.Empty)
				{
					MessageWindow.Show(input.ErrorMessageName + "不能为空！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					input.Focus();
					return false;
				}
				// A false from a nested container ends the whole check, so only the first empty
				// field in control order is reported.
				if (input == null && !DataValidity(control))
					return false;
			}
			return true;
		}

		/// <summary>
		/// 取得窗体上返回数据的输入框，放入名为sTableName的表的一行中
		/// </summary>
		public DataSet GetData(Control form, string sTableName)
		{
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add(sTableName);
			DataRow dr = dt.NewRow();
			// The row is added before any column exists. Each column added later gives it DBNull
			// until AddData fills that column.
			dt.Rows.Add(dr);
			AddData(form, dr);
			return ds;
		}

		private void AddData(Control form, DataRow dr)
		{
			foreach (Control control in form.Controls)
			{
				MyInputText input = control as MyInputText;
				if (input == null)
					AddData(control, dr);
				else if (input.ReturnData && input.FieldName != null && input.FieldName != string.Empty)
				{
					// Two returning inputs with the same FieldName make Columns.Add throw
					// DuplicateNameException. An input with empty text still gets its column,
					// holding an empty string.
					dr.Table.Columns.Add(input.FieldName);
					dr[input.FieldName] = input.Text;
				}
			}
		}
	}
}
