/*
 * Admits processes into memory regions and into the process table. CargarProcesoDesdeDisco places
 * an arriving process at once if Memoria reports room, and otherwise hands it to Memoria's queues.
 * CargarProcesoDesdeColas later fills free regions from those queues and returns what it placed:
 * FCFSNoEstricto and PrioridadDeUsuario serve MFTMultiplesColas, while BestFit, FirstFit and
 * WorstFit serve MVT. QuitarProceso frees a process's region. The regions and queues of the
 * Memoria singleton are the shared state every method here changes, and a process that is queued
 * instead of placed is not put in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SistemaOperativo
{
    public class PlanificadorLargoPlazo
    {
        /// <summary>
        /// The enum default is 0, which matches no member, so the scheduling switches throw until
        /// the property is set.
        /// </summary>
        private AlgoritmosDeSchedulingLargoPlazo _algoritmoDeSchedulingLargoPlazo;

        public enum AlgoritmosDeSchedulingLargoPlazo { FCFSNoEstricto = 1, PrioridadDeUsuario = 2, BestFit = 3, FirstFit = 4, WorstFit = 5 };

        private static PlanificadorLargoPlazo _instancia;

        /// <summary>
        /// Obtiene o asigna el algoritmo de scheduling a largo plazo.
        /// </summary>
        public AlgoritmosDeSchedulingLargoPlazo AlgoritmoDeSchedulingLargoPlazo
        {
            get { return _algoritmoDeSchedulingLargoPlazo; }
            set { _algoritmoDeSchedulingLargoPlazo = value; }
        }

        /// <summary>
        /// Este método carga un proceso a la tabla de procesos y si puede lo almacena en las estructuras de la memoria 
        /// para el PCB dependiendo de la técnica que esté seteada.
        /// </summary>
        /// <param name="proceso">Proceso a cargar.</param>
        /// <returns>True si se pudo cargar, false si no hubo espacio en la memoria y se agregó en las colas.</returns>
        public bool CargarProcesoDesdeDisco(Proceso proceso)
        {
            Memoria memoria = Memoria.GetInstancia();
            // The check looks for one free region the process fits in, so the placement below
            // always finds one.
            if (memoria.VerificarEspacioLibre(proceso.PCB.MemoriaUtilizada))// Si hay suficiente espacio me fijo las regiones y se asigna
            {
                // The state is Nuevo, not Listo, so the ready queue ignores the process until
                // something sets it to Listo, as Loader.CargarProceso does.
                proceso.PCB.Estado = ProcessControlBlock.EstadosDeProceso.Nuevo;
                // AgregarProceso skips duplicates, so the second add made by the MVT placement
                // below has no effect.
                TablaDeProcesos.GetInstancia().AgregarProceso(proceso);
                switch (memoria.TecnicaDeAdministracion)
                {
                    case Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas:
                        foreach (RegionDeMemoria region in memoria.Regiones)
                        {
                            // Takes the first free region, in list order, that is large enough,
                            // not the tightest one. The long-term algorithm setting plays no part
                            // on this path.
                            if (region.ProcesoAsignado == null && region.Tamanyo >= proceso.PCB.MemoriaUtilizada)
                            {
                                region.ProcesoAsignado = proceso; // asigno el proceso y salgo del ciclo
                                break;
                            }
                        }
                        break;
                    case Memoria.TecnicasDeAdministracionDeMemoria.MVT:
                        // Uses the configured BestFit, FirstFit or WorstFit; any other setting
                        // throws inside ElegirProcesoMVT.
                        ElegirProcesoMVT(proceso);
                        break;
                    default:
                        throw new Exception("Técnica de administración de memoria no definida.");
                }
                return true;
            }
            // With no room the process goes to Memoria's queues and false is returned. It does not
            // enter the table until CargarProcesoDesdeColas places it.
            memoria.AgregarAColas(proceso);
            return false;
        }

        /// <summary>
        /// Este método toma el proceso de la cola y lo carga en la memoria según la técnica de memoria y devuelve la lista de procesos que
        /// se cargaron.
        /// </summary>
        /// <returns>Los procesos cargados.</returns>
        public IList<Proceso> CargarProcesoDesdeColas()
        {
            Memoria memoria = Memoria.GetInstancia();

            switch (memoria.TecnicaDeAdministracion)
            {
                case Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas:
                    IList<Proceso> procesosCargados = new List<Proceso>();
                    // Free regions are filled in list order, one process each per call. A region
                    // may draw from the queues of lower regions, so an earlier region can take a
                    // process first.
                    foreach (RegionDeMemoria region in memoria.Regiones)
                    {
                        if (region.ProcesoAsignado == null)//si la region está libre hago el scheduling
                        {
                            Proceso elegido = ElegirProcesoMFT(region);
                            if (elegido != null)
                            {
                                procesosCargados.Add(elegido);
                                // Only placed processes enter the table, and their Estado is not
                                // changed here.
                                TablaDeProcesos.GetInstancia().AgregarProceso(elegido);
                            }
                        }
                    }
                    return procesosCargados;

                case Memoria.TecnicasDeAdministracionDeMemoria.MVT:
                    // JuntarRegionesVacias runs on every call, even with an empty queue, before
                    // any placement is tried.
                    Memoria.GetInstancia().JuntarRegionesVacias();
                    if (memoria.ProcesosEnCola.Count > 0)
                    {
                        // Tries each queued process in turn; placed ones leave the queue as they
                        // go.
                        return ElegirProcesoMVT();
                    }
                    return new List<Proceso>();
                default:
                    throw new Exception("Técnica de administración de memoria no válida.");
            }
        }

        private Proceso ElegirProcesoMFT(RegionDeMemoria region)
        {
            Memoria memoria = Memoria.GetInstancia();
            // Only the PrioridadDeUsuario case uses this index; the FCFS case looks it up again.
            int indiceRegion = memoria.Regiones.IndexOf(region);
            switch (_algoritmoDeSchedulingLargoPlazo)
            {
                case AlgoritmosDeSchedulingLargoPlazo.FCFSNoEstricto:
                    // The region's own queue wins outright: its head is taken without comparing
                    // timestamps with the other queues.
                    if (region.ProcesosEnEspera.Count > 0)//Tiene procesos en espera
                    {
                        region.ProcesoAsignado = region.ProcesosEnEspera[0];
                        region.ProcesosEnEspera.RemoveAt(0);
                    }
                    else//Buscamos en las demas colas
                    {
                        int indiceRegionMenorTimestamp = -1;
                        int indiceProcesoMenorTimestamp = -1;
                        int menorTimestamp = int.MaxValue;
                        // Searches only lower-indexed regions, taking the earliest timestamp among
                        // the processes that fit this one.
                        for (int index = memoria.Regiones.IndexOf(region) - 1; index >= 0; index--)
                        {
                            foreach (Proceso proceso in memoria.Regiones[index].ProcesosEnEspera.Where(p => p.PCB.MemoriaUtilizada <= region.Tamanyo))
                            {
                                // The strict less-than keeps the first one found on equal
                                // timestamps, so the nearest lower region wins a tie. Example: for
                                // region 3, ts 7 in region 2 and ts 7 in region 0 picks region 2.
                                if (proceso.PCB.Timestamp < menorTimestamp)
                                {
                                    menorTimestamp = proceso.PCB.Timestamp;
                                    indiceRegionMenorTimestamp = index;
                                    indiceProcesoMenorTimestamp = memoria.Regiones[index].ProcesosEnEspera.IndexOf(proceso);
                                }
                            }
                        }
                        // Both indexes are set together, so they stay -1 only when no lower queue
                        // held a fitting process; the region then stays free.
                        if (indiceRegionMenorTimestamp != -1 && indiceProcesoMenorTimestamp != -1)
                        {
                            region.ProcesoAsignado = memoria.Regiones[indiceRegionMenorTimestamp].ProcesosEnEspera[indiceProcesoMenorTimestamp];
                            memoria.Regiones[indiceRegionMenorTimestamp].ProcesosEnEspera.RemoveAt(indiceProcesoMenorTimestamp);
                        }
                    }
                    break;
                case AlgoritmosDeSchedulingLargoPlazo.PrioridadDeUsuario:
                    Proceso procesoAProcesar = null;
                    RegionDeMemoria regionDeProcesoAProcesar = null;
                    int indiceProcesoAProcesar = 0;
                    // Includes this region and all lower ones, among the processes that fit this
                    // one; the lowest user priority number wins, and ties keep the first found,
                    // scanning from this region downward.
                    for (int index = indiceRegion; index >= 0; index--)
                    {
                        foreach (Proceso proc in memoria.Regiones[index].ProcesosEnEspera.Where(p => p.PCB.MemoriaUtilizada <= region.Tamanyo))
                        {
                            if (procesoAProcesar == null)
                            {
                                procesoAProcesar = proc;
                                regionDeProcesoAProcesar = memoria.Regiones[index];
                                indiceProcesoAProcesar = memoria.Regiones[index].ProcesosEnEspera.IndexOf(proc);
                            }
                            else
                            {
                                // Example: scanning region 2 with user priority [3], then region 1
                                // with [1, 1], picks the first process in region 1.
                                if (procesoAProcesar.PCB.Usuario.Prioridad > proc.PCB.Usuario.Prioridad)
                                {
                                    procesoAProcesar = proc;
                                    regionDeProcesoAProcesar = memoria.Regiones[index];
                                    indiceProcesoAProcesar = memoria.Regiones[index].ProcesosEnEspera.IndexOf(proc);
                                }
                            }
                        }
                    }
                    if (procesoAProcesar != null)
                    {
                        region.ProcesoAsignado = procesoAProcesar;
                        // The index was taken during the scan and the list has not changed since,
                        // so RemoveAt removes the chosen process.
                        regionDeProcesoAProcesar.ProcesosEnEspera.RemoveAt(indiceProcesoAProcesar);
                    }
                    break;
                default:
                    throw new Exception("Algoritmo de scheduling de largo plazo no compatible con esta técnica de memoria o inválido.");
            }
            // Returns null when nothing was found, because callers pass only free regions;
            // CargarProcesoDesdeColas relies on this.
            return region.ProcesoAsignado;
        }

        private IList<Proceso> ElegirProcesoMVT()
        {
            IList<Proceso> procesosCargados = new List<Proceso>();
            IList<Proceso> procesosEnCola = Memoria.GetInstancia().ProcesosEnCola;

            int i = 0;
            // Count is read on each pass because a placement removes from the queue. Example: [A,
            // B, C] with A fitting gives [B, C] and i stays 0; B not fitting moves i to 1; C
            // fitting leaves one item and the loop ends.
            while (i < procesosEnCola.Count)
            {
                Proceso proceso = ElegirProcesoMVT(procesosEnCola[i]);
                if (proceso != null)
                {
                    procesosCargados.Add(proceso);
                }
                else
                {
                    // Si el proceso no es nulo, fue el elemento que fue eliminado de la colección, por lo tanto no hace falta
                    // aumentar el valor de i, ya que quedaría fuera del rango y se cortaría la iteración.
                    i++;
                }
            }
            return procesosCargados;
        }

        private Proceso ElegirProcesoMVT(Proceso proceso)
        {
            // Free regions are gathered into a new list in memory order, and only those are
            // scanned below.
            IList<RegionDeMemoria> regiones = new List<RegionDeMemoria>();
            foreach (RegionDeMemoria region in Memoria.GetInstancia().Regiones)
            {
                if (region.ProcesoAsignado == null)//Region sin asignar
                {
                    regiones.Add(region);
                }
            }
            switch (_algoritmoDeSchedulingLargoPlazo)
            {
                case AlgoritmosDeSchedulingLargoPlazo.BestFit:
                    int menorFragmentacion = int.MaxValue;
                    RegionDeMemoria regionMenor = null;
                    foreach (var region in regiones)
                    {
                        // The first fitting region sets the starting minimum, and later regions
                        // replace it only with a strictly smaller leftover, so ties keep the
                        // earlier region. Example: process 5 with free regions 10, 6, 8 gives
                        // leftovers 5, 1, 3 and picks 6.
                        if (regionMenor == null && region.Tamanyo >= proceso.PCB.MemoriaUtilizada)
                        {
                            regionMenor = region;
                            menorFragmentacion = region.Tamanyo - proceso.PCB.MemoriaUtilizada;
                        }
                        else
                        {
                            if (region.Tamanyo >= proceso.PCB.MemoriaUtilizada && (region.Tamanyo - proceso.PCB.MemoriaUtilizada) < menorFragmentacion)
                            {
                                regionMenor = region;
                                menorFragmentacion = region.Tamanyo - proceso.PCB.MemoriaUtilizada;
                            }
                        }
                    }
                    if (regionMenor != null)
                    {
                        regionMenor.ProcesoAsignado = proceso;
                        TablaDeProcesos.GetInstancia().AgregarProceso(proceso);
                        // Removing the process from ProcesosEnCola is what lets ElegirProcesoMVT()
                        // keep i unchanged after a placement. AjustarRegionesAProcesos then runs
                        // on the new assignment.
                        Memoria.GetInstancia().ProcesosEnCola.Remove(proceso);
                        Memoria.GetInstancia().AjustarRegionesAProcesos();
                        return proceso;
                    }
                    else
                    {
                        return null;
                    }
                case AlgoritmosDeSchedulingLargoPlazo.FirstFit:
                    foreach (var region in regiones)
                    {
                        // The first free region in memory order with enough size wins, however
                        // much larger it is.
                        if (region.Tamanyo >= proceso.PCB.MemoriaUtilizada)
                        {
                            region.ProcesoAsignado = proceso;
                            TablaDeProcesos.GetInstancia().AgregarProceso(proceso);
                            Memoria.GetInstancia().ProcesosEnCola.Remove(proceso);
                            Memoria.GetInstancia().AjustarRegionesAProcesos();
                            return proceso;
                        }
                    }
                    return null;
                case AlgoritmosDeSchedulingLargoPlazo.WorstFit:
                    // int.MinValue is only a starting value; the first fitting region replaces it.
                    int mayorFragmentacion = int.MinValue;
                    RegionDeMemoria regionMayor = null;
                    foreach (var region in regiones)
                    {
                        if (regionMayor == null && region.Tamanyo >= proceso.PCB.MemoriaUtilizada)
                        {
                            regionMayor = region;
                            mayorFragmentacion = region.Tamanyo - proceso.PCB.MemoriaUtilizada;
                        }
                        else
                        {
                            // Later regions must be strictly larger than the process, and ties
                            // keep the earlier region. Example: process 5 with free regions 6, 12,
                            // 9 gives leftovers 1, 7, 4 and picks 12.
                            if (region.Tamanyo > proceso.PCB.MemoriaUtilizada && (region.Tamanyo - proceso.PCB.MemoriaUtilizada) > mayorFragmentacion)
                            {
                                regionMayor = region;
                                mayorFragmentacion = region.Tamanyo - proceso.PCB.MemoriaUtilizada;
                            }
                        }
                    }
                    if (regionMayor != null)
                    {
                        regionMayor.ProcesoAsignado = proceso;
                        TablaDeProcesos.GetInstancia().AgregarProceso(proceso);
                        Memoria.GetInstancia().ProcesosEnCola.Remove(proceso);
                        Memoria.GetInstancia().AjustarRegionesAProcesos();
                        return proceso;
                    }
                    else
                    {
                        return null;
                    }
                // FCFSNoEstricto and PrioridadDeUsuario have no MVT case and reach this throw.
                default:
                    throw new Exception("Algoritmo de scheduling de largo plazo no compatible con esta técnica de memoria o inválido.");
            }
        }

        /// <summary>
        /// Obtiene la única instancia del planificador a largo plazo que puede haber en la simulación.
        /// </summary>
        /// <returns>La única instancia del planificador a largo plazo.</returns>
        public static PlanificadorLargoPlazo GetInstancia()
        {
            if (_instancia == null)
            {
                _instancia = new PlanificadorLargoPlazo();

            }
            return _instancia;
        }

        public void QuitarProceso(Proceso proceso)
        {
            // Clears every region that points at this process, matched by reference. The process
            // stays in the table and its Estado is unchanged.
            foreach (var region in Memoria.GetInstancia().Regiones)
            {
                if (region.ProcesoAsignado == proceso)
                {
                    region.ProcesoAsignado = null;
                }
            }
            // In MVT the regions then pass through JuntarRegionesVacias, as
            // CargarProcesoDesdeColas does before placing.
            if (Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MVT)
            {
                Memoria.GetInstancia().JuntarRegionesVacias();
            }
        }
    }
}
