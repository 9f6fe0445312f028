/*
 * Holds eight switch-and-value groups as plain properties, each Fil_ bool next to its vFil_ value,
 * with the hora group taking two values. They can be set one by one or through the 17-argument
 * constructor. No property reads or checks another, so a value is kept whether its switch is on or
 * off, and callers must look at the switch themselves to know whether the value counts.
 */
namespace Seven.Front.Objects
{
    public class TransaccionesDiariasFiltro
    {
        private bool _Fil_hora;
        /// <summary>
        /// Both hora values are strings, not times. Nothing parses them, so any text, an empty
        /// string or null is stored, and the class does not compare vFil_hora with vFil_hora2.
        /// </summary>
        private string _vFil_hora;
        private string _vFil_hora2;
        /// <summary>
        /// Fil_id_con0 and the id switches that follow each pair with an int that is 0 under the
        /// parameterless constructor. A stored 0 looks the same as a value never set.
        /// </summary>
        private bool _Fil_id_con0;
        private int _vFil_id_con0;
        private bool _Fil_id_csim;
        private int _vFil_id_csim;
        private bool _Fil_id_cfag;
        private int _vFil_id_cfag;
        private bool _Fil_id_mone;
        private int _vFil_id_mone;
        private bool _Fil_id_operador;
        private int _vFil_id_operador;
        private bool _Fil_tipo_hab;
        /// <summary>
        /// vFil_tipo_hab is text, so it starts as null rather than empty.
        /// </summary>
        private string _vFil_tipo_hab;
        private bool _Fil_importes;
        /// <summary>
        /// vFil_importes is an int with no range check, so negative values and 0 are kept as given.
        /// </summary>
        private int _vFil_importes;
        /// <summary>
        /// Leaves switches false, ints 0 and strings null.
        /// </summary>
        public TransaccionesDiariasFiltro() { }
        /// <summary>
        /// Arguments map one to one onto the properties in field order. The hora switch takes two
        /// strings and every other switch takes one value. Neighbouring bool/int pairs share types,
        /// so a shifted argument compiles and stores values on the wrong properties.
        /// </summary>
        public TransaccionesDiariasFiltro(bool Fil_hora, string vFil_hora, string vFil_hora2, bool Fil_id_con0, int vFil_id_con0, bool Fil_id_csim, int vFil_id_csim, bool Fil_id_cfag, int vFil_id_cfag, bool Fil_id_mone, int vFil_id_mone, bool Fil_id_operador, int vFil_id_operador, bool Fil_tipo_hab, string vFil_tipo_hab, bool Fil_importes, int vFil_importes)
        {
            this.Fil_hora = Fil_hora;
            this.vFil_hora = vFil_hora;
            this.vFil_hora2 = vFil_hora2;
            this.Fil_id_con0 = Fil_id_con0;
            this.vFil_id_con0 = vFil_id_con0;
            this.Fil_id_csim = Fil_id_csim;
            this.vFil_id_csim = vFil_id_csim;
            this.Fil_id_cfag = Fil_id_cfag;
            this.vFil_id_cfag = vFil_id_cfag;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_id_operador = Fil_id_operador;
            this.vFil_id_operador = vFil_id_operador;
            this.Fil_tipo_hab = Fil_tipo_hab;
            this.vFil_tipo_hab = vFil_tipo_hab;
            this.Fil_importes = Fil_importes;
            this.vFil_importes = vFil_importes;
        }
        public bool Fil_hora
        {
            get { return this._Fil_hora; }
            set { this._Fil_hora = value; }
        }
        public string vFil_hora
        {
            get { return this._vFil_hora; }
            set { this._vFil_hora = value; }
        }
        public string vFil_hora2
        {
            get { return this._vFil_hora2; }
            set { this._vFil_hora2 = value; }
        }
        public bool Fil_id_con0
        {
            get { return this._Fil_id_con0; }
            set { this._Fil_id_con0 = value; }
        }
        public int vFil_id_con0
        {
            get { return this._vFil_id_con0; }
            set { this._vFil_id_con0 = value; }
        }
        public bool Fil_id_csim
        {
            get { return this._Fil_id_csim; }
            set { this._Fil_id_csim = value; }
        }
        public int vFil_id_csim
        {
            get { return this._vFil_id_csim; }
            set { this._vFil_id_csim = value; }
        }
        public bool Fil_id_cfag
        {
            get { return this._Fil_id_cfag; }
            set { this._Fil_id_cfag = value;}
        }
        public int vFil_id_cfag
        {
            get { return this._vFil_id_cfag; }
            set { this._vFil_id_cfag = value; }
        }
        public bool Fil_id_mone
        {
            get { return this._Fil_id_mone; }
            set { this._Fil_id_mone = value; }
        }
        public int vFil_id_mone
        {
            get { return this._vFil_id_mone; }
            set { this._vFil_id_mone = value; }
        }
        public bool Fil_id_operador
        {
            get { return this._Fil_id_operador; }
            set { this._Fil_id_operador = value; }
        }
        public int vFil_id_operador
        {
            get { return this._vFil_id_operador; }
            set { this._vFil_id_operador = value; }
        }
        public bool Fil_tipo_hab
        {
            get { return this._Fil_tipo_hab; }
            set { this._Fil_tipo_hab = value; }
        }
        public string vFil_tipo_hab
        {
            get { return this._vFil_tipo_hab; }
            set { this._vFil_tipo_hab = value; }
        }
        public bool Fil_importes
        {
            get { return this._Fil_importes; }
            set { this._Fil_importes = value; }
        }
        public int vFil_importes
        {
            get { return this._vFil_importes; }
            set { this._vFil_importes = value; }
        }
    }
}
