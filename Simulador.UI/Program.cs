using System;
using System.Windows.Forms;

namespace Simulador.UI {
	/// <summary>
	/// Punto de entrada al programa
	/// </summary>
	static class Program {
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			// Must run before any window is created; false selects GDI text rendering for the
			// controls.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
