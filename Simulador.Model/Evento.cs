using SistemaOperativo;

namespace Simulador.Model
{
    /// <summary>
    ///  Clase que va a representar los eventos que ocurren en el sistema operativo a lo largo de la simulacion
    ///  Los eventos que pueden ocurrir en el sistema operativo son:
    ///  Arribo de un proceso(ArriboDeProceso)
    ///  Finalizacion de un proceso(FinalizacionDeProceso)
    ///  Comienzo de Context switch (ComienzoDeContextSwitch)
    ///  Finalizacion de Context switch (FinalizacionDeContextSwitch)
    ///  Finalizacion de quantum (FinalizacionDeQuantum)
    /// </summary>
    public class Evento
    {
        // TIPOS
        public enum TiposDeEvento
        {
            /// <summary>
            /// The numeric values matter because ObtenerID returns them as the event id.
            /// </summary>
            ArriboDeProceso = 00,
            FinalizacionDeProceso = 01,
            ComienzoDeContextSwitch = 02,
            FinalizacionDeContextSwitch = 03,
            FinalizacionDeQuantum = 04
        };

        // ATRIBUTOS

        TiposDeEvento _tipoDeEvento;
        int _id;
        int _tiempoDeOcurrencia;
        Usuario _usuario;
        Proceso _proceso;
        /// <summary>
        /// PrioridadUsuario is not set by the constructor, so it stays 0 until it is assigned.
        /// </summary>
        int _prioridadProceso;
        int _prioridadUsuario;
        int _fragmentacionMemoria;

        // CONTRUCTORES

        public Evento(TiposDeEvento tipoDeEvento, int idDeEvento, int tiempoDeOcurrencia, Usuario usuario, Proceso proceso, int prioridadProceso, int fragmentacionEnMemoria)
        {
            // The id is stored as given and is not checked against the event type.
            _id = idDeEvento;
            _prioridadProceso = prioridadProceso;
            _proceso = proceso;
            _tiempoDeOcurrencia = tiempoDeOcurrencia;
            _tipoDeEvento = tipoDeEvento;
            _usuario = usuario;
            _fragmentacionMemoria = fragmentacionEnMemoria;
        }

        // PROPIEDADES

        public TiposDeEvento TipoDeEvento
        {
            get { return _tipoDeEvento; }
            set { _tipoDeEvento = value; }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int TiempoDeOcurrencia
        {
            get { return _tiempoDeOcurrencia; }
            set { _tiempoDeOcurrencia = value; }
        }

        public Usuario Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        public Proceso Proceso
        {
            get { return _proceso; }
            set { _proceso = value; }
        }

        public int PrioridadProceso
        {
            get { return _prioridadProceso; }
            set { _prioridadProceso = value; }
        }

        public int PrioridadUsuario
        {
            get { return _prioridadUsuario; }
            set { _prioridadUsuario = value; }
        }

        public int FragmentacionMemoria
        {
            get { return _fragmentacionMemoria; }
            set { _fragmentacionMemoria = value; }
        }



        // METODOS
        public static int ObtenerID(TiposDeEvento tipoDeEvento)
        {
            // Returns the enum's underlying number, from 0 for ArriboDeProceso to 4 for
            // FinalizacionDeQuantum.
            return (int)tipoDeEvento;
        }
    }


}
