/*
 * Entry point that runs the main window with visual styles and shows any exception escaping the
 * message loop in a "Fehler" message box.
 */
using System;
using System.Windows.Forms;

namespace Galdanor.Puzzle.PicturePuzzle
	{
	static class Program
		{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main ()
			{
			try
				{
				Application.EnableVisualStyles ();
				Application.SetCompatibleTextRenderingDefault (false);
				Application.Run (new MainWindow ());
				}
			catch (Exception ex)
				{
				MessageBox.Show (ex.Message, "Fehler");
				}
			}
		}
	}
