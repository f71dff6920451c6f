/*
 * Wraps SQL Server Compact access for the business classes. Each call builds a new connection to
 * one fixed database file, runs a single query or command, and closes the connection; between
 * BeginTransaction and EndTransaction the calls share the transaction's open connection instead. A
 * SqlCeException is shown in a message box and swallowed. Callers then get null from the DataSet
 * and scalar methods and 0 from ExcuteSql. Other exception types pass through.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data;


namespace TelviLia.DataAccess
{
	
	/// <summary>
	/// HelperDB
	/// </summary>
	internal class HelperDB
	{
		private SqlCeTransaction _transaction;

		#region Methods

		/// <summary>
		/// Opens a connection and a transaction on it, which ExcuteSql and ExcuteScaleID then use
		/// </summary>
		public void BeginTransaction()
		{
			SqlCeConnection con = this.GetConnection();
			con.Open();
			_transaction = con.BeginTransaction();
		}

		/// <summary>
		/// Commits or rolls back the transaction and closes its connection
		/// </summary>
		/// <param name="commit"></param>
		public void EndTransaction(bool commit)
		{
			SqlCeConnection con = _transaction.Connection;
			try
			{
				if (commit)
				{
					_transaction.Commit();
				}
				else
				{
					_transaction.Rollback();
				}
			}
			finally
			{
				_transaction = null;
				con.Close();
			}
		}

		/// <summary>
		/// Get a SqlCeConnection
		/// </summary>
		/// <returns></returns>
		public SqlCeConnection GetConnection()
		{
			// Returns the connection unopened; each caller opens it or lets the data adapter open
			// it.
			string connectionString = "Data Source=\\Program Files\\HardwareDistributor.sdf";
			return new SqlCeConnection(connectionString);
		}

		/// <summary>
		/// Get a DataSet
		/// </summary>
		/// <param name="Sql"></param>
		/// <param name="tablename"></param>
		/// <returns>DataSet</returns>
		public DataSet GetDataSet(string Sql,string tablename)
		{
			SqlCeConnection con = this.GetConnection();
			SqlCeCommand com = new SqlCeCommand(Sql, con);
			SqlCeDataAdapter dap = new SqlCeDataAdapter(com);
			DataSet ds = new DataSet();
			try
			{
				// Fill opens the closed connection itself and closes it again. The rows land in a
				// table named tablename.
				dap.Fill(ds,tablename);
				return ds;
			}
			catch(SqlCeException e)
			{
				// Closes the connection only if it is still open after the failed fill.
				if (con.State!=ConnectionState.Closed)
				{
					con.Close();
				}
				MessageBox.Show(e.Message);
				return null;
			}			
		}

		/// <summary>
		/// Get a DataSet by SqlCeParameter
		/// </summary>
		/// <param name="Sql"></param>
		/// <param name="tablename"></param>
		/// <param name="paras"></param>
		/// <returns>DataSet</returns>
		public DataSet GetDataSet(string Sql,string tablename, params SqlCeParameter[] paras)
		{
			SqlCeConnection con = this.GetConnection();
			SqlCeCommand com = new SqlCeCommand(Sql, con);
			// The parameters are attached to this command only, so callers create new
			// SqlCeParameter objects for each call.
			foreach(SqlCeParameter para in paras)
			{
				com.Parameters.Add(para);
			}
			SqlCeDataAdapter dap = new SqlCeDataAdapter(com);
			DataSet ds = new DataSet();
			try
			{
				dap.Fill(ds,tablename);
				return ds;
			}
			catch(SqlCeException e)
			{
				if (con.State!=ConnectionState.Closed)
				{
					con.Close();
				}
				MessageBox.Show(e.Message);
				return null;
			}			
		}
		
		/// <summary>
		/// Excute Sql
		/// </summary>
		/// <param name="Sql"></param>
		/// <param name="paras"></param>
		/// <returns>int</returns>
		public int ExcuteSql(string Sql, SqlCeParameter[] paras)
		{
			int eff = 0;
			SqlCeConnection con = _transaction != null ? _transaction.Connection : this.GetConnection();
			SqlCeCommand com = new SqlCeCommand(Sql,con);
			com.Transaction = _transaction;
			foreach(SqlCeParameter para in paras)
			{
				com.Parameters.Add(para);
			}
			try
			{
				if (_transaction == null)
				{
					con.Open();
				}
				// Returns the affected-row count. After an error it stays 0, the same value as a
				// statement that matched no rows.
				eff = com.ExecuteNonQuery();				
			}
			catch(SqlCeException e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				// Runs on both success and failure, so no connection stays open; a transaction's
				// connection stays open until EndTransaction.
				if (_transaction == null)
				{
					con.Close();
				}
			}
			return eff;
		}

		/// <summary>
		/// Exceute Scale
		/// </summary>
		/// <param name="Sql"></param>
		/// <param name="paras"></param>
		/// <returns>Object</returns>
		public object ExcuteScale(string Sql, params SqlCeParameter[] paras) 
		{
			object result=null;
			SqlCeConnection con = this.GetConnection();
			SqlCeCommand com = new SqlCeCommand(Sql,con);
			// A null array is skipped, so a query with no parameters can pass null.
			if(paras!=null)
			{
				foreach(SqlCeParameter para in paras)
				{
					com.Parameters.Add(para);
				}	
			}
			try
			{
				con.Open();
				// ExecuteScalar yields the first column of the first row.
				result = com.ExecuteScalar();
			}
			catch(SqlCeException e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				con.Close();
			}
			return result;
		}

		/// <summary>
		/// Execute Insert return @@IDENTITY
		/// </summary>
		/// <param name="Sql">two string :the insert sql and the @@IDENTITY select</param>
		/// <param name="paras"></param>
		/// <returns>Object</returns>
		public object ExcuteScaleID(string [] Sql, params SqlCeParameter[] paras) 
		{
			// Sql must hold at least two strings: the statement at index 0 and the identity query
			// at index 1.
			object result=null;
			SqlCeConnection con = _transaction != null ? _transaction.Connection : GetConnection();
			SqlCeCommand com = new SqlCeCommand();
			com.Connection = con;
			com.Transaction = _transaction;
			if(paras!=null)
			{
				foreach(SqlCeParameter para in paras)
				{
					com.Parameters.Add(para);
				}	
			}
			try
			{
				if (_transaction == null)
				{
					con.Open();
				}
				// SQL Server Compact runs one statement per command, so the two parts are executed
				// separately on the same open connection. @@IDENTITY is scoped to that connection,
				// so the connection must stay open between the two.
				com.CommandText = Sql[0];
				com.ExecuteNonQuery();
				com.CommandText = Sql[1];
				result = com.ExecuteScalar();
				
			}
			catch(SqlCeException e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				if (_transaction == null)
				{
					con.Close();
				}
			}
			return result;
		}
		#endregion
	}
}
