using System;
using System.Collections;
using System.Collections.Generic;

namespace Simulador.UI.GantProcesos {
	/// <summary>
	/// The rows that GantDeProcesos draws, enumerated in the order they were added.
	/// </summary>
	public class ConjuntoProcesos : IEnumerable<ProcesoEnGant> {

		private IList<ProcesoEnGant> _procesos = new List<ProcesoEnGant>();

		public int Count {
			get { return _procesos.Count; }
		}

		/// <summary>
		/// Rows are drawn in the order added; the id is not needed for that.
		/// </summary>
		public void AgregarProceso(int id, ProcesoEnGant proceso) {
			_procesos.Add(proceso);
		}

		public void BorrarProcesos() {
			_procesos.Clear();
		}

		/// <summary>
		/// Start of the earliest execution of all rows, or 0 when there is none.
		/// </summary>
		public int ObtenerPrimerMomentoDeEjecucion() {
			int primero = int.MaxValue;
			foreach (ProcesoEnGant proceso in this) {
				foreach (int inicio in proceso.ObtenerInicioEjecuciones()) {
					if (inicio < primero) {
						primero = inicio;
					}
				}
			}
			return primero == int.MaxValue ? 0 : primero;
		}

		/// <summary>
		/// End of the latest execution of all rows, or 0 when there is none.
		/// </summary>
		public int ObtenerUltimoMomentoDeEjecucion() {
			int ultimo = 0;
			foreach (ProcesoEnGant proceso in this) {
				foreach (int inicio in proceso.ObtenerInicioEjecuciones()) {
					ultimo = Math.Max(ultimo, inicio + proceso.ObtenerDuracionEjecucion(inicio));
				}
			}
			return ultimo;
		}

		public IEnumerator<ProcesoEnGant> GetEnumerator() {
			return _procesos.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
