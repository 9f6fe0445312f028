/*
 * Carries one bool for each named item, plus one or two values of that item, so other code can
 * pass a whole set of settings as one object. The class runs no logic and has no checks. The
 * constructor and the setters only store what they are given, and the getters return it unchanged.
 * Several groups hold two values of the same type under the same name, one with a 2 suffix. The
 * class does not compare them, so their order is the caller's concern.
 */
namespace Seven.Front.Objects
{
    public class HISTPrepago
    {
        /// <summary>
        /// Each bool and its v-prefixed value are separate fields: setting vFil_Nombre_Depo leaves
        /// Fil_Nombre_Depo as it was. Code that reads them must check both, since the class never
        /// clears or sets one when the other changes.
        /// </summary>
        private bool _Fil_Nombre_Depo;
        private string _vFil_Nombre_Depo;

        private bool _Fil_importe;
        /// <summary>
        /// The amount is a float, which keeps a 24-bit mantissa, so large or long decimal values
        /// are rounded on the way in. For example, 16777217 assigned here reads back as 16777216.
        /// Any caller that compares amounts should allow for that rounding.
        /// </summary>
        private float _vFil_importe;

        /// <summary>
        /// The id groups each hold one int with no second bound. After the parameterless
        /// constructor they read 0, the same value as an explicit 0, so 0 alone does not show
        /// whether a value was ever set.
        /// </summary>
        private bool _Fil_id_endg;
        private int _vFil_id_endg;

        private bool _Fil_id_cont;
        private int _vFil_id_cont;

        private bool _Fil_id_mone;
        private int _vFil_id_mone;

        private bool _Fil_id_oper;
        private int _vFil_id_oper;

        private bool _Fil_doc_pa;
        /// <summary>
        /// String values start as null with the parameterless constructor. The full constructor
        /// stores null or an empty string exactly as passed, so readers must handle both.
        /// </summary>
        private string _vFil_doc_pa;

        /// <summary>
        /// Each date group with two values keeps them in separate fields. A second date earlier
        /// than the first is stored as is. Unset dates read as DateTime.MinValue.
        /// </summary>
        private bool _Fil_fecha_recepcion;
        private System.DateTime _vFil_fecha_recepcion;
        private System.DateTime _vFil_fecha_recepcion2;

        private bool _Fil_fecha_asignacion;
        private System.DateTime _vFil_fecha_asignacion;
        private System.DateTime _vFil_fecha_asignacion2;

        private bool _Fil_fecha_caducidad;
        private System.DateTime _vFil_fecha_caducidad;
        private System.DateTime _vFil_fecha_caducidad2;

        private bool _Fil_fecha_crf;
        private System.DateTime _vFil_fecha_crf;
        private System.DateTime _vFil_fecha_crf2;

        private bool _Fil_fecha_oficina;
        private System.DateTime _vFil_fecha_oficina;
        private System.DateTime _vFil_fecha_oficina2;

        /// <summary>
        /// Only this date group has a single date and no second value, so it cannot hold two bounds
        /// like its neighbours.
        /// </summary>
        private bool _Fil_fecha_activos;
        private System.DateTime _vFil_fecha_activos;

        private bool _Fil_fecha_anulacion;
        private System.DateTime _vFil_fecha_anulacion;
        private System.DateTime _vFil_fecha_anulacion2;

        /// <summary>
        /// The two ints form the same two-value pattern as the date groups, again with no check
        /// that the second is not below the first.
        /// </summary>
        private bool _Fil_nro_dega;
        private int _vFil_nro_dega;
        private int _vFil_nro_dega2;

        private bool _Fil_documento_ext;
        private string _vFil_documento_ext;

        /// <summary>
        /// Fil_no_tari is a bool with no value field of its own, so its meaning rests only on true
        /// or false. Fil_referencia returns to the bool-plus-string pattern.
        /// </summary>
        private bool _Fil_no_tari;
        private bool _Fil_referencia;
        private string _vFil_referencia;

        /// <summary>
        /// Leaves every bool false, ints and the float 0, strings null and dates at
        /// DateTime.MinValue. Callers then set only the properties they need.
        /// </summary>
        public HISTPrepago()
        {
        }

        /// <summary>
        /// Takes 42 arguments in field order and assigns each through its property. Many
        /// neighbouring parameters share a type, such as the DateTime pairs and the bool flags.
        /// Arguments passed in the wrong order still compile and land in the wrong field, so
        /// callers must follow this exact order.
        /// </summary>
        public HISTPrepago(bool Fil_Nombre_Depo, string vFil_Nombre_Depo, bool Fil_importe, float vFil_importe, bool Fil_id_endg, int vFil_id_endg, bool Fil_id_cont, int vFil_id_cont, bool Fil_id_mone, int vFil_id_mone, bool Fil_id_oper, int vFil_id_oper, bool Fil_doc_pa, string vFil_doc_pa, bool Fil_fecha_recepcion, System.DateTime vFil_fecha_recepcion, System.DateTime vFil_fecha_recepcion2, bool Fil_fecha_asignacion, System.DateTime vFil_fecha_asignacion, System.DateTime vFil_fecha_asignacion2, bool Fil_fecha_caducidad, System.DateTime vFil_fecha_caducidad, System.DateTime vFil_fecha_caducidad2, bool Fil_fecha_crf, System.DateTime vFil_fecha_crf, System.DateTime vFil_fecha_crf2, bool Fil_fecha_oficina, System.DateTime vFil_fecha_oficina, System.DateTime vFil_fecha_oficina2, bool Fil_fecha_activos, System.DateTime vFil_fecha_activos, bool Fil_fecha_anulacion, System.DateTime vFil_fecha_anulacion, System.DateTime vFil_fecha_anulacion2, bool Fil_nro_dega, int vFil_nro_dega, int vFil_nro_dega2, bool Fil_documento_ext, string vFil_documento_ext, bool Fil_no_tari, bool Fil_referencia, string vFil_referencia)
        {
            this.Fil_Nombre_Depo = Fil_Nombre_Depo;
            this.vFil_Nombre_Depo = vFil_Nombre_Depo;
            this.Fil_importe = Fil_importe;
            this.vFil_importe = vFil_importe;
            this.Fil_id_endg = Fil_id_endg;
            this.vFil_id_endg = vFil_id_endg;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_mone = Fil_id_mone;
            this.vFil_id_mone = vFil_id_mone;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_doc_pa = Fil_doc_pa;
            this.vFil_doc_pa = vFil_doc_pa;
            this.Fil_fecha_recepcion = Fil_fecha_recepcion;
            this.vFil_fecha_recepcion = vFil_fecha_recepcion;
            this.vFil_fecha_recepcion2 = vFil_fecha_recepcion2;
            this.Fil_fecha_asignacion = Fil_fecha_asignacion;
            this.vFil_fecha_asignacion = vFil_fecha_asignacion;
            this.vFil_fecha_asignacion2 = vFil_fecha_asignacion2;
            this.Fil_fecha_caducidad = Fil_fecha_caducidad;
            this.vFil_fecha_caducidad = vFil_fecha_caducidad;
            this.vFil_fecha_caducidad2 = vFil_fecha_caducidad2;
            this.Fil_fecha_crf = Fil_fecha_crf;
            this.vFil_fecha_crf = vFil_fecha_crf;
            this.vFil_fecha_crf2 = vFil_fecha_crf2;
            this.Fil_fecha_oficina = Fil_fecha_oficina;
            this.vFil_fecha_oficina = vFil_fecha_oficina;
            this.vFil_fecha_oficina2 = vFil_fecha_oficina2;
            this.Fil_fecha_activos = Fil_fecha_activos;
            this.vFil_fecha_activos = vFil_fecha_activos;
            this.Fil_fecha_anulacion = Fil_fecha_anulacion;
            this.vFil_fecha_anulacion = vFil_fecha_anulacion;
            this.vFil_fecha_anulacion2 = vFil_fecha_anulacion2;
            this.Fil_nro_dega = Fil_nro_dega;
            this.vFil_nro_dega = vFil_nro_dega;
            this.vFil_nro_dega2 = vFil_nro_dega2;
            this.Fil_documento_ext = Fil_documento_ext;
            this.vFil_documento_ext = vFil_documento_ext;
            this.Fil_no_tari = Fil_no_tari;
            this.Fil_referencia = Fil_referencia;
            this.vFil_referencia = vFil_referencia;
        }

        /// <summary>
        /// Each property reads and writes its backing field directly, with no validation or side
        /// effects. The object can be changed freely after construction, and a reference held
        /// elsewhere sees those changes.
        /// </summary>
        public bool Fil_Nombre_Depo { get => _Fil_Nombre_Depo; set => _Fil_Nombre_Depo = value; }
        public string vFil_Nombre_Depo { get => _vFil_Nombre_Depo; set => _vFil_Nombre_Depo = value; }
        public bool Fil_importe { get => _Fil_importe; set => _Fil_importe = value; }
        public float vFil_importe { get => _vFil_importe; set => _vFil_importe = value; }
        public bool Fil_id_endg { get => _Fil_id_endg; set => _Fil_id_endg = value; }
        public int vFil_id_endg { get => _vFil_id_endg; set => _vFil_id_endg = value; }
        public bool Fil_id_cont { get => _Fil_id_cont; set => _Fil_id_cont = value; }
        public int vFil_id_cont { get => _vFil_id_cont; set => _vFil_id_cont = value; }
        public bool Fil_id_mone { get => _Fil_id_mone; set => _Fil_id_mone = value; }
        public int vFil_id_mone { get => _vFil_id_mone; set => _vFil_id_mone = value; }
        public bool Fil_id_oper { get => _Fil_id_oper; set => _Fil_id_oper = value; }
        public int vFil_id_oper { get => _vFil_id_oper; set => _vFil_id_oper = value; }
        public bool Fil_doc_pa { get => _Fil_doc_pa; set => _Fil_doc_pa = value; }
        public string vFil_doc_pa { get => _vFil_doc_pa; set => _vFil_doc_pa = value; }
        public bool Fil_fecha_recepcion { get => _Fil_fecha_recepcion; set => _Fil_fecha_recepcion = value; }
        public System.DateTime vFil_fecha_recepcion { get => _vFil_fecha_recepcion; set => _vFil_fecha_recepcion = value; }
        public System.DateTime vFil_fecha_recepcion2 { get => _vFil_fecha_recepcion2; set => _vFil_fecha_recepcion2 = value; }
        public bool Fil_fecha_asignacion { get => _Fil_fecha_asignacion; set => _Fil_fecha_asignacion = value; }
        public System.DateTime vFil_fecha_asignacion { get => _vFil_fecha_asignacion; set => _vFil_fecha_asignacion = value; }
        public System.DateTime vFil_fecha_asignacion2 { get => _vFil_fecha_asignacion2; set => _vFil_fecha_asignacion2 = value; }
        public bool Fil_fecha_caducidad { get => _Fil_fecha_caducidad; set => _Fil_fecha_caducidad = value; }
        public System.DateTime vFil_fecha_caducidad { get => _vFil_fecha_caducidad; set => _vFil_fecha_caducidad = value; }
        public System.DateTime vFil_fecha_caducidad2 { get => _vFil_fecha_caducidad2; set => _vFil_fecha_caducidad2 = value; }
        public bool Fil_fecha_crf { get => _Fil_fecha_crf; set => _Fil_fecha_crf = value; }
        public System.DateTime vFil_fecha_crf { get => _vFil_fecha_crf; set => _vFil_fecha_crf = value; }
        public System.DateTime vFil_fecha_crf2 { get => _vFil_fecha_crf2; set => _vFil_fecha_crf2 = value; }
        public bool Fil_fecha_oficina { get => _Fil_fecha_oficina; set => _Fil_fecha_oficina = value; }
        public System.DateTime vFil_fecha_oficina { get => _vFil_fecha_oficina; set => _vFil_fecha_oficina = value; }
        public System.DateTime vFil_fecha_oficina2 { get => _vFil_fecha_oficina2; set => _vFil_fecha_oficina2 = value; }
        public bool Fil_fecha_activos { get => _Fil_fecha_activos; set => _Fil_fecha_activos = value; }
        public System.DateTime vFil_fecha_activos { get => _vFil_fecha_activos; set => _vFil_fecha_activos = value; }
        public bool Fil_fecha_anulacion { get => _Fil_fecha_anulacion; set => _Fil_fecha_anulacion = value; }
        public System.DateTime vFil_fecha_anulacion { get => _vFil_fecha_anulacion; set => _vFil_fecha_anulacion = value; }
        public System.DateTime vFil_fecha_anulacion2 { get => _vFil_fecha_anulacion2; set => _vFil_fecha_anulacion2 = value; }
        public bool Fil_nro_dega { get => _Fil_nro_dega; set => _Fil_nro_dega = value; }
        public int vFil_nro_dega { get => _vFil_nro_dega; set => _vFil_nro_dega = value; }
        public int vFil_nro_dega2 { get => _vFil_nro_dega2; set => _vFil_nro_dega2 = value; }
        public bool Fil_documento_ext { get => _Fil_documento_ext; set => _Fil_documento_ext = value; }
        public string vFil_documento_ext { get => _vFil_documento_ext; set => _vFil_documento_ext = value; }
        public bool Fil_no_tari { get => _Fil_no_tari; set => _Fil_no_tari = value; }
        public bool Fil_referencia { get => _Fil_referencia; set => _Fil_referencia = value; }
        public string vFil_referencia { get => _vFil_referencia; set => _vFil_referencia = value; }
    }
}
