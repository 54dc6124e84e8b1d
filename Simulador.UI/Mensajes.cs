using System;
using System.Windows.Forms;

namespace Simulador.UI {
	/// <summary>
	/// Message boxes shown by the main window.
	/// </summary>
	static class Mensajes {
		/// <summary>
		/// Shows an error box owned by the form, with the message of every exception in the chain,
		/// outermost first, since load errors carry the path and the cause in inner exceptions.
		/// </summary>
		public static void MostrarMensajeDeError(IWin32Window owner, Exception excepcion) {
			string mensaje = "";
			for (Exception e = excepcion; e != null; e = e.InnerException) {
				mensaje += e.Message + Environment.NewLine;
			}
			MessageBox.Show(owner, mensaje, "Simulador", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
