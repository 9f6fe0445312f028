/*
 * Holds twenty-two search settings as properties that only read and write their fields. Most come
 * as a bool Fil_ property paired by name with a vFil_ value: a string for nombre and pasaporte, an
 * int for id_carp, id_naci and id_cont, two dates for fecha_ent and fecha_sal, and a bool for
 * adulto and genero. Fil_ckin_anulado and Fil_salidas_hotelera stand alone with no value. Unlike
 * the other filter classes here, the date groups have no _modo int.
 */
using System;

namespace Seven.Front.Objects
{
    public class HISTCliente
    {

		private bool _Fil_nombre;

		/// <summary>
		/// vFil_nombre and vFil_pasaporte are strings stored as given, so null, empty or padded
		/// text is kept as is.
		/// </summary>
		private string _vFil_nombre;

		private bool _Fil_id_carp;

		private int _vFil_id_carp;

		private bool _Fil_pasaporte;

		private string _vFil_pasaporte;

		private bool _Fil_id_naci;

		private int _vFil_id_naci;

		private bool _Fil_ckin_anulado;

		private bool _Fil_fecha_ent;

		/// <summary>
		/// vFil_fecha_ent and vFil_fecha_ent2 are kept separately with their time parts, and
		/// nothing here orders them.
		/// </summary>
		private DateTime _vFil_fecha_ent;

		private DateTime _vFil_fecha_ent2;

		private bool _Fil_fecha_sal;

		/// <summary>
		/// Same as the fecha_ent pair: two unchecked dates with no mode setting.
		/// </summary>
		private DateTime _vFil_fecha_sal;

		private DateTime _vFil_fecha_sal2;

		private bool _Fil_salidas_hotelera;

		private bool _Fil_adulto;

		/// <summary>
		/// vFil_adulto and vFil_genero are bools, so each allows only two values, and a false value
		/// cannot be told apart from the default set by the empty constructor.
		/// </summary>
		private bool _vFil_adulto;

		private bool _Fil_genero;

		private bool _vFil_genero;

		/// <summary>
		/// Fil_id_cont and vFil_id_cont have the same names as the pair in FacturaEmpresaFiltro.
		/// </summary>
		private bool _Fil_id_cont;

		private int _vFil_id_cont;

		/// <summary>
		/// Leaves every Fil_ property and bool value false, the strings null, the ints at 0 and all
		/// four dates at DateTime.MinValue.
		/// </summary>
		public HISTCliente()
		{
		}

		/// <summary>
		/// Takes all twenty-two settings in field order; because many are bools of the same type
		/// side by side, swapping two arguments compiles without error.
		/// </summary>
		public HISTCliente(bool Fil_nombre, string vFil_nombre, bool Fil_id_carp, int vFil_id_carp, bool Fil_pasaporte, string vFil_pasaporte, bool Fil_id_naci, int vFil_id_naci, bool Fil_ckin_anulado, bool Fil_fecha_ent, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2, bool Fil_fecha_sal, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2, bool Fil_salidas_hotelera, bool Fil_adulto, bool vFil_adulto, bool Fil_genero, bool vFil_genero, bool Fil_id_cont, int vFil_id_cont)
		{
			this.Fil_nombre = Fil_nombre;
			this.vFil_nombre = vFil_nombre;
			this.Fil_id_carp = Fil_id_carp;
			this.vFil_id_carp = vFil_id_carp;
			this.Fil_pasaporte = Fil_pasaporte;
			this.vFil_pasaporte = vFil_pasaporte;
			this.Fil_id_naci = Fil_id_naci;
			this.vFil_id_naci = vFil_id_naci;
			this.Fil_ckin_anulado = Fil_ckin_anulado;
			this.Fil_fecha_ent = Fil_fecha_ent;
			this.vFil_fecha_ent = vFil_fecha_ent;
			this.vFil_fecha_ent2 = vFil_fecha_ent2;
			this.Fil_fecha_sal = Fil_fecha_sal;
			this.vFil_fecha_sal = vFil_fecha_sal;
			this.vFil_fecha_sal2 = vFil_fecha_sal2;
			this.Fil_salidas_hotelera = Fil_salidas_hotelera;
			this.Fil_adulto = Fil_adulto;
			this.vFil_adulto = vFil_adulto;
			this.Fil_genero = Fil_genero;
			this.vFil_genero = vFil_genero;
			this.Fil_id_cont = Fil_id_cont;
			this.vFil_id_cont = vFil_id_cont;
		}

		public bool Fil_nombre
		{
			get { return _Fil_nombre; }
			set { _Fil_nombre = value; }
		}

		public string vFil_nombre
		{
			get { return _vFil_nombre; }
			set { _vFil_nombre = value; }
		}

		public bool Fil_id_carp
		{
			get { return _Fil_id_carp; }
			set { _Fil_id_carp = value; }
		}

		public int vFil_id_carp
		{
			get { return _vFil_id_carp; }
			set { _vFil_id_carp = value; }
		}

		public bool Fil_pasaporte
		{
			get { return _Fil_pasaporte; }
			set { _Fil_pasaporte = value; }
		}

		public string vFil_pasaporte
		{
			get { return _vFil_pasaporte; }
			set { _vFil_pasaporte = value; }
		}

		public bool Fil_id_naci
		{
			get { return _Fil_id_naci; }
			set { _Fil_id_naci = value; }
		}

		public int vFil_id_naci
		{
			get { return _vFil_id_naci; }
			set { _vFil_id_naci = value; }
		}

		public bool Fil_ckin_anulado
		{
			get { return _Fil_ckin_anulado; }
			set { _Fil_ckin_anulado = value; }
		}

		public bool Fil_fecha_ent
		{
			get { return _Fil_fecha_ent; }
			set { _Fil_fecha_ent = value; }
		}

		public DateTime vFil_fecha_ent
		{
			get { return _vFil_fecha_ent; }
			set { _vFil_fecha_ent = value; }
		}

		public DateTime vFil_fecha_ent2
		{
			get { return _vFil_fecha_ent2; }
			set { _vFil_fecha_ent2 = value; }
		}

		public bool Fil_fecha_sal
		{
			get { return _Fil_fecha_sal; }
			set { _Fil_fecha_sal = value; }
		}

		public DateTime vFil_fecha_sal
		{
			get { return _vFil_fecha_sal; }
			set { _vFil_fecha_sal = value; }
		}

		public DateTime vFil_fecha_sal2
		{
			get { return _vFil_fecha_sal2; }
			set { _vFil_fecha_sal2 = value; }
		}

		public bool Fil_salidas_hotelera
		{
			get { return _Fil_salidas_hotelera; }
			set { _Fil_salidas_hotelera = value; }
		}

		public bool Fil_adulto
		{
			get { return _Fil_adulto; }
			set { _Fil_adulto = value; }
		}

		public bool vFil_adulto
		{
			get { return _vFil_adulto; }
			set { _vFil_adulto = value; }
		}

		public bool Fil_genero
		{
			get { return _Fil_genero; }
			set { _Fil_genero = value; }
		}

		public bool vFil_genero
		{
			get { return _vFil_genero; }
			set { _vFil_genero = value; }
		}

		public bool Fil_id_cont
		{
			get { return _Fil_id_cont; }
			set { _Fil_id_cont = value; }
		}

		public int vFil_id_cont
		{
			get { return _vFil_id_cont; }
			set { _vFil_id_cont = value; }
		}
	}
}
