using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simulador.UI.HistorialMemoria {
	/// <summary>
	/// Memory map control: every region drawn as a box of a vertical memory bar, with its number,
	/// start, end and current process, and beside it the programs waiting for memory.
	/// </summary>
	public class HistorialMemoria : UserControl {
		private IContainer components = null;
		private IList<RegionDeMemoria> _regiones;
		private IList<string> _programasEnEspera = new List<string>();
		private bool _regionesFijas = false;
		private int _memoriaTotal = 1000;
		private int _anchoMemoria = 60;
		private int _margenArriba = 10;
		private int _margenAbajo = 10;
		private int _margenIzquierda = 10;
		private Font _fuenteEtiquetas =
			new Font( FontFamily.GenericSansSerif, 7 );

		//---------------------------------------------------------------------
		public HistorialMemoria() : base() {
			InitializeComponent();
		}

		//---------------------------------------------------------------------
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			if( disposing ) {
				_fuenteEtiquetas.Dispose();
			}
			base.Dispose( disposing );
		}

		//---------------------------------------------------------------------
		#region Component Designer generated code
		private void InitializeComponent() {
			this.SuspendLayout();
			// HistorialMemoria
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "HistorialMemoria";
			this.Size = new System.Drawing.Size(271, 211);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.HistorialMemoria_Paint);
			this.Resize += new System.EventHandler(this.HistorialMemoria_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		//---------------------------------------------------------------------
		#region Propiedades
		//---------------------------------------------------------------------
		public IList<RegionDeMemoria> Regiones {
			get {
				return _regiones;
			}
			set {
				_regiones = value;
				RedibujarControl();
			}
		}
		/// <summary>
		/// The one waiting list shown when the regions are not fixed.
		/// </summary>
		public IList<string> ProgramasEnEspera {
			get {
				return _programasEnEspera;
			}
			set {
				_programasEnEspera = value;
				RedibujarControl();
			}
		}
		/// <summary>
		/// True shows each region's own waiting list instead of ProgramasEnEspera.
		/// </summary>
		public bool RegionesFijas {
			get {
				return _regionesFijas;
			}
			set {
				_regionesFijas = value;
				RedibujarControl();
			}
		}
		/// <summary>
		/// The size the bar stands for; a larger memory than this is scaled to fit the bar.
		/// </summary>
		public int MemoriaTotal {
			get {
				return _memoriaTotal;
			}
			set {
				_memoriaTotal = value;
				RedibujarControl();
			}
		}

		//---------------------------------------------------------------------
		public int AnchoMemoria {
			get {
				return _anchoMemoria;
			}
			set {
				_anchoMemoria = value;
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
		public int MargenIzquierda {
			get {
				return _margenIzquierda;
			}
			set {
				_margenIzquierda = value;
				RedibujarControl();
			}
		}
		#endregion

		//---------------------------------------------------------------------
		#region Handlers del control
		//---------------------------------------------------------------------
		private void HistorialMemoria_Paint(object sender, PaintEventArgs e) {
			DibujarRegiones(e.Graphics);
		}
		private void HistorialMemoria_Resize(object sender, EventArgs e) {
			RedibujarControl();
		}
		#endregion

		//---------------------------------------------------------------------
		private void RedibujarControl() {
			// The drawing itself is done by the paint handler.
			this.Invalidate();
		}
		//---------------------------------------------------------------------
		private void DibujarRegiones(Graphics g) {
			if( _regiones == null || _regiones.Count == 0 ) {
				return;
			}
			// Escala: la memoria total, o el fin de la última región si es mayor
			int memoria = Math.Max(_memoriaTotal, _regiones[_regiones.Count - 1].FinRegion);
			float pixelesPorUnidad = (float)(this.Height - _margenArriba - _margenAbajo) / memoria;
			float xTextos = _margenIzquierda + _anchoMemoria + 4;
			foreach( RegionDeMemoria region in _regiones ) {
				float y0 = _margenArriba + region.ComienzoRegion * pixelesPorUnidad;
				float alto = (region.FinRegion - region.ComienzoRegion) * pixelesPorUnidad;
				// Cuadro de la región, relleno si tiene un proceso
				if( !string.IsNullOrEmpty(region.NombreProcesoActual) ) {
					g.FillRectangle(Brushes.Cyan, _margenIzquierda, y0, _anchoMemoria, alto);
				}
				g.DrawRectangle(Pens.Black, _margenIzquierda, y0, _anchoMemoria, alto);
				g.DrawString("R" + region.NumeroDeRegion + ": " + region.NombreProcesoActual,
					_fuenteEtiquetas, Brushes.Black, _margenIzquierda + 2, y0 + 1);
				// Comienzo y fin, y la cola propia de la región si es fija
				string etiqueta = region.ComienzoRegion + " - " + region.FinRegion;
				if( _regionesFijas && region.ProgramasEnEspera.Count > 0 ) {
					etiqueta += "  En espera: " + string.Join(", ", region.ProgramasEnEspera);
				}
				g.DrawString(etiqueta, _fuenteEtiquetas, Brushes.Black, xTextos, y0 + 1);
			}
			// Una sola cola de espera para toda la memoria, a la derecha de las direcciones
			if( !_regionesFijas ) {
				g.DrawString("En espera: " + string.Join(", ", _programasEnEspera),
					_fuenteEtiquetas, Brushes.Black, xTextos + 80, _margenArriba);
			}
		}
	}
}
