/*
 * Holds the simulation's settings in one shared object: short- and long-term scheduling
 * algorithms, quantum length, context-switch time, memory management technique, total memory and
 * seven per-region sizes. Every member is a plain read/write property with no validation, so any
 * value, including zero or negative, is stored as given. GetInstancia creates the shared object on
 * first use. GenerarInstancia always replaces it with a fresh one whose ints are 0 and whose enums
 * hold their zero value.
 */
using SistemaOperativo;
using static SistemaOperativo.Memoria;
using static SistemaOperativo.PlanificadorLargoPlazo;
using static SistemaOperativo.PlanificadorCortoPlazo;

namespace Simulador.Model.Configuracion
{
    /// <summary>
    /// No constructor is declared, so new ConfiguracionGeneral() also works and yields an object
    /// separate from the shared one.
    /// </summary>
    public class ConfiguracionGeneral
    {

        #region ATRIBUTOS

        private AlgoritmosDePlanificacionCortoPlazo _algoritmoDeSchedulingCortoPlazo;
        private int _valorDelQuantum;
        private int _tiempoDeContextSwitching;
        private TecnicasDeAdministracionDeMemoria _tecnicaDeAdministracionDeMemoria;
        private AlgoritmosDeSchedulingLargoPlazo _algoritmoDeSchedulingLargoPlazo;
        private int _cantidadDeMemoriaDisponible;


        /// <summary>
        /// Seven fixed slots, one per region, each read and written independently. Nothing here
        /// checks them against CantidadDeMemoriaDisponible.
        /// </summary>
        private int _cantidadDeMemoriaRegion1;
        private int _cantidadDeMemoriaRegion2;
        private int _cantidadDeMemoriaRegion3;
        private int _cantidadDeMemoriaRegion4;
        private int _cantidadDeMemoriaRegion5;
        private int _cantidadDeMemoriaRegion6;
        private int _cantidadDeMemoriaRegion7;

        /// <summary>
        /// Callers that kept a reference from before a GenerarInstancia call still see the old
        /// settings.
        /// </summary>
        private static ConfiguracionGeneral _instancia;
        #endregion


        #region PROPIEDADES
        public AlgoritmosDePlanificacionCortoPlazo AlgoritmoDeSchedulingCortoPlazo
        {
            get { return _algoritmoDeSchedulingCortoPlazo; }
            set { _algoritmoDeSchedulingCortoPlazo = value; }
        }

        public int ValorDelQuantum
        {
            get { return _valorDelQuantum; }
            set { _valorDelQuantum = value; }
        }

        public int TiempoDeContextSwitching
        {
            get { return _tiempoDeContextSwitching; }
            set { _tiempoDeContextSwitching = value; }
        }

        public TecnicasDeAdministracionDeMemoria TecnicaDeAdministracionDeMemoria
        {
            get { return _tecnicaDeAdministracionDeMemoria; }
            set { _tecnicaDeAdministracionDeMemoria = value; }
        }

        public AlgoritmosDeSchedulingLargoPlazo AlgoritmoDeSchedulingLargoPlazo
        {
            get { return _algoritmoDeSchedulingLargoPlazo; }
            set { _algoritmoDeSchedulingLargoPlazo = value; }
        }

        public int CantidadDeMemoriaDisponible
        {
            get { return _cantidadDeMemoriaDisponible; }
            set { _cantidadDeMemoriaDisponible = value; }
        }

        public int CantidadDeMemoriaRegion1
        {
            get { return _cantidadDeMemoriaRegion1; }
            set { _cantidadDeMemoriaRegion1 = value; }
        }

        public int CantidadDeMemoriaRegion2
        {
            get { return _cantidadDeMemoriaRegion2; }
            set { _cantidadDeMemoriaRegion2 = value; }
        }

        public int CantidadDeMemoriaRegion3
        {
            get { return _cantidadDeMemoriaRegion3; }
            set { _cantidadDeMemoriaRegion3 = value; }
        }

        public int CantidadDeMemoriaRegion4
        {
            get { return _cantidadDeMemoriaRegion4; }
            set { _cantidadDeMemoriaRegion4 = value; }
        }

        public int CantidadDeMemoriaRegion5
        {
            get { return _cantidadDeMemoriaRegion5; }
            set { _cantidadDeMemoriaRegion5 = value; }
        }

        public int CantidadDeMemoriaRegion6
        {
            get { return _cantidadDeMemoriaRegion6; }
            set { _cantidadDeMemoriaRegion6 = value; }
        }

        public int CantidadDeMemoriaRegion7
        {
            get { return _cantidadDeMemoriaRegion7; }
            set { _cantidadDeMemoriaRegion7 = value; }
        }
        #endregion

        #region STATIC Instancia
        public static ConfiguracionGeneral GetInstancia()
        {
            if (_instancia == null)
            {
                GenerarInstancia();
            }
            return _instancia;
        }

        /// <summary>
        /// Unconditionally overwrites the shared instance and discards every earlier setting.
        /// GetInstancia calls it only when no instance exists yet.
        /// </summary>
        public static ConfiguracionGeneral GenerarInstancia()
        {
            _instancia = new ConfiguracionGeneral();
            return _instancia;
        }
        #endregion
    }
}
