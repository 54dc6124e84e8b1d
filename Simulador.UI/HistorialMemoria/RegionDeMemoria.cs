/*
 * Holds one memory region's number, start and end bounds, the name of its current process and the
 * names of the programs waiting for it.
 */
using System.Collections.Generic;

namespace Simulador.UI.HistorialMemoria {
	public class RegionDeMemoria {

		private int numeroDeRegion;

		private int comienzoRegion;
		public int ComienzoRegion {
			get { return comienzoRegion; }
			set { comienzoRegion = value; }
		}

		private int finRegion;
		public int FinRegion {
			get { return finRegion; }
			set { finRegion = value; }
		}

		public int NumeroDeRegion {
			get { return numeroDeRegion; }
			set { numeroDeRegion = value; }
		}

		/// <summary>
		/// Starts as an empty list, so names can be added without a null check; the setter can
		/// replace the whole list.
		/// </summary>
		private IList<string> _programasEnEspera = new List<string>();
		public IList<string> ProgramasEnEspera {
			get { return _programasEnEspera; }
			set { _programasEnEspera = value; }
		}

		private string _nombreProcesoActual;
		public string NombreProcesoActual {
			get { return _nombreProcesoActual; }
			set { _nombreProcesoActual = value; }
		}
	}
}
