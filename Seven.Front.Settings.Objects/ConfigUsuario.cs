/*
 * Carries one set of settings identified by the int IdOperador: five boolean switches and four
 * printer strings, each kept in a private field behind a public get/set property. The class only
 * stores values; nothing here reads the switches or resolves the strings, so any meaning they have
 * comes from the code that fills and reads an instance.
 */
namespace Seven.Front.Settings.Objects
{
    public class ConfigUsuario
    {
        #region Variables
        private int _IdOperador;
        private bool _factura;
        private bool _alertar_sobreventa;
        private bool _calcular_sobreventa_cupos;
        private bool _permitir_sobreventa;
        private bool _permitir_doblepreasignacion;
        /// <summary>
        /// The four printer strings are plain text with no format check; the parameterless
        /// constructor leaves them null, so readers should expect null as well as empty values.
        /// </summary>
        private string _impresora;
        private string _impresora_cheq;
        private string _impresora_fact;
        private string _impresora_rec;
        #endregion

        #region Constructor
        public ConfigUsuario(){}
        /// <summary>
        /// Takes its ten arguments in the same order as the fields are declared; because five of
        /// them are bools in a row, swapping two of them at a call site still compiles, so callers
        /// must match the order exactly.
        /// </summary>
        public ConfigUsuario(int IdOperador, bool factura, bool alertar_sobreventa, bool calcular_sobreventa_cupos, bool permitir_sobreventa, bool permitir_doblepreasignacion, string impresora, string impresora_cheq, string impresora_fact, string impresora_rec)
        {
            this.IdOperador = IdOperador;
            this.factura = factura;
            this.alertar_sobreventa = alertar_sobreventa;
            this.calcular_sobreventa_cupos = calcular_sobreventa_cupos;
            this.permitir_sobreventa = permitir_sobreventa;
            this.permitir_doblepreasignacion = permitir_doblepreasignacion;
            this.impresora = impresora;
            this.impresora_cheq = impresora_cheq;
            this.impresora_fact = impresora_fact;
            this.impresora_rec = impresora_rec;
        }
        #endregion

        #region Getters
        public int IdOperador{get {return _IdOperador;} set {_IdOperador = value;}}
        public bool factura { get { return _factura; } set { _factura = value; } }
        public bool alertar_sobreventa { get { return _alertar_sobreventa; } set { _alertar_sobreventa = value; } }
        public bool calcular_sobreventa_cupos { get { return _calcular_sobreventa_cupos; } set { _calcular_sobreventa_cupos = value; } }
        public bool permitir_sobreventa { get { return _permitir_sobreventa; } set { _permitir_sobreventa = value; } }
        public bool permitir_doblepreasignacion { get { return _permitir_doblepreasignacion; } set { _permitir_doblepreasignacion = value; } }
        public string impresora { get { return _impresora; } set { _impresora = value; } }
        public string impresora_cheq { get { return _impresora_cheq; } set { _impresora_cheq = value; } }
        public string impresora_fact { get { return _impresora_fact; } set { _impresora_fact = value; } }
        public string impresora_rec { get { return _impresora_rec; } set { _impresora_rec = value; } }
        #endregion
    }
}
