using System;
using System.Runtime.InteropServices;

namespace ControlSystem
{
	/// <summary>
	/// Writes to the PC parallel port through the inpout32.dll driver.
	/// </summary>
	public class PortAccess
	{
		/// <summary>
		/// Writes the byte value to the I/O port at address.
		/// </summary>
		[DllImport("inpout32.dll", EntryPoint = "Out32")]
		public static extern void Output(int address, int value);
	}
}
