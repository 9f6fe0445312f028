/*
 * Carries a flat set of paired settings between callers. For most items a bool property prefixed
 * Fil_ sits beside a value property prefixed vFil_, and the date groups add an int _modo and a
 * second date. Each public property reads and writes one private field with no checks, so any
 * combination of values can be stored, and no property reads or changes another. Callers fill the
 * object either one setter at a time or in one call to the long constructor, and both routes leave
 * the same state.
 */
namespace Seven.Front.Objects
{
    public class RoomingFiltro
    {
        /// <summary>
        /// Fields come in switch-then-value order. Turning a switch to false does not clear or
        /// reset its value, so an earlier value stays in the object until it is overwritten.
        /// </summary>
        private bool _Fil_id_cont;
        /// <summary>
        /// With the parameterless constructor ints start at 0, so a stored 0 cannot be told from
        /// one never set; the paired bool is the only other state kept beside it.
        /// </summary>
        private int _vFil_id_cont;
        private bool _Fil_id_agen;
        private int _vFil_id_agen;
        private bool _Fil_id_merc;
        private int _vFil_id_merc;
        private bool _Fil_nombre;
        /// <summary>
        /// Strings start as null, not empty, under the parameterless constructor, so code reading
        /// vFil_nombre or vFil_referencia must allow for null.
        /// </summary>
        private string _vFil_nombre;
        private bool _Fil_referencia;
        private string _vFil_referencia;
        /// <summary>
        /// This group has four parts: the switch, an int mode and two DateTime values. The class
        /// neither compares the two dates nor looks at the mode, so a second date earlier than the
        /// first, or any mode number, is stored exactly as given.
        /// </summary>
        private bool _Fil_fecha_ent;
        private int _Fil_fecha_ent_modo;
        /// <summary>
        /// An unset DateTime field holds default(DateTime), which is DateTime.MinValue, not the
        /// current date.
        /// </summary>
        private System.DateTime _vFil_fecha_ent;
        private System.DateTime _vFil_fecha_ent2;
        private bool _Fil_fecha_sal;
        private int _Fil_fecha_sal_modo;
        private System.DateTime _vFil_fecha_sal;
        private System.DateTime _vFil_fecha_sal2;
        /// <summary>
        /// Unlike the other date groups, this one has a single DateTime and no mode or second date.
        /// </summary>
        private bool _Fil_estancia;
        private System.DateTime _vFil_estancia;
        private bool _Fil_fecha_reserv;
        private int _Fil_fecha_reserv_modo;
        private System.DateTime _vFil_fecha_reserv;
        private System.DateTime _vFil_fecha_reserv2;
        private bool _Fil_id_thab;
        private int _vFil_id_thab;
        private bool _Fil_id_uhab;
        private int _vFil_id_uhab;
        private bool _Fil_id_naci;
        private int _vFil_id_naci;
        private bool _Fil_id_ralo;
        private int _vFil_id_ralo;
        private bool _Fil_id_vuelent;
        private int _vFil_id_vuelent;
        private bool _Fil_id_vuelsal;
        private int _vFil_id_vuelsal;
        private bool _Fil_id_grup;
        private int _vFil_id_grup;
        /// <summary>
        /// Here both the switch and its value are bool, so Fil_prepago true with vFil_prepago false
        /// is a different state from Fil_prepago false. The same holds for Fil_hab_asig and
        /// vFil_hab_asig.
        /// </summary>
        private bool _Fil_prepago;
        private bool _vFil_prepago;
        private bool _Fil_cardex;
        private string _vFil_cardex;
        private bool _Fil_hab_asig;
        private bool _vFil_hab_asig;
        private bool _Fil_id_venta;
        private int _vFil_id_venta;
        private bool _Fil_id_oper;
        private int _vFil_id_oper;
        private bool _Fil_id_origen;
        private int _vFil_id_origen;
        private bool _Fil_nro_rooming;
        private int _vFil_nro_rooming;
        /// <summary>
        /// Fil_estado has no vFil_ partner and is followed by five plain bools. The class ties none
        /// of them to it or to each other, so any number of them, from none to all five, can be
        /// true at once.
        /// </summary>
        private bool _Fil_estado;
        private bool _solicitadas;
        private bool _confirmadas;
        private bool _anuladas;
        private bool _checkin;
        private bool _traslado;
        /// <summary>
        /// Leaves every switch false, every int 0, every string null and every DateTime at
        /// DateTime.MinValue; callers then set only what they need through the properties.
        /// </summary>
        public RoomingFiltro() { }
        /// <summary>
        /// Takes all 58 settings by position, in the same order as the fields above. Many
        /// neighbouring parameters share a type, such as runs of bool and int and the DateTime
        /// pairs, so passing two of them in swapped order still compiles and silently stores each
        /// on the wrong property. Named arguments make the mapping visible at the call site.
        /// </summary>
        public RoomingFiltro(bool Fil_id_cont, int vFil_id_cont, bool Fil_id_agen, int vFil_id_agen, bool Fil_id_merc, int vFil_id_merc, bool Fil_nombre, string vFil_nombre, bool Fil_referencia, string vFil_referencia, bool Fil_fecha_ent, int Fil_fecha_ent_modo, System.DateTime vFil_fecha_ent, System.DateTime vFil_fecha_ent2, bool Fil_fecha_sal, int Fil_fecha_sal_modo, System.DateTime vFil_fecha_sal, System.DateTime vFil_fecha_sal2, bool Fil_estancia, System.DateTime vFil_estancia, bool Fil_fecha_reserv, int Fil_fecha_reserv_modo, System.DateTime vFil_fecha_reserv, System.DateTime vFil_fecha_reserv2, bool Fil_id_thab, int vFil_id_thab, bool Fil_id_uhab, int vFil_id_uhab, bool Fil_id_naci, int vFil_id_naci, bool Fil_id_ralo, int vFil_id_ralo, bool Fil_id_vuelent, int vFil_id_vuelent, bool Fil_id_vuelsal, int vFil_id_vuelsal, bool Fil_id_grup, int vFil_id_grup, bool Fil_prepago, bool vFil_prepago, bool Fil_cardex, string vFil_cardex, bool Fil_hab_asig, bool vFil_hab_asig, bool Fil_id_venta, int vFil_id_venta, bool Fil_id_oper, int vFil_id_oper, bool Fil_id_origen, int vFil_id_origen, bool Fil_nro_rooming, int vFil_nro_rooming, bool Fil_estado, bool solicitadas, bool confirmadas, bool anuladas, bool checkin, bool traslado)
        {
            // Assigns through the public properties rather than the fields. Each setter only
            // stores its value, so the result is the same as writing the fields directly, and the
            // constructor and the setters share one path per value.
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_agen = Fil_id_agen;
            this.vFil_id_agen = vFil_id_agen;
            this.Fil_id_merc = Fil_id_merc;
            this.vFil_id_merc = vFil_id_merc;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_referencia = Fil_referencia;
            this.vFil_referencia = vFil_referencia;
            this.Fil_fecha_ent = Fil_fecha_ent;
            // The mode is copied without any range check, so a negative or unknown number is kept
            // as is; the same goes for the sal and reserv modes.
            this.Fil_fecha_ent_modo = Fil_fecha_ent_modo;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.Fil_fecha_sal_modo = Fil_fecha_sal_modo;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            this.Fil_estancia = Fil_estancia;
            this.vFil_estancia = vFil_estancia;
            this.Fil_fecha_reserv = Fil_fecha_reserv;
            this.Fil_fecha_reserv_modo = Fil_fecha_reserv_modo;
            this.vFil_fecha_reserv = vFil_fecha_reserv;
            this.vFil_fecha_reserv2 = vFil_fecha_reserv2;
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            this.Fil_id_uhab = Fil_id_uhab;
            this.vFil_id_uhab = vFil_id_uhab;
            this.Fil_id_naci = Fil_id_naci;
            this.vFil_id_naci = vFil_id_naci;
            this.Fil_id_ralo = Fil_id_ralo;
            this.vFil_id_ralo = vFil_id_ralo;
            this.Fil_id_vuelent = Fil_id_vuelent;
            this.vFil_id_vuelent = vFil_id_vuelent;
            this.Fil_id_vuelsal = Fil_id_vuelsal;
            this.vFil_id_vuelsal = vFil_id_vuelsal;
            this.Fil_id_grup = Fil_id_grup;
            this.vFil_id_grup = vFil_id_grup;
            this.Fil_prepago = Fil_prepago;
            this.vFil_prepago = vFil_prepago;
            this.Fil_cardex = Fil_cardex;
            this.vFil_cardex = vFil_cardex;
            this.Fil_hab_asig = Fil_hab_asig;
            this.vFil_hab_asig = vFil_hab_asig;
            this.Fil_id_venta = Fil_id_venta;
            this.vFil_id_venta = vFil_id_venta;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_id_origen = Fil_id_origen;
            this.vFil_id_origen = vFil_id_origen;
            this.Fil_nro_rooming = Fil_nro_rooming;
            this.vFil_nro_rooming = vFil_nro_rooming;
            this.Fil_estado = Fil_estado;
            // The five bools after Fil_estado are copied in parameter order. A caller that lists
            // them in another order gets the values on the wrong properties, and nothing reports
            // it.
            this.solicitadas = solicitadas;
            this.confirmadas = confirmadas;
            this.anuladas = anuladas;
            this.checkin = checkin;
            this.traslado = traslado;
        }
        /// <summary>
        /// Each property below is a plain get/set pair over its private field, with no validation,
        /// events or side effects, so reading one back returns the last value written to it.
        /// </summary>
        public bool Fil_id_cont
        {
            get { return this._Fil_id_cont; }
            set { this._Fil_id_cont = value;}
        }
        /// <summary>
        /// The setter does not reject 0 or negative numbers, and it does not look at Fil_id_cont.
        /// </summary>
        public int vFil_id_cont
        {
            get { return this._vFil_id_cont; }
            set { this._vFil_id_cont = value; }
        }
        public bool Fil_id_agen
        {
            get { return this._Fil_id_agen; }
            set { this._Fil_id_agen = value; }
        }
        public int vFil_id_agen
        {
            get { return this._vFil_id_agen; }
            set { this._vFil_id_agen = value; }
        }
        public bool Fil_id_merc
        {
            get { return this._Fil_id_merc; }
            set { this._Fil_id_merc = value; }
        }
        public int vFil_id_merc
        {
            get { return this._vFil_id_merc; }
            set { this._vFil_id_merc = value; }
        }
        public bool Fil_nombre
        {
            get { return this._Fil_nombre; }
            set { this._Fil_nombre = value; }
        }
        /// <summary>
        /// May hold null or an empty string. No trimming or case change is done on the way in or
        /// out.
        /// </summary>
        public string vFil_nombre
        {
            get { return this._vFil_nombre; }
            set { this._vFil_nombre = value; }
        }
        public bool Fil_referencia
        {
            get { return this._Fil_referencia; }
            set { this._Fil_referencia = value; }
        }
        public string vFil_referencia
        {
            get { return this._vFil_referencia; }
            set { this._vFil_referencia = value; }
        }
        public bool Fil_fecha_ent
        {
            get { return this._Fil_fecha_ent; }
            set { this._Fil_fecha_ent = value; }
        }
        /// <summary>
        /// The int is stored unchecked, like the other _modo properties. It has no effect on how
        /// vFil_fecha_ent or vFil_fecha_ent2 are stored or returned.
        /// </summary>
        public int Fil_fecha_ent_modo
        {
            get { return this._Fil_fecha_ent_modo; }
            set { this._Fil_fecha_ent_modo = value; }
        }
        public System.DateTime vFil_fecha_ent
        {
            get { return this._vFil_fecha_ent; }
            set { this._vFil_fecha_ent = value; }
        }
        /// <summary>
        /// Independent of vFil_fecha_ent: setting one never changes the other, and the class does
        /// not require this date to come after it.
        /// </summary>
        public System.DateTime vFil_fecha_ent2
        {
            get { return this._vFil_fecha_ent2; }
            set { this._vFil_fecha_ent2 = value; }
        }
        public bool Fil_fecha_sal
        {
            get { return this._Fil_fecha_sal; }
            set { this._Fil_fecha_sal = value; }
        }
        public int Fil_fecha_sal_modo
        {
            get { return this._Fil_fecha_sal_modo; }
            set { this._Fil_fecha_sal_modo = value; }
        }
        public System.DateTime vFil_fecha_sal
        {
            get { return this._vFil_fecha_sal; }
            set { this._vFil_fecha_sal = value; }
        }
        public System.DateTime vFil_fecha_sal2
        {
            get { return this._vFil_fecha_sal2; }
            set { this._vFil_fecha_sal2 = value; }
        }
        public bool Fil_estancia
        {
            get { return this._Fil_estancia; }
            set { this._Fil_estancia = value; }
        }
        public System.DateTime vFil_estancia
        {
            get { return this._vFil_estancia; }
            set { this._vFil_estancia = value; }
        }
        public bool Fil_fecha_reserv
        {
            get { return this._Fil_fecha_reserv; }
            set { this._Fil_fecha_reserv = value; }
        }
        /// <summary>
        /// Same four-part shape as the ent and sal groups, with the same lack of checks on the mode
        /// and on the order of the two dates.
        /// </summary>
        public int Fil_fecha_reserv_modo
        {
            get { return this._Fil_fecha_reserv_modo; }
            set { this._Fil_fecha_reserv_modo = value; }
        }
        public System.DateTime vFil_fecha_reserv
        {
            get { return this._vFil_fecha_reserv; }
            set { this._vFil_fecha_reserv = value; }
        }
        public System.DateTime vFil_fecha_reserv2
        {
            get { return this._vFil_fecha_reserv2; }
            set { this._vFil_fecha_reserv2 = value; }
        }
        public bool Fil_id_thab
        {
            get { return this._Fil_id_thab; }
            set { this._Fil_id_thab = value; }
        }
        public int vFil_id_thab
        {
            get { return this._vFil_id_thab; }
            set { this._vFil_id_thab = value; }
        }
        public bool Fil_id_uhab
        {
            get { return this._Fil_id_uhab; }
            set { this._Fil_id_uhab = value; }
        }
        public int vFil_id_uhab
        {
            get { return this._vFil_id_uhab; }
            set { this._vFil_id_uhab = value; }
        }
        public bool Fil_id_naci
        {
            get { return this._Fil_id_naci; }
            set { this._Fil_id_naci = value; }
        }
        public int vFil_id_naci
        {
            get { return this._vFil_id_naci; }
            set { this._vFil_id_naci = value; }
        }
        public bool Fil_id_ralo
        {
            get { return this._Fil_id_ralo; }
            set { this._Fil_id_ralo = value; }
        }
        public int vFil_id_ralo
        {
            get { return this._vFil_id_ralo; }
            set { this._vFil_id_ralo = value; }
        }
        public bool Fil_id_vuelent
        {
            get { return this._Fil_id_vuelent; }
            set { this._Fil_id_vuelent = value; }
        }
        public int vFil_id_vuelent
        {
            get { return this._vFil_id_vuelent; }
            set { this._vFil_id_vuelent = value; }
        }
        public bool Fil_id_vuelsal
        {
            get { return this._Fil_id_vuelsal; }
            set { this._Fil_id_vuelsal = value; }
        }
        public int vFil_id_vuelsal
        {
            get { return this._vFil_id_vuelsal; }
            set { this._vFil_id_vuelsal = value; }
        }
        public bool Fil_id_grup
        {
            get { return this._Fil_id_grup; }
            set { this._Fil_id_grup = value; }
        }
        public int vFil_id_grup
        {
            get { return this._vFil_id_grup; }
            set { this._vFil_id_grup = value; }
        }
        public bool Fil_prepago
        {
            get { return this._Fil_prepago; }
            set { this._Fil_prepago = value; }
        }
        /// <summary>
        /// A false here has weight only together with Fil_prepago, since under the default
        /// constructor both start false.
        /// </summary>
        public bool vFil_prepago
        {
            get { return this._vFil_prepago; }
            set { this._vFil_prepago = value; }
        }
        public bool Fil_cardex
        {
            get { return this._Fil_cardex; }
            set { this._Fil_cardex = value; }
        }
        /// <summary>
        /// Unlike most vFil_ values, which are int, vFil_cardex is a string, so it starts as null.
        /// </summary>
        public string vFil_cardex
        {
            get { return this._vFil_cardex; }
            set { this._vFil_cardex = value; }
        }
        public bool Fil_hab_asig
        {
            get { return this._Fil_hab_asig; }
            set { this._Fil_hab_asig = value; }
        }
        public bool vFil_hab_asig
        {
            get { return this._vFil_hab_asig; }
            set { this._vFil_hab_asig = value; }
        }
        public bool Fil_id_venta
        {
            get { return this._Fil_id_venta; }
            set { this._Fil_id_venta = value; }
        }
        public int vFil_id_venta
        {
            get { return this._vFil_id_venta; }
            set { this._vFil_id_venta = value; }
        }
        public bool Fil_id_oper
        {
            get { return this._Fil_id_oper; }
            set { this._Fil_id_oper = value; }
        }
        public int vFil_id_oper
        {
            get { return this._vFil_id_oper; }
            set { this._vFil_id_oper = value; }
        }
        public bool Fil_id_origen
        {
            get { return this._Fil_id_origen; }
            set { this._Fil_id_origen = value; }
        }
        public int vFil_id_origen
        {
            get { return this._vFil_id_origen; }
            set { this._vFil_id_origen = value; }
        }
        public bool Fil_nro_rooming
        {
            get { return this._Fil_nro_rooming; }
            set { this._Fil_nro_rooming = value; }
        }
        /// <summary>
        /// Like the other int values, this one stays 0 when never set.
        /// </summary>
        public int vFil_nro_rooming
        {
            get { return this._vFil_nro_rooming; }
            set { this._vFil_nro_rooming = value; }
        }
        public bool Fil_estado
        {
            get { return this._Fil_estado; }
            set { this._Fil_estado = value; }
        }
        public bool solicitadas
        {
            get { return this._solicitadas; }
            set { this._solicitadas = value; }
        }
        public bool confirmadas
        {
            get { return this._confirmadas; }
            set { this._confirmadas = value; }
        }
        public bool anuladas
        {
            get { return this._anuladas; }
            set { this._anuladas = value; }
        }
        public bool checkin
        {
            get { return this._checkin; }
            set { this._checkin = value; }
        }
        /// <summary>
        /// The last of the five independent bools; nothing links traslado to checkin or to the
        /// others.
        /// </summary>
        public bool traslado
        {
            get { return this._traslado; }
            set { this._traslado = value; }
        }
    }
}
