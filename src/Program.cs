using System;
using System.Windows.Forms;

namespace E_Bible
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new mpsAbrahaminzinna());
		}
	}
}
