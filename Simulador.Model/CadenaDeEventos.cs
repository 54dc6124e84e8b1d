/*
 * Keeps the simulation's pending events in one shared list, ordered by occurrence time and reached
 * through GetCadenaEventos. AgregarEvento inserts each event at its sorted position. The lookup
 * methods scan that list for an exact moment or for the nearest later one. The removal methods
 * drop events by reference, by process, by process id on finalization events, or by quantum-expiry
 * type. VaciarCadena empties the list but keeps the same shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SistemaOperativo;
namespace Simulador.Model
{
    public class CadenaDeEventos
    {
        #region ATRIBUTOS

        // Variables donde se almacenaran los eventos a ocurrir
        IList<Evento> _eventos = new List<Evento>();
        private static CadenaDeEventos _cadenaEventos;

        #endregion


        #region METODOS

        /// <summary>
        /// Skips an event that Contains already finds in the list. Otherwise it stops at the first
        /// event whose time is not smaller and inserts there, so a new event goes ahead of existing
        /// ones with the same time: for times 2, 5, 5, 8, adding a 5 stops at index 1.
        /// </summary>
        public void AgregarEvento(Evento evento)
        {
            if (_eventos.Contains(evento) == false)
            {
                int inicio = 0;

                while (inicio < _eventos.Count && _eventos[inicio].TiempoDeOcurrencia < evento.TiempoDeOcurrencia)
                {
                    inicio++;
                }

                if (inicio < _eventos.Count)
                {
                    _eventos.Insert(inicio, evento);
                }
                else
                {
                    _eventos.Add(evento);
                }
            }
        }

        public void QuitarEvento(Evento evento)
        {
            _eventos.Remove(evento);
        }

        /// <summary>
        /// The index advances only when nothing was removed, because RemoveAt shifts the next
        /// element into slot i. The other removal loops rely on the same rule.
        /// </summary>
        public void QuitarEventoDeFinalizacionDeProceso(int pid)
        {
            int i = 0;
            while (i < _eventos.Count)
            {
                if (_eventos[i].TipoDeEvento == Evento.TiposDeEvento.FinalizacionDeProceso && _eventos[i].Proceso.PCB.PID == pid)
                {
                        _eventos.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns a new list, so removing events from the chain while iterating the result does
        /// not disturb that iteration.
        /// </summary>
        public IList<Evento> ObtenerEventosParaMomento(int momento)
        {
            IList<Evento> result = new List<Evento>();

            foreach (Evento evento in _eventos)
            {
                if (evento.TiempoDeOcurrencia == momento)
                {
                    result.Add(evento);
                }
            }

            return result;
        }

        public static CadenaDeEventos GetCadenaEventos()
        {
            if (_cadenaEventos == null)
            {
                _cadenaEventos = new CadenaDeEventos();
            }
            return _cadenaEventos;
        }

        /// <summary>
        /// Returns the smallest occurrence time at or after momento, or -1 when no event is that
        /// late. The loop raises momento by one until it equals a collected time. It always ends,
        /// because every collected time is at least the start. With events at 3 and 7 and momento
        /// 5, the result is 7.
        /// </summary>
        public int MomentoMasProximo(int momento)
        {
            IList<Evento> eventosMayoresOIguales = new List<Evento>();

            foreach (Evento evento in _eventos)
            {
                if (evento.TiempoDeOcurrencia >= momento)
                {
                    eventosMayoresOIguales.Add(evento);
                }
            }

            if (eventosMayoresOIguales.Count == 0)
            {
                return -1;
            }

            while (eventosMayoresOIguales.Count > 0)
            {
                foreach (Evento evento in eventosMayoresOIguales)
                {
                    if (evento.TiempoDeOcurrencia == momento)
                    {
                        return momento;
                    }
                }
                momento++;
            }

            return -1;
        }

        public void QuitarEventosDeProceso(Proceso proceso)
        {
            int i = 0;
            while (i < _eventos.Count)
            {
                if (_eventos[i].Proceso == proceso)
                {
                    _eventos.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        public void QuitarEventosDeQuantum()
        {
            int i = 0;
            while (i < _eventos.Count)
            {
                if (_eventos[i].TipoDeEvento == Evento.TiposDeEvento.FinalizacionDeQuantum)
                {
                    _eventos.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns the first match in list order, which after sorted insertion is the most recently
        /// added event with that time, or null when none matches.
        /// </summary>
        public Evento ObtenerEventoParaMomento(int momento)
        {
            for (int i = 0; i < _eventos.Count; i++)
            {
                if (_eventos[i].TiempoDeOcurrencia == momento)
                {
                    return _eventos[i];
                }
            }

            return null;
        }

        public void VaciarCadena()
        {
            _eventos.Clear();
        }
        #endregion


    }
}
