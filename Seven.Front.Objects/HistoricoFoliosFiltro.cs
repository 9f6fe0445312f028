/*
 * Holds fourteen values as seven flag and value pairs: each Fil_ bool has a vFil_ partner with the
 * same suffix. The factura and recibo pairs carry a second int ending in 2, and the cod_tcob and
 * refer_thab values are strings. No code here ties a flag to its value or checks one value against
 * another, so the object reports back whatever it was given. The file needs no using directive
 * because every member type is built in.
 */
namespace Seven.Front.Objects
{
    public class HistoricoFoliosFiltro
    {
        /// <summary>
        /// vFil_cod_tcob and vFil_refer_thab are strings, and they start as null, not as empty
        /// strings, when the parameterless constructor is used.
        /// </summary>
        private bool _Fil_cod_tcob;
        private string _vFil_cod_tcob;
        private bool _Fil_refer_thab;
        private string _vFil_refer_thab;
        private bool _Fil_id_oper;
        private int _vFil_id_oper;
        /// <summary>
        /// The factura pair takes two ints, vFil_nro_factura and vFil_nro_factura2. They are stored
        /// as given, so 50 and 10, for example, stay in that order.
        /// </summary>
        private bool _Fil_nro_factura;
        private int _vFil_nro_factura;
        private int _vFil_nro_factura2;
        private bool _Fil_nro_recibo;
        private int _vFil_nro_recibo;
        private int _vFil_nro_recibo2;
        /// <summary>
        /// vFil_notas is an int, so the value side of this pair is numeric and starts at 0.
        /// </summary>
        private bool _Fil_notas;
        private int _vFil_notas;

        /// <summary>
        /// Every flag starts false, every int at 0 and both strings at null.
        /// </summary>
        public HistoricoFoliosFiltro()
        {
        }

        /// <summary>
        /// Takes fourteen positional arguments with runs of adjacent ints. Swapping vFil_nro_recibo
        /// and vFil_nro_recibo2 by mistake would still compile.
        /// </summary>
        public HistoricoFoliosFiltro(bool Fil_cod_tcob, string vFil_cod_tcob, bool Fil_refer_thab, string vFil_refer_thab, bool Fil_id_oper, int vFil_id_oper, bool Fil_nro_factura, int vFil_nro_factura, int vFil_nro_factura2, bool Fil_nro_recibo, int vFil_nro_recibo, int vFil_nro_recibo2, bool Fil_notas, int vFil_notas)
        {
            this.Fil_cod_tcob = Fil_cod_tcob;
            this.vFil_cod_tcob = vFil_cod_tcob;
            this.Fil_refer_thab = Fil_refer_thab;
            this.vFil_refer_thab = vFil_refer_thab;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_nro_factura = Fil_nro_factura;
            this.vFil_nro_factura = vFil_nro_factura;
            this.vFil_nro_factura2 = vFil_nro_factura2;
            this.Fil_nro_recibo = Fil_nro_recibo;
            this.vFil_nro_recibo = vFil_nro_recibo;
            this.vFil_nro_recibo2 = vFil_nro_recibo2;
            this.Fil_notas = Fil_notas;
            this.vFil_notas = vFil_notas;
        }

        public bool Fil_cod_tcob
        {
            set { _Fil_cod_tcob = value; }
            get { return _Fil_cod_tcob; }
        }

        public string vFil_cod_tcob
        {
            set { _vFil_cod_tcob = value; }
            get { return _vFil_cod_tcob; }
        }

        public bool Fil_refer_thab
        {
            set { _Fil_refer_thab = value; }
            get { return _Fil_refer_thab; }
        }

        public string vFil_refer_thab
        {
            set { _vFil_refer_thab = value; }
            get { return _vFil_refer_thab; }
        }

        public bool Fil_id_oper
        {
            set { _Fil_id_oper = value; }
            get { return _Fil_id_oper; }
        }

        public int vFil_id_oper
        {
            set { _vFil_id_oper = value; }
            get { return _vFil_id_oper; }
        }

        public bool Fil_nro_factura
        {
            set { _Fil_nro_factura = value; }
            get { return _Fil_nro_factura; }
        }

        public int vFil_nro_factura
        {
            set { _vFil_nro_factura = value; }
            get { return _vFil_nro_factura; }
        }

        public int vFil_nro_factura2
        {
            set { _vFil_nro_factura2 = value; }
            get { return _vFil_nro_factura2; }
        }

        public bool Fil_nro_recibo
        {
            set { _Fil_nro_recibo = value; }
            get { return _Fil_nro_recibo; }
        }

        public int vFil_nro_recibo
        {
            set { _vFil_nro_recibo = value; }
            get { return _vFil_nro_recibo; }
        }

        public int vFil_nro_recibo2
        {
            set { _vFil_nro_recibo2 = value; }
            get { return _vFil_nro_recibo2; }
        }

        public bool Fil_notas
        {
            set { _Fil_notas = value; }
            get { return _Fil_notas; }
        }

        public int vFil_notas
        {
            set { _vFil_notas = value; }
            get { return _vFil_notas; }
        }

    }
}
