/*
 * Holds fifteen values in private fields: six ids, a name string, two dates, a Double limit, two
 * further ints, an Int16 and two flags. Each sits behind a property that only reads or writes its
 * field. The full constructor takes all of them, and the empty one leaves them at their defaults.
 */
using System;

namespace Seven.Front.Objects
{
    public class FolioExterno
    {

		private int _id_tarj;

		private int _id_dega;

		private int _id_cardex;

		private int _id_dcto;

		private int _id_cuenta;

		private int _id_tipo;

		private string _nombre_titular;

		private DateTime _fecha_vencim;

		private DateTime _fecha_emision;

        /// <summary>
        /// limite_cred is declared double and its property Double; these are the same type, so no
        /// conversion happens.
        /// </summary>
        private double _limite_cred;

		/// <summary>
		/// num_tarj is an Int32, so a number above 2147483647 or longer than ten digits cannot be
		/// held, and leading zeros are lost.
		/// </summary>
		private int _num_tarj;

		/// <summary>
		/// factura is an Int16, limited to -32768 to 32767.
		/// </summary>
		private Int16 _factura;

		private bool _eliminado;

		private int _nro_cheque;

		private bool _credito;

		/// <summary>
		/// Leaves the ids, num_tarj, nro_cheque, factura and limite_cred at 0, nombre_titular null,
		/// both dates at DateTime.MinValue and both flags false.
		/// </summary>
		public FolioExterno()
		{
		}

		/// <summary>
		/// Assigns all fifteen values through their properties in parameter order; since the
		/// setters only store, this is the same as writing the fields directly.
		/// </summary>
		public FolioExterno(int id_tarj, int id_dega, int id_cardex, int id_dcto, int id_cuenta, int id_tipo, string nombre_titular, DateTime fecha_vencim, DateTime fecha_emision, Double limite_cred, int num_tarj, Int16 factura, bool eliminado, int nro_cheque, bool credito)
		{
			this.id_tarj = id_tarj;
			this.id_dega = id_dega;
			this.id_cardex = id_cardex;
			this.id_dcto = id_dcto;
			this.id_cuenta = id_cuenta;
			this.id_tipo = id_tipo;
			this.nombre_titular = nombre_titular;
			this.fecha_vencim = fecha_vencim;
			this.fecha_emision = fecha_emision;
			this.limite_cred = limite_cred;
			this.num_tarj = num_tarj;
			this.factura = factura;
			this.eliminado = eliminado;
			this.nro_cheque = nro_cheque;
			this.credito = credito;
		}

		public Int32 id_tarj
		{
			get { return _id_tarj; }
			set { _id_tarj = value; }
		}

		public Int32 id_dega
		{
			get { return _id_dega; }
			set { _id_dega = value; }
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

		public Int32 id_cuenta
		{
			get { return _id_cuenta; }
			set { _id_cuenta = value; }
		}

		public Int32 id_tipo
		{
			get { return _id_tipo; }
			set { _id_tipo = value; }
		}

		public string nombre_titular
		{
			get { return _nombre_titular; }
			set { _nombre_titular = value; }
		}

		public DateTime fecha_vencim
		{
			get { return _fecha_vencim; }
			set { _fecha_vencim = value; }
		}

		public DateTime fecha_emision
		{
			get { return _fecha_emision; }
			set { _fecha_emision = value; }
		}
	   
		public Double limite_cred
		{
			get { return _limite_cred; }
			set { _limite_cred = value; }
		}

		public Int32 num_tarj
		{
			get { return _num_tarj; }
			set { _num_tarj = value; }
		}

		public Int16 factura
		{
			get { return _factura; }
			set { _factura = value; }
		}

		public bool eliminado
		{
			get { return _eliminado; }
			set { _eliminado = value; }
		}

		public int nro_cheque
		{
			get { return _nro_cheque; }
			set { _nro_cheque = value; }
		}

		public bool credito
		{
			get { return _credito; }
			set { _credito = value; }
		}
	}
}
