using System;
using System.Collections.Generic;
using Simulador.Model;
using Simulador.DAL;
using SistemaOperativo;
using Simulador.Model.Configuracion;


namespace Simulador.BLL
{
    public class ProcesadorDeEventos
    {
        #region Propiedades

        private string _pathAlArchivoDeEventos;
        public string PathAlArchivoDeEventos
        {
            get { return _pathAlArchivoDeEventos; }
            set { _pathAlArchivoDeEventos = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Procesa un evento y si hay, genera nuevos. 
        /// Este método también guarda el evento que está siendo ejecutado en el archivo de eventos configurado.
        /// </summary>
        /// <param name="evento">Evento a procesar.</param>
        /// <returns>Una lista con los eventos generados por el evento.</returns>
        public IList<Evento> ProcesarEvento(Evento evento)
        {
            // The event is logged before it is handled, so the log order matches the processing
            // order even if a handler throws.
            ArchivosDeSalida.GuardarEvento(evento, _pathAlArchivoDeEventos);

            IList<Evento> retorno;

            switch (evento.TipoDeEvento)
            {
                case Evento.TiposDeEvento.ArriboDeProceso:
                    retorno = ArriboDeProceso(evento);
                    break;
                case Evento.TiposDeEvento.FinalizacionDeProceso:
                    retorno = FinalizacionDeProceso(evento);
                    break;
                case Evento.TiposDeEvento.ComienzoDeContextSwitch:
                    retorno = ComienzoDeContextSwitch(evento);
                    break;
                case Evento.TiposDeEvento.FinalizacionDeContextSwitch:
                    retorno = FinalizacionDeContextSwitch(evento);
                    break;
                case Evento.TiposDeEvento.FinalizacionDeQuantum:
                    retorno = FinalizacionDeQuantum(evento);
                    break;
                default:
                    throw new Exception("Tipo de evento no válido.");
            }

            return retorno;
        }

        /// <summary>
        /// Se fija si hay eventos en el momento actual, y si los hay, los procesa.
        /// </summary>
        public void ProcesarEventosActuales()
        {
            // Only events for the current clock step are handled here. Advancing the clock is left
            // to AvanzarRelojAProximoEvento.
            Evento eventoAControlar = CadenaDeEventos.GetCadenaEventos().ObtenerEventoParaMomento(Reloj.GetInstancia().PasoActual);
            while (eventoAControlar != null)
            {
                IList<Evento> eventosGenerados = ProcesarEvento(eventoAControlar); //Procesa el evento

                // The processed event is removed only after ProcesarEvento returns. If the handler
                // throws, the event stays in the chain.
                CadenaDeEventos.GetCadenaEventos().QuitarEvento(eventoAControlar);//Quita el evento procesado de la cadena

                foreach (Evento ev in eventosGenerados)
                {
                    CadenaDeEventos.GetCadenaEventos().AgregarEvento(ev);//Agrega los eventos generados a la cadena
                }

                // The chain is queried again for the same moment because handlers can schedule
                // events at the current step, such as a ComienzoDeContextSwitch at PasoActual.
                // Those must run in this step, and the loop ends only when no event is left for
                // this moment.
                eventoAControlar = CadenaDeEventos.GetCadenaEventos().ObtenerEventoParaMomento(Reloj.GetInstancia().PasoActual);
            }
        }

        /// <summary>
        /// Este método se utiliza para generar los primeros eventos del sistema. En este caso los eventos de arribo.
        /// </summary>
        /// <param name="procesos">Los procesos utilizados para generar los primeros eventos.</param>
        public void GenerarPrimerosEventos(ConfiguracionProcesos procesos)
        {
            // The arrival events are built first and then added to the chain. The fragmentation
            // for each arrival is computed from the Memoria instance, so GenerarMemoria must run
            // before this method.
            IList<Evento> eventos = new List<Evento>();

            foreach (Proceso proceso in procesos.ListaDeProcesos)
            {
                eventos.Add(
                    new Evento(
                        Evento.TiposDeEvento.ArriboDeProceso, 
                        Evento.ObtenerID(Evento.TiposDeEvento.ArriboDeProceso), 
                        proceso.PCB.Timestamp, proceso.PCB.Usuario, 
                        proceso, 
                        proceso.PCB.Prioridad,
                        Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? Memoria.GetInstancia().ObtenerFragmentacionInternaDeProceso(proceso) : Memoria.GetInstancia().ObtenerFragmentacionExterna()));
            }
            foreach (Evento evento in eventos)
            {
                CadenaDeEventos.GetCadenaEventos().AgregarEvento(evento);                
            }
        }

        /// <summary>
        /// Este método se usa cuando ocurre un evento de Arribo de proceso.
        /// </summary>
        /// <param name="evento">El evento procesado.</param>
        /// <returns> Una lista con los eventos generados por el evento procesado.</returns>
        private IList<Evento> ArriboDeProceso(Evento evento)
        {
            IList<Evento> eventosGenerados = new List<Evento>();

            PlanificadorCortoPlazo pCP = PlanificadorCortoPlazo.GetInstancia();
            PlanificadorLargoPlazo pLP = PlanificadorLargoPlazo.GetInstancia();
            Loader loader = Loader.GetInstancia();
            Procesador procesador = Procesador.GetInstancia();

            // Waiting time starts counting at arrival, even when the process cannot be loaded yet,
            // so the time spent waiting for memory is included.
            evento.Proceso.PCB.TimestampComienzoEspera = Reloj.GetInstancia().PasoActual;
            // If there is no memory for the process, no events are generated. The process is
            // loaded later by CargarProcesoDesdeColas when a finishing process frees memory.
            if (pLP.CargarProcesoDesdeDisco(evento.Proceso))//Hay memoria disponible.
            {             
                evento.Proceso.PCB.NumeroRegionODireccionInicio = Memoria.GetInstancia().ObtenerNumeroDeRegionODireccion(evento.Proceso);

                loader.SettearProcesoElegido(evento.Proceso);
                loader.CargarProceso();

                // Under RoundRobin, an arrival does not take the processor from a running process.
                // The new process waits in the ready queue until the quantum or the process ends.
                // Other algorithms re-elect on every arrival, which is how preemption by a
                // newcomer can happen.
                if ( (pCP.ObtenerAlgoritmoPlanificacion() != PlanificadorCortoPlazo.AlgoritmosDePlanificacionCortoPlazo.RoundRobin) || (procesador.GetProcesoActual() == null) ) 
                {
                    // The running process's use is stamped up to now, so SJF compares the time it
                    // really has left.
                    if (procesador.GetProcesoActual() != null)
                    {
                        procesador.GetProcesoActual().PCB.TimestampFinUsoProcesador = Reloj.GetInstancia().PasoActual;
                    }
                    pCP.ElegirNuevoProceso();
                }
                evento.Proceso.PCB.TimestampComienzoEsperaEnListos = Reloj.GetInstancia().PasoActual;

                // A context switch is started only if the elected process differs from the one
                // running. When the processor is idle and nothing is elected, both sides are null
                // and no switch is generated.
                if (pCP.ObtenerProcesoElegido() != procesador.GetProcesoActual())
                {
                    // Other events in the switch window are pushed past it, except this arrival,
                    // which is being processed now.
                    DesplazarEventos(Reloj.GetInstancia().PasoActual, Reloj.GetInstancia().PasoActual + ConfiguracionGeneral.GetInstancia().TiempoDeContextSwitching, evento);

                    eventosGenerados.Add(
                        new Evento(
                            Evento.TiposDeEvento.ComienzoDeContextSwitch,
                            Evento.ObtenerID(Evento.TiposDeEvento.ComienzoDeContextSwitch),
                            evento.TiempoDeOcurrencia,
                            procesador.GetProcesoActual() != null ? procesador.GetProcesoActual().PCB.Usuario : null,
                            procesador.GetProcesoActual(),
                            procesador.GetProcesoActual() != null ? procesador.GetProcesoActual().PCB.Prioridad : 0,
                            Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? Memoria.GetInstancia().ObtenerFragmentacionInternaDeProceso(procesador.GetProcesoActual()) : Memoria.GetInstancia().ObtenerFragmentacionExterna()));
                }
            }
            return eventosGenerados;
        }

        /// <summary>
        /// Este método se usa cuando ocurre un evento de ComienzoDeContextSwitch.
        /// </summary>
        /// <param name="evento">El evento procesado.</param>
        /// <returns> Una lista con los eventos generados por el evento procesado.</returns>
        private IList<Evento> ComienzoDeContextSwitch(Evento evento)
        {
            IList<Evento> eventosGenerados = new List<Evento>();

            Procesador procesador = Procesador.GetInstancia();
            Proceso procesoActual = procesador.GetProcesoActual();
            PlanificadorCortoPlazo pCP = PlanificadorCortoPlazo.GetInstancia();            

            if (procesoActual != null)
            {
                // The pending Finalizacion of the outgoing process is dropped because its time is
                // now stale. FinalizacionDeContextSwitch schedules a new one from the remaining
                // time whenever the process gets the processor again.
                CadenaDeEventos.GetCadenaEventos().QuitarEventoDeFinalizacionDeProceso(procesoActual.PCB.PID); //Este evento se vuelve a agregar en caso de expropiación
                procesoActual.PCB.TimestampFinUsoProcesador = Reloj.GetInstancia().PasoActual;
                procesoActual.PCB.TimestampComienzoEspera = Reloj.GetInstancia().PasoActual;
                // Only the time actually used is subtracted. For example, with
                // TimestampComienzoUsoProcesador 5, a switch at 9 and TiempoFaltante 10, the new
                // TiempoFaltante is 6.
                procesoActual.PCB.TiempoFaltante -= (procesoActual.PCB.TimestampFinUsoProcesador - procesoActual.PCB.TimestampComienzoUsoProcesador);

                procesoActual.RangoDeEjecuciones.Add(new RangoDeEjecucion(procesoActual.PCB.TimestampComienzoUsoProcesador, procesoActual.PCB.TimestampFinUsoProcesador));
            }

            DesplazarEventos(Reloj.GetInstancia().PasoActual, Reloj.GetInstancia().PasoActual + ConfiguracionGeneral.GetInstancia().TiempoDeContextSwitching, evento);

            // The current process is taken off the processor before the elected one is handed to
            // the Dispatcher. Its wait in the ready queue restarts at this same step.
            Dispatcher.GetInstancia().SacarProcesoActual();
            if (procesoActual != null)
            {
                procesoActual.PCB.TimestampComienzoEsperaEnListos = Reloj.GetInstancia().PasoActual;
            }
            // The elected process can be null. In that case FinalizacionDeContextSwitch does
            // nothing and the processor stays idle.
            Dispatcher.GetInstancia().SettearProcesoElegido(pCP.ObtenerProcesoElegido());

            eventosGenerados.Add(
                new Evento(
                    Evento.TiposDeEvento.FinalizacionDeContextSwitch,
                    Evento.ObtenerID(Evento.TiposDeEvento.FinalizacionDeContextSwitch),
                    Reloj.GetInstancia().PasoActual + ConfiguracionGeneral.GetInstancia().TiempoDeContextSwitching,
                    pCP.ObtenerProcesoElegido() != null ? pCP.ObtenerProcesoElegido().PCB.Usuario : null,
                    pCP.ObtenerProcesoElegido(),
                    pCP.ObtenerProcesoElegido() != null ? pCP.ObtenerProcesoElegido().PCB.Prioridad : 0,
                    Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? Memoria.GetInstancia().ObtenerFragmentacionInternaDeProceso(pCP.ObtenerProcesoElegido()) : Memoria.GetInstancia().ObtenerFragmentacionExterna()));           
            
            return eventosGenerados;
        }

        /// <summary>
        /// Desplaza eventos de los momentos que están en el rango inferior y superior, a la posición superior + 1, dejando una excepción del desplazamiento.
        /// </summary>
        /// <param name="limiteInferior">El límite inferior de desplazamiento.</param>
        /// <param name="limiteSuperior">El límite superior de desplazamiento.</param>
        /// <param name="excepcion">Evento que queda sin desplazar.</param>
        private static void DesplazarEventos(int limiteInferior, int limiteSuperior, Evento excepcion)
        {
            // Every event scheduled from limiteInferior through limiteSuperior, both ends
            // included, is moved to limiteSuperior + 1, so nothing happens while the context
            // switch takes place. For example, at clock 10 with a switch time of 2, events at 10,
            // 11 and 12 all move to 13. The event being processed is left where it is because it
            // is still being handled at the current moment.
            for (int i = limiteInferior; i <= limiteSuperior; i++)
            {
                IList<Evento> lista = CadenaDeEventos.GetCadenaEventos().ObtenerEventosParaMomento(i);
                foreach (Evento evento in lista)
                {
                    // This compares references, so only the exact instance passed in as excepcion
                    // stays in place. Other events at the same moment are moved even if they are
                    // equal in content.
                    if (excepcion != evento)
                    {
                        evento.TiempoDeOcurrencia = limiteSuperior + 1;     
                    }
                }
            }
        }

        /// <summary>
        /// Este método se usa cuando ocurre un evento de Fin de ComienzoDeContextSwitch.
        /// </summary>
        /// <param name="evento">El evento procesado.</param>
        /// <returns> Una lista con los eventos generados por el evento procesado.</returns>
        private IList<Evento> FinalizacionDeContextSwitch(Evento evento)
        {
            IList<Evento> eventosGenerados = new List<Evento>();
            Dispatcher disp = Dispatcher.GetInstancia();            
            PlanificadorCortoPlazo pCP = PlanificadorCortoPlazo.GetInstancia();


            // With no elected process the switch ends with an empty processor and generates no
            // events.
            if (disp.ObtenerProcesoElegido() != null)
            {
                disp.SettearProcesoActual(disp.ObtenerProcesoElegido());
                Proceso procesoActual = Procesador.GetInstancia().GetProcesoActual();

                procesoActual.PCB.TimestampComienzoUsoProcesador = Reloj.GetInstancia().PasoActual;
                procesoActual.PCB.TimestampFinEspera = Reloj.GetInstancia().PasoActual;
                // TiempoDeEspera accumulates over every wait interval, not just the last one. For
                // example, waits of 3 and 4 give 7.
                procesoActual.TiempoDeEspera += (procesoActual.PCB.TimestampFinEspera - procesoActual.PCB.TimestampComienzoEspera);
                
                procesoActual.PCB.TimestampFinEsperaEnListos = Reloj.GetInstancia().PasoActual;
                procesoActual.TiempoDeEsperaEnColaDeListos += (procesoActual.PCB.TimestampFinEsperaEnListos - procesoActual.PCB.TimestampComienzoEsperaEnListos);

                eventosGenerados.Add(
                    new Evento(
                        Evento.TiposDeEvento.FinalizacionDeProceso, 
                        Evento.ObtenerID(Evento.TiposDeEvento.FinalizacionDeProceso), 
                        Reloj.GetInstancia().PasoActual + procesoActual.PCB.TiempoFaltante,
                        procesoActual.PCB.Usuario, 
                        procesoActual,
                        procesoActual.PCB.Prioridad,
                        Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? Memoria.GetInstancia().ObtenerFragmentacionInternaDeProceso(procesoActual) : Memoria.GetInstancia().ObtenerFragmentacionExterna()));

                // Under RoundRobin a FinalizacionDeQuantum is also scheduled when the quantum ends
                // before the process does. Whichever comes first cancels the other:
                // FinalizacionDeQuantum removes the finalization, and FinalizacionDeProceso removes
                // the quantum events.
                if (pCP.ObtenerAlgoritmoPlanificacion() == PlanificadorCortoPlazo.AlgoritmosDePlanificacionCortoPlazo.RoundRobin && ConfiguracionGeneral.GetInstancia().ValorDelQuantum < procesoActual.PCB.TiempoFaltante)
                {
                    eventosGenerados.Add(
                        new Evento(
                            Evento.TiposDeEvento.FinalizacionDeQuantum,
                            Evento.ObtenerID(Evento.TiposDeEvento.FinalizacionDeQuantum),
                            Reloj.GetInstancia().PasoActual + ConfiguracionGeneral.GetInstancia().ValorDelQuantum,
                            Procesador.GetInstancia().GetProcesoActual().PCB.Usuario,
                            Procesador.GetInstancia().GetProcesoActual(),
                            Procesador.GetInstancia().GetProcesoActual().PCB.Prioridad,
                            Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? Memoria.GetInstancia().ObtenerFragmentacionInternaDeProceso(Procesador.GetInstancia().GetProcesoActual()) : Memoria.GetInstancia().ObtenerFragmentacionExterna()));
                }   
            }          
            
            return eventosGenerados;
        }

        /// <summary>
        /// Este método se usa cuando ocurre un evento de Fin de Proceso.
        /// </summary>
        /// <param name="evento">El evento procesado.</param>
        /// <returns> Una lista con los eventos generados por el evento procesado.</returns>
        private IList<Evento> FinalizacionDeProceso(Evento evento)
        {
            IList<Evento> eventosGenerados = new List<Evento>();
            //Le pongo el estado de terminado y le pongo el timestamp del reloj
            Proceso proceso = evento.Proceso;
            proceso.PCB.Estado = ProcessControlBlock.EstadosDeProceso.Terminado;
            proceso.PCB.TimestampDeFinalizacion = Reloj.GetInstancia().PasoActual;

            proceso.PCB.TimestampFinUsoProcesador = Reloj.GetInstancia().PasoActual;

            proceso.RangoDeEjecuciones.Add(new RangoDeEjecucion(proceso.PCB.TimestampComienzoUsoProcesador, proceso.PCB.TimestampFinUsoProcesador));

            //Como terminó el proceso, saco todos sus eventos asociados
            CadenaDeEventos.GetCadenaEventos().QuitarEventosDeProceso(evento.Proceso);

            // All quantum events are cleared so that a quantum left over from the finished process
            // cannot expire the next process early.
            CadenaDeEventos.GetCadenaEventos().QuitarEventosDeQuantum();

            //Ahora le saco el proceso al procesador
            Procesador.GetInstancia().QuitarProcesoActual();

            //Libera la memoria y quita de la cola de listos  
            PlanificadorLargoPlazo.GetInstancia().QuitarProceso(proceso);

            //Guarda los procesos para cargarlos, solo en caso de necesitarse por la liberación de memoria.
            IList<Proceso> procesosCargados = PlanificadorLargoPlazo.GetInstancia().CargarProcesoDesdeColas();

            // Each process that fits into the freed memory gets its region or start address before
            // the Loader places it, and starts its wait in the ready queue now.
            foreach (Proceso proc in procesosCargados)
            {
                proc.PCB.NumeroRegionODireccionInicio = Memoria.GetInstancia().ObtenerNumeroDeRegionODireccion(proc);
                        
                Loader.GetInstancia().SettearProcesoElegido(proc);
                Loader.GetInstancia().CargarProceso();
                proc.PCB.TimestampComienzoEsperaEnListos = Reloj.GetInstancia().PasoActual;

            }

            // The next process is chosen only after the loading above, so processes that just got
            // memory can be selected.
            PlanificadorCortoPlazo.GetInstancia().ElegirNuevoProceso();

            if (PlanificadorCortoPlazo.GetInstancia().ObtenerProcesoElegido() != null)
            {
                // The processor is already empty at this point, so the switch carries no outgoing
                // process. With partitions, its fragmentation is logged as 0.
                eventosGenerados.Add(new Evento(Evento.TiposDeEvento.ComienzoDeContextSwitch, Evento.ObtenerID(Evento.TiposDeEvento.ComienzoDeContextSwitch), Reloj.GetInstancia().PasoActual, null, null, 0, Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? 0 : Memoria.GetInstancia().ObtenerFragmentacionExterna()));
            }
           
            return eventosGenerados;
        }

        /// <summary>
        /// Este método se usa cuando ocurre un evento de Fin de Quantum.
        /// </summary>
        /// <param name="evento">El evento procesado.</param>
        /// <returns> Una lista con los eventos generados por el evento procesado.</returns>
        private IList<Evento> FinalizacionDeQuantum(Evento evento)
        {
            IList<Evento> eventosGenerados = new List<Evento>();
            // A quantum event that arrives when nothing is running does nothing.
            if (Procesador.GetInstancia().GetProcesoActual() != null) //El quantum terminó.
            {
                Proceso procesoActual = Procesador.GetInstancia().GetProcesoActual();

                procesoActual.PCB.TimestampFinUsoProcesador = Reloj.GetInstancia().PasoActual;
                // The same accounting applies as in a context switch: the time used since
                // TimestampComienzoUsoProcesador is subtracted from TiempoFaltante.
                procesoActual.PCB.TiempoFaltante -= (procesoActual.PCB.TimestampFinUsoProcesador - procesoActual.PCB.TimestampComienzoUsoProcesador);

                procesoActual.RangoDeEjecuciones.Add(new RangoDeEjecucion(procesoActual.PCB.TimestampComienzoUsoProcesador, procesoActual.PCB.TimestampFinUsoProcesador));

                // The old finalization is removed before the process leaves the processor. A new
                // one is scheduled when the process runs again. The processes that became ready
                // while it ran join the ready queue before it does.
                CadenaDeEventos.GetCadenaEventos().QuitarEventoDeFinalizacionDeProceso(procesoActual.PCB.PID);
                ColaDeListos.GetInstancia().ActualizarColaDeListos();
                Dispatcher.GetInstancia().SacarProcesoActual();

                procesoActual.PCB.TimestampComienzoEspera = Reloj.GetInstancia().PasoActual;
                procesoActual.PCB.TimestampComienzoEsperaEnListos = Reloj.GetInstancia().PasoActual;

                // The choice is made after the expired process is off the processor, so it
                // competes again from the ready queue.
                PlanificadorCortoPlazo.GetInstancia().ElegirNuevoProceso();

                eventosGenerados.Add(
                    new Evento(
                        Evento.TiposDeEvento.ComienzoDeContextSwitch,
                        Evento.ObtenerID(Evento.TiposDeEvento.ComienzoDeContextSwitch),
                        Reloj.GetInstancia().PasoActual,
                        null,
                        null,
                        0,
                        Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas ? 0 : Memoria.GetInstancia().ObtenerFragmentacionExterna()));
            }

            return eventosGenerados;
        }


        /// <summary>
        /// Avanza al próximo evento disponible del reloj.
        /// </summary>
        /// <returns>True si todavía hay eventos que procesar, false en caso contrario.</returns>
        public bool AvanzarRelojAProximoEvento()
        {
            // MomentoMasProximo returns -1 when no later moment has events. That value ends the
            // simulation.
            int posicionDelMomento = CadenaDeEventos.GetCadenaEventos().MomentoMasProximo(Reloj.GetInstancia().PasoActual);


            if (posicionDelMomento == -1)
            {
                return false;
            }
            // The clock jumps straight to the next moment with events, so empty steps are skipped.
            Reloj.GetInstancia().PasoActual = posicionDelMomento;
            return true;
        }

        /// <summary>
        /// Genera la instancia de Memoria de acuerdo a la técnica de administración de memoria elegida en la configuración del sistema.
        /// </summary>
        public void GenerarMemoria()
        {
            switch (ConfiguracionGeneral.GetInstancia().TecnicaDeAdministracionDeMemoria)
            {
                case Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas:

                    // The seven region sizes are passed in order, from region 1 to region 7.
                    IList<int> tamanyoRegiones = new List<int>();
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion1);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion2);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion3);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion4);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion5);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion6);
                    tamanyoRegiones.Add(ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaRegion7);

                    Memoria.GenerarInstancia(Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas, tamanyoRegiones);
                    break;

                case Memoria.TecnicasDeAdministracionDeMemoria.MVT:
                    Memoria.GenerarInstancia(Memoria.TecnicasDeAdministracionDeMemoria.MVT, ConfiguracionGeneral.GetInstancia().CantidadDeMemoriaDisponible);
                    break;

                default:
                    throw new Exception("Técnica de administración de memoria no válida.");
            }
        }

        /// <summary>
        /// Asigna los algoritmos de planificación de corto y largo plazo.
        /// </summary>
        public void AsignarAlgoritmos()
        {
            PlanificadorCortoPlazo.GetInstancia().SettearAlgoritmoPlanificacion(ConfiguracionGeneral.GetInstancia().AlgoritmoDeSchedulingCortoPlazo);
            PlanificadorLargoPlazo.GetInstancia().AlgoritmoDeSchedulingLargoPlazo = ConfiguracionGeneral.GetInstancia().AlgoritmoDeSchedulingLargoPlazo;
        }

        /// <summary>
        /// Reinicializa el simulador.
        /// </summary>
        /// <param name="archivoConfiguracionGeneral">Nombre del archivo de configuracion general.</param>
        /// <param name="archivoConfiguracionUsuarios">Nombre del archivo de configuracion de usuarios.</param>
        /// <param name="archivoConfiguracionProcesos">Nombre del archivo de configuracion de procesos.</param>
        public void Reinicializar(string archivoConfiguracionGeneral, string archivoConfiguracionUsuarios, string archivoConfiguracionProcesos)
        {
            // The order matters. The clock is reset first. Configuration is loaded before
            // algorithms and memory are set up from it. Memory must exist before the first events
            // compute fragmentation. The chain is emptied before the new arrivals are added.
            Reloj.GetInstancia().ResetearReloj();

            Configuraciones.CargarConfiguraciones(archivoConfiguracionGeneral, archivoConfiguracionUsuarios, archivoConfiguracionProcesos);
        

            AsignarAlgoritmos();

            GenerarMemoria();

            CadenaDeEventos.GetCadenaEventos().VaciarCadena();
            GenerarPrimerosEventos(ConfiguracionProcesos.GetInstancia());

            // The process table and ready queue are regenerated, and the processor emptied, after
            // the first events are queued. Arrivals are only handled later, when the events are
            // processed.
            TablaDeProcesos.GenerarInstancia();
            ColaDeListos.GenerarInstancia();
            Procesador.GetInstancia().QuitarProcesoActual();
        }

        /// <summary>
        /// Resetea al simulador.
        /// </summary>
        /// <param name="archivoLogEventos">Nombre del archivo de log de eventos.</param>
        /// <param name="archivoIndicadoresSistema">Nombre del archivo de indicadores del sistema.</param>
        /// <param name="archivoIndicadoresProceso">Nombre del archivo de indicadores del proceso.</param>
        public void Resetear(string archivoLogEventos, string archivoIndicadoresSistema, string archivoIndicadoresProceso)
        {
            // Deleting the files means the next run's logs do not mix with earlier output.
            ArchivosDeSalida.BorrarArchivo(archivoLogEventos);
            ArchivosDeSalida.BorrarArchivo(archivoIndicadoresProceso);
            ArchivosDeSalida.BorrarArchivo(archivoIndicadoresSistema);
        }
        #endregion        
    }
}
