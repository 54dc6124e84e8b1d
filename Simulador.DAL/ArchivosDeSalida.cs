/*
 * Turns simulation results into fixed-width text lines and writes them to files, one line per
 * call. Each writer formats the values first and then opens the file in a separate step. The
 * `borrarSiExiste` flag chooses between overwriting and appending. The list overloads write the
 * first item with the caller's flag and append every later item. A whole batch can therefore
 * replace a previous file and still end up with all its lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Simulador.Model.Configuracion;
using Simulador.Model;
using Simulador.Model.Indicadores;
using static SistemaOperativo.Memoria;
using static SistemaOperativo.PlanificadorLargoPlazo;
using static SistemaOperativo.PlanificadorCortoPlazo;

namespace Simulador.DAL
{
    public static class ArchivosDeSalida
    {
        /// <summary>
        /// Does nothing when the path does not exist. Errors from File.Delete, such as a file held
        /// open elsewhere, reach the caller without being wrapped.
        /// </summary>
        public static void BorrarArchivo(String pathAlArchivo)
        {
            if (File.Exists(pathAlArchivo))
            {
                File.Delete(pathAlArchivo);
            }
        }

        //************** Métodos para guardar indicadores de sistema *********************

        public static void GuardarIndicadoresDeSistema( IndicadoresSistema indicadores, String pathAlArchivo)
        {

            // Passing false means append, so repeated calls add one line each to an existing file.
            GuardarIndicadoresDeSistema(indicadores, pathAlArchivo, false);

        }

        /* Formato del archivo de indicadores del sistema.
         * 
         Tiempo Promedio:
         *		TurnAround
         *		Espera
         *		Respuesta
         *		
         * Trabajo finalizado / cada 1000 ut.
        
        Length = 34
        1         2         3         4
        1234567890123456789012345678901234
        ######. #####. #####. ###.##
         */
        public static void GuardarIndicadoresDeSistema(IndicadoresSistema indicadores, String pathAlArchivo, Boolean borrarSiExiste)
        {
            String outStr = null;
            // Formatting is kept apart from file access. A formatting error therefore leaves the
            // file untouched and gets its own message, separate from an I/O error.
            try
            {
                String tTurnAround, tEspera, tRespuesta, tFinalizados;
                // Worked example: a turnaround of 42 formats as "42" and PadLeft(6) makes it "
                // 42". A rate of 3.5 under "###0.00" becomes "3.50", then "   3.50" after
                // PadLeft(7).
                tTurnAround = indicadores.TiempoTurnAroundPromedio.ToString("#####0");
                tEspera = indicadores.TiempoEsperaPromedio.ToString("######0");
                tRespuesta = indicadores.TiempoRespuestaPromedio.ToString("######0");
                tFinalizados = indicadores.TrabajosFinalizadosCada1000ut.ToString("###0.00");

                // PadLeft only adds spaces and never truncates. A value wider than its field
                // lengthens the line and shifts the later columns.
                tTurnAround = tTurnAround.PadLeft(6);
                tEspera = tEspera.PadLeft(6);
                tRespuesta = tRespuesta.PadLeft(6);
                tFinalizados = tFinalizados.PadLeft(7);
                // Widths 6+3+6+3+6+3+7 give the 34-character line described above.
                outStr = tTurnAround + new String(' ', 3) + tEspera + new String(' ', 3) + tRespuesta + new String(' ', 3) + tFinalizados;
            }
            catch (Exception ex)
            {
                throw new Exception("Error al formatear los indicadores de sistema.", ex);
            }

            try
            {
                // The second argument is the append flag, so true for `borrarSiExiste` overwrites
                // the file. StreamWriter creates the file when it is missing.
                using (TextWriter tw = new StreamWriter(pathAlArchivo, !borrarSiExiste))
                {
                    tw.WriteLine(outStr);
                    tw.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al acceder al archivo " + pathAlArchivo, ex);
            }
        }

        //************** Métodos para guardar indicadores de procesos *********************

        /* Formato del archivo de indicadores de los procesos.
        * 
        *	Pid
        *	32
        *	33
        *	34
        *	35
        *	36
        *	37
        *	38
        *	39
        *	40
        *	42
         
        Length = 85
        1         2         3         4         5         6         7         8         9         1
        1234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901
        #### ###### ###### ###### ###### ###### ###### ###### ###### ######
        */
        
        public static void GuardarIndicadoresDeProceso(IndicadoresProceso indicadores, String pathAlArchivo)
        {
            // As with the system indicators, this default appends.
            GuardarIndicadoresDeProceso(indicadores, pathAlArchivo, false);
        }

        public static void GuardarIndicadoresDeProceso(IndicadoresProceso indicadores, String pathAlArchivo, Boolean borrarSiExiste)
        {
            String outStr = null;
            try
            {
                String tPid, tTurnAround, tEspera, tEsperaColaDeListos, tRespuesta, tUsoProcesador, tUsoES, tUsoProcesadorYES, tMemoria, tRegionDeInicio;
                // The PID gets a 4-wide field. Every other indicator gets 6, with 3 spaces between
                // fields.
                tPid = indicadores.Pid.ToString("###0");
                tTurnAround = indicadores.TiempoTurnAround.ToString("#####0");
                tEsperaColaDeListos = indicadores.TiempoEsperaEnColaDeListos.ToString("#####0");
                tEspera = indicadores.TiempoEsperaTotal.ToString("#####0");
                tRespuesta = indicadores.TiempoRespuesta.ToString("#####0");
                tUsoProcesador = indicadores.TiempoUsoProcesador.ToString("#####0");
                tUsoES = indicadores.TiempoUsoES.ToString("#####0");
                tUsoProcesadorYES = indicadores.TiempoUsoProcesadorYES.ToString("#####0");
                tMemoria = indicadores.TiempoTotalEnMemoria.ToString("#####0");
                tRegionDeInicio = indicadores.NumeroRegionDirInicio.ToString("#####0");
                tPid = tPid.PadLeft(4);
                tTurnAround = tTurnAround.PadLeft(6);
                tEsperaColaDeListos = tEsperaColaDeListos.PadLeft(6);
                tEspera = tEspera.PadLeft(6);
                tRespuesta = tRespuesta.PadLeft(6);
                tUsoProcesador = tUsoProcesador.PadLeft(6);
                tUsoES = tUsoES.PadLeft(6);
                tUsoProcesadorYES = tUsoProcesadorYES.PadLeft(6);
                tMemoria = tMemoria.PadLeft(6);
                tRegionDeInicio = tRegionDeInicio.PadLeft(6);
                // Column order is PID, turnaround, ready-queue wait, total wait, response, CPU
                // use, I/O use, CPU plus I/O, time in memory, start region. That is 4 + 9×(3+6) =
                // 85 characters.
                outStr = tPid + new String(' ', 3) + tTurnAround + new String(' ', 3) + tEsperaColaDeListos + new String(' ', 3) + tEspera + new String(' ', 3) + tRespuesta + new String(' ', 3) + tUsoProcesador + new String(' ', 3) + tUsoES + new String(' ', 3) + tUsoProcesadorYES + new String(' ', 3) + tMemoria + new String(' ', 3) + tRegionDeInicio;
            }
            catch (Exception ex)
            {
                throw new Exception("Error al formatear los indicadores de proceso.", ex);
            }


            try
            {
                // Every call opens, writes one line and closes the file, so a list of N entries
                // opens it N times.
                using (TextWriter tw = new StreamWriter(pathAlArchivo, !borrarSiExiste))
                {
                    tw.WriteLine(outStr);
                    tw.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al acceder al archivo " + pathAlArchivo, ex);
            }
        }

        public static void GuardarIndicadoresDeProceso(IList<IndicadoresProceso> indicadores, String pathAlArchivo)
        {

            // Appends the whole list to whatever the file already holds.
            GuardarIndicadoresDeProceso(indicadores, pathAlArchivo, false);
        }

        public static void GuardarIndicadoresDeProceso(IList<IndicadoresProceso> indicadores, String pathAlArchivo, Boolean borrarSiExiste)
        {
            //Escribimos los indicadores del primer proceso para que borre el archivo previo si es que existe ese archivo
            if (indicadores.Count > 0)
            {
                // Only this first write uses the caller's flag. With three entries and true, entry
                // 0 overwrites the file and entries 1 and 2 are appended, leaving three lines. An
                // empty list writes nothing, so an old file survives even when true was passed.
                GuardarIndicadoresDeProceso(indicadores[0], pathAlArchivo, borrarSiExiste);
            }

            //Escribimos al final del archivo los indicadores de los procesos restantes, si es que hay alguno
            if (indicadores.Count > 1)
            {
                for (int i = 1; i < indicadores.Count; i++)
                {
                    // Forced to append so later entries do not erase the earlier ones. If one
                    // entry throws, the lines written before it stay in the file.
                    GuardarIndicadoresDeProceso(indicadores[i], pathAlArchivo, false);
                }
            }
        }

        //************** Métodos para guardar eventos *********************
        public static void GuardarEvento(Evento evento, String pathAlArchivo)
        {

            // Appends to the file by default.
            GuardarEvento(evento, pathAlArchivo, false);
        }

        /*
         Formato del archivo de eventos
        *	ID
        *	2,3
        *	4,9
        *	10,13
        *	14,17
        *	18,21
        *	22,27
         
        12        23        34        45        56        67        78        89        90
        123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
        ## ########## ## #### # # ######
         */
        public static void GuardarEvento(Evento evento, String pathAlArchivo, Boolean borrarSiExiste)
        {

            // This check sits outside the try blocks, so a null path surfaces with this message
            // directly and is not wrapped.
            if (pathAlArchivo == null)
            {
                throw new Exception("El path al archivo no puede ser nulo.");
            }

            String outStr = null;
            try
            {
                if (evento != null)
                {
                    String tID, tOcurrencia, tUID, tPID, tPxPU, tPxPS, tFrag;
                    tID = evento.ID.ToString("#0");
                    tOcurrencia = evento.TiempoDeOcurrencia.ToString("########0");
                    // Events without a user or process still fill the column. These defaults are
                    // already padded to the field widths of 2 and 4.
                    tUID = " 0";
                    if (evento.Usuario != null)
                        tUID = evento.Usuario.UID.ToString("#0");
                    tPID = "   0";
                    if (evento.Proceso != null)
                        tPID = evento.Proceso.PCB.PID.ToString("###0");
                    // Both priorities use a 1-wide field. A value of 10 or more, or a negative
                    // one, prints wider and shifts the columns after it.
                    tPxPU = evento.PrioridadUsuario.ToString("0");
                    tPxPS = evento.PrioridadProceso.ToString("0");
                    tFrag = evento.FragmentacionMemoria.ToString("#####0");
                    tID = tID.PadLeft(2);
                    tOcurrencia = tOcurrencia.PadLeft(10);
                    tUID = tUID.PadLeft(2);
                    tPID = tPID.PadLeft(4);
                    tPxPU = tPxPU.PadLeft(1);
                    tPxPS = tPxPS.PadLeft(1);
                    tFrag = tFrag.PadLeft(6);
                    // Widths 2+3+10+3+2+3+4+3+1+3+1+3+6 make a 44-character event line.
                    outStr = tID + new String(' ', 3) + tOcurrencia + new String(' ', 3) + tUID + new String(' ', 3) + tPID + new String(' ', 3) + tPxPU + new String(' ', 3) + tPxPS + new String(' ', 3) + tFrag;
                }
                else
                {
                    // Thrown inside the try, so the caller sees "Error al formatear los valores
                    // del evento." with this message as the inner exception.
                    throw new Exception("El evento no puede ser nulo.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al formatear los valores del evento.", ex);
            }


            try
            {
                // Same open-write-close pattern as the indicator writers, with the append flag the
                // inverse of `borrarSiExiste`.
                using (TextWriter tw = new StreamWriter(pathAlArchivo, !borrarSiExiste))
                {
                    tw.WriteLine(outStr);
                    tw.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al acceder al archivo " + pathAlArchivo, ex);
            }
        }

        public static void GuardarEvento(IList<Evento> eventos, String pathAlArchivo)
        {
            // Default batch write appends every event to the existing file.
            GuardarEvento(eventos, pathAlArchivo, false);
        }

        public static void GuardarEvento(IList<Evento> eventos, String pathAlArchivo, Boolean borrarSiExiste)
        {
            //Escribimos el primer evento para que borre el archivo previo si es que existe ese archivo
            if (eventos.Count > 0)
            {
                // Only the first event uses the caller's flag, so one batch can start a fresh
                // file. A null list fails here on Count before any write, without a wrapping
                // message.
                GuardarEvento(eventos[0], pathAlArchivo, borrarSiExiste);
            }

            //Escribimos al final del archivo los eventos restantes, si es que hay alguno
            if (eventos.Count > 1)
            {
                for (int i = 1; i < eventos.Count; i++)
                {
                    // Later events always append after the first.
                    GuardarEvento(eventos[i], pathAlArchivo, false);
                }
            }
        }
    }
}
