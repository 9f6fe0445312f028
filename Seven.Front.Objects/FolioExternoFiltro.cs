/*
 * Holds search settings as independent properties. id_tipo, nombre_titular and num_tarj each have
 * a bool Fil_ property paired by name with a vFil_ value, and fecha_vencim has a bool, an int
 * _modo and two dates. No property reads or changes another, so a value survives even while its
 * bool is false.
 */
using System;

namespace Seven.Front.Objects
{
    public class FolioExternoFiltro
    {

		private bool _Fil_id_tipo;

		private int _vFil_id_tipo;

		private bool _Fil_nombre_titular;

		private string _vFil_nombre_titular;

		private bool _Fil_num_tarj;

		private int _vFil_num_tarj;

		private bool _Fil_fecha_vencim;

		/// <summary>
		/// The mode is a bare int, with no range or meaning given here.
		/// </summary>
		private int _Fil_fecha_vencim_modo;

		/// <summary>
		/// vFil_fecha_vencim and vFil_fecha_vencim2 are stored separately, and nothing orders them.
		/// </summary>
		private DateTime _vFil_fecha_vencim;

		private DateTime _vFil_fecha_vencim2;

		/// <summary>
		/// Leaves the bools false, the ints at 0, vFil_nombre_titular null and both dates at
		/// DateTime.MinValue.
		/// </summary>
		public FolioExternoFiltro()
		{
		}

		/// <summary>
		/// Assigns the ten settings in the order of the fields.
		/// </summary>
		public FolioExternoFiltro(bool Fil_id_tipo, int vFil_id_tipo, bool Fil_nombre_titular, string vFil_nombre_titular, bool Fil_num_tarj, int vFil_num_tarj, bool Fil_fecha_vencim, int Fil_fecha_vencim_modo, DateTime vFil_fecha_vencim, DateTime vFil_fecha_vencim2)
		{
			this.Fil_id_tipo = Fil_id_tipo;
			this.vFil_id_tipo = vFil_id_tipo;
			this.Fil_nombre_titular = Fil_nombre_titular;
			this.vFil_nombre_titular = vFil_nombre_titular;
			this.Fil_num_tarj = Fil_num_tarj;
			this.vFil_num_tarj = vFil_num_tarj;
			this.Fil_fecha_vencim = Fil_fecha_vencim;
			this.Fil_fecha_vencim_modo = Fil_fecha_vencim_modo;
			this.vFil_fecha_vencim = vFil_fecha_vencim;
			this.vFil_fecha_vencim2 = vFil_fecha_vencim2;
		}

		public bool Fil_id_tipo
		{
			get { return _Fil_id_tipo; }
			set { _Fil_id_tipo = value; }
		}

		public int vFil_id_tipo
		{
			get { return _vFil_id_tipo; }
			set { _vFil_id_tipo = value; }
		}

		public bool Fil_nombre_titular
		{
			get { return _Fil_nombre_titular; }
			set { _Fil_nombre_titular = value; }
		}

		public string vFil_nombre_titular
		{
			get { return _vFil_nombre_titular; }
			set { _vFil_nombre_titular = value; }
		}

		public bool Fil_num_tarj
		{
			get { return _Fil_num_tarj; }
			set { _Fil_num_tarj = value; }
		}

		public int vFil_num_tarj
		{
			get { return _vFil_num_tarj; }
			set { _vFil_num_tarj = value; }
		}

		public bool Fil_fecha_vencim
		{
			get { return _Fil_fecha_vencim; }
			set { _Fil_fecha_vencim = value; }
		}

		public int Fil_fecha_vencim_modo
		{
			get { return _Fil_fecha_vencim_modo; }
			set { _Fil_fecha_vencim_modo = value; }
		}

		public DateTime vFil_fecha_vencim
		{
			get { return _vFil_fecha_vencim; }
			set { _vFil_fecha_vencim = value; }
		}

		public DateTime vFil_fecha_vencim2
		{
			get { return _vFil_fecha_vencim2; }
			set { _vFil_fecha_vencim2 = value; }
		}
	}
}
