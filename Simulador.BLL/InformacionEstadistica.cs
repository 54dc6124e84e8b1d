using System.Linq;
using System.Collections.Generic;

using SistemaOperativo;

using Simulador.Model.Indicadores;
using Simulador.DAL;

namespace Simulador.BLL
{
	/// <summary>
	/// Reads the memory and process-table singletons to build reports and save timing figures.
	/// </summary>
	public class InformacionEstadistica
	{
		public IList<RegionDeMemoria> ObtenerEstadoMemoria()
		{
			return Memoria.GetInstancia().Regiones;
		}

		public bool MemoriaEsMFT()
		{
			return Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MFTMultiplesColas;
		}

		public bool MemoriaEsMVT()
		{
			return Memoria.GetInstancia().TecnicaDeAdministracion == Memoria.TecnicasDeAdministracionDeMemoria.MVT;
		}

		public IList<Proceso> ObtenerListadoProcesos()
		{
			return TablaDeProcesos.GetInstancia().DevolverListadoProcesos();
		}

		public IList<Proceso> ObtenerListadoProcesosTerminados()
		{
			IList<Proceso> procesos = TablaDeProcesos.GetInstancia().DevolverListadoProcesos();

			// Only finished processes are kept, ordered by their finish timestamp, so the earliest
			// finisher comes first.
			return procesos.Where(p => p.PCB.Estado == ProcessControlBlock.EstadosDeProceso.Terminado)
							.OrderBy(p => p.PCB.TimestampDeFinalizacion)
							.ToList();
		}

		#region Guardar información pertinente

		public void GuardarIndicadoresDeSistema(string pathAlArchivo)
		{
			IndicadoresSistema indicadores = new IndicadoresSistema();
			int _cantidadProcesos = 0;
			int _tiempoEsperaTotal = 0;
			int _turnAroundMaximo = int.MinValue;
			int _turnAroundPromedio;
			int _tiempoRespuestaTotal;
			
			//Tomo la información estadistica de la tabla de procesos
			IList<Proceso> procesos = TablaDeProcesos.GetInstancia().DevolverListadoProcesos();

			//Cantidad de procesos
			_cantidadProcesos = procesos.Count;
			
			//Tiempo de espera total
			_tiempoEsperaTotal = procesos.Sum(p => p.TiempoDeEspera);
		
			//TurnAround Promedio
			_turnAroundPromedio = (int) procesos.Average(p => p.PCB.TimestampDeFinalizacion - p.PCB.Timestamp);

			//TurnAround Máximo
			_turnAroundMaximo = procesos.Max(p => p.PCB.TimestampDeFinalizacion - p.PCB.Timestamp);

			//Tiempo de respuesta total, de la llegada a la primera ejecución
			_tiempoRespuestaTotal = procesos.Sum(p => p.RangoDeEjecuciones[0].TimestampInicioEjecucion - p.PCB.Timestamp);
			//Jobs Por unidad de Tiempo
			float trabajosCada1000ut = 1000f * _cantidadProcesos / _turnAroundMaximo;  

			indicadores.TiempoEsperaPromedio = (float) _tiempoEsperaTotal / _cantidadProcesos;
			indicadores.TiempoRespuestaPromedio = (float) _tiempoRespuestaTotal / _cantidadProcesos;
			indicadores.TiempoTurnAroundPromedio = _turnAroundPromedio;
			indicadores.TrabajosFinalizadosCada1000ut = trabajosCada1000ut;			

			ArchivosDeSalida.GuardarIndicadoresDeSistema(indicadores, pathAlArchivo);
		}
		
		public void GuardarIndicadoresDeProceso(string pathAlArchivo)
		{
			//Tomo la información estadistica de la tabla de procesos
			IList<Proceso> procesos = TablaDeProcesos.GetInstancia().DevolverListadoProcesos();

			IndicadoresProceso data;
			
			foreach(Proceso p in procesos)
			{
				data = new IndicadoresProceso();

				data.NumeroRegionDirInicio = p.PCB.NumeroRegionODireccionInicio;
				data.Pid = p.PCB.PID;
				
				//Tiempo en la cola de ready
				data.TiempoEsperaEnColaDeListos = p.TiempoDeEsperaEnColaDeListos;
				
				//Tiempo de espera Total
				data.TiempoEsperaTotal = p.TiempoDeEspera;
				// Response runs from arrival to the first execution; time in memory and turnaround
				// use finish minus arrival. For example, a process that arrived at 40, first ran
				// at 55 and finished at 130 gets 15, 90 and 90.
				data.TiempoRespuesta = p.RangoDeEjecuciones[0].TimestampInicioEjecucion - p.PCB.Timestamp;
				data.TiempoTotalEnMemoria = p.PCB.TimestampDeFinalizacion - p.PCB.Timestamp;
				data.TiempoTurnAround = p.PCB.TimestampDeFinalizacion - p.PCB.Timestamp;
				data.TiempoUsoES = 0;
				data.TiempoUsoProcesador = 0;
				
				//Tiempo en procesador
				data.TiempoUsoProcesador = p.RangoDeEjecuciones.Sum(rango => rango.TimestampFinalEjecucion - rango.TimestampInicioEjecucion);
				data.TiempoUsoProcesadorYES = data.TiempoUsoProcesador + data.TiempoUsoES;
				
				// One record is written per process to the same path, in process-table order.
				ArchivosDeSalida.GuardarIndicadoresDeProceso(data, pathAlArchivo);
			}
		}

		#endregion
	}
}
