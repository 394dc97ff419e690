namespace Zenvono.QG
{
	/// <summary>
	/// The running program: its main window, which the other forms hand their events to.
	/// </summary>
	public static class Program
	{
		public static frmMain mainForm;
	}
}
