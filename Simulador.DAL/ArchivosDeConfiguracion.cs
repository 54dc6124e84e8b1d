using System;
using System.Collections.Generic;
using Simulador.Model.Configuracion;
using System.IO;
using static SistemaOperativo.Memoria;
using static SistemaOperativo.PlanificadorLargoPlazo;
using static SistemaOperativo.PlanificadorCortoPlazo;
namespace Simulador.DAL
{
    /// <summary>
    /// Reads the three fixed-width input files. Each reader loads the whole file first and parses
    /// it afterwards, so an I/O failure and a format failure surface as two different wrapped
    /// exceptions.
    /// </summary>
    public static class ArchivosDeConfiguracion
    {
        /* Formato del archivo de configuración general
         * Caracter 0:	Algoritmo de scheduling de corto plazo:
         *                 1 = FCFS no estricto
         *                 2 = Prioridades sin desalojo
         *                 3 = Prioridades con desalojo
         *                 4 = SJF con desalojo (SRTF)
         *                 5 = Round-Robin
         * Caracter 3:	Quantum para aquellos algoritmos que lo usen (up to 3 columns)
         * Caracter 8:	Context Switch en UT (up to 2 columns).
         * Caracter 12:	Técnica de administración de memoria:
         *                 1 = MFT con múltiples colas
         *                 2 = MVT
         * Caracter 15:	Algoritmo de scheduling de largo plazo:
         *                 1 = FCFS no estricto (MFT)
         *                 2 = Prioridad de usuarios (MFT)
         *                 3 = Best fit (MVT)
         *                 4 = First fit (MVT)
         *                 5 = Worst fit (MVT)
         * Caracter 18: Tamaño de la memoria RAM en bytes (up to 6 columns)
         * Caracter 26: Tamaño de memoria de la Región 1
         * Caracter 34: Tamaño de memoria de la Región 2
         * Caracter 42: Tamaño de memoria de la Región 3
         * Caracter 50: Tamaño de memoria de la Región 4
         * Caracter 58: Tamaño de memoria de la Región 5
         * Caracter 66: Tamaño de memoria de la Región 6
         * Caracter 74: Tamaño de memoria de la Región 7
        */
        public static ConfiguracionGeneral CargarConfiguracionGeneral(String pathAlArchivo)
        {
            // Only the first line of the general settings file is read; anything after it is
            // ignored.
            String line = null;
            TextReader tr = null;
            ConfiguracionGeneral cfgG;
            try
            {
                tr = new StreamReader(pathAlArchivo);
                line = tr.ReadLine(); //Leo la linea entera
                // The reader is closed only on success. If ReadLine throws, the stream stays open
                // until it is collected.
                tr.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al leer el archivo " + pathAlArchivo, ex);
            }

            // The instance is created before parsing. A value that fails to parse leaves it partly
            // filled, with the fields before the bad one already set.
            cfgG = ConfiguracionGeneral.GenerarInstancia();
            try
            {
                // The line must be at least 80 characters, since the last region field spans
                // columns 74 to 79. A shorter line makes Substring throw, and that is reported as
                // an invalid value.
                String sST = line.Substring(0, 1);
                String Q = line.Substring(3, 3);
                String cS = line.Substring(8, 2);
                String tAddM = line.Substring(12, 1);
                String aSLP = line.Substring(15, 1);
                String tRAMdisp = line.Substring(18, 6);
                String regTam1 = line.Substring(26, 6);
                String regTam2 = line.Substring(34, 6);
                String regTam3 = line.Substring(42, 6);
                String regTam4 = line.Substring(50, 6);
                String regTam5 = line.Substring(58, 6);
                String regTam6 = line.Substring(66, 6);
                // Every offset here must match the layout described above the method. Shifting one
                // field without the others silently reads neighbouring padding or digits.
                String regTam7 = line.Substring(74, 6);

                //Eliminamos los espacios en blanco que pueda haber puestos por padding
                sST = sST.Trim();
                // After trimming, a field that was all blanks becomes an empty string, and
                // Convert.ToInt32 rejects that. So quantum, context switch, RAM and all seven
                // region sizes must always be filled in, even when the chosen algorithm or memory
                // technique does not use them.
                Q = Q.Trim();
                cS = cS.Trim();
                tAddM = tAddM.Trim();
                aSLP = aSLP.Trim();
                tRAMdisp = tRAMdisp.Trim();
                regTam1 = regTam1.Trim();
                regTam2 = regTam2.Trim();
                regTam3 = regTam3.Trim();
                regTam4 = regTam4.Trim();
                regTam5 = regTam5.Trim();
                regTam6 = regTam6.Trim();
                regTam7 = regTam7.Trim();

                //Interpretamos los valores leidos en cada atributo de ConfiguracionGeneral
                switch (sST)
                {
                    case "1":
                        {
                            cfgG.AlgoritmoDeSchedulingCortoPlazo = AlgoritmosDePlanificacionCortoPlazo.FCFSNoEstricto;
                            break;
                        }
                    case "2":
                        {
                            cfgG.AlgoritmoDeSchedulingCortoPlazo = AlgoritmosDePlanificacionCortoPlazo.PrioridadesSinDesalojo;
                            break;
                        }
                    case "3":
                        {
                            cfgG.AlgoritmoDeSchedulingCortoPlazo = AlgoritmosDePlanificacionCortoPlazo.PrioridadesConDesalojo;
                            break;
                        }
                    case "4":
                        {
                            cfgG.AlgoritmoDeSchedulingCortoPlazo = AlgoritmosDePlanificacionCortoPlazo.SJFConDesalojo;
                            break;
                        }
                    case "5":
                        {
                            cfgG.AlgoritmoDeSchedulingCortoPlazo = AlgoritmosDePlanificacionCortoPlazo.RoundRobin;
                            break;
                        }
                    default:
                        {
                            // This throw is caught by the surrounding catch and rethrown as the
                            // generic invalid-value message, with this text kept as the inner
                            // exception.
                            throw new Exception("Algoritmo de scheduling de corto plazo no válido: " + sST);
                        }
                }
                cfgG.ValorDelQuantum = Convert.ToInt32(Q);
                cfgG.TiempoDeContextSwitching = Convert.ToInt32(cS);

                switch (tAddM)
                {
                    case "1":
                        {
                            cfgG.TecnicaDeAdministracionDeMemoria = TecnicasDeAdministracionDeMemoria.MFTMultiplesColas;
                            break;
                        }
                    case "2":
                        {
                            cfgG.TecnicaDeAdministracionDeMemoria = TecnicasDeAdministracionDeMemoria.MVT;
                            break;
                        }
                    default:
                        {
                            throw new Exception("Técnica de administración de memoria no válida: " + tAddM);
                        }
                }

                // Unlike the other two codes, this switch has no default. An unknown long-term
                // code leaves AlgoritmoDeSchedulingLargoPlazo at whatever value the new instance
                // already holds, and no error is raised.
                switch (aSLP)
                {
                    case "1":
                        {
                            cfgG.AlgoritmoDeSchedulingLargoPlazo = AlgoritmosDeSchedulingLargoPlazo.FCFSNoEstricto;
                            break;
                        }
                    case "2":
                        {
                            cfgG.AlgoritmoDeSchedulingLargoPlazo = AlgoritmosDeSchedulingLargoPlazo.PrioridadDeUsuario;
                            break;
                        }
                    case "3":
                        {
                            cfgG.AlgoritmoDeSchedulingLargoPlazo = AlgoritmosDeSchedulingLargoPlazo.BestFit;
                            break;
                        }
                    case "4":
                        {
                            cfgG.AlgoritmoDeSchedulingLargoPlazo = AlgoritmosDeSchedulingLargoPlazo.FirstFit;
                            break;
                        }
                    case "5":
                        {
                            cfgG.AlgoritmoDeSchedulingLargoPlazo = AlgoritmosDeSchedulingLargoPlazo.WorstFit;
                            break;
                        }
                }

                cfgG.CantidadDeMemoriaDisponible = Convert.ToInt32(tRAMdisp);
                cfgG.CantidadDeMemoriaRegion1 = Convert.ToInt32(regTam1);
                cfgG.CantidadDeMemoriaRegion2 = Convert.ToInt32(regTam2);
                cfgG.CantidadDeMemoriaRegion3 = Convert.ToInt32(regTam3);
                cfgG.CantidadDeMemoriaRegion4 = Convert.ToInt32(regTam4);
                cfgG.CantidadDeMemoriaRegion5 = Convert.ToInt32(regTam5);
                cfgG.CantidadDeMemoriaRegion6 = Convert.ToInt32(regTam6);
                cfgG.CantidadDeMemoriaRegion7 = Convert.ToInt32(regTam7);
            }
            catch (Exception ex)
            {
                throw new Exception("Se detectó un valor inválido en la lectura del archivo de configuración.", ex);
            }
            return cfgG;
        }

        /* Formato del archivo de usuarios
         * Caracter 0:	UID
         * Caracter 4:	Nombre
         * Caracter 14:	Prioridad
         
        00  Nombre    3
        123456789012345
         */
        public static ConfiguracionUsuarios CargarConfiguracionDeUsuarios(String pathAlArchivo)
        {
            // All lines are buffered first, so the file is fully read and closed before any user
            // is built.
            IList<String> lineas = new List<String>();
            TextReader tr = null;
            String line;
            try
            {
                tr = new StreamReader(pathAlArchivo);
                line = tr.ReadLine(); //Leo la linea entera, uso variable temporal
                // A file with no lines at all is rejected. A file with only an empty line passes
                // this check and then fails parsing instead.
                if (line == null)
                {
                    // Thrown inside the try, so the caller receives it wrapped as a read error for
                    // the path.
                    throw new Exception("El archivo de configuración de usuarios está vacío.");
                }
                while (line != null)
                {
                    lineas.Add(line);
                    line = tr.ReadLine(); //Leo la linea entera, uso variable temporal
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al leer el archivo " + pathAlArchivo, ex);
            }
            finally
            {
                // The reader is closed here whether the read ends or throws, as on an empty file.
                if (tr != null)
                {
                    tr.Close();
                }
            }

            ConfiguracionUsuarios cfgU;
            // GenerarInstancia is called on each load. Users are added to that instance's list,
            // and the process loader looks them up later through GetInstancia.
            cfgU = ConfiguracionUsuarios.GenerarInstancia();
            try
            {
                String uid, nombre, prioridad;
                foreach (String linea in lineas)
                {
                    // Each line must be at least 15 characters, because prioridad is at column 14.
                    // Every line counts, including a trailing blank line, which fails Substring
                    // and aborts the whole load.
                    uid = linea.Substring(0, 2);
                    // The name is read from 8 columns, 4 to 11. Columns 12 and 13 are separators
                    // and never read.
                    nombre = linea.Substring(4, 8);
                    prioridad = linea.Substring(14, 1);

                    //Eliminamos los espacios en blanco que pueda haber puestos por padding
                    uid = uid.Trim();
                    nombre = nombre.Trim();
                    prioridad = prioridad.Trim();

                    //Interpretamos los valores contenidos en una de las lineas del archivo de configuracion de usuarios
                    SistemaOperativo.Usuario unUsuario = new SistemaOperativo.Usuario();
                    unUsuario.UID = Convert.ToInt32(uid);
                    unUsuario.Nombre = nombre;
                    // Priority is a single digit, so the range is 0 to 9.
                    unUsuario.Prioridad = Convert.ToInt32(prioridad);

                    // Duplicate UIDs are not checked here; each line is added as its own user.
                    cfgU.ListaDeUsuarios.Add(unUsuario);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Se detectó un valor inválido en la lectura del archivo de usuarios.", ex);
            }
            return cfgU;
        }

        /* Formato del archivo de procesos
         * Caracter 0:	PID
         * Caracter 6:	UID
         * Caracter 10:	TimeStamp
         * Caracter 17:	Prioridad
         * Caracter 20: Tiempo Cpu
         * Caracter 27: Memoria

        0000  00  00000  0  00000  000000
        123456789012345678901234567890123
         */
        public static ConfiguracionProcesos CargarConfiguracionDeProcesos(String pathAlArchivo)
        {
            // Same read pattern as the users file: buffer every line, reject an empty file, then
            // parse.
            IList<String> lineas = new List<String>();
            TextReader tr = null;
            String line;
            try
            {
                tr = new StreamReader(pathAlArchivo);
                line = tr.ReadLine(); //Leo la linea entera, uso variable temporal
                if (line == null)
                {
                    throw new Exception("El archivo de configuración de procesos está vacío.");
                }
                while (line != null)
                {
                    lineas.Add(line);
                    line = tr.ReadLine(); //Leo la linea entera, uso variable temporal
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al leer el archivo " + pathAlArchivo, ex);
            }
            finally
            {
                // The reader is closed here whether the read ends or throws, as on an empty file.
                if (tr != null)
                {
                    tr.Close();
                }
            }

            ConfiguracionProcesos cfgP;
            cfgP = ConfiguracionProcesos.GenerarInstancia();
            ConfiguracionUsuarios cfgU;
            // The users file must be loaded before this one. Owners are resolved against the
            // current user configuration by UID.
            cfgU = ConfiguracionUsuarios.GetInstancia();
            try
            {
                String pid, UID, tStamp, prioridad, tCPU, mem;
                foreach (String linea in lineas)
                {
                    // Each line needs at least 33 characters, since memory spans columns 27 to 32.
                    // Field widths give a PID of up to 9999, a timestamp and CPU time of up to
                    // 99999, and memory of up to 999999.
                    pid = linea.Substring(0, 4);
                    UID = linea.Substring(6, 2);
                    tStamp = linea.Substring(10, 5);
                    prioridad = linea.Substring(17, 1);
                    tCPU = linea.Substring(20, 5);
                    mem = linea.Substring(27, 6);

                    //Eliminamos los espacios en blanco que pueda haber puestos por padding
                    pid = pid.Trim();
                    UID = UID.Trim();
                    tStamp = tStamp.Trim();
                    prioridad = prioridad.Trim();
                    tCPU = tCPU.Trim();
                    mem = mem.Trim();

                    //Interpretamos los valores contenidos en una de las lineas del archivo de configuracion de procesos
                    SistemaOperativo.Proceso unProceso = new SistemaOperativo.Proceso();

                    unProceso.PCB.PID = Convert.ToInt32(pid);
                    // What happens for an unknown UID depends on ObtenerUsuario. Nothing is
                    // checked here.
                    unProceso.PCB.Usuario = cfgU.ObtenerUsuario(Convert.ToInt32(UID));
                    unProceso.PCB.Timestamp = Convert.ToInt32(tStamp);
                    unProceso.PCB.Prioridad = Convert.ToInt32(prioridad);
                    // The CPU time from the file is stored as the remaining time, so every process
                    // starts with its whole burst left.
                    unProceso.PCB.TiempoFaltante = Convert.ToInt32(tCPU);
                    unProceso.PCB.MemoriaUtilizada = Convert.ToInt32(mem);

                    cfgP.ListaDeProcesos.Add(unProceso);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Se detectó un valor inválido en la lectura del archivo de procesos.", ex);
            }
            return cfgP;
        }
    }
}
