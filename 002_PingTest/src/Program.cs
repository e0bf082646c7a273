/*
 * Entry point: runs CMainForm's message loop on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace PingTest
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new CMainForm());
		}
	}
}
