/*
 * Holds eleven plain values (four ints, two shorts, a string, a double and three bools) behind
 * get/set properties with no validation or derived values. The empty constructor leaves numbers at
 * 0, desc_tipo null and flags false; the eleven-argument constructor sets each one through its
 * property, and callers must respect parameter order since neighbouring ints, and the two shorts,
 * can be swapped without a compile error.
 */
namespace Seven.Front.Settings.Objects
{
    /// <summary>
    /// Class TipoFolio
    /// </summary>
    public class TipoFolio
    {
        private int _id_tipo;
        /// <summary>
        /// cod_tipo is a short, unlike the string codes on other classes in this namespace; it
        /// holds -32768 to 32767, and an unchecked cast of 70000 would store 4464.
        /// </summary>
        private short _cod_tipo;
        private string _desc_tipo;
        private bool _cuenta_casa;
        /// <summary>
        /// A double keeps about 15 to 16 significant digits, wider than the float amounts used
        /// elsewhere in this namespace; nothing stops a negative value.
        /// </summary>
        private double _limite_credito;
        /// <summary>
        /// Also a short, so counts above 32767 cannot be held without wrapping.
        /// </summary>
        private short _numero_credito;
        private bool _inactiva_si_factura;
        private int _id_mone;
        private int _id_cuenta;
        private int _id_dcto;
        /// <summary>
        /// Like every field here, a plain bool with no behaviour attached in this class; any
        /// meaning is applied by callers.
        /// </summary>
        private bool _eliminado;


        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoFolio()
        {

        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public TipoFolio(int id_tipo, short cod_tipo, string desc_tipo, bool cuenta_casa, double limite_credito, short numero_credito, bool inactiva_si_factura, int id_mone, int id_cuenta, int id_dcto, bool eliminado)
        {
            this.id_tipo = id_tipo;
            this.cod_tipo = cod_tipo;
            this.desc_tipo = desc_tipo;
            this.cuenta_casa = cuenta_casa;
            // A float argument would widen into this double parameter without loss, but a decimal
            // needs an explicit cast.
            this.limite_credito = limite_credito;
            this.numero_credito = numero_credito;
            this.inactiva_si_factura = inactiva_si_factura;
            this.id_mone = id_mone;
            this.id_cuenta = id_cuenta;
            this.id_dcto = id_dcto;
            this.eliminado = eliminado;
        }

        /// <summary>
        /// id_tipo
        /// </summary>
        public int id_tipo
        {
            get { return _id_tipo; }
            set { _id_tipo = value; }
        }

        /// <summary>
        /// cod_tipo
        /// </summary>
        public short cod_tipo
        {
            get { return _cod_tipo; }
            set { _cod_tipo = value; }
        }

        /// <summary>
        /// desc_tipo
        /// </summary>
        public string desc_tipo
        {
            get { return _desc_tipo; }
            set { _desc_tipo = value; }
        }

        /// <summary>
        /// cuenta_casa
        /// </summary>
        public bool cuenta_casa
        {
            get { return _cuenta_casa; }
            set { _cuenta_casa = value; }
        }

        /// <summary>
        /// limite_credito
        /// </summary>
        public double limite_credito
        {
            get { return _limite_credito; }
            set { _limite_credito = value; }
        }

        /// <summary>
        /// numero_credito
        /// </summary>
        public short numero_credito
        {
            get { return _numero_credito; }
            set { _numero_credito = value; }
        }

        /// <summary>
        /// inactiva_si_factura
        /// </summary>
        public bool inactiva_si_factura
        {
            get { return _inactiva_si_factura; }
            set { _inactiva_si_factura = value; }
        }

        /// <summary>
        /// id_mone
        /// </summary>
        public int id_mone
        {
            get { return _id_mone; }
            set { _id_mone = value; }
        }

        /// <summary>
        /// id_cuenta
        /// </summary>
        public int id_cuenta
        {
            get { return _id_cuenta; }
            set { _id_cuenta = value; }
        }

        /// <summary>
        /// id_dcto
        /// </summary>
        public int id_dcto
        {
            get { return _id_dcto; }
            set { _id_dcto = value; }
        }

        /// <summary>
        /// eliminado
        /// </summary>
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }
    }
}
