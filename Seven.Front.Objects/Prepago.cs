/*
 * Holds one record of amounts, rates, identifiers, card and document text, several dates and two
 * further strings as mutable properties. It is built empty, or through a twenty-four-argument
 * constructor that writes through the setters. oper_nombre is the one property the constructor
 * does not take, so it stays null until assigned directly. Values are stored exactly as given,
 * with no conversion between importe and the rate fields and no check between the dates.
 */
using System;


namespace Seven.Front.Objects
{
    public class Prepago
    {
        #region Privates
        private int _id_dega;
        private int _id_mone;
        /// <summary>
        /// tasa and tasa_mb_co are floats, with about seven significant digits, while importe is a
        /// double. Multiplying a rate by importe widens the float to double exactly, so the result
        /// still carries the float's rounding.
        /// </summary>
        private float _tasa;
        private string _nombre_depo;
        private double _importe;
        private string _tarj_cred;
        private string _documento_ext;
        private DateTime _fecha_asignacion;
        /// <summary>
        /// Fecha_recepcion starts with a capital F, unlike the other dates, and the property and
        /// the constructor parameter use the same spelling.
        /// </summary>
        private DateTime _Fecha_recepcion;
        private DateTime _fecha_caducidad;
        private int _nro_dega;
        private int _id_endg;
        private int _id_cont;
        private string _doc_pa;
        /// <summary>
        /// operador and terminal are ints, and oper_nombre below holds separate text; the class
        /// does not keep them in step.
        /// </summary>
        private int _operador;
        private int _terminal;
        private float _tasa_mb_co;
        private int _id_dato;
        /// <summary>
        /// asignada_a is a short, so it holds -32768 to 32767. An int value must be cast to pass it
        /// in, and an unchecked cast wraps values outside that range.
        /// </summary>
        private short _asignada_a;
        private int _id_refer;
        private string _referencia;
        private DateTime _fecha_exp_tarj;
        private bool _eliminado;
        /// <summary>
        /// The full constructor does not set this field, so it stays null until written through its
        /// property.
        /// </summary>
        private string _oper_nombre;
        private string _asignado;
        #endregion


        public Prepago()
        {
        }

        /// <summary>
        /// asignado comes last, after eliminado, so callers follow this parameter order, which
        /// differs from the order the fields are declared in.
        /// </summary>
        public Prepago(
              int id_dega
            , int id_mone
            , float tasa
            , string nombre_depo
            , double importe
            , string tarj_cred
            , string documento_ext
            , DateTime fecha_asignacion
            , DateTime Fecha_recepcion
            , DateTime fecha_caducidad
            , int nro_dega
            , int id_endg
            , int id_cont
            , string doc_pa
            , int operador
            , int terminal
            , float tasa_mb_co
            , int id_dato
            , short asignada_a
            , int id_refer
            , string referencia
            , DateTime fecha_exp_tarj
            , bool eliminado
            , string asignado
            )
        {
            // Each argument is written through its setter in parameter order.
            this.id_dega = id_dega;
            this.id_mone = id_mone;
            this.tasa = tasa;
            this.nombre_depo = nombre_depo;
            this.importe = importe;
            this.tarj_cred = tarj_cred;
            this.documento_ext = documento_ext;
            this.fecha_asignacion = fecha_asignacion;
            this.Fecha_recepcion = Fecha_recepcion;
            this.fecha_caducidad = fecha_caducidad;
            this.nro_dega = nro_dega;
            this.id_endg = id_endg;
            this.id_cont = id_cont;
            this.doc_pa = doc_pa;
            this.operador = operador;
            this.terminal = terminal;
            this.tasa_mb_co = tasa_mb_co;
            this.id_dato = id_dato;
            this.asignada_a = asignada_a;
            this.id_refer = id_refer;
            this.referencia = referencia;
            this.fecha_exp_tarj = fecha_exp_tarj;
            this.eliminado = eliminado;
            this.asignado = asignado;
        }


        public int id_dega
        {
            get { return _id_dega; }
            set { _id_dega = value; }
        }
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }
        public float tasa
        {
            get { return _tasa; }
            set { _tasa = value; }
        }
        public string nombre_depo
        {
            get { return _nombre_depo; }
            set { _nombre_depo = value; }
        }
        public double importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
        public string tarj_cred
        {
            get { return _tarj_cred; }
            set { _tarj_cred = value; }
        }
        public string documento_ext
        {
            get { return _documento_ext; }
            set { _documento_ext = value; }
        }
        public DateTime fecha_asignacion
        {
            get { return _fecha_asignacion; }
            set { _fecha_asignacion = value; }
        }
        public DateTime Fecha_recepcion
        {
            get { return _Fecha_recepcion; }
            set { _Fecha_recepcion = value; }
        }
        public DateTime fecha_caducidad
        {
            get { return _fecha_caducidad; }
            set { _fecha_caducidad = value; }
        }
        public int nro_dega
        {
            get { return _nro_dega; }
            set { _nro_dega = value; }
        }
        public int id_endg
        {
            get { return _id_endg; }
            set { _id_endg = value; }
        }
        public int id_cont
        {
            get { return _id_cont; }
            set { _id_cont = value; }
        }
        public string doc_pa
        {
            get { return _doc_pa; }
            set { _doc_pa = value; }
        }
        public int operador
        {
            get { return _operador; }
            set { _operador = value; }
        }
        public int terminal
        {
            get { return _terminal; }
            set { _terminal = value; }
        }
        public float tasa_mb_co
        {
            get { return _tasa_mb_co; }
            set { _tasa_mb_co = value; }
        }
        public int id_dato
        {
            get { return _id_dato; }
            set { _id_dato = value; }
        }
        public short asignada_a
        {
            get { return _asignada_a; }
            set { _asignada_a = value; }
        }
        public int id_refer
        {
            get { return _id_refer; }
            set { _id_refer = value; }
        }
        public string referencia
        {
            get { return _referencia; }
            set { _referencia = value; }
        }
        /// <summary>
        /// fecha_exp_tarj and fecha_caducidad are separate dates; neither is computed from or
        /// checked against the other.
        /// </summary>
        public DateTime fecha_exp_tarj
        {
            get { return _fecha_exp_tarj; }
            set { _fecha_exp_tarj = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
        public string oper_nombre
        {
            get { return _oper_nombre; }
            set { _oper_nombre = value; }
        }
        /// <summary>
        /// The last member. It is text like oper_nombre, but the constructor sets it from its final
        /// argument.
        /// </summary>
        public string asignado
        {
            get { return _asignado; }
            set { _asignado = value; }
        }

    }
}
