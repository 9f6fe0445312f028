/*
 * Groups one bool per named item with one or two values of that item, so a caller can fill in and
 * pass on many settings at once. The class has no logic beyond storing and returning values, so
 * each holds exactly what the constructor or a setter last wrote. The groups mix int and date
 * pairs, single int ids, strings and five bools with no value. Nothing checks that a pair's second
 * value is not below its first.
 */
namespace Seven.Front.Objects
{
    public class HISTReseRoom
    {
        /// <summary>
        /// Both number groups hold two ints. A 2-suffixed value smaller than the first is accepted,
        /// and both read 0 until set.
        /// </summary>
        private bool _Fil_nro_reserva;
        private int _vFil_nro_reserva;
        private int _vFil_nro_reserva2;

        private bool _Fil_nro_rooming;
        private int _vFil_nro_rooming;
        private int _vFil_nro_rooming2;

        /// <summary>
        /// Three date groups with two values each. Unset dates read DateTime.MinValue, which
        /// callers may need to tell apart from a real date.
        /// </summary>
        private bool _Fil_fecha_ent;
        private System.DateTime _vFil_fecha_ent;
        private System.DateTime _vFil_fecha_ent2;

        private bool _Fil_fecha_sal;
        private System.DateTime _vFil_fecha_sal;
        private System.DateTime _vFil_fecha_sal2;

        private bool _Fil_fecha_anul;
        private System.DateTime _vFil_fecha_anul;
        private System.DateTime _vFil_fecha_anul2;

        /// <summary>
        /// Each of these id groups holds one int with no second bound. Its bool is a separate field
        /// that setting the int does not change.
        /// </summary>
        private bool _Fil_id_venta;
        private int _vFil_id_venta;

        private bool _Fil_id_agen;
        private int _vFil_id_agen;

        private bool _Fil_id_merc;
        private int _vFil_id_merc;

        private bool _Fil_id_cont;
        private int _vFil_id_cont;

        private bool _Fil_id_ralo;
        private int _vFil_id_ralo;

        private bool _Fil_id_oper;
        private int _vFil_id_oper;

        private bool _Fil_id_naci;
        private int _vFil_id_naci;

        /// <summary>
        /// The three string values are null after the parameterless constructor. The full
        /// constructor stores whatever reference it receives, null and empty included.
        /// </summary>
        private bool _Fil_nombre;
        private string _vFil_nombre;

        private bool _Fil_observaciones;
        private string _vFil_observaciones;

        private bool _Fil_referencia;
        private string _vFil_referencia;

        /// <summary>
        /// A fourth two-value date group, placed after the strings rather than with the other
        /// dates.
        /// </summary>
        private bool _Fil_fecha_reserva;
        private System.DateTime _vFil_fecha_reserva;
        private System.DateTime _vFil_fecha_reserva2;

        /// <summary>
        /// One more single int id, 0 by default.
        /// </summary>
        private bool _Fil_id_origen;
        private int _vFil_id_origen;

        /// <summary>
        /// These five bools have no value field, so each stands alone with only true or false.
        /// </summary>
        private bool _Fil_check_in;
        private bool _Fil_no_show;
        private bool _Fil_anulada;
        private bool _Fil_rooming;
        private bool _Fil_traslado;

        /// <summary>
        /// Leaves every bool false, ints at 0, strings null and dates at DateTime.MinValue, for
        /// callers that set properties one by one.
        /// </summary>
        public HISTReseRoom()
        {
        }

        /// <summary>
        /// Takes 45 arguments in field order and stores each through its property. Long runs of
        /// same-typed parameters, such as the id ints and the five closing bools, mean an argument
        /// in the wrong position compiles and fills the wrong field. Keep this order in step with
        /// any change to the fields.
        /// </summary>
        public HISTReseRoom(bool Fil_nro_reserva, int vFil_nro_reserva, int vFil_nro_reserva2, bool Fil_nro_rooming, int vFil_nro_rooming, int vFil_nro_rooming2, bool Fil_fecha_ent, System.DateTime vFil_fecha_ent, System.DateTime vFil_fecha_ent2, bool Fil_fecha_sal, System.DateTime vFil_fecha_sal, System.DateTime vFil_fecha_sal2, bool Fil_fecha_anul, System.DateTime vFil_fecha_anul, System.DateTime vFil_fecha_anul2, bool Fil_id_venta, int vFil_id_venta, bool Fil_id_agen, int vFil_id_agen, bool Fil_id_merc, int vFil_id_merc, bool Fil_id_cont, int vFil_id_cont, bool Fil_id_ralo, int vFil_id_ralo, bool Fil_id_oper, int vFil_id_oper, bool Fil_id_naci, int vFil_id_naci, bool Fil_nombre, string vFil_nombre, bool Fil_observaciones, string vFil_observaciones, bool Fil_referencia, string vFil_referencia, bool Fil_fecha_reserva, System.DateTime vFil_fecha_reserva, System.DateTime vFil_fecha_reserva2, bool Fil_id_origen, int vFil_id_origen, bool Fil_check_in, bool Fil_no_show, bool Fil_anulada, bool Fil_rooming, bool Fil_traslado)
        {
            this.Fil_nro_reserva = Fil_nro_reserva;
            this.vFil_nro_reserva = vFil_nro_reserva;
            this.vFil_nro_reserva2 = vFil_nro_reserva2;
            this.Fil_nro_rooming = Fil_nro_rooming;
            this.vFil_nro_rooming = vFil_nro_rooming;
            this.vFil_nro_rooming2 = vFil_nro_rooming2;
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_fecha_anul = Fil_fecha_anul;
            this.vFil_fecha_anul = vFil_fecha_anul;
            this.vFil_fecha_anul2 = vFil_fecha_anul2;
            this.Fil_id_venta = Fil_id_venta;
            this.vFil_id_venta = vFil_id_venta;
            this.Fil_id_agen = Fil_id_agen;
            this.vFil_id_agen = vFil_id_agen;
            this.Fil_id_merc = Fil_id_merc;
            this.vFil_id_merc = vFil_id_merc;
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_ralo = Fil_id_ralo;
            this.vFil_id_ralo = vFil_id_ralo;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_id_naci = Fil_id_naci;
            this.vFil_id_naci = vFil_id_naci;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_observaciones = Fil_observaciones;
            this.vFil_observaciones = vFil_observaciones;
            this.Fil_referencia = Fil_referencia;
            this.vFil_referencia = vFil_referencia;
            this.Fil_fecha_reserva = Fil_fecha_reserva;
            this.vFil_fecha_reserva = vFil_fecha_reserva;
            this.vFil_fecha_reserva2 = vFil_fecha_reserva2;
            this.Fil_id_origen = Fil_id_origen;
            this.vFil_id_origen = vFil_id_origen;
            this.Fil_check_in = Fil_check_in;
            this.Fil_no_show = Fil_no_show;
            this.Fil_anulada = Fil_anulada;
            this.Fil_rooming = Fil_rooming;
            this.Fil_traslado = Fil_traslado;
        }

        /// <summary>
        /// Each property is a direct get and set on its backing field, with no validation. Values
        /// stay changeable for as long as the object is shared.
        /// </summary>
        public bool Fil_nro_reserva { get => _Fil_nro_reserva; set => _Fil_nro_reserva = value; }
        public int vFil_nro_reserva { get => _vFil_nro_reserva; set => _vFil_nro_reserva = value; }
        public int vFil_nro_reserva2 { get => _vFil_nro_reserva2; set => _vFil_nro_reserva2 = value; }
        public bool Fil_nro_rooming { get => _Fil_nro_rooming; set => _Fil_nro_rooming = value; }
        public int vFil_nro_rooming { get => _vFil_nro_rooming; set => _vFil_nro_rooming = value; }
        public int vFil_nro_rooming2 { get => _vFil_nro_rooming2; set => _vFil_nro_rooming2 = value; }
        public bool Fil_fecha_ent { get => _Fil_fecha_ent; set => _Fil_fecha_ent = value; }
        public System.DateTime vFil_fecha_ent { get => _vFil_fecha_ent; set => _vFil_fecha_ent = value; }
        public System.DateTime vFil_fecha_ent2 { get => _vFil_fecha_ent2; set => _vFil_fecha_ent2 = value; }
        public bool Fil_fecha_sal { get => _Fil_fecha_sal; set => _Fil_fecha_sal = value; }
        public System.DateTime vFil_fecha_sal { get => _vFil_fecha_sal; set => _vFil_fecha_sal = value; }
        public System.DateTime vFil_fecha_sal2 { get => _vFil_fecha_sal2; set => _vFil_fecha_sal2 = value; }
        public bool Fil_fecha_anul { get => _Fil_fecha_anul; set => _Fil_fecha_anul = value; }
        public System.DateTime vFil_fecha_anul { get => _vFil_fecha_anul; set => _vFil_fecha_anul = value; }
        public System.DateTime vFil_fecha_anul2 { get => _vFil_fecha_anul2; set => _vFil_fecha_anul2 = value; }
        public bool Fil_id_venta { get => _Fil_id_venta; set => _Fil_id_venta = value; }
        public int vFil_id_venta { get => _vFil_id_venta; set => _vFil_id_venta = value; }
        public bool Fil_id_agen { get => _Fil_id_agen; set => _Fil_id_agen = value; }
        public int vFil_id_agen { get => _vFil_id_agen; set => _vFil_id_agen = value; }
        public bool Fil_id_merc { get => _Fil_id_merc; set => _Fil_id_merc = value; }
        public int vFil_id_merc { get => _vFil_id_merc; set => _vFil_id_merc = value; }
        public bool Fil_id_cont { get => _Fil_id_cont; set => _Fil_id_cont = value; }
        public int vFil_id_cont { get => _vFil_id_cont; set => _vFil_id_cont = value; }
        public bool Fil_id_ralo { get => _Fil_id_ralo; set => _Fil_id_ralo = value; }
        public int vFil_id_ralo { get => _vFil_id_ralo; set => _vFil_id_ralo = value; }
        public bool Fil_id_oper { get => _Fil_id_oper; set => _Fil_id_oper = value; }
        public int vFil_id_oper { get => _vFil_id_oper; set => _vFil_id_oper = value; }
        public bool Fil_id_naci { get => _Fil_id_naci; set => _Fil_id_naci = value; }
        public int vFil_id_naci { get => _vFil_id_naci; set => _vFil_id_naci = value; }
        public bool Fil_nombre { get => _Fil_nombre; set => _Fil_nombre = value; }
        public string vFil_nombre { get => _vFil_nombre; set => _vFil_nombre = value; }
        public bool Fil_observaciones { get => _Fil_observaciones; set => _Fil_observaciones = value; }
        public string vFil_observaciones { get => _vFil_observaciones; set => _vFil_observaciones = value; }
        public bool Fil_referencia { get => _Fil_referencia; set => _Fil_referencia = value; }
        public string vFil_referencia { get => _vFil_referencia; set => _vFil_referencia = value; }
        public bool Fil_fecha_reserva { get => _Fil_fecha_reserva; set => _Fil_fecha_reserva = value; }
        public System.DateTime vFil_fecha_reserva { get => _vFil_fecha_reserva; set => _vFil_fecha_reserva = value; }
        public System.DateTime vFil_fecha_reserva2 { get => _vFil_fecha_reserva2; set => _vFil_fecha_reserva2 = value; }
        public bool Fil_id_origen { get => _Fil_id_origen; set => _Fil_id_origen = value; }
        public int vFil_id_origen { get => _vFil_id_origen; set => _vFil_id_origen = value; }
        /// <summary>
        /// The five standalone flags are exposed the same way, with no value properties to go with
        /// them.
        /// </summary>
        public bool Fil_check_in { get => _Fil_check_in; set => _Fil_check_in = value; }
        public bool Fil_no_show { get => _Fil_no_show; set => _Fil_no_show = value; }
        public bool Fil_anulada { get => _Fil_anulada; set => _Fil_anulada = value; }
        public bool Fil_rooming { get => _Fil_rooming; set => _Fil_rooming = value; }
        public bool Fil_traslado { get => _Fil_traslado; set => _Fil_traslado = value; }
    }
}
