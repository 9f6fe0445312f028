/*
 * Carries one operator's settings: an IdOperador, five bool switches and four printer-name
 * strings. Each sits behind a same-named property whose setter stores the value unchanged.
 */
namespace Seven.Front.Objects
{
    public class ConfigUsuario
    {
        /// <summary>
        /// With the parameterless constructor, IdOperador is 0, every bool is false and every
        /// string is null until set.
        /// </summary>
        private int _IdOperador;
        private bool _factura;
        private bool _alertar_sobreventa;
        private bool _calcular_sobreventa_cupos;
        private bool _permitir_sobreventa;
        private bool _permitir_doblepreasignacion;
        /// <summary>
        /// These strings share their suffixes with the impresora_sys strings of ConfigFront;
        /// neither class reads the other.
        /// </summary>
        private string _impresora;
        private string _impresora_cheq;
        private string _impresora_fact;
        private string _impresora_rec;

        public ConfigUsuario() { }

        /// <summary>
        /// Parameters follow field order. The five consecutive bools and the four consecutive
        /// strings can each be passed out of order without a compile error, because every run
        /// shares one type.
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

        /// <summary>
        /// IdOperador is a plain int; zero and negative values are accepted.
        /// </summary>
        public int IdOperador { get { return _IdOperador; } set { _IdOperador = value; } }

        public bool factura { get { return _factura; } set { _factura = value; } }

        public bool alertar_sobreventa { get { return _alertar_sobreventa; } set { _alertar_sobreventa = value; } }

        public bool calcular_sobreventa_cupos { get { return _calcular_sobreventa_cupos; } set { _calcular_sobreventa_cupos = value; } }

        public bool permitir_sobreventa { get { return _permitir_sobreventa; } set { _permitir_sobreventa = value; } }

        public bool permitir_doblepreasignacion { get { return _permitir_doblepreasignacion; } set { _permitir_doblepreasignacion = value; } }

        public string impresora { get { return _impresora; } set { _impresora = value; } }

        public string impresora_cheq { get { return _impresora_cheq; } set { _impresora_cheq = value; } }

        public string impresora_fact { get { return _impresora_fact; } set { _impresora_fact = value; } }

        public string impresora_rec { get { return _impresora_rec; } set { _impresora_rec = value; } }
    }
}
