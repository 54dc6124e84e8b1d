using System.Collections.Generic;

namespace Simulador.UI.GantProcesos {
	/// <summary>
	/// One row of the Gantt chart: the name of a process and its executions, each a start and a
	/// duration, kept ordered by start.
	/// </summary>
	public class ProcesoEnGant {

		private IDictionary<int, int> _ejecuciones = new SortedDictionary<int, int>();

		private string _nombre;
		public string Nombre {
			get { return _nombre; }
			set { _nombre = value; }
		}

		public ProcesoEnGant(string nombre) {
			_nombre = nombre;
		}

		/// <summary>
		/// An execution with the start of an earlier one replaces it.
		/// </summary>
		public void AgregarEjecucion(int inicio, int duracion) {
			_ejecuciones[inicio] = duracion;
		}

		public ICollection<int> ObtenerInicioEjecuciones() {
			return _ejecuciones.Keys;
		}

		public int ObtenerDuracionEjecucion(int inicio) {
			return _ejecuciones[inicio];
		}
	}
}
