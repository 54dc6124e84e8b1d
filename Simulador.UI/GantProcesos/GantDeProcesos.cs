/*
 * Draws a Gantt-style chart of process executions onto a Windows Forms user control. Setting any
 * drawing property except AutoGrow, and each Paint or Resize event, calls RedibujarControl.
 * RedibujarControl can first resize the control's width, then clears the surface, draws the two
 * axes and draws each process with its execution rectangles and time ticks. Each drawing step gets
 * its own Graphics from the window handle rather than using the one passed to Paint. A flag stops
 * the width change made during auto-resizing from starting a second redraw through the Resize
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simulador.UI.GantProcesos {
	public class GantDeProcesos : UserControl {
		private IContainer components = null;
		/// <summary>
		/// The set of processes to draw; it is read again on every redraw, so replacing it through
		/// ConjuntoDeProcesos redraws at once.
		/// </summary>
		private ConjuntoProcesos _conjuntoDeProcesos = new ConjuntoProcesos();
		/// <summary>
		/// Pixel margins around the plot area: the Y axis is drawn at x = left margin and the X
		/// axis at y = Height minus the bottom margin.
		/// </summary>
		private int _margenIzquierda = 20;
		private int _margenDerecha = 10;
		private int _margenArriba = 20;
		private int _margenAbajo = 10;
		private int _margenTextoEjeYIzquierda = 0;
		private int _margenTextoEjeYArriba = 0;
		/// <summary>
		/// These two offsets are measured back from the right and bottom edges; with the defaults
		/// on a 192x149 control, "Tiempo" is drawn at (142, 119), and the time labels also use the
		/// bottom offset.
		/// </summary>
		private int _margenTextoEjeXDerecha = 50;
		private int _margenTextoEjeXAbajo = 30;
		private Pen _estiloEjes = Pens.Black;
		private Font _fuenteEtiquetasEjes =
			new Font( FontFamily.GenericSansSerif, 8 );
		private Font _fuenteEtiquetasProcesos =
			new Font( FontFamily.GenericSansSerif, 8 );
		private Font _fuenteEtiquetasTiempos =
			new Font( FontFamily.GenericSansSerif, 7 );
		private Pen _bordeEjecuciones = Pens.Black;
		private Brush _rellenoEjecuciones = Brushes.Cyan;
		/// <summary>
		/// When true, RedibujarControl resizes the width to fit the span of execution times before
		/// drawing.
		/// </summary>
		private bool _autoGrow = false;

		//---------------------------------------------------------------------
		private bool _automaticallyResizing = false;

		//---------------------------------------------------------------------
		public GantDeProcesos() : base() {
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		//---------------------------------------------------------------------
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			// Disposes whichever three fonts the fields hold at this point.
			if( disposing ) {
				_fuenteEtiquetasEjes.Dispose();
				_fuenteEtiquetasProcesos.Dispose();
				_fuenteEtiquetasTiempos.Dispose();
			}
			base.Dispose( disposing );
		}

		//---------------------------------------------------------------------
		#region Component Designer generated code
		private void InitializeComponent() {
			this.SuspendLayout();
			// GantDeProcesos
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Name = "GantDeProcesos";
			this.Size = new System.Drawing.Size(192, 149);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GantDeProcesos_Paint);
			this.Resize += new System.EventHandler(this.GantDeProcesos_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		//---------------------------------------------------------------------
		#region Propiedades
		//---------------------------------------------------------------------
		public ConjuntoProcesos ConjuntoDeProcesos {
			get {
				return _conjuntoDeProcesos;
			}
			// Replacing the set redraws immediately with the new data.
			set {
				_conjuntoDeProcesos = value;
				RedibujarControl();
			}
		}

		//---------------------------------------------------------------------
		public int MargenIzquierda {
			get {
				return _margenIzquierda;
			}
			set {
				_margenIzquierda = value;
				RedibujarControl();
			}
		}
		public int MargenDerecha {
			get {
				return _margenDerecha;
			}
			set {
				_margenDerecha = value;
				RedibujarControl();
			}
		}
		public int MargenArriba {
			get {
				return _margenArriba;
			}
			set {
				_margenArriba = value;
				RedibujarControl();
			}
		}
		public int MargenAbajo {
			get {
				return _margenAbajo;
			}
			set {
				_margenAbajo = value;
				RedibujarControl();
			}
		}
		public int MargenTextoEjeYIzquierda {
			get {
				return _margenTextoEjeYIzquierda;
			}
			set {
				_margenTextoEjeYIzquierda = value;
				RedibujarControl();
			}
		}
		public int MargenTextoEjeYArriba {
			get {
				return _margenTextoEjeYArriba;
			}
			set {
				_margenTextoEjeYArriba = value;
				RedibujarControl();
			}
		}
		public int MargenTextoEjeXDerecha {
			get {
				return _margenTextoEjeXDerecha;
			}
			set {
				_margenTextoEjeXDerecha = value;
				RedibujarControl();
			}
		}
		public int MargenTextoEjeXAbajo {
			get {
				return _margenTextoEjeXAbajo;
			}
			set {
				_margenTextoEjeXAbajo = value;
				RedibujarControl();
			}
		}

		//---------------------------------------------------------------------
		public Pen EstiloEjes {
			get {
				return _estiloEjes;
			}
			set {
				_estiloEjes = value;
				RedibujarControl();
			}
		}

		public Font FuenteEtiquetasEjes {
			get {
				return _fuenteEtiquetasEjes;
			}
			set {
				_fuenteEtiquetasEjes = value;
				RedibujarControl();
			}
		}
		public Font FuenteEtiquetasProcesos {
			get {
				return _fuenteEtiquetasProcesos;
			}
			set {
				_fuenteEtiquetasProcesos = value;
				RedibujarControl();
			}
		}
		public Font FuenteEtiquetasTiempos {
			get {
				return _fuenteEtiquetasTiempos;
			}
			set {
				_fuenteEtiquetasTiempos = value;
				RedibujarControl();
			}
		}

		//---------------------------------------------------------------------
		public Pen BordeEjecuciones {
			get {
				return _bordeEjecuciones;
			}
			set {
				_bordeEjecuciones = value;
				RedibujarControl();
			}
		}
		public Brush RellenoEjecuciones {
			get {
				return _rellenoEjecuciones;
			}
			set {
				_rellenoEjecuciones = value;
				RedibujarControl();
			}
		}

		//---------------------------------------------------------------------
		public bool AutoGrow {
			get {
				return _autoGrow;
			}
			// Unlike the other setters, this one does not redraw; the new value is applied on the
			// next Paint or Resize.
			set {
				_autoGrow = value;
			}
		}
		#endregion

		//---------------------------------------------------------------------
		#region Handlers del control
		//---------------------------------------------------------------------
		private void GantDeProcesos_Paint(object sender, PaintEventArgs e) {
			// Redraws everything with its own Graphics objects instead of e.Graphics, unless an
			// automatic width change is in progress.
			if( !_automaticallyResizing ) {
				RedibujarControl();
			}
		}
		private void GantDeProcesos_Resize(object sender, EventArgs e) {
			if( !_automaticallyResizing ) {
				RedibujarControl();
			}
		}
		#endregion

		//---------------------------------------------------------------------
		private void RedibujarControl() {
			// Si el control es autoajustable...
			if( _autoGrow ) {
				// Determinar el ancho actual
				int f = _conjuntoDeProcesos.ObtenerUltimoMomentoDeEjecucion();
				int c = _conjuntoDeProcesos.ObtenerPrimerMomentoDeEjecucion();
				_automaticallyResizing = true;
				// Allows one pixel per time unit between the first and the last moment: with
				// moments 5 to 105 and margins 20 and 10, the width becomes 20 + 100 + 10 = 130.
				this.Width =
					_margenIzquierda + (f - c) + _margenDerecha;
				_automaticallyResizing = false;
			}
			// Borrar el área
			LimpiarControl();
			// Dibujar los dos ejes
			DibujarEjes();
			// Dibujar los procesos
			RedibujarProcesos();
		}
		//---------------------------------------------------------------------
		private void LimpiarControl() {
			// The Graphics object is taken from the window handle and disposed right away, so each
			// drawing step needs its own.
			Graphics g = Graphics.FromHwnd(this.Handle);
			g.Clear(this.BackColor);
			g.Dispose();
		}
		private void DibujarEjes() {
			Graphics g = Graphics.FromHwnd(this.Handle);
			// Lineas de los ejes
			g.DrawLine(_estiloEjes,
				_margenIzquierda, _margenArriba, // Esquina arriba izquierda
				_margenIzquierda, this.Height - _margenAbajo // Esquina abajo izquierda
			);
			// The X axis runs along the same bottom line where the Y axis ends, up to the right
			// margin.
			g.DrawLine(_estiloEjes,
				_margenIzquierda, this.Height - _margenAbajo, // Esquina abajo izquierda
				this.Width - _margenDerecha, this.Height - _margenAbajo // Esquina abajo derecha
			);
			// Etiquetas identificiacion ejes
			g.DrawString( "Procesos", _fuenteEtiquetasEjes, Brushes.Black,
				_margenTextoEjeYIzquierda, _margenTextoEjeYArriba
			);
			g.DrawString( "Tiempo", _fuenteEtiquetasEjes, Brushes.Black,
				this.Width - _margenTextoEjeXDerecha, this.Height - _margenTextoEjeXAbajo
			);
			g.Dispose();
		}
		//---------------------------------------------------------------------
		private void RedibujarProcesos() {
			// With no processes, only the cleared area and the axes are drawn.
			if( _conjuntoDeProcesos.Count > 0 ) {
				// Calcular el alto del cuadrado mínimo que puede enmarcar cada Proceso
				float altoCadaCuadroEnY =
					(float)(this.Height - _margenArriba - _margenAbajo) // Faja de dibujo disponible en Y
					/ (_conjuntoDeProcesos.Count * 2 + 1); // Tantos srpacios en blanco usamos por Proceso
				// Colocarnos en el punto del primero idp=0
				float y0EnY = _margenArriba;
				// Tiempo inicial y final
				int microInicial = _conjuntoDeProcesos.ObtenerPrimerMomentoDeEjecucion();
				int microFin = _conjuntoDeProcesos.ObtenerUltimoMomentoDeEjecucion();
				// If the last moment is zero or negative, no process rows are drawn.
				if( microFin > 0 ) {
					Graphics g = Graphics.FromHwnd(this.Handle);
					// Pixels per time unit across the plot width: at width 192 with margins 20 and
					// 10, and moments 0 to 80, the factor is 162 / 81 = 2.
					float factorMicroADibujo =
						(float)(this.Width - _margenDerecha - _margenIzquierda) /
						(microFin - microInicial + 1);
					foreach( ProcesoEnGant proceso in _conjuntoDeProcesos ) {
						// Skips the blank band; the tick drawn at this height marks the top of
						// this process's execution band.
						y0EnY += altoCadaCuadroEnY; // Anidar un cuadro
						// Marca de darse de alta el proceso
						g.DrawLine( Pens.Black, _margenIzquierda-3, y0EnY, _margenIzquierda+3, y0EnY);
						// Etiqueta con el nombre del Proceso
						g.DrawString( proceso.Nombre, _fuenteEtiquetasProcesos, Brushes.Black,
							0, y0EnY + (altoCadaCuadroEnY / 2) - 5
						);
						// Each execution start gives one rectangle, placed at its offset from the
						// first moment of the whole set and made duration × factor pixels wide.
						foreach( int micro in proceso.ObtenerInicioEjecuciones() ) {
							// Dibujar un cuadro para indicar que estuvo en ejecucion en esos 'n' micros
							int desdeMicroProceso = micro - microInicial;
							int duracionEjec = proceso.ObtenerDuracionEjecucion(micro);
							g.DrawRectangle(
								_bordeEjecuciones,
								desdeMicroProceso * factorMicroADibujo + _margenIzquierda,
								y0EnY,
								duracionEjec * factorMicroADibujo,
								altoCadaCuadroEnY
							);
							// The fill is inset by one pixel on the left and top so the border
							// drawn just before stays visible.
							g.FillRectangle(
								_rellenoEjecuciones,
								desdeMicroProceso * factorMicroADibujo + _margenIzquierda+1,
								y0EnY+1,
								duracionEjec * factorMicroADibujo-1,
								altoCadaCuadroEnY-1
							);
							// Dibujar los momentos
							g.DrawLine(Pens.Black,
								desdeMicroProceso * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenAbajo - 3,
								desdeMicroProceso * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenAbajo + 3
							);
							g.DrawLine(Pens.Black,
								(desdeMicroProceso + duracionEjec) * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenAbajo - 3,
								(desdeMicroProceso + duracionEjec) * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenAbajo + 3
							);
							// Marcar valores de tiempo
							g.DrawString( desdeMicroProceso.ToString(), _fuenteEtiquetasTiempos, Brushes.Black,
								desdeMicroProceso * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenTextoEjeXAbajo
							);
							g.DrawString( (desdeMicroProceso+duracionEjec).ToString(), _fuenteEtiquetasTiempos, Brushes.Black,
								(desdeMicroProceso + duracionEjec) * factorMicroADibujo + _margenIzquierda,
								this.Height - _margenTextoEjeXAbajo
							);
						}
						// Moves past the execution band, so the next process begins one blank band
						// lower.
						y0EnY += altoCadaCuadroEnY; // Negar un cuadro
						// Marca de darse de baja el proceso
						g.DrawLine( Pens.Black, _margenIzquierda-3, y0EnY, _margenIzquierda+3, y0EnY);
					}
					g.Dispose();
				}
			}
		}
	}
}
