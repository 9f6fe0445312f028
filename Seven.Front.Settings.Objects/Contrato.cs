/*
 * Stores one record of twenty values in private fields behind public get/set properties: ids, text
 * fields, numeric limits and flags. It performs no validation or computation, so any range or
 * consistency rule for these values must be enforced by whoever builds or saves an instance.
 * Several ids share names and types with other classes in this namespace, such as id_plnt with
 * Plantilla and id_cardex with Perfil, but nothing here links or checks them.
 */
namespace Seven.Front.Settings.Objects
{
    public class Contrato
    {
        #region Variables
        private int _id_cont;
        private string _contrato;
        private string _desc_cont;
        private int _id_naci;
        private int _id_agen;
        private int _id_merc;
        private int _id_dcto;
        private int _id_temp;
        private int _id_mone;
        /// <summary>
        /// Held as a float, which keeps only about seven significant digits, unlike max_saldo,
        /// which is a double; a value with more digits, such as 1.23456789, loses its trailing ones
        /// when stored here.
        /// </summary>
        private float _tasa_fija;
        private bool _dega_oblig;
        /// <summary>
        /// frec_sabana and max_dias are shorts, limited to -32768 through 32767; an int argument
        /// must be cast, and an unchecked cast of 40000 wraps to -25536.
        /// </summary>
        private short _frec_sabana;
        private int _id_cuenta;
        private short _max_dias;
        private double _max_saldo;
        private int _id_cardex;
        private string _observ;
        /// <summary>
        /// TipoContrato is a bool, so it can hold only two states.
        /// </summary>
        private bool _TipoContrato;
        private int _id_plnt;
        private bool _eliminado;
        #endregion

        #region Constructor
        public Contrato() { }
        /// <summary>
        /// Takes its twenty arguments in field declaration order and assigns each through its
        /// property; the parameterless constructor leaves ints and numbers at 0, strings null and
        /// flags false.
        /// </summary>
        public Contrato(int id_cont, string contrato, string desc_cont, int id_naci, int id_agen, int id_merc, int id_dcto, int id_temp, int id_mone, float tasa_fija, bool dega_oblig, short frec_sabana, int id_cuenta, short max_dias, double max_saldo, int id_cardex, string observ, bool TipoContrato, int id_plnt, bool eliminado)
        {
            this.id_cont = id_cont;
            this.contrato = contrato;
            this.desc_cont = desc_cont;
            this.id_naci = id_naci;
            this.id_agen = id_agen;
            this.id_merc = id_merc;
            this.id_dcto = id_dcto;
            this.id_temp = id_temp;
            this.id_mone = id_mone;
            this.tasa_fija = tasa_fija;
            this.dega_oblig = dega_oblig;
            this.frec_sabana = frec_sabana;
            this.id_cuenta = id_cuenta;
            this.max_dias = max_dias;
            this.max_saldo = max_saldo;
            this.id_cardex = id_cardex;
            this.observ = observ;
            this.TipoContrato = TipoContrato;
            this.id_plnt = id_plnt;
            this.eliminado = eliminado;
        }
        #endregion

        #region Getters
        public int id_cont { get { return _id_cont; } set { _id_cont = value; } }
        public string contrato { get { return _contrato; } set { _contrato = value; } }
        public string desc_cont { get { return _desc_cont; } set { _desc_cont = value; } }
        public int id_naci { get { return _id_naci; } set { _id_naci = value; } }
        public int id_agen { get { return _id_agen; } set { _id_agen = value; } }
        public int id_merc { get { return _id_merc; } set { _id_merc = value; } }
        public int id_dcto { get { return _id_dcto; } set { _id_dcto = value; } }
        public int id_temp { get { return _id_temp; } set { _id_temp = value; } }
        public int id_mone { get { return _id_mone; } set { _id_mone = value; } }
        public float tasa_fija { get { return _tasa_fija; } set { _tasa_fija = value; } }
        public bool dega_oblig { get { return _dega_oblig; } set { _dega_oblig = value; } }
        public short frec_sabana { get { return _frec_sabana; } set { _frec_sabana = value; } }
        public int id_cuenta { get { return _id_cuenta; } set { _id_cuenta = value; } }
        public short max_dias { get { return _max_dias; } set { _max_dias = value; } }
        public double max_saldo { get { return _max_saldo; } set { _max_saldo = value; } }
        public int id_cardex { get { return _id_cardex; } set { _id_cardex = value; } }
        public string observ { get { return _observ; } set { _observ = value; } }
        public bool TipoContrato { get { return _TipoContrato; } set { _TipoContrato = value; } }
        public int id_plnt { get { return _id_plnt; } set { _id_plnt = value; } }
        public bool eliminado { get { return _eliminado; } set { _eliminado = value; } }
        #endregion
    }
}
