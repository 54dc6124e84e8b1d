using System;
using System.Collections.Generic;
using System.Linq;

namespace SistemaOperativo
{
    public class Memoria
    {
        private static Memoria _instancia;
        public enum TecnicasDeAdministracionDeMemoria
        {
            MFTMultiplesColas = 1,
            MVT = 2,
        }

        private TecnicasDeAdministracionDeMemoria _tecnicaDeAdministracion;
        private IList<Proceso> _procesosEnCola = new List<Proceso>();
        private IList<RegionDeMemoria> _regiones = new List<RegionDeMemoria>();

        public int ObtenerFragmentacionInternaDeProceso(Proceso proc)
        {
            foreach (RegionDeMemoria reg in _regiones)
            {
                // Processes are matched by reference. A process with no region yields 0.
                if(reg.ProcesoAsignado == proc)
                {
                    return reg.ObtenerFragmentacionInterna();
                }
            }
            return 0;
        }

        #region Propiedades
        public IList<Proceso> ProcesosEnCola
        {
            get { return _procesosEnCola; }
            set { _procesosEnCola = value; }
        }
        public IList<RegionDeMemoria> Regiones
        {
            get { return _regiones; }
            set { _regiones = value; }
        }

        public TecnicasDeAdministracionDeMemoria TecnicaDeAdministracion
        {
            get { return _tecnicaDeAdministracion; }
            set { _tecnicaDeAdministracion = value; }
        }
        #endregion

        public bool VerificarEspacioLibre(int espacioLibre)
        {
            switch (TecnicaDeAdministracion)
            {
                case TecnicasDeAdministracionDeMemoria.MFTMultiplesColas:
                    return VerificarEspacioLibreMFT(espacioLibre);
                case TecnicasDeAdministracionDeMemoria.MVT:
                    return VerificarEspacioLibreMVT(espacioLibre);
                default:
                    throw new Exception("Técnica de administración de memoria no definida.");
            }
        }

        private bool VerificarEspacioLibreMVT(int espacioLibre)
        {
            foreach(RegionDeMemoria reg in _regiones)
            {
                // Any free region of sufficient size counts. Contiguity with other free regions is
                // not considered.
                if (reg.ProcesoAsignado == null && reg.Tamanyo >= espacioLibre)
                {
                    return true;
                }
            }
            return false;
        }

        private bool VerificarEspacioLibreMFT(int espacioLibre)
        {
            foreach(RegionDeMemoria reg in _regiones)
            {
                if (reg.ProcesoAsignado == null && reg.Tamanyo >= espacioLibre)
                {
                    return true;
                }
            }
            return false;
        }

        public static void GenerarInstancia(TecnicasDeAdministracionDeMemoria tecnica, IList<int> tamanyoRegiones)
        {
            // This overload is for fixed partitions only. MVT must use the overload that takes a
            // total size.
            if (tecnica == TecnicasDeAdministracionDeMemoria.MVT)
            {
                throw new Exception("Los tamaños de las regiones deben asignarse si se utilizará la técnica MFT.");
            }
            // Each call replaces the previous instance, dropping its regions and queues.
            _instancia = new Memoria();
            _instancia.TecnicaDeAdministracion = tecnica;
            foreach (int tam in tamanyoRegiones)
            {
                // Cuando los procesos nuevos se van creando, a veces dan un tamaño menor a 0.
                // No quiero que exploten regiones que no tienen que existir.
                if (tam > 0)
                {
                    _instancia.Regiones.Add(new RegionDeMemoria(tam));
                }
            }
        }

        // Debería llamarse a este en caso de que tecnica==TecnicasDeAdministracionDeMemoria.MVT
        public static void GenerarInstancia(TecnicasDeAdministracionDeMemoria tecnica, int tamanyoTotal)
        {
            // MVT starts with one free region spanning all of memory. Splitting happens later in
            // AjustarRegionesAProcesos.
            if (tecnica == TecnicasDeAdministracionDeMemoria.MFTMultiplesColas)
            {
                throw new Exception("El tamaño total de la memoria debe asignarse si se utilizará la técnica MVT");
            }
            _instancia = new Memoria();
            _instancia.TecnicaDeAdministracion = tecnica;
            _instancia.Regiones = new List<RegionDeMemoria>();
            _instancia.Regiones.Add(new RegionDeMemoria(tamanyoTotal));
        }

        /// <summary>
        /// GenerarInstancia must run first. This method does not create an instance lazily.
        /// </summary>
        public static Memoria GetInstancia()
        {
            if (_instancia == null)
            {
                throw new Exception("Debería llamarse a GenerarInstancia antes de GetInstancia");
            }
            return _instancia;
        }

        public void AgregarAColas(Proceso proceso)
        {
            switch(TecnicaDeAdministracion)
            {
                case TecnicasDeAdministracionDeMemoria.MFTMultiplesColas:
                    AgregarAColasMFT(proceso);
                    break;
                case TecnicasDeAdministracionDeMemoria.MVT:
                    AgregarAColasMVT(proceso);
                    break;
                default:
                    throw new Exception("No está definida la técnica de administración de memoria.");
            }
        }

        private void AgregarAColasMVT(Proceso proceso)
        {
            // In MVT processes share one queue instead of per-region queues.
            _procesosEnCola.Add(proceso);
        }

        private void AgregarAColasMFT(Proceso proceso)
        {
            // Tracks the smallest gap between region size and process size found so far among
            // the regions that can hold the process; the index starts at the last region, so the
            // largest one is the fallback for a process that fits nowhere.
            int menorFragmentacion = int.MaxValue;
            int targetIndice = _regiones.Count - 1;
            // Busco la región con menor fragmentación interna posible para el proceso.
            foreach(RegionDeMemoria reg in _regiones)
            {
                // Only regions at least the process size count. For a process of 30 with regions
                // of 25 and 40, the 40 region wins. Because the comparison is strict, ties keep
                // the earlier region.
                if (reg.Tamanyo >= proceso.PCB.MemoriaUtilizada && reg.Tamanyo - proceso.PCB.MemoriaUtilizada < menorFragmentacion)
                {
                    menorFragmentacion = reg.Tamanyo - proceso.PCB.MemoriaUtilizada;
                    targetIndice = _regiones.IndexOf(reg);
                }
            }
            // Trato de encontrar una región inmediatamente posterior a targetIndice que esté libre. Si lo hago, pongo allí al proceso directamente.
            // En caso contrario lo pongo en la cola de targetIndice que es donde estaba el más conveniente.
            int targetPosterior = -1;
            if (_regiones[targetIndice].ProcesosEnEspera != null)
            {
                // Only regions after the chosen one are searched, and the first one with no
                // assigned process that can hold it is taken.
                for (int i = targetIndice + 1; i < _regiones.Count; ++i)
                {
                    if (_regiones[i].ProcesoAsignado == null && _regiones[i].Tamanyo >= proceso.PCB.MemoriaUtilizada)
                    {
                        targetPosterior = i;
                        break;
                    }
                }
            }

            // When no later free region exists, the process waits in the queue of the smallest
            // region that can hold it.
            if (targetPosterior != -1)
            {
                _regiones[targetPosterior].ProcesosEnEspera.Add(proceso);
            }
            else
            {
                _regiones[targetIndice].ProcesosEnEspera.Add(proceso);
            }
        }

        public int ObtenerFragmentacionExterna()
        {
            // Under MFT all free space inside partitions counts as internal fragmentation, so
            // external fragmentation is reported as 0.
            if (_tecnicaDeAdministracion == TecnicasDeAdministracionDeMemoria.MFTMultiplesColas)
            {
                return 0;
            }
            else
            {
                int total = 0;
                // In MVT every unassigned region counts in full. For example, free regions of 10
                // and 30 give 40.
                foreach (RegionDeMemoria reg in _regiones)
                {
                    if (reg.ProcesoAsignado == null)
                    {
                        total += reg.Tamanyo;
                    }
                }
                return total;
            }
        }

        public void AjustarRegionesAProcesos()
        {
            // Count is read on every pass, so each inserted remainder region is visited next. It
            // has no process, so it is skipped.
            for (int i = 0; i < _regiones.Count; ++i)
            {
                if (_regiones[i].ProcesoAsignado != null)
                {
                    if (_regiones[i].ProcesoAsignado.PCB.MemoriaUtilizada < _regiones[i].Tamanyo)
                    {
                        // A region of 100 holding a process that uses 60 becomes 60, followed by a
                        // new free region of 40. Total memory stays the same.
                        int sobra = _regiones[i].Tamanyo - _regiones[i].ProcesoAsignado.PCB.MemoriaUtilizada;
                        _regiones[i].Tamanyo = _regiones[i].ProcesoAsignado.PCB.MemoriaUtilizada;
                        _regiones.Insert(i + 1, new RegionDeMemoria(sobra));
                    }
                }
            }
        }

        // Junta las regiones vacías contiguas.
        public void JuntarRegionesVacias()
        {
            int i = 0;
            // The index only advances when no merge happened. This lets a run of free regions
            // collapse into one: free 10, 20, 30 become a single region of 60.
            while (i < _regiones.Count)
            {
                if (_regiones[i].ProcesoAsignado == null && _regiones.Count > i + 1)
                {
                    if (_regiones[i + 1].ProcesoAsignado == null)
                    {
                        _regiones[i].Tamanyo += _regiones[i + 1].Tamanyo;
                        _regiones.RemoveAt(i + 1);
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
        }

        // Devuelve el número de la región (MFT) o la dirección (MVT) que tiene asignada el proceso recibido por el parámetro.
        public int ObtenerNumeroDeRegionODireccion(Proceso proceso)
        {
            int target = 0;
            for (int i = 0; i < _regiones.Count; ++i)
            {
                if (_regiones[i].ProcesoAsignado == proceso)
                {
                    return target;
                }
                // In MFT the result is a region index. In MVT it is the sum of the sizes of the
                // preceding regions. With sizes 40 and 60 and the process in the second region,
                // MFT gives 1 and MVT gives 40.
                if (_tecnicaDeAdministracion == TecnicasDeAdministracionDeMemoria.MFTMultiplesColas)
                {
                    target++;
                }
                else
                {
                    target += _regiones[i].Tamanyo;
                }
            }
            // If the process is not in any region, the result is the region count in MFT or the
            // total size in MVT, not a sentinel value.
            return target;
        }

        public void VaciarMemoria()
        {
            _procesosEnCola.Clear();
            _regiones.Clear();
        }
    }
}
