/*
 * Accumulates system-wide averages of waiting, response and turnaround time over finished
 * processes, without keeping the individual values. Each AsimilarIndicadorDeProceso call folds in
 * one IndicadoresProceso and recomputes throughput from the new average turnaround.
 */
namespace Simulador.Model.Indicadores
{
    public class IndicadoresSistema
    {
        #region ATRIBUTOS

        private float _tiempoTurnAroundPromedio;
        private float _tiempoEsperaPromedio;
        private float _tiempoRespuestaPromedio;
        private float _trabajosFinalizadosCada1000ut;

        /// <summary>
        /// Number of processes folded in so far; it weights the stored averages when the next one
        /// arrives.
        /// </summary>
        private int _cantidadDeDatosIngresados;

        private static IndicadoresSistema _instancia;

        #endregion


        #region CONSTRUCTORES

        public IndicadoresSistema()
        {
            _cantidadDeDatosIngresados = 0;
            _tiempoEsperaPromedio = 0f;
            _tiempoRespuestaPromedio = 0f;
            _tiempoTurnAroundPromedio = 0f;
            _trabajosFinalizadosCada1000ut = 0f;
        }

        #endregion


        #region PROPIEDADES

        public float TiempoTurnAroundPromedio
        {
            get { return _tiempoTurnAroundPromedio; }
            set { _tiempoTurnAroundPromedio = value; }
        }

        public float TiempoEsperaPromedio
        {
            get { return _tiempoEsperaPromedio; }
            set { _tiempoEsperaPromedio = value; }
        }

        public float TiempoRespuestaPromedio
        {
            get { return _tiempoRespuestaPromedio; }
            set { _tiempoRespuestaPromedio = value; }
        }

        public float TrabajosFinalizadosCada1000ut
        {
            get { return _trabajosFinalizadosCada1000ut; }
            set { _trabajosFinalizadosCada1000ut = value; }
        }

        #endregion


        #region METODOS

        /// <summary>
        /// Recovers each old sum as average times count, adds the new value and divides by count
        /// plus one. With an average turnaround of 10 over 2 processes and a new 16, the result is
        /// (10*2+16)/3 = 12. Throughput is then 1000/12, truncated to 83 by the int cast. The
        /// waiting average uses TiempoEsperaTotal, not the ready-queue wait.
        /// </summary>
        public void AsimilarIndicadorDeProceso(IndicadoresProceso proceso)
        {
            int totalDeDatos;

            totalDeDatos = _cantidadDeDatosIngresados + 1;

            _tiempoEsperaPromedio = (_tiempoEsperaPromedio * _cantidadDeDatosIngresados + proceso.TiempoEsperaTotal) / totalDeDatos;
            _tiempoRespuestaPromedio = (_tiempoRespuestaPromedio * _cantidadDeDatosIngresados + proceso.TiempoRespuesta) / totalDeDatos;
            _tiempoTurnAroundPromedio = (_tiempoTurnAroundPromedio * _cantidadDeDatosIngresados + proceso.TiempoTurnAround) / totalDeDatos;
            _trabajosFinalizadosCada1000ut = (int)(1000 / _tiempoTurnAroundPromedio);
            _cantidadDeDatosIngresados = totalDeDatos;
        }

        #endregion

        /// <summary>
        /// Creates the shared instance lazily. The public constructor still allows separate,
        /// independent accumulators.
        /// </summary>
        public static IndicadoresSistema GetInstancia()
        {
            if (_instancia == null)
            {
                _instancia = new IndicadoresSistema();
            }
            return _instancia;
        }
    }
}
