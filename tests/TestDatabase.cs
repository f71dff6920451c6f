using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelviLia.Tests
{
	/// <summary>
	/// Makes HardwareDistributor.sdf fresh from the shipped schema in the folder the program opens
	/// it from, reads it back, and closes the message boxes that the program shows.
	/// </summary>
	internal static class TestDatabase
	{
		public static void Fresh()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			File.Delete("HardwareDistributor.sdf");
			using (var con = new SqliteConnection("Data Source=HardwareDistributor.sdf"))
			using (var com = new SqliteCommand(File.ReadAllText("HardwareDistributor.sql"), con))
			{
				con.Open();
				com.ExecuteNonQuery();
			}
		}

		public static string Query(string sql)
		{
			using (var con = new SqliteConnection("Data Source=HardwareDistributor.sdf"))
			using (var com = new SqliteCommand(sql, con))
			{
				con.Open();
				return Convert.ToString(com.ExecuteScalar());
			}
		}

		/// <summary>
		/// Runs the action and closes each message box it shows; returns their texts.
		/// </summary>
		public static string[] MessagesOf(Action action)
		{
			var texts = new System.Collections.Generic.List<string>();
			var timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
				{
					texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.Close();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return texts.ToArray();
		}
	}
}
