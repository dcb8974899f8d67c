/*
 * Runs SQL text against an Excel workbook through one lazily created OLE DB connection and returns
 * a data reader, with failures showing only as a null reader.
 */
using System;
using System.Data.OleDb;


namespace SQLHelper
{
	/// <summary>
    /// SqlOpe 的摘要说明。
	/// </summary>

	public class SqlOpe : IDisposable
	{
		private System.Data.OleDb.OleDbConnection myConnection=null;

		private void Open()
		{
			if(myConnection==null)
				myConnection=new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\from.xls;Extended Properties=Excel 8.0;");
			if(myConnection.State== System.Data.ConnectionState.Closed)
			{
				try
				{
					myConnection.Open();
					
				}
				catch(Exception)
				{
					// An open failure is swallowed, so the later ExecuteReader fails and RunSQL
					// yields null.
					return;
				}
			}
		}
		/// <summary> 
		/// 关闭数据库
		/// </summary>

		public void Close()
		{
			if(myConnection !=null)
			{
				if(myConnection.State== System.Data.ConnectionState.Open)
				{
					myConnection.Close();
				}
			}
		}
		/// <summary>
		/// 释放连接
		/// </summary>

		public void Dispose()
		{
			if(myConnection !=null)
			{
				myConnection.Dispose();
				// Nulling lets a later Open build a fresh connection.
				myConnection=null;
			}
		}
		

		/// <summary>
		/// 执行返回datareader的sql语句
		/// </summary>
		/// <param name="cmdText"> sql 语句 </param>
		/// <param name="dataReader"> datareader </param>
		
		public void RunSQL(string cmdText,out System.Data.OleDb.OleDbDataReader dataReader)
		{
            Open();
            
			
			System.Data.OleDb.OleDbCommand sqlcmd=new System.Data.OleDb.OleDbCommand(cmdText,myConnection);
			try
			{
				// The reader reads through this connection, so finish reading before calling Close
				// or Dispose.
				dataReader=sqlcmd.ExecuteReader();
			}
			catch(Exception)
			{
				dataReader=null;
			}
		}
    }
}
