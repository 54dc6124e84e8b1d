/*
 * Loads the general, user and process configuration files through the data layer and then checks
 * the loaded singleton instances for consistency. CargarConfiguraciones is the public entry. Each
 * private loader wraps a data-layer failure in an exception that names the file, and the entry
 * point wraps that once more, so a caller sees a generic message whose inner exception names the
 * file. Validation runs only after all three loads succeed. It reads each configuration back
 * through GetInstancia, and its exceptions reach the caller unwrapped.
 */
using System;
using System.Linq;
using Simulador.Model.Configuracion;
using Simulador.DAL;
using SistemaOperativo;
using TecnicasDeAdministracionDeMemoria = SistemaOperativo.Memoria.TecnicasDeAdministracionDeMemoria;
using AlgoritmosDeSchedulingLargoPlazo = SistemaOperativo.PlanificadorLargoPlazo.AlgoritmosDeSchedulingLargoPlazo;

namespace Simulador.BLL
{
	public static class Configuraciones
	{
		#region Carga de archivos de configuracion
		/// <summary>
		/// The three loaders share one pattern: delegate to ArchivosDeConfiguracion and rethrow any
		/// failure with the path appended, keeping the original exception as the inner one.
		/// </summary>
		private static void CargarConfiguracionProcesos(String pathArchivoProcesos)
		{
			try
			{
				ArchivosDeConfiguracion.CargarConfiguracionDeProcesos(pathArchivoProcesos);
			}
			catch(Exception e)
			{
				throw new Exception("Ocurrió un error al intentar cargar la configuración de procesos desde el archivo " + pathArchivoProcesos, e);
			}
		}

		private static void CargarConfiguracionUsuarios(String pathArchivoUsuarios)
		{
			try
			{
				ArchivosDeConfiguracion.CargarConfiguracionDeUsuarios(pathArchivoUsuarios);
			}
			catch(Exception e)
			{
				throw new Exception("Ocurrió un error al intentar cargar la configuración de usuarios desde el archivo " + pathArchivoUsuarios, e);
			}
		}

		private static void CargarConfiguracionGeneral(String pathArchivoConfiguracion)
		{
			try
			{
				ArchivosDeConfiguracion.CargarConfiguracionGeneral(pathArchivoConfiguracion);

			}
			catch(Exception e)
			{
				throw new Exception("Ocurrió un error al intentar cargar la configuración general desde el archivo " + pathArchivoConfiguracion, e);
			}
		}

		/// <summary>
		/// Loads in a fixed order: general, then users, then processes. The first failing load
		/// stops the rest, so later configurations are not loaded.
		/// </summary>
		public static void CargarConfiguraciones(String archivoConfiguracionGeneral, String archivoConfiguracionUsuarios, String archivoConfiguracionProcesos)
		{
			try
			{
				CargarConfiguracionGeneral(archivoConfiguracionGeneral);
				CargarConfiguracionUsuarios(archivoConfiguracionUsuarios);
				CargarConfiguracionProcesos(archivoConfiguracionProcesos);
			}
			catch(Exception e)
			{
				throw new Exception("Ocurrió un error al inicializar las configuraciones.", e);
			}

			// These calls sit outside the try block, so validation errors are not wrapped in the
			// initialization message. Each overload matches the static type of the instance
			// passed.
			ValidarDatosConfiguracion(ConfiguracionGeneral.GetInstancia());
			ValidarDatosConfiguracion(ConfiguracionUsuarios.GetInstancia());
			ValidarDatosConfiguracion(ConfiguracionProcesos.GetInstancia());
		}
		#endregion

		#region Validación de datos de configuración
		/// <summary>
		/// Checks memory settings and the long-term scheduler choice together. Each check throws at
		/// the first rule broken.
		/// </summary>
		private static void ValidarDatosConfiguracion(ConfiguracionGeneral config)
		{
			//Memoria MVT elegida pero sin espacio disponible
			if(config.TecnicaDeAdministracionDeMemoria == TecnicasDeAdministracionDeMemoria.MVT)
				if(config.CantidadDeMemoriaDisponible <= 0)
					throw new Exception("Se eligió MVT como técnica de administración de memoria y no hay memoria disponible.");
			
			//Memoria MFT con MultipleQueues elegida pero sin espacio disponible
			if(config.TecnicaDeAdministracionDeMemoria == TecnicasDeAdministracionDeMemoria.MFTMultiplesColas)
			{
				// Negative region sizes are rejected. A size of zero is accepted and is treated
				// below as an undefined region.
				if(config.CantidadDeMemoriaRegion1 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 1 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion2 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 2 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion3 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 3 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion4 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 4 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion5 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 5 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion6 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 6 posee una cantidad no válida asignada.");
				if(config.CantidadDeMemoriaRegion7 < 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y la región 7 posee una cantidad no válida asignada.");

				// Negatives were already rejected, so a zero sum means all seven regions are zero.
				if(config.CantidadDeMemoriaRegion1 + config.CantidadDeMemoriaRegion2 + config.CantidadDeMemoriaRegion3 + config.CantidadDeMemoriaRegion4 + config.CantidadDeMemoriaRegion5 + config.CantidadDeMemoriaRegion6 + config.CantidadDeMemoriaRegion7 == 0)
					throw new Exception("Se eligió MFT con múltiples colas como técnica de administración de memoria y no hay regiones definidas.");

				//Validar el orden de las particiones
				if(config.CantidadDeMemoriaRegion1 > config.CantidadDeMemoriaRegion2 && config.CantidadDeMemoriaRegion2 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
				// Each ordering check compares only two neighbouring regions and is skipped when
				// the larger-numbered one is zero. For example, 300 then 200 throws. Sizes 100, 0,
				// 50 pass, because 100 is never compared with 50.
				if(config.CantidadDeMemoriaRegion2 > config.CantidadDeMemoriaRegion3 && config.CantidadDeMemoriaRegion3 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
				if(config.CantidadDeMemoriaRegion3 > config.CantidadDeMemoriaRegion4 && config.CantidadDeMemoriaRegion4 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
				if(config.CantidadDeMemoriaRegion4 > config.CantidadDeMemoriaRegion5 && config.CantidadDeMemoriaRegion5 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
				if(config.CantidadDeMemoriaRegion5 > config.CantidadDeMemoriaRegion6 && config.CantidadDeMemoriaRegion6 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
				if(config.CantidadDeMemoriaRegion6 > config.CantidadDeMemoriaRegion7 && config.CantidadDeMemoriaRegion7 > 0)
					throw new Exception("En MFT las regiones de memoria deben estar definidas de forma creciente para poder aplicar correctamente el algoritmo de rebalse de colas.");
			}
			
			//Las dos formas de trabajo de la memoria deben tener asociado un algoritmo válido para funcionar según lo esperado
			if((config.TecnicaDeAdministracionDeMemoria == TecnicasDeAdministracionDeMemoria.MFTMultiplesColas) &&
			   ((config.AlgoritmoDeSchedulingLargoPlazo != AlgoritmosDeSchedulingLargoPlazo.FCFSNoEstricto) &&
			 	(config.AlgoritmoDeSchedulingLargoPlazo != AlgoritmosDeSchedulingLargoPlazo.PrioridadDeUsuario)))
			{
				// MFT with multiple queues accepts only FCFSNoEstricto or PrioridadDeUsuario as its
				// long-term algorithm.
				throw new Exception("Se eligió la técnica de administración de memoria MFT con múltiples colas y un algoritmo de Scheduling de Largo Plazo no compatible.");
			}
			// MVT accepts only FirstFit, BestFit or WorstFit as the long-term algorithm. Other
			// memory techniques are not checked against the algorithm here.
			if((config.TecnicaDeAdministracionDeMemoria == TecnicasDeAdministracionDeMemoria.MVT) &&
				((config.AlgoritmoDeSchedulingLargoPlazo != AlgoritmosDeSchedulingLargoPlazo.FirstFit) &&
				 (config.AlgoritmoDeSchedulingLargoPlazo != AlgoritmosDeSchedulingLargoPlazo.BestFit) &&
				 (config.AlgoritmoDeSchedulingLargoPlazo != AlgoritmosDeSchedulingLargoPlazo.WorstFit)))
			{
				throw new Exception("Se eligió la técnica de administración de memoria MVT y un algoritmo de Scheduling de Largo Plazo no compatible.");
			}
		}
		
		/// <summary>
		/// Each user needs a non-empty name and a UID that no other user shares. An empty list
		/// passes.
		/// </summary>
		private static void ValidarDatosConfiguracion(ConfiguracionUsuarios config)
		{
			//UID no repetidos
			foreach(Usuario usuario in config.ListaDeUsuarios)
			{
				if(String.IsNullOrEmpty(usuario.Nombre))
					throw new Exception("El usuario con ID " + usuario.UID + " tiene su nombre de usuario en blanco.");				
				// The count includes the current user, so a result above one means another entry
				// has the same UID. The error is raised on the first of the duplicates reached in
				// list order.
				if(config.ListaDeUsuarios.Count(u => u.UID == usuario.UID) > 1)
					throw new Exception("El ID de usuario " + usuario.UID + " está duplicado.");			
			}
		}

		/// <summary>
		/// Each process must have a user and a PID that no other process shares.
		/// </summary>
		private static void ValidarDatosConfiguracion(ConfiguracionProcesos config)
		{
			ConfiguracionUsuarios.GetInstancia();
			//Usuarios inexistentes y PIDS no repetidos
			foreach(Proceso proc in config.ListaDeProcesos)
			{
				// A null user is reported as a user that does not exist.
				if(proc.PCB.Usuario == null)
					throw new Exception("El proceso " + proc.PCB.PID + " está asignado a un usuario que no existe.");	
				// Same duplicate rule as for UIDs: the count includes the process itself, so only
				// a count above one throws.
				if(config.ListaDeProcesos.Count(p => p.PCB.PID == proc.PCB.PID) > 1)
					throw new Exception("El Process ID " + proc.PCB.PID + " está duplicado.");
			}
		}
		#endregion

	}
}
