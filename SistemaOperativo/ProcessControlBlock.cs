/*
 * Holds the per-process record the schedulers work from, plus RangoDeEjecucion, a start/end
 * timestamp pair with its duration. Estado decides membership in the ready queue. Prioridad and
 * Timestamp order the priority and FCFS choices, TiempoFaltante with the processor-use stamps
 * drives shortest-remaining-time, and MemoriaUtilizada is matched against region sizes. Every
 * member is a plain field with get/set.
 */
namespace SistemaOperativo
{
    public class RangoDeEjecucion
    {
        private int _timestampInicioEjecucion;
        private int _timestampFinalEjecucion;

        public int TimestampInicioEjecucion
        {
            get { return _timestampInicioEjecucion; }
            set { _timestampInicioEjecucion = value; }
        }

        public int TimestampFinalEjecucion
        {
            get { return _timestampFinalEjecucion; }
            set { _timestampFinalEjecucion = value; }
        }

        public int ObtenerDuracion()
        {
            // Example: start 4 and end 9 give 5. Nothing stops a negative result if end comes
            // before start.
            return _timestampFinalEjecucion - _timestampInicioEjecucion;
        }

        public RangoDeEjecucion(int timestampComienzoEjecucion, int timestampFinEjecucion)
        {
            _timestampInicioEjecucion = timestampComienzoEjecucion;
            _timestampFinalEjecucion = timestampFinEjecucion;
        }
    }

    public class ProcessControlBlock
    {
        private EstadosDeProceso _estado;
        /// <summary>
        /// Null by default. The MFT PrioridadDeUsuario algorithm reads Usuario.Prioridad, so this
        /// must be set before that algorithm runs.
        /// </summary>
        private Usuario _usuario;
        /// <summary>
        /// Read in both directions: a higher number wins in PlanificacionPrioridadesSinDesalojo, a
        /// lower one in PlanificacionPrioridadesConDesalojo.
        /// </summary>
        private int _prioridad;
        /// <summary>
        /// A smaller value means earlier. It breaks ties between equal priorities and picks across
        /// queues in MFT FCFS.
        /// </summary>
        private int _timestamp; // Esto te lo da el SO al llegar el proceso
        private int _pid;
        private int _programCounter;
        private int _direccionPila;
        private int _direccionCodigo;
        private int _direccionDatos;
        private int _timestampDeFinalizacion; // Cuando el proceso finaliza
        /// <summary>
        /// For the running process, SJF subtracts TimestampFinUsoProcesador minus
        /// TimestampComienzoUsoProcesador from this value before comparing.
        /// </summary>
        private int _tiempoFaltante; // Tiempo que le falta al proceso
        /// <summary>
        /// A region fits when its Tamanyo is at least this value, and the difference is the
        /// region's internal fragmentation.
        /// </summary>
        private int _memoriaUtilizada; // De cuánta memoria dispongo para el PCB
        private int _timestampComienzoUsoProcesador; // Timestamp de cuando arrancas a usar el procesador
        private int _timestampFinUsoProcesador;
        private int _timestampComienzoEspera; // Timestamp de cuando empiezas a esperar por una IO
        private int _timestampFinEspera; // Timestamp de cuando terminas de esperar
        private int _timestampComienzoEsperaEnListos;
        private int _timestampFinEsperaEnListos;

        public EstadosDeProceso Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        public Usuario Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        public int Prioridad
        {
            get { return _prioridad; }
            set { _prioridad = value; }
        }

        public int Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public int PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public int ProgramCounter
        {
            get { return _programCounter; }
            set { _programCounter = value; }
        }

        public int DireccionPila
        {
            get { return _direccionPila; }
            set { _direccionPila = value; }
        }

        public int DireccionCodigo
        {
            get { return _direccionCodigo; }
            set { _direccionCodigo = value; }
        }

        public int DireccionDatos
        {
            get { return _direccionDatos; }
            set { _direccionDatos = value; }
        }

        public int TimestampDeFinalizacion
        {
            get { return _timestampDeFinalizacion; }
            set { _timestampDeFinalizacion = value; }
        }

        public int TiempoFaltante
        {
            get { return _tiempoFaltante; }
            set { _tiempoFaltante = value; }
        }

        public int MemoriaUtilizada
        {
            get { return _memoriaUtilizada; }
            set { _memoriaUtilizada = value; }
        }

        public int TimestampComienzoUsoProcesador
        {
            get { return _timestampComienzoUsoProcesador; }
            set { _timestampComienzoUsoProcesador = value; }
        }

        public int TimestampFinUsoProcesador
        {
            get { return _timestampFinUsoProcesador; }
            set { _timestampFinUsoProcesador = value; }
        }

        public int TimestampComienzoEspera
        {
            get { return _timestampComienzoEspera; }
            set { _timestampComienzoEspera = value; }
        }

        public int TimestampFinEspera
        {
            get { return _timestampFinEspera; }
            set { _timestampFinEspera = value; }
        }

        public int TimestampComienzoEsperaEnListos
        {
            get { return _timestampComienzoEsperaEnListos; }
            set { _timestampComienzoEsperaEnListos = value; }
        }

        public int TimestampFinEsperaEnListos
        {
            get { return _timestampFinEsperaEnListos; }
            set { _timestampFinEsperaEnListos = value; }
        }

        /// <summary>
        /// In MFT this holds a region number, in MVT a start address, as the name says; it is set
        /// when the process gets memory.
        /// </summary>
        private int _numeroRegionODireccionInicio;

        public int NumeroRegionODireccionInicio
        {
            get { return _numeroRegionODireccionInicio; }
            set { _numeroRegionODireccionInicio = value; }
        }

        /// <summary>
        /// Values start at 1, so a fresh PCB's Estado is 0, which is none of them. The process
        /// joins the ready queue only once Estado is set to Listo.
        /// </summary>
        public enum EstadosDeProceso { Nuevo = 1, Listo = 2, Ejecutando = 3, Terminado = 4 };
    }
}
