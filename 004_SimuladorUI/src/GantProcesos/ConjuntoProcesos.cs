using System.Collections;
using System.Collections.Generic;

namespace Simulador.UI.GantProcesos {
	/// <summary>
	/// The rows that GantDeProcesos draws, enumerated in the order they were added.
	/// </summary>
	public class ConjuntoProcesos : IEnumerable<ProcesoEnGant> {

		private IList<KeyValuePair<int, ProcesoEnGant>> _procesos = new List<KeyValuePair<int, ProcesoEnGant>>();

		public int Count {
			get { return _procesos.Count; }
		}

		public void AgregarProceso(int id, ProcesoEnGant proceso) {
			_procesos.Add(new KeyValuePair<int, ProcesoEnGant>(id, proceso));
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
				foreach (int inicio in proceso.ObtenerInicioEjeciciones()) {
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
				foreach (int inicio in proceso.ObtenerInicioEjeciciones()) {
					if (inicio + proceso.ObtenerDuracionEjecucion(inicio) > ultimo) {
						ultimo = inicio + proceso.ObtenerDuracionEjecucion(inicio);
					}
				}
			}
			return ultimo;
		}

		public IEnumerator<ProcesoEnGant> GetEnumerator() {
			foreach (KeyValuePair<int, ProcesoEnGant> par in _procesos) {
				yield return par.Value;
			}
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
