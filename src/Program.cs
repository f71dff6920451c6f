using System.Windows.Forms;

namespace TelviLia
{
	internal static class Program
	{
		/// <summary>
		/// Opens the Picking form for the order whose id is the first argument.
		/// </summary>
		[System.STAThread]
		static void Main(string[] args)
		{
			Application.Run(new UI.Picking(int.Parse(args[0])));
		}
	}
}
