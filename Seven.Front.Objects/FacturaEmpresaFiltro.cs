/*
 * Holds a set of search settings as plain properties. For nro_folio, id_cont and referencia, a
 * bool Fil_ property is paired by name with a vFil_ value, and for fecha_ent and fecha_sal the
 * bool comes with an int _modo and two dates. Each property is stored independently and is never
 * read to decide another, so a value is kept even while its paired bool is false.
 */
using System;

namespace Seven.Front.Objects
{
    public class FacturaEmpresaFiltro
    {

		private bool _Fil_nro_folio;

		private int _vFil_nro_folio;

		private bool _Fil_id_cont;

		private int _vFil_id_cont;

		private bool _Fil_referencia;

        private string _vFil_referencia;

		private bool _Fil_fecha_ent;

		/// <summary>
		/// _Fil_fecha_ent_modo is a bare int; the class gives its values no meaning and places no
		/// range on it.
		/// </summary>
		private int _Fil_fecha_ent_modo;

		/// <summary>
		/// vFil_fecha_ent and vFil_fecha_ent2 are kept separately; nothing here orders them or
		/// strips their time parts.
		/// </summary>
		private DateTime _vFil_fecha_ent;

		private DateTime _vFil_fecha_ent2;

		private bool _Fil_fecha_sal;

		/// <summary>
		/// Same shape as the fecha_ent group: a mode int and two dates, none of them checked here.
		/// </summary>
		private int _Fil_fecha_sal_modo;

		private DateTime _vFil_fecha_sal;

		private DateTime _vFil_fecha_sal2;

		/// <summary>
		/// Leaves every bool false, the ints at 0, vFil_referencia null and all four dates at
		/// DateTime.MinValue.
		/// </summary>
		public FacturaEmpresaFiltro()
		{
		}

		/// <summary>
		/// Takes the fourteen settings in field order and assigns each through its property;
		/// adjacent bools can be swapped without a compile error.
		/// </summary>
		public FacturaEmpresaFiltro(bool Fil_nro_folio, int vFil_nro_folio, bool Fil_id_cont, int vFil_id_cont, bool Fil_referencia, string vFil_referencia, bool Fil_fecha_ent, int Fil_fecha_ent_modo, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2, bool Fil_fecha_sal, int Fil_fecha_sal_modo, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2)
		{
			this.Fil_nro_folio = Fil_nro_folio;
			this.vFil_nro_folio = vFil_nro_folio;
			this.Fil_id_cont = Fil_id_cont;
			this.vFil_id_cont = vFil_id_cont;
			this.Fil_referencia = Fil_referencia;
			this.vFil_referencia = vFil_referencia;
			this.Fil_fecha_ent = Fil_fecha_ent;
			this.Fil_fecha_ent_modo = Fil_fecha_ent_modo;
			this.vFil_fecha_ent = vFil_fecha_ent;
			this.vFil_fecha_ent2 = vFil_fecha_ent2;
			this.Fil_fecha_sal = Fil_fecha_sal;
			this.Fil_fecha_sal_modo = Fil_fecha_sal_modo;
			this.vFil_fecha_sal = vFil_fecha_sal;
			this.vFil_fecha_sal2 = vFil_fecha_sal2;
		}

		public bool Fil_nro_folio
		{
			get { return _Fil_nro_folio; }
			set { _Fil_nro_folio = value; }
		}

		public int vFil_nro_folio
		{
			get { return _vFil_nro_folio; }
			set { _vFil_nro_folio = value; }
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

		public bool Fil_referencia
		{
			get { return _Fil_referencia; }
			set { _Fil_referencia = value; }
		}

		public string vFil_referencia
		{
			get { return _vFil_referencia; }
			set { _vFil_referencia = value; }
		}

		public bool Fil_fecha_ent
		{
			get { return _Fil_fecha_ent; }
			set { _Fil_fecha_ent = value; }
		}

		public int Fil_fecha_ent_modo
		{
			get { return _Fil_fecha_ent_modo; }
			set { _Fil_fecha_ent_modo = value; }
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

		public int Fil_fecha_sal_modo
		{
			get { return _Fil_fecha_sal_modo; }
			set { _Fil_fecha_sal_modo = value; }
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
	}
}
