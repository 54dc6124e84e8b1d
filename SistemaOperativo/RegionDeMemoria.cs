/*
 * Models one memory region: its size, the process occupying it (null means free) and a waiting
 * queue that MFT long-term scheduling searches.
 */
using System.Collections.Generic;

namespace SistemaOperativo
{
    public class RegionDeMemoria
    {
        private int _tamanyo;
        private Proceso _procesoAsignado;
        private IList<Proceso> _procesosEnEspera = new List<Proceso>();

        public int Tamanyo
        {
            get { return _tamanyo; }
            set { _tamanyo = value; }
        }

        public RegionDeMemoria(int tamanyo)
        {
            _tamanyo = tamanyo;
        }

        public Proceso ProcesoAsignado
        {
            get { return _procesoAsignado; }
            set { _procesoAsignado = value; }
        }

        public IList<Proceso> ProcesosEnEspera
        {
            get { return _procesosEnEspera; }
            set { _procesosEnEspera = value; }
        }

        /// <summary>
        /// Obtiene la fragmentacion interna de la region.
        /// </summary>
        /// <returns>Un entero con la fragmentacion.</returns>
        public int ObtenerFragmentacionInterna()
        {
            // Example: size 10 holding a process that uses 7 gives 3. A free region counts its
            // full size.
            if (_procesoAsignado != null)
            {
                return _tamanyo - _procesoAsignado.PCB.MemoriaUtilizada;

            }
            return _tamanyo;
        }

    }
}
