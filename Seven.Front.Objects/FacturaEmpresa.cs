/*
 * Holds twenty-one values in private fields, each exposed through a property that only reads or
 * writes its field. Two constructors fill them: the first sets sixteen values, and the second
 * takes the same sixteen plus five more (cod_mone, desc_mone, clave_cardex, Prepagado, id_cuenta).
 * Neither chains to the other, so each repeats the shared assignments, and a new shared value has
 * to be added to both. The empty constructor together with the properties also allows building an
 * instance step by step.
 */
using System;

namespace Seven.Front.Objects
{
    public class FacturaEmpresa
    {

		private int _id_faca;

		private int _id_cardex;

		private int _id_dcto;

		private Int32 _serv_entrada;

		private int _id_dega;

		private int _id_cont;

		private DateTime _fecha_desde;

		private DateTime _fecha_hasta;

		private string _observaciones;

		private string _referencia;

		private DateTime  _fecha_faca;

		private int _nro_cheque;

		/// <summary>
		/// tasa is a float (Single) with about seven significant digits, so a value like 1.05 is
		/// stored only approximately.
		/// </summary>
		private float   _tasa;

		private DateTime _fecha_cobro;

		/// <summary>
		/// modificada and eliminado are plain flags; setting them has no effect inside this class.
		/// </summary>
		private bool _modificada;

		private bool _eliminado;

        /// <summary>
        /// Leaves the ids and nro_cheque at 0, all four dates at DateTime.MinValue, the strings
        /// null, tasa and Prepagado at 0 and both flags false.
        /// </summary>
        public FacturaEmpresa()
        {
        }

        /// <summary>
        /// Sets the first sixteen values only, so cod_mone, desc_mone and clave_cardex stay null
        /// and Prepagado and id_cuenta stay 0.
        /// </summary>
        public FacturaEmpresa(int id_faca, int id_cardex, int id_dcto, Int32 serv_entrada, int id_dega, int id_cont, DateTime fecha_desde, DateTime fecha_hasta, string observaciones, string referencia, DateTime fecha_faca, int nro_cheque, float tasa, DateTime fecha_cobro, bool modificada, bool eliminado)
        {
            this.id_faca = id_faca;
            this.id_cardex = id_cardex;
            this.id_dcto = id_dcto;
            this.serv_entrada = serv_entrada;
            this.id_dega = id_dega;
            this.id_cont = id_cont;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.observaciones = observaciones;
            this.referencia = referencia;
            this.fecha_faca = fecha_faca;
            this.nro_cheque = nro_cheque;
            this.tasa = tasa;
            this.fecha_cobro = fecha_cobro;
            this.modificada = modificada;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// These five fields come after the first constructor but have no initializers, so they
        /// start at their defaults regardless of position and are set only by the longer
        /// constructor or their properties.
        /// </summary>
        private string _cod_mone;
        private string _desc_mone;
        private string _clave_cardex;
        private float _Prepagado;
        private int _id_cuenta;
       
      
        /// <summary>
        /// Assigns the same sixteen values as the shorter constructor, then the five extra ones;
        /// keep the two lists in step when either changes.
        /// </summary>
        public FacturaEmpresa(int id_faca, int id_cardex, int id_dcto, Int32 serv_entrada, int id_dega, int id_cont, DateTime fecha_desde, DateTime fecha_hasta, string observaciones, string referencia, DateTime fecha_faca, int nro_cheque, float tasa, DateTime fecha_cobro, bool modificada, bool eliminado
            , string cod_mone, string desc_mone, string clave_cardex, float Prepagado, int id_cuenta )
        {
            this.id_faca = id_faca;
            this.id_cardex = id_cardex;
            this.id_dcto = id_dcto;
            this.serv_entrada = serv_entrada;
            this.id_dega = id_dega;
            this.id_cont = id_cont;
            this.fecha_desde = fecha_desde;
            this.fecha_hasta = fecha_hasta;
            this.observaciones = observaciones;
            this.referencia = referencia;
            this.fecha_faca = fecha_faca;
            this.nro_cheque = nro_cheque;
            this.tasa = tasa;
            this.fecha_cobro = fecha_cobro;
            this.modificada = modificada;
            this.eliminado = eliminado;
            this.cod_mone = cod_mone;
            this.desc_mone = desc_mone;
            this.clave_cardex = clave_cardex;
            this.Prepagado = Prepagado;
            this.id_cuenta = id_cuenta;
        }

		public Int32 id_faca
		{
			get { return _id_faca; }
			set { _id_faca = value; }
		}

		public Int32 id_cardex
		{
			get { return _id_cardex; }
			set { _id_cardex = value; }
		}

		public Int32 id_dcto
		{
			get { return _id_dcto; }
			set { _id_dcto = value; }
		}

		public Int32 serv_entrada
		{
			get { return _serv_entrada; }
			set { _serv_entrada = value; }
		}

		public Int32 id_dega
		{
			get { return _id_dega; }
			set { _id_dega = value; }
		}

		public Int32 id_cont
		{
			get { return _id_cont; }
			set { _id_cont = value; }
		}

		public DateTime fecha_desde
		{
			get { return _fecha_desde; }
			set { _fecha_desde = value; }
		}

		public DateTime fecha_hasta
		{
			get { return _fecha_hasta; }
			set { _fecha_hasta = value; }
		}

		public string observaciones
		{
			get { return _observaciones; }
			set { _observaciones = value; }
		}

		public string referencia
		{
			get { return _referencia; }
			set { _referencia = value; }
		}

		public DateTime fecha_faca
		{
			get { return _fecha_faca; }
			set { _fecha_faca = value; }
		}

		/// <summary>
		/// nro_cheque is an Int32, so it holds values only up to 2147483647 and cannot keep leading
		/// zeros.
		/// </summary>
		public Int32 nro_cheque
		{
			get { return _nro_cheque; }
			set { _nro_cheque = value; }
		}
 
 
		public float tasa
		{
			get { return _tasa; }
			set { _tasa = value; }
		}

		public DateTime fecha_cobro
		{
			get { return _fecha_cobro; }
			set { _fecha_cobro = value; }
		}


        public bool modificada
		{
			get { return _modificada; }
			set { _modificada = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}

		public string cod_mone
		{
			get { return _cod_mone; }
			set { _cod_mone = value; }
		}

		public string desc_mone
		{
			get { return _desc_mone; }
			set { _desc_mone = value; }
		}

		public string clave_cardex
		{
			get { return _clave_cardex; }
			set { _clave_cardex = value; }
		}

		/// <summary>
		/// Prepagado is a float, so amounts keep about seven significant digits; for example,
		/// 1234567.89 is stored as 1234567.875.
		/// </summary>
		public float Prepagado
		{
			get { return _Prepagado; }
			set { _Prepagado = value; }
		}

		public int id_cuenta
		{
			get { return _id_cuenta; }
			set { _id_cuenta = value; }
		}
	}
}
