using SistemaOperativo;

namespace Simulador.Model.Indicadores
{
    /// <summary>
    /// TIEMPO TOTAL: Representa el tiempo que trcurrio desde que el proceso fue creado hasta que termino de ejecutarse
    /// TIEMPO DE ESPERA: Representa el tiempo en el que el proceso estubo en estado listo por lo que espero para obtener el uso del proceso
    ///                   Tiempo que el proceso espero excluyendo los tiempos de context switch entre cada estado listo - corriendo -> tiempo de espera
    /// TIEMPO DE RESPUESTA: Representa el tiempo en el que el proceso paso de estado listo a estado corriendo
    /// </summary>
    public class IndicadoresProceso
    {

        #region ATRIBUTOS

        /// <summary>
        /// Only data is held here; nothing in this class computes or checks these values.
        /// </summary>
        int _pid;
        int _tiempoTurnAround;
        int _tiempoEsperaEnColaDeListos;
        int _tiempoEsperaTotal;
        int _tiempoRespuesta;
        int _tiempoUsoProcesador;
        int _tiempoUsoES;
        int _tiempoUsoProcesadorYES;
        int _tiempoTotalEnMemoria;
        /// <summary>
        /// Stores the number of a memory region under MFT, or its start address under MVT.
        /// </summary>
        int _numeroRegionDirInicio;



        #endregion


        #region PROPIEDADES

        public int Pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public int TiempoTurnAround
        {
            get { return _tiempoTurnAround; }
            set { _tiempoTurnAround = value; }
        }

        public int TiempoEsperaEnColaDeListos
        {
            get { return _tiempoEsperaEnColaDeListos; }
            set { _tiempoEsperaEnColaDeListos = value; }
        }

        public int TiempoEsperaTotal
        {
            get { return _tiempoEsperaTotal; }
            set { _tiempoEsperaTotal = value; }
        }

        public int TiempoRespuesta
        {
            get { return _tiempoRespuesta; }
            set { _tiempoRespuesta = value; }
        }

        public int TiempoUsoProcesador
        {
            get { return _tiempoUsoProcesador; }
            set { _tiempoUsoProcesador = value; }
        }

        public int TiempoUsoES
        {
            get { return _tiempoUsoES; }
            set { _tiempoUsoES = value; }
        }

        public int TiempoUsoProcesadorYES
        {
            get { return _tiempoUsoProcesadorYES; }
            set { _tiempoUsoProcesadorYES = value; }
        }

        public int TiempoTotalEnMemoria
        {
            get { return _tiempoTotalEnMemoria; }
            set { _tiempoTotalEnMemoria = value; }
        }

        public int NumeroRegionDirInicio
        {
            get { return _numeroRegionDirInicio; }
            set { _numeroRegionDirInicio = value; }
        }

        #endregion
    }
}
